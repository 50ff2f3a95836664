/*
 * Persists across scenes as the static mee, boots the app and shows interstitial ads. Start
 * requests an AdMob interstitial after 0.2 s and loads Menu after 0.5 s. ShowAd does nothing once
 * NoAdsBuy is 1.
 */
using UnityEngine;
using System;
using System.Xml;
using Prime31;
using UnityEngine.Advertisements;

public class GameConfigs : MonoBehaviour {
	public static GameConfigs mee;
	public static string menuAdClickLink=string.Empty;
	private string menuAdImgPath=string.Empty;
	public static bool LoadedNextScene;
	bool needMenuAd;
	string[] MenuAdValue;
	int ourad;

	public XmlDocument xmlDoc;

	void Awake()
	{
		UnityEngine.Object.DontDestroyOnLoad(gameObject);
		mee = this;
	}
	void Start () {
		Invoke ("RequestAdmob", 0.2f);
		Invoke("LoadMenu" , 0.5f);
	}

	void xmlparseNSetData(string wwwtext){
	}

	public void LogScreen(string screenName)
	{
	}


	public void showOurAd()
	{
	}

	public void ShowMoreGames()
	{
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Pelleno+Software+Solutions");
	}

	void LoadMenu()
	{
		Application.LoadLevel ("Menu");
	}

	void RequestAdmob(){
		if (PlayerPrefs.GetInt ("NoAdsBuy") != 1) {
			AdMobAndroid.requestInterstital("YOUR_ADMOB_INTERSTITIAL_UNIT_ID");
		}
	}

	public void ShowAd(){
		Debug.Log ("in  Show ad...");
		if (PlayerPrefs.GetInt ("NoAdsBuy") != 1) {
			if (AdMobAndroid.isInterstitalReady ()) {
				AdMobAndroid.displayInterstital ();

				// The next interstitial is requested 180 seconds later, so ads shown before then
				// fall back to Unity Ads.
				Invoke ("RequestAdmob", 180);
			} else {
				Advertisement.Show();
			}
		}
	}

}
