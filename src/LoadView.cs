/*
 * Starts a scene load each time its object is enabled.
 */
using UnityEngine;

public class LoadView : MonoBehaviour {

	private LoadController _loadController;

	private void Awake () {
		GameObject obj = GameObject.FindGameObjectWithTag ("LoadController");
		_loadController = obj.GetComponent <LoadController>();
	}
	
	private void OnEnable () {
		_loadController.LoadLevelAsync ();
	}
	
}
