/*
 * Drives the jet ski forward on the race screen's throttle and counts metres, coins and jumps.
 * Trigger hits count only in the INGAME state. An obstacle sets LEVEL_FAIL, leaves only panel 1 of
 * InGameHandler's panels on, plays the fail sound and starts the game-over tween, and from then on
 * Update no longer moves it.
 */
using UnityEngine;

public class JetSkiHandler : MonoBehaviour {

	public int meters;
	public int coinCount;
	public int jumpCount;
	// Metres a second at full throttle.
	public float topSpeed = 20f;
	/// <summary>
	/// z at Start; meters count from there, not from 0.
	/// </summary>
	float startZ;

	private static JetSkiHandler _instance = null;
	public static JetSkiHandler Instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType (typeof(JetSkiHandler)) as JetSkiHandler;
			}
			return _instance;
		}
		set { _instance = value; }
	}

	void Start () {
		startZ = transform.position.z;
		SoundHandler.Instance.JetSkiTransform = transform;
		GetComponent<AudioSource> ().Play ();
	}

	// Moves at the throttle of the race screen; the meters are the distance covered.
	void Update () {
		if (GameStates.currentState == GAME_STATE.LEVEL_FAIL) {
			return;
		}
		Vector3 position = transform.position;
		// At Speed 1 and topSpeed 20 this adds 20 to z per second of deltaTime; at Speed 0 the jet
		// ski stays put.
		position.z += OnPointerClick.Instance.Speed * topSpeed * Time.deltaTime;
		transform.position = position;
		meters = (int)(position.z - startZ);
	}

	void OnTriggerEnter (Collider other) {
		if (GameStates.currentState != GAME_STATE.INGAME) {
			return;
		}
		if (other.gameObject.name == "Coin") {
			coinCount++;
			GameManager.Instance.TotalCoins++;
			SoundHandler.Instance.playSound ((float)SOUND_CLIP.SD_COIN);
		}
		if (other.gameObject.name == "Ramp") {
			jumpCount++;
		}
		// The level fails: only the fail panel shows.
		if (other.gameObject.name == "Obstacle") {
			GameStates.SetCurrentStateTO (GAME_STATE.LEVEL_FAIL);
			for (int i = 0; i < InGameHandler.Instance._UIPanel.Length; i++) {
				InGameHandler.Instance._UIPanel [i].SetActive (i == 1);
			}
			SoundHandler.Instance.playSound ((float)SOUND_CLIP.SD_LEVEL_FAIL);
			InGameHandler.Instance.SetToiTweenEffectForGameover ();
		}
	}
}
