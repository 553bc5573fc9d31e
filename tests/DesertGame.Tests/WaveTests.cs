/*
 * Wave tests check how the enemy waves move on as kills reach each target, how a truck unloads
 * soldiers on a fixed timetable, and what a destroyed truck credits. They also cover the enemy
 * gunfire sound toggle and the console-driven example game. Kill counts are set directly on the
 * static GameSceneHandler fields, and time is advanced through commands or Engine.Run.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WaveTests : Play {

	[Fact]
	public void WavesClearAndFollowInTurn () {
		GameObject text = Find<Text> ("waveClearText").gameObject;
		Assert.False (text.activeSelf);
		// The opening scene has 8 soldiers, while the generated count already stands at 18.
		Assert.Equal (8, Soldiers ().Count);
		Assert.Equal (18, GameSceneHandler.enemiesGenerated);
		GameSceneHandler.enemiesKilled = 8;
		Do ("wait 0.1");
		Assert.Contains ("Text waveClearText \"Wave 1 Cleared\"", Printed (() => Do ("screen")));
		Assert.True (text.activeSelf);
		// The clear message lasts under 3 seconds. Then wave 2 starts, plays the siren once and
		// adds 12 soldiers.
		Do ("wait 3");
		Assert.False (text.activeSelf);
		Assert.Equal (2, GameSceneHandler.waveStart);
		Assert.Equal (1, Logged ("sound siren"));
		Assert.Equal (8 + 12, Soldiers ().Count);
		GameSceneHandler.enemiesKilled = 27;
		Do ("wait 3.2");
		Assert.Equal (3, GameSceneHandler.waveStart);
		Assert.True (Find<AS_BulletHiter> ("helicopter").gameObject.activeSelf);
		GameSceneHandler.enemiesKilled = 39;
		// The drag aims upward at the helicopter, and the held touch leaves BulletHitsHeli at 19
		// without clearing wave 3; the next touch clears it.
		Do ("drag 300 500 300 180", "touch 864 540 0.32");
		Assert.Equal (19, PlayerPrefs.GetInt ("BulletHitsHeli"));
		Assert.False (text.activeSelf);
		Do ("touch 864 540", "wait 0");
		Assert.True (text.activeSelf);
		Assert.Equal ("Wave 3 Cleared", text.GetComponent<Text> ().text);
		Do ("wait 3.1");
		Assert.Equal (4, GameSceneHandler.waveStart);
		Assert.False (Find<AS_BulletHiter> ("helicopter").gameObject.activeSelf);
		// From wave 4 on, the generated count is expected to match the kills: 39, then 61.
		Assert.Equal (39, GameSceneHandler.enemiesGenerated);
		GameSceneHandler.enemiesKilled = 61;
		Do ("wait 3.2");
		Assert.Equal (5, GameSceneHandler.waveStart);
		Assert.Equal (61, GameSceneHandler.enemiesGenerated);
		Assert.Equal (12, Soldiers ().FindAll (s => s.generateAgain).Count);
		// After four waves of 12, 8 + 48 = 56 soldiers exist, and 12 are marked generateAgain.
		Assert.Equal (8 + 12 * 4, Soldiers ().Count);
	}

	[Fact]
	public void TruckUnloadsTenOnItsTimetable () {
		truckMove truck = new GameObject ("truck").AddComponent<truckMove> ();
		Find<GameSceneHandler> ("GameSceneHandler").instantiateTruckEnemies (new Vector3 (30, 0, 30), truck);
		Assert.Equal (19, GameSceneHandler.enemiesGenerated);
		// Each Run continues from the last, so these gaps are the delays between unloads, 26
		// seconds in all after the first soldier.
		float[] gaps = { 2, 4, 2, 4, 2, 5, 2, 3, 2 };
		for (int i = 0; i < gaps.Length; i++) {
			// Just 0.1 seconds short of each gap the count stays at 19 + i, and reaching the gap
			// adds one.
			Engine.Run (gaps [i] - 0.1f);
			Assert.Equal (19 + i, GameSceneHandler.enemiesGenerated);
			Engine.Run (0.1f);
			Assert.Equal (20 + i, GameSceneHandler.enemiesGenerated);
		}
		// 1 immediate soldier plus 9 timed ones makes 10 at the truck position.
		Assert.Equal (10, Soldiers ().FindAll (s => s.transform.position.Equals (new Vector3 (30, 0, 30))).Count);
	}

	[Fact]
	public void DestroyedTruckCreditsTheRestOnce () {
		truckMove truck = new GameObject ("truck").AddComponent<truckMove> ();
		GameSceneHandler handler = Find<GameSceneHandler> ("GameSceneHandler");
		handler.instantiateTruckEnemies (new Vector3 (30, 0, 30), truck);
		// By 2.1 seconds two soldiers are out (19, 20). Destroying the truck then credits the
		// remaining 8 as both generated and killed: 20 + 8 = 28.
		Do ("wait 2.1");
		truck.truckDestroyed = true;
		Do ("wait 4");
		Assert.Equal (28, GameSceneHandler.enemiesGenerated);
		Assert.Equal (8, GameSceneHandler.enemiesKilled);
		// Unloading again from a destroyed truck adds no one, so only the first two remain at that
		// spot.
		handler.instantiateTruckEnemies (new Vector3 (30, 0, 30), truck);
		Do ("wait 30");
		Assert.Equal (28, GameSceneHandler.enemiesGenerated);
		Assert.Equal (2, Soldiers ().FindAll (s => s.transform.position.Equals (new Vector3 (30, 0, 30))).Count);
	}

	[Fact]
	public void EnemyGunfireTogglesTheSound () {
		AudioSource gunfire = Find<AudioSource> ("GameSceneHandler");
		// Each enemyShooting message flips the sound: the first starts it and logs once, the
		// second stops it.
		gunfire.SendMessage ("enemyShooting");
		Assert.True (gunfire.isPlaying);
		Assert.Equal (1, Logged ("sound enemyGunfire"));
		gunfire.SendMessage ("enemyShooting");
		Assert.False (gunfire.isPlaying);
	}

	[Fact]
	public void ExampleShootsFromTypedInput () {
		Console.SetIn (new StringReader ("touch 864 540 0.1\nwait 4\nscreen\nfly\n"));
		string output = Printed (Example.Main);
		// Main's output includes engine log lines such as the death sound, so the log hook is
		// cleared afterwards.
		Engine.onLog = null;
		Assert.Contains ("\"Enemies killed 1\"", output);
		Assert.Contains ("sound deathEnemy", output);
		Assert.Contains ("Collider sniperBlue(Clone) (8, 0, 20)", output);
		Assert.Contains ("not a command: fly", output);
	}
}
