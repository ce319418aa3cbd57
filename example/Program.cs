using System;
using System.Globalization;
using System.IO;
using UnityEngine;

/// <summary>
/// Starts the game as the engine starts a build's first scene, then plays the actions read from
/// stdin, one a line. --signed-out: Game Center authentication fails and the Facebook login is
/// refused.
/// </summary>
public static class Program {

	public static void Main (string[] args) {
		bool signedOut = Array.IndexOf(args, "--signed-out") >= 0;
		GameCenterManager.signedOut = signedOut;
		FB.refuseLogin = signedOut;
		PlayerPrefs.path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.Create), "kangkung-example", "prefs.txt");
		Scenes.Register();
		Engine.Start("Loader");
		string line;
		while ((line = Console.ReadLine()) != null) {
			if (line.Trim().Length == 0) continue;
			Console.WriteLine("> " + line.Trim());
			Commands.Run(line);
		}
	}
}

/// <summary>
/// The player's actions: wait S, key NAME, swipe DX DY, tap X Y, click NAME [METHOD], answer yes|no,
/// show.
/// </summary>
public static class Commands {

	static readonly Vector3 centre = new Vector3(480, 320, 0);

	public static void Run (string line) {
		string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		switch (words[0]) {
		case "wait":
			Engine.Run(Number(words[1]));
			break;
		case "key":
			Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
			Engine.Frame();
			break;
		case "swipe":
			var stroke = new Vector3(Number(words[1]), Number(words[2]), 0);
			for (int step = 0; step <= 4; step++) {
				Input.SetMouse(centre + stroke * (step / 4f), true);
				Engine.Frame();
			}
			Input.SetMouse(centre + stroke, false);
			Engine.Frame();
			break;
		case "tap":
			Vector3 point = Camera.main.WorldToScreenPoint(new Vector3(Number(words[1]), Number(words[2]), 0));
			Input.SetMouse(point, true);
			Engine.Frame();
			Input.SetMouse(point, false);
			Engine.Frame();
			break;
		case "click":
			Click(words[1], words.Length > 2 ? words[2] : "OnClick");
			break;
		case "answer":
			if (IOSDialog.open == null) Console.WriteLine("no dialog is open");
			else IOSDialog.open.Answer(words[1] == "yes");
			break;
		case "show":
			Show();
			break;
		default:
			Console.WriteLine("unknown action: " + words[0]);
			break;
		}
	}

	static float Number (string word) {
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// A UI button press: the method goes to the active object of that name unless its Collider is
	/// off.
	/// </summary>
	static void Click (string name, string method) {
		GameObject button = GameObject.Find(name);
		Collider collider = button ? button.GetComponent<Collider>() : null;
		if (!button) Console.WriteLine("nothing named " + name + " is on the screen");
		else if (collider && !collider.enabled) Console.WriteLine(name + " does not respond");
		else button.SendMessage(method);
	}

	static void Show () {
		Console.WriteLine("scene " + Application.loadedLevelName);
		foreach (UILabel label in UnityEngine.Object.FindObjectsOfType<UILabel>())
			if (label.text.Length > 0) Console.WriteLine("  label " + label.gameObject.name + ": " + label.text);
		foreach (Transform t in UnityEngine.Object.FindObjectsOfType<Transform>())
			if (t.tag != "Untagged") Console.WriteLine("  " + t.tag + " " + t.gameObject.name + " at " + t.position);
	}
}
