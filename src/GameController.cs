/*
 * Runs the match flow on the host and mirrors it to every peer through network RPCs. StartGameMode
 * records the mode and player count, then starts a one-second countdown for the timed modes or
 * shows the round number for Last Man Standing; a separate coroutine hands out bullets on a fixed
 * interval. The match ends either when the countdown reaches zero or, in Last Man Standing, when
 * the last round's survivor is decided. GameEnd and NewRound share the same cleanup: they stop
 * bullet respawning, flag the end state on all peers and destroy every networked bullet.
 */
using UnityEngine;
using System.Collections;

public class GameController : MonoBehaviour {
    PlayerController playerController;

    private string gameMode;
    public bool gameEnd, roundEnd;

    /// <summary>
    /// Index 0 holds team 1 and index 1 holds team 2, so callers pass 1-based team ids and subtract
    /// one.
    /// </summary>
    private Color[] teamColor = new Color[2];
    private int[] teamScore = new int[2];
    private int bulletRespawnTime = 5;
    /// <summary>
    /// playersAlive is reset from the player count at the start of the game and of each round;
    /// round starts at 1 and is compared against maxround in PlayerDied.
    /// </summary>
    private int playersAlive, round = 1, maxround = 15;

    public int maxBullets = 5, numberBullets = 3, timeLeft = 120;

    void Start() {
        teamColor[0] = new Color(1, 0.3294118f, 0.172549f);
        teamColor[1] = new Color(0.1803922f, 0.6117647f, 1);
    }

    [RPC]
      public void StartGameMode(string gm, PlayerController pc) {
        gameMode = gm;
        playerController = pc;

        playersAlive = pc.NumberOfPlayers();

        // AllBuffered keeps this call in the network buffer, so peers that connect later still
        // receive the mode; the timer and stats calls are sent only to those already connected.
        GetComponent<NetworkView>().RPC("SetGameMode", RPCMode.AllBuffered , gameMode);
        GetComponent<NetworkView>().RPC("SetTimer", RPCMode.All, timeLeft);
        GetComponent<NetworkView>().RPC("ResetSteamStatsAchievements", RPCMode.All , pc.NumberOfPlayers(), gameMode);

        switch(gameMode) {
            case "Deathmatch":
                StartCoroutine("Timer");
                break;
            case "Team Deathmatch":
                StartCoroutine("Timer");
                break;
            case "Capture the flag":
                StartCoroutine("Timer");
                break;
            case "Last Man Standing":
                // Last Man Standing has no countdown, so timeLeft stays at its start value and
                // RespawnBullet keeps rescheduling itself until GameEnd or NewRound stops it.
                GetComponent<NetworkView>().RPC("SetRound", RPCMode.All, round);
                break;
        }
        GetComponent<NetworkView>().RPC("SetPlayersBullet", RPCMode.All, numberBullets);
        // Started by name so that StopCoroutine("RespawnBullet") in GameEnd and NewRound can
        // cancel it.
        StartCoroutine("RespawnBullet");
    }

    [RPC]
    void SetGameMode(string gm) {
        this.gameMode = gm;
    }

    [RPC]
    void ResetSteamStatsAchievements(int nrp, string gm) {
		if (GameObject.Find("Steam") != null) {
            GameObject.Find("Steam").GetComponent<SteamStatsAchievements>().Reset(nrp, gm);
        }
    }

    private void GameEnd() {
        StopCoroutine("RespawnBullet");
        GetComponent<NetworkView>().RPC("GameHasEnd", RPCMode.All, true);
        Bullet[] bullets = FindObjectsOfType(typeof(Bullet)) as Bullet[];
        for (int i = 0; i < bullets.Length; i++) {
            Network.RemoveRPCs(bullets[i].GetComponent<NetworkView>().viewID);
            Network.Destroy(bullets[i].gameObject);
        }
        GetComponent<NetworkView>().RPC("HideTimer", RPCMode.All);
        GetComponent<NetworkView>().RPC("HideScoreBoard", RPCMode.All);

        // score encodes the result for SetHeadScorelist: -1 for modes without teams, 1 or 2 for
        // the winning team and 0 for a tie. For example, team scores {5, 3} give 1.
        bool team = false;
        int score = -1;
        if (gameMode == "Team Deathmatch" || gameMode == "Capture the flag") {
            team = true;
            if (teamScore[0] > teamScore[1]) {
                score = 1;
            } else if (teamScore[1] > teamScore[0]) {
                score = 2;
            } else {
                score = 0;
            }
        }
		
		playerController.GenerateScoreList();
		playerController.SteamUpdateStats(team, score);
		
        // This is sent after GenerateScoreList, because the heading text is written into the
        // scorelist object that the list generation creates.
        GetComponent<NetworkView>().RPC("SetHeadScorelist", RPCMode.All, team, score);

        // In multiplayer every peer shows its own buttons after a delay; in single player only the
        // local HUD coroutine is started.
        if (GameObject.Find("GameData").GetComponent<GameInfo>().IsMultiplayer()) {
            GetComponent<NetworkView>().RPC("StartShowMenuButtons", RPCMode.All);
        } else {
            GetComponent<HudController>().StartCoroutine("ShowMenuButtons");
        }
    }

