using UnityEngine;

public class MusicControlOF_ON : TouchClass
{
	public GameObject MusicON;//game Object means theme 
	public GameObject MusicOFF;//same for music sound

	//for unity editor
	[Range(1,2)] public int MusicON_OFF;
	// The theme music the "off" click found; Find sees no inactive object, so the "on" click uses these.
	private GameObject Music;
	private GameObject Music2;
	
	//----->
	
	void Start ()//if the perefrance for music is more than 2 the off button shows
	{
		int MusicCtrl =PreviewLabs.PlayerPrefs.GetInt ("MusicCtrl");
		// A saved value above 2 starts with the off sprite showing; 0 to 2 show the on sprite.
		if (MusicCtrl > 2)// for first app open and to set more than 2
		{
			MusicOFF.SetActive(true); // for the sprit button 
		}else
		{
			MusicON.SetActive(true);
		}
	}


	//for window this main method 
	void OnMouseDown()
	{
		MusicsChk ();
	}

	void MusicsChk()
	{
		// MusicON_OFF flips between 1 and 2 on each click: 1 hides both theme music objects, 2
		// shows them. Any other value does nothing.
		if (MusicON_OFF ==1)
		{
			MusicOFF.SetActive(false); // imge 
			MusicON.SetActive(true); // image 
			MusicON_OFF +=1; // for next click use the else if 
			if(GameObject.Find("ThemeMusicA") != null)//find the music and turn it off 
			{
				Music = GameObject.Find("ThemeMusicA"); // music plyer 
				Music.SetActive(false); // turn off
			}
			if(GameObject.Find("ThemeMusicB") != null)//find the music and turn it off
			{
				Music2 = GameObject.Find("ThemeMusicB");
				Music2.SetActive(false);
			}
		
		}
		else if (MusicON_OFF ==2)
		{
			
			
			MusicOFF.SetActive(true);
			MusicON.SetActive(false);
			MusicON_OFF -=1;
			if(Music != null)
			{
				Music.SetActive(true);
			}
			if(Music2 != null)
			{
				Music2.SetActive(true);
			}

		}
	}



}
