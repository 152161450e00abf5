/*
 * Loads the scene chosen in LevelModel and remembers which level is running, so the end of a level
 * can retry it, advance past it or record it as completed.
 */
using UnityEngine;
using System.Collections;

public class LoadController : MonoBehaviour {
	
	private LevelModel _levelModel;
	private int _currentLevelId;
	private int _currentLevelLocation;

	#region Accessors
	
	public int currentLevelId
	{		
		get { return _currentLevelId; }
	} 

	#endregion Accessors
	
	private void Awake () {
		GameObject obj = GameObject.FindGameObjectWithTag ("LevelModel");
		_levelModel = obj.GetComponent <LevelModel>();
	}

	private void Update () {
		Debug.Log(Ad_Manager.counter);
	}
	
	public void LoadLevelAsync () {
		// Reloading the level that was loaded last raises the counter by one, and a counter
		// already at 3 wraps back to 0; loading a different level resets it to 0.
		if (_currentLevelId == _levelModel.LoadLevelId)
		{
			if (Ad_Manager.counter >= 3)
			{
				Ad_Manager.counter = 0;
			}
			else if (Ad_Manager.counter < 3)
			{
				Ad_Manager.counter++;
			}
		}
		else
		{
			Ad_Manager.counter = 0;
		}		
		StartCoroutine ("LoadAsync");
		
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.InversedLarge);
		Handheld.StartActivityIndicator();
	}
	
	private IEnumerator LoadAsync (){
		// The id and location are captured before the wait, so later model changes do not alter
		// what counts as the current level.
		_currentLevelId = _levelModel.LoadLevelId;
		_currentLevelLocation = _levelModel.Location;
		yield return new WaitForSeconds(1f);
		// Location is used as the scene index, for example 2 for levels from 10 upward.
		AsyncOperation asyncOperation = Application.LoadLevelAsync (_levelModel.Location);
		yield return asyncOperation;
		Handheld.StopActivityIndicator();	
	}

	public void SetCurrentLevel () {
		_levelModel.SetLoadLevel (_currentLevelId, _currentLevelLocation);
	}

	public void SetNextLevel () {
		_levelModel.SetLoadLevel (_currentLevelId, _currentLevelLocation);
		_levelModel.SetNextLevel ();
	}

	public void SetLevelCompleted () {
		// Progress is written only when the finished level is at or beyond the saved one, so
		// replaying an earlier level keeps the saved progress.
		if (_currentLevelId >= _levelModel.LastCompletedLevelId) {
			Debug.Log("SetLevelCompleted");
			_levelModel.SetLastCompletedLevel (_currentLevelId, _currentLevelLocation);
		}
	}
}
