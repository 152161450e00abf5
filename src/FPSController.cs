using UnityEngine;

/// <summary>
/// Turns the player about the vertical axis and pitches its camera, by the aim pad's drag.
/// </summary>
public class FPSController : MonoBehaviour {

	public float sensitivityX = 2.5f;
	public float sensitivityY = 2.5f;
	public float minimumY = -60.0f;
	public float maximumY = 60.0f;

	private Transform _camera;
	private float _rotationY;

	private void Awake () {
		_camera = GetComponentInChildren<Camera> ().transform;
	}

	public void Aim (Vector2 delta) {
		transform.rotation = Quaternion.Euler (0, delta.x * sensitivityX, 0) * transform.rotation;

		// A drag up looks up; the pitch stops at its bounds.
		_rotationY = Mathf.Clamp (_rotationY + delta.y * sensitivityY, minimumY, maximumY);
		_camera.localRotation = Quaternion.Euler (-_rotationY, 0, 0);
	}
}
