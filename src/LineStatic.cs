/*
 * Interpolates linearly: t of 0 gives p0, 1 gives p1, 0.5 gives the midpoint.
 */
using UnityEngine;

public class LineStatic : MonoBehaviour
{
	public static Vector3 GetPoint (Vector3 p0, Vector3 p1, float t)
	{
		return Vector3.Lerp (p0, p1, t);
	}
}
