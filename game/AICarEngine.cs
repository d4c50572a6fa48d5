/*
 * Drives an AI car along a chain of waypoints with four wheel colliders, and keeps four visual
 * wheel meshes on them. Start gathers AILine's descendant transforms as waypoints and places the
 * car on the one indexed by ID. Each Update reads a command string from an AIComponent. It then
 * either steers towards the current waypoint, with brake torque built from speed and the
 * controller's brake values, or runs the timed LeftFront or RightFront manoeuvre. Afterwards it
 * caps speed by the waypoint's PointSettings, advances the waypoint, rescales grip and drag by
 * speed and poses the meshes. Navigation resets the shared time field each frame; the manoeuvres
 * advance it.
 */
using System;
using UnityEngine;

[Serializable]
public partial class AICarEngine : MonoBehaviour
{
	/// <summary>
	/// Index of the starting waypoint; must be below the waypoint count.
	/// </summary>
	public int ID;
	/// <summary>
	/// Rigidbody speed doubled; the brake lines read the value from the previous frame, since it is
	/// refreshed later in Update.
	/// </summary>
	public float speed;
	public float CarTorque = 50f;
	/// <summary>
	/// A waypoint counts as reached when closer than 115 minus this, which is 15 at the default
	/// 100.
	/// </summary>
	public float accuracyOfDetection = 100f;
	
	public GameObject MBLW;
	public GameObject MBRW;
	public GameObject MFLW;
	public GameObject MFRW;

	public string carAIStatus;
	public string carCommand;
	
	public WheelCollider BLW;
	public WheelCollider BRW;
	public WheelCollider FLW;
	public WheelCollider FRW;

	/// <summary>
	/// Only y is used, as the height of the rigidbody's centre of mass.
	/// </summary>
	public Vector3 centerOfMass;
	
	private float MaxEngineRPM = 3000f;
	private float MinEngineRPM = 1000f;
	private float EngineRPM;
	
	public GameObject AILine;
	/// <summary>
	/// Descendants of AILine in GetComponentsInChildren order, without AILine's own transform.
	/// </summary>
	public Transform[] points;
	public int currentPoint;
	/// <summary>
	/// Extra brake torque: 30 when speed is over the targeted waypoint's maxSpeed, otherwise 0.
	/// </summary>
	public float limitedSpeed;
	
	public GameObject AIComponentObj;
	/// <summary>
	/// Lateral share of the direction to the waypoint, from -1 to 1; the front wheels steer 20
	/// degrees per unit.
	/// </summary>
	private float inputSteer;

	/// <summary>
	/// Wheel spin angle in degrees, accumulated by all four wheels, so every mesh gets the same
	/// roll.
	/// </summary>
	private float rValue;

	/// <summary>
	/// Manoeuvre clock that LeftFront and RightFront raise by 0.003 per frame.
	/// </summary>
	private float time;
	private float timeCheck;
	
	public GameObject frontSensorCObj;
	public GameObject frontSensorSObj;

	public int steerAIAngle;
	
	public virtual void  OnDrawGizmos ()
	{
		// Entry 0 of GetComponentsInChildren is AILine's own transform, so it is skipped; e.g.
		// five transforms give four points.
		Component[] tempLine = AILine.GetComponentsInChildren(typeof(Transform));
		points = new Transform[tempLine.Length - 1];
		for (int i = 0; i < tempLine.Length - 1; i++)
		{
			points[i] = (Transform) tempLine[i + 1];
		}
	}
	
	public virtual void  Start ()
	{
		steerAIAngle = 55;
		// Same gathering as the gizmo pass, repeated so play mode has points without the editor.
		Component[] tempLine = AILine.GetComponentsInChildren(typeof(Transform));
		points = new Transform[tempLine.Length - 1];
		for (int i = 0; i < tempLine.Length - 1; i++)
		{
			points[i] = (Transform) tempLine[i + 1];
		}
		
		// ID picks the spawn point, so cars with different IDs start at different points of one
		// line.
		currentPoint = ID;

		this.transform.position = points[currentPoint].position;
		this.transform.rotation = points[currentPoint].rotation;
		
	}
	
