/*
 * Tests the menu scene (scene 0) by loading it through the Play harness, stepping frames, taps or
 * key presses, then checking the console log, the drawn items, the stored player prefs and the
 * state of scene components. Android cases set the platform before loading, so the ad calls appear
 * in the log.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play {
	/// <summary>
	/// The language is set before the scene loads, and one frame is stepped before the text of the
	/// object named "txt" is read.
	/// </summary>
	static string TextIn(SystemLanguage language) {
		Application.systemLanguage = language;
		Engine.Load(0);
		Frame();
		return Find<Text>("txt").text;
	}

	[Fact]
	public void MenuTextFollowsTheLanguageAndATapLoadsTheGame() {
		Assert.Equal("Toque Para Jugar", TextIn(SystemLanguage.Spanish));
		// French expects a null text, unlike the other three languages.
		Assert.Null(TextIn(SystemLanguage.French));
		Assert.NotEqual(TextIn(SystemLanguage.Japanese), TextIn(SystemLanguage.Chinese));
		Assert.Equal("Tap To Play", TextIn(SystemLanguage.English));

		// The menu button covers the whole 480x800 area (see the last test), so any point inside
		// it works.
		Tap(100, 100);
		Assert.Contains("sound button 1", log.ToString());
		Assert.Contains("Texture (0, 0, 480, 800) loading", Drawn);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void EscapeQuitsWhenNoInterstitialIsLoaded() {
		Engine.Load(0);
		Frame(KeyCode.Escape);
		Assert.True(Engine.quit);
		Assert.DoesNotContain("ad: show", log.ToString());
	}

	[Fact]
	public void AudioPlayerStoresDefaultsThenFollowsTheStoredSettings() {
		Engine.Load(0);
		// The first load writes the default prefs, 0.7 volume and "false" mute, and the audio
		// source takes that volume.
		Assert.Equal(0.7f, PlayerPrefs.GetFloat("volume"));
		Assert.Equal("false", PlayerPrefs.GetString("isMute"));
		Assert.Equal(0.7f, Find<AudioSource>("AudioPlayer").volume);

		PlayerPrefs.SetFloat("volume", 0.3f);
		Engine.Load(0);
		Assert.Equal(0.3f, Find<AudioSource>("AudioPlayer").volume);
		Find<AudioPlayer>("AudioPlayer").playSound("swipe");
		Assert.Contains("sound swipe 1", log.ToString());

		// The stored mute value here is "True", while the default written on first load is
		// "false".
		PlayerPrefs.SetString("isMute", "True");
		Engine.Load(0);
		Assert.Equal(0, AudioListener.volume);
		// Clearing the log means the check below sees only the sound call made while muted.
		log.GetStringBuilder().Clear();
		Find<AudioPlayer>("AudioPlayer").playSound("swipe");
		Assert.DoesNotContain("sound", log.ToString());
	}

	[Fact]
	public void AndroidMenuStartsTheAdsOnTheFirstVisitAndShowsTheInterstitialLater() {
		Application.platform = RuntimePlatform.Android;
		Engine.Load(0);
		Frame();
		Assert.Contains("ad: load banner YOUR_BANNER_AD_UNIT_ID 320x50 at Bottom", log.ToString());
		Assert.Contains("ad: load interstitial YOUR_INTERSTITIAL_AD_UNIT_ID", log.ToString());
		Assert.DoesNotContain("ad: show", log.ToString());

		// Ten seconds is 500 frames of 0.02 s; only the later visit is expected to show the
		// interstitial.
		Wait(10);
		Engine.Load(0);
		Frame();
		Assert.Contains("ad: show interstitial YOUR_INTERSTITIAL_AD_UNIT_ID", log.ToString());
	}

	[Fact]
	public void EscapeWithALoadedInterstitialShowsItAndQuits() {
		Application.platform = RuntimePlatform.Android;
		Engine.Load(0);
		Frame();
		Frame(KeyCode.Escape);
		// EndsWith also checks order: the interstitial is shown before "quit" is logged.
		Assert.EndsWith("ad: show interstitial YOUR_INTERSTITIAL_AD_UNIT_ID\nquit\n", log.ToString());
		Assert.True(Engine.quit);
	}

	[Fact]
	public void MonkeyIdlesThenWalksToTheOtherWaypoint() {
		Engine.Load(0);
		Transform monkey = Find<Transform>("player");
		// 3.1 s is 155 frames; 0.2 s later the monkey is walking, turned to 90 degrees, and one
		// second after that it idles at x = 3.
		Wait(3.1f);
		Assert.True(Find<userAnimation>("monkey").animate);
		Wait(0.2f);
		Assert.Equal("WLObjMonkey_Walking", monkey.GetComponent<Animation>().current);
		Assert.Equal(90, monkey.eulerAngles.y, 3);
		Wait(1);
		Assert.Equal(3, monkey.position.x);
		Assert.Equal("WLObjMonkey_Idle", monkey.GetComponent<Animation>().current);
	}

	[Fact]
	public void LightPulsesBetweenItsLimits() {
		Engine.Load(0);
		float max = 0, after = 2;
		// Over 150 frames (3 s), max follows each rise, and after keeps the lowest value seen once
		// the intensity falls below the peak.
		for (int n = 0; n < 150; n++) {
			Frame();
			float i = Find<Light>("light").intensity;
			if (i >= max) max = i; else if (i < after) after = i;
		}
		Assert.InRange(max, 1.2f, 1.5f);
		Assert.InRange(after, 0.5f, 0.7f);
	}

	[Fact]
	public void WaterScrollsItsTextureEachFrame() {
		Engine.Load(0);
		// Ten frames give an offset of (0.01, 0.02), compared to four decimal places.
		Wait(0.2f);
		Vector2 offset = Find<Renderer>("water").material.mainTextureOffset;
		Assert.Equal(0.01f, offset.x, 4);
		Assert.Equal(0.02f, offset.y, 4);
	}

	[Fact]
	public void ExamplePlaysAScriptAndKeepsThePrefs() {
		string prefs = Path.GetTempFileName();
		// Console input feeds the scripted commands, and the log holds the echoed output; the
		// prefs file stores tab-separated key, type and value.
		System.Console.SetIn(new StringReader("tap 10 10\nwait 0.1\nobjects\n"));
		Program.Main(new[] { "--prefs", prefs, "--language", "Spanish" });
		string output = log.ToString();
		Assert.Contains("> tap 10 10\nsound button 1\nload gamePlay\n  Button (0, 0, 480, 800) \n  Texture (0, 0, 480, 800) loading\n", output);
		Assert.Contains("  Label (90, 400, 300, 50) Toque Para Jugar", output);
		Assert.Contains("game active=True position=(0, 0, 0)", output);
		Assert.Contains("isMute\tString\tfalse", File.ReadAllText(prefs));
	}
}
