/*
 * Buys the locked stage chosen by the saved Stage value when this button is touched. Stage 2
 * unlocks stage 3 for 45000, and stage 4 unlocks for 20000. The cost is taken from the balance
 * read in Start, then saved and flushed before the matching scene loads; other Stage values do
 * nothing.
 */
using UnityEngine;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public class BuyLevels : TouchClass {

    private int Medals;
    public GameObject Scene;

    void Start()
    {
         // Read once in Start, so BuyLevel does not see a balance changed after that.
         Medals = PlayerPrefs.GetInt("_D_ollers");   
    }
    public override void OnTouchBeganTouch()
    {
        BuyLevel();

    }
    void BuyLevel()
    { 
        int iStage = PlayerPrefs.GetInt("Stage");
        switch(iStage)
        {
        case 2:
            {
                PlayerPrefs.SetInt("IsStage3_Buy", 424037021);
                    // E.g. a balance of 50000 leaves 5000.
                    Medals = Medals -45000;
                    PlayerPrefs.SetInt("_D_ollers", Medals);
                PlayerPrefs.Flush();
                Scene.SetActive(false);
                Application.LoadLevel("NormalNfood");
            }
            break;
         case 4:
            {
                PlayerPrefs.SetInt("IsStage4_Buy", 424037021);
                        Medals = Medals -20000;
                        PlayerPrefs.SetInt("_D_ollers", Medals);
                PlayerPrefs.Flush();
                Scene.SetActive(false);
                Application.LoadLevel("Rain");
            }
            break;
        }
  
    }

    private void OnApplicationPause()
    {
        PlayerPrefs.Flush();
    }

    private void OnApplicationQuit()
    {
        PlayerPrefs.Flush();
    }
}
