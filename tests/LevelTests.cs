/*
 * Each mission scene is loaded by build index (2, 4, 6, 8, 10, 12) and driven through Play's
 * command strings: load, wait, move, kill and key. Each test then checks object positions, which
 * objects are active, and the static flags on that mission's controller class. Most tests kill the
 * named enemies one at a time and check that LevelClear stays false until the last one is down.
 * Because Do clears Engine.Events first, Happened only sees what the latest Do call caused.
 */
using UnityEngine;
using Xunit;

/// <summary>Each mission's level controller, patrols and helicopters.</summary>
public class LevelTests : Play
{
	/// <summary>
	/// GameObject.Find only returns active objects, and a missing object converts to false, so this
	/// reports whether the object is present and active.
	/// </summary>
	static bool Active (string name)
	{
		return GameObject.Find (name);
	}

	[Fact]
	public void Mission1ConvoyDrivesToTheBridgeAndTheProhibitedAreaSendsInTheArmy ()
	{
		Do ("load 2", "wait 1");
		// The range allows for frame timing within the one-second wait.
		Assert.InRange (At ("Convoy").z, 4.9f, 5.3f);
		Assert.False (Active ("Army"));
		// Moving the player to this point enters the prohibited area, which sets
		// VehicleControllers.army and activates the Army object.
		Do ("move Player -30 0 20");
		Assert.True (VehicleControllers.army);
		Assert.True (Active ("Army"));
		Do ("kill Vehicle1", "kill Vehicle2");
		Assert.False (VehicleControllers.LevelClear);
		Do ("kill Vehicle3");
		Assert.True (VehicleControllers.LevelClear);
		Assert.False (VehicleControllers.isGameOver);
	}

	static EnemyPatrol Patrol (string name)
	{
		return GameObject.Find (name).GetComponent<EnemyPatrol> ();
	}

	[Fact]
	public void Mission2FloorTriggerWakesThatFloorsPatrolsWhichWalkBetweenTheirPoints ()
	{
		// Raising the player to y 5 reaches the first floor's trigger, so only that floor's two
		// patrols should be enabled.
		Do ("load 4", "move Player 0 5 0", "wait 1");
		Assert.True (Patrol ("FirstFloorEnemy1").enabled && Patrol ("FirstFloorEnemy2").enabled);
		Assert.False (Patrol ("GroundFloorEnemy").enabled || Patrol ("SecondFloorEnemy").enabled || Patrol ("ThirdFloorEnemy1").enabled || Patrol ("ThirdFloorEnemy2").enabled);
		// A disabled patrol does not move, so SecondFloorEnemy is still exactly at its starting
		// point.
		Assert.Equal (new Vector3 (0, 10, 5), At ("SecondFloorEnemy"));
		Assert.InRange (At ("FirstFloorEnemy1").z, 2.5f, 3.5f);
		Do ("wait 6");
		// After 6 more seconds, z has dropped from about 3 to between -2 and 0, which shows the
		// patrol turned and walked toward its other point.
		Assert.InRange (At ("FirstFloorEnemy1").z, -2f, 0f);
		Do ("kill GroundFloorEnemy", "kill FirstFloorEnemy1", "kill FirstFloorEnemy2", "kill SecondFloorEnemy", "kill ThirdFloorEnemy1");
		Assert.False (BuildingLevelEnemeyController.LevelClear);
		Do ("kill ThirdFloorEnemy2");
		Assert.True (BuildingLevelEnemeyController.LevelClear);
	}

	[Fact]
	public void Mission3IsClearOnlyOnceEveryEnemyIsDown ()
	{
		Do ("load 6", "kill Enemy1", "kill Enemy2", "kill Enemy3", "kill Enemy4");
		Assert.False (VillageLevelEnemyController.LevelClear);
		Do ("kill Enemy5");
		Assert.True (VillageLevelEnemyController.LevelClear);
	}

