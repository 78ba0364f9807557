/*
 * Writes the HUD's four GUIText lines: the timer as seconds and milliseconds joined by a colon, so
 * ("12", "40") shows "12:40", the score, a score notice, and a boost countdown shown only between
 * Display and Hide.
 */
using UnityEngine;

public class GUIManager : MonoBehaviour {

	public GUIText timerText;
	public GUIText scoreText;
	public GUIText scoreNotificationText;
	public GUIText energyPowerupText;

	public void SetTimer(string seconds, string milliseconds) {
		timerText.text = seconds + ":" + milliseconds;
	}

	public void SetScore(string score) {
		scoreText.text = score;
	}

	public void SetScoreNotification(string notification) {
		scoreNotificationText.text = notification;
	}

	public void EnergyPowerupDisplay(int seconds) {
		energyPowerupText.enabled = true;
		energyPowerupText.text = "Energy Boost " + seconds + "s";
	}

	public void EnergyPowerupHide() {
		energyPowerupText.enabled = false;
	}
}
