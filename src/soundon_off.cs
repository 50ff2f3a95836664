using UnityEngine;

public class soundon_off : MonoBehaviour {

	public GameObject sound_on;
	public GameObject sound_off;
	bool isMuted;

	// Use this for initialization
	void Start () {
	
		// AudioListener.volume stays from one scene to the next, so the icons start from it.
		isMuted = AudioListener.volume == 0.0f;
		sound_on.SetActive(!isMuted);
		sound_off.SetActive(isMuted);
	}
	

	public void AudioMute ()
	{
		sound_on.SetActive(true);
		sound_off.SetActive(false);
		// AudioListener.volume is global, so this level stays in effect after the scene changes.
		AudioListener.volume = 1.0f;
		isMuted = false;
		Debug.Log ("muted..");
	}

	public void AudioUnMute ()
	{
		sound_on.SetActive(false);
		sound_off.SetActive(true);
		AudioListener.volume = 0.0f;
		isMuted = true;
		Debug.Log ("unmuted..");
	}
}
