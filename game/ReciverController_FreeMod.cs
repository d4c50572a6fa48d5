/*
 * Free-mode driving setup. Awake hides Arrows unless "STEER" is 2, in which case Steer is hidden
 * instead. In Update, each frame while the reset button is pressed, the car at the saved "Cars"
 * index gets identity rotation.
 */
using UnityEngine;
using PreviewLabs;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public class ReciverController_FreeMod : MonoBehaviour {
	
	int Car;
	
	public CarList CarListtClass;
	public TouchDriveManager TouchDriveManager;
	public GameObject Steer;
	public GameObject Arrows;
	
	int WhatisKindOFSteer;
	
	void Awake()
	{
		WhatisKindOFSteer = PlayerPrefs.GetInt ("STEER");
		
		if(WhatisKindOFSteer == 1)
		{
			Arrows.SetActive(false);
		}
		else
			if(WhatisKindOFSteer == 2)
		{
			Steer.SetActive(false);
		}
		else
			
		{
			Arrows.SetActive(false);
		}
	}
	
	void Update () 
	{
		if(TouchDriveManager.ResetButton.IsPressed == true)
		{
			Car = PlayerPrefs.GetInt ("Cars");
			CarListtClass.CarsArray[Car].transform.rotation = Quaternion.identity;
		}
		
	}
}
