/*
 * Builds a level as soon as it wakes, using the level id held in LevelModel.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelDataLoader : MonoBehaviour {

	public GameObject player;
	public List<GameObject> enemys = new List<GameObject>();
	public string sufix = "shootPoint_";

	private LevelModel _levelModel;
	private GameObject[] _enemySpawns;
	private GameObject _shootPoint;

	private GameObject _playerObj;

	#region Accessor
	public GameObject Player
	{		
		get { return _playerObj; }
		private set { _playerObj = value; } 
	} 
	#endregion Accessor

	private void Awake () {		
		GameObject obj = GameObject.FindGameObjectWithTag("LevelModel");
		_levelModel = obj.GetComponent <LevelModel> ();

		// The id picks the scene objects; for example, id 3 uses spawns tagged "level_3" and the
		// player start named "shootPoint_3".
		_enemySpawns = GameObject.FindGameObjectsWithTag("level_" + _levelModel.LoadLevelId);
		_shootPoint = GameObject.Find(sufix + _levelModel.LoadLevelId);
		Spawn ();
	}

	private void Spawn () {

		//Spawn player
		Player = Instantiate (player, _shootPoint.transform.position, _shootPoint.transform.localRotation) as GameObject;

		//Spawn enemies
		foreach (GameObject enemy in _enemySpawns) {
			// Random.Range with ints excludes the upper bound, so the index runs from 0 to
			// enemys.Count - 1.
			int index = GetIndex ();
			EnemySpawn enemySpawn = enemy.GetComponent <EnemySpawn> ();
			GameObject enemyObj = Instantiate (enemys[index], enemy.transform.position, enemy.transform.rotation) as GameObject;	
			EnemyAI enemyAI = enemyObj.GetComponent <EnemyAI> ();
			// Each enemy takes its patrol and cover routes from the spawn point it was placed at,
			// then registers itself on the radar.
			enemyAI.patrolWayPoints = enemySpawn.patrolWayPoints;
			enemyAI.coverWayPoints = enemySpawn.coverWayPoints;
			enemyAI.SetOnRadar();

		}
	}

	private int GetIndex () {
		return Random.Range (0, enemys.Count);
	}
}
