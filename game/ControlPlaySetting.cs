/*
 * PlayGame asks StartApp to load an ad, swaps the main menu for the loading screen and loads
 * "MotorsCars".
 */
using UnityEngine;

public class ControlPlaySetting : TouchClass {
	
	public GameObject Loading;
	public GameObject MainMenu;
	
	public void PlayGame()
	{
		StartApp.StartAppWrapper.loadAd ();
		MainMenu.SetActive(false);
		Loading.SetActive (true);
		UnityEngine.Application.LoadLevel ("MotorsCars");
	}
}
