using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

//the engine stand-in's scene is static
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test builds the unit scene again and steps it with Scenes.Run until its condition holds or
/// the time limit passes.
/// </summary>
public class PathTests {
	[Fact]
	public void UnitReachesItsTargetRoundTheWall() {
		Unit unit = Scenes.UnitScene();
		float highest = 0;
		Assert.True(Scenes.Run(() => {
			// Tracks the largest distance from y = 0; a value above 4 shows the unit went round
			// the wall.
			highest = Math.Max(highest, Math.Abs(unit.transform.position.y));
			return unit.transform.position == unit.target.position;
		}, 10));
		Assert.True(highest > 4);
	}

	[Fact]
	public void PathBendsRoundTheWallAndEndsExactlyAtTheTarget() {
		Scenes.UnitScene();
		Vector3 target = new Vector3(3.3f, -1.7f, 0);
		Vector3[] path = null;
		PathRequestManager.RequestPath(new Vector3(-3, 1, 0), target, (p, success) => path = p);
		Scenes.Run(() => path != null, 1);
		Assert.Equal(target, path[path.Length - 1]);
		Assert.Contains(path, w => Math.Abs(w.y) > 4);
		// Every waypoint has to stay clear of the walls by at least 0.1.
		foreach (Vector3 waypoint in path) Assert.Null(Physics2D.OverlapCircle(waypoint, 0.1f, Scenes.Walls));
	}

	[Fact]
	public void TargetInsideAWallFails() {
		Scenes.UnitScene();
		bool? found = null;
		// The target lies inside a wall, so the callback must report failure.
		PathRequestManager.RequestPath(new Vector3(-3, 1, 0), new Vector3(0.2f, 1, 0), (p, success) => found = success);
		Scenes.Run(() => found != null, 1);
		Assert.False(found);
	}

	[Fact]
	public void RequestsMadeAtOnceAreAnsweredInOrder() {
		Scenes.UnitScene();
		List<int> answers = new List<int>();
		// Both requests are made before any frame runs, and each answer is recorded by its number
		// when it arrives.
		PathRequestManager.RequestPath(new Vector3(-3, 1, 0), new Vector3(3, 1, 0), (p, success) => answers.Add(1));
		PathRequestManager.RequestPath(new Vector3(-3, 1, 0), new Vector3(-3, -5, 0), (p, success) => answers.Add(2));
		Scenes.Run(() => answers.Count == 2, 1);
		Assert.Equal(new[] { 1, 2 }, answers);
	}
}
