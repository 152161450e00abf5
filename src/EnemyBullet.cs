using UnityEngine;

/// <summary>
/// An enemy's shot: on its first physics step it casts from pointShoot along its forward axis and
/// hurts the player it hits, then it is gone.
/// </summary>
public class EnemyBullet : MonoBehaviour {

	public Vector3 pointShoot;
	public int Damage = 25;
	public float HitForce = 10.0f;
	public float length = 2000f;

	private void FixedUpdate () {
		RaycastHit hit;
		if (Physics.Raycast (new Ray (pointShoot, transform.forward), out hit, length)) {
			PlayerDamage player = hit.collider.GetComponentInParent<PlayerDamage> ();
			if (player != null)
				player.OnHit (hit, this);
		}
		enabled = false;
		Destroy (gameObject);
	}
}
