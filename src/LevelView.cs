/*
 * Drives one level button in the menu: it shows the lock and stars from saved progress and reports
 * the level when its toggle is on.
 */
using UnityEngine;

public class LevelView : MonoBehaviour {
	
	public int LevelId;
	public GameObject lockLevel;
	public GameObject stars;
	public int levelLocation = 1;

	private LevelController _levelController;
	private bool _levelCompleted = false;


	#region Accessors
	
	public bool LevelCompleted
	{		
		get { return _levelCompleted; }
		set { _levelCompleted = value; } 
	} 
	
	#endregion Accessors
	
	private void Awake () {
		GameObject obj = GameObject.FindGameObjectWithTag("LevelController");
		_levelController = obj.GetComponent <LevelController> ();
	}
	
	public void SetLoadLevel () {

		UIToggle toggle = gameObject.GetComponent<UIToggle> ();
		
		// Only the selected toggle passes its level on, so refreshing all buttons leaves the
		// choice from the selected one.
		if (toggle == null || !toggle.value)
			return;

		_levelController.SetLoadLevel (LevelId, levelLocation);
	} 

	public void SetStateView () {
		int lastCompletedId = _levelController.GetLastCompletedLevelId ();

		// Unlocks every level up to one past the last completed one and adds stars to completed
		// levels. For example, if the last completed level is 4, levels 0–5 are open and 0–4 have
		// stars; if it is -1, only level 0 is open.
		if (LevelId <= lastCompletedId + 1) {
			NGUITools.SetActive (lockLevel, false);
			if (LevelId <= lastCompletedId)
				NGUITools.SetActive (stars, true);
		} else
			NGUITools.SetActive (lockLevel, true);
		
		SetLoadLevel ();			
	}
}
