/*
 * Turns the assigned player to face any Enemy-tagged object entering this object's trigger
 * collider; the two public methods switch that collider, and so the turning, on and off.
 */
using UnityEngine;

public class AutoTarget : MonoBehaviour {
	public GameObject player;
	Vector3 playerPos;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		

	}

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Enemy"){
			Vector3 relativePos = other.transform.position - player.transform.position ;
		
			Quaternion rotation = Quaternion.LookRotation(relativePos);
			player.transform.rotation = rotation;
			// Only the height is reset to zero; x and z are kept.
			player.transform.position = new Vector3(player.transform.position.x,0.0f, player.transform.position.z);
		}
	}

	public void enableAutoTarget()
	{
		this.GetComponent<Collider>().enabled = true;
	}

	public void disableAtuoTarget()
	{
		this.GetComponent<Collider>().enabled = false;
	}
}
