// Stand-in for Adds, the game's AdMob wrapper (an ad service, not in this code): it shows no ad and logs
// one line.
using UnityEngine;

public class Adds : MonoBehaviour
{
	public static Adds instance;

	void Awake ()
	{
		instance = this;
	}

	public void ShowAdmobInterstitialAd ()
	{
		Debug.Log ("interstitial: no ad service here");
	}
}
