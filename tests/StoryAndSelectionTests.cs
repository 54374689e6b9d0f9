/*
 * Follows the story scene into track selection, then checks which tracks the saved counter opens,
 * the mission shown for a chosen track, and the Back, Escape and NewScene routes out of selection.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class StoryTests {

	[Fact]
	public void ChaptersFadeInOneAfterAnotherThenTheSelectionLoads () {
		Game.New();
		Game.Load(2);
		var printed = Game.Run("wait 34.5");
		// Collects the chapter digits in the order they were printed; "012345" means six chapters,
		// each once and in order.
		Assert.Equal("012345", string.Concat(Regex.Matches(printed, @"Story(\d) fades in").Select(m => m.Groups[1].Value)));
		// At 34.5 s the story scene is still loaded; by 35.5 s selection (scene 3) has replaced
		// it.
		Assert.Equal(2, Application.loadedLevel);
		Game.Run("wait 1");
		Assert.Equal(3, Application.loadedLevel);
	}
}

public class SelectionTests {

	/// <summary>
	/// A track counts as locked while its child named "Lock" is active.
	/// </summary>
	static bool Locked (int track) { return Game.Object("Track" + track).transform.FindChild("Lock").gameObject.activeSelf; }

	[Fact]
	public void TracksUpToTheCounterAreOpen () {
		Game.New();
		// A counter of 2 opens tracks up to 2, so track 3 keeps its button disabled and its lock
		// showing.
		PlayerPrefs.SetInt("trackcounter", 2);
		Assert.Contains("ShowInterstitial 1", Game.Load(3));
		Assert.True(Game.Get<UnityEngine.UI.Button>("Track2").enabled);
		Assert.False(Locked(2));
		Assert.False(Game.Get<UnityEngine.UI.Button>("Track3").enabled);
		Assert.True(Locked(3));
	}

	[Fact]
	public void ChoosingATrackShowsItsMissionThenLoadsItsLevel () {
		Game.New();
		Game.Load(3);
		// The mission shows at once, and at 4.8 s the scene is still 3; by 5.2 s level 3 has
		// loaded as scene 7 (3 + 4).
		Game.Run("send Selection TrackBtnUp 3");
		Assert.Equal(3, GameManager.Instance.currentLevel);
		Assert.True(Game.Shown("Mission3"));
		Assert.Equal("(0, 0, 0)", Game.At("MissionObj"));
		Game.Run("wait 4.8");
		Assert.Equal(3, Application.loadedLevel);
		Game.Run("wait 0.4");
		Assert.Equal(7, Application.loadedLevel);
	}

	[Fact]
	public void BackAndEscapeGoToTheMenuAndNewSceneReloads () {
		Game.New();
		Game.Load(3);
		Assert.Contains("Scene 1 loaded", Game.Run("send Selection BackButton", "wait 0.02"));
		Game.Load(3);
		Assert.Contains("Scene 1 loaded", Game.Run("key Escape 0.02"));
		Game.Load(3);
		// currentLevel stays unchanged until the reload: not 4 at 4.9 s, and 4 once scene 3
		// reloads by 5.1 s.
		Game.Run("send Selection NewScene 4", "wait 4.9");
		Assert.NotEqual(4, GameManager.Instance.currentLevel);
		Assert.Contains("Scene 3 loaded", Game.Run("wait 0.2"));
		Assert.Equal(4, GameManager.Instance.currentLevel);
	}
}
