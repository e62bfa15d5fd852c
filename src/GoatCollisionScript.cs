/*
 * Handles the player animal's collisions with bullets, hurdles and enemies: each such hit slows
 * time, switches to a second camera for a moment and plays an attack clip. The first contact with
 * a new object picks a score from its parent's tag, shows it as floating text and raises a static
 * event with that object. Enemy models with certain names then have their waypoint movement
 * switched off and a death clip played. The camera switch and the blood effect run as coroutines
 * whose waits follow scaled time, so they last longer in real time while the game is slowed.
 */
using UnityEngine;
using System.Collections;

public class GoatCollisionScript : MonoBehaviour {
	/// <summary>
	/// Holds the score of the most recent counted hit. goatCollidedWithObjectType writes it and
	/// DisplayTextOnCollision shows it, so it must be set first.
	/// </summary>
	int score;
	public GameObject scoreObject;
	/// <summary>
	/// Remembers the last counted collider so that repeated contacts with the same object score
	/// only once; hitting A, then B, then A again counts A twice.
	/// </summary>
	GameObject lastHitObject;
	wolf goatScript;
	public GameObject panther;
	public Camera cam1 , cam2;
	public GameObject Man11 , Man222;
	public static int col_chek;
	public GameObject blood;
	public Transform bulet_move_to;
	/// <summary>
	/// Raised once for each newly counted object, after its score text is shown.
	/// </summary>
	public static event System.Action<GameObject> GoatCollisionWithObjectType_;

