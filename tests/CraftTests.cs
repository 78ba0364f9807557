/*
 * Checks the craft's reactions in a scene from Play.Load. scene.Meet sends trigger messages,
 * scene.Hit deals damage, and Engine.Step or Scene.Frames advance time; HudTests shows a frame is
 * 0.02 s. After each of these, the energy, health, timer, HUD and effect managers are inspected.
 */
using UnityEngine;
using Xunit;

public class CraftTests
{
	[Fact]
	public void ABoostGatePushesAlongItsForwardWhileInsideWithItsEffects()
	{
		Scene scene = Play.Load();
		Transform strip = GameObject.Find("BoostStrip(Clone)").transform;

		scene.Meet(strip, "OnTriggerEnter");
		Assert.True(strip.audio.isPlaying);
		scene.Meet(strip, "OnTriggerStay");
		scene.Meet(strip, "OnTriggerStay");
		// The stub AddForce rule applied once per stay gives 2 × 4000 × 0.02 / 10 = 16 along the
		// strip's forward.
		Assert.True(Play.Near(strip.forward * (2 * 4000 * 0.02f / 10), scene.craft.transform.rigidbody.velocity));
		Assert.True(scene.effects.booststripEffect.isPlaying);
		scene.Meet(strip, "OnTriggerExit");
		Assert.False(scene.effects.booststripEffect.isPlaying);
	}

	[Fact]
	public void ACheckpointAddsTimeOnceWithItsSound()
	{
		Scene scene = Play.Load();
		Scene.Frames(1000);
		Transform checkpoint = GameObject.Find("Checkpoint(Clone)").transform;

		scene.Meet(checkpoint, "OnTriggerEnter");
		// This is a repeat enter on the same checkpoint; the single total of 60 shows that time is
		// added only once.
		scene.Meet(checkpoint, "OnTriggerEnter");

		Assert.Equal(60, scene.timer.timerValue);
		Assert.True(scene.effects.CheckpointSFX.audio.isPlaying);
	}

	[Fact]
	public void ATimePowerupAddsTimePlaysItsSoundAndIsGone()
	{
		Scene scene = Play.Load();
		Scene.Frames(1000);
		Transform powerup = GameObject.Find("TimePowerup").transform;
		Transform set = powerup.parent;

		scene.Meet(powerup, "OnTriggerEnter");

		Assert.Equal(55, scene.timer.timerValue);
		Assert.True(scene.effects.timePowerupAudio.isPlaying);
		Assert.Null(set.FindChild("TimePowerup"));
	}

	[Fact]
	public void AnEnergyPowerupAddsEnergyAndBoostsForItsSecondsCountedOnTheHud()
	{
		Scene scene = Play.Load();
		GUIText boostText = scene.hud.energyPowerupText;

		scene.Meet(GameObject.Find("EnergyPowerup").transform, "OnTriggerEnter");
		Assert.Equal(150, scene.energy.energy);
		Assert.True(scene.energy.energyBoostFlag);
		Assert.True(scene.effects.energyBoost.enableEmission && scene.effects.energyBoost.isPlaying);
		Assert.True(boostText.enabled);
		Assert.Equal("Energy Boost 3s", boostText.text);

		// 51 frames are just over 1 s, so the text reads 2s; 100 more frames pass 3 s in all and
		// end the boost.
		Scene.Frames(51);
		Assert.Equal("Energy Boost 2s", boostText.text);
		Scene.Frames(100);
		Assert.False(boostText.enabled);
		Assert.False(scene.energy.energyBoostFlag);
		Assert.False(scene.effects.energyBoost.enableEmission);
	}

	[Fact]
	public void TheShieldRegrowsAfterTheDelayFasterWhenBoostedAndStaysWithinItsMaximum()
	{
		Scene scene = Play.Load();
		// Energy holds at 50 for 100 frames (2 s). It then regrows about 10 per second, or 15 per
		// second while boosted, and stops at 100 however long it runs.
		scene.Hit(50);

		Scene.Frames(100);
		Assert.Equal(50, scene.energy.energy);
		Scene.Frames(50);
		Assert.InRange(scene.energy.energy, 59.5f, 60.5f);
		scene.energy.energyBoostFlag = true;
		Scene.Frames(50);
		Assert.InRange(scene.energy.energy, 74.5f, 75.5f);
		Scene.Frames(500);
		Assert.Equal(100, scene.energy.energy);
	}

