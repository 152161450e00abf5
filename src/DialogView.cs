using UnityEngine;

/// <summary>
/// Shows DialogModel's texts on the dialog's labels.
/// </summary>
public class DialogView : MonoBehaviour {

	public UILabel header;
	public UILabel message;
	public UILabel buttonOne;
	public UILabel buttonTwo;

	private DialogModel _dialogModel;

	private void Awake () {
		GameObject obj = GameObject.FindGameObjectWithTag ("DialogModel");
		_dialogModel = obj.GetComponent<DialogModel> ();
	}

	private void Update () {
		header.text = _dialogModel.DialogHeader;
		message.text = _dialogModel.DialogMessage;
		buttonOne.text = _dialogModel.DialogButtonOne;
		buttonTwo.text = _dialogModel.DialogButtonTwo;
	}
}
