using UnityEngine;
using UnityEngine.SceneManagement;

public class settingsbtns : MonoBehaviour {

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void Home()
	{
		Application.LoadLevel("Menu");
	}
	public void More()
	{
        // Goes through the shared GameConfigs.mee instance.
        GameConfigs.mee.ShowMoreGames();
        Debug.Log ("more...");
	}
}
