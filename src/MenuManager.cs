/*
 * Handles main-menu buttons: loading scenes, opening web pages, quitting, and showing or hiding
 * overlay canvases looked up by name. The tutorial methods share currentTutorail, stepTutorial and
 * panelImage. tutorial() must run before nextTutorial or backTutorial, because it fills
 * stepTutorial from canvas and fetches panelImage. Steps wrap around at both ends, and the panel
 * color follows the step. A timer advanced in FixedUpdate lets showAds show an interstitial at
 * most once per 10 seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuManager : MonoBehaviour {
	public Canvas tutorialCanvas;
	public Canvas[] stepTutorial;
	public GameObject[] canvas;
	public GameObject panel;
	private Image panelImage;
	public Color[] panelColor;
	private int currentTutorail;
	
	// all canvas
	public Canvas aboutUsCanvas;
	public Canvas topPlayerCanvas;
	public Canvas newEventCanvas;
	public Canvas shopCanvs;
	private float timeShow;
	
	// Use this for initialization
	void Start () {
		timeShow=0;
	}
	void FixedUpdate(){
		timeShow+=Time.deltaTime;
	}
	public void showAds(){
		// Counted from Start or the last shown ad; resetting to 0 restarts the 10-second wait.
		if(timeShow>=10) {
			AdmobVNTIS_Interstitial._showInterstitial();
			AdmobVNTIS_Interstitial._showInterstitialImmediately();
			timeShow=0;
		}
	}
	// Change Scene To Start Game
	public void StartButton()
	{
		Application.LoadLevel ("Level 01");
		GameObject ads = GameObject.Find("AdmobVNTISObject");
		AdmobVNTIS showBan = ads.GetComponent<AdmobVNTIS>();
		showBan.showBanner();
	}
	// Show Contact Us
	public void Help_ContactUs()
	{
		Application.OpenURL("http://studio.example/?page_id=12");
	}
	// Quit from game
	public void Quit()
	{
		Application.Quit ();
	}

	// Show Tutorial
	public void tutorial(){
		// Find All Canvas In The Scene
		tutorialCanvas= GameObject.Find("TutorialCanvas").GetComponent<Canvas>();
		// Index i of canvas supplies step i, so canvas and panelColor need at least as many
		// entries as stepTutorial.
		for(int i=0;i<stepTutorial.Length;i++){
			stepTutorial[i]=canvas[i].GetComponent<Canvas>();
		}
		// Show First Step Of Tutorial
		stepTutorial[currentTutorail].enabled=true;
		
		// Get Panel Color
		panelImage = panel.GetComponent<Image>();
		panelImage.color= panelColor[currentTutorail];
		tutorialCanvas.enabled=true;
	}
	// Go Next Step
	public void nextTutorial(){
		currentTutorail++;
		// Wrap forward: with 3 steps, leaving step 2 makes the index 3, so step 2 is hidden and
		// step 0 is shown.
		if(currentTutorail>=stepTutorial.Length){
			stepTutorial[currentTutorail-1].enabled=false;
			currentTutorail=0;
		}else {
			stepTutorial[currentTutorail-1].enabled=false;
		}
		stepTutorial[currentTutorail].enabled=true;
		panelImage.color= panelColor[currentTutorail];
		
		
	}
	// Ge Back Tutorial
	public void backTutorial(){
		currentTutorail--;
		// Wrap backward: leaving step 0 makes the index -1, so step 0 is hidden and the last step
		// is shown.
		if(currentTutorail<=-1){
			stepTutorial[currentTutorail+1].enabled=false;
			currentTutorail=stepTutorial.Length-1;
		}else {
			stepTutorial[currentTutorail+1].enabled=false;
		}
		stepTutorial[currentTutorail].enabled=true;
		panelImage.color= panelColor[currentTutorail];
		
	}
	
	// Close Tutorial
	public void closeTutorial(){
		// Hides the overlay and every step and resets the index, so the next tutorial() call opens
		// at step 0.
		tutorialCanvas.enabled=false;
		for(int i=0;i<stepTutorial.Length;i++){
			stepTutorial[i].enabled=false;
		}
		//index of tutorial
		currentTutorail=0;
	}
	// Login
	public void login(){
		Application.LoadLevel("login");
	}
	// About Us
	public void aboutUs(bool state)
	{
		// The canvas is looked up by name on each call; true shows it and false hides it, as in
		// the other overlay toggles below.
		GameObject aboutUs = GameObject.Find ("AboutCanvas");
		aboutUsCanvas = aboutUs.GetComponent<Canvas>();
		aboutUsCanvas.enabled=state;
	}
	//Top Player
	public void TopPlayer(bool state)
	{
		GameObject topPlayer = GameObject.Find ("TopPlayerCanvas");
		topPlayerCanvas = topPlayer.GetComponent<Canvas>();
		topPlayerCanvas.enabled=state;
	}
	// FaceBook Page
	public void facebookPage()
	{
		Application.OpenURL("http://www.facebook.com/example.studio");
	}
	// Web Site
	public void webSite()
	{
		Application.OpenURL("http://studio.example");
	}
	public void shop(bool state)
	{
		GameObject shop = GameObject.Find ("ShopCanvas");
		shopCanvs = shop.GetComponent<Canvas>();
		shopCanvs.enabled=state;
	}
	// New Event
	public void eventCanvas(bool state){
		GameObject contestEvent = GameObject.Find ("EvenCanvas");
		newEventCanvas = contestEvent.GetComponent<Canvas>();
		newEventCanvas.enabled=state;
	}
	public void newEvent()
	{
		Application.OpenURL("http://studio.example/?p=214");
	}
	public void example()
	{
		Application.LoadLevel("Example1");
	}
	
}
