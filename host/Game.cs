// The start: does the Unity player's part. It builds the scenes, runs frames of 1/30 s, reads one
// command a line and prints what the game shows.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Game {
	/// <summary>
	/// One frame is 1/30 s, so Run turns seconds into frames at 30 a second: "wait 1" runs 30
	/// frames.
	/// </summary>
	const float frameTime = 1 / 30f;
	/// <summary>
	/// Show prints the character at the index equal to a maze cell's value, so a cell of 0 prints
	/// '.'; a value below 0 or above 9 would throw.
	/// </summary>
	const string cellTypes = ".#=^W*CoDK";

	public static void Main (string[] args) {
		int? seed = null;
		string prefs = "PlayerPrefs.txt";
		// Options are read in pairs, so an unknown word also skips the word after it, and "--seed"
		// given without a value prints as unknown.
		for (int i = 0; i < args.Length; i += 2) {
			if (args [i] == "--seed" && i + 1 < args.Length) {
				seed = int.Parse (args [i + 1]);
			} else if (args [i] == "--prefs" && i + 1 < args.Length) {
				prefs = args [i + 1];
			} else {
				Console.WriteLine ("Unknown option: " + args [i]);
			}
		}
		Start (seed, prefs);
		string line;
		// Input ends either at the end of the stream or once the game has asked to quit; a command
		// already started still runs, but Frame no longer advances.
		while (!Application.quitRequested && (line = Console.ReadLine ()) != null) {
			Command (line);
		}
	}

	/// <summary>
	/// A fresh start on Android: Title loaded and started.
	/// </summary>
	public static void Start (int? seed, string prefs) {
		// The seed is set before the scenes are registered and Title is queued, so random draws
		// made while loading use it.
		Engine.Reset ();
		if (seed.HasValue) {
			UnityEngine.Random.seed = seed.Value;
		}
		PlayerPrefs.path = prefs;
		Application.platform = RuntimePlatform.Android;
		Scenes.Register ();
		// LoadLevel only queues the scene, which loads at the end of a frame, so one frame
		// performs the load and the second lets the new scene run.
		Application.LoadLevel ("Title");
		Frame ();
		Frame ();
	}

	public static void Command (string line) {
		// Null separators split on any whitespace, and a blank line gives no words, so command is
		// "" and nothing is printed.
		string[] words = line.Split ((char[])null, StringSplitOptions.RemoveEmptyEntries);
		string command = words.Length > 0 ? words [0] : "";
		float seconds;
		// A tap is one frame pressed and one frame released, then 1 s so the game can react; if
		// the object is not found, Press has already printed why and nothing runs.
		if (command == "tap" && words.Length == 2) {
			if (Press (words [1])) {
				Release ();
				Run (1);
			}
		} else if (command == "hold" && words.Length == 3 && Seconds (words [2], out seconds)) {
			if (Press (words [1])) {
				Run (seconds);
				Release ();
				Run (1);
			}
		} else if (command == "back" && words.Length == 1) {
			// Escape is held for 0.1 s, that is 3 frames; GetKeyDown sees it only on the first of
			// them.
			Input.keys.Add (KeyCode.Escape);
			Run (0.1f);
			Input.keys.Remove (KeyCode.Escape);
			Run (1);
		} else if (command == "wait" && words.Length == 2 && Seconds (words [1], out seconds)) {
			Run (seconds);
		} else if (command == "show" && words.Length == 1) {
			Console.Write (Show ());
		} else if (command != "") {
			Console.WriteLine ("Unknown command: " + line.Trim ());
		}
	}

	static bool Seconds (string word, out float seconds) {
		// Negative or unparsable times are refused; the invariant culture makes "0.5" parse with a
		// dot in any locale.
		return float.TryParse (word, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds) && seconds >= 0;
	}

	/// <summary>
	/// Presses the mouse over the active object, at its screen point through the main camera,
	/// and runs a frame.
	/// </summary>
	public static bool Press (string name) {
		GameObject target = GameObject.Find (name);
		if (target == null) {
			Console.WriteLine ("No active object named " + name);
			return false;
		}
		// With the 800x480 camera and orthographicSize 5, one unit is 48 pixels: an object at (0,
		// -2) under a camera at (0, 0) is pressed at screen (400, 144).
		Input.mousePosition = Camera.main.WorldToScreenPoint (target.transform.position);
		Input.mouseButton = true;
		Frame ();
		return true;
	}

	public static void Release () {
		Input.mouseButton = false;
		Frame ();
	}

	public static void Run (float seconds) {
		// The frame count is rounded: 0.1 s gives 3 frames, and a time under half a frame gives
		// none.
		for (int i = 0; i < Math.Round (seconds / frameTime); i++) {
			Frame ();
		}
	}

	public static void Frame () {
		if (!Application.quitRequested) {
			Engine.RunFrame (frameTime);
			if (Application.quitRequested) {
				Console.WriteLine ("Quit");
			}
		}
	}

	public static string Show () {
		StringBuilder text = new StringBuilder ();
		text.AppendLine ("Scene: " + Application.loadedLevelName);
		text.AppendLine ("Camera: " + Camera.main.transform.position);
		// Each GUIText's line breaks become spaces, and its alpha is added only when it is below
		// 1.
		foreach (GUIText guiText in UnityEngine.Object.FindObjectsOfType (typeof(GUIText))) {
			text.AppendLine ("Text " + guiText.gameObject.name + ": " + guiText.text.Replace ("\n", " ") + Alpha (guiText.material.color));
		}
		// Equal names, with their alpha text, are counted together, for example "Star x3"; a faded
		// copy differs in its text, so it is listed apart from an opaque one.
		text.AppendLine ("Objects: " + string.Join (", ", UnityEngine.Object.FindObjectsOfType (typeof(GameObject)).Cast<GameObject> ()
			.Select (o => o.name + (o.GetComponent<SpriteRenderer> () == null ? "" : Alpha (o.GetComponent<SpriteRenderer> ().color)))
			.GroupBy (name => name).Select (names => names.Key + (names.Count () > 1 ? " x" + names.Count () : ""))));
		GameObject player = GameObject.Find ("Player");
		if (player != null) {
			text.AppendLine ("Player: " + player.GetComponent<Animator> ().state);
		}
		GameObject maze = GameObject.Find ("Maze");
		if (maze != null) {
			int[,] cells = maze.GetComponent<Maze> ().mazeMatrix;
			// Only the first dimension is read, and it is used for both rows and columns.
			int size = cells.GetLength (0);
			// Maze lays cell (i, j) at (-start + 2.5 j, start - 2.5 i) from its own position.
			float start = size * 1.07f;
			Vector3 at = player.transform.position - maze.transform.position;
			// This inverts the layout: with size 10, start is 10.7, and a player offset of (-5.7,
			// 8.2) gives row 1, column 2.
			int playerRow = (int)Math.Round ((start - at.y) / 2.5f), playerColumn = (int)Math.Round ((at.x + start) / 2.5f);
			for (int i = 0; i < size; i++) {
				for (int j = 0; j < size; j++) {
					text.Append (i == playerRow && j == playerColumn ? 'P' : cellTypes [cells [i, j]]);
				}
				text.AppendLine ();
			}
		}
		return text.ToString ();
	}

	static string Alpha (Color color) {
		// The alpha text is empty when the colour is opaque, otherwise, for example, " (alpha
		// 0.50)".
		return color.a < 1 ? string.Format (CultureInfo.InvariantCulture, " (alpha {0:0.00})", color.a) : "";
	}
}
