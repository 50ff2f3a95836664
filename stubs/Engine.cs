// Stand-in for the Unity engine: the members the game's scripts call, and a frame loop on game time.
// No rendering and no sound device: sounds, scene loads and opened addresses are printed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	// Runs the frames and the scene loads; the start program hands it the scenes.
	public static class Engine
	{
		public const float FrameTime = 1f / 30f;
		public static Action<string> BuildScene;
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static string pendingScene;
		internal static bool loading;
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo> ();

		public static IList<GameObject> Objects { get { return objects.AsReadOnly (); } }

		public static void Run (float seconds)
		{
			double frames = Math.Round (seconds / FrameTime);
			for (int i = 0; i < frames; i++) {
				Frame ();
			}
		}

		/// <summary>
		/// Only Start, Update, Invoke and coroutines run here; Unity's FixedUpdate, LateUpdate and
		/// OnGUI are never called.
		/// </summary>
		public static void Frame ()
		{
			foreach (MonoBehaviour b in Behaviours ()) {
				if (b && !b.started && b.gameObject.activeInHierarchy) {
					b.started = true;
					b.Call ("Start");
				}
			}
			foreach (MonoBehaviour b in Behaviours ()) {
				if (b && b.started && b.gameObject.activeInHierarchy) {
					b.Call ("Update");
				}
			}
			foreach (MonoBehaviour b in Behaviours ()) {
				if (b) {
					b.Tick (Time.deltaTime);
				}
			}
			if (pendingScene != null) {
				Load ();
			}
		}

		static List<MonoBehaviour> Behaviours ()
		{
			return objects.Where (go => go.activeInHierarchy).SelectMany (go => go.components.OfType<MonoBehaviour> ()).ToList ();
		}

		static void Load ()
		{
			string scene = pendingScene;
			pendingScene = null;
			foreach (GameObject go in objects.ToArray ()) {
				if (go.transform.parent == null && !go.keep) {
					Object.Destroy (go);
				}
			}
			Application.loadedLevelName = scene;
			Console.WriteLine ("Scene loaded: " + scene);
			loading = true;
			BuildScene (scene);
			loading = false;
			foreach (GameObject go in objects.ToArray ()) {
				go.AwakePending ();
			}
		}

		// Clears the run: every object, the pending load, the time scale, the volume, the ads and the store's listeners.
		public static void Reset ()
		{
			foreach (GameObject go in objects.ToArray ()) {
				Object.Destroy (go);
			}
			pendingScene = null;
			Time.timeScale = 1f;
			AudioListener.volume = 1f;
			Application.loadedLevelName = "";
			Advertisements.Advertisement.isInitialized = false;
			Prime31.AdMobAndroid.ready = false;
			Prime31.GoogleIABManager.Clear ();
		}

		// Calls the method on each script of the object, as SendMessage does; false when none has it.
		public static bool Send (GameObject target, string method, params object[] args)
		{
			bool received = false;
			foreach (MonoBehaviour b in target.components.OfType<MonoBehaviour> ().ToArray ()) {
				received |= b.Call (method, args);
			}
			return received;
		}

		internal static MethodInfo Method (Type type, string name, int count)
		{
			string key = type.FullName + "." + name + "/" + count;
			MethodInfo found;
			if (!methods.TryGetValue (key, out found)) {
				for (Type t = type; t != null && found == null; t = t.BaseType) {
					found = t.GetMethods (BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)
						.FirstOrDefault (m => m.Name == name && m.GetParameters ().Length == count);
				}
				methods [key] = found;
			}
			return found;
		}
	}

	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		public static implicit operator bool (Object o)
		{
			return !ReferenceEquals (o, null) && !o.destroyed;
		}

		// A destroyed object equals null, as in the engine.
		public static bool operator == (Object a, Object b)
		{
			bool x = a, y = b;
			return x && y ? ReferenceEquals (a, b) : x == y;
		}

		public static bool operator != (Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals (object other)
		{
			return ReferenceEquals (this, other);
		}

		public override int GetHashCode ()
		{
			return base.GetHashCode ();
		}

		/// <summary>
		/// Takes effect at once, where Unity destroys at the end of the current frame, so the
		/// object reads as null right after this call.
		/// </summary>
		public static void Destroy (Object obj)
		{
			if (!obj) {
				return;
			}
			GameObject go = obj as GameObject;
			if (go != null) {
				foreach (Transform child in go.transform.children.ToArray ()) {
					Destroy (child.gameObject);
				}
				Engine.objects.Remove (go);
				foreach (Component c in go.components) {
					c.destroyed = true;
				}
			} else if (obj is Component) {
				((Component)obj).gameObject.components.Remove ((Component)obj);
			}
			obj.destroyed = true;
		}

		public static void DontDestroyOnLoad (Object obj)
		{
			GameObject go = obj as GameObject;
			(go ?? ((Component)obj).gameObject).keep = true;
		}

		// Active objects only, as the engine does.
		public static Object FindObjectOfType (Type type)
		{
			return Engine.objects.Where (go => go.activeInHierarchy).SelectMany (go => go.components).FirstOrDefault (c => type.IsInstanceOfType (c));
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool keep;
		bool active = true;
		/// <summary>
		/// The transform is not in components, so GetComponent&lt;Transform&gt; and
		/// FindObjectOfType for Transform give null, unlike Unity, and Destroy never marks it
		/// destroyed.
		/// </summary>
		public readonly Transform transform;

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add (this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		/// <summary>
		/// No OnEnable or OnDisable is sent, unlike Unity; turning on only runs any Awake still
		/// owed.
		/// </summary>
		public void SetActive (bool value)
		{
			active = value;
			if (value && !Engine.loading) {
				AwakePending ();
			}
		}

		// Awake when added to an active object, or when it first becomes active.
		internal void AwakePending ()
		{
			if (!activeInHierarchy) {
				return;
			}
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour> ().Where (b => !b.awoken).ToArray ()) {
				b.awoken = true;
				b.Call ("Awake");
			}
			foreach (Transform child in transform.children.ToArray ()) {
				child.gameObject.AwakePending ();
			}
		}

		public T GetComponent<T> () where T : Component
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public Component GetComponent (Type type)
		{
			return components.FirstOrDefault (c => type.IsInstanceOfType (c));
		}

		public T AddComponent<T> () where T : Component
		{
			return (T)AddComponent (typeof (T));
		}

		public Component AddComponent (Type type)
		{
			Component c = (Component)Activator.CreateInstance (type);
			c.gameObject = this;
			components.Add (c);
			if (!Engine.loading) {
				AwakePending ();
			}
			return c;
		}

		// A name, or a path such as "Canvas/Mission/Target"; active objects only.
		public static GameObject Find (string path)
		{
			string[] parts = path.Split ('/');
			return Engine.objects.FirstOrDefault (go => go.activeInHierarchy && go.Matches (parts, parts.Length - 1));
		}

		bool Matches (string[] parts, int last)
		{
			if (name != parts [last]) {
				return false;
			}
			return last == 0 || (transform.parent != null && transform.parent.gameObject.Matches (parts, last - 1));
		}

		// No error when no script has the method.
		public void SendMessage (string method, object value = null)
		{
			Engine.Send (this, method, value == null ? new object[0] : new[] { value });
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;
		readonly List<Pending> pending = new List<Pending> ();

		// An Invoke names a method; a coroutine has its steps.
		class Pending
		{
			public string method;
			public IEnumerator steps;
			public float wait;
		}

		// Reaches private methods too, as the engine's messages do; an exception is printed, not thrown.
		internal bool Call (string method, params object[] args)
		{
			MethodInfo m = Engine.Method (GetType (), method, args.Length);
			if (m == null) {
				return false;
			}
			try {
				m.Invoke (this, args);
			} catch (TargetInvocationException e) {
				Console.WriteLine ("Exception in " + GetType ().Name + "." + method + ": " + e.InnerException);
			}
			return true;
		}

		// Invoke and WaitForSeconds run on scaled time.
		internal void Tick (float deltaTime)
		{
			foreach (Pending p in pending.ToArray ()) {
				p.wait -= deltaTime;
				if (p.wait > 0) {
					continue;
				}
				if (p.steps == null) {
					pending.Remove (p);
					Call (p.method);
				} else if (!Step (p)) {
					pending.Remove (p);
				}
			}
		}

		/// <summary>
		/// A missing method is skipped silently, where Unity logs an error.
		/// </summary>
		public void Invoke (string method, float seconds)
		{
			pending.Add (new Pending { method = method, wait = seconds });
		}

		/// <summary>
		/// Starts even on an inactive object, which Unity refuses with an error, and returns
		/// nothing to stop it by.
		/// </summary>
		public void StartCoroutine (IEnumerator steps)
		{
			Pending p = new Pending { steps = steps };
			if (Step (p)) {
				pending.Add (p);
			}
		}

		bool Step (Pending r)
		{
			try {
				if (!r.steps.MoveNext ()) {
					return false;
				}
			} catch (Exception e) {
				Console.WriteLine ("Exception in " + GetType ().Name + " coroutine: " + e);
				return false;
			}
			WaitForSeconds w = r.steps.Current as WaitForSeconds;
			r.wait = w != null ? w.seconds : 0f;
			return true;
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();
		/// <summary>
		/// Stored per object and not following the parent, unlike Unity's world position.
		/// </summary>
		public Vector3 position { get; set; }
		public Vector3 eulerAngles { get; set; }
		public Vector3 localScale { get; set; } = new Vector3 (1f, 1f, 1f);

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null) {
					parentTransform.children.Remove (this);
				}
				parentTransform = value;
				if (value != null) {
					value.children.Add (this);
				}
			}
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public override string ToString ()
		{
			return string.Format (CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
		}
	}

	public class Camera : Component { }
	public class Collider : Component { }
	public class Sprite : Object { }
	public class AudioClip : Object { }

	public class SerializeField : Attribute { }

	// GameManager.cs aliases it; nothing calls a member.
	public static class Random { }

	public static class Time
	{
		public static float timeScale = 1f;
		/// <summary>
		/// Always one 1/30 s frame times timeScale, where Unity measures the real frame time.
		/// </summary>
		public static float deltaTime { get { return Engine.FrameTime * timeScale; } }
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	public class AudioSource : Component
	{
		public AudioClip clip;

		public void Play ()
		{
			Played (clip);
		}

		public void PlayOneShot (AudioClip once)
		{
			Played (once);
		}

		// A source still plays at listener volume 0, it just can't be heard.
		static void Played (AudioClip played)
		{
			Console.WriteLine ((AudioListener.volume == 0f ? "Sound played (muted): " : "Sound played: ") + played.name);
		}

		/// <summary>
		/// Prints even when nothing plays and throws when clip is null, where Unity simply does
		/// nothing.
		/// </summary>
		public void Stop ()
		{
			Console.WriteLine ("Sound stopped: " + clip.name);
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	public static class Application
	{
		public static string loadedLevelName = "";

		// Takes effect at the end of the frame.
		public static void LoadLevel (string scene)
		{
			Engine.pendingScene = scene;
		}

		public static void OpenURL (string url)
		{
			Console.WriteLine ("URL opened: " + url);
		}
	}

	// Kept in a plain key=value file in the working folder, so progress stays from one start to the next.
	public static class PlayerPrefs
	{
		const string FileName = "PlayerPrefs.txt";
		static Dictionary<string, int> values;

		static Dictionary<string, int> Values {
			get {
				if (values == null) {
					values = File.Exists (FileName)
						? File.ReadAllLines (FileName).Select (l => l.Split ('=')).ToDictionary (p => p [0], p => int.Parse (p [1]))
						: new Dictionary<string, int> ();
				}
				return values;
			}
		}

		public static int GetInt (string key)
		{
			int value;
			return Values.TryGetValue (key, out value) ? value : 0;
		}

		/// <summary>
		/// Writes the file on every change; Unity keeps changes in memory until PlayerPrefs.Save or
		/// quit.
		/// </summary>
		public static void SetInt (string key, int value)
		{
			if (!HasKey (key) || GetInt (key) != value) {
				Values [key] = value;
				Save ();
			}
		}

		public static bool HasKey (string key)
		{
			return Values.ContainsKey (key);
		}

		public static void DeleteAll ()
		{
			Values.Clear ();
			Save ();
		}

		static void Save ()
		{
			File.WriteAllLines (FileName, values.Select (p => p.Key + "=" + p.Value));
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// Takes effect at the end of the frame.
		public static void LoadScene (string scene)
		{
			Engine.pendingScene = scene;
		}
	}
}

namespace UnityEngine.UI
{
	/// <summary>
	/// No onClick here, unlike Unity's Button.
	/// </summary>
	public class Button : Component { }

	// What iTween's FadeTo changes.
	public class Graphic : Component
	{
		/// <summary>
		/// Unity's Graphic has no alpha field; its alpha is color.a.
		/// </summary>
		public float alpha = 1f;
	}

	public class Image : Graphic { }

	public class Text : Graphic
	{
		public string text;
	}
}