	[Fact]
	public void AHitAboveTheMinimumDrainsTheShieldThenHealth()
	{
		Scene scene = Play.Load();

		// A hit of 10 is at or under the minimum and drains nothing. A hit of 150 empties the
		// 100-point shield and takes the other 50 from health.
		scene.Hit(10);
		Assert.Equal(100, scene.energy.energy);
		scene.Hit(150);

		Assert.Equal(0, scene.energy.energy);
		Assert.Equal(50, scene.health.health);
		Assert.True(scene.effects.energyShield.particleSystem.isPlaying);
	}

	[Fact]
	public void ABoostedShieldAbsorbsAsIfDoubleAndDrainsLess()
	{
		Scene scene = Play.Load();
		scene.energy.energyBoostFlag = true;

		// Boosted, 100 energy absorbs up to 200. A hit of 150 costs no health and 120 energy; a
		// hit of 250 costs 50 health and 160 energy. Each drain is 0.8 of the part absorbed.
		scene.Hit(150);
		Assert.Equal(-20, scene.energy.energy);
		Assert.Equal(100, scene.health.health);
		Engine.Step();
		scene.energy.energy = 100;
		scene.Hit(250);
		Assert.Equal(-60, scene.energy.energy);
		Assert.Equal(50, scene.health.health);
	}

	[Fact]
	public void HealthAtZeroExplodesTheCraftOnceAndStopsTheTimer()
	{
		Scene scene = Play.Load();
		scene.effects.ForwardStandard(1);
		scene.effects.thrusterGlows[0].Play();

		scene.Hit(300);
		Assert.Equal(0, scene.health.health);
		scene.Hit(300);

		Assert.False(scene.timer.runningFlag);
		Assert.False(scene.effects.forwardThrusters[0].particleSystem.enableEmission);
		Assert.False(scene.effects.thrusterGlows[0].isPlaying);
		Assert.Equal(1, Play.CountAndRemove("Explosion(Clone)"));
	}

	[Fact]
	public void RunningOutOfTimeExplodesTheCraftOnce()
	{
		Scene scene = Play.Load();

		// 2600 frames are 52 s, past the 50 s the timer starts with, so time runs out.
		Scene.Frames(2600);
		Assert.Equal("00:000", scene.hud.timerText.text);
		Assert.False(scene.timer.runningFlag);
		Assert.Equal(0, scene.health.health);
		scene.Hit(300);

		Assert.Equal(1, Play.CountAndRemove("Explosion(Clone)"));
	}

	[Fact]
	public void TheCameraEasesTowardTheCameraPointAndTheCraftsRotation()
	{
		Scene scene = Play.Load();
		Transform camera = scene.mainCamera.transform;
		Transform point = scene.craft.transform.FindChild("CameraPoint");
		// After one step about two thirds of this gap remains, so the camera closes about a third
		// of the gap per step.
		float gap = (point.position - camera.position).magnitude;

		Engine.Step();
		Assert.InRange((point.position - camera.position).magnitude / gap, 0.66f, 0.68f);
		Scene.Frames(200);
		Assert.True(Play.Near(scene.craft.transform.rotation, camera.rotation));
	}

	[Fact]
	public void SideThrustersFoldTheirInputToZeroToOne()
	{
		Scene scene = Play.Load();
		SFXManager effects = scene.effects;

		// Inputs fold by magnitude, capped at 1: -1.4 gives the full standard values, and -0.3
		// gives 0.3 of the boost lifetime.
		effects.LeftStandard(-1.4f);
		Assert.Equal(effects.sideStandardLifetime, effects.leftThrusters[0].particleSystem.startLifetime);
		Assert.Equal(effects.sideStandardBaseVolume, effects.leftThrusters[1].audio.volume);
		effects.FrontRightBoost(-0.3f);
		Assert.Equal(effects.sideBoostLifetime * 0.3f, effects.frontRightThruster.particleSystem.startLifetime);
		Assert.True(effects.frontRightThruster.particleSystem.enableEmission && effects.frontRightThruster.audio.isPlaying);
	}

	[Fact]
	public void TheShieldEffectKeepsItsMinimumsAndDropsRequestsDuringItsCooldown()
	{
		Scene scene = Play.Load();
		Transform shield = scene.effects.energyShield;

		// A request of 0.1 sits on the floors of size 2 and volume 0.2. A request straight after
		// is dropped, while one 26 frames later is taken and gives size 8.
		scene.effects.EnableEnergyShield(0.1f);
		Assert.Equal(2, shield.particleSystem.startSize);
		Assert.Equal(0.2f, shield.audio.volume);
		scene.effects.EnableEnergyShield(1);
		Assert.Equal(2, shield.particleSystem.startSize);
		Scene.Frames(26);
		scene.effects.EnableEnergyShield(1);
		Assert.Equal(8, shield.particleSystem.startSize);
	}
}
