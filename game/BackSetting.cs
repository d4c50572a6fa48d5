/*
 * Button that loads the "Lang" scene when the touch that began on it is the same touch that ends.
 */
using UnityEngine;

public class BackSetting : TouchClass {

	public GameObject Interface; 
	public GameObject Loading;
	
	public override void OnTouchBeganTouch () 
	{
		touch2Watch = currTouch;
		
	}
	
	
    public override void OnTouchEnded ()
	{
		
		if (currTouch == touch2Watch)
		 {
		 Application.LoadLevel ("Lang");
		 }
	}
}