	public virtual void  Update ()
	{
		AIComponent AIcontroller = (AIComponent) AIComponentObj.GetComponent(typeof(AIComponent));
		AIFrontSensor calculatedData = (AIFrontSensor) frontSensorCObj.GetComponent(typeof(AIFrontSensor));
			
		carCommand = AIcontroller.commandToCar;
		if (AIcontroller.commandToCar == "navigateToPoints")
		{
			if (AIcontroller.CarStopped)
			{
				// Counts per frame, not per second: about 667 stopped frames pass before the avoid
				// manoeuvre starts; moving starts the count again.
				timeCheck += 0.003f;
				if (timeCheck > 2)
				{
					// An empty short-range sensor is given its own object, which the closing check
					// of the manoeuvre later accepts as clear.
					if (calculatedData.DetectedObj == null)
						calculatedData.DetectedObj = frontSensorCObj;
					// With the command changed, later frames run RightFront through the else
					// branch; this call starts it on this frame.
					AIcontroller.commandToCar = "securityAvoid";
					RightFront();
				}
			}
			else
				timeCheck = 0;
			
			
			// Rear wheels brake only for the speed cap. The front wheels add a base of 2,
			// speed/100 and the controller terms; e.g. speed 50 over the cap with both terms 0
			// gives 2 + 0.5 + 30 = 32.5.
			BLW.brakeTorque = limitedSpeed;
			BRW.brakeTorque = limitedSpeed;
			FLW.brakeTorque = 2 + (speed / 100) + AIcontroller.convertDisToBrake + AIcontroller.brakeSecurity + limitedSpeed;
			FRW.brakeTorque = 2 + (speed / 100) + AIcontroller.convertDisToBrake + AIcontroller.brakeSecurity + limitedSpeed;
			FLW.steerAngle = 20 * inputSteer;
			FRW.steerAngle = 20 * inputSteer;
			// Restarts the manoeuvre clock, so the next manoeuvre begins with its braking phase.
			time = 0;
		}
		else if (AIcontroller.commandToCar != "navigateToPoints")
		{
			// Commands other than these two leave the wheel settings as they were.
			if (AIcontroller.commandToCar == "Left&Front")
				LeftFront();
			if (AIcontroller.commandToCar == "Right&Front")
				RightFront();
		}
		
		PointSettings pointSettings = (PointSettings) points[currentPoint].GetComponent(typeof(PointSettings));

		// Set after the brakes were applied, so it takes effect on the next frame.
		if (speed > pointSettings.maxSpeed)
			limitedSpeed = 30;
		else limitedSpeed = 0;

		RaycastHit hitCreate = new RaycastHit();
		
		EngineRPM = (FLW.rpm + FRW.rpm) / 2;
		NavigateTowardsPoint();
		// velocity.magnitude is in units per second; doubling it gives the scale that maxSpeed and
		// the brakes use.
		speed = rigidbody.velocity.magnitude * 2f;

		// Sinks the centre of mass as speed rises, e.g. speed 50 gives -1.5 - 0.5 = -2.0; x and z
		// keep the rigidbody's values.
		centerOfMass.y = -1.5f - speed/100; 
		Vector3 massCenter = rigidbody.centerOfMass;
		massCenter.y = centerOfMass.y;
		rigidbody.centerOfMass = massCenter;
		// Drag grows with speed, e.g. 25 units per second gives 0.1.
		rigidbody.drag = rigidbody.velocity.magnitude / 250;
		
		// Splits CarTorque between the front wheels: 25 each at the default 50.
		FLW.motorTorque = CarTorque / 2f;
		FRW.motorTorque = CarTorque / 2f;

		WheelFrictionCurve friction;
		friction = BLW.sidewaysFriction;
		// Grip scales inversely with speed; below speed 1 it keeps the grip of speed 1.
		friction.extremumValue = (((rigidbody.mass)*15)/Mathf.Max(speed, 1));
		BLW.sidewaysFriction = friction;
		friction = BRW.sidewaysFriction;
		friction.extremumValue = (((rigidbody.mass)*15)/Mathf.Max(speed, 1));
		BRW.sidewaysFriction = friction;
		friction = FLW.sidewaysFriction;
		friction.extremumValue = (((rigidbody.mass)*15)/Mathf.Max(speed, 1));
		FLW.sidewaysFriction = friction;
		friction = FRW.sidewaysFriction;
		friction.extremumValue = (((rigidbody.mass)*15)/Mathf.Max(speed, 1));
		FRW.sidewaysFriction = friction;

		// Forward grip uses the same scaling with 1600 per unit of mass, e.g. mass 1000 at speed
		// 40 gives 40000.
		friction = BLW.forwardFriction;
		friction.extremumValue = (((rigidbody.mass)*1600)/Mathf.Max(speed, 1));
		BLW.forwardFriction = friction;
		friction = BRW.forwardFriction;
		friction.extremumValue = (((rigidbody.mass)*1600)/Mathf.Max(speed, 1));
		BRW.forwardFriction = friction;
		friction = FLW.forwardFriction;
		friction.extremumValue = (((rigidbody.mass)*1600)/Mathf.Max(speed, 1));
		FLW.forwardFriction = friction;
		friction = FRW.forwardFriction;
		friction.extremumValue = (((rigidbody.mass)*1600)/Mathf.Max(speed, 1));
		FRW.forwardFriction = friction;
		
		// Meshes are posed only while a wheel is grounded; all three wheels in this block follow
		// BLW's contact.
		if (BLW.isGrounded == true)
		{
			// Casts down from the wheel centre by suspension plus radius. On a hit the mesh sits
			// one radius above the ground, otherwise at full suspension extension.
			Vector3 FLP = FLW.transform.TransformPoint(FLW.center);
			MFLW.transform.rotation = FLW.transform.rotation * Quaternion.Euler(rValue, FLW.steerAngle, 0);
			// rpm times 6 is degrees per second (360 / 60), e.g. 100 rpm over a 0.02 s frame adds
			// 12 degrees.
			rValue += FLW.rpm * 6 * Time.deltaTime;
			if (Physics.Raycast(FLP, -FLW.transform.up, out hitCreate, FLW.suspensionDistance + FLW.radius))
			{
				MFLW.transform.position = hitCreate.point + (FLW.transform.up * FLW.radius);
			}
			else
			{
				MFLW.transform.position = FLP - (FLW.transform.up * FLW.suspensionDistance);
			}
			
			//FRW
			Vector3 FRP = FRW.transform.TransformPoint(FRW.center);
			MFRW.transform.rotation = FRW.transform.rotation * Quaternion.Euler(rValue, FRW.steerAngle, 0);
			rValue += FRW.rpm * 6 * Time.deltaTime;
			if (Physics.Raycast(FRP, -FRW.transform.up, out hitCreate, FRW.suspensionDistance + FRW.radius))
			{
				MFRW.transform.position = hitCreate.point + (FRW.transform.up * FRW.radius);
			} 
			else 
			{
				MFRW.transform.position = FRP - (FRW.transform.up * FRW.suspensionDistance);
			}
			
			//BLW
			Vector3 BLP = BLW.transform.TransformPoint(BLW.center); 
			MBLW.transform.rotation = BLW.transform.rotation * Quaternion.Euler(rValue, BLW.steerAngle, 0);
			rValue += BLW.rpm * 6 * Time.deltaTime;
			if (Physics.Raycast(BLP, -BLW.transform.up, out hitCreate, BLW.suspensionDistance + BLW.radius))
			{
				MBLW.transform.position = hitCreate.point + (BLW.transform.up * BLW.radius);
			} 
			else 
			{
				MBLW.transform.position = BLP - (BLW.transform.up * BLW.suspensionDistance);
			}
		}
		// The back right visual wheel is gated on its own ground contact, as the block above is
		// on BLW.
		if (BRW.isGrounded == true)
		{
			//BRW
			Vector3 BRP = BRW.transform.TransformPoint(BRW.center);
			MBRW.transform.rotation = BRW.transform.rotation * Quaternion.Euler(rValue, BRW.steerAngle, 0);
			rValue += BRW.rpm * 6 * Time.deltaTime;
			if (Physics.Raycast(BRP, -BRW.transform.up, out hitCreate, BRW.suspensionDistance + BRW.radius))
			{
				MBRW.transform.position = hitCreate.point + (BRW.transform.up * BRW.radius);
			} 
			else 
			{
				MBRW.transform.position = BRP - (BRW.transform.up * BRW.suspensionDistance);
			}
		}
	}
	
