using UnityEngine;

public class Splash : MonoBehaviour {
	// Use this for initialization
	void Start() {
		// The splash stays up for one second before the gameplay scene loads.
		Invoke("LoadNextScene", 1);
	}
		
	void LoadNextScene(){
		Application.LoadLevel("GamePlayScene");
	}
		
}