    /// <summary>
    /// Clears the field like GameEnd does, advances and announces the round, and respawns everyone.
    /// It then waits three seconds before recounting the living players and clearing roundEnd, so
    /// no new round ends during the pause.
    /// </summary>
    IEnumerator NewRound() {
        StopCoroutine("RespawnBullet");
        GetComponent<NetworkView>().RPC("RoundHasEnd", RPCMode.All, true);

        Bullet[] bullets = FindObjectsOfType(typeof(Bullet)) as Bullet[];
        for (int i = 0; i < bullets.Length; i++) {
            Network.RemoveRPCs(bullets[i].GetComponent<NetworkView>().viewID);
            Network.Destroy(bullets[i].gameObject);
        }

        round++;
        GetComponent<NetworkView>().RPC("SetRound", RPCMode.All, round);
        GetComponent<NetworkView>().RPC("RespawnPlayers", RPCMode.All);

        yield return new WaitForSeconds(3f);

        playersAlive = playerController.NumberOfPlayers();
        GetComponent<NetworkView>().RPC("RoundHasEnd", RPCMode.All, false);
        StartCoroutine("RespawnBullet");
    }

    [RPC]
    void GameHasEnd(bool b) {
        gameEnd = b;
        if (GameObject.Find("Steam") != null) {
            GameObject.Find("Steam").GetComponent<SteamStatsAchievements>().GameEnd();
        }
    }

    [RPC]
    void RoundHasEnd(bool b) {
        roundEnd = b;
        if (GameObject.Find("Steam") != null) {
            GameObject.Find("Steam").GetComponent<SteamStatsAchievements>().RoundEnd();
        }
    }

    /// <summary>
    /// Each run waits a second, decrements timeLeft and broadcasts it, then restarts itself by
    /// name. From 120 it reaches 0 after about two minutes, and at that point GameEnd runs instead
    /// of the next tick.
    /// </summary>
    IEnumerator Timer() {
        yield return new WaitForSeconds(1); //<--1 seconds
        timeLeft--;
        GetComponent<NetworkView>().RPC("SetTimer", RPCMode.All, timeLeft);
        if (timeLeft == 0) {
            //het spel is gedaan
            GameEnd();
        } else {
            StartCoroutine("Timer");
        }
    }

    IEnumerator RespawnBullet() {
        yield return new WaitForSeconds(bulletRespawnTime);
        // Once the countdown has reached zero, the coroutine stops rescheduling itself.
        if (timeLeft > 0) {
            GetComponent<NetworkView>().RPC("GivePlayersBullet", RPCMode.All, 1);
            StartCoroutine("RespawnBullet");
        }
    }

    [RPC]
    public void ChangeScoreTeam(int teamId, int value) {
        // Only the host keeps the authoritative team totals; it broadcasts each new total, and a
        // client that receives the call ignores it.
        if (Network.isClient)
            return;

        if (gameEnd == false) {
            // teamId must be 1 or 2. Points arriving after the game has ended are dropped.
            teamScore[teamId - 1] += value;
            GetComponent<NetworkView>().RPC("UpdateTeamScore", RPCMode.All, teamId, teamScore[teamId - 1]);
        }
    }

    [RPC]
    public void PlayerDied() {
        playersAlive--;
        // With 4 players, the third death leaves playersAlive at 1, which ends the round. The game
        // ends only when round has already reached maxround (15).
        if (playersAlive == 1) {
            //een speler heeft gewonnen
            GetComponent<NetworkView>().RPC("AwardLastManStanding", RPCMode.All);
            if (round >= maxround) {
                GameEnd();
            } else {
                StartCoroutine("NewRound");
            }
        }
    }

    public bool CanRespawn() {
        if (gameMode == "Last Man Standing") {
            return false;
        }
        return true;
    }

    public Color GetTeamColor(int teamId) {
        return teamColor[teamId - 1];
    }

    public string GetGameMode() {
        return gameMode;
    }

    public void Restart(bool multiplayer) {
        if (multiplayer) {
            GetComponent<NetworkView>().RPC("ToLobby", RPCMode.All);
        } else {
            // Single player resets each player's stored info and then reloads the current scene to
            // play again.
            GameObject.Find("GameData").GetComponent<GameInfo>().Reset();
            Application.LoadLevel(Application.loadedLevelName);
        }
    }

    [RPC]
    void ToLobby() {
        Application.LoadLevel("Lobby");
    }

    public void BackToMenu(bool isClient) {
        Destroy(GameObject.Find("GameData"));
        if (Network.isServer) {
            MasterServer.UnregisterHost();
        }
        Network.Disconnect();
    }
}
