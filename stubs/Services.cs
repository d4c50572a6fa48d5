// Plain stand-ins for the outside services: StartApp and Unity ads, the Google ads demo script,
// the billing plug-in, and the iOS/Android social and popup plug-ins. They show nothing and only
// print what a person would see. Billing always answers unpaid: nothing is bought, no coins come.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace StartApp
{
	public static class StartAppWrapper
	{
		public static void loadAd () { Host.Print("ad loaded"); }
		public static void showAd () { Host.Print("ad shown"); }
	}
}

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static void Initialize (string appId, bool testMode)
		{
			Host.Print("ads initialised: " + appId);
		}
	}
}

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
}

public static class PaymentManagerExample
{
	public static void init ()
	{
		Host.Print("billing initialised");
	}

	public static void buyItem (string productId)
	{
		Host.Print("purchase of " + productId + " refused: unpaid");
	}
}

/// <summary>Keeps the listeners; with no social network, none is ever called.</summary>
public class IOSSocialManager
{
	public static IOSSocialManager instance = new IOSSocialManager();
	Dictionary<string, List<Action>> listeners = new Dictionary<string, List<Action>>();

	public void addEventListener (string eventName, Action listener)
	{
		if (!listeners.ContainsKey(eventName))
			listeners[eventName] = new List<Action>();
		listeners[eventName].Add(listener);
	}
}

public static class IOSNativePopUpManager
{
	public static void showMessage (string title, string message)
	{
		Host.Print("popup: " + title + " - " + message);
	}
}

public class BaseIOSFeaturePreview : MonoBehaviour
{
}

public static class AndroidSocialGate
{
	public static void StartShareIntent (string caption, string message, string subject)
	{
		Host.Print("share sheet: " + message);
	}
}
