/*
 * Register maps each build index to a method that builds that scene from nothing, and Engine.Load
 * calls it while logging is off, so the objects made here add no events. The builders share a few
 * helpers. Make places a named, tagged object and sets whether it is active. Box adds a sized
 * BoxCollider, Group lines enemies up under one parent, and Script makes an object with an
 * AudioSource and the given script. Each builder wires its scripts' public fields at once, before
 * any frame has called their Start.
 */
using System.Linq;
using UnityEngine;

/// <summary>
/// What the scene files hold: for each build index, just the objects its scripts use, every
/// public field wired. Art and sounds are blank placeholders named after their fields, enemies are
/// named objects with a BoxCollider. The briefings of missions 2, 4, 5 and 6 (3, 7, 9, 11) have no
/// script here and stay empty.
/// </summary>
public static class Scenes
{
	public static void Register ()
	{
		// An index with no entry, such as 3, loads as an empty scene, because Load only builds
		// what TryGetValue finds.
		Engine.Scenes [0] = Menu;
		Engine.Scenes [1] = Briefing1;
		Engine.Scenes [2] = Mission1;
		Engine.Scenes [4] = Mission2;
		Engine.Scenes [5] = Briefing3;
		Engine.Scenes [6] = Mission3;
		Engine.Scenes [8] = Mission4;
		Engine.Scenes [10] = Mission5;
		Engine.Scenes [12] = Mission6;
	}

	/// <summary>
	/// An object made with active false is left out of Engine.Active, so its scripts get no Start
	/// or Update and its colliders take no part in physics until something calls SetActive (true).
	/// </summary>
	static GameObject Make (string name, Vector3 position = new Vector3 (), Transform parent = null, string tag = "Untagged", bool active = true)
	{
		GameObject g = new GameObject (name) { tag = tag };
		g.transform.parent = parent;
		g.transform.position = position;
		g.SetActive (active);
		return g;
	}

	/// <summary>
	/// The collider is centred on the position, and size is its full extent: Player at -30 0 0 with
	/// size 1 2 1 spans x -30.5 to -29.5 and y -1 to 1. Only pairs with a trigger produce enter and
	/// exit messages, and only solid boxes stop a Raycast.
	/// </summary>
	static GameObject Box (string name, Vector3 position, Vector3 size, Transform parent = null, string tag = "Untagged", bool trigger = false)
	{
		GameObject g = Make (name, position, parent, tag);
		BoxCollider box = g.AddComponent<BoxCollider> ();
		box.size = size;
		box.isTrigger = trigger;
		return g;
	}

	static GameObject Enemy (string name, Vector3 position, Transform parent)
	{
		// An enemy is only a solid box with no script; the controllers count enemies by their
		// BoxColliders, so an enemy is gone when its object is destroyed.
		return Box (name, position, new Vector3 (1, 2, 1), parent);
	}

	/// <summary>A group of count enemies named prefix1, prefix2..., in a row along x.</summary>
	static GameObject Group (string name, string prefix, int count, float z, Transform parent = null, bool active = true)
	{
		// The group object has no collider of its own, so it is never counted as an enemy; with
		// count 3, its members are given x 3, 6 and 9 at the same z.
		GameObject group = Make (name, new Vector3 (0, 0, z), parent, active: active);
		for (int i = 1; i <= count; i++)
			Enemy (prefix + i, new Vector3 (3 * i, 0, z), group.transform);
		return group;
	}

	static GUISkin Skin (params string[] styles)
	{
		return new GUISkin { customStyles = styles.Select (s => new GUIStyle { name = s }).ToArray () };
	}

	static AudioClip Clip (string name)
	{
		return new AudioClip { name = name };
	}

	static T Script<T> (string name, Vector3 position = new Vector3 ()) where T : MonoBehaviour, new()
	{
		GameObject g = Make (name, position);
		g.AddComponent<AudioSource> ();
		return g.AddComponent<T> ();
	}

	static void Menu ()
	{
		MenuScriptz menu = Script<MenuScriptz> ("Menu");
		menu.mySkin = Skin ("ExitDialog", "Play", "LevelMap", "Mission1", "Mission2", "Mission3", "Mission4", "Mission5", "Mission6", "Title", "Facebook", "More", "Exit", "Yes", "No", "Locked", "Back", "MusicOff", "MusicOn", "SoundOn", "SoundOff");
		menu.btn_click = Clip ("btn_click");
		menu.musicOff = Make ("musicOff");
	}

