/*
 * Measures level time from Time.timeSinceLevelLoad, minus the time spent paused. StartTimer begins
 * counting, pause and resume add up the paused spans, and Toggle fires each time another timeDelay
 * seconds pass.
 */
using UnityEngine;

public class Timer : MonoBehaviour {
	/// <summary>
	/// The -1 values are what the elapsed getters return before any count has been taken.
	/// </summary>
	private double start = -1, startTime = -1, seconds = -1;
	private double start_paused_seconds = -1, paused_seconds = -1;
	public bool isStarted = false;
	public bool isPaused = false;
	private float timeDelay;
	
	public void reset()
	{
		isStarted = false;	
		start_paused_seconds = 0;
		paused_seconds = 0;
		isPaused = false;
		start = Time.timeSinceLevelLoad;
		startTime = 0;
	}
	
	public void Stop()
	{		
		reset();
		isPaused=false;
		isStarted=false;
	}
	
	public void StartTimer()	// Start only if timer is not already started.
	{	
		if(isStarted)
			return;
		reset();
		startTime = 0;
		start = Time.timeSinceLevelLoad;
		isStarted = true;
		isPaused = false;
	}
	
	public void pause()
	{
		start_paused_seconds = Time.timeSinceLevelLoad;
		isPaused = true;
	}
	
	public void resume()
	{
		isPaused = false;
		paused_seconds += Time.timeSinceLevelLoad - start_paused_seconds;
	}
	
		public void SetTimeDuration(float t)
		{	
			timeDelay = t;
		}
	
		public void Increment(float t)	//	Increment timer by time 'float t'
		{	
			// Moving start later takes t off the elapsed time; if start passes the current time,
			// the timer resets.
			start = start + t;
			if(start > Time.timeSinceLevelLoad) //	If overflow occurs.
				reset();
		}
	
		public void Decrement(float t)	//	decrement timer by time 'float t'
		{	
			// Moving start earlier adds t to the elapsed time; below zero, the timer resets.
			start = start - t;
			if(start < 0) // if timer decrements beyond current time.
				reset();
		}
	
		public int GetElapsedTime()
		{			
			if(!isPaused && isStarted)
			{
				seconds = Time.timeSinceLevelLoad - start - paused_seconds;
				return (int)seconds;
			}
			else
				return (int)seconds;
		}
	
	public float GetElapsedSeconds()
	{			
		
		
		if(!isPaused && isStarted)
		{
			seconds = Time.timeSinceLevelLoad - start - paused_seconds;
			return (float)seconds;
		}
		else
			return (float)seconds;
	}
	
		public bool Toggle()	//	Returns true if timer has expired, otherewise false.
		{
			
			
			if(!isPaused && isStarted)
			{
				seconds = Time.timeSinceLevelLoad - start - paused_seconds;
				// Example: with a delay of 0.5, it returns true at 0.52 and stores 0.52, so the
				// next true comes at 1.02 or later.
				if(seconds - startTime >= timeDelay)
				{
					startTime = seconds;
					return true;
				}
			
				else
					return false;
			}
			else
				return false;
		}	
}
