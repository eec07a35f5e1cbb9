// The engine's part: starts the game afresh with scene 0, then reads a player's commands, one a
// line, and prints the screen after each:
//   wait SECONDS                  the game runs for that long
//   click OBJECT METHOD [NUMBER]  a button press: SendMessage to the named object
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

Engine.Start (Scenes.All);
Show ();
string line;
while (!Engine.quit && (line = Console.ReadLine ()) != null) {
	string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
	if (words.Length == 0) {
		continue;
	}
	try {
		if (words.Length == 2 && words[0] == "wait") {
			Engine.Run (float.Parse (words[1], CultureInfo.InvariantCulture));
		} else if (words.Length is 3 or 4 && words[0] == "click") {
			GameObject target = GameObject.Find (words[1]) ?? throw new ArgumentException ("no active object is named " + words[1]);
			target.SendMessage (words[2], words.Length == 4 ? float.Parse (words[3], CultureInfo.InvariantCulture) : null);
		} else {
			throw new FormatException ("the commands are 'wait SECONDS' and 'click OBJECT METHOD [NUMBER]'");
		}
		Show ();
	} catch (Exception e) {
		Console.WriteLine ("Cannot do '" + line + "': " + (e.InnerException ?? e).Message);
	}
}

// The loaded scene's name, then what each active object shows.
static void Show () {
	Console.WriteLine ("== " + Application.loadedLevelName);
	foreach (GameObject obj in Engine.Objects.Where (obj => obj.activeInHierarchy)) {
		string shown = string.Join (", ", obj.GetComponents<Component> ().Select (component => component.ToString ()).Where (text => text != string.Empty));
		if (shown != string.Empty) {
			Console.WriteLine (obj.name + ": " + shown);
		}
	}
}
