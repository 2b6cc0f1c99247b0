/*
 * Opens a Facebook feed dialog in the browser, with its URL built from the public fields and the
 * current ScoreManager.score placed into Caption.
 */
using UnityEngine;

public class ShareFacebook : MonoBehaviour {
	public string AppID = "YOUR_FACEBOOK_APP_ID";
	public string Link = "https://play.google.com/store/apps/details?id=com.example.nightmares";
	public string Picture = "http://download.example/do.php?img=1324";
	public string Name = "Nightmares, Android Game";
	/// <summary>
	/// {0} stands for the score, filled in when sharing.
	/// </summary>
	public string Caption = "My new Score in Nightmares Game is {0} Can u beat it?";
	public string Description = "Enjoy this free game! Challenge yourself and your friends.";

	public void shareButton()
	{
		Application.OpenURL("https://www.facebook.com/dialog/feed?app_id=" + AppID +
		                    "&link=" + Link +
		                    "&picture=" + Picture +
		                    "&name=" + SpaceHere(Name) +
		                    "&caption=" + SpaceHere(string.Format(Caption, ScoreManager.score)) +
		                    "&description=" + SpaceHere(Description) +
		                    "&redirect_uri=https://facebook.com/");
	}   
	/// <summary>
	/// Only spaces are encoded, as %20; other characters pass through unchanged, and Link and
	/// Picture are appended without this step.
	/// </summary>
	string SpaceHere(string val)
	{
		return val.Replace(" ","%20");
	}
}
