/*
 * Writes a win or loss message to the HUD text and plays the GameOver animation.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOverManager : MonoBehaviour {
	public Text gameOverText;
	Animator anim;

	void Awake () {
		anim = GetComponent<Animator>();
	}

	public void gameOver (bool win) {
		gameOverText.text = win ? "You Win" : "Game Over";
		anim.SetTrigger("GameOver");
	}
}
