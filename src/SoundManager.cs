using UnityEngine;

public class SoundManager {

	// The music playing now; SoundHandler sets it when it swaps the music.
	public static SOUND_CLIP currentMusicClip;
}
