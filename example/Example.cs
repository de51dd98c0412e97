using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Does the scenes' part, which is not written here: builds the objects a scene would hold, sets
/// the scripts' inspector fields, runs frames on the UnityEngine stand-in and prints what the
/// scripts did.
/// </summary>
public static class Example {

	static int Main(string[] args) {
		// With no arguments the switch sees "", matches no case and falls through to the usage
		// line, which exits with 2.
		switch (args.Length > 0 ? args[0] : "") {
			case "cover": Cover(); return 0;
			case "text": Text(args); return 0;
			case "target": Target(args); return 0;
		}
		Console.WriteLine("usage: cover | text order=N | target SECONDS [field=value ...] [method@second ...]");
		return 2;
	}

	/// <summary>The cover scene: a black cover with a child sprite, two inactive splash sounds, the splash animator and _coverManager joined to them.</summary>
	public static _coverManager CoverScene() {
		GameObject black = new GameObject("black");
		black.AddComponent<SpriteRenderer>().color = new Color(0, 0, 0, 1);
		GameObject logo = new GameObject("logo");
		logo.transform.parent = black.transform;
		logo.AddComponent<SpriteRenderer>();
		_coverManager manager = new GameObject("coverManager").AddComponent<_coverManager>();
		manager.soundSplash1 = Sound("soundSplash1", true);
		manager.soundSplash2 = Sound("soundSplash2", false);
		manager.splash = new GameObject("splash").AddComponent<Animator>();
		manager.black = black;
		return manager;
	}

	static GameObject Sound(string name, bool playOnAwake) {
		GameObject sound = new GameObject(name);
		// The sound is deactivated before its AudioSource is added, so the add does not activate
		// it; playOnAwake only takes effect when something later calls SetActive(true).
		sound.SetActive(false);
		sound.AddComponent<AudioSource>().playOnAwake = playOnAwake;
		return sound;
	}

	static void Cover() {
		_coverManager cover = CoverScene();
		// Stops at the first frame after any level load sets loadedLevelName, or after 600 frames
		// (10 s) if none comes.
		for (int frame = 1; frame <= 600 && Application.loadedLevelName == null; frame++) {
			Engine.Run(1f / 60);
			// Every 30 frames prints one line, which is every half second of engine time.
			if (frame % 30 == 0)
				Console.WriteLine($"{Time.time:0.00}s: cover active={cover.black.activeSelf} alpha={cover.black.GetComponent<SpriteRenderer>().color.a:0.00}"
					+ $" animasiMain={cover.splash.GetBool("animasiMain")} soundSplash1 active={cover.soundSplash1.activeSelf} soundSplash2 active={cover.soundSplash2.activeSelf}");
		}
	}

	static void Text(string[] args) {
		GameObject text = new GameObject("text");
		Renderer sprite = text.AddComponent<SpriteRenderer>();
		TextOverSprite script = text.AddComponent<TextOverSprite>();
		for (int i = 1; i < args.Length; i++) Set(script, args[i]);
		Engine.Run(1f / 60);
		Console.WriteLine($"sortingLayerName={sprite.sortingLayerName} sortingOrder={sprite.sortingOrder}");
	}

	static void Target(string[] args) {
		TargetManager target = new GameObject("target").AddComponent<TargetManager>();
		target.level = 1;
		target.speed = 3;
		target.minSpeed = 2;
		target.maxSpeed = 4;
		List<string> calls = new List<string>();
		for (int i = 2; i < args.Length; i++) {
			if (args[i].Contains('@')) calls.Add(args[i]);
			else Set(target, args[i]);
		}
		// "2.5" gives 2.5, which the loop turns into 150 frames.
		float seconds = float.Parse(args[1], CultureInfo.InvariantCulture);
		for (int frame = 1; frame <= Math.Round(seconds * 60); frame++) {
			// Iterates a copy because due calls are removed from the list inside the loop.
			foreach (string call in calls.ToArray()) {
				string[] parts = call.Split('@');
				// The 0.001 s slack lets a call fire on its frame even where frame/60f rounds just
				// below the parsed second.
				if (float.Parse(parts[1], CultureInfo.InvariantCulture) > Time.time + 0.001f) continue;
				calls.Remove(call);
				Console.WriteLine($"{Time.time:0.00}s: TargetManager.instance.{parts[0]}()");
				// The call runs before that frame's Update. A name that is not a public method of
				// TargetManager makes GetMethod return null, and the Invoke then throws.
				typeof(TargetManager).GetMethod(parts[0]).Invoke(TargetManager.instance, null);
			}
			Engine.Run(1f / 60);
			if (frame % 6 == 0)
				Console.WriteLine($"{Time.time:0.00}s: z={target.transform.eulerAngles.z:0.0} speed={target.speed:0.00} kiri={target.kiri} muterKiri={target.muterKiri}");
		}
	}

	/// <summary>Sets the public field that "name=value" names.</summary>
	static void Set(object script, string assignment) {
		string[] parts = assignment.Split('=');
		System.Reflection.FieldInfo field = script.GetType().GetField(parts[0]);
		// Values are converted to the field's own type with the invariant culture, so "order=7"
		// sets an int and "speed=2.5" a float. An unknown field name leaves field null and throws.
		field.SetValue(script, Convert.ChangeType(parts[1], field.FieldType, CultureInfo.InvariantCulture));
	}
}
