/*
 * When a level loads, reloads saved options and pushes sensitivity and the left-or-right hand
 * choice to the game panel.
 */
using UnityEngine;

public class OptionController : MonoBehaviour {
	public OptionModel optionModel;
	public GamePanelView gamePanelView;

	void OnLevelWasLoaded (int level)
	{
		optionModel.GetOptions();		
		
		gamePanelView.SetSensitivity (optionModel.Sensitivity);
		// Only stored value 0 counts as left hand, so any other number is treated as right.
		bool isLeft = optionModel.Hand == 0;
		gamePanelView.SetHand (isLeft);
	}
}
