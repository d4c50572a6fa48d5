/*
 * Selection button for value 3. Pressing plays a click at the camera's position. Releasing the
 * same touch stores 3 under "jnd" in PreviewLabs PlayerPrefs and passes 3 to JndChange.
 */
using UnityEngine;
using PreviewLabs;
using PlayerPrefs = PreviewLabs.PlayerPrefs;
public class ThirdJnd : TouchClass {
	
	 int jnd; 
 	 JndChange jndChange;
	 public Camera MainCamera; 
 	 public AudioClip ButtonClick;
	
	 
	public override void OnTouchBeganTouch ()
	{
		AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);
        touch2Watch  = currTouch; 
		
	}
	
	
	public override void OnTouchEnded()
	{
		if ( currTouch ==  touch2Watch)
		{
			if ( currTouch == touch2Watch)
			{
		     // With no JndChange in the scene this lookup yields null, and the Jnd call below
		     // throws.
		     jndChange = FindObjectOfType<JndChange>();
			 PlayerPrefs.SetInt("jnd" , 3);
		 	 jndChange.Jnd(3);
		
			}
	
		}
	
	}
	
}
