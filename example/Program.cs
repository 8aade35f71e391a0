// The start: does Unity's part for the game. It loads the levels, runs the frames and feeds them
// the typed input, one command a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Boo.Lang.Runtime;
using UnityEngine;

public static class Program {
	public static void Main(){
		Start();
		string line;
		// Reads until the input ends. A number that float.Parse can't read throws FormatException
		// and the line is reported; any other exception ends the program.
		while ((line = Console.ReadLine()) != null) {
			try {
				Do(line, Console.Out);
			}
			catch (FormatException) {
				Console.WriteLine("not understood: " + line);
			}
		}
	}

	public static void Start(){
		// Levels are added only once, so the tests can call Start for each game without doubling
		// the list.
		if (Engine.levels.Count == 0)
			Levels.Add();
		AudioSource.played.Clear();
		Application.LoadLevel("Menu");
		// LoadLevel only marks Menu as pending; this frame builds it at its end and restarts level
		// time at 0.
		Engine.Frame();
	}

	static int Frames(string seconds){
		// Rounds to whole 0.02 s frames: "wait 5.1" gives 255 frames, while 0.01 gives 0.5, which
		// Math.Round takes to 0, so no frame runs.
		return (int)Math.Round(float.Parse(seconds, CultureInfo.InvariantCulture) / Time.deltaTime);
	}

	public static void Do(string line, TextWriter output){
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		var command = words.FirstOrDefault();
		if (command == "click" && words.Length == 3) {
			Input.mousePosition = new Vector3(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture), 0);
			// Held for exactly one frame, so GetMouseButtonDown is true, and Event.current is a
			// MouseDown, only in that frame.
			Input.mouseDown = true;
			Engine.Frame();
			Input.mouseDown = false;
		}
		else if (command == "key" && (words.Length == 2 || words.Length == 3)) {
			// One key at a time, held for the given seconds or a single frame, then released.
			Input.keys.Add(words[1]);
			for (int frames = words.Length == 3 ? Frames(words[2]) : 1; frames > 0; frames--)
				Engine.Frame();
			Input.keys.Clear();
		}
		else if (command == "wait" && words.Length == 2) {
			for (int frames = Frames(words[1]); frames > 0; frames--)
				Engine.Frame();
		}
		else if (command == "show" && words.Length == 1)
			Show(output);
		else
			output.WriteLine("not understood: " + line);
	}

	// The screen pixel where an object can be clicked, from the level's camera.
	public static Vector3? Pixel(GameObject target){
		// With no Camera, as in Menu and End, this gives null, so Show leaves out the click
		// coordinates.
		var camera = GameObject.all.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);
		return camera?.WorldToScreenPoint(target.transform.position);
	}

	static void Show(TextWriter output){
		output.WriteLine(FormattableString.Invariant($"{Application.loadedLevelName} at {Time.timeSinceLevelLoad:0.00} s"));
		foreach (var shown in GameObject.all) {
			var parts = new List<string> { "at " + shown.transform.position + " turned " + shown.transform.eulerAngles };
			if (Pixel(shown) is Vector3 pixel)
				parts.Add(FormattableString.Invariant($"click {pixel.x:0} {pixel.y:0}"));
			foreach (var component in shown.components) {
				if (component is Renderer renderer)
					parts.Add(renderer.material.color + (renderer.enabled ? " shown" : " hidden"));
				if (component is Light light)
					parts.Add(light.enabled ? "light on" : "light off");
				if (component is FPSWalker walker)
					parts.Add(walker.enabled ? "walker on" : "walker off");
				if (component is Activatable state)
					parts.Add((RuntimeServices.ToBool(state.isActivated()) ? "switch on" : "switch off") + (RuntimeServices.ToBool(state.isLocked()) ? " locked" : ""));
				if (component is GUIText text)
					parts.Add("text \"" + text.text + "\"");
			}
			output.WriteLine(shown.name + ": " + string.Join(", ", parts));
		}
		if (GUI.drawn.Count > 0)
			output.WriteLine("labels drawn: " + string.Join(", ", GUI.drawn.Select(texture => texture.name)));
		output.WriteLine("sounds: " + string.Join(", ", AudioSource.played));
		// Cleared after printing, so each show lists only the sounds since the previous one.
		AudioSource.played.Clear();
	}
}
