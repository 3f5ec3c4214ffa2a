/*
 * Moves this object along a path from its position to target's position, requested once in Start.
 * On success, FollowPath steps toward each waypoint at speed units per second and stops after the
 * last one. OnDrawGizmos draws the waypoints still ahead and the segments between them.
 */
using UnityEngine;
using System.Collections;

public class Unit : MonoBehaviour {
	
	public Transform target;
	private Vector3[] path;
	private int targetIndex;
	float speed = 20;
	
	void Start () {
		PathRequestManager.RequestPath(transform.position,target.position, OnPathFound);
	}
	
	//if path is finded
	public void OnPathFound(Vector3[] newPath, bool pathSuccessful) {
		if (pathSuccessful) {
			path = newPath;
			StopCoroutine("FollowPath");
			StartCoroutine("FollowPath");
		}
	}
	//go to next waypoint
	IEnumerator FollowPath() {
		Vector3 currentWaypoint = path[0];
		
		while (true) {
			// Advancing needs an exact position match, which MoveTowards reaches because it stops
			// on the waypoint instead of overshooting.
			if (transform.position == currentWaypoint) {
				targetIndex ++;
				if (targetIndex >= path.Length) {
					yield break;
				}
				currentWaypoint = path[targetIndex];
			}
			
			transform.position = Vector3.MoveTowards(transform.position,currentWaypoint,speed * Time.deltaTime);
			yield return null;
			
		}
	}
	//draw path
	public void OnDrawGizmos() {
		if (path != null) {
			for (int i = targetIndex; i < path.Length; i ++) {
				Gizmos.color = Color.black;
				Gizmos.DrawCube(path[i], Vector3.one);
				
				if (i == targetIndex) {
					Gizmos.DrawLine(transform.position, path[i]);
				}
				else {
					Gizmos.DrawLine(path[i-1],path[i]);
				}
			}
		}
	}
}
