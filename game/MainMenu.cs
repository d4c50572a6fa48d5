/*
 * Draws a full-screen background and two buttons; Car loads build scene 1 and Motorbike loads
 * scene 2.
 */
using System;
using UnityEngine;

[Serializable]
public partial class MainMenu : MonoBehaviour
{
	public GUIStyle GUIStyle1;
	public Texture MainMenuBackground;
	
	public virtual void  Start ()
	{
	}
	
	public virtual void  OnGUI ()
	{
		// The texture starts 10 pixels beyond the top-left edges and ends 5 beyond the
		// bottom-right.
		GUI.DrawTexture(new Rect(- 10, - 10, Screen.width + 15, Screen.height + 15), MainMenuBackground);
		if (GUI.Button(new Rect(Screen.width / 2, Screen.height / 2 - 50, 200, 50), "Car", GUIStyle1))
			Application.LoadLevel(1);
		if (GUI.Button(new Rect(Screen.width / 2 - 30, Screen.height / 2 + 50, 200, 50), "Motorbike", GUIStyle1))
			Application.LoadLevel(2);
	}
}
