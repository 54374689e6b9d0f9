using UnityEngine;

public class GameWin : MonoBehaviour {
	
	bool isFirstTime;
	
	// Use this for initialization
	void Start () {
		isFirstTime=true;
	}
	
	void OnTriggerEnter(Collider collider)		//trigger to go to the new game scenario and to be awarded winning
	{
		// isFirstTime stops the win message from being sent twice if the player re-enters the
		// trigger.
		if(collider.name=="Player" && isFirstTime)
		{
			isFirstTime = false;			//previous trigger state updated if in the current scene.
			Debug.Log ("Player Collide !");
			// Requires a Canvas object carrying a Controller component in the scene.
			GameObject.Find ("Canvas").GetComponent<Controller> ().SendMessage ("gameWin");		//tell the Canvas controller the level is won
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
