/*
 * Holds the level to load next in memory and keeps the last completed level in PlayerPrefs. A
 * stored id of -1 means no level is completed yet.
 */
using UnityEngine;

public class LevelModel : MonoBehaviour {
	
	private int _levelId;
	private int _location = 1;
	
	#region Accessors
	
	public int LoadLevelId
	{		
		get { return _levelId; }
		private set { _levelId = value; } 
	} 

	public int Location
	{		
		get { return _location; }
		// Location is the scene index that LoadController loads.
		private set { _location = value; } 
	}

	public int LastCompletedLevelId
	{		
		get { return PlayerPrefs.GetInt("CompletedLevelId", -1); }
		private set { PlayerPrefs.SetInt("CompletedLevelId", value); PlayerPrefs.Save(); } 
	}

	public int LastCompletedlocation
	{		
		get { return PlayerPrefs.GetInt("CompletedLevelLocation", 0); }
		private set { PlayerPrefs.SetInt("CompletedLevelLocation", value); PlayerPrefs.Save(); } 
	}

	#endregion Accessor

	public void Reset () {
		LoadLevelId = 0;
		Location = 1;
	}

	public void SetLoadLevel (int id, int location) {
		LoadLevelId = id;
		Location = location;
	}

	public void SetNextLevel () {
		int count = PlayerPrefs.GetInt("LevelCount");
		// With LevelCount 20, the id advances only while it is below 19. From 10 upward the
		// location switches to scene 2; for example, id 9 becomes 10 with location 2.
		if(count - 1 > LoadLevelId) {
		    LoadLevelId ++;
			if (LoadLevelId >= 10)
				Location = 2;
		}
	}

	public void SetLastCompletedLevel (int id, int location) {
		LastCompletedLevelId = id;
		LastCompletedlocation = location;
	}
}
