/*
 * Runs one play session. On each gameplay scene load it finds the tagged player view, applies the
 * panel's sensitivity and hand choice, and shows the left or right controls. Each frame it passes
 * the joystick direction to the player and copies its health. It ends the level when health
 * reaches zero or the registered enemy list empties. Ending opens a lose, win or final dialog
 * through the dialog model, load controller and window controller found in Awake, blocks input,
 * and after a delay clicks the switch button.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class GameManager : MonoBehaviour {

	/// <summary>
	/// Set from outside; Update passes direction when left-handed and directionRight otherwise.
	/// </summary>
	[HideInInspector]
	public Vector2 direction = new Vector2();
	public Vector2 directionRight = new Vector2();

	public GameObject switchBtn;
	public GameObject switchBtnRight;

	public GameObject scope;

	public GameObject leftZoom;
	public GameObject rightZoom;
	public GameObject leftInput;
	public GameObject rightInput;
	public GameObject zoomValue;
	public GameObject zoomValueRight;
	public GameObject healthBar;
	public GameObject radar;
	public GameObject gamePanelView;

	private bool _isZoom = false;

	private PlayerView _playerView;
	private WindowController _windowController;
	private DialogModel _dialogModel;
	private LoadController _loadController;

	private float _playerHealth = 100.0f;
	/// <summary>
	/// Null until the first enemy registers, so Update declares a win only after an enemy has been
	/// added and then removed.
	/// </summary>
	private List <GameObject> _enemys;
	private bool _isLeft = true;
	/// <summary>
	/// Cleared when any end dialog opens and set again on each gameplay scene load; Zoom,
	/// SetZoomValue and Shoot do nothing while it is false.
	/// </summary>
	private bool _isInput = true;

	#region Accessors
	
	public float PlayerHealth
	{		
		get { return _playerHealth; }
		// Stores a fraction rather than a percent: assigning 100 stores 1.0, which ResetHealthBar
		// shows as 100%.
		private set { _playerHealth = value/100.0f; } 
	} 

	public bool IsZoom
	{		
		get { return _isZoom; }
		set { _isZoom = value; } 
	} 

	public bool IsInput
	{		
		get { return _isInput; }
	} 

	#endregion Accessors

	/// <summary>
	/// The tagged objects must already exist; if a tag is missing, FindGameObjectWithTag returns
	/// null and the following GetComponent call throws.
	/// </summary>
	private void Awake () {
		SetLevelCount ();

		//get dialog model
		GameObject obj = GameObject.FindGameObjectWithTag ("DialogModel");
		_dialogModel = obj.GetComponent<DialogModel>();

		//get load level controller
		obj = GameObject.FindGameObjectWithTag ("LoadController");
		_loadController = obj.GetComponent<LoadController>();
		 
		//get window controller
		obj = GameObject.FindGameObjectWithTag ("WindowController");
		_windowController = obj.GetComponent<WindowController>();
	}
	
	public void Zoom () {	

		if (!_isInput)
			return;

		// Zoom restarts from zero on every toggle, both on and off.
		_playerView.zoomValue = 0;
		
		IsZoom = !IsZoom;

		NGUITools.SetActive (scope, IsZoom);

		ResetZoom ();

		_playerView.Aim ();

	}

	public void SetZoomValue (float value) {

		if (!_isInput)
			return;

		_playerView.SetZoom (value);

	}

	public void Shoot () {

		if (!_isInput)
			return;

		_playerView.Shoot ();
	
	}

	private void OnLevelWasLoaded (int level) {

		PlayerHealth = 100.0f;

		// Scene 0 is treated as the menu and clears view and dialog state; any other scene is
		// gameplay.
		if (level == 0) {
			ResetView ();
			_dialogModel.ResetDialod ();
		}
		else {
			// Input comes back after SetView, whose zoom reset moves the zoom slider before the new
			// player's view is found.
			SetView ();
			_isInput = true;
			_dialogModel.SetPauseDialog();
			_windowController.SetPauseWindow();
		}	  

	}

	private void SetView () {

		IsZoom = false;
		ResetZoom ();
		
		// A gameplay scene must contain an object tagged Player that carries a PlayerView.
		GameObject obj = GameObject.FindGameObjectWithTag ("Player");
		_playerView = obj.GetComponent<PlayerView> ();

		GamePanelView panelView = gamePanelView.GetComponent <GamePanelView>();

		_playerView.SetSensitivity (panelView.Sensitivity);

		// Cached so that Update, ResetZoomValue and Switch use the same side as the visible
		// controls.
		_isLeft = panelView.IsLeft;

		if (!panelView.IsLeft) {
			NGUITools.SetActive (leftZoom, false);
			NGUITools.SetActive (rightZoom, true);
			NGUITools.SetActive (leftInput, false);
			NGUITools.SetActive (rightInput, true);
		} else {
			NGUITools.SetActive (leftZoom, true);
			NGUITools.SetActive (rightZoom, false);
			NGUITools.SetActive (leftInput, true);
			NGUITools.SetActive (rightInput, false);
		}

	}

	private void ResetView () {
		IsZoom = false;
		ResetZoom ();
		_playerView = null;
		_enemys = null;
	}

	private void Update () {

		if (_playerView == null)
			return;

		// Checked before the win test, so if the player's health and the last enemy both run out
		// on the same frame, the level is lost.
		if (PlayerHealth <= 0) {
			// Clearing _playerView makes the early return above skip later frames, so only one
			// dialog opens per level.
			_playerView = null;
			_enemys = null;
			LoseDialog ();
			return;
		}
		
		if (_enemys != null && _enemys.Count == 0) {
			_playerView = null;
			_enemys = null;
			// Id 19 is the last level: with LevelCount 20, LevelModel.SetNextLevel stops advancing
			// at 19.
			if (_loadController.currentLevelId == 19) {
				CongratulationsDialog ();
			} else 
				WinDialog ();
			return;
		}
		
		if (!_isLeft)
			_playerView.AimDerection (directionRight);
		else
			_playerView.AimDerection (direction);
		
		// The view's value goes through the dividing setter, so a view health of 50 is stored as
		// 0.5.
		PlayerHealth = _playerView.PlayerHealth;

	}
	
	private void CongratulationsDialog () {
		_isInput = false;
		_dialogModel.SetCongratulationsDialog ();
		_windowController.SetCongratulationsWindow (new EventDelegate (this, "MoreGames"));
		SwitchToDialog ();
	}

	private void LoseDialog () {
		_isInput = false;
		_dialogModel.SetLoseDialog ();
		// Points the model back at the level just played, so the next load retries it.
		_loadController.SetCurrentLevel();
		_windowController.SetLoseWindow();
		SwitchToDialog ();
	}

	private void WinDialog () {
		_isInput = false;
		_dialogModel.SetWinDialog ();
		// Records progress first, then moves the model to the following level.
		_loadController.SetLevelCompleted ();
		_loadController.SetNextLevel ();
		_windowController.SetWinWindow();
		SwitchToDialog ();
	}

	private void SwitchToDialog () {		
		StartCoroutine (Switch());
	}

	private void SetLevelCount () {
		// The default of 20 is written only when no value is saved yet, so an existing count is
		// kept.
		int result = PlayerPrefs.GetInt("LevelCount", -1);
		if (result == -1) {
			PlayerPrefs.SetInt("LevelCount", 20);
			PlayerPrefs.Save ();
		}		
	}

	public void ResetHealthBar () {		
		if (healthBar.activeInHierarchy) {		
			UILabel healthLabel = healthBar.GetComponentInChildren<UILabel>();
			// Turns the stored fraction back into a percent; for example, 0.75 shows as 75%.
			healthLabel.text = (PlayerHealth * 100.0f).ToString () + "%";
		}
	}

	public void ResetZoom () {		
		// Acts only while the scope is shown: it zeroes the slider on the active side, then hides
		// the scope unless IsZoom is true.
		if (scope.activeSelf) {
			ResetZoomValue ();
			NGUITools.SetActive (scope, IsZoom);
		}
	}

	public void ResetZoomValue () {		
		if (_isLeft) {
			UISlider slider = zoomValue.GetComponent<UISlider>();
			slider.value = 0;
		} else {
			UISlider slider = zoomValueRight.GetComponent<UISlider>();
			slider.value = 0;
		}
	}

	public void Quit () {
		Application.Quit ();
	}

	public void Rate () {
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.SniperShooterAssassinKiller");
	}

	public void MoreGames () {
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");
	}

	public void SetEnemyAlive (GameObject enemy, EnemyAI.AIState state) {
		if (_enemys == null) {
			_enemys = new List<GameObject>();
			_enemys.Add(enemy);
		} else
			_enemys.Add(enemy);

		EnemyAI enemyAI = enemy.GetComponent <EnemyAI>();
		int id = enemy.GetInstanceID ();
		// The radar blip is keyed by the instance id, the same id that SetEnemyDead matches on.
		radar.GetComponent <UIRadar>().SetBlip (id, enemyAI, state);
	}

	public void SetEnemyDead (int id) {
		if (_enemys == null)
			return;
		// The break right after Remove is required, because continuing a foreach over a list that
		// has just changed throws an InvalidOperationException; only the first match is removed.
		foreach (GameObject enemy in _enemys) {
			if (enemy.GetInstanceID() == id) {
				_enemys.Remove(enemy);
				break;
			}
		}
	}

	/// <summary>
	/// Waits 1.5 seconds, then sends OnClick to the switch button of the side in use;
	/// DontRequireReceiver avoids an error if nothing handles the message.
	/// </summary>
	private IEnumerator Switch() {
		yield return new WaitForSeconds (1.5f);		
		if (_isLeft)
			switchBtn.GetComponent <UIButton>().SendMessage ("OnClick", SendMessageOptions.DontRequireReceiver);
		else
			switchBtnRight.GetComponent <UIButton>().SendMessage ("OnClick", SendMessageOptions.DontRequireReceiver);
	}
}
