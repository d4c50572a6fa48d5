/*
 * Holds this object's descendant transforms as a point line, refreshed in the editor gizmo pass;
 * AddPoint clones the last point 20 units along x under this object, with speedLimit as its
 * maxSpeed.
 */
using System;
using UnityEngine;

[Serializable]
public partial class EditPointLine : MonoBehaviour
{
	public Transform[] Line;
	public int speedLimit;
	
	public virtual void  OnDrawGizmos ()
	{
		Component[] tempLine = GetComponentsInChildren(typeof(Transform));
		Line = new Transform[tempLine.Length - 1];
		for (int i = 0; i < tempLine.Length - 1; i++)
		{
			Line[i] = (Transform) tempLine[i + 1];
		}
	}
	
	public virtual void  AddPoint ()
	{
		Transform pointOfCreation;
		
		pointOfCreation = (Transform) Instantiate(Line[Line.Length - 1], new Vector3(Line[Line.Length - 1].position.x + 20, Line[Line.Length - 1].position.y, Line[Line.Length - 1].position.z), Quaternion.identity);
		
		pointOfCreation.parent = transform;
		// Named from the old count, e.g. four points give Point_4.
		pointOfCreation.gameObject.name = "Point_" + Line.Length + "";
		PointSettings attributes = (PointSettings) pointOfCreation.GetComponent(typeof(PointSettings));
		attributes.maxSpeed = this.speedLimit;
	}
}
