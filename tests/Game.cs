using System;
using System.IO;
using UnityEngine;
using Xunit;

// The player and the engine stand-in hold global state: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A game started from the player, as `dotnet run --project player` starts it; Run returns what the commands printed.
public class Game
{
	Player player;

	// saved: the progress a phone would hold before the game starts (a test's own PlayerPrefs calls).
	public Game(Action saved = null)
	{
		// Start-up output is captured and dropped.
		Printed(() => player = new Player());
		saved?.Invoke();
		// The first frame runs with the saved progress already set.
		Run("frames 1");
	}

	public string Run(params string[] commands)
	{
		var output = Try(commands);
		// Any refusal fails the test; use Try where one is expected.
		Assert.DoesNotContain("error:", output);
		return output;
	}

	// Commands that may be refused: what they printed, errors included.
	public string Try(params string[] commands) => Printed(() => { foreach (var c in commands) player.Run(c); });

	static string Printed(Action action)
	{
		var old = Console.Out;
		var output = new StringWriter();
		Console.SetOut(output);
		// The console is restored even when a command throws.
		try { action(); } finally { Console.SetOut(old); }
		return output.ToString();
	}

	// From the main menu through the game's own buttons to a level of a season, as saved progress allows.
	public string Open(string season, int level)
	{
		PlayerPrefs.SetString("ActiveCountry", season);
		return Run("tap PlayButton", "frames 2", "tap " + season, "frames 2", "tap " + level, "frames 2");
	}

	// Flies, takes the bubble's egg into the basket, lands on the nest and waits for the end menu.
	public static readonly string[] Win = { "hold 20", "touch Tavuk Baloncuk", "touch Yumurta Tavuk", "hit Tavuk Saman 0.1", "rest Tavuk", "frames 240" };

	public static void Prefs(params (string key, int value)[] prefs)
	{
		foreach (var (key, value) in prefs) PlayerPrefs.SetInt(key, value);
	}

	public bool Stopped => player.Stopped;
	public static string Scene => Application.loadedLevelName;
	public static bool Shown(string name) => GameObject.Find(name) != null;
	public static T Get<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();
	public static Vector3 At(string name) => GameObject.Find(name).transform.position;
}
