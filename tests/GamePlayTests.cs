/*
 * Drives the gamePlay scene frame by frame through helpers inherited from Play. It checks the
 * run's rules through the runner's public fields, the prefs, the object list and the recorded GUI
 * calls. Autopilot replays one fixed-seed track with a chosen key per cell, so different pilots
 * meet the same pieces. Taps are screen points, and they hit whichever drawn button rect contains
 * them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class GamePlayTests : Play {
	/// <summary>
	/// The pieces that need an action and a key that passes each; Space and UpArrow are both jump
	/// keys, and any piece not listed needs no key.
	/// </summary>
	static readonly Dictionary<string, KeyCode> actions = new Dictionary<string, KeyCode> {
		{ "I-Tile-Jump", KeyCode.UpArrow }, { "I-Tile-Broken", KeyCode.Space }, { "I-Tile-HalfBroken", KeyCode.UpArrow },
		{ "I-Tile-Duck", KeyCode.DownArrow }, { "L-Tile", KeyCode.RightArrow },
	};

	static KeyCode ActionFor(string piece) { return actions.ContainsKey(piece) ? actions[piece] : KeyCode.None; }

	// Plays one minute on the same track, pressing on entering each cell the key that pilot names for it;
	// returns the piece the run ended on, or null.
	static string Autopilot(Func<int, KeyCode> pilot, HashSet<string> met) {
		// Seeding before StartRun makes every call build the same track, so pilots can be compared
		// cell by cell.
		UnityEngine.Random.seed = 1;
		StartRun();
		int last = -1;
		for (int n = 0; n < 3000; n++) {
			int cell = (int)(Runner.transform.position.z / 10);
			KeyCode key = KeyCode.None;
			// The key is pressed only on the first frame in a new cell, so it counts for the cell
			// just entered.
			if (cell != last) {
				last = cell;
				met.Add(Piece(cell));
				key = pilot(cell);
			}
			Frame(key);
			if (Tiles.isDead) return Piece(cell);
		}
		return null;
	}

	[Fact]
	public void TapToStartPauseResumeRestartAndMainMenu() {
		Engine.Load(1);
		Wait(1);
		// Before the tap, time stands still, so the runner stays at z 0.
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("Label (90, 400, 300, 50) Tap To Start", Drawn);
		Assert.Equal(0, Runner.transform.position.z);

		Tap(240, 400);
		Wait(1);
		Frame(KeyCode.Escape);
		int run = Runner.m_distanceRun;
		// One second at speed 10 is about 10 units; integer truncation and the tap frame can leave
		// 9.
		Assert.InRange(run, 9, 10);
		Wait(1);
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("Label (90, 250, 300, 50) Games Pause", Drawn);
		Assert.Equal(run, Runner.m_distanceRun);
		Frame(KeyCode.Escape);
		Assert.False(Tiles.isPause);

		// The buttons of the reopened pause menu are tapped in turn: 325 returns to the
		// tap-to-start state, 385 restarts the run, and 445 loads the main menu. Each of them
		// restores timeScale to 1.
		Frame(KeyCode.Escape);
		Tap(240, 325);
		Assert.False(Tiles.isGo);
		Assert.Equal(1, Time.timeScale);
		Tap(240, 400);
		Frame(KeyCode.Escape);
		Tap(240, 385);
		Assert.Equal(0, Runner.m_distanceRun);
		Assert.Equal(1, Time.timeScale);
		Frame(KeyCode.Escape);
		Tap(240, 445);
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void TerrainCyclesAndShowsOnTheCellsMadeAfterIt() {
		Engine.Load(1);
		Wait(2);
		// With no tap yet, currentTime stays 0, and the first clone built is a plain Grass tile.
		Assert.Equal(0, Tiles.currentTime);
		Assert.Equal("Grass I-Tile(Clone)", Engine.objects.First(o => o.name.EndsWith("(Clone)")).name);
		Tap(240, 400);
		List<string> terrains = new List<string>();
		for (int i = 0; i < 4; i++) {
			Wait(1.2f);
			terrains.Add(Engine.objects.Last(o => o.name.EndsWith("(Clone)") && o.transform.position.x == 0 && o.transform.position.y == 0).name.Split(' ')[0]);
			// Setting currentTime to 61 forces the next terrain change. The name read belongs to
			// the newest track cell, the only kind of clone at x 0 and y 0, unlike scenery and
			// mushrooms.
			Tiles.currentTime = 61;
		}
		string cycle = string.Join(" ", terrains);
		// The four samples must form a consecutive run of the Snow, Mud, Grass cycle, whichever
		// terrain they start on.
		Assert.Contains(cycle, "Snow Mud Grass Snow Mud Grass");
	}

	[Fact]
	public void HurdlesTurnOnAndOffEveryFiveSecondsOfPlay() {
		StartRun();
		Wait(4.9f);
		Assert.False(Tiles.hurdle);
		Wait(0.2f);
		Assert.True(Tiles.hurdle);
		Frame(KeyCode.Escape);
		// The 10 seconds spent paused do not count, so the next toggle comes 5 seconds after
		// resuming.
		Wait(10);
		Assert.True(Tiles.hurdle);
		Frame(KeyCode.Escape);
		Wait(5);
		Assert.False(Tiles.hurdle);
	}

	[Fact]
	public void RunLeftAloneEndsAtTheFirstObstacleAndWritesTheScores() {
		PlayerPrefs.SetInt("coins", 2);
		StartRun();
		// Left alone, the run dies at the first cell that needs an action, so the final cell holds
		// one of the pieces in actions.
		RunToTheEnd();
		csTempleRun run = Runner;
		int cell = (int)(run.transform.position.z / 10);
		Assert.Contains(Piece(cell), actions.Keys);
		Assert.Equal(run.m_distanceRun, run.m_distanceRunBest);
		Assert.Equal(run.m_distanceRun, PlayerPrefs.GetInt("bestDistance"));
		Assert.Equal(2 + run.m_coinsCollected, PlayerPrefs.GetInt("coins"));
		// xpPoints gains distance × 5 × 100 / 4000; for example, 400 gives 50.
		Assert.Equal(run.m_distanceRun * 5 * 100 / 4000f, PlayerPrefs.GetFloat("xpPoints"));
		Wait(1);
		// After death the runner stops: a second later it is still in the same cell.
		Assert.Equal(cell, (int)(run.transform.position.z / 10));
	}

	[Fact]
	public void EachObstacleIsPassedByItsActionAndEndsTheRunOtherwise() {
		HashSet<string> met = new HashSet<string>();
		// The right key at every cell survives the whole minute, and every obstacle piece is met
		// at least once along the way.
		Assert.Null(Autopilot(c => ActionFor(Piece(c)), met));
		Assert.Subset(met, new HashSet<string>(actions.Keys));
		Assert.Contains("sound swipe 1", log.ToString());
		foreach (string piece in actions.Keys)
			Assert.Equal(piece, Autopilot(c => Piece(c) == piece ? KeyCode.None : ActionFor(Piece(c)), met));
		Assert.Equal("I-Tile-Jump", Autopilot(c => Piece(c) == "I-Tile-Jump" ? KeyCode.DownArrow : ActionFor(Piece(c)), met));
		// Pressing each key one cell early fails, because the press is recorded against the
		// earlier cell.
		Assert.Contains(Autopilot(c => ActionFor(Piece(c + 1)), met), actions.Keys);
	}

	[Fact]
	public void MushroomsRunThroughAreCountedOnTheHud() {
		StartRun();
		// Mushrooms in the first four cells (z below 40) must all be collected within four seconds
		// at speed 10.
		GameObject[] ahead = Engine.objects.Where(o => o.name == "mushroom(Clone)" && o.transform.position.z < 40).ToArray();
		Assert.NotEmpty(ahead);
		Wait(4);
		Assert.Equal(ahead.Length, Runner.m_coinsCollected);
		Assert.DoesNotContain(ahead[0], Engine.objects);
		// HUD rects scale with the 480 by 800 screen; the second one shows the distance, 40 after
		// four seconds.
		Assert.Contains(new Rect(480 / 28f, 800 / 6.51f, 480 / 7.75f, 800 / 11.96f) + " " + ahead.Length, Drawn);
		Assert.Contains(new Rect(480 / 28f, 800 / 4f, 480 / 7.75f, 800 / 11.96f) + " 40", Drawn);
	}

	[Fact]
	public void GameOverShowsTheScoresThenRestartsOrLeavesClearingXpOnlyAt100() {
		PlayerPrefs.SetInt("bestDistance", 100000);
		StartRun();
		RunToTheEnd();
		Frame();
		csTempleRun run = Runner;
		Assert.Contains("Texture (0, 0, 480, 800) gameOver", Drawn);
		Assert.Contains("Score: " + run.m_distanceRun, Drawn);
		Assert.Contains("Mushrooms: " + run.m_coinsCollected, Drawn);
		Assert.Contains("High Score: 100000", Drawn);
		Assert.Contains("All Mushrooms: " + run.m_coinsCollected, Drawn);
		float xp = PlayerPrefs.GetFloat("xpPoints");

		// Tapping at 700 restarts without touching xp, tapping at 600 loads the menu and clears xp
		// once it has reached 100, and Escape at game over loads the menu with xp unchanged.
		Tap(240, 700);
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(xp, PlayerPrefs.GetFloat("xpPoints"));
		Tap(240, 400);
		RunToTheEnd();
		PlayerPrefs.SetFloat("xpPoints", 100);
		Tap(240, 600);
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(0, PlayerPrefs.GetFloat("xpPoints"));

		StartRun();
		RunToTheEnd();
		xp = PlayerPrefs.GetFloat("xpPoints");
		Frame(KeyCode.Escape);
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(xp, PlayerPrefs.GetFloat("xpPoints"));
	}

	[Fact]
	public void GameOverShowsTheInterstitialOncePerSceneLoad() {
		Application.platform = RuntimePlatform.Android;
		Engine.Load(0);
		Frame();
		StartRun();
		RunToTheEnd();
		Wait(1);
		Tap(240, 700);
		Tap(240, 400);
		RunToTheEnd();
		Wait(1);
		// Two deaths across one scene reload give exactly two shows, even with the extra waiting
		// frames.
		Assert.Equal(2, log.ToString().Split("ad: show interstitial").Length - 1);
	}

	[Fact]
	public void XpStartsAtLevelOneLevelsUpAt100AndThenNeedsMore() {
		Engine.Load(1);
		// 400 is worth 50 xp, so two calls reach the 100 that raises the level to 2. After the
		// reload, 600 is worth 75 and leaves level 2 with 50.
		Runner.m_distanceRun = 400;
		Frame();
		xpPoints xp = Find<xpPoints>("game");
		xp.setXp();
		Assert.Equal(1, PlayerPrefs.GetInt("xpLevel"));
		Assert.Equal(50, PlayerPrefs.GetFloat("xpPoints"));
		xp.setXp();
		Assert.Equal(2, PlayerPrefs.GetInt("xpLevel"));
		Assert.Equal(100, PlayerPrefs.GetFloat("xpPoints"));

		Engine.Load(1);
		Runner.m_distanceRun = 600;
		Frame();
		Find<xpPoints>("game").setXp();
		Assert.Equal(2, PlayerPrefs.GetInt("xpLevel"));
		Assert.Equal(50, PlayerPrefs.GetFloat("xpPoints"));
	}

	[Fact]
	public void MushroomShowsOneMeshAndSpinsFiveRadiansASecond() {
		StartRun();
		GameObject mushroom = Engine.objects.Last(o => o.name == "mushroom(Clone)");
		// Two means the mushroom itself plus one active mesh; the inactive meshes are not
		// collected.
		Assert.Equal(2, mushroom.transform.GetComponentsInChildren<Transform>().Length);
		float y = mushroom.transform.eulerAngles.y, time = Time.time;
		Wait(0.5f);
		// Five radians a second, compared in degrees to one decimal place.
		Assert.Equal((Time.time - time) * 5 * Mathf.Rad2Deg, mushroom.transform.eulerAngles.y - y, 1);
	}

	[Fact]
	public void EffectDestroysItselfHalfASecondIntoPlay() {
		StartRun();
		// The effect is still found at 0.4 seconds and gone by 0.6 seconds.
		Wait(0.4f);
		Assert.NotNull(GameObject.Find("effect"));
		Wait(0.2f);
		Assert.Null(GameObject.Find("effect"));
	}

	[Fact]
	public void ClockCopiesTheGameTime() {
		StartRun();
		Wait(0.5f);
		Assert.Equal(Time.time, timeSinceStart.SinceTime);
	}
}
