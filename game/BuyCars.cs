/*
 * Spends the stored currency on a car chosen by the saved "Cars" value. When a touch that began on
 * this object also ends on it, BuyCar writes 424037021 to the matching IsCarN_Buy key and
 * subtracts that car's price from the balance read in Start. It then writes the balance back,
 * flushes, hides Scene and loads the next scene. The pause and quit handlers also flush, so
 * pending values are written out when the app is left.
 */
using UnityEngine;
using PreviewLabs;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public class BuyCars : TouchClass {
	public GameObject Scene;
	/// <summary>
	/// Balance is read once in Start; BuyCar subtracts from this copy and writes it back, so a
	/// change to "_D_ollers" made after Start is overwritten.
	/// </summary>
	int Medals;
	// Use this for initialization
	void Start () 
	{
		Medals = PlayerPrefs.GetInt ("_D_ollers");
	}
	
	public override void OnTouchBeganTouch ()
	{
		
		touch2Watch = currTouch;
	}

	public override void OnTouchEnded ()
	{
		if (TouchClass.currTouch == touch2Watch)
		{
			BuyCar();
		}
	}
	
	void BuyCar()
	{
		int CarNumber = PlayerPrefs.GetInt ("Cars");
		
		// For values 2 to 5 the key written is one number ahead: 2 marks IsCar3_Buy for 2500, and
		// 5 marks IsCar6_Buy for 25000 and loads "Starter" instead of "Username". Value 6 and any
		// unlisted value do nothing.
		switch (CarNumber) {
		case 2:
			PlayerPrefs.SetInt ("IsCar3_Buy", 424037021);
			Medals = Medals - 2500;
			PlayerPrefs.SetInt("_D_ollers", Medals);
			PlayerPrefs.Flush();
			Scene.SetActive(false);
			UnityEngine.Application.LoadLevel ("Username");
			break;
		case 3:
			PlayerPrefs.SetInt ("IsCar4_Buy", 424037021);
			Medals = Medals - 5000;
			PlayerPrefs.SetInt("_D_ollers", Medals);
			PlayerPrefs.Flush();
			Scene.SetActive(false);
			UnityEngine.Application.LoadLevel ("Username");
			break;
		case 4:
			PlayerPrefs.SetInt ("IsCar5_Buy", 424037021);
			Medals = Medals - 12000;
			PlayerPrefs.SetInt("_D_ollers", Medals);
			PlayerPrefs.Flush();
			Scene.SetActive(false);
			UnityEngine.Application.LoadLevel ("Username");
			break;
		case 5:
			PlayerPrefs.SetInt ("IsCar6_Buy", 424037021);
			Medals = Medals - 25000;
			PlayerPrefs.SetInt("_D_ollers", Medals);
			PlayerPrefs.Flush();
			Scene.SetActive(false);
			UnityEngine.Application.LoadLevel ("Starter");
			break;
		case 7:
			PlayerPrefs.SetInt ("IsCar7_Buy", 424037021);
			Medals = Medals - 40000;
			PlayerPrefs.SetInt("_D_ollers", Medals);
			PlayerPrefs.Flush();
			Scene.SetActive(false);
			UnityEngine.Application.LoadLevel ("Username");
			break;
		case 8:
			PlayerPrefs.SetInt ("IsCar8_Buy", 424037021);
			Medals = Medals - 50000;
			PlayerPrefs.SetInt("_D_ollers", Medals);
			PlayerPrefs.Flush();
			Scene.SetActive(false);
			UnityEngine.Application.LoadLevel ("Username");
			break;
		default:
			
			break;
		}
	}
	
	void OnApplicationPause()
	{
		PlayerPrefs.Flush();
	}
	
	void OnApplicationQuit()
	{
		PlayerPrefs.Flush();
	}
	
}
