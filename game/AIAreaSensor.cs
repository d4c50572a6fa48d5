/*
 * Tracks objects inside a trigger around an AI car in a ring of slots, and sorts each one by the
 * side of the car it lies on. Update first turns the car object's yaw into one of four compass
 * labels. It then calls OnDrawGizmos, which fills each occupied slot's flat distance, offset and
 * side label from that label, and frees slots whose distance exceeds 15. OnTriggerEnter writes
 * entering objects into slot i, and OnTriggerStay turns the stored labels into the Rear, Left and
 * Right flags. The four parallel arrays share one index, and Update and OnTriggerExit read slots 0
 * to 9.
 */
using System;
using UnityEngine;

[Serializable]
public partial class AIAreaSensor : MonoBehaviour
{
	/// <summary>
	/// Object whose world yaw decides CarDirection in Update.
	/// </summary>
	public GameObject AICarEngineLocalization;
	/// <summary>
	/// Origin for every distance and offset to a detected object.
	/// </summary>
	public Transform hookPoint;
	public GameObject DetectedTrafficLights;

	/// <summary>
	/// Raised on each enter and lowered each time a slot is freed; nothing indexes with it.
	/// </summary>
	public int amountOfObstacles;
	/// <summary>
	/// Next slot OnTriggerEnter writes; Update sets it back to 0 once it exceeds 8, so slots fill
	/// in a ring.
	/// </summary>
	public int i;
	
	/// <summary>
	/// Parallel arrays indexed by slot: the object, its flat distance minus 5, hookPoint minus its
	/// position, and its side label (Rear, Left, Right or empty).
	/// </summary>
	public GameObject[] DetectedObject;
	public float[] distanceToObstacle;
	public Vector3[] objectPosition;
	public string[] objectDirection;
	
	public float CarAngle;
	/// <summary>
	/// One of North, East, South or West; selects which axis and sign OnDrawGizmos tests.
	/// </summary>
	public string CarDirection;
	
	public bool RearObjDetected = false;
	public bool RightObjDetected = false;
	public bool LeftObjDetected = false;
	
	/// <summary>
	/// Recomputes distances and sides, each frame from Update and in the editor gizmo pass; the
	/// last slot is never processed because the loop stops at Length - 1.
	/// </summary>
	public virtual void  OnDrawGizmos ()
	{
		int k = 0;
		Gizmos.color = Color.white;
		
		for (k = 0; k < DetectedObject.Length - 1; k++)
			if (DetectedObject[k] != null)
			{
				// Uses only x and z, so height is ignored; e.g. offsets 6 and 8 give 10 - 5 = 5.
				distanceToObstacle[k] = Mathf.Sqrt(Mathf.Pow(hookPoint.position.x - DetectedObject[k].transform.position.x, 2) + Mathf.Pow(hookPoint.position.z - DetectedObject[k].transform.position.z, 2)) - 5;
				objectPosition[k] = hookPoint.position - DetectedObject[k].transform.position;
				Gizmos.DrawLine(hookPoint.position, DetectedObject[k].transform.position);
				// Facing north, an object more than 6 behind on z is Rear, otherwise x picks the
				// side; e.g. offset (3, 0, 2) gives Left. An offset of exactly 6 or exactly 1
				// keeps the previous label.
				if (CarDirection == "North")
				{
					if (objectPosition[k].z > 6)
						objectDirection[k] = "Rear";
					if (objectPosition[k].z < 6)
						if (objectPosition[k].x > 1)
							objectDirection[k] = "Left";
						else if (objectPosition[k].x < 1)
							objectDirection[k] = "Right";
				}
				// The other headings mirror the north test: south flips both signs, while east and
				// west test x for Rear and z for the side.
				if (CarDirection == "South")
				{
					if (objectPosition[k].z < - 6)
						objectDirection[k] = "Rear";
					if (objectPosition[k].z > - 6)
						if (objectPosition[k].x < 1)
							objectDirection[k] = "Left";
						else if (objectPosition[k].x > 1)
							objectDirection[k] = "Right";
				}
				if (CarDirection == "East")
				{
					if (objectPosition[k].x > 6)
						objectDirection[k] = "Rear";
					if (objectPosition[k].x < 6)
						if (objectPosition[k].z < 1)
							objectDirection[k] = "Left";
						else if (objectPosition[k].z > 1)
							objectDirection[k] = "Right";
				}
				if (CarDirection == "West")
				{
					if (objectPosition[k].x < - 6)
						objectDirection[k] = "Rear";
					if (objectPosition[k].x > - 6)
						if (objectPosition[k].z > 1)
							objectDirection[k] = "Left";
						else if (objectPosition[k].z < 1)
							objectDirection[k] = "Right";
				}
			}
	}
	
