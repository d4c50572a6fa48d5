using PreviewLabs;

/// <summary>
/// In-game menu button. MeunItem picks its action: 1 and 2 leave the Photon room and load a scene,
/// 3 and 4 choose the wheel ("STEER" 1) or the arrows ("STEER" 2) and close the settings menu.
/// </summary>
public class MeunScriptInGame : TouchClass {
	
	public UnityEngine.GameObject SettingMeun ; 
	public UnityEngine.GameObject AR; 
	public UnityEngine.GameObject EN;
	public UnityEngine.GameObject Steer;
	public UnityEngine.GameObject Arrows; 
	[UnityEngine.Range (1,4)]
	public int MeunItem; 
	private int Lang;
	[UnityEngine.HideInInspector]
	public int WhatisKindOFSteer; 
	
	// Use this for initialization
	void Start () {
		Lang = PlayerPrefs.GetInt ("Lang");
		// Lang 1 shows the Arabic menu. Any other value, including unset, shows English.
		if (Lang ==1)
		{
			EN.SetActive(false);
		}
		else
		{
			AR.SetActive(false);
		}
	}
	
	
	//I work with switch because of future adding we have more staff in meun 
	public override void OnTouchBeganTouch () 
{

	switch (MeunItem){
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
			default:
				break;
	}

}
public override void OnTouchEnded()
{
			switch (MeunItem){
			case 1: 
			if (currTouch == touch2Watch)
			{	PlayerPrefs.Flush();
			PhotonNetwork.LeaveRoom();
			 UnityEngine.Application.LoadLevel("MotorsCars"); 
			}
			break; 
			
			case 2:
			if (currTouch == touch2Watch)
			{	PlayerPrefs.Flush();
			PhotonNetwork.LeaveRoom();
				UnityEngine.Application.LoadLevel("Market");
			}
		    break;
			case 3:
			
		    if (currTouch == touch2Watch)
			{
			 WhatisKindOFSteer = 1;
			 PlayerPrefs.SetInt("STEER", WhatisKindOFSteer);
			 PlayerPrefs.Flush();
		     SettingMeun.SetActive(false);
			
			}
		    break; 
			case 4:
		    if (currTouch == touch2Watch)
			{
			 WhatisKindOFSteer = 2;
			 PlayerPrefs.SetInt("STEER", WhatisKindOFSteer);
			 PlayerPrefs.Flush();
		     SettingMeun.SetActive(false);
		    }
		    break; 
			
			}
}
}
