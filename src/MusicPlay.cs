/*
 * Keeps the first MusicPlay as the shared instance and destroys later copies. playButtonAudio
 * plays button1 at 0.7 volume.
 */
using UnityEngine;

public class MusicPlay : MonoBehaviour {

	public static MusicPlay sharedPlayer;
	public AudioSource audioSource;
	public AudioClip button1;
	public AudioClip button2;

	void Awake()
	{

		if (sharedPlayer == null) {
			sharedPlayer = this;
		} else if (sharedPlayer != this) {
			Destroy (gameObject);
		}

	}

	public void playButtonAudio()
	{

		audioSource.PlayOneShot(button1, 0.7f);

	}
}
