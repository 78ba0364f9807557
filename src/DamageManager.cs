using UnityEngine;

public class DamageManager : MonoBehaviour {

	public EnergyManager energyManagerReference;
	public HealthManager healthManagerReference;
	public SFXManager SFXManagerReference;
	
	/// <summary>
	/// The shield absorbs damage first and the excess goes to health, e.g. damage 30 against shield
	/// 20 removes 20 energy and 10 health.
	/// </summary>
	public void ApplyDamage(float damage) {
		float eCurrent = energyManagerReference.GetEnergy();

		// While boosted, the shield absorbs as if it held twice its energy.
		if (energyManagerReference.energyBoostFlag) {eCurrent *= 2;}

		float hCurrent = healthManagerReference.GetHealth();

		if ( damage > eCurrent ) {

			// calculate raio of damage taken by shield
			float damageRatio = eCurrent / energyManagerReference.maxEnergy;
			if (damageRatio > 1.0f){ damageRatio = 1.0f; }
			
			// remove all energy, enable effect, and move up any left over damage to health
			if (eCurrent > 0.0f) {
				energyManagerReference.RemoveEnergy(eCurrent);
				SFXManagerReference.EnableEnergyShield(damageRatio);
			}
			
			healthManagerReference.RemoveHealth( damage - eCurrent );
		} else {

			// calculate raio of damage taken by shield
			float damageRatio = damage / energyManagerReference.maxEnergy;
			if (damageRatio > 1.0f){ damageRatio = 1.0f; }
			
			energyManagerReference.RemoveEnergy(damage);
			SFXManagerReference.EnableEnergyShield(damageRatio);
		}
	}
}
