/*
 * Builds each scene in code, creating GameObjects and wiring the public fields of their scripts,
 * as the engine loop would otherwise load them. Register has to run before Engine.Load, which only
 * finds scenes among the builders added there. It also defines ShipsLayer first, so Animal's
 * lookup of that name gives 8 rather than -1. Each builder runs inside Load after the last scene's
 * objects are cleared, and then Load plays any clip set on an Animation and wakes the scripts.
 * Objects deactivated here are skipped by Engine.All, so they take no frame messages, picking or
 * contacts until they are activated.
 */
using UnityEngine;

/// <summary>
/// The scenes as the engine would load them from their scene files, which this repository does not
/// hold: only the objects the scripts reference, find or act on, wired as their public fields say.
/// Every camera looks along z and shows 32 pixels a unit; clips, sounds and textures are placeholders.
/// </summary>
public static class Scenes {

	public static void Register () {
		LayerMask.Define ("ShipsLayer", 8);
		Engine.AddScene ("Mainmenu2", MainMenuScene);
		Engine.AddScene ("Intro", IntroScene);
		Engine.AddScene ("GamePlay", GamePlayScene);
		Engine.AddScene ("Game Over", GameOverScene);
		// These two names build empty scenes: loading either gives no objects, cameras or scripts,
		// so nothing can be clicked there.
		Engine.AddScene ("Mode Selection", () => {});
		Engine.AddScene ("Level Selection", () => {});
	}

	static void MainMenuScene () {
		GameObject menu = Make ("Menu", 0f, 0f, 0f);
		MainMenuScript script = menu.AddComponent<MainMenuScript> ();
		menu.AddComponent<GooglePlugin> ();
		script.HudCamera = MakeCamera ("Main Camera", 0f, "MainCamera");
		script.playButton = Button ("Play", 0f, 4f, null);
		script.moreappsButton = Button ("More apps", 0f, 0f, null);
		script.removeAds = Button ("Remove ads", -8f, -6f, null);
		script.restore = Button ("Restore", 8f, -6f, null);
		// The dialog sits at z -1, nearer the camera at z -10 than the other buttons at z 0. Its
		// Yes and No buttons are its children, so deactivating it after they are made hides all
		// three.
		script.exitDialog = Make ("Exit dialog", 0f, -4f, -1f);
		script.exitDialogYesButton = Button ("Yes", -3f, 0f, script.exitDialog);
		script.exitDialogNoButton = Button ("No", 3f, 0f, script.exitDialog);
		script.exitDialog.SetActive (false);
	}

	/// <summary>Started by name: no script of this project loads it.</summary>
	static void IntroScene () {
		Camera camera = MakeCamera ("Main Camera", 0f, "MainCamera");
		Animation path = Clips (camera.gameObject, 20f, WrapMode.Once, "camera_path");
		// Setting the 20 s camera_path clip as the default makes Engine.Load play it once the
		// builder returns.
		path.clip = path ["camera_path"].clip;
		ViewScene view = camera.gameObject.AddComponent<ViewScene> ();
		view.panther = Make ("panther", 0f, 0f, 5f);
		Clips (view.panther, 1.5f, WrapMode.Once, "Sleeping", "Wake Up", "Stand Up", "Jump");
		view.pantherSound = new AudioClip { name = "panther_roar" };
		GameObject skip = Text ("Skip", "Skip", 12f, -8f, 0f, null);
		// Skip needs a collider, here of radius 1, so the engine's click picking can hit it.
		skip.AddComponent<SphereCollider> ().radius = 1f;
		GameObject loading = Text ("Loading", "loading", 0f, 0f, 0f, null);
		loading.SetActive (false);
		skip.AddComponent<Skip_Text> ().loading = loading;
	}

