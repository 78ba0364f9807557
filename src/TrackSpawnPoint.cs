using UnityEngine;

/// <summary>
/// A spawn point of a track piece: the piece prefabs that may be spawned there.
/// </summary>
public class TrackSpawnPoint : MonoBehaviour {

	public Transform[] trackPieces;
}
