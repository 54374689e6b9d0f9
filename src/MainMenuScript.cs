/*
 * Runs the main menu: Start hides the help, exit and rate-us panels, shows rate-us on repeat
 * visits and shows ads unless removed. Each panel that opens hides the player object, and each
 * close button shows it again. Button handlers load the selection scene, open mail or the store
 * page, start purchase or restore, and log events.
 */
using UnityEngine;
using UnityEngine.UI;
using Soomla;
using Soomla.Store;

public class MainMenuScript : MonoBehaviour {

	public GameObject helpScreen;
	public GameObject ExitDialog;
	public GameObject RateUs;
	public GameObject player;

	// Use this for initialization
	void Start () {
		helpScreen.SetActive (false);
		ExitDialog.SetActive (false);
		RateUs.SetActive (false);
		// This reads GameManager.Instance, so the singleton, and its purchase handler used by
		// RemoveAdsUp, exists before any button can be pressed.
		if (!GameManager.Instance.IsFirstTime) {
			RateUs.SetActive (true);
			player.SetActive(false);
		}

		GameManager.Instance.IsFirstTime = false;

		// The banner is hidden first and shown again only when the ad-removal flag is not set.
		ConsoliAds.Instance.HideBanner();
		if(!PlayerPrefsX.GetBool("cts_unlock_remove_ads")){
			ConsoliAds.Instance.ShowBanner(0);  						// if not all ad removed then show ad banner and inerstitial
			ConsoliAds.Instance.ShowInterstitial (0);
		}

		// Find locates only active objects, so the button must start active in the scene or this
		// line throws.
		GameObject.Find("RestoreBtn").SetActive(false);
		ConsoliAds.Instance.LogScreen("MainMenu Screen");
	} 

	void Update()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			// GetKey is true every frame the key is held, so the panel is reactivated each frame;
			// that has no further effect.
			if (Input.GetKey (KeyCode.Escape))
			{  
				ExitDialog.SetActive(true);
				player.SetActive(false);
			}
		}

	}

	public void hideRateUs()
	{
		RateUs.SetActive (false);
		player.SetActive(true);
	}

	public void RaceBtnUp()
	{
		Fader.Instance
			.FadeIn(1f)
				.LoadLevel(2)	//selection scene
					.FadeOut(0.5f);
		ConsoliAds.Instance.LogEvent("ButtonClick","MainMenuScene","Play",0);
	}

	public void HelpBtnUp()
	{
		helpScreen.SetActive (true);
		player.SetActive(false);
		ConsoliAds.Instance.LogEvent("ButtonClick","MainMenuScene","HelpButtonUp",0);
	}

	public void HideHelpScreen()
	{
		helpScreen.SetActive (false);
		player.SetActive(true);
	}

	public void YesButtonUp()
	{
		Application.Quit ();
	}

	public void NoButtonUp()
	{
		ExitDialog.SetActive (false);
		player.SetActive(true);
	}

	public void HideUpdateScreen()
	{
		animateDialog (GameObject.Find ("NewUpdate"), new Vector3 (-8, 0, 0));
	}

	public void SendEmail()  // opens the mail client to send feedback to support
	{
		RateUs.SetActive (false);
		player.SetActive(true);
		string email = ConsoliAds.Instance.supportEmail;
		// EscapeURL turns spaces into "+", which mail clients may show literally; "a b" becomes
		// "a+b" and then "a%20b".
		string subject = MyEscapeURL("Feeback");
		string body = MyEscapeURL("");
		Application.OpenURL("mailto:" + email + "?subject=" + subject + "&body=" + body);
	}

	string MyEscapeURL (string url)
	{
		return WWW.EscapeURL(url).Replace("+","%20");
	}

	public void RateUsBtn()  // opens the store page to rate the game
	{
		RateUs.SetActive (false);
		player.SetActive (true);
		PlayerPrefs.SetString ("RatingDate", System.DateTime.Now.ToString ());
		Application.OpenURL (ConsoliAds.Instance.RateUsURL ());
		ConsoliAds.Instance.LogEvent ("ButtonClick", "MainMenuScene", "RateUs", 0); 
	}

	public void RemoveAdsUp()
	{
		// When the purchase completes, GameManager's handler saves the flag that stops ads in
		// later Start calls.
		StoreInventory.BuyItem (SoomlaCore.goods [0].ItemId);
		ConsoliAds.Instance.LogEvent ("ButtonClick", "MainMenuScene", "RemoveAdsBtn", 0);
	}

	void animateDialog(GameObject gameObj, Vector3 points)
	{
		// Moves the object to the given local position over half a second with a bouncing ease.
		iTween.MoveTo(gameObj, iTween.Hash("position",points,"islocal",true,"easeType",iTween.EaseType.easeOutBounce,"time",0.5f));
	}

	public void RestoreBtnUp()
	{
		SoomlaStore.RestoreTransactions();
		ConsoliAds.Instance.LogEvent ("ButtonClick", "MainMenuScene", "RestoreBtn", 0);
	}
	
	void OnApplicationPause(bool pauseStatus)
	{
		// Unity passes true when the app goes to the background, so the exit event is logged then
		// and not on resume.
		if (pauseStatus)
		{
			Debug.Log ("Game is exit from MainMenu  scene****************************************************************");
			ConsoliAds.Instance.LogEvent("ExitGame", "MainMenuScene", "Game is Exit", 0);
		}
	}

}