	public virtual void  Start ()
	{
		CarDirection = "North";
	}
	
	public virtual void  Update ()
	{
		CarAngle = AICarEngineLocalization.transform.eulerAngles.y;
		// Bands centred near 95, 175, 265 and 0 degrees; e.g. 100 gives East and 200 gives South.
		// Exact borders such as 60 or 130 match no branch and keep the last label.
		if (CarAngle > 60 && CarAngle < 130)
			CarDirection = "East";
		else if (CarAngle > 130 && CarAngle < 220)
			CarDirection = "South";
		else if (CarAngle > 220 && CarAngle < 310)
			CarDirection = "West";
		else if (CarAngle > 310 || CarAngle < 60)
			CarDirection = "North";
		// Runs here so distances are fresh before the cut below reads them.
		OnDrawGizmos ();
		
		if (i > 8)
			i = 0;
		int j;
		// Frees any of slots 0 to 9 whose object is more than 20 flat units away (15 after the
		// minus 5); a freed slot has distance 0 and is skipped later.
		for (j = 0; j < 10; j++)
			if (distanceToObstacle[j] > 15)
			{
				amountOfObstacles--;
				DetectedObject[j] = null;
				distanceToObstacle[j] = 0;
				objectPosition[j] = Vector3.zero;
				objectDirection[j] = string.Empty;
			}
		if (j > 9)
			j = 0;
	}
	
	public virtual void  OnTriggerEnter (Collider other)
	{
		// Clears the flags so OnTriggerStay rebuilds them from the labels.
		amountOfObstacles++;
		RearObjDetected = false;
		LeftObjDetected = false;
		RightObjDetected = false;
		// Traffic light detectors go to DetectedTrafficLights instead of a slot; any other
		// collider overwrites whatever sits in slot i.
		if (!object.Equals(other.gameObject.transform.name, "lightDetectobj"))
			DetectedObject[i] = other.gameObject;
		if (object.Equals(other.gameObject.transform.name, "lightDetectobj"))
			DetectedTrafficLights = other.gameObject;
		i++;
	}
	
	public virtual void  OnTriggerStay (Collider other)
	{
		if (object.Equals(other.gameObject.transform.name, "lightDetectobj"))
		{
			// DetectedTrafficLights was set when this object entered; any status other than red
			// stops collisions between the two colliders.
			StreetLights lights = (StreetLights) DetectedTrafficLights.GetComponent(typeof(StreetLights));
			if (lights.lightStatus != "red")
				Physics.IgnoreCollision(other.collider, this.collider);
		}
		// Sensor volumes named like these are kept out of collisions with this one.
		if (object.Equals(other.gameObject.transform.name, "FrontSensor-calculated") || object.Equals(other.gameObject.transform.name, "FrontSensor-security") || object.Equals(other.gameObject.transform.name, "AreaSensor"))
		{
			Physics.IgnoreCollision(other.collider, this.collider);
		}
		
		// Flags are only set here, so they stay true until the next enter or exit clears them.
		for (int j = 0; j < objectDirection.Length; j++)
		{
			if (objectDirection[j] == "Rear")
				RearObjDetected = true;
			if (objectDirection[j] == "Left")
				LeftObjDetected = true;
			if (objectDirection[j] == "Right")
				RightObjDetected = true;
		}
	}
	
	public virtual void  OnTriggerExit (Collider other)
	{
		RearObjDetected = false;
		LeftObjDetected = false;
		RightObjDetected = false;
		
		
		int j;
		// The leaving object's slot is freed only if it is already beyond the 15 cut.
		for (j = 0; j < 10; j++)
			if (DetectedObject[j] == other.gameObject)
				if (distanceToObstacle[j] > 15)
				{
					amountOfObstacles--;
					DetectedObject[j] = null;
					distanceToObstacle[j] = 0;
					objectPosition[j] = Vector3.zero;
					objectDirection[j] = string.Empty;
				}
		if (j > 9)
			j = 0;
	}
}
