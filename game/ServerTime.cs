/*
 * Draws a debug strip at the top of the screen with the server clock minus the local tick count,
 * plus a button that fetches a fresh server timestamp.
 */
using System;
using UnityEngine;

public class ServerTime : MonoBehaviour
{
    private void OnGUI()
    {
        // A 200 by 30 area centered horizontally: on a 1280-wide screen it starts at x 540.
        GUILayout.BeginArea(new Rect((Screen.width / 2) - 100, 0, 200, 30));
        GUILayout.Label(String.Format("Time Offset: {0}", PhotonNetwork.networkingPeer.ServerTimeInMilliSeconds - Environment.TickCount));
        if (GUILayout.Button("fetch"))
        {
            PhotonNetwork.FetchServerTimestamp();
        }
        GUILayout.EndArea();
    }
}
