/*
 * Turns collisions faster than velocityMin into damage proportional to impact speed and passes it
 * to DamageManager.
 */
using UnityEngine;

public class CollisionManager : MonoBehaviour {

	public DamageManager damageManagerReference;
	public float damageMulti;
	public float velocityMin;

	void OnCollisionEnter (Collision collision) {
		if ( collision.relativeVelocity.magnitude > velocityMin ) {
			// For example, relative speed 20 with damageMulti 2 deals 40.
			float damage = collision.relativeVelocity.magnitude * damageMulti;
			damageManagerReference.ApplyDamage(damage);
		}
	}
}
