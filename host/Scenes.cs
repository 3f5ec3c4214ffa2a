// the scenes that the engine would load, made as plain data: no art and no logic of their own
using System;
using UnityEngine;

public static class Scenes {
	public const int WallLayer = 8;
	public static readonly LayerMask Walls = 1 << WallLayer;

	static GameObject Make(string name, Transform parent, params Type[] types) {
		GameObject go = new GameObject(name, types);
		if (parent != null) go.transform.SetParent(parent, false);
		return go;
	}

	static void Wall(Transform parent, float x, float y, float width, float height) {
		GameObject wall = Make("Wall", parent, typeof(BoxCollider2D));
		wall.layer = WallLayer;
		wall.transform.position = new Vector3(x, y, 0);
		wall.GetComponent<BoxCollider2D>().size = new Vector2(width, height);
	}

	static Grid MakeGrid(float width, float height) {
		Grid grid = new GameObject("Grid", typeof(Grid), typeof(PathRequestManager), typeof(PathFinding)).GetComponent<Grid>();
		grid.gridWorldSize = new Vector2(width, height);
		grid.nodeRadius = 0.5f;
		grid.unwalkableMask = Walls;
		return grid;
	}

	//the path-finding scene: a unit whose target stands beyond a wall
	public static Unit UnitScene() {
		Engine.Clear();
		Grid grid = MakeGrid(20, 12);
		Wall(null, 0, 0, 2, 8);
		Wall(null, 5, 4, 2, 2);
		Unit unit = Make("Unit", null, typeof(Unit)).GetComponent<Unit>();
		unit.transform.position = new Vector3(-6, 0.5f, 0);
		unit.target = Make("Target", null).transform;
		unit.target.position = new Vector3(6, 0.2f, 0);
		grid.InitGrid();
		return unit;
	}

	//steps frames until done or the game time runs out
	public static bool Run(Func<bool> done, float seconds) {
		while (!done() && Time.time < seconds) Engine.Step();
		return done();
	}
}
