using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A fresh start of the game at a scene, played through the example's console.
public sealed class Play
{
	public readonly StringWriter Output = new StringWriter();
	readonly string data = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

	public Play (string scene, params (string key, int value)[] prefs) {
		Scenes.Register();
		Engine.Reset(data, 7);
		// Statics start at their defaults in a new process.
		foreach (Type t in typeof(GeneratePrisoners).Assembly.GetTypes())
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (!f.IsInitOnly && !f.IsLiteral && !t.IsGenericTypeDefinition)
					f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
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

	public GameObject this[string path] { get { return Engine.Lookup(path); } }
	public T Get<T> (string path) where T : class { return Engine.Lookup(path).GetComponent<T>(); }
	public bool Active (string path) { GameObject go = Engine.Lookup(path); return go != null && go.activeInHierarchy; }
}
