/*
 * Checks edge rules in the same scene setup, stepping time in frames of 0.02 s. Attacks and
 * Healths read the enemy prefabs; a spawned copy takes the prefab's values when it is made, so
 * these show what later enemies get.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The rules the jobs rest on: wraps, gates, timers and the wave cycle.
public class RuleTests : SceneTest {
	[Fact]
	public void TheTutorialWrapsAtBothEnds () {
		Play("send Menu tutorial", "send Menu backTutorial");
		Assert.True(!Get<Canvas>("Step1").enabled && Get<Canvas>("Step3").enabled);
		Assert.Equal(Get<MenuManager>("Menu").panelColor[2], Get<Image>("TutorialPanel").color);
		Play("send Menu nextTutorial");
		Assert.True(Get<Canvas>("Step1").enabled && !Get<Canvas>("Step3").enabled);
	}

	[Fact]
	public void AShotNeedsBothAxesTheCooldownAmmunitionAndTheShootableLayer () {
		Level();
		Play("wait 3.1");
		GameObject enemy = GameObject.FindGameObjectsWithTag("Enemy")[0];
		PlayerShooting gun = Get<PlayerShooting>("Player");
		// Fire1 alone for half a second fires nothing.
		Play("axis Fire1 1", "wait 0.5");
		Assert.Equal(300, gun.ammunition);
		// Off the Shootable layer, both axes held for 1 s spend 7 rounds yet take no health.
		enemy.layer = 0;
		Play("axis Fire2 1", "wait 1");
		Assert.Equal(293, gun.ammunition);
		Assert.Equal(100, enemy.GetComponent<EnemyHealth>().currentHealth);
		enemy.layer = LayerMask.NameToLayer("Shootable");
		// With one round left, one shot lands (100 - 20 = 80) and the ammunition stops at 0.
		gun.ammunition = 1;
		Play("wait 1");
		Assert.Equal(0, gun.ammunition);
		Assert.Equal(80, enemy.GetComponent<EnemyHealth>().currentHealth);
	}

	[Fact]
	public void ThePlayerDiesOnceAndTheLevelRestarts () {
		Level();
		// Die and GameOver each print only once, despite the second hit.
		Play("send Player TakeDamage 100", "send Player TakeDamage 10", "wait 0.02");
		Assert.Equal(1, Count("Player animates Die"));
		Assert.Equal(1, Count("HUDCanvas animates GameOver"));
		Assert.Contains("GameOverText: Game Over", Said);
		Assert.False(Get<PlayerMovement>("Player").enabled || Get<PlayerShooting>("Player").enabled);
		Play("send Player RestartLevel", "wait 0.04");
		Assert.Equal(100, Get<PlayerHealth>("Player").currentHealth);
		Assert.True(Get<PlayerMovement>("Player").enabled);
	}

	[Fact]
	public void WavesRaiseAttackThenHealthThenSlowThePlayer () {
		// Base attacks are 10, 15 and 30. A score of 40 means wave 2 and attacks of 11, 16 and 33;
		// 60 means wave 3 and adds 20 health; 80 means wave 4 and cuts speed from 6 to 5.6.
		Level("Wave50");
		Play("wait 3.1");
		WavesController waves = Get<WavesController>("WavesController");
		ScoreManager.score = 40;
		Play("wait 0.1");
		Assert.Equal(2, waves.noCurrentWaves);
		Assert.Equal(new[] { 11, 16, 33 }, Attacks(waves));
		// The enemy already in the scene gets the raised damage as well.
		Assert.Equal(11, GameObject.FindGameObjectsWithTag("Enemy")[0].GetComponent<EnemyAttack>().attackDamage);
		Assert.Equal(new[] { 100, 100, 300 }, Healths(waves));
		ScoreManager.score = 60;
		Play("wait 0.1");
		Assert.Equal(new[] { 120, 120, 320 }, Healths(waves));
		Assert.Equal(new[] { 11, 16, 33 }, Attacks(waves));
		Assert.Equal(6f, Get<PlayerMovement>("Player").speed);
		ScoreManager.score = 80;
		Play("wait 0.1");
		Assert.Equal(5.6f, Get<PlayerMovement>("Player").speed, 3);
		Assert.Equal(new[] { 120, 120, 320 }, Healths(waves));
	}

	[Fact]
	public void AWaveModeIsWonAtItsLimit () {
		Level("Wave10");
		// At 20 points a wave, 180 is wave 9 of 10, with no win yet; 200 reaches wave 10.
		ScoreManager.score = 180;
		Play("wait 1");
		Assert.Equal(9, Get<WavesController>("WavesController").noCurrentWaves);
		Assert.DoesNotContain("You Win", Said);
		ScoreManager.score = 200;
		Play("wait 0.04");
		Assert.Equal("You Win", Get<Text>("GameOverText").text);
	}

	[Fact]
	public void ATimedModeIsWonAtItsLimit () {
		Level("Time5");
		// Engine.Step skips disabled behaviours, so no enemies appear during the long waits.
		Get<EnemyManager>("EnemyManager").enabled = false;
		Play("wait 299");
		Assert.Equal("Time: 8", Get<Text>("WaveText").text);
		Assert.DoesNotContain("You Win", Said);
		// The win comes between 299 and 300.1 s.
		Play("wait 1.1");
		Assert.Equal("You Win", Get<Text>("GameOverText").text);
	}

	[Fact]
	public void RestartAppliesItsOverridesAndRestartPowerResets () {
		Level();
		WavesController waves = Get<WavesController>("WavesController");
		// pAtt 2 doubles the base attacks to 20, 30 and 60, and pM 4 sets the speed to 4. Health
		// stays at its base until pHth 50 adds 50.
		waves.pAtt = 2;
		waves.pM = 4;
		waves.restart = true;
		Play("wait 0.04");
		Assert.Equal(new[] { 20, 30, 60 }, Attacks(waves));
		Assert.Equal(new[] { 100, 100, 300 }, Healths(waves));
		Assert.Equal(4f, Get<PlayerMovement>("Player").speed);
		waves.pHth = 50;
		waves.restart = true;
		Play("wait 0.04");
		Assert.Equal(new[] { 150, 150, 350 }, Healths(waves));
		Play("send WavesController restartPower");
		Assert.Equal(new[] { 10, 15, 30 }, Attacks(waves));
		Assert.Equal(new[] { 100, 100, 300 }, Healths(waves));
		Assert.Equal(6f, Get<PlayerMovement>("Player").speed);
	}

	[Fact]
	public void ATrapLastsThreeSecondsAndOpensTenSecondsLater () {
		Level();
		Transform player = GameObject.Find("Player").transform;
		PlayerShooting gun = Get<PlayerShooting>("Player");
		EnemyHealth prefab = Get<WavesController>("WavesController").Enemy[0].GetComponent<EnemyHealth>();
		// Trap2 at (0, 0, 4) halves damagePerShot from 20 to 10 for 3 s: it is still 10 at 2.9 s
		// and back to 20 at 3.1 s.
		player.position = At("Trap2");
		Play("wait 2.9");
		Assert.Equal(10, gun.damagePerShot);
		Assert.Equal("Reduce Power Gun", Get<Text>("TrapText").text);
		Play("wait 0.2");
		Assert.Equal(20, gun.damagePerShot);
		Assert.Equal("", Get<Text>("TrapText").text);
		// Returning about 12.8 s after Trap2 first fired finds it shut; returning after 13.2 s,
		// ten seconds after its effect ended, sets it off again.
		player.position = new Vector3(0, 0, -4);
		Play("wait 9.7");
		player.position = At("Trap2");
		Play("wait 0.1");
		Assert.Equal(20, gun.damagePerShot);
		player.position = new Vector3(0, 0, -4);
		Play("wait 0.3");
		player.position = At("Trap2");
		Play("wait 0.1");
		Assert.Equal(10, gun.damagePerShot);
		// Trap3 at (-4, 0, 4) halves the prefab's scoreValue from 10 to 5 for 3 s; Trap1 stops
		// movement for 3 s.
		player.position = At("Trap3");
		Play("wait 0.1");
		Assert.Equal(5, prefab.scoreValue);
		Play("wait 3");
		Assert.Equal(10, prefab.scoreValue);
		player.position = At("Trap1");
		Play("wait 0.1");
		Assert.False(Get<PlayerMovement>("Player").enabled);
		Play("wait 3");
		Assert.True(Get<PlayerMovement>("Player").enabled);
	}

	[Fact]
	public void EverySixthKillLowersTheSpawnTime () {
		Level();
		// Five calls leave the spawn time at 3 s; the sixth lowers it by 1, to 2 s.
		for (int i = 0; i < 5; i++)
			Play("send SpawonTimeControl spTime");
		Assert.Equal(3f, Get<EnemyManager>("EnemyManager").spawnTime);
		Play("send SpawonTimeControl spTime");
		Assert.Equal(2f, Get<EnemyManager>("EnemyManager").spawnTime);
	}

	static int[] Attacks (WavesController waves) {
		return waves.Enemy.Select(e => e.GetComponent<EnemyAttack>().attackDamage).ToArray();
	}

	static int[] Healths (WavesController waves) {
		return waves.Enemy.Select(e => e.GetComponent<EnemyHealth>().startingHealth).ToArray();
	}
}
