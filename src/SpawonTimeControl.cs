using UnityEngine;

public class SpawonTimeControl : MonoBehaviour {
 
	public  int spwonTime;
	public GameObject enemyManager;
	EnemyManager lessST;
	// Use this for initialization
	void Start () {
		spwonTime=0;
		lessST = enemyManager.GetComponent<EnemyManager>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void spTime()
	{
		spwonTime++;
		// Every sixth call lowers spawnTime by one. After 18 calls it is 3 lower.
		if (spwonTime%6==0)
						lessST.spawnTime--;
	}
}
