/*
 * Theme buttons save a theme number in PlayerPrefs, 1 for City and 2 for Forest, set
 * Loading.LevelName to the matching scene, then load the Loading scene; Home goes back to Menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class themebtns : MonoBehaviour {

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    public void China()
    {
        PlayerPrefs.SetInt("themeselected", 1);
        Loading.LevelName = "City";
        SceneManager.LoadScene("Loading");
    }
    public void Forest()
    {
        PlayerPrefs.SetInt("themeselected", 2);
        Loading.LevelName = "Forest";

        SceneManager.LoadScene("Loading");
    }
    public void Home()
    {
        Application.LoadLevel("Menu");
    }
    public void More()
    {
        Debug.Log ("More.....");
    }
}
