/*
 * Plays matches in the match scene and checks the results: a full bot match ending with a matching
 * heading, flag pickup, drop, return and capture, kill credit and respawn, and bullet refills.
 * Most tests freeze the bots with Match.Freeze and then act by moving bots and calling
 * Engine.Step, so the game reacts within a single frame.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MatchTests {
	[Fact]
	public void BotsPlayCaptureTheFlagToItsEnd() {
		Scenes.MatchScene();
		// GameObject.Find skips inactive objects, and the buttons stay hidden until the match
		// ends, so they are looked up another way.
		GameObject buttons = (GameObject)MySuper.MySuperClass.Find("Buttons", typeof(GameObject));
		// Run is given the game time 200 as its deadline and must report that the end buttons
		// showed up before it.
		Assert.True(Scenes.Run(() => buttons.activeSelf, 200));
		int red = int.Parse(Match.Text("ScoreTeam1")), blue = int.Parse(Match.Text("ScoreTeam2"));
		// The heading must agree with the final scores: with red 3 and blue 1 it reads "Red team
		// wins!", and equal scores give the tie text.
		Assert.Equal(red > blue ? "Red team wins!" : blue > red ? "Blue team wins!" : "It's a tie!", Match.Text("HEAD"));
		var players = Match.Info.GetPlayerList();
		// Each death has to show up once as someone's kill or as a suicide, so the two sums must
		// match.
		Assert.Equal(players.Sum(p => p.deaths), players.Sum(p => p.kills + p.suicides));
		Assert.True(players.Sum(p => p.deaths) > 0);
	}

	[Fact]
	public void FlagIsTakenDroppedReturnedAndCaptured() {
		Scenes.MatchScene();
		Bot[] bots = Match.Freeze();
		// Sorting by team id puts the red flag first; bots[1] is on team 2, so touching the red
		// base takes the enemy flag.
		Flag[] flags = ((Flag[])Object.FindObjectsOfType(typeof(Flag))).OrderBy(f => f.teamId).ToArray();
		Vector3 redBase = flags[0].transform.position;
		bots[1].transform.position = redBase;
		Engine.Step();
		Assert.True(bots[1].IsHoldingFlag());
		Assert.False(flags[0].FlagOnBase());

		// The carrier is moved off the base before it dies, so the drop point and the return are
		// told apart from the base position.
		bots[1].transform.position = new Vector3(-5.5f, -2.5f, 0);
		Engine.Step();
		Match.Kill(bots[1]);
		Assert.True(flags[0].IsFlagDropped());
		Assert.Equal(bots[1].transform.position, flags[0].transform.position);

		// bots[0] is on team 1, so touching its own dropped flag sends the flag back to its base.
		bots[0].transform.position = flags[0].transform.position;
		Engine.Step();
		Assert.True(flags[0].FlagOnBase());
		Assert.Equal(redBase, flags[0].transform.position);

		// Taking the blue flag and bringing it to the red base, where the red flag is back, scores
		// one capture, shown as "01".
		bots[0].transform.position = flags[1].transform.position;
		Engine.Step();
		bots[0].transform.position = redBase;
		Engine.Step();
		Assert.Equal("01", Match.Text("ScoreTeam1"));
		Assert.False(bots[0].IsHoldingFlag());
		Assert.True(flags[1].FlagOnBase());
	}

	[Fact]
	public void KillCreditsKillerAndVictimWhoRespawns() {
		Scenes.MatchScene();
		Bot[] bots = Match.Freeze();
		Match.Shoot(bots[0], bots[1]);
		PlayerInfo killer = Match.Info.GetPlayerInfo(bots[0].playerId), victim = Match.Info.GetPlayerInfo(bots[1].playerId);
		Assert.Equal(new[] { 1, 1, 0 }, new[] { killer.kills, killer.score, killer.deaths });
		Assert.Equal(new[] { 0, 1, 0 }, new[] { victim.kills, victim.deaths, victim.suicides });
		// The bot starts with 3 bullets, and the one shot leaves 2.
		Assert.Equal(2, bots[0].playerAim.bullets);
		Assert.Equal("00", Match.Text("ScoreTeam1"));

		// After 2.5 seconds the victim has to be alive again at one of its team's spawnpoints.
		Match.Wait(2.5f);
		Assert.True(bots[1].IsAlive());
		Assert.Contains((Spawnpoint[])Object.FindObjectsOfType(typeof(Spawnpoint)), s => s.teamId == bots[1].teamId && s.transform.position == bots[1].transform.position);
	}

	[Fact]
	public void BulletsComeEveryFiveSecondsUpToTheMaximum() {
		Scenes.MatchScene();
		PlayerAim aim = Match.Freeze()[0].playerAim;
		Assert.Equal(3, aim.bullets);
		Match.Wait(5);
		Assert.Equal(4, aim.bullets);
		// After 10 more seconds 4 plus 2 would be 6, but the count stops at 5.
		Match.Wait(10);
		Assert.Equal(5, aim.bullets);
		Assert.Equal("5", ((PlayerIcon[])Object.FindObjectsOfType(typeof(PlayerIcon))).First(i => i.playerId == 1).bulletsText.text);
	}
}
