// The start: plays the engine's part. It holds the scenes (Scenes.cs), runs the frames on game time,
// and passes on the commands typed on its input, one a line:
//   click NAME                  a tap on the 3D object NAME (OnMouseDown)
//   press NAME METHOD [ARG]     a UI button's OnClick entry: METHOD on the scripts of object NAME
//   hit NAME                    the jet ski's trigger meets the object NAME (Coin, Ramp, Obstacle)
//   wait SECONDS                the game runs that long
//   screen                      the active objects, with position, scale, alpha and text
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
	public static void Main ()
	{
		Start ();
		string line;
		while ((line = Console.ReadLine ()) != null) {
			Command (line);
		}
	}

	// Loads the first scene and runs the first second, by which the menu is up.
	public static void Start ()
	{
		Engine.Reset ();
		Engine.BuildScene = Scenes.Build;
		SceneManager.LoadScene ("First");
		Engine.Run (1f);
	}

	public static void Command (string line)
	{
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		GameObject target = words.Length > 1 ? GameObject.Find (words [1]) : null;
		GameObject jetSki = GameObject.Find ("JetSki");
		float seconds;
		if (words.Length == 0) {
			return;
		}
		if (words [0] == "wait" && words.Length == 2 && float.TryParse (words [1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds) && seconds >= 0) {
			Engine.Run (seconds);
		} else if (words [0] == "screen" && words.Length == 1) {
			Screen ();
		} else if (words [0] == "click" && words.Length == 2 && target) {
			Engine.Send (target, "OnMouseDown");
			Engine.Frame ();
		} else if (words [0] == "press" && (words.Length == 3 || words.Length == 4) && target) {
			if (!Engine.Send (target, words [2], words.Length == 4 ? new object[] { words [3] } : new object[0])) {
				Console.WriteLine ("No method " + words [2] + " on " + words [1]);
			}
			Engine.Frame ();
		} else if (words [0] == "hit" && words.Length == 2 && target && target.GetComponent<Collider> () && jetSki) {
			Engine.Send (jetSki, "OnTriggerEnter", target.GetComponent<Collider> ());
			Engine.Frame ();
		} else {
			Console.WriteLine ("Not understood, or no such active object: " + line);
		}
	}

	static void Screen ()
	{
		foreach (GameObject go in Engine.Objects) {
			if (go.activeInHierarchy) {
				string path = go.name;
				for (Transform t = go.transform.parent; t != null; t = t.parent) {
					path = t.gameObject.name + "/" + path;
				}
				Graphic graphic = go.GetComponent<Graphic> ();
				Text text = go.GetComponent<Text> ();
				Console.WriteLine (path + " at " + go.transform.position + " scale " + go.transform.localScale
					+ (graphic ? " alpha " + graphic.alpha.ToString ("0.##", CultureInfo.InvariantCulture) : "")
					+ (text ? " text \"" + text.text + "\"" : ""));
			}
		}
	}
}
