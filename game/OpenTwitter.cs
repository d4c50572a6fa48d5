/*
 * Opens the Twitter profile as soon as a touch begins.
 */
using UnityEngine;

public class OpenTwitter : TouchClass
{
		
		
	public override void OnTouchBeganTouch()
	{
		
				
		Application.OpenURL("https://twitter.com/example_user");
	}
		
}
