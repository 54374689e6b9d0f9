/*
 * Drives a level scene through Game's command script and checks what the gameplay code does: the
 * intro camera, the kill target and health for each level, winning, losing, pausing, the dialog
 * and vehicle buttons, help notices, the store buttons and the gate. Game.Level(n) loads scene n +
 * 4, so level 2 is scene 6 and level 6 is scene 10. Each test begins with Game.New so singletons,
 * prefs and purchases from earlier tests are gone. Game.Run returns only what was printed since
 * the previous call, so every Contains check looks at the output of just the commands passed to
 * it.
 */
using Soomla.Store;
using UnityEngine;
using Xunit;

public class LevelTests {

	/// <summary>
	/// Looked up again on each use, because each Game.Level call loads a fresh scene with a new
	/// Canvas.
	/// </summary>
	static Controller Canvas { get { return Game.Get<Controller>("Canvas"); } }

	[Fact]
	public void IntroMovesTheStoryCameraAndHidesTheCheckpoint () {
		Game.New();
		Game.Level(2);
		Assert.Equal(5, GameManager.Instance.LevelThreshold);
		Assert.Equal(100, GameManager.Instance.PlayerHealth);
		// At 5.9 s the intro has moved the story camera onto its destination and the checkpoint is
		// still visible; by 7.2 s both are hidden.
		Game.Run("wait 5.9");
		Assert.Equal(Game.At("CameraDest"), Game.At("StoryCamera"));
		Assert.True(Game.Shown("StoryCamera"));
		Assert.True(Game.Shown("WinCheckpoint"));
		Game.Run("wait 1.3");
		Assert.False(Game.Shown("StoryCamera"));
		Assert.False(Game.Shown("WinCheckpoint"));

		// Level 0 has a kill target of 0, so the checkpoint comes back after the intro with no
		// enemies hit.
		Game.Level(0);
		Game.Run("wait 7.2");
		Assert.True(Game.Shown("WinCheckpoint"));
	}

	[Fact]
	public void KillTargetAndHealthFollowTheLevelTable () {
		Game.New();
		// Indexed by level, each pair is (kill target, starting health); level 3, for example,
		// expects (8, 200).
		var table = new[] { (0, 50), (2, 100), (5, 100), (8, 200), (8, 200), (8, 300), (8, 300) };
		for (int level = 0; level <= 6; level++) {
			Game.Level(level);
			Assert.Equal(table[level], (GameManager.Instance.LevelThreshold, GameManager.Instance.PlayerHealth));
		}
	}

	[Fact]
	public void ReachingTheTargetRevealsTheCheckpoint () {
		Game.New();
		Game.Level(2);
		// The wait passes the intro first; 4 hits is one short of level 2's target of 5, so the
		// checkpoint stays hidden until the fifth.
		Game.Run("wait 7", "set NumOfEnemiesHit 4", "wait 0.1");
		Assert.False(Game.Shown("WinCheckpoint"));
		Game.Run("set NumOfEnemiesHit 5", "wait 0.04");
		Assert.True(Game.Shown("WinCheckpoint"));
	}

	[Fact]
	public void WinShowsTheDialogAndOpensTheNextTrack () {
		Game.New();
		// A counter of 2 on level 2 means this win reaches the counter, so it rises to 3 along
		// with currentLevel.
		PlayerPrefs.SetInt("trackcounter", 2);
		Game.Level(2);
		var printed = Game.Run("touch WinCheckpoint", "wait 0.1");
		Assert.Contains("ShowInterstitial 4", printed);
		Assert.True(Game.Shown("WinText"));
		Assert.False(Game.Shown("GameOverText"));
		Assert.True(Game.Shown("MoreFunBtn"));
		Assert.True(Game.Get<AudioSource>("WinSound").isPlaying);
		Assert.Equal(3, GameManager.Instance.currentLevel);
		Assert.Equal(3, PlayerPrefs.GetInt("trackcounter", 0));

		// Level 6 is the last one: its win dialog offers support instead of a next button.
		Game.Level(6);
		Game.Run("touch WinCheckpoint", "wait 0.1");
		Assert.False(Game.Shown("NextButton"));
		Assert.True(Game.Shown("SupportUsBtn"));
	}

