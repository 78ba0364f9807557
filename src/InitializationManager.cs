/*
 * At Start it builds the track for its difficulty and checkpoint interval range, then starts the
 * timer; SetPlayerSpawnPoint copies a spawn point's position and rotation onto the player.
 */
using UnityEngine;

public class InitializationManager : MonoBehaviour {

	public TrackManager trackManagerReference;
	public TimerManager timerManagerReference;
	public Transform player;

	public string difficulty;
	public int minCheckpointInterval;
	public int maxCheckpointInterval;

	void Start () {
		trackManagerReference.InitializeTrack(difficulty, minCheckpointInterval, maxCheckpointInterval);
		timerManagerReference.StartTimer();
	}

	public void SetPlayerSpawnPoint (Transform spawnPoint) {
		player.position = spawnPoint.position;
		player.rotation = spawnPoint.rotation;
	}
}
