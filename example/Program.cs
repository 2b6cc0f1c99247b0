/*
 * Drives the game from standard input. After Scenes.Start builds the menu, each line goes to Do,
 * which does one of three things: sets an input axis, sends a message to a named object, or runs
 * frames and then prints the player's state. A failing line is reported and reading goes on.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

// Plays the engine's part: builds the menu, then reads the player's actions, one a line.
public static class Program {
	public static void Main () {
		Scenes.Start();
		string line;
		while ((line = Console.ReadLine()) != null) {
			Do(line);
		}
	}

	// axis NAME VALUE | send OBJECT METHOD [ARG] | wait SECONDS; a line that fails is reported.
	public static void Do (string line) {
		// Split into at most four parts, so a send argument may hold spaces; a line with too few
		// words throws, and the catch below reports it.
		string[] word = line.Trim().Split(' ', 4);
		try {
			if (word[0] == "axis") {
				CrossPlatformInputManager.SetAxis(word[1], float.Parse(word[2], CultureInfo.InvariantCulture));
			} else if (word[0] == "send") {
				GameObject target = GameObject.Find(word[1]) ?? throw new ArgumentException("no object " + word[1]);
				target.SendMessage(word[2], word.Length > 3 ? Arg(word[3]) : null);
			} else if (word[0] == "wait") {
				Engine.Run(float.Parse(word[1], CultureInfo.InvariantCulture));
				GameObject player = GameObject.Find("Player");
				if (player != null) {
					Console.WriteLine("Player at " + player.transform.position + " facing " + player.transform.forward +
						", health " + player.GetComponent<PlayerHealth>().currentHealth +
						", enemies " + GameObject.FindGameObjectsWithTag("Enemy").Length);
				}
			} else if (word[0] != "" && !word[0].StartsWith("#")) {
				throw new ArgumentException("unknown action");
			}
		} catch (Exception e) {
			Console.WriteLine("Failed: " + line + ": " + e.Message);
		}
	}

	/// <summary>
	/// Tries bool, then int, else keeps the text: "true" gives true, "7" gives 7, and "Time5" stays
	/// a string.
	/// </summary>
	static object Arg (string text) {
		bool state;
		int number;
		if (bool.TryParse(text, out state))
			return state;
		if (int.TryParse(text, out number))
			return number;
		return text;
	}
}
