/*
 * A bullet flies at the velocity Init gives it, which also records the shooter that Kill relies
 * on. Each frame the first living Player inside radius is killed; a wall is checked only when no
 * player is hit. A kill updates the PlayerInfo stats, sends score and kill-message RPCs through
 * Logic and a PlayerDied RPC to the victim, then destroys the bullet.
 */
using UnityEngine;

public class Bullet : MonoBehaviour {

	public float speed = 12, radius = 0.1f;
	public LayerMask wallMask;
	private Player shooter;

	public void Init(Player p, Vector3 direction) {
		shooter = p;
		GetComponent<Rigidbody2D>().velocity = direction * speed;
	}

	void Update() {
		foreach (Collider2D hit in Physics2D.OverlapCircleAll(transform.position, radius)) {
			Player victim = hit.GetComponent<Player>();
			if (victim != null && victim.IsAlive()) {
				Kill(victim);
				return;
			}
		}
		if (Physics2D.OverlapCircle(transform.position, radius, wallMask) != null) {
			Network.Destroy(gameObject);
		}
	}

	void Kill(Player victim) {
		GameInfo gameInfo = GameObject.Find("GameData").GetComponent<GameInfo>();
		GameObject logic = GameObject.Find("Logic");
		GameController gameController = logic.GetComponent<GameController>();
		PlayerInfo killer = gameInfo.GetPlayerInfo(shooter.playerId), dead = gameInfo.GetPlayerInfo(victim.playerId);
		// Hitting yourself costs a point. Another player's kill gives the killer a point, plus a
		// team point only in Team Deathmatch against the other team.
		if (victim == shooter) {
			dead.suicides++;
			dead.score--;
		} else {
			killer.kills++;
			killer.score++;
			if (gameController.GetGameMode() == "Team Deathmatch" && victim.teamId != shooter.teamId) {
				gameController.ChangeScoreTeam(shooter.teamId, 1);
			}
		}
		dead.deaths++;
		NetworkView view = logic.GetComponent<NetworkView>();
		// On a suicide, killer and dead are the same PlayerInfo, so this player's score update is
		// sent twice.
		view.RPC("UpdatePlayerScore", RPCMode.All, killer.playerId);
		view.RPC("UpdatePlayerScore", RPCMode.All, dead.playerId);
		view.RPC("CreateKillMessage", RPCMode.All, killer.playerId, killer.playerColor, dead.playerId, dead.playerColor);
		victim.GetComponent<NetworkView>().RPC("PlayerDied", RPCMode.All);
		Network.Destroy(gameObject);
	}
}
