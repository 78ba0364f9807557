// The start: plays Unity's part. It builds the game's scene in code, as Unity would load it, with
// every reference wired as the inspector would, and delivers physics events as Unity's physics
// would. Art is blank: materials, particles and sounds have no content.
using UnityEngine;

public class Scene
{
	/// <summary>
	/// Pieces are put on this layer and the track's raycast mask is 1 &lt;&lt; 8 = 256, so only
	/// track pieces match it.
	/// </summary>
	public const int TrackLayer = 8;

	public GameObject gameManager, craft, mainCamera;
	/// <summary>
	/// Each is a prefab root from Engine.Prefab, out of the frame loop until Instantiate makes a
	/// live copy.
	/// </summary>
	public Transform startPiece, straightPiece, jumpPiece, checkpoint, directionSign, boostStrip, laserTrap, explosion;
	public Transform easyTrackSet, mediumTrackSet, hardTrackSet;

	/// <summary>
	/// The live managers, kept so Program can read and drive them.
	/// </summary>
	public TrackManager track;
	public InitializationManager initialization;
	public TimerManager timer;
	public ScoreManager score;
	public GUIManager hud;
	public SFXManager effects;
	public EnergyManager energy;
	public HealthManager health;

	/// <summary>
	/// Builds leaves before what refers to them: explosion before the craft, strip and trap before
	/// the track sets, the sets, sign and the straight and jump pieces before any Piece call, and
	/// the craft before the timer reads its health, effects and PlayerManager.
	/// </summary>
	public static Scene Build()
	{
		Scene scene = new Scene();
		GameObject blast = Engine.Prefab("Explosion");
		blast.AddComponent<ParticleSystem>();
		blast.AddComponent<AudioSource>();
		scene.explosion = blast.transform;
		GameObject strip = Engine.Prefab("BoostStrip");
		strip.AddComponent<BoostGate>();
		strip.AddComponent<AudioSource>();
		// A trigger, so the craft passes through and the strip hears trigger messages.
		strip.AddComponent<BoxCollider>().isTrigger = true;
		scene.boostStrip = strip.transform;
		GameObject trap = Engine.Prefab("LaserTrap");
		// Not a trigger: the trap is solid, met through Hit rather than Meet.
		trap.AddComponent<BoxCollider>().size = new Vector3(20, 4, 1);
		scene.laserTrap = trap.transform;
		GameObject gate = Engine.Prefab("Checkpoint");
		gate.AddComponent<AddTimeTrigger>().timeToAdd = 10;
		gate.AddComponent<BoxCollider>().isTrigger = true;
		scene.checkpoint = gate.transform;
		scene.directionSign = Engine.Prefab("DirectionSign").transform;
		scene.easyTrackSet = scene.TrackSet("EasyTrackSet", 15);
		scene.mediumTrackSet = scene.TrackSet("MediumTrackSet", 35);
		scene.hardTrackSet = scene.TrackSet("HardTrackSet", 60);
		scene.straightPiece = Engine.Prefab("StraightPiece").transform;
		scene.jumpPiece = Engine.Prefab("JumpPiece").transform;
		// Shared by the SetRandomMaterial of all three pieces.
		Material[] looks = { new Material { name = "Grey" }, new Material { name = "Blue" }, new Material { name = "Red" } };
		scene.startPiece = Engine.Prefab("StartPiece").transform;
		scene.Piece(scene.startPiece, false, looks);
		scene.Piece(scene.straightPiece, false, looks);
		scene.Piece(scene.jumpPiece, true, looks);

		scene.BuildCraft();
		scene.mainCamera = new GameObject("MainCamera");
		CameraController follow = scene.mainCamera.AddComponent<CameraController>();
		follow.target = scene.craft.transform;
		// A child of the craft at local offset (0, 3, -10): 3 up and 10 behind.
		follow.cameraPosition = Child(scene.craft, "CameraPoint", new Vector3(0, 3, -10), Quaternion.identity).transform;

		// HealthManager.Start finds this object by the name "GameManager" to get its TimerManager.
		scene.gameManager = new GameObject("GameManager");
		scene.hud = scene.gameManager.AddComponent<GUIManager>();
		scene.hud.timerText = Child(scene.gameManager, "TimerText", Vector3.zero, Quaternion.identity).AddComponent<GUIText>();
		scene.hud.scoreText = Child(scene.gameManager, "ScoreText", Vector3.zero, Quaternion.identity).AddComponent<GUIText>();
		scene.hud.scoreNotificationText = Child(scene.gameManager, "ScoreNotificationText", Vector3.zero, Quaternion.identity).AddComponent<GUIText>();
		scene.hud.energyPowerupText = Child(scene.gameManager, "EnergyPowerupText", Vector3.zero, Quaternion.identity).AddComponent<GUIText>();
		// Hidden until GUIManager.EnergyPowerupDisplay enables it; Report prints "no boost"
		// meanwhile.
		scene.hud.energyPowerupText.enabled = false;
		scene.timer = scene.gameManager.AddComponent<TimerManager>();
		scene.timer.maxTimerValue = 50;
		// health and effects were set by BuildCraft above; if BuildCraft ran later they would be
		// null here.
		scene.timer.healthManagerReference = scene.health;
		scene.timer.GUIManagerReference = scene.hud;
		scene.timer.SFXManagerReference = scene.effects;
		scene.timer.playerManagerReference = scene.craft.GetComponent<PlayerManager>();
		scene.score = scene.gameManager.AddComponent<ScoreManager>();
		scene.score.GUIManagerReference = scene.hud;
		scene.score.segmentBaseTime = 30;
		scene.score.segmentBaseScore = 100;
		scene.track = scene.gameManager.AddComponent<TrackManager>();
		scene.track.raycastLayerMask = 1 << TrackLayer;
		scene.track.firstTrackPiece = scene.startPiece;
		scene.track.checkpointPrefab = scene.checkpoint;
		scene.track.straightSpawnChance = 50;
		scene.initialization = scene.gameManager.AddComponent<InitializationManager>();
		scene.initialization.trackManagerReference = scene.track;
		scene.initialization.timerManagerReference = scene.timer;
		scene.initialization.player = scene.craft.transform;
		// Must be "Easy", "Medium" or "Hard" exactly; TrackSetSpawn.Spawn places no set for any
		// other string.
		scene.initialization.difficulty = "Medium";
		scene.initialization.minCheckpointInterval = 3;
		scene.initialization.maxCheckpointInterval = 5;
		// Set last because the track and the initialization manager refer to each other.
		scene.track.initializationManagerReference = scene.initialization;
		return scene;
	}

