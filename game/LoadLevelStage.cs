/*
 * Gate before "StagesMenu": on a completed touch, Cars reads the saved "Car" index. Cars 0, 1, 4
 * and 12 to 14 load with no check. The others load only if their IsCarN_Buy key holds 424037021.
 * Otherwise PopupIcons opens, and the balance read in Start is compared with that car's threshold.
 * The result picks CheakLang_HaveMoney (basket) or CheakLangNotHaveMoney (market prompt), each
 * with Arabic text when Lang is 1 and English text otherwise.
 */
using UnityEngine;
using RTLService;
using PreviewLabs;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public class LoadLevelStage : TouchClass  {
	
	public UnityEngine.Camera MainCamera;
	public AudioClip ButtonClick;
	/// <summary>
	/// Scene is hidden only in the unlocked branches, while loading is shown on every path that
	/// loads "StagesMenu".
	/// </summary>
	public GameObject Scene;
	public GameObject MarketIconAR;
	public GameObject MarketIconEN;
	public GameObject CloseMarket;
	public GameObject Basket;
	public GameObject BasketClose;
	public GUIText TextInfo;
	/// <summary>
	/// PopupIcons is opened for every car that fails the unlock check, whichever helper then fills
	/// it.
	/// </summary>
	public GameObject PopupIcons;
	public GameObject loading;
	
	/// <summary>
	/// Medals stays 0 when "_D_ollers" is absent, so every priced car then takes the
	/// CheakLangNotHaveMoney branch.
	/// </summary>
	int Medals ;
	int Lang;
	
	void Start () {
		if(PlayerPrefs.HasKey("_D_ollers"))
		{
			Medals = PlayerPrefs.GetInt ("_D_ollers");
		}
		// Read even without a "Lang" key; any value other than 1 selects the English branch in
		// both helpers.
		Lang = PlayerPrefs.GetInt("Lang");
		
	}
	
	
	public override void OnTouchBeganTouch ()
	{
		// The click sound plays at the camera on every touch start, before the touch is recorded.
		AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);
		touch2Watch = currTouch;
	}
	
	
	
	public override void OnTouchEnded ()
	{

		if (TouchClass.currTouch == touch2Watch)
		{
			Cars();
		}
	}
	
	void Cars()
	{
		// Each priced case has the same shape with its own threshold: 2 and 15 need 40000, 3 needs
		// 50000, 5 needs 20000, 6 needs 55000, 7 needs 60000, 8 needs 65000, 9 and 10 need 30000,
		// 11 needs 100000, 16 needs 500000 and 17 needs 80000. Indexes above 17 or below 0 do
		// nothing.
		int number = PlayerPrefs.GetInt ("Car");
		switch (number) {
		case 0:
			// Values are flushed and loading is shown before the scene change; Scene stays active
			// in these unchecked branches.
			PlayerPrefs.Flush();
			loading.SetActive(true);
			Application.LoadLevel ("StagesMenu");
			break;
		case 1:
			PlayerPrefs.Flush();
			loading.SetActive(true);
			Application.LoadLevel ("StagesMenu");
			break;
		case 2:
			// Both conditions must hold; a missing key or any other stored value falls to the else
			// branch.
			if(PlayerPrefs.HasKey("IsCar2_Buy") && PlayerPrefs.GetInt("IsCar2_Buy") == 424037021)
			{
				Scene.SetActive(false);
				loading.SetActive(true);
				Application.LoadLevel ("StagesMenu");
			}
			else
			{
				// Example: with Medals 45000, car 2 (40000) shows the basket. With 39999 it shows
				// the market prompt, and "Come" is stored as 0 and flushed.
				if(Medals >= 40000)
				{
					PopupIcons.SetActive(true);
					CheakLang_HaveMoney();
				}
				else
				{
					PopupIcons.SetActive(true);
					CheakLangNotHaveMoney();
					PlayerPrefs.SetInt ("Come", 0);
					PlayerPrefs.Flush();
				}
			}
			break;
		case 3:
			if(PlayerPrefs.HasKey("IsCar3_Buy") && PlayerPrefs.GetInt("IsCar3_Buy") == 424037021)
			{
				Scene.SetActive(false);
				loading.SetActive(true);
				Application.LoadLevel ("StagesMenu");
			}
			else
			{
				if(Medals >= 50000)
				{
					PopupIcons.SetActive(true);
					CheakLang_HaveMoney();
				}
				else
				{
					PopupIcons.SetActive(true);
					CheakLangNotHaveMoney();
					PlayerPrefs.SetInt ("Come", 0);
					PlayerPrefs.Flush();
				}
			}
			break;
		case 4:
			PlayerPrefs.Flush();
			loading.SetActive(true);
			Application.LoadLevel ("StagesMenu");
			break;
		case 5:
			if(PlayerPrefs.HasKey("IsCar5_Buy") && PlayerPrefs.GetInt("IsCar5_Buy") == 424037021)
			{
				Scene.SetActive(false);
				loading.SetActive(true);
				Application.LoadLevel ("StagesMenu");
			}
			else
			{
				if(Medals >= 20000)
				{
					PopupIcons.SetActive(true);
					CheakLang_HaveMoney();
				}
				else
				{
					PopupIcons.SetActive(true);
					CheakLangNotHaveMoney();
					PlayerPrefs.SetInt ("Come", 0);
					PlayerPrefs.Flush();
				}
			}
			break;
		case 6:
			if(PlayerPrefs.HasKey("IsCar6_Buy") && PlayerPrefs.GetInt("IsCar6_Buy") == 424037021)
			{
				Scene.SetActive(false);
				loading.SetActive(true);
				Application.LoadLevel ("StagesMenu");
			}
			else
			{
				if(Medals >= 55000)
				{
					PopupIcons.SetActive(true);
					CheakLang_HaveMoney();
				}
				else
				{
					PopupIcons.SetActive(true);
					CheakLangNotHaveMoney();
					PlayerPrefs.SetInt ("Come", 0);
					PlayerPrefs.Flush();
				}
			}
			break;
		case 7:
			if(PlayerPrefs.HasKey("IsCar7_Buy") && PlayerPrefs.GetInt("IsCar7_Buy") == 424037021)
			{
				Scene.SetActive(false);
				loading.SetActive(true);
				Application.LoadLevel ("StagesMenu");
			}
			else
			{
				if(Medals >= 60000)
				{
					PopupIcons.SetActive(true);
					CheakLang_HaveMoney();
				}
				else
				{
					PopupIcons.SetActive(true);
					CheakLangNotHaveMoney();
					PlayerPrefs.SetInt ("Come", 0);
					PlayerPrefs.Flush();
				}
			}
			break;
		case 8:
			if(PlayerPrefs.HasKey("IsCar8_Buy") && PlayerPrefs.GetInt("IsCar8_Buy") == 424037021)
			{
				Scene.SetActive(false);
				loading.SetActive(true);
				Application.LoadLevel ("StagesMenu");
			}
			else
			{
				if(Medals >= 65000)
				{
					PopupIcons.SetActive(true);
					CheakLang_HaveMoney();
				}
				else
				{
					PopupIcons.SetActive(true);
					CheakLangNotHaveMoney();
					PlayerPrefs.SetInt ("Come", 0);
					PlayerPrefs.Flush();
				}
			}
			break;
		case 9:
			if(PlayerPrefs.HasKey("IsCar9_Buy") && PlayerPrefs.GetInt("IsCar9_Buy") == 424037021)
			{
				Scene.SetActive(false);
				loading.SetActive(true);
				Application.LoadLevel ("StagesMenu");
			}
			else
			{
				if(Medals >= 30000)
				{
					PopupIcons.SetActive(true);
					CheakLang_HaveMoney();
				}
				else
				{
					PopupIcons.SetActive(true);
					CheakLangNotHaveMoney();
					PlayerPrefs.SetInt ("Come", 0);
					PlayerPrefs.Flush();
				}
			}
			break;
		case 10:
			if(PlayerPrefs.HasKey("IsCar10_Buy") && PlayerPrefs.GetInt("IsCar10_Buy") == 424037021)
			{
				Scene.SetActive(false);
				loading.SetActive(true);
				Application.LoadLevel ("StagesMenu");
			}
			else
			{
				if(Medals >= 30000)
				{
					PopupIcons.SetActive(true);
					CheakLang_HaveMoney();
				}
				else
				{
					PopupIcons.SetActive(true);
					CheakLangNotHaveMoney();
					PlayerPrefs.SetInt ("Come", 0);
					PlayerPrefs.Flush();
				}
			}
			break;
		case 11:
			if(PlayerPrefs.HasKey("IsCar11_Buy") && PlayerPrefs.GetInt("IsCar11_Buy") == 424037021)
			{
				Scene.SetActive(false);
				loading.SetActive(true);
				Application.LoadLevel ("StagesMenu");
			}
			else
			{
				if(Medals >= 100000)
				{
					PopupIcons.SetActive(true);
					CheakLang_HaveMoney();
				}
				else
				{
					PopupIcons.SetActive(true);
					CheakLangNotHaveMoney();
					PlayerPrefs.SetInt ("Come", 0);
					PlayerPrefs.Flush();
				}
			}
			break;
		case 12:
			PlayerPrefs.Flush();
			loading.SetActive(true);
			Application.LoadLevel ("StagesMenu");
			break;
		case 13:
			PlayerPrefs.Flush();
			loading.SetActive(true);
			Application.LoadLevel ("StagesMenu");
			break;
		case 14:
			PlayerPrefs.Flush();
			loading.SetActive(true);
			Application.LoadLevel ("StagesMenu");
			break;
		case 15:
			if(PlayerPrefs.HasKey("IsCar15_Buy") && PlayerPrefs.GetInt("IsCar15_Buy") == 424037021)
			{
				Scene.SetActive(false);
				loading.SetActive(true);
				Application.LoadLevel ("StagesMenu");
			}
			else
			{
				if(Medals >= 40000)
				{
					PopupIcons.SetActive(true);
					CheakLang_HaveMoney();
				}
				else
				{
					PopupIcons.SetActive(true);
					CheakLangNotHaveMoney();
					PlayerPrefs.SetInt ("Come", 0);
					PlayerPrefs.Flush();
				}
			}
			break;
		case 16:
			if(PlayerPrefs.HasKey("IsCar16_Buy") && PlayerPrefs.GetInt("IsCar16_Buy") == 424037021)
			{
				Scene.SetActive(false);
				loading.SetActive(true);
				Application.LoadLevel ("StagesMenu");
			}
			else
			{
				// Car 16 has the highest threshold in this switch, 500000.
				if(Medals >= 500000)
				{
					PopupIcons.SetActive(true);
					CheakLang_HaveMoney();
				}
				else
				{
					PopupIcons.SetActive(true);
					CheakLangNotHaveMoney();
					PlayerPrefs.SetInt ("Come", 0);
					PlayerPrefs.Flush();
				}
			}
			break;
		case 17:
			if(PlayerPrefs.HasKey("IsCar17_Buy") && PlayerPrefs.GetInt("IsCar17_Buy") == 424037021)
			{
				Scene.SetActive(false);
				loading.SetActive(true);
				Application.LoadLevel ("StagesMenu");
			}
			else
			{
				if(Medals >= 80000)
				{
					PopupIcons.SetActive(true);
					CheakLang_HaveMoney();
				}
				else
				{
					PopupIcons.SetActive(true);
					CheakLangNotHaveMoney();
					PlayerPrefs.SetInt ("Come", 0);
					PlayerPrefs.Flush();
				}
			}
			break;
		default:
			break;
		}
	
	}
	
	/// <summary>
	/// Shows the market icon for the current language and CloseMarket, hides both basket objects,
	/// then sets TextInfo. Arabic text is passed through RTL.GetText, while the English literal is
	/// assigned directly.
	/// </summary>
	void CheakLangNotHaveMoney()
	
	{
		if(Lang == 1)
		{
			MarketIconAR.SetActive(true);
			CloseMarket.SetActive(true);
			Basket.SetActive(false);
			BasketClose.SetActive(false);
			TextInfo.text = RTL.GetText("تحتاج لميداليات أكثر :) يمكنك جمعها آو الشراء من المتجر");

		}
		else
		{
			MarketIconEN.SetActive(true);
			CloseMarket.SetActive(true);
			Basket.SetActive(false);
			BasketClose.SetActive(false);
			TextInfo.text = ":( You dont have enough medals to buy this car,\n You can collect more or buy  from market";

		}
	}
	
	/// <summary>
	/// Shows Basket and BasketClose and hides CloseMarket. Only the market icon of the current
	/// language is hidden, so the other language's icon keeps whatever state it had.
	/// </summary>
	void CheakLang_HaveMoney()
	{
		if(Lang == 1)
		{
			Basket.SetActive(true);
			BasketClose.SetActive(true);
			MarketIconAR.SetActive(false);
			CloseMarket.SetActive(false);
			TextInfo.text = RTL.GetText("هل تريد الشراء اضغط على السلة");

		}
		else
		{
			Basket.SetActive(true);
			BasketClose.SetActive(true);
			MarketIconEN.SetActive(false);
			CloseMarket.SetActive(false);
			TextInfo.text = "Do you want buy it click on basket";

		}
	}
	
}
