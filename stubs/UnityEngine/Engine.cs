// A stand-in for the Unity engine, not Unity: the frame loop, engine time, Invoke timers and
// coroutines, written from what the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	/// <summary>
	/// Runs frames of 1/60 s engine time: Start before a behaviour's first Update, Update on
	/// active objects, then the Invoke timers and coroutines that are due.
	/// </summary>
	public static class Engine {
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<Routine> routines = new List<Routine>();
		internal static int frame;
		/// <summary>Counts ended scenes, so that a frame stops where a level load ended its scene.</summary>
		static int scene;

		class Routine {
			public IEnumerator steps;
			public float due;
			public int frame;
		}

		public static void Run(float seconds) {
			for (int n = (int)Math.Round(seconds * 60); n > 0; n--, frame++) {
				int now = scene;
				foreach (MonoBehaviour b in behaviours.ToArray())
					if (now == scene && !b.started && b.gameObject.activeInHierarchy) {
						b.started = true;
						b.Call("Start");
					}
				foreach (MonoBehaviour b in behaviours.ToArray())
					if (now == scene && b.started && b.gameObject.activeInHierarchy) b.Call("Update");
				foreach (Routine r in routines.ToArray())
					if (now == scene && r.frame < frame && Time.time >= r.due) Resume(r);
			}
		}

		/// <summary>Ends the scene's objects and sets engine time back to 0, with no level loaded.</summary>
		public static void Clear() {
			EndScene();
			frame = 0;
			Application.loadedLevelName = null;
		}

		internal static void EndScene() {
			behaviours.Clear();
			routines.Clear();
			scene++;
		}

		/// <summary>Runs the routine to its first yield at once, as StartCoroutine does.</summary>
		internal static void Start(IEnumerator steps) {
			Routine r = new Routine { steps = steps };
			routines.Add(r);
			Resume(r);
		}

		/// <summary>Calls the action after that many seconds of engine time.</summary>
		internal static void After(float seconds, Action action) {
			Start(Waited(seconds, action));
		}

		static IEnumerator Waited(float seconds, Action action) {
			yield return new WaitForSeconds(seconds);
			action();
		}

		static void Resume(Routine r) {
			if (!r.steps.MoveNext()) {
				routines.Remove(r);
				return;
			}
			WaitForSeconds wait = r.steps.Current as WaitForSeconds;
			r.frame = frame;
			r.due = Time.time + (wait != null ? wait.seconds : 0);
		}
	}

	public static class Time {
		public static float deltaTime { get { return 1f / 60; } }
		public static float time { get { return Engine.frame / 60f; } }
	}

	public static class Application {
		public static string loadedLevelName { get; internal set; }

		/// <summary>No scene is written: the current scene's objects end and the name is kept.</summary>
		public static void LoadLevel(string name) {
			loadedLevelName = name;
			Debug.Log(Time.time.ToString("0.00") + "s: level " + name + " loaded");
			Engine.EndScene();
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}

	public static class Random {
		static readonly System.Random source = new System.Random();

		public static float Range(float min, float max) {
			return min + (float)source.NextDouble() * (max - min);
		}
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public sealed class ExecuteInEditMode : Attribute {
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
		bool awoken;
		/// <summary>Counts CancelInvoke calls; an Invoke timer calls its method only if none came after it.</summary>
		int cancels;

		internal override void Activate() {
			if (!awoken) {
				awoken = true;
				Call("Awake");
			}
		}

		internal void Call(string methodName) {
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null) method.Invoke(this, null);
		}

		public void Invoke(string methodName, float time) {
			int cancelsThen = cancels;
			Engine.After(time, () => { if (cancels == cancelsThen) Call(methodName); });
		}

		public void CancelInvoke() {
			cancels++;
		}

		public void StartCoroutine(IEnumerator routine) {
			Engine.Start(routine);
		}

		public static void print(object message) {
			Debug.Log(message);
		}
	}
}
