/*
 * Carries a waypoint's speed cap, which AICarEngine compares with its speed.
 */
using System;
using UnityEngine;

[Serializable]
public partial class PointSettings : MonoBehaviour
{
	public float maxSpeed;
	
	public virtual void  Start ()
	{
	}
	
	public virtual void  Update ()
	{
	}
}
