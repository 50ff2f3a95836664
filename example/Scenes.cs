// What the scene files would hold: for each scene the game loads, its objects, the scripts on them
// and their inspector fields. Art is a blank placeholder object.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Engine calls Build while its loading flag is set, so no Awake runs until the whole scene is
/// built, and fields set after AddComponent or by Fill are in place first.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Objects of the scene now being built, in the order made; Named searches only these, so
	/// objects kept from an earlier scene are never matched.
	/// </summary>
	static readonly List<GameObject> made = new List<GameObject> ();

	public static void Build (string scene)
	{
		made.Clear ();
		switch (scene) {
		case "First":
			First ();
			break;
		case "Menu":
			Menu ();
			break;
		case "Loading":
			Make ("Loading").AddComponent<Loading> ();
			break;
		case "JetskiSelection":
			JetskiSelection ();
			break;
		case "LevelSelection":
			Buttons ("China", "Forest", "City", "Home", "More");
			GameObject theme = Make ("themebtns");
			theme.AddComponent<themebtns> ();
			Fill (theme.AddComponent<LvlSelAnims> ());
			break;
		case "Store":
			Buttons ("NoAds", "Restore", "UnlockAllJets", "Home");
			GameObject store = Make ("storebtns");
			store.AddComponent<storebtns> ();
			StorePageAnims storeAnims = store.AddComponent<StorePageAnims> ();
			// Set before Fill because the field name differs from the object's; Fill leaves alone
			// any field that already holds an object.
			storeAnims.UnlockAll = Named ("UnlockAllJets");
			Fill (storeAnims);
			break;
		case "Settings":
			GameObject settings = Make ("settingsbtns");
			settings.AddComponent<settingsbtns> ();
			Fill (settings.AddComponent<settnigsanim> ());
			soundon_off sound = Make ("soundon_off").AddComponent<soundon_off> ();
			Fill (sound);
			// Turned off only after Fill, which found or made sound_off, so the field already
			// refers to it.
			sound.sound_off.SetActive (false);
			break;
		case "City":
		case "Forest":
		case "Snow":
			Race ();
			break;
		default:
			// The old scene is already destroyed by then, so only kept objects remain.
			Console.WriteLine ("No scene named " + scene);
			break;
		}
	}

	static GameObject Make (string name, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject (name);
		if (parent != null) {
			go.transform.parent = parent.transform;
		}
		go.SetActive (active);
		made.Add (go);
		return go;
	}

	static GameObject Named (string name)
	{
		// Case is ignored and the first one made wins, so in a race Named("Target") would give the
		// Target under Canvas, not the one under Mission.
		return made.FirstOrDefault (go => string.Equals (go.name, name, StringComparison.OrdinalIgnoreCase));
	}

	// 3D buttons: taps reach OnBtnClick.
	static void Buttons (params string[] names)
	{
		foreach (string name in names) {
			Make (name).AddComponent<OnBtnClick> ();
		}
	}

	// The inspector: each empty object field gets the scene's object of that name, else a new one
	// under the parent that parentOf gives, with the component the field wants.
	static void Fill (Component script, Func<string, GameObject> parentOf = null)
	{
		foreach (FieldInfo field in script.GetType ().GetFields ()) {
			// Fields whose type is not a UnityEngine Object, such as numbers, strings or
			// GameObject arrays, are skipped, and so is any field already set; GetFields lists
			// public fields only, static ones included.
			if (!typeof (Object).IsAssignableFrom (field.FieldType) || (Object)field.GetValue (script) != null) {
				continue;
			}
			GameObject go = Named (field.Name) ?? Make (field.Name, parentOf == null ? null : parentOf (field.Name));
			// A GameObject field gets the object itself; a component field gets that object's
			// component of the field's type, added when missing. Example: a Text field TEXT_COINS
			// gets a new object TEXT_COINS holding a Text.
			field.SetValue (script, field.FieldType == typeof (GameObject) ? go : go.GetComponent (field.FieldType) ?? go.AddComponent (field.FieldType));
		}
	}

	// GameConfigs keeps this object for the whole run.
	static void First ()
	{
		GameObject go = Make ("GameConfigs");
		go.AddComponent<GameConfigs> ();
		go.AddComponent<AndroidInApps> ();
		go.AddComponent<UnityAdsExample> ();
		go.AddComponent<AudioSource> ();
		// One clip per SOUND_CLIP name in the enum's order, so _clips[(int)clip] is the clip named
		// after that value.
		go.AddComponent<SoundHandler> ()._clips = Enum.GetNames (typeof (SOUND_CLIP)).Select (n => new AudioClip { name = n }).ToArray ();
	}

	static void Menu ()
	{
		GameObject buttons = Make ("menubtns");
		buttons.AddComponent<menubtns> ();
		Fill (buttons.AddComponent<MenuAnims> ());
		Fill (Make ("MenuPageHandler").AddComponent<MenuPageHandler> ());
		GameObject ui = Make ("UIHandler");
		GameObject levels = Make ("LevelSelectionPanel", ui, false);
		LevelSelectionHandler levelSelection = levels.AddComponent<LevelSelectionHandler> ();
		// Scale 0 in x and y, so LevelSelectionHandler's tween grows them from nothing.
		levelSelection._items = new[] { "CityItem", "ForestItem", "SnowItem" }.Select (n => Make (n, levels)).ToArray ();
		foreach (GameObject item in levelSelection._items) {
			item.transform.localScale = new Vector3 (0f, 0f, 1f);
		}
		// The panel order must stay store, level selection, settings to match the indexes
		// UIHandler is given.
		ui.AddComponent<UIHandler> ()._UISubObject = new[] { Make ("StorePanel", ui, false), levels, Make ("SettingsPanel", ui, false) }
			.Select (panel => new UISubObject { _object = panel }).ToArray ();
		Make ("Boat").AddComponent<BRotater> ();
	}

	static void JetskiSelection ()
	{
		Buttons ("RArrow", "LArrow", "Home", "More");
		GameObject jets = Make ("JetSkies");
		for (int i = 1; i <= 10; i++) {
			GameObject jet = Make ("JetSki" + i, jets);
			jet.AddComponent<OnBtnClick> ();
			if (i > 1) {
				Make ("Lock" + i, jet);
			}
		}
		GameObject holder = Make ("jetselanim");
		jetselanim anims = holder.AddComponent<jetselanim> ();
		anims.left = Named ("LArrow");
		anims.right = Named ("RArrow");
		Fill (anims);
		holder.AddComponent<CheckJetLocks> ();
	}

	// City, Forest and Snow: the race.
	static void Race ()
	{
		GameObject canvas = Make ("Canvas");
		// Only RacePanel starts active; the order 0 race, 1 fail, 2 pause, 3 complete is what
		// JetSkiHandler and pausebtns index.
		GameObject[] panels = new[] { "RacePanel", "FailPanel", "PausePanel", "CompletePanel" }.Select (n => Make (n, canvas, n == "RacePanel")).ToArray ();
		InGameHandler game = Make ("InGameHandler").AddComponent<InGameHandler> ();
		game._UIPanel = panels;
		// Two objects are named Target: this one under Canvas holds the button, and the next one,
		// under Mission, holds the Text.
		game.BTN_SHOW_MISSION = Make ("BTN_SHOW_MISSION", Make ("Target", canvas)).AddComponent<Button> ();
		game.Mission = Make ("Mission", canvas);
		game.Target = Make ("Target", game.Mission).AddComponent<Text> ();
		Make ("BTN_PAUSE", panels [0]).AddComponent<Button> ();
		// The two counters go under RacePanel, names ending _COMPLETE and the share button under
		// CompletePanel, and all else under FailPanel; e.g. BTN_RETRY lands on the fail panel and
		// BTN_RETRY_COMPLETE on the complete panel.
		Fill (game, name => name == "TEXT_COINS" || name == "TEXT_METERS" ? panels [0]
			: name.EndsWith ("_COMPLETE") || name == "BTN_FACEBOOK_SHARE" ? panels [3] : panels [1]);
		failanim fail = panels [1].AddComponent<failanim> ();
		// Reads fields that Fill set just above, so this must come after it.
		fail.retry = game.BTN_RETRY.gameObject;
		fail.home = game.BTN_HOME_SYMBOL.gameObject;
		fail.more = game.More.gameObject;
		fail.tittle = Make ("FailTitle", panels [1]);
		completanim complete = panels [3].AddComponent<completanim> ();
		complete.next = game.BTN_RETRY_COMPLETE.gameObject;
		complete.home = game.BTN_HOME_SYMBOL_COMPLETE.gameObject;
		complete.more = Make ("More_complete", panels [3]);
		complete.tittle = Make ("CompleteTitle", panels [3]);
		panels [2].AddComponent<pausebtns> ();
		Make ("BTN_RESUME", panels [2]).AddComponent<Button> ();
		Make ("TouchArea", canvas).AddComponent<OnPointerClick> ();

		GameObject jetSki = Make ("JetSki");
		jetSki.AddComponent<JetSkiHandler> ();
		// SoundHandler.Instance must find the GameConfigs object made by First; without it this
		// line throws.
		jetSki.AddComponent<AudioSource> ().clip = SoundHandler.Instance._clips [(int)SOUND_CLIP.SD_ACCL];
		HealthBar bar = jetSki.AddComponent<HealthBar> ();
		bar.JetSkiPlayer = jetSki;
		bar.BoatWakeEffect = Make ("BoatWakeEffect", jetSki);
		foreach (string name in new[] { "Coin", "Ramp", "Obstacle" }) {
			// Root objects that JetSkiHandler.OnTriggerEnter matches by exact name.
			Make (name).AddComponent<Collider> ();
		}
		Make ("DatabaseHandler").AddComponent<DatabaseHandler> ();
		Make ("RateUsHandler").AddComponent<RateUsHandler> ()._popup = Make ("RatePopup", canvas, false);
	}
}
