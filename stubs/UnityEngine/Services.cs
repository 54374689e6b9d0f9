// Stand-in for the Unity engine (UnityEngine): time, input, the application, the log and saved
// preferences, as the game's scripts call them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;

namespace UnityEngine {

	public static class Time {
		public static float deltaTime;
		public static float timeScale = 1;
		public static float timeSinceLevelLoad;
	}

	public enum KeyCode { Escape, UpArrow, DownArrow, LeftArrow, RightArrow }

	public static class Input {
		public static bool GetKey (KeyCode key) { return Host.keys.Contains(key); }
	}

	public enum RuntimePlatform { Android }

	public static class Application {
		public static RuntimePlatform platform = RuntimePlatform.Android;	// the game's target
		public static int loadedLevel;

		// Takes effect at the end of the frame.
		public static void LoadLevel (int scene) { Host.pendingScene = scene; }
		public static void OpenURL (string url) { Console.WriteLine("OpenURL " + url); }

		public static void Quit () {
			Console.WriteLine("Application.Quit");
			Host.quit = true;
		}
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine(message); }
	}

	// Kept in PlayerPrefs.txt in the working folder: read at first use, written by Save.
	public static class PlayerPrefs {
		const string FileName = "PlayerPrefs.txt";
		static Dictionary<string, string> prefs;

		static Dictionary<string, string> Prefs {
			get {
				if (prefs == null) {
					prefs = new Dictionary<string, string>();
					if (File.Exists(FileName))
						foreach (var line in File.ReadAllLines(FileName).Where(l => l.Contains('=')))
							prefs[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
				}
				return prefs;
			}
		}

		public static int GetInt (string key, int defaultValue) { return Prefs.TryGetValue(key, out var v) && int.TryParse(v, out var n) ? n : defaultValue; }
		public static void SetInt (string key, int value) { Prefs[key] = value.ToString(); }
		public static void SetString (string key, string value) { Prefs[key] = value; }
		public static void DeleteAll () { Prefs.Clear(); }
		public static void Save () { File.WriteAllLines(FileName, Prefs.Select(p => p.Key + "=" + p.Value)); }
	}

	public static class WWW {
		// URL-encodes, a space as '+'.
		public static string EscapeURL (string s) { return WebUtility.UrlEncode(s); }
	}
}
