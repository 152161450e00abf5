/*
 * Gives every rigidbody on this object and its children the same starting velocity once, at Start.
 */
using UnityEngine;

public class RagdollForce : MonoBehaviour {

	public Vector3 startingVelocity = Vector3.zero;

	void Start () {	  
		var rigidbodies = gameObject.GetComponentsInChildren<Rigidbody>();
		foreach (Rigidbody rb in rigidbodies) {
			rb.velocity = startingVelocity;
		}
	}
	
	// Update is called once per frame
	void Update () {	
	}

}
