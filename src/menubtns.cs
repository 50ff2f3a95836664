using UnityEngine;
using UnityEngine.SceneManagement;

public class menubtns : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void Play()
    {
        // Must be set before the Loading scene opens, because that scene reads it.
        Loading.LevelName = "JetskiSelection";
        SceneManager.LoadScene("Loading");
    }
	public void Store()
	{
		// Goes straight to the scene with no Loading screen.
		SceneManager.LoadScene ("Store");
	}

    public void Settings()
    {
        Application.LoadLevel("Settings");
    }
}
