/*
 * Writes its stored score into the Text on the same object.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreGet : MonoBehaviour {
	public int score;

	public void printScore () {
		GetComponent<Text>().text = string.Empty + score;
	}
}
