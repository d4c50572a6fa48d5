// Plain stand-in for the UnityCar vehicle package: no vehicle physics. Each frame a car that is
// this player's takes its input from GetInput into its public fields and sets the drivetrain to
// the wanted gear; a remote player's car takes the received pose onto its body and wheels.
// SmoothFollowCSharp, the follow camera, is an empty script that is only switched on and off.
using UnityEngine;

public abstract class CarController : Photon.MonoBehaviour
{
	public Drivetrain drivetrain;
	public Transform frontLeftWheel;
	public Transform frontRigthWheel;
	public Transform backLeftWheel;
	public Transform backRigthWheel;

	public float throttle;
	public float brake;
	public float steer;
	public float handbrake;
	public float clutch;
	public bool startEngine;

	public Vector3 lastPosition;
	public Quaternion lastRotation;
	public Vector3 lastFrontWheelLeftRotation;
	public Vector3 lastFrontWheelRigthRotation;
	public Vector3 lastRearWheelLeftRotation;
	public Vector3 lastRearWheelRigthRotation;

	protected abstract void GetInput (out float throttleInput, out float brakeInput, out float steerInput, out float handbrakeInput, out float clutchInput, out bool startEngineInput, out int targetGear);

	void Update ()
	{
		if (photonView.isMine)
		{
			int targetGear;
			GetInput(out throttle, out brake, out steer, out handbrake, out clutch, out startEngine, out targetGear);
			drivetrain.gear = targetGear;
		}
		else
		{
			transform.position = lastPosition;
			transform.rotation = lastRotation;
			frontLeftWheel.localEulerAngles = lastFrontWheelLeftRotation;
			frontRigthWheel.localEulerAngles = lastFrontWheelRigthRotation;
			backLeftWheel.localEulerAngles = lastRearWheelLeftRotation;
			backRigthWheel.localEulerAngles = lastRearWheelRigthRotation;
		}
	}
}

public class Drivetrain : MonoBehaviour
{
	public int gear = 1;
	public bool shifter;
}

public class Wheel : MonoBehaviour
{
}

public class SmoothFollowCSharp : MonoBehaviour
{
}
