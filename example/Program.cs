// The start: loads the scene, runs its frames and delivers what the craft meets, printing what a
// player would see.
using System;
using UnityEngine;

public static class Program
{
	static Scene scene;

	public static void Main()
	{
		scene = Scene.Build();
		// The first frame runs Start everywhere; InitializationManager.Start builds the track and
		// starts the timer, so the pieces listed below exist only after it.
		Engine.Step();
		Console.WriteLine("Track ({0}):", scene.initialization.difficulty);
		foreach (Transform piece in scene.track.spawnedTrackPieces)
		{
			// Difficulty "Medium" gives "MediumTrackSet(Clone)", the name Instantiate gives a
			// copy; set is null where no set was spawned.
			Transform set = piece.FindChild("TrackSetSpawn").FindChild(scene.initialization.difficulty + "TrackSet(Clone)");
			Transform stripSpawn = set == null ? null : set.FindChild("BoostStripSpawn");
			Console.WriteLine("  {0,-20} at {1,-24} {2}{3}{4}", piece.name, piece.position,
				set == null ? "" : set.name + " with " + (stripSpawn.FindChild("BoostStrip(Clone)") ?? stripSpawn.FindChild("LaserTrap(Clone)")).name,
				piece.FindChild("Checkpoint(Clone)") == null ? "" : ", checkpoint",
				piece.FindChild("DirectionSign(Clone)") == null ? "" : ", direction sign");
		}
		Report("run started");

		Transform segment = scene.track.spawnedTrackPieces[1];
		scene.Meet(segment.FindChild("StartPoint"), "OnTriggerEnter");
		// 150 frames of 0.02 s advance Time.time by 3 seconds between the two triggers.
		Scene.Frames(150);
		scene.Meet(segment.FindChild("EndPoint"), "OnTriggerEnter");
		Report("segment end point");

		scene.Meet(GameObject.Find("Checkpoint(Clone)").transform, "OnTriggerEnter");
		Report("checkpoint");
		scene.Meet(GameObject.Find("TimePowerup").transform, "OnTriggerEnter");
		Report("time power-up");
		scene.Meet(GameObject.Find("EnergyPowerup").transform, "OnTriggerEnter");
		Engine.Step();
		Report("energy power-up");
		for (int i = 0; i < 4; i++)
		{
			// 50 frames make one second of Time.time.
			Scene.Frames(50);
			Report("a second later");
		}

		Transform strip = GameObject.Find("BoostStrip(Clone)").transform;
		scene.Meet(strip, "OnTriggerEnter");
		for (int i = 0; i < 5; i++)
		{
			Engine.Step();
			// Sent once per frame while the craft stays inside, as physics would.
			scene.Meet(strip, "OnTriggerStay");
		}
		Report("inside a boost strip");
		scene.Meet(strip, "OnTriggerExit");

		scene.craft.transform.position = GameObject.Find("LaserTrap(Clone)").transform.position;
		// Relative speed 150, delivered while the craft sits on the trap.
		scene.Hit(150);
		Report("hit a laser trap at 150");

		// Steps until the timer stops; HealthManager.Explode, which the timer triggers once time
		// is out, is what stops it.
		while (scene.timer.runningFlag)
		{
			Engine.Step();
		}
		Report("time ran out");
		Console.WriteLine("Explosion at {0}", GameObject.Find("Explosion(Clone)").transform.position);
	}

	static void Report(string moment)
	{
		// Timer, score and boost come from the HUD texts, so each line shows what the player sees.
		GUIText boost = scene.hud.energyPowerupText;
		Console.WriteLine("{0,-24} | timer {1} | score {2} {3} | {4} | energy {5:F1} health {6:F1} speed {7:F1}",
			moment, scene.hud.timerText.text, scene.hud.scoreText.text, scene.hud.scoreNotificationText.text,
			boost.enabled ? boost.text : "no boost", scene.energy.energy, scene.health.health, scene.craft.transform.rigidbody.velocity.magnitude);
	}
}
