/*
 * Runs the wave or time mode that the Offline script reports. Start caches EnemyAttack and
 * EnemyHealth from the Enemy objects, sets base stats for the first three, and maps the mode
 * string to a wave or minute limit. FixedUpdate starts the next wave when the score reaches
 * scoreWaves times the next wave number (wave modes) or every 30 seconds (time modes). After each
 * advance, currentWave makes it skip a step. newWave reports a win at the limit, and otherwise
 * strengthens enemies or slows the player on a four-wave cycle. Setting restart applies the pAtt,
 * pHth and pM changes on the next step.
 */
using UnityEngine;
using UnityEngine.UI;



public class WavesController : MonoBehaviour {



	public int scoreWaves;
	public int noCurrentWaves;
	public int noMonster=0;
	public int maxWave;
	public int maxMin;
	private float timeMod;
	public GameObject offlineObject;
	Offline offlineScript;
	string waveTextChange;

	public bool timeOrWave;

	GameOverManager gameOverManager;
	public Text waveText;
	public Text CurrentWaveText;
	GameObject WaveTextAnim;
	AnimWave animWave;
	public GameObject[] Enemy;
	EnemyAttack[] powerAttack;
	EnemyHealth[] powerHealth;
	public GameObject player;
	PlayerMovement pMove;
	public bool restart;
	bool currentWave;

	public int pAtt;
	public int pHth;
	public int pM;
	public GameObject offline;

	string noMod;

	private int numberKillMonster=0;

	void Start()
	{

		offlineScript = offlineObject.GetComponent<Offline>();

		numberKillMonster = 0;

		// Start indexes entries 0 to 2 directly, so Enemy needs at least three objects, each
		// carrying EnemyAttack and EnemyHealth.
		powerAttack = new EnemyAttack[Enemy.Length];
		powerHealth = new EnemyHealth[Enemy.Length];
		for (int i = 0; i< Enemy.Length; i++)
		{
			powerAttack[i] = Enemy[i].GetComponent<EnemyAttack>();
			powerHealth[i] = Enemy[i].GetComponent<EnemyHealth>();
		}
		
		powerAttack[0].attackDamage = 10;

		powerAttack[1].attackDamage = 15;

		powerAttack[2].attackDamage = 30;

		powerHealth[0].currentHealth = 100;
		powerHealth[1].currentHealth = 100;
		powerHealth[2].currentHealth = 300;


		player = GameObject.Find("Player");
		pMove = player.GetComponent<PlayerMovement>();

		WaveTextAnim = GameObject.Find("NewWaves");
		animWave = WaveTextAnim.GetComponent<AnimWave>();

		gameOverManager = GameObject.Find("HUDCanvas").GetComponent<GameOverManager>();

		noMod = offlineScript.getModIsSelect();

		// An unmatched mode string leaves maxWave, maxMin and timeOrWave at their inspector values
		// and waveTextChange null, so the text reads ":0".
		switch(noMod)
		{
		case "Wave10":
			maxWave = 10;
			maxMin = 0;
			timeOrWave = true;
			waveTextChange = "wave";
			break;
		case "Wave50":
			maxWave = 50;
			maxMin = 0;
			timeOrWave = true;
			waveTextChange = "wave";
			break;
		case "Time5":
			maxMin = 5;
			maxWave = 0;
			timeOrWave = false;
			timeMod = 0;
			waveTextChange = "Time";
			break;
		case "Time25":
			maxMin = 25;
			maxWave = 0;
			timeOrWave = false;
			timeMod = 0;
			waveTextChange = "Time";
			break;
		}

		CurrentWaveText.text = waveTextChange + ":0";

	
	}
	void FixedUpdate()
	{
		int newWaves = noCurrentWaves + 1;
		if (timeOrWave)
		{
			// Example: with scoreWaves 100 and noCurrentWaves 2, wave 3 starts once the score
			// reaches 300.
			if (ScoreManager.score >= scoreWaves * newWaves && currentWave)
			{
				newWave();
				// The next step then goes to the restart or re-arm branch, so two waves can't
				// start on consecutive steps.
				currentWave = false;
			}
			else if (restart)
			{
				restart = false;
				restartWave();
			}
			else if (!currentWave)
			{
				currentWave = true;
			}
		}
		else
		{
			timeMod += Time.deltaTime;	
			// timeMod accumulates across waves, so wave n starts at n × 30 seconds, e.g. wave 3 at
			// 90 s.
			if (timeMod >= newWaves * 30 && currentWave)
			{
				newWave();
				currentWave = false;
			}
			else if (restart)
			{
				restart = false;
				restartWave();
			}
			else if (!currentWave)
			{
				currentWave = true;
			}
		}
		
	}

