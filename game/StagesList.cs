using UnityEngine;
/// <summary>
/// Holds the stage objects, five slots by default.
/// </summary>
public class StagesList : MonoBehaviour {
	public GameObject[] StageArray = new GameObject[5];
}
