/*
 * Pickup that adds energy and starts or extends the energy boost on the entering object, then
 * destroys itself.
 */
using UnityEngine;

public class EnergyPowerup : MonoBehaviour {

	public int energyBoostTime;
	public float energyValue = 50.0f;

	void OnTriggerEnter (Collider player) {
		EnergyManager EnergyManagerReference = player.gameObject.GetComponent<EnergyManager>();
		EnergyManagerReference.AddEnergy(energyValue);
		EnergyManagerReference.EnergyBoost(energyBoostTime);
		player.GetComponent<SFXManager>().EnableEnergyBoost();
		// Destroying the pickup stops it being collected again.
		Destroy(gameObject);
	}
}
