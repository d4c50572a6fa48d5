using UnityEngine;


/// <summary>
/// Small component that creates the PhotonNetwork SupportLogging GameObject.
///  Add this to a scene to automatically log in-game info
///  which makes lag spikes, the network quality or usage easier to figure out.
/// </summary>
public class SupportLogger : MonoBehaviour
{
    /// <summary>
    /// If checked, traffic stats are logged as well.
    /// </summary>
    public bool LogTrafficStats = true;

    public void Start()
    {
        GameObject logger = GameObject.Find("PunSupportLogger");
        // Looking up by name first keeps a second SupportLogger, or a reloaded scene, from
        // creating another logger object.
        if (logger == null)
        {
            logger = new GameObject("PunSupportLogger");
            // Survives scene loads, so later loads find it and skip creation.
            GameObject.DontDestroyOnLoad(logger);
            var supportLogger = logger.AddComponent<SupportLogging>();

            // Only the first creator's setting is applied.
            supportLogger.LogTrafficStats = this.LogTrafficStats;
        }
    }
}
