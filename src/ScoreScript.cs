/*
 * Keeps a running score for the goat's collisions. Start subscribes to GoatCollisionScript's
 * collision event and resets the saved "scoreValue" preference to 0. Each reported collision then
 * adds points, shows the total on this object's TextMesh and saves it. OnDisable unsubscribes.
 */
using UnityEngine;

public class ScoreScript : MonoBehaviour {
	public int score;

	// Use this for initialization
	void Start () {
		GoatCollisionScript.GoatCollisionWithObjectType_ += goatCollidedWithObjectType;
		PlayerPrefs.SetInt ("scoreValue", 0);
		PlayerPrefs.Save ();
			
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void goatCollidedWithObjectType(GameObject collisionObject){
		
		
		// The points depend on the tag of the hit object's parent, so the collided object must
		// have a parent transform.
		string sName = collisionObject.transform.parent.tag;
		
		// A tag not listed adds nothing, but the text and the preference are still rewritten. For
		// example, a child of a "lion" object with the score at 10 gives 30.
		switch(sName){
		
			case "zebra":
				score= score + 10;
				
			break;
			
			case "lion":
				score = score + 20;
			break;
			
			case "elephent":
				score = score + 25;
			break;
			
			case "uncatagory":
				score = score + 30;
			break;
			
			case "hipo":
				score = score + 35;
			break;
			
			case "deer":
				score = score + 10;
			break;
			
			case "panther":
				score = score + 15;
			break;
			
			case "beer":
				score = score + 20;
			break;
			
			case "cheetah":
				score = score + 25;
			break;
			
			case "wolf":
				score = score + 15;
			break;
			
			case "hunter":
				score = score + 30;
			break;
			
		}

		gameObject.GetComponent<TextMesh>().text = score.ToString();
		
		PlayerPrefs.SetInt ("scoreValue", score);
		PlayerPrefs.Save ();
		}
	
	void OnDisable(){
		
		GoatCollisionScript.GoatCollisionWithObjectType_ -= goatCollidedWithObjectType;
	
		}
}
