// Plain stand-in for Photon Unity Networking (PUN): offline, with no server. The local player's
// custom properties are kept, server time is the local clock, and PhotonStream really queues what
// is sent and gives it back in order. LeaveRoom and the timestamp fetch only print.
using System;
using System.Collections.Generic;
using ExitGames.Client.Photon;
using UnityEngine;

namespace ExitGames.Client.Photon
{
	public class Hashtable : Dictionary<object, object>
	{
	}
}

namespace Photon
{
	public class MonoBehaviour : UnityEngine.MonoBehaviour
	{
		public PhotonView photonView { get { return GetComponent<PhotonView>(); } }
	}
}

public class PhotonView : MonoBehaviour
{
	/// <summary>True for this player's own copy, false for a remote player's.</summary>
	public bool isMine = true;
}

public enum PeerState { Disconnected }

public class NetworkingPeer
{
	public int ServerTimeInMilliSeconds { get { return Environment.TickCount; } }
}

public class PhotonPlayer
{
	public Hashtable customProperties = new Hashtable();

	public void SetCustomProperties (Hashtable propertiesToSet)
	{
		foreach (KeyValuePair<object, object> property in propertiesToSet)
			customProperties[property.Key] = property.Value;
	}
}

public static class PhotonNetwork
{
	public static NetworkingPeer networkingPeer = new NetworkingPeer();
	public static PhotonPlayer player = new PhotonPlayer();

	public static bool connectedAndReady { get { return false; } }
	public static PeerState connectionStateDetailed { get { return PeerState.Disconnected; } }

	public static void LeaveRoom ()
	{
		Host.Print("Photon: left the room (offline)");
	}

	public static void FetchServerTimestamp ()
	{
		Host.Print("Photon: server time fetched (the local clock)");
	}
}

public class PhotonStream
{
	Queue<object> data = new Queue<object>();

	/// <summary>A writing stream collects what is sent; a reading one gives back incomingData in order.</summary>
	public PhotonStream (bool write, object[] incomingData)
	{
		isWriting = write;
		if (incomingData != null)
			data = new Queue<object>(incomingData);
	}

	public bool isWriting { get; private set; }

	public void SendNext (object obj)
	{
		data.Enqueue(obj);
	}

	public object ReceiveNext ()
	{
		return data.Dequeue();
	}

	public object[] ToArray ()
	{
		return data.ToArray();
	}
}

public class PhotonMessageInfo
{
}

public class PunTeams
{
	public enum Team : byte { none, red, blue }
}

public class SupportLogging : MonoBehaviour
{
	public bool LogTrafficStats;
}
