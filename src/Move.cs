/*
 * Component with empty Start and Update, so it does nothing.
 */
using UnityEngine;

public class Move : MonoBehaviour
{
	void Start ()
	{
	}

	void Update()
	{
	}
}
