/*
 * At start, spawns either a boost strip or a laser trap at this spawner's position and rotation,
 * parented to it.
 */
using UnityEngine;

public class BoostStripSpawn : MonoBehaviour {

	public Transform boostStripPrefab;
	public Transform laserTrapPrefab;
	public int laserTrapSpawnChance;

	void Start () {
		// The int overload excludes the max, giving 0 to 99; with laserTrapSpawnChance 30, values
		// 0 to 29 (30%) pick the trap.
		int randomNumber = Random.Range(0, 100);

		if (randomNumber >= laserTrapSpawnChance){
			Transform boostStrip = Instantiate(boostStripPrefab,transform.position,transform.rotation) as Transform;
			boostStrip.parent = transform;
		} else {
			Transform laserTrap = Instantiate(laserTrapPrefab,transform.position,transform.rotation) as Transform;
			laserTrap.parent = transform;
		}
	}
}
