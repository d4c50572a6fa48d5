/*
 * Hides the PopupIcons object when the touch recorded at touch start is still the current touch at
 * touch end.
 */
using UnityEngine;

public class CloseIcons : TouchClass 
{
	
	public GameObject PopupIcons;
	
	public override void OnTouchBeganTouch ()
	{
		touch2Watch = currTouch;
	}
	
	public override void OnTouchEnded ()
	{
		if (TouchClass.currTouch == touch2Watch) 
		{
			PopupIcons.SetActive(false);
		}
	}
	
}
