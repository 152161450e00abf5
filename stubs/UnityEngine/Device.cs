// Stand-in for the Unity engine: time, input, screen, saved prefs, the player log and the phone's services.
// Nothing is rendered or heard: the log, the browser and the activity indicator are lines of text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale { get; set; } = 1f;
		public static float deltaTime { get; internal set; }
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static float time { get; internal set; }
	}

	public enum KeyCode { None, Escape, UpArrow, DownArrow, RightArrow, LeftArrow }

	public static class Input
	{
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();

		public static bool GetKey(KeyCode key) { return held.Contains(key); }

		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
	}

	public static class Screen
	{
		public static int width { get; internal set; } = 800;
		public static int height { get; internal set; } = 480;
	}

	// Kept in a text file, a line a key: name, i or f, value.
	public static class PlayerPrefs
	{
		static string _path = "PlayerPrefs.txt";
		static Dictionary<string, object> _values;

		internal static string path
		{
			get { return _path; }
			set { _path = value; _values = null; }
		}

		static Dictionary<string, object> Values
		{
			get
			{
				if (_values != null) return _values;
				_values = new Dictionary<string, object>();
				if (File.Exists(_path))
					foreach (string[] p in File.ReadAllLines(_path).Select(l => l.Split('\t')).Where(p => p.Length == 3))
						_values[p[0]] = p[1] == "f" ? (object)float.Parse(p[2], CultureInfo.InvariantCulture) : int.Parse(p[2], CultureInfo.InvariantCulture);
				return _values;
			}
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
		}

		public static float GetFloat(string key, float defaultValue = 0f)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue;
		}

		public static void SetInt(string key, int value) { Values[key] = value; }

		public static void SetFloat(string key, float value) { Values[key] = value; }

		public static void Save()
		{
			File.WriteAllLines(_path, Values.Select(kv => kv.Key + "\t" + (kv.Value is float ? "f" : "i") + "\t" + Convert.ToString(kv.Value, CultureInfo.InvariantCulture)));
		}
	}

	// The player log is standard error.
	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }

		public static void LogWarning(object message) { Console.Error.WriteLine("Warning: " + message); }

		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }

		public static void LogException(Exception exception) { Console.Error.WriteLine("Exception: " + exception); }
	}

	public static class Application
	{
		public static AsyncOperation LoadLevelAsync(int index) { return EngineHost.RequestLoad(index); }

		// The phone would open the page; here the address is printed.
		public static void OpenURL(string url) { Console.WriteLine("open URL " + url); }

		public static void Quit()
		{
			PlayerPrefs.Save();
			EngineHost.QuitRequested = true;
		}
	}

	public sealed class AsyncOperation
	{
		public bool isDone { get; internal set; }
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public enum AndroidActivityIndicatorStyle { DontShow, InversedLarge }

	public static class Handheld
	{
		static AndroidActivityIndicatorStyle _style;

		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) { _style = style; }

		public static void StartActivityIndicator() { Debug.Log("activity indicator on (" + _style + ")"); }

		public static void StopActivityIndicator() { Debug.Log("activity indicator off"); }
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Debug.Log("play " + clip.name); }
	}

	// Nothing is drawn.
	public static class Gizmos
	{
		public static Color color { get; set; }

		public static void DrawSphere(Vector3 center, float radius) { }

		public static void DrawWireSphere(Vector3 center, float radius) { }
	}
}