	void newWave()
	{
		noCurrentWaves++;
		 
		int maxWaveSelected;
		
		if (maxWave>0)
		{
			maxWaveSelected = maxWave;
			
			waveText.text= "W A V E : "+noCurrentWaves;
			CurrentWaveText.text = waveTextChange + ": "+noCurrentWaves;
			animWave.startAnim = true;
		}
		else // ie timer instead of Wave
		{
			// Two 30-second waves make a minute.
			maxWaveSelected = maxMin * 2;
			// Time modes show one less than the counter, e.g. counter 3 shows 2.
			CurrentWaveText.text = waveTextChange + ": "+(noCurrentWaves-1);
		}
		// Reaching the limit reports a win and skips all stat changes for that wave.
		if (noCurrentWaves >= maxWaveSelected)
		{
			
			gameOverManager.gameOver(true);
			
			return;
		}

		// Counters 2, 6, …, 46 raise attack by 10% in integer math, e.g. 15 → 16 and 10 → 11. This
		// applies to living Enemy-tagged objects and to the cached Enemy entries.
		if (noCurrentWaves == 2 || noCurrentWaves == 6 || noCurrentWaves == 10 || noCurrentWaves == 14 || noCurrentWaves == 18 ||
			noCurrentWaves == 22 || noCurrentWaves == 26 || noCurrentWaves == 30 || noCurrentWaves == 34 || noCurrentWaves == 38
			 || noCurrentWaves == 42 || noCurrentWaves == 46)
		{
			GameObject[] monsters = GameObject.FindGameObjectsWithTag("Enemy");
			EnemyAttack[] monsterAttack = new EnemyAttack[monsters.Length];
			for (int i = 0; i < monsters.Length; i++)
			{
				monsterAttack[i] = monsters[i].GetComponent<EnemyAttack>();
				monsterAttack[i].attackDamage = monsterAttack[i].attackDamage + ((monsterAttack[i].attackDamage * 10) / 100);
			}
			for (int i = 0; i< powerAttack.Length; i++)
			{
				powerAttack[i].attackDamage = powerAttack[i].attackDamage + ((powerAttack[i].attackDamage * 10) / 100);
			}
		}
		else if (noCurrentWaves == 3 || noCurrentWaves == 7 || noCurrentWaves == 11 || noCurrentWaves == 15 || noCurrentWaves == 19
			 || noCurrentWaves == 23 || noCurrentWaves == 27 || noCurrentWaves == 31 || noCurrentWaves == 35 || noCurrentWaves == 39
			 || noCurrentWaves == 43 || noCurrentWaves == 47)
		{
			// Counters 3, 7, …, 47 add 20 to startingHealth of the cached entries only; enemies
			// already alive are untouched.
			for (int i = 0; i< powerHealth.Length; i++)
			{
				powerHealth[i].startingHealth += 20;
			}
		}
		else if (noCurrentWaves == 4 || noCurrentWaves == 8 || noCurrentWaves == 12 || noCurrentWaves == 16 || noCurrentWaves == 20 ||
			 noCurrentWaves == 24 || noCurrentWaves == 28 || noCurrentWaves == 32 || noCurrentWaves == 36 || noCurrentWaves == 40 ||
			 noCurrentWaves == 44 || noCurrentWaves == 48)
		{
			// Counters 4, 8, …, 48 slow the player by 0.4 each time, e.g. 6 → 5.6 at wave 4.
			pMove.speed -= 0.4f; 
		}
		else if (noCurrentWaves == 10)
		{
			if (maxWave == 10 || maxMin == 5)
			{

				for (int i = 0; i< powerHealth.Length -1; i++)
				{
					powerHealth[i].startingHealth += 20;

					powerAttack[i].attackDamage = powerAttack[i].attackDamage + ((powerAttack[i].attackDamage * 10) / 100);

					pMove.speed -= 0.4f;
				}
			}



		}

	}



	void restartWave()
	{
		// A zero or negative pAtt, pHth or pM leaves that stat unchanged. pAtt multiplies attack,
		// pHth adds to health, and pM replaces the speed outright.
		if (pAtt > 0)
		{
			for(int i = 0; i < powerAttack.Length; i++)
			{
				
				powerAttack[i].attackDamage = powerAttack[i].attackDamage * pAtt;
			}
		}

		if (pHth> 0)
		{
			for(int i = 0; i < powerHealth.Length; i++)
			{
				powerHealth[i].startingHealth = powerHealth[i].startingHealth + pHth;
			}
		}
		
		if (pM> 0)
		{
			
			pMove.speed = pM;
		}
		
	}

	/// <summary>
	/// Resets the first three enemies' attack and health to the values Start gives, any later
	/// enemy's attack to 10 + 5·i, and speed to 6; it indexes the first three enemies directly.
	/// </summary>
	public void restartPower()
	{
		for (int i = 0; i < powerAttack.Length; i++)
		{
			powerAttack[i].attackDamage = 10+(i*5);
		}
		powerAttack[2].attackDamage = 30;
		powerHealth[0].startingHealth= 100;
		powerHealth[1].startingHealth = 100;
		powerHealth[2].startingHealth = 300;
		pMove.speed = 6;
		
	}

	public void setMonster(int x)
	{
		numberKillMonster+=x;
	}
	
	public int getMonster()
	{
		return numberKillMonster;
	}

	/// <summary>
	/// Integer division truncates the kill count, e.g. 57 becomes 5.
	/// </summary>
	public void reduceMonster()
	{
		numberKillMonster = numberKillMonster/10;
	}

}
