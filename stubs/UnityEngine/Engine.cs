// Stand-in for the Unity engine, not Unity's code: the player's frame loop and scene loading, which
// a host (the example) drives, and the engine's static services that the scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// What Unity's player does for the scripts: builds the scene a host registered for a build
	/// index, runs frames of 0.02 s and writes out what happens in Events.
	/// </summary>
	public static class Engine
	{
		public static readonly Dictionary<int, Action> Scenes = new Dictionary<int, Action> ();
		public static readonly List<string> Events = new List<string> ();
		/// <summary>What the last frame's OnGUI calls drew, in order.</summary>
		public static readonly List<GUIElement> Drawn = new List<GUIElement> ();
		public static bool Quit;
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<(MonoBehaviour behaviour, string method, float at)> invokes = new List<(MonoBehaviour, string, float)> ();
		internal static readonly List<(MonoBehaviour behaviour, IEnumerator routine, float at, int frame)> routines = new List<(MonoBehaviour, IEnumerator, float, int)> ();
		internal static readonly List<(GameObject obj, float at)> destroys = new List<(GameObject, float)> ();
		internal static int? pendingLevel;
		static bool building;
		static int frame;
		static double clock;

		/// <summary>Starts the game: reads the saved PlayerPrefs and loads scene 0.</summary>
		public static void Start (string prefsFile)
		{
			Time.timeScale = 1;
			clock = 0;
			Quit = false;
			pendingLevel = null;
			Events.Clear ();
			PlayerPrefs.Load (prefsFile);
			Load (0);
		}

		/// <summary>Every object goes, and the scene registered for the index is built.</summary>
		public static void Load (int level)
		{
			foreach (GameObject g in objects)
				g.destroyed = true;
			objects.Clear ();
			invokes.Clear ();
			routines.Clear ();
			destroys.Clear ();
			Drawn.Clear ();
			Physics.touching.Clear ();
			Application.loadedLevel = level;
			Log ("scene " + level + " loaded");
			building = true;
			if (Scenes.TryGetValue (level, out Action build))
				build ();
			building = false;
		}

		public static void Tap (float x, float y)
		{
			Input.tap = new Vector3 (x, y, 0);
			Frame ();
		}

		public static void Key (KeyCode key)
		{
			Input.key = key;
			Frame ();
		}

		public static void Frame ()
		{
			frame++;
			Time.deltaTime = 0.02f * Time.timeScale;
			clock += 0.02 * Time.timeScale;
			Time.time = (float)clock;
			foreach (MonoBehaviour b in Active<MonoBehaviour> ())
				if (!b.started && b.isActiveAndEnabled) {
					b.started = true;
					b.Call ("Start");
				}
			foreach (MonoBehaviour b in Active<MonoBehaviour> ())
				if (b.started && b.isActiveAndEnabled)
					b.Call ("Update");
			var dueInvokes = invokes.Where (i => Time.time >= i.at).ToList ();
			invokes.RemoveAll (i => Time.time >= i.at);
			foreach (var i in dueInvokes)
				if (i.behaviour)
					i.behaviour.Call (i.method);
			foreach (var r in routines.ToList ())
				if (r.frame < frame && Time.time >= r.at) {
					routines.Remove (r);
					if (r.behaviour)
						Resume (r.behaviour, r.routine);
				}
			Physics.Step ();
			Drawn.Clear ();
			GUI.used = false;
			foreach (MonoBehaviour b in Active<MonoBehaviour> ())
				if (b.started && b.isActiveAndEnabled)
					b.Call ("OnGUI");
			foreach (var d in destroys.Where (d => Time.time >= d.at).ToList ()) {
				destroys.Remove (d);
				Kill (d.obj);
			}
			Input.tap = null;
			Input.key = null;
			if (pendingLevel is int level) {
				pendingLevel = null;
				Load (level);
			}
		}

		/// <summary>The components of this type on active objects, in the order the objects were made.</summary>
		internal static List<T> Active<T> () where T : Component
		{
			return objects.Where (g => g.activeInHierarchy).SelectMany (g => g.components.OfType<T> ()).ToList ();
		}

		internal static void Resume (MonoBehaviour behaviour, IEnumerator routine)
		{
			if (routine.MoveNext ())
				routines.Add ((behaviour, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0f), frame));
		}

		static void Kill (GameObject obj)
		{
			if (!obj)
				return;
			Log (obj.name + " destroyed");
			obj.transform.parent?.children.Remove (obj.transform);
			foreach (GameObject g in obj.Tree ().ToList ()) {
				g.destroyed = true;
				objects.Remove (g);
			}
		}

		internal static void Log (string text)
		{
			if (!building)
				Events.Add (text);
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Screen
	{
		public static int width { get { return 800; } }
		public static int height { get { return 480; } }
	}

	public enum KeyCode { Escape, P, O, I }

	/// <summary>A tap or key that the host feeds holds for one frame.</summary>
	public static class Input
	{
		internal static Vector3? tap;
		internal static KeyCode? key;

		public static bool anyKeyDown { get { return tap != null || key != null; } }

		public static bool GetKeyDown (KeyCode code)
		{
			return key == code;
		}
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		/// <summary>The switch happens at the end of the frame.</summary>
		public static void LoadLevel (int index)
		{
			Engine.pendingLevel = index;
		}

		public static void OpenURL (string url)
		{
			Engine.Log ("open URL " + url);
		}

		/// <summary>Reported, not acted on, but PlayerPrefs are written out as the engine does at quit.</summary>
		public static void Quit ()
		{
			Engine.Log ("quit");
			Engine.Quit = true;
			PlayerPrefs.Save ();
		}
	}

	/// <summary>Values in memory; Save writes them to the file that the next start reads.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object> ();
		static string file;

		internal static void Load (string path)
		{
			file = path;
			values.Clear ();
			if (File.Exists (path))
				foreach (string[] v in File.ReadAllLines (path).Select (line => line.Split ('\t')))
					values [v [0]] = v [1] == "int" ? int.Parse (v [2]) : v [2];
		}

		public static string GetString (string key)
		{
			return values.GetValueOrDefault (key) as string ?? "";
		}

		public static int GetInt (string key)
		{
			return values.GetValueOrDefault (key) is int i ? i : 0;
		}

		public static void SetString (string key, string value)
		{
			Set (key, value);
		}

		public static void SetInt (string key, int value)
		{
			Set (key, value);
		}

		static void Set (string key, object value)
		{
			if (!value.Equals (values.GetValueOrDefault (key)))
				Engine.Log ("PlayerPrefs " + key + " = " + value);
			values [key] = value;
		}

		public static void Save ()
		{
			File.WriteAllLines (file, values.Select (v => v.Key + "\t" + (v.Value is int ? "int" : "string") + "\t" + v.Value));
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public enum AndroidActivityIndicatorStyle { InversedLarge }

	/// <summary>The device is not rebuilt: its activity indicator is only reported.</summary>
	public static class Handheld
	{
		public static void SetActivityIndicatorStyle (AndroidActivityIndicatorStyle style)
		{
		}

		public static void StartActivityIndicator ()
		{
			Engine.Log ("activity indicator on");
		}
	}

	/// <summary>Lines and rays are drawn in the editor only: nothing here.</summary>
	public static class Debug
	{
		public static void DrawLine (Vector3 start, Vector3 end, Color color)
		{
		}

		public static void DrawRay (Vector3 start, Vector3 dir, Color color)
		{
		}
	}
}
