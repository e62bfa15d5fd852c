using UnityEngine;

public class StaticGoatCollision : MonoBehaviour {

	
	public AnimationClip dieAnimation;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnCollisionEnter (Collision collision)
	{   
		if(collision.transform.tag == "Goat" ) 
		{       
			// Replaces the default clip, so later Play calls also use dieAnimation.
			animation.clip = dieAnimation; 
			animation.Play();
		}
	
	}	
}
