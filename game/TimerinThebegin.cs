/*
 * Pre-race countdown from five seconds. At start it reads the selected car index, freezes that car
 * by making its rigidbody kinematic, hides the AI cars and finds the race timer. Each frame it
 * shows the rounded seconds left. Below zero it frees the car, shows the AI cars, prints the go
 * text, starts TimerScript's clock and destroys HERE.
 */
using System;
using PreviewLabs;



public class TimerinThebegin : UnityEngine.MonoBehaviour {
	
	public float time;
	public UnityEngine.GUIText TimeInStart;
	public UnityEngine.GameObject HERE ;	
	public UnityEngine.GameObject AIcars; 
	public CarList CarListtClass;
	private TimerScript RaceTimer; 
	private int time_Integer;
	private int Cars; 
	private float timeLeft =5;
	
	
	// Use this for initialization
	void Start () {
		if (UnityEngine.Application.loadedLevelName == "Twon")
        {
        this.enabled = false;
        }
        else
        {
        Cars  = PlayerPrefs.GetInt("Cars");
		CarListtClass.CarsArray[Cars].rigidbody.isKinematic = true;
		AIcars.SetActive(false);
	 
		RaceTimer= UnityEngine.Object.FindObjectOfType<TimerScript>();
        }
	}
	
	// Update is called once per frame
	void Update () {
		
		 
        timeLeft -= UnityEngine.Time.deltaTime;
        // Convert.ToInt32 rounds to the nearest integer, with halves going to the even one, so 4.6
        // shows 5 and 0.4 shows 0.
        time_Integer = Convert.ToInt32(timeLeft);
        TimeInStart.text = time_Integer.ToString();
        if  (timeLeft <0){
		
		CarListtClass.CarsArray[Cars].rigidbody.isKinematic = false;
		AIcars.SetActive(true);
        TimeInStart.text = "Goooooo!";
		RaceTimer.isTimeIntheBeginStart= true ; 
        
		// If HERE holds this component, destroying it ends these updates. If not, the block above
		// repeats on every later frame.
		UnityEngine.Object.Destroy (HERE);
        }
    }
	
	}
