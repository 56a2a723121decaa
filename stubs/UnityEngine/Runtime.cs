/*
 * Stand-in for the game engine (UnityEngine): time, input, screen, application, log, saved
 * preferences (a JSON file in persistentDataPath), Resources (files under Resources/ beside the
 * program), random numbers and the little maths the scripts call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Text.Json;

namespace UnityEngine
{
	public static class Time
	{
		internal static double now, real;
		public static float timeScale = 1f;
		public static float deltaTime { get; private set; }
		public static float time { get { return (float)now; } }
		public static float realtimeSinceStartup { get { return (float)real; } }
		internal static void Advance()
		{
			deltaTime = Engine.Step * timeScale;
			now += deltaTime;
			real += Engine.Step;
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Always 800 by 600 in this stub, unlike Unity, which reports the real screen size.
		/// </summary>
		public static int width { get { return 800; } }
		public static int height { get { return 600; } }
	}

	public enum KeyCode { None, Escape }
	public enum TouchPhase { Began, Ended, Canceled }
	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		internal static Vector3 mouse;
		internal static bool buttonDown, buttonUp;
		internal static Touch[] touchList = new Touch[0];
		internal static KeyCode keyUp;
		public static Vector3 mousePosition { get { return mouse; } }
		/// <summary>
		/// Any button name but Fire1 gives false here, where Unity throws for a button that is not
		/// set up in its input settings.
		/// </summary>
		public static bool GetButtonDown(string button) { return button == "Fire1" && buttonDown; }
		public static bool GetButtonUp(string button) { return button == "Fire1" && buttonUp; }
		public static int touchCount { get { return touchList.Length; } }
		public static Touch[] touches { get { return touchList; } }
		public static bool GetKeyUp(KeyCode key) { return key != KeyCode.None && keyUp == key; }
		internal static void Clear()
		{
			buttonDown = buttonUp = false;
			touchList = new Touch[0];
			keyUp = KeyCode.None;
		}
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static int targetFrameRate;
		public static string persistentDataPath = "data";
		public static NetworkReachability internetReachability
		{
			get { return NetworkInterface.GetIsNetworkAvailable() ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable; }
		}
		/// <summary>
		/// Only prints the address, unlike Unity, which opens it.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
		public static void LoadLevel(string name) { Engine.levelToLoad = name; }
		public static void Quit() { Engine.Quit(); }
	}

	public static class Debug
	{
		/// <summary>
		/// Newlines become spaces here, so each message stays on one output line; Unity keeps them.
		/// </summary>
		public static void Log(object message) { Console.WriteLine(Convert.ToString(message).Replace('\n', ' ')); }
		public static void LogError(object message) { Log("Error: " + message); }
	}

	public static class SystemInfo
	{
		/// <summary>
		/// A new value for each run of the process here, unlike Unity, where it stays the same on
		/// one device.
		/// </summary>
		public static readonly string deviceUniqueIdentifier = Guid.NewGuid().ToString("N");
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;
		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

		static Dictionary<string, object> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, object>();
				if (File.Exists(FilePath))
					foreach (JsonProperty p in JsonDocument.Parse(File.ReadAllText(FilePath)).RootElement.EnumerateObject())
						values[p.Name] = p.Value.ValueKind == JsonValueKind.String ? p.Value.GetString()
							: p.Value.TryGetInt32(out int i) ? i : (object)p.Value.GetSingle();
				return values;
			}
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static int GetInt(string key, int defaultValue = 0) { return Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { return Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static void SetInt(string key, int value) { Values[key] = value; }
		public static void SetFloat(string key, float value) { Values[key] = value; }
		public static void SetString(string key, string value) { Values[key] = value; }
		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
		}
		/// <summary>Forgets what was read, so the next use reads the file again.</summary>
		internal static void Reload() { values = null; }
	}

	public static class Resources
	{
		static string Root { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

		static IEnumerable<string> Files(string folder)
		{
			string dir = Path.Combine(Root, folder);
			return Directory.Exists(dir) ? Directory.GetFiles(dir).OrderBy(f => f, StringComparer.Ordinal) : Enumerable.Empty<string>();
		}

		static Object Make(Type type, string file)
		{
			// Makes a new, empty object named only after the file, unlike Unity, which loads the
			// asset's content.
			Object o = (Object)Activator.CreateInstance(type);
			o.name = Path.GetFileNameWithoutExtension(file);
			return o;
		}

		public static Object Load(string path, Type type)
		{
			string file = Files(Path.GetDirectoryName(path)).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == Path.GetFileName(path));
			return file == null ? null : Make(type, file);
		}

		public static T[] LoadAll<T>(string path) where T : Object
		{
			return Files(path).Select(f => (T)Make(typeof(T), f)).ToArray();
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) { return max <= min ? min : random.Next(min, max); }
	}

	public static class Mathf
	{
		public const float Infinity = float.PositiveInfinity;
		public static int FloorToInt(float f) { return (int)Math.Floor(f); }
	}
}
