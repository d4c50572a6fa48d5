using UnityEngine;

/// <summary>
/// Holds the six boards; Jnd(n) shows board n (1 to 6) and hides the others.
/// </summary>
public class JndChange : MonoBehaviour {
	public GameObject[] JndArray = new GameObject[6];

	public void Jnd (int n)
	{
		for (int i = 0; i < JndArray.Length; i++)
		{
			JndArray[i].SetActive(i == n - 1);
		}
	}
}
