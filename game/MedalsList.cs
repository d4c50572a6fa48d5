/*
 * Holds inspector references to medal objects in an array that has three slots by default.
 */
using UnityEngine;
public class MedalsList : MonoBehaviour {
	public GameObject[] MedallsArray = new GameObject[3];
}
