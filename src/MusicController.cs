using UnityEngine;

// Plays the game's music on the AudioSource beside it.
public class MusicController : MonoBehaviour {
	public static MusicController get;

	public AudioClip[] clips;
	AudioSource source;

	void Awake() {
		get = this;
		source = GetComponent<AudioSource> ();
	}

	public bool mute {
		get { return source.mute; }
		set { source.mute = value; }
	}

	public void PlayMusic(int index) {
		source.clip = clips [index];
		source.Play ();
	}
}
