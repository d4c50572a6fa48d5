/*
 * Language button whose Wat_is_Lang value picks the language it applies. Pressing plays a click at
 * the camera. Releasing stores the choice under "Lang" and flushes it, shows that language's
 * interface and hides the other, and swaps which of the two icons is visible.
 */
using UnityEngine;
using PreviewLabs;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public class LangSwitcher : TouchClass {
	
	
		public Camera MainCamera;

	
 	public AudioClip ButtonClick;
	public GameObject Interface; 
   	public GameObject loading; 
   	public GameObject InterFace_LangAR;
   	public GameObject InterFace_LangEN; 
   	public GameObject ARicon; 
   	public GameObject EnIcon; 
	
	[Range (1,2)]
	public int Wat_is_Lang; 

	public override void OnTouchBeganTouch ()
	{
		AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);

	}
	
    public override void OnTouchEnded ()
	{
	
	// No touch is recorded at press, so any ended touch that reaches this handler applies the
	// language. Values other than 1 and 2 change nothing.
	if (Wat_is_Lang ==1 )
	{
	   	PlayerPrefs.SetInt("Lang" , 1);
	   	PlayerPrefs.Flush();
		InterFace_LangAR.SetActive(true);
		InterFace_LangEN.SetActive(false); 
		// The active language's icon is hidden and the other language's icon stays visible.
		ARicon.SetActive(false);
		EnIcon.SetActive(true);
	    } 
	else if (Wat_is_Lang == 2)
	{
	   	PlayerPrefs.SetInt("Lang" , 2);
	   	PlayerPrefs.Flush();
		InterFace_LangEN.SetActive(true);
		InterFace_LangAR.SetActive(false);
		ARicon.SetActive(true);
		EnIcon.SetActive(false); 
      }	
	}
}
