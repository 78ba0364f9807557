/*
 * Reports reaching the end point to the GameManager's ScoreManager once.
 */
using UnityEngine;

public class EndPointTrigger : MonoBehaviour {

	private ScoreManager scoreManagerReference;
	private bool enabledFlag = true; 

	void Start () {
		scoreManagerReference = GameObject.Find("GameManager").GetComponent<ScoreManager>();
	}

	void OnTriggerEnter (Collider player) {
		if (enabledFlag) { 
			scoreManagerReference.EndPoint();
			// Clearing the flag blocks repeat EndPoint calls while the collider stays active.
			enabledFlag = false;
		}
	}
}
