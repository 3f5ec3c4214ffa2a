/*
 * Owns the match's players: per-team spawn lists set from outside, the PlayerInfo list given to
 * SpawnPlayers, and the Player components spawned from it. RPCs change all players' bullets,
 * reward survivors and start respawns. Scores are looked up by playerId. SetSpawnPoints must come
 * before GetSpawnPoint or SpawnPlayers.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerController : MonoBehaviour {

	public GameObject playerPrefab;
	private List<Spawnpoint> team1, team2;
	private List<PlayerInfo> playerInfos = new List<PlayerInfo>();
	private List<Player> players = new List<Player>();

	public void SetSpawnPoints(List<Spawnpoint> t1, List<Spawnpoint> t2) {
		team1 = t1;
		team2 = t2;
	}

	//the shuffled spawn points of the team in turn
	public Spawnpoint GetSpawnPoint(int teamId) {
		// Any team other than 2 uses team1. The chosen point moves to the end of the caller's own
		// list, so [A, B] gives A and becomes [B, A].
		List<Spawnpoint> points = teamId == 2 ? team2 : team1;
		Spawnpoint point = points[0];
		points.RemoveAt(0);
		points.Add(point);
		return point;
	}

	public void SpawnPlayers(List<PlayerInfo> infos) {
		playerInfos = infos;
		foreach (PlayerInfo info in infos) {
			GameObject newPlayer = Network.Instantiate(playerPrefab, GetSpawnPoint(info.teamId).transform.position, Quaternion.identity, 0) as GameObject;
			Player player = newPlayer.GetComponent<Player>();
			player.playerId = info.playerId;
			player.teamId = info.teamId;
			player.controllerId = info.controllerId;
			players.Add(player);
		}
	}

	public int NumberOfPlayers() {
		return players.Count;
	}

	[RPC]
	void SetPlayersBullet(int n) {
		foreach (Player p in players) {
			p.playerAim.SetBullets(n);
		}
	}

	[RPC]
	void GivePlayersBullet(int n) {
		int max = GetComponent<GameController>().maxBullets;
		foreach (Player p in players) {
			// Adds, capped at maxBullets: 4 bullets plus 3 with a cap of 5 gives 5.
			p.playerAim.SetBullets(Mathf.Min(p.playerAim.bullets + n, max));
		}
	}

	[RPC]
	void AwardLastManStanding() {
		foreach (Player p in players) {
			if (p.IsAlive()) {
				GetInfo(p.playerId).score++;
				GetComponent<NetworkView>().RPC("UpdatePlayerScore", RPCMode.All, p.playerId);
			}
		}
	}

	[RPC]
	void RespawnPlayers() {
		foreach (Player p in players) {
			p.GetComponent<NetworkView>().RPC("StartRespawn", RPCMode.All);
		}
	}

	PlayerInfo GetInfo(int playerId) {
		return playerInfos.Find(info => info.playerId == playerId);
	}

	public int GetPlayerScore(int playerId) {
		PlayerInfo info = GetInfo(playerId);
		// An unknown player gives -1 here and an empty string in the text version.
		return info == null ? -1 : info.score;
	}

	public string GetPlayerScoreText(int playerId) {
		PlayerInfo info = GetInfo(playerId);
		return info == null ? "" : "" + info.score;
	}

	//highest score first
	public void GenerateScoreList() {
		GetComponent<NetworkView>().RPC("GenerateScorelist", RPCMode.All);
		// Sorts a copy, so playerInfos keeps its order. Each row is sent with a 0-based place i,
		// after the GenerateScorelist call.
		List<PlayerInfo> list = new List<PlayerInfo>(playerInfos);
		list.Sort((a, b) => b.score.CompareTo(a.score));
		for (int i = 0; i < list.Count; i++) {
			PlayerInfo info = list[i];
			GetComponent<NetworkView>().RPC("GenerateScoreListItem", RPCMode.All, info.playerColor, i, info.score, info.kills, info.deaths, info.suicides);
		}
	}

	//did the local player win: its team won, or it has the highest score
	public void SteamUpdateStats(bool team, int score) {
		GameObject steam = GameObject.Find("Steam");
		PlayerInfo local = GetInfo(GameObject.Find("GameData").GetComponent<GameInfo>().GetLocalPlayerId());
		if (steam == null || local == null) {
			return;
		}
		// In team mode score is compared with the local team id. Otherwise the local player wins
		// when nobody has more points, so a tie counts as a win.
		bool won = team ? local.teamId == score : playerInfos.TrueForAll(info => info.score <= local.score);
		steam.GetComponent<SteamStatsAchievements>().GameResult(won);
	}
}
