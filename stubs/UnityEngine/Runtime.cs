// Stand-in for the Unity engine's static services (Unity 4 API): Time, Input, PlayerPrefs,
// Application, Screen and Debug. PlayerPrefs live in a text file whose path the environment
// variable PLAYERPREFS_FILE gives (by default PlayerPrefs.txt beside the program).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1f;
	}

	public enum KeyCode
	{
		None, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Space, Escape, LeftShift, LeftControl, UpArrow, DownArrow, RightArrow, LeftArrow,
		Mouse0, Mouse1, Mouse2
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		internal static readonly Dictionary<KeyCode, int> downAt = new Dictionary<KeyCode, int>();
		internal static readonly Dictionary<KeyCode, int> upAt = new Dictionary<KeyCode, int>();

		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		/// <summary>
		/// Names are parsed as KeyCode member names, ignoring case, so "a" or "space" work as in
		/// Unity, but Unity's own names such as "left shift" or "up" throw here.
		/// </summary>
		public static bool GetKey(string name) { return GetKey(Code(name)); }
		public static bool GetKeyDown(KeyCode key) { return downAt.TryGetValue(key, out int f) && f >= Host.frame; }
		public static bool GetKeyUp(KeyCode key) { return upAt.TryGetValue(key, out int f) && f >= Host.frame; }
		public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }

		static KeyCode Code(string name)
		{
			return (KeyCode)Enum.Parse(typeof(KeyCode), name, true);
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, object> prefs;

		static string FilePath
		{
			get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt"); }
		}

		static Dictionary<string, object> Prefs
		{
			get
			{
				if (prefs != null) return prefs;
				prefs = new Dictionary<string, object>();
				if (File.Exists(FilePath))
					foreach (string line in File.ReadAllLines(FilePath))
					{
						string[] p = line.Split('\t');
						if (p.Length != 3) continue;
						if (p[1] == "int") prefs[p[0]] = int.Parse(p[2], CultureInfo.InvariantCulture);
						else prefs[p[0]] = float.Parse(p[2], CultureInfo.InvariantCulture);
					}
				return prefs;
			}
		}

		internal static void Clear() { prefs = new Dictionary<string, object>(); }

		public static int GetInt(string key) { return Prefs.TryGetValue(key, out object v) && v is int i ? i : 0; }
		public static float GetFloat(string key) { return Prefs.TryGetValue(key, out object v) && v is float f ? f : 0f; }
		public static void SetInt(string key, int value) { Prefs[key] = value; }
		public static void SetFloat(string key, float value) { Prefs[key] = value; }
		public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
		public static void DeleteAll() { Prefs.Clear(); }

		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> p in Prefs)
				lines.Add(p.Key + "\t" + (p.Value is int ? "int" : "float") + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture));
			File.WriteAllLines(FilePath, lines);
		}
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; } = "";

		public static void LoadLevel(string name) { Host.pendingLevel = name; }
		public static void LoadLevel(int index) { LoadLevel(Host.Levels[index]); }

		public static void Quit()
		{
			Host.HasQuit = true;
			PlayerPrefs.Save();
		}

		/// <summary>
		/// Only writes the script to the console, while Unity evaluates it in the page hosting a
		/// web player build.
		/// </summary>
		public static void ExternalEval(string script) { Debug.Log("ExternalEval: " + script); }
	}

	public static class Screen
	{
		public static int width { get; private set; } = 800;
		public static int height { get; private set; } = 600;
		public static bool fullScreen { get; private set; }

		/// <summary>
		/// Takes effect at once here, while Unity applies a resolution change only after the
		/// current frame ends.
		/// </summary>
		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
			fullScreen = fullscreen;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine(message); }
	}
}
