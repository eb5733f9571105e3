/*
 * Runs the game without an engine: Main registers the scenes, loads the main screen, runs one
 * frame, then passes each input line to Run until quit or end of input. Run counts Host.Loads
 * before and after Command, so any command whose effects load a scene also gets a frame. Command
 * splits the line into words and turns each verb into Host calls. PlayerPrefs.Save runs once,
 * after the loop.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host: does Unity's part for the game's scripts. It registers every scene, loads the first,
/// and reads commands one a line from standard input, printing what a person would see and hear.
/// </summary>
public static class Program
{
	const string Help = "commands: click NAME | tap NAME | press NAME | release | swipe NAME DX DY | gui LABEL | mic LEVEL | move NAME X Y | wait SECONDS | load SCENE | show | quit";

	public static void Main (string[] args)
	{
		Scenes.Register ();
		Host.LoadScene (Scenes.MainGamePlay);
		Host.Frame ();
		Console.WriteLine (Help);
		Console.Write ("> ");
		string line;
		// ReadLine returns null at the end of input, which ends the loop just as quit does, so the
		// save runs either way.
		while ((line = Console.ReadLine ()) != null && Run (line))
			Console.Write ("> ");
		PlayerPrefs.Save ();
	}

	/// <summary>Carries out one command; false on quit. A scene it loads gets its first frame too, so its scripts have started.</summary>
	public static bool Run (string line)
	{
		int loads = Host.Loads;
		bool go = Command (line);
		if (Host.Loads != loads)
			Host.Frame ();
		return go;
	}

	static bool Command (string line)
	{
		// Runs of spaces collapse, so "  tap   Eat " gives tap and Eat. rest rejoins the words
		// with single spaces, so click, tap, press, gui and load accept names with spaces, while
		// swipe and move take only the second word.
		string[] w = line.Trim ().Split (new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0)
			return true;
		string rest = w.Length > 1 ? string.Join (" ", w.Skip (1)) : "";
		GameObject target = null;
		switch (w [0]) {
		case "quit":
			return false;
		case "show":
			Show ();
			return true;
		case "release":
			Host.Release ();
			return true;
		case "wait":
			Host.Wait (Number (w, 1));
			return true;
		case "mic":
			Microphone.level = Number (w, 1);
			Host.Frame ();
			return true;
		case "gui":
			Host.Gui (rest);
			return true;
		case "load":
			Application.LoadLevel (rest);
			Host.Frame ();
			return true;
		case "click":
		case "tap":
		case "press":
			if ((target = Find (rest)) == null)
				return true;
			if (w [0] == "tap")
				Host.Tap (target);
			else if (w [0] == "press")
				Host.Press (Host.ScreenPoint (target));
			else if (!Host.Click (target))
				Console.WriteLine (rest + " can't be clicked now");
			return true;
		case "swipe":
		case "move":
			// Fewer than four words, or an unknown name, leaves the command ignored.
			if (w.Length < 4 || (target = Find (w [1])) == null)
				return true;
			if (w [0] == "swipe")
				Host.Swipe (target, Number (w, 2), Number (w, 3));
			else {
				target.transform.position = new Vector3 (Number (w, 2), Number (w, 3), target.transform.position.z);
				Host.Frame ();
			}
			return true;
		}
		Console.WriteLine ("unknown command; " + Help);
		return true;
	}

	static float Number (string[] w, int i)
	{
		float f;
		// A missing or unparsable number becomes 0, so "wait abc" waits 0. The invariant culture
		// means decimals always use a dot, as in 0.5.
		return i < w.Length && float.TryParse (w [i], NumberStyles.Float, CultureInfo.InvariantCulture, out f) ? f : 0f;
	}

	static GameObject Find (string name)
	{
		GameObject go = Host.Find (name);
		if (go == null)
			Console.WriteLine ("no object named " + name);
		return go;
	}

	/// <summary>The screen: the active objects with what they show.</summary>
	static void Show ()
	{
		Console.WriteLine ("scene " + Application.loadedLevelName + ", coins saved: " + PlayerPrefs.GetInt (MinionTalking.Constrains.PLAYERPREFS_COINS));
		foreach (GameObject go in Host.ActiveObjects) {
			string s = "";
			Text text = go.GetComponent<Text> ();
			Image image = go.GetComponent<Image> ();
			SpriteRenderer sprite = go.GetComponent<SpriteRenderer> ();
			Animator anim = go.GetComponent<Animator> ();
			Renderer renderer = go.GetComponent<Renderer> ();
			if (text != null)
				s += " \"" + text.text + "\"";
			if (image != null)
				s += " image " + (image.sprite == null ? "-" : image.sprite.name) + " " + image.color;
			if (sprite != null && sprite.sprite != null)
				s += " sprite " + sprite.sprite.name;
			if (renderer != null && renderer.material.mainTexture != null)
				s += " texture " + renderer.material.mainTexture.name;
			if (anim != null && anim.state != null)
				s += " playing " + anim.state;
			if (go.GetComponent<Toggle> () != null)
				s += go.GetComponent<Toggle> ().isOn ? " [on]" : " [off]";
			// An object is listed if it shows something or is a root, so plain parents are still
			// printed.
			if (s.Length > 0 || go.transform.parent == null)
				Console.WriteLine ("  " + Host.PathOf (go) + " at " + go.transform.position + s);
		}
		foreach (string drawn in GUI.Drawn)
			Console.WriteLine ("  gui " + drawn);
	}
}
