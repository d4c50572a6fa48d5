/*
 * Runs the main menu setup in Awake, in order: a one-time check of the stored balance, then
 * activation of the menu for the saved language, then MusicsChk. MusicsChk deactivates MusicTrackA
 * and MusicTrackB if either is active.
 */
using UnityEngine;
using PreviewLabs;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public class MainMenuLang_Receiver : MonoBehaviour {
	int Medals;
	int Lang;
	
	public GameObject Music1;
	public GameObject Music2;
	public GameObject AR_Icon;
	public GameObject EN_Icon;
	public GameObject MainMenuAR;
	public GameObject MainMenuEN;
	
	void Awake () 
	{
		if(PlayerPrefs.HasKey("First"))
		{

		}
		else
		{
			// Runs only while "First" is absent and the balance is nonzero. A balance above
			// 5000000 is reset to 0 and "Bad" is set to 1, then "First" is written so later loads
			// skip this block. With a zero or missing balance "First" is not written, so the check
			// repeats on the next load.
			if(PlayerPrefs.GetInt("_D_ollers") != 0 && PlayerPrefs.HasKey("_D_ollers"))
			{
				Medals = PlayerPrefs.GetInt ("_D_ollers");
				if(Medals >5000000)
				{
					PlayerPrefs.SetInt ("_D_ollers", 0);
					PlayerPrefs.SetInt ("Bad", 1);
				}
				PlayerPrefs.SetInt("First" , 0);
			}
		}
		if(PlayerPrefs.HasKey("Lang"))
		{
			Lang = PlayerPrefs.GetInt("Lang");
			
			if(Lang == 1)
			{
				MainMenuAR.SetActive(true);
				MainMenuEN.SetActive(false);
				EN_Icon.SetActive(true);
			}
			else
				if(Lang == 2)
			{
				MainMenuEN.SetActive(true);
				MainMenuAR.SetActive(false);
				AR_Icon.SetActive(true);
			}
		}
		else
			
		{
			// With no saved language, 2 is stored and flushed; a stored value other than 1 or 2
			// activates neither menu.
			PlayerPrefs.SetInt ("Lang", 2);
			MainMenuEN.SetActive(true);
			MainMenuAR.SetActive(false);
			AR_Icon.SetActive(true);
			PlayerPrefs.Flush();
		}
		
		MusicsChk();
		
	}
	
	void MusicsChk()
	{
		// GameObject.Find returns only active objects, so a track that is already inactive is left
		// alone.
		if(GameObject.Find("MusicTrackA") != null)
		{
			GameObject musicA = GameObject.Find ("MusicTrackA");
			musicA.SetActive(false);
		}
		else
		{
			
		}
		
		if(GameObject.Find("MusicTrackB") != null)
		{
			GameObject musicB = GameObject.Find ("MusicTrackB");
			musicB.SetActive(false);
		}
		else
		{
			
		}
		
		
	}
	
}
