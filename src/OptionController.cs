using UnityEngine;

public class OptionController : MonoBehaviour {
	public OptionModel optionModel;
	public GamePanelView gamePanelView;

	void OnLevelWasLoaded (int level)
	{
		optionModel.GetOptions();		
		
		gamePanelView.SetSensitivity (optionModel.Sensitivity);
		// Only a stored 0 gives true; any other value gives false.
		bool hand = optionModel.Hand == 0 ? true : false;
		gamePanelView.SetHand (hand);
	}
}
