/*
 * On load, shows the stored "_D_ollers" balance in the display text; when the key is absent the
 * text is left as it was.
 */
using UnityEngine;
using PreviewLabs;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public class LevelMeunReciver : MonoBehaviour {
	
	public GUIText _D_ollers_Display;
	int _D_ollers;
	
	void Awake () 
	{
		if(PlayerPrefs.HasKey("_D_ollers"))
		{
			_D_ollers = PlayerPrefs.GetInt ("_D_ollers");
			_D_ollers_Display.text = _D_ollers.ToString();
		}
	}
	
	
}
