/*
 * Measures the seconds elapsed since StartTimer, based on Time.timeSinceLevelLoad, leaving out the
 * time between each pause and resume. Toggle returns true once every timeDelay seconds, where
 * timeDelay is set by SetTimeDuration. Increment and Decrement shift the start point, and they
 * reset the timer if the start would pass the current time or drop below zero.
 */
using UnityEngine;

public class Timer : MonoBehaviour {

	public bool isStarted;
	public bool isPaused;
	
	double start = -1f;
	double startTime = -1f;
	double seconds = -1f;
	float timeDelay;
	
	double start_paused_seconds = -1f;
	double paused_seconds = -1f;
	
	public void reset(){
		isStarted = false;
		start_paused_seconds = 0;
		paused_seconds = 0;
		isPaused = false;
		start = Time.timeSinceLevelLoad;
		startTime = 0;
	}
	
	
	public void Stop ()
	{
		reset();
		isPaused = false;
		isStarted = false;
	}
	
	public void StartTimer()
	{
		if(isStarted){
			return;
		}
		
		reset();
		startTime = 0;
		start =  Time.timeSinceLevelLoad;
		isStarted = true;
		isPaused = false;
	}
	
	public void pause(){
		start_paused_seconds = Time.timeSinceLevelLoad;
		isPaused = true;
	}
	
	public void resume(){
		isPaused = false;
		// Each pause and resume pair adds its gap. For example, a pause at 10 s and a resume at 13
		// s add 3 seconds.
		paused_seconds += (Time.timeSinceLevelLoad-start_paused_seconds);
	}
	
	public void SetTimeDuration(float t)
	{
		timeDelay = t;
	}
	
	public void Increment(float t)
	{
		start +=t;
		if(start > Time.timeSinceLevelLoad){
			reset();
		}
	}
	
	public void Decrement (float t)
	{
		start -=t;
		if(start < 0){
			reset();
		}
	}
	public int GetElapsedTime ()
	{
		if(!isPaused) {
			
			if(isStarted){
				// While paused or stopped, the last computed value is returned. Until the first
				// reading taken while running, that value is -1.
				seconds = (Time.timeSinceLevelLoad - start - paused_seconds);
				return (int)seconds;
			} else {
				return (int)seconds;
			}
		} else {
			return (int)seconds;
		}
	}
	
	public float GetElapsedSeconds ()
	{
		if(!isPaused) {
			
			if(isStarted){
				seconds = (Time.timeSinceLevelLoad - start - paused_seconds);
				return (float)seconds;
			} else {
				return (float)seconds;
			}
		} else {
			return (float)seconds;
		}
	}
	
	
	
	public bool Toggle() {
		if(!isPaused) {
			if(isStarted){
				seconds = (Time.timeSinceLevelLoad - start - paused_seconds);		
				
				// startTime moves to the current reading each time this fires. With timeDelay 2
				// and readings of 1.5, 2.1, 3.9 and 4.2, it returns true at 2.1 and at 4.2.
				if(seconds - startTime >= timeDelay ){
					startTime = seconds;
					return true;
				} else {
					return false;
				}
			}
			else{
			
			return false;
			}
		} else {
			return false;
		}
	}
}
