/*
 * Holds tuning that Bike_Engine reads every frame. "Own" loads the preset once at Start, so later
 * inspector edits stick, while "Normal" rewrites the same preset every frame and any other setting
 * keeps the inspector values.
 */
using UnityEngine;

public class Bike_Values : MonoBehaviour {
	public string vehicleSettings;
	public int maxFrontSpeed;
	public int maxRearSpeed;
	public int mass = 1;
	public int steerProcentage;
	public float stabilityProcentage;
	public int brakeProcentage;
	public int engineProcentage;
	public float speedCalculator;

	public void Start ()
	{
		if (vehicleSettings == "Own")
		{
			maxFrontSpeed = 34;
			maxRearSpeed = 15;
			mass = 600;
			steerProcentage = 40;
			stabilityProcentage = 70;
			brakeProcentage = 50;
			engineProcentage = 30;
			speedCalculator = 1.5f;
		}
	}

	public void Update ()
	{
		if (vehicleSettings == "Normal")
		{
			maxFrontSpeed = 34;
			maxRearSpeed = 15;
			mass = 600;
			steerProcentage = 40;
			stabilityProcentage = 70;
			brakeProcentage = 50;
			engineProcentage = 30;
			speedCalculator = 1.5f;
		}
	}
}
