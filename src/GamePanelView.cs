/*
 * Holds the player's chosen aim sensitivity and hand side, which GameManager.SetView reads on each
 * gameplay scene load.
 */
using UnityEngine;

public class GamePanelView : MonoBehaviour {

	private float _sensitivity;
	private bool _isLeft = true;
	
	#region Accessors
	
	public bool IsLeft
	{		
		get { return _isLeft; }
		private set { _isLeft = value; } 
	}

	public float Sensitivity
	{		
		get { return _sensitivity; }
		private set { _sensitivity = value; } 
	}

	public void SetSensitivity (float sensitivity) {
		Sensitivity = sensitivity;
	}

	public void SetHand (bool isLeft) {
		IsLeft = isLeft;
	}

	#endregion Accessors
}
