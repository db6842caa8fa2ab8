/*
 * Base class for the scene tests: its constructor gives each test a fresh engine, registers the
 * scenes, drops any interstitial, fixes the random seed and sends console output into log. The
 * helpers step the engine at a fixed 0.02 s per frame. Parallel runs are disabled because the
 * tests share static engine state and the console.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts as a first launch, on the scenes that example/ registers.
public abstract class Play {
	protected readonly StringWriter log = new StringWriter();

	protected Play() {
		Engine.Reset();
		Scenes.Register();
		NewAdmob.Admob.Interstitial.DestroyInterstitial();
		UnityEngine.Random.seed = 1;
		Console.SetOut(log);
	}

	protected static void Frame(KeyCode key = KeyCode.None) { Engine.Frame(0.02f, key); }
	protected static void Tap(float x, float y) { Engine.Frame(0.02f, KeyCode.None, new Vector2(x, y)); }
	/// <summary>
	/// The frame count is rounded: Wait(3.1) runs 155 frames, and anything under 0.01 s runs none.
	/// </summary>
	protected static void Wait(float seconds) { for (int n = (int)Math.Round(seconds / 0.02f); n > 0; n--) Frame(); }
	protected static T Find<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }
	protected static string Drawn { get { return string.Join("\n", Engine.drawn); } }
	protected static changeTiles Tiles { get { return Find<changeTiles>("game"); } }
	protected static csTempleRun Runner { get { return Find<csTempleRun>("game"); } }

	protected static void StartRun() {
		Engine.Load(1);
		Frame();
		Tap(240, 400);
	}

	protected static void RunToTheEnd() {
		// The 3000-frame cap (60 s) makes a run that never ends fail the assert instead of looping
		// forever.
		for (int n = 0; n < 3000 && !Tiles.isDead; n++) Frame();
		Assert.True(Tiles.isDead);
	}

	// The piece name of the track cell at that index, without its terrain.
	protected static string Piece(int cell) {
		// Cells are 10 units apart along z. First throws if no clone sits there. The text after
		// the first space is kept, so "A B(Clone)" gives "B", and a name with no space is kept
		// whole.
		string name = Engine.objects.First(o => o.name.EndsWith("(Clone)") && o.transform.position.x == 0 && o.transform.position.y == 0 && o.transform.position.z == cell * 10).name;
		return name.Substring(name.IndexOf(' ') + 1).Replace("(Clone)", "");
	}
}
