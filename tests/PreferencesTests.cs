/*
 * Checks that the Preferences singleton writes its values straight to PlayerPrefs and the prefs
 * file, reads Level afresh, stores bools as 1 or 0, and puts every key back to its defaults on
 * Reset.
 */
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PreferencesTests {

	[Fact]
	public void SavedProgressIsWrittenReadBackAndReset () {
		var prefs = Preferences.Instance;
		// This test skips Game.New, so Reset clears whatever earlier tests stored.
		prefs.Reset();
		prefs.Level = 4;
		prefs.Score = 120;
		prefs.RateUs = 1;
		prefs.LevelUnlock = 3;
		prefs.LevelUnlockFarm = 2;
		// The file already holds the value, with no Save call in between.
		Assert.Contains("levelUnlockFarm=2", File.ReadAllLines("PlayerPrefs.txt"));
		Assert.Equal(new[] { 4, 120, 1, 3, 2 }, new[] { PlayerPrefs.GetInt("level", 0), PlayerPrefs.GetInt("score", 0), PlayerPrefs.GetInt("rateUs", 0), PlayerPrefs.GetInt("levelUnlock", 0), PlayerPrefs.GetInt("levelUnlockFarm", 0) });

		// Level is read again on each get.
		PlayerPrefs.SetInt("level", 7);
		Assert.Equal(7, prefs.Level);

		Preferences.SetBool("flag", true);
		Assert.Equal(1, PlayerPrefs.GetInt("flag", -1));
		Preferences.SetBool("flag", false);
		Assert.Equal(0, PlayerPrefs.GetInt("flag", -1));

		prefs.Reset();
		Assert.Equal(new[] { 1, 0, 0, 1, 1 }, new[] { prefs.Level, prefs.Score, prefs.RateUs, prefs.LevelUnlock, prefs.LevelUnlockFarm });
		// Reset also removes keys Preferences does not own, such as "flag".
		Assert.Equal(-1, PlayerPrefs.GetInt("flag", -1));
	}
}
