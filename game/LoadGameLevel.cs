/*
 * Touch button that opens the level picked by the stored "Stage" value. Start caches the _D_ollers
 * balance as Medals and reads Lang. A touch plays the click and remembers that touch. When the
 * same touch ends, Ads_Fun sends the three configured method names to Reciver, and Stages then
 * loads a scene. Stages 0, 1 and 3 load directly. Stages 2 and 4 load only when their purchase
 * flag holds one exact value; otherwise a popup offers the basket if Medals covers the price, or
 * the market if it does not.
 */
using UnityEngine;
using PreviewLabs;
using RTLService;
using PlayerPrefs = PreviewLabs.PlayerPrefs;
 
public class LoadGameLevel : TouchClass {   

    public UnityEngine.Camera MainCamera;
	public AudioClip ButtonClick ;
	public GameObject MarketIconAR;
	public GameObject MarketIconEN;
	public GameObject CloseMarket;
	public GameObject Basket ;
	public GameObject BasketClose;
	public GUIText TextInfo;
	public GameObject PopupIcons ;
	public GameObject loading ;
	public GameObject Scene ;  
	public GameObject Reciver ;
	public string MethodName ;
	public string MethodName1 ;
	public string MethodName2 ;
	private int Medals ;
	private int Lang ;
	private int Ads_ ;
	void Start(){
		// Medals stays 0 without a saved balance and is read only once, so balance changes made
		// later in the scene are not seen here.
		if(PlayerPrefs.HasKey("_D_ollers")){
			Medals = PlayerPrefs.GetInt("_D_ollers");
		}
		Lang = PlayerPrefs.GetInt("Lang");
	}
    public override void OnTouchBeganTouch()
    {
		AudioSource.PlayClipAtPoint(ButtonClick,MainCamera.transform.position);
        touch2Watch = TouchClass.currTouch;
    }
    public override void OnTouchEnded()
    {
        // Only the touch that began on this button can trigger it; a touch that began elsewhere
        // and ends here is ignored.
        if (TouchClass.currTouch == touch2Watch)
        {
			Ads_Fun();
            Stages();
        }
    }
	
	void Ads_Fun(){
		// DontRequireReceiver keeps a missing handler on Reciver from raising an error, so any of
		// the three names may go unhandled.
		Reciver.SendMessage(MethodName, SendMessageOptions.DontRequireReceiver);
		Reciver.SendMessage(MethodName1, SendMessageOptions.DontRequireReceiver);
		Reciver.SendMessage(MethodName2, SendMessageOptions.DontRequireReceiver);
	}
    
	void Stages(){
		int Stage  = PlayerPrefs.GetInt("Stage");
		// Stage values outside 0 to 4 match no case, so the touch does nothing beyond the click
		// and the messages.
		switch (Stage){
			case 0:
	            Scene.SetActive(false);
	            loading.SetActive(true);
	            Application.LoadLevel("FreeMode");
				break;
			case 1:
				Scene.SetActive(false);
	            loading.SetActive(true);
				Application.LoadLevel("EsyMod");
				break;
			case 2:
			// Any flag value other than this exact number counts as not bought.
			if(PlayerPrefs.HasKey("IsStage3_Buy") && PlayerPrefs.GetInt("IsStage3_Buy") ==424037021){
					Scene.SetActive(false);
		            loading.SetActive(true);
					Application.LoadLevel("NormalNfood");
			}
				else{
					// Stage 2 costs 45000; for example, Medals of 30000 leads to the not-enough
					// popup with the market link.
					if(Medals >= 45000){
						PopupIcons.SetActive(true);
						CheakLang_HaveMoney();
		             }
		             else
		             {
						PopupIcons.SetActive(true);
						CheakLangNotHaveMoney();
						// Only the not-enough path writes Come, resetting it to 0 and flushing it
						// at once.
						PlayerPrefs.SetInt("Come",0);
						PlayerPrefs.Flush ();
		           }
           	}
				break;
			case 3:
				Scene.SetActive(false);
	            loading.SetActive(true);
				Application.LoadLevel("Darkness");
				break;
			case 4:
				if(PlayerPrefs.HasKey("IsStage4_Buy") && PlayerPrefs.GetInt("IsStage4_Buy") ==424037021){
					Scene.SetActive(false);
		            loading.SetActive(true);
					Application.LoadLevel("Rain");
				}
				else{
					// Stage 4 has a lower price of 20000 but otherwise follows the same steps as
					// stage 2.
					if(Medals >= 20000){
						PopupIcons.SetActive(true);
						CheakLang_HaveMoney();
		             }
		             else
		             {
						PopupIcons.SetActive(true);
						CheakLangNotHaveMoney();
						PlayerPrefs.SetInt("Come",0);
						PlayerPrefs.Flush ();
		           }
				}
				break;							
		}
	}
	
	/// <summary>
	/// Shows the market icon for the current language and the close button, and hides the basket
	/// pair. The Arabic message uses eastern digits and has special characters removed.
	/// </summary>
	void CheakLangNotHaveMoney(){
			if(Lang==1){
				MarketIconAR.SetActive(true);
				CloseMarket.SetActive(true);  
				Basket.SetActive(false);
				BasketClose.SetActive(false);
				TextInfo.text = RTL.GetText(":( ليس لديك عدد ميداليات كافي لفتح هذه المرحلة \n, يمكنك الشراء من المتجر", RTL.NumberFormat.eastern,false,RTL.IgnoreCharacters.RemoveAllSpecialCharacters);
			}
			else{
				MarketIconEN.SetActive(true);
				CloseMarket.SetActive(true);  
				Basket.SetActive(false);
				BasketClose.SetActive(false); 
				TextInfo.text =  ":( You dont have Enough medals to open this level,\n You can buy more from market";
			}
	}
	/// <summary>
	/// The reverse of the not-enough popup: the code shows the basket and its close button and
	/// hides the market icon and its close button.
	/// </summary>
	void CheakLang_HaveMoney(){
		if(Lang==1){
			Basket.SetActive(true);
			BasketClose.SetActive(true);
			MarketIconAR.SetActive(false);
			CloseMarket.SetActive(false);
			TextInfo.text = RTL.GetText("هل تريد الشراء اضغط على السلة" , RTL.NumberFormat.eastern , false , RTL.IgnoreCharacters.RemoveAllSpecialCharacters);
		}
		else{
			Basket.SetActive(true);
			BasketClose.SetActive(true);
			MarketIconEN.SetActive(false);
			CloseMarket.SetActive(false); 
			TextInfo.text = "Do you want buy it click on basket" ;
		}
	}
}
