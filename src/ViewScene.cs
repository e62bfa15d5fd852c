/*
 * Plays the panther's Sleeping, Wake Up, Stand Up and Jump clips one after another. Update loads
 * GamePlay as soon as either this object's or the panther's animation stops playing.
 */
using UnityEngine;
using System.Collections;

public class ViewScene : MonoBehaviour {

	public GameObject panther;
	public AudioClip pantherSound;
	
	// Use this for initialization
	void Start () {
		
		if(PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag)!=1)
		{
		}
		
		// Delay only logs and waits 3 seconds, and nothing runs after the wait, so the scene load
		// in Update does not wait for it.
		StartCoroutine (Delay());
		panther.animation.PlayQueued ("Sleeping",QueueMode.PlayNow);
		panther.animation.PlayQueued ("Wake Up",QueueMode.CompleteOthers);
		panther.animation.PlayQueued ("Stand Up",QueueMode.CompleteOthers);
		panther.animation.PlayQueued ("Jump",QueueMode.CompleteOthers);
	}
	
	// Update is called once per frame
	void Update () {
		
		if(animation.isPlaying==false || panther.animation.isPlaying==false)
		{
			Application.LoadLevel("GamePlay");
		}
	}
	
	IEnumerator Delay(){
		
		Debug.Log ("panther roar");
		
		yield return new WaitForSeconds(3);
		
	}
}
