using System;
using UnityEngine;

/// <summary>
/// Holds the accelerometer choice that CameraChanger switches on Android and iPhone.
/// </summary>
public class CarEngine : MonoBehaviour {
	[NonSerialized] public static bool Accelerometer;
}
