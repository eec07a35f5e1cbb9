// Stand-in for the Unity engine: the player that loads the scenes and runs the frames, and the
// engine's static services that the scripts call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	// The host's side: the scenes in build order, the objects of the loaded one, and the frames.
	public static class Engine {
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<(MonoBehaviour behaviour, string method, float due)> invokes = new List<(MonoBehaviour, string, float)> ();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)> ();
		internal static (string name, Action build)[] scenes;
		internal static int frames, loadedLevel, pendingLevel = -1;

		public static bool quit { get; internal set; }
		public static IReadOnlyList<GameObject> Objects { get { return objects; } }

		// Starts afresh with scene 0: no objects left, clock at 0.
		public static void Start (params (string name, Action build)[] buildOrder) {
			scenes = buildOrder;
			objects.Clear ();
			invokes.Clear ();
			touching.Clear ();
			frames = 0;
			Time.time = 0;
			quit = false;
			Load (0, false);
		}

		// An object kept out of the scene, for Instantiate.
		public static GameObject Prefab (string name) {
			GameObject prefab = new GameObject (name);
			objects.Remove (prefab);
			return prefab;
		}

		public static void Run (float seconds) {
			for (int i = (int)Math.Round (seconds / Time.deltaTime); i > 0 && !quit; i--) {
				Frame ();
			}
		}

		static void Frame () {
			if (pendingLevel >= 0) {
				Load (pendingLevel, true);
			}
			Time.time = ++frames * Time.deltaTime;
			foreach (MonoBehaviour behaviour in Live<MonoBehaviour> ()) {
				if (behaviour.live && !behaviour.started) {
					behaviour.started = true;
					Send (behaviour, "Start");
				}
			}
			Each ("FixedUpdate");
			Triggers ();
			Each ("Update");
			foreach (Animator animator in Live<Animator> ()) {
				animator.Step ();
			}
			for (int i; (i = invokes.FindIndex (call => call.due <= Time.time + 0.001f)) >= 0;) {
				var call = invokes[i];
				invokes.RemoveAt (i);
				Send (call.behaviour, call.method);
			}
		}

		static void Load (int level, bool announce) {
			pendingLevel = -1;
			// Read first, so that a wrong index fails before anything is destroyed.
			Action build = scenes[level].build;
			foreach (GameObject obj in objects.ToArray ()) {
				if (!obj.kept) {
					Object.Destroy (obj);
				}
			}
			loadedLevel = level;
			build ();
			foreach (GameObject obj in objects.ToArray ()) {
				Refresh (obj);
			}
			if (!announce) {
				return;
			}
			foreach (GameObject obj in objects.ToArray ()) {
				if (obj.activeInHierarchy) {
					obj.Message ("OnLevelWasLoaded", level);
				}
			}
		}

		internal static IEnumerable<T> Live<T> () where T : Component {
			return objects.ToArray ().Where (obj => obj.activeInHierarchy).SelectMany (obj => obj.GetComponents<T> ());
		}

		static void Each (string method) {
			foreach (MonoBehaviour behaviour in Live<MonoBehaviour> ()) {
				if (behaviour.live && behaviour.started) {
					Send (behaviour, method);
				}
			}
		}

		// OnTriggerEnter2D to both objects when two active colliders begin to overlap.
		static void Triggers () {
			Collider2D[] colliders = Live<Collider2D> ().ToArray ();
			var now = new HashSet<(Collider2D, Collider2D)> ();
			for (int i = 0; i < colliders.Length; i++) {
				for (int j = i + 1; j < colliders.Length; j++) {
					Collider2D a = colliders[i], b = colliders[j];
					if (a.Touches (b.transform.position, b.radius) && now.Add ((a, b)) && !touching.Contains ((a, b))) {
						a.gameObject.Message ("OnTriggerEnter2D", b);
						b.gameObject.Message ("OnTriggerEnter2D", a);
					}
				}
			}
			touching = now;
		}

		// Awake once, when the object is first active; then OnEnable or OnDisable for each script
		// that became, or stopped being, active and enabled.
		internal static void Refresh (GameObject obj) {
			if (obj.activeInHierarchy && !obj.awoken) {
				obj.awoken = true;
				obj.Message ("Awake", null);
			}
			foreach (MonoBehaviour behaviour in obj.GetComponents<MonoBehaviour> ()) {
				bool live = obj.activeInHierarchy && behaviour.enabled;
				if (behaviour.live != live) {
					behaviour.live = live;
					Send (behaviour, live ? "OnEnable" : "OnDisable");
				}
			}
		}

		// Calls a script's method of that name, private or public; false when it has none.
		internal static bool Send (MonoBehaviour behaviour, string method, object value = null) {
			var key = (behaviour.GetType (), method);
			MethodInfo info;
			if (!methods.TryGetValue (key, out info)) {
				methods[key] = info = key.Item1.GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			}
			if (info == null) {
				return false;
			}
			ParameterInfo[] parameters = info.GetParameters ();
			info.Invoke (behaviour, parameters.Length == 0 ? null : new[] { Convert.ChangeType (value, parameters[0].ParameterType) });
			return true;
		}
	}

	public static class Application {
		public static int loadedLevel { get { return Engine.loadedLevel; } }
		public static string loadedLevelName { get { return Engine.scenes[Engine.loadedLevel].name; } }

		// Takes effect at the start of the next frame.
		public static void LoadLevel (int index) {
			Engine.pendingLevel = index;
		}

		public static void LoadLevel (string name) {
			LoadLevel (Array.FindIndex (Engine.scenes, scene => scene.name == name));
		}

		public static void Quit () {
			Engine.quit = true;
		}
	}

	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime { get { return 0.02f; } }
	}

	public static class Random {
		static readonly System.Random random = new System.Random ();

		public static float Range (float min, float max) {
			return min + (float)random.NextDouble () * (max - min);
		}

		// The max is exclusive.
		public static int Range (int min, int max) {
			return random.Next (min, max);
		}
	}

	// Kept in one file in the working directory, read and written on each call; 0 when missing.
	public static class PlayerPrefs {
		const string path = "PlayerPrefs.txt";

		static Dictionary<string, string> Read () {
			var prefs = new Dictionary<string, string> ();
			if (File.Exists (path)) {
				foreach (string line in File.ReadAllLines (path)) {
					int split = line.IndexOf ('=');
					prefs[line.Substring (0, split)] = line.Substring (split + 1);
				}
			}
			return prefs;
		}

		static void Write (string key, IFormattable value) {
			var prefs = Read ();
			prefs[key] = value.ToString (null, CultureInfo.InvariantCulture);
			File.WriteAllLines (path, prefs.Select (pref => pref.Key + "=" + pref.Value));
		}

		static string Get (string key) {
			string value;
			return Read ().TryGetValue (key, out value) ? value : "0";
		}

		public static int GetInt (string key) {
			return int.Parse (Get (key));
		}

		public static void SetInt (string key, int value) {
			Write (key, value);
		}

		public static float GetFloat (string key) {
			return float.Parse (Get (key), CultureInfo.InvariantCulture);
		}

		public static void SetFloat (string key, float value) {
			Write (key, value);
		}
	}
}
