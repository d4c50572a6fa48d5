/*
 * Turns mouse or touch drags into a steering value and, on Android or iPhone, turns touches on the
 * right edge into throttle and brake strings that Bike_Engine reads. Steering is the horizontal
 * distance from where the drag began to where the pointer is now; the two rects mark those points
 * and OnGUI draws them.
 */
using UnityEngine;

/// <summary>
/// Update and OnGUI also run in the editor while not playing.
/// </summary>
[ExecuteInEditMode]
public class SteerControl : MonoBehaviour {
	public Vector2 mousePosition;
	public Vector2 SearchingPosition;
	public Vector2 TypedPosition;
	public Vector2 LastTypedPosition;
	public float steerAngle;
	public string ThrottleInformation;
	public string BrakeInformation;
	public Rect FirstPosition;
	public Rect SecondPosition;
	public Texture GUIFingerPrint1;
	public Texture GUIFingerPrint2;
	public Texture GUIThrottle;
	public Texture GUIBrake;
	public GUIStyle GUIStyle1;

	public void Start ()
	{
		steerAngle = 0;
		ThrottleInformation = "StopAccelerating";
		BrakeInformation = "StopBraking";
	}

	public void Update ()
	{
		if (Application.platform != RuntimePlatform.IPhonePlayer && Application.platform != RuntimePlatform.Android)
		{
			mousePosition.x = Input.mousePosition.x;
			mousePosition.y = Input.mousePosition.y;
			// Only the left three quarters of the screen steers: on an 800-pixel-wide screen, that
			// means x below 600.
			if (Input.mousePosition.x < Screen.width / 2 + Screen.width / 4)
			{
				if (Input.GetButtonDown ("Fire1"))
				{
					TypedPosition.x = Input.mousePosition.x;
					TypedPosition.y = Input.mousePosition.y;
				}
				if (Input.GetButton ("Fire1"))
				{
					SearchingPosition.x = Input.mousePosition.x;
					SearchingPosition.y = Input.mousePosition.y;
				}
				if (Input.GetButtonUp ("Fire1"))
				{
					// The shared -9999 sentinel makes the steering difference 0 after release and
					// moves both markers off screen.
					TypedPosition.x = -9999f;
					TypedPosition.y = -9999f;
					SearchingPosition.x = -9999f;
					SearchingPosition.y = -9999f;
				}
				// A drag of 150 pixels to the right gives 1.5.
				steerAngle = SearchingPosition.x / 100 - TypedPosition.x / 100;
				// Input y counts from the bottom and GUI y from the top, hence the flip; centring
				// uses last frame's width.
				FirstPosition = new Rect (TypedPosition.x - FirstPosition.width / 2, Screen.height - TypedPosition.y - FirstPosition.height / 2, Screen.width / 10, Screen.width / 10);
				SecondPosition = new Rect (SearchingPosition.x - SecondPosition.width / 2, Screen.height - SearchingPosition.y - SecondPosition.height / 2, Screen.width / 10, Screen.width / 10);
			}
		}
		else
		{
			// All touches write the same fields, so the last one handled in the loop decides the
			// frame's result.
			for (int i = 0; i < Input.touchCount; i++)
			{
				Touch touch = Input.GetTouch (i);
				mousePosition.x = touch.position.x;
				mousePosition.y = touch.position.y;
				if (touch.position.x < Screen.width / 2 + Screen.width / 4)
				{
					if (touch.phase == TouchPhase.Began)
					{
						TypedPosition.x = touch.position.x;
						TypedPosition.y = touch.position.y;
						LastTypedPosition.x = TypedPosition.x;
						LastTypedPosition.y = TypedPosition.y;
					}
					SearchingPosition.x = touch.position.x;
					SearchingPosition.y = touch.position.y;
					if (touch.phase == TouchPhase.Ended)
					{
						TypedPosition.x = -9999f;
						TypedPosition.y = -9999f;
						SearchingPosition.x = -9999f;
						SearchingPosition.y = -9999f;
					}
					// Touch steering is gentler: 160 pixels give 1.
					steerAngle = SearchingPosition.x / 160 - TypedPosition.x / 160;
					FirstPosition = new Rect (TypedPosition.x - FirstPosition.width / 2, Screen.height - TypedPosition.y - FirstPosition.height / 2, Screen.width / 10, Screen.width / 10);
					SecondPosition = new Rect (SearchingPosition.x - SecondPosition.width / 2, Screen.height - SearchingPosition.y - SecondPosition.height / 2, Screen.width / 6, Screen.width / 6);
				}
				else
				{
					// A touch in the right quarter restores the anchor saved when the last
					// steering touch began.
					TypedPosition.x = LastTypedPosition.x;
					TypedPosition.y = LastTypedPosition.y;
				}

				if (touch.position.x > Screen.width / 2 + Screen.width / 4)
				{
					// The bounds reduce to x within 150 pixels of the right edge and y between 50
					// and 150 from the bottom; the brake zone sits above it, at y 150 to 300.
					if (touch.position.x > Screen.width - 150 && touch.position.x < Screen.width
						&& touch.position.y < Screen.height - (Screen.height - 150) && touch.position.y > Screen.height - (Screen.height - 50))
					{
						// Only a stationary touch starts accelerating; a moving touch inside the
						// zone leaves the value as it was, and leaving the zone stops it.
						if (touch.phase == TouchPhase.Stationary)
							ThrottleInformation = "Accelerate";
						if (touch.phase == TouchPhase.Ended)
							ThrottleInformation = "StopAccelerating";
					}
					else
					{
						ThrottleInformation = "StopAccelerating";
					}

					if (touch.position.x > Screen.width - 150 && touch.position.x < Screen.width
						&& touch.position.y < Screen.height - (Screen.height - 300) && touch.position.y > Screen.height - (Screen.height - 150))
					{
						if (touch.phase == TouchPhase.Stationary)
							BrakeInformation = "Brake";
						if (touch.phase == TouchPhase.Ended)
							BrakeInformation = "StopBraking";
					}
					else
					{
						BrakeInformation = "StopBraking";
					}
				}
			}
		}
	}

	public void OnGUI ()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
		{
			GUI.Button (FirstPosition, GUIFingerPrint1, GUIStyle1);
			GUI.Button (SecondPosition, GUIFingerPrint2, GUIStyle1);
			// These buttons only draw the graphics near the bottom-right; throttle and brake come
			// from the touch zones in Update.
			GUI.RepeatButton (new Rect (Screen.width - 150, Screen.height - 140, 100, 100), GUIThrottle, GUIStyle1);
			GUI.RepeatButton (new Rect (Screen.width - 150, Screen.height - 290, 100, 100), GUIBrake, GUIStyle1);
		}
		else
		{
			GUI.Label (new Rect (0, Screen.height - 20, 300, 50), "CONTROL: 'A'W'S'D', ACTION: 'SPACE' AND 'Q'");
		}
	}
}
