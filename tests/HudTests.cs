/*
 * Checks the timer display and its cap, segment scoring, and the stored high score.
 */
using UnityEngine;
using Xunit;

public class HudTests
{
	[Fact]
	public void TheTimerShowsSecondsAndMillisecondsLeftAndCapsAddedTime()
	{
		// The scene is built without starting so the cap is set before Start. 75.25 s left then
		// reads 15:250, with the whole minute left out of the text.
		Scene scene = Play.Build();
		scene.timer.maxTimerValue = 75.25f;
		Engine.Step();
		Assert.Equal("15:250", scene.hud.timerText.text);
		Scene.Frames(50);
		Assert.Equal("14:250", scene.hud.timerText.text);

		scene.timer.AddTime(100);
		// AddTime(100) is cut to the cap of 75.25 s above Time.time, and RemoveTime(10) then takes
		// 10 off.
		Assert.InRange(scene.timer.timerValue - Time.time, 75.24f, 75.26f);
		scene.timer.RemoveTime(10);
		Assert.InRange(scene.timer.timerValue - Time.time, 65.24f, 65.26f);
	}

	[Fact]
	public void ASegmentScoresBaseTimeOverTimeTakenTimesBaseScoreOnce()
	{
		Scene scene = Play.Load();
		Transform segment = scene.track.spawnedTrackPieces[1];

		scene.Meet(segment.FindChild("StartPoint"), "OnTriggerEnter");
		Scene.Frames(150);
		scene.Meet(segment.FindChild("EndPoint"), "OnTriggerEnter");
		Scene.Frames(150);
		// A second exit 150 frames later must add nothing, so the score stays at 1000.
		scene.Meet(segment.FindChild("EndPoint"), "OnTriggerEnter");

		Assert.Equal(1000, scene.score.playerScore);
		Assert.Equal("1000", scene.hud.scoreText.text);
		Assert.Equal("+1000 Track Segment 3.00s", scene.hud.scoreNotificationText.text);
	}

	[Fact]
	public void TheHighScoreStartsAtZeroOnAFirstRunOnly()
	{
		Play.Load();
		Assert.True(PlayerPrefs.HasKey("HighScore"));
		Assert.Equal(0, PlayerPrefs.GetInt("HighScore"));

		PlayerPrefs.SetInt("HighScore", 500);
		new GameObject("NextRun").AddComponent<ScoreManager>();
		Engine.Step();
		Assert.Equal(500, PlayerPrefs.GetInt("HighScore"));
	}
}
