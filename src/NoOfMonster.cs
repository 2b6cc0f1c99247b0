using UnityEngine;
using UnityEngine.UI;

public class NoOfMonster : MonoBehaviour {
	public int noMonster;
	Text NumberText;

	// Use this for initialization
	void Start () {
		noMonster = 0;
		NumberText = GetComponent<Text>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Counts one more defeated monster and shows the total.
	/// </summary>
	public void addMonster()
	{
		noMonster++;
				NumberText.text = string.Empty + noMonster;
	}
}