	[Fact]
	public void Mission4CuesMusicAt15AndAttackAt11LeftAndIsClearWhenAllAreDown ()
	{
		// There are 18 enemies, so the third kill leaves 15 and should start the music.
		Do ("load 8", "kill Enemy1", "kill Enemy2");
		Assert.False (Active ("AgressionMusic"));
		Do ("kill Enemy3");
		Assert.True (Active ("AgressionMusic"));
		// The seventh kill leaves 11 and should play AttackSound.
		Do ("kill Enemy4", "kill Enemy5", "kill Enemy6");
		Assert.False (Active ("AttackSound"));
		Do ("kill Enemy7");
		Assert.True (Active ("AttackSound"));
		for (int i = 8; i < 18; i++)
			Do ("kill Enemy" + i);
		Assert.False (MilitryEnemeyController.LevelClear);
		Do ("kill Enemy18");
		Assert.True (MilitryEnemeyController.LevelClear);

		// With sound switched off in PlayerPrefs, the same seven kills must activate neither cue.
		PlayerPrefs.SetString ("Sound Status", "False");
		Do ("load 8", "kill Enemy1", "kill Enemy2", "kill Enemy3", "kill Enemy4", "kill Enemy5", "kill Enemy6", "kill Enemy7");
		Assert.False (Active ("AgressionMusic") || Active ("AttackSound"));
	}

	[Fact]
	public void Mission5ReleasesFourWavesInTurnWhileTheTransportDropsItsSoldiersAndLeaves ()
	{
		Do ("load 10", "wait 6");
		Assert.Equal (At ("DropPoint"), At ("TransportHeli"));
		Assert.True (Active ("SoldierSet"));
		Assert.False (Active ("AgressionMusic"));
		// Three seconds later the heli is still at the drop point and the music has started.
		Do ("wait 3");
		Assert.True (Active ("AgressionMusic"));
		Assert.Equal (At ("DropPoint"), At ("TransportHeli"));
		// Escape pauses the game, so the heli stays where it was after one second of leaving.
		Do ("wait 1", "key Escape");
		Vector3 leaving = At ("TransportHeli");
		Assert.NotEqual (At ("DropPoint"), leaving);
		Do ("wait 1");
		Assert.Equal (leaving, At ("TransportHeli"));
		// P resumes the game, and within 6 seconds the transport is destroyed.
		Do ("key P", "wait 6");
		Assert.True (Happened ("TransportHeli destroyed"));

		// Each wave has two enemies, and the next wave appears only after both are killed.
		// LevelClear turns true only after wave 4's second enemy.
		for (int k = 1; k <= 4; k++) {
			if (k > 1)
				Assert.True (Active ("Wave" + k));
			Assert.False (HeliEnemeyController.LevelClear);
			Do ("kill Wave" + k + "Enemy1");
			if (k < 4)
				Assert.False (Active ("Wave" + (k + 1)));
			Do ("kill Wave" + k + "Enemy2");
		}
		Assert.True (HeliEnemeyController.LevelClear);
	}

	[Fact]
	public void Mission6ReleasesEightWavesWhileTheShooterHeliHitsThePlayerOnlyInTheOpen ()
	{
		// The scene is loaded once, on the first pass. The music is off until the first kill, and
		// each wave is active alone until its single enemy dies.
		for (int k = 1; k <= 8; k++) {
			if (k == 1)
				Do ("load 12");
			Assert.Equal (k > 1, Active ("AgressionMusic"));
			Assert.True (Active ("Wave" + k));
			Assert.False (k < 8 && Active ("Wave" + (k + 1)));
			Assert.False (HeliController.LevelClear);
			Do ("kill Wave" + k + "Enemy1");
		}
		Assert.True (HeliController.LevelClear);

		Do ("load 12", "wait 4");
		Assert.Equal (At ("HeliPoint1"), At ("ShooterHeli"));
		// Each shot costs 10 health, and the last bullet is still in flight when counted. For
		// example, 5 shots give 4 destroyed bullets and 950 health.
		int shots = Engine.Events.FindAll (e => e == "sound GunFireSound").Count;
		Assert.InRange (shots, 4, 5);
		Assert.Equal (shots - 1, Engine.Events.FindAll (e => e == "bullet(Clone) destroyed").Count);
		Assert.Equal (1000 - 10 * shots, GameManagerzz.playerHealth);
		// At this spot the heli still fires, but health stays the same.
		Do ("move Player 20 0 -20", "wait 3");
		Assert.True (Happened ("sound GunFireSound"));
		Assert.Equal (1000 - 10 * shots, GameManagerzz.playerHealth);
		// Out in the open at the second point, the heli has moved to HeliPoint2 and its shots
		// lower health again.
		Do ("move Player 20 0 0", "wait 8");
		Assert.Equal (At ("HeliPoint2"), At ("ShooterHeli"));
		Assert.True (Happened ("sound GunFireSound"));
		Assert.True (GameManagerzz.playerHealth < 1000 - 10 * shots);
	}
}
