/*
 * Drives the scene that Scenes builds. Play takes lines in the form Program.Do reads, and Level
 * moves to the level, optionally naming a mode. Asserts check either the printed lines gathered in
 * Said or the objects' fields.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One test for each job of the menu and the level, played as the example joins the scenes.
public class JobTests : SceneTest {
	[Fact]
	public void StartButtonLoadsTheLevelAndAsksForABanner () {
		Level();
		// The load request and the ad's banner line are printed next to each other, in this order.
		Assert.Contains("Load level: Level 01\nAd: banner asked for", Said);
		Assert.NotNull(GameObject.Find("Player"));
		Assert.Null(GameObject.Find("Menu"));
	}

	[Fact]
	public void OtherLevelsAreAskedForAndQuitQuits () {
		// Each LoadLevel only replaces the pending name, so the single step of wait 0.02 tries
		// only Example1. That name is not in Engine.levels, so nothing loads.
		Play("send Menu login", "send Menu example", "send Menu Quit", "wait 0.02");
		Assert.Contains("Load level: login\nLoad level: Example1\nQuit\n", Said);
	}

	[Fact]
	public void LinksOpenTheirAddresses () {
		Play("send Menu Help_ContactUs", "send Menu facebookPage", "send Menu webSite", "send Menu newEvent");
		Assert.EndsWith("Open URL: http://studio.example/?page_id=12\nOpen URL: http://www.facebook.com/example.studio\n" +
			"Open URL: http://studio.example\nOpen URL: http://studio.example/?p=214\n", Said);
	}

	[Fact]
	public void TutorialStepsForwardAndBackAndStartsAgainWhenClosed () {
		Color[] colour = Get<MenuManager>("Menu").panelColor;
		Play("send Menu tutorial");
		Assert.True(Shown("TutorialCanvas") && Shown("Step1"));
		Assert.Equal(colour[0], Get<Image>("TutorialPanel").color);
		Play("send Menu nextTutorial");
		Assert.True(!Shown("Step1") && Shown("Step2"));
		Assert.Equal(colour[1], Get<Image>("TutorialPanel").color);
		Play("send Menu backTutorial");
		Assert.True(Shown("Step1") && !Shown("Step2"));
		Play("send Menu nextTutorial", "send Menu closeTutorial");
		Assert.False(Shown("TutorialCanvas") || Shown("Step1") || Shown("Step2") || Shown("Step3"));
		Play("send Menu tutorial");
		Assert.True(Shown("Step1"));
	}

	[Fact]
	public void PanelsAreShownAndHidden () {
		foreach (string[] panel in new[] { new[] { "aboutUs", "AboutCanvas" }, new[] { "TopPlayer", "TopPlayerCanvas" },
			new[] { "shop", "ShopCanvas" }, new[] { "eventCanvas", "EvenCanvas" } }) {
			// The trailing true or false reaches the method as a bool, through Program.Arg.
			Play("send Menu " + panel[0] + " true");
			Assert.True(Shown(panel[1]));
			Play("send Menu " + panel[0] + " false");
			Assert.False(Shown(panel[1]));
		}
	}

	[Fact]
	public void AnInterstitialShowsAtMostOncePerTenSeconds () {
		// 9.9 s is 495 steps of 0.02 s, just short of the ten-second gate; the next 0.1 s passes
		// it.
		Play("wait 9.9", "send Menu showAds");
		Assert.DoesNotContain("interstitial", Said);
		Play("wait 0.1", "send Menu showAds", "send Menu showAds");
		Assert.Equal(1, Count("Ad: interstitial asked for\nAd: interstitial asked to show now\n"));
		Play("wait 9.9", "send Menu showAds");
		Assert.Equal(1, Count("interstitial asked for"));
	}

	[Fact]
	public void OfflineKeepsSettingsAcrossLevels () {
		Offline offline = Get<Offline>("Offline");
		// setScore adds, so 5 + 7 = 12; setMod appends, so Wave then 10 gives Wave10.
		Play("send Offline isOfflineState true", "send Offline setScore 5", "send Offline setScore 7");
		offline.setMod("Wave");
		offline.setMod("10");
		Assert.True(Offline.isOffline);
		Assert.Equal(12, offline.getScore());
		Assert.Equal("Wave10", offline.getMod());
		offline.resetMod();
		Assert.Equal("", offline.getMod());
		Play("send Offline resetScore");
		Assert.Equal(0, offline.getScore());
		Assert.Equal("0", Get<Text>("ScoreDatabase").text);
		Play("send Offline setScore 3");
		// After the level loads, the same Offline object remains and still holds the score 3 and
		// the chosen mode.
		Level("Time5");
		Assert.Same(offline, Get<Offline>("Offline"));
		Assert.Equal("Time5", offline.getModIsSelect());
		Assert.Equal(3, offline.getScore());
	}

	[Fact]
	public void AxesMoveThePlayerAtSpeedAndSetWalking () {
		Level();
		// From the start point (2, 0, 2), one second at -1 on both axes covers 6 units with x
		// equal to z, so diagonal input moves at 6, not 6√2.
		Play("axis Horizontal -1", "axis Vertical -1", "wait 1");
		Vector3 moved = At("Player") - new Vector3(2, 0, 2);
		Assert.Equal(6f, moved.magnitude, 2);
		Assert.Equal(moved.x, moved.z, 3);
		Assert.True(Get<Animator>("Player").GetBool("IsWalking"));
		Play("axis Horizontal 0", "axis Vertical 0", "wait 0.1");
		Assert.False(Get<Animator>("Player").GetBool("IsWalking"));
	}

	[Fact]
	public void FiringTurnsThePlayerAndShotsDamageTheEnemy () {
		Level();
		// 3.1 s passes the 3 s spawn time, so one enemy stands at (8, 0, 8). Seen from (2, 0, 2)
		// it lies along (1, 0, 1), which normalises to 0.7071 on x and z.
		Play("wait 3.1", "axis Fire1 1", "axis Fire2 1", "wait 0.02");
		Assert.Equal(0.7071f, GameObject.Find("Player").transform.forward.x, 3);
		Assert.Equal(0.7071f, GameObject.Find("Player").transform.forward.z, 3);
		Assert.Equal("Gun: 299", Get<Text>("AmmoText").text);
		Assert.Equal(80, GameObject.FindGameObjectsWithTag("Enemy")[0].GetComponent<EnemyHealth>().currentHealth);
	}

	[Fact]
	public void EnemiesComeAtTheSpawnTimeAndAKillIsCountedEverywhere () {
		Level();
		Play("wait 3.1");
		Assert.Equal(1, Enemies());
		// The first spawn reset the timer, which has since gathered 0.1 s; with spawnTime at 1,
		// the next second brings the second enemy.
		Get<EnemyManager>("EnemyManager").spawnTime = 1;
		Play("wait 1");
		Assert.Equal(2, Enemies());
		// At 20 a shot, 100 health falls after five hits within 0.7 s. The kill then shows as 10
		// points and as a count of 1 in each of the other counters.
		Play("axis Fire1 1", "axis Fire2 1", "wait 0.7");
		Assert.Equal(1, Enemies());
		Assert.Equal(10, ScoreManager.score);
		Assert.Equal("1", Get<Text>("NoOfMonster").text);
		Assert.Equal(1, Get<SpawonTimeControl>("SpawonTimeControl").spwonTime);
		Assert.Equal(1, Get<WavesController>("WavesController").getMonster());
	}

	[Fact]
	public void AnEnemyInReachHurtsThePlayer () {
		Level();
		// The enemy appears 1.5 units from the player, inside the reach of 2. With the 0.5 s
		// attack interval, 3.6 s allows exactly one hit: 100 - 10 = 90.
		GameObject.Find("SpawnPoint").transform.position = new Vector3(2, 0, 3.5f);
		Play("wait 3.6");
		PlayerHealth health = Get<PlayerHealth>("Player");
		Assert.Equal(90, health.currentHealth);
		Assert.Equal(90, health.healthSlider.value);
		Assert.True(health.damageImage.color.r > 0);
		Assert.True(Get<AudioSource>("Player").isPlaying);
	}

	[Fact]
	public void TheScoreIsShown () {
		Level();
		ScoreManager.score = 30;
		Play("wait 0.02");
		Assert.Equal("Score: 30", Get<Text>("ScoreText").text);
	}

	[Fact]
	public void ScoreBringsANewWave () {
		Level("Wave10");
		Assert.Equal("wave:0", Get<Text>("WaveText").text);
		// A score of 20 equals scoreWaves, so wave 1 begins within the two steps.
		ScoreManager.score = 20;
		Play("wait 0.04");
		Assert.Equal("W A V E : 1", Get<Text>("NewWaves").text);
		Assert.Equal("wave: 1", Get<Text>("WaveText").text);
		Assert.Contains("NewWaves animates NewWave", Said);
		WavesController waves = Get<WavesController>("WavesController");
		waves.setMonster(25);
		waves.reduceMonster();
		Assert.Equal(2, waves.getMonster());
	}

	[Fact]
	public void GameOverShowsAWinOrALoss () {
		Level();
		Play("send HUDCanvas gameOver true");
		Assert.Contains("GameOverText: You Win\nHUDCanvas animates GameOver", Said);
		Play("send HUDCanvas gameOver false");
		Assert.Equal("Game Over", Get<Text>("GameOverText").text);
	}

	[Fact]
	public void TheFirstTrapFreezesThePlayer () {
		Level();
		// Heading along (1, 0, 1) from (2, 0, 2) reaches Trap1 at (4, 0, 4) within the second; the
		// freeze then holds the player still through the next.
		Play("axis Horizontal 1", "axis Vertical 1", "wait 1");
		Assert.Equal("Freez Moving", Get<Text>("TrapText").text);
		Vector3 held = At("Player");
		Play("wait 1");
		Assert.Equal(held, At("Player"));
	}

	[Fact]
	public void AutoTargetTurnsThePlayerTowardAnEnemyWhileEnabled () {
		Level();
		// The enemy spawns 3 units along +x, inside the AutoTarget trigger's 3 + 0.5 reach, so the
		// player turns to face +x.
		GameObject.Find("SpawnPoint").transform.position = new Vector3(5, 0, 2);
		Play("wait 3.1");
		Assert.Equal(new Vector3(1, 0, 0), GameObject.Find("Player").transform.forward);
		GameObject.Find("SpawnPoint").transform.position = new Vector3(2, 0, -1);
		// With targeting off, an enemy at (2, 0, -1) leaves the facing unchanged. Once the first
		// enemy is gone and targeting is back on, the player turns to face -z toward it.
		Play("send AutoTarget disableAtuoTarget", "wait 3");
		Assert.Equal(new Vector3(1, 0, 0), GameObject.Find("Player").transform.forward);
		Object.Destroy(GameObject.FindGameObjectsWithTag("Enemy")[0]);
		Play("send AutoTarget enableAutoTarget", "wait 0.02");
		Assert.Equal(new Vector3(0, 0, -1), GameObject.Find("Player").transform.forward);
	}

	[Fact]
	public void ThePlayerStartsOnTheStartPoint () {
		Level();
		Assert.Equal(At("StartPoint"), At("Player"));
		Assert.NotEqual(new Vector3(), At("Player"));
	}

	[Fact]
	public void ShareOpensTheFeedDialog () {
		Level();
		ScoreManager.score = 37;
		Play("send Share shareButton");
		Assert.Contains("Open URL: https://www.facebook.com/dialog/feed?app_id=YOUR_FACEBOOK_APP_ID&link=", Said);
		Assert.Contains("&name=Nightmares,%20Android%20Game&caption=My%20new%20Score%20in%20Nightmares%20Game%20is%2037%20Can", Said);
	}

	static bool Shown (string canvas) {
		return Get<Canvas>(canvas).enabled;
	}
}
