/*
 * Each test loads a scene with Engine.Load, drives it with scripted steps such as clicks, keys,
 * stick moves and waits, and then checks the printed output, PlayerPrefs, the current scene and
 * objects found by name. A wait advances the game's clocks by its length times Time.timeScale, so
 * a test that raises timeScale makes one wait cover many game seconds. PlayerPrefs set before a
 * load are what that scene's scripts read. A few tests call a script's methods directly in the
 * quiet Mode Selection scene.
 */
using UnityEngine;
using Xunit;

/// <summary>One short test a job of ../shared/jobs.md, played as the program joins the scripts.</summary>
public class JobTests : Play {

	[Fact]
	public void MainMenu () {
		Engine.Load ("Mainmenu2");
		// Escape brings up the exit dialog. The next step answers No, so the dialog is gone, and
		// then Escape with Yes sets Engine.quit.
		Run ("click More apps", "click Remove ads", "click Restore", "key Escape");
		Assert.Contains ("[ads] banner banner set up at the Bottom", output.ToString ());
		Assert.Contains ("[open] " + GameConstants.moreAppsLink, output.ToString ());
		Assert.Contains ("[billing] remove_ads: not paid", output.ToString ());
		Assert.Contains ("[billing] nothing to restore", output.ToString ());
		Assert.Contains ("[ads] interstitial-on-selection shown", output.ToString ());
		Run ("click No");
		Assert.Null (Find ("Exit dialog"));
		Run ("key Escape", "click Yes");
		Assert.True (Engine.quit);
		// Loading again after the quit gives a fresh menu for the Play button.
		Engine.Load ("Mainmenu2");
		Run ("click Play");
		Assert.Equal ("Mode Selection", Engine.scene);
	}

	[Fact]
	public void IntroPlaysThePantherInTurnThenGamePlay () {
		Engine.Load ("Intro");
		// At 0.75 s the first clip is still playing. Each later check falls 1.5 s on, in the
		// middle of the next clip: 2.25, 3.75 and 5.25 s, with the scene change by 6.75 s.
		Run ("wait 0.75");
		Assert.Equal ("Sleeping", Playing ("panther"));
		foreach (string clip in new string[] { "Wake Up", "Stand Up", "Jump" }) {
			Run ("wait 1.5");
			Assert.Equal (clip, Playing ("panther"));
		}
		Run ("wait 1.5");
		Assert.Equal ("GamePlay", Engine.scene);
		Engine.Load ("Intro");
		Run ("click Skip");
		Assert.Equal ("GamePlay", Engine.scene);
	}

	[Fact]
	public void LevelClockCountsDownToTimeUp () {
		// Level 1 is set before the load, so GamePlay starts with a 150-second clock, which the
		// test then checks through the Time preference.
		PlayerPrefs.SetInt ("Level", 1);
		Engine.Load ("GamePlay");
		Run ("wait 0.5");
		// 150 s is 2:30, and after 0.5 s the clock shows 149.5 s as 2:29.
		Assert.Equal ("2:29", Text ("Clock"));
		Assert.Equal (150, PlayerPrefs.GetInt ("Time"));
		Time.timeScale = 25f;
		// At timeScale 25 one wait takes 25 game seconds: 149.5 − 25 = 124.5, shown as 2:04.
		Run ("wait 1");
		Assert.Equal ("2:04", Text ("Clock"));
		Time.timeScale = 200f;
		// At timeScale 200 one wait takes 200 game seconds, more than the 124.5 left, so time runs
		// out.
		Run ("wait 1");
		Assert.Equal ("Game Over", Engine.scene);
		Assert.Equal ("TimeUp", PlayerPrefs.GetString ("GameOver"));
	}

