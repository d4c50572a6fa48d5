/*
 * Back button that sends the player to the scene before the current one. A press records its
 * touch, and when that same touch ends, WhatIsScene looks up the loaded scene's name and loads the
 * matching target.
 */
using UnityEngine;
using System.Collections;using System.Collections.Generic;

public class BackScript : TouchClass {



	
	public override void OnTouchBeganTouch () 
	{
		touch2Watch = currTouch;
		
	}
	
	
    public override void OnTouchEnded ()
	{
		
		// Navigation runs only when the ending touch is the one recorded in OnTouchBeganTouch.
		if (currTouch == touch2Watch)
		 {
		 
		WhatIsScene(); 
		 }
	}
	
	private static Dictionary<string, int> op = null;
	
	public void WhatIsScene()
	{
	
		string ScenName =Application.loadedLevelName;
		// Scene names not listed below load nothing, so in those scenes the button does nothing.
		switch (ScenName){
		
		case "MotorsCars" : 
		Application.LoadLevel ("MainMeun");
		
		break; 
	
		case "Starter":
		Application.LoadLevel ("Username");
		
		break; 
		case "Market" : 
		Application.LoadLevel("MotorsCars");
		break; 
		case "Username" : 
		Application.LoadLevel("MotorsCars");
		break; 
		case "Thanks" : 
		Application.LoadLevel("MainMeun");
		break; 
		case "FreeMedals" : 
		Application.LoadLevel("MotorsCars");
		break; 
		}
		
	}
}
