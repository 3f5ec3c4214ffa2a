/*
 * Holds a player's ids, alive state and carried enemy flag. PlayerDied stops the body, drops any
 * flag and asks GameController about respawning. If allowed, StartRespawn goes to all peers, and
 * Respawn waits 2 s, moves the player to the team's next spawn point and revives it. Otherwise
 * GameController is told. The controllers are fetched in Start, which these RPCs need first.
 */
using UnityEngine;
using System.Collections;

public class Player : MonoBehaviour {

	public int playerId, teamId, controllerId;
	public PlayerMovement playerMovement;
	public PlayerAim playerAim;
	//the enemy flag it carries
	public Flag flag;
	private bool alive = true;
	private GameController gameController;
	private PlayerController playerController;

	void Awake() {
		playerMovement = GetComponent<PlayerMovement>();
		playerAim = GetComponent<PlayerAim>();
	}

	public virtual void Start() {
		gameController = GameObject.Find("Logic").GetComponent<GameController>();
		playerController = GameObject.Find("Logic").GetComponent<PlayerController>();
	}

	public bool IsAlive() {
		return alive;
	}

	public bool IsHoldingFlag() {
		return flag != null;
	}

	[RPC]
	protected virtual void PlayerDied() {
		alive = false;
		GetComponent<Rigidbody2D>().velocity = Vector2.zero;
		if (flag != null) {
			flag.Drop();
		}
		if (gameController.CanRespawn()) {
			GetComponent<NetworkView>().RPC("StartRespawn", RPCMode.All);
		} else {
			gameController.PlayerDied();
		}
	}

	[RPC]
	protected virtual void StartRespawn() {
		StartCoroutine("Respawn");
	}

	//back on a spawn point of the team
	public virtual IEnumerator Respawn() {
		yield return new WaitForSeconds(2);
		transform.position = playerController.GetSpawnPoint(teamId).transform.position;
		alive = true;
	}
}