	// Use this for initialization
	void Start () {
		goatScript = GetComponentInParent<wolf> ();
	}
	IEnumerator Blood_Creator()
	{
		// WaitForSeconds follows scaled time; with the collision handler leaving timeScale at 0.5,
		// this 0.4 second wait takes about 0.8 seconds of real time.
		yield return new WaitForSeconds (0.4f);
	 	GameObject blooood = (GameObject) Instantiate(blood , bulet_move_to.transform.position , bulet_move_to.transform.rotation);
			// The copy shows even after the line below has hidden the original at an earlier hit.
			blooood.SetActive(true);
			Destroy (blooood , 0.1f);
			blood.SetActive(false);
		}
	void OnCollisionEnter(Collision collision)
	{
			Debug.Log ("colision detected" + collision.gameObject.name);
				if (collision.collider.tag =="bulet")
						{
						// Overwritten with 0.5 further down in the same call, because bullets also
						// pass the next tag check.
						Time.timeScale = 0.6f;
						StartCoroutine(Blood_Creator());
						Debug.Log("Fireeeeeeeeeeeeeeeeeeeeeeeee");
				}
				if (collision.collider.tag == "Hurdle" || collision.collider.tag == "Enemy" || collision.collider.tag == "bulet") {
						gameObject.animation.Play ("deer_attack");
						StartCoroutine (Came_Change ());

						// Reads the parent's name, so an object with one of these tags but no
						// parent throws here and nothing after this line runs.
						Debug.Log ("ParentOfCollionedOnbject :" + collision.transform.parent.name);

						if (collision.collider.gameObject != lastHitObject) {
								lastHitObject = collision.collider.gameObject;
								// Scoring uses the tag of the collided object's parent, not its
								// own tag.
								goatCollidedWithObjectType (collision.gameObject.transform.parent.tag);
								DisplayTextOnCollision ();
								GoatCollisionWithObjectType_ (collision.gameObject);
						}
			Time.timeScale = 0.5f;

			// Untagging the enemy makes every later contact with it fail both tag checks, so it is
			// handled only once.
			if (collision.collider.tag == "Enemy") {
				StartCoroutine (Came_Change ());
				collision.gameObject.tag = "Untagged";

			}

						// Name checks are exact and case-sensitive, and each model plays its own
						// death clip name.
						if (collision.collider.gameObject.name.Equals ("Marine_Troop_rifle")) {
								Debug.Log ("deer collide with '.'Marine_Troop_rifle'.' hunter");
								collision.collider.gameObject.animation.Play ("Daying_on_belt");
			collision.collider.gameObject.GetComponent <Soldier_Fire>().enabled = false;
			collision.collider.gameObject.GetComponent <Soldier_Fire>().chek = 1;
										}

						if (collision.collider.gameObject.name.Equals ("ELEPHANT")
								|| collision.collider.gameObject.name.Equals ("LION")
								|| collision.collider.gameObject.name.Equals ("ZEBRA")
								|| collision.collider.gameObject.name.Equals ("HIPPOPOTAMUS")
								|| collision.collider.gameObject.name.Equals ("CROCODILE")) {
								StartCoroutine (Came_Change ());
								Debug.Log ("Deathhhhhhhhhhhhhhhhhhhhhhhh" + collision.collider.gameObject.name);
								collision.collider.gameObject.GetComponent<Way_Points> ().enabled = false;
								collision.collider.gameObject.animation.Stop ();
								collision.collider.gameObject.animation.Play ("death");

						}
						if (collision.collider.gameObject.name.Equals ("Deer new2")) {
								StartCoroutine (Came_Change ());
								Debug.Log ("Deathhhhhhhhhhhhhhhhhhhhhhhh" + collision.collider.gameObject.name);
								collision.collider.gameObject.GetComponent<Way_Points> ().enabled = false;
								collision.collider.gameObject.animation.Stop ();
								collision.collider.gameObject.animation.Play ("Death");
	
								}

						if (collision.collider.gameObject.name.Equals ("cheetahh") || collision.collider.gameObject.name.Equals ("panther")) {
								StartCoroutine (Came_Change ());
								Debug.Log ("Deathhhhhhhhhhhhhhhhhhhhhhhh" + collision.collider.gameObject.name);
								collision.collider.gameObject.GetComponent<Way_Points> ().enabled = false;
								collision.collider.gameObject.animation.Stop ();
								collision.collider.gameObject.animation.Play ("Death 01");
						}
						if (collision.collider.gameObject.name.Equals ("Wolf")) {
								StartCoroutine (Came_Change ());
								Debug.Log ("Deathhhhhhhhhhhhhhhhhhhhhhh  " + collision.collider.gameObject.name);
								collision.collider.gameObject.GetComponent<Way_Points> ().enabled = false;
								collision.collider.gameObject.animation.Stop ();
								// CompleteOthers waits for running clips to finish, while the
								// sleep clip queued with PlayNow starts at once instead of after
								// Death.
								collision.collider.gameObject.animation.PlayQueued ("Death", QueueMode.CompleteOthers);
								collision.collider.gameObject.rigidbody.AddForce (Vector3.up * 30.0f);
								collision.collider.gameObject.animation.PlayQueued ("lopp Sleep", QueueMode.PlayNow);
						}
						if (collision.collider.gameObject.name.Equals ("BEAR")) {
								StartCoroutine (Came_Change ());
								Debug.Log ("Deathhhhhhhhhhhhhhhhhhhhhhhh" + collision.collider.gameObject.name);
								collision.collider.gameObject.GetComponent<Way_Points> ().enabled = false;
								collision.collider.gameObject.animation.Stop ();
								collision.collider.gameObject.animation.Play ("2LegsDeath");
						}
	}
}
	void DisplayTextOnCollision()
	{
		// Clones the template at its own position and turns on the clone's renderer, so the
		// template itself can stay hidden.
		GameObject newScoreObject = ( GameObject ) Instantiate( scoreObject , scoreObject.transform.position , scoreObject.transform.rotation );
		newScoreObject.renderer.enabled = true;
		TextMesh newScoreText = newScoreObject.GetComponent<TextMesh>();
		newScoreText.text = score.ToString();
		// Animating the Floating Score
		iTween.ScaleTo(newScoreObject,iTween.Hash("x",.4f ,"y",.4f ,"time",.3f,"easetype",iTween.EaseType.easeOutBack));
		// Drifts right by 0.1 to 0.9 units and up 1 unit over one second; for example, a roll of
		// 5.0 moves it 0.5 units right.
		iTween.MoveTo(newScoreObject,iTween.Hash("x",newScoreObject.transform.position.x+Random.Range(1.0f,9.0f)/10,"y",newScoreObject.transform.position.y+1,"time",1f,"easetype",iTween.EaseType.easeOutBack));
		// Fading the text
		iTween.FadeTo( newScoreObject , iTween.Hash( "alpha" , 0 , "time"  , 1f ) );
		// Destroying the text
		Destroy( newScoreObject , 2 );
	}
	public void goatCollidedWithObjectType(string tag)
	{
		// An unlisted tag leaves score unchanged, so the text repeats the previous hit's value, or
		// 0 before any hit; for example, "lion" followed by an unknown tag shows 20 both times.
		switch(tag)
		{
		case "animals" :
			score=20;
			break;
		case "panther" :
			score=15;
			break;
		case "ninjas" :
			score=50;
			break;
		case "barrel" :
			score=5;
			break;
		case "horse" :
			score=10;
			break;
		case "cow" :
			score=10;
			break;
		case "zebra" :
			score=10;
			break;
		case "lion" :
			score=20;
			break;
		case "goat" :
			score=15;
			break;
		case "elephent" :
			score=25;
			break;
		case "dino" :
			score=10;
			break;
		case "uncatagory" :
			score=30;
			break;
		case "cheetah" :
			score=25;
			break;
		case "container" :
			score=20;
			break;
		case "hunter" :
			score=30;
			break;
		case "hipo" :
			score=35;
			break;
		case "deer" :
			score=10;
			break;
		case "wolf" :
			score=15;
			break;
		case "beer" :
			score=20;
			break;		
	}
	}
	// Update is called once per frame
	void Update () {

	}
	IEnumerator Came_Change()
	{
		// One collision can start several overlapping copies of this coroutine. Each restores cam1
		// 0.7 scaled seconds after it began, which is 1.4 seconds of real time at a time scale of
		// 0.5.
		cam1.enabled = false;
		cam2.enabled = true;
		Time.timeScale = 0.5f;
		yield return new WaitForSeconds (0.7f);
		cam2.enabled = false;
		cam1.enabled = true;
	}
}
