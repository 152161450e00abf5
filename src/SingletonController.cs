using UnityEngine;

/// <summary>
/// Keeps the first Game root across scene loads; a later copy, made when the menu scene is loaded
/// again, destroys its own object.
/// </summary>
public class SingletonController : MonoBehaviour {

	public WindowController windowController;

	private static SingletonController _instance;

	#region Accessors

	public static SingletonController Instance
	{
		get { return _instance; }
	}

	#endregion Accessors

	private void Awake () {
		if (_instance != null && _instance != this) {
			Destroy (gameObject);
			return;
		}
		_instance = this;
		DontDestroyOnLoad (gameObject);
	}
}
