using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class StoryScript : MonoBehaviour {

	public GameObject[] story;
	float delay = 3.0f;

	public Image canvasImage;

	// Use this for initialization
	void Start () {
		// Six chapters, each after a 3-second pause and 3-second fade; the last fades in over 1
		// second, about 34 seconds in all.
		Fader.Instance
			.Pause(delay)									//showing the story chapters one after another
				.FadeIn (story[0], delay)
					.Pause (delay)
						.FadeIn (story[1], delay)
							.Pause (delay)
								.FadeIn (story[2], delay)
									.Pause (delay)
										.FadeIn (story[3], delay)
											.Pause (delay)
												.FadeIn (story[4], delay)
													.Pause (delay)
														.FadeIn (story[5], 1f)
														.StartCoroutine (this, ShowGUI ());
	}
	
	public IEnumerator ShowGUI()			//moves on to the next scene once the story is shown
	{
		showScene ();
		yield break;
	}

	public void showScene()
	{
		// Pending fades are cancelled so the scene change is not held behind them.
		Fader.Instance.StopAllFadings ();
		Fader.Instance
			.FadeIn(1f)
				.LoadLevel(3)
					.FadeOut(0.5f);
		
		Debug.Log	("Show next scene !");
	}
	
	void Update () {
	
	}
}
