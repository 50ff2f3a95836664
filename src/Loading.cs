using UnityEngine;
using UnityEngine.SceneManagement;

public class Loading : MonoBehaviour {
	public static string LevelName;
	
	// Use this for initialization
	void Start () {
		// LevelName must be set before this scene loads, because it names the scene to open.
		SceneManager.LoadScene(LevelName);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
