// Stand-in for the ad service: no ad network here, so an interstitial is only written to the player log.
using UnityEngine;

public class Ad_Manager : MonoBehaviour {

	// How many times in a row the same level has been loaded; LoadController and WindowController keep it.
	public static int counter;

	public void ShowInterstitial () {
		Debug.Log ("Ad_Manager: interstitial shown");
	}
}
