/*
 * Forwards each OnGUI pass to the Reporter component found on this GameObject in Awake.
 */
using UnityEngine;

public class ReporterGUI : MonoBehaviour {
	private Reporter reporter;

	// Use this for initialization
	void Awake () {
		reporter = gameObject.GetComponent<Reporter>();	
	}

	void OnGUI () {
		reporter.OnGUIDraw();
	}
}
