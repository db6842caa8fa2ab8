// Stands in for the Unity engine: the frame loop and scene list that the host drives, time, input,
// the application and in-memory player preferences.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	// The host's side: not a Unity API.
	public static class Engine {
		public static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static readonly List<string> drawn = new List<string>();
		public static bool quit;
		internal static int pending = -1;
		static readonly List<KeyValuePair<GameObject, float>> destroys = new List<KeyValuePair<GameObject, float>>();
		static readonly Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo>();

		public static void Reset() {
			scenes.Clear(); objects.Clear(); destroys.Clear(); drawn.Clear();
			pending = -1; quit = false;
			Time.time = Time.realtimeSinceStartup = 0; Time.timeScale = 1;
			Application.systemLanguage = SystemLanguage.English;
			Application.platform = RuntimePlatform.LinuxPlayer;
			AudioListener.volume = 1;
			PlayerPrefs.DeleteAll();
		}

		public static void Load(int index) {
			objects.Clear(); destroys.Clear(); pending = -1;
			Application.loadedLevel = index;
			scenes[index].Value();
			Console.WriteLine("load " + scenes[index].Key);
			foreach (GameObject o in objects.ToList()) Send(o, "Awake");
		}

		// A prefab gets no messages until it is instantiated.
		public static void Prefab(GameObject o) { Remove(o); }

		public static void Frame(float step, KeyCode key = KeyCode.None, Vector2? tap = null) {
			Input.key = key; GUI.tap = tap; drawn.Clear();
			// realtimeSinceStartup advances by the fixed step here, where Unity uses wall-clock
			// time.
			Time.deltaTime = step * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.realtimeSinceStartup += step;
			List<MonoBehaviour> live = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour b in live) if (!b.started) { b.started = true; Send(b, "Start"); }
			foreach (string m in new[] { "Update", "LateUpdate", "OnGUI" }) foreach (MonoBehaviour b in live) Send(b, m);
			foreach (var d in destroys.Where(d => d.Value <= Time.time).ToList()) { destroys.Remove(d); d.Key.transform.parent = null; Remove(d.Key); }
			if (pending >= 0) Load(pending);
			Input.key = KeyCode.None;
		}

		internal static void Destroy(GameObject o, float t) { destroys.Add(new KeyValuePair<GameObject, float>(o, Time.time + t)); }

		internal static void Spawn(GameObject o) {
			objects.Add(o);
			Send(o, "Awake");
			foreach (Transform c in o.transform.children) Spawn(c.gameObject);
		}

		static void Remove(GameObject o) {
			objects.Remove(o);
			foreach (Transform c in o.transform.children) Remove(c.gameObject);
		}

		static void Send(GameObject o, string message) { foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>()) Send(b, message); }

		static void Send(MonoBehaviour b, string message) {
			string key = b.GetType().FullName + "." + message;
			MethodInfo m;
			if (!messages.TryGetValue(key, out m))
				messages[key] = m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
		public static float timeScale = 1;
	}

	public enum KeyCode { None, Space, UpArrow, DownArrow, RightArrow, LeftArrow, Escape }

	// The key is pressed and released within the host's frame.
	public static class Input {
		internal static KeyCode key;

		public static bool GetKeyDown(KeyCode k) { return k != KeyCode.None && k == key; }
		/// <summary>
		/// GetKeyUp is true in the same frame as GetKeyDown here, where Unity reports it in the
		/// later frame the key is released.
		/// </summary>
		public static bool GetKeyUp(KeyCode k) { return GetKeyDown(k); }
	}

	public enum SystemLanguage { Chinese, English, French, German, Japanese, Russian, Spanish, Unknown }
	public enum RuntimePlatform { LinuxPlayer, WindowsPlayer, OSXPlayer, Android, IPhonePlayer }

	public static class Application {
		/// <summary>
		/// Both fields can be assigned here; in Unity they are read-only and report the device.
		/// </summary>
		public static SystemLanguage systemLanguage = SystemLanguage.English;
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static int loadedLevel { get; internal set; }

		public static void LoadLevel(int index) { Engine.pending = index; }
		public static void LoadLevel(string name) { Engine.pending = Engine.scenes.FindIndex(s => s.Key == name); }
		public static void Quit() { Engine.quit = true; Console.WriteLine("quit"); }
	}

	public static class Screen {
		/// <summary>
		/// Fixed at 480 by 800 and assignable here, where Unity reports the real window and is
		/// read-only.
		/// </summary>
		public static int width = 480, height = 800;
		public static int sleepTimeout;
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public static class PlayerPrefs {
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
		static string file;

		public static bool HasKey(string key) { return prefs.ContainsKey(key); }
		public static int GetInt(string key) { object v; return prefs.TryGetValue(key, out v) && v is int ? (int)v : 0; }
		public static float GetFloat(string key) { object v; return prefs.TryGetValue(key, out v) && v is float ? (float)v : 0; }
		public static string GetString(string key) { object v; return prefs.TryGetValue(key, out v) && v is string ? (string)v : ""; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void SetFloat(string key, float value) { prefs[key] = value; }
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static void DeleteAll() { prefs.Clear(); }

		// The host's side: reads the file that Save wrote at an earlier launch, one "key type value" a line.
		public static void Load(string path) {
			file = path;
			if (!File.Exists(path)) return;
			foreach (string[] f in File.ReadAllLines(path).Select(l => l.Split('\t'))) {
				if (f[1] == "Int32") prefs[f[0]] = int.Parse(f[2], CultureInfo.InvariantCulture);
				else if (f[1] == "Single") prefs[f[0]] = float.Parse(f[2], CultureInfo.InvariantCulture);
				else prefs[f[0]] = f[2];
			}
		}

		/// <summary>
		/// Writes nothing unless Load named a file first, where Unity always writes to its own
		/// store.
		/// </summary>
		public static void Save() {
			if (file != null) File.WriteAllLines(file, prefs.Select(p => p.Key + "\t" + p.Value.GetType().Name + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
		}
	}
}