	/// <summary>
	/// The deer at the origin facing z; the zebra patrols straight ahead, the wolf ahead to the left,
	/// the hunter ahead to the right, the box to the left. The controls sit before the main camera.
	/// </summary>
	static void GamePlayScene () {
		// Both cameras hang 50 units up at z -10. The second is untagged and disabled, so
		// Camera.main and click picking use only the first.
		Camera main = MakeCamera ("Main Camera", 50f, "MainCamera");
		main.gameObject.AddComponent<AudioSource> ();
		Camera second = MakeCamera ("Second Camera", 50f, "Untagged");
		second.enabled = false;
		// HUD children show at their local x and y as offsets from the screen centre: the JoyStick
		// at local (-10, -7) lands at world (-10, 43, -5), which is 10 units left of and 7 below
		// the main camera's axis and 5 in front of it.
		GameObject hud = Make ("HUD", 0f, 50f, -5f);

		GameObject deer = Make ("Deer", 0f, 0f, 0f);
		deer.AddComponent<AudioSource> ();
		// The mesh child, not Deer, carries the Goat tag, the collider, the rigidbody and the
		// clips, so contacts and clip events reach the scripts on the mesh.
		wolf control = deer.AddComponent<wolf> ();
		GameObject mesh = Make ("deer_mesh", 0f, 0f, 0f, deer);
		mesh.tag = "Goat";
		Clips (mesh, 1f, WrapMode.Loop, "deer_trotting", "deer_backward", "deer_eating");
		Clips (mesh, 1f, WrapMode.Once, "deer_jumping", "deer_attack", "deer_died");
		// The hunter and the box have no Rigidbody, so their contacts with the deer count only
		// because the mesh has one.
		mesh.AddComponent<SphereCollider> ().radius = 1f;
		mesh.AddComponent<Rigidbody> ();
		// A point 1 unit above the mesh, used as bulet_move_to by both GoatCollisionScript and
		// Soldier_Fire.
		GameObject target = Make ("target", 0f, 1f, 0f, mesh);
		control.GoatObject = mesh;
		control.moveJoystickObject = Make ("JoyStick", -10f, -7f, 0f, hud);
		control.moveJoystickObject.AddComponent<JoyStick> ().cameraObject = main.gameObject;
		Button ("JumpButton", 10f, -7f, hud);
		control.deerSoundObj = Make ("run sound", 0f, 0f, 0f, deer);
		control.deerRunSound = control.deerSoundObj.AddComponent<AudioSource> ().clip = new AudioClip { name = "deer_run" };
		control.deerSoundObj.SetActive (false);
		control.cam1 = main;
		control.cam2 = second;

		GoatCollisionScript goat = mesh.AddComponent<GoatCollisionScript> ();
		// As a child of the mesh, the floating score stays 3 units above the deer; its renderer
		// starts disabled.
		goat.scoreObject = Text ("Floating score", "", 0f, 3f, 0f, mesh);
		goat.scoreObject.AddComponent<MeshRenderer> ().enabled = false;
		goat.scoreObject.AddComponent<setsortingorder> ().sortingOrder = 10;
		goat.cam1 = main;
		goat.cam2 = second;
		// Parked 100 units below ground, out of view, and shared with Soldier_Fire as its blood.
		goat.blood = Make ("blood", 0f, -100f, 0f);
		goat.bulet_move_to = target.transform;

		Animal ("ZEBRA", "zebra", 0f, 20f, "galop", "idleLookAround", "death");
		// Clips reuses the wolf's Animation, adding a fourth, looping clip to the three that
		// Animal gave it.
		Clips (Animal ("Wolf", "wolf", -12f, 12f, "Run", "Eating", "Death"), 1f, WrapMode.Loop, "lopp Sleep");

		// The hunter model is tagged Hurdle, while its parent group at (12, 0, 12) is tagged
		// hunter.
		GameObject hunter = Make ("Marine_Troop_rifle", 0f, 0f, 0f, Tagged ("Hunters", "hunter", 12f, 12f));
		hunter.tag = "Hurdle";
		Clips (hunter, 1f, WrapMode.Once, "FireReady_squat", "Daying_on_belt");
		hunter.AddComponent<SphereCollider> ().radius = 1.5f;
		hunter.AddComponent<AudioSource> ().clip = new AudioClip { name = "rifle_shot" };
		Soldier_Fire fire = hunter.AddComponent<Soldier_Fire> ();
		fire.cube = Make ("muzzle", 0f, 1.5f, 1f, hunter);
		// The bullet waits 100 units below ground with its renderer off. Its child collider,
		// tagged bulet, has radius 0.3.
		fire.actual_Bulet = Make ("bullet", 0f, -100f, 0f);
		fire.actual_Bulet.AddComponent<MeshRenderer> ().enabled = false;
		GameObject shot = Make ("bullet collider", 0f, 0f, 0f, fire.actual_Bulet);
		shot.tag = "bulet";
		shot.AddComponent<SphereCollider> ().radius = 0.3f;
		fire.Wolf_ = mesh;
		fire.wolf_mesh = mesh.transform;
		fire.Wolf_Player = deer.transform;
		fire.player = deer;
		fire.cam1 = main;
		fire.cam2 = second;
		fire.blood = goat.blood;
		fire.bulet_move_to = target.transform;

		GameObject box = Make ("Coffin_Box", 0f, 0f, 0f, Tagged ("Barrels", "barrel", -5f, 6f));
		box.tag = "Hurdle";
		// Three clips of 3 s that play once; the two idles end in an event added below.
		Animation boxAnimation = Clips (box, 3f, WrapMode.Once, "idle", "idle2", "die");
		box.AddComponent<SphereCollider> ().radius = 2f;
		box.AddComponent<StaticGoatCollision> ().dieAnimation = boxAnimation ["die"].clip;
		GoatAnimationSwitcher switcher = box.AddComponent<GoatAnimationSwitcher> ();
		switcher.RandomAnimationNames = new AnimationClip[] { boxAnimation ["idle"].clip, boxAnimation ["idle2"].clip };
		// Each idle gets an event at its own end, 3 s. In the frame that clip finishes, Advance
		// calls onAnimationCompleteEvent on every script of the box, before the clip stops.
		foreach (AnimationClip clip in switcher.RandomAnimationNames) {
			clip.AddEvent (new AnimationEvent { functionName = "onAnimationCompleteEvent", time = clip.length });
		}
		// The first idle is the default clip, which Engine.Load starts after building.
		boxAnimation.clip = switcher.RandomAnimationNames [0];

		GamePlay game = Make ("GamePlay", 0f, 0f, 0f, null).AddComponent<GamePlay> ();
		game.gameObject.AddComponent<Objectives> ();
		game.goat = deer;
		game.camera = main.gameObject;
		game.joyStick = control.moveJoystickObject;
		game.scoreObject = Text ("Score", "0", -13f, 8f, 0f, hud);
		game.scoreObject.AddComponent<ScoreScript> ();
		game.timeObject = Text ("Clock", "", 0f, 8f, 0f, hud);
		game.timeObject.AddComponent<LevelTime> ();
		game.pauseButton = Button ("Pause", 13f, 8f, hud);
		// The pause dialog sits at z -0.5 in the HUD, so its buttons are at world z -5.5. That is
		// half a unit nearer the camera than the other HUD buttons, and picking takes the nearest
		// hit.
		game.pauseDialouge = Make ("Pause dialog", 0f, 0f, -0.5f, hud);
		game.restartButton = Button ("Restart", -4f, 0f, game.pauseDialouge);
		game.resumeButton = Button ("Resume", 0f, 0f, game.pauseDialouge);
		game.mainMenuButton = Button ("Main menu", 4f, 0f, game.pauseDialouge);
		game.pauseDialouge.SetActive (false);
		game.tutorialDialouge = Text ("Tutorial", "Drag the stick to run, charge the animals", 0f, 4f, 0f, hud);
		game.tutorialDialouge.SetActive (false);
		game.wolfHitSound = new AudioClip { name = "wolf_hit" };
		game.zebraSound = new AudioClip { name = "zebra" };
		game.woodHit = new AudioClip { name = "wood_hit" };
	}

