/*
 * Builds a motorbike on one body with its values, steering and engine scripts and wheel children,
 * then checks torque, sound pitch, steering range, jumping and mass shift from the axis and held
 * keys, the presets' speed limits and brakes, and steering and throttle from mouse drags and
 * touches. Touch cases switch the platform to Android, and Finger sends one touch phase and then
 * steps one frame.
 */
using UnityEngine;
using Xunit;

public class MotorbikeTests : SceneTest
{
	/// <summary>A motorbike as its scene has it: values, steering and engine on one body.</summary>
	static Bike_Engine Bike (string preset)
	{
		GameObject bike = Thing("Bike");
		bike.AddComponent<Bike_Values>().vehicleSettings = preset;
		bike.AddComponent<SteerControl>();
		bike.AddComponent<Rigidbody>();
		bike.AddComponent<AudioSource>();
		Bike_Engine engine = bike.AddComponent<Bike_Engine>();
		engine.FW = Child(bike, "FW").AddComponent<WheelCollider>();
		engine.BW = Child(bike, "BW").AddComponent<WheelCollider>();
		engine.MFW = Child(bike, "MFW");
		engine.MBW = Child(bike, "MBW");
		engine.WheelSteer = Child(bike, "WheelSteer");
		engine.Pedals = Child(bike, "Pedals");
		engine.BodyCollider = Child(bike, "BodyCollider");
		return engine;
	}

	static void Finger (float x, float y, TouchPhase phase)
	{
		Host.Touch(0, new Vector2(x, y), phase);
		Host.Frame();
	}

	[Fact]
	public void MotorbikeDrivesFromTheAxisShiftsItsMassJumpsAndNarrowsItsSteer ()
	{
		Bike_Engine bike = Bike("Own");
		// Both wheels at 375 rpm with the rear grounded and full Vertical axis give front torque
		// 36, pitch 1.5 and a steer range of 18.
		bike.FW.rpm = 375;
		bike.BW.rpm = 375;
		bike.BW.isGrounded = true;
		Host.Axis("Vertical", 1);
		Host.Frame();

		Assert.Equal(36, bike.FW.motorTorque, 3);
		Assert.Equal(1.5f, bike.audio.pitch, 3);
		Assert.Equal(18, bike.maxSteerAngle, 3);
		Assert.Equal(-0.1f, bike.MFW.transform.position.y, 3);
		bike.rigidbody.velocity = new Vector3(0, 0, 20);
		// At speed 20 a space press sets upward speed 6 and narrows steering from 18 to about
		// 4.81; pressing q then moves the mass to -2.1 while upward speed stays 6.
		Host.Hold("space");
		Host.Frame();
		Assert.Equal(6, bike.rigidbody.velocity.y, 3);
		Assert.Equal(4.81f, bike.maxSteerAngle, 2);
		Host.Hold("q");
		Host.Frame();
		Assert.Equal(-2.1f, bike.rigidbody.centerOfMass.z);
		Assert.Equal(6, bike.rigidbody.velocity.y, 3);
	}

	[Fact]
	public void BikePresetsAndTheSpeedLimitBrake ()
	{
		Bike_Engine own = Bike("Own");
		Bike_Engine normal = Bike("Normal");
		Host.Frame();
		// Own keeps the 50 written after start, while Normal is back at its 34 a frame later.
		own.GetComponent<Bike_Values>().maxFrontSpeed = 50;
		normal.GetComponent<Bike_Values>().maxFrontSpeed = 50;
		Host.Frame();
		Assert.Equal(50, own.GetComponent<Bike_Values>().maxFrontSpeed);
		Assert.Equal(34, normal.GetComponent<Bike_Values>().maxFrontSpeed);

		// Normal brakes 160 at speed 23 going forward and at 11 with the wheel turning backwards,
		// none at 9; holding s at 15 forward gives 50.
		normal.FW.rpm = 100;
		normal.rigidbody.velocity = new Vector3(0, 0, 23);
		Host.Frame();
		Assert.Equal(160, normal.FW.brakeTorque);
		normal.FW.rpm = -100;
		normal.rigidbody.velocity = new Vector3(0, 0, 11);
		Host.Frame();
		Assert.Equal(160, normal.FW.brakeTorque);
		normal.rigidbody.velocity = new Vector3(0, 0, 9);
		Host.Frame();
		Assert.Equal(0, normal.FW.brakeTorque);
		normal.FW.rpm = 100;
		normal.rigidbody.velocity = new Vector3(0, 0, 15);
		Host.Frame();
		Host.Hold("s");
		Host.Frame();
		Assert.Equal(50, normal.FW.brakeTorque);
	}

	[Fact]
	public void DragSteersByAHundredthOnDesktopAndA160thByTouch ()
	{
		SteerControl steer = Thing("Steer").AddComponent<SteerControl>();
		Input.mousePosition = new Vector3(100, 100, 0);
		// A 200 px mouse drag with Fire1 held gives steer 2, a hundredth per pixel, and release
		// returns it to 0; on Android a 160 px touch drag gives 1.
		Host.Hold("Fire1");
		Host.Frame();
		Input.mousePosition = new Vector3(300, 100, 0);
		Host.Frame();
		Assert.Equal(2, steer.steerAngle, 3);
		Host.Release("Fire1");
		Host.Frame();
		Assert.Equal(0, steer.steerAngle);

		Application.platform = RuntimePlatform.Android;
		Finger(100, 100, TouchPhase.Began);
		Finger(260, 100, TouchPhase.Moved);
		Assert.Equal(1, steer.steerAngle, 3);
	}

	[Fact]
	public void TouchZonesOnTheRightEdgeThrottleAndBrakeTheBike ()
	{
		Application.platform = RuntimePlatform.Android;
		Bike_Engine bike = Bike("Own");
		SteerControl steer = bike.GetComponent<SteerControl>();
		// At x 1000 a touch at y 100 throttles and one at y 200 brakes; each state reads Stop
		// first and switches a frame later, when torque reads 45 or -54, and Ended brings torque
		// back to 0.
		Finger(1000, 100, TouchPhase.Began);
		Assert.Equal("StopAccelerating", steer.ThrottleInformation);
		Host.Frame();
		Assert.Equal("Accelerate", steer.ThrottleInformation);
		Assert.Equal(45, bike.FW.motorTorque, 3);

		Finger(1000, 200, TouchPhase.Moved);
		Assert.Equal("StopAccelerating", steer.ThrottleInformation);
		Assert.Equal("StopBraking", steer.BrakeInformation);
		Host.Frame();
		Assert.Equal("Brake", steer.BrakeInformation);
		Assert.Equal(-54, bike.FW.motorTorque, 3);
		Finger(1000, 200, TouchPhase.Ended);
		Assert.Equal("StopBraking", steer.BrakeInformation);
		Assert.Equal(0, bike.FW.motorTorque);
	}
}
