using UnityEngine;

/// <summary>
/// Points the button's UIPlayAnimation at the window that WindowModel chose, or at its dialog
/// window for a dialog button, so that a click plays it.
/// </summary>
public class WindowView : MonoBehaviour {

	public bool isDialog = false;

	private WindowModel _windowModel;
	private UIPlayAnimation _playAnimation;

	private void Awake () {
		GameObject obj = GameObject.FindGameObjectWithTag ("WindowModel");
		_windowModel = obj.GetComponent<WindowModel> ();
		_playAnimation = GetComponent<UIPlayAnimation> ();
	}

	private void Update () {
		_playAnimation.target = isDialog ? _windowModel.DialogAnimation : _windowModel.Animation;
		_playAnimation.clipName = isDialog ? _windowModel.DialogStateName : _windowModel.StateName;
	}
}
