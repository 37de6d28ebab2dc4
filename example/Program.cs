// The start: plays the engine's part for the game's scripts. It builds the scene, runs the frames and
// takes taps, Escape and time from standard input; after each command it shows what a player sees.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main ()
	{
		Start ();
		Show ();
		string line;
		while (!Application.quit && (line = Console.ReadLine ()) != null) {
			try {
				Command (line);
			} catch (Exception e) {
				Console.WriteLine (e);
			}
			Show ();
		}
	}

	/// <summary>Builds the scene and runs the game's first second.</summary>
	public static void Start ()
	{
		Scene.Build ();
		Host.Run (1f);
	}

	public static void Command (string line)
	{
		var words = line.Trim ().Split (' ', 2);
		switch (words[0]) {
		case "tap":
			if (!UICamera.Tap (GameObject.Find (words.Last ())))
				Console.WriteLine ("nothing to tap at " + words.Last ());
			Host.Frame ();
			break;
		case "escape":
			Input.pressed.Add (KeyCode.Escape);
			Host.Frame ();
			Input.pressed.Clear ();
			break;
		case "wait":
			Host.Run (float.Parse (words.Last (), CultureInfo.InvariantCulture));
			break;
		case "quit":
			Application.quit = true;
			break;
		default:
			Console.WriteLine ("commands: tap NAME (or PARENT/NAME), escape, wait SECONDS, quit");
			break;
		}
	}

	/// <summary>The active objects, with their texts, textures, places and scales.</summary>
	static void Show ()
	{
		Console.WriteLine ("--");
		foreach (var o in Host.Objects.Where (o => o.transform.parent == null))
			Show (o.transform, "");
	}

	static void Show (Transform t, string indent)
	{
		if (!t.gameObject.activeSelf)
			return;
		var line = indent + t.name;
		var label = t.GetComponent<UILabel> ();
		if (label != null && label.text != null)
			line += " \"" + label.text + "\"";
		var texture = t.GetComponent<UITexture> ();
		if (texture != null && texture.mainTexture)
			line += " texture " + texture.mainTexture.name;
		if (!t.localPosition.Equals (new Vector3 ()))
			line += " at " + t.localPosition;
		if (!t.localScale.Equals (Vector3.one))
			line += " scale " + t.localScale;
		if (!t.localRotation.eulerAngles.Equals (new Vector3 ()))
			line += " tilt " + t.localRotation.eulerAngles;
		Console.WriteLine (line);
		foreach (var child in t)
			Show (child, indent + "  ");
	}
}
