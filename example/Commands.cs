using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// A player's commands, one a line: taps and keys as the device hands them in, the player's weapon
/// (kill) and walking (move), waiting, and opening a scene as the editor's Play does (load).
/// </summary>
public static class Commands
{
	public const string Help = "commands: click X Y | key Escape|P|O|I | wait S | kill NAME | move NAME X Y Z | load N";

	public static void Run (string line)
	{
		string[] w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0)
			return;
		try {
			switch (w [0]) {
			case "click":
				Engine.Tap (Number (w [1]), Number (w [2]));
				break;
			case "key":
				Engine.Key (Enum.Parse<KeyCode> (w [1], true));
				break;
			case "wait":
				for (int i = (int)Math.Round (Number (w [1]) / 0.02f); i > 0 && !Engine.Quit; i--)
					Engine.Frame ();
				return;
			case "kill":
				UnityEngine.Object.Destroy (Find (w [1]));
				Engine.Frame ();
				break;
			case "move":
				Find (w [1]).transform.position = new Vector3 (Number (w [2]), Number (w [3]), Number (w [4]));
				Engine.Frame ();
				break;
			case "load":
				Engine.Load (int.Parse (w [1]));
				break;
			default:
				throw new FormatException (Help);
			}
		} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException) {
			Console.WriteLine (e is IndexOutOfRangeException ? Help : e.Message);
			return;
		}
		// One frame more, so that what the command caused shows, as the player would see it.
		if (!Engine.Quit)
			Engine.Frame ();
	}

	static float Number (string word)
	{
		return float.Parse (word, CultureInfo.InvariantCulture);
	}

	static GameObject Find (string name)
	{
		return GameObject.Find (name) ?? throw new ArgumentException ("no active object " + name);
	}
}
