/*
 * Market scene setup. Awake shows the stored balance if present and activates the Arabic interface
 * for Lang 1 or the English one for Lang 2; other values activate neither. The quit and pause
 * handlers flush PlayerPrefs.
 */
using UnityEngine;
using PreviewLabs;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public class MarketSceneReciver : MonoBehaviour {
	
	public GUIText _D_ollers_Display;
	int Lang;
	int _D_ollers;
	
	public GameObject InterfaceArabic;
	public GameObject InterFaceEnglish;
	
	void Awake()
	{
		Lang = PlayerPrefs.GetInt ("Lang");
		
		if(PlayerPrefs.HasKey("_D_ollers"))
		{
			_D_ollers = PlayerPrefs.GetInt ("_D_ollers");
			_D_ollers_Display.text = _D_ollers.ToString();
		}
		
		if(Lang == 1)
		{
			InterfaceArabic.SetActive(true);
		}
		
		
		if(Lang == 2)
		{
			InterFaceEnglish.SetActive(true);
		}
	}
	
	public void AddCoins()
	{
		
	}
	
	public void AddCoins2()
	{
		
	}
	
	public void AddCoins3()
	{
		
	}
	
	public void OnApplicationQuit()
	{
		PlayerPrefs.Flush();
	}
	
	void OnApplicationPause()
	{
		PlayerPrefs.Flush();
	}
}
