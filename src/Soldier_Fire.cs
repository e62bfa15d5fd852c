/*
 * Makes a soldier shoot the deer. Update starts or stops the Delay coroutine depending on how far
 * away Wolf_ is. Delay waits two seconds and then, only while chek is 0, fires the shot: it plays
 * sound and animation, disables the player's wolf controller, sends a bullet to bulet_move_to and
 * plays the deer's death. It also slows time and starts Delay2, which saves "GameOver" and loads
 * the Game Over scene. A collision with the Goat switches to cam2 and stops Delay.
 */
using UnityEngine;
using System.Collections;

public class Soldier_Fire : MonoBehaviour {
	public GameObject actual_Bulet;
	public GameObject cube;
	public Transform Wolf_Player;
	public GameObject Wolf_;
	public float chek;
	private float distance_player;
	public float radius_player=5f;
	public Transform wolf_mesh;
	
	public GameObject player;
	public Camera cam1;
	public Camera cam2;
	public int Colision_Chek;
	public int death_chek;
	public GameObject blood;
	public Transform bulet_move_to;
	
	// Use this for initialization

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		distance_player = Vector3.Distance (this.gameObject.transform.position , Wolf_.gameObject.transform.position);
		
		// Update starts a new Delay on every frame that the deer is within radius_player and not
		// trotting, and stops every pending one on any other frame.
		if (distance_player< radius_player  &&  Wolf_.animation.IsPlaying("deer_trotting")==false)
		{
			StartCoroutine("Delay");
		}
		else {
			
			StopCoroutine("Delay");
		}
	}
	
	void OnCollisionEnter (Collision collision)
	{
		
		if(collision.collider.tag=="Goat"){
			
			Debug.Log ("okkkkkkkkkkkk");
			
			cam2.enabled=true;
			
			cam1.enabled=false;
			
			StopCoroutine("Delay");
			
		}
	}
	
	void OnCollisionExit (Collision colision){
		
	}
	
	IEnumerator Delay(){
		
		Debug.Log ("i am the firt to call .....               ....");
		
		yield return new WaitForSeconds (2f);
		
		if (chek==0)
		{
			audio.Play();
			this.gameObject.animation.Play("FireReady_squat");
			
			player.GetComponent<wolf>().enabled=false;
			
			this.gameObject.transform.LookAt(wolf_mesh);
			
			// The bullet appears at cube's position and rotation, and iTween moves it linearly to
			// bulet_move_to in 0.1 seconds.
			GameObject bulet=(GameObject)Object.Instantiate(actual_Bulet,cube.transform.position,cube.transform.rotation);
			
			blood.transform.position=bulet_move_to.transform.position;
			
			bulet.renderer.enabled=true;
			
			iTween.MoveTo(bulet,iTween.Hash("position",bulet_move_to.position,"EaseType","linear","time",0.1f));
			
			// Update keeps starting new Delay runs, so setting chek to 1 makes every later run end
			// after its wait without firing again.
			chek=1;
			
			Wolf_.animation.Play("deer_died");
			
			Time.timeScale=0.7f;
			
			Destroy(bulet,1);
			
			StartCoroutine(Delay2());
			
		}
		

	}
	
	IEnumerator Delay2(){
		
		yield return new WaitForSeconds(1);
		
		PlayerPrefs.SetString("GameOver","over");
		
		PlayerPrefs.Save();
		
		Application.LoadLevel("Game Over");
	}
}
