// Part of the plain engine stand-in (see Object.cs): time, input, logs, prefs and pages.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		// Every frame here is one fixed step, so FixedUpdate and Update see the same value.
		public static float deltaTime = 0.02f;
		public static float time;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine("[log] " + message); }
		public static void LogError(object message) { Console.WriteLine("[log] error: " + message); }
	}

	public static class Application
	{
		public static string loadedLevelName = "";
		public static void OpenURL(string url) { Console.WriteLine("[url] " + url); }
	}

	public static class Input
	{
		static List<string> pressed = new List<string>();
		static List<string> down = new List<string>();

		public static void Press(string button) { pressed.Add(button); }
		public static bool GetButtonDown(string button) { return down.Contains(button); }

		internal static void BeginFrame() { down = pressed; pressed = new List<string>(); }
		internal static void EndFrame() { down = new List<string>(); }
	}

	// Kept in one file, a key and its value a line, so that a later run sees what an earlier one set.
	public static class PlayerPrefs
	{
		public static string path = Path.Combine(Path.GetTempPath(), "playerprefs.txt");
		static string loadedFrom;
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values()
		{
			if (loadedFrom != path)
			{
				loadedFrom = path;
				values = new Dictionary<string, string>();
				if (File.Exists(path))
					foreach (string line in File.ReadAllLines(path))
					{
						int tab = line.IndexOf('\t');
						if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
					}
			}
			return values;
		}

		public static bool HasKey(string key) { return Values().ContainsKey(key); }

		public static string GetString(string key)
		{
			string v;
			return Values().TryGetValue(key, out v) ? v : "";
		}

		public static float GetFloat(string key)
		{
			return HasKey(key) ? float.Parse(GetString(key), System.Globalization.CultureInfo.InvariantCulture) : 0;
		}

		public static void SetFloat(string key, float value)
		{
			SetString(key, value.ToString(System.Globalization.CultureInfo.InvariantCulture));
		}

		public static void SetString(string key, string value)
		{
			Values()[key] = value;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> kv in values) lines.Add(kv.Key + "\t" + kv.Value);
			File.WriteAllLines(path, lines);
		}
	}
}

namespace UnityEngine.Cloud.Analytics
{
	// Stand-in for the analytics service: it only says that it was started, and with which id.
	public static class UnityAnalytics
	{
		public static void StartSDK(string projectId) { Console.WriteLine("[analytics] started with id " + projectId); }
	}
}
