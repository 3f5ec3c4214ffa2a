using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Spawns the chosen level over the network and sorts its spawn points into two shuffled lists, one
/// per team. Modes without teams put every point into the first list, and levels outside
/// capture-the-flag remove their flags on all peers. GetSpawnpointsTeam then returns the list for a
/// team id.
/// </summary>
public class LevelController : MonoBehaviour {  
    /*De levels dienen alle spawnpunten en flags te bevatten*/
    public GameObject[] levels;

    private List<Spawnpoint> team1 = new List<Spawnpoint>();
    private List<Spawnpoint> team2 = new List<Spawnpoint>();

    public void SpawnLevel(int levelId, string gameMode) {
        if (levelId == -1) {
            // The int overload of Random.Range excludes the upper bound, so the result is always a
            // valid index into levels.
            levelId = UnityEngine.Random.Range(0, levels.Length);
        }
        GameObject level = Network.Instantiate(levels[levelId], levels[levelId].transform.position, levels[levelId].transform.rotation, 0) as GameObject;
        Spawnpoint[] spawnPoints = level.GetComponent<Level>().spawnPoints;

        foreach (Spawnpoint point in spawnPoints) {
            // In Deathmatch and Last Man Standing the point's team is ignored and every point goes
            // into team1.
            if (gameMode == "Deathmatch" || gameMode == "Last Man Standing") {
                team1.Add(point);
            } else if (point.teamId == 2) {
                team2.Add(point);
            } else {
                team1.Add(point);
            }
        }

        //destroy flags
        if (gameMode != "Capture the flag") {
            Flag[] flags = level.GetComponent<Level>().flags;

            foreach (Flag flag in flags) {
                flag.GetComponent<NetworkView>().RPC("DestroyFlag", RPCMode.All);
            }
        }

        MySuper.MySuperClass.Shuffle(team1);
        MySuper.MySuperClass.Shuffle(team2);
    }

    public List<Spawnpoint> GetSpawnpointsTeam(int teamId) {
        // Any id other than 2, including 0 for no team, returns the team1 list.
        if (teamId == 2) {
            return team2;
        } else {
            return team1;
        }
    }
}
