using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using Soomla.Store;
using UnityEngine;

/// <summary>
/// The example program run inside a test: its scenes, its commands, and what it prints.
/// </summary>
static class Game {

	static readonly StringWriter output = new StringWriter();

	// A new run of the app, at the main menu: the game's singletons, stored prefs and purchases start anew.
	public static void New () {
		const BindingFlags statics = BindingFlags.NonPublic | BindingFlags.Static;
		typeof(GameManager).GetField("instance", statics).SetValue(null, null);
		typeof(Preferences).GetField("_instance", statics).SetValue(null, null);
		((IList)typeof(StoreInventory).GetField("bought", statics).GetValue(null)).Clear();
		StoreInventory.paid = false;
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		Fader.Instance.StopAllFadings();
		Console.SetOut(output);
		Program.Start();
	}

	// Scene n, loaded as a script loads it.
	public static string Load (int scene) {
		Application.LoadLevel(scene);
		return Run("wait 0.04");
	}

	public static string Level (int level) {
		GameManager.Instance.currentLevel = level;
		return Load(level + 4);
	}

	// Runs the commands and gives what was printed since the last call.
	public static string Run (params string[] commands) {
		foreach (var command in commands) Program.Run(command);
		var text = output.ToString();
		output.GetStringBuilder().Clear();
		return text;
	}

	public static GameObject Object (string name) { return Host.objects.First(o => o.name == name); }
	public static T Get<T> (string name) where T : Component { return Object(name).GetComponent<T>(); }
	public static bool Shown (string name) { return Object(name).activeSelf; }
	public static string At (string name) { return Object(name).transform.localPosition.ToString(); }
	public static bool RemoveAds { get { return PlayerPrefsX.GetBool("cts_unlock_remove_ads"); } }
}
