/*
 * Moves the object named "Player" to a spawn point chosen by the saved level number when the scene
 * starts. Level n uses entry n-1 of the list, and a level outside 1 to 10 leaves the player where
 * the scene placed it.
 */
using UnityEngine;
using System.Collections.Generic;

public class Sponning : MonoBehaviour {

	GameObject targetPlayer;
	public List<Transform> mySpons = new List<Transform>();		// A list of player spawn points, one per level
	
	void Start ()
	{
		// The Level getter reloads from PlayerPrefs, so this is the last saved level, 1 if none
		// was saved.
		int levelNumber = Preferences.Instance.Level;
		targetPlayer = GameObject.Find("Player");
		
		// Example: level 3 takes mySpons[2]; the list needs at least as many entries as the level
		// number or indexing throws.
		switch(levelNumber)
		{
		case 1:
			targetPlayer.transform.position = mySpons[0].transform.position;		//level 1 spawn point
			break;
		
		case 2:
			targetPlayer.transform.position = mySpons[1].transform.position;		//level 2 spawn point
			break;
		case 3:
			targetPlayer.transform.position = mySpons[2].transform.position;		//level 3 spawn point
			break;	
		case 4:
			targetPlayer.transform.position = mySpons[3].transform.position;		//level 4 spawn point
			break;
		case 5:
			targetPlayer.transform.position = mySpons[4].transform.position;		//level 5 spawn point
			break;
		case 6:
			targetPlayer.transform.position = mySpons[5].transform.position;
			break;
		case 7:
			targetPlayer.transform.position = mySpons[6].transform.position;
			break;	
		case 8:
			targetPlayer.transform.position = mySpons[7].transform.position;
			break;
		case 9:
			targetPlayer.transform.position = mySpons[8].transform.position;
			break;	
		case 10:
			targetPlayer.transform.position = mySpons[9].transform.position;
			break;	
		}

	}
	
}
