/*
 * A shop button. Awake shows the background matching the saved Lang. A touch begins with a click
 * sound at the camera and ends by starting the coin pack purchase chosen by ItemBuy.
 */
using UnityEngine;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public class SelectMedals : TouchClass
{

    private int iMedalsNumber;
    public Camera MainCamera;

    public AudioClip ButtonClick;
    public GameObject ArBackGround;
    public GameObject EnBackground;
    [Range(1f, 3f)]
    public int ItemBuy;
    private int Lang;
    
    void Awake()
    { 
        Lang =   PlayerPrefs.GetInt("Lang");
        // Lang 1 shows ArBackGround and any other value shows EnBackground; neither background is
        // hidden here.
        if(Lang == 1)
        {
            ArBackGround.SetActive(true);
        }
        else
        {
            EnBackground.SetActive(true);
        }
    }
    public override void OnTouchBeganTouch()
    {
        AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);
        this.touch2Watch = TouchClass.currTouch;

    }

    public override void OnTouchEnded()
    {   
        Items_Controller();
    }


    void Items_Controller()
    {
        // ItemBuy 1 to 3 each map to one product id; other values start no purchase and show no
        // popup.
        switch (ItemBuy)
        {
            case 1:
                {
                    PaymentManagerExample.buyItem("coinpack1");
                    IOSNativePopUpManager.showMessage("Loading", "pls wait...");
                }
                break;
            case 2:
                {
                    PaymentManagerExample.buyItem("bigcoinpack2");
                    IOSNativePopUpManager.showMessage("Loading", "pls wait...");
                }
                break;
            case 3:
                {
                    PaymentManagerExample.buyItem("hugecoinpack3");
                    IOSNativePopUpManager.showMessage("Loading", "pls wait...");
                }
                break;
        }
    }
}
