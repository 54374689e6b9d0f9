// Stand-in for PlayerPrefsX, a PlayerPrefs helper: booleans kept as 1 or 0.
using UnityEngine;

public static class PlayerPrefsX {

	public static bool GetBool (string name) { return PlayerPrefs.GetInt(name, 0) == 1; }
	public static void SetBool (string name, bool value) { Preferences.SetBool(name, value); }
}
