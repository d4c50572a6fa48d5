/*
 * Drives a two-wheeled vehicle each frame from keyboard input or from the touch state published by
 * SteerControl, using tuning read from Bike_Values on the same object. It sets wheel torque,
 * braking and steering, reshapes the rigidbody's centre of mass, mass and drag from speed, moves
 * the body collider, and places the visible wheel meshes on the ground with raycasts.
 */
using UnityEngine;

public class Bike_Engine : MonoBehaviour {
	public WheelCollider FW;
	public WheelCollider BW;
	public Vector3 CenterOfMass;
	public float currentSpeed;
	public float stabilityPoint;
	public float maxSteerAngle;
	public float steerAngle;
	public GameObject MFW;
	public GameObject MBW;
	public GameObject WheelSteer;
	public GameObject Pedals;
	public GameObject BodyCollider;
	private float MaxEngineRPM = 3000f;
	private float MinEngineRPM = 1000f;
	private float EngineRPM;
	private float rValue;
	private float speedCalculator;

	public void Start ()
	{
	}

	public void Update ()
	{
		Bike_Values values = (Bike_Values)gameObject.GetComponent (typeof(Bike_Values));
		SteerControl steerControl = (SteerControl)gameObject.GetComponent (typeof(SteerControl));
		float steer = steerControl.steerAngle;
		string throttleInformation = steerControl.ThrottleInformation;
		string brakeInformation = steerControl.BrakeInformation;
		float maxFrontSpeed = values.maxFrontSpeed;
		float maxRearSpeed = values.maxRearSpeed;
		float mass = values.mass;
		float steerProcentage = values.steerProcentage;
		float stabilityProcentage = values.stabilityProcentage;
		float brakeProcentage = values.brakeProcentage;
		float engineProcentage = values.engineProcentage;
		float speedFactor = values.speedCalculator;

		// The sign of EngineRPM gives the travel direction used below; front 300 and back 200 rpm
		// give 1000.
		EngineRPM = (FW.rpm + BW.rpm) / 2f * 4f;
		// 1000 rpm gives a pitch of 1.33, and 3000 rpm or more reaches the cap of 2.
		audio.pitch = Mathf.Abs (EngineRPM / MaxEngineRPM) + 1f;
		if (audio.pitch > 2f)
			audio.pitch = 2f;

		if (Input.GetKeyDown ("q"))
			CenterOfMass.z = -2.1f;
		else if (Input.GetKeyUp ("q"))
			CenterOfMass.z = 0;

		// With the "Normal" preset the half-speed threshold is 17; currentSpeed here still holds
		// last frame's value because it is recomputed further down.
		if (currentSpeed > maxFrontSpeed / 2)
		{
			if (Input.GetKey ("s"))
			{
				// brakeProcentage is applied directly as brake torque (50 with the preset), and
				// moving forward also shifts the centre of mass to z 3.2.
				FW.brakeTorque = brakeProcentage;
				if (EngineRPM > 0)
					CenterOfMass.z = 3.2f;
			}
			else if (Input.GetKeyUp ("s"))
			{
				FW.brakeTorque = 0;
				CenterOfMass.z = 0;
			}
		}
		else if (currentSpeed < maxFrontSpeed / 2f)
		{
			CenterOfMass.z = 0;
		}

		if (Input.GetKeyDown (KeyCode.Space))
		{
			if (FW.isGrounded || BW.isGrounded)
				rigidbody.velocity = rigidbody.velocity + transform.up * 6;
		}

		if (Application.platform != RuntimePlatform.IPhonePlayer && Application.platform != RuntimePlatform.Android)
		{
			// With engineProcentage 30, full throttle gives 36 torque on each wheel, scaled by the
			// axis.
			FW.motorTorque = 12 * engineProcentage / 10 * Input.GetAxis ("Vertical");
			BW.motorTorque = 12 * engineProcentage / 10 * Input.GetAxis ("Vertical");
		}
		else
		{
			if (throttleInformation == "Accelerate")
			{
				FW.motorTorque = 10 * engineProcentage / 10 * 1.5f;
				BW.motorTorque = 10 * engineProcentage / 10 * 1.5f;
			}
			if (throttleInformation != "Accelerate" && brakeInformation != "Brake")
			{
				FW.motorTorque = 0;
				BW.motorTorque = 0;
			}
			// This check runs last, so braking wins when both flags are set; with engineProcentage
			// 30, accelerate gives 45 torque and brake gives -54.
			if (brakeInformation == "Brake")
			{
				FW.motorTorque = 12 * engineProcentage / 10 * -1.5f;
				BW.motorTorque = 12 * engineProcentage / 10 * -1.5f;
			}
		}

		// At 10 m/s with speedCalculator 1.5, currentSpeed is 15.
		currentSpeed = rigidbody.velocity.magnitude * speedFactor;
		// Above the forward or reverse limit the front wheel is braked at 160 until speed drops
		// back; below it the brake is released unless "s" brakes above half top speed.
		if ((currentSpeed > maxFrontSpeed && EngineRPM > 0) || (currentSpeed > maxRearSpeed && EngineRPM < 0))
			FW.brakeTorque = 160f;
		else if (currentSpeed < maxFrontSpeed && !(Input.GetKey ("s") && currentSpeed > maxFrontSpeed / 2))
			FW.brakeTorque = 0;

		rigidbody.centerOfMass = CenterOfMass;
		// With mass 600 at speed 15 the body weighs 4200 + 525 = 4725, and drag grows by 0.004 per
		// m/s.
		rigidbody.mass = mass * 7 + currentSpeed * 35f;
		rigidbody.drag = rigidbody.velocity.magnitude / 250f;

		// With maxFrontSpeed 34 the limit is about -0.48. Above it, the collider height becomes
		// stabilityPoint + 0.01 at stability 70. stabilityPoint is updated afterwards, so the
		// change takes effect next frame, and exactly half speed leaves it unchanged.
		if (BodyCollider.transform.localPosition.y > -(maxFrontSpeed * 0.5f / 60f + 0.2f))
		{
			Vector3 bodyPosition = BodyCollider.transform.localPosition;
			bodyPosition.y = stabilityPoint + 0.5f - stabilityProcentage * 0.7f / 100;
			BodyCollider.transform.localPosition = bodyPosition;
			if (currentSpeed < maxFrontSpeed * 0.5f)
				stabilityPoint = -(currentSpeed / 60f);
			else if (currentSpeed > maxFrontSpeed * 0.5f)
				stabilityPoint = -(maxFrontSpeed * 0.5f / 60f) + (-0.3f + currentSpeed / 120f);
		}
		else if (BodyCollider.transform.localPosition.y < -(maxFrontSpeed * 0.5f / 60f + 0.2f))
		{
			Vector3 bodyPosition = BodyCollider.transform.localPosition;
			// With maxFrontSpeed 34 this puts the collider back at about 0.22.
			bodyPosition.y = -(maxFrontSpeed * 0.5f / 60f - 0.5f);
			BodyCollider.transform.localPosition = bodyPosition;
		}

		// The steering range shrinks with speed: with maxFrontSpeed 34, steerProcentage 40 and
		// full input, it is 18 at rest and 10 at speed 19.
		maxSteerAngle = 1f + (maxFrontSpeed / 1.6f - currentSpeed / 1.9f) * steerProcentage / 50;
		if (Application.platform != RuntimePlatform.IPhonePlayer && Application.platform != RuntimePlatform.Android)
			steer = 1f + (maxFrontSpeed / 1.6f - currentSpeed / 1.9f) * steerProcentage / 50 * Input.GetAxis ("Horizontal");
		else
			steer = 1f + (maxFrontSpeed / 1.6f - currentSpeed / 1.9f) * steerProcentage / 50 * steerControl.steerAngle;
		FW.steerAngle = steer;

		Vector3 steerAngles = WheelSteer.transform.localEulerAngles;
		steerAngles.y = steer * 1.2f;
		WheelSteer.transform.localEulerAngles = steerAngles;

		// At speed 15 the pedals turn 7.5 degrees per frame, and both rotations apply when both
		// conditions hold.
		if (Input.GetKey ("w") || EngineRPM > 0)
			Pedals.transform.Rotate (Vector3.right * -5f * currentSpeed / 10f);
		if (Input.GetKey ("s") || EngineRPM < 0)
			Pedals.transform.Rotate (Vector3.right * 5f * currentSpeed / 10f);

		RaycastHit hit;
		Vector3 frontCenter = FW.transform.TransformPoint (FW.center);
		MFW.transform.rotation = FW.transform.rotation * Quaternion.Euler (rValue, FW.steerAngle, 0);
		// rpm times 6 is degrees per second; rValue is one accumulator fed by both wheels, so each
		// mesh spins by their combined rpm.
		rValue += FW.rpm * 6 * Time.deltaTime;
		// If ground lies within suspension travel plus radius, the mesh rests one radius above the
		// hit point; otherwise it hangs at full suspension extension.
		if (Physics.Raycast (frontCenter, -FW.transform.up, out hit, FW.suspensionDistance + FW.radius))
			MFW.transform.position = hit.point + FW.transform.up * FW.radius;
		else
			MFW.transform.position = frontCenter - FW.transform.up * FW.suspensionDistance;

		Vector3 backCenter = BW.transform.TransformPoint (BW.center);
		MBW.transform.rotation = BW.transform.rotation * Quaternion.Euler (rValue, BW.steerAngle, 0);
		rValue += BW.rpm * 6 * Time.deltaTime;
		if (Physics.Raycast (backCenter, -BW.transform.up, out hit, BW.suspensionDistance + BW.radius))
			MBW.transform.position = hit.point + BW.transform.up * BW.radius;
		else
			MBW.transform.position = backCenter - BW.transform.up * BW.suspensionDistance;
	}
}
