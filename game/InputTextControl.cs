/*
 * Redeems a coupon code that the player types, checked against a server reply. OnGUI draws a text
 * field and a GO button only when Lang is 1. Pressing the button starts GetScore, which posts the
 * limit field, trims the reply, and compares the typed text with the reply's first 11 and first 7
 * characters. A match that is not already recorded as used adds a fixed amount to the stored
 * _D_ollers balance, records the code, flushes and loads the Market scene. Md5Sum returns the
 * uppercase hex MD5 of an ASCII-encoded string.
 */
using UnityEngine;
using System.Collections;
using PreviewLabs;
using RTLService;
using System.Security.Cryptography;
using System.Text;
using System;
using System.Collections.Generic;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public class InputTextControl : MonoBehaviour {
	
	private int _D_ollers ;
    public GUIText GuiTextCouponResult;
	private int Lang ;
    public string secretKey = "YOUR_SECRET_KEY"; 
	public string GetHighscoreUrl = "http://scores.example/api/getHighscore.php"; 
    private string Score = string.Empty;
	public int  maxNameLength = 45;
	public int getLimitScore = 1;
	void Awake(){
		Lang = PlayerPrefs.GetInt ("Lang");
	}
	void OnGUI(){
		if(Lang==1){
            // The typed text is kept in the inherited name property, so it survives between OnGUI
            // calls; input is capped at maxNameLength characters.
            name = GUI.TextField(new Rect(Screen.width / 2 - 50, Screen.height - 50, 350, 90) , name, maxNameLength);
			if(GUI.Button(new Rect(100,Screen.height - 50,100,50), "GO...")){
				StartCoroutine("GetScore");
			}
		}
	}
    IEnumerator GetScore()
    {
        Score = string.Empty;
        WWWForm form = new WWWForm();
        form.AddField("limit", getLimitScore);
        WWW www = new WWW(GetHighscoreUrl, form);
        yield return www;
		// An empty reply only shows the error text and skips both coupon checks.
		if(www.text == string.Empty){
			GuiTextCouponResult.text = "ERORR";
		}
		else{
			Score = www.text;
			string coupon = www.text.Trim();
			// The two prefixes hold the two coupons; a trimmed reply shorter than 11 characters
			// makes Substring throw, which ends the coroutine.
			string substring = coupon.Substring(0,11);
			string substring2 = coupon.Substring(0,7);
			// The 11-character coupon is worth 145000; for example, a saved balance of 5000
			// becomes 150000.
			if(name == substring ){
				if(PlayerPrefs.HasKey("_D_ollers")){
					_D_ollers = PlayerPrefs.GetInt("_D_ollers");
					// Redemption is skipped when CopunUsed is 100 and the recorded code is this
					// same prefix, so a changed server code can be redeemed again.
					if(PlayerPrefs.HasKey("CopunUsed") && PlayerPrefs.GetInt("CopunUsed") == 100 && PlayerPrefs.GetString("CopunUsedSTR") == substring){
					}
					else{
						PlayerPrefs.SetInt("_D_ollers",145000 + _D_ollers);
						PlayerPrefs.SetInt("CopunUsed",100);
						PlayerPrefs.SetString("CopunUsedSTR",substring);
						PlayerPrefs.Flush ();
						Application.LoadLevel("Market");
					}
				}
				else{
					// With no saved balance, _D_ollers is still 0, so the new balance is exactly
					// 145000.
					PlayerPrefs.SetInt("_D_ollers",145000 + _D_ollers);
					PlayerPrefs.SetInt("CopunUsed",100);
					PlayerPrefs.SetString("CopunUsedSTR",substring);
					PlayerPrefs.Flush ();
					GuiTextCouponResult.text = "Yes";
					Application.LoadLevel("Market");
				}
            }
			else{
				GuiTextCouponResult.text = "No";
			}
			// Typed text of one length cannot equal both prefixes, so at most one of the two
			// coupons can match.
			if(name == substring2 ){
				if(PlayerPrefs.HasKey("_D_ollers")){
					_D_ollers = PlayerPrefs.GetInt("_D_ollers");
				}
				// The 7-character coupon is worth 30000 and tracks its use under its own keys,
				// separate from the first coupon.
				if(PlayerPrefs.HasKey("CopunUsed2") && PlayerPrefs.GetInt("CopunUsed2") == 100 && PlayerPrefs.GetString("CopunUsedSTR2") == substring2){
				}
				else{
					PlayerPrefs.SetInt("_D_ollers",30000 + _D_ollers);
					PlayerPrefs.SetString("CopunUsedSTR2",substring2);
					PlayerPrefs.SetInt("CopunUsed2",100);
					PlayerPrefs.Flush ();
		            Application.LoadLevel("Market");
				}
            }
	        else{
				GuiTextCouponResult.text = "No";
			}
		}
    }

    /// <summary>
    /// Each byte of the digest becomes two uppercase hex digits, so the result is always 32
    /// characters.
    /// </summary>
    public string Md5Sum(string input)
    {
        // Create MD5 hash object
        MD5 hashObject = MD5.Create();

        // encode string into byte array
        byte[] bytes = Encoding.ASCII.GetBytes(input);

        // get hash for giving byte array in to byte array ;)
        byte[] hash = hashObject.ComputeHash (bytes);

        // Convert back to string format
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < hash.Length; i++)
        {
            sb.Append(hash[i].ToString("X2")); // Byte a Hex
        }

        // Return the hexadecimal string
        return sb.ToString();
    }
}
