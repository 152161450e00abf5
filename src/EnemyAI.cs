using UnityEngine;

/// <summary>
/// An enemy: walks its patrol points until the player is in sight, then walks to its nearest cover
/// point and fires at the player every few seconds. Its state shows on the radar.
/// </summary>
public class EnemyAI : MonoBehaviour {

	public enum AIState { Idle, SuspectsPlayer, SeenPlayer, Dead }

	public Transform[] patrolWayPoints;
	public Transform[] coverWayPoints;
	[HideInInspector]
	public bool playerInSight = false;

	public GameObject bullet;
	public float speed = 2.0f;
	public float fireRate = 2.0f;
	public float gunHeight = 1.6f;

	private AIState _state = AIState.Idle;
	private int _health = 100;
	private GameManager _gameManager;
	private GameObject _player;
	private Transform _target;
	private int _wayPoint;
	private bool _isStopped = false;
	private float _fireTime;

	private void Awake () {
		GameObject obj = GameObject.FindGameObjectWithTag ("GameManager");
		_gameManager = obj.GetComponent<GameManager> ();

		_player = GameObject.FindGameObjectWithTag ("Player");
	}

	public void SetOnRadar () {
		_gameManager.SetEnemyAlive (gameObject, _state);
	}

	public void StopEnemy () {
		_isStopped = true;
	}

	public void OnHit (BulletHandler bullet) {
		// Only the first hit that takes the health to 0 counts.
		if (_state == AIState.Dead)
			return;

		_health -= bullet.damage;
		if (_health > 0)
			return;

		SetState (AIState.Dead);
		_gameManager.SetEnemyDead (gameObject.GetInstanceID ());
	}

	private void SetState (AIState state) {
		_state = state;
		_gameManager.radar.GetComponent<UIRadar> ().SetBlip (gameObject.GetInstanceID (), this, state);
	}

	private void Update () {

		if (_state == AIState.Dead)
			return;

		if (playerInSight && _state != AIState.SeenPlayer) {
			SetState (AIState.SeenPlayer);
			_target = NearestCover ();
		}

		if (_state == AIState.SeenPlayer) {
			_fireTime += Time.deltaTime;
			if (_fireTime >= fireRate) {
				_fireTime = 0;
				Fire ();
			}
		} else if (_target == null && patrolWayPoints != null && patrolWayPoints.Length > 0) {
			_target = patrolWayPoints[_wayPoint];
		}

		Walk ();
	}

	private void Walk () {
		if (_isStopped || _target == null)
			return;

		Vector3 way = _target.position - transform.position;
		float step = speed * Time.deltaTime;
		if (way.magnitude > step) {
			transform.position += way.normalized * step;
			return;
		}

		transform.position = _target.position;
		_target = null;
		// Patrol points are walked in turn; a reached cover point is kept.
		if (_state != AIState.SeenPlayer)
			_wayPoint = (_wayPoint + 1) % patrolWayPoints.Length;
	}

	private Transform NearestCover () {
		Transform nearest = null;
		if (coverWayPoints == null)
			return nearest;

		foreach (Transform cover in coverWayPoints) {
			if (nearest == null || Vector3.Distance (transform.position, cover.position) < Vector3.Distance (transform.position, nearest.position))
				nearest = cover;
		}
		return nearest;
	}

	private void Fire () {
		if (_player == null)
			return;

		Vector3 point = transform.position + Vector3.up * gunHeight;
		Vector3 aim = _player.transform.position + Vector3.up - point;
		GameObject obj = Instantiate (bullet, point, Quaternion.LookRotation (aim)) as GameObject;
		obj.GetComponent<EnemyBullet> ().pointShoot = point;
	}
}
