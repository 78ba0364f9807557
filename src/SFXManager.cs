using UnityEngine;
using System.Collections;

/// <summary>
/// Plays the craft's effects: thruster particles and their looping sounds, shield, power-up
/// effects, warnings and explosion. Each thruster and effect Transform used here needs a
/// ParticleSystem and an AudioSource on the same GameObject.
/// </summary>
public class SFXManager : MonoBehaviour {

	//EXPLOSIONS
	public Transform explosionPrefab;

	//POWERUPS
	public Transform energyShield;

	public float energyShieldBaseVolume;
	public float energyShieldMinVolume;

	public float energyShieldSize;
	public float energyShieldMinSize;

	public float energyShieldCooldown;

	/// <summary>
	/// True from the moment a shield starts until energyShieldCooldown seconds later. Shield
	/// requests in that window are dropped, not queued.
	/// </summary>
	private bool energyShieldActiveFlag;

	public ParticleSystem energyBoost;
	public ParticleSystem healthRegen;

	//BOOSTSTRIP EFFECT
	public ParticleSystem booststripEffect;

	//THRUSTER GLOWS
	public ParticleSystem[] thrusterGlows;

	//FORWARD THRUSTERS
	public Transform[] forwardThrusters; //Array of Forward Thrusters

	public float forwardStandardSize; //Size of the Thruster Particle for Standard Forwards Thrust
	public float forwardStandardLifetime; //Lifetime of the Thruster Particle for Standard Forwards Thrust
	public float forwardStandardBaseVolume;

	public float forwardBoostSize; //Size of the Thruster Particle for Boost Forwards Thrust
	public float forwardBoostLifetime; //Lifetime of the Thruster Particle for Boost Forwards Thrust
	public float forwardBoostBaseVolume;

	//BACKWARDS THRUSTERS
	public Transform[] backwardThrusters; //Array of Backwards Thrusters

	public float backwardStandardSize; //Size of the Thruster Particle for Standard Backwards Thrust
	public float backwardStandardLifetime; //Lifetime of the Thruster Particle for Standard Backwards Thrust
	public float backwardStandardBaseVolume;

	public float backwardBoostSize; //Size of the Thruster Particle for Boost Backwards Thrust
	public float backwardBoostLifetime; //Lifetime of the Thruster Particle for Boost Backwards Thrust
	public float backwardBoostBaseVolume;

	//SIDE THRUSTERS
	public Transform[] leftThrusters;
	public Transform[] rightThrusters;

	public Transform frontLeftThruster;
	public Transform frontRightThruster;
	public Transform backLeftThruster;
	public Transform backRightThruster;

	public float sideStandardSize; //Size of the Thruster Particle for Standard Sideways Thrust
	public float sideStandardLifetime; //Lifetime of the Thruster Particle for Standard Sideways Thrust
	public float sideStandardBaseVolume;

	public float sideBoostSize; //Size of the Thruster Particle for Boost Sideways Thrust
	public float sideBoostLifetime; //Lifetime of the Thruster Particle for Boost Sideways Thrust
	public float sideBoostBaseVolume;

	//UP THRUSTERS
	public Transform[] upThrusters;

	public float upStandardSize;
	public float upStandardLifetime;
	public float upStandardBaseVolume;

	public float upBoostSize;
	public float upBoostLifetime;
	public float upBoostBaseVolume;

	//POWERUPS
	public AudioSource timePowerupAudio;

	public AudioSource energyPowerupAudio;
	public AudioSource healthPowerupAudio;

	//AIRBORNE WARNING
	public AudioSource airborneWarning;

	//CHECKPOINT EFFECTS
	public Transform CheckpointSFX; //Checkpoint


	public void TimePowerup()
	{
		timePowerupAudio.Play();
	}

	/// <summary>
	/// Called repeatedly while airborne. The guard keeps the clip from restarting from its start on
	/// every call.
	/// </summary>
	public void AirborneWarningPlay()
	{
		if(!airborneWarning.isPlaying)
		{
			airborneWarning.Play();
		}
	}

	public void AirborneWarningStop()
	{
		airborneWarning.Stop();
	}