	static void GameOverScene () {
		GameObject o = Make ("Game Over", 0f, 0f, 0f);
		GameOverScript script = o.AddComponent<GameOverScript> ();
		script.camera = MakeCamera ("Main Camera", 0f, "MainCamera").gameObject;
		// The three outcome texts share the point (0, 7) and start hidden, together with the
		// loading text below.
		script.crash = Text ("Crash", "Crashed", 0f, 7f, 0f, null);
		script.timeUp = Text ("TimeUp", "Time up", 0f, 7f, 0f, null);
		script.levelComplete = Text ("LevelCompleteText", "Level complete", 0f, 7f, 0f, null);
		script.LevelCompleteObject = Make ("LevelComplete", 0f, 5f, 0f);
		script.loading = Text ("Loading", "loading", 0f, 0f, -1f, null);
		foreach (GameObject hidden in new GameObject[] { script.crash, script.timeUp, script.levelComplete, script.loading }) {
			hidden.SetActive (false);
		}
		script.levelTxt = Text ("Level", "", -6f, 3f, 0f, null);
		script.timeTxt = Text ("Time", "", -6f, 1f, 0f, null);
		script.earningTxt = Text ("Earning", "", -6f, -1f, 0f, null);
		script.totalEarningTxt = Text ("TotalEarning", "", 6f, -1f, 0f, null);
		script.scoreFinal = Text ("Score", "", 6f, 3f, 0f, null).GetComponent<TextMesh> ();
		script.scoreFinal_total = Text ("ScoreTotal", "", 6f, 1f, 0f, null).GetComponent<TextMesh> ();
		script.restartButton = Button ("Restart", -6f, -6f, null);
		script.mainMenuButton = Button ("MainMenu", 0f, -6f, null);
		script.nextButton = Button ("Next", 6f, -6f, null);
		// The rate dialog at z -2 lies in front of the result buttons at z 0 and starts hidden
		// with them.
		script.dialog = Make ("RateDialog", 0f, 0f, -2f);
		script.dialogYesButton = Button ("Yes", -3f, -3f, script.dialog);
		script.dialogNoButton = Button ("No", 3f, -3f, script.dialog);
		foreach (GameObject hidden in new GameObject[] { script.restartButton, script.mainMenuButton, script.nextButton, script.dialog }) {
			hidden.SetActive (false);
		}
		script.levelCompleteClip = new AudioClip { name = "level_complete" };
		script.gameOverClip = new AudioClip { name = "game_over" };
	}

