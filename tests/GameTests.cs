/*
 * Runs each scene through Program.Start, then drives it with Engine.Step for frames and
 * Program.Handle for clicks, physics messages and waits, and checks the game's statics,
 * PlayerPrefs and the live scene objects. Every test starts from the state Program.Start builds,
 * and the constructor clears two UIManager statics that the scene does not reset. Timings rely on
 * the stub's fixed 60 frames a second, so a frame is 1/60 of a scaled second and, for example, 48
 * frames make 0.8 s. Since GameObject.Find only sees active objects, a null result covers both
 * hidden and destroyed panels.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The stand-in keeps static state: one test at a time, each from a fresh start.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>What each scene does, then the rules it rests on, grouped by part, driven as the example drives a scene.</summary>
public class GameTests
{
	/// <summary>
	/// xUnit builds a new instance for each test, so this runs before every test. It clears a
	/// pending countdown and any chosen passenger name left by an earlier test.
	/// </summary>
	public GameTests ()
	{
		UIManager.timercheck = false;
		UIManager.charactorname = null;
	}

	/// <summary>
	/// Only active objects are searched, so a hidden or destroyed object both give null.
	/// </summary>
	static GameObject Find (string name) => GameObject.Find (name);

	/// <summary>
	/// Each command must be accepted: if Program.Handle returns false the assertion fails, so a
	/// mistyped object or button name is caught here and not ignored silently.
	/// </summary>
	static void Play (params string[] lines)
	{
		foreach (var line in lines)
			Assert.True (Program.Handle (line));
	}

	/// <summary>
	/// Steps one frame at a time and returns how many frames passed before done held; it gives 0 if
	/// done already holds. It stops after 3600 frames, one minute at timeScale 1, so a condition
	/// that never comes true returns 3600 and does not hang.
	/// </summary>
	static int FramesUntil (Func<bool> done)
	{
		int frames = 0;
		for (; !done () && frames < 3600; frames++)
			Engine.Step (1);
		return frames;
	}

	// Splash

	[Fact]
	public void SplashFillsTheBarThenLoadsTheMainMenu ()
	{
		MainMenus.textmission = true;
		Program.Start ("Splash");
		var bar = Find ("Splash").GetComponent<Image> ();
		// Two frames give a fill of 0.06. The level stays unloaded through frame 33 and loads on
		// frame 34.
		Engine.Step (2);
		Assert.False (MainMenus.textmission);
		Assert.Equal (0.06, bar.fillAmount, 3);
		Engine.Step (31);
		Assert.Null (Application.loadedLevelName);
		Engine.Step (1);
		Assert.Equal ("MainMenu", Application.loadedLevelName);
	}

	// Pedestrians

	[Fact]
	public void PedestrianWalksItsNodesAndStandsAtAStop ()
	{
		Program.Start ("GamePlayss");
		Engine.Step (1);
		var ai = Find ("Pedestrian").GetComponent<AI> ();
		var clips = ai.GetComponent<Animation> ();
		Assert.Equal ("Node1", ai.curNode.name);
		Assert.True (clips.IsPlaying ("walk"));
		// Sixty frames are one scaled second. Precision 1 compares after rounding to one decimal.
		Engine.Step (60);
		Assert.Equal (-2, ai.transform.position.z, 1);
		FramesUntil (() => ai.speed == 0);
		Engine.Step (1);
		Assert.Contains (ai.preNode.name, new[] { "Node2", "Node3" });
		Assert.True (clips.IsPlaying ("idle"));
		// The wait at a stop has to last 178 to 661 frames, which is about 3 to 11 seconds.
		Assert.InRange (FramesUntil (() => ai.speed == 2), 178, 661);
		Engine.Step (1);
		Assert.True (clips.IsPlaying ("walk"));
	}

	[Fact]
	public void PedestrianNeverTurnsBackAndStopsOnlyAtTheRedLight ()
	{
		Program.Start ("GamePlayss");
		Engine.Step (1);
		var ai = Find ("Pedestrian").GetComponent<AI> ();
		// Turning doesActions off lets the walk be followed node by node, with the only stop the
		// test allows being the red light at Node3.
		ai.doesActions = false;
		var path = new List<string> { ai.curNode.name };
		bool stood = false;
		// After 10 picks of the node it came from, curNode is null and it stops.
		for (int frame = 0; frame < 3600 && ai.curNode != null; frame++) {
			Engine.Step (1);
			if (ai.curNode != null && ai.curNode.name != path[^1])
				path.Add (ai.curNode.name);
			if (ai.speed == 0) {
				Assert.Equal ("Node3", ai.preNode.name);
				stood = true;
			}
		}
		Assert.True (stood);
		// Comparing each node with the one two places back catches a walk that goes straight back
		// to the node it came from.
		for (int i = 2; i < path.Count; i++)
			Assert.NotEqual (path[i - 2], path[i]);
	}

	// Zombie

	[Fact]
	public void ZombieLeavesItsGroupChasesAndKillsThePlayer ()
	{
		Program.Start ("FirstPerson");
		Engine.Step (1);
		Play ("click missionok");
		var enemy = Find ("Enemy");
		var clips = enemy.GetComponent<Animation> ();
		Assert.Contains (new[] { "TZ_aggresive_walk_A", "TZ_calm-A_walk", "TZ_calm-B_walk", "TZ_calm-C_walk" }, clips.IsPlaying);
		// The first Follow trigger and the one a second later must together draw the zombie out of
		// EnemyGroup and leave it the only Enemy. Its z is then 10 less its chase speed.
		Play ("OnTriggerEnter Enemy Follow", "wait 1", "OnTriggerEnter Enemy Follow");
		Assert.True (enemy.GetComponent<AudioSource> ().enabled);
		Assert.Null (Find ("EnemyGroup"));
		Assert.Same (enemy, Find ("Enemy"));
		Assert.Equal (10 - enemy.GetComponent<EnemyController> ().speed, enemy.transform.position.z, 2);
		Play ("OnTriggerEnter Enemy Player");
		Assert.True (clips.IsPlaying ("TZ_aggresive_attack_A"));
		// After the attack starts, 47 frames (0.783 s) leave dead at 0 and the 48th frame (0.8 s)
		// sets it to 1.
		Engine.Step (47);
		Assert.Equal (0, PlayerPrefs.GetInt ("dead"));
		Engine.Step (1);
		Assert.Equal (1, PlayerPrefs.GetInt ("dead"));
	}

	[Fact]
	public void ZombieWalksOrRunsAndSlowsDownOnceThePlayerLeaves ()
	{
		Program.Start ("FirstPerson");
		Engine.Step (1);
		Play ("click missionok", "OnTriggerEnter Enemy Follow");
		var zombie = Find ("Enemy").GetComponent<EnemyController> ();
		var chase = zombie.speed;
		// The chase is either a walk at speed 2 or a run at speed 6, each with its own clip.
		Assert.True (chase == 2 && zombie.anim.IsPlaying ("TZ_aggresive_walk_A") || chase == 6 && zombie.anim.IsPlaying ("TZ_aggresive_run_A"));
		// After the player leaves, the speed is unchanged at 0.9 s and has dropped by 1.1 s: 2
		// becomes 1 and 6 becomes 2.
		Play ("OnTriggerExit Enemy Player", "wait 0.9");
		Assert.Equal (chase, zombie.speed);
		Play ("wait 0.2");
		Assert.Equal (chase == 2 ? 1 : 2, zombie.speed);
	}

	// Gun

	[Fact]
	public void GunShootsReloadsLeavesAHoleAndGetsReady ()
	{
		Program.Start ("FirstPerson");
		Engine.Step (1);
		Play ("click missionok");
		// Step skips Update on a disabled behaviour, so raycasthitt takes no part in these gun
		// checks.
		Find ("Camera").GetComponent<raycasthitt> ().enabled = false;
		var gun = Find ("Gun");
		var clips = gun.GetComponent<Animation> ();
		var sound = gun.GetComponent<AudioSource> ();
		Play ("wait 2");
		Assert.True (clips.IsPlaying ("Gun05Idle"));
		Play ("click ShootButton");
		Assert.Equal (1, PlayerPrefs.GetInt ("firehit"));
		Assert.True (gun.GetComponent<ParticleSystem> ().isPlaying);
		Assert.True (clips.IsPlaying ("Gun05Shoot"));
		Assert.True (sound.isPlaying);
		Assert.Equal ("Shot", sound.clip.name);
		// Counting from the click, firehit is back to 0 by 0.2 s and the reload has started by 0.8
		// s. The bullet hole sits at BulletHoles by 1.1 s, the BulletHol clip is set by 1.7 s, and
		// the gun is idle again by 1.9 s.
		Play ("wait 0.2");
		Assert.Equal (0, PlayerPrefs.GetInt ("firehit"));
		Play ("wait 0.6");
		Assert.True (clips.IsPlaying ("Gun05Reload"));
		Assert.Equal ("Reload", sound.clip.name);
		Play ("wait 0.3");
		Assert.Equal (Find ("BulletHoles").transform.position, Find ("BuitHol(Clone)").transform.position);
		Play ("wait 0.6");
		Assert.Equal ("BulletHol", sound.clip.name);
		Assert.True (clips.IsPlaying ("Gun05Reload"));
		Play ("wait 0.2");
		Assert.True (clips.IsPlaying ("Gun05Idle"));
	}

	[Fact]
	public void GunDoesNothingWhileNotReady ()
	{
		Program.Start ("FirstPerson");
		Engine.Step (1);
		Play ("click missionok");
		Find ("Camera").GetComponent<raycasthitt> ().enabled = false;
		var clips = Find ("Gun").GetComponent<Animation> ();
		// A click on reload starts a reload, and a shot during it is ignored: at 1.4 s it is still
		// reloading with no shot fired. By 1.6 s a shot works, and a reload clicked right after
		// that shot does not replace the Shoot clip.
		Play ("click ReloadGun", "click ShootButton", "wait 1.4", "click ShootButton");
		Assert.True (clips.IsPlaying ("Gun05Reload"));
		Assert.Equal (0, PlayerPrefs.GetInt ("firehit"));
		Play ("wait 0.2", "click ShootButton", "click ReloadGun");
		Assert.Equal (1, PlayerPrefs.GetInt ("firehit"));
		Assert.True (clips.IsPlaying ("Gun05Shoot"));
	}

	// Shot hits

	[Fact]
	public void ShotKillsTheEnemyAhead ()
	{
		Program.Start ("FirstPerson");
		Engine.Step (1);
		var enemy = Find ("Enemy");
		// Three frames (0.05 s) after the click, the shot is spent and the enemy ahead is dead. It
		// has lost its controller and collider, its sound is off, and it has been taken out of its
		// group.
		Play ("click missionok", "click ShootButton", "wait 0.05");
		Assert.Equal (0, PlayerPrefs.GetInt ("firehit"));
		Assert.Contains (new[] { "TZ_death_A", "TZ_death_B", "TZ_death_C", "TZ_death_D" }, enemy.GetComponent<Animation> ().IsPlaying);
		Assert.False (enemy.GetComponent<AudioSource> ().enabled);
		Assert.Null (enemy.GetComponent<EnemyController> ());
		Assert.Null (enemy.GetComponent<Collider> ());
		Assert.Null (enemy.transform.parent);
	}

	[Fact]
	public void ShotAtAnythingElseIsSpent ()
	{
		Program.Start ("FirstPerson");
		Engine.Step (1);
		var enemy = Find ("Enemy");
		// Without the Enemy tag the same hit kills nothing, yet firehit still drops to 0.
		enemy.tag = "Untagged";
		Play ("click missionok", "click ShootButton", "wait 0.05");
		Assert.Equal (0, PlayerPrefs.GetInt ("firehit"));
		Assert.NotNull (enemy.GetComponent<EnemyController> ());
		// A shot into nothing is spent too: turning onto an enemy right after kills nothing.
		enemy.tag = "Enemy";
		enemy.transform.position = new Vector3 (5, 0, 10);
		Play ("wait 2", "click ShootButton", "wait 0.02");
		enemy.transform.position = new Vector3 (0, 0, 10);
		Play ("wait 0.05");
		Assert.NotNull (enemy.GetComponent<EnemyController> ());
	}

	// Zombie level screen

	[Fact]
	public void ZombieScreenWaitsForTheMissionAndShowsItsDialogs ()
	{
		// The saved dead and levelComplete flags are cleared at start, and music=1 mutes the
		// Canvas sound. The player starts at one of six z positions, 0 down to -5, and the game
		// stays frozen at timeScale 0 until the mission is accepted.
		Program.Start ("FirstPerson", "music=1", "dead=1", "levelComplete=1", "Levelno=4", "unlock=2");
		Engine.Step (1);
		Assert.Contains (Find ("Player").transform.position.z, new float[] { 0, -1, -2, -3, -4, -5 });
		Assert.Equal (0, Time.timeScale);
		Assert.True (Find ("Canvas").GetComponent<AudioSource> ().mute);
		Assert.Equal (0, PlayerPrefs.GetInt ("dead") + PlayerPrefs.GetInt ("levelComplete"));
		Play ("click missionok");
		Assert.Equal (1, Time.timeScale);
		Assert.Null (Find ("MissionStatement"));
		Play ("click pauseBtn");
		Assert.Equal (0, Time.timeScale);
		Assert.NotNull (Find ("Pauaudialog"));
		Play ("click ResumeBtn");
		Assert.Equal (1, Time.timeScale);
		Assert.Null (Find ("Pauaudialog"));
		Play ("click shotGunweapon");
		Assert.NotNull (Find ("shotgunshotBTN"));
		Assert.Null (Find ("pistolshotBTN"));
		Play ("click Pistolweapon");
		Assert.Null (Find ("shotgunshotBTN"));
		Assert.NotNull (Find ("pistolshotBTN"));
		// A dead flag set during play is noticed within one frame: it freezes the game, shows
		// DeadBlood and resets the flag to 0.
		PlayerPrefs.SetInt ("dead", 1);
		Engine.Step (1);
		Assert.Equal (0, Time.timeScale);
		Assert.NotNull (Find ("DeadBlood"));
		Assert.Equal (0, PlayerPrefs.GetInt ("dead"));
		// Completing level 4 raises unlock to 5, and NextBtn then stores Levelno 5 and reloads
		// FirstPerson behind LoadingDialog.
		PlayerPrefs.SetInt ("levelComplete", 1);
		Engine.Step (1);
		Assert.NotNull (Find ("CompleteDialog"));
		Assert.Equal (5, PlayerPrefs.GetInt ("unlock"));
		Play ("click NextBtn");
		Assert.Equal (5, PlayerPrefs.GetInt ("Levelno"));
		Assert.NotNull (Find ("LoadingDialog"));
		Assert.Equal ("FirstPerson", Application.loadedLevelName);
	}

	[Theory]
	[InlineData ("FirstPerson", "RestartBtn", "FirstPerson", null)]
	[InlineData ("FirstPerson", "MainMenuBtn", "MainMenu", "LoadingDialog")]
	[InlineData ("GamePlayss", "Restart", "GamePlayss", "Loading")]
	[InlineData ("GamePlayss", "Reply", "GamePlayss", "Loading")]
	[InlineData ("GamePlayss", "MainMenu", "MainMenu", "Loading")]
	[InlineData ("GamePlayss", "Gerage", "Vehicle Selection", "Loading")]
	public void ButtonsLoadTheirLevel (string scene, string button, string level, string panel)
	{
		// Restart on FirstPerson has no panel to check, so the panel column is null for it.
		Program.Start (scene);
		Engine.Step (1);
		Play ("click " + button);
		Assert.Equal (level, Application.loadedLevelName);
		Assert.True (panel == null || Find (panel) != null);
		// Step clears the whole scene at the end of a frame in which a level was loaded, so no
		// object is left live.
		Engine.Step (1);
		Assert.Empty (Engine.Live ());
	}

	[Theory]
	[InlineData ("GamePlayss", "Next", 12)]
	[InlineData ("FirstPerson", "NextBtn", 20)]
	public void NextWrapsBackToTheFirstLevel (string scene, string button, int last)
	{
		// The last level is 12 on the taxi screen and 20 on the zombie screen; Next past it stores
		// Levelno 1.
		Program.Start (scene, "Levelno=" + last);
		Engine.Step (1);
		Play ("click " + button);
		Assert.Equal (1, PlayerPrefs.GetInt ("Levelno"));
	}

	[Fact]
	public void UnlockNeverFallsOnEitherScreen ()
	{
		// Finishing level 5 would unlock 6, which is lower than the saved 7, so unlock has to stay
		// at 7.
		Program.Start ("GamePlayss", "Levelno=5", "unlock=7");
		Engine.Step (1);
		Play ("click CompletedDia");
		Assert.Equal (7, PlayerPrefs.GetInt ("unlock"));
		// The same check runs on the zombie screen, where the completion comes from the
		// levelComplete flag and not from a click.
		Program.Start ("FirstPerson", "Levelno=5", "unlock=7");
		Engine.Step (1);
		PlayerPrefs.SetInt ("levelComplete", 1);
		Engine.Step (1);
		Assert.NotNull (Find ("CompleteDialog"));
		Assert.Equal (7, PlayerPrefs.GetInt ("unlock"));
	}

	// Level set-up

	[Fact]
	public void LevelSetUpSpawnsTheLevelAndItsMission ()
	{
		Program.Start ("FirstPerson", "Levelno=3");
		Engine.Step (1);
		// The spawned level carries the "(Clone)" suffix that Instantiate adds to a copy with no
		// parent.
		Assert.NotNull (Find ("Level3(Clone)"));
		Assert.StartsWith ("They are safe for now", Find ("missionText").GetComponent<Text> ().text);
		Assert.Equal ("Mission 3", Find ("MissionNo").GetComponent<Text> ().text);
	}

	[Fact]
	public void LevelnoPastTwentySpawnsNoLevel ()
	{
		Program.Start ("FirstPerson", "Levelno=21");
		Engine.Step (1);
		// With Levelno 21 no object copied this way is live, and the mission text is left empty.
		Assert.DoesNotContain (Engine.Live (), g => g.name.EndsWith ("(Clone)"));
		Assert.Equal ("", Find ("missionText").GetComponent<Text> ().text);
	}

	// Taxi car

	[Fact]
	public void TaxiTakesHitsAndCompletesAfterLevelnoDropOffs ()
	{
		Program.Start ("GamePlayss", "Levelno=2", "charactorname=Rashid");
		// The timer is set before the first frame, so the test can check that the first drop-off
		// stops it.
		UIManager.timercheck = true;
		UIManager.leveltime = 100;
		Engine.Step (1);
		// The traffic spawner rides under the car, so it follows the car's moves.
		Assert.Same (Find ("Car").transform, Find ("TraficSpawner").transform.parent);
		Play ("OnCollisionEnter Car TrafficCar");
		// One traffic hit takes a quarter off the health bar, leaving 0.75; four hits empty it, as
		// the game-over test shows.
		Assert.Equal (0.75, Find ("Healthbar").GetComponent<Image> ().fillAmount, 3);
		Play ("OnTriggerStay Car Spot1");
		// A second physics step in the same frame counts the spot once.
		Program.Handle ("OnTriggerStay Car Spot1");
		Play ("wait 0.1");
		Assert.False (UIManager.timercheck);
		Assert.Null (Find ("Spot1"));
		// Rashid is second in the passenger list, so his drop-off makes Charactor2.
		Assert.NotNull (Find ("Charactor2(Clone)"));
		Assert.Equal (Find ("Passenger").transform.position, Find ("Charactor").transform.position);
		Play ("wait 2");
		Assert.Null (Find ("CompleteDialog"));
		// With Levelno 2 the second drop-off completes the level, and the dialog appears between
		// 1.9 and 2.1 s after it.
		Play ("OnTriggerStay Car Spot2", "wait 1.9");
		Assert.Null (Find ("CompleteDialog"));
		Play ("wait 0.2");
		Assert.NotNull (Find ("CompleteDialog"));
	}

	[Theory]
	[InlineData (0, true, false)]
	[InlineData (1, false, false)]
	[InlineData (2, false, true)]
	public void SteeringFollowsTheSavedControl (int control, bool accelerometer, bool wheel)
	{
		Program.Start ("GamePlayss", "vehicleController=" + control);
		var car = Find ("Car").GetComponent<RCCCarControllerV2> ();
		// Both flags are set to the opposite of what is expected before the first frame, so the
		// asserts show that the scene's start sets them from vehicleController.
		car.useAccelerometerForSteer = !accelerometer;
		car.steeringWheelControl = !wheel;
		Engine.Step (1);
		Assert.Equal (accelerometer, car.useAccelerometerForSteer);
		Assert.Equal (wheel, car.steeringWheelControl);
	}

	[Fact]
	public void SoundOffSilencesTheCarUntilSoundComesOn ()
	{
		Program.Start ("GamePlayss", "sound=1");
		var car = Find ("Car").GetComponent<RCCCarControllerV2> ();
		// The volume is set to 1 before the first frame, so the 0 that follows can only come from
		// sound=1 being applied at start.
		car.maxEngineSoundVolume = 1;
		Engine.Step (1);
		Assert.Equal (0, car.maxEngineSoundVolume);
		Play ("click carsoundOn");
		Assert.Equal (0.51f, car.maxEngineSoundVolume);
	}

	[Fact]
	public void ParkingCountsOnlyAtOneKmhOrLess ()
	{
		Program.Start ("GamePlayss", "Levelno=1");
		Engine.Step (1);
		var dashboard = Find ("Canvas").GetComponent<RCCDashboardInputs> ();
		// At 1.5 km/h a stay in the spot counts for nothing even after 3 s; at exactly 1 it
		// completes level 1.
		dashboard.KMH = 1.5f;
		Play ("OnTriggerStay Car Spot1", "wait 3");
		Assert.NotNull (Find ("Spot1"));
		Assert.Null (Find ("CompleteDialog"));
		dashboard.KMH = 1;
		Play ("OnTriggerStay Car Spot1", "wait 3");
		Assert.NotNull (Find ("CompleteDialog"));
	}

	[Fact]
	public void FourthTrafficHitOpensTheGameOverDialog ()
	{
		Program.Start ("GamePlayss");
		Engine.Step (1);
		Play ("OnCollisionEnter Car TrafficCar", "OnCollisionEnter Car TrafficCar", "OnCollisionEnter Car TrafficCar");
		Assert.Null (Find ("GameOverDialog"));
		Play ("OnCollisionEnter Car TrafficCar");
		// Four hits of a quarter each leave the bar at 0, and only the fourth opens
		// GameOverDialog.
		Assert.Equal (0, Find ("Healthbar").GetComponent<Image> ().fillAmount);
		Assert.NotNull (Find ("GameOverDialog"));
	}

	// Taxi level screen

	[Fact]
	public void TaxiScreenStartsDropsCompletesAndMovesOn ()
	{
		Program.Start ("GamePlayss", "music=1", "Scoresss=9", "PassengerPic=9", "Levelno=5", "unlock=3", "earning=100");
		// These are set against what the scene's start should restore: timeScale 1, sound
		// unpaused, Playerposition 0, and Scoresss and PassengerPic cleared.
		Time.timeScale = 0;
		AudioListener.pause = true;
		FinishLine.Playerposition = 4;
		Engine.Step (1);
		Assert.Equal (1, Time.timeScale);
		Assert.False (AudioListener.pause);
		Assert.Equal (0, FinishLine.Playerposition);
		Assert.Equal (0, PlayerPrefs.GetInt ("Scoresss") + PlayerPrefs.GetInt ("PassengerPic"));
		Assert.True (Find ("Canvas").GetComponent<AudioSource> ().mute);
		Assert.Equal ("", Find ("Timer").GetComponent<Text> ().text);
		// Each passenger name spawns its own model, numbered 1 to 4 in this order.
		foreach (var (name, n) in new[] { ("Ahtesham", 1), ("Rashid", 2), ("Salman", 3), ("Yasir", 4) }) {
			UIManager.charactorname = name;
			Play ("click ChacterDrop");
			Assert.NotNull (Find ("Charactor" + n + "(Clone)"));
		}
		Play ("click GameOverDialogss", "click GameOvers", "click scoreanimationOn");
		Assert.NotNull (Find ("GameOverDialog"));
		Assert.NotNull (Find ("GameOver"));
		Assert.NotNull (Find ("ScoreAnimation"));
		Play ("click ScoreanimationOFF", "click pause");
		Assert.Null (Find ("ScoreAnimation"));
		Assert.NotNull (Find ("PauseDialog"));
		Play ("click Resume");
		Assert.Null (Find ("PauseDialog"));
		PlayerPrefs.SetInt ("Scoresss", 30);
		PlayerPrefs.SetInt ("PassengerPic", 2);
		// Completing the level adds Scoresss to earning (100 + 30 = 130) and freezes the game. It
		// shows PassengerPic 2 as the completed time, raises unlock to Levelno + 1 = 6, and Next
		// then stores Levelno 6.
		Play ("click CompletedDia");
		Assert.Equal (130, PlayerPrefs.GetInt ("earning"));
		Assert.Equal (0, Time.timeScale);
		Assert.NotNull (Find ("CompleteDialog"));
		Assert.Equal ("2", Find ("CompletedTime").GetComponent<Text> ().text);
		Assert.Equal ("30", Find ("Scorecount").GetComponent<Text> ().text);
		Assert.Equal (6, PlayerPrefs.GetInt ("unlock"));
		Play ("click Next");
		Assert.Equal (6, PlayerPrefs.GetInt ("Levelno"));
		Assert.Equal ("GamePlayss", Application.loadedLevelName);
	}

	[Fact]
	public void CountdownShowsWholeSecondsHoldsInPauseAndEndsTheGame ()
	{
		Program.Start ("GamePlayss");
		UIManager.timercheck = true;
		UIManager.leveltime = 3;
		Engine.Step (1);
		var timer = Find ("Timer").GetComponent<Text> ();
		// A leveltime of 3 shows as "3 s". Five seconds in pause leave it at 3, and one second
		// after Resume shows "2 s".
		Assert.Equal ("3 s", timer.text);
		Play ("click pause", "wait 5", "click Resume", "wait 1");
		Assert.Equal ("2 s", timer.text);
		Assert.Null (Find ("GameOver"));
		// Two more seconds run the count out: the game freezes and GameOver is shown.
		Play ("wait 2");
		Assert.Equal (0, Time.timeScale);
		Assert.NotNull (Find ("GameOver"));
	}
}
