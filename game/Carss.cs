/*
 * Stores a car index under "Cars" and flushes it to storage immediately.
 */
using UnityEngine;

public class Carss : MonoBehaviour {
	
	public void WhatisCar(int i)
	{
		PreviewLabs.PlayerPrefs.SetInt("Cars", i);
		PreviewLabs.PlayerPrefs.Flush();
	}
}
