using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts keep static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the example anew, with PlayerPrefs and the scripts' statics as at launch.</summary>
public abstract class GameTest {
	protected GameTest () {
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		Engine.Quitted = false;
		GameStarter.showStory = true;
		WeaponScript.firePressed = false;
		WeaponManager.changePressed = false;
		ChangePositionController.index = 1;
		Program.Start();
	}

	/// <summary>Plays the lines as the example reads them; returns what the run printed.</summary>
	protected static string Play (params string[] lines) {
		TextWriter console = Console.Out;
		StringWriter printed = new StringWriter();
		Console.SetOut(printed);
		try {
			foreach(string line in lines) Program.Command(line);
		} finally {
			Console.SetOut(console);
		}
		return printed.ToString();
	}

	protected static string Level (int level) => Play("pref CurrentLevel " + level, "load Map_1", "wait 0.1");

	protected static GameObject Find (string name) => Engine.Scene.First(g => g.name == name);
	protected static bool Active (string name) => GameObject.Find(name) != null;
	protected static string Text (string name) => Find(name).GetComponent<UnityEngine.UI.Text>().text;
}
