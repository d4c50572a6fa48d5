/*
 * Touching opens the Instagram profile, and the public OpenYouTube method opens a YouTube channel.
 */
using UnityEngine;

public class OpenInstgram : TouchClass {
	
	
	public override void OnTouchBeganTouch()
	{
		Application.OpenURL("http://instagram.com/example_user");
	}
	public void OpenYouTube()
	{
		Application.OpenURL ("https://www.youtube.com/channel/EXAMPLE_CHANNEL_ID");
	}



}
