/*
 * Selection button for value 1. Pressing plays a click at the camera's position. Releasing the
 * same touch stores 1 under "jnd" in PreviewLabs PlayerPrefs and passes 1 to the scene's
 * JndChange, which is looked up again on each release.
 */
using UnityEngine;
using PlayerPrefs = PreviewLabs.PlayerPrefs;
public class FirstJnd : TouchClass {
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
		 jndChange = FindObjectOfType<JndChange>();
		PlayerPrefs.SetInt("jnd" , 1); 
		jndChange.Jnd(1);
		}
	
	}
	
}
