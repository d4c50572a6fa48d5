/*
 * When the garage loads, shows the stored balance in Money and activates the entry of
 * CarListtClass.CarsArray whose index equals the saved "Cars" value.
 */
using UnityEngine;
using PreviewLabs;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public class GarageReciver : MonoBehaviour {
	
	public CarList CarListtClass;
	public GUIText Money;
	
	void Awake () 
	{
		Money.text = PlayerPrefs.GetInt("_D_ollers").ToString();
		WhatIsCar();
	}
	
	void WhatIsCar ()
	{
		int CarNumber = PlayerPrefs.GetInt ("Cars");
		
		switch (CarNumber) {
		case 0:
			CarListtClass.CarsArray[0].SetActive(true);
			break;
		case 1:
			CarListtClass.CarsArray[1].SetActive(true);
			break;
		case 2:
			CarListtClass.CarsArray[2].SetActive(true);
			break;
		case 3:
			CarListtClass.CarsArray[3].SetActive(true);
			break;
		case 4:
			CarListtClass.CarsArray[4].SetActive(true);
			break;
		case 5:
			CarListtClass.CarsArray[5].SetActive(true);
			break;
		// Any value outside 0 to 5 falls back to entry 0, so one car is always activated.
		default:
			CarListtClass.CarsArray[0].SetActive(true);
			break;
		}
	}
}
