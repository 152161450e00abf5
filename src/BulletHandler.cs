/*
 * Casts one ray after ShootRay is assigned. A miss, or a hit on a collider without AS_BulletHiter,
 * ends the shot at once. A hit on an AS_BulletHiter stops the enemy's pathfinding. A body hit then
 * ends the shot, while a head hit hands the bullet to CameraPresent to follow in slow motion.
 * BulletDestroy restores the cameras, passes the hit on and removes the bullet.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class BulletHandler : MonoBehaviour {

    public LayerMask layerToRay;

    public int damage = 100;

	public float length = 2000f;

    public float speed = 10;
	
	/// <summary>
	/// Starts true so FixedUpdate does nothing until ShootRay is set, and is set true again after
	/// an enemy hit so the ray is handled only once.
	/// </summary>
	private bool _detected = true;

	private float _currentDistance;

    private RaycastHit _hit;
    
	private Vector3 _targetPoint = Vector3.zero;

    private CameraPresent _cameraPresent;

    private AS_BulletHiter _bulletHiter;

    private Ray _ray;

    public Ray ShootRay
    {
        get { return _ray; }
        // Assigning a ray re-arms FixedUpdate for the next physics step.
        set { _ray = value; _detected = false; }
    }

	// Use this for initialization
	void Start () {
        _cameraPresent = FindObjectOfType(typeof(CameraPresent)) as CameraPresent;
	}
	
	void FixedUpdate () 
    { 
		if (_detected)
			return;

        var hited = Physics.Raycast(_ray, out _hit, length, layerToRay);

        if (!hited)
        {
            _cameraPresent.Shoot();
            BulletDestroy();
            return;
        }

        if (_hit.collider == null)
        {
            _cameraPresent.Shoot();
            BulletDestroy();
            return;
        }

        _bulletHiter = _hit.collider.GetComponent<AS_BulletHiter>();

        if (_bulletHiter != null)
            Debug.Log("Object name = " + _hit.collider.name + "\n\rObject type = " + _bulletHiter.GetType());

        if (_bulletHiter == null)
        {
            _cameraPresent.Shoot();
            BulletDestroy();
            return;
        }

        // Stop Enemy Pathfinding

		EnemyAI ai = _hit.collider.GetComponentInParent<EnemyAI>();

		// The target sits 1.5 units above the hit object's pivot; a pivot at y 0 gives y 1.5.
		_targetPoint = _hit.transform.position;
		_targetPoint.y += 1.5f;

		ai.StopEnemy();
		_detected = true;
        Debug.Log(_bulletHiter.GetType());

        if (_bulletHiter.GetType() == typeof(USHit_Body))
        {
            // BulletDestroy hands the hit to _bulletHiter.
            BulletDestroy();
            _cameraPresent.Shoot();
            return;
        }
        // A head hit keeps the bullet alive, moved by LateUpdate until Update finds it near the
        // target.
        if (_bulletHiter.GetType() == typeof(USHit_Head))
        {
            _cameraPresent.followBullet = this.gameObject;
            _cameraPresent.ActiveCamera();
            _cameraPresent.Shoot();
        }

	}

    private void LateUpdate()
    {
        if (_cameraPresent.IsPresent)
        {
            // The step uses fixedDeltaTime, which timeScale does not change, so with 0.02 and
            // speed 10 the bullet moves 0.2 units per frame.
            Time.timeScale = 0.01f;
            var distance = speed * Time.fixedDeltaTime;
            transform.Translate(Vector3.forward * distance); 
        }
    }

	void Update()
	{
        if (_cameraPresent.IsPresent)
        {
            // The bullet is removed once it is within one unit of the target point.
            _currentDistance = Vector3.Distance(transform.position, _targetPoint);
            if (_currentDistance <= 1)
                BulletDestroy();
        }
	}
    private void BulletDestroy()
    {
        // Deactivating first restores normal time and the other cameras, and does nothing if the
        // camera was not following.
        _cameraPresent.DeactivateCamera();
        if (_bulletHiter != null)
            _bulletHiter.OnHit(this);
        Destroy(gameObject);
    }
}
