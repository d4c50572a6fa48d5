/*
 * Handles a touch on one car tile of a car-selection screen, chosen by CarsNumber.
 * OnTouchBeganTouch remembers the touch that started on the tile, and OnTouchEnded acts only when
 * that same touch lifts. Tiles 0, 1 and 6, and cars already bought, save the choice under "Cars"
 * and load the Username scene behind the Loading object. Other cars compare the "_D_ollers"
 * balance with the car's price and show either a buy prompt with the basket or a not-enough-money
 * message, in Arabic or English according to the Lang value read in Awake.
 */
using UnityEngine;
using RTLService;
using StartApp;

public class CarsTouch : TouchClass {

	public GameObject Scene;
	public GameObject Loading;

	public GameObject LeftRow;
	public Camera MainCamera;
	public AudioClip ButtonClick;

	/// <summary>
	/// Language code read once in Awake; 1 selects Arabic text and icons, and any other value
	/// selects English.
	/// </summary>
	int Lang;
	public GameObject MarketIconAR;
	public GameObject MarketIconEN;
	public GameObject Basket;
	public GUIText TextInfo;

	/// <summary>
	/// Picks which branch of both switches this tile runs; 2, 3, 4, 5, 7 and 8 are the priced cars.
	/// </summary>
	[Range(0, 8)]
	public int CarsNumber;
	/// <summary>
	/// Balance read from "_D_ollers" just before each price comparison.
	/// </summary>
	int Medals;
	void Awake()
	{
		Lang = PreviewLabs.PlayerPrefs.GetInt("Lang");
	}
	
