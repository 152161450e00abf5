using UnityEngine;

/// <summary>
/// The player's rifle: fires bullets from the player's camera and zooms its view in steps.
/// </summary>
public class GunHanddle : MonoBehaviour {

	public GameObject bullet;
	public float zoomFieldOfView = 30.0f;
	public float zoomMinFieldOfView = 10.0f;
	public float zoomStep = 5.0f;

	private Camera _camera;
	private float _normalFieldOfView;
	private bool _isZoom = false;

	private void Awake () {
		_camera = GetComponentInChildren<Camera> ();
		_normalFieldOfView = _camera.fieldOfView;
	}

	public void Shoot () {
		Transform view = _camera.transform;
		GameObject obj = Instantiate (bullet, view.position, view.rotation) as GameObject;
		obj.GetComponent<BulletHandler> ().ShootRay = new Ray (view.position, view.forward);
	}

	public void Zoom () {
		// Each zoom starts from the first step.
		_isZoom = !_isZoom;
		_camera.fieldOfView = _isZoom ? zoomFieldOfView : _normalFieldOfView;
	}

	public void ZoomAdjust (int step) {
		if (!_isZoom)
			return;

		// +1 narrows the view by one step, -1 widens it, within the zoom's bounds.
		_camera.fieldOfView = Mathf.Clamp (_camera.fieldOfView - step * zoomStep, zoomMinFieldOfView, zoomFieldOfView);
	}
}
