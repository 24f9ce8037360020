// Stand-in for the Unity engine: Time, Input, Debug, Application, PlayerPrefs and Physics.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1f;
		public static float time { get { return (float)Engine.time; } }
		public static float deltaTime { get { return Engine.FrameSeconds * timeScale; } }
		public static float unscaledDeltaTime { get { return Engine.FrameSeconds; } }
		/// <summary>
		/// fixedDeltaTime equals the frame length here, while Unity keeps a fixed step setting that
		/// is independent of the frame.
		/// </summary>
		public static float fixedDeltaTime { get { return Engine.FrameSeconds; } }
	}

	public enum KeyCode { A, D, W }

	public static class Input
	{
		internal static readonly HashSet<string> held = new HashSet<string>(), released = new HashSet<string>();
		public static bool GetKey(string name) { return held.Contains(name.ToLowerInvariant()); }
		public static bool GetKey(KeyCode key) { return GetKey(key.ToString()); }
		public static bool GetKeyUp(KeyCode key) { return released.Contains(key.ToString().ToLowerInvariant()); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static string persistentDataPath { get; internal set; } =
			Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH") ??
			Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "UnityStandIn");

		// The scene is changed at the end of the frame.
		public static void LoadLevel(int index) { Engine.pendingLevel = index; }
		public static void LoadLevel(string name) { Engine.pendingLevel = Engine.SceneIndex(name); }
		/// <summary>
		/// This only prints the address, while Unity opens it.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
	}

	// Kept in a file under persistentDataPath, one "key=value" a line, so that they last between runs.
	public static class PlayerPrefs
	{
		static Dictionary<string, int> values;
		static string File { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		static Dictionary<string, int> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, int>();
					if (System.IO.File.Exists(File))
						foreach (string line in System.IO.File.ReadAllLines(File))
						{
							int eq = line.LastIndexOf('=');
							if (eq > 0) values[line.Substring(0, eq)] = int.Parse(line.Substring(eq + 1));
						}
				}
				return values;
			}
		}

		internal static void Reload() { values = null; }

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return Values.TryGetValue(key, out int v) ? v : defaultValue; }
		/// <summary>
		/// This writes the whole file on every call, while Unity keeps changes in memory until
		/// PlayerPrefs.Save or quit.
		/// </summary>
		public static void SetInt(string key, int value)
		{
			Values[key] = value;
			Directory.CreateDirectory(Application.persistentDataPath);
			System.IO.File.WriteAllLines(File, Values.Select(p => p.Key + "=" + p.Value));
		}
	}

	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
		FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64,
		FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		// The nearest enabled collider box that the ray crosses, leaving out a box the ray starts in.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			// Boxes here are axis-aligned and ignore rotation and scale, while Unity tests the
			// real collider shape.
			hitInfo = new RaycastHit();
			float best = float.MaxValue;
			foreach (GameObject go in Engine.Active())
			{
				Collider c = go.GetComponent<Collider>();
				if (c == null || !c.enabled) continue;
				Vector3 min = go.transform.position - c.size / 2, max = go.transform.position + c.size / 2;
				float near = 0, far = float.MaxValue;
				if (!Slab(ray.origin.x, ray.direction.x, min.x, max.x, ref near, ref far) ||
					!Slab(ray.origin.y, ray.direction.y, min.y, max.y, ref near, ref far) ||
					!Slab(ray.origin.z, ray.direction.z, min.z, max.z, ref near, ref far)) continue;
				if (near > 0 && near < best)
				{
					best = near;
					hitInfo = new RaycastHit { transform = go.transform, distance = near };
				}
			}
			return best < float.MaxValue;
		}

		static bool Slab(float o, float d, float min, float max, ref float near, ref float far)
		{
			if (Math.Abs(d) < 1e-8f) return o >= min && o <= max;
			float t1 = (min - o) / d, t2 = (max - o) / d;
			near = Math.Max(near, Math.Min(t1, t2));
			far = Math.Min(far, Math.Max(t1, t2));
			return near <= far;
		}
	}
}
