/*
 * Splits the gridWorldSize area centred on this object into square nodes of side 2 × nodeRadius. A
 * node is walkable when no collider in unwalkableMask overlaps the circle at its centre.
 * GetNeighbours and NodeFromWorldPoint read the array that InitGrid fills, so InitGrid must run
 * first, after the walls exist.
 */
using UnityEngine;
using System.Collections.Generic;

public class Grid : MonoBehaviour {

	public LayerMask unwalkableMask;
	public Vector2 gridWorldSize;
	public float nodeRadius;
	private Node[,] nodes;
	private int sizeX, sizeY;

	public int MaxSize {
		get { return sizeX * sizeY; }
	}

	//scan arena, a node is walkable when no wall is within its radius
	public void InitGrid() {
		float diameter = nodeRadius * 2;
		// With a 20 × 12 area and diameter 1, sizeX is 20 and sizeY is 12.
		sizeX = Mathf.RoundToInt(gridWorldSize.x / diameter);
		sizeY = Mathf.RoundToInt(gridWorldSize.y / diameter);
		nodes = new Node[sizeX, sizeY];
		Vector3 corner = transform.position - new Vector3(gridWorldSize.x / 2, gridWorldSize.y / 2, 0);
		for (int x = 0; x < sizeX; x++) {
			for (int y = 0; y < sizeY; y++) {
				Vector3 point = corner + new Vector3(x * diameter + nodeRadius, y * diameter + nodeRadius, 0);
				bool walkable = Physics2D.OverlapCircle(point, nodeRadius, unwalkableMask) == null;
				nodes[x, y] = new Node(walkable, point, x, y);
			}
		}
	}

	//the up to 8 nodes around
	public List<Node> GetNeighbours(Node node) {
		List<Node> neighbours = new List<Node>();
		for (int x = node.gridX - 1; x <= node.gridX + 1; x++) {
			for (int y = node.gridY - 1; y <= node.gridY + 1; y++) {
				if ((x != node.gridX || y != node.gridY) && x >= 0 && x < sizeX && y >= 0 && y < sizeY) {
					neighbours.Add(nodes[x, y]);
				}
			}
		}
		return neighbours;
	}

	//points outside the grid get the nearest edge node
	public Node NodeFromWorldPoint(Vector3 worldPosition) {
		Vector3 local = worldPosition - transform.position;
		// Example: for a 20-wide grid at the origin, x -6 gives (-6 / 20 + 0.5) × 20 = 4, node 4,
		// whose centre is -10 + 4 + 0.5 = -5.5.
		int x = (int)System.Math.Floor((local.x / gridWorldSize.x + 0.5f) * sizeX);
		int y = (int)System.Math.Floor((local.y / gridWorldSize.y + 0.5f) * sizeY);
		return nodes[Mathf.Clamp(x, 0, sizeX - 1), Mathf.Clamp(y, 0, sizeY - 1)];
	}
}
