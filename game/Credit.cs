/*
 * Loads the Thanks scene when a touch begins and ends on this object.
 */
using UnityEngine;

public class Credit : TouchClass {
	
	public override void OnTouchBeganTouch(){
		touch2Watch = currTouch;
	}
	public override void OnTouchEnded(){
		if(currTouch == touch2Watch){
			Application.LoadLevel("Thanks");
		}
	}
}
