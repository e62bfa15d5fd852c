/*
 * Each test drives the game's scenes through the Play base, which clears player preferences and
 * static flags first. It then loads a scene, feeds waits, clicks, keys and stick moves, and
 * asserts on text, animations, the scene name, stored preferences and captured console output.
 * Several tests set public fields or statics directly to reach branches that input alone would
 * not. Within one test, preferences carry over between scene loads.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules, branches and error paths that the jobs rest on.</summary>
public class RuleTests : Play {

	[Fact]
	public void ClockTextAndLevelTimes () {
		Engine.Load ("GamePlay");
		Run ("wait 0.5");
		// Half a second into the default level, the clock must read 33:19.
		Assert.Equal ("33:19", Text ("Clock"));
		PlayerPrefs.SetInt ("Level", 1);
		Engine.Load ("GamePlay");
		// At timeScale 95, the 1.1 waited seconds count as far more game time, so level 1's clock
		// reaches 45 quickly. The scale is put back because later loads in this test would
		// otherwise run fast too.
		Time.timeScale = 95f;
		Run ("wait 1.1");
		Assert.Equal ("45", Text ("Clock"));
		Time.timeScale = 1f;
		// Level 16 must end in Game Over within 0.1 seconds and store 0 as the time.
		PlayerPrefs.SetInt ("Level", 16);
		Engine.Load ("GamePlay");
		Run ("wait 0.1");
		Assert.Equal ("Game Over", Engine.scene);
		Assert.Equal (0, PlayerPrefs.GetInt ("Time"));
	}

	[Fact]
	public void AnObstacleFloatsItsPointsButAddsNone () {
		Engine.Load ("GamePlay");
		// Barrels sit six units straight ahead, and a full upward stick drives the deer into them.
		// The floating text shows 5, but Score must stay 0.
		Place ("Barrels", 0f, 6f);
		Stick (0f, 1f);
		Until (() => Find ("Floating score(Clone)") != null);
		Assert.Equal ("5", Text ("Floating score(Clone)"));
		Assert.Equal ("0", Text ("Score"));
		Assert.Equal ("die", Playing ("Coffin_Box"));
		Assert.Contains ("[sound] wood_hit on Deer", output.ToString ());
	}

	[Fact]
	public void AChargedHunterDiesAndNeverFires () {
		Engine.Load ("GamePlay");
		// The hunters sit eight units ahead. The hit must score 30, play the dying animation and
		// switch off the main camera.
		Place ("Hunters", 0f, 8f);
		Stick (0f, 1f);
		Until (() => Text ("Score") != "0");
		Assert.Equal ("30", Text ("Score"));
		Assert.Equal ("Daying_on_belt", Playing ("Marine_Troop_rifle"));
		Assert.False (Find ("Main Camera").GetComponent<Camera> ().enabled);
		// Releasing the stick and waiting four seconds checks that no rifle_shot sound is logged
		// and that the scene did not change.
		Run ("up", "wait 4");
		Assert.DoesNotContain ("rifle_shot", output.ToString ());
		Assert.Equal ("GamePlay", Engine.scene);
	}

	[Fact]
	public void EveryBulletHitBleeds () {
		Engine.Load ("GamePlay");
		// The bullet is the soldier's own prefab. Two passes check that a second hit also spawns
		// blood, not just the first.
		GameObject bullet = Find ("Marine_Troop_rifle").GetComponent<Soldier_Fire> ().actual_Bulet;
		for (int hit = 0; hit < 2; hit++) {
			Object.Instantiate (bullet, Find ("target").transform.position, Quaternion.identity);
			Until (() => Find ("blood(Clone)") != null);
			Run ("wait 0.5");
		}
	}

	[Fact]
	public void PauseWaitsForTheObjectiveAndTheTutorialShowsOnce () {
		Engine.Load ("GamePlay");
		Run ("wait 0.1");
		Assert.NotNull (Find ("Tutorial"));
		// With objective_chek at 0, the pause click must show no dialog and leave time_chek at 0.
		Objectives.objective_chek = 0;
		Run ("click Pause");
		Assert.Null (Find ("Pause dialog"));
		Assert.Equal (0, GamePlay.time_chek);
		Run ("wait 5");
		Assert.Null (Find ("Tutorial"));
		// Reloading keeps the stored preferences, so a tutorial already shown must not come back.
		Engine.Load ("GamePlay");
		Run ("wait 0.1");
		Assert.Null (Find ("Tutorial"));
	}

	[Fact]
	public void GameOverByOutcome () {
		PlayerPrefs.SetString ("GameOver", "TimeUp");
		Engine.Load ("Game Over");
		// Next's position is read before the outcome is applied, so Restart can be asserted to
		// take Next's place on TimeUp.
		Vector3 next = Find ("Game Over").GetComponent<GameOverScript> ().nextButton.transform.position;
		Run ("wait 0.1");
		Assert.NotNull (Find ("TimeUp"));
		Assert.Null (Find ("Next"));
		Assert.Null (Find ("LevelComplete"));
		Assert.Equal (next, Find ("Restart").transform.position);
		Assert.Contains ("[sound] game_over", output.ToString ());
		Run ("click Restart");
		Assert.Equal ("GamePlay", Engine.scene);
		PlayerPrefs.SetString ("GameOver", "over");
		Engine.Load ("Game Over");
		Run ("wait 0.1");
		Assert.NotNull (Find ("Crash"));
		Assert.Null (Find ("TimeUp"));
		Assert.Null (Find ("Next"));
		Run ("click MainMenu");
		Assert.Equal ("Level Selection", Engine.scene);
		PlayerPrefs.SetString ("GameOver", "LevelComplete");
		// RateUs is 1, the value a Yes answer stores in the rate test. Level 15 with level 16
		// unlocked must hide Next and leave UnlockedLevel at 16.
		PlayerPrefs.SetInt ("RateUs", 1);
		PlayerPrefs.SetInt ("Level", 15);
		PlayerPrefs.SetInt ("UnlockedLevel", 16);
		Engine.Load ("Game Over");
		Run ("wait 0.1");
		Assert.NotNull (Find ("LevelCompleteText"));
		Assert.NotNull (Find ("Restart"));
		Assert.Null (Find ("Next"));
		Assert.Equal (16, PlayerPrefs.GetInt ("UnlockedLevel"));
	}

	[Fact]
	public void RateDialogOnTheThirdGameUntilAnswered () {
		PlayerPrefs.SetString ("GameOver", "over");
		// A count of 2 makes this load the third game. The dialog shows and hides Restart, and the
		// stored count must read 1 afterwards.
		PlayerPrefs.SetInt ("gameCount", 2);
		Engine.Load ("Game Over");
		Run ("wait 0.1");
		Assert.NotNull (Find ("RateDialog"));
		Assert.Null (Find ("Restart"));
		Assert.Equal (1, PlayerPrefs.GetInt ("gameCount"));
		Run ("click No");
		Assert.Null (Find ("RateDialog"));
		Assert.NotNull (Find ("Restart"));
		Assert.Null (Find ("Next"));
		PlayerPrefs.SetInt ("gameCount", 2);
		Engine.Load ("Game Over");
		Run ("wait 0.1", "click Yes");
		Assert.Contains ("[open] " + GameConstants.rateUsLink, output.ToString ());
		Assert.Null (Find ("Next"));
		Assert.Equal (1, PlayerPrefs.GetInt ("RateUs"));
		// After Yes has stored RateUs, the same count no longer brings the dialog back.
		PlayerPrefs.SetInt ("gameCount", 2);
		Engine.Load ("Game Over");
		Run ("wait 0.1");
		Assert.Null (Find ("RateDialog"));
	}

	[Fact]
	public void RemoveAdsOnlyWhileTheFlagIsZero () {
		// A flag of 2 is not zero, so neither button may reach billing.
		PlayerPrefs.SetInt (GameConstants.remove_Ads_Preference_Tag, 2);
		Engine.Load ("Mainmenu2");
		Run ("click Remove ads", "click Restore");
		Assert.DoesNotContain ("[billing]", output.ToString ());
		// Setting the flag to 1 while the menu is open must remove the button within 0.1 seconds.
		PlayerPrefs.SetInt (GameConstants.remove_Ads_Preference_Tag, 1);
		Run ("wait 0.1");
		Assert.Null (Find ("Remove ads"));
		Engine.Load ("Mainmenu2");
		Run ("click Restore", "key Escape");
		Assert.NotNull (Find ("Exit dialog"));
		Assert.DoesNotContain ("[billing]", output.ToString ());
		// Split returns one piece more than there are matches, so 4 pieces means three ad log
		// lines across both loads.
		Assert.Equal (4, output.ToString ().Split ("[ads]").Length);
	}

	[Fact]
	public void StickClampsToItsRadiusAndSpeedFollowsTheLargerAxis () {
		Engine.Load ("GamePlay");
		// Asking for three radii up must clamp the knob to y 1.
		Stick (0f, 3f);
		Assert.Equal (1f, Find ("JoyStick").GetComponent<JoyStick> ().GetPosition ().y, 4);
		// Point 250 130 is 90 and 34 pixels from the rest point. The larger axis is 90 of 112, so
		// after one second the deer must be 3.6 to 4.4 units out.
		Run ("move 250 130", "wait 1");
		Assert.InRange (Vector3.Distance (Vector3.zero, Find ("Deer").transform.position), 3.6f, 4.4f);
		// Point 160 6 pulls 90 pixels down, which moves the deer back below z 3.5.
		Run ("move 160 6", "wait 1");
		Assert.True (Find ("Deer").transform.position.z < 3.5f);
		Run ("up");
		Assert.Equal (0f, Find ("JoyStick").GetComponent<JoyStick> ().GetPosition ().magnitude);
		// With the stick disabled, the jump button must start the eating animation.
		Find ("JoyStick").GetComponent<JoyStick> ().joystickEnabled = false;
		Run ("wait 0.5", "click JumpButton");
		Assert.Equal ("deer_eating", Playing ("deer_mesh"));
	}

	[Fact]
	public void RoutesChangeNodesWrapAndStartWhereTold () {
		Engine.Load ("GamePlay");
		Place ("ZEBRA group", 0f, 8f);
		Way_Points way = Find ("ZEBRA").GetComponent<Way_Points> ();
		Transform[] nodes = way.path.nodes;
		way.objectToMoveTowards = nodes [1];
		Run ("wait 0.1");
		Assert.Equal (1, way.currentNodeIndex);
		// On a circular path, reaching node 1 wraps the index to 0 and targets node 0, and
		// reaching node 0 targets node 1 again.
		way.transform.position = nodes [1].position;
		Run ("wait 0.1");
		Assert.Equal (0, way.currentNodeIndex);
		Assert.Same (nodes [0], way.objectToMoveTowards);
		way.transform.position = nodes [0].position;
		Run ("wait 0.1");
		Assert.Same (nodes [1], way.objectToMoveTowards);
		// On an open path, reaching node 1 must leave the index at 1.
		way.path.isCircular = false;
		way.transform.position = nodes [1].position;
		Run ("wait 0.1");
		Assert.Equal (1, way.currentNodeIndex);
		// setNewPath alone must hold the zebra still. setCustomStartNode sets it moving again from
		// index 0.
		way.setNewPath (way.path);
		Vector3 still = way.transform.position;
		Run ("wait 0.5");
		Assert.Equal (still, way.transform.position);
		way.setCustomStartNode (Find ("Deer"));
		Run ("wait 0.5");
		Assert.NotEqual (still, way.transform.position);
		Assert.Equal (0, way.currentNodeIndex);
	}

	[Fact]
	public void TimersToggleOncePerDurationAndResetWhenPushedPastNow () {
		Engine.Load ("Mode Selection");
		Timer timer = new GameObject ("timer").AddComponent<Timer> ();
		GameTimer bar = new GameObject ("time bar").AddComponent<GameTimer> ();
		timer.SetTimeDuration (1f);
		bar.SetTimeDuration (1f);
		timer.StartTimer ();
		bar.StartTime ();
		Run ("wait 1.05");
		// Toggle returns true once per elapsed duration, then false until the next one.
		Assert.True (timer.Toggle ());
		Assert.False (timer.Toggle ());
		Assert.True (bar.Toggle ());
		Assert.False (bar.Toggle ());
		// A paused bar does not toggle, and the second paused wait must not add to its elapsed
		// time.
		bar.Pause ();
		Assert.False (bar.Toggle ());
		Run ("wait 1");
		bar.Resume ();
		Assert.Equal (1, bar.GetElapsedTime ());
		timer.Increment (1f);
		Assert.Equal (1, timer.GetElapsedTime ());
		timer.Decrement (0.5f);
		Assert.InRange (timer.GetElapsedSeconds (), 1.5f, 1.6f);
		// Decrementing past the start stops the timer, and so does incrementing past now. The bar
		// instead keeps its elapsed time at 0.
		timer.Decrement (1f);
		Assert.False (timer.isStarted);
		timer.StartTimer ();
		timer.Increment (5f);
		Assert.False (timer.isStarted);
		bar.Increment (5f);
		Assert.Equal (0, bar.GetElapsedTime ());
		bar.Decrement (5f);
		Assert.Equal (0, bar.GetElapsedTime ());
	}
}
