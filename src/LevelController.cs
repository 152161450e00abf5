/*
 * Forwards level choices from the menu to the shared LevelModel and refreshes the lock and star
 * state of the level buttons.
 */
using UnityEngine;

public class LevelController : MonoBehaviour {
	
	public GameObject grid;

	private LevelModel _levelModel;

	private void Awake () {		
		GameObject obj = GameObject.FindGameObjectWithTag ("LevelModel");
		_levelModel = obj.GetComponent <LevelModel> ();
	}
	
	private void FixedUpdate () {
	}

	private void OnLevelWasLoaded (int level) {
		// In the menu the model is reset to level 0, location 1. In gameplay it is set to id 0 and
		// location 0, so the next load, which uses Location as the scene index, goes back to the
		// menu scene.
		if (level == 0) //Menu Scene
			_levelModel.Reset ();
		else
			SetMenuLevel ();
	}

	#region Level model API

	public void SetLoadLevel (int id, int location) {
		_levelModel.SetLoadLevel (id, location);
	} 

	public void SetMenuLevel () {
		_levelModel.SetLoadLevel (0, 0);
	} 

	public int GetLastCompletedLevelId () {
		return _levelModel.LastCompletedLevelId;
	}

	public int GetLastCompletedLevelLocation () {
		return _levelModel.LastCompletedlocation;
	}

	public void SetViewState () {		
		if (grid == null)
			return;
		
		UIGrid grids = grid.GetComponent <UIGrid>();
		
		// Each child of the grid must carry a LevelView somewhere below it.
		foreach (Transform childGrid in grids.GetChildList()) {
			LevelView levelView = childGrid.GetComponentInChildren <LevelView>();
			levelView.SetStateView ();
		}
	}

	#endregion LevelModel API
}