	/// <summary>
	/// The craft is a live object at the origin, not a prefab, so its behaviours start on the next
	/// Engine.Step.
	/// </summary>
	void BuildCraft()
	{
		craft = new GameObject("Craft");
		craft.AddComponent<Rigidbody>().mass = 10;
		craft.AddComponent<BoxCollider>().size = new Vector3(4, 2, 6);
		effects = craft.AddComponent<SFXManager>();
		effects.explosionPrefab = explosion;
		effects.energyShield = Effect(craft, "EnergyShield");
		effects.energyShieldBaseVolume = 1;
		effects.energyShieldMinVolume = 0.2f;
		effects.energyShieldSize = 8;
		effects.energyShieldMinSize = 2;
		effects.energyShieldCooldown = 0.5f;
		effects.energyBoost = Effect(craft, "EnergyBoost").particleSystem;
		effects.healthRegen = Effect(craft, "HealthRegen").particleSystem;
		effects.booststripEffect = Effect(craft, "BooststripEffect").particleSystem;
		effects.thrusterGlows = new[] { Effect(craft, "GlowLeft").particleSystem, Effect(craft, "GlowRight").particleSystem };
		effects.forwardThrusters = new[] { Effect(craft, "ForwardThrusterLeft"), Effect(craft, "ForwardThrusterRight") };
		effects.backwardThrusters = new[] { Effect(craft, "BackwardThruster") };
		effects.frontLeftThruster = Effect(craft, "FrontLeftThruster");
		effects.backLeftThruster = Effect(craft, "BackLeftThruster");
		effects.frontRightThruster = Effect(craft, "FrontRightThruster");
		effects.backRightThruster = Effect(craft, "BackRightThruster");
		effects.leftThrusters = new[] { effects.frontLeftThruster, effects.backLeftThruster };
		effects.rightThrusters = new[] { effects.frontRightThruster, effects.backRightThruster };
		effects.upThrusters = new[] { Effect(craft, "UpThruster") };
		// Chained assignment gives all four directions the same value; the next lines do likewise.
		effects.forwardStandardSize = effects.backwardStandardSize = effects.sideStandardSize = effects.upStandardSize = 1;
		effects.forwardStandardLifetime = effects.backwardStandardLifetime = effects.sideStandardLifetime = effects.upStandardLifetime = 0.5f;
		effects.forwardStandardBaseVolume = effects.backwardStandardBaseVolume = effects.sideStandardBaseVolume = effects.upStandardBaseVolume = 0.6f;
		effects.forwardBoostSize = effects.backwardBoostSize = effects.sideBoostSize = effects.upBoostSize = 1.5f;
		effects.forwardBoostLifetime = effects.backwardBoostLifetime = effects.sideBoostLifetime = effects.upBoostLifetime = 0.8f;
		effects.forwardBoostBaseVolume = effects.backwardBoostBaseVolume = effects.sideBoostBaseVolume = effects.upBoostBaseVolume = 0.9f;
		effects.timePowerupAudio = Effect(craft, "TimePowerupSound").audio;
		effects.energyPowerupAudio = Effect(craft, "EnergyPowerupSound").audio;
		effects.healthPowerupAudio = Effect(craft, "HealthPowerupSound").audio;
		effects.airborneWarning = Effect(craft, "AirborneWarning").audio;
		effects.CheckpointSFX = Effect(craft, "CheckpointSound");

		energy = craft.AddComponent<EnergyManager>();
		energy.maxEnergy = 100;
		energy.regenRate = 10;
		energy.regenDelay = 2;
		energy.SFXManagerReference = effects;
		health = craft.AddComponent<HealthManager>();
		health.maxHealth = 100;
		health.SFXManagerReference = effects;
		DamageManager damage = craft.AddComponent<DamageManager>();
		damage.energyManagerReference = energy;
		damage.healthManagerReference = health;
		damage.SFXManagerReference = effects;
		CollisionManager collisions = craft.AddComponent<CollisionManager>();
		collisions.damageManagerReference = damage;
		collisions.damageMulti = 1;
		collisions.velocityMin = 10;
		// Added here so Build can hand it to the timer after BuildCraft returns.
		craft.AddComponent<PlayerManager>();
	}

