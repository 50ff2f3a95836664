/*
 * Drives the game end to end through Program.Start and Program.Command, then checks what it
 * printed to the console, which objects GameObject.Find can reach and what PlayerPrefs hold. Start
 * resets prefs, the owned product list and the music clip before each boot. Said both reads and
 * empties the captured output, so a later assertion sees only what followed the last call. Race
 * chains the menu, jet and theme steps and lands the test inside a race. Several tests reboot
 * mid-test, either with Start or with a bare Program.Start that keeps prefs and products as they
 * are.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Prime31;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test starts the game as the start program does, and types its commands.
public class GameTests
{
	/// <summary>
	/// xUnit builds a new GameTests for each test, so each test gets its own writer, and everything
	/// the game prints lands here once Start points Console at it.
	/// </summary>
	readonly StringWriter output = new StringWriter ();

	/// <summary>
	/// Prefs are cleared before the given pairs are set, so a test sees only its own keys.
	/// ownedProducts and currentMusicClip are static and would otherwise carry over from an earlier
	/// test.
	/// </summary>
	void Start (params (string key, int value)[] prefs)
	{
		Console.SetOut (output);
		PlayerPrefs.DeleteAll ();
		foreach ((string key, int value) in prefs) {
			PlayerPrefs.SetInt (key, value);
		}
		GoogleIAB.ownedProducts.Clear ();
		SoundManager.currentMusicClip = SOUND_CLIP.SD_MENU_BG;
		Program.Start ();
	}

	void Do (params string[] commands)
	{
		foreach (string command in commands) {
			Program.Command (command);
		}
	}

	// What was printed since the last call.
	string Said ()
	{
		string said = output.ToString ();
		// Only the builder is emptied and the writer stays in place, so Console keeps writing to
		// it. A bare Said call therefore just discards earlier output, as the Store and retry
		// tests do.
		output.GetStringBuilder ().Clear ();
		return said;
	}

	static bool Shown (string path)
	{
		// Absence counts as hidden. TextOf and X below assume the object exists and throw on a
		// null result when it does not.
		return GameObject.Find (path) != null;
	}

	static string TextOf (string path)
	{
		return GameObject.Find (path).GetComponent<Text> ().text;
	}

	static float X (string path)
	{
		return GameObject.Find (path).transform.position.x;
	}

	void Race (string theme, params (string key, int value)[] prefs)
	{
		Start (prefs);
		// Each step is followed by a 0.2 wait. JetSki1 is the one jet unlocked on a fresh start,
		// so Race works without unlock prefs, and prefs passed in are set before the boot, so
		// level numbers or NoAdsBuy already apply.
		Do ("press menubtns Play", "wait 0.2", "click JetSki1", "wait 0.2", "click " + theme, "wait 0.2");
	}

	[Fact]
	public void Start_RequestsAdQueriesPurchasesAndLoadsMenu ()
	{
		Start ();
		string said = Said ();
		Assert.Contains ("Ad requested: AdMob interstitial", said);
		Assert.Contains ("total purchases: 0", said);
		Assert.Contains ("Unity Ads initialised", said);
		Assert.Contains ("Scene loaded: Menu", said);
		Assert.True (Shown ("menubtns"));
	}

	[Fact]
	public void MenuButtons_LeadOnWithIntroAndAd ()
	{
		Start ();
		Assert.Contains ("Ad shown: AdMob interstitial", Said ());
		Do ("wait 1.5");
		// After 1.5 s the intro tweens have finished: play's scale rests at 0.9 and the title at x
		// 0. The third argument compares to 3 decimal places.
		Assert.Equal (0.9f, GameObject.Find ("play").transform.localScale.x, 3);
		Assert.Equal (0f, X ("tittle"));
		Do ("press menubtns Play", "wait 0.1");
		// Joining with NewLine checks that Loading is printed directly before JetskiSelection, not
		// just that both appear.
		Assert.Contains ("Scene loaded: Loading" + Environment.NewLine + "Scene loaded: JetskiSelection", Said ());
		Do ("click Home", "wait 0.1");
		Assert.Contains ("Ad shown: Unity Ads", Said ());
		Do ("press menubtns Store");
		Assert.Contains ("Scene loaded: Store", Said ());
		Do ("click Home", "press menubtns Settings");
		Assert.Contains ("Scene loaded: Settings", Said ());
	}

	[Fact]
	public void NoAds_OnceBought_NoAdIsAskedOrShown ()
	{
		// LevelNumberCity 3 gives a jumps goal (3 % 5 = 3), so two ramps finish it. Said here also
		// holds the boot output, so NoAdsBuy must suppress the boot ad request too.
		Race ("China", ("NoAdsBuy", 1), ("LevelNumberCity", 3));
		Do ("hit Ramp", "hit Ramp", "wait 1.5");
		Assert.True (Shown ("Canvas/CompletePanel"));
		string said = Said ();
		Assert.DoesNotContain ("Ad requested", said);
		Assert.DoesNotContain ("Ad shown", said);
	}

	[Fact]
	public void MenuPage_OpensPanelsAfterTheClickSound ()
	{
		Start (("TotalCoins", 7));
		Assert.Equal ("7", TextOf ("TEXT_COINS"));
		Do ("press MenuPageHandler OnClick BTN_START");
		// The panel stays hidden until 0.4 s have passed, which leaves time for the click sound
		// first.
		Assert.False (Shown ("LevelSelectionPanel"));
		Do ("wait 0.4");
		Assert.True (Shown ("LevelSelectionPanel"));
		Assert.Contains ("Sound played: SD_COIN", Said ());
		Do ("wait 1");
		Assert.Equal (1f, GameObject.Find ("SnowItem").transform.localScale.x);
		Do ("press MenuPageHandler OnClick BTN_STORE", "press MenuPageHandler OnClick BTN_SETTING", "wait 0.4");
		Assert.True (Shown ("StorePanel") && Shown ("SettingsPanel"));
	}

	[Fact]
	public void MenuPage_RetryViewResetAndOffersPulse ()
	{
		Start ();
		List<float> offers = new List<float> ();
		for (int i = 0; i < 30; i++) {
			Do ("wait 0.1");
			offers.Add (GameObject.Find ("BTN_OFFERS").transform.localScale.x);
		}
		// The scale is sampled every 0.1 s for 3 s. It must both grow and shrink by more than
		// 0.005 between samples, which a single one-way tween would not do.
		Assert.True (Enumerable.Range (1, 29).Any (i => offers [i] > offers [i - 1] + 0.005f));
		Assert.True (Enumerable.Range (1, 29).Any (i => offers [i] < offers [i - 1] - 0.005f));
		Do ("press MenuPageHandler ResetToiTweenEffect");
		Assert.Equal (-930f, X ("TEX_TITLE"));
		Assert.True (Shown ("LevelSelectionPanel"));

		// With isLevelFailRetry set, going Home from Store moves the camera to x -1001.5 and opens
		// level selection. The flag is then cleared, so it acts only once.
		GameManager.Instance.isLevelFailRetry = true;
		Do ("press menubtns Store", "click Home", "wait 0.1");
		Assert.Equal (-1001.5f, X ("mainCamera"));
		Assert.True (Shown ("LevelSelectionPanel"));
		Assert.False (GameManager.Instance.isLevelFailRetry);
	}

	[Fact]
	public void JetSkiChoice_ArrowsStepAndFirstJetGoesOn ()
	{
		Start ();
		Do ("press menubtns Play", "wait 0.2");
		Assert.True (Shown ("Lock2"));
		Assert.Equal (1, PlayerPrefs.GetInt ("TotalJetsUnlocked"));
		Do ("click RArrow", "wait 1");
		// One right arrow moves the row by -20; one left arrow brings it back to 0.
		Assert.Equal (-20f, X ("JetSkies"));
		Do ("click LArrow", "wait 1");
		Assert.Equal (0f, X ("JetSkies"));
		Do ("click JetSki1", "wait 0.1");
		Assert.Contains ("Scene loaded: LevelSelection", Said ());
		Assert.Equal (0, GameManager.Instance.JetSkyNumber);
	}

	[Fact]
	public void JetSkiChoice_StopsAtEndsAndLockedJetsDoNothing ()
	{
		Start ();
		Do ("press menubtns Play", "wait 0.2", "click LArrow", "wait 1");
		Assert.Equal (0f, X ("JetSkies"));
		for (int i = 0; i < 10; i++) {
			Do ("click RArrow", "wait 1");
		}
		// Left at the first jet stays at 0. Ten right presses stop after nine steps, 9 * -20 =
		// -180, the last of ten jets.
		Assert.Equal (-180f, X ("JetSkies"));
		Do ("click JetSki2", "wait 0.1");
		// JetSki2 is still locked, so clicking it leaves the jet screen up.
		Assert.True (Shown ("JetSkies"));

		Start (("TotalJetsUnlocked", 10));
		Do ("press menubtns Play", "wait 0.2");
		Assert.False (Shown ("Lock10"));
		Do ("click JetSki10", "wait 0.1");
		// The saved number is zero-based, so JetSki10 stores 9.
		Assert.Equal (9, PlayerPrefs.GetInt ("JetSkyNumber"));
		Assert.True (Shown ("themebtns"));
	}

	[Fact]
	public void ThemeChoice_SavesThemeAndLoadsItsLevel ()
	{
		// Each row holds button name, themeselected value and scene: China gives 1 and City,
		// Forest gives 2 and Forest, City gives 3 and Snow.
		string[][] themes = { new[] { "China", "1", "City" }, new[] { "Forest", "2", "Forest" }, new[] { "City", "3", "Snow" } };
		foreach (string[] theme in themes) {
			Race (theme [0]);
			Assert.Contains ("Scene loaded: Loading" + Environment.NewLine + "Scene loaded: " + theme [2], Said ());
			Assert.Equal (int.Parse (theme [1]), PlayerPrefs.GetInt ("themeselected"));
		}
		Start ();
		Do ("press menubtns Play", "wait 0.2", "click JetSki1", "wait 0.2", "click More", "click Home");
		string said = Said ();
		Assert.Contains ("URL opened: ", said);
		Assert.Contains ("Scene loaded: Menu", said);
	}

	[Fact]
	public void Store_AsksAndIsRefused_NothingUnlocks ()
	{
		Start ();
		Do ("press menubtns Store", "wait 0.1");
		Said ();
		Do ("press storebtns Noads", "press storebtns unlockall");
		string said = Said ();
		// A refused purchase prints three adjacent lines: the ask, the failed answer, then an
		// inventory query. Neither pref changes.
		Assert.Contains ("Purchase asked: com.jetski.extreme.racing.noads" + Environment.NewLine + "Purchase answer: failed, not paid" + Environment.NewLine + "Inventory asked", said);
		Assert.Contains ("Purchase asked: com.jetski.extreme.racing.unlockjet", said);
		Assert.Equal (0, PlayerPrefs.GetInt ("NoAdsBuy"));
		Assert.Equal (0, PlayerPrefs.GetInt ("TotalJetsUnlocked"));
		Do ("click Restore", "press storebtns Restore", "click Home");
		said = Said ();
		Assert.Contains ("Restore" + Environment.NewLine + "Restore.....", said);
		Assert.Contains ("Scene loaded: Menu", said);
	}

	[Fact]
	public void Purchases_PaidAnswerUnlocks_InventoryRestores ()
	{
		Start ();
		// Owning a product makes its purchase answer paid. Here noads sets NoAdsBuy to 1, while
		// unlockjet is not owned yet, so jets stay at 0.
		GoogleIAB.ownedProducts.Add ("com.jetski.extreme.racing.noads");
		Do ("press menubtns Store", "wait 0.1", "press storebtns Noads", "press storebtns unlockall");
		Assert.Equal (1, PlayerPrefs.GetInt ("NoAdsBuy"));
		Assert.Equal (0, PlayerPrefs.GetInt ("TotalJetsUnlocked"));

		PlayerPrefs.DeleteAll ();
		GoogleIAB.ownedProducts.Add ("com.jetski.extreme.racing.unlockjet");
		// Program.Start is called instead of Start so the owned list survives. The boot inventory
		// query alone restores both products: NoAdsBuy becomes 1 and TotalJetsUnlocked becomes 10.
		Program.Start ();
		Assert.Equal (1, PlayerPrefs.GetInt ("NoAdsBuy"));
		Assert.Equal (10, PlayerPrefs.GetInt ("TotalJetsUnlocked"));
	}

	[Fact]
	public void Settings_MuteSwapsIconsAndLinksWork ()
	{
		Start ();
		// Pressing AudioUnMute here sets the volume to 0 and shows the off icon.
		Do ("press menubtns Settings", "wait 0.1", "press soundon_off AudioUnMute");
		Assert.Equal (0f, AudioListener.volume);
		Assert.True (Shown ("sound_off") && !Shown ("sound_on"));
		Do ("press settingsbtns Home", "press MenuPageHandler OnClick BTN_STORE", "wait 0.5", "press menubtns Settings", "wait 0.1");
		// The mute outlives leaving Settings: the next click sound is logged as muted, and the
		// icons are unchanged on return.
		Assert.Contains ("Sound played (muted): SD_COIN", Said ());
		Assert.True (Shown ("sound_off") && !Shown ("sound_on"));
		Do ("press soundon_off AudioMute");
		Assert.Equal (1f, AudioListener.volume);
		Assert.True (Shown ("sound_on") && !Shown ("sound_off"));
		Do ("press settingsbtns More", "press settingsbtns Home");
		string said = Said ();
		Assert.Contains ("URL opened: ", said);
		Assert.Contains ("Scene loaded: Menu", said);
	}

	[Fact]
	public void Race_ShowsGoalThenCountsAndSaves ()
	{
		Race ("China");
		// Level 0 gives 0 % 5 = 0, a distance-and-jumps goal of 100 m and 2 jumps.
		Assert.Equal ("Level 0 : Cover 100 m and do 2 jumps", TextOf ("Canvas/Mission/Target"));
		Assert.False (Shown ("Canvas/Target/BTN_SHOW_MISSION"));
		Assert.Contains ("Sound played: SD_PLAY_BG", Said ());
		Do ("press TouchArea OnPointerDown", "hit Coin", "wait 4");
		Assert.False (Shown ("Canvas/Mission"));
		Assert.True (Shown ("Canvas/Target/BTN_SHOW_MISSION"));
		Assert.Equal ("1", TextOf ("Canvas/RacePanel/TEXT_COINS"));
		int meters = int.Parse (TextOf ("Canvas/RacePanel/TEXT_METERS"));
		// Four seconds of throttle cover about 80 m; the 75 to 85 range absorbs frame timing. The
		// best distance is stored under the selected theme's number, 1 for China, and theme 2's
		// key stays 0.
		Assert.InRange (meters, 75, 85);
		Assert.Equal (meters, PlayerPrefs.GetInt ("BestDistance1"));
		Assert.Equal (0, PlayerPrefs.GetInt ("BestDistance2"));
		Assert.Equal (1, PlayerPrefs.GetInt ("TotalCoins"));
	}

	[Fact]
	public void LevelComplete_SavesLevelShowsPanelAndPlaysNext ()
	{
		Race ("China", ("LevelNumberCity", 3));
		Do ("hit Ramp", "hit Ramp");
		// The level number advances from 3 to 4 as soon as the second ramp is hit, before any
		// panel appears.
		Assert.Equal (4, PlayerPrefs.GetInt ("LevelNumberCity"));
		Assert.Contains ("Sound played: SD_WIN", Said ());
		Do ("wait 1.4");
		Assert.True (Shown ("Canvas/CompletePanel") && !Shown ("Canvas/RacePanel"));
		Assert.True (Shown ("Canvas/RatePopup"));
		Assert.Contains ("Ad shown", Said ());
		// The complete panel and ad come after 1.4 s; the jet is gone after a further 1.7 s.
		Do ("wait 1.7");
		Assert.False (Shown ("JetSki"));
		Do ("press InGameHandler OnClick More_complete", "press InGameHandler OnClick BTN_RETRY_COMPLETE", "wait 0.5");
		Assert.Contains ("URL opened: ", Said ());
		// Retry loads level 4, 4 % 5 = 4, a distance-and-coins goal of 300 m and 7 coins.
		Assert.Equal ("Level 4 : Cover 300 m and collect 7 coins", TextOf ("Canvas/Mission/Target"));
	}

	// Level % 5 picks the goal: 1 distance, 2 coins, 3 jumps, 4 distance and coins, 0 distance and
	// jumps; a two-part goal needs both parts.
	[Theory]
	[InlineData (1, "", "press TouchArea OnPointerDown;wait 8")]
	[InlineData (2, "", "hit Coin;hit Coin;hit Coin;hit Coin;hit Coin")]
	[InlineData (3, "", "hit Ramp;hit Ramp")]
	[InlineData (4, "press TouchArea OnPointerDown;wait 16", "hit Coin;hit Coin;hit Coin;hit Coin;hit Coin;hit Coin;hit Coin")]
	[InlineData (5, "hit Ramp;hit Ramp;hit Ramp", "press TouchArea OnPointerDown;wait 18")]
	public void Goals_EachKindCompletesOnlyWhenMet (int level, string firstPart, string rest)
	{
		Race ("China", ("LevelNumberCity", level));
		// firstPart meets only one half of a two-part goal. For levels 1 to 3 it is empty, and
		// Split yields one empty string that is still sent as a command.
		Do (firstPart.Split (';'));
		Assert.DoesNotContain ("Level Complete", Said ());
		Do (rest.Split (';'));
		Assert.Contains ("Level Complete", Said ());
		Assert.Equal (level + 1, PlayerPrefs.GetInt ("LevelNumberCity"));
	}

	[Fact]
	public void LevelFail_ObstacleShowsFailPanel_RetryAndHome ()
	{
		Race ("China");
		Do ("press TouchArea OnPointerDown", "wait 1", "hit Obstacle");
		// The distance is read right after the hit; the fail panel later shows the same value, so
		// it stops counting at the obstacle.
		int meters = JetSkiHandler.Instance.meters;
		Do ("wait 1");
		Assert.True (Shown ("Canvas/FailPanel") && !Shown ("Canvas/RacePanel"));
		Assert.Contains ("Sound played: SD_LEVEL_FAIL", Said ());
		Assert.Equal (meters + " m", TextOf ("Canvas/FailPanel/TEXT_DISTANCE"));
		Do ("press InGameHandler OnClick More", "press InGameHandler OnClick BTN_RETRY", "wait 0.5");
		string said = Said ();
		Assert.Contains ("URL opened: ", said);
		Assert.Contains ("Scene loaded: Loading" + Environment.NewLine + "Scene loaded: City", said);
		Assert.True (GameManager.Instance.isLevelFailRetry);
		Do ("hit Obstacle", "press InGameHandler OnClick BTN_HOME_SYMBOL", "wait 0.5");
		Assert.Contains ("Scene loaded: Menu", Said ());
	}

	// Retry replays the saved theme; any other value loads nothing.
	[Theory]
	[InlineData (2, "Scene loaded: Forest")]
	[InlineData (3, "Scene loaded: Snow")]
	[InlineData (0, null)]
	public void LevelFail_RetryFollowsSavedTheme (int theme, string loaded)
	{
		Race ("China");
		// Overwriting themeselected after the race starts decides where retry goes. Value 0
		// matches no theme, so nothing is loaded.
		PlayerPrefs.SetInt ("themeselected", theme);
		Said ();
		Do ("hit Obstacle", "press InGameHandler OnClick BTN_RETRY", "wait 0.5");
		string said = Said ();
		if (loaded == null) {
			Assert.DoesNotContain ("Scene loaded", said);
		} else {
			Assert.Contains (loaded, said);
		}
	}

	[Fact]
	public void Pause_StopsTheRace_ResumeGoesOn ()
	{
		Race ("China");
		Do ("press TouchArea OnPointerDown", "press InGameHandler OnClick BTN_PAUSE", "wait 0.4");
		Assert.True (Shown ("Canvas/PausePanel") && !Shown ("Canvas/RacePanel"));
		// While paused, the distance must stay the same over 2 s; after Resume it must grow and
		// the state must return to INGAME.
		int meters = JetSkiHandler.Instance.meters;
		Do ("wait 2");
		Assert.Equal (meters, JetSkiHandler.Instance.meters);
		Do ("press PausePanel Resume", "wait 1");
		Assert.True (Shown ("Canvas/RacePanel") && !Shown ("Canvas/PausePanel"));
		Assert.Equal (GAME_STATE.INGAME, GameStates.currentState);
		Assert.True (JetSkiHandler.Instance.meters > meters);
		// A pause that lands after the race has failed leaves it failed.
		Do ("press InGameHandler OnClick BTN_PAUSE", "hit Obstacle", "wait 0.4");
		Assert.True (Shown ("Canvas/FailPanel") && !Shown ("Canvas/PausePanel"));
	}

	[Fact]
	public void MissionButton_ReopensPopup_IgnoredWhileOpen ()
	{
		Race ("China");
		Do ("press InGameHandler OnClick BTN_SHOW_MISSION", "wait 0.5");
		// The first press comes while the mission popup is still open from the race start, so
		// nothing about the button is printed.
		Assert.DoesNotContain ("BTN_SHOW_MISSION", Said ());
		Do ("wait 4");
		Assert.False (Shown ("Canvas/Mission"));
		// Once the popup has closed after 4 s, the press is logged, the popup reopens, and the
		// button hides again.
		Do ("press InGameHandler OnClick BTN_SHOW_MISSION", "wait 0.5");
		Assert.Contains ("BTN_SHOW_MISSION", Said ());
		Assert.True (Shown ("Canvas/Mission") && !Shown ("Canvas/Target/BTN_SHOW_MISSION"));
	}
}