	/// <summary>
	/// Records the touch that started on this tile so OnTouchEnded can ignore touches that began
	/// elsewhere; only CarsNumber 1 to 6 record it, so tiles 0, 7 and 8 compare against whatever
	/// touch2Watch already holds.
	/// </summary>
	public override void OnTouchBeganTouch(){
		switch (CarsNumber) {
		case 1:
			touch2Watch = currTouch;
			break;
		
		case 2:
			touch2Watch = currTouch;
			break;
		
		case 3:
			touch2Watch = currTouch;
			break;
		
		case 4:
			touch2Watch = currTouch;
			break;
		
		case 5:
			touch2Watch = currTouch;
			break;
		
		case 6:
			touch2Watch = currTouch;
			break;
			
		default:
			break;
		}
	}
	public override void OnTouchEnded(){
		// An ad is shown and the next one loaded on every touch end, before the tile check and
		// whether or not it passes.
		StartAppWrapper.showAd();
		StartAppWrapper.loadAd();
		switch (CarsNumber) {
		case 0:
			if(currTouch == touch2Watch){
				//traffic0
				//no money ,no return
				Loading.SetActive(true);
				Scene.SetActive(false);
				PreviewLabs.PlayerPrefs.SetInt("Cars", 0);
				PreviewLabs.PlayerPrefs.Flush();
				Application.LoadLevel("Username");
			}
			break;
		
		case 1:
			if(currTouch == touch2Watch){
				//traffic1
				//no money ,no return
				Loading.SetActive(true);
				Scene.SetActive(false);
				PreviewLabs.PlayerPrefs.SetInt("Cars", 1);
				PreviewLabs.PlayerPrefs.Flush();
				Application.LoadLevel("Username");
			}
			break;
		
		case 2:
			if(currTouch == touch2Watch){
				//car3 2500
				Medals = PreviewLabs.PlayerPrefs.GetInt("_D_ollers");
				// The choice is saved before ownership is checked, so "Cars" holds this car even
				// when the player cannot afford it.
				PreviewLabs.PlayerPrefs.SetInt("Cars", 2);
				PreviewLabs.PlayerPrefs.Flush();
				
				// Only the exact stored value 424037021 counts as bought; any other value falls
				// through to the price check.
				if(  PreviewLabs.PlayerPrefs.GetInt("IsCar3_Buy") == 424037021 )
				{
					Loading.SetActive(true);
					Scene.SetActive(false);
					Application.LoadLevel("Username");
				}
				else if(Medals >= 2500)
				{
					// Example: a balance of 3000 against the price of 2500 shows the buy prompt,
					// while a balance of 2000 shows the not-enough-money message instead.
					CheakLang_HaveMoney();
				}
				else
				{
					CheakLangNotHaveMoney();
					// "Come" is reset to 0 only in the not-enough-money branch; the other branches
					// leave it unchanged.
					PreviewLabs.PlayerPrefs.SetInt("Come", 0);
					PreviewLabs.PlayerPrefs.Flush();
				}
				
			}
			break;
		
		case 3:
			if(currTouch == touch2Watch){
				//car4 5000
				Medals = PreviewLabs.PlayerPrefs.GetInt("_D_ollers");
				PreviewLabs.PlayerPrefs.SetInt("Cars", 3);
				PreviewLabs.PlayerPrefs.Flush();
				
				if(  PreviewLabs.PlayerPrefs.GetInt("IsCar4_Buy") == 424037021 )
				{
					Loading.SetActive(true);
					Scene.SetActive(false);
					Application.LoadLevel("Username");
				}
				else if(Medals >= 5000)
				{
					CheakLang_HaveMoney();
				}
				else
				{
					CheakLangNotHaveMoney();
					PreviewLabs.PlayerPrefs.SetInt("Come", 0);
					PreviewLabs.PlayerPrefs.Flush();
				}
			}
			break;
		
		case 4:
			if(currTouch == touch2Watch){
				//car5 12000
				Medals = PreviewLabs.PlayerPrefs.GetInt("_D_ollers");
				PreviewLabs.PlayerPrefs.SetInt("Cars", 4);
				PreviewLabs.PlayerPrefs.Flush();
				
				if(  PreviewLabs.PlayerPrefs.GetInt("IsCar5_Buy") == 424037021 )
				{
					Loading.SetActive(true);
					Scene.SetActive(false);
					Application.LoadLevel("Username");
				}
				else if(Medals >= 12000)
				{
					CheakLang_HaveMoney();
				}
				else
				{
					CheakLangNotHaveMoney();
					PreviewLabs.PlayerPrefs.SetInt("Come", 0);
					PreviewLabs.PlayerPrefs.Flush();
				}
			}
			break;
		
		case 5:
			if(currTouch == touch2Watch){
				//car6 25000
				Medals = PreviewLabs.PlayerPrefs.GetInt("_D_ollers");
				PreviewLabs.PlayerPrefs.SetInt("Cars", 5);
				PreviewLabs.PlayerPrefs.Flush();
				
				if(  PreviewLabs.PlayerPrefs.GetInt("IsCar6_Buy") == 424037021 )
				{
					Loading.SetActive(true);
					Scene.SetActive(false);
					Application.LoadLevel("Username");
				}
				else if(Medals >= 25000)
				{
					CheakLang_HaveMoney();
				}
				else
				{
					CheakLangNotHaveMoney();
					PreviewLabs.PlayerPrefs.SetInt("Come", 0);
					PreviewLabs.PlayerPrefs.Flush();
				}
			}
			break;
		case 6:
			if(currTouch == touch2Watch){
				//traffic3
				//no money ,no return
				Loading.SetActive(true);
				Scene.SetActive(false);
				PreviewLabs.PlayerPrefs.SetInt("Cars", 6);
				PreviewLabs.PlayerPrefs.Flush();
				Application.LoadLevel("Username");
			}
			break;
		case 7:
			if(currTouch == touch2Watch){
				//car7 40000
				Medals = PreviewLabs.PlayerPrefs.GetInt("_D_ollers");
				PreviewLabs.PlayerPrefs.SetInt("Cars", 7);
				PreviewLabs.PlayerPrefs.Flush();
				
				if(  PreviewLabs.PlayerPrefs.GetInt("IsCar7_Buy") == 424037021 )
				{
					Loading.SetActive(true);
					Scene.SetActive(false);
					Application.LoadLevel("Username");
				}
				else if(Medals >= 40000)
				{
					CheakLang_HaveMoney();
				}
				else
				{
					CheakLangNotHaveMoney();
					PreviewLabs.PlayerPrefs.SetInt("Come", 0);
					PreviewLabs.PlayerPrefs.Flush();
				}
			}
			break;
		
		case 8:
			if(currTouch == touch2Watch){
				//car8 50000
				Medals = PreviewLabs.PlayerPrefs.GetInt("_D_ollers");
				PreviewLabs.PlayerPrefs.SetInt("Cars", 8);
				PreviewLabs.PlayerPrefs.Flush();
				
				if(  PreviewLabs.PlayerPrefs.GetInt("IsCar8_Buy") == 424037021 )
				{
					Loading.SetActive(true);
					Scene.SetActive(false);
					Application.LoadLevel("Username");
				}
				else if(Medals >= 50000)
				{
					CheakLang_HaveMoney();
				}
				else
				{
					CheakLangNotHaveMoney();
					PreviewLabs.PlayerPrefs.SetInt("Come", 0);
					PreviewLabs.PlayerPrefs.Flush();
				}
			}
			break;
		default:
			break;
		}
	}
	
	/// <summary>
	/// Shows the market icon for the current language and hides the basket, pointing the player to
	/// the market instead of the car.
	/// </summary>
	void CheakLangNotHaveMoney()
	{
		if(Lang == 1)
		{
			MarketIconAR.SetActive(true);
			Basket.SetActive(false);
			TextInfo.text = RTL.GetText("تحتاج فلوس أكثر :) يمكنك جمعها آو الشراء من المتجر",RTL.NumberFormat.ARABIC ,false,0);
		}
		else
		{
			MarketIconEN.SetActive(true);
			Basket.SetActive(false);
			TextInfo.text = ":( You dont have enough money,\n You can collect more or buy  from market";
		}
	}
	
	/// <summary>
	/// Shows the basket and hides only the current language's market icon; the other language's
	/// icon is left as it was.
	/// </summary>
	void CheakLang_HaveMoney()
	{
		
		if(Lang == 1)
		{
			Basket.SetActive(true);
			MarketIconAR.SetActive(false);
			TextInfo.text = RTL.GetText("هل تريد الشراء اضغط على السلة",RTL.NumberFormat.ARABIC ,false,0);
		}
		else
		{
			Basket.SetActive(true);
			MarketIconEN.SetActive(false);
			TextInfo.text = "Do you want buy it click on basket";
		}
	}
}