	/// <summary>An animal on "ShipsLayer" tagged "Enemy", patrolling a line of its parent tagged group from its first node.</summary>
	static GameObject Animal (string name, string group, float x, float z, string run, string idle, string death) {
		GameObject parent = Tagged (name + " group", group, x, z);
		GameObject animal = Make (name, 0f, 0f, 0f, parent);
		animal.tag = "Enemy";
		animal.layer = LayerMask.NameToLayer ("ShipsLayer");
		// Turned 180 degrees about y, so the animal faces along -z, back toward the z 0 side where
		// the deer starts.
		animal.transform.rotation = Quaternion.Euler (0f, 180f, 0f);
		Clips (animal, 1f, WrapMode.Loop, run, idle);
		Clips (animal, 1f, WrapMode.Once, death);
		animal.AddComponent<SphereCollider> ().radius = 2f;
		animal.AddComponent<Rigidbody> ();
		// The route's nodes lie 3 units before and behind the group along z: for the zebra group
		// at z 20 they are at z 17 and z 23.
		PathWay path = Make (name + " route", 0f, 0f, 0f, parent).AddComponent<PathWay> ();
		path.isCircular = true;
		path.nodes = new Transform[] { Make ("near", 0f, 0f, -3f, path.gameObject).transform, Make ("far", 0f, 0f, 3f, path.gameObject).transform };
		Way_Points way = animal.AddComponent<Way_Points> ();
		way.path = path;
		way.speed = 1f;
		way.turnSpeed = 3f;
		way.isCustomStart = true;
		way.objectToMoveTowards = path.nodes [0];
		return animal;
	}

	static GameObject Tagged (string name, string tag, float x, float z) {
		GameObject o = Make (name, x, 0f, z);
		o.tag = tag;
		return o;
	}

	static Camera MakeCamera (string name, float height, string tag) {
		GameObject o = Make (name, 0f, height, -10f);
		o.tag = tag;
		Camera camera = o.AddComponent<Camera> ();
		// An orthographic size of 10 shows 20 units of height.
		camera.orthographicSize = 10f;
		return camera;
	}

	static GameObject Make (string name, float x, float y, float z, GameObject parent = null) {
		GameObject o = new GameObject (name);
		o.transform.parent = parent == null ? null : parent.transform;
		o.transform.localPosition = new Vector3 (x, y, z);
		return o;
	}

	static GameObject Button (string name, float x, float y, GameObject parent) {
		GameObject button = Make (name, x, y, 0f, parent);
		button.AddComponent<DialogButton> ();
		// The collider lets picking hit the button, so its DialogButton gets OnMouseDown.
		button.AddComponent<SphereCollider> ().radius = 1f;
		return button;
	}

	static GameObject Text (string name, string text, float x, float y, float z, GameObject parent) {
		GameObject o = Make (name, x, y, z, parent);
		o.AddComponent<TextMesh> ().text = text;
		return o;
	}

	static Animation Clips (GameObject o, float length, WrapMode wrapMode, params string[] names) {
		// An Animation already on the object is reused, so several calls add clips to one
		// component.
		Animation animation = o.animation ?? o.AddComponent<Animation> ();
		foreach (string name in names) {
			// Each state is named as its clip, so Animation.Play on the default clip finds it by
			// name.
			animation.AddClip (new AnimationClip { name = name, length = length, wrapMode = wrapMode }, name);
		}
		return animation;
	}
}
