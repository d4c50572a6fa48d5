/*
 * Loads the "Market" scene when a touch that began on this object ends as the same touch.
 */
using UnityEngine;

public class GoMarket : TouchClass {
	
	public override void OnTouchBeganTouch ()
	{
		touch2Watch = currTouch;
	}
	
	public override void OnTouchEnded ()
	{
		if (TouchClass.currTouch == touch2Watch) 
		{
			UnityEngine.Application.LoadLevel ("Market");
		}
	}
	
	
}
