/*
 * Language button whose Inspector value Lang is 1 or 2. A completed touch stores that value in
 * "Lang", flushes, and shows the arrow for that value while hiding the other one.
 */
using UnityEngine;
using PreviewLabs;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public class LangBar : TouchClass {
	
	[Range(1,2)]
	public int Lang;
	public GameObject Aarrow1AR;
	public GameObject Aarrow2EN;
	
	public override void OnTouchBeganTouch ()
	{
		switch (Lang) {
		case 1:
			touch2Watch = currTouch;
			break;
		case 2:
			touch2Watch = currTouch;
			break;
		default:
			
			break;
		}
	}
	
	public override void OnTouchEnded ()
	{
		switch (Lang) {
		case 1:
			if (TouchClass.currTouch == touch2Watch) 
			{
				PlayerPrefs.SetInt("Lang" , 1);
				PlayerPrefs.Flush();
				Aarrow1AR.SetActive(true);
				Aarrow2EN.SetActive(false);
			}
			break;
		case 2:
			if (TouchClass.currTouch == touch2Watch) 
			{
				PlayerPrefs.SetInt("Lang" , 2);
				PlayerPrefs.Flush();
				Aarrow2EN.SetActive(true);
				Aarrow1AR.SetActive(false);
			}
			break;
		// Outside 1 and 2, no touch is recorded at touch start. Yet every touch end still stores 2
		// and shows Aarrow2EN, without the touch match check.
		default:
			PlayerPrefs.SetInt("Lang" , 2);
			PlayerPrefs.Flush();
			Aarrow2EN.SetActive(true);
			Aarrow1AR.SetActive(false);
			break;
		}
	}
	
}
