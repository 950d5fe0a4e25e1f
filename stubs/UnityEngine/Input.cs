// Stand-in for the Unity engine: Input, Application and PlayerPrefs. The host sets the input before each frame.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public enum KeyCode {
		Escape
	}

	public enum TouchPhase {
		Began,
		Moved,
		Ended
	}

	public struct Touch {
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input {
		public static Vector3 mousePosition;
		public static bool mouseButton;
		public static HashSet<KeyCode> keys = new HashSet<KeyCode> ();
		static Touch[] touches = new Touch[0];
		static bool lastMouseButton;
		static HashSet<KeyCode> lastKeys = new HashSet<KeyCode> ();

		public static int touchCount { get { return touches.Length; } }

		public static Touch GetTouch (int index) {
			return touches [index];
		}

		/// <summary>
		/// True only on the frame the button goes down.
		/// </summary>
		public static bool GetMouseButtonDown (int button) {
			return mouseButton && !lastMouseButton;
		}

		public static bool GetMouseButtonUp (int button) {
			return !mouseButton && lastMouseButton;
		}

		public static bool GetKey (KeyCode key) {
			return keys.Contains (key);
		}

		/// <summary>
		/// True only on the frame the key goes down.
		/// </summary>
		public static bool GetKeyDown (KeyCode key) {
			return keys.Contains (key) && !lastKeys.Contains (key);
		}

		internal static void EndFrame () {
			lastMouseButton = mouseButton;
			lastKeys = new HashSet<KeyCode> (keys);
		}
	}

	public enum RuntimePlatform {
		LinuxPlayer,
		Android
	}

	public static class Application {
		public static RuntimePlatform platform;
		/// <summary>
		/// Set by Quit, for the host to end.
		/// </summary>
		public static bool quitRequested;

		public static string loadedLevelName { get; internal set; }

		public static void Quit () {
			quitRequested = true;
		}

		/// <summary>
		/// Loads at the end of the frame.
		/// </summary>
		public static void LoadLevel (string name) {
			Engine.pendingLevel = name;
		}
	}

	/// <summary>
	/// Kept in a file of key=value lines, written on each change.
	/// </summary>
	public static class PlayerPrefs {
		static string file = "PlayerPrefs.txt";
		static Dictionary<string, string> prefs;

		public static string path {
			get { return file; }
			set { file = value; prefs = null; }
		}

		public static string GetString (string key, string defaultValue) {
			string value;
			return Prefs ().TryGetValue (key, out value) ? value : defaultValue;
		}

		public static void SetString (string key, string value) {
			Prefs () [key] = value;
			File.WriteAllLines (file, prefs.Select (p => p.Key + "=" + p.Value));
		}

		static Dictionary<string, string> Prefs () {
			if (prefs == null) {
				prefs = new Dictionary<string, string> ();
				if (File.Exists (file)) {
					foreach (string line in File.ReadAllLines (file).Where (l => l.Contains ('='))) {
						prefs [line.Substring (0, line.IndexOf ('='))] = line.Substring (line.IndexOf ('=') + 1);
					}
				}
			}
			return prefs;
		}
	}
}
