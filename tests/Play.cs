using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts from clean player preferences, loads the example's scenes in the stand-in's loop
/// and types the commands a player would.
/// </summary>
public abstract class Play : IDisposable {
	protected StringWriter output = new StringWriter ();
	TextWriter console = Console.Out;

	static Play () {
		Scenes.Register ();
	}

	protected Play () {
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1f;
		GamePlay.time_chek = 0;
		GameConstants.gamePlayCount = 0;
		Engine.quit = false;
		Input.mouseButton = false;
		Input.keys.Clear ();
		Screen.SetResolution (960, 640, true);
		Console.SetOut (output);
	}

	public void Dispose () {
		Console.SetOut (console);
	}

	protected static void Run (params string[] commands) {
		foreach (string command in commands) {
			Program.Run (command);
		}
	}

	/// <summary>Frames until the condition holds, for ten seconds at the most.</summary>
	protected static void Until (Func<bool> condition) {
		for (int i = 0; i < 300 && !condition (); i++) {
			Engine.Frame ();
		}
		Assert.True (condition ());
	}

	protected static GameObject Find (string name) {
		return GameObject.Find (name);
	}

	protected static string Text (string name) {
		return Find (name).GetComponent<TextMesh> ().text;
	}

	protected static string Playing (string name) {
		Animation animation = Find (name).animation;
		return animation.isPlaying ? animation.current.name : null;
	}

	protected static void Place (string name, float x, float z) {
		Find (name).transform.position = new Vector3 (x, 0f, z);
	}

	/// <summary>The stick's knob rests at screen point 160 96 and reaches 112 pixels.</summary>
	protected static void Stick (float x, float y) {
		Run ("down 160 96", FormattableString.Invariant ($"move {160 + 112 * x} {96 + 112 * y}"));
	}
}
