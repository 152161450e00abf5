using UnityEngine;

/// <summary>
/// An aim pad: a drag over it is the aim direction of that frame, for the left or the right hand.
/// </summary>
public class InputView : MonoBehaviour {

	private GameManager _gameManager;

	private void Awake () {
		GameObject obj = GameObject.FindGameObjectWithTag ("GameManager");
		_gameManager = obj.GetComponent<GameManager> ();
	}

	private void OnDrag (Vector2 delta) {
		SetDirection (delta);
	}

	private void LateUpdate () {
		// GameManager has read the drag in its Update.
		SetDirection (Vector2.zero);
	}

	private void SetDirection (Vector2 direction) {
		if (gameObject == _gameManager.rightInput)
			_gameManager.directionRight = direction;
		else
			_gameManager.direction = direction;
	}
}
