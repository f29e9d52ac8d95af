// Stand-in for the game engine's Application, Screen, Debug and PlayerPrefs (UnityEngine).
// platform and persistentDataPath are set by the host; PlayerPrefs live in a file in persistentDataPath.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, OSXWebPlayer = 3, OSXDashboardPlayer = 4,
		WindowsWebPlayer = 5, WindowsEditor = 7, IPhonePlayer = 8, PS3 = 9, XBOX360 = 10, Android = 11,
		NaCl = 12, LinuxPlayer = 13, FlashPlayer = 15, MetroPlayerX86 = 18, WP8Player = 20, BlackBerryPlayer = 22
	}

	public static class Application
	{
		static string dataPath0;
		/// <summary>
		/// Unlike the engine's Application.platform, which is read-only and reports the real
		/// platform, this one can be set by the host and starts as Android.
		/// </summary>
		public static RuntimePlatform platform { get; set; }
		/// <summary>
		/// The engine's persistentDataPath is read-only and chosen by the engine; here the host may
		/// set it, and until then it is an engine-data folder under the system temp path.
		/// </summary>
		public static string persistentDataPath
		{
			get { return dataPath0 ?? (dataPath0 = Path.Combine(Path.GetTempPath(), "engine-data")); }
			set { dataPath0 = value; }
		}
		public static string loadedLevelName { get; internal set; }

		static Application() { loadedLevelName = ""; platform = RuntimePlatform.Android; }

		public static void LoadLevel(string name) { Engine.LoadLevel(name); }
		public static AsyncOperation LoadLevelAsync(string name) { return Engine.LoadLevel(name); }
		// Quit does nothing outside a built player, as in the engine's editor.
		public static void Quit() { }
	}

	public static class Screen
	{
		/// <summary>
		/// Width and height are always 1280 and 720 here, whereas the engine reports the actual
		/// screen or window size.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	/// <summary>
	/// Messages go to standard error, with errors prefixed "Error: ", rather than to the engine's
	/// console and log file.
	/// </summary>
	public static class Debug
	{
		static string Text(object message) { return message == null ? "Null" : message.ToString(); }
		public static void Log(object message) { Console.Error.WriteLine(Text(message)); }
		public static void LogError(object message) { Console.Error.WriteLine("Error: " + Text(message)); }
		public static void LogException(Exception exception) { Console.Error.WriteLine(exception.ToString()); }
	}

	// Kept in persistentDataPath/PlayerPrefs.txt, one "kind key value" line each (i int, f float, s string),
	// read when first used, written on every change.
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;
		static string loadedFrom;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		internal static void Reset() { values = null; loadedFrom = null; }

		static Dictionary<string, object> Values
		{
			get
			{
				if (values != null && loadedFrom == FilePath)
					return values;
				values = new Dictionary<string, object>();
				loadedFrom = FilePath;
				if (File.Exists(loadedFrom))
					foreach (string line in File.ReadAllLines(loadedFrom, Encoding.UTF8))
					{
						string[] p = line.Split('\t');
						if (p.Length != 3)
							continue;
						string key = Unescape(p[1]), v = Unescape(p[2]);
						if (p[0] == "i")
							values[key] = int.Parse(v, CultureInfo.InvariantCulture);
						else if (p[0] == "f")
							values[key] = float.Parse(v, CultureInfo.InvariantCulture);
						else
							values[key] = v;
					}
				return values;
			}
		}

		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
		static string Unescape(string s)
		{
			StringBuilder b = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] == '\\' && i + 1 < s.Length)
				{
					char c = s[++i];
					b.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
				}
				else
					b.Append(s[i]);
			}
			return b.ToString();
		}

		static void Set(string key, object value)
		{
			Values[key] = value;
			Save();
		}

		public static void Save()
		{
			if (values == null)
				return;
			StringBuilder b = new StringBuilder();
			foreach (KeyValuePair<string, object> kv in values)
			{
				string kind = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
				string v = kv.Value is float ? ((float)kv.Value).ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(kv.Value, CultureInfo.InvariantCulture);
				b.Append(kind).Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(v)).Append('\n');
			}
			Directory.CreateDirectory(Path.GetDirectoryName(loadedFrom));
			File.WriteAllText(loadedFrom, b.ToString(), Encoding.UTF8);
		}

		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value ?? ""); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { object v; return Values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { object v; return Values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { object v; return Values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key)
		{
			if (Values.Remove(key))
				Save();
		}
	}
}
