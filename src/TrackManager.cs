using UnityEngine;
using System.Collections.Generic;

public class TrackManager : MonoBehaviour {

	public InitializationManager initializationManagerReference;
	public string difficulty;
	public LayerMask raycastLayerMask;
	public Transform firstTrackPiece;
	public TrackPiece trackPieceReference;
	public Transform checkpointPrefab;

	private int minCheckpointInterval = 0;
	private int maxCheckpointInterval = 0;

	public int checkpointInterval = 0;
	public int checkpointCounter = 0;

	public int maxTrackPieces = 20;
	public int raycastDistance = 900;

	public int straightSpawnChance = 0;
	private int randInt = 0;

	public List<Transform> spawnedTrackPieces = new List<Transform>();

	public void InitializeTrack(string p_difficulty, int p_minCheckpointInterval, int p_maxCheckpointInterval){
		difficulty = p_difficulty;
		minCheckpointInterval = p_minCheckpointInterval;
		maxCheckpointInterval = p_maxCheckpointInterval;
		// Random.Range with ints excludes the upper bound, so the +1 makes the maximum interval
		// reachable; with min 3 and max 5 the result is 3, 4 or 5.
		checkpointInterval = Random.Range (p_minCheckpointInterval, p_maxCheckpointInterval + 1);

		Transform firstSpawn = Instantiate (firstTrackPiece, Vector3.zero, Random.rotation) as Transform;
		spawnedTrackPieces.Add (firstSpawn);

		trackPieceReference = firstSpawn.GetComponent<TrackPiece> ();

		initializationManagerReference.SetPlayerSpawnPoint (firstSpawn.FindChild ("PlayerSpawnPoint"));

		// Starts at 1 because the first piece already fills one slot, so the list ends up holding
		// maxTrackPieces pieces.
		for (int i = 1; i < maxTrackPieces; i++) {
			SpawnLogic ();
		}
	}

	public void TrackSpawn(Transform completedTrackPiece){
		// The index of the completed piece equals how many pieces lie behind it. Passing the piece
		// at index 3 spawns three new pieces and destroys the three oldest, keeping the list
		// length constant. A piece not in the list gives -1, so nothing happens.
		int desiredTrackPieceSpawnsQty = spawnedTrackPieces.IndexOf (completedTrackPiece);

		for (int i = 0; i < desiredTrackPieceSpawnsQty; i++) {
			SpawnLogic ();
			// Index 0 is always the oldest piece, because new pieces are appended at the end and
			// old ones removed from the front.
			Destroy (spawnedTrackPieces [0].gameObject);
			spawnedTrackPieces.RemoveAt (0);
		}
	}

	private void SpawnLogic (){
		bool straightBool = false;

		List <Transform[]> spawnPointsPossible = new List <Transform[]>();

		// A ray that hits nothing on the layer mask within raycastDistance means the direction is
		// clear. Straight is kept out of the list and only used through the straightSpawnChance
		// roll.
		if (!Physics.Raycast(trackPieceReference.raycaster.position, trackPieceReference.raycaster.transform.TransformDirection(Vector3.forward), raycastDistance, raycastLayerMask)){
			straightBool = true;
		}
		if (!Physics.Raycast(trackPieceReference.raycaster.position, trackPieceReference.raycaster.transform.TransformDirection(Vector3.right), raycastDistance, raycastLayerMask)){
			spawnPointsPossible.Add (trackPieceReference.spawnPointsRight);
		}
		if (!Physics.Raycast(trackPieceReference.raycaster.position, trackPieceReference.raycaster.transform.TransformDirection(Vector3.left), raycastDistance, raycastLayerMask)){
			spawnPointsPossible.Add (trackPieceReference.spawnPointsLeft);
		}
		if (!Physics.Raycast(trackPieceReference.raycaster.position, trackPieceReference.raycaster.transform.TransformDirection(Vector3.up), raycastDistance, raycastLayerMask)){
			spawnPointsPossible.Add (trackPieceReference.spawnPointsUp);
		}
		if (!Physics.Raycast(trackPieceReference.raycaster.position, trackPieceReference.raycaster.transform.TransformDirection(Vector3.down), raycastDistance, raycastLayerMask)){
			spawnPointsPossible.Add (trackPieceReference.spawnPointsDown);
		}

		if (straightBool) {
			randInt = Random.Range (0, 100);

			// straightSpawnChance works as a percentage: 0 never picks straight, 100 or more
			// always does when straight is clear. Straight is also taken when no turn is clear.
			if (randInt < straightSpawnChance || spawnPointsPossible.Count == 0) {
				Transform[] spawnPointArray = trackPieceReference.spawnPointsStraight;
				Spawn (spawnPointArray);
			} else {
				randInt = Random.Range (0, spawnPointsPossible.Count);
				Transform[] spawnPointArray = spawnPointsPossible [randInt];
				Spawn (spawnPointArray);
			}
		} else {
			// With every direction blocked, Count is 0, Range returns 0 and indexing the empty list
			// throws.
			randInt = Random.Range (0, spawnPointsPossible.Count);
			Transform[] spawnPointArray = spawnPointsPossible [randInt];
			Spawn (spawnPointArray);
		}
	}

