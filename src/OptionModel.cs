/*
 * Holds the look sensitivity and hand choice, loading them from PlayerPrefs with fallback defaults
 * and writing them back on SaveOptions. The Change methods only alter the in-memory values, so
 * nothing persists until SaveOptions is called.
 */
using UnityEngine;
using System.Collections.Generic;

public class OptionModel : MonoBehaviour {
	public string SensitivityKey = "Sensitivity";
	public string HandKey = "Hand";
	private float _sensitivity;
	public float Sensitivity {
		get {return _sensitivity;}
		private set {_sensitivity = value;}
		}
	private int _hand;
	public int Hand {
		get {return _hand;}
		private set {_hand = value;}
	}

	private float _defaultSensitivity = 0.5f;
	private int _defaultHand;
	// +0 left hand +1 right hand
	private static Dictionary<string, int> handIndices = new Dictionary<string, int>{
		{"left hand", 0},
		{"right hand", 1}
	};

	public void SaveOptions()
	{
		PlayerPrefs.SetInt (HandKey, Hand);
		PlayerPrefs.SetFloat (SensitivityKey, Sensitivity);
	}
	public void GetOptions()
	{
		// _defaultHand is never assigned here, so a missing key yields 0, the left hand.
		Hand = PlayerPrefs.GetInt (HandKey, _defaultHand);
		Sensitivity = PlayerPrefs.GetFloat (SensitivityKey, _defaultSensitivity);
	}
	public void ChangeSensitivity(float sensitivity)
	{
		Sensitivity = sensitivity;
	}

	public void ChangeHand(string hand)
	{
		switch(hand) 
		{
		case "left hand":
			Hand = handIndices[hand];
			break;
		case "right hand":
			Hand = handIndices[hand];
			break;
		// Any string other than the two dictionary keys falls back to the default hand, 0.
		default:
			Hand = _defaultHand;
			break;
		}
	}
}
