/*
 * A player's identity, team, colour and network owner, plus match counters that Reset zeroes while
 * the rest stays.
 */
using UnityEngine;

public class PlayerInfo {

	public int playerId, controllerId, teamId, playerColor;
	public NetworkPlayer networkPlayer;
	//match stats
	public int score, kills, deaths, suicides;

	//controllerId -2 is a bot
	public PlayerInfo(int playerId, int controllerId, int teamId, int playerColor, NetworkPlayer networkPlayer) {
		this.playerId = playerId;
		this.controllerId = controllerId;
		this.teamId = teamId;
		this.playerColor = playerColor;
		this.networkPlayer = networkPlayer;
	}

	public void Reset() {
		score = kills = deaths = suicides = 0;
	}
}
