/*
 * Checks the main menu that Game.New opens as scene 1, along with later visits made by
 * Game.Load(1): banner and interstitial ads, the help, rate-us and exit dialogs, the play button's
 * fade into the story, the rate and email links, and buying and restoring ad removal.
 * StoreInventory.paid decides whether a purchase goes through, and the stored ad-removal flag is
 * what Game.RemoveAds reads.
 */
using Soomla.Store;
using UnityEngine;
using Xunit;

public class MainMenuTests {

	[Fact]
	public void MenuShowsAdsAndRateUsOnLaterVisits () {
		Game.New();
		// No commands: this only collects what the menu printed when Game.New opened it.
		var opened = Game.Run();
		Assert.Contains("ShowBanner 0", opened);
		Assert.Contains("ShowInterstitial 0", opened);
		Assert.False(Game.Shown("RestoreBtn"));
		Assert.True(Game.Shown("Player"));
		Assert.False(Game.Shown("RateUs"));

		// The rate-us prompt appears on a later visit, not on the first, and it hides the player.
		Game.Load(1);
		Assert.True(Game.Shown("RateUs"));
		Assert.False(Game.Shown("Player"));

		PlayerPrefsX.SetBool("cts_unlock_remove_ads", true);
		var withoutAds = Game.Load(1);
		Assert.DoesNotContain("ShowBanner", withoutAds);
		Assert.DoesNotContain("ShowInterstitial", withoutAds);
	}

	[Fact]
	public void PlayFadesThenLoadsTheStory () {
		Game.New();
		// At 0.9 s the menu is still loaded; by 1.1 s the story scene 2 has replaced it.
		Game.Run("send MainMenu RaceBtnUp", "wait 0.9");
		Assert.Equal(1, Application.loadedLevel);
		Game.Run("wait 0.2");
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void HelpAndRateUsDialogsSwapWithThePlayer () {
		Game.New();
		Game.Run("send MainMenu HelpBtnUp");
		Assert.True(Game.Shown("HelpScreen"));
		Assert.False(Game.Shown("Player"));
		Game.Run("send MainMenu HideHelpScreen");
		Assert.False(Game.Shown("HelpScreen"));
		Assert.True(Game.Shown("Player"));

		Game.Load(1);
		Game.Run("send MainMenu hideRateUs");
		Assert.False(Game.Shown("RateUs"));
		Assert.True(Game.Shown("Player"));
	}

	[Fact]
	public void EscapeOpensTheExitDialogAndYesQuits () {
		Game.New();
		Game.Run("key Escape 0.04");
		Assert.True(Game.Shown("ExitDialog"));
		Assert.False(Game.Shown("Player"));
		Game.Run("send MainMenu NoButtonUp");
		Assert.False(Game.Shown("ExitDialog"));
		Assert.True(Game.Shown("Player"));
		Assert.Contains("Application.Quit", Game.Run("send MainMenu YesButtonUp"));
		Assert.True(Host.quit);
		// Host.quit is static and Game.New does not clear it, so it is reset here before any later
		// test runs.
		Host.quit = false;
	}

	[Fact]
	public void RateUsStoresTheDateAndOpensTheStore () {
		Game.New();
		var printed = Game.Run("send MainMenu RateUsBtn");
		Assert.Contains("OpenURL " + ConsoliAds.Instance.RateUsURL(), printed);
		Assert.Contains("LogEvent ButtonClick MainMenuScene RateUs 0", printed);
		// Saved first so that PlayerPrefs.txt already holds the rating date when it is read back.
		PlayerPrefs.Save();
		Assert.Contains(System.IO.File.ReadAllLines("PlayerPrefs.txt"), line => line.StartsWith("RatingDate="));
	}

	[Fact]
	public void FeedbackOpensAMail () {
		Game.New();
		Assert.Contains("OpenURL mailto:" + ConsoliAds.Instance.supportEmail + "?subject=Feeback&body=\n", Game.Run("send MainMenu SendEmail"));
	}

	[Fact]
	public void RemoveAdsIsRefusedUnpaidAndTakesTheAdsAwayWhenPaid () {
		Game.New();
		Assert.Contains("refused", Game.Run("send MainMenu RemoveAdsUp"));
		Assert.False(Game.RemoveAds);
		// After a refused purchase the menu still shows its interstitial.
		Assert.Contains("ShowInterstitial 0", Game.Load(1));

		StoreInventory.paid = true;
		Game.Run("send MainMenu RemoveAdsUp");
		Assert.True(Game.RemoveAds);
		var withoutAds = Game.Load(1);
		Assert.DoesNotContain("ShowBanner", withoutAds);
		Assert.DoesNotContain("ShowInterstitial", withoutAds);
	}

	[Fact]
	public void RestoreGivesBackOnlyWhatWasBought () {
		Game.New();
		// With nothing bought, restore leaves the flag off.
		Game.Run("send MainMenu RestoreBtnUp");
		Assert.False(Game.RemoveAds);

		StoreInventory.paid = true;
		Game.Run("send MainMenu RemoveAdsUp");
		// The stored flag is wiped after the paid purchase, so the true value afterwards can only
		// come from the restore.
		PlayerPrefs.DeleteAll();
		Game.Run("send MainMenu RestoreBtnUp");
		Assert.True(Game.RemoveAds);
	}

	[Fact]
	public void UpdateNoticeSlidesAway () {
		Game.New();
		Game.Run("send MainMenu HideUpdateScreen", "wait 0.6");
		Assert.Equal("(-8, 0, 0)", Game.At("NewUpdate"));
	}
}
