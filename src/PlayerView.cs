/*
 * Routes input to the gun and first-person controller on the same GameObject and holds player
 * health for PlayerDamage. It forwards shoot and aim, turns absolute zoom values into single zoom
 * steps, scales touch aim and maps sensitivity onto both look axes.
 */
using UnityEngine;

public class PlayerView : MonoBehaviour {
	private GunHanddle _gunHanddle;
	private FPSController _fpsController;
	public float touchSensMult = 0.05f;

	public float zoomValue;

	private int _playerHealth = 100;
	public int PlayerHealth 
	{
		get {
			return _playerHealth;
		}
		set
		{
			_playerHealth = value;
		}
	}

	private GameManager _gameManager;

	void Awake () {

		PlayerHealth = 100;
		_fpsController = GetComponent<FPSController> ();
		_gunHanddle = GetComponent<GunHanddle> ();

		// Needs an object tagged GameManager in the scene, or the GetComponent call fails on null.
		GameObject gameManager = GameObject.FindGameObjectWithTag("GameManager");
		_gameManager = gameManager.GetComponent<GameManager> ();
	
	}

	public void Shoot()
	{
		_gunHanddle.Shoot();
	}

	public void Aim()
	{
		_gunHanddle.Zoom();
	}

	public void SetZoom(float value)
	{
		// Each change moves zoom one step whatever its size: going from 0.3 to 0.5 calls
		// ZoomAdjust(1) once; an equal value does nothing.
		if(value > zoomValue) Zoomin();
		else if(value < zoomValue) ZoomOut();
		zoomValue = value;
	}
	private void Zoomin()
	{
		_gunHanddle.ZoomAdjust(1);
	}
	private void ZoomOut()
	{
		_gunHanddle.ZoomAdjust(-1);
	}

	public void AimDerection (Vector2 direction) {
		_fpsController.Aim(direction * touchSensMult);
	}
	public void SetSensitivity (float sensitivity)
	{
		// A value of 0.5 becomes 2.5; anything below 0.03 is fixed at 0.14999999.
		var calculateSensitivity = sensitivity >= 0.03? sensitivity*10/2 : 0.14999999f;
		_fpsController.sensitivityX = calculateSensitivity;
		_fpsController.sensitivityY = calculateSensitivity;
	}
}
