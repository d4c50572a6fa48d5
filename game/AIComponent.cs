using System;
using UnityEngine;

/// <summary>
/// The AI car's decisions: brake terms from the front sensors, whether the car has stopped, and the
/// side an avoid manoeuvre takes.
/// </summary>
[Serializable]
public partial class AIComponent : MonoBehaviour
{
	public GameObject AICarEngineLocalization;
	public GameObject frontSensorCObj;
	public GameObject frontSensorSObj;
	public GameObject areaSensorObj;

	public string commandToCar = "navigateToPoints";
	public bool CarStopped;
	public float convertDisToBrake;
	public float brakeSecurity;
	
	public virtual void  Update ()
	{
		AICarEngine engine = (AICarEngine) AICarEngineLocalization.GetComponent(typeof(AICarEngine));
		AIFrontSensor calculatedData = (AIFrontSensor) frontSensorCObj.GetComponent(typeof(AIFrontSensor));
		AIFrontSensor securityData = (AIFrontSensor) frontSensorSObj.GetComponent(typeof(AIFrontSensor));
		AIAreaSensor areaData = (AIAreaSensor) areaSensorObj.GetComponent(typeof(AIAreaSensor));
		
		CarStopped = engine.speed < 1;
		// The nearer the obstacle, the harder the brake: 30 at contact, 0 at 30 units, where the
		// sensor forgets it.
		if (calculatedData.DetectedObj != null)
			convertDisToBrake = 30 - calculatedData.distanceToObstacle;
		else
			convertDisToBrake = 0;
		// Something in the security sensor brakes fully, as the manoeuvres do.
		if (securityData.DetectedObj != null)
			brakeSecurity = 100;
		else
			brakeSecurity = 0;
		
		if (commandToCar == "securityAvoid")
		{
			// Goes round on the left unless something is there.
			if (!areaData.LeftObjDetected)
				commandToCar = "Left&Front";
			else
				commandToCar = "Right&Front";
			engine.carAIStatus = string.Empty;
		}
		else if (commandToCar != "navigateToPoints" && engine.carAIStatus == "TurnRight")
		{
			// "TurnRight" is the manoeuvre's last phase, so the car follows its points again.
			commandToCar = "navigateToPoints";
		}
	}
}
