// the start: does the engine's part for the scene asked for
using System;
using UnityEngine;

public static class Program {
	public static void Main(string[] args) {
		if (args.Length > 0 && args[0] == "unit") {
			RunUnit();
		}
	}

	static void RunUnit() {
		Unit unit = Scenes.UnitScene();
		string waypoints = null;
		bool reached = Scenes.Run(() => {
			if (waypoints == null && Gizmos.cubes.Count > 0) waypoints = string.Join(" ", Gizmos.cubes);
			return unit.transform.position == unit.target.position;
		}, 30);
		Console.WriteLine("waypoints: " + waypoints);
		Console.WriteLine("unit at " + unit.transform.position + (reached ? ", at its target" : ", target at " + unit.target.position) + " after " + Time.time + " s");
	}
}
