/*
 * Applies enemy bullet hits to the health stored on the sibling PlayerView. It clears
 * PlayerIsAlive once health drops to zero or below, and spawns a short-lived hit-sound object at
 * the impact point.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;
using Debug = UnityEngine.Debug;

public class PlayerDamage : MonoBehaviour {			
	public GameObject ParticleHit;
	public int Suffix;
	public AudioClip hitsound;
	public AudioClip[] Sounds;
	public float DecayDuration = 10f;
	public float DamageMult = 1f;
	private bool _playerIsAlive = true;
	public bool PlayerIsAlive {
		get {return _playerIsAlive;}
		private set {_playerIsAlive = value;}
	}

	private PlayerView _playerView;

	void Awake()
	{
		// Requires a PlayerView on the same GameObject; OnHit and ApplyDamage read and write its
		// health.
		_playerView = this.GetComponent<PlayerView>();
	}

	public void OnHit (RaycastHit hit, EnemyBullet bullet)
	{						
		var distance = Vector3.Distance (bullet.pointShoot, hit.point);
		// Damage applies only while health is positive, but the hit sound plays on every hit.
		if (_playerView.PlayerHealth > 0) {
			// The product is cast to int before halving, so the division truncates: Damage 25 with
			// DamageMult 1 gives 25 then 12.
			var totalDamage = (int)(bullet.Damage * DamageMult)/2;
			ApplyDamage (totalDamage, bullet.transform.forward * bullet.HitForce, distance, Suffix);
		}
		AddAudio (hit.point);
	}
	public void AddAudio(Vector3 point)
	{
		GameObject temp = new GameObject("SoundHit");
		temp.AddComponent<AS_SoundOnHit>();
		// The template and its instantiated copy both carry the sound component and are both
		// destroyed after one second.
		GameObject soundHit = (GameObject)Instantiate(temp, point, Quaternion.identity);
		soundHit.GetComponent<AS_SoundOnHit>().Sounds = Sounds;		
		Destroy(soundHit, 1);
		Destroy (temp, 1);
	}
	public void ApplyDamage(int damage, Vector3 velosity, float distance, int suffix)
	{
		_playerView.PlayerHealth -= damage;
		if (_playerView.PlayerHealth <= 0) {
			PlayerIsAlive = false;
		}
	}
}
