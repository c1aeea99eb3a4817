// Stand-in for the Unity engine's runtime services: Time, Debug, Screen, Application (with the
// additive scene load), Input, PlayerPrefs (kept in memory, saved to one file by the host), GUI.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		internal static bool inFixedStep;
		static float deltaTime_;
		public static float fixedDeltaTime = 0.02f;
		public static float time { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float deltaTime { get { return inFixedStep ? fixedDeltaTime : deltaTime_; } }
		/// <summary>
		/// This is not smoothed in this stub and equals deltaTime in every frame, unlike Unity,
		/// which averages the recent frame times.
		/// </summary>
		public static float smoothDeltaTime { get { return deltaTime; } }
		public static float timeScale { get; set; } = 1f;

		internal static void Advance(float real)
		{
			unscaledDeltaTime = real;
			deltaTime_ = real * timeScale;
			time += deltaTime_;
		}
		internal static void Reset()
		{
			timeScale = 1f;
			time = deltaTime_ = unscaledDeltaTime = 0;
		}
	}

	public static class Debug
	{
		public static bool Quiet;
		public static void Log(object message) { if (!Quiet) Console.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
	}

	public enum ScreenOrientation { Unknown, Portrait }

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		/// <summary>
		/// The screen size is fixed at 640 by 960 pixels here, unlike Unity, which reports the real
		/// window or device screen.
		/// </summary>
		public static int width { get; } = 640;
		public static int height { get; } = 960;
		public static int sleepTimeout { get; set; }
		public static ScreenOrientation orientation { get; set; }
	}

	public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static int targetFrameRate { get; set; }
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static readonly List<string> OpenedURLs = new List<string>();
		/// <summary>
		/// Nothing is opened here: the link is only logged and recorded, unlike Unity, which hands
		/// it to the system to open.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("[Application] OpenURL " + url); OpenedURLs.Add(url); }
		public static void Quit() { Debug.Log("[Application] Quit"); Engine.Quit(); }
		public static AsyncOperation LoadLevelAdditiveAsync(string levelName)
		{
			AsyncOperation op = new AsyncOperation(levelName);
			Engine.loads.Add(op);
			return op;
		}
		internal static void Reset()
		{
			internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			OpenedURLs.Clear();
		}
	}

	// Progress climbs to 0.9 and stays there until allowSceneActivation is set; then the
	// registered scene builder runs and the operation is done.
	public class AsyncOperation
	{
		readonly string level;
		public float progress { get; private set; }
		public bool allowSceneActivation { get; set; } = true;
		internal AsyncOperation(string level) { this.level = level; }
		internal void Tick()
		{
			if (progress < 0.9f) { progress = Math.Min(0.9f, progress + 0.3f); return; }
			if (!allowSceneActivation) return;
			Engine.loads.Remove(this);
			Engine.BuildScene(level);
			progress = 1f;
		}
	}

	public enum KeyCode { Escape = 27 }

	public static class Input
	{
		static readonly List<Vector3> taps = new List<Vector3>();
		static readonly List<KeyCode> queuedKeys = new List<KeyCode>();
		static readonly List<KeyCode> keys = new List<KeyCode>();
		static readonly List<KeyCode> lastKeys = new List<KeyCode>();
		static bool down;
		public static Vector3 mousePosition { get; private set; }
		/// <summary>
		/// Only button 0 is tracked, and it is down only in the frame that took a queued tap. Any
		/// other button gives false here, unlike Unity, which also reports right and middle clicks.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		// A key pressed in two frames in a row is held: down only in the first.
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key) && !lastKeys.Contains(key); }

		internal static void QueueTap(Vector3 p) { taps.Add(p); }
		internal static void QueueKey(KeyCode k) { queuedKeys.Add(k); }
		internal static void BeginFrame()
		{
			if (taps.Count > 0) { mousePosition = taps[0]; taps.RemoveAt(0); down = true; }
			keys.AddRange(queuedKeys);
			queuedKeys.Clear();
		}
		internal static void EndFrame() { down = false; lastKeys.Clear(); lastKeys.AddRange(keys); keys.Clear(); }
		internal static void Reset() { taps.Clear(); queuedKeys.Clear(); EndFrame(); lastKeys.Clear(); }
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, string> values = new Dictionary<string, string>();

		public static void SetInt(string key, int value) { values[key] = "i:" + value.ToString(CultureInfo.InvariantCulture); }
		public static void SetString(string key, string value) { values[key] = "s:" + value; }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue)
		{
			string v;
			return values.TryGetValue(key, out v) && v.StartsWith("i:") ? int.Parse(v.Substring(2), CultureInfo.InvariantCulture) : defaultValue;
		}
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue)
		{
			string v;
			return values.TryGetValue(key, out v) && v.StartsWith("s:") ? v.Substring(2) : defaultValue;
		}
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }

		// One line a value: key, tab, typed value with newlines and tabs escaped.
		public static void LoadFile(string path)
		{
			values.Clear();
			if (!File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path)) {
				int tab = line.IndexOf('\t');
				if (tab > 0) values[Unescape(line.Substring(0, tab))] = Unescape(line.Substring(tab + 1));
			}
		}
		public static void SaveFile(string path)
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> kv in values) lines.Add(Escape(kv.Key) + "\t" + Escape(kv.Value));
			File.WriteAllLines(path, lines);
		}
		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\n", "\\n").Replace("\t", "\\t"); }
		static string Unescape(string s)
		{
			System.Text.StringBuilder b = new System.Text.StringBuilder();
			for (int i = 0; i < s.Length; i++) {
				if (s[i] == '\\' && i + 1 < s.Length) { i++; b.Append(s[i] == 'n' ? '\n' : s[i] == 't' ? '\t' : s[i]); }
				else b.Append(s[i]);
			}
			return b.ToString();
		}
	}

	// OnGUI draws nothing: buttons and labels are recorded, and a button the host pressed returns
	// true once.
	public static class GUI
	{
		static readonly List<string> pressed = new List<string>();
		static List<string> pass = new List<string>();
		public static List<string> Drawn = new List<string>();
		public static void Press(string text) { pressed.Add(text); }
		public static bool Button(Rect position, string text)
		{
			pass.Add("[" + text + "]");
			return pressed.Remove(text);
		}
		public static void Label(Rect position, string text) { pass.Add(text); }
		internal static void BeginPass() { pass = new List<string>(); }
		internal static void EndPass() { Drawn = pass; }
		internal static void Reset() { pressed.Clear(); pass.Clear(); Drawn = new List<string>(); }
	}

	public static class GUILayout
	{
		public static void Label(string text) { GUI.Label(new Rect(), text); }
	}
}
