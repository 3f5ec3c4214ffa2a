using System.Linq;
using UnityEngine;
using UnityEngine.UI;

//steps the tests take in the match scene
public static class Match {
	public static GameInfo Info {
		get { return GameObject.Find("GameData").GetComponent<GameInfo>(); }
	}

	public static string Text(string name) {
		return GameObject.Find(name).GetComponent<Text>().text;
	}

	public static void Wait(float seconds) {
		Scenes.Run(() => false, Time.time + seconds);
	}

	//the bots stand still and hold fire, by player id: teams 1, 2, 1, 2 in BotTest
	public static Bot[] Freeze() {
		Wait(0.4f);
		Bot[] bots = ((Bot[])Object.FindObjectsOfType(typeof(Bot))).OrderBy(b => b.playerId).ToArray();
		foreach (Bot bot in bots) {
			bot.GetComponent<BotAim>().enabled = false;
			bot.GetComponent<BotMovement>().StopMove();
			bot.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
		}
		return bots;
	}

	//the shooter aims at the victim, set above it, and shoots
	public static void Shoot(Bot shooter, Player victim) {
		victim.transform.position = shooter.transform.position + new Vector3(0, 3, 0);
		BotAim aim = shooter.GetComponent<BotAim>();
		aim.enabled = true;
		Engine.Step();
		aim.enabled = false;
		aim.ShootBullet();
		Scenes.Run(() => !victim.IsAlive(), Time.time + 1);
	}

	public static void Kill(Player p) {
		p.GetComponent<NetworkView>().RPC("PlayerDied", RPCMode.All);
	}
}
