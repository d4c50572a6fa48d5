// Working replacements for the on-screen driving controls the race scripts read: TouchDriveManager
// with its five buttons, and the TouchControl steering wheel. Each reads the frame's touches on
// its own GUITexture.
using UnityEngine;

public class TouchDriveManager : MonoBehaviour
{
	public TouchDriveButton Throttle;
	public TouchDriveButton Brake;
	public TouchDriveButton Misc1Button;
	public TouchDriveButton CameraButton;
	public TouchDriveButton ResetButton;
}

public class TouchDriveButton : MonoBehaviour
{
	/// <summary>True while a touch that has not ended lies on this button's GUITexture.</summary>
	public bool IsPressed
	{
		get
		{
			foreach (Touch touch in Input.touches)
				if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled && guiTexture.HitTest(touch.position))
					return true;
			return false;
		}
	}
}

public class TouchControl : MonoBehaviour
{
	public static TouchControl Instance;

	void Awake ()
	{
		Instance = this;
	}

	/// <summary>
	/// The touch's sideways offset from the wheel's centre over half its width, from -1 to 1;
	/// 0 while no touch is on the wheel.
	/// </summary>
	public float horizontalAxis
	{
		get
		{
			Rect wheel = guiTexture.pixelInset;
			foreach (Touch touch in Input.touches)
				if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled && guiTexture.HitTest(touch.position))
					return Mathf.Clamp((touch.position.x - wheel.x - wheel.width / 2) / (wheel.width / 2), -1, 1);
			return 0;
		}
	}
}