	//EXPLOSIONS
	public void Explode() {
		// The explosion is spawned at this object's position and rotation without a parent, so it
		// stays put when the craft moves or is destroyed.
		Instantiate (explosionPrefab, this.transform.position, this.transform.rotation);
	}

	/// <summary>
	/// Size and volume scale with multi but never go below their minimums. Example: size 4, min 2
	/// and multi 0.25 give 1, which is raised to 2. Volume has no upper bound here.
	/// </summary>
	public void EnableEnergyShield(float multi)
	{
		if(!energyShieldActiveFlag)
		{
			float tsize = energyShieldSize*multi;

			if(tsize < energyShieldMinSize)
			{
				tsize = energyShieldMinSize;
			}

			energyShield.particleSystem.startSize = tsize;
			energyShield.particleSystem.Play();

			float tvol = energyShieldBaseVolume * multi;
			if(tvol<energyShieldMinVolume)
			{
				tvol = energyShieldMinVolume;
			}

			energyShield.audio.volume = tvol;
			energyShield.audio.Play();

			// StartCoroutine runs the coroutine up to its first yield at once, so the flag is
			// already set when this method returns. A second call in the same frame is ignored.
			StartCoroutine(EnergyShieldCooldown());
		}
	}


	private IEnumerator EnergyShieldCooldown() {
		energyShieldActiveFlag = true; //Energy Shield will not be created again while the cooldown is running
		// The wait uses scaled time, so with timeScale 0 the cooldown does not end.
		yield return new WaitForSeconds(energyShieldCooldown);
		energyShieldActiveFlag = false;
	}


	/// <summary>
	/// Play covers a system that was stopped. Emission is switched on again because
	/// DisableEnergyBoost only turns it off.
	/// </summary>
	public void EnableEnergyBoost()
	{
		energyBoost.Play();
		energyBoost.enableEmission = true;
		energyPowerupAudio.Play();
	}

	/// <summary>
	/// Only emission stops. Live particles fade out and the system keeps playing, so the next
	/// Enable resumes it.
	/// </summary>
	public void DisableEnergyBoost()
	{
		energyBoost.enableEmission = false;
	}


	public void EnableHealthRegen()
	{
		healthRegen.Play();
		healthRegen.enableEmission = true;
		healthPowerupAudio.Play();
	}

	public void DisableHealthRegen()
	{
		healthRegen.enableEmission = false;
	}

	public void EnableBooststripEffect()
	{
		booststripEffect.Play();
		booststripEffect.enableEmission = true;
	}

	/// <summary>
	/// Unlike the other Disable methods this calls Stop, which also ends emission and lets existing
	/// particles finish.
	/// </summary>
	public void DisableBooststripEffect()
	{
		booststripEffect.Stop();
	}


	/// <summary>
	/// Needs an AudioSource on the CheckpointSFX object. Each call restarts the clip.
	/// </summary>
	public void Checkpoint() {
		CheckpointSFX.audio.Play ();
	}


	/// <summary>
	/// Turns off emission and audio for the forward, backward, left, right, corner and up
	/// thrusters, plus the energy boost and health regen emission.
	/// </summary>
	public void DisableAllThrusters()
	{
		DisableForwardThrusters ();
		DisableBackwardThrusters ();
		DisableFrontLeft ();
		DisableBackLeft ();
		DisableFrontRight ();
		DisableBackRight ();
		DisableLeftThrusters ();
		DisableRightThrusters ();
		DisableUpThrusters ();
		DisableEnergyBoost ();
		DisableHealthRegen();
	}

	/// <summary>
	/// Stop then Clear removes glow particles that are already alive at once, rather than letting
	/// them fade as the thruster Disable methods do.
	/// </summary>
	public void DisableThrusterGlows()
	{
		foreach (ParticleSystem particleSys in thrusterGlows) 
		{
			particleSys.Stop();
			particleSys.Clear();
		}
	}

	//FORWARD THRUSTERS
	public void EnableForwardThrusters(){
		foreach (Transform fThruster in forwardThrusters) {
			fThruster.particleSystem.Play ();
			fThruster.particleSystem.enableEmission = true;
		}
	}

