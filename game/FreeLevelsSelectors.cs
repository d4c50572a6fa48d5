/*
 * On a completed touch, shows Loading, hides the object named "Scene" and loads the "Twon" scene.
 * The "Scene" lookup runs on every touch end, before the touch check.
 */
using UnityEngine;
using PreviewLabs;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public class FreeLevelsSelectors : TouchClass {
	
	public GameObject Loading;
	
	public override void OnTouchBeganTouch ()
	{
		touch2Watch = currTouch;
	}
	
	public override void OnTouchEnded ()
	{
		GameObject Scene = GameObject.Find ("Scene");
		if (TouchClass.currTouch == touch2Watch) 
		{
			Loading.SetActive(true);
			Scene.SetActive(false);
			UnityEngine.Application.LoadLevel ("Twon");
		}
	}
	
}
