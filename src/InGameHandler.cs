/*
 * Runs the race screen of a scene named City, Forest or Snow. At start it shows a mission popup
 * that hides itself after 4 s. Every frame it checks the current level's goal against the jet
 * ski's meters, coins and jumps. On success it advances and saves the level number, then switches
 * to the completion panel. It also copies live stats into the HUD and result texts, keeps a best
 * distance per scene in PlayerPrefs, and handles button clicks after a short delay. State is
 * shared through GameStates, GameManager, PlayerPrefs and the static Instance, and onlyOnce lets
 * at most one completion fire per scene load.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class InGameHandler : MonoBehaviour
{

	/// <summary>
	/// Must hold at least four panels. Index 0 is active during the race, 2 on pause and 3 on level
	/// complete. Every place that toggles index 1 here turns it off.
	/// </summary>
	public	GameObject[]	_UIPanel;
	/// <summary>
	/// Overwritten in Start by a scene lookup, so any inspector value is replaced; the same holds
	/// for Target and BTN_SHOW_MISSION.
	/// </summary>
	public	GameObject       Mission;
	public	Text		  	TEXT_COINS;
	public	Text		  	TEXT_METERS;

	public	Text		  	TEXT_COLLECTED_COINS;
	public	Text		  	TEXT_BEST_DISTANCE;
	public	Image			TEX_RESULT_BG;
	public	Image			TEX_BEST_DISTANCE;
	public	Text		  	TEXT_DISTANCE;
	public Text 			Target;


	public	Button			BTN_SHARE;
	public	Button			BTN_RETRY;
	public	Button			BTN_HOME_SYMBOL;

	public	Text		  	TEXT_COLLECTED_COINS_COMPLETE;
	public	Text		  	TEXT_BEST_DISTANCE_COMPLETE;
	public	Image			TEX_RESULT_BG_COMPLETE;
	public	Image			TEX_BEST_DISTANCE_COMPLETE;
	public	Text		  	TEXT_DISTANCE_COMPLETE;
	public	Button			BTN_SHARE_COMPLETE;
	public	Button			BTN_FACEBOOK_SHARE;
	public	Button			BTN_RETRY_COMPLETE;
	public  Button          More;
	public	Button			BTN_HOME_SYMBOL_COMPLETE;
	public 	Button          BTN_SHOW_MISSION;

	/// <summary>
	/// Read once in Start and never written here. After a completion they still hold the level that
	/// was just played, while the incremented value goes to GameManager and PlayerPrefs.
	/// </summary>
	int LevelNumberCity;
	int LevelNumberForest;
	int LevelNumberSnow;

	/// <summary>
	/// Set by the first goal branch that matches and never cleared in this class. This also covers
	/// the frames between a goal being met and a delayed setToLevelComplete changing the state.
	/// </summary>
	bool onlyOnce;

	/// <summary>
	/// Lazy singleton: the first get searches the scene, and later gets reuse the result. If the
	/// scene has no InGameHandler, every get searches again and returns null.
	/// </summary>
	private static  InGameHandler _instance = null;
	public static InGameHandler Instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType (typeof(InGameHandler)) as InGameHandler;
			}
			return _instance;
		}
		set { _instance = value; }
	}

	/// <summary>
	/// True while the mission popup is visible; the BTN_SHOW_MISSION case checks it so a second
	/// popup and a second hide timer are not started.
	/// </summary>
	public bool isMissionShow;
	/// <summary>
	/// Update shows the mission button only when this is true and the state is INGAME.
	/// </summary>
	public bool isBtnShowMission;

	/// <summary>
	/// The UI objects are looked up before ShowMissionPopUp, because that method uses Mission and
	/// Target. The state is set to INGAME last; the pause click and the show-mission button both
	/// depend on it.
	/// </summary>
	void Start()
	{
		// The music is replaced only when a different clip is playing, so a clip already running
		// is not restarted.
		if (SoundManager.currentMusicClip!=SOUND_CLIP.SD_PLAY_BG) {
			SoundHandler.Instance.RequesttoReplaceMusic (SOUND_CLIP.SD_PLAY_BG, 1f);
		}

		_UIPanel[0].gameObject.SetActive(true);
		_UIPanel[1].gameObject.SetActive(false);
		_UIPanel[2].gameObject.SetActive(false);
		_UIPanel[3].gameObject.SetActive(false);

		LevelNumberCity=PlayerPrefs.GetInt("LevelNumberCity");
		LevelNumberForest=PlayerPrefs.GetInt("LevelNumberForest");
		LevelNumberSnow=PlayerPrefs.GetInt("LevelNumberSnow");


		// GameObject.Find returns null for a missing path, so renaming these hierarchy objects
		// makes the GetComponent call throw.
		BTN_SHOW_MISSION = GameObject.Find ("Canvas/Target/BTN_SHOW_MISSION").GetComponent<Button>();
		Mission = GameObject.Find ("Canvas/Mission");
		Target = GameObject.Find ("Canvas/Mission/Target").GetComponent<Text>();

		ShowMissionPopUp ();

		Debug.Log (Application.loadedLevelName+"Screen");

		GameStates.SetCurrentStateTO(GAME_STATE.INGAME);
	}
	/// <summary>
	/// Runs from the 4 s Invoke in ShowMissionPopUp and makes the show-mission button available
	/// again.
	/// </summary>
	void HideMissionPopUp()
	{
		isBtnShowMission = true;
		isMissionShow = false;
		Mission.gameObject.SetActive (false);
	}

	string target;
	/// <summary>
	/// Builds the popup text from the level number read fresh from PlayerPrefs. For example, City
	/// level 7 gives "Level 7 : " followed by GetTargetVal(7). A scene with another name keeps the
	/// previous text.
	/// </summary>
	void ShowMissionPopUp()
	{
		isMissionShow = true;
		isBtnShowMission = false;
		Mission.gameObject.SetActive (true);

		if (Application.loadedLevelName == "City") {
			target = DatabaseHandler.Instance.GetTargetVal (PlayerPrefs.GetInt ("LevelNumberCity"));
			Target.text="Level "+ PlayerPrefs.GetInt ("LevelNumberCity") + " : "+ target ;
		}
		if (Application.loadedLevelName == "Forest") {
			target = DatabaseHandler.Instance.GetTargetVal (PlayerPrefs.GetInt ("LevelNumberForest"));
			Target.text="Level "+ PlayerPrefs.GetInt ("LevelNumberForest") + " : "+ target ;
		}
		if (Application.loadedLevelName == "Snow") {
			target = DatabaseHandler.Instance.GetTargetVal (PlayerPrefs.GetInt ("LevelNumberSnow"));
			Target.text="Level "+ PlayerPrefs.GetInt ("LevelNumberSnow") + " : "+ target ;
		}
		// Invoke finds the method by its string name, so renaming HideMissionPopUp stops the popup
		// from hiding without any compile error.
		Invoke ("HideMissionPopUp", 4f);
	}

	public void SetToiTweenEffectForLevelComplete()
	{
	}

	/// <summary>
	/// Called directly by a meter goal, or through Invoke 1 s or 1.3 s after the other goals.
	/// Moving the state to LEVEL_COMPLETE hides the mission button in Update and makes later pause
	/// clicks do nothing.
	/// </summary>
	void setToLevelComplete()
	{
		isBtnShowMission = false;
		GameStates.SetCurrentStateTO(GAME_STATE.LEVEL_COMPLETE);
		SoundHandler.Instance.playSound(11f);
		OnPointerClick.Instance.Speed = 0.8f;
		HealthBar.Instance.BoatWakeEffect.gameObject.SetActive (false);
		// Goes through Instance rather than this object's own field; the two are the same when
		// Instance resolves to this handler.
		Instance._UIPanel[0].gameObject.SetActive(false);
		Instance._UIPanel[1].gameObject.SetActive(false);
		Instance._UIPanel[2].gameObject.SetActive(false);
		Instance._UIPanel[3].gameObject.SetActive(true);


		// The rating popup uses the level number read at Start, which is the level just completed.
		// For example, finishing City level 5 calls ShowRateMePopup(1). Levels other than 3, 5 and
		// 7 call SetToiTweenEffectForLevelComplete instead.
		if (Application.loadedLevelName == "City") {
			if (LevelNumberCity==3) {

				RateUsHandler.Instance.ShowRateMePopup(0);
			}
			else if (LevelNumberCity==5)
			{
				RateUsHandler.Instance.ShowRateMePopup(1);

			}
			else if (LevelNumberCity==7)
			{
				RateUsHandler.Instance.ShowRateMePopup(2);

			}
			else
			{
				SetToiTweenEffectForLevelComplete();
			}
		}

		if (Application.loadedLevelName == "Forest") {
			if (LevelNumberForest==3) {

				RateUsHandler.Instance.ShowRateMePopup(0);
			}
			else if (LevelNumberForest==5)
			{
				RateUsHandler.Instance.ShowRateMePopup(1);

			}
			else if (LevelNumberForest==7)
			{
				RateUsHandler.Instance.ShowRateMePopup(2);

			}
			else
			{
				SetToiTweenEffectForLevelComplete();
			}
		}

		if (Application.loadedLevelName == "Snow") {
			if (LevelNumberSnow==3) {

				RateUsHandler.Instance.ShowRateMePopup(0);
			}
			else if (LevelNumberSnow==5)
			{
				RateUsHandler.Instance.ShowRateMePopup(1);

			}
			else if (LevelNumberSnow==7)
			{
				RateUsHandler.Instance.ShowRateMePopup(2);

			}
			else
			{
				SetToiTweenEffectForLevelComplete();
			}
		}

		Debug.Log("LevelNumberCity"+LevelNumberCity);
		// Removes the player 1.6 s after the panel appears; the method is found by its string
		// name.
		Invoke ("DestoyJet", 1.6f);
	}

	void DestoyJet()
	{
		Destroy (HealthBar.Instance.JetSkiPlayer.gameObject);
	}

	/// <summary>
	/// Each frame does three things in order: it sets the mission button's visibility, checks the
	/// level goal, and refreshes the texts and saved records.
	/// </summary>
	void Update()
	{
		if (isBtnShowMission && GameStates.currentState == GAME_STATE.INGAME) 
		{
			BTN_SHOW_MISSION.gameObject.SetActive (true);
		}
		else
		{
			BTN_SHOW_MISSION.gameObject.SetActive (false);
		}

		// The goal type comes from level % 5. A result of 1 needs meters, 2 coins, 3 jumps, 4
		// meters and coins, and 0 meters and jumps. The targets come from targetValDouble, column
		// (level-1)%5. For example, level 7 gives 7 % 5 = 2, which is a coin goal against [0,1].
		// An unsaved level reads as 0 from PlayerPrefs and lands on the meters-and-jumps goal.
		if (Application.loadedLevelName == "City") {
			// A goal is skipped when JetSkiHandler.Instance is null or destroyed, after a
			// completion has fired, or during LEVEL_FAIL. Only this meter goal completes in the
			// same frame; the other goals delay the panel.
			if (LevelNumberCity % 5 == 1 && JetSkiHandler.Instance && !onlyOnce && GameStates.currentState != GAME_STATE.LEVEL_FAIL && JetSkiHandler.Instance.meters >= DatabaseHandler.Instance.targetValDouble [0, 0]) {
				// Setting this before the delayed setToLevelComplete blocks repeats, because the
				// state stays INGAME until that call runs.
				onlyOnce = true;
				// The increment is saved at once, before the panel appears, so the next load of
				// this scene starts on the next level.
				GameManager.Instance.LevelNumberCity += 1;
				PlayerPrefs.SetInt ("LevelNumberCity", GameManager.Instance.LevelNumberCity);
				setToLevelComplete ();
				Debug.Log ("Level Complete");
				if (SoundManager.currentMusicClip != SOUND_CLIP.SD_WIN) {
					SoundHandler.Instance.RequesttoReplaceMusic (SOUND_CLIP.SD_WIN, 1f);
				}
				// Stops the acceleration sound on the jet ski's transform as the win music starts.
				SoundHandler.Instance.RequestToSoundStop (SOUND_CLIP.SD_ACCL, SoundHandler.Instance.JetSkiTransform);

			}
			if (LevelNumberCity % 5 == 2 && JetSkiHandler.Instance && !onlyOnce && GameStates.currentState != GAME_STATE.LEVEL_FAIL && JetSkiHandler.Instance.coinCount >= DatabaseHandler.Instance.targetValDouble [0, 1]) {
				onlyOnce = true;
				GameManager.Instance.LevelNumberCity += 1;
				PlayerPrefs.SetInt ("LevelNumberCity", GameManager.Instance.LevelNumberCity);
				Invoke ("setToLevelComplete", 1f);
				Debug.Log ("Level Complete");
				if (SoundManager.currentMusicClip != SOUND_CLIP.SD_WIN) {
					SoundHandler.Instance.RequesttoReplaceMusic (SOUND_CLIP.SD_WIN, 1f);
				}
				SoundHandler.Instance.RequestToSoundStop (SOUND_CLIP.SD_ACCL, SoundHandler.Instance.JetSkiTransform);
			}

			if (LevelNumberCity % 5 == 3 && JetSkiHandler.Instance && !onlyOnce && GameStates.currentState != GAME_STATE.LEVEL_FAIL && JetSkiHandler.Instance.jumpCount >= DatabaseHandler.Instance.targetValDouble [0, 2]) {
				onlyOnce = true;
				GameManager.Instance.LevelNumberCity += 1;
				PlayerPrefs.SetInt ("LevelNumberCity", GameManager.Instance.LevelNumberCity);
				// Jump goals wait 1.3 s before the panel instead of 1 s.
				Invoke ("setToLevelComplete", 1.3f);
				Debug.Log ("Level Complete");
				if (SoundManager.currentMusicClip != SOUND_CLIP.SD_WIN) {
					SoundHandler.Instance.RequesttoReplaceMusic (SOUND_CLIP.SD_WIN, 1f);
				}
				SoundHandler.Instance.RequestToSoundStop (SOUND_CLIP.SD_ACCL, SoundHandler.Instance.JetSkiTransform);
			}
			// Both targets must be met in the same frame, the meters against row 0 and the coins
			// against row 1 of column 3.
			if (LevelNumberCity % 5 == 4 && JetSkiHandler.Instance && !onlyOnce && GameStates.currentState != GAME_STATE.LEVEL_FAIL && JetSkiHandler.Instance.meters >= DatabaseHandler.Instance.targetValDouble [0, 3] && JetSkiHandler.Instance.coinCount >= DatabaseHandler.Instance.targetValDouble [1, 3]) {
				onlyOnce = true;
				GameManager.Instance.LevelNumberCity += 1;
				PlayerPrefs.SetInt ("LevelNumberCity", GameManager.Instance.LevelNumberCity);
				Invoke ("setToLevelComplete", 1f);
				Debug.Log ("Level Complete");
				if (SoundManager.currentMusicClip != SOUND_CLIP.SD_WIN) {
					SoundHandler.Instance.RequesttoReplaceMusic (SOUND_CLIP.SD_WIN, 1f);
				}
				SoundHandler.Instance.RequestToSoundStop (SOUND_CLIP.SD_ACCL, SoundHandler.Instance.JetSkiTransform);
			}
			if (LevelNumberCity % 5 == 0 && JetSkiHandler.Instance && !onlyOnce && GameStates.currentState != GAME_STATE.LEVEL_FAIL && JetSkiHandler.Instance.meters >= DatabaseHandler.Instance.targetValDouble [0, 4] && JetSkiHandler.Instance.jumpCount >= DatabaseHandler.Instance.targetValDouble [1, 4]) {
				onlyOnce = true;
				GameManager.Instance.LevelNumberCity += 1;
				PlayerPrefs.SetInt ("LevelNumberCity", GameManager.Instance.LevelNumberCity);
				Invoke ("setToLevelComplete", 1f);
				Debug.Log ("Level Complete");
				if (SoundManager.currentMusicClip != SOUND_CLIP.SD_WIN) {
					SoundHandler.Instance.RequesttoReplaceMusic (SOUND_CLIP.SD_WIN, 1f);
				}
				SoundHandler.Instance.RequestToSoundStop (SOUND_CLIP.SD_ACCL, SoundHandler.Instance.JetSkiTransform);
			}
		}

		// Uses the same five-goal table as City, driven by the Forest level number and saved under
		// "LevelNumberForest".
		if (Application.loadedLevelName == "Forest") {
			if (LevelNumberForest % 5 == 1 && JetSkiHandler.Instance && !onlyOnce && GameStates.currentState != GAME_STATE.LEVEL_FAIL && JetSkiHandler.Instance.meters >= DatabaseHandler.Instance.targetValDouble [0, 0]) {
				onlyOnce = true;
				GameManager.Instance.LevelNumberForest += 1;
				PlayerPrefs.SetInt ("LevelNumberForest", GameManager.Instance.LevelNumberForest);
				setToLevelComplete ();
				Debug.Log ("Level Complete");
				if (SoundManager.currentMusicClip != SOUND_CLIP.SD_WIN) {
					SoundHandler.Instance.RequesttoReplaceMusic (SOUND_CLIP.SD_WIN, 1f);
				}
				SoundHandler.Instance.RequestToSoundStop (SOUND_CLIP.SD_ACCL, SoundHandler.Instance.JetSkiTransform);

			}
			if (LevelNumberForest % 5 == 2 && JetSkiHandler.Instance && !onlyOnce && GameStates.currentState != GAME_STATE.LEVEL_FAIL && JetSkiHandler.Instance.coinCount >= DatabaseHandler.Instance.targetValDouble [0, 1]) {
				onlyOnce = true;
				GameManager.Instance.LevelNumberForest += 1;
				PlayerPrefs.SetInt ("LevelNumberForest", GameManager.Instance.LevelNumberForest);
				Invoke ("setToLevelComplete", 1f);
				Debug.Log ("Level Complete");
				if (SoundManager.currentMusicClip != SOUND_CLIP.SD_WIN) {
					SoundHandler.Instance.RequesttoReplaceMusic (SOUND_CLIP.SD_WIN, 1f);
				}
				SoundHandler.Instance.RequestToSoundStop (SOUND_CLIP.SD_ACCL, SoundHandler.Instance.JetSkiTransform);
			}

			if (LevelNumberForest % 5 == 3 && JetSkiHandler.Instance && !onlyOnce && GameStates.currentState != GAME_STATE.LEVEL_FAIL && JetSkiHandler.Instance.jumpCount >= DatabaseHandler.Instance.targetValDouble [0, 2]) {
				onlyOnce = true;
				GameManager.Instance.LevelNumberForest += 1;
				PlayerPrefs.SetInt ("LevelNumberForest", GameManager.Instance.LevelNumberForest);
				Invoke ("setToLevelComplete", 1.3f);
				Debug.Log ("Level Complete");
				if (SoundManager.currentMusicClip != SOUND_CLIP.SD_WIN) {
					SoundHandler.Instance.RequesttoReplaceMusic (SOUND_CLIP.SD_WIN, 1f);
				}
				SoundHandler.Instance.RequestToSoundStop (SOUND_CLIP.SD_ACCL, SoundHandler.Instance.JetSkiTransform);
			}
			if (LevelNumberForest % 5 == 4 && JetSkiHandler.Instance && !onlyOnce && GameStates.currentState != GAME_STATE.LEVEL_FAIL && JetSkiHandler.Instance.meters >= DatabaseHandler.Instance.targetValDouble [0, 3] && JetSkiHandler.Instance.coinCount >= DatabaseHandler.Instance.targetValDouble [1, 3]) {
				onlyOnce = true;
				GameManager.Instance.LevelNumberForest += 1;
				PlayerPrefs.SetInt ("LevelNumberForest", GameManager.Instance.LevelNumberForest);
				Invoke ("setToLevelComplete", 1f);
				Debug.Log ("Level Complete");
				if (SoundManager.currentMusicClip != SOUND_CLIP.SD_WIN) {
					SoundHandler.Instance.RequesttoReplaceMusic (SOUND_CLIP.SD_WIN, 1f);
				}
				SoundHandler.Instance.RequestToSoundStop (SOUND_CLIP.SD_ACCL, SoundHandler.Instance.JetSkiTransform);
			}
			if (LevelNumberForest % 5 == 0 && JetSkiHandler.Instance && !onlyOnce && GameStates.currentState != GAME_STATE.LEVEL_FAIL && JetSkiHandler.Instance.meters >= DatabaseHandler.Instance.targetValDouble [0, 4] && JetSkiHandler.Instance.jumpCount >= DatabaseHandler.Instance.targetValDouble [1, 4]) {
				onlyOnce = true;
				GameManager.Instance.LevelNumberForest += 1;
				PlayerPrefs.SetInt ("LevelNumberForest", GameManager.Instance.LevelNumberForest);
				Invoke ("setToLevelComplete", 1f);
				Debug.Log ("Level Complete");
				if (SoundManager.currentMusicClip != SOUND_CLIP.SD_WIN) {
					SoundHandler.Instance.RequesttoReplaceMusic (SOUND_CLIP.SD_WIN, 1f);
				}
				SoundHandler.Instance.RequestToSoundStop (SOUND_CLIP.SD_ACCL, SoundHandler.Instance.JetSkiTransform);
			}
		}
		// Uses the same five-goal table again for Snow, saved under "LevelNumberSnow".
		if (Application.loadedLevelName == "Snow") {
			if (LevelNumberSnow % 5 == 1 && JetSkiHandler.Instance && !onlyOnce && GameStates.currentState != GAME_STATE.LEVEL_FAIL && JetSkiHandler.Instance.meters >= DatabaseHandler.Instance.targetValDouble [0, 0]) {
				onlyOnce = true;
				GameManager.Instance.LevelNumberSnow += 1;
				PlayerPrefs.SetInt ("LevelNumberSnow", GameManager.Instance.LevelNumberSnow);
				setToLevelComplete ();
				Debug.Log ("Level Complete");
				if (SoundManager.currentMusicClip != SOUND_CLIP.SD_WIN) {
					SoundHandler.Instance.RequesttoReplaceMusic (SOUND_CLIP.SD_WIN, 1f);
				}
				SoundHandler.Instance.RequestToSoundStop (SOUND_CLIP.SD_ACCL, SoundHandler.Instance.JetSkiTransform);

			}
			if (LevelNumberSnow % 5 == 2 && JetSkiHandler.Instance && !onlyOnce && GameStates.currentState != GAME_STATE.LEVEL_FAIL && JetSkiHandler.Instance.coinCount >= DatabaseHandler.Instance.targetValDouble [0, 1]) {
				onlyOnce = true;
				GameManager.Instance.LevelNumberSnow += 1;
				PlayerPrefs.SetInt ("LevelNumberSnow", GameManager.Instance.LevelNumberSnow);
				Invoke ("setToLevelComplete", 1f);
				Debug.Log ("Level Complete");
				if (SoundManager.currentMusicClip != SOUND_CLIP.SD_WIN) {
					SoundHandler.Instance.RequesttoReplaceMusic (SOUND_CLIP.SD_WIN, 1f);
				}
				SoundHandler.Instance.RequestToSoundStop (SOUND_CLIP.SD_ACCL, SoundHandler.Instance.JetSkiTransform);
			}

			if (LevelNumberSnow % 5 == 3 && JetSkiHandler.Instance && !onlyOnce && GameStates.currentState != GAME_STATE.LEVEL_FAIL && JetSkiHandler.Instance.jumpCount >= DatabaseHandler.Instance.targetValDouble [0, 2]) {
				onlyOnce = true;
				GameManager.Instance.LevelNumberSnow += 1;
				PlayerPrefs.SetInt ("LevelNumberSnow", GameManager.Instance.LevelNumberSnow);
				Invoke ("setToLevelComplete", 1.3f);
				Debug.Log ("Level Complete");
				if (SoundManager.currentMusicClip != SOUND_CLIP.SD_WIN) {
					SoundHandler.Instance.RequesttoReplaceMusic (SOUND_CLIP.SD_WIN, 1f);
				}
				SoundHandler.Instance.RequestToSoundStop (SOUND_CLIP.SD_ACCL, SoundHandler.Instance.JetSkiTransform);
			}
			if (LevelNumberSnow % 5 == 4 && JetSkiHandler.Instance && !onlyOnce && GameStates.currentState != GAME_STATE.LEVEL_FAIL && JetSkiHandler.Instance.meters >= DatabaseHandler.Instance.targetValDouble [0, 3] && JetSkiHandler.Instance.coinCount >= DatabaseHandler.Instance.targetValDouble [1, 3]) {
				onlyOnce = true;
				GameManager.Instance.LevelNumberSnow += 1;
				PlayerPrefs.SetInt ("LevelNumberSnow", GameManager.Instance.LevelNumberSnow);
				Invoke ("setToLevelComplete", 1f);
				Debug.Log ("Level Complete");
				if (SoundManager.currentMusicClip != SOUND_CLIP.SD_WIN) {
					SoundHandler.Instance.RequesttoReplaceMusic (SOUND_CLIP.SD_WIN, 1f);
				}
				SoundHandler.Instance.RequestToSoundStop (SOUND_CLIP.SD_ACCL, SoundHandler.Instance.JetSkiTransform);
			}
			if (LevelNumberSnow % 5 == 0 && JetSkiHandler.Instance && !onlyOnce && GameStates.currentState != GAME_STATE.LEVEL_FAIL && JetSkiHandler.Instance.meters >= DatabaseHandler.Instance.targetValDouble [0, 4] && JetSkiHandler.Instance.jumpCount >= DatabaseHandler.Instance.targetValDouble [1, 4]) {
				onlyOnce = true;
				GameManager.Instance.LevelNumberSnow += 1;
				PlayerPrefs.SetInt ("LevelNumberSnow", GameManager.Instance.LevelNumberSnow);
				Invoke ("setToLevelComplete", 1f);
				Debug.Log ("Level Complete");
				if (SoundManager.currentMusicClip != SOUND_CLIP.SD_WIN) {
					SoundHandler.Instance.RequesttoReplaceMusic (SOUND_CLIP.SD_WIN, 1f);
				}
				SoundHandler.Instance.RequestToSoundStop (SOUND_CLIP.SD_ACCL, SoundHandler.Instance.JetSkiTransform);
			}
		}

		// The texts update only while the jet ski handler exists. After DestoyJet runs, the labels
		// may stop changing, depending on how JetSkiHandler.Instance resolves.
		if (JetSkiHandler.Instance) 
		{
			TEXT_COINS.gameObject.GetComponent<Text>().text = "" + JetSkiHandler.Instance.coinCount;
			TEXT_METERS.gameObject.GetComponent<Text>().text = "" + JetSkiHandler.Instance.meters;

			TEXT_COLLECTED_COINS.gameObject.GetComponent<Text>().text = "" + JetSkiHandler.Instance.coinCount;
			TEXT_COLLECTED_COINS_COMPLETE.gameObject.GetComponent<Text>().text = "" + JetSkiHandler.Instance.coinCount;

			TEXT_DISTANCE.gameObject.GetComponent<Text>().text = "" + JetSkiHandler.Instance.meters + " m";
			TEXT_DISTANCE_COMPLETE.gameObject.GetComponent<Text>().text = "" + JetSkiHandler.Instance.meters + " m";

			// The best-distance labels are picked by GameManager.GoToScene, not by the loaded
			// scene name used for the goals.
			if (GameManager.Instance.GoToScene =="City") {
				TEXT_BEST_DISTANCE.gameObject.GetComponent<Text> ().text = "" + GameManager.Instance.BestDistance1 + " m";
				TEXT_BEST_DISTANCE_COMPLETE.gameObject.GetComponent<Text> ().text = "" + GameManager.Instance.BestDistance1 + " m";
			}
			if (GameManager.Instance.GoToScene =="Forest") {
				TEXT_BEST_DISTANCE.gameObject.GetComponent<Text> ().text = "" + GameManager.Instance.BestDistance2 + " m";
				TEXT_BEST_DISTANCE_COMPLETE.gameObject.GetComponent<Text> ().text = "" + GameManager.Instance.BestDistance2 + " m";
			}
			if (GameManager.Instance.GoToScene =="Snow") {
				TEXT_BEST_DISTANCE.gameObject.GetComponent<Text> ().text = "" + GameManager.Instance.BestDistance3 + " m";
				TEXT_BEST_DISTANCE_COMPLETE.gameObject.GetComponent<Text> ().text = "" + GameManager.Instance.BestDistance3 + " m";
			}
		}
		// Because the test is >=, the record is rewritten and saved on every frame that matches or
		// beats it. For example, with a best of 120 and a run at 121 meters, both the field and
		// "BestDistance1" become 121.
		if (GameManager.Instance.GoToScene =="City" && JetSkiHandler.Instance &&JetSkiHandler.Instance.meters >= GameManager.Instance.BestDistance1) 
		{
			GameManager.Instance.BestDistance1 = JetSkiHandler.Instance.meters;
			PlayerPrefs.SetInt ("BestDistance1", GameManager.Instance.BestDistance1);
		}
		if (GameManager.Instance.GoToScene =="Forest" && JetSkiHandler.Instance &&JetSkiHandler.Instance.meters >= GameManager.Instance.BestDistance2) 
		{
			GameManager.Instance.BestDistance2 = JetSkiHandler.Instance.meters;
			PlayerPrefs.SetInt ("BestDistance2", GameManager.Instance.BestDistance2);
		}
		if (GameManager.Instance.GoToScene =="Snow" && JetSkiHandler.Instance &&JetSkiHandler.Instance.meters >= GameManager.Instance.BestDistance3) 
		{
			GameManager.Instance.BestDistance3 = JetSkiHandler.Instance.meters;
			PlayerPrefs.SetInt ("BestDistance3", GameManager.Instance.BestDistance3);
		}

		// Writes the coin total every frame, including while paused, since Update still runs when
		// Time.timeScale is 0.
		PlayerPrefs.SetInt("TotalCoins",GameManager.Instance.TotalCoins);
	}

	public void SetToiTweenEffectForGameover()
	{
		
	}

	/// <summary>
	/// Public entry point for UI buttons, keyed by a string. The handling runs 0.35 s later through
	/// a coroutine.
	/// </summary>
	public void OnClick(string _click)
	{
		StartCoroutine (ieOnClick (_click));
	}

	IEnumerator ieOnClick(string _click)
	{
		// WaitForSeconds uses scaled time, so while Time.timeScale is 0 the click is handled only
		// after the scale is raised again.
		yield return new WaitForSeconds (0.35F);
		OnClickComplete (_click);
	}

	/// <summary>
	/// The click sound plays for every key, including keys that match no case and do nothing else.
	/// </summary>
	void OnClickComplete(string _click)
	{
		SoundHandler.Instance.playSound(4f);

		switch (_click) {
		case "BTN_PAUSE":
			// A click waits 0.35 s, so the race may have ended by now; it is not paused then.
			if (GameStates.currentState != GAME_STATE.INGAME) {
				break;
			}
			Debug.Log("BTN_PAUSE");
			// Also hides the mission popup if it is open while pausing.
			Mission.gameObject.SetActive (false);
			GameStates.SetCurrentStateTO(GAME_STATE.PAUSE_PAGE);
			_UIPanel[0].gameObject.SetActive(false);
			_UIPanel[1].gameObject.SetActive(false);
			_UIPanel[2].gameObject.SetActive(true);
			_UIPanel[3].gameObject.SetActive(false);
			// Freezes scaled time, which stalls Invoke timers and the click delay, until something
			// raises the scale again.
			Time.timeScale=0;

			break;
		case "BTN_SHARE":
			Debug.Log("BTN_SHARE");

			break;

		// Does nothing while the popup is already visible, so hide timers never stack.
		case "BTN_SHOW_MISSION":
			if (!isMissionShow) 
			{
				Debug.Log ("BTN_SHOW_MISSION");
				ShowMissionPopUp ();
			}
			break;

		case "BTN_FACEBOOK_SHARE":
			Debug.Log("BTN_FACEBOOK_SHARE");

			break;
		// Reloads through the Loading scene, with "themeselected" 1, 2 or 3 mapping to City,
		// Forest or Snow. Any other value loads nothing and only logs.
		case "BTN_RETRY":
			GameManager.Instance.isLevelFailRetry = true;
			int check = PlayerPrefs.GetInt ("themeselected");
			if (check==1) 
			{
				PlayerPrefs.SetInt ("themeselected", 1);
				Loading.LevelName="City";
				SceneManager.LoadScene ("Loading");
			}
			if (check==2) 
			{

				PlayerPrefs.SetInt ("themeselected", 2);
				Loading.LevelName="Forest";
				SceneManager.LoadScene ("Loading");
			}
			if (check==3) 
			{
				PlayerPrefs.SetInt ("themeselected", 3);
				Loading.LevelName="Snow";
				SceneManager.LoadScene ("Loading");
			}
			Debug.Log("BTN_RESTART");

			break;
		// Reloads the GoToScene level directly, skipping the Loading scene that BTN_RETRY uses.
		case "BTN_RETRY_COMPLETE":
			Application.LoadLevel(""+GameManager.Instance.GoToScene);
			Debug.Log("BTN_RESTART");

			break;
		case "BTN_HOME_SYMBOL":
			Application.LoadLevel("Menu");
			break;	
		// Both "More" keys make the same call.
		case "More":
			GameConfigs.mee.ShowMoreGames();
			Debug.Log("More....");
			break;	
		case "More_complete":
			GameConfigs.mee.ShowMoreGames();
			Debug.Log("More....");
			break;	
		}
	}
}
