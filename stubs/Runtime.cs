// Stand-in for the Unity engine, part 5: time, input, screen, application, saved preferences, the
// log, immediate-mode drawing and resources.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.NetworkInformation;

namespace UnityEngine {

	public static class Time {
		public static float timeScale = 1f;

		/// <summary>Seconds of this frame, times timeScale.</summary>
		public static float deltaTime { get; internal set; }

		/// <summary>Scaled seconds since the scene loaded.</summary>
		public static float timeSinceLevelLoad { get; internal set; }
	}

	/// <summary>A desktop's mouse and keyboard: the example sets the pointer, the button and the held keys before a frame.</summary>
	public static class Input {
		public static Vector3 mousePosition;
		public static bool mouseButton;
		public static HashSet<KeyCode> keys = new HashSet<KeyCode> ();
		static bool mouseNow, mouseBefore;
		static HashSet<KeyCode> keysNow = new HashSet<KeyCode> (), keysBefore = new HashSet<KeyCode> ();

		internal static void NextFrame () {
			mouseBefore = mouseNow;
			mouseNow = mouseButton;
			keysBefore = keysNow;
			keysNow = new HashSet<KeyCode> (keys);
		}

		public static bool GetMouseButton (int button) { return mouseNow; }
		public static bool GetMouseButtonDown (int button) { return mouseNow && !mouseBefore; }
		public static bool GetMouseButtonUp (int button) { return !mouseNow && mouseBefore; }
		public static bool GetKeyDown (KeyCode key) { return keysNow.Contains (key) && !keysBefore.Contains (key); }

		/// <summary>"Jump" is the space key.</summary>
		public static bool GetButtonDown (string buttonName) {
			return buttonName == "Jump" && GetKeyDown (KeyCode.Space);
		}

		/// <summary>A desktop has no touches.</summary>
		public static int touchCount { get { return 0; } }

		public static Touch GetTouch (int index) {
			throw new ArgumentException ("Index out of bounds.");
		}
	}

	public static class Screen {
		public static int width { get; private set; } = 960;
		public static int height { get; private set; } = 640;

		public static void SetResolution (int width, int height, bool fullscreen) {
			Screen.width = width;
			Screen.height = height;
		}
	}

	public static class Application {
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

		/// <summary>This machine's network: a local area network when it has one up.</summary>
		public static NetworkReachability internetReachability { get { return NetworkInterface.GetIsNetworkAvailable () ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable; } }

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadLevel (string name) {
			Engine.pendingLevel = name;
		}

		public static void Quit () {
			Engine.Quit ();
		}

		public static void OpenURL (string url) {
			Console.WriteLine ("[open] " + url);
		}
	}

	/// <summary>
	/// Saved in PlayerPrefs.txt in the working directory, read at the first use: one preference a line,
	/// key, "int" or "string" and value, split by tabs.
	/// </summary>
	public static class PlayerPrefs {
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, object> prefs = Read ();

		public static int GetInt (string key, int defaultValue = 0) {
			object value;
			return prefs.TryGetValue (key, out value) && value is int ? (int)value : defaultValue;
		}

		public static string GetString (string key, string defaultValue = "") {
			object value;
			return prefs.TryGetValue (key, out value) && value is string ? (string)value : defaultValue;
		}

		public static void SetInt (string key, int value) { prefs [key] = value; }
		public static void SetString (string key, string value) { prefs [key] = value; }

		public static void DeleteAll () {
			prefs.Clear ();
			Save ();
		}

		public static void Save () {
			List<string> lines = new List<string> ();
			foreach (KeyValuePair<string, object> pref in prefs) {
				lines.Add (pref.Key + "\t" + (pref.Value is int ? "int" : "string") + "\t" + pref.Value);
			}
			File.WriteAllLines (file, lines);
		}

		static Dictionary<string, object> Read () {
			Dictionary<string, object> read = new Dictionary<string, object> ();
			if (File.Exists (file)) {
				foreach (string line in File.ReadAllLines (file)) {
					string[] parts = line.Split ('\t');
					read [parts [0]] = parts [1] == "int" ? (object)int.Parse (parts [2]) : parts [2];
				}
			}
			return read;
		}
	}

	public static class Debug {
		static Dictionary<string, int> printed = new Dictionary<string, int> ();

		/// <summary>Prints the message; one that repeats with less than a second between is collapsed, as the console does.</summary>
		public static void Log (object message) {
			string text = "" + message;
			int last;
			if (!printed.TryGetValue (text, out last) || Engine.frame - last >= 30) {
				Console.WriteLine (text);
			}
			printed [text] = Engine.frame;
		}

		/// <summary>Debug lines are drawn only in the editor's scene view, which this has not.</summary>
		public static void DrawRay (Vector3 start, Vector3 dir, Color color) {}

		public static void DrawLine (Vector3 start, Vector3 end, Color color) {}
	}

	/// <summary>Records what OnGUI draws this frame.</summary>
	public static class GUI {
		public static int depth;
		internal static List<KeyValuePair<Rect, Texture2D>> drawn = new List<KeyValuePair<Rect, Texture2D>> ();

		public static void DrawTexture (Rect position, Texture2D image) {
			drawn.Add (new KeyValuePair<Rect, Texture2D> (position, image));
		}
	}

	public static class Resources {
		/// <summary>A texture from Resources/path.png beside the program, its size read from the PNG header; null when there is none. As in the engine, not from a script's constructor.</summary>
		public static Object Load (string path, Type systemTypeInstance) {
			if (Engine.constructing) {
				throw new InvalidOperationException ("Resources.Load is not allowed in a MonoBehaviour constructor; call it in Awake or Start");
			}
			string png = Path.Combine (AppContext.BaseDirectory, "Resources", path + ".png");
			if (!File.Exists (png)) {
				return null;
			}
			byte[] header = File.ReadAllBytes (png);
			return new Texture2D { name = Path.GetFileName (path), width = BigEndian (header, 16), height = BigEndian (header, 20) };
		}

		static int BigEndian (byte[] bytes, int at) {
			return bytes [at] << 24 | bytes [at + 1] << 16 | bytes [at + 2] << 8 | bytes [at + 3];
		}
	}
}
