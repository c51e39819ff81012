using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is one static player, so the tests take turns.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Starts the example's game afresh for each test, with PlayerPrefs of its own.</summary>
public abstract class Play
{
	protected readonly string prefs = Path.GetTempFileName ();

	protected Play ()
	{
		Scenes.Register ();
		Engine.Start (prefs);
		Engine.Frame ();
	}

	/// <summary>Runs the example's commands; Engine.Events then holds what they made happen.</summary>
	protected static void Do (params string[] commands)
	{
		Engine.Events.Clear ();
		foreach (string command in commands)
			Commands.Run (command);
	}

	/// <summary>Taps the middle of the first button drawn with this style.</summary>
	protected static void Tap (string style)
	{
		Rect r = Engine.Drawn.First (d => d.kind == "button" && d.style == style).rect;
		Do (FormattableString.Invariant ($"click {r.x + r.width / 2} {r.y + r.height / 2}"));
	}

	/// <summary>Whether the last frame drew something with this style or text.</summary>
	protected static bool Shows (string styleOrText)
	{
		return Engine.Drawn.Any (d => d.style == styleOrText || d.text == styleOrText);
	}

	protected static int Count (string texture)
	{
		return Engine.Drawn.Count (d => d.kind == "texture" && d.text == texture);
	}

	protected static bool Happened (string what)
	{
		return Engine.Events.Contains (what);
	}

	protected static Vector3 At (string name)
	{
		return GameObject.Find (name).transform.position;
	}
}
