// Stand-in for Unity's runtime services that the game calls: Time, Input, PlayerPrefs, Application,
// SceneManager, Resources, Screen, Debug. Small replacements, not the engine's own code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		public static float time { get; internal set; }
		public static float deltaTime { get { return Engine.inFixedStep ? fixedDeltaTime : Engine.frameDelta; } }
		/// <summary>
		/// This is always 1/60 s here, whatever the frames or time scale. Unity reports the real
		/// time since the last frame.
		/// </summary>
		public static float unscaledDeltaTime { get { return 1f / 60f; } }
		/// <summary>
		/// It is fixed at Unity's default of 0.02 s and, unlike in Unity, cannot be set.
		/// </summary>
		public static float fixedDeltaTime { get { return 0.02f; } }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	/// <summary>Device input; the host sets the tilt and the finger.</summary>
	public static class Input
	{
		static readonly List<Touch> touches = new List<Touch>();
		public static Vector3 acceleration { get; set; }
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static void SetTouch(Vector2 delta)
		{
			touches.Clear();
			touches.Add(new Touch { deltaPosition = delta, phase = TouchPhase.Moved });
		}
		public static void ClearTouches() { touches.Clear(); }
		internal static void Reset()
		{
			touches.Clear();
			acceleration = Vector3.zero;
		}
	}

	/// <summary>Saved values: in memory, or also written to a file that the host names on each change.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		static string file;

		public static void UseFile(string path)
		{
			file = path;
			values.Clear();
			if (path == null || !File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path))
			{
				string[] parts = line.Split('\t');
				if (parts.Length != 3) continue;
				values[parts[0]] = parts[1] == "int" ? (object)int.Parse(parts[2]) : parts[2];
			}
		}

		public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }
		public static IEnumerable<string> Lines()
		{
			return values.OrderBy(p => p.Key, StringComparer.Ordinal).Select(p => p.Key + "\t" + (p.Value is int ? "int" : "string") + "\t" + p.Value);
		}

		static void Set(string key, object value)
		{
			values[key] = value;
			Save();
		}
		static void Save()
		{
			if (file != null) File.WriteAllLines(file, Lines());
		}
	}

	public static class Application
	{
		public static string identifier = "com.army.helicopter.mission";
		public static int loadedLevel { get { return Engine.SceneIndex(Engine.ActiveScene); } }
		public static void LoadLevel(int index) { Engine.RequestLoad(Engine.SceneName(index)); }
		public static void LoadLevel(string name) { Engine.RequestLoad(name); }
		/// <summary>
		/// This only prints the address to the console, where Unity would open it.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("url: " + url); }
	}

	public static class Resources
	{
		public static Object Load(string path) { return Engine.Prefab(path); }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		/// <summary>
		/// This is a plain field with no effect here. Setting Unity's field changes when the device
		/// screen sleeps.
		/// </summary>
		public static int sleepTimeout;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("ERROR: " + message); }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	public static class SceneManager
	{
		public static void LoadScene(string name) { Engine.RequestLoad(name); }
		public static Scene GetActiveScene() { return new Scene { name = Engine.ActiveScene }; }
	}
}
