using UnityEngine;


//This script is for Button that used to move from menu page to setting page
public class SettingGo : TouchClass
{
	
	
	public override void OnTouchBeganTouch()
	{
		touch2Watch = currTouch;
	}

	public override void OnTouchEnded()
	{
		// Loads the Setting scene only when the same touch ends here.
		if (currTouch == touch2Watch)	
		{
			Application.LoadLevel("Setting"); //just load the level 
		}
	}
}
