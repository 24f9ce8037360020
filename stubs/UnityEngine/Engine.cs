// Stand-in for the Unity engine: the engine's own loop, and what the host (the example) needs to
// drive it: the scene list, frames, contacts, keys, and messages sent by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// Every frame moves game time on by exactly this much, while Unity's frame length varies
		/// with the real frame rate.
		/// </summary>
		public const float FrameSeconds = 0.02f;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(Object obj, double due)> destroyQueue = new List<(Object, double)>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
		static readonly List<(Collider a, Collider b)> contacts = new List<(Collider, Collider)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static double time, fixedTime;
		internal static int frame;
		internal static bool loading;
		internal static int pendingLevel = -1;

		/// <summary>Every exception a script threw, printed as Unity's console does; the game goes on.</summary>
		public static readonly List<Exception> Errors = new List<Exception>();

		internal class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public double due;
			public float repeat;
		}

		public static void AddScene(string name, Action build) { scenes.Add((name, build)); }

		public static int SceneIndex(string nameOrIndex)
		{
			if (int.TryParse(nameOrIndex, out int i)) return i;
			int index = scenes.FindIndex(s => s.name == nameOrIndex);
			if (index < 0) throw new ArgumentException("no scene " + nameOrIndex);
			return index;
		}

		/// <summary>Clears everything as a new start of the program would: objects, time, keys, and the
		/// PlayerPrefs kept under the given folder.</summary>
		public static void Reset(string dataPath, int seed)
		{
			foreach (GameObject go in objects) go.destroyed = true;
			objects.Clear(); destroyQueue.Clear(); coroutines.Clear(); invokes.Clear(); contacts.Clear(); Errors.Clear();
			Input.held.Clear(); Input.released.Clear();
			time = 0; fixedTime = 0; frame = 0; pendingLevel = -1; Time.timeScale = 1f;
			Application.persistentDataPath = dataPath;
			PlayerPrefs.Reload();
			Random.rng = new System.Random(seed);
		}

		/// <summary>Loads a scene at once: every object not kept by DontDestroyOnLoad goes, then the
		/// scene is built and its active scripts are woken.</summary>
		public static void LoadScene(int index)
		{
			foreach (GameObject go in objects.ToArray())
				if (!go.transform.root.gameObject.keepOnLoad) Kill(go);
			Application.loadedLevel = index;
			loading = true;
			try { scenes[index].build(); }
			finally { loading = false; }
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null) go.ApplyActive();
		}

		internal static IEnumerable<GameObject> Active()
		{
			return objects.Where(go => go.activeInHierarchy && !go.isPrefab).ToArray();
		}

		/// <summary>A template kept out of the scene, as a prefab asset is: active, but found by no look-up and not run.</summary>
		public static GameObject Prefab(GameObject go)
		{
			go.isPrefab = true;
			foreach (Transform child in go.transform) Prefab(child.gameObject);
			return go;
		}

		/// <summary>An object by name or "parent/child" path, active ones first.</summary>
		public static GameObject Lookup(string path)
		{
			string[] parts = path.Split('/');
			GameObject found = objects.FirstOrDefault(o => o.name == parts[0] && o.activeInHierarchy && !o.isPrefab)
				?? objects.FirstOrDefault(o => o.name == parts[0] && !o.isPrefab);
			for (int i = 1; i < parts.Length && found != null; i++)
				found = found.transform.FindChild(parts[i])?.gameObject;
			return found;
		}

		public static void Run(float seconds)
		{
			for (int i = 0, n = (int)Math.Round(seconds / FrameSeconds); i < n; i++) Frame();
		}

		public static void Frame()
		{
			frame++;
			time += FrameSeconds * Time.timeScale;
			GameObject[] active = Active().ToArray();
			StartAll(active);
			// Physics steps of fixedDeltaTime of game time: one a frame at timeScale 1, none while paused.
			for (fixedTime += FrameSeconds * Time.timeScale; fixedTime >= FrameSeconds - 1e-6; fixedTime -= FrameSeconds)
			{
				Each(active, "FixedUpdate");
				foreach (GameObject go in active)
					if (go.GetComponent<Rigidbody>() is Rigidbody body && !go.destroyed) body.Step();
				foreach (var c in contacts.ToArray())
				{
					// A contact exists only after Touch and ends only through Leave or when a
					// collider goes disabled, inactive or destroyed; contacts never come from the
					// objects' geometry, as they do in Unity's physics.
					if (!Touching(c.a, c.b)) { contacts.Remove(c); continue; }
					Send(c.a.gameObject, "OnTriggerStay", c.b);
					Send(c.b.gameObject, "OnTriggerStay", c.a);
				}
			}
			foreach (GameObject go in active)
				foreach (Component c in go.components.ToArray()) c.Tick();
			StartAll(Active().ToArray());
			// Only Update is sent on each frame; LateUpdate, OnEnable, OnDisable and OnDestroy are
			// never sent, and Kill destroys scripts without an OnDestroy, unlike Unity.
			Each(Active().ToArray(), "Update");
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (!co.owner || !co.owner.gameObject.activeInHierarchy) { coroutines.Remove(co); continue; }
				if (co.startFrame < frame && time >= co.resumeAt - 1e-6 && coroutines.Contains(co) && !Advance(co))
					coroutines.Remove(co);
			}
			foreach (Invocation inv in invokes.ToArray())
			{
				if (!inv.owner) { invokes.Remove(inv); continue; }
				if (time < inv.due - 1e-6 || !invokes.Contains(inv)) continue;
				if (inv.repeat < 0) invokes.Remove(inv); else inv.due += Math.Max(inv.repeat, FrameSeconds);
				Guard(() => FindMethod(inv.owner.GetType(), inv.method).Invoke(inv.owner, null));
			}
			foreach (var d in destroyQueue.ToArray())
				if (time >= d.due - 1e-6) { destroyQueue.Remove(d); Kill(d.obj); }
			Input.released.Clear();
			if (pendingLevel >= 0)
			{
				int level = pendingLevel;
				pendingLevel = -1;
				LoadScene(level);
			}
		}

		static void StartAll(GameObject[] active)
		{
			foreach (GameObject go in active)
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour m && m.enabled && m.awoken && !m.started && go.activeInHierarchy)
					{
						m.started = true;
						Call(m, "Start");
					}
		}

		static void Each(GameObject[] active, string message)
		{
			foreach (GameObject go in active)
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour m && m.enabled && m.started && go.activeInHierarchy && !m.destroyed) Call(m, message);
		}

		// Runs a coroutine to its next yield; false once it has ended.
		internal static bool Advance(Coroutine co)
		{
			bool more = false;
			Guard(() => more = co.routine.MoveNext());
			if (!more) return false;
			co.startFrame = frame;
			co.resumeAt = co.routine.Current is WaitForSeconds w ? time + w.seconds : time;
			return true;
		}

		static void Kill(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is Component c)
			{
				c.gameObject.components.Remove(c);
				c.destroyed = true;
				return;
			}
			var go = (GameObject)obj;
			foreach (Transform child in go.transform) Kill(child.gameObject);
			go.transform.SetParentLocal(null);
			go.destroyed = true;
			foreach (Component comp in go.components) comp.destroyed = true;
			objects.Remove(go);
		}

		internal static MethodInfo FindMethod(Type type, string name)
		{
			if (!methods.TryGetValue((type, name), out MethodInfo m))
			{
				for (Type t = type; m == null && t != null; t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(x => x.Name == name).OrderBy(x => x.GetParameters().Length).FirstOrDefault();
				methods[(type, name)] = m;
			}
			return m;
		}

		internal static void Call(MonoBehaviour target, string message)
		{
			MethodInfo m = FindMethod(target.GetType(), message);
			// A message method that returns IEnumerator, such as a coroutine Start, is invoked,
			// but its routine is never stepped, so its body does not run; Unity runs such a method
			// as a coroutine.
			if (m != null && m.GetParameters().Length == 0) Guard(() => m.Invoke(target, null));
		}

		static void Guard(Action action)
		{
			try { action(); }
			catch (Exception e)
			{
				Exception inner = e is TargetInvocationException t && t.InnerException != null ? t.InnerException : e;
				Errors.Add(inner);
				Console.WriteLine(inner.GetType().Name + ": " + inner.Message + "\n" + inner.StackTrace);
			}
		}

		/// <summary>Calls the method on every script of the object that has it, with the argument
		/// converted to the parameter's type; a method that returns IEnumerator runs as a coroutine.
		/// Returns how many scripts took it.</summary>
		public static int Send(GameObject go, string method, object arg)
		{
			StartAll(Active().ToArray());
			int taken = 0;
			foreach (Component c in go.components.ToArray())
			{
				if (!(c is MonoBehaviour m)) continue;
				MethodInfo info = FindMethod(m.GetType(), method);
				if (info == null) continue;
				ParameterInfo[] ps = info.GetParameters();
				object[] args = ps.Length == 0 ? null : new[] { Convert(arg, ps[0].ParameterType) };
				taken++;
				Guard(() =>
				{
					object result = info.Invoke(m, args);
					if (result is IEnumerator routine) m.StartCoroutine(routine);
				});
			}
			return taken;
		}

		static object Convert(object value, Type type)
		{
			if (value == null || type.IsInstanceOfType(value)) return value;
			string s = value.ToString();
			if (type == typeof(GameObject)) return Lookup(s);
			if (type == typeof(Vector3))
			{
				float[] v = s.Trim('(', ')').Split(',').Select(p => float.Parse(p, CultureInfo.InvariantCulture)).ToArray();
				return new Vector3(v[0], v[1], v[2]);
			}
			return System.Convert.ChangeType(s, type, CultureInfo.InvariantCulture);
		}

		static bool Touching(Collider a, Collider b)
		{
			return a && b && a.enabled && b.enabled && a.gameObject.activeInHierarchy && b.gameObject.activeInHierarchy;
		}

		/// <summary>A and B start touching: triggers when either collider is one, else a collision.</summary>
		public static string Touch(GameObject a, GameObject b)
		{
			StartAll(Active().ToArray());
			Collider ca = a.GetComponent<Collider>(), cb = b.GetComponent<Collider>();
			if (!Touching(ca, cb)) return "no contact: " + a.name + " and " + b.name + " need enabled colliders on active objects";
			// Neither object needs a Rigidbody here, whereas Unity sends trigger and collision
			// messages only when at least one of the pair has a Rigidbody.
			if (ca.isTrigger || cb.isTrigger)
			{
				if (contacts.Any(c => c.a == ca && c.b == cb || c.a == cb && c.b == ca)) return "already touching";
				contacts.Add((ca, cb));
				Send(a, "OnTriggerEnter", cb);
				Send(b, "OnTriggerEnter", ca);
				return "trigger";
			}
			// A collision sends only OnCollisionEnter, with a Collision that has just gameObject
			// set; Unity's physics also sends OnCollisionStay and OnCollisionExit.
			Send(a, "OnCollisionEnter", new Collision { gameObject = b });
			Send(b, "OnCollisionEnter", new Collision { gameObject = a });
			return "collision";
		}

		public static string Leave(GameObject a, GameObject b)
		{
			int n = contacts.RemoveAll(c => c.a.gameObject == a && c.b.gameObject == b || c.a.gameObject == b && c.b.gameObject == a);
			if (n == 0) return "not touching";
			Send(a, "OnTriggerExit", b.GetComponent<Collider>());
			Send(b, "OnTriggerExit", a.GetComponent<Collider>());
			return "left";
		}

		public static void Press(string key) { Input.held.Add(key.ToLowerInvariant()); }
		public static void Release(string key)
		{
			if (Input.held.Remove(key.ToLowerInvariant())) Input.released.Add(key.ToLowerInvariant());
		}

		/// <summary>Sets a field or property of a component, as a drag on a control does.</summary>
		public static string Set(GameObject go, string component, string member, string value)
		{
			Component c = go.components.FirstOrDefault(x => x.GetType().Name == component);
			if (c == null) return go.name + " has no " + component;
			Type t = c.GetType();
			if (t.GetField(member) is FieldInfo f) f.SetValue(c, Convert(value, f.FieldType));
			else if (t.GetProperty(member) is PropertyInfo p && p.CanWrite) p.SetValue(c, Convert(value, p.PropertyType));
			else return component + " has no " + member;
			return component + "." + member + " = " + Format(t.GetField(member)?.GetValue(c) ?? t.GetProperty(member).GetValue(c));
		}

		/// <summary>What the screen and the Inspector show of an object.</summary>
		public static string Show(GameObject go)
		{
			var sb = new StringBuilder();
			sb.Append(go.name + (go.activeSelf ? " active" : " inactive") + (go.activeSelf && !go.activeInHierarchy ? " (parent inactive)" : ""));
			sb.Append(" tag=" + go.tag + " position=" + go.transform.position + " rotation=" + go.transform.eulerAngles + " scale=" + go.transform.localScale + "\n");
			foreach (Component c in go.components)
			{
				if (c is Transform) continue;
				Type t = c.GetType();
				var values = new List<string>();
				for (Type b = t; b != typeof(Component) && b != typeof(Behaviour) && b != typeof(MonoBehaviour); b = b.BaseType)
				{
					foreach (FieldInfo f in b.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
						values.Add(f.Name + "=" + Format(f.GetValue(c)));
					foreach (PropertyInfo p in b.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
						if (p.GetIndexParameters().Length == 0) values.Add(p.Name + "=" + Format(p.GetValue(c)));
				}
				if (c is Behaviour be) values.Insert(0, "enabled=" + be.enabled);
				if (c is Animator an) values.AddRange(an.parameters.Select(p => p.Key + "=" + Format(p.Value)));
				sb.Append("  " + t.Name + ": " + string.Join(", ", values) + "\n");
			}
			return sb.ToString().TrimEnd();
		}

		static string Format(object v)
		{
			switch (v)
			{
				case null: return "null";
				case Component c: return c ? c.gameObject.name : "null";
				case Material m: return Format(m.mainTexture);
				case Object o: return o ? o.name : "null";
				case float f: return f.ToString("0.###", CultureInfo.InvariantCulture);
				case string s: return "\"" + s + "\"";
				case IEnumerable e: return "[" + string.Join(", ", e.Cast<object>().Select(Format)) + "]";
				default: return System.Convert.ToString(v, CultureInfo.InvariantCulture);
			}
		}
	}
}
