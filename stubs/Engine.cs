// Stand-in for Unity's engine (UnityEngine): levels, frames at a fixed step, coroutines, time and input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	// The host's side of the engine: it lists the levels and runs the frames.
	public static class Engine {
		public static List<(string name, Action build)> levels = new List<(string name, Action build)>();
		internal static int loaded = -1;
		internal static int pending = -1;
		static int frame;
		static int levelFrame;
		static List<Coroutine> coroutines = new List<Coroutine>();

		class Coroutine {
			public MonoBehaviour owner;
			public IEnumerator routine;
			public float resumeAt;
			public int frame;
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine){
			var coroutine = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(coroutine);
			Resume(coroutine);
		}

		internal static void StopCoroutines(MonoBehaviour owner){
			coroutines.RemoveAll(coroutine => coroutine.owner == owner);
		}

		// Runs to the next yield; a wait holds it for that much level time, anything else for a frame.
		static void Resume(Coroutine coroutine){
			if (!coroutine.routine.MoveNext()) {
				coroutines.Remove(coroutine);
				return;
			}
			coroutine.frame = frame;
			coroutine.resumeAt = Time.timeSinceLevelLoad + (coroutine.routine.Current is WaitForSeconds wait ? wait.seconds : 0);
		}

		static object Call(MonoBehaviour script, string name){
			return script.GetType().GetMethod(name, Type.EmptyTypes)?.Invoke(script, null);
		}

		/// <summary>
		/// Unlike Unity, a frame here runs no physics, LateUpdate or rendering, and calls OnGUI
		/// once rather than once per event.
		/// </summary>
		public static void Frame(){
			var scripts = GameObject.all.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
			foreach (var script in scripts.Where(s => s.enabled && !s.started)) {
				script.started = true;
				Call(script, "Main");
				if (Call(script, "Start") is IEnumerator routine)
					script.StartCoroutine(routine);
			}
			foreach (var script in scripts.Where(s => s.enabled && s.started))
				Call(script, "Update");
			foreach (var coroutine in coroutines.ToList())
				if (coroutine.frame < frame && Time.timeSinceLevelLoad >= coroutine.resumeAt)
					Resume(coroutine);
			Event.current.type = Input.mouseDown ? EventType.MouseDown : EventType.Repaint;
			GUI.drawn.Clear();
			foreach (var script in scripts.Where(s => s.enabled && s.started))
				Call(script, "OnGUI");
			frame++;
			levelFrame++;
			if (pending >= 0) {
				// The level's objects go, and with them their coroutines.
				GameObject.all.Clear();
				coroutines.Clear();
				loaded = pending;
				pending = -1;
				levelFrame = 0;
				levels[loaded].build();
			}
			Time.timeSinceLevelLoad = levelFrame * Time.deltaTime;
		}
	}

	public class WaitForSeconds {
		public float seconds;

		public WaitForSeconds(float seconds){
			this.seconds = seconds;
		}
	}

	public static class Time {
		public static float timeSinceLevelLoad;
		/// <summary>
		/// Fixed at 0.02 s, where Unity measures each frame's real time; level time here is a count
		/// of frames.
		/// </summary>
		public static float deltaTime = 0.02f;
	}

	// Set by the host each frame.
	public static class Input {
		public static Vector3 mousePosition;
		public static bool mouseDown;
		public static HashSet<string> keys = new HashSet<string>();

		public static bool GetMouseButtonDown(int button){
			// Any button other than 0 gives false here, unlike Unity.
			return button == 0 && mouseDown;
		}

		public static bool GetKey(string name){
			return keys.Contains(name);
		}
	}

	public enum EventType { MouseDown, Repaint }

	public class Event {
		public static Event current = new Event();
		public EventType type;
	}

	public static class Application {
		public static int loadedLevel { get { return Engine.loaded; } }
		public static string loadedLevelName { get { return Engine.levels[Engine.loaded].name; } }

		// Takes effect at the end of the frame.
		public static void LoadLevel(int index){
			Engine.pending = index;
		}

		public static void LoadLevel(string name){
			int index = Engine.levels.FindIndex(level => level.name == name);
			if (index < 0)
				Console.Error.WriteLine("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
			else
				LoadLevel(index);
		}
	}
}
