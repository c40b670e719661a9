using UnityEngine;

/// <summary>
/// The race's sounds, reached through Static by the scripts that play them.
/// </summary>
public class SoundController : MonoBehaviour {

	public static SoundController Static;
	public AudioSource crashAudioControl;
	public AudioSource boostAudioControl;

	void Start () {
		Static = this;
	}

	public void PlayBIKECrashSound () {
		crashAudioControl.Play ();
	}
}
