/*
 * Main menu startup. Awake initialises the payment helper and Unity Ads, then shows Arrow1 when
 * "Lang" is 1 and Arrow2 for 2 or any other value. Start is empty.
 */
using UnityEngine;
using PreviewLabs;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public class ReciverMainMun : BaseIOSFeaturePreview {
	
	public GameObject Arrow1;
	public GameObject Arrow2;
	
	void Start () 
	{

	}
	
	void Awake()
	{
		PaymentManagerExample.init();
		UnityEngine.Advertisements.Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID",false);
		
		int Lang = PlayerPrefs.GetInt("Lang");
		
		switch (Lang) {
		case 1:
			Arrow1.SetActive(true);
			break;
		case 2:
			Arrow2.SetActive(true);
			break;
		default:
			Arrow2.SetActive(true);
			break;
		}
		
	}
	
}
