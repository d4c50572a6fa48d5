using UnityEngine;

public class PauseAndSomeScripts : MonoBehaviour {
	public GameObject Menu; //meanu eng or arc
	public GameObject MenuAR; // arc order 
	public GameObject MenueEN; // eng order 
	bool isPause; // check if this poistion active
	//i use simple int : coooool
	public void ShowMenu(){
	
		int Lang = PreviewLabs.PlayerPrefs.GetInt("Lang");
		// Alternate calls toggle: the first shows Menu and the panel for the saved language, the
		// next hides Menu only.
		if (!isPause)// Menu Is not Exit 
		{
			Menu.SetActive(true);
			
			if (Lang == 1 ) // iwantthis poistion :  
			{
				MenuAR.SetActive(true);
				isPause = true;
			}
			else
			{
				MenueEN.SetActive(true);
				isPause = true;
			}
		}
		else
		{
			isPause = false;
			Menu.SetActive(false);
		}
	}
}
