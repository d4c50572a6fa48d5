/*
 * Shows the saved _D_ollers balance when one exists, and turns on the Arabic free-medal object
 * when the stored Lang is 1 or the English one when it is 2.
 */
using UnityEngine;
using PreviewLabs;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public class CarSceneReciver : MonoBehaviour {
	public GUIText  _D_ollers_Display ; 
	private int _D_ollers ;
	public GameObject FreeMedalAR;
	public GameObject FreeMedalEN;
	void Awake(){
		if(PlayerPrefs.HasKey("_D_ollers")){
			_D_ollers = PlayerPrefs.GetInt("_D_ollers");
			_D_ollers_Display.text = _D_ollers.ToString();
		}
		int Lang = PlayerPrefs.GetInt("Lang");
		if(Lang==1){
			FreeMedalAR.SetActive(true);
		}
		else if(Lang==2){
			FreeMedalEN.SetActive(true);
		}
	}
}
