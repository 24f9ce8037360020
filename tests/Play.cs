using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using ChartboostSDK;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A fresh start of the game at a scene, played through the example's console.
public sealed class Play
{
	public readonly StringWriter Output = new StringWriter();
	readonly string data = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

	// The statics of the game and its stand-ins as a new process starts them, read before any test runs.
	static readonly List<(FieldInfo field, object value)> starts = new List<(FieldInfo, object)>();

	static Play () {
		foreach (Type t in typeof(GeneratePrisoners).Assembly.GetTypes())
			if (!t.IsGenericTypeDefinition) {
				RuntimeHelpers.RunClassConstructor(t.TypeHandle);
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsLiteral) starts.Add((f, f.GetValue(null)));
			}
	}

	public Play (string scene, params (string key, int value)[] prefs) {
		Scenes.Register();
		Engine.Reset(data, 7);
		// Statics start as in a new process; a fixed collection (Chartboost's cache) starts empty.
		foreach (var (f, value) in starts)
			if (!f.IsInitOnly) f.SetValue(null, value);
			else if (value is ICollection<CBLocation> collection) collection.Clear();
		foreach (var p in prefs)
			PlayerPrefs.SetInt(p.key, p.value);
		Console.SetOut(Output);
		Engine.LoadScene(Engine.SceneIndex(scene));
	}

	// Runs console lines; fails on any exception a script threw.
	public Play Do (params string[] lines) {
		foreach (string line in lines) {
			string result = Host.Execute(line);
			Assert.DoesNotContain("no object", result);
			Assert.False(result.Contains(" has no "), result);
		}
		Assert.Empty(Engine.Errors);
		return this;
	}

	// From the menu into a level, as the player gets there: play, a mode, a level, the popup's Cancel,
	// then the objective's OK.
	public static Play Level (string mode, int level, params (string key, int value)[] prefs) {
		var play = new Play("MainMenu", prefs);
		if (level > 1)
			foreach (string key in new[] { "locked", "locked_m", "locked_h" })
				PlayerPrefs.SetInt(key, 8);
		play.Do("send MainMenu PlayBtnPressed", "wait 1.5", "send MainMenu ModeSelect " + mode, "wait 1.5",
			"send MainMenu LevelSelected " + level, "send popups Cancel", "wait 1");
		Assert.Equal(5, Application.loadedLevel);
		return level < 8 ? play.Do("send Objective" + level + "/OK when_clicked") : play;
	}

	// One blow: the weapon touches the target, then leaves it.
	public Play Hit (string weapon, string target, int times = 1) {
		return Hit(this[weapon], this[target], times);
	}

	public Play Hit (GameObject weapon, GameObject target, int times = 1) {
		for (int i = 0; i < times; i++) {
			Engine.Touch(weapon, target);
			Engine.Leave(weapon, target);
		}
		return Do();
	}

	// Runs the game until the condition holds, at most the given seconds.
	public Play Until (System.Func<bool> condition, float seconds = 40) {
		for (float t = 0; !condition(); t += 0.1f) {
			Assert.True(t < seconds, "timed out");
			Do("wait 0.1");
		}
		return this;
	}

	// The names of the prisoners spawned from the templates.
	public GameObject[] Spawned () {
		return System.Array.FindAll(GameObject.FindGameObjectsWithTag("Prisoner"), p => p.name.EndsWith("(Clone)"));
	}

	public GameObject this[string path] { get { return Engine.Lookup(path); } }
	public T Get<T> (string path) where T : class { return Engine.Lookup(path).GetComponent<T>(); }
	public bool Active (string path) { GameObject go = Engine.Lookup(path); return go != null && go.activeInHierarchy; }
}
