using UnityEngine;

public class EnemyHealth : MonoBehaviour {
	public int startingHealth = 100;
	public int currentHealth;
	public int scoreValue = 10;
	bool isDead;

	void Awake () {
		currentHealth = startingHealth;
	}

	public void TakeDamage (int amount, Vector3 hitPoint) {
		if (isDead)
			return;
		currentHealth -= amount;
		if (currentHealth <= 0)
			Death();
	}

	// The kill is counted once: score, the monster count, the spawn pace and the wave's kills.
	void Death () {
		isDead = true;
		ScoreManager.score += scoreValue;
		GameObject.Find("NoOfMonster").GetComponent<NoOfMonster>().addMonster();
		GameObject.Find("SpawonTimeControl").GetComponent<SpawonTimeControl>().spTime();
		GameObject.Find("WavesController").GetComponent<WavesController>().setMonster(1);
		Destroy(gameObject);
	}
}
