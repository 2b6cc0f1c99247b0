/*
 * Kept alive across scene loads by DontDestroyOnLoad, it carries an offline flag, a running score
 * and game-mode strings between scenes.
 */
using UnityEngine;

public class Offline : MonoBehaviour {
	public static bool isOffline;
	public string modSelected;
	private int score;
	public int noModSelect;
	string modeGame=string.Empty;
	// Use this for initialization
	void Start () {
	DontDestroyOnLoad(this);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void isOfflineState(bool state){
		isOffline =state;
	}
	public void setScore(int s){
		// Adds rather than replaces: calling with 5 and then 3 leaves 8.
		score+=s;
	}
	public int getScore(){
		return score;
	}
	public void setMod(string mod){
		modeGame+=mod;
	}
	public string getMod(){
		return modeGame;

	}
	public void resetScore()
	{
		score=0;
	  	// Also pushes the zeroed score to the ScoreGet on ScoreDatabase and has it print.
	  	ScoreGet sc = GameObject.Find("ScoreDatabase").GetComponent<ScoreGet>();

	sc.score=score;
	sc.printScore();

	}
	public void resetMod()
	{
		modeGame=string.Empty;
	}
	public void setModIsSelect(string mod){
		modSelected= mod;
		print(modSelected);
	}
	public string getModIsSelect(){
		return modSelected;
	}

}
