/*
 * Starts segment timing on the GameManager's ScoreManager at the first trigger entry, and ignores
 * any later entries.
 */
using UnityEngine;

public class StartPointTrigger : MonoBehaviour {
	
	private ScoreManager scoreManagerReference;

	private bool enabledFlag = true;
	
	// Use this for initialization
	void Start () 
	{
		scoreManagerReference = GameObject.Find("GameManager").GetComponent<ScoreManager> ();
	}

	void OnTriggerEnter(Collider player) 
	{
		if (enabledFlag) {
			scoreManagerReference.StartPoint();
			enabledFlag = false;
		}
	}
}
