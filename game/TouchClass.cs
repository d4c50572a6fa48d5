using UnityEngine;

/// <summary>
/// Base of the touch buttons. Each frame it goes through the touches and calls the override for a
/// touch on this object's GUITexture; currTouch is the index of the touch being handled.
/// </summary>
public class TouchClass : MonoBehaviour {

	public static int currTouch;
	public int touch2Watch;

	public virtual void OnTouchBeganTouch ()
	{
	}

	public virtual void OnTouchEnded ()
	{
	}

	public virtual void OnTouchStayed ()
	{
	}

	public virtual void OnTouchEndedAnywhere ()
	{
	}

	public void Update ()
	{
		Touch[] touches = Input.touches;
		for (int i = 0; i < touches.Length; i++)
		{
			currTouch = i;
			if (guiTexture.HitTest(touches[i].position))
			{
				if (touches[i].phase == TouchPhase.Began)
					OnTouchBeganTouch();
				if (touches[i].phase == TouchPhase.Stationary || touches[i].phase == TouchPhase.Moved)
					OnTouchStayed();
				if (touches[i].phase == TouchPhase.Ended)
					OnTouchEnded();
			}
			// A touch that ends anywhere, on this button or not.
			if (touches[i].phase == TouchPhase.Ended)
				OnTouchEndedAnywhere();
		}
	}
}
