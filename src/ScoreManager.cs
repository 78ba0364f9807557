/*
 * Keeps the player's score. StartPoint stamps when a track segment begins, EndPoint turns the
 * elapsed time into points, and AddPoints adds them and pushes the total and a notification to the
 * GUI.
 */
using UnityEngine;

public class ScoreManager : MonoBehaviour {

	public GUIManager GUIManagerReference;

	public int playerScore;

	public int completedTrackSegments;
	public float segmentBaseTime;
	public float segmentBaseScore;

	public float segmentStartTime;
	public float segmentEndTime;
	public float segmentCompletionTime;

	void Start () {
		//Initiate High Score as 0 for first run
		if (!PlayerPrefs.HasKey("HighScore")){
			PlayerPrefs.SetInt("HighScore", 0);
		}
	}

	public void StartPoint()
	{
		segmentStartTime = Time.time;
	}
	
	public void EndPoint()
	{
		completedTrackSegments++;
		segmentEndTime = Time.time;
		segmentCompletionTime = segmentEndTime - segmentStartTime;
		// Faster runs score more: base time 20, base score 100 and a 10 s run give (20/10)*100 =
		// 200, and the cast below drops any fraction.
		float pointsAdded = (segmentBaseTime/segmentCompletionTime) * segmentBaseScore;
		string pointMessage = "Track Segment " + segmentCompletionTime.ToString("#.00") + "s";
		AddPoints((int)pointsAdded,pointMessage);
	}


	public void AddPoints(int points, string notification)
	{
		playerScore += points;
		GUIManagerReference.SetScore (playerScore.ToString ());

		string notifString = "+" + points.ToString () + " " + notification;
		GUIManagerReference.SetScoreNotification (notifString);
	}
}
