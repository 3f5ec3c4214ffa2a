// the start: does the engine's part for the scene asked for
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
	public static void Main(string[] args) {
		if (args.Length > 0 && args[0] == "unit") {
			RunUnit();
		} else {
			RunMatch();
		}
	}

	//the match ends after 120 s of game time, the menu buttons show 5 s later
	static void RunMatch() {
		Scenes.MatchScene();
		GameObject buttons = (GameObject)MySuper.MySuperClass.Find("Buttons", typeof(GameObject));
		Scenes.Run(() => buttons.activeSelf, 200);
		Console.WriteLine("after " + Time.time + " s, menu buttons " + (buttons.activeSelf ? "shown" : "hidden"));
		foreach (Text text in Scenes.HudTexts(GameObject.Find("Hud").transform, new System.Collections.Generic.List<Text>())) {
			Console.WriteLine(text.gameObject.name + ": " + text.text);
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