	[Fact]
	public void StickMovesAndTurnsTheDeer () {
		Engine.Load ("GamePlay");
		Stick (0f, 1f);
		Run ("wait 1");
		Assert.InRange (Find ("Deer").transform.position.z, 4.5f, 6f);
		Assert.Equal ("deer_trotting", Playing ("deer_mesh"));
		Assert.NotNull (Find ("run sound"));
		Run ("move 272 96", "wait 1");
		// For a turn about y alone, forward.x is the sine of the turn, so 0.5 means a turn of
		// about 30 degrees.
		Assert.InRange (Find ("Deer").transform.forward.x, 0.4f, 0.6f);
		Assert.Equal ("deer_eating", Playing ("deer_mesh"));
		Assert.Null (Find ("run sound"));
		Run ("move 160 60", "wait 0.5");
		Assert.Equal ("deer_backward", Playing ("deer_mesh"));
		Run ("up", "click JumpButton");
		Assert.Equal ("deer_jumping", Playing ("deer_mesh"));
		Assert.Equal (0.6f, Find ("deer_mesh").animation ["deer_jumping"].speed);
		// The jump is started at half speed. Pressing Space mid-jump leaves the jump playing, and
		// afterwards timeScale is back at 1.
		Time.timeScale = 0.5f;
		Run ("wait 0.5", "key Space");
		Assert.Equal ("deer_jumping", Playing ("deer_mesh"));
		Assert.Equal (1f, Time.timeScale);
	}

	[Fact]
	public void AnimalsRunTheirRoutesOnlyWithTheDeerNear () {
		Engine.Load ("GamePlay");
		Run ("wait 0.5");
		Assert.Equal ("idleLookAround", Playing ("ZEBRA"));
		Assert.Equal ("Eating", Playing ("Wolf"));
		Assert.Equal (20f, Find ("ZEBRA").transform.position.z);
		Stick (0f, 1f);
		// The zebra sits at z 20. Its route only starts once the deer has run close enough, and it
		// then moves towards the deer's side.
		Run ("wait 1.5", "up");
		Assert.True (Find ("ZEBRA").GetComponent<Way_Points> ().enabled);
		Assert.Equal ("galop", Playing ("ZEBRA"));
		Assert.True (Find ("ZEBRA").transform.position.z < 20f);
	}

	[Fact]
	public void ChargingAnAnimalScoresAndKillsIt () {
		Engine.Load ("GamePlay");
		Stick (0f, 1f);
		// Until steps frames until the first score change, so the checks that follow see the
		// moment of the hit.
		Until (() => Text ("Score") != "0");
		Assert.Equal ("10", Text ("Score"));
		Assert.Equal (10, PlayerPrefs.GetInt ("scoreValue"));
		Assert.Equal ("10", Text ("Floating score(Clone)"));
		Assert.True (Find ("Floating score(Clone)").renderer.enabled);
		Assert.Equal ("deer_attack", Playing ("deer_mesh"));
		Assert.True (Find ("Second Camera").GetComponent<Camera> ().enabled);
		// The hit switches to the second camera at half time scale, and after the 3-second wait
		// both of these are back to normal.
		Assert.Equal (0.5f, Time.timeScale);
		Assert.Contains ("[sound] wolf_hit on Main Camera", output.ToString ());
		Assert.Contains ("[sound] zebra on Deer", output.ToString ());
		// The dead zebra loses its tag and stops its route.
		Assert.Equal ("Untagged", Find ("ZEBRA").tag);
		Assert.Equal ("death", Playing ("ZEBRA"));
		Assert.False (Find ("ZEBRA").GetComponent<Way_Points> ().enabled);
		Run ("wait 3");
		Assert.Null (Find ("Floating score(Clone)"));
		Assert.True (Find ("Main Camera").GetComponent<Camera> ().enabled);
	}

	[Fact]
	public void AnObstacleAheadIsAttacked () {
		Engine.Load ("GamePlay");
		Stick (0f, 1f);
		// The deer is stopped at 4.5 units from the zebra with an attack, but the score stays 0
		// because no hit has landed yet.
		Until (() => Vector3.Distance (Find ("Deer").transform.position, Find ("ZEBRA").transform.position) < 4.5f);
		Assert.Equal ("deer_attack", Playing ("deer_mesh"));
		Assert.True (Find ("Second Camera").GetComponent<Camera> ().enabled);
		Assert.Equal ("0", Text ("Score"));
	}

