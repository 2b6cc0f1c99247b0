using UnityEngine;

public class EnemyManager : MonoBehaviour {
	public GameObject enemy;
	public float spawnTime = 3f;
	public Transform spawnPoint;
	float timer;

	// spawnTime is read on every frame, so SpawonTimeControl's lowering applies to the next enemy.
	void Update () {
		timer += Time.deltaTime;
		if (timer >= spawnTime) {
			timer = 0f;
			Instantiate(enemy, spawnPoint.position, spawnPoint.rotation);
		}
	}
}
