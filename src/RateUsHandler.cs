/*
 * Shows the rate-us popup and logs the index it gets; the index picks nothing else.
 */
using UnityEngine;

public class RateUsHandler : MonoBehaviour {

	public GameObject _popup;

	private static RateUsHandler _instance = null;
	public static RateUsHandler Instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType (typeof(RateUsHandler)) as RateUsHandler;
			}
			return _instance;
		}
		set { _instance = value; }
	}

	public void ShowRateMePopup (int index) {
		_popup.SetActive (true);
		Debug.Log ("ShowRateMePopup " + index);
	}
}
