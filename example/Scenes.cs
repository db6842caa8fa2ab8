// The host's part: the two scenes built in code as the Unity scenes hold them, with blank named placeholders
// for art and sounds.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {
	/// <summary>
	/// Scenes are indexed in registration order, which Engine.Load and Application.LoadLevel rely
	/// on: mainMenu is 0 and gamePlay is 1.
	/// </summary>
	public static void Register() {
		Engine.scenes.Add(new KeyValuePair<string, Action>("mainMenu", MainMenu));
		Engine.scenes.Add(new KeyValuePair<string, Action>("gamePlay", GamePlay));
	}

	/// <summary>
	/// The new GameObject registers itself in Engine.objects; the name goes on the object, and T is
	/// its only component besides the Transform.
	/// </summary>
	static T Add<T>(string name) where T : Component, new() { return new GameObject(name).AddComponent<T>(); }

	/// <summary>
	/// A Texture2D that carries only a name, so any draw of it shows up as that name in the host's
	/// output.
	/// </summary>
	static Texture2D Art(string name) { return new Texture2D { name = name }; }

	/// <summary>
	/// A named bare point at height 0 and depth 5, placed at x along the horizontal.
	/// </summary>
	static Transform Point(string name, float x) {
		Transform t = new GameObject(name).transform;
		t.position = new Vector3(x, 0, 5);
		return t;
	}

	/// <summary>
	/// Both scenes call this first. The effects AudioSource sits on a child object, separate from
	/// the AudioSource on AudioPlayer itself.
	/// </summary>
	static void Sound() {
		AudioPlayer player = Add<AudioPlayer>("AudioPlayer");
		player.gameObject.AddComponent<AudioSource>();
		player.audioPlayer = Add<AudioSource>("effects").gameObject;
		// Because of the parenting, the effects object moves with AudioPlayer and counts as
		// inactive whenever AudioPlayer is.
		player.audioPlayer.transform.parent = player.transform;
		player.swipeSound = new AudioClip { name = "swipe" };
		player.buttonSound = new AudioClip { name = "button" };
		player.muteTexture = Art("mute");
		player.unmuteTexture = Art("unmute");
	}

	static void MainMenu() {
		Sound();
		mainMenu menu = Add<mainMenu>("menu");
		menu.txt = Add<Text>("txt").gameObject;
		menu.loadingBTx = Art("loading");
		userAnimation monkey = Add<userAnimation>("monkey");
		monkey.waypoints = new[] { Point("waypoint0", -3), Point("waypoint1", 3) };
		monkey.player = Point("player", -3);
		monkey.player.gameObject.AddComponent<Animation>();
		// The Light and lightGlowing go on one object.
		lightGlowing glow = Add<Light>("light").gameObject.AddComponent<lightGlowing>();
		glow.dumping = 2;
		glow.maxIntencity = 1.5f;
		glow.minIntencity = 0.5f;
		Add<Renderer>("water").gameObject.AddComponent<water>().speedDirection = new Vector2(0.001f, 0.002f);
	}

	/// <summary>
	/// csTempleRun finds changeTiles and xpPoints with GetComponent on its own object, so all three
	/// must stay on "game".
	/// </summary>
	static void GamePlay() {
		Sound();
		GameObject game = new GameObject("game");
		csTempleRun run = game.AddComponent<csTempleRun>();
		changeTiles tiles = game.AddComponent<changeTiles>();
		game.AddComponent<xpPoints>();
		tiles.isgoTx = Art("tapToStart");
		// Every terrain gets ten prefabs in the same order, so an index names the same piece in
		// each terrain.
		tiles.GrassObjects = Prefabs("Grass", tiles);
		tiles.SnowObjects = Prefabs("Snow", tiles);
		tiles.MudObjects = Prefabs("Mud", tiles);
		GameObject[] g = tiles.GrassObjects;
		// csTempleRun's slots are filled by index from the Grass set. Entries 0 to 5 serve both
		// the stone and the bridge version of a piece. Entry 6 is the bridge end, 7 the arch, and
		// 8 and 9 cover the remaining scenery.
		run.m_ITile = run.m_Bridge_ITile = g[0];
		run.m_ITileBroken = run.m_Bridge_ITileBroken = g[1];
		run.m_ITileBrokenHalf = run.m_Bridge_ITileBrokenHalf = g[2];
		run.m_ITile_ObstacleJump = run.m_Bridge_ITile_ObstacleJump = g[3];
		run.m_ITile_ObstacleDuck = run.m_Bridge_ITile_ObstacleDuck = g[4];
		run.m_LTile = run.m_Bridge_LTile = g[5];
		run.m_Bridge2Stone_ITile = g[6];
		run.m_Arch = g[7];
		run.m_Tree = run.m_Rock1 = run.m_Rock3 = run.m_Rock4 = run.m_Ruin1 = run.m_Column = g[8];
		run.m_Rock2 = run.m_Ruin2 = g[9];
		run.m_LOGO = Art("gameOver");
		// The three mesh children are made before Engine.Prefab, which withdraws the mushroom and
		// its children together, so none of them gets messages until cloned.
		run.m_Mushroom = new GameObject("mushroom");
		run.m_Mushroom.AddComponent<csGold>();
		for (int i = 1; i <= 3; i++) new GameObject("mesh" + i).transform.parent = run.m_Mushroom.transform;
		Engine.Prefab(run.m_Mushroom);
		Add<timeSinceStart>("clock");
		Add<destroy>("effect");
	}

	/// <summary>
	/// Builds one object for each of the ten entries read from t, named terrain, a space and the
	/// entry. Each is withdrawn from Engine.objects so it serves only as a prefab.
	/// </summary>
	static GameObject[] Prefabs(string terrain, changeTiles t) {
		string[] pieces = { t.T0, t.T1, t.T2, t.T3, t.T4, t.T5, t.T6, t.T7, t.T8, t.T9 };
		GameObject[] set = pieces.Select(p => new GameObject(terrain + " " + p)).ToArray();
		foreach (GameObject o in set) Engine.Prefab(o);
		return set;
	}
}
