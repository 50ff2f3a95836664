/*
 * Turns on one UI panel, chosen by its index in _UISubObject, each entry wrapping one panel;
 * nothing here turns a panel off.
 */
using UnityEngine;

[System.Serializable]
public class UISubObject {
	public GameObject _object;
}

public class UIHandler : MonoBehaviour {

	// 0 store, 1 level selection, 2 settings.
	public UISubObject[] _UISubObject;

	private static UIHandler _instance = null;
	public static UIHandler Instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType (typeof(UIHandler)) as UIHandler;
			}
			return _instance;
		}
		set { _instance = value; }
	}

	public void RequestToEnableObject (int index) {
		_UISubObject [index]._object.SetActive (true);
	}
}
