/*
 * Rewards the player once for each of three social actions chosen by IconSelect, adding to the
 * saved balance under _D_ollers. A touch plays a click when it begins and runs Items_Controller
 * when it ends. Option 1 gives 1000 and option 2 gives 10000, each marked by its own saved key so
 * later touches only open the page. Option 3 starts a share intent and gives 1000 once. Awake also
 * hooks iOS post results to short popups.
 */
using UnityEngine;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public class FreeMedalsScripts : TouchClass
{

    private int iMedalsNumber;

    public AudioClip ButtonClick;
    [Range(1f, 3f)]
    public int IconSelect;
    /// <summary>
    /// Scratch copy of the balance, used only inside Items_Controller.
    /// </summary>
    private int _D_ollers;
    private bool is_Share = false;

    /// <summary>
    /// The listeners are added in Awake, before any touch, and are not removed here.
    /// </summary>
    void Awake()
    {
        IOSSocialManager.instance.addEventListener("twitter_post_success", OnPostSuccses);
        IOSSocialManager.instance.addEventListener("twitter_post_failed", OnPostFailed);

    }
    public override void OnTouchBeganTouch()
    {
        AudioSource.PlayClipAtPoint(ButtonClick, Vector3.zero);
    }

    public override void OnTouchEnded()
    {   
        Items_Controller();
      

       
    }

    void Items_Controller()
    {
        // Lang selects the share message in option 3: 1 picks the first text and any other value
        // picks the second.
        int Lang = PlayerPrefs.GetInt("Lang");
        switch (IconSelect)
        {
            case 1:
                {
                    // The key's presence, not its value, marks the reward as claimed.
                    if (PlayerPrefs.HasKey("Follow"))
                    {
                        Application.OpenURL("https://twitter.com/quavizo");
                    }
                    else
                    {
                        // Without a saved balance the reward becomes the new balance, the same
                        // result as a balance of 0; e.g. 250 becomes 1250, and none becomes 1000.
                        if (PlayerPrefs.HasKey("_D_ollers"))
                        {
                            _D_ollers = PlayerPrefs.GetInt("_D_ollers");
                            // The marker is written before the page opens, so the reward is paid
                            // even if the page is closed at once.
                            PlayerPrefs.SetInt("Follow", 70825);
                            PlayerPrefs.SetInt("_D_ollers", 1000 + _D_ollers);
                            PlayerPrefs.Flush();
                            Application.OpenURL("https://twitter.com/quavizo");
                        }
                        else
                        {
                            PlayerPrefs.SetInt("Follow", 70825);
                            PlayerPrefs.SetInt("_D_ollers", 1000);
                            PlayerPrefs.Flush();
                            Application.OpenURL("https://twitter.com/quavizo");
                        }
                    }
                }
                break;
            // Same pattern as option 1, with its own key and a reward of 10000.
            case 2:
                {
                    if (PlayerPrefs.HasKey("Subcrib"))
                    {
                        Application.OpenURL("https://www.youtube.com/channel/EXAMPLE_CHANNEL_ID");
                    }
                    else
                    {
                        if (PlayerPrefs.HasKey("_D_ollers"))
                        {
                            _D_ollers = PlayerPrefs.GetInt("_D_ollers");
                            PlayerPrefs.SetInt("Subcrib", 30201);
                            PlayerPrefs.SetInt("_D_ollers", 10000 + _D_ollers);
                            PlayerPrefs.Flush();
                            Application.OpenURL("https://www.youtube.com/channel/EXAMPLE_CHANNEL_ID");
                        }
                        else
                        {
                            PlayerPrefs.SetInt("Subcrib", 30201);
                            PlayerPrefs.SetInt("_D_ollers", 10000);
                            PlayerPrefs.Flush();
                            Application.OpenURL("https://www.youtube.com/channel/EXAMPLE_CHANNEL_ID");
                        }
                    }
                }
                break;
            case 3:
                {
                    // Share above 50 means the reward was already taken; the share itself runs
                    // either way.
                    if (PlayerPrefs.HasKey("Share") && PlayerPrefs.GetInt("Share") > 50)
                    {
                        if (Lang == 1)
                        {
                            AndroidSocialGate.StartShareIntent(string.Empty, "الان#كنق_التطعيس أون لاين حملها من متجر قوقل بلاي\n https://play.google.com/store/apps/developer?id=Ali%20cybetra&hl=en", string.Empty);
                        }
                        else
                        {
                            AndroidSocialGate.StartShareIntent(string.Empty, "Now Car Sand Multiplayer dwonload it from #google_play https://play.google.com/store/apps/developer?id=Ali%20cybetra&hl=en ", string.Empty);
                        }

                    }
                    else
                    {
                        if (Lang == 1)
                        {
                            AndroidSocialGate.StartShareIntent(string.Empty, "الان#كنق_التطعيس أون لاين حملها من متجر قوقل بلاي\n https://play.google.com/store/apps/developer?id=Ali%20cybetra&hl=en", string.Empty);
                        }
                        else
                        {
                            AndroidSocialGate.StartShareIntent(string.Empty, "Now Car Sand Multiplayer dwonload it from #google_play https://play.google.com/store/apps/developer?id=Ali%20cybetra&hl=en ", string.Empty);
                        }
                        if (PlayerPrefs.HasKey("_D_ollers"))
                        {
                            _D_ollers = PlayerPrefs.GetInt("_D_ollers");
                            // 51 is the smallest value that passes the above-50 check, so this
                            // share is rewarded only once.
                            PlayerPrefs.SetInt("Share", 51);
                            PlayerPrefs.SetInt("_D_ollers", 1000 + _D_ollers);
                            PlayerPrefs.Flush();
                        }
                        else
                        {
                            PlayerPrefs.SetInt("Share", 51);
                            PlayerPrefs.SetInt("_D_ollers", 1000);
                            PlayerPrefs.Flush();
                        }
                    }
                }
                break;
        }
    }
    /// <summary>
    /// Registered in Awake for the iOS post-failed event; the popup only informs and leaves the
    /// balance alone.
    /// </summary>
    private void OnPostFailed()
    {
        IOSNativePopUpManager.showMessage("No", ":(");
    }


    /// <summary>
    /// Counterpart for a successful post; no reward is paid here.
    /// </summary>
    private void OnPostSuccses()
    {
        IOSNativePopUpManager.showMessage("Yes", ":)");
    }
}
