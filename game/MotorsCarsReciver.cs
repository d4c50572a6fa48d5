/*
 * Shows the stored "_D_ollers" balance in Money when the scene starts, with no HasKey check.
 */
using UnityEngine;
using PreviewLabs;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public class MotorsCarsReciver : MonoBehaviour {

	public GUIText Money;

	// Use this for initialization
	void Start () {
	
		Money.text = PlayerPrefs.GetInt("_D_ollers").ToString();
	
	}

}
