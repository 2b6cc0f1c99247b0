/*
 * Hurts the player every half second while the player is inside this enemy's trigger. Enter and
 * exit events set playerInRange, and Update's timer, reset on each hit, paces the blows until the
 * player's health reaches zero.
 */
using UnityEngine;

public class EnemyAttack : MonoBehaviour {
	public float timeBetweenAttacks = 0.5f;
	public int attackDamage = 10;
	GameObject player;
	PlayerHealth playerHealth;
	bool playerInRange;
	float timer;

	void Awake () {
		player = GameObject.Find("Player");
		playerHealth = player.GetComponent<PlayerHealth>();
	}

	void OnTriggerEnter (Collider other) {
		if (other.gameObject == player)
			playerInRange = true;
	}

	void OnTriggerExit (Collider other) {
		if (other.gameObject == player)
			playerInRange = false;
	}

	void Update () {
		timer += Time.deltaTime;
		if (timer >= timeBetweenAttacks && playerInRange && playerHealth.currentHealth > 0) {
			timer = 0f;
			playerHealth.TakeDamage(attackDamage);
		}
	}
}
