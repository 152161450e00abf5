using UnityEngine;

/// <summary>
/// Plays one of its sounds where it stands.
/// </summary>
public class AS_SoundOnHit : MonoBehaviour {

	public AudioClip[] Sounds;

	private void Start () {
		if (Sounds != null && Sounds.Length > 0)
			AudioSource.PlayClipAtPoint (Sounds[Random.Range (0, Sounds.Length)], transform.position);
	}
}
