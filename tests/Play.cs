using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the example's scenes afresh from "Loader", as the example does, with its own stored data,
/// and plays the example's actions; what is printed is kept.
/// </summary>
public sealed class Play : IDisposable {

	readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;
	readonly string prefs = Path.GetTempFileName();

	public Play (bool signedOut = false) {
		Console.SetOut(output);
		Engine.Reset();
		GameCenterManager.signedOut = signedOut;
		GameCenterManager.dispatcher = new EventDispatcher();
		GameCenterManager.boards.Clear();
		IOSDialog.open = null;
		FB.refuseLogin = signedOut;
		FB.IsLoggedIn = false;
		FB.lastPost = null;
		CharacterSelectorManager.characterSelectable = true;
		PlayerPrefs.path = prefs;
		Scenes.Register();
		Engine.Start("Loader");
	}

	public string Output { get { return output.ToString(); } }

	public Play Do (params string[] actions) {
		foreach (string action in actions) Commands.Run(action);
		return this;
	}

	/// <summary>
	/// From the loader to the first frames of round one with that character.
	/// </summary>
	public Play Pick (string character = "Jib") {
		return Do("wait 2.1", "click " + character, "wait 1.6");
	}

	/// <summary>
	/// A whole game with fixed draws: round one in the middle lane, round two without a move, round
	/// three by taps on the nearest kangkung; it stops on the frame the game ends.
	/// </summary>
	public Play PlayToTheEnd () {
		UnityEngine.Random.seed = 1;
		Pick().Do("wait 32");
		for (int taps = 0; GameManager.gamePhase == GamePhase.three && taps < 100; taps++) TapNearestKangkung().Do("wait 0.2");
		for (int frames = 0; GameManager.gamePhase != GamePhase.endGame && frames < 1000; frames++) Engine.Frame();
		return this;
	}

	public Play TapNearestKangkung () {
		AirborneKangkung nearest = null;
		foreach (AirborneKangkung k in UnityEngine.Object.FindObjectsOfType<AirborneKangkung>())
			if (!nearest || (k.transform.position - Hero).magnitude < (nearest.transform.position - Hero).magnitude) nearest = k;
		Vector3 at = nearest.transform.position;
		return Do(string.Format(CultureInfo.InvariantCulture, "tap {0} {1}", at.x, at.y));
	}

	public static GameObject Find (string name) {
		return GameObject.Find(name);
	}

	/// <summary>
	/// How many active objects have that name.
	/// </summary>
	public static int Count (string name) {
		int count = 0;
		foreach (Transform t in UnityEngine.Object.FindObjectsOfType<Transform>())
			if (t.gameObject.name == name) count++;
		return count;
	}

	public static Vector3 Hero { get { return GameObject.FindGameObjectWithTag("Player").transform.position; } }

	public void Dispose () {
		Engine.Reset();
		Console.SetOut(console);
		File.Delete(prefs);
	}
}
