/*
 * On Awake, gathers this object's Transform and all its children into the static waypoints array
 * that FlyCam reads. In the editor, when draw is set, it refreshes that array and draws a solid
 * sphere of radius 1 and a wire sphere of radius 6 at each waypoint.
 */
using UnityEngine;
 
public class WaypointCam : MonoBehaviour {
    public static Transform[] waypoints;
    public Color WaypointsColor = Color.red;
    public bool draw = true;
 
    void Awake(){
        waypoints = gameObject.GetComponentsInChildren<Transform>();
    }
 
    void OnDrawGizmos(){
        if(draw)
        {
            waypoints = gameObject.GetComponentsInChildren<Transform>();
            foreach (Transform x in waypoints) {
                Gizmos.color = WaypointsColor;
                Gizmos.DrawSphere(x.position, 1);
                Gizmos.color = WaypointsColor;
                Gizmos.DrawWireSphere(x.position, 6);
            }
        }
    }
}