	/// <summary>
	/// Lifts the waypoint to the car's height, so a vertical gap affects neither the steering nor
	/// the reach test.
	/// </summary>
	public virtual void  NavigateTowardsPoint ()
	{
		Vector3 relativeCheckPos = transform.InverseTransformPoint(new Vector3(points[currentPoint].position.x, transform.position.y, points[currentPoint].position.z));
		// Sine of the bearing: x over distance, e.g. local (5, 0, 5) gives about 0.71; 0 when the
		// car sits on the point.
		inputSteer = relativeCheckPos.magnitude > 0 ? relativeCheckPos.x / relativeCheckPos.magnitude : 0;

		if (relativeCheckPos.magnitude < (115 - accuracyOfDetection))
		{
			// Wraps to 0 after the last point, so the line is driven as a loop.
			currentPoint++;
			if (currentPoint >= points.Length)
			{
				currentPoint = 0;
			}
		}
	}
	
	/// <summary>
	/// Timed swerve at 0.003 per frame: about 33 frames of braking, 40 steering fully left, then 60
	/// steering slightly right with torque 80, and a short closing window.
	/// </summary>
	public virtual void  LeftFront ()
	{
		AIFrontSensor calculatedData = (AIFrontSensor) frontSensorCObj.GetComponent(typeof(AIFrontSensor));
		AIFrontSensor LongRangeSensorData = (AIFrontSensor) frontSensorSObj.GetComponent(typeof(AIFrontSensor));
		time += 0.003f;
		if (time > 0 && time < 0.1f)
		{
		 BLW.brakeTorque = 100;
		 BRW.brakeTorque = 100;
		 FLW.brakeTorque = 100;
		 FRW.brakeTorque = 100;
		}
		if (time > 0.1f && time < 0.22f)
		{
			BLW.brakeTorque = 0;
		 	BRW.brakeTorque = 0;
		 	FLW.brakeTorque = 0;
		 	FRW.brakeTorque = 0;
			// Negative steerAngle turns the wheels left in Unity's wheel collider convention.
			FLW.steerAngle = -steerAIAngle;
			FRW.steerAngle = -steerAIAngle;
			FLW.motorTorque = 50;
			FRW.motorTorque = 50;
			carAIStatus = "TurnLeft";
		}
		if (time > 0.22f && time < 0.4f)
		{
			// 55 / 3.5 gives about 15.7 degrees.
			FLW.steerAngle = steerAIAngle/3.5f;
			FRW.steerAngle = steerAIAngle/3.5f;
			FLW.motorTorque = 80;
			FRW.motorTorque = 80;
			carAIStatus = "GoStraightAhead";
		}
		// Sensors are only cleared when the short-range sensor sees nothing but its own stand-in,
		// otherwise the last phase does nothing.
		if (time > 0.4f && time < 0.45f && (calculatedData.DetectedObj == null || calculatedData.DetectedObj == frontSensorCObj))
		{
			FLW.motorTorque = 50;
			FRW.motorTorque = 50;
			carAIStatus = "TurnRight";
			calculatedData.DetectedObj = null;
			calculatedData.distanceToObstacle = 0;
			calculatedData.DetectedObject = "zero obstacles";
			LongRangeSensorData.DetectedObj = null;
			LongRangeSensorData.distanceToObstacle = 0;
			LongRangeSensorData.DetectedObject = "zero obstacles";
		}
	}
	
