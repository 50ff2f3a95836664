/*
 * Handles clicks on named menu objects in Unity. One script is attached to many buttons, and
 * OnMouseDown branches on the clicked GameObject's name. Navigation buttons either load a scene
 * directly or first put a target scene name in Loading's static LevelName and then load the
 * "Loading" scene. The arrow buttons slide a "JetSkies" object along x in steps of 20 with iTween.
 * The jet ski buttons check the unlocked count in PlayerPrefs before storing the chosen index, and
 * the theme buttons store a number under "themeselected" and pick a level scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class OnBtnClick : MonoBehaviour {

	void Start () {
		
	}

	/// <summary>
	/// Unity calls this when the mouse is pressed over this object's collider, and only the
	/// branches whose name matches this object run.
	/// </summary>
	void OnMouseDown() 
	{
		
		if(gameObject.name == "Play")
		{
			  // The destination goes into Loading.LevelName before the scene switch, so "Loading"
			  // is opened with JetskiSelection as its stored target.
			  Loading.LevelName = "JetskiSelection";
            	SceneManager.LoadScene("Loading");
		}
		if(gameObject.name == "Store")
		{
			           SceneManager.LoadScene("Store");
		}
		if(gameObject.name == "Home")
		{
			           SceneManager.LoadScene("Menu");
		}
		if(gameObject.name == "More")
		{
			GameConfigs.mee.ShowMoreGames();
			          Debug.Log("more");
		}
		
		if(gameObject.name == "RArrow")
		{
			var GO = GameObject.Find("JetSkies");
			// Positions are matched by exact float equality against stops from 0 down to -160, and
			// each match starts a move one stop further left, to -180 at most. If a click comes
			// while x sits between stops, for example during a running tween, it matches no branch
			// and does nothing. Example: at x = -40 a click tweens to -60 over 0.71 seconds.
			if (GO.transform.position.x == 0){
			iTween.MoveTo(GO, iTween.Hash("x", -20, "time", 0.71, "easetype", iTween.EaseType.linear));
			}
			if (GO.transform.position.x == -20){
			iTween.MoveTo(GO, iTween.Hash("x", -40, "time", 0.71, "easetype", iTween.EaseType.linear));
			}
			if (GO.transform.position.x == -40){
			iTween.MoveTo(GO, iTween.Hash("x", -60, "time", 0.71, "easetype", iTween.EaseType.linear));
			}
			if (GO.transform.position.x == -60){
			iTween.MoveTo(GO, iTween.Hash("x", -80, "time", 0.71, "easetype", iTween.EaseType.linear));
			}
			if (GO.transform.position.x == -80){
			iTween.MoveTo(GO, iTween.Hash("x", -100, "time", 0.71, "easetype", iTween.EaseType.linear));
			}
			if (GO.transform.position.x == -100){
			iTween.MoveTo(GO, iTween.Hash("x", -120, "time", 0.71, "easetype", iTween.EaseType.linear));
			}
			
			if (GO.transform.position.x == -120){
			iTween.MoveTo(GO, iTween.Hash("x", -140, "time", 0.71, "easetype", iTween.EaseType.linear));
			}
			if (GO.transform.position.x == -140){
			iTween.MoveTo(GO, iTween.Hash("x", -160, "time", 0.71, "easetype", iTween.EaseType.linear));
			}
			if (GO.transform.position.x == -160){
			iTween.MoveTo(GO, iTween.Hash("x", -180, "time", 0.71, "easetype", iTween.EaseType.linear));
			}


		}
		if(gameObject.name == "LArrow")
		{
			var GO = GameObject.Find("JetSkies");
			
			// This mirrors the right arrow: each stop from -20 through -180 tweens 20 units back
			// toward 0, and at x = 0 nothing moves.
			if (GO.transform.position.x == -20){
			iTween.MoveTo(GO, iTween.Hash("x", 0, "time", 0.71, "easetype", iTween.EaseType.linear));
			}
			if (GO.transform.position.x == -40){
			iTween.MoveTo(GO, iTween.Hash("x", -20, "time", 0.71, "easetype", iTween.EaseType.linear));
			}
			if (GO.transform.position.x == -60){
			iTween.MoveTo(GO, iTween.Hash("x", -40, "time", 0.71, "easetype", iTween.EaseType.linear));
			}
			if (GO.transform.position.x == -80){
			iTween.MoveTo(GO, iTween.Hash("x", -60, "time", 0.71, "easetype", iTween.EaseType.linear));
			}
			if (GO.transform.position.x == -100){
			iTween.MoveTo(GO, iTween.Hash("x", -80, "time", 0.71, "easetype", iTween.EaseType.linear));
			}
			if (GO.transform.position.x == -120){
			iTween.MoveTo(GO, iTween.Hash("x", -100, "time", 0.71, "easetype", iTween.EaseType.linear));
			}
			
			if (GO.transform.position.x == -140){
			iTween.MoveTo(GO, iTween.Hash("x", -120, "time", 0.71, "easetype", iTween.EaseType.linear));
			}
			if (GO.transform.position.x == -160){
			iTween.MoveTo(GO, iTween.Hash("x", -140, "time", 0.71, "easetype", iTween.EaseType.linear));
			}
			if (GO.transform.position.x == -180){
			iTween.MoveTo(GO, iTween.Hash("x", -160, "time", 0.71, "easetype", iTween.EaseType.linear));
			}


		}

		if(gameObject.name == "JetSki1")
		{
			     // JetSki1 has no unlock check and sets only GameManager, not the "JetSkyNumber"
			     // preference.
			     GameManager.Instance.JetSkyNumber = 0;

				Loading.LevelName = "LevelSelection";
            	SceneManager.LoadScene("Loading");
		}
		if(gameObject.name == "JetSki2"){
			// Button JetSkiN needs TotalJetsUnlocked >= N and selects index N-1.
			// PlayerPrefs.GetInt gives 0 for an unset key, so with nothing stored only JetSki1
			// responds. Example: TotalJetsUnlocked = 2 lets JetSki2 through with index 1, while
			// JetSki3 does nothing.
			if (PlayerPrefs.GetInt("TotalJetsUnlocked") >= 2){
			PlayerPrefs.SetInt("JetSkyNumber", 1);
			GameManager.Instance.JetSkyNumber =1;
			Loading.LevelName = "LevelSelection";
			SceneManager.LoadScene("Loading");
			}
		}

		if(gameObject.name == "JetSki3"){
			if (PlayerPrefs.GetInt("TotalJetsUnlocked") >= 3){
			PlayerPrefs.SetInt("JetSkyNumber", 2);
			GameManager.Instance.JetSkyNumber =2;
			Loading.LevelName = "LevelSelection";
			SceneManager.LoadScene("Loading");
			}
		}

		if(gameObject.name == "JetSki4"){
			if (PlayerPrefs.GetInt("TotalJetsUnlocked") >= 4){
			PlayerPrefs.SetInt("JetSkyNumber", 3);
			GameManager.Instance.JetSkyNumber =3;
			Loading.LevelName = "LevelSelection";
			SceneManager.LoadScene("Loading");
			}
		}

		if(gameObject.name == "JetSki5"){
			if (PlayerPrefs.GetInt("TotalJetsUnlocked") >= 5){
			PlayerPrefs.SetInt("JetSkyNumber", 4);
			GameManager.Instance.JetSkyNumber =4;
			Loading.LevelName = "LevelSelection";
			SceneManager.LoadScene("Loading");
			}
		}

		if(gameObject.name == "JetSki6"){
			if (PlayerPrefs.GetInt("TotalJetsUnlocked") >= 6){
			PlayerPrefs.SetInt("JetSkyNumber", 5);
			GameManager.Instance.JetSkyNumber =5;
			Loading.LevelName = "LevelSelection";
			SceneManager.LoadScene("Loading");
			}
		}

		if(gameObject.name == "JetSki7"){
			if (PlayerPrefs.GetInt("TotalJetsUnlocked") >= 7){
			PlayerPrefs.SetInt("JetSkyNumber", 6);
			GameManager.Instance.JetSkyNumber =6;
			Loading.LevelName = "LevelSelection";
			SceneManager.LoadScene("Loading");
			}
		}

		if(gameObject.name == "JetSki8"){
			if (PlayerPrefs.GetInt("TotalJetsUnlocked") >= 8){
			PlayerPrefs.SetInt("JetSkyNumber", 7);
			GameManager.Instance.JetSkyNumber =7;
			Loading.LevelName = "LevelSelection";
			SceneManager.LoadScene("Loading");
			}
		}

		if(gameObject.name == "JetSki9"){
			if (PlayerPrefs.GetInt("TotalJetsUnlocked") >= 9){
			PlayerPrefs.SetInt("JetSkyNumber", 8);
			GameManager.Instance.JetSkyNumber =8;
			Loading.LevelName = "LevelSelection";
			SceneManager.LoadScene("Loading");
			}
		}

		if(gameObject.name == "JetSki10"){
			if (PlayerPrefs.GetInt("TotalJetsUnlocked") >= 10){
			PlayerPrefs.SetInt("JetSkyNumber", 9);
			GameManager.Instance.JetSkyNumber =9;
			Loading.LevelName = "LevelSelection";
			SceneManager.LoadScene("Loading");
			}
		}
		
		
		if(gameObject.name == "China")
		{
			  // Theme numbers and scene names are paired as written: China stores 1 and loads
			  // City, Forest stores 2 and loads Forest, City stores 3 and loads Snow.
			  PlayerPrefs.SetInt("themeselected", 1);
			             Loading.LevelName = "City";
            	SceneManager.LoadScene("Loading");
		}
		if(gameObject.name == "Forest")
		{
			  PlayerPrefs.SetInt("themeselected", 2);
			             Loading.LevelName = "Forest";
            	SceneManager.LoadScene("Loading");
		}
		if(gameObject.name == "City")
		{
			  PlayerPrefs.SetInt("themeselected", 3);
			             Loading.LevelName = "Snow";
            	SceneManager.LoadScene("Loading");
		}

		// The NoAds, Restore and UnlockAllJets buttons only log their own name.
		if(gameObject.name == "NoAds")
		{
			               Debug.Log("NoAds");

		}
		if(gameObject.name == "Restore")
		{
			               Debug.Log("Restore");
		}
		if(gameObject.name == "UnlockAllJets")
		{
			               Debug.Log("UnlockAllJets");
		}

		
		
		
	}
}