	/// <summary>
	/// Audio is muted by volume rather than stopped. The loop keeps running, so the next Standard
	/// or Boost call brings it back without restarting the clip.
	/// </summary>
	public void DisableForwardThrusters()
	{
		foreach (Transform fThruster in forwardThrusters) {
			fThruster.particleSystem.enableEmission = false;
			fThruster.audio.volume = 0f;
		}
	}

	/// <summary>
	/// v scales particle lifetime and volume but not size, and is used as given with no Abs or
	/// clamp. Example: forwardStandardLifetime 0.5 and v 0.6 give a lifetime of 0.3. Boost differs
	/// only in its size, lifetime and volume values and a higher pitch.
	/// </summary>
	public void ForwardStandard(float v){
		foreach (Transform fThruster in forwardThrusters) { //Loop through each Front Thruster in the Forward Thruster Array
			fThruster.particleSystem.startSize = forwardStandardSize; //Set Size to Standard Value
			fThruster.particleSystem.startLifetime = forwardStandardLifetime*v; //Set Lifetime to Standard Value
			fThruster.audio.volume = forwardStandardBaseVolume*v;
			fThruster.audio.pitch = 0.7f;
			// Play restarts a clip that is already playing, so it is started only when idle.
			// Repeated calls then change volume and pitch without restarting the sound.
			if(!fThruster.audio.isPlaying)
			{
				fThruster.audio.Play();
			}
		}
		// Particle values are set before emission is turned on, so the first particles emitted
		// already use them.
		EnableForwardThrusters (); //Enable Forward Thrusters
	}

	public void ForwardBoost(float v){
		foreach (Transform fThruster in forwardThrusters) { //Loop through each Front Thruster in the Forward Thruster Array
			fThruster.particleSystem.startSize = forwardBoostSize; //Set Size to Boost Value
			fThruster.particleSystem.startLifetime = forwardBoostLifetime*v; //Set Lifetime to Boost Value
			fThruster.audio.volume = forwardBoostBaseVolume*v;
			fThruster.audio.pitch = 0.8f;
			if(!fThruster.audio.isPlaying)
			{
				fThruster.audio.Play();
			}
		}
		EnableForwardThrusters (); //Enable Forward Thrusters
	}

	//BACKWARD THRUSTERS
	public void EnableBackwardThrusters(){
		foreach (Transform bThruster in backwardThrusters) {
			bThruster.particleSystem.Play ();
			bThruster.particleSystem.enableEmission = true;
		}
	}
	
	public void DisableBackwardThrusters()
	{
		foreach (Transform bThruster in backwardThrusters) {
			bThruster.particleSystem.enableEmission = false;
			bThruster.particleSystem.audio.volume = 0f;
		}
	}

	public void BackwardStandard(float v){
		// Abs lets a negative input drive these thrusters like a positive one. The value is not
		// capped at 1.
		v = Mathf.Abs(v);
		foreach (Transform bThruster in backwardThrusters) { //Loop through each Backwards Thruster in the Backwards Thruster Array
			bThruster.particleSystem.startSize = backwardStandardSize; //Set Size to Standard Value
			bThruster.particleSystem.startLifetime = backwardStandardLifetime*v; //Set Lifetime to Standard Value
			bThruster.audio.volume = backwardStandardBaseVolume*v;
			bThruster.audio.pitch = 1.1f;
			if(!bThruster.audio.isPlaying)
			{
				bThruster.audio.Play();
			}
		}
		EnableBackwardThrusters(); //Enable Backwards Thrusters
	}
	
	public void BackwardBoost(float v){
		v = Mathf.Abs(v);
		foreach (Transform bThruster in backwardThrusters) { //Loop through each Backwards Thruster in the Backwards Thruster Array
			bThruster.particleSystem.startSize = backwardBoostSize; //Set Size to Boost Value
			bThruster.particleSystem.startLifetime = backwardBoostLifetime*v; //Set Lifetime to Boost Value
			bThruster.audio.volume = backwardBoostBaseVolume*v;
			bThruster.audio.pitch = 1.2f;
			if(!bThruster.audio.isPlaying)
			{
				bThruster.audio.Play();
			}
		}
		EnableBackwardThrusters(); //Enable Backwards Thrusters
	}

