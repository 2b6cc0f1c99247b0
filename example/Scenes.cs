/*
 * Builds the menu and the level in code for the host engine. Start resets the engine, lists the
 * two levels, gives Engine.Load a callback that builds either one, and then loads the menu. Menu
 * and Level make objects through Label, Panel, Body and Enemy and wire the fields their scripts
 * read. Scripts and tests find these objects by name, so the names must stay as written.
 */
using UnityEngine;
using UnityEngine.UI;

// The scenes, laid out as the engine's editor would: objects, components and inspector values.
public static class Scenes {
	public static void Start () {
		Engine.Reset();
		// The order sets the indices: Menu is 0 and Level 01 is 1, as Application.LoadLevel(int)
		// and loadedLevel count them.
		Engine.levels = new[] { "Menu", "Level 01" };
		Engine.build = level => {
			if (level == "Menu")
				Menu();
			else
				Level();
		};
		Engine.Load("Menu");
	}

	static void Menu () {
		// Only the menu makes Offline; Level looks it up by name, so the level has one only if
		// this object was kept through the load.
		new GameObject("Offline").AddComponent<Offline>();
		new GameObject("AdmobVNTISObject").AddComponent<AdmobVNTIS>();
		Label("ScoreDatabase").gameObject.AddComponent<ScoreGet>();
		foreach (string name in new[] { "TutorialCanvas", "AboutCanvas", "TopPlayerCanvas", "ShopCanvas", "EvenCanvas" })
			Panel(name);
		MenuManager menu = new GameObject("Menu").AddComponent<MenuManager>();
		menu.stepTutorial = new Canvas[3];
		menu.canvas = new GameObject[3];
		menu.panelColor = new Color[3];
		for (int i = 0; i < 3; i++) {
			menu.canvas[i] = Panel("Step" + (i + 1)).gameObject;
			// For i = 0, 1, 2, red runs 0, 0.5, 1 while blue runs 1, 0.5, 0.
			menu.panelColor[i] = new Color(i / 2f, 0.5f, 1 - i / 2f, 1);
		}
		menu.panel = new GameObject("TutorialPanel");
		menu.panel.AddComponent<Image>();
	}

	static void Level () {
		GameObject hud = new GameObject("HUDCanvas");
		hud.AddComponent<Animator>();
		hud.AddComponent<GameOverManager>().gameOverText = Label("GameOverText");
		Label("ScoreText").gameObject.AddComponent<ScoreManager>();
		Label("NoOfMonster").gameObject.AddComponent<NoOfMonster>();
		GameObject newWaves = Label("NewWaves").gameObject;
		newWaves.AddComponent<Animator>();
		newWaves.AddComponent<AnimWave>();

		GameObject player = Body("Player", 0, 0, 0.5f, false);
		player.tag = "Player";
		player.AddComponent<Rigidbody>();
		player.AddComponent<Animator>();
		player.AddComponent<AudioSource>();
		player.AddComponent<ParticleSystem>();
		player.AddComponent<LineRenderer>();
		player.AddComponent<Light>();
		player.AddComponent<PlayerMovement>();
		PlayerHealth health = player.AddComponent<PlayerHealth>();
		health.healthSlider = new GameObject("HealthSlider").AddComponent<Slider>();
		health.healthSlider.value = 100;
		health.damageImage = new GameObject("DamageImage").AddComponent<Image>();
		health.deathClip = new AudioClip();
		player.AddComponent<PlayerShooting>().ammoText = Label("AmmoText");
		// Setting the parent keeps the world position, so the radius-3 trigger sits on the player
		// and moves with it.
		GameObject aim = Body("AutoTarget", 0, 0, 3f, true);
		aim.transform.parent = player.transform;
		aim.AddComponent<AutoTarget>().player = player;
		Body("StartPoint", 2, 2, 0, false).AddComponent<StartPoint>();

		// EnemyManager spawns only Enemy1, but the waves and the traps get all three prefabs.
		GameObject[] enemies = { Enemy("Enemy1", 100), Enemy("Enemy2", 100), Enemy("Enemy3", 300) };
		EnemyManager manager = new GameObject("EnemyManager").AddComponent<EnemyManager>();
		manager.enemy = enemies[0];
		manager.spawnPoint = new GameObject("SpawnPoint").transform;
		manager.spawnPoint.position = new Vector3(8, 0, 8);
		new GameObject("SpawonTimeControl").AddComponent<SpawonTimeControl>().enemyManager = manager.gameObject;

		WavesController waves = new GameObject("WavesController").AddComponent<WavesController>();
		waves.Enemy = enemies;
		waves.offlineObject = GameObject.Find("Offline");
		waves.scoreWaves = 20;
		waves.maxWave = 10;
		waves.timeOrWave = true;
		waves.waveText = newWaves.GetComponent<Text>();
		waves.CurrentWaveText = Label("WaveText");

		Text trapText = Label("TrapText");
		for (int i = 1; i <= 3; i++) {
			// For i = 1, 2, 3 the traps stand at x = 4, 0, -4, all at z = 4.
			Traps trap = Body("Trap" + i, 8 - 4 * i, 4, 0.5f, true).AddComponent<Traps>();
			trap.trapNumber = i;
			trap.enemy = enemies;
			trap.numberEnemy = 3;
			trap.textEffect = trapText;
		}
		new GameObject("Share").AddComponent<ShareFacebook>();
	}

	static Text Label (string name) {
		return new GameObject(name).AddComponent<Text>();
	}

	static Canvas Panel (string name) {
		Canvas canvas = new GameObject(name).AddComponent<Canvas>();
		canvas.enabled = false;
		return canvas;
	}

	static GameObject Body (string name, float x, float z, float radius, bool trigger) {
		GameObject body = new GameObject(name);
		body.transform.position = new Vector3(x, 0, z);
		SphereCollider collider = body.AddComponent<SphereCollider>();
		collider.radius = radius;
		collider.isTrigger = trigger;
		return body;
	}

	// A prefab: kept out of the scene, copied in by EnemyManager.
	static GameObject Enemy (string name, int health) {
		GameObject enemy = Body(name, 0, 0, 0.5f, false);
		enemy.tag = "Enemy";
		enemy.layer = LayerMask.NameToLayer("Shootable");
		// A second collider, this one a trigger: against the player's 0.5 it overlaps within 1.5 +
		// 0.5 = 2 units, the range that EnemyAttack's enter and exit events follow.
		SphereCollider reach = enemy.AddComponent<SphereCollider>();
		reach.radius = 1.5f;
		reach.isTrigger = true;
		enemy.AddComponent<EnemyAttack>();
		enemy.AddComponent<EnemyHealth>().startingHealth = health;
		// Taken out of the scene so it gets no frames and Find skips it; each Instantiate copy is
		// added to the scene and woken.
		Engine.scene.Remove(enemy);
		return enemy;
	}
}
