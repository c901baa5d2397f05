// The host's part of the engine: registers the scenes "Story" and "Map_1", loads "Story" and plays
// the commands read from standard input, one a line (see README.md).
using System;
using System.Linq;
using UnityEngine;

public static class Program {
	/// <summary>
	/// Seconds of game time that each command's frames advance; the wait command counts in these
	/// steps.
	/// </summary>
	const float FrameTime = 0.1f;

	public static void Main () {
		Start();
		string line;
		// Reads until input ends or until a script calls Application.Quit, which sets
		// Engine.Quitted.
		while(!Engine.Quitted && (line = Console.ReadLine()) != null) {
			Command(line);
		}
	}

	public static void Start () {
		Engine.Register("Story", Scenes.Story);
		Engine.Register("Map_1", Scenes.Map);
		Application.LoadLevel("Story");
		// LoadLevel only marks the scene as pending; this zero-length frame builds it and runs
		// every Start before the first command.
		Engine.Frame(0);
	}

	public static void Command (string line) {
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if(words.Length == 0) return;
		// Find matches only objects active in the hierarchy, so an inactive object counts as
		// absent.
		GameObject target = words.Length > 1 ? GameObject.Find(words[1]) : null;
		// These three commands act on an object, so they stop here with a message rather than pass
		// null on.
		if(words[0] == "tap" || words[0] == "touch" || words[0] == "send") {
			if(target == null) {
				Console.WriteLine("no active object " + (words.Length > 1 ? words[1] : "named"));
				return;
			}
		}
		try {
			switch(words[0]) {
			case "tap":
				Engine.Click(target);
				Engine.Frame(FrameTime);
				break;
			case "touch":
				Engine.Touch(target, FrameTime);
				break;
			case "key":
				Engine.Key(Enum.Parse<KeyCode>(words[1]), FrameTime);
				break;
			case "send":
				// The optional fourth word reaches the receiver as a float; without it the method
				// gets null.
				target.SendMessage(words[2], words.Length > 3 ? (object)float.Parse(words[3]) : null);
				Engine.Frame(FrameTime);
				break;
			case "pref":
				PlayerPrefs.SetInt(words[1], int.Parse(words[2]));
				break;
			case "load":
				Application.LoadLevel(words[1]);
				Engine.Frame(FrameTime);
				break;
			case "wait":
				// Runs whole frames until less than half a frame is left, so the time rounds to a
				// frame count: wait 0.3 runs frames at 0.3, 0.2 and 0.1 left, then stops near
				// zero.
				for(float left = float.Parse(words[1]); left > FrameTime / 2; left -= FrameTime) {
					Engine.Frame(FrameTime);
				}
				break;
			case "show":
				foreach(GameObject shown in Engine.Scene.Where(g => g.activeInHierarchy)) {
					Console.WriteLine("  " + shown.name + Shows(shown));
				}
				break;
			default:
				Console.WriteLine("unknown command " + words[0]);
				break;
			}
		} catch(Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException) {
			Console.WriteLine("cannot read: " + line);
		}
	}

	// The text or the picture that the object shows.
	static string Shows (GameObject g) {
		GUIText guiText = g.GetComponent<GUIText>();
		UnityEngine.UI.Text text = g.GetComponent<UnityEngine.UI.Text>();
		GUITexture texture = g.GetComponent<GUITexture>();
		UnityEngine.UI.Image image = g.GetComponent<UnityEngine.UI.Image>();
		// Checked in this order, so an enabled GUIText wins over a picture on the same object; a
		// disabled text or texture is passed over, while an Image counts whenever it has a sprite.
		if(guiText != null && guiText.enabled) return ": " + guiText.text;
		if(text != null && text.enabled) return ": " + text.text;
		if(texture != null && texture.enabled && texture.texture != null) return ": [" + texture.texture.name + "]";
		if(image != null && image.sprite != null) return ": [" + image.sprite.name + "]";
		return "";
	}
}
