/*
 * Marks a spawn position for the team in teamId.
 */
using UnityEngine;

public class Spawnpoint : MonoBehaviour {

	public int teamId;
}
