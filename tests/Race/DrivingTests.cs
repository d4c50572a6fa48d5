/*
 * Tests how the race car reads its controls: buttons, axes and keys, pedals, arrows, the steering
 * wheel, gear keys, gear taps and the shifter. It also covers the camera button, medal pickups,
 * and flushing on pause and quit. Each test builds the car through Car(), which also sets the
 * drive, wheel and car fields used here. Input is read on Host.Frame, so every assert follows at
 * least one frame.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public class DrivingTests : RaceSceneTest
{
	[Fact]
	public void ThrottleButtonAndSteeringWheelDriveTheCar ()
	{
		Car();
		Host.Touch(0, Centre(drive.Throttle), TouchPhase.Began);
		// Finger 1 lands 25 units right of the wheel's centre, which the assert expects to be half
		// steer to the right.
		Host.Touch(1, Centre(wheel) + new Vector3(25, 0, 0), TouchPhase.Began);
		Host.Frame();

		Assert.Equal(1, car.throttle);
		Assert.Equal(0.5f, car.steer);
	}

	[Fact]
	public void AxesGiveTheInputAndBrakeAndHandbrakeButtonsOverrideTheirAxes ()
	{
		Car();
		Host.Axis("Throttle", 0.3f);
		Host.Axis("Brake", 0.4f);
		Host.Axis("Handbrake", 0.2f);
		Host.Axis("Clutch", 0.7f);
		Host.Hold("StartEngine");
		Host.Frame();
		Assert.Equal(new[] { 0.3f, 0.4f, 0.2f, 0.7f }, new[] { car.throttle, car.brake, car.handbrake, car.clutch });
		Assert.True(car.startEngine);

		Host.Touch(0, Centre(drive.Brake), TouchPhase.Began);
		Host.Touch(1, Centre(drive.Misc1Button), TouchPhase.Began);
		// The buttons override their axes: brake and handbrake go to 1, while throttle keeps its
		// axis value of 0.3.
		Host.Frame();
		Assert.Equal(new[] { 0.3f, 1, 1 }, new[] { car.throttle, car.brake, car.handbrake });
	}

	[Fact]
	public void PedalsGiveFullThrottleAndBrakeUntilTheirFingersLiftAnywhere ()
	{
		Car();
		CarGasORBreak gas = Control<CarGasORBreak>(p => p.CarPadeld = 1);
		CarGasORBreak brake = Control<CarGasORBreak>(p => p.CarPadeld = -1);
		Host.Touch(0, Centre(gas), TouchPhase.Began);
		Host.Touch(1, Centre(brake), TouchPhase.Began);
		Host.Frames(2);
		Assert.Equal(new[] { 1f, 1f }, new[] { car.throttle, car.brake });

		// Finger 0 lifts far from both pedals, yet the gas still drops to 0. Each pedal releases
		// on its own finger's lift, wherever that lift happens.
		Host.Touch(0, new Vector2(1000, 700), TouchPhase.Ended);
		Host.Touch(1, Centre(brake), TouchPhase.Ended);
		Host.Frames(2);
		Assert.Equal(new[] { 0f, 0f }, new[] { car.throttle, car.brake });
	}

	[Fact]
	public void ArrowButtonsSteerFromTheirFirstTouchAndCentreOnlyWhenThatTouchLifts ()
	{
		// STEER 2 selects the arrow buttons for steering.
		PlayerPrefs.SetInt("STEER", 2);
		Car();
		CarLeftRight right = Control<CarLeftRight>(a => a.CarSteer = 1);
		CarLeftRight left = Control<CarLeftRight>(a => a.CarSteer = -1);
		Host.Touch(0, Centre(right), TouchPhase.Began);
		Host.Frame();
		// steeringCar takes the arrow's value at once, and steer follows it a frame later.
		Assert.Equal(1, car.steeringCar);
		Host.Frame();
		Assert.Equal(1, car.steer);
		Host.Touch(1, new Vector2(1000, 700), TouchPhase.Began);
		Host.Frame();
		// A second finger that began elsewhere and ends on the arrow must not end the steer held
		// by finger 0.
		Host.Touch(1, Centre(right), TouchPhase.Ended);
		Host.Frame();
		Assert.Equal(1, car.steeringCar);

		// Lifting the first touch centres the steering within two frames. The left arrow then
		// steers fully left.
		Host.Touch(0, Centre(right), TouchPhase.Ended);
		Host.Frames(2);
		Assert.Equal(0, car.steer);

		Host.Touch(0, Centre(left), TouchPhase.Began);
		Host.Frames(2);
		Assert.Equal(-1, car.steer);
	}

	[Theory]
	[InlineData(1)]
	[InlineData(3)]
	public void SteerSettingsOtherThanTwoSteerFromTheWheelNotTheArrows (int steer)
	{
		PlayerPrefs.SetInt("STEER", steer);
		Car();
		CarLeftRight right = Control<CarLeftRight>(a => a.CarSteer = 1);
		Host.Touch(0, Centre(right), TouchPhase.Began);
		// With STEER 1 or 3 the right arrow is pressed, but the wheel, touched 25 units left of
		// centre, sets -0.5.
		Host.Touch(1, Centre(wheel) - new Vector3(25, 0, 0), TouchPhase.Began);
		Host.Frames(2);

		Assert.Equal(-0.5f, car.steer);
	}

	[Fact]
	public void GearKeysShiftOncePerPressUntilGearTapsTakeOverOneGearEach ()
	{
		Car();
		Gear up = Control<Gear>(g => g.GearCar = 1);
		Gear down = Control<Gear>(g => g.GearCar = 0);
		Host.Hold("ShiftUp");
		// Holding ShiftUp for two frames shifts only once, from neutral (1) to first (2).
		Host.Frames(2);
		Host.Release("ShiftUp");
		Assert.Equal(2, car.drivetrain.gear);
		Host.Hold("ShiftDown");
		Host.Frame();
		Host.Release("ShiftDown");
		Assert.Equal(1, car.drivetrain.gear);

		// A four-frame hold on the up button raises the gear by one only. Once the buttons have
		// shifted, holding the ShiftUp key for a frame leaves the gear at 1.
		Hold(up, 4);
		Assert.Equal(2, car.drivetrain.gear);
		Tap(down);
		Assert.Equal(1, car.drivetrain.gear);
		Host.Hold("ShiftUp");
		Host.Frame();
		Assert.Equal(1, car.drivetrain.gear);
	}

	[Fact]
	public void ShifterSetsTheHeldGearDirectlyAndNeutralWithNoneHeld ()
	{
		Car();
		car.drivetrain.shifter = true;
		// Each index equals its gear number: reverse is 0, neutral 1, first 2, and so on up to
		// sixth at 7.
		string[] gears = { "reverse", "neutral", "first", "second", "third", "fourth", "fifth", "sixth" };
		for (int i = 0; i < gears.Length; i++)
		{
			Host.Hold(gears[i]);
			Host.Frame();
			Host.Release(gears[i]);
			Assert.Equal(i, car.drivetrain.gear);
		}
		// With no gear name held, the shifter sets neutral, even while ShiftUp is held.
		Host.Hold("ShiftUp");
		Host.Frame();
		Assert.Equal(1, car.drivetrain.gear);
	}

	[Fact]
	public void CameraButtonCyclesFollowMountedAndThirdViews ()
	{
		Car();
		MonoBehaviour follow = car.camera1.GetComponent<SmoothFollowCSharp>();
		// Follow starts disabled, so the first tap must be the one that enables it.
		follow.enabled = false;
		car.camera2Postion.transform.position = new Vector3(1, 2, 3);
		Tap(drive.CameraButton);
		Assert.True(follow.enabled);
		Assert.False(car.ThirdCamera.activeSelf);

		Tap(drive.CameraButton);
		Assert.False(follow.enabled);
		Assert.Same(car.camera2Postion.transform, car.camera1.transform.parent);
		Near(new Vector3(1, 2, 3), car.camera1.transform.position);

		Tap(drive.CameraButton);
		Assert.Null(car.camera1.transform.parent);
		Assert.True(car.ThirdCamera.activeSelf);

		Tap(drive.CameraButton);
		Assert.True(follow.enabled);
		Assert.False(car.ThirdCamera.activeSelf);

		// A three-frame hold advances one step only, from follow to mounted.
		Hold(drive.CameraButton, 3);
		Assert.Same(car.camera2Postion.transform, car.camera1.transform.parent);
		Assert.False(car.ThirdCamera.activeSelf);
	}

	[Fact]
	public void MedalsPickupsAddTwentyEachToTheSavedBalanceAndFlush ()
	{
		Car();
		// The cone's collider is untagged and must be ignored. The two Medals-tagged colliders
		// each add 20 to make 40, are destroyed, and each plays the collect sound.
		car.gameObject.SendMessage("OnTriggerEnter", Thing("Cone").AddComponent<BoxCollider>());
		for (int i = 0; i < 2; i++)
		{
			GameObject medal = Thing("Medal");
			medal.tag = "Medals";
			car.gameObject.SendMessage("OnTriggerEnter", medal.AddComponent<BoxCollider>());
		}

		Assert.Equal(40, PlayerPrefs.Saved()["_D_ollers"].GetInt32());
		Assert.Equal("40", car.Medals.text);
		Assert.Null(GameObject.Find("Medal"));
		Assert.NotNull(GameObject.Find("Cone"));
		Assert.Equal(2, Host.printed.Count(line => line == "sound: collect"));
	}

	[Fact]
	public void PauseAndQuitFlushTheSettings ()
	{
		Car();
		PlayerPrefs.SetInt("STEER", 2);
		// Pausing flushes STEER to saved data, and quitting flushes Lang.
		Host.Invoke(car, "OnApplicationPause", true);
		Assert.Equal(2, PlayerPrefs.Saved()["STEER"].GetInt32());

		PlayerPrefs.SetInt("Lang", 1);
		Host.Quit();
		Assert.Equal(1, PlayerPrefs.Saved()["Lang"].GetInt32());
	}
}
