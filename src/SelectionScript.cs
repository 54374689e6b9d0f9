using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SelectionScript : MonoBehaviour {

	public List<Button> selectionButtons = new List<Button>();	// I t is a list of buttons available to chose level in the scene
	
	public GameObject MissionObj;
	public GameObject[] missionList;
	public Sprite lockSprite;

	// Use this for initialization
	void Start () {
		for (int i=0; i<selectionButtons.Count; i++) {
			// Missions up to and including "trackcounter" are unlocked, so index 0 is always
			// playable.
			if (i <= PlayerPrefs.GetInt ("trackcounter", 0)) {
				selectionButtons [i].enabled = true;
				selectionButtons [i].gameObject.transform.FindChild ("Lock").gameObject.SetActive (false);   // Lock icon hidden on the unlocked missions
			} else {
				selectionButtons [i].enabled = false;
			}
		}

		if(!PlayerPrefsX.GetBool("cts_unlock_remove_ads")){   											// Call the Ad functions 
		ConsoliAds.Instance.ShowInterstitial(1);													
	}
	}

	void Update()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			if (Input.GetKey (KeyCode.Escape))
			{  
				Application.LoadLevel(1);
			}
		}
	}

	public void TrackBtnUp(int trackNum)
	{
		Debug.Log ("Track Number " + trackNum);
		GameManager.Instance.currentLevel = trackNum;
		// missionList is indexed by track number directly, so it needs an entry at index trackNum.
		missionList [trackNum].SetActive (true);   															// Set the new mission object containing mission detail as active
		animateDialog (MissionObj, new Vector3 (0, 0, 0), 0f);												// Move the mission details object to the center of the canvas
		Fader.Instance.FadeOut(MissionObj,0.5f);															//Fade the mission details object
		StartCoroutine (showScene());
	}

	IEnumerator showScene()
	{
		// Waits 4 seconds so the mission details are visible before leaving.
		yield return new WaitForSeconds(4.0f);

		Fader.Instance
			.FadeIn(1f)																						// Call the next scene after fading in the mission details scene
				.LoadLevel(GameManager.Instance.currentLevel+4)
					.FadeOut(0.5f);
	}

	void animateDialog(GameObject gameObj, Vector3 points, float wait)
	{
		iTween.MoveTo(gameObj, iTween.Hash("position",points,"islocal",true,"easeType",iTween.EaseType.easeOutBounce,"time",wait));
	}

	public void BackButton()
	{
		Application.LoadLevel (1);
	}
	
		/// <summary>
		/// Separate path that goes to scene 3 after 5 seconds.
		/// </summary>
		public IEnumerator NewScene(int trackNum)
	{
		yield return new WaitForSeconds (5.0f);
		Debug.Log ("Enter");
		GameManager.Instance.currentLevel = trackNum;
		Application.LoadLevel (3);
	}
}
