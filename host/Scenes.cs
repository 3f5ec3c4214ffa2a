// the scenes that the engine would load, made as plain data: no art and no logic of their own
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public static class Scenes {
	/// <summary>
	/// Walls is the mask with only bit 8 set (1 &lt;&lt; 8 = 256), so overlap queries given Walls,
	/// such as the grid's probing and bullets' wall checks, see only objects that Wall puts on
	/// layer 8.
	/// </summary>
	public const int WallLayer = 8;
	public static readonly LayerMask Walls = 1 << WallLayer;

	static GameObject Make(string name, Transform parent, params Type[] types) {
		GameObject go = new GameObject(name, types);
		if (parent != null) go.transform.SetParent(parent, false);
		return go;
	}

	/// <summary>
	/// Centre at (x, y) with full width and height: Wall(null, 0, 0, 2, 8) covers x from -1 to 1
	/// and y from -4 to 4.
	/// </summary>
	static void Wall(Transform parent, float x, float y, float width, float height) {
		GameObject wall = Make("Wall", parent, typeof(BoxCollider2D));
		wall.layer = WallLayer;
		wall.transform.position = new Vector3(x, y, 0);
		wall.GetComponent<BoxCollider2D>().size = new Vector2(width, height);
	}

	/// <summary>
	/// PathRequestManager gets PathFinding with GetComponent on its own object, so all three share
	/// it. nodeRadius 0.5 makes nodes one unit wide, so a 20 × 12 area becomes 240 nodes.
	/// </summary>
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
		// The unit at x -6 and its target at x 6 lie on either side of this wall, and its span, y
		// -4 to 4, covers both, so the straight line between them is blocked.
		Wall(null, 0, 0, 2, 8);
		Wall(null, 5, 4, 2, 2);
		Unit unit = Make("Unit", null, typeof(Unit)).GetComponent<Unit>();
		unit.transform.position = new Vector3(-6, 0.5f, 0);
		unit.target = Make("Target", null).transform;
		unit.target.position = new Vector3(6, 0.2f, 0);
		// InitGrid probes colliders, so it must run after the walls above exist.
		grid.InitGrid();
		return unit;
	}

	//the bots' match scene: BotTest starts the match in the first frame
	public static void MatchScene() {
		Engine.Clear();
		Application.loadedLevelName = "BotTest";
		Transform prefabs = Make("Prefabs", null).transform;
		// Children of this inactive root are templates: inactive objects get no Start or Update
		// until they are copied.
		prefabs.gameObject.SetActive(false);
		MakeGrid(24, 14);
		new GameObject("GameData", typeof(GameInfo));
		new GameObject("Theme", typeof(Themes));
		GameObject hud = Make("Hud", null, typeof(RectTransform));
		// The button groups start hidden. Program finds Buttons through MySuperClass.Find, which
		// also searches inactive objects, and waits for it to become active.
		foreach (string buttons in new[] { "Buttons", "ButtonsServer", "ButtonsClient" }) {
			Make(buttons, hud.transform, typeof(RectTransform)).SetActive(false);
		}
		// Bullet, Flag, Player and PlayerAim look up this object by the name Logic to get their
		// controllers and NetworkView, so these components must stay together under that name.
		GameObject logic = new GameObject("Logic", typeof(NetworkView), typeof(BotTest), typeof(PlayerController), typeof(LevelController), typeof(GameController), typeof(HudController));
		logic.GetComponent<LevelController>().levels = new[] { Level(prefabs, 0), Level(prefabs, 1) };

		GameObject bullet = Make("Bullet", prefabs, typeof(NetworkView), typeof(Rigidbody2D), typeof(Bullet));
		bullet.GetComponent<Bullet>().wallMask = Walls;
		// The BoxCollider2D lets the overlap circles in Bullet and Flag find the bot.
		GameObject bot = Make("Bot", prefabs, typeof(NetworkView), typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(Bot), typeof(BotMovement), typeof(BotAim), typeof(PlayerAimSync));
		BotAim aim = bot.GetComponent<BotAim>();
		aim.body = Make("Body", bot.transform);
		aim.pointer = Make("Pointer", bot.transform).transform;
		aim.maskLayers = Walls;
		aim.bulletPrefab = bullet;
		logic.GetComponent<PlayerController>().playerPrefab = bot;

		HudController hudController = logic.GetComponent<HudController>();
		hudController.hud = hud;
		hudController.eventsystem = new GameObject("EventSystem", typeof(EventSystem)).GetComponent<EventSystem>();
		hudController.eventsystem.enabled = false;
		for (int i = 0; i < 2; i++) {
			hudController.scoreTeam_prefab[i] = UI("ScoreTeam" + (i + 1), prefabs, typeof(Text));
			hudController.scoreTeam_prefab[i].GetComponent<Text>().text = "00";
			UI("Image", hudController.scoreTeam_prefab[i].transform, typeof(Image));
		}
		hudController.timer_prefab = UI("Timer", prefabs, typeof(Text));
		hudController.scorelist_prefab = UI("Scorelist", prefabs);
		UI("HEAD", hudController.scorelist_prefab.transform, typeof(Text));
		hudController.scorelistplayer_prefab = UI("ScorelistPlayer", prefabs, typeof(Text), typeof(ScoreListPlayer));
		hudController.messages_prefab = UI("Messages", prefabs, typeof(Text), typeof(KillMessages));
		hudController.playerIcon_prefab = UI("PlayerIcon", prefabs, typeof(Image), typeof(PlayerIcon));
		Transform icon = hudController.playerIcon_prefab.transform;
		UI("TeamColor", icon, typeof(Image));
		icon.GetComponent<PlayerIcon>().scoreText = UI("Score", icon, typeof(Text)).GetComponent<Text>();
		icon.GetComponent<PlayerIcon>().bulletsText = UI("Bullets", icon, typeof(Text)).GetComponent<Text>();
	}

	/// <summary>
	/// Adds a RectTransform first, then the given components in order.
	/// </summary>
	static GameObject UI(string name, Transform parent, params Type[] types) {
		GameObject go = Make(name, parent, typeof(RectTransform));
		foreach (Type type in types) go.AddComponent(type);
		return go;
	}

	//outer walls, inner walls of the level, a flag and two spawn points for each team
	static GameObject Level(Transform prefabs, int id) {
		Level level = Make("Level" + id, prefabs, typeof(Level)).GetComponent<Level>();
		Transform t = level.transform;
		Wall(t, 0, 7.5f, 26, 1);
		Wall(t, 0, -7.5f, 26, 1);
		Wall(t, 12.5f, 0, 1, 14);
		Wall(t, -12.5f, 0, 1, 14);
		// This centre wall is 4 high in level 0 and 6 high in level 1, the only difference between
		// the two levels.
		Wall(t, 0, 0, 2, id == 0 ? 4 : 6);
		Wall(t, -6, 4, 2, 2);
		Wall(t, 6, -4, 2, 2);
		List<Spawnpoint> points = new List<Spawnpoint>();
		level.flags = new Flag[2];
		for (int team = 1; team <= 2; team++) {
			// Team 1 sits at x -10.5 and team 2 at 10.5, each with its flag at y 0.5 and spawn
			// points at y 4.5 and -3.5. spawnPoints therefore holds four, with team 1's first.
			float x = team == 1 ? -10.5f : 10.5f;
			Flag flag = level.flags[team - 1] = Make("Flag", t, typeof(NetworkView), typeof(Flag)).GetComponent<Flag>();
			flag.teamId = team;
			flag.transform.position = new Vector3(x, 0.5f, 0);
			foreach (float y in new[] { 4.5f, -3.5f }) {
				Spawnpoint point = Make("Spawnpoint", t, typeof(Spawnpoint)).GetComponent<Spawnpoint>();
				point.teamId = team;
				point.transform.position = new Vector3(x, y, 0);
				points.Add(point);
			}
		}
		level.spawnPoints = points.ToArray();
		return level.gameObject;
	}

	//the HUD's texts that show
	public static List<Text> HudTexts(Transform t, List<Text> texts) {
		Text text = t.GetComponent<Text>();
		if (text != null && text.enabled && t.gameObject.activeInHierarchy) texts.Add(text);
		foreach (Transform child in t.children) HudTexts(child, texts);
		return texts;
	}

	//steps frames until done or the game time runs out
	public static bool Run(Func<bool> done, float seconds) {
		while (!done() && Time.time < seconds) Engine.Step();
		return done();
	}
}
