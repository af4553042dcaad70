/*
 * Gives a point on the segment p0 to p1, converted from local to world space.
 */
using UnityEngine;

public class Line : MonoBehaviour
{
	public Vector3 p0;
	public Vector3 p1;

	public Vector3 GetPoint(float t)
	{
		return transform.TransformPoint (LineStatic.GetPoint (p0, p1, t));
	}
}
