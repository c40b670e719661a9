/*
 * Drives the game's scripts through Screens.Build and Screens.Act as the example does, then checks
 * what the objects, Time, AudioListener and PlayerPrefs show. Each Open builds a fresh screen, but
 * PlayerPrefs, Time.timeScale, AudioListener.pause, the offline flag and GlobalVars outlive it, so
 * the constructor resets the first four and a test sets the others itself. Objects are checked
 * through GameObject.Find, which sees only active ones, so a dialog or flame counts as shown only
 * once a script has switched it on. Outcomes picked by Random.Range are covered by UntilAll, which
 * reruns a fresh screen until each has appeared.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// One test a job of the design, through the screens as the example builds them, then the rules
/// that the jobs rest on.
/// </summary>
public class GameTests {

	public GameTests () {
		// The values are loaded before they are cleared, so the file is not read again and saves
		// from earlier runs stay out.
		PlayerPrefs.DeleteAll ();
		// A pause sets this to 0, and Frame then stops advancing Time.time, so no Destroy would
		// come due in later tests.
		Time.timeScale = 1f;
		AudioListener.pause = false;
		// While this is true isConnectInternet reports no connection.
		AndroidNativeFunctions.offline = false;
	}

	/// <summary>
	/// Builds the screen and carries out the actions as the example does.
	/// </summary>
	static void Open (string screen, params string[] actions) {
		Assert.True (Screens.Build (screen));
		Do (actions);
	}

	static void Do (params string[] actions) {
		foreach (string action in actions) {
			// The action is the message, so a failure names the action that nothing on the screen
			// answered.
			Assert.True (Screens.Act (action), action);
		}
	}

	static bool On (string name) {
		// Wired GameObjects start inactive, so true means a script activated this one.
		return GameObject.Find (name) != null;
	}

	static string SpriteOf (string name) {
		// Wired sprites are blank and named after their field, so the name tells which field the
		// script assigned.
		return GameObject.Find (name).GetComponent<Image> ().sprite.name;
	}

	static string TextOf (string name) {
		return GameObject.Find (name).GetComponent<Text> ().text;
	}

	static string ClipPlaying () {
		return GameObject.Find ("spider_myOldOne").GetComponent<Animation> ().clip;
	}

	/// <summary>
	/// Runs a random outcome on fresh screens until each of the outcomes has shown.
	/// </summary>
	static void UntilAll (string[] outcomes, Func<string> run) {
		HashSet<string> seen = new HashSet<string> ();
		// The loop stops once every outcome is seen; after 300 runs short of that, the Assert
		// below fails.
		for (int i = 0; i < 300 && seen.Count < outcomes.Length; i++) {
			string outcome = run ();
			// An outcome outside the list fails at once.
			Assert.Contains (outcome, outcomes);
			seen.Add (outcome);
		}
		Assert.Equal (outcomes.Length, seen.Count);
	}

	[Fact]
	public void TurboButtonShowsItsSpriteAndFlames () {
		Open ("ExtremeBikeRacing", "pressTurboOn");
		Assert.Equal ("Bt_On", SpriteOf ("UImagen"));
		// The flames start inactive; the button turns all five on and pressTurboOff turns them off
		// again.
		Assert.True (On ("flame1") && On ("flame2") && On ("flame3") && On ("flame4") && On ("flame5"));
		Do ("pressTurboOff");
		Assert.Equal ("Bt_off", SpriteOf ("UImagen"));
		Assert.False (On ("flame1") || On ("flame2") || On ("flame3") || On ("flame4") || On ("flame5"));
	}

	[Fact]
	public void BadGuyHittingThePlayerBikePlaysCrashAndDeath () {
		UntilAll (new[] { "death1", "death2" }, () => {
			// BadGuy1's scripts get OnCollisionEnter with PlayerBike's BoxCollider.
			Open ("ExtremeBikeRacing", "collide:BadGuy1:PlayerBike");
			Assert.True (GameObject.Find ("crashAudioControl").GetComponent<AudioSource> ().played);
			return ClipPlaying ();
		});
	}

	[Fact]
	public void BulletKillsABadGuy () {
		UntilAll (new[] { "jump", "attack1", "death1" }, () => {
			// hits adds up across runs, so each run starts from none for the check below.
			PlayerPrefs.DeleteAll ();
			Open ("ExtremeBikeRacing", "trigger:Bala:BadGuy2");
			GameObject rider = GameObject.Find ("BadGuy2");
			Assert.True (rider.GetComponent<trafficBike> ().isDead);
			Assert.False (rider.GetComponent<BoxCollider> ().enabled);
			// "jump" is the miss: no crash sound, boost audio left enabled, no hit counted.
			bool hit = ClipPlaying () != "jump";
			Assert.Equal (hit, GameObject.Find ("crashAudioControl").GetComponent<AudioSource> ().played);
			Assert.Equal (!hit, GameObject.Find ("boostAudioControl").GetComponent<AudioSource> ().enabled);
			Assert.Equal (hit ? 1 : 0, PlayerPrefs.GetInt ("hits", 0));
			// A hit rider leaves the scene between these two waits; a jumping one stays.
			Do ("wait:1.4");
			Assert.True (On ("BadGuy2"));
			Do ("wait:0.1");
			Assert.Equal (!hit, On ("BadGuy2"));
			return ClipPlaying ();
		});
	}

	[Fact]
	public void BikeSelectionBrowsesWithWrapAndGoes () {
		// Left from the first bike wraps to the fourth, which is locked.
		Open ("BikeSelection", "pressFlechaIzq");
		Assert.Equal ("moto_4", SpriteOf ("moto"));
		Assert.Equal ("moto_lock4", SpriteOf ("motoLock"));
		Assert.Equal ("unlock", SpriteOf ("go_btn"));
		Do ("pressGo");
		Assert.True (On ("UnlockDialog"));
		// Go on a locked bike opens the dialog and loads nothing.
		Assert.Null (Engine.loadedScene);
		Do ("pressNoUnlockDialog", "pressFlechaDer");
		Assert.Equal ("moto_1", SpriteOf ("moto"));
		Assert.False (GameObject.Find ("motoLock").GetComponent<Image> ().enabled);
		Do ("pressGo");
		Assert.Equal ("LevelSelection", Engine.loadedScene);
		Assert.Equal (1, PlayerPrefs.GetInt ("moto", 0));
	}

	[Fact]
	public void BikeSelectionBuysABikeForCoins () {
		// Set before the build, so the value is in place when the screen's first frame runs.
		PlayerPrefs.SetInt ("money", 1500);
		Open ("BikeSelection", "pressFlechaIzq", "pressGo", "pressNoUnlockDialog");
		Assert.False (On ("UnlockDialog") || On ("Emergente"));
		Do ("pressGo", "pressYesUnlockDialog");
		Assert.False (On ("UnlockDialog") || On ("Emergente"));
		Assert.Equal (1, PlayerPrefs.GetInt ("moto_4_lock", 0));
		// Bike 4 costs 1000: 1500 - 1000 = 500.
		Assert.Equal (500, PlayerPrefs.GetInt ("money", 0));
		Assert.Equal ("500", TextOf ("TextMoney"));
		// The bought bike stays open after browsing away and back.
		Do ("pressFlechaDer", "pressFlechaIzq");
		Assert.False (GameObject.Find ("motoLock").GetComponent<Image> ().enabled);
		Assert.Equal ("go", SpriteOf ("go_btn"));
		// 500 coins are short of bike 2.
		Do ("pressFlechaDer", "pressFlechaDer", "pressGo", "pressYesUnlockDialog");
		Assert.True (On ("MessageNoMoney"));
		Assert.False (On ("UnlockDialog"));
		Assert.Equal (0, PlayerPrefs.GetInt ("moto_2_lock", 0));
		Assert.Equal (500, PlayerPrefs.GetInt ("money", 0));
		Do ("pressOkMessageNoMoney");
		Assert.False (On ("MessageNoMoney") || On ("Emergente"));
	}

	[Fact]
	public void BikeSelectionPaysCoinsForAVideo () {
		PlayerPrefs.SetInt ("money", 999);
		Open ("BikeSelection", "pressFlechaDer", "pressGo", "pressYesUnlockDialog", "doYesVideo");
		// One video pays 100: 999 + 100 = 1099.
		Assert.Equal (1099, PlayerPrefs.GetInt ("money", 0));
		Assert.Equal ("1099", TextOf ("TextMoney"));
		Assert.False (On ("MessageNoMoney") || On ("Emergente"));
		// The reward is paid once.
		Do ("doReward");
		Assert.Equal (1099, PlayerPrefs.GetInt ("money", 0));
		// The video is used up, so the forced ad pays.
		Do ("doYesVideo");
		Assert.Equal (1199, PlayerPrefs.GetInt ("money", 0));
		// Offline, the video pays nothing and no dialog stays open.
		Do ("pressGo", "offline", "doYesVideo");
		Assert.Equal (1199, PlayerPrefs.GetInt ("money", 0));
		Assert.False (On ("Emergente"));
	}

	[Fact]
	public void BikeSelectionAndControlsGoBackToTheMainMenu () {
		// Escape is released only for the one frame that Act runs.
		foreach (string screen in new[] { "BikeSelection", "Controls" }) {
			foreach (string back in new[] { "pressBack", "Escape" }) {
				Open (screen, back);
				Assert.Equal ("MainMenu", Engine.loadedScene);
			}
		}
	}

	[Fact]
	public void RacePausesAndResumes () {
		Open ("ExtremeBikeRacing", "pressPause");
		Assert.Equal (0f, Time.timeScale);
		Assert.True (AudioListener.pause);
		Assert.True (On ("Paused") && On ("Emergentes"));
		Do ("pressResume");
		Assert.Equal (1f, Time.timeScale);
		Assert.False (AudioListener.pause);
		Assert.False (On ("Paused") || On ("Emergentes"));
	}

	[Fact]
	public void RacePanelButtonsLoadTheirScene () {
		var buttons = new[] { ("pressTryAgain", "ExtremeBikeRacing"), ("pressPlayAgain", "ExtremeBikeRacing"), ("pressRestart", "ExtremeBikeRacing"), ("pressNextLevel", "ExtremeBikeRacing"), ("pressExit", "MainMenu") };
		foreach (var (button, scene) in buttons) {
			Open ("ExtremeBikeRacing", "pressPause", button);
			Assert.Equal (scene, Engine.loadedScene);
			Assert.Equal (1f, Time.timeScale);
		}
		// Exit from the pause panel lets the main menu play again.
		Assert.False (AudioListener.pause);
		// With no level saved at the start, the buttons leave level 2 saved.
		Assert.Equal (2, PlayerPrefs.GetInt ("level", 0));
	}

	[Fact]
	public void MotoSelectBrowsesWithWrapAndGoes () {
		// Left from the first bike wraps to the fifth, which is locked.
		Open ("MotoSelect", "goIzq");
		Assert.Equal ("moto5", SpriteOf ("motoImage"));
		Assert.True (On ("lockItem"));
		Assert.Equal ("locked5", SpriteOf ("lockImage"));
		Do ("onGoNext");
		Assert.Null (Engine.loadedScene);
		Do ("goDer");
		Assert.Equal ("moto1", SpriteOf ("motoImage"));
		Assert.False (On ("lockItem"));
		// GlobalVars outlives the screen, so -1 proves onGoNext wrote the 0 below.
		GlobalVars.motoElegida = -1;
		Do ("onGoNext");
		Assert.Equal ("LevelSelect", Engine.loadedScene);
		Assert.Equal (0, GlobalVars.motoElegida);
	}

	[Fact]
	public void MotoSelectBuysABike () {
		PlayerPrefs.SetInt ("moneyActual", 3500);
		Open ("MotoSelect", "goDer", "goDer", "doDesbloquear");
		Assert.True (On ("unlockEmer"));
		Do ("doNo");
		Assert.False (On ("unlockEmer"));
		Do ("doDesbloquear", "doYes");
		Assert.False (On ("unlockEmer") || On ("lockItem"));
		// A block key of 0 is open; reading with default 1 treats a missing key as locked.
		Assert.Equal (0, PlayerPrefs.GetInt ("moto3block", 1));
		// Bike 3 costs 3000: 3500 - 3000 = 500.
		Assert.Equal (500, PlayerPrefs.GetInt ("moneyActual", 0));
		Assert.Equal ("500", TextOf ("money"));
		Do ("goDer", "doDesbloquear", "doYes");
		Assert.False (On ("unlockEmer"));
		Assert.True (On ("moneyEmer"));
		// 500 coins are short of bike 4, so it stays locked.
		Assert.Equal (1, PlayerPrefs.GetInt ("moto4block", 1));
		Do ("doOk");
		Assert.False (On ("moneyEmer"));
	}

	[Fact]
	public void MotoSelectGoesBackToTheMenu () {
		foreach (string back in new[] { "onBack", "Escape" }) {
			Open ("MotoSelect", back);
			Assert.Equal ("Menu", Engine.loadedScene);
		}
	}

	[Fact]
	public void MotoSelectPricesAndChosenIndex () {
		// Each bike's price, from the balance after each purchase; an exact balance leaves 0.
		PlayerPrefs.SetInt ("moneyActual", 13000);
		Open ("MotoSelect");
		// Prices, by subtraction: bike 2 costs 1000, bike 3 costs 3000, bike 4 costs 4000 and bike
		// 5 costs 5000.
		foreach (int left in new[] { 12000, 9000, 5000, 0 }) {
			Do ("goDer", "doDesbloquear", "doYes");
			Assert.Equal (left, PlayerPrefs.GetInt ("moneyActual", -1));
		}
		Do ("onGoNext");
		// The fifth bike is index 4, as the first is index 0.
		Assert.Equal (4, GlobalVars.motoElegida);
	}

	[Fact]
	public void RacePanelsKeepAudioPausedAndCapTheLevel () {
		// With sound set to 1, resuming leaves audio paused.
		PlayerPrefs.SetInt ("sound", 1);
		Open ("ExtremeBikeRacing", "pressPause", "pressResume");
		Assert.True (AudioListener.pause);
		PlayerPrefs.SetInt ("level", 3);
		Open ("ExtremeBikeRacing", "pressNextLevel");
		// The next level from 3 stays 3.
		Assert.Equal (3, PlayerPrefs.GetInt ("level", 0));
	}

	[Fact]
	public void CollisionsThatHitNoRiderDoNothing () {
		// PlayerBike has no trafficBike, and BadGuy1 meets BadGuy2, not the player's bike.
		Open ("ExtremeBikeRacing", "trigger:Bala:PlayerBike", "collide:BadGuy1:BadGuy2");
		GameObject.Find ("BadGuy3").GetComponent<trafficBike> ().isDead = true;
		// A dead rider is not hit again.
		Do ("trigger:Bala:BadGuy3");
		Assert.Null (ClipPlaying ());
		Assert.False (GameObject.Find ("crashAudioControl").GetComponent<AudioSource> ().played);
		Assert.True (GameObject.Find ("BadGuy3").GetComponent<BoxCollider> ().enabled);
		Assert.Equal (0, PlayerPrefs.GetInt ("hits", 0));
	}
}
