using System;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The engine stand-in holds the scene in static state: no test runs beside another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the game as a user does, through the start's scenes and the command loop.
static class Play
{
	public static StringWriter log;

	// A fresh program in an empty working folder (so with empty saved prefs).
	public static void Start(string scene)
	{
		string folder = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString());
		Directory.CreateDirectory(folder);
		Directory.SetCurrentDirectory(folder);
		Restart(scene);
	}

	// The program again, in the same working folder.
	public static void Restart(string scene)
	{
		log = new StringWriter();
		Console.SetError(log);
		Engine.Begin(Scenes.All(), scene);
	}

	// Runs commands; returns what they printed.
	public static string Do(params string[] commands)
	{
		StringWriter output = new StringWriter();
		TextWriter previous = Console.Out;
		Console.SetOut(output);
		try
		{
			foreach (string command in commands) Engine.Execute(command);
		}
		finally
		{
			Console.SetOut(previous);
		}
		return output.ToString();
	}

	public static string Screen() { return Do("screen"); }

	// Clicks a point: the finger goes down and comes up before the next frame.
	public static string Click(float x, float y) { return Do("press " + x + " " + y, "release", "wait 0.1"); }

	// testui's splash, then its newGame, then LoadScript's Play.
	public static void StartRound()
	{
		Start("testui");
		Do("wait 3.5");
		Click(100, 200);
		Click(700, 680);
	}

	// A number of `show NAME`: position or euler, component 0, 1 or 2.
	public static float Shown(string name, string what, int axis)
	{
		Match m = Regex.Match(Do("show " + name), what + @" \(([-\d.]+), ([-\d.]+), ([-\d.]+)\)");
		return float.Parse(m.Groups[axis + 1].Value, CultureInfo.InvariantCulture);
	}

	// Whether the Base moves toward -z over half a second.
	public static bool TrackMoves()
	{
		float z = Shown("Base", "position", 2);
		Do("wait 0.5");
		return Shown("Base", "position", 2) < z;
	}

	// Holds a manual for some seconds, kept level: w whenever the board has pitched 15 degrees back.
	public static void Level(double seconds)
	{
		for (int i = 0; i < Math.Round(seconds * 10); i++)
		{
			float pitch = Shown("Character", "euler", 0);
			if (pitch > 180 && pitch < 345) Do("down w", "wait 0.1", "up w");
			else Do("wait 0.1");
		}
	}

	public static bool Exists(string name) { return !Do("show " + name).StartsWith("no object"); }

	public static string Clip(string name) { return Regex.Match(Do("show " + name), @"clip (\S+)").Groups[1].Value; }

	public static T Script<T>(string tag) where T : Component { return GameObject.FindWithTag(tag).GetComponent<T>(); }
}
