/*
 * An empty component whose Start and Update do nothing.
 */
using UnityEngine;

public class SecondCamera : MonoBehaviour {

	void Start () {                                                                                    
	
	}
	

	void Update () {
	
	}
}
