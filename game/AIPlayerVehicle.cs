/*
 * Tags both referenced collider objects "dontAvoidMe" while this trigger touches an object with
 * that tag, and sets them to "AvoidMe" whenever any collider leaves, whether tagged or not.
 */
using UnityEngine;

public class AIPlayerVehicle : MonoBehaviour {
	public GameObject Collider1;
	public GameObject Collider2;
	public void Start ()
	{
	
	}

	public void Update ()
	{
	
	}

	public void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.transform.tag == "dontAvoidMe")
		{
			Collider1.transform.tag = "dontAvoidMe";
			Collider2.transform.tag = "dontAvoidMe";
		}
	}

	public void OnTriggerStay (Collider other)
	{
		if (other.gameObject.transform.tag == "dontAvoidMe")
		{
			Collider1.transform.tag = "dontAvoidMe";
			Collider2.transform.tag = "dontAvoidMe";
		}
	}

	public void OnTriggerExit (Collider other)
	{
		Collider1.transform.tag = "AvoidMe";
		Collider2.transform.tag = "AvoidMe";
	}


}
