/*
 * Plays the NewWave animation once each time startAnim is set, then clears the flag.
 */
using UnityEngine;

public class AnimWave : MonoBehaviour {
	public bool startAnim;
	Animator anim;

	void Awake () {
		anim = GetComponent<Animator>();
	}

	void Update () {
		if (startAnim) {
			anim.SetTrigger("NewWave");
			startAnim = false;
		}
	}
}