	/// <summary>A piece 100 long on the track layer, with a spawn point for each way at its end.</summary>
	void Piece(Transform root, bool isJump, Material[] looks)
	{
		// Works on the prefab root in place, so every copy Instantiate makes carries all of this.
		GameObject piece = root.gameObject;
		piece.layer = TrackLayer;
		BoxCollider box = piece.AddComponent<BoxCollider>();
		// Centre 50 and length 100 make the box span z 0 to 100 in front of the piece origin, 20
		// wide.
		box.center = new Vector3(0, 0, 50);
		box.size = new Vector3(20, 2, 100);
		piece.AddComponent<Renderer>();
		piece.AddComponent<SetRandomMaterial>().materialPrefabs = looks;
		TrackPiece trackPiece = piece.AddComponent<TrackPiece>();
		trackPiece.isJump = isJump;
		trackPiece.directionSignPrefab = directionSign;
		// 10 past the piece's end, at z 110.
		trackPiece.raycaster = Child(piece, "Raycaster", new Vector3(0, 0, 110), Quaternion.identity).transform;
		trackPiece.spawnPointsStraight = new[] { SpawnPoint(piece, "Straight", Quaternion.identity) };
		trackPiece.spawnPointsRight = new[] { SpawnPoint(piece, "Right", Quaternion.Euler(0, 90, 0)) };
		trackPiece.spawnPointsLeft = new[] { SpawnPoint(piece, "Left", Quaternion.Euler(0, -90, 0)) };
		// Euler(-90, 0, 0) turns forward (0, 0, 1) into up (0, 1, 0); Euler(90, 0, 0) below turns
		// it down, and a y of 90 or -90 above turns it right or left.
		trackPiece.spawnPointsUp = new[] { SpawnPoint(piece, "Up", Quaternion.Euler(-90, 0, 0)) };
		trackPiece.spawnPointsDown = new[] { SpawnPoint(piece, "Down", Quaternion.Euler(90, 0, 0)) };
		Child(piece, "PlayerSpawnPoint", new Vector3(0, 2, 10), Quaternion.identity);
		// StartPoint at z 1 and EndPoint at z 99 sit just inside the ends of the 100-long piece;
		// Program finds them by these names.
		GameObject start = Child(piece, "StartPoint", new Vector3(0, 2, 1), Quaternion.identity);
		start.AddComponent<BoxCollider>().isTrigger = true;
		start.AddComponent<StartPointTrigger>();
		GameObject end = Child(piece, "EndPoint", new Vector3(0, 2, 99), Quaternion.identity);
		end.AddComponent<BoxCollider>().isTrigger = true;
		end.AddComponent<EndPointTrigger>();
		// Centre of the piece, 1 up. Each difficulty array holds one set, so Random.Range(0, 1)
		// always picks it.
		TrackSetSpawn sets = Child(piece, "TrackSetSpawn", new Vector3(0, 1, 50), Quaternion.identity).AddComponent<TrackSetSpawn>();
		sets.easyTrackSets = new[] { easyTrackSet };
		sets.mediumTrackSets = new[] { mediumTrackSet };
		sets.hardTrackSets = new[] { hardTrackSet };
		trackPiece.trackSetSpawns = new[] { sets };
	}

