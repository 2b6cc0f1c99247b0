/*
 * At scene start, finds the object named Player and moves it onto this start point's position if
 * it is elsewhere.
 */
using UnityEngine;

public class StartPoint : MonoBehaviour {
	GameObject player;
	PlayerMovement playerMovement;
	// Use this for initialization
	void Start () {
		player = GameObject.Find("Player");
		playerMovement = player.GetComponent<PlayerMovement>();

		if(player.transform.position!=transform.position)
		{

			player.transform.position=transform.position;
		}

	
	}

}
