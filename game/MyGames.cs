/*
 * Opens a store developer page when the touch recorded at its start is the one that ends.
 */
using UnityEngine;

public class MyGames : TouchClass
{

	public override void OnTouchBeganTouch()
	{
		touch2Watch = currTouch;

	}

	public override void OnTouchEnded()
	{
		// Touches that began elsewhere don't open the page.
		if (currTouch == touch2Watch) {
			Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en");
		}
	}
}