	[Fact]
	public void TheHunterShootsOnceAtAStillDeer () {
		Engine.Load ("GamePlay");
		// The hunters are placed close, then far at (12, 12) where no shot comes, then close
		// again. The deer is never steered, so it stands still throughout.
		Place ("Hunters", 0f, 4f);
		Run ("wait 1");
		Place ("Hunters", 12f, 12f);
		Run ("wait 2");
		Assert.DoesNotContain ("rifle_shot", output.ToString ());
		Place ("Hunters", 0f, 4f);
		Until (() => output.ToString ().Contains ("[sound] rifle_shot on Marine_Troop_rifle"));
		Assert.Equal ("deer_died", Playing ("deer_mesh"));
		Assert.Equal ("FireReady_squat", Playing ("Marine_Troop_rifle"));
		Assert.False (Find ("Deer").GetComponent<wolf> ().enabled);
		Until (() => Engine.scene == "Game Over");
		Assert.Equal ("over", PlayerPrefs.GetString ("GameOver"));
		// Split on a separator that occurs once gives two parts, so this proves exactly one shot.
		Assert.Equal (2, output.ToString ().Split ("[sound] rifle_shot").Length);
	}

	[Fact]
	public void PauseStopsTheClockAndTheStick () {
		PlayerPrefs.SetInt ("Level", 1);
		Engine.Load ("GamePlay");
		Run ("wait 0.5", "click Pause");
		string clock = Text ("Clock");
		Assert.NotNull (Find ("Pause dialog"));
		Assert.Null (Find ("Pause"));
		Assert.False (Find ("JoyStick").GetComponent<JoyStick> ().joystickEnabled);
		Run ("wait 2");
		Assert.Equal (clock, Text ("Clock"));
		Run ("click Resume", "wait 1");
		Assert.Null (Find ("Pause dialog"));
		Assert.True (Find ("JoyStick").GetComponent<JoyStick> ().joystickEnabled);
		Assert.NotEqual (clock, Text ("Clock"));
		Run ("click Pause", "click Restart");
		// Split gives one part more than the number of matches, so after subtracting 1 the value 2
		// counts the first load and the restart.
		Assert.Equal (2, output.ToString ().Split ("Loaded scene \"GamePlay\"").Length - 1);
		// The restart leaves the clock's counter at 0.
		Assert.Equal (0, GamePlay.time_chek);
		Run ("click Pause", "click Main menu");
		Assert.Equal ("Mainmenu2", Engine.scene);
	}

	[Fact]
	public void HittingEveryAnimalCompletesTheLevel () {
		Engine.Load ("GamePlay");
		Stick (0f, 1f);
		Until (() => Text ("Score") == "10");
		// The wolf group is placed 8 units ahead of the deer, which is still running, so a second
		// hit follows and ends the level.
		Place ("Wolf group", 0f, Find ("Deer").transform.position.z + 8f);
		Until (() => Engine.scene == "Game Over");
		Run ("wait 0.1");
		Assert.Equal ("LevelComplete", PlayerPrefs.GetString ("GameOver"));
		Assert.Equal (25, PlayerPrefs.GetInt ("Earning"));
		Assert.Equal (" 25", Text ("Earning"));
	}

	[Fact]
	public void GameOverSettlesACompletedLevel () {
		PlayerPrefs.SetString ("GameOver", "LevelComplete");
		PlayerPrefs.SetInt ("Level", 3);
		PlayerPrefs.SetInt ("UnlockedLevel", 3);
		PlayerPrefs.SetInt ("Earning", 25);
		PlayerPrefs.SetInt ("TotalEarning", 100);
		// These values stand for a finished level 3 with 25 earned, 100 saved before and 250
		// seconds played.
		PlayerPrefs.SetInt ("Time", 250);
		PlayerPrefs.SetInt ("scoreValue", 25);
		Engine.Load ("Game Over");
		Run ("wait 0.1");
		// Level 3 equals the unlocked level, so one more is unlocked. The total becomes 100 + 25 =
		// 125, and the game count goes from 0 to 1.
		Assert.Equal (4, PlayerPrefs.GetInt ("UnlockedLevel"));
		Assert.Equal (125, PlayerPrefs.GetInt ("TotalEarning"));
		Assert.Equal (1, PlayerPrefs.GetInt ("gameCount"));
		Assert.Equal ("3", Text ("Level"));
		// The time and earning texts begin with a space.
		Assert.Equal (" 250 Sec", Text ("Time"));
		Assert.Equal (" 125", Text ("TotalEarning"));
		Assert.Equal ("25", Text ("Score"));
		Assert.NotNull (Find ("LevelCompleteText"));
		Assert.Contains ("[sound] level_complete", output.ToString ());
		Run ("click Next");
		Assert.Equal (4, PlayerPrefs.GetInt ("Level"));
		Assert.Equal ("GamePlay", Engine.scene);
	}