	[Fact]
	public void TrackCounterRisesOnlyPastItselfUpToSixAndReplayStepsBack () {
		Game.New();
		PlayerPrefs.SetInt("trackcounter", 5);
		Game.Level(2);
		// The counter is already 5, past the track just won, so it stays at 5; replay then steps
		// currentLevel back from 3 to 2 and reloads scene 6 (2 + 4).
		Game.Run("touch WinCheckpoint", "wait 1.2");
		Assert.Equal(5, PlayerPrefs.GetInt("trackcounter", 0));
		Assert.Contains("Scene 6 loaded", Game.Run("send Canvas replayBtn", "wait 0.02"));
		Assert.Equal(2, GameManager.Instance.currentLevel);

		// A counter of 6 is the top, so winning level 6 leaves it at 6.
		PlayerPrefs.SetInt("trackcounter", 6);
		Game.Level(6);
		Game.Run("touch WinCheckpoint", "wait 0.1");
		Assert.Equal(6, PlayerPrefs.GetInt("trackcounter", 0));
	}

	[Fact]
	public void OnlyThePlayerWinsAndOnlyOnce () {
		Game.New();
		Game.Level(2);
		// A trigger from the gate's collider, not the player, must not win.
		Game.Object("WinCheckpoint").SendMessage("OnTriggerEnter", Game.Get<SphereCollider>("Gate"));
		Assert.DoesNotContain("GameWin", Game.Run("wait 0.1"));
		Game.Run("touch WinCheckpoint", "wait 0.1");
		// The second touch prints no GameWin, and currentLevel stays at 3 instead of moving to 4.
		Assert.DoesNotContain("GameWin", Game.Run("touch WinCheckpoint", "wait 0.1"));
		Assert.Equal(3, GameManager.Instance.currentLevel);
	}

	[Fact]
	public void NoHealthEndsTheGame () {
		Game.New();
		Game.Level(2);
		// Health 0 ends the game: the game-over dialog shows without a resume button, and
		// interstitial 3 is requested.
		var printed = Game.Run("set PlayerHealth 0", "wait 0.1");
		Assert.Contains("ShowInterstitial 3", printed);
		Assert.True(Game.Shown("GameOverText"));
		Assert.False(Game.Shown("WinText"));
		Assert.False(Game.Shown("ResumeBtn"));
		Assert.True(Game.Get<AudioSource>("GameOverSound").isPlaying);
		Assert.True(Game.Get<Animation>("Player").IsPlaying("Death"));
	}

	[Fact]
	public void PauseStopsTimeAndResumeTakesTheDialogAway () {
		Game.New();
		Game.Level(2);
		// Pausing requests interstitial 2 at once; after 1.2 s time is stopped and the dialog has
		// slid to the origin, and resuming slides it back to x -1000.
		Assert.Contains("ShowInterstitial 2", Game.Run("send Canvas pauseButton"));
		Game.Run("wait 1.2");
		Assert.Equal(0, Time.timeScale);
		Assert.True(GameManager.Instance.pauseStatus);
		Assert.Equal("(0, 0, 0)", Game.At("DialogBox"));
		Game.Run("send Canvas resumeBtn", "wait 1.2");
		Assert.Equal(1, Time.timeScale);
		Assert.False(GameManager.Instance.pauseStatus);
		Assert.Equal("(-1000, 0, 0)", Game.At("DialogBox"));
	}

