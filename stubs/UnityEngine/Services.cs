// Stand-in for the Unity engine: time, input, screen, saved preferences, scene loading and the log.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1;
	}

	// Fed by the command loop: keys, the finger (mouse button 0) and the device's tilt.
	public static class Input
	{
		internal static readonly HashSet<string> held = new HashSet<string>();
		internal static readonly HashSet<string> wentDown = new HashSet<string>();
		internal static readonly HashSet<string> wentUp = new HashSet<string>();

		public static Vector3 acceleration { get; internal set; }
		public static Vector3 mousePosition { get; internal set; }

		public static bool GetKeyDown(string name) { return wentDown.Contains(name); }
		public static bool GetKeyUp(string name) { return wentUp.Contains(name); }
		public static bool GetMouseButtonDown(int button) { return wentDown.Contains("mouse" + button); }
		public static bool GetMouseButtonUp(int button) { return wentUp.Contains("mouse" + button); }

		public static float GetAxis(string axisName)
		{
			// Unity smooths keyboard axes and reads the axes set up in the project; here only
			// Horizontal answers, and it jumps straight to -1, 0 or 1 from the held keys.
			if (axisName != "Horizontal") return 0;
			float axis = 0;
			if (held.Contains("left") || held.Contains("a")) axis -= 1;
			if (held.Contains("right") || held.Contains("d")) axis += 1;
			return axis;
		}
	}

	public enum ScreenOrientation
	{
		Portrait = 1,
		LandscapeLeft = 3
	}

	public static class Screen
	{
		/// <summary>
		/// The size is fixed at 1280 by 720 here, whereas Unity reports the real screen or window
		/// size.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
		public static ScreenOrientation orientation { get; set; } = ScreenOrientation.Portrait;
	}

	// Kept as key=value lines in a file in the working folder.
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";

		static Dictionary<string, int> Read()
		{
			Dictionary<string, int> values = new Dictionary<string, int>();
			if (File.Exists(file))
				foreach (string line in File.ReadAllLines(file))
				{
					int equals = line.LastIndexOf('=');
					if (equals > 0) values[line.Substring(0, equals)] = int.Parse(line.Substring(equals + 1));
				}
			return values;
		}

		public static int GetInt(string key)
		{
			int value;
			return Read().TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			Dictionary<string, int> values = Read();
			values[key] = value;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> pair in values) lines.Add(pair.Key + "=" + pair.Value);
			File.WriteAllLines(file, lines);
		}
	}

	public static class Application
	{
		public static void LoadLevel(string name)
		{
			if (Engine.scenes.ContainsKey(name)) Engine.sceneToLoad = name;
			else Debug.Log("Application.LoadLevel: the scene " + name + " is unknown");
		}

		public static void Quit() { Engine.quitting = true; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
	}
}
