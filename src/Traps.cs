using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Trigger zone: an open trap applies one effect for 3 seconds, then rearms 10 seconds after it
/// ends.
/// </summary>
public class Traps : MonoBehaviour {
	public GameObject[] enemy;
	GameObject player;
	PlayerMovement stopMove;
	PlayerShooting shootPower;
	EnemyHealth[] enemyValue;
	int[] lostScore;
	public int trapNumber;
	public int numberEnemy;
	float TimeEffect;
	bool trapEffect;
	bool openTrap;
	public Text textEffect;
	// Use this for initialization
	void Start () {
		player = GameObject.Find("Player");
		stopMove = player.GetComponent<PlayerMovement>();
		shootPower = player.GetComponent<PlayerShooting>();
		TimeEffect =0;
		trapEffect=false;
		openTrap =true;
		enemyValue = new EnemyHealth[numberEnemy];
		lostScore = new int[numberEnemy];

		// enemy needs at least numberEnemy entries, each with EnemyHealth.
		for(int i =0;i<numberEnemy;i++)
		    enemyValue[i]= enemy[i].GetComponent<EnemyHealth>();
	}
	
	// Update is called once per frame
	void Update () {
		// The same timer measures the active effect, then the cooldown. trapStop resets it, so the
		// cooldown starts when the effect ends.
		if (trapEffect) {
						TimeEffect+=Time.deltaTime;
						// Trap will Close After 3 Second
						if(TimeEffect>=3)
						  trapStop();
				}else if(!trapEffect)
				{
			TimeEffect+=Time.deltaTime;
			// TIme to Open Again Trap
			if(TimeEffect>=10)
			{
				openTrap=true;
			}
				}
	
	}
	void OnTriggerEnter(Collider other)
	{
	// Check Player Enter
		if (other.gameObject==player && openTrap) {
						// Start Trap Effect
						trapStart();
				}
	}
	void trapStart()
	{
		// Freez Movement Player
		if (trapNumber==1) {
			stopMove.enabled=false;
			textEffect.text="Freez Moving";
				}else if(trapNumber==2)
		{
			// Reduce Shooting Power
			shootPower.damagePerShot=10;
			textEffect.text="Reduce Power Gun";
		}else if(trapNumber==3)
		{
			// Reduce Monster Score
			for(int i=0;i<numberEnemy;i++)
			{
			// Integer division: 15 becomes 7; the lost point is kept for trapStop.
			lostScore[i]=enemyValue[i].scoreValue%2;
			enemyValue[i].scoreValue=enemyValue[i].scoreValue/2;
			}
			textEffect.text="Reduce Monster Score";
		}
		trapEffect=true;
		// Blocks retriggering while active and until the cooldown ends.
		openTrap=false;
		TimeEffect=0;
	}
	// Back After Stop Trap
	void trapStop()
	{
		if (trapNumber==1) {
			stopMove.enabled=true;
			print("yes");
				}else if(trapNumber==2)
		{
			shootPower.damagePerShot=20;
		}else if(trapNumber==3)
		{
			for(int i=0;i<numberEnemy;i++)
			{
				enemyValue[i].scoreValue=enemyValue[i].scoreValue*2+lostScore[i];
			}
		}
		trapEffect=false;

		TimeEffect=0;
		textEffect.text=string.Empty;
	}
}
