/*
 * Runs one gameplay scene. On start it sets the level's kill target and health in the shared
 * GameManager, resets its run flags, finds its UI objects by name, and plays an intro in which the
 * story camera glides to its destination before a black fade removes it. Each frame it checks
 * GameManager for health running out or enough enemies hit, and fires game over or reveals the win
 * checkpoint once each. Game over, win and pause all go through showDialog, which picks the
 * dialog's texts and buttons, slides the box in, then freezes time and sets pauseStatus. The
 * buttons act only while isGamePaused is true, restore timeScale, and then resume, reload or
 * change scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Soomla.Store;

public class Controller : MonoBehaviour {

	
	/// <summary>
	/// Input flags set by the handlers below; each handler leaves them untouched while the game is
	/// paused or over.
	/// </summary>
	public bool isAccelEnabled;
	public bool isBreakEnabled;
	public bool isDriveEnabled;
	private bool isFuelReserve;
	public GameObject SupportDialog;
	public GameObject RateUsBtn;
	public GameObject MoreFunBtn;
	public GameObject SupportUsBtn;
	public GameObject[] cameraArray;
	public GameObject dashBoard;
	/// <summary>
	/// Dialog parts found by name in Start; GameObject.Find only sees active objects, so these must
	/// be active when the scene loads.
	/// </summary>
	private GameObject dialogBox;
	private GameObject gameOverText;
	private GameObject winText;
	private GameObject pauseText;
	private GameObject nextLevelBtn;
	private GameObject resumeBtnObj;
	private GameObject gameStop;
	/// <summary>
	/// Both wheel references are overwritten in Start by GameObject.Find, so any inspector
	/// assignment is replaced.
	/// </summary>
	public GameObject frontWheel;
	public GameObject rareWheel;
	private GameObject helpDialog1;
	private GameObject helpScreen;
	private GameObject level;
	/// <summary>
	/// Value of Time.timeSinceLevelLoad when the timer last started; Start and loadBoxes reset it.
	/// </summary>
	private float initialTime;
	private float timerTime;
	private float lapTime;
	private float seconds;
	private float fraction;
	/// <summary>
	/// Holds "gameover", "win" or "pause"; showDialog picks its layout from it and replayBtn uses
	/// it to undo a win's level increment.
	/// </summary>
	private string gameStatus;
	/// <summary>
	/// One-shot latches that keep Update from firing game over or the win checkpoint more than once
	/// per scene load.
	/// </summary>
	private bool IsFirstTime;
	private bool IsWinFirstTime;
		
	public GameObject storyCamera;
	public GameObject helpDialog;
	public GameObject winCheckpoint;
	/// <summary>
	/// Local position the story camera moves to during the intro.
	/// </summary>
	public GameObject cameraDest;
	// Use this for initialization
	IEnumerator Start () {
		MoreFunBtn.SetActive (false);
		// Per-level kill target and starting health. Levels above 5 match no branch and keep
		// whatever GameManager last held: LevelEnabler's values, set in its Start just before.
		if(GameManager.Instance.currentLevel == 0)
		{
			GameManager.Instance.LevelThreshold = 0;
			GameManager.Instance.PlayerHealth = 50;
		}
		else if(GameManager.Instance.currentLevel == 1)
		{
			GameManager.Instance.LevelThreshold = 2;
			GameManager.Instance.PlayerHealth = 100;
		}
		else if(GameManager.Instance.currentLevel == 2)
		{
			GameManager.Instance.LevelThreshold = 5;
			GameManager.Instance.PlayerHealth = 100;
		}
		else if(GameManager.Instance.currentLevel == 3)
		{
			GameManager.Instance.LevelThreshold = 8;
			GameManager.Instance.PlayerHealth = 200;
		}
		else if(GameManager.Instance.currentLevel == 4)
		{
			GameManager.Instance.LevelThreshold = 8;
			GameManager.Instance.PlayerHealth = 200;
		}
		else if(GameManager.Instance.currentLevel == 5)
		{
			GameManager.Instance.LevelThreshold = 8;
			GameManager.Instance.PlayerHealth = 300;
		}
		
		// These resets are needed on every load because GameManager is shared and keeps the
		// previous run's flags, and Time.timeScale carries across scene loads.
		IsFirstTime = true;
		IsWinFirstTime = true;
		GameManager.Instance.NumOfEnemiesHit = 0;
		Time.timeScale = 1;
		isAccelEnabled = false;
		isBreakEnabled = false;
		isDriveEnabled = true;
		AudioListener.pause = false;
		GameManager.Instance.currentCamera=1;
		GameManager.Instance.countingStatus = false;
		GameManager.Instance.pauseStatus = false;
		GameManager.Instance.gameoverStatus = false;
		GameManager.Instance.startTimer = false;
		GameManager.Instance.numBoxes = 0;
		dashBoard = GameObject.Find("DashBoard");
		dialogBox = GameObject.Find("DialogBox");
		gameOverText = GameObject.Find("GameOverText");
		resumeBtnObj = GameObject.Find("ResumeBtn");
		winText = GameObject.Find("WinText");
		pauseText = GameObject.Find("PauseText");
		frontWheel = GameObject.Find("WheelFR");
		rareWheel = GameObject.Find("WheelRL");
		helpDialog1 = GameObject.Find("HelpDialog1");
		nextLevelBtn = GameObject.Find("NextButton");
		helpScreen = GameObject.Find("HelpScreen");
		lapTime = 180;
		timerTime = 30;
		isFuelReserve = false;
		GameManager.Instance.isGameStart = false;
		GameManager.Instance.startTimer = true; 
		initialTime = Time.timeSinceLevelLoad;//Timer Settings
		GameManager.Instance.countingStatus = true;  
		GameManager.Instance.isAttackPos = true ;
		ConsoliAds.Instance.LogScreen ("Game Play Screen");
		ConsoliAds.Instance.HideBanner ();
		Fader.Instance.FadeIn (dialogBox, 0f);
		// The intro takes about six seconds: three with only the dialog box, then three while the
		// help dialog fades in and the story camera moves for 2.5 s.
		yield return new WaitForSeconds (3.0f);
		Fader.Instance.FadeIn (helpDialog, 1f);
		iTween.MoveTo( storyCamera, iTween.Hash("position", cameraDest.transform.position,  "islocal", true, "easeType", iTween.EaseType.linear, "time", 2.5f));

		yield return new WaitForSeconds (3.0f);
		winCheckpoint.SetActive (false);
		// Fades to black, runs cameraTransition to switch off the story camera, then fades back,
		// so the cut to the play camera happens behind the black screen.
		Fader.Instance.SetColor (Color.black).FadeIn (1f).StartCoroutine (this , "cameraTransition").FadeOut (1f);
		if (GameManager.Instance.currentLevel == 0)
			winCheckpoint.SetActive (true);

	}
	IEnumerator cameraTransition(){
		storyCamera.SetActive (false);

		yield return new WaitForSeconds (0f);

	}
	// Update is called once per frame
	void Update () {

		// Game over takes priority in the same frame only in order of execution; both checks can
		// still fire if health and hits cross their limits together.
		if (GameManager.Instance.PlayerHealth <= 0 && IsFirstTime) {
			IsFirstTime = false;
			gameOver ();
			Debug.Log ("Game is over !");
		}
		if (GameManager.Instance.NumOfEnemiesHit >= GameManager.Instance.LevelThreshold && IsWinFirstTime) {
			IsWinFirstTime=false;
			winCheckpoint.SetActive(true);
			Debug.Log ("Win Condition..!");
		}
	}
	
	IEnumerator hideHelpScreen () {

		// Slides the help screen off to x = -8.7. In mode 1 the timer starts at once; otherwise
		// helpDialog1 drops in and is raised again after two seconds.
		animateDialog(helpScreen , new Vector3(-8.7f , 0 , 2) , 0.5f);
		GameManager.Instance.pauseStatus = false;
		if (GameManager.Instance.selectedMode == 1) {
			GameManager.Instance.startTimer = true;
			GameObject.Find("Boxes").SetActive(false);
		}
		else
		{
			yield return new WaitForSeconds (1);
			animateDialog (helpDialog1, new Vector3 (0, 0.93f, 6), 0.5f);
			yield return new WaitForSeconds (2);
			animateDialog (helpDialog1, new Vector3 (0, 2.6f, 6), 0.5f);
		}
	}
	
	public void pauseButton()
	{
		if(!isGamePaused())
		{
			Debug.Log ("Pause called !");
			pauseGame();
		}
	}
	private void AccelDown(){
		
		if(!isGamePaused())
		{
			isAccelEnabled = true;
		}
	}
	
	private void AccelUp(){
		if(!isGamePaused())
		{
			isAccelEnabled = false;
		}
	}
	
	private void BreakDown(){
		
		if(!isGamePaused())
		{
			isBreakEnabled = true;
		}
		
	}
	
	private void BreakUp(){
		 
		if(!isGamePaused())
		{
			isBreakEnabled = false;
		}
	}
	
	private void DriveForward(){
		if(!isGamePaused())
		{
			// Toggles direction. The knob moves to local y 0.28 when driving forward and to y
			// -0.53 when not.
			isDriveEnabled = !isDriveEnabled;
			
			if(isDriveEnabled){
				iTween.MoveTo( GameObject.Find("Nob"), iTween.Hash("position", new Vector3(3.38f, 0.28f, 6.916002f),  "islocal", true, "easeType", iTween.EaseType.easeOutBounce, "time", 0.5f));
			}else{
				iTween.MoveTo( GameObject.Find("Nob"), iTween.Hash("position", new Vector3(3.38f, -0.53f, 6.916002f),  "islocal", true, "easeType", iTween.EaseType.easeOutBounce, "time", 0.5f));
			}
		}
	}
	private void SetCurrentCamera()
	{
		if(!isGamePaused())
		{
			// currentCamera starts at 1, so the first call makes it 2 (even): camera 0 is enabled
			// and the dashboard moves off to x -8. The next call makes it 3 (odd): camera 1 is
			// enabled and the dashboard returns to x 0.
			GameManager.Instance.currentCamera ++; 
			if(GameManager.Instance.currentCamera % 2 == 0)
			{
				cameraArray[0].GetComponent<Camera>().enabled = true;
				cameraArray[1].GetComponent<Camera>().enabled = false;
				dashBoard.transform.localPosition = new Vector3(-8, 0, 6);
			}
			else if(GameManager.Instance.currentCamera % 2 == 1)
			{
				cameraArray[0].GetComponent<Camera>().enabled = false;
				cameraArray[1].GetComponent<Camera>().enabled = true;
				dashBoard.transform.localPosition = new Vector3(0, 0, 6);
			}
		}
	}
	private void DriveBack(){
		isDriveEnabled = false;
	}

	void gameOver () {
		GameManager.Instance.startTimer = false;
		// Setting gameoverStatus makes isGamePaused true, which blocks every input handler from
		// here on.
		GameManager.Instance.gameoverStatus = true;
		GameManager.Instance.countingStatus = false;
		gameStatus = "gameover";
		GameObject.Find ("GameOverSound").GetComponent<AudioSource>().Play();
		showDialog();
		if(!PlayerPrefsX.GetBool("cts_unlock_remove_ads"))
		{
			ConsoliAds.Instance.ShowInterstitial(3);
		}
	}
	
	void gameWin () {
		Debug.Log ("GameWin");
		gameStatus="win";
		MoreFunBtn.SetActive (true);
		GameManager.Instance.gameoverStatus = true;
		GameObject.Find ("WinSound").GetComponent<AudioSource>().Play();
		// Advances trackcounter by at most one per win, and only past its stored value, up to 6.
		// For example, a stored 2 and a win on level 2 give currentLevel 3 > 2, so 3 is saved.
		// Winning level 1 with a stored 5 leaves it unchanged.
		GameManager.Instance.currentLevel ++;
		int trackNum = PlayerPrefs.GetInt("trackcounter",0);
		Debug.Log ("Track Number " +trackNum);
		Debug.Log ("Current Level " +GameManager.Instance.currentLevel);
		if(trackNum < 6 && GameManager.Instance.currentLevel > trackNum)
		{
			trackNum++;
			Debug.Log ("Track Num After increment " +trackNum);
			PlayerPrefs.SetInt("trackcounter",trackNum);
			Debug.Log ("Track Counter After " +PlayerPrefs.GetInt("trackcounter",0));
		}
		showDialog();
		if(!PlayerPrefsX.GetBool("cts_unlock_remove_ads"))
		{
			ConsoliAds.Instance.ShowInterstitial(4);
		}
	}
	
	void pauseGame () {
		gameStatus = "pause";
		showDialog();
		if(!PlayerPrefsX.GetBool("cts_unlock_remove_ads"))
		{
			ConsoliAds.Instance.ShowInterstitial(2);
		}
	}
	
	void showDialog () {
		// Each branch hides only what it doesn't need; the win branch doesn't switch winText or
		// the next button on but relies on resetFinalDialog having left them active.
		if(gameStatus == "gameover") {
			winText.SetActive(false);
			pauseText.SetActive(false);
			gameOverText.SetActive(true);
			resumeBtnObj.SetActive(false);
			nextLevelBtn.SetActive(false);
			hideFeedBackBtn();
		}
		else if(gameStatus == "win") {
			gameOverText.SetActive(false);
			pauseText.SetActive(false);
			resumeBtnObj.SetActive(false);
			showFeedBackBtn();

			Debug.Log("Current Level " +GameManager.Instance.currentLevel);
			// currentLevel has already been incremented by gameWin, so 7 means level 6 was just
			// won.
			if(GameManager.Instance.currentLevel == 7)
			{
				nextLevelBtn.SetActive(false);
				SupportUsBtn.SetActive(true);
			}
		}
		else if(gameStatus == "pause") {
			winText.SetActive(false);
			gameOverText.SetActive(false);
			nextLevelBtn.SetActive(false);
			hideFeedBackBtn();
		}

		// The dialog snaps to the origin on the next frame, fades, and only then does
		// stopEnvironment freeze time and set pauseStatus.
		StartCoroutine(showDialogafterwait());
	}

	public void hideFeedBackBtn()
	{
		// Below level 2 the Rate Us button's state is left as it is.
		if(GameManager.Instance.currentLevel >= 2)
			RateUsBtn.SetActive(false);
	}
	public void showFeedBackBtn()
	{
		if(GameManager.Instance.currentLevel >= 2)
			RateUsBtn.SetActive(true);
	}
	public void resumeBtn () {
		//Resume game
		if(isGamePaused()) {
			resumeEnvironment();
			Fader.Instance.FadeIn(dialogBox, 1f).StartCoroutine(this, moveDialog(new Vector3(-1000 , 0 , 0)));
		}
	}
	
	public void mainMenuBtn () {
		if(isGamePaused()) {
			resumeEnvironment();
			resetFinalDialog();
			ConsoliAds.Instance.LogEvent("ButtonClick", "Game Play", "MainMenuButtonUp", 0);
			// timeScale is restored before loading because it persists into the next scene.
			Application.LoadLevel(1);
		}
		
	}
	
	public void replayBtn () {
		if(isGamePaused()) {
			resumeEnvironment();
			resetFinalDialog();
			if(gameStatus=="win") {
				// Undoes gameWin's increment so that the reload replays the level just won rather
				// than the next one.
				GameManager.Instance.currentLevel--;
			}
			ConsoliAds.Instance.LogEvent("ButtonClick", "Game Play", "ReplayButtonUp", 0);
			Application.LoadLevel(Application.loadedLevel);
		}
	}
	
	public void NextBtn () {
		if(isGamePaused()) {
			resumeEnvironment();
			// Scene 3 is loaded with currentLevel already advanced by gameWin.
			Application.LoadLevel(3);
		}
	}
	
	/// <summary>
	/// Re-enables every dialog part so the next showDialog can hide just the ones it doesn't need.
	/// </summary>
	void resetFinalDialog () {
		winText.SetActive(true);
		gameOverText.SetActive(true);
		pauseText.SetActive(true);
		nextLevelBtn.SetActive(true);
	}
	
	public bool isGamePaused() {
		if(GameManager.Instance.pauseStatus || GameManager.Instance.gameoverStatus) {
			return true;
		}
		return false;
	}
	
	IEnumerator loadBoxes (int num) {
		Debug.Log ("Box number "+num);
		GameObject.Find("Box"+num).SetActive(false);
		GameManager.Instance.numBoxes ++;
		GameObject.Find ("BoxSound").GetComponent<AudioSource>().Play();
		// On the third box the count resets to 0, HelpDialog2 shows for two seconds, and the timer
		// restarts from the current time.
		if(GameManager.Instance.numBoxes == 3) {
			GameManager.Instance.numBoxes = 0;
			animateDialog(GameObject.Find("HelpDialog2"), new Vector3 (0, 0.93f, 6), 0.5f);
			yield return new WaitForSeconds (2);
			animateDialog(GameObject.Find("HelpDialog2"), new Vector3 (0, 2.6f, 6), 0.5f);
			GameManager.Instance.startTimer = true;
			initialTime = Time.timeSinceLevelLoad;//Timer Settings
			GameManager.Instance.countingStatus = true;
		}
	}
	
	IEnumerator showNotification (GameObject gameObj) {
		animateDialog (gameObj, new Vector3 (0, 0, 6), 0.5f);
		yield return new WaitForSeconds (2);
		animateDialog (gameObj, new Vector3 (-8, 0, 6), 0.5f);
	}
	
	void animateDialog (GameObject gameObj , Vector3 points , float wait) {
		// wait is the tween's duration in seconds; 0 makes the move instant.
		iTween.MoveTo( gameObj, iTween.Hash("position", points,  "islocal", true, "easeType", iTween.EaseType.easeOutBounce, "time", wait));
	}
	
	IEnumerator stopEnvironment () {
		Debug.Log ("Stop Environment called!");
		// With timeScale at 0, scaled-time waits and physics stop until resumeEnvironment sets it
		// back to 1.
		Time.timeScale = 0;
		GameManager.Instance.pauseStatus = true;
		yield return new WaitForSeconds(0);
	}
	
	void resumeEnvironment () {
		Time.timeScale = 1;
	}
	
	void levelMapIndicator () {
		GameManager.Instance.ZoomInOutModifier(GameObject.Find("Pin") , 0.5f , 40 , 1 , 40);
	}

	IEnumerator showDialogafterwait () {
		yield return new WaitForSeconds(0);
		animateDialog (dialogBox, new Vector3 (0, 0, 0), 0);
		Fader.Instance.FadeOut(dialogBox, 1f).StartCoroutine (this , stopEnvironment());

	}

	IEnumerator moveDialog (Vector3 vector) {
		// A time of 0 moves the box off-screen at once, and resetFinalDialog then restores its
		// texts while it is hidden.
		iTween.MoveTo (dialogBox, iTween.Hash ("position", vector, "islocal", true, "easeType", iTween.EaseType.easeOutBounce, "time", 0f , "oncompletetarget" , gameObject));
		resetFinalDialog ();
		GameManager.Instance.pauseStatus = false;
		yield return new WaitForSeconds (0);
	}

	/// <summary>
	/// This logs an exit event when the app is paused; a resume (pauseStatus false) logs nothing.
	/// </summary>
	void OnApplicationPause(bool pauseStatus){
		if (pauseStatus)
			ConsoliAds.Instance.LogEvent("ExitGame", "Game Play Scene", "Game is Exit", 0);
	}
	
	public void rateUsBtn()
	{
		Application.OpenURL(ConsoliAds.Instance.RateUsURL());
		ConsoliAds.Instance.LogEvent("ButtonClick", "GamePlayScreen", "RateUs", 0);
	}
	public void moreFunBtn()
	{
		Application.OpenURL(ConsoliAds.Instance.MoreFunURL());
		ConsoliAds.Instance.LogEvent("ButtonClick", "GamePlayScreen", "moreFunURL", 0);
	}

	public void supportGame(){
		SupportDialog.SetActive (true);
	}

	public void giveDonation() {
		SupportDialog.SetActive (false);
		// The dialog is closed before the purchase starts; the item bought is the second entry in
		// SoomlaCore.goods.
		StoreInventory.BuyItem (Soomla.SoomlaCore.goods[1].ItemId);
		ConsoliAds.Instance.LogEvent("ButtonClick", "GamePlayScreen", "giveDonation", 0);
	}
	public void noThanksBtn(){
		SupportDialog.SetActive (false);
	}

}