	//LEFT THRUSTER PARTICLES
	public void EnableLeftThrusters(){
		foreach (Transform lThruster in leftThrusters) {
			lThruster.particleSystem.Play ();
			lThruster.particleSystem.enableEmission = true;
		}
	}

	public void DisableLeftThrusters()
	{
		foreach (Transform lThruster in leftThrusters) {
			lThruster.particleSystem.enableEmission = false;
			lThruster.audio.volume = 0f;
		}
	}
	
	/// <summary>
	/// Input is folded to 0..1: Abs, then capped at 1. Example: -1.4 becomes 1 and -0.3 becomes
	/// 0.3, so lifetime is sideStandardLifetime*0.3. The right and corner methods fold it the same
	/// way.
	/// </summary>
	public void LeftStandard(float h){
		h = Mathf.Abs(h);
		if(h>1)
		{
			h = 1;
		}
		foreach (Transform lThruster in leftThrusters) { //Loop through each Left Thruster in the Left Thruster Array
			lThruster.particleSystem.startSize = sideStandardSize; //Set Size to Standard Value
			lThruster.particleSystem.startLifetime = sideStandardLifetime*h; //Set Lifetime to Standard Value
			lThruster.audio.volume = sideStandardBaseVolume*h;
			lThruster.audio.pitch = 0.9f;
			if(!lThruster.audio.isPlaying)
			{
				lThruster.audio.Play();
			}
		}
		EnableLeftThrusters (); //Enable Left Thrusters
	}
	
	public void LeftBoost(float h){
		h = Mathf.Abs(h);
		if(h>1)
		{
			h = 1;
		}
		foreach (Transform lThruster in leftThrusters) { //Loop through each Left Thruster in the Left Thruster Array
			lThruster.particleSystem.startSize = sideBoostSize; //Set Size to Boost Value
			lThruster.particleSystem.startLifetime = sideBoostLifetime*h; //Set Lifetime to Boost Value
			lThruster.audio.volume = sideBoostBaseVolume*h;
			lThruster.audio.pitch = 1f;
			if(!lThruster.audio.isPlaying)
			{
				lThruster.audio.Play();
			}
		}
		EnableLeftThrusters (); //Enable Left Thrusters
	}


	/// <summary>
	/// Single-corner version of the side thrust. It uses the same side size, lifetime, volume and
	/// pitch values on one Transform.
	/// </summary>
	public void FrontLeftStandard(float h){
		h = Mathf.Abs(h);
		if(h>1)
		{
			h = 1;
		}
		frontLeftThruster.particleSystem.startSize = sideStandardSize; //Set Size to Standard Value
		frontLeftThruster.particleSystem.startLifetime = sideStandardLifetime*h; //Set Lifetime to Standard Value
		frontLeftThruster.audio.volume = sideStandardBaseVolume*h;
		frontLeftThruster.audio.pitch = 0.9f;
		if(!frontLeftThruster.audio.isPlaying)
		{
			frontLeftThruster.audio.Play();
		}
		frontLeftThruster.particleSystem.Play ();
		frontLeftThruster.particleSystem.enableEmission = true;
	}
	
	public void FrontLeftBoost(float h){
		h = Mathf.Abs(h);
		if(h>1)
		{
			h = 1;
		}

		frontLeftThruster.particleSystem.startSize = sideBoostSize; //Set Size to Boost Value
		frontLeftThruster.particleSystem.startLifetime = sideBoostLifetime*h; //Set Lifetime to Boost Value
		frontLeftThruster.audio.volume = sideBoostBaseVolume*h;
		frontLeftThruster.audio.pitch = 1f;
		if(!frontLeftThruster.audio.isPlaying)
		{
			frontLeftThruster.audio.Play();
		}
		frontLeftThruster.particleSystem.Play ();
		frontLeftThruster.particleSystem.enableEmission = true;
	}
	
	public void DisableFrontLeft()
	{
		frontLeftThruster.particleSystem.enableEmission = false;
		frontLeftThruster.audio.volume = 0f;
	}

