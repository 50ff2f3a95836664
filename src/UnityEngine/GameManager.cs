/*
 * Declares page state and sound clip enums, a water quality enum, and the GameManager component
 * that holds progress values across scene loads; Instance creates it on first use if no scene
 * object has one, and Awake loads its values from PlayerPrefs.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;
using UnityEngine.UI;
using Prime31;
using UnityStandardAssets.Water;

namespace UnityEngine
{
public delegate void CurrentState ();
public enum GAME_STATE
{
    TITLE_PAGE,
    LOADING_PAGE,
    MAIN_MENU,
    STORE_PAGE,   
    SETTINGS_PAGE,
    UPGRADE_PAGE,
    LEVEL_SELECTION_PAGE,
    INGAME,
    PAUSE_PAGE,
    LEVEL_FAIL,
    LEVEL_COMPLETE,
}

public enum SOUND_CLIP
{
    SD_MENU_BG,
    SD_PLAY_BG,
    SD_BUTTON,
    SD_WATER_MENU,
    SD_COIN,
    SD_BTN_CLICK,
    SD_OBSTACLE,
    SD_BUY,
    SD_BRAKE,
    SD_FAIL,
    SD_PAGE_SWIPE,
    SD_ENGINE,
    SD_WATER_IMPACT,
    SD_WIN,
    SD_LEVEL_FAIL,
    SD_LOADING_PAGE,
    SD_DEACCL,
    SD_ACCL
}

/// <summary>
/// One for the whole run. The saved values start from PlayerPrefs under the keys the scripts save
/// them with.
/// </summary>
public class GameManager : MonoBehaviour
{
	public int JetSkyNumber;
	public int CountForOffers;
	public bool isLevelFailRetry;
	public int TotalCoins;
	public int LevelNumberCity;
	public int LevelNumberForest;
	public int LevelNumberSnow;
	public int BestDistance1;
	public int BestDistance2;
	public int BestDistance3;

	// The scripts set Loading.LevelName to the level scene they load.
	public string GoToScene { get { return Loading.LevelName; } }

	private static GameManager _instance = null;
	/// <summary>
	/// Looks up an existing GameManager first and builds a new GameObject only when none is found;
	/// the setter overwrites the cached reference directly.
	/// </summary>
	public static GameManager Instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType (typeof(GameManager)) as GameManager;
			}
			if (_instance == null) {
				// AddComponent runs Awake at once, so a freshly made manager has its saved values
				// loaded before it is returned.
				_instance = new GameObject ("GameManager").AddComponent<GameManager> ();
			}
			return _instance;
		}
		set { _instance = value; }
	}

	void Awake () {
		// Keeps this object and its values alive when later scenes load.
		DontDestroyOnLoad (gameObject);
		// GetInt gives 0 for a key never saved, so on a first run every value starts at zero.
		JetSkyNumber = PlayerPrefs.GetInt ("JetSkyNumber");
		TotalCoins = PlayerPrefs.GetInt ("TotalCoins");
		LevelNumberCity = PlayerPrefs.GetInt ("LevelNumberCity");
		LevelNumberForest = PlayerPrefs.GetInt ("LevelNumberForest");
		LevelNumberSnow = PlayerPrefs.GetInt ("LevelNumberSnow");
		BestDistance1 = PlayerPrefs.GetInt ("BestDistance1");
		BestDistance2 = PlayerPrefs.GetInt ("BestDistance2");
		BestDistance3 = PlayerPrefs.GetInt ("BestDistance3");
	}
}
}

namespace UnityStandardAssets.Water
{
    public enum WaterQuality
    {
        High = 2,
        Medium = 1,
        Low = 0
    }
}
