// Stand-in for the Unity engine, not Unity itself: time, input, 2D hit tests, scenes, saved settings,
// random numbers and the console, as the game's scripts call them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;

		/// <summary>
		/// The scaled length of the current frame.
		/// </summary>
		public static float deltaTime;
	}

	public static class Input
	{
		public static Vector3 mousePosition { get; internal set; }

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && Engine.mouseDown;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && Engine.mouseUp;
		}
	}

	public static class Physics2D
	{
		/// <summary>
		/// The collider of an active object whose box holds the point.
		/// </summary>
		public static Collider2D OverlapPoint(Vector2 point)
		{
			foreach (GameObject gameObject in Engine.Objects) {
				BoxCollider2D box = gameObject.GetComponent<BoxCollider2D>();
				if (box != null && box.enabled) {
					Vector3 center = gameObject.transform.position;
					Vector3 scale = gameObject.transform.localScale;
					if (Math.Abs(point.x - center.x) <= box.size.x * Math.Abs(scale.x) / 2
						&& Math.Abs(point.y - center.y) <= box.size.y * Math.Abs(scale.y) / 2) {
						return box;
					}
				}
			}
			return null;
		}
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		/// <summary>
		/// Loads the scene at the end of the frame.
		/// </summary>
		public static void LoadLevel(string name)
		{
			Engine.levelToLoad = name;
		}

		/// <summary>
		/// There is no browser: the address is logged.
		/// </summary>
		public static void OpenURL(string url)
		{
			Debug.Log("[url] " + url);
		}
	}

	/// <summary>
	/// Settings kept in memory and saved to a plain text file, a line a key: key, type and value,
	/// separated by tabs.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		static string path;

		public static int GetInt(string key, int defaultValue)
		{
			return values.TryGetValue(key, out object value) && value is int number ? number : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static string GetString(string key, string defaultValue)
		{
			return values.TryGetValue(key, out object value) && value is string text ? text : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			values[key] = value;
		}

		public static void Save()
		{
			File.WriteAllLines(path, values.Select(pair => pair.Key + "\t" + (pair.Value is int ? "int" : "string") + "\t" + pair.Value));
		}

		internal static void Load(string fromPath)
		{
			path = fromPath;
			values.Clear();
			if (File.Exists(path)) {
				foreach (string[] line in File.ReadAllLines(path).Select(line => line.Split('\t')).Where(line => line.Length == 3)) {
					values[line[0]] = line[1] == "int" ? (object)int.Parse(line[2]) : line[2];
				}
			}
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static void InitState(int seed)
		{
			random = new System.Random(seed);
		}

		/// <summary>
		/// From min up to max, max excluded.
		/// </summary>
		public static int Range(int min, int max)
		{
			return max > min ? random.Next(min, max) : min;
		}

		/// <summary>
		/// From min to max, both included.
		/// </summary>
		public static float Range(float min, float max)
		{
			return min + (max - min) * (random.Next(0x1000001) / (float)0x1000000);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		/// <summary>
		/// One line, as Unity's console heads an exception: its type and message, and the script's
		/// method it came through.
		/// </summary>
		public static void LogException(Exception exception)
		{
			string where = new System.Diagnostics.StackTrace(exception).GetFrames()
				.Select(frame => frame.GetMethod())
				.Where(method => method?.DeclaringType?.Assembly.GetName().Name == "Assembly-CSharp")
				.Select(method => " (in " + method.DeclaringType.Name + "." + method.Name + ")")
				.FirstOrDefault();
			Console.WriteLine(exception.GetType().Name + ": " + exception.Message + where);
		}
	}
}
