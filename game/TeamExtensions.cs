using ExitGames.Client.Photon;
using UnityEngine;


/// <summary>Defines extension-methods for PhotonPlayer to store your player's team in its CustomProperties.</summary>
/// <remarks>
/// This is entirely optional. The functions use the player's CustomProperties, so you don't have to add
/// more variables to compare or send.
///
/// Keep in mind that the setter is broadcast in the room, just like any a player's property.
/// This does not set a property on a "Team". Each player has a team and that is what's stored.
///
/// Implement your own if you like, using the PhotonPlayer.Get/SetCustomProperties mechanism.
/// </remarks>
internal static class TeamExtensions
{
    /// <summary>Reads a player's Team, as defined in PunTeams class.</summary>
    /// <param name="player">The player who's team you want to know.</param>
    /// <returns>A PunTeams.Team value, commonly PunTeams.Team.none, PunTeams.Team.red (or blue).</returns>
    public static PunTeams.Team GetTeam(this PhotonPlayer player)
    {
        // The team is saved under the "team" key; a player who never set one gets none.
        object teamId;
        if (player.customProperties.TryGetValue("team", out teamId))
        {
            // SetTeam stores a byte, so the value is unboxed as byte first and then cast to the
            // enum.
            return (PunTeams.Team) (byte) teamId;
        }

        return PunTeams.Team.none;
    }

    /// <summary>Sets the local player's team. Use only defined values from the PunTeams.Team enum.</summary>
    /// <param name="player">The player on which the call is made.</param>
    /// <param name="team">PunTeams.Team.none, PunTeams.Team.red or PunTeams.Team.blue.</param>
    public static void SetTeam(this PhotonPlayer player, PunTeams.Team team)
    {
        // Only warns; the property is still set below.
        if (!PhotonNetwork.connectedAndReady)
        {
            Debug.LogWarning("JoinTeam was called in state: " + PhotonNetwork.connectionStateDetailed + ". Not connectedAndReady.");
        }

        // Always reads and writes the local player, as the summary says, not the player argument.
        PunTeams.Team currentTeam = PhotonNetwork.player.GetTeam();
        // Skips unchanged values, since every SetCustomProperties call is broadcast to the room.
        if (currentTeam != team)
        {
            PhotonNetwork.player.SetCustomProperties(new Hashtable() { { "team", (byte) team } });
        }
    }
}
