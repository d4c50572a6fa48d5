/*
 * Button that opens the "FreeMedals" scene. Pressing plays a click at the world origin, and
 * releasing the same touch requests the load, shows the Loading object and hides Scene.
 */
using UnityEngine;
public class FreeMedalsTouch : TouchClass {
	public GameObject Loading;
	public GameObject Scene;
	public AudioClip ButtonClick;
	
	public override void OnTouchBeganTouch () 
	{
	
		AudioSource.PlayClipAtPoint(ButtonClick, Vector3.zero);
		touch2Watch = currTouch;
		
	}
	
	
    public override void OnTouchEnded ()
	{
		
		if (currTouch == touch2Watch)
		 {
		    Application.LoadLevel ("FreeMedals");
		  Loading.SetActive(true);
		  Scene.SetActive(false);
		 }
	}
	
}
