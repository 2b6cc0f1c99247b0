// Stand-in for the ad plug-in: it prints what was asked for and shows no ad.
using System;
using UnityEngine;

public class AdmobVNTIS : MonoBehaviour {
	public void showBanner () { Console.WriteLine("Ad: banner asked for"); }
}

public static class AdmobVNTIS_Interstitial {
	public static void _showInterstitial () { Console.WriteLine("Ad: interstitial asked for"); }
	public static void _showInterstitialImmediately () { Console.WriteLine("Ad: interstitial asked to show now"); }
}
