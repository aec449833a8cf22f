// Plays the game's scene on the engine stand-in. It reads the player's actions from
// standard input, one a line, and after each prints what the screen shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Program {

	/// <summary>
	/// Engine.Load keeps Scene.Build so that LoadLevel can rebuild the scene later. The single
	/// frame played right after runs every Awake and Start, so the first report already shows the
	/// intro.
	/// </summary>
	public static void Main() {
		Console.WriteLine("Commands: wait S (play S seconds), tap NAME (button_start, button_1 .. button_9, button_onball,");
		Console.WriteLine("button_npc, button_menu, button_menu_back, button_restart, OnMouseDown on a pickup...), tilt X, quit");
		Engine.Load(Scene.Build);
		Engine.Play(Engine.frame);
		Show();
		string line;
		// The loop ends at the end of input, on "quit", or once a game script calls
		// Application.Quit, which Engine.Play also checks between frames.
		while (!Application.quit && (line = Console.ReadLine()) != null) {
			// Splitting on single spaces turns a blank line into one empty word, and "wait  2"
			// with two spaces has an empty second word, so both reach the usage message. "wait 1"
			// plays round(1 / 0.02) = 50 frames.
			string[] words = line.Trim().Split(' ');
			try {
				if (words[0] == "quit") break;
				else if (words[0] == "wait") Engine.Play(float.Parse(words[1], CultureInfo.InvariantCulture));
				else if (words[0] == "tilt") Input.acceleration = new Vector3(float.Parse(words[1], CultureInfo.InvariantCulture), 0, 0);
				else if (words[0] != "tap") throw new FormatException();
				else if (!Engine.Tap(words[1])) Console.WriteLine("nothing to tap: " + words[1]);
			} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) {
				Console.WriteLine("? wait S | tap NAME | tilt X | quit");
				// Skipping Show keeps the sounds recorded so far for the next report.
				continue;
			}
			Show();
		}
	}

	static void Show() {
		// Find returns only enabled components on active objects that are not prefabs, so texts
		// under the inactive menu or end panel are left out.
		foreach (Text text in Engine.Find<Text>()) {
			if (text.text != string.Empty && text.color.a > 0) Console.WriteLine("  " + text.text);
		}
		List<string> shown = new List<string>();
		foreach (Image image in Engine.Find<Image>()) {
			if (image.color.a > 0) shown.Add(image.gameObject.name);
		}
		Console.WriteLine("  images: " + string.Join(", ", shown));
		if (Engine.played.Count > 0) Console.WriteLine("  sounds: " + string.Join(", ", Engine.played));
		// Clearing the list after each report means every report lists only the sounds played
		// since the last one.
		Engine.played.Clear();
		string state = string.Format(CultureInfo.InvariantCulture, "  health {0} | red {1} | green {2} | infected {3}% | kills {4} | heals {5} | balls used {6}",
			giroscope.hp_player, giroscope.poketball_kill, giroscope.poketball_heal, giroscope.infected, giroscope.count_kills, giroscope.count_heals, giroscope.count_balls);
		foreach (cat_script animal in Engine.Find<cat_script>()) {
			state += " | " + animal.gameObject.name + " HP " + animal.HP + " at " + animal.transform.localPosition;
		}
		foreach (poketball pickup in Engine.Find<poketball>()) {
			state += " | " + pickup.gameObject.name + " at " + pickup.transform.position;
		}
		Console.WriteLine(state);
	}
}
