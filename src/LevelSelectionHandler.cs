/*
 * Animates the level selection items' x and y scale to 1 with iTween's elastic ease.
 */
using UnityEngine;

public class LevelSelectionHandler : MonoBehaviour {

	public GameObject[] _items;

	private static LevelSelectionHandler _instance = null;
	public static LevelSelectionHandler Instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType (typeof(LevelSelectionHandler)) as LevelSelectionHandler;
			}
			return _instance;
		}
		set { _instance = value; }
	}

	// The items come in one after another, as the menu's do.
	public void SetToiTweenEffect () {
		for (int i = 0; i < _items.Length; i++) {
			// Item i waits 0.2·i s and then takes 0.2 s, so three items start at 0, 0.2 and 0.4 s;
			// z scale is left as it is.
			iTween.ScaleTo (_items [i], iTween.Hash ("x", 1f, "y", 1f, "time", 0.2,
				"delay", 0.2f * i, "easetype", iTween.EaseType.easeOutElastic));
		}
	}
}
