/*
 * Gate that plays its own sound on entry and pushes a collider along its forward axis while it
 * stays inside.
 */
using UnityEngine;

public class BoostGate : MonoBehaviour {

	public float boostForce = 4000.0f;

	void OnTriggerEnter(Collider player) {
   		 transform.audio.Play();
   	}

	void OnTriggerStay(Collider player) {
   		 // Force is added on every stay callback, so the total push grows with time spent inside.
   		 player.rigidbody.AddForce(transform.forward * boostForce);
   		 player.transform.GetComponent<SFXManager>().EnableBooststripEffect();
   	}

	void OnTriggerExit(Collider player) {
   		 player.transform.GetComponent<SFXManager>().DisableBooststripEffect();
   	}
}