	/// <summary>
	/// A child at the piece's end, z 100, turned by rotation; a piece spawned there may be either
	/// the straight or the jump prefab.
	/// </summary>
	Transform SpawnPoint(GameObject piece, string name, Quaternion rotation)
	{
		GameObject spawnPoint = Child(piece, name, new Vector3(0, 0, 100), rotation);
		spawnPoint.AddComponent<TrackSpawnPoint>().trackPieces = new[] { straightPiece, jumpPiece };
		return spawnPoint.transform;
	}

	/// <summary>
	/// Laser trap chance rises with difficulty: 15, 35, 60. The strip spawn sits 10 behind the
	/// set's origin, so a set spawned at a piece's TrackSetSpawn (z 50) puts it at z 40 of an
	/// unturned piece.
	/// </summary>
	Transform TrackSet(string name, int laserTrapSpawnChance)
	{
		GameObject set = Engine.Prefab(name);
		BoostStripSpawn stripSpawn = Child(set, "BoostStripSpawn", new Vector3(0, 0, -10), Quaternion.identity).AddComponent<BoostStripSpawn>();
		stripSpawn.boostStripPrefab = boostStrip;
		stripSpawn.laserTrapPrefab = laserTrap;
		stripSpawn.laserTrapSpawnChance = laserTrapSpawnChance;
		// Time power-up 5 to the left and energy power-up 5 to the right, both 2 up and 10 ahead
		// of the set's origin.
		GameObject time = Child(set, "TimePowerup", new Vector3(-5, 2, 10), Quaternion.identity);
		time.AddComponent<BoxCollider>().isTrigger = true;
		time.AddComponent<TimePowerup>().timeValue = 5;
		GameObject boost = Child(set, "EnergyPowerup", new Vector3(5, 2, 10), Quaternion.identity);
		boost.AddComponent<BoxCollider>().isTrigger = true;
		boost.AddComponent<EnergyPowerup>().energyBoostTime = 3;
		return set.transform;
	}

	/// <summary>
	/// World position is parent position plus parent rotation times offset: a parent at (0, 0, 100)
	/// turned Euler(0, 90, 0) with offset (0, 0, 10) gives (10, 0, 100). Position and rotation are
	/// set while the child has no parent, then it is attached.
	/// </summary>
	static GameObject Child(GameObject parent, string name, Vector3 position, Quaternion rotation)
	{
		GameObject child = new GameObject(name);
		child.transform.position = parent.transform.position + parent.transform.rotation * position;
		child.transform.rotation = parent.transform.rotation * rotation;
		child.transform.parent = parent.transform;
		return child;
	}

	/// <summary>
	/// Every effect is a child at the parent's origin carrying both a ParticleSystem and an
	/// AudioSource, so callers take .particleSystem, .audio or the Transform as the field needs.
	/// </summary>
	static Transform Effect(GameObject parent, string name)
	{
		GameObject effect = Child(parent, name, Vector3.zero, Quaternion.identity);
		effect.AddComponent<ParticleSystem>();
		effect.AddComponent<AudioSource>();
		return effect.transform;
	}

	/// <summary>Unity's physics: the craft meets a trigger, which hears of it while its collider is enabled.</summary>
	public void Meet(Component thing, string message)
	{
		// The craft moves to the thing even when no message follows.
		craft.transform.position = thing.transform.position;
		if (thing.collider.enabled)
		{
			// The craft's collider is the argument, as Unity passes the other collider; every
			// MonoBehaviour on the thing hears it.
			thing.gameObject.SendMessage(message, craft.transform.collider);
		}
	}

	/// <summary>Unity's physics: the craft hits something solid at this speed.</summary>
	public void Hit(float speed)
	{
		// No collider check and no move: speed 150 gives relativeVelocity (0, 0, -150), magnitude
		// 150, sent to each MonoBehaviour on the craft.
		craft.SendMessage("OnCollisionEnter", new Collision { relativeVelocity = new Vector3(0, 0, -speed) });
	}

	public static void Frames(int count)
	{
		// Each Step advances Time.time by 0.02 s, so 50 frames make one second.
		for (int i = 0; i < count; i++)
		{
			Engine.Step();
		}
	}
}