	private void Spawn (Transform[] spawnPointArray){
		randInt = Random.Range (0, spawnPointArray.Length);

		TrackSpawnPoint trackSpawnPointScript = spawnPointArray [randInt].GetComponent<TrackSpawnPoint> ();

		randInt = Random.Range (0, trackSpawnPointScript.trackPieces.Length);

		Transform trackPieceBackup = trackSpawnPointScript.trackPieces [randInt];

		// Index randInt is drawn once and shared with trackPieceBackup, so the backup is the same
		// prefab that was just placed.
		Transform spawnedTrackPiece = Instantiate (trackSpawnPointScript.trackPieces [randInt], trackSpawnPointScript.transform.position, trackSpawnPointScript.transform.rotation) as Transform;

		// This checks the piece spawned before, not the new one, so the sign goes on the piece
		// that comes after a jump.
		if (trackPieceReference.isJump) {
			spawnedTrackPiece.GetComponent<TrackPiece> ().InstantiateDirectionSign ();
		}

		//our new track piece reference is the one we just spawned
		trackPieceReference = spawnedTrackPiece.GetComponent<TrackPiece> ();
		trackPieceReference.SpawnTrackSets (difficulty);
		spawnedTrackPieces.Add (spawnedTrackPiece);


		//we go through all the spawnPoints that were chosen in our newly spawned track piece
		for (int i = 0; i < trackPieceReference.spawnPointsStraight.Length; i++) {
			//and we go through every single track piece that was possible to spawn in said spawnPointArray
			trackSpawnPointScript = trackPieceReference.spawnPointsStraight [i].GetComponent<TrackSpawnPoint> ();
			for (int j = 0; j < trackSpawnPointScript.trackPieces.Length; j++) {
				//we ask these pieces if they are the backup, the default one, or just something that is in the way
				string trackPieceTitle = trackSpawnPointScript.trackPieces [j].ToString ();
				// Entries whose name contains "Clone" are scene instances, not prefabs; each one
				// is replaced by the backup prefab so a later spawn from this point uses a prefab.
				if (trackPieceTitle.Contains ("Clone")) { //and if it turns out it wasn't in the way
					trackSpawnPointScript.trackPieces [j] = trackPieceBackup;	//then we revert whatever we changed in there with said backup piece
				}//THE PURPOSE OF ALL THIS IS FOR OUR NEW TRACK PIECES NOT TO SPAWN IN THE TRACK PIECES THAT WERE RIGHTO N THE WAY OF OTHER SPAWNS
			}
		}
		for (int i = 0; i < trackPieceReference.spawnPointsRight.Length; i++) {
			trackSpawnPointScript = trackPieceReference.spawnPointsRight [i].GetComponent<TrackSpawnPoint> ();
			for (int j = 0; j < trackSpawnPointScript.trackPieces.Length; j++) {
				string trackPieceTitle = trackSpawnPointScript.trackPieces [j].ToString ();
				if (trackPieceTitle.Contains ("Clone")) {
					trackSpawnPointScript.trackPieces [j] = trackPieceBackup;
				}
			}
		}
		for (int i = 0; i < trackPieceReference.spawnPointsLeft.Length; i++) {
			trackSpawnPointScript = trackPieceReference.spawnPointsLeft [i].GetComponent<TrackSpawnPoint> ();
			for (int j = 0; j < trackSpawnPointScript.trackPieces.Length; j++) {
				string trackPieceTitle = trackSpawnPointScript.trackPieces [j].ToString ();
				if (trackPieceTitle.Contains ("Clone")) {
					trackSpawnPointScript.trackPieces [j] = trackPieceBackup;
				}
			}
		}
		for (int i = 0; i < trackPieceReference.spawnPointsUp.Length; i++) {
			trackSpawnPointScript = trackPieceReference.spawnPointsUp [i].GetComponent<TrackSpawnPoint> ();
			for (int j = 0; j < trackSpawnPointScript.trackPieces.Length; j++) {
				string trackPieceTitle = trackSpawnPointScript.trackPieces [j].ToString ();
				if (trackPieceTitle.Contains ("Clone")) {
					trackSpawnPointScript.trackPieces [j] = trackPieceBackup;
				}
			}
		}
		for (int i = 0; i < trackPieceReference.spawnPointsDown.Length; i++) {
			trackSpawnPointScript = trackPieceReference.spawnPointsDown [i].GetComponent<TrackSpawnPoint> ();
			for (int j = 0; j < trackSpawnPointScript.trackPieces.Length; j++) {
				string trackPieceTitle = trackSpawnPointScript.trackPieces [j].ToString ();
				if (trackPieceTitle.Contains ("Clone")) {
					trackSpawnPointScript.trackPieces [j] = trackPieceBackup;
				}
			}
		}


		//if the checkpoint counter is less than the current checkpoint spawn interval
		if (checkpointCounter < checkpointInterval) {
			checkpointCounter++;
		}
		//else, if the checkpoint counter is already at said interval then we are gonna spawn a checkpoint
		else {
			//we recalculate a new random spawn interval for the checkpoints
			checkpointCounter = 0;
			checkpointInterval = Random.Range (minCheckpointInterval, maxCheckpointInterval + 1);

			//instanciate a checpoint and set it's parent to the track piece
			Transform spawnedCheckpoint = Instantiate (checkpointPrefab, spawnedTrackPiece.position, spawnedTrackPiece.rotation) as Transform;
			// Parenting to the piece means the checkpoint is destroyed with it when TrackSpawn
			// removes that piece.
			spawnedCheckpoint.parent = spawnedTrackPiece.transform;
		}
	}
}
