/*
 * Left-menu button whose role comes from LeftMun. Value 1 shows Raw1 and FreeModShow, value 2
 * shows Raw2 and TimeLevles, and each hides the other pair. Value 3 loads "MakeYourCars". Awake
 * first activates LeftMunAR or LeftMunEN from the saved "Lang".
 */
using UnityEngine;
using PreviewLabs;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public class LevelsMunLeft : TouchClass {
	
	
	public GameObject Raw1;
	public GameObject Raw2;
	
	public GameObject FreeModShow;
	public GameObject TimeLevles;
	
	public GameObject LeftMunAR;
	public GameObject LeftMunEN;
	
	[Range(1,3)]
	public int LeftMun;
	
	void Awake()
	{	
		int Lang = PlayerPrefs.GetInt("Lang");
		
		// Only 1 selects LeftMunAR; 2, 0 or any other value shows LeftMunEN.
		switch (Lang) {
		case 1:
			LeftMunAR.SetActive(true);
			break;
		case 2:
			LeftMunEN.SetActive(true);
			break;
		default:
			LeftMunEN.SetActive(true);
			break;
		}
	}
	
	public override void OnTouchBeganTouch ()
	{
		
		// Any LeftMun other than 1 to 3 records no touch, and its touch ends do nothing.
		switch (LeftMun) {
		case 1:
			touch2Watch = currTouch;
			break;
		case 2:
			touch2Watch = currTouch;
			break;
		case 3:
			touch2Watch = currTouch;
			break;
		default:
			
			break;
		}
	}
	
	public override void OnTouchEnded ()
	{
		switch (LeftMun) {
		case 1:
			if (TouchClass.currTouch == touch2Watch) 
			{
				Raw2.SetActive(false);
				Raw1.SetActive(true);
				FreeModShow.SetActive(true);
				TimeLevles.SetActive(false);
			}
			break;
		case 2:
			if (TouchClass.currTouch == touch2Watch) 
			{
				Raw1.SetActive(false);
				Raw2.SetActive(true);
				TimeLevles.SetActive(true);
				FreeModShow.SetActive(false);
			}
			break;
		case 3:
			if (TouchClass.currTouch == touch2Watch) 
			{			
				UnityEngine.Application.LoadLevel ("MakeYourCars");
				
			}
			break;
		default:
			
			break;
		}
	}
	
}
