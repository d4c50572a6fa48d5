/*
 * Hides the CloseIcone object when a touch that began on this object ends as the same touch.
 */
using UnityEngine;

public class CloseIcon : TouchClass 
{
	
	public GameObject CloseIcone;

	public override void OnTouchBeganTouch ()
	{
		touch2Watch = currTouch;
	}

	public override void OnTouchEnded ()
	{
		if (TouchClass.currTouch == touch2Watch) 
		{
			CloseIcone.SetActive(false);
		}
	}
	
}
