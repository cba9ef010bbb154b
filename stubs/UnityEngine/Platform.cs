// Stand-in for the Unity engine (UnityEngine): Time, Application, Screen, PlayerPrefs, Resources, Input, Debug, WWW.
// Simulated time; prefs in a plain text file; input fed by the host; WWW answered by an in-process transport.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	/// <summary>
	/// Gives frame-stepped time, settings, text-file prefs, resource lookup, host-fed input,
	/// logging and a one-frame-delayed WWW, with Engine supplying frame length, level and log
	/// output.
	/// </summary>
	public static class Time
	{
		static int frames;
		internal static bool inFixed;
		/// <summary>
		/// Nothing here reads timeScale, so time and deltaTime never slow or stop as they do in
		/// Unity; fixedDeltaTime follows the frame time instead of its own setting, and
		/// realtimeSinceStartup is simulated rather than wall-clock time.
		/// </summary>
		public static float timeScale = 1;
		public static float time { get { return frames * Engine.FrameTime; } }
		public static float deltaTime { get { return Engine.FrameTime; } }
		public static float fixedDeltaTime { get { return Engine.FrameTime; } }
		public static float realtimeSinceStartup { get { return time; } }
		public static float timeSinceLevelLoad { get { return time; } }
		public static int frameCount { get { return frames; } }
		internal static void BeginFrame() { frames++; }
		internal static void Reset() { frames = 0; }
	}

	public static class Application
	{
		public static bool runInBackground;
		public static int targetFrameRate = -1;
		public static int loadedLevel { get { return Engine.LoadedLevel; } }
		public static void LoadLevel(int n) { Engine.RequestLevel(n); }
		public static void Quit() { Engine.QuitRequested = true; Debug.Log("Application.Quit"); }
		/// <summary>
		/// This only logs the address, while Unity opens it in a browser.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 480;
		public static int sleepTimeout;
		public static bool fullScreen;
		public static void SetResolution(int w, int h, bool full)
		{
			if (w > 0 && h > 0) { width = w; height = h; }
			fullScreen = full;
		}
	}

	public static class PlayerPrefs
	{
		static string path;
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null) Use(Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") ?? "playerprefs.txt");
				return values;
			}
		}

		public static void Use(string file)
		{
			path = file;
			values = new Dictionary<string, string>();
			if (File.Exists(path))
				foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
				{
					int tab = line.IndexOf('\t');
					if (tab > 0) values[line.Substring(0, tab)] = Unescape(line.Substring(tab + 1));
				}
		}

		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\n", "\\n").Replace("\t", "\\t"); }
		static string Unescape(string s) { return s.Replace("\\t", "\t").Replace("\\n", "\n").Replace("\\\\", "\\"); }

		public static void Save()
		{
			if (path == null) return;
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, string> kv in Values) sb.Append(kv.Key).Append('\t').Append(Escape(kv.Value)).Append('\n');
			File.WriteAllText(path, sb.ToString(), Encoding.UTF8);
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { Values.Remove(key); Save(); }
		public static void DeleteAll() { Values.Clear(); Save(); }
		/// <summary>
		/// Each setter writes the file at once, while Unity writes only on Save or quit.
		/// </summary>
		public static void SetInt(string key, int v) { Values[key] = v.ToString(CultureInfo.InvariantCulture); Save(); }
		public static void SetFloat(string key, float v) { Values[key] = v.ToString("R", CultureInfo.InvariantCulture); Save(); }
		public static void SetString(string key, string v) { Values[key] = v ?? ""; Save(); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int def)
		{
			string s; int v;
			return Values.TryGetValue(key, out s) && int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : def;
		}
		public static float GetFloat(string key) { return GetFloat(key, 0); }
		public static float GetFloat(string key, float def)
		{
			string s; float v;
			return Values.TryGetValue(key, out s) && float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : def;
		}
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string def)
		{
			string s;
			return Values.TryGetValue(key, out s) ? s : def;
		}
	}

	public static class Resources
	{
		static Dictionary<string, Object> assets = new Dictionary<string, Object>();
		public static void Register(string path, Object asset) { assets[path] = asset; }
		internal static void Reset() { assets.Clear(); }

		public static Object Load(string path) { return Load(path, null); }
		// A blank placeholder of the asked kind for what the project does not ship; an untyped load gives a Font.
		public static Object Load(string path, Type type)
		{
			Object o;
			if (assets.TryGetValue(path, out o) && (type == null || type.IsInstanceOfType(o))) return o;
			// Unity returns null for a path it cannot find.
			o = (Object)Activator.CreateInstance(type ?? typeof(Font), true);
			o.name = path;
			if (type == null) assets[path] = o;
			return o;
		}
		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
	}

	public enum KeyCode { None = 0, Escape = 27, Return = 13, Space = 32, W = 119 }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
		public int tapCount;
	}

	public static class Input
	{
		static Touch? touch;
		static Vector3 accel = new Vector3(0, 0, -1);
		static HashSet<string> keys = new HashSet<string>();
		static HashSet<string> held = new HashSet<string>();

		public static void SetTouch(Vector2 screenPos, TouchPhase phase)
		{
			touch = new Touch { fingerId = 0, position = screenPos, phase = phase, tapCount = 1 };
		}
		public static void ClearTouches() { touch = null; }
		public static void SetAcceleration(Vector3 a) { accel = a; }
		public static void PressKey(string name) { keys.Add(name.ToLowerInvariant()); }
		public static void HoldKey(string name, bool down) { if (down) held.Add(name.ToLowerInvariant()); else held.Remove(name.ToLowerInvariant()); }

		internal static void EndFrame()
		{
			keys.Clear();
			if (touch.HasValue)
			{
				Touch t = touch.Value;
				if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled) touch = null;
				else if (t.phase == TouchPhase.Began || t.phase == TouchPhase.Moved) { t.phase = TouchPhase.Stationary; touch = t; }
			}
		}
		internal static void Reset() { touch = null; keys.Clear(); held.Clear(); accel = new Vector3(0, 0, -1); }

		public static Touch[] touches { get { return touch.HasValue ? new[] { touch.Value } : new Touch[0]; } }
		public static int touchCount { get { return touch.HasValue ? 1 : 0; } }
		/// <summary>
		/// The index is ignored, so any i gives the one touch.
		/// </summary>
		public static Touch GetTouch(int i) { return touch.Value; }
		public static Vector3 acceleration { get { return accel; } }
		public static bool GetKey(string name) { name = name.ToLowerInvariant(); return keys.Contains(name) || held.Contains(name); }
		public static bool GetKeyDown(string name) { return keys.Contains(name.ToLowerInvariant()); }
		public static bool GetKey(KeyCode k) { return GetKey(k.ToString()); }
		public static bool GetKeyDown(KeyCode k) { return GetKeyDown(k.ToString()); }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Log(message == null ? "Null" : message.ToString()); }
		/// <summary>
		/// Warnings and errors are logged the same way as plain messages here.
		/// </summary>
		public static void LogWarning(object message) { Log(message); }
		public static void LogError(object message) { Log(message); }
		public static void LogException(Exception e) { Engine.LogException(e); }
		public static void DrawLine(Vector3 a, Vector3 b, Color c) { }
		public static void DrawRay(Vector3 a, Vector3 d, Color c) { }
	}

	public sealed class WWWForm
	{
		internal Dictionary<string, string> fields = new Dictionary<string, string>();
		public void AddField(string name, string value) { fields[name] = value ?? ""; }
		public void AddField(string name, int value) { fields[name] = value.ToString(CultureInfo.InvariantCulture); }
	}

	// A request is answered by the in-process transport (the backend stand-in) one frame after it is made.
	public sealed class WWW : YieldInstruction
	{
		public static Func<string, Dictionary<string, string>, string> Transport;
		public readonly string url;
		readonly Dictionary<string, string> fields;
		readonly int madeAt;
		string reply, err;
		bool answered;

		public WWW(string url) : this(url, null) { }
		public WWW(string url, WWWForm form)
		{
			this.url = url;
			fields = form == null ? new Dictionary<string, string>() : new Dictionary<string, string>(form.fields);
			madeAt = Time.frameCount;
		}

		void Answer()
		{
			if (answered || Time.frameCount <= madeAt) return;
			answered = true;
			if (Transport == null) { err = "no server"; reply = ""; return; }
			try { reply = Transport(url, fields) ?? ""; }
			catch (Exception e) { err = e.Message; reply = ""; }
			if (reply == null) err = "no answer";
		}

		public bool isDone { get { Answer(); return answered; } }
		public float progress { get { return isDone ? 1 : 0; } }
		public string text { get { Answer(); return reply ?? ""; } }
		public string error { get { Answer(); return err; } }
		/// <summary>
		/// This is the UTF-8 encoding of the text reply, not the raw response bytes as in Unity.
		/// </summary>
		public byte[] bytes { get { return Encoding.UTF8.GetBytes(text); } }
	}

	public class TouchScreenKeyboard
	{
		public string text = "";
		public bool active = true;
		public bool done;
		public static TouchScreenKeyboard Open(string text) { return new TouchScreenKeyboard { text = text ?? "" }; }
	}
}