	[Fact]
	public void StopwatchLeavesOutItsPauses () {
		Engine.Load ("Mode Selection");
		Timer timer = new GameObject ("timer").AddComponent<Timer> ();
		timer.StartTimer ();
		// 1.05 s is shown as 1 whole second.
		Run ("wait 1.05");
		Assert.Equal (1, timer.GetElapsedTime ());
		timer.pause ();
		Run ("wait 2");
		Assert.Equal (1, timer.GetElapsedTime ());
		timer.resume ();
		Run ("wait 1");
		timer.pause ();
		Run ("wait 3");
		timer.resume ();
		// The running time is 1.05 + 1 = 2.05 s, because the 2-second and 3-second pauses are left
		// out.
		Assert.InRange (timer.GetElapsedSeconds (), 2f, 2.1f);
		timer.Stop ();
		Assert.False (timer.isStarted);
	}

	[Fact]
	public void TimeBarShrinksWithTheLevelTime () {
		Engine.Load ("Mode Selection");
		GameTimer bar = new GameObject ("time bar").AddComponent<GameTimer> ();
		bar.SetTimeDuration (40f);
		bar.StartTime ();
		Run ("wait 2.05");
		// Each frame, OnGUI draws the back, the bar and the clock in that order, so index 1 is the
		// bar.
		Assert.Equal (new string[] { "timebar_back", "timebar", "timebar_clock" }, GUI.drawn.ConvertAll (d => d.Value.name));
		// After 2.05 of 40 s, about 5 percent of the time is gone, and the bar's width has shrunk
		// to match.
		Assert.InRange (GUI.drawn [1].Key.width, 189.5f, 190f);
		Assert.Equal (2, bar.GetElapsedTime ());
	}

	[Fact]
	public void UtilsScaleFromTheDesignSize () {
		Engine.Load ("Mode Selection");
		// The 1920 by 1080 screen against the 960 by 640 design size gives 480 × 2 = 960 across
		// and 320 × 1.6875 = 540 down.
		Screen.SetResolution (1920, 1080, true);
		Assert.Equal (960f, Utils.getX (480f));
		Assert.Equal (540f, Utils.getY (320f));
		Assert.Equal (960f, Utils.percX (480f));
		Assert.Equal (540f, Utils.percY (320f));
		// The 1.185 comes from the screen aspect 1920/1080 = 1.778 divided by the design aspect
		// 960/640 = 1.5.
		Assert.Equal (1.185f, Utils.getVector3 (new Vector3 (1f, 2f, 3f)).x, 3);
		Transform panel = new GameObject ("panel").transform;
		panel.localPosition = new Vector3 (2f, 1f, 0f);
		Assert.Equal (2.667f, Utils.getMultiObjectY (panel), 3);
		Utils.makeMultiresObject (panel);
		Assert.Equal (1.185f, panel.localScale.x, 3);
		Assert.Equal (1f, panel.localScale.y);
		// The panel is widened by 1.185 while its height is kept, and its x moves from 2 to 2 ×
		// 1.185 = 2.370.
		Assert.Equal (2.370f, panel.localPosition.x, 3);
		Assert.Equal (1.185f, Utils.getMultiObjectX (new GameObject ("other").transform), 3);
		Assert.Equal (1.185f, Utils.getMultiObjPosX (1f), 3);
		Assert.Equal (Application.internetReachability != NetworkReachability.NotReachable, Utils.isInternetConnected ());
		Input.keys.Add (KeyCode.Escape);
		// One frame copies Escape into the keys held now, with the previous frame not having it,
		// so GetKeyDown reports a new press.
		Engine.Frame ();
		Assert.True (new Utils ().isBackKeyPressed ());
	}

	[Fact]
	public void AClipsEndPlaysARandomNextClip () {
		Engine.Load ("GamePlay");
		// 3.5 s leaves room for the first clip to end and a random next one to begin.
		Run ("wait 3.5");
		Assert.Contains (Playing ("Coffin_Box"), new string[] { "idle", "idle2" });
	}
}
