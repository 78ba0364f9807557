/*
 * Trigger that, when something enters, adds timeToAdd to the GameManager's TimerManager and plays
 * a checkpoint sound on the entering collider.
 */
using UnityEngine;

public class AddTimeTrigger : MonoBehaviour {

	public float timeToAdd;
	private TimerManager timerManagerReference;

	// Use this for initialization
	void Start () {
		timerManagerReference = GameObject.Find("GameManager").GetComponent<TimerManager>();
	}

	void OnTriggerEnter (Collider player) {
		timerManagerReference.AddTime(timeToAdd);
		player.GetComponent<SFXManager>().Checkpoint();
		// Disabling the collider makes the bonus one-shot.
		this.collider.enabled = false;
	}
}