	public void BackLeftStandard(float h){
		h = Mathf.Abs(h);
		if(h>1)
		{
			h = 1;
		}
		backLeftThruster.particleSystem.startSize = sideStandardSize; //Set Size to Standard Value
		backLeftThruster.particleSystem.startLifetime = sideStandardLifetime*h; //Set Lifetime to Standard Value
		backLeftThruster.audio.volume = sideStandardBaseVolume*h;
		backLeftThruster.audio.pitch = 0.9f;
		if(!backLeftThruster.audio.isPlaying)
		{
			backLeftThruster.audio.Play();
		}
		backLeftThruster.particleSystem.Play ();
		backLeftThruster.particleSystem.enableEmission = true;
	}
	
	public void BackLeftBoost(float h){
		h = Mathf.Abs(h);
		if(h>1)
		{
			h = 1;
		}
		
		backLeftThruster.particleSystem.startSize = sideBoostSize; //Set Size to Boost Value
		backLeftThruster.particleSystem.startLifetime = sideBoostLifetime*h; //Set Lifetime to Boost Value
		backLeftThruster.audio.volume = sideBoostBaseVolume*h;
		backLeftThruster.audio.pitch = 1f;
		if(!backLeftThruster.audio.isPlaying)
		{
			backLeftThruster.audio.Play();
		}
		backLeftThruster.particleSystem.Play ();
		backLeftThruster.particleSystem.enableEmission = true;
	}
	
	public void DisableBackLeft()
	{
		backLeftThruster.particleSystem.enableEmission = false;
		backLeftThruster.audio.volume = 0f;
	}


	//RIGHT THRUSTER PARTICLES

	public void EnableRightThrusters(){
		foreach (Transform rThruster in rightThrusters) {
			rThruster.particleSystem.Play();
			rThruster.particleSystem.enableEmission = true;
		}
	}

	public void DisableRightThrusters()
	{
		foreach (Transform rThruster in rightThrusters) {
			rThruster.particleSystem.enableEmission = false;
			rThruster.audio.volume = 0f;
		}		
	}
	
	public void RightStandard(float h){
		h = Mathf.Abs(h);
		if(h>1)
		{
			h = 1;
		}
		foreach (Transform rThruster in rightThrusters) { //Loop through each Right Thruster in the Right Thruster Array
			rThruster.particleSystem.startSize = sideStandardSize; //Set Size to Standard Value
			rThruster.particleSystem.startLifetime = sideStandardLifetime*h; //Set Lifetime to Standard Value
			rThruster.audio.volume = sideStandardBaseVolume*h;
			rThruster.audio.pitch = 0.9f;
			if(!rThruster.audio.isPlaying)
			{
				rThruster.audio.Play();
			}
		}
		EnableRightThrusters (); //Enable Right Thrusters
	}
	
	public void RightBoost(float h){
		h = Mathf.Abs(h);
		if(h>1)
		{
			h = 1;
		}
		foreach (Transform rThruster in rightThrusters) { //Loop through each Right Thruster in the Right Thruster Array
			rThruster.particleSystem.startSize = sideBoostSize; //Set Size to Boost Value
			rThruster.particleSystem.startLifetime = sideBoostLifetime*h; //Set Lifetime to Boost Value
			rThruster.audio.volume = sideBoostBaseVolume*h;
			rThruster.audio.pitch = 1f;
			if(!rThruster.audio.isPlaying)
			{
				rThruster.audio.Play();
			}
		}
		EnableRightThrusters (); //Enable Right Thrusters
	}

	public void FrontRightStandard(float h){
		h = Mathf.Abs(h);
		if(h>1)
		{
			h = 1;
		}
		frontRightThruster.particleSystem.startSize = sideStandardSize; //Set Size to Standard Value
		frontRightThruster.particleSystem.startLifetime = sideStandardLifetime*h; //Set Lifetime to Standard Value
		frontRightThruster.audio.volume = sideStandardBaseVolume*h;
		frontRightThruster.audio.pitch = 0.9f;
		if(!frontRightThruster.audio.isPlaying)
		{
			frontRightThruster.audio.Play();
		}
		frontRightThruster.particleSystem.Play ();
		frontRightThruster.particleSystem.enableEmission = true;
	}
	
