/*
 * Plays sounds from one clip array indexed by SOUND_CLIP. Effects go out as one-shots and music is
 * swapped in through its own AudioSource, found in Awake. It can also stop a clip on another
 * object's source.
 */
using UnityEngine;

public class SoundHandler : MonoBehaviour {

	// One clip a SOUND_CLIP, in its order.
	public AudioClip[] _clips;
	public Transform JetSkiTransform;
	AudioSource source;

	private static SoundHandler _instance = null;
	public static SoundHandler Instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType (typeof(SoundHandler)) as SoundHandler;
			}
			return _instance;
		}
		set { _instance = value; }
	}

	void Awake () {
		source = GetComponent<AudioSource> ();
	}

	public void playSound (float n) {
		// n is cast to an int index, so callers pass (float)SOUND_CLIP values.
		source.PlayOneShot (_clips [(int)n]);
	}

	public void RequesttoReplaceMusic (SOUND_CLIP clip, float time) {
		source.clip = _clips [(int)clip];
		source.Play ();
		SoundManager.currentMusicClip = clip;
	}

	// Stops the clip where it plays on that transform.
	public void RequestToSoundStop (SOUND_CLIP clip, Transform where) {
		AudioSource playing = where.GetComponent<AudioSource> ();
		if (playing && playing.clip == _clips [(int)clip]) {
			playing.Stop ();
		}
	}
}
