/*
 * Runs a countdown. StartTimer sets the budget and start time, Update displays the remaining time
 * and explodes the player at zero, and AddTime or RemoveTime shift the budget.
 */
using UnityEngine;

public class TimerManager : MonoBehaviour {

	public float maxTimerValue;
	public float timerValue;
	
	public float startTime;
	public float endTime;
	
	public bool runningFlag;

    public PlayerManager playerManagerReference;
	
	public HealthManager healthManagerReference;
	public GUIManager GUIManagerReference;
	public SFXManager SFXManagerReference;


	void Update()
	{
		if (runningFlag) {

			float currentTimerValue = Time.time;
			
			float timeDifference = currentTimerValue - startTime;
			
			// Remaining time is derived every frame, not counted down, so any change to timerValue
			// shows up at once.
			float remainingTime = timerValue - timeDifference;
			
			if(remainingTime <= 0)
			{
				remainingTime = 0;
				healthManagerReference.Explode();
			}

			// Only seconds within a minute are shown: 75.25 s left gives 15 seconds and 250
			// milliseconds.
			int seconds = ((int)remainingTime % 60);
			int milliseconds = ((int)(remainingTime*1000) % 1000);
					
			string currentTimeStringS = string.Format("{0:00}",seconds);
			string currentTimeStringMS = string.Format ("{0:000}",milliseconds);


			GUIManagerReference.SetTimer(currentTimeStringS, currentTimeStringMS);

		}

	}

	public void StartTimer()
	{
		timerValue = maxTimerValue;
		startTime = Time.time;
		runningFlag = true;
	}
	
	public void StopTimer()
	{
		endTime = Time.time;
		runningFlag = false;
	}

	public void AddTime(float x)
	{
		timerValue = timerValue + x;
		
		float currentTimerValue = Time.time;
		
		float timeDifference = currentTimerValue - startTime;
		
		float remainingTime = timerValue - timeDifference;
		
		// Caps remaining time at maxTimerValue: with a max of 30, 20 s left and 15 added, the
		// remaining 35 is cut back by 5.
		if(remainingTime > maxTimerValue)
		{
			float remainder = remainingTime - maxTimerValue;
			timerValue = timerValue - remainder;
		}
	}

	public void RemoveTime(float x)
	{
		timerValue = timerValue - x;
	}
}
