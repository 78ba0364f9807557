using UnityEngine;
using System.Collections;

public class EnergyManager : MonoBehaviour {

	public float energy; 	// current shield energy
	public float maxEnergy;	// top shield energy
	public float regenRate;	// how fast (in points) the shield energy should regenerate per sec
	public float regenDelay; // how long (in secs) the ship must wait before the shield starts to regenerate
	public bool energyBoostFlag;
	public int energyBoostTime;

	public SFXManager SFXManagerReference;
	public GUIManager GUIManagerReference;

	private float lastUse; 	// last time(in secs since scene load) the shield was used

	void Start () {
		energy = maxEnergy;
		GUIManagerReference = GameObject.Find("GameManager").GetComponent<GUIManager>();
	}

	void FixedUpdate () {
    	RegenEnergy();
   	}

	public void AddEnergy (float x) {
		energy += x;
	}

	public void RemoveEnergy (float x) {
		// While boosted, a hit drains less energy: 10 damage removes 8.
		if (energyBoostFlag) {x /= 1.25f;}
		energy -= x;
		// Every hit restarts the regen delay.
		lastUse = Time.time;
	}

	public float GetEnergy() {
		return energy;
	}

	public void RegenEnergy() {
   		float RegenR;
   		if (energyBoostFlag) {
   			RegenR = regenRate * 1.5f;
   		} else { 
   			RegenR = regenRate;
   		}
   		// Regen starts only after regenDelay seconds without a hit, and runs 1.5 times faster
   		// while boosted.
   		if( (Time.time - lastUse) > regenDelay && energy < maxEnergy){
			energy += RegenR * Time.fixedDeltaTime;
   		}
   		// Clamping here keeps energy within 0 to maxEnergy after any overshoot from AddEnergy or
   		// RemoveEnergy.
   		if ( energy < 0 ){
   			energy = 0;
   		} else if ( energy > maxEnergy ) {
   			energy = maxEnergy;
   		}
   	}

   	public void EnergyBoost (int i) {
   		if (!energyBoostFlag) { 
   			energyBoostFlag = true;
   			energyBoostTime = i;
   			StartCoroutine(EnergyBoostTimer());
   		} else {
   			// A pickup during an active boost extends the timer instead of starting a second
   			// coroutine.
   			energyBoostTime += i;
   		}
   		GUIManagerReference.EnergyPowerupDisplay(energyBoostTime);

   	}

   	IEnumerator EnergyBoostTimer() { 
      	while( energyBoostTime>0 ){
      		yield return new WaitForSeconds(1.0f);
            energyBoostTime--;
            GUIManagerReference.EnergyPowerupDisplay(energyBoostTime);
         }
         energyBoostFlag = false;
         SFXManagerReference.DisableEnergyBoost();
         GUIManagerReference.EnergyPowerupHide();
   	}
}
