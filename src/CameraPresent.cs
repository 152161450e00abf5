/*
 * Switches the view to a camera that trails a bullet. ActiveCamera disables the other found
 * cameras and enables this object's own, Update keeps it behind the bullet, and DeactivateCamera
 * re-enables the stored cameras. Shoot marks every EnemyAI as having the player in sight.
 */
using UnityEngine;
using System.Collections.Generic;

public class CameraPresent : MonoBehaviour 
{
    private List<Camera> _otherCameras;
    public GameObject followBullet;

    private bool _present;
    public bool IsPresent
    {
        get { return _present; }
        private set { _present = value; }
    }


    private Camera _currentCamera;

    public void ActiveCamera()
    {
        _currentCamera = GetComponent<Camera>();
        _otherCameras = new List<Camera>(FindObjectsOfType(typeof(Camera)) as Camera[]);

        // A second call while following reassigns both fields but skips the switch.
        if (IsPresent)
            return;
        IsPresent = true;

        foreach (var camera in _otherCameras)
        {
            camera.enabled = false;
        }
        _currentCamera.nearClipPlane = 0.01f;
        _currentCamera.enabled = true;
    }

    public void DeactivateCamera()
    {
        if (!IsPresent)
            return;

        IsPresent = false;

        // BulletHandler slowed time while the camera followed the bullet.
        Time.timeScale = 1;

        followBullet = null;

        foreach (var camera in _otherCameras)
            camera.enabled = true;

        // Clearing these means DeactivateCamera needs a new ActiveCamera call before it acts
        // again.
        _currentCamera.enabled = false;
        _currentCamera = null;
        _otherCameras = null;
    }

	void Update()
    {
        if (IsPresent)
        {
            // The camera sits 0.8 units behind and 0.4 above the bullet, looking 0.3 units ahead
            // of it.
            transform.position = followBullet.transform.position + -followBullet.transform.forward * 0.8f + followBullet.transform.up * 0.4f;
            transform.LookAt(followBullet.transform.position + followBullet.transform.forward * 0.3f);
        }

    }

	public void Shoot()
	{
		EnemyAI[] list = FindObjectsOfType(typeof(EnemyAI)) as EnemyAI[];
		for(int i = 0; i < list.Length; i++)
		{
			if (!list[i].playerInSight)
			{
				list[i].playerInSight = true;
			}
		}
	}
}
