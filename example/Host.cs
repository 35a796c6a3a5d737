// The host does the engine's part that Unity would: it builds each scene's objects from the
// game's scripts when the scene is loaded (Scenes.cs) and feeds the player's commands to them.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static partial class Host {

	/// <summary>
	/// The two prefabs are registered before any scene loads, and the selection marker's ArrowTimer
	/// timer is set to 1 beforehand. LoadLevel only records the scene name, so this Frame call is
	/// what builds the menu through Build before the first command is read.
	/// </summary>
	public static void Start (string scene) {
		Resources.Add ("Perfect", new GameObject ("Perfect", typeof (PerfectDestroy)));
		GameObject selected = new GameObject ("Selected", typeof (ArrowTimer));
		selected.GetComponent<ArrowTimer> ().timer = 1;
		Resources.Add ("Selected", selected);
		Engine.SceneLoader = Build;
		Application.LoadLevel (scene);
		Engine.Frame ();
	}

	/// <summary>
	/// Each command needs its exact word count and a parsable number where one is asked; anything
	/// else, including a blank line, prints the usage. Click, touch and key queue their input and
	/// then run one frame to deliver it. Drag runs its own frames, and wait runs round(seconds /
	/// 0.02) frames, so wait 1 is 50 frames.
	/// </summary>
	public static void Do (string line) {
		string[] w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		string command = w.Length > 0 ? w[0] : "";
		if (command == "look" && w.Length == 1) {
			Look ();
		} else if (command == "wait" && w.Length == 2 && Number (w[1], out float seconds)) {
			Engine.Run (seconds);
		} else if (command == "key" && w.Length == 2 && w[1] == "escape") {
			Engine.Press (KeyCode.Escape);
			Engine.Frame ();
		} else if (command == "click" && w.Length == 2) {
			if (Active (w[1]) is GameObject g) {
				Engine.Click (g);
				Engine.Frame ();
			}
		} else if (command == "touch" && w.Length == 3) {
			GameObject g = Active (w[1]), other = Active (w[2]);
			if (g && other) {
				Engine.Touch (g, other);
				Engine.Frame ();
			}
		} else if (command == "drag" && (w.Length == 3 || w.Length == 5) && Number (w[2], out seconds)) {
			// X and Y are screen pixels. If either fails to parse, the drag still happens, from
			// the last mouse position.
			if (w.Length == 5 && Number (w[3], out float x) && Number (w[4], out float y)) Input.mousePosition = new Vector3 (x, y, 0);
			if (Active (w[1]) is GameObject g) Engine.Drag (g, seconds);
		} else {
			Console.WriteLine ("commands: click NAME | drag NAME SECONDS [X Y] | touch NAME OTHER | key escape | wait SECONDS | look");
		}
	}

	static bool Number (string text, out float value) => float.TryParse (text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);

	/// <summary>
	/// Only active objects are found, so a hidden button gives null here and prints a no-such-name
	/// line instead of acting.
	/// </summary>
	static GameObject Active (string name) {
		GameObject g = GameObject.Find (name);
		if (!g) Console.WriteLine ("no " + name);
		return g;
	}

	// The screen: each active object in the order made.
	static void Look () {
		// An object hidden through its parent is skipped too. A sprite is listed only while its
		// renderer is enabled, and clickable only while its collider is enabled.
		foreach (GameObject g in Engine.Scene) {
			if (!g.activeInHierarchy) continue;
			Vector3 p = g.transform.position;
			string shown = string.Format (CultureInfo.InvariantCulture, "{0} ({1:0.00}, {2:0.00})", g.name, p.x, p.y);
			SpriteRenderer r = g.GetComponent<SpriteRenderer> ();
			if (r && r.enabled && r.sprite) shown += " sprite=" + r.sprite.name;
			Text t = g.GetComponent<Text> ();
			if (t) shown += " text=\"" + t.text + "\"";
			Collider2D c = g.GetComponent<Collider2D> ();
			if (c && c.enabled) shown += " clickable";
			Console.WriteLine (shown);
		}
	}
}
