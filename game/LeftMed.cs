/*
 * Touch button that moves the medal-bundle selection back by one step. Start resets the stored
 * "Medals" index to 0 and reads Lang. Each touch reads the index again; for values 1 to 3, it
 * hides MedallsArray[index], shows MedallsArray[index-1], writes that bundle's text and saves
 * index-1. The text is Arabic, passed through RTL.GetText, when Lang is 1, and English otherwise.
 * At index 0 it plays the end sound instead.
 */
using UnityEngine;
using RTLService;

public class LeftMed : TouchClass {
	public Camera MainCamera ;
	public AudioClip ButtonClick ;
	public AudioClip ButtonClickEnd ;
	public MedalsList  MedalsListClass ;
	public GUIText Medinfo ;
	private int MedalsIndex ;
	public RTL.NumberFormat NumberFormat = RTL.NumberFormat.eastern;  
	private int Lang ;
	void Start(){
		// Each scene start resets the selection to the first bundle, because the stored index, not
		// a field, is the shared position.
		PreviewLabs.PlayerPrefs.SetInt("Medals",0);
		Lang = PreviewLabs.PlayerPrefs.GetInt("Lang");
	}
	public override void  OnTouchBeganTouch () {
		MedalsAndMedalsInfo(Lang);
			}
	
	void MedalsAndMedalsInfo(int Lang){
		if(Lang==1){
			MedalsIndex = PreviewLabs.PlayerPrefs.GetInt("Medals");
			// Index 0 is the first bundle, so there is nothing to step back to; values above 3
			// play the click but match no case.
			if(MedalsIndex >0){
				AudioSource.PlayClipAtPoint(ButtonClick,MainCamera.transform.position);
				// Example: with a stored index of 2, the code hides array entry 2, shows entry 1,
				// shows the 100000 text and stores 1.
				switch(MedalsIndex)
				{
				case 1:				
					MedalsListClass.MedallsArray[1].SetActive(false);
					MedalsListClass.MedallsArray[0].SetActive(true);
					// The Arabic text is reshaped for display by RTL.GetText, with digits in the
					// NumberFormat set in the inspector.
					Medinfo.text =  RTL.GetText("10,000 ميدالية" , NumberFormat ,true ) ;
					PreviewLabs.PlayerPrefs.SetInt("Medals",0);
					PreviewLabs.PlayerPrefs.Flush ();
					// The decrement only updates the field; the next touch reads the stored value
					// again anyway.
					MedalsIndex--;
					break;
				case 2:
					MedalsListClass.MedallsArray[2].SetActive(false);
					MedalsListClass.MedallsArray[1].SetActive(true);
					Medinfo.text =  RTL.GetText("100000 ميدالية" , NumberFormat ,true );
					PreviewLabs.PlayerPrefs.SetInt("Medals",1);
					PreviewLabs.PlayerPrefs.Flush ();
					MedalsIndex--;
					break;
				case 3:
					MedalsListClass.MedallsArray[3].SetActive(false);
					MedalsListClass.MedallsArray[2].SetActive(true);
					Medinfo.text =  RTL.GetText("500000 ميدالية" , NumberFormat ,true );
					PreviewLabs.PlayerPrefs.SetInt("Medals",2);
					PreviewLabs.PlayerPrefs.Flush ();
					MedalsIndex--;
					break;		
				}
			}
			else{
				AudioSource.PlayClipAtPoint(ButtonClickEnd,MainCamera.transform.position);
			}
		}
		else{
			// All the Lang values other than 1 take this English branch, with the same index steps
			// as the Arabic one.
			MedalsIndex = PreviewLabs.PlayerPrefs.GetInt("Medals");
			if(MedalsIndex >0){
				AudioSource.PlayClipAtPoint(ButtonClick,MainCamera.transform.position);
				MedalsIndex = PreviewLabs.PlayerPrefs.GetInt("Medals");
				switch(MedalsIndex)
				{
				case 1:				
					MedalsListClass.MedallsArray[1].SetActive(false);
					MedalsListClass.MedallsArray[0].SetActive(true);
					Medinfo.text =    "Tiny bundle 10,000 Medals";
					PreviewLabs.PlayerPrefs.SetInt("Medals",0);
					PreviewLabs.PlayerPrefs.Flush ();
					MedalsIndex--;
					break;
				case 2:
					MedalsListClass.MedallsArray[2].SetActive(false);
					MedalsListClass.MedallsArray[1].SetActive(true);
					Medinfo.text =    "Bag of bundle 100,000 Medals";
					PreviewLabs.PlayerPrefs.SetInt("Medals",1);
					PreviewLabs.PlayerPrefs.Flush ();
					MedalsIndex--;
					break;
				case 3:
					MedalsListClass.MedallsArray[3].SetActive(false);
					MedalsListClass.MedallsArray[2].SetActive(true);
					Medinfo.text =    "Silver bundle 500,000 Medals";
					PreviewLabs.PlayerPrefs.SetInt("Medals",2);
					PreviewLabs.PlayerPrefs.Flush ();
					MedalsIndex--;
					break;		
				}
			}
			else{
				AudioSource.PlayClipAtPoint(ButtonClickEnd,MainCamera.transform.position);
			}			
		}
	}
}
