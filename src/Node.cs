/*
 * A grid cell for path search: walkable flag, positions, costs and a parent link. The ordering by
 * fCost, then hCost, lets Heap<Node> give the node with the lowest sum first.
 */
using UnityEngine;

public class Node : System.IComparable<Node> {

	public bool walkable;
	public Vector3 worldPosition;
	public int gridX, gridY;
	public int gCost, hCost;
	public Node parent;

	public Node(bool walkable, Vector3 worldPosition, int gridX, int gridY) {
		this.walkable = walkable;
		this.worldPosition = worldPosition;
		this.gridX = gridX;
		this.gridY = gridY;
	}

	public int fCost {
		get { return gCost + hCost; }
	}

	//lower fCost first, then lower hCost
	public int CompareTo(Node other) {
		int compare = fCost.CompareTo(other.fCost);
		return compare != 0 ? compare : hCost.CompareTo(other.hCost);
	}
}
