/*
 * Plays the click sound at the camera on touch start; when the same touch ends, flushes
 * PlayerPrefs and loads "LevelsMun".
 */
using UnityEngine;
using PreviewLabs;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public class NextScene : TouchClass {
	
	public AudioClip ButtonClick;
	public UnityEngine.Camera MainCamera;

	public override void OnTouchBeganTouch ()
	{
		AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);
		touch2Watch = currTouch;
	}

	public override void OnTouchEnded ()
	{
		if (TouchClass.currTouch == touch2Watch)
		{
			PlayerPrefs.Flush();
			UnityEngine.Application.LoadLevel ("LevelsMun");
		}
	}
	
}