	static void Briefing1 ()
	{
		TypeWritter briefing = Script<TypeWritter> ("Briefing");
		briefing.guiSkin = Skin ("Box", "Briefing");
		briefing.Loading = Make ("Loading");
		briefing.Sound1 = Clip ("Sound1");
	}

	static void Briefing3 ()
	{
		TypeWritter03 briefing = Script<TypeWritter03> ("Briefing");
		briefing.guiSkin = Skin ("Box", "Briefing");
		briefing.Loading = Make ("Loading");
		briefing.Sound1 = Clip ("Sound1");
	}

	/// <summary>What every mission scene has: the mission manager and the player.</summary>
	static GameObject Mission (Vector3 player)
	{
		GameManagerzz manager = Script<GameManagerzz> ("GameManager");
		manager.MissionComplete = Make ("MissionComplete", active: false);
		manager.guiSkin = Skin ("Box", "Next", "Menu", "Title", "Restart", "Resume", "Pause");
		manager.btn_click = Clip ("btn_click");
		manager.FullHealthBar = new Texture2D { name = "FullHealthBar" };
		manager.LowHealthBar = new Texture2D { name = "LowHealthBar" };
		// The player's Rigidbody starts with zero velocity, and Physics.Step moves a body only by
		// its velocity, so the player stays put until a script or the move command shifts it.
		GameObject p = Box ("Player", player, new Vector3 (1, 2, 1), tag: "Player");
		p.AddComponent<Rigidbody> ();
		return p;
	}

	static void Mission1 ()
	{
		Mission (new Vector3 (-30, 0, 0)).AddComponent<PlayerPick> ();
		// The area spans z 15 to 25 around x -30; the player, starting at -30 0 0, first overlaps
		// it once its z reaches 14.5, since touching faces count as overlap.
		Box ("ProhibtedArea", new Vector3 (-30, 0, 20), new Vector3 (10, 4, 10), tag: "ProhibtedArea", trigger: true);
		VehicleControllers convoy = Script<VehicleControllers> ("VehicleControllers");
		convoy.Enemiezz = Group ("Convoy", "Vehicle", 3, 0);
		convoy.Bridge = Make ("Bridge", new Vector3 (0, 0, 100)).transform;
		// The convoy group starts at the origin and the bridge is 100 away; at 5 per second, 0.1 a
		// frame, it arrives after about 1000 frames, the 20 seconds that wait 20 runs.
		convoy.speed = 5;
		convoy.Army = Make ("Army", active: false);
	}

	static EnemyPatrol Patrol (string name, float floor, float x, Transform parent)
	{
		// Each patrol starts on its first point, so its first Update moves on to the second; the
		// points are 10 apart and speed 2 covers 0.04 a frame, 250 frames a leg. While disabled it
		// gets no Start or Update from the frame loop.
		EnemyPatrol patrol = Enemy (name, new Vector3 (x, 5 * floor, 5), parent).AddComponent<EnemyPatrol> ();
		patrol.Target = new [] { Make (name + "Point1", new Vector3 (x, 5 * floor, 5)).transform, Make (name + "Point2", new Vector3 (x, 5 * floor, -5)).transform };
		patrol.speed = 2;
		patrol.enabled = false;
		return patrol;
	}

	static void Mission2 ()
	{
		PlayerPick pick = Mission (new Vector3 (0, 0, -30)).AddComponent<PlayerPick> ();
		string[] floors = { "GroundFloor", "FirstFloor", "SecondFloor", "ThirdFloor" };
		// Floor f is a trigger 4 high centred at y 5f, so the floors span y -2 to 2, 3 to 7 and so
		// on, with gaps of 1; a player standing at y 0 inside the 20 by 20 footprint overlaps
		// GroundFloor only, and at its start z of -30 it overlaps none.
		for (int f = 0; f < floors.Length; f++)
			Box (floors [f], new Vector3 (0, 5 * f, 0), new Vector3 (20, 4, 20), tag: floors [f], trigger: true);
		Transform enemies = Make ("Enemies").transform;
		pick.GroundFloorEnemy = Patrol ("GroundFloorEnemy", 0, 0, enemies);
		pick.FirstFloorEnemy1 = Patrol ("FirstFloorEnemy1", 1, -5, enemies);
		pick.FirstFloorEnemy2 = Patrol ("FirstFloorEnemy2", 1, 5, enemies);
		pick.SecondFloorEnemy = Patrol ("SecondFloorEnemy", 2, 0, enemies);
		pick.ThirdFloorEnemy1 = Patrol ("ThirdFloorEnemy1", 3, -5, enemies);
		pick.ThirdFloorEnemy2 = Patrol ("ThirdFloorEnemy2", 3, 5, enemies);
		Script<BuildingLevelEnemeyController> ("BuildingLevelEnemeyController").Enemiezz = enemies.gameObject;
	}

