using UnityEngine;

public class AnimationOnTrigger : MonoBehaviour 
{
	public AnimationClip aniClip;
	
	/// <summary>
	/// Plays once per collider: the sphere collider is switched off after the first touch by the
	/// player.
	/// </summary>
	void OnCollisionEnter (Collision other) {
	    if (other.gameObject.tag == "Player") {
	   	 GetComponent<Animation>()[aniClip.name ].wrapMode = WrapMode.Once; // the clip plays only once
	    GetComponent<Animation>().Play(aniClip.name); 		//playing the animation
		GetComponent<AudioSource>().Play ();				// enabling audio source 
			if (gameObject.GetComponent<SphereCollider>()) 
			{
		   		gameObject.GetComponent<SphereCollider>().enabled = false;		//disabling the sphere collider so it reacts only once
			}
		}

	}
}
