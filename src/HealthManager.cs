using UnityEngine;

public class HealthManager : MonoBehaviour {

	public float health; 	// current health
	public float maxHealth;	// top health

	public SFXManager SFXManagerReference;

	private TimerManager timerManagerReference;
	private bool explodedFlag = false;

	void Start () {
		health = maxHealth;
		timerManagerReference = GameObject.Find("GameManager").GetComponent<TimerManager>();
	}

	public float GetHealth() {
		return health;
	}

	public void RemoveHealth (float x) {
		health -= x;
		if (health <= 0) {
			Explode();
		}
	}

	public void Explode() {
		// The flag makes the craft explode only once, though TimerManager calls this every frame
		// while the time is out.
		if (!explodedFlag) {
			explodedFlag = true;
			SFXManagerReference.Explode();
			SFXManagerReference.DisableAllThrusters();
			SFXManagerReference.DisableThrusterGlows();
			health = 0;
			timerManagerReference.StopTimer();
		}
	}
}
