/*
 * Holds a piece's per-direction spawn points and raycaster, which TrackManager reads to place the
 * next piece, then calls SpawnTrackSets with its difficulty, and InstantiateDirectionSign when the
 * previous piece is a jump.
 */
using UnityEngine;

public class TrackPiece : MonoBehaviour {

	public Transform[] spawnPointsStraight;
	public Transform[] spawnPointsRight;
	public Transform[] spawnPointsLeft;
	public Transform[] spawnPointsUp;
	public Transform[] spawnPointsDown;

	public Transform raycaster;

	public Transform directionSignPrefab;

	public bool isJump = false;

	public TrackSetSpawn[] trackSetSpawns;

	public void SpawnTrackSets(string difficulty){
		for (int i = 0; i < trackSetSpawns.Length; i++) {
			trackSetSpawns [i].Spawn (difficulty);
		}
	}

	public void InstantiateDirectionSign(){
		Transform spawnedDirectionSign = Instantiate (directionSignPrefab, transform.position, transform.rotation) as Transform;
		// Parenting makes the sign follow this piece and get destroyed with it.
		spawnedDirectionSign.parent = transform;
	}
}
