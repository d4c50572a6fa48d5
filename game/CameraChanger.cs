/*
 * Draws an on-screen button that swaps between two car-and-camera pairs, deactivating one pair
 * before activating the other. On Android or iPhone it also draws a second button that sets the
 * static CarEngine.Accelerometer flag.
 */
using System;
using UnityEngine;
public class CameraChanger : MonoBehaviour {

	public GameObject CarIn;
	public GameObject CamIn;
	public GameObject CarOut;
	public GameObject CamOut;
	public bool AccelerometerChanger;
	
	/// <summary>
	/// Static, so every instance shares the current choice; true means the outer pair is active and
	/// the button offers the inner one.
	/// </summary>
	[NonSerialized] public static bool CameraCheck = true;
	public void  Start (){
	}
	
	// Update is called once per frame
	public void Update (){
	
	}

public void OnGUI (){
		if (CameraCheck){
			if (GUI.Button(new Rect(Screen.width/2 + 50, 10, 150, 50), "Camera: CamIn")){ 
			      CamOut.SetActiveRecursively(false);
		          CarOut.SetActiveRecursively(false);
				  CarIn.SetActiveRecursively(true);
				  CamIn.SetActiveRecursively(true);
				  CameraCheck = false;
		}
		
}
		else{
			if(!CameraCheck){
				if (GUI.Button(new Rect(Screen.width/2 + 50, 10, 150, 50), "Camera: CamOut")){
					CarOut.SetActiveRecursively(true);
		   			CamOut.SetActiveRecursively(true);
		   			CamIn.SetActiveRecursively(false);
		   		    CarIn.SetActiveRecursively(false);
		   		    CameraCheck = true;
		}
	}
	}
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer){
			 // AccelerometerChanger tracks the flag locally, so each press flips both the label
			 // and CarEngine.Accelerometer.
			 if(!AccelerometerChanger){
				if (GUI.Button(new Rect(Screen.width/2 + 50, 70, 150, 50), "Accelerometer: ON")){ 
			        CarEngine.Accelerometer = true;
					AccelerometerChanger = true;
			}
			}
			else{
				if(AccelerometerChanger){
					if (GUI.Button(new Rect(Screen.width/2 + 50, 70, 150, 50), "Accelerometer: OFF")){
		   				CarEngine.Accelerometer = false;
						AccelerometerChanger = false;
		}
	}
	}
}
}
}
