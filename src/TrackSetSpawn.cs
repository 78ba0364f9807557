using UnityEngine;

/// <summary>
/// A place on a track piece where a track set of the run's difficulty may stand.
/// </summary>
public class TrackSetSpawn : MonoBehaviour {

	public Transform[] easyTrackSets;
	public Transform[] mediumTrackSets;
	public Transform[] hardTrackSets;

	public void Spawn (string difficulty) {
		Transform[] trackSets = new Transform[0];
		if (difficulty == "Easy") {
			trackSets = easyTrackSets;
		} else if (difficulty == "Medium") {
			trackSets = mediumTrackSets;
		} else if (difficulty == "Hard") {
			trackSets = hardTrackSets;
		}

		// A difficulty with no sets spawns none.
		if (trackSets.Length > 0) {
			Transform trackSet = Instantiate(trackSets[Random.Range(0, trackSets.Length)], transform.position, transform.rotation) as Transform;
			trackSet.parent = transform;
		}
	}
}
