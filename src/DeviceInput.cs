using UnityEngine;

public class DeviceInput : MonoBehaviour {

    public GameObject switchBtn;
	
	// Update is called once per frame
	void Update () 
    {
        // Escape also reports the Android back key, so both trigger the same button click.
        if (Input.GetKeyDown(KeyCode.Escape)) {
            // DontRequireReceiver keeps SendMessage from logging an error when nothing handles
            // OnClick.
            switchBtn.GetComponent<UIButton>().SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
        }
	}
}
