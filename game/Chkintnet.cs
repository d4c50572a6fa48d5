using UnityEngine;

using System;
using System.IO;
using System.Net;

public class Chkintnet : MonoBehaviour {
	public GameObject interfaceF;
	public GameObject guitextInternet;
	public GameObject AR;
	public GameObject EN;

	public GUIText Internet;	
	/// <summary>
	/// Returns "" on any exception, and callers treat that as no connection.
	/// </summary>
	public string GetHtmlFromUri(string resource)
    {
		string html = string.Empty;
		HttpWebRequest req = (HttpWebRequest)WebRequest.Create(resource);
		try {
			using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse()) {
				// Only codes 200 to 298 count as success, so a 301 redirect or a 404 gives back
				// "".
				bool isSuccess = (int) resp.StatusCode < 299 && (int) resp.StatusCode >= 200;
				if (isSuccess) {
		 			using (StreamReader reader = new StreamReader(resp.GetResponseStream())) {
						//We are limiting the array to 80 so we don't have
						//to parse the entire html document feel free to 
						//adjust (probably stay under 300)
						char[] cs = new char[80];
						// A shorter read leaves the unused slots as '\0', and these are still
						// appended, so html is always 80 characters on success.
						reader.Read(cs, 0, cs.Length);
						foreach(char ch in cs)
						{
							html +=ch;
						}
					}
				}
			}
		} catch {
			return "";
			
			
		}
		return html;
	}


	// Use this for initialization
	void Start () {
		
		int Lang = PreviewLabs.PlayerPrefs.GetInt("Lang");
		
		string htmlCode = GetHtmlFromUri("http://google.com");
		if (htmlCode == ""){
			// No connection
			Internet.text = "No connection ";
			interfaceF.SetActive(false);
		}else if (!htmlCode.Contains("schema.org/WebPage")){
			// Redirecting since the beginning of googles html contains that 
			// phrase and it was not found
			Internet.text = "No connection ";
			interfaceF.SetActive(false);
			
		} else {
			// Success
			guitextInternet.SetActive(false);
			interfaceF.SetActive(true);
			// Lang 1 shows the Arabic object, and every other value shows English.
			if(Lang == 1)
			{AR.SetActive(true);}
			else if(Lang == 2)
			{EN.SetActive(true);}
			else{EN.SetActive(true);}
		}
	}
}
