/*
 * Keeps the shared static score, zeroes it on Awake, and shows it each frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreManager : MonoBehaviour {
	public static int score;
	Text text;

	void Awake () {
		text = GetComponent<Text>();
		score = 0;
	}

	void Update () {
		text.text = "Score: " + score;
	}
}
