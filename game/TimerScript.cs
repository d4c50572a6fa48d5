/*
 * Race clock. Once TimerinThebegin sets isTimeIntheBeginStart, each frame subtracts the frame time
 * and shows the remainder as minutes:seconds:hundredths. With under a minute left, a tick clip
 * plays once. At zero or below, the drive controls and the selected car are hidden, the clock
 * stops, and the time-over panel for the stored language appears.
 */
using UnityEngine;
using PlayerPrefs = PreviewLabs.PlayerPrefs;
public class TimerScript : MonoBehaviour {
	
	public float time;
	public GUIText TimeInStart; 
	public bool isTimeIntheBeginStart;
	public GameObject TouchDrive; 
	public GameObject TimeOverAR; 
	public GameObject TimeOverEN;	
	public CarList CarListtClass;
	public AudioClip ClockTick;
	private bool ClockTickOn; 
	private int Cars; 
	void Awake () {
		isTimeIntheBeginStart = false;
		
		Cars = PlayerPrefs.GetInt ("Cars");
	}
	
	// Update is called once per frame
	void Update () {
		// This check runs every frame. In "Twon" the component disables itself before any
		// countdown work.
		if (Application.loadedLevelName == "Twon")
    {
    this.enabled = false;
    }
    else
    {
    

		if (isTimeIntheBeginStart)
		{
	   
	  
	    
		time -= Time.deltaTime;
		
		// Whole minutes: with time 150, minutes is 2 and seconds is 30.
		int minutes = (int)( time /60);
		int seconds = (int)( time % 60);
		// Whole hundredths of a second. With time 12.345 this gives 34.
		int fraction = (int)((time * 100) % 100);
		
		// ClockTickOn is never set back to false, so the tick starts at most once per component.
		if (minutes <1 && ClockTickOn== false )
		{
			AudioSource.PlayClipAtPoint(ClockTick, Vector3.zero , 0.4f);
			ClockTickOn = true; 
		}
		if(time > 0)
		{
		TimeInStart.text = string.Format ("{0:00}:{1:00}:{2:00}", minutes, seconds ,fraction);
		}
		else
		{
		TouchDrive.SetActive(false);
	    // Cars is read once in Awake, so the car hidden here is the one stored when the scene
	    // began.
	    CarListtClass.CarsArray[Cars].SetActive(false);
		isTimeIntheBeginStart = false;
		int Lang = PlayerPrefs.GetInt ("Lang");
		if (Lang==1 )
		{
		TimeOverAR.SetActive(true); 
		// PlayClipAtPoint makes a temporary object named "One shot audio". Destroying the first
		// one found stops a tick that may still be playing.
		GameObject clockTickSound = GameObject.Find ("One shot audio");
		Destroy(clockTickSound);
		
		}
		else
		{
		TimeOverEN.SetActive(true);
		GameObject clockTickSound = GameObject.Find ("One shot audio");
		Destroy(clockTickSound);
		}
	
		
		}
		}	
	 }	
    }

    

  
}
