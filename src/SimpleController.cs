/*
 * Moves the object along world axes with the arrow keys at Speed units per second.
 */
using UnityEngine;

public class SimpleController : MonoBehaviour {

	public float Speed = 3f;
	// Use this for initialization
	void Start () {	
	}
	
	// Update is called once per frame
	void Update () {
		
		// Keys are checked separately, so up plus right moves about 4.24 units per second at Speed
		// 3.
		if (Input.GetKey(KeyCode.UpArrow))
			transform.position += Vector3.forward * Speed * Time.deltaTime;

		if (Input.GetKey(KeyCode.DownArrow))
			transform.position += Vector3.back * Speed * Time.deltaTime;

		if (Input.GetKey(KeyCode.LeftArrow))
			transform.position += Vector3.left * Speed * Time.deltaTime;

		if (Input.GetKey(KeyCode.RightArrow))
			transform.position += Vector3.right * Speed * Time.deltaTime;

	}
}
