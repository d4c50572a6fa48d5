/*
 * Advances to the next numbered level. The current scene's name is parsed as an integer and
 * incremented. The result is saved as "LevelNumber" only when it is higher than the stored value
 * (or none is stored), and the scene with that number as its name is then loaded.
 */
using UnityEngine;
using PreviewLabs;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public class NextLevelScripts :  TouchClass {
		
	public override void OnTouchBeganTouch ()
	{
		touch2Watch = currTouch;
	}

	public override void OnTouchEnded ()
	{
		if (TouchClass.currTouch == touch2Watch)
		{
			WhatIs();
		}
	}
	
	void WhatIs()
	{
		string levelName = UnityEngine.Application.loadedLevelName;
		// For example, scene "3" loads "4". A scene name that is not a number makes
		// Convert.ToInt32 throw a FormatException.
		int Levelint = System.Convert.ToInt32 (levelName);
		Levelint++;
		
		if(PlayerPrefs.HasKey("LevelNumber"))
		{
			int savedLevel =	PlayerPrefs.GetInt("LevelNumber");
			if(Levelint > savedLevel)
			{
				PlayerPrefs.SetInt("LevelNumber" , Levelint);
				PlayerPrefs.Flush();
				UnityEngine.Application.LoadLevel (Levelint.ToString());
			}
			else
			{
				UnityEngine.Application.LoadLevel (Levelint.ToString());
			}
		}		
		else
		{
			PlayerPrefs.SetInt("LevelNumber" , Levelint);
			PlayerPrefs.Flush();
			UnityEngine.Application.LoadLevel (Levelint.ToString());
		}
	}
}
