// Stand-in for the UnityEngine engine (Unity 4): application, screen, device, time, input, saved
// preferences and the log. The host sets the input and the device for each run.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
	/// <summary>
	/// In place of a device, this stub uses a fixed screen size, a clock that advances only through
	/// Engine, input set by the host, and PlayerPrefs stored in a JSON file.
	/// </summary>
	public static class Application
	{
		public static int targetFrameRate { get; set; }

		public static AsyncOperation LoadLevelAdditiveAsync(string levelName)
		{
			if(!Engine.scenes.ContainsKey(levelName))
			{
				Debug.LogError("Level '" + levelName + "' (-1) couldn't be loaded because it has not been added to the build settings.");
				return null;
			}
			var load = new AsyncOperation { scene = levelName };
			Engine.loads.Add(load);
			return load;
		}

		/// <summary>
		/// This only logs the URL, whereas Unity opens it in the browser.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("[url] " + url); }
	}

	public static class Screen
	{
		/// <summary>
		/// The size is always 1024 by 768, unlike Unity, which reports the real screen or window
		/// size.
		/// </summary>
		public static int width { get { return 1024; } }
		public static int height { get { return 768; } }
		public static int sleepTimeout { get; set; }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class QualitySettings
	{
		static int level = -1;
		public static void SetQualityLevel(int index, bool applyExpensiveChanges) { level = index; }
		/// <summary>
		/// This returns -1 until SetQualityLevel is called, unlike Unity, which reports the current
		/// quality level.
		/// </summary>
		public static int GetQualityLevel() { return level; }
	}

	public static class SystemInfo
	{
		public static string deviceModel = "PC";
		public static int systemMemorySize = 4096;
	}

	public static class Time
	{
		public const float fixedDeltaTime = 1f / 60;
		/// <summary>
		/// deltaTime is always 1/60 and realtimeSinceStartup follows simulated time; in Unity both
		/// come from the real clock.
		/// </summary>
		public static float deltaTime { get { return fixedDeltaTime; } }
		public static float time { get; private set; }
		public static float timeSinceLevelLoad { get { return time; } }
		public static float realtimeSinceStartup { get { return time; } }
		public static int frameCount { get; private set; }

		internal static void Advance() { frameCount++; time = frameCount * fixedDeltaTime; }
		internal static void Reset() { frameCount = 0; time = 0; }
	}

	public enum KeyCode { None, N, LeftArrow, RightArrow }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
	}

	public static class Input
	{
		internal static SortedDictionary<int, Vector2> touchPositions = new SortedDictionary<int, Vector2>();
		internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();

		public static Touch[] touches { get { return touchPositions.Select(t => new Touch { fingerId = t.Key, position = t.Value }).ToArray(); } }
		public static Vector3 mousePosition { get; set; }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKey(KeyCode key) { return held.Contains(key); }

		internal static void Reset() { touchPositions.Clear(); held.Clear(); down.Clear(); }
	}

	// Kept in a JSON file, so that values outlive the run as on a device.
	public static class PlayerPrefs
	{
		class Store { public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>(); public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>(); }
		static Store store = new Store();
		static string file;

		internal static void Open(string path)
		{
			file = path;
			store = path != null && File.Exists(path) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(path)) : new Store();
		}
		static void Write() { if(file != null) File.WriteAllText(file, JsonSerializer.Serialize(store)); }

		public static bool HasKey(string key) { return store.ints.ContainsKey(key) || store.strings.ContainsKey(key); }
		public static int GetInt(string key, int defaultValue) { int v; return store.ints.TryGetValue(key, out v) ? v : defaultValue; }
		public static string GetString(string key, string defaultValue) { string v; return store.strings.TryGetValue(key, out v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { store.strings.Remove(key); store.ints[key] = value; Write(); }
		public static void SetString(string key, string value) { store.ints.Remove(key); store.strings[key] = value; Write(); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("[warning] " + message); }
		public static void LogError(object message) { Console.WriteLine("[error] " + message); }
	}
}
