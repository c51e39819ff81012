/*
 * These tests check GameManagerzz's HUD in the mission scenes: the health bar, the pause menu, the
 * complete screen with its ad and unlocking, and the failed screen.
 */
using UnityEngine;
using Xunit;

/// <summary>What GameManagerzz draws and does in every mission.</summary>
public class MissionTests : Play
{
	static void ClearMission1 ()
	{
		// The short wait lets a frame draw the complete screen.
		Do ("load 2", "kill Vehicle1", "kill Vehicle2", "kill Vehicle3", "wait 0.1");
	}

	[Fact]
	public void HealthBarDrawsASegmentPerTwentyHealthInTheTextureForItsRange ()
	{
		Do ("load 2");
		// Full health of 1000 gives 1000 / 20 = 50 segments.
		Assert.Equal (50, Count ("FullHealthBar"));
		GameManagerzz.playerHealth = 150;
		Do ("wait 0.02");
		// A health of 150 is 7.5 segments, which is drawn as 8 in the low texture.
		Assert.Equal (8, Count ("LowHealthBar"));
		Assert.Equal (0, Count ("FullHealthBar"));
		// Pausing hides the bar.
		Do ("key Escape");
		Assert.Equal (0, Count ("LowHealthBar"));
	}

	[Fact]
	public void PauseFreezesTheMissionUntilResumeRestartOrMainMenu ()
	{
		Do ("load 2");
		Tap ("Pause");
		Assert.True (Shows ("Mission Paused"));
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (1, PlayerPrefs.GetInt ("Pause"));
		Vector3 convoy = At ("Convoy");
		// With timeScale at 0, the convoy does not move.
		Do ("wait 1");
		Assert.Equal (convoy, At ("Convoy"));
		Do ("key P", "wait 1");
		Assert.False (Shows ("Mission Paused"));
		Assert.NotEqual (convoy, At ("Convoy"));
		GameManagerzz.playerHealth = 500;
		Do ("key Escape");
		// Restart reloads scene 2 and resets health and the convoy.
		Tap ("Restart");
		Assert.True (Happened ("scene 2 loaded"));
		Assert.Equal (1000, GameManagerzz.playerHealth);
		Assert.True (At ("Convoy").z < 1);
		Do ("key Escape", "key I");
		Assert.Equal (0, Application.loadedLevel);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void MissionCompleteShowsOneAdAndNextUnlocksTheFollowingMission ()
	{
		ClearMission1 ();
		Assert.True (Shows ("Mission Accomplished"));
		Assert.True (Happened ("MissionComplete activated"));
		Assert.True (Happened ("ad shown"));
		Do ("wait 6");
		// Events were cleared by Do, so this shows that no second ad was shown.
		Assert.False (Happened ("ad shown"));
		Assert.Equal (0, Time.timeScale);
		Tap ("Next");
		Assert.Equal (1, PlayerPrefs.GetInt ("Level2"));
		Assert.Equal (0, Application.loadedLevel);
		Assert.True (Shows ("LevelMap") && Shows ("Mission2"));

		ClearMission1 ();
		Tap ("Menu");
		Assert.Equal (0, Application.loadedLevel);
		Assert.True (Shows ("Play"));

		// Mission 6 is the last one, so Next writes no Level key.
		Do ("load 12");
		for (int k = 1; k <= 8; k++)
			Do ("kill Wave" + k + "Enemy1");
		Do ("wait 0.1");
		Tap ("Next");
		Assert.Equal (0, Application.loadedLevel);
		Assert.DoesNotContain (Engine.Events, e => e.StartsWith ("PlayerPrefs Level"));
	}

	[Fact]
	public void MissionFailsWhenTheConvoyCrossesOrHealthRunsOut ()
	{
		// After 21 seconds the convoy has crossed.
		Do ("load 2", "wait 21");
		Assert.True (VehicleControllers.isGameOver);
		Assert.True (Shows ("Mission Failed"));
		Tap ("Restart");
		Assert.True (Happened ("scene 2 loaded"));
		Assert.False (Shows ("Mission Failed"));

		// The heli's fire drains the player's health within 90 seconds.
		Do ("load 12", "wait 90");
		Assert.True (GameManagerzz.playerHealth <= 0);
		Assert.True (Shows ("Mission Failed"));
		Assert.Equal (1, PlayerPrefs.GetInt ("GameOverAd"));
		// Escape does not hide the failed screen.
		Do ("key Escape");
		Assert.True (Shows ("Mission Failed"));
		Tap ("Menu");
		Assert.Equal (0, Application.loadedLevel);
	}
}
