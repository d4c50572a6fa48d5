/*
 * Page arrow for a three-page car list. The current page is kept under the "i" key in PreviewLabs
 * PlayerPrefs, so the forward and back arrow instances share it. CarsPart picks the direction: 1
 * steps forward and 0 returns to page 1. Each release reads the stored page, shows one CarsPart
 * object and hides the others, then writes the new page back with a flush.
 */
using UnityEngine;
using PreviewLabs;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public class RightArrow : TouchClass {
    public GameObject CarsPart1; 
	public GameObject CarsPart2; 
	public GameObject CarsPart3; 
	public GameObject ArrowLeft; 
	public GameObject ArrowRight; 
	public GameObject ArrowBack; 
	[Range (0,1)]
	public int CarsPart; 
   private int Page = 1; 
   
	// Use this for initialization
	void Start () {
	// Each instance resets the shared page to 1 when it starts, so the list opens on page 1
	// whatever value was stored before.
	PlayerPrefs.SetInt("i" , 1 ); 
		PlayerPrefs.Flush();
		
	}
	
public override void OnTouchBeganTouch () 
{

	// Both directions record the touch the same way. A CarsPart outside 0 and 1 records nothing.
	switch (CarsPart){
			case 0: 
			touch2Watch = currTouch; 				
				
			break;
			
			case 1: 
			touch2Watch = currTouch;
			break;
			default:
				break;
	}

}
public override void OnTouchEnded()
{

   	// The page is read from storage rather than from the field, so a change made by the other
   	// arrow is seen here.
   	Page = PlayerPrefs.GetInt ("i");
			switch (Page ){
			
				// Page 1: forward stores 2, shows only CarsPart2 and brings up the back arrow.
				// Back stays on page 1 and shows the right arrow.
				case 1: 
				if (currTouch == touch2Watch)
				{
					if (CarsPart == 1 )
					{
						Page++;
						
						CarsPart1.SetActive(false);
						CarsPart2.SetActive(true); 
						CarsPart3.SetActive(false); 
						ArrowBack.SetActive(true); 
						PlayerPrefs.SetInt("i" , Page);
						PlayerPrefs.Flush();
						
					}
					if (CarsPart == 0)
					{
						Page=1; 
						CarsPart1.SetActive(true); 
						CarsPart2.SetActive(false);
						CarsPart3.SetActive(false);
						ArrowRight.SetActive(true);
						PlayerPrefs.SetInt("i" , Page);
						PlayerPrefs.Flush();
						
					}
				}
				
				
				break;
				
				// Page 2: forward stores 3 and shows only CarsPart3. Back shows CarsPart1 and
				// stores page 1.
				case 2: 
				if (currTouch == touch2Watch)
				{
					if (CarsPart == 1 )
					{
						Page++;
						CarsPart1.SetActive(false);
						CarsPart2.SetActive(false); 
						CarsPart3.SetActive(true);
						PlayerPrefs.SetInt("i" , Page);
						PlayerPrefs.Flush();
					}
					if(CarsPart == 0)
					{
						
						CarsPart2.SetActive(false);
						CarsPart3.SetActive(false);
						CarsPart1.SetActive(true);
						Page=1;
						PlayerPrefs.SetInt("i" , Page);
						PlayerPrefs.Flush();
						
					}
				}
				break;
				
				// Page 3: forward keeps CarsPart3 shown and hides the right arrow, but it stores
				// page 1, so a later forward press follows the page-1 branch. Back shows
				// CarsPart1, restores the right arrow and stores 1.
				case 3: 
				if (currTouch == touch2Watch)
				{
					if (CarsPart == 1 )
					{
						CarsPart1.SetActive(false); 
						CarsPart3.SetActive(true);
						CarsPart2.SetActive(false);
						ArrowRight.SetActive(false); 
						Page=1; 
						PlayerPrefs.SetInt("i" , Page);
						PlayerPrefs.Flush();
						
					}
					if (CarsPart == 0)
					{
						CarsPart3.SetActive(false);
						CarsPart2.SetActive(false);
						CarsPart1.SetActive(true);
						ArrowRight.SetActive(true); 
						Page=1; 
						PlayerPrefs.SetInt("i" , Page);
						PlayerPrefs.Flush();
						
						
					}
				}
				break;
				default:
				break;
			}
	
	
}
}
