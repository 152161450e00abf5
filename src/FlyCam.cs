/*
 * Flies the object through the waypoints stored in WaypointCam's static array, in a loop. Each
 * frame it turns part of the way toward the current waypoint and moves forward along its own
 * facing, so the path curves toward each target rather than jumping to it.
 */
using UnityEngine;
public class FlyCam : MonoBehaviour {
    public float rotateSpeed = 1.0f;
    public float moveSpeed = 10.0f;
    public float magnitudeMax = 10.0f;
 
    private int currentWaypoint = 0;
 
    void Update(){
        if(WaypointCam.waypoints.Length > 0){
            Vector3 waypointRelativePos = transform.InverseTransformPoint( WaypointCam.waypoints[currentWaypoint].position );
            Vector3 targetPos = WaypointCam.waypoints[currentWaypoint].position;
            Quaternion targetRotation = Quaternion.LookRotation(targetPos - transform.position);
            transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, Time.deltaTime * rotateSpeed);
            Vector3 forward = transform.TransformDirection(Vector3.forward);
            transform.position += forward * moveSpeed * Time.deltaTime;
 
            // Distance is measured in this object's local space. With magnitudeMax 10, a waypoint
            // 8 units away counts as reached, and the index moves on, wrapping to 0 after the last
            // waypoint.
            if(waypointRelativePos.magnitude < magnitudeMax){
                currentWaypoint++;
                if(currentWaypoint >= WaypointCam.waypoints.Length){
                    currentWaypoint = 0;
                }
            }
        }
    }
}