	static void Mission3 ()
	{
		Mission (new Vector3 (0, 0, -30));
		Script<VillageLevelEnemyController> ("VillageLevelEnemyController").Enemiezz = Group ("Enemies", "Enemy", 5, 30);
	}

	static void Mission4 ()
	{
		Mission (new Vector3 (0, 0, -30));
		MilitryEnemeyController controller = Script<MilitryEnemeyController> ("MilitryEnemeyController");
		controller.Enemiezz = Group ("Enemies", "Enemy", 18, 30);
		controller.AgressionMusic = Make ("AgressionMusic", active: false);
		controller.AttackSound = Make ("AttackSound", active: false);
	}

	/// <summary>Waves Wave1 to WaveN under Enemies, each of perWave enemies WaveKEnemy1...; only the first active.</summary>
	static GameObject[] Waves (int count, int perWave, out GameObject enemies)
	{
		enemies = Make ("Enemies");
		Transform parent = enemies.transform;
		// Only Wave1 is active; with perWave 2 its members are Wave1Enemy1 at x 3 and Wave1Enemy2
		// at x 6, both at z 50.
		return Enumerable.Range (1, count).Select (k => Group ("Wave" + k, "Wave" + k + "Enemy", perWave, 50, parent, k == 1)).ToArray ();
	}

	static void Mission5 ()
	{
		Mission (new Vector3 (0, 0, -30));
		HeliEnemeyController controller = Script<HeliEnemeyController> ("HeliEnemeyController");
		controller.Militry = Waves (4, 2, out controller.Enemiezz);
		controller.AgressionMusic = Make ("AgressionMusic", active: false);
		HeliMove transport = Script<HeliMove> ("TransportHeli", new Vector3 (0, 30, -50));
		transport.gameObject.AddComponent<Rigidbody> ();
		transport.Target = new [] { Make ("DropPoint", new Vector3 (0, 2, 0)).transform, Make ("ExitPoint", new Vector3 (0, 30, 50)).transform };
		transport.speed = 10;
		transport.SoldierSet = Make ("SoldierSet", active: false);
	}

	static void Mission6 ()
	{
		GameObject player = Mission (new Vector3 (20, 0, 0));
		HeliController controller = Script<HeliController> ("HeliController");
		controller.Militry = Waves (8, 1, out controller.Enemiezz);
		controller.AgressionMusic = Make ("AgressionMusic", active: false);
		// The player is in the open at 20 0 0; the wall covers 20 0 -20 from both of the heli's points.
		Box ("Wall", new Vector3 (20, 10, -15), new Vector3 (200, 40, 2));
		ShooterHeliMove heli = Script<ShooterHeliMove> ("ShooterHeli", new Vector3 (-20, 20, 0));
		heli.Target = new [] { Make ("HeliPoint1", new Vector3 (0, 20, 0)).transform, Make ("HeliPoint2", new Vector3 (40, 20, 0)).transform };
		heli.speed = 10;
		heli.FireTarget = Make ("EnemeyFireTarget", new Vector3 (20, 0, 0));
		// The bullet waits far below the scene with a Rigidbody but no collider; bulletPosition, a
		// child of the heli, starts one unit below the heli.
		heli.bullet = Make ("bullet", new Vector3 (0, -100, 0));
		heli.bullet.AddComponent<Rigidbody> ();
		heli.bulletPosition = Make ("bulletPosition", new Vector3 (-20, 19, 0), heli.transform);
		heli.bulletSpeed = 50;
		heli.GunFireSound = Clip ("GunFireSound");
		heli.player = player.transform;
	}
}
