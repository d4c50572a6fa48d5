/*
 * Trigger sensor that remembers the most recently entered object, measures its horizontal distance
 * from hookPoint each frame and clears it in three cases: the distance passes 30, it is a
 * traffic-light trigger whose light is not red, or any collider leaves while the distance exceeds
 * 10. DetectedObj, DetectedObject and distanceToObstacle are the shared state, and "zero
 * obstacles" with distance 0 means nothing is detected.
 */
using UnityEngine;

public class AIFrontSensor : MonoBehaviour {
	public GameObject AICarEngineLocalization;
	public Transform hookPoint;
	public GameObject DetectedTrafficLights;
	public string DetectedObject;
	public float distanceToObstacle;
	public GameObject DetectedObj;

	/// <summary>
	/// Draws a white scene-view line from the engine object to the detected object, and draws
	/// nothing while DetectedObj is null.
	/// </summary>
	public void OnDrawGizmos() {
		if (DetectedObj != null)
		{
			Gizmos.color = Color.white;
			Gizmos.DrawLine (AICarEngineLocalization.transform.position, DetectedObj.transform.position);
		}
	}


	public void Start ()
	{
		distanceToObstacle = 0;
		DetectedObject = "zero obstacles";
	}

	public void Update ()
	{
		AICarEngine AICarEngineScript = (AICarEngine)AICarEngineLocalization.GetComponent (typeof(AICarEngine));
		// Only the sensor with this name grows with speed: at speed 50 the box is 1 long and
		// centred at x 0.05, and at speed 100 it is 2 long and centred at 0.55.
		if (gameObject.name == "FrontSensor-calculated")
		{
			BoxCollider boxCollider = GetComponent(typeof(BoxCollider)) as BoxCollider;
			boxCollider.size = new Vector3 (AICarEngineScript.speed / 50, 1, 1);
			boxCollider.center = new Vector3 (-0.45f + AICarEngineScript.speed / 100, 0, 0);
		}
		
		
		if (DetectedObj != null)
		{
			// Distance uses only x and z, so height differences are ignored; an offset of 3 and 4
			// gives 5.
			distanceToObstacle = Mathf.Sqrt (Mathf.Pow (hookPoint.position.x - DetectedObj.transform.position.x, 2) + Mathf.Pow (hookPoint.position.z - DetectedObj.transform.position.z, 2));
			DetectedObject = DetectedObj.gameObject.transform.name;
		}

		if (DetectedObject == "lightDetectobj")
		{
			StreetLights StreetLightsScript = (StreetLights)DetectedTrafficLights.GetComponent (typeof(StreetLights));
			if (StreetLightsScript.lightStatus != "red")
			{
				DetectedObj = null;
				distanceToObstacle = 0;
				DetectedObject = "zero obstacles";
			}
		}

		if ( distanceToObstacle > 30)
		{
			DetectedObj = null;
			distanceToObstacle = 0;
			DetectedObject = "zero obstacles";
		}

	}
	
	// ON TRIGGER
	public void OnTriggerEnter (Collider other)
	{
		DetectedObj = other.gameObject;
		DetectedObject = other.gameObject.transform.name;
		if (DetectedObject == "lightDetectobj")
			DetectedTrafficLights = other.gameObject;
	}

	public void OnTriggerStay (Collider other)
	{
		if (DetectedObject == "lightDetectobj" && other.gameObject == DetectedObj)
		{
			StreetLights StreetLightsScript = (StreetLights)DetectedTrafficLights.GetComponent (typeof(StreetLights));
			if (StreetLightsScript.lightStatus != "red")
			{
				// From then on the physics engine reports no contacts between this sensor and that
				// light trigger.
				Physics.IgnoreCollision (other.collider, this.collider);
				DetectedObj = null;
				distanceToObstacle = 0;
				DetectedObject = "zero obstacles";
			}
		}

		// Collisions with other cars' sensors and area colliders are ignored while they stay, so
		// they do not enter again.
		if (other.gameObject.transform.name == "FrontSensor-calculated" || other.gameObject.transform.name == "FrontSensor-security" || other.gameObject.transform.name == "AreaCollider") {
			Physics.IgnoreCollision (other.collider, this.collider);
		}

	}




	public void OnTriggerExit (Collider other)
	{
		if (distanceToObstacle > 10)
		{
			DetectedObj = null;
			distanceToObstacle = 0;
			DetectedObject = "zero obstacles";
		}
	}

}
