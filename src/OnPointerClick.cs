using UnityEngine;

public class OnPointerClick : MonoBehaviour {

	// The throttle of the race screen, from 0 to 1.
	public float Speed;

	private static OnPointerClick _instance = null;
	public static OnPointerClick Instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType (typeof(OnPointerClick)) as OnPointerClick;
			}
			return _instance;
		}
		set { _instance = value; }
	}

	// The touch area calls these.
	public void OnPointerDown () {
		Speed = 1f;
	}

	public void OnPointerUp () {
		Speed = 0f;
	}
}
