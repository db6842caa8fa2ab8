// The host's part: plays the commands read from standard input on the registered scenes, as Unity's player would.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
	/// <summary>
	/// Every frame the host plays advances the clocks by this many seconds, so one second of
	/// waiting is 50 frames.
	/// </summary>
	const float Step = 0.02f;

	public static void Main(string[] args) {
		string prefs = "playerprefs.txt";
		// Arguments are read as flag-value pairs; an unknown flag is skipped together with its
		// value, and a trailing flag with no value is ignored.
		for (int i = 0; i + 1 < args.Length; i += 2) {
			if (args[i] == "--language") Application.systemLanguage = Enum.Parse<SystemLanguage>(args[i + 1]);
			else if (args[i] == "--platform") Application.platform = Enum.Parse<RuntimePlatform>(args[i + 1]);
			else if (args[i] == "--prefs") prefs = args[i + 1];
		}
		// Prefs are loaded before any scene so that the scripts' Awake and Start already see the
		// saved values.
		PlayerPrefs.Load(prefs);
		Scenes.Register();
		// Scene 0 is mainMenu, because it is the first scene Register adds.
		Engine.Load(0);
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) {
			string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0) continue;
			Console.WriteLine("> " + line);
			// tap and key each play exactly one frame with that input. wait plays seconds divided
			// by Step frames, rounded, and stops early if a script quits; for example, wait 0.5
			// plays 25 frames.
			if (w[0] == "tap") Engine.Frame(Step, KeyCode.None, new Vector2(Number(w[1]), Number(w[2])));
			else if (w[0] == "key") Engine.Frame(Step, Enum.Parse<KeyCode>(w[1]));
			else if (w[0] == "wait") for (int n = (int)Math.Round(Number(w[1]) / Step); n > 0 && !Engine.quit; n--) Engine.Frame(Step);
			else if (w[0] == "objects") foreach (GameObject o in Engine.objects) Console.WriteLine(Describe(o));
			else Console.WriteLine("unknown command");
			// drawn is cleared only when a frame starts, so after objects or an unknown command it
			// still holds the previous frame's GUI calls.
			foreach (string d in Engine.drawn) Console.WriteLine("  " + d);
			foreach (Text t in Engine.objects.Select(o => o.GetComponent<Text>()).Where(t => t != null)) Console.WriteLine("  Text " + t.text);
		}
		// Prefs are written back only when input ends or a script has quit.
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Parsing uses the invariant culture, so "0.5" reads the same under any machine locale.
	/// </summary>
	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	/// <summary>
	/// Builds one line per object: name, active flag and transform, then the state of whichever of
	/// these four components it carries.
	/// </summary>
	static string Describe(GameObject o) {
		string s = o.name + " active=" + o.activeSelf + " position=" + o.transform.position + " rotation=" + o.transform.eulerAngles;
		if (o.GetComponent<Light>() != null) s += " intensity=" + o.GetComponent<Light>().intensity;
		if (o.GetComponent<Renderer>() != null) s += " offset=" + o.GetComponent<Renderer>().material.mainTextureOffset;
		if (o.GetComponent<Animation>() != null) s += " animation=" + o.GetComponent<Animation>().current;
		if (o.GetComponent<Text>() != null) s += " text=" + o.GetComponent<Text>().text;
		return s;
	}
}
