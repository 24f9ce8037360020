// Stand-in for the Unity engine: Component, Behaviour and MonoBehaviour, with messages called by name,
// coroutines on game time, and Invoke.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Component : Object
	{
		GameObject owner;
		public GameObject gameObject
		{
			get { return owner; }
			internal set { owner = value; }
		}
		public Transform transform { get { return gameObject.transform; } }
		public new string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : class { return gameObject.GetComponentInChildren<T>(); }
		public T GetComponentInParent<T>() where T : class { return gameObject.GetComponentInParent<T>(); }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		internal virtual Component CloneFor(GameObject go)
		{
			// Every field is copied, private and non-serialized ones too, and reference values
			// stay shared with the original; Unity's Instantiate copies only serialized fields and
			// gives the rest their initial values.
			var c = (Component)MemberwiseClone();
			c.owner = go;
			return c;
		}

		// Called by the engine each frame for components that move with time.
		internal virtual void Tick() { }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field here, so switching it sends no OnEnable or OnDisable; in Unity, enabled is
		/// a property whose setter sends those messages.
		/// </summary>
		public bool enabled = true;
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double resumeAt;
		internal int startFrame;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		internal override Component CloneFor(GameObject go)
		{
			var c = (MonoBehaviour)base.CloneFor(go);
			c.awoken = c.started = false;
			return c;
		}

		internal void DoAwake()
		{
			if (awoken) return;
			awoken = true;
			Engine.Call(this, "Awake");
		}

		public static void print(object message) { Debug.Log(message); }

		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo m = Engine.FindMethod(GetType(), methodName);
			return StartCoroutine((IEnumerator)m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value }));
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var co = new Coroutine { owner = this, routine = routine };
			if (Engine.Advance(co)) Engine.coroutines.Add(co);
			return co;
		}

		public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, -1f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, due = Engine.time + time, repeat = repeatRate });
		}
		public void CancelInvoke() { Engine.invokes.RemoveAll(i => i.owner == this); }
		public void CancelInvoke(string methodName) { Engine.invokes.RemoveAll(i => i.owner == this && i.method == methodName); }
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
