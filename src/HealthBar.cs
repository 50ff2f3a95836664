/*
 * Holds the jet ski and its wake objects, reached through a static Instance cached after the first
 * search.
 */
using UnityEngine;

public class HealthBar : MonoBehaviour {

	public GameObject BoatWakeEffect;
	// The jet ski's object.
	public GameObject JetSkiPlayer;

	private static HealthBar _instance = null;
	public static HealthBar Instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType (typeof(HealthBar)) as HealthBar;
			}
			return _instance;
		}
		set { _instance = value; }
	}
}
