using UnityEngine;
using Xunit;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

/// <summary>The race scene's car wired as the scene wires it, with its touch controls and wheel.</summary>
public abstract class RaceSceneTest : SceneTest
{
	protected AxisCarController car;
	protected TouchDriveManager drive;
	protected TouchControl wheel;

	protected AxisCarController Car (bool mine = true)
	{
		GameObject body = Thing("Car");
		body.SetActive(false);
		body.AddComponent<PhotonView>().isMine = mine;
		body.AddComponent<Rigidbody>();
		car = body.AddComponent<AxisCarController>();
		car.drivetrain = body.AddComponent<Drivetrain>();
		car.frontLeftWheel = Wheel(body);
		car.frontRigthWheel = Wheel(body);
		car.backLeftWheel = Wheel(body);
		car.backRigthWheel = Wheel(body);
		drive = Thing("TouchDrive").AddComponent<TouchDriveManager>();
		drive.Throttle = Button();
		drive.Brake = Button();
		drive.Misc1Button = Button();
		drive.CameraButton = Button();
		drive.ResetButton = Button();
		car.TouchDriveManager = drive;
		car.deshbord = Thing("Dashboard");
		car.camera1 = Thing("Camera1");
		car.camera1.AddComponent<SmoothFollowCSharp>();
		car.camera2Postion = Thing("Camera2Position");
		car.ThirdCamera = Thing("ThirdCamera");
		car.Medals = Text("Medals");
		car.collectSound = new AudioClip { name = "collect" };
		wheel = Script<TouchControl>();
		Wake(wheel);
		Wake(car);
		return car;
	}

	/// <summary>A touch control of the race scene, set up and started.</summary>
	protected static T Control<T> (System.Action<T> set) where T : TouchClass
	{
		T control = Script<T>();
		set(control);
		Wake(control);
		return control;
	}

	static Transform Wheel (GameObject body)
	{
		GameObject holder = Thing("Wheel");
		holder.AddComponent<Wheel>();
		holder.transform.parent = body.transform;
		GameObject model = Thing("WheelModel");
		model.transform.parent = holder.transform;
		return model.transform;
	}

	static TouchDriveButton Button ()
	{
		TouchDriveButton button = Script<TouchDriveButton>();
		Wake(button);
		return button;
	}

	/// <summary>The scene's CarList, with the car in the chosen slot, chosen as the car screen saves it.</summary>
	protected CarList Chosen (int index)
	{
		PlayerPrefs.SetInt("Cars", index);
		CarList list = Thing("CarList").AddComponent<CarList>();
		for (int i = 0; i < list.CarsArray.Length; i++)
			list.CarsArray[i] = i == index ? car.gameObject : Thing("OtherCar");
		return list;
	}

	protected static GameObject Hidden (string name)
	{
		GameObject go = Thing(name);
		go.SetActive(false);
		return go;
	}

	/// <summary>A finger held on the object for this many frames, then lifted.</summary>
	protected static void Hold (Component onScreen, int frames, int finger = 0)
	{
		Host.Touch(finger, Centre(onScreen), TouchPhase.Began);
		Host.Frames(frames);
		Host.Touch(finger, Centre(onScreen), TouchPhase.Ended);
		Host.Frame();
	}

	protected static void Near (Vector3 expected, Vector3 actual)
	{
		Assert.True((expected - actual).magnitude < 0.001f, expected + " != " + actual);
	}
}