	public void FrontRightBoost(float h){
		h = Mathf.Abs(h);
		if(h>1)
		{
			h = 1;
		}
		frontRightThruster.particleSystem.startSize = sideBoostSize; //Set Size to Boost Value
		frontRightThruster.particleSystem.startLifetime = sideBoostLifetime*h; //Set Lifetime to Boost Value
		frontRightThruster.audio.volume = sideBoostBaseVolume*h;
		frontRightThruster.audio.pitch = 1f;
		if(!frontRightThruster.audio.isPlaying)
		{
			frontRightThruster.audio.Play();
		}
		frontRightThruster.particleSystem.Play ();
		frontRightThruster.particleSystem.enableEmission = true;
	}
	
	public void DisableFrontRight()
	{
		frontRightThruster.particleSystem.enableEmission = false;
		frontRightThruster.audio.volume = 0f;	
	}

	
	public void BackRightStandard(float h){
		h = Mathf.Abs(h);
		if(h>1)
		{
			h = 1;
		}
		backRightThruster.particleSystem.startSize = sideStandardSize; //Set Size to Standard Value
		backRightThruster.particleSystem.startLifetime = sideStandardLifetime*h; //Set Lifetime to Standard Value
		backRightThruster.audio.volume = sideStandardBaseVolume*h;
		backRightThruster.audio.pitch = 0.9f;
		if(!backRightThruster.audio.isPlaying)
		{
			backRightThruster.audio.Play();
		}
		backRightThruster.particleSystem.Play ();
		backRightThruster.particleSystem.enableEmission = true;
	}
	
	public void BackRightBoost(float h){
		h = Mathf.Abs(h);
		if(h>1)
		{
			h = 1;
		}
		
		backRightThruster.particleSystem.startSize = sideBoostSize; //Set Size to Boost Value
		backRightThruster.particleSystem.startLifetime = sideBoostLifetime*h; //Set Lifetime to Boost Value
		backRightThruster.audio.volume = sideBoostBaseVolume*h;
		backRightThruster.audio.pitch = 1f;
		if(!backRightThruster.audio.isPlaying)
		{
			backRightThruster.audio.Play();
		}
		backRightThruster.particleSystem.Play ();
		backRightThruster.particleSystem.enableEmission = true;
	}
	
	public void DisableBackRight()
	{
		backRightThruster.particleSystem.enableEmission = false;
		backRightThruster.audio.volume = 0f;

	}

		
	//UP THRUSTERS
	public void DisableUpThrusters()
	{
		foreach (Transform uThruster in upThrusters) {
			uThruster.particleSystem.enableEmission = false;
			uThruster.audio.volume = 0f;
		}	
	}

	public void EnableUpThrusters(){
		foreach (Transform uThruster in upThrusters) {
			uThruster.particleSystem.Play ();
			uThruster.particleSystem.enableEmission = true;
		}
	}

	/// <summary>
	/// Unlike the other directions, up thrust takes no input. Size, lifetime and volume are fixed
	/// values.
	/// </summary>
	public void UpStandard(){
		foreach (Transform uThruster in upThrusters) { //Loop through each Up Thruster in the Up Thruster Array
			uThruster.particleSystem.startSize = upStandardSize; //Set Size to Standard Value
			uThruster.particleSystem.startLifetime = upStandardLifetime; //Set Lifetime to Standard Value
			uThruster.audio.volume = upStandardBaseVolume;
			uThruster.audio.pitch = 0.5f;
			if(!uThruster.audio.isPlaying)
			{
				uThruster.audio.Play();
			}
		}
		EnableUpThrusters (); //Enable Up Thrusters
	}
	
	public void UpBoost(){
		foreach (Transform uThruster in upThrusters) { //Loop through each Up Thruster in the Up Thruster Array
			uThruster.particleSystem.startSize = upBoostSize; //Set Size to Boost Value
			uThruster.particleSystem.startLifetime = upBoostLifetime; //Set Lifetime to Boost Value
			uThruster.audio.volume = upBoostBaseVolume;
			uThruster.audio.pitch = 0.6f;
			if(!uThruster.audio.isPlaying)
			{
				uThruster.audio.Play();
			}
		}
		EnableUpThrusters (); //Enable Up Thrusters
	}

	public void RotateLeft()
	{

	}

	
}
