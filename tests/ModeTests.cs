/*
 * Starts matches in other game modes by repeating BotTest's start with a player list made by the
 * test, then checks round play in Last Man Standing, team scoring in Team Deathmatch, spawning
 * without flags in Deathmatch, Restart, and the Steam win and loss counts. StartMatch sets the
 * game mode and players before StartGame is called, because StartGame is what reads them.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class ModeTests {
	//BotTest's own steps with another game mode, one bot for each team id given
	static void StartMatch(string gameMode, params int[] teams) {
		Scenes.MatchScene();
		BotTest botTest = GameObject.Find("Logic").GetComponent<BotTest>();
		botTest.enabled = false;
		Network.InitializeServer(8, -1, !Network.HavePublicAddress());
		List<PlayerInfo> players = new List<PlayerInfo>();
		// Player ids start at 1 in list order, so after Freeze sorts by id, bots[0] is player 1.
		for (int i = 0; i < teams.Length; i++) players.Add(new PlayerInfo(i + 1, -2, teams[i], i, Network.player));
		Match.Info.SetGameMode(gameMode);
		Match.Info.SetPlayerList(players);
		// StartGame is not public, so it is called through reflection.
		typeof(BotTest).GetMethod("StartGame", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(botTest, null);
	}

	[Fact]
	public void LastManStandingPlaysFifteenRounds() {
		StartMatch("Last Man Standing", 0, 0, 0, 0);
		Bot[] bots = Match.Freeze();
		GameController game = GameObject.Find("Logic").GetComponent<GameController>();
		for (int round = 1; round <= 15; round++) {
			Assert.Equal("ROUND " + round, Match.Text("Timer"));
			Assert.All(bots, b => Assert.True(b.IsAlive()));
			// Every bot except player 1 dies, which leaves player 1 as the last one standing, so
			// its score must equal the round number; the match may end only in round 15.
			foreach (Bot bot in bots.Skip(1)) Match.Kill(bot);
			Assert.Equal(round, Match.Info.GetPlayerInfo(1).score);
			Assert.Equal(round == 15, game.gameEnd);
			// 3.5 seconds pass before the next round's checks, which need all bots alive again.
			Match.Wait(3.5f);
		}
		// No one respawns after the final round.
		Assert.False(bots.Skip(1).Any(b => b.IsAlive()));
	}

	[Fact]
	public void TeamDeathmatchKillScoresForTheShootersTeam() {
		StartMatch("Team Deathmatch", 1, 2, 1, 2);
		Bot[] bots = Match.Freeze();
		// bots[1] is on team 2 and kills bots[0] of team 1, so only team 2's score moves up.
		Match.Shoot(bots[1], bots[0]);
		Assert.Equal("00", Match.Text("ScoreTeam1"));
		Assert.Equal("01", Match.Text("ScoreTeam2"));
	}

	[Fact]
	public void DeathmatchSpawnsEveryoneAndRemovesTheFlags() {
		StartMatch("Deathmatch", 0, 0, 0, 0);
		Engine.Step();
		Bot[] bots = (Bot[])Object.FindObjectsOfType(typeof(Bot));
		Assert.Equal(4, bots.Length);
		// With no teams, each of the four bots counts the other three as enemies.
		Assert.All(bots, b => Assert.Equal(3, b.enemies.Count));
		// Positions are compared as strings, and four different values mean each bot spawned in
		// its own place.
		Assert.Equal(4, bots.Select(b => b.transform.position.ToString()).Distinct().Count());
		Assert.Empty(Object.FindObjectsOfType(typeof(Flag)));
	}

	[Fact]
	public void RestartZeroesThePlayersAndAsksForTheLevel() {
		Scenes.MatchScene();
		Bot[] bots = Match.Freeze();
		Match.Shoot(bots[0], bots[1]);
		GameController game = GameObject.Find("Logic").GetComponent<GameController>();
		// The kill before this left nonzero counts, so zeros here show that Restart cleared them;
		// false asks for the match level again and true for the lobby.
		game.Restart(false);
		Assert.All(Match.Info.GetPlayerList(), p => Assert.Equal(0, p.score + p.kills + p.deaths + p.suicides));
		Assert.Equal("BotTest", Application.levelToLoad);
		game.Restart(true);
		Assert.Equal("Lobby", Application.levelToLoad);
	}

	[Fact]
	public void SteamRecordsWinsAndLosses() {
		Scenes.MatchScene();
		SteamStatsAchievements steam = new GameObject("Steam", typeof(SteamStatsAchievements)).GetComponent<SteamStatsAchievements>();
		Engine.Step();
		Assert.Equal("Capture the flag", steam.gameMode);
		PlayerController players = GameObject.Find("Logic").GetComponent<PlayerController>();
		Match.Info.SetLocalPlayerId(2);
		// Together the three calls must add up to two wins and one loss; player 2's score is set
		// to 1 only before the last call, which passes false and -1.
		players.SteamUpdateStats(true, 2);
		players.SteamUpdateStats(true, 1);
		Match.Info.GetPlayerInfo(2).score = 1;
		players.SteamUpdateStats(false, -1);
		Assert.Equal(new[] { 2, 1 }, new[] { steam.wins, steam.losses });
	}
}
