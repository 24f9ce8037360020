// The host: starts the game at scene 0 (or the one named or numbered) and reads one command a line.
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

public static class Host
{
	public static void Main (string[] args) {
		Scenes.Register();
		Engine.LoadScene(args.Length > 0 ? Engine.SceneIndex(args[0]) : 0);
		string line;
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit") {
			if (line.Trim().Length > 0)
				Console.WriteLine(Execute(line));
		}
	}

	// One command of the console; returns what it did. A name with spaces goes in quotes, or is the
	// rest of the line after show.
	public static string Execute (string line) {
		string[] w = Regex.Matches(line, "\"[^\"]*\"|\\S+").Select(m => m.Value.Trim('"')).ToArray();
		if (w[0] == "show" && w.Length > 2)
			w = new[] { "show", string.Join(" ", w, 1, w.Length - 1) };
		GameObject a = w.Length > 1 ? Engine.Lookup(w[1]) : null;
		if (w[0] == "wait") {
			Engine.Run(float.Parse(w[1], CultureInfo.InvariantCulture));
			return "waited " + w[1] + " s";
		}
		if (w[0] == "press" || w[0] == "release") {
			if (w[0] == "press") Engine.Press(w[1]); else Engine.Release(w[1]);
			return (w[0] == "press" ? "pressed " : "released ") + w[1];
		}
		if (a == null)
			return w.Length > 1 ? "no object " + w[1] : "unknown command " + w[0];
		switch (w[0]) {
		case "send":
			int taken = Engine.Send(a, w[2], w.Length > 3 ? string.Join(" ", w, 3, w.Length - 3) : null);
			return taken > 0 ? "sent " + w[2] + " to " + w[1] : w[1] + " has no " + w[2];
		case "touch":
		case "leave":
			GameObject b = Engine.Lookup(w[2]);
			if (b == null) return "no object " + w[2];
			return w[0] == "touch" ? Engine.Touch(a, b) : Engine.Leave(a, b);
		case "set":
			return Engine.Set(a, w[2], w[3], string.Join(" ", w, 4, w.Length - 4));
		case "show":
			return Engine.Show(a);
		}
		return "unknown command " + w[0];
	}
}
