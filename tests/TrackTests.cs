/*
 * Checks the track the scene lays at start. Each piece is placed on a spawn point of the piece
 * before it, and the tests cover what each piece carries. They also cover how completing a piece
 * shifts the list of spawned pieces, and how the spawn choice falls back when ways are blocked.
 * Tests that change settings use Play.Build and then one step, so the change is in place before
 * Start runs.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class TrackTests
{
	[Fact]
	public void StartingTheSceneLaysTheTrackPlacesTheCraftAndStartsTheTimer()
	{
		Scene scene = Play.Load();

		Assert.Equal(scene.track.maxTrackPieces, scene.track.spawnedTrackPieces.Count);
		Transform spawnPoint = scene.track.spawnedTrackPieces[0].FindChild("PlayerSpawnPoint");
		Assert.Equal("StartPiece(Clone)", scene.track.spawnedTrackPieces[0].name);
		Assert.True(Play.Near(spawnPoint.position, scene.craft.transform.position));
		Assert.True(Play.Near(spawnPoint.rotation, scene.craft.transform.rotation));
		Assert.True(scene.timer.runningFlag);
		Assert.Equal("50:000", scene.hud.timerText.text);
	}

	[Fact]
	public void EachPieceGrowsFromTheOneBeforeWithItsSetsSignAndCheckpoint()
	{
		Scene scene = Play.Build();
		scene.initialization.difficulty = "Hard";
		// With the interval fixed at 3, checkpoints fall on every fourth piece, as checked below
		// with i % 4.
		scene.initialization.minCheckpointInterval = scene.initialization.maxCheckpointInterval = 3;
		Engine.Step();

		List<Transform> pieces = scene.track.spawnedTrackPieces;
		int jumps = 0;
		for (int i = 1; i < pieces.Count; i++)
		{
			Transform before = pieces[i - 1];
			bool atSpawnPoint = false;
			foreach (string way in new[] { "Straight", "Right", "Left", "Up", "Down" })
			{
				Transform spawnPoint = before.FindChild(way);
				// Piece i must sit, in both position and rotation, on one of the five named spawn
				// points of piece i - 1.
				atSpawnPoint |= Play.Near(spawnPoint.position, pieces[i].position) && Play.Near(spawnPoint.rotation, pieces[i].rotation);
			}
			Assert.True(atSpawnPoint, "piece " + i);
			Transform sets = pieces[i].FindChild("TrackSetSpawn");
			Assert.NotNull(sets.FindChild("HardTrackSet(Clone)"));
			Assert.Null(sets.FindChild("EasyTrackSet(Clone)"));
			Assert.Null(sets.FindChild("MediumTrackSet(Clone)"));
			bool afterJump = before.GetComponent<TrackPiece>().isJump;
			jumps += afterJump ? 1 : 0;
			// A direction sign appears exactly on the pieces that follow a jump. The count checked
			// after the loop makes sure seed 1 gives at least one jump.
			Assert.Equal(afterJump, pieces[i].FindChild("DirectionSign(Clone)") != null);
			Assert.Equal(i % 4 == 0, pieces[i].FindChild("Checkpoint(Clone)") != null);
		}
		Assert.True(jumps > 0);
	}

	[Fact]
	public void SpawnPointsOfANewPieceOfferPrefabsNotTheirOwnClone()
	{
		Scene scene = Play.Load();

		// These are pieces 1 to 19, which leaves out the start piece.
		foreach (Transform piece in scene.track.spawnedTrackPieces.GetRange(1, 19))
		{
			TrackPiece trackPiece = piece.GetComponent<TrackPiece>();
			foreach (Transform spawnPoint in new[] { trackPiece.spawnPointsStraight[0], trackPiece.spawnPointsRight[0], trackPiece.spawnPointsDown[0] })
			{
				Assert.Equal(new[] { scene.straightPiece, scene.jumpPiece }, spawnPoint.GetComponent<TrackSpawnPoint>().trackPieces);
			}
		}
	}

	[Fact]
	public void CompletingAPieceAddsAsManyPiecesAsLieBehindItAndDestroysTheOldest()
	{
		Scene scene = Play.Load();
		List<Transform> before = new List<Transform>(scene.track.spawnedTrackPieces);

		scene.track.TrackSpawn(before[3]);

		List<Transform> after = scene.track.spawnedTrackPieces;
		Assert.Equal(20, after.Count);
		// Completing piece 3 drops the three pieces before it, shifts the rest to the front and
		// appends three new ones. The count stays 20, and the start piece is destroyed.
		Assert.Equal(before.GetRange(3, 17), after.GetRange(0, 17));
		Assert.DoesNotContain(after[17], before);
		Assert.Null(GameObject.Find("StartPiece(Clone)"));
	}

	[Fact]
	public void APieceWhoseOnlyClearWayIsStraightGetsAStraightPieceWhenTheRollSaysTurn()
	{
		Scene scene = Play.Build();
		// A chance of 0 makes every roll ask for a turn.
		scene.track.straightSpawnChance = 0;
		Engine.Step();
		TrackPiece last = scene.track.spawnedTrackPieces[19].GetComponent<TrackPiece>();
		foreach (Vector3 way in new[] { Vector3.right, Vector3.left, Vector3.up, Vector3.down })
		{
			GameObject wall = new GameObject("Wall");
			wall.layer = Scene.TrackLayer;
			wall.AddComponent<BoxCollider>().size = new Vector3(10, 10, 10);
			// Boxes on the track layer sit 50 units from the last piece's raycaster in its right,
			// left, up and down directions. The Raycast stub can hit them, which leaves straight
			// as the only clear way.
			wall.transform.position = last.raycaster.position + last.raycaster.TransformDirection(way) * 50;
		}

		// One piece lies behind piece 1, so exactly one new piece is added, and it lands at index
		// 19.
		scene.track.TrackSpawn(scene.track.spawnedTrackPieces[1]);

		Transform spawned = scene.track.spawnedTrackPieces[19];
		Assert.True(Play.Near(last.spawnPointsStraight[0].position, spawned.position));
		Assert.True(Play.Near(last.spawnPointsStraight[0].rotation, spawned.rotation));
	}

	[Fact]
	public void ATrackSetSpawnsALaserTrapOnRollsBelowTheChanceElseABoostStrip()
	{
		Scene scene = Play.Load();
		BoostStripSpawn stripSpawn = scene.mediumTrackSet.FindChild("BoostStripSpawn").GetComponent<BoostStripSpawn>();

		stripSpawn.laserTrapSpawnChance = 100;
		// Instantiate copies the prefab with the chance it holds at that moment, and the step
		// after both copies lets them start.
		Transform trapSet = (Transform)Object.Instantiate(scene.mediumTrackSet, Vector3.zero, Quaternion.identity);
		stripSpawn.laserTrapSpawnChance = 0;
		Transform stripSet = (Transform)Object.Instantiate(scene.mediumTrackSet, Vector3.zero, Quaternion.identity);
		Engine.Step();

		Assert.NotNull(trapSet.FindChild("BoostStripSpawn").FindChild("LaserTrap(Clone)"));
		Assert.Null(trapSet.FindChild("BoostStripSpawn").FindChild("BoostStrip(Clone)"));
		Assert.NotNull(stripSet.FindChild("BoostStripSpawn").FindChild("BoostStrip(Clone)"));
		Assert.Null(stripSet.FindChild("BoostStripSpawn").FindChild("LaserTrap(Clone)"));
	}

	[Fact]
	public void EachPieceWearsOneOfItsMaterials()
	{
		Scene scene = Play.Load();
		// The allowed materials come from the straight prefab's list. Every spawned piece, the
		// start piece included, must wear one of them.
		Material[] looks = scene.straightPiece.GetComponent<SetRandomMaterial>().materialPrefabs;

		foreach (Transform piece in scene.track.spawnedTrackPieces)
		{
			Assert.Contains(piece.renderer.material, looks);
		}
	}
}
