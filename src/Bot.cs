/*
 * Drives a computer-controlled Player. Start casts the inherited aim and movement components to
 * their bot versions, initialises them and collects enemies. The death and respawn RPCs stop
 * movement, then restart aiming and movement after a delay.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Bot : Player  {

	public List<Player>enemies;
	private BotAim botAim;
	private BotMovement botMovement;

	public override void Start(){
		base.Start ();

		//initialize bot movement
		playerMovement.Init (this, controllerId);

		//initialize bot aim
		botAim = (BotAim)playerAim;
		botMovement = (BotMovement)playerMovement;
		botAim.Init (this);
		botMovement.Init (this);

		FindEnemies ();
	}
	//get all enemies
	public void FindEnemies(){
		Player[] players = FindObjectsOfType (typeof(Player)) as Player[];
		foreach(Player p in players){
			
			// Team 0 counts as hostile to everyone; the player's own entry is skipped by playerId.
			if (p.teamId == 0 || (p.teamId != teamId)){
					
				if(p.playerId != playerId){
					enemies.Add (p);
				}
				
			}
				
		}

	}

	[RPC]
	protected override void PlayerDied(){
		base.PlayerDied ();
		botMovement.StopMove ();

	}
	[RPC]
	protected override void StartRespawn(){
		StartCoroutine ("Respawn");
		StartCoroutine(botAim.Respawn ());
	}

	public override IEnumerator Respawn (){
		StartCoroutine (base.Respawn ());
		yield return new WaitForSeconds (3);
		botMovement.Respawned ();
		
	}
}
