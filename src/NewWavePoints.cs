/*
 * A component with empty Start and Update methods; it has no behaviour.
 */
using UnityEngine;

public class NewWavePoints : MonoBehaviour {
	
	void Start () {
	
	}
	
	void Update () {
	
	}
}
