using UnityEngine;

/// <summary>
/// Plays the button sounds, the background music and the gorilla sound; while sound is off nothing
/// is heard.
/// </summary>
public class SoundManager : MonoBehaviour {
	public static SoundManager instance;
	public AudioSource audioSource1;
	public AudioSource audioSource2;
	public AudioSource audioSource3;
	public AudioClip buttonSound;
	public AudioClip buttonClick;
	public AudioClip backGroundMusic;
	public AudioClip gorillaSound;

	// Muting the sources keeps the music playing silently, so it is heard again once sound is on.
	public bool isSounPlay {
		get { return !audioSource1.mute; }
		set {
			audioSource1.mute = !value;
			audioSource2.mute = !value;
			audioSource3.mute = !value;
		}
	}

	void Awake () {
		instance = this;
	}

	void Start () {
		backGroundMusicPlay ();
	}

	public void ButtonSound () {
		audioSource1.PlayOneShot (buttonSound);
	}

	public void ButtonClick () {
		audioSource1.PlayOneShot (buttonClick);
	}

	public void backGroundMusicPlay () {
		audioSource2.clip = backGroundMusic;
		audioSource2.loop = true;
		audioSource2.Play ();
	}

	public void GorillaSoundOnAudioSpurce3 () {
		audioSource3.clip = gorillaSound;
		audioSource3.Play ();
	}
}
