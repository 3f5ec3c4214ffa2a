/*
 * Computes A* paths on the Grid. StartFindPath runs FindPath as a coroutine, which searches nodes
 * through a cost-ordered heap, retraces parent links from target to start, and reduces the result
 * to turning points. The waypoints and a success flag are then handed to PathRequestManager. The
 * cost and parent fields live on the shared grid nodes and are overwritten by each search.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

public class PathFinding : MonoBehaviour {

	PathRequestManager requestManager;
	Grid grid;
	
	void Awake() {
		requestManager = GetComponent<PathRequestManager>();
		grid = GameObject.Find ("Grid").GetComponent<Grid>();
	}
	
	public void StartFindPath(Vector3 startPos, Vector3 targetPos) {
		StartCoroutine(FindPath(startPos,targetPos));
	}
	//Find path on grid
	IEnumerator FindPath(Vector3 startPos, Vector3 targetPos) {

		Stopwatch sw = new Stopwatch();
		sw.Start();
		
		Vector3[] waypoints = new Vector3[0];
		bool pathSuccess = false;
		
		Node startNode = grid.NodeFromWorldPoint(startPos);
		Node targetNode = grid.NodeFromWorldPoint(targetPos);

		// If either end is unwalkable, the search is skipped and an empty waypoint array is
		// reported with pathSuccess false.
		if (startNode.walkable && targetNode.walkable) {
			Heap<Node> openSet = new Heap<Node>(grid.MaxSize);
			HashSet<Node> closedSet = new HashSet<Node>();
			openSet.Add(startNode);
			
			while (openSet.Count > 0) {
				Node currentNode = openSet.RemoveFirst();
				closedSet.Add(currentNode);
				
				if (currentNode == targetNode) {
					sw.Stop();
					pathSuccess = true;
					break;
				}
				
				foreach (Node neighbour in grid.GetNeighbours(currentNode)) {
					if (!neighbour.walkable || closedSet.Contains(neighbour)) {
						continue;
					}
					
					int newMovementCostToNeighbour = currentNode.gCost + GetDistance(currentNode, neighbour);
					// A neighbour is rewritten when this route is cheaper or when it isn't queued
					// yet, so a gCost left from an earlier search doesn't block it.
					if (newMovementCostToNeighbour < neighbour.gCost || !openSet.Contains(neighbour)) {
						neighbour.gCost = newMovementCostToNeighbour;
						neighbour.hCost = GetDistance(neighbour, targetNode);
						neighbour.parent = currentNode;
						
						if (!openSet.Contains(neighbour))
							openSet.Add(neighbour);
						else 
							openSet.UpdateItem(neighbour);
					}
				}
			}
		}
		// The whole search finishes within one frame; this yield only delays the callback.
		yield return null;
		if (pathSuccess) {
			waypoints = RetracePath(startNode,targetNode, targetPos);
		}
		requestManager.FinishedProcessingPath(waypoints,pathSuccess);
		
	}
	//final path
	Vector3[] RetracePath(Node startNode, Node endNode, Vector3 targetPos) {
		List<Node> path = new List<Node>();
		Node currentNode = endNode;
		
		while (currentNode != startNode) {
			path.Add(currentNode);
			currentNode = currentNode.parent;
		}
		Vector3[] waypoints = SimplifyPath(path, targetPos);
		System.Array.Reverse(waypoints);
		return waypoints;
		
	}
	//remove useless vectors (path is formed just from change in direction)
	Vector3[] SimplifyPath(List<Node> path, Vector3 targetPos) {
		List<Vector3> waypoints = new List<Vector3>();
		Vector2 directionOld = Vector2.zero;
		// The path list runs from target to start and leaves out the start node. The exact
		// targetPos stands in for the target node's centre, and after it only nodes where the grid
		// step changes direction are kept.
		waypoints.Add(targetPos);
		for (int i = 1; i < path.Count; i ++) {
			Vector2 directionNew = new Vector2(path[i-1].gridX - path[i].gridX,path[i-1].gridY - path[i].gridY);
			if (directionNew != directionOld) {
				waypoints.Add(path[i-1].worldPosition);
			}
			directionOld = directionNew;
		}
		return waypoints.ToArray();
	}
	
	//calculate distance between two nodes
	int GetDistance(Node nodeA, Node nodeB) {
		int dstX = Mathf.Abs(nodeA.gridX - nodeB.gridX);
		int dstY = Mathf.Abs(nodeA.gridY - nodeB.gridY);
		
		// Octile cost is 14 per diagonal step and 10 per straight step; for example, dx=3 and dy=1
		// gives 14*1 + 10*2 = 34.
		if (dstX > dstY)
			return 14*dstY + 10*(dstX-dstY);
		return 14*dstX + 10*(dstY-dstX);
	}
}
