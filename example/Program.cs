// Plays the game's scenes from typed commands, one a line: type TEXT, click LABEL, hold KEYS FRAMES, wait FRAMES.
using System;
using System.Linq;
using UnityEngine;

Application.loader = Scenes.Load;
Application.LoadLevel (args.Length > 0 ? int.Parse (args [0]) : 0);
PlayerLoop.Frame ();
string line;
while ((line = Console.ReadLine ()) != null) {
	string[] words = line.Split (' ', 2);
	int frames = 1;
	if (words [0] == "type")
		GUI.typed = words [1];
	else if (words [0] == "click")
		GUI.clicked = words [1];
	else if (words [0] == "hold") {
		string[] keys = words [1].Split (' ');
		Input.held.UnionWith (keys [0].Split ('+').Select (Enum.Parse<KeyCode>));
		frames = int.Parse (keys [1]);
	} else
		frames = int.Parse (words [1]);
	int level = Application.loadedLevel;
	for (int i = 0; i < frames; i++)
		PlayerLoop.Frame ();
	Input.held.Clear ();
	// a level that has just loaded shows in the frame after
	if (Application.loadedLevel != level)
		PlayerLoop.Frame ();
	Console.WriteLine ("> " + line + "\nlevel " + Application.loadedLevel);
	foreach (string drawn in GUI.drawn)
		Console.WriteLine ("  " + drawn.Replace ("\n", " | "));
	foreach (Renderer r in PlayerLoop.scene.Select (g => g.renderer).Where (r => r != null && r.isVisible))
		Console.WriteLine ($"  {r.gameObject.tag} ({r.transform.position.x:0.0}, {r.transform.position.y:0.0}) {r.material.name}");
}
