/*
 * Base class for scene tests. Each instance points PLAYERPREFS_FILE at a new temp file, resets
 * shared static state and captures Console output. Load and Run return only the text printed
 * during their own call. Tests run one at a time because these statics and Console are shared.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the example's commands on its own saved PlayerPrefs file and keeps what they print.
/// </summary>
public abstract class Play {
	readonly StringWriter output = new StringWriter();
	protected readonly string prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");

	protected Play() {
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs);
		Environment.SetEnvironmentVariable("PLAYGAMES_DECLINE", null);
		MainScreen.login = 0;
		Application.quitting = false;
		// Every key is released so a key held in an earlier test cannot leak into this one.
		foreach (KeyCode key in Enum.GetValues<KeyCode>()) {
			Input.Release(key);
		}
		Console.SetOut(output);
	}

	protected string Load(int level) {
		// The output length before the call marks where this call's text begins.
		int start = output.ToString().Length;
		Host.Load(level);
		return output.ToString().Substring(start);
	}

	protected string Run(params string[] commands) {
		int start = output.ToString().Length;
		foreach (string command in commands) {
			Host.Command(command);
		}
		return output.ToString().Substring(start);
	}

	protected bool Until(Func<bool> done, int frames) {
		// done is checked before each frame. It returns true if the condition holds within frames
		// single-frame steps, and false otherwise.
		for (int i = 0; i < frames && !done(); i++) {
			Run("frames 1");
		}
		return done();
	}

	protected static GameObject Find(string name) {
		return Engine.objects.First(g => g.name == name);
	}

	protected static GameObject Place(string name, float x, float y, float ahead) {
		// Takes the first inactive pooled object with that name and throws if all are active. The
		// z is relative to the rider's current position.
		GameObject g = Engine.objects.First(o => o.name == name && !o.activeSelf);
		g.transform.position = new Vector3(x, y, Find("Rider").transform.position.z + ahead);
		g.SetActive(true);
		return g;
	}
}
