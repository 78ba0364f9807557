/*
 * On contact, adds timeValue to the timer, plays the toucher's time sound, then removes itself.
 */
using UnityEngine;

public class TimePowerup : MonoBehaviour {

	public float timeValue;

	void OnTriggerEnter(Collider player) 
	{
		GameObject.Find ("GameManager").GetComponent<TimerManager>().AddTime(timeValue);
		player.GetComponent<SFXManager>().TimePowerup();

		Destroy (gameObject);
	}
}
