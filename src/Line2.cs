/*
 * While the left mouse button is held, adds the cursor's world position to the LineRenderer each
 * frame. Releasing the button clears the line.
 */
using UnityEngine;

public class Line2 : MonoBehaviour {


	public LineRenderer lineRender;
	private int numberOfPoints;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKey (KeyCode.Mouse0)) {
			numberOfPoints++;

			lineRender.SetVertexCount (numberOfPoints);

			Vector3 mousePos = Input.mousePosition;

			// Sets a depth of one unit in front of the camera for the conversion.
			mousePos.z = 1;

			Vector3 objPos = Camera.main.ScreenToWorldPoint (mousePos);

			lineRender.SetPosition (numberOfPoints -1, objPos);

		} else {

			numberOfPoints = 0;
			lineRender.SetVertexCount (0);
		}
	}
}
