/*
 * Level-select button for the level given by PayLevel_Numbers (1 to 6). Start reads "LevelNumber"
 * and gives the Openlevel texture to the objects named "2" up to that value. A completed touch
 * loads level 1 at once. Levels 2 to 6 load only when HighestLevel has reached them; otherwise the
 * unavailable sound plays at the world origin.
 */
using UnityEngine;
using PreviewLabs;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public class PayLevels : TouchClass {
	public AudioClip ButtonClickUnavailabel;
	public Texture2D Openlevel;
	[Range(1,6)]
	public int PayLevel_Numbers;
	/// <summary>
	/// Stays 0 when "LevelNumber" is missing, so only level 1 can be loaded.
	/// </summary>
	int HighestLevel;
	public GameObject Loading;
	public GoogleMobileAdsDemoScript Adds;

	// Use this for initialization
	void Start () 
	{
		if(PlayerPrefs.HasKey("LevelNumber"))
		{
		HighestLevel = PlayerPrefs.GetInt ("LevelNumber");
			if( HighestLevel > 1 )
			{
				// With HighestLevel 4, the objects named "2", "3" and "4" get Openlevel; level 1
				// is never retextured here.
				for( int i = 2 ; i <= HighestLevel ; i++)
				{
					GameObject go = GameObject.Find(i.ToString());
					go.SetActive(true);
					// guiTexture is the legacy GUITexture component on the found object.
					go.guiTexture.texture =  Openlevel;
				}
			}
			else
			{

			}
		}
	}
	
	public override void OnTouchBeganTouch ()
	{

		// Only 1 to 6 record a touch; any other value leaves touch ends with no effect.
		switch (PayLevel_Numbers) {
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
	
	public override void OnTouchEnded ()
	{
		// Looked up by name on every touch end, before the touch check; only the loading branches
		// use it.
		GameObject Scene = GameObject.Find ("Scene");
		switch (PayLevel_Numbers) {
		case 1:
			if (TouchClass.currTouch == touch2Watch)
			{
				Loading.SetActive(true);
				Scene.SetActive(false);
				UnityEngine.Application.LoadLevel ("1");
			}
			break;
		case 2:
			if (TouchClass.currTouch == touch2Watch)
			{
				// For example, HighestLevel = 3 opens levels 1 to 3 and plays the unavailable sound
				// for levels 4 to 6.
				if( HighestLevel >= 2)
				{
					Loading.SetActive(true);
					Scene.SetActive(false);
					UnityEngine.Application.LoadLevel ("2");
				}
				else
				{
					AudioSource.PlayClipAtPoint(ButtonClickUnavailabel, UnityEngine.Vector3.zero);
				}

			}
			break;
		case 3:
			if (TouchClass.currTouch == touch2Watch)
			{
				if( HighestLevel >= 3)
				{
				Loading.SetActive(true);
				Scene.SetActive(false);
				UnityEngine.Application.LoadLevel ("3");
				}
				else
				{
					AudioSource.PlayClipAtPoint(ButtonClickUnavailabel, UnityEngine.Vector3.zero);
				}

			}
			break;
		case 4:
			if (TouchClass.currTouch == touch2Watch)
			{
				if( HighestLevel >= 4)
				{
					
					Loading.SetActive(true);
					Scene.SetActive(false);
					UnityEngine.Application.LoadLevel ("4");
				}
				else
				{
					AudioSource.PlayClipAtPoint(ButtonClickUnavailabel, UnityEngine.Vector3.zero);
				}
				
			}
			break;
		case 5:
			if (TouchClass.currTouch == touch2Watch)
			{
				if( HighestLevel >= 5)
				{
				Loading.SetActive(true);
				Scene.SetActive(false);
				UnityEngine.Application.LoadLevel ("5");
				}
				else
				{
					AudioSource.PlayClipAtPoint(ButtonClickUnavailabel, UnityEngine.Vector3.zero);
				}
				
			}
			break;
		case 6:
			if (TouchClass.currTouch == touch2Watch)
			{
				if( HighestLevel >= 6)
				{
					Loading.SetActive(true);
					Scene.SetActive(false);
					UnityEngine.Application.LoadLevel ("6");
					
				}
				else
				{
					AudioSource.PlayClipAtPoint(ButtonClickUnavailabel, UnityEngine.Vector3.zero);
				}
			}
			break;
		default:
			
			break;
		}
	}
}
