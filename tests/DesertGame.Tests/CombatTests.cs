/*
 * xUnit combat checks built on Play: a shot or a grenade kills an enemy once, with its sounds,
 * death animation and delayed removal; helicopter hits and enemy bullets never kill; replacements
 * keep to each wave's cap and destinations; and hit sounds sit at the hit point, with their pitch
 * following the time scale. Static game state such as waveStart and enemiesGenerated is set
 * directly.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class CombatTests : Play {

	[Fact]
	public void ShotKillsTheEnemyAheadOnce () {
		FPSInputController.attack = false;
		AS_BulletHiter enemy = SoldierAt (0, 0, 20);
		// The touch is held 0.1 s, six frames at 1/60 s, yet exactly one shot and one death sound
		// must be logged.
		Do ("touch 864 540 0.1");
		Assert.Equal (1, GameSceneHandler.enemiesKilled);
		Assert.Equal (1, Logged ("sound shot"));
		Assert.Equal (1, Logged ("sound deathEnemy"));
		Assert.Contains (Engine.log, l => l.StartsWith ("sound hit"));
		Assert.True (enemy.animation.IsPlaying ("death"));
		Assert.Equal (0.6f, enemy.animation ["death"].speed);
		// Removal must fall between 2.8 and 3.1 s: the enemy is still there after the first wait
		// and gone after the second.
		Do ("wait 2.8");
		Assert.True (enemy);
		Do ("wait 0.3");
		Assert.False (enemy);
		Assert.Equal (8 - 1, Soldiers ().Count);
	}

	[Fact]
	public void HelicopterAndEnemyBulletsNeverKill () {
		AS_BulletHiter helicopter = Find<AS_BulletHiter> ("helicopter");
		helicopter.gameObject.SetActive (true);
		// After the drag, the touch is held 0.5 s, which is 0.5 / (1/60) = 30 frames; one
		// helicopter hit per frame is expected.
		Do ("drag 300 500 300 180", "touch 864 540 0.5");
		Assert.Equal (30, PlayerPrefs.GetInt ("BulletHitsHeli"));
		Assert.Equal (30, Logged ("Bullet Hit To : helicopter"));
		Assert.False (helicopter.isKill);
		AS_BulletHiter enemy = SoldierAt (0, 0, 20);
		// The cast selects the OnHit overload for an enemy bullet, which must not kill.
		enemy.OnHit (new RaycastHit (), (Enemies_AS_Bullet)null);
		Assert.False (enemy.isKill);
		Assert.Equal (0, GameSceneHandler.enemiesKilled);
	}

	/// <summary>
	/// A "grenade"-tagged object whose Explosion goes off 1 s after its Start.
	/// </summary>
	static Collider Grenade () {
		GameObject grenade = new GameObject ("grenade");
		grenade.tag = "grenade";
		grenade.AddComponent<Explosion> ().delay = 1;
		return grenade.AddComponent<Collider> ();
	}

	[Fact]
	public void GrenadeKillsTheEnemyInsideOnce () {
		AS_BulletHiter enemy = SoldierAt (0, 0, 20);
		enemy.SendMessage ("OnTriggerEnter", Grenade ());
		// The explosion must come between 0.9 and 1.1 s: no kill before it and one kill after.
		Do ("wait 0.9");
		Assert.False (enemy.isKill);
		Do ("wait 0.2", "wait 1");
		Assert.Equal (1, GameSceneHandler.enemiesKilled);
		Assert.Equal (1, Logged ("sound deathEnemy"));
		Assert.True (enemy.animation.IsPlaying ("death"));
		Do ("wait 2");
		Assert.False (enemy);
	}

	[Fact]
	public void GrenadeSparesWhoLeftAndTheHelicopter () {
		AS_BulletHiter enemy = SoldierAt (0, 0, 20), helicopter = Find<AS_BulletHiter> ("helicopter");
		helicopter.gameObject.SetActive (true);
		Collider grenade = Grenade ();
		enemy.SendMessage ("OnTriggerEnter", grenade);
		helicopter.SendMessage ("OnTriggerEnter", grenade);
		Do ("wait 0.5");
		// Leaving the trigger before the 1 s explosion spares the enemy; the helicopter stays
		// inside but must survive too.
		enemy.SendMessage ("OnTriggerExit", grenade);
		Do ("wait 1");
		Assert.True (grenade.GetComponent<Explosion> ().exploded);
		Assert.False (enemy.isKill || helicopter.isKill);
		Assert.Equal (0, GameSceneHandler.enemiesKilled);
	}

	[Fact]
	public void DeadEnemyIsReplacedInWaveTwo () {
		GameSceneHandler.waveStart = 2;
		AS_BulletHiter enemy = SoldierAt (0, 0, 20);
		// The original's agent is turned off so that the enabled agent on the replacement shows it
		// was set up anew.
		enemy.soldier.GetComponent<NavMeshAgent> ().enabled = false;
		Do ("touch 864 540", "wait 3.1");
		AS_BulletHiter copy = SoldierAt (0, 0, 20);
		Assert.False (enemy);
		Assert.True (copy && copy != enemy);
		Assert.Equal (new Vector3 (0, 0, 20), copy.startPos);
		Assert.True (copy.GetComponent<NavMeshAgent> ().enabled);
		Assert.Contains (copy.GetComponent<EnemiesMoveAI> ().destinationPointName, new[] { "AttackPlayerLeft", "AttackPlayerRight", "AttackPlayerFront", "AttackPlayerFront2", "AttackPlayerFront3", "AttackPlayerSack1", "AttackPlayerSack2" });
		Assert.Equal (19, GameSceneHandler.enemiesGenerated);
	}

	[Fact]
	public void ReplacementsKeepToEachWavesCap () {
		// Each tuple is (wave, generated so far, generateAgain, replacement expected): wave 2
		// spawns at 26 but not at 27, wave 4 at 60 but not at 61, wave 5 at 102 only with
		// generateAgain and never at 103, and waves 1 and 3 never.
		var cases = new[] { (1, 0, true, false), (2, 26, false, true), (2, 27, false, false), (3, 0, true, false), (4, 60, false, true), (4, 61, false, false), (5, 102, false, false), (5, 102, true, true), (5, 103, true, false) };
		foreach ((int wave, int generated, bool again, bool spawns) in cases) {
			GameSceneHandler.waveStart = wave;
			GameSceneHandler.enemiesGenerated = generated;
			AS_BulletHiter enemy = Soldiers () [0];
			enemy.generateAgain = again;
			int count = Soldiers ().Count;
			enemy.SendMessage ("destroyEnemy");
			Do ("wait 0");
			Assert.False (enemy);
			Assert.Equal (count - (spawns ? 0 : 1), Soldiers ().Count);
			Assert.Equal (generated + (spawns ? 1 : 0), GameSceneHandler.enemiesGenerated);
		}
	}

	[Fact]
	public void ReplacementGoesToAnyOfSevenPointsOrTheClimbersOwn () {
		GameSceneHandler.waveStart = 2;
		AS_BulletHiter enemy = Soldiers () [0];
		HashSet<string> points = new HashSet<string> ();
		// If the seven points were drawn evenly, the chance that one never appears in 200 draws
		// would be below 7·(6/7)^200, about 3e-13.
		for (int i = 0; i < 200; i++) {
			GameSceneHandler.enemiesGenerated = 0;
			enemy.SendMessage ("destroyEnemy");
			points.Add (enemy.newDest);
			// Follows the chain to the newest replacement, since the destroyed one is gone.
			enemy = enemy.newAS_bulletHiter;
		}
		Assert.Equal (7, points.Count);
		// A climber must keep its own climbing point and flag rather than draw one of the seven.
		enemy.GetComponent<EnemiesMoveAI> ().canClimb = true;
		enemy.GetComponent<EnemiesMoveAI> ().destinationPointName = "climbingPoint1";
		enemy.SendMessage ("destroyEnemy");
		Assert.Equal ("climbingPoint1", enemy.newEnemyMoveScript.destinationPointName);
		Assert.True (enemy.newEnemyMoveScript.canClimb);
	}

	[Fact]
	public void HitSoundPlaysAtTheHitPointFollowingTimeScale () {
		SoldierAt (0, 0, 20).AddAudio (new Vector3 (1, 2, 3));
		// Scale 0.2 must give pitch 0.5, while 0.8 below must give 0.8.
		Time.timeScale = 0.2f;
		Do ("wait 0");
		AS_SoundOnHit sound = Engine.scene.FindLast (go => go.name == "SoundHit(Clone)").GetComponent<AS_SoundOnHit> ();
		Assert.Equal (new Vector3 (1, 2, 3), sound.transform.position);
		Assert.Equal (0.5f, sound.audio.pitch);
		Assert.Single (Engine.log, l => l.StartsWith ("sound hit"));
		Time.timeScale = 0.8f;
		Do ("wait 0");
		Assert.Equal (0.8f, sound.audio.pitch);
		// timeScale is static; it goes back to 1 so the 3 s wait runs at normal speed.
		Time.timeScale = 1;
		Do ("wait 3");
		Assert.False (Engine.scene.Exists (go => go.GetComponent<AS_SoundOnHit> ()));
	}
}
