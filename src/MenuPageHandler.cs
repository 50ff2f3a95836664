/*
 * Runs the main menu screen. On start it counts a visit, then either goes straight to the upgrade
 * page after a level-fail retry or shows the main menu with its buttons tweened into place. Clicks
 * go through OnClick, which waits 0.35 s, plays a sound and opens a sub-panel held by UIHandler.
 * ResetToiTweenEffect snaps the elements away and, through the title tween's oncomplete callback,
 * calls SetUIObjectOff to enable UIHandler object 1.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
public class MenuPageHandler : MonoBehaviour 
{
	public Button BTN_SIGN_IN;
	public Button BTN_RATEUS;
	public Button BTN_ACHIEVEMENT;
	public Button BTN_LEADERBOARD;
	public Button BTN_STORE;
	public Button BTN_MORE_GAMES;
	public Button BTN_SETTING;
	public Button BTN_START;
	public Button BTN_FREE_COINS;
	public Button BTN_OFFERS;

	public Image TEX_COUNT;
	public Image TEX_LOWER_STRIP;
	public Image TEX_UPPER_STRIP;
	public Image TEX_TITLE;

	public Text TEXT_COINS;

	public Camera mainCamera;

	[SerializeField]
	private Sprite[] GOOGLE;

	/// <summary>
	/// Cached singleton reference. While it is null, each read of Instance searches the scene
	/// again, and the getter returns null if no MenuPageHandler exists.
	/// </summary>
	private static MenuPageHandler _instance = null;
	public static MenuPageHandler Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(MenuPageHandler)) 
					as MenuPageHandler;
			}
			return _instance;
		}
		set{
			_instance = value;
		}
	}

	/// <summary>
	/// Waits lTime seconds, then loads the scene named "InGame" by name, so that scene must be in
	/// the build settings.
	/// </summary>
	IEnumerator RequestToLoadNextScene(float lTime)
	{
		yield return new WaitForSeconds(lTime);	
		Application.LoadLevel ("InGame");
	}
	void Start()
	{
		scaleIn ();
		GameManager.Instance.CountForOffers++;
		Debug.Log (GameManager.Instance.CountForOffers + "CountForOffers");
		// The retry flag is cleared before the upgrade page opens, so a single failure leads to
		// that page only once. Otherwise the main menu camera pose and entrance tweens are used.
		if (GameManager.Instance.isLevelFailRetry) {
			GameManager.Instance.isLevelFailRetry = false;
			GameStates.SetCurrentStateTO (GAME_STATE.UPGRADE_PAGE);
			mainCamera.gameObject.transform.position = new Vector3 (-1001.5f, -7.2f, -5.5f);
			mainCamera.gameObject.transform.eulerAngles = new Vector3 (5f, 0f, 0f);
			UIHandler.Instance.RequestToEnableObject (1);
		} else {
			GameStates.SetCurrentStateTO (GAME_STATE.MAIN_MENU);
			mainCamera.gameObject.transform.position = new Vector3 (-231f, -5f, 26f);
			mainCamera.gameObject.transform.eulerAngles = new Vector3 (0f, 130f, 0f);
			SetToiTweenEffect ();
		}
	}
	void Update()
	{
		// The coin label is rebuilt from TotalCoins every frame, so changes made elsewhere show up
		// without any notification.
		TEXT_COINS.gameObject.GetComponent<Text> ().text = string.Empty + GameManager.Instance.TotalCoins;
	}
	/// <summary>
	/// scaleIn and scaleOut schedule each other every 0.4 s, so BTN_OFFERS keeps pulsing between
	/// 0.8 and 1 scale. Nothing in this class stops the loop. Each ScaleTo begins 1.5 s after it is
	/// issued and runs for 0.8 s.
	/// </summary>
	void scaleIn(){
		Invoke ("scaleOut", 0.4f);
		iTween.ScaleTo (BTN_OFFERS.gameObject, iTween.Hash ("x", 0.8f, "y", 0.8f,
			"time", 0.8f, "delay", 1.5f));
	}
	void scaleOut(){
		Invoke ("scaleIn", 0.4f);
		iTween.ScaleTo (BTN_OFFERS.gameObject, iTween.Hash ("x", 1f, "y", 1f,
			"time", 0.8f, "delay", 1.5f));
	}
	/*
	Button onClick handler
	*/
	public void OnClick(string _click)
	{
		StartCoroutine (ieOnClick (_click));
	}

	/// <summary>
	/// The 0.35 s wait applies to every button before its action runs.
	/// </summary>
	IEnumerator ieOnClick(string _click)
	{
		yield return new WaitForSeconds(0.35f);	

		OnClickComplete(_click);
	}
	int offerNo = 0;
	/// <summary>
	/// Sound 4 plays for every click, even when the string matches no case. Strings must match the
	/// labels exactly. The store opens _UISubObject[0], start opens [1] and settings opens [2].
	/// </summary>
	void OnClickComplete(string _click)
	{
		SoundHandler.Instance.playSound (4);
		switch(_click)
		{
		case ("BTN_FREE_COINS"):
			Debug.Log ("BTN_FREE_COINS");
			break;
		case ("BTN_OFFERS"):
			break;
		case ("BTN_MORE_GAMES"):
			Debug.Log ("BTN_MORE_GAMES");
			break;
		case("BTN_SETTING"):
			UIHandler.Instance._UISubObject[2]._object.SetActive(true);
			Debug.Log ("BTN_SETTING");
			break;
		case("BTN_ACHIEVEMENT"):
			Debug.Log ("BTN_ACHIEVEMENT");
			break;
		case("BTN_LEADERBOARD"):
			Debug.Log ("BTN_LEADERBOARD");
			break;
		case("BTN_RATEUS"):
			Debug.Log ("BTN_RATEUS");
			break;
		case("BTN_SIGN_IN"):
			Debug.Log ("BTN_SIGN_IN");
			break;
		case("BTN_START"):
			UIHandler.Instance._UISubObject[1]._object.SetActive(true);
			// The level-selection entrance tween runs only if a LevelSelectionHandler instance
			// exists.
			if (LevelSelectionHandler.Instance) {
				LevelSelectionHandler.Instance.SetToiTweenEffect ();	
			}
			Debug.Log ("Upgrade");
			break;
		case("BTN_STORE"):
			UIHandler.Instance._UISubObject[0]._object.SetActive(true);
			break;
		}
	}

	/// <summary>
	/// showIndex 0 fades in and shrinks to zero, and 1 pops to full size with an elastic ease. 2
	/// fades in quickly, then pops in. 3 fades in, then bounces down to zero. Any other index does
	/// nothing. fDelay times the fade and sDeleay times the scale.
	/// </summary>
	void SetToiTweenEffect(GameObject gObject,float fDelay,float sDeleay,int showIndex){
		switch(showIndex){
		case(0):
			iTween.FadeTo (gObject, iTween.Hash ("alpha", 1, "time", 0.5,
				"delay", fDelay));
			iTween.ScaleTo (gObject, iTween.Hash ("x", 0, "y", 0,"time", 0.2,
				"delay", sDeleay, "volume", 2));
			break;
		case(1):
			iTween.ScaleTo (gObject, iTween.Hash ("x", 1, "y", 1, "time", 0.2,
				"delay", sDeleay, "volume", 1, "easetype", iTween.EaseType.easeOutElastic));
			break;
		case(2):
			iTween.FadeTo (gObject, iTween.Hash ("alpha", 1, "time", 0.1,
				"delay", fDelay, "easetype", iTween.EaseType.linear));
			iTween.ScaleTo (gObject, iTween.Hash ("x", 1, "y", 1, "time", 0.2,
				"delay", sDeleay, "volume", 1, "easetype", iTween.EaseType.easeOutElastic));
			break;
		case(3):
			iTween.FadeTo (gObject, iTween.Hash ("alpha", 1, "time", 0.1,
				"delay", fDelay, "easetype", iTween.EaseType.easeInQuad));
			iTween.ScaleTo (gObject, iTween.Hash ("x", 0, "y", 0, "time", 0.15,
				"delay", sDeleay, "volume", 2, "easetype", iTween.EaseType.easeOutBounce));
			break;
		}
	}
	/// <summary>
	/// Only showIndex 0 moves the object to (x, y), over 0.5 s.
	/// </summary>
	void SetToiTweenEffect(GameObject gObject,float x,float y,float delay,
		int showIndex){
		switch(showIndex){
		case(0):
			iTween.MoveTo (gObject.gameObject, iTween.Hash ("x", x, "y",y,"time", 0.5,
				"delay", delay, "volume", 2, "easetype", iTween.EaseType.easeOutQuart));
			break;
		}
	}
	/// <summary>
	/// Staggered entrance: the count image moves at 0.9 s, the coins text and store at 1 s, and
	/// more games at 1.2 s. The start button fades and scales in at 1.5 s, then sends
	/// iTweenOnComplete to this GameObject. Free coins, offers and the title slide in last, at 1.7
	/// s.
	/// </summary>
	public void SetToiTweenEffect()
	{
		iTween.MoveTo (BTN_STORE.gameObject, iTween.Hash ("y", -870, "time", 0.5,
			"delay", 1, "volume", 1));
		iTween.MoveTo (BTN_MORE_GAMES.gameObject, iTween.Hash ("y", 90, "time", 0.5,
			"delay", 1.2, "volume", 1));
		iTween.MoveTo (TEX_COUNT.gameObject, iTween.Hash ("y", -37, "time", 0.5,
			"delay", 0.9, "volume", 1));



		iTween.FadeTo (BTN_START.gameObject, iTween.Hash ("alpha", 1, "time", 0.1,
			"delay", 1.5, "easetype", iTween.EaseType.linear));
		iTween.ScaleTo (BTN_START.gameObject, iTween.Hash ("x", 1f, "y", 1f, "time", 0.2,
			"delay", 1.5, "volume", 1, "easetype", iTween.EaseType.easeOutElastic,"oncomplete", "iTweenOnComplete",
			"oncompletetarget", this.gameObject));



		iTween.MoveTo (BTN_FREE_COINS.gameObject, iTween.Hash ("x", -540, "time", 0.5,
			"delay", 1.7, "volume", 1));
		iTween.MoveTo (BTN_OFFERS.gameObject, iTween.Hash ("x", -540, "time", 0.5,
			"delay", 1.7, "volume", 1));
		iTween.MoveTo (TEX_TITLE.gameObject, iTween.Hash ("x", 685, "time", 0.5,
			"delay", 1.7, "volume", 1));
		iTween.MoveTo (TEXT_COINS.gameObject, iTween.Hash ("y", -48, "time", 0.5,
			"delay", 1, "volume", 1));
	}
	public void SetUIObjectOff()
	{
		UIHandler.Instance.RequestToEnableObject (1);
	}
	/// <summary>
	/// Tweens with time 0 and delay 0 snap at once. Free coins and offers instead slide out over
	/// 0.5 s after 0.7 s. The start button is set to alpha 0 and scale 100, so the later ScaleTo
	/// back to 1 shrinks it into view.
	/// </summary>
	public void ResetToiTweenEffect()
	{
		Debug.Log ("InReset");
		iTween.MoveTo (BTN_STORE.gameObject, iTween.Hash ("y", 500, "time", 0, "delay", 0, 
			"volume", 1));
		iTween.MoveTo (BTN_MORE_GAMES.gameObject, iTween.Hash ("y", -200, "time", 0,
			"delay", 0, "volume", 1));
		iTween.MoveTo (TEX_COUNT.gameObject, iTween.Hash ("y", 500, "time", 0,
			"delay", 0, "volume", 1));

		iTween.FadeTo (BTN_START.gameObject, iTween.Hash ("alpha", 0, "time", 0,"delay",
			0, "easetype", iTween.EaseType.linear));
		iTween.ScaleTo (BTN_START.gameObject, iTween.Hash ("x", 100f, "y", 100f, "time", 0,
			"delay", 0, "volume", 1, "easetype", iTween.EaseType.easeOutElastic));

		iTween.MoveTo (BTN_FREE_COINS.gameObject, iTween.Hash ("x", -940, "time", 0.5,
			"delay", 0.7, "volume", 1));
		iTween.MoveTo (BTN_OFFERS.gameObject, iTween.Hash ("x", -940, "time", 0.5,
			"delay", 0.7, "volume", 1));
		// When this title tween completes it calls SetUIObjectOff, which enables UIHandler object
		// 1, the same object Start enables on a retry.
		iTween.MoveTo (TEX_TITLE.gameObject, iTween.Hash ("x", -930, "time", 0,"delay", 0,
			"volume", 1,
			"oncomplete", "SetUIObjectOff",
			"oncompletetarget", this.gameObject));

		iTween.MoveTo (TEXT_COINS.gameObject, iTween.Hash ("y", 100, "time", 0,
			"delay", 0, "volume", 1));
	}
}
