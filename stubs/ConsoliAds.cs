// Stand-in for ConsoliAds, the ad and analytics service: each call prints one line and shows
// nothing; the support address and store links are placeholder settings.
using UnityEngine;

public class ConsoliAds {

	public static readonly ConsoliAds Instance = new ConsoliAds();

	public string supportEmail = "support@example.com";
	public string RateUsURL () { return "https://example.com/rate"; }
	public string MoreFunURL () { return "https://example.com/more"; }

	public void LogScreen (string screen) { Say("LogScreen " + screen); }
	public void LogEvent (string category, string screen, string action, int value) { Say("LogEvent " + category + " " + screen + " " + action + " " + value); }
	public void ShowBanner (int place) { Say("ShowBanner " + place); }
	public void HideBanner () { Say("HideBanner"); }
	public void ShowInterstitial (int place) { Say("ShowInterstitial " + place); }

	static void Say (string line) { Debug.Log("ConsoliAds: " + line); }
}
