using UnityEngine;

/// <summary>
/// Sits on an enemy's hit box and hands the bullets that hit it to the enemy.
/// </summary>
public class AS_BulletHiter : MonoBehaviour {

	private EnemyAI _enemyAI;

	private void Awake () {
		_enemyAI = GetComponentInParent<EnemyAI> ();
	}

	public void OnHit (BulletHandler bullet) {
		_enemyAI.OnHit (bullet);
	}
}
