/*
 * Holds the settings and player roster of a session, and is looked up under the name "GameData" by
 * the game logic. The multiplayer flag is set only through SetServerInfo; otherwise it stays
 * false. The mode string is compared against the same literal names that GameController and
 * HudController use.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameInfo : MonoBehaviour {
    private bool multiplayer;
    private string gameMode;
    /// <summary>
    /// A value of -1 means no level has been chosen; LevelController.SpawnLevel then picks one at
    /// random.
    /// </summary>
    private int levelId = -1;

    private List<PlayerInfo> players = new List<PlayerInfo>();

    private string serverName = string.Empty;
    private int serverPlayers = 4, localplayerid = -1;

    void Start() {
        
    }

    public void SetGameMode(string gm) {
        gameMode = gm;
    }

    public void SetLevel(int lid) {
        levelId = lid;
    }

    public void SetServerInfo(string name, int p) {
        multiplayer = true;
        serverName = name;
        serverPlayers = p;
    }

    public string GetGameMode() {
        return gameMode;
    }

    public int GetLevel() {
        return levelId;
    }

    public string GetServerName() {
        return serverName;
    }

    public int GetServerPlayers() {
        return serverPlayers;
    }

    public int GetLocalPlayerId() {
        return localplayerid;
    }

    public bool IsMultiplayer() {
        return multiplayer;
    }

    public void SetPlayerList(List<PlayerInfo> p) {
        // Stores the caller's list itself, so later changes the caller makes to that list show up
        // here.
        players = p;
    }

    public void SetLocalPlayerId(int i) {
        localplayerid = i;
    }

    public List<PlayerInfo> GetPlayerList() {
        return players;
    }

    public PlayerInfo GetPlayerInfo(int i) {
        // Player ids are 1-based, so id 1 maps to index 0.
        return players[i - 1];
    }

    public void Reset() {
        // Resets each player's entry in place and keeps the roster.
        foreach (PlayerInfo info in players) {
            info.Reset();
        }
    }

    public bool TeamMode() {
        if (gameMode == "Team Deathmatch" || gameMode == "Capture the flag") {
            return true;
        } else {
            return false;
        }
    }
}
