using UnityEngine;

//the steam client is not on these machines: this keeps the stats that it would hand on
public class SteamStatsAchievements : MonoBehaviour {

	public int players, rounds, games, wins, losses;
	public string gameMode;

	public void Reset(int nrp, string gm) {
		players = nrp;
		gameMode = gm;
	}

	public void RoundEnd() {
		rounds++;
	}

	public void GameEnd() {
		games++;
	}

	public void GameResult(bool won) {
		if (won) {
			wins++;
		} else {
			losses++;
		}
	}
}