	/// <summary>
	/// Mirror of LeftFront with a longer full-steer phase (0.1 to 0.25, about 50 frames); its
	/// closing window also sets a light left steer.
	/// </summary>
	public virtual void  RightFront ()
	{
		AIFrontSensor calculatedData = (AIFrontSensor) frontSensorCObj.GetComponent(typeof(AIFrontSensor));
		AIFrontSensor LongRangeSensorData = (AIFrontSensor) frontSensorSObj.GetComponent(typeof(AIFrontSensor));
		time += 0.003f;

		if (time > 0 && time < 0.1f)
		{
		 BLW.brakeTorque = 100;
		 BRW.brakeTorque = 100;
		 FLW.brakeTorque = 100;
		 FRW.brakeTorque = 100;
		}
		if (time > 0.1f && time < 0.25f)
		{
			BLW.brakeTorque = 0;
		 	BRW.brakeTorque = 0;
		 	FLW.brakeTorque = 0;
		 	FRW.brakeTorque = 0;
			FLW.steerAngle = steerAIAngle;
			FRW.steerAngle = steerAIAngle;
			FLW.motorTorque = 50;
			FRW.motorTorque = 50;
			carAIStatus = "TurnLeft";
		}
		if (time > 0.25f && time < 0.4f)
		{
			FLW.steerAngle = -steerAIAngle/3.5f;
			FRW.steerAngle = -steerAIAngle/3.5f;
			FLW.motorTorque = 80;
			FRW.motorTorque = 80;
			carAIStatus = "GoStraightAhead";
		}
		if (time > 0.4f && time < 0.45f)
		{
			// Integer division: -55 / 4 gives -13, so the wheels turn 13 degrees left.
			FLW.steerAngle = -steerAIAngle/4;
			FRW.steerAngle = -steerAIAngle/4;
			if (calculatedData.DetectedObj == null || calculatedData.DetectedObj == frontSensorCObj)
			{
				FLW.motorTorque = 50;
				FRW.motorTorque = 50;
				carAIStatus = "TurnRight";
				calculatedData.DetectedObj = null;
				calculatedData.distanceToObstacle = 0;
				calculatedData.DetectedObject = "zero obstacles";
				LongRangeSensorData.DetectedObj = null;
				LongRangeSensorData.distanceToObstacle = 0;
				LongRangeSensorData.DetectedObject = "zero obstacles";
			
			}
		}
	}
}
