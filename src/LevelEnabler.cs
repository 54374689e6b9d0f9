/*
 * Sets the current level's enemy threshold and player health once, at scene start, from
 * GameManager's current level number.
 */
using UnityEngine;

public class LevelEnabler : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Example: level 4 gives threshold 8 and health 300. A level outside 1 to 10 matches no
		// branch and keeps whatever values were last set, which are 5 and 20 on a fresh launch.
		if(GameManager.Instance.currentLevel==1)
		{
			GameManager.Instance.LevelThreshold=0;
			GameManager.Instance.PlayerHealth=20;
		}
		else if(GameManager.Instance.currentLevel==2)
		{
			GameManager.Instance.LevelThreshold=2;
			GameManager.Instance.PlayerHealth=50;
		}
		else if(GameManager.Instance.currentLevel==3)
		{
			GameManager.Instance.LevelThreshold=5;
			GameManager.Instance.PlayerHealth=100;
		}
		else if(GameManager.Instance.currentLevel==4)
		{
			GameManager.Instance.LevelThreshold=8;
			GameManager.Instance.PlayerHealth=300;
		}
		else if(GameManager.Instance.currentLevel==5)
		{
			GameManager.Instance.LevelThreshold=8;
			GameManager.Instance.PlayerHealth=200;
		}
		else if(GameManager.Instance.currentLevel==6)
		{
			GameManager.Instance.LevelThreshold=8;
			GameManager.Instance.PlayerHealth=300;
		}
		else if(GameManager.Instance.currentLevel==7)
		{
			GameManager.Instance.LevelThreshold=7;
			GameManager.Instance.PlayerHealth=300;
		}
		else if(GameManager.Instance.currentLevel==8)
		{
			GameManager.Instance.LevelThreshold=7;
			GameManager.Instance.PlayerHealth=300;
		}
		else if(GameManager.Instance.currentLevel==9)
		{
			GameManager.Instance.LevelThreshold=7;
			GameManager.Instance.PlayerHealth=200;
		}
		else if(GameManager.Instance.currentLevel==10)
		{
			GameManager.Instance.LevelThreshold=8;
			GameManager.Instance.PlayerHealth=200;
		}
	}
}