	[Fact]
	public void DialogButtonsLeaveTheLevel () {
		Game.New();
		Game.Level(2);
		// After game over, NextBtn loads scene 3; after a pause, mainMenuBtn loads scene 1.
		Game.Run("set PlayerHealth 0", "wait 0.1", "send Canvas NextBtn", "wait 0.02");
		Assert.Equal(3, Application.loadedLevel);
		Game.Level(2);
		Game.Run("send Canvas pauseButton", "wait 1.2", "send Canvas mainMenuBtn", "wait 0.02");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void DialogButtonsWaitForAPauseAndControlsStopInIt () {
		Game.New();
		Game.Level(2);
		// Outside a pause the dialog buttons load nothing.
		Assert.DoesNotContain("loaded", Game.Run("send Canvas mainMenuBtn", "send Canvas replayBtn", "send Canvas NextBtn", "wait 0.1"));
		Game.Run("send Canvas pauseButton", "wait 1.2");
		// A second pause while paused does not print "Pause called".
		Assert.DoesNotContain("Pause called", Game.Run("send Canvas pauseButton"));
		// During the pause the accelerate and brake flags stay off, while DriveForward still sets
		// its flag and the camera still switches to 1.
		Game.Run("send Canvas AccelDown", "send Canvas BreakDown", "send Canvas SetCurrentCamera", "send Canvas DriveForward");
		Assert.False(Canvas.isAccelEnabled || Canvas.isBreakEnabled);
		Assert.True(Canvas.isDriveEnabled);
		Assert.Equal(1, GameManager.Instance.currentCamera);
	}

	[Fact]
	public void VehicleControlsSetFlagsAndSwitchCameras () {
		Game.New();
		Game.Level(2);
		Game.Run("send Canvas AccelDown", "send Canvas BreakDown");
		Assert.True(Canvas.isAccelEnabled && Canvas.isBreakEnabled);
		Game.Run("send Canvas AccelUp", "send Canvas BreakUp");
		Assert.False(Canvas.isAccelEnabled || Canvas.isBreakEnabled);
		// 0.6 s after DriveForward the flag is off again and the knob sits at its driven position;
		// DriveBack straight after DriveForward also leaves it off.
		Game.Run("send Canvas DriveForward", "wait 0.6");
		Assert.False(Canvas.isDriveEnabled);
		Assert.Equal("(3.38, -0.53, 6.92)", Game.At("Nob"));
		Game.Run("send Canvas DriveForward", "send Canvas DriveBack");
		Assert.False(Canvas.isDriveEnabled);
		Game.Run("send Canvas SetCurrentCamera");
		Assert.True(Game.Get<Camera>("Camera0").enabled);
		Assert.False(Game.Get<Camera>("Camera1").enabled);
		Assert.Equal("(-8, 0, 6)", Game.At("DashBoard"));
	}

	[Fact]
	public void EveryThirdBoxShowsTheHelpDialog () {
		Game.New();
		Game.Level(2);
		// Boxes 1 and 2 play the sound and hide the box, but the help dialog stays up at y 2.6.
		Game.Run("send Canvas loadBoxes 1", "send Canvas loadBoxes 2", "wait 0.6");
		Assert.False(Game.Shown("Box2"));
		Assert.True(Game.Get<AudioSource>("BoxSound").isPlaying);
		Assert.Equal("(0, 2.6, 6)", Game.At("HelpDialog2"));
		// The third box drops the dialog to y 0.93; 2 s later it is back at 2.6 and the box count
		// is back to 0.
		Game.Run("send Canvas loadBoxes 3", "wait 0.6");
		Assert.Equal("(0, 0.93, 6)", Game.At("HelpDialog2"));
		Game.Run("wait 2");
		Assert.Equal("(0, 2.6, 6)", Game.At("HelpDialog2"));
		Assert.Equal(0, GameManager.Instance.numBoxes);
	}

	[Fact]
	public void HelpScreenAndNoticesSlideAndThePinPulses () {
		Game.New();
		Game.Level(2);
		// Hiding the help screen slides it to x -8.7 and brings HelpDialog1 down, which rises
		// again after 2.5 s.
		Game.Run("send Canvas hideHelpScreen", "wait 1.6");
		Assert.Equal("(-8.7, 0, 2)", Game.At("HelpScreen"));
		Assert.Equal("(0, 0.93, 6)", Game.At("HelpDialog1"));
		Game.Run("wait 2.5");
		Assert.Equal("(0, 2.6, 6)", Game.At("HelpDialog1"));

		Game.Run("send Canvas showNotification HelpDialog", "wait 0.6");
		Assert.Equal("(0, 0, 6)", Game.At("HelpDialog"));
		Game.Run("wait 2");
		Assert.Equal("(-8, 0, 6)", Game.At("HelpDialog"));

		Game.Run("send Canvas levelMapIndicator", "wait 0.24");
		// The pin's scale is sampled twice, 0.5 s apart, and both times must lie between 10 and
		// 39.
		Assert.InRange(Game.Object("Pin").transform.localScale.x, 10, 39);
		Game.Run("wait 0.5");
		Assert.InRange(Game.Object("Pin").transform.localScale.x, 10, 39);

		Game.Level(2);
		// With selectedMode 1, hiding the help screen also leaves the boxes hidden.
		Game.Run("set selectedMode 1", "send Canvas hideHelpScreen");
		Assert.False(Game.Shown("Boxes"));
	}

	[Fact]
	public void RateMoreFunAndSupport () {
		Game.New();
		Game.Level(2);
		Assert.Contains("OpenURL " + ConsoliAds.Instance.RateUsURL(), Game.Run("send Canvas rateUsBtn"));
		Assert.Contains("OpenURL " + ConsoliAds.Instance.MoreFunURL(), Game.Run("send Canvas moreFunBtn"));
		Game.Run("send Canvas supportGame");
		Assert.True(Game.Shown("SupportDialog"));
		// Unpaid, the donation is refused and the dialog still closes.
		Assert.Contains("purchase of donation refused", Game.Run("send Canvas giveDonation"));
		Assert.False(Game.Shown("SupportDialog"));
		Game.Run("send Canvas supportGame", "send Canvas noThanksBtn");
		Assert.False(Game.Shown("SupportDialog"));

		StoreInventory.paid = true;
		// A paid donation is bought but does not set the ad-removal flag.
		Assert.Contains("bought donation", Game.Run("send Canvas giveDonation"));
		Assert.False(Game.RemoveAds);
	}

	[Fact]
	public void AppPauseLogsTheExit () {
		Game.New();
		// The ExitGame event carries the name of the scene it was sent from.
		Assert.Contains("LogEvent ExitGame MainMenuScene", Game.Run("send MainMenu OnApplicationPause true"));
		Game.Level(2);
		Assert.Contains("LogEvent ExitGame Game Play Scene", Game.Run("send Canvas OnApplicationPause true"));
	}

	[Fact]
	public void StoredAdRemovalStopsEveryInterstitial () {
		Game.New();
		// Set after Game.New, whose Program.Start has already shown the menu's ads; the empty Run
		// throws that output away so only the later scenes are checked.
		PlayerPrefsX.SetBool("cts_unlock_remove_ads", true);
		Game.Run();
		// Scene 3, a pause, a death and a win on level 2 must all skip the interstitial, while the
		// win itself still happens.
		var printed = Game.Load(3);
		Game.Level(2);
		printed += Game.Run("send Canvas pauseButton", "wait 1.2");
		Game.Level(2);
		printed += Game.Run("set PlayerHealth 0", "wait 1.2");
		Game.Level(2);
		printed += Game.Run("touch WinCheckpoint", "wait 1.2");
		Assert.DoesNotContain("ShowInterstitial", printed);
		Assert.Contains("GameWin", printed);
	}

	[Fact]
	public void GateOpensOnce () {
		Game.New();
		Game.Level(2);
		// The first touch plays GateOpen once, plays the gate's sound and turns its collider off.
		Game.Run("touch Gate");
		var animation = Game.Get<Animation>("Gate");
		Assert.True(animation.IsPlaying("GateOpen"));
		Assert.Equal(WrapMode.Once, animation["GateOpen"].wrapMode);
		Assert.True(Game.Get<AudioSource>("Gate").isPlaying);
		Assert.False(Game.Get<SphereCollider>("Gate").enabled);
		// With the collider off, a second touch must not replace the Closed clip with GateOpen.
		animation.Play("Closed");
		Game.Run("touch Gate");
		Assert.True(animation.IsPlaying("Closed"));
	}
}
