/*
 * Draws a waypoint line in the editor. Each gizmo pass gathers this object's descendant transforms
 * and picks the line and point colours from the two strings. It then turns every point to face the
 * next one and draws a segment to it, with a radius-1 sphere at the segment's end.
 */
using System;
using UnityEngine;

[Serializable]
public partial class GizmoPoints : MonoBehaviour
{
	public Color LineHue;
	public Color PointHue;
	
	public Transform[] AItargets;
	public string LineColor;
	public string PointColor;

	public virtual void  OnDrawGizmos ()
	{
		Component[] tempLine = gameObject.GetComponentsInChildren(typeof(Transform));
		// Entry 0 of GetComponentsInChildren is this object's own transform, so it is skipped.
		AItargets = new Transform[tempLine.Length - 1];
		
		for (int i = 0; i < tempLine.Length - 1; i++)
			AItargets[i] = (Transform) tempLine[i + 1];
		
		// A string outside these nine names leaves the previous colour in place.
		if (LineColor == "Color.white")
			LineHue = Color.white;
		if (LineColor == "Color.black")
			LineHue = Color.black;
		if (LineColor == "Color.green")
			LineHue = Color.green;
		if (LineColor == "Color.yellow")
			LineHue = Color.yellow;
		if (LineColor == "Color.cyan")
			LineHue = Color.cyan;
		if (LineColor == "Color.blue")
			LineHue = Color.blue;
		if (LineColor == "Color.gray")
			LineHue = Color.gray;
		if (LineColor == "Color.red")
			LineHue = Color.red;
		if (LineColor == "Color.magenta")
			LineHue = Color.magenta;
		
		
		if (PointColor == "Color.white")
			PointHue = Color.white;
		if (PointColor == "Color.black")
			PointHue = Color.black;
		if (PointColor == "Color.green")
			PointHue = Color.green;
		if (PointColor == "Color.yellow")
			PointHue = Color.yellow;
		if (PointColor == "Color.cyan")
			PointHue = Color.cyan;
		if (PointColor == "Color.blue")
			PointHue = Color.blue;
		if (PointColor == "Color.gray")
			PointHue = Color.gray;
		if (PointColor == "Color.red")
			PointHue = Color.red;
		if (PointColor == "Color.magenta")
			PointHue = Color.magenta;
		
		// The last point has no successor, so it gets no LookAt; the first point gets no sphere,
		// since spheres are drawn at i + 1.
		for (int i = 0;i < AItargets.Length - 1;i++)
		{
			AItargets[i].LookAt(AItargets[i + 1]);
			Gizmos.color = LineHue;
			Gizmos.DrawLine(AItargets[i].position, AItargets[i + 1].position);
			Gizmos.color = PointHue;
			Gizmos.DrawWireSphere(AItargets[i + 1].position, 1);
		}
	}
}
