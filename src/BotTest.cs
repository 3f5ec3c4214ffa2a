using UnityEngine;
using System.Collections.Generic;

public class BotTest : MonoBehaviour {

	private GameInfo gameInfo;
	private PlayerController playerController;
	private LevelController levelController;
	private GameController gameController;
	private HudController hudController;
	
	private List<PlayerInfo> players = new List<PlayerInfo>();

	//test battle bots
	void Start () {
		// NAT punchthrough is used only when the machine has no public address.
		Network.InitializeServer(8, -1, !Network.HavePublicAddress());
		
		//add 4 bots for round
		players.Add(new PlayerInfo(1, -2,1,0,Network.player));
		players.Add(new PlayerInfo(2, -2,2,4,Network.player));
		players.Add(new PlayerInfo(3, -2,1,1,Network.player));
		players.Add(new PlayerInfo(4, -2,2,5,Network.player));
	
		
		gameInfo = GameObject.Find ("GameData").GetComponent<GameInfo> ();
		gameInfo.SetGameMode ("Capture the flag");
		gameInfo.SetPlayerList (players);
		//start bots match

		StartGame ();
	}
	
	private void StartGame(){
		gameInfo = GameObject.Find ("GameData").GetComponent<GameInfo> ();
		playerController = GetComponent<PlayerController> ();
		levelController = GetComponent<LevelController> ();
		gameController = GetComponent<GameController> ();
		hudController = GetComponent<HudController> ();

		//spawn level
		levelController.SpawnLevel (1,gameInfo.GetGameMode());
		//scan arena and build grid
		GameObject.Find ("Grid").GetComponent<Grid>().InitGrid();
		//set players spawn
		playerController.SetSpawnPoints(levelController.GetSpawnpointsTeam (1), levelController.GetSpawnpointsTeam (2));
		//spawn players from Playerinfo List
		playerController.SpawnPlayers (gameInfo.GetPlayerList ());

		
		
		//Setup gamemode for all players
		GetComponent<NetworkView> ().RPC ("Setup", RPCMode.AllBuffered, gameInfo.GetGameMode ());
		
		//Create Player icons on HUD
		hudController.CreatePlayerIcons (gameInfo.GetPlayerList ());
		
		//Start game
		gameController.StartGameMode (gameInfo.GetGameMode (),playerController);
	}
}
