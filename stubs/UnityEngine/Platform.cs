// Stand-in for the UnityEngine engine's platform services (not the engine itself): time, the input
// that the host sets, the application, PlayerPrefs kept in a text file, and the log.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {

	public static class Time {

		public static float timeScale = 1;

		public static float deltaTime { get { return Engine.frameTime * timeScale; } }
		public static float unscaledDeltaTime { get { return Engine.frameTime; } }
	}

	public enum KeyCode { None, UpArrow, DownArrow, LeftArrow, RightArrow, H, J }

	/// <summary>
	/// The host sets the pointer and the keys pressed before each frame.
	/// </summary>
	public static class Input {

		static Vector3 pointer;
		static bool held, heldBefore;
		static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();

		public static Vector3 mousePosition { get { return pointer; } }

		public static bool GetMouseButton (int button) { return button == 0 && held; }
		public static bool GetMouseButtonDown (int button) { return button == 0 && held && !heldBefore; }
		public static bool GetMouseButtonUp (int button) { return button == 0 && !held && heldBefore; }
		public static bool GetKeyDown (KeyCode key) { return pressed.Contains(key); }

		public static void SetMouse (Vector3 position, bool buttonHeld) {
			pointer = position;
			held = buttonHeld;
		}

		public static void PressKey (KeyCode key) {
			pressed.Add(key);
		}

		internal static void EndFrame () {
			heldBefore = held;
			pressed.Clear();
		}
	}

	public static class Application {

		public static int targetFrameRate = -1;
		public static string loadedLevelName = "";

		/// <summary>
		/// Loads at the end of the frame.
		/// </summary>
		public static void LoadLevel (string name) {
			Engine.LoadLevel(name);
		}

		public static void OpenURL (string url) {
			Console.WriteLine("[application] open " + url);
		}
	}

	/// <summary>
	/// Ints kept in a text file, one "key=value" a line, at the path the host sets.
	/// </summary>
	public static class PlayerPrefs {

		static string file;
		static Dictionary<string, int> values;

		public static string path {
			get { return file; }
			set {
				file = value;
				values = new Dictionary<string, int>();
				if (File.Exists(file)) {
					foreach (string line in File.ReadAllLines(file)) {
						int split = line.LastIndexOf('=');
						if (split > 0) values[line.Substring(0, split)] = int.Parse(line.Substring(split + 1));
					}
				}
			}
		}

		public static int GetInt (string key) {
			int value;
			return values.TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt (string key, int value) {
			values[key] = value;
			Save();
		}

		public static void DeleteAll () {
			values.Clear();
			Save();
		}

		static void Save () {
			var lines = new List<string>();
			foreach (var pair in values) lines.Add(pair.Key + "=" + pair.Value);
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
			File.WriteAllLines(file, lines);
		}
	}

	public static class Debug {

		public static void Log (object message) {
			Console.WriteLine(message);
		}

		public static void DrawRay (Vector3 start, Vector3 dir, Color color) {
		}
	}
}
