/*
 * Holds inspector-assigned patrol and cover waypoint transforms, with no behaviour.
 */
using UnityEngine;

public class EnemySpawn : MonoBehaviour {

    public Transform[] patrolWayPoints;
    public Transform[] coverWayPoints;
}
