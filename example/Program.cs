using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Plays the engine's part: builds the scenes, loads the first one ("Mainmenu2" unless another is
/// named) and runs the frame loop with one command a line from standard input.
/// </summary>
public static class Program {

	public static void Main (string[] args) {
		Scenes.Register ();
		Engine.Load (args.Length > 0 ? args [0] : "Mainmenu2");
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null) {
			Run (line);
		}
		Engine.Quit ();
	}

	/// <summary>
	/// wait S: frames for S seconds; click NAME: press on the active object NAME for a frame, release
	/// the next; down X Y, move X Y, up: the held mouse at a screen point; key NAME: hold a key for a
	/// frame; look: the screen as text.
	/// </summary>
	public static void Run (string line) {
		string[] words = line.Trim ().Split (' ');
		string rest = line.Trim ().Substring (words [0].Length).Trim ();
		try {
			switch (words [0]) {
			case "wait":
				for (int i = (int)Math.Round (Number (rest) / Engine.frameTime); i > 0 && !Engine.quit; i--) {
					Engine.Frame ();
				}
				break;
			case "click":
				GameObject target = GameObject.Find (rest);
				if (target == null) {
					Console.WriteLine ("no active object named " + rest);
					break;
				}
				Input.mousePosition = View ().WorldToScreenPoint (target.transform.position);
				Press (true);
				Press (false);
				break;
			case "down":
			case "move":
				Input.mousePosition = new Vector3 (Number (words [1]), Number (words [2]), 0f);
				Press (true);
				break;
			case "up":
				Press (false);
				break;
			case "key":
				KeyCode key = (KeyCode)Enum.Parse (typeof (KeyCode), rest);
				Input.keys.Add (key);
				Engine.Frame ();
				Input.keys.Remove (key);
				Engine.Frame ();
				break;
			case "look":
				Look ();
				break;
			case "":
				break;
			default:
				Console.WriteLine ("unknown command: " + line);
				break;
			}
		} catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException) {
			Console.WriteLine ("bad command: " + line);
		}
	}

	static float Number (string text) {
		return float.Parse (text, CultureInfo.InvariantCulture);
	}

	static void Press (bool down) {
		Input.mouseButton = down;
		Engine.Frame ();
	}

	/// <summary>The main camera, or while it is off, the first enabled one.</summary>
	static Camera View () {
		return Camera.main ?? Engine.All<Camera> ().Find (c => c.enabled);
	}

	static void Look () {
		Camera view = View ();
		Console.WriteLine ("scene \"" + Engine.scene + "\"");
		foreach (GameObject o in Engine.objects) {
			if (!o.activeInHierarchy) {
				continue;
			}
			string line = "  " + o.name + " [" + o.tag + "] at " + o.transform.position;
			if (view != null) {
				Vector3 point = view.WorldToScreenPoint (o.transform.position);
				line += " screen " + Math.Round (point.x) + " " + Math.Round (point.y);
			}
			if (o.GetComponent<TextMesh> () != null) {
				line += " text \"" + o.GetComponent<TextMesh> ().text + "\"";
			}
			if (o.animation != null && o.animation.isPlaying) {
				line += " playing " + o.animation.current.name;
			}
			Console.WriteLine (line);
		}
	}
}
