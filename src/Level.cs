/*
 * Data only: one level's spawn points and flags, set from outside.
 */
using UnityEngine;

public class Level : MonoBehaviour {

	public Spawnpoint[] spawnPoints;
	public Flag[] flags;
}
