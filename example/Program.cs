using System;
using System.IO;
using UnityEngine;

// Starts the game on scene 0 and reads commands from standard input, one a line. After each it
// prints the scene index, what happened, and what the last frame drew.
Scenes.Register ();
Engine.Start (Path.Combine (AppContext.BaseDirectory, "PlayerPrefs.txt"));
Console.WriteLine (Commands.Help);
Engine.Frame ();
Report ();
string line;
while (!Engine.Quit && (line = Console.ReadLine ()) != null) {
	if (Console.IsInputRedirected)
		Console.WriteLine ("> " + line);
	Commands.Run (line);
	Report ();
}

static void Report ()
{
	Console.WriteLine ("scene " + Application.loadedLevel);
	foreach (string e in Engine.Events)
		Console.WriteLine ("  - " + e);
	Engine.Events.Clear ();
	for (int i = 0, n; i < Engine.Drawn.Count; i += n) {
		for (n = 1; i + n < Engine.Drawn.Count && Engine.Drawn [i].kind == "texture" && Engine.Drawn [i + n] == Engine.Drawn [i] with { rect = Engine.Drawn [i + n].rect }; n++)
			;
		Console.WriteLine ("  | " + Engine.Drawn [i] + (n > 1 ? " (" + n + " times)" : ""));
	}
}
