// The example: a console host that does the Unity player's part. It builds each scene's objects, runs the
// frames and hands the typed taps to the game's scripts; see README.md for its commands.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static void Main(string[] args)
	{
		Console.OutputEncoding = System.Text.Encoding.UTF8;
		// The prefs file comes from PLAYERPREFS_PATH when that is set, otherwise playerprefs.txt,
		// which resolves against the working directory.
		Engine.Reset(Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") ?? "playerprefs.txt");
		Scenes.Register();
		// The first argument names the starting scene, which must be one of the names
		// Scenes.Register adds just above; with no argument the tutorial starts.
		Engine.LoadLevel(args.Length > 0 ? args[0] : "tutorialScene");
		string line;
		// Splitting into at most two parts keeps a name with spaces whole, so "tap Main Camera"
		// gives the argument "Main Camera"; a blank line gives no words and is ignored. The loop
		// ends at end of input or when Command returns false for quit.
		while ((line = Console.ReadLine()) != null && Command(line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries))) {
		}
		Engine.Quit();
	}

	/// <summary>
	/// Carries out one typed command; false once the player quits.
	/// </summary>
	static bool Command(string[] words)
	{
		string argument = words.Length > 1 ? words[1].Trim() : "";
		switch (words.FirstOrDefault()) {
		case null:
			break;
		case "tap":
			GameObject target = GameObject.Find(argument);
			// The open dialog is checked before the name, so while a dialog is open every tap is
			// refused, even one naming an existing object.
			if (DialogManager.Instance.IsOpen) {
				Console.WriteLine("A dialog covers the screen: answer it first.");
			} else if (target == null) {
				Console.WriteLine("No active object is named " + argument + ".");
			} else {
				// The tap goes to the object's position, not to the object itself, so it reaches
				// whatever Engine.Tap finds at that point.
				Engine.Tap(target.transform.position);
			}
			break;
		case "wait":
			// The invariant culture makes "0.5" parse the same under any locale; negative numbers
			// and NaN fail the second test and are refused.
			if (float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds) && seconds >= 0) {
				Engine.Run(seconds);
			} else {
				Console.WriteLine("wait takes a number of seconds.");
			}
			break;
		case "answer":
			if (!DialogManager.Instance.IsOpen) {
				Console.WriteLine("No dialog is open.");
			} else if (argument == "yes" || argument == "no") {
				DialogManager.Instance.Answer(argument == "yes");
			} else {
				Console.WriteLine("answer takes yes or no.");
			}
			break;
		case "show":
			Show();
			break;
		case "pause":
		case "resume":
			Engine.Pause(words[0] == "pause");
			break;
		case "quit":
			return false;
		default:
			Console.WriteLine("Unknown command: " + words[0] + ". The commands: tap NAME, wait SECONDS, answer yes|no, show, pause, resume, quit.");
			break;
		}
		return true;
	}

	/// <summary>
	/// The scene, the time scale, and each active object with its position and what it shows.
	/// </summary>
	static void Show()
	{
		Console.WriteLine("scene " + Application.loadedLevelName + ", timeScale " + Time.timeScale.ToString(CultureInfo.InvariantCulture));
		foreach (GameObject shown in Engine.Objects) {
			// Children are indented two spaces per ancestor, e.g. BossSlider under BossHPFrame
			// gets two spaces.
			string line = new string(' ', 2 * Depth(shown.transform)) + shown.name + " " + shown.transform.position;
			if (shown.GetComponent<Text>() is Text text) {
				// Line breaks in the text are escaped so each object stays on one output line.
				line += " text \"" + text.text.Replace("\n", "\\n") + "\"";
			}
			if (shown.GetComponent<Slider>() is Slider slider) {
				line += " slider " + slider.value.ToString(CultureInfo.InvariantCulture) + "/" + slider.maxValue.ToString(CultureInfo.InvariantCulture);
			}
			if (shown.GetComponent<SpriteRenderer>() is SpriteRenderer sprite) {
				line += " color " + sprite.color;
			}
			if (shown.GetComponent<Canvas>() is Canvas canvas && !canvas.enabled) {
				line += " canvas off";
			}
			if (shown.GetComponent<AudioSource>() is AudioSource audio) {
				// A source counts as playing only when it is both enabled and playing; a disabled
				// source shows as off even if isPlaying is true.
				line += " audio " + audio.clip + " volume " + audio.volume.ToString("0.##", CultureInfo.InvariantCulture) + (audio.enabled && audio.isPlaying ? " playing" : " off");
			}
			Console.WriteLine(line);
		}
	}

	static int Depth(Transform transform)
	{
		return transform.parent == null ? 0 : 1 + Depth(transform.parent);
	}
}
