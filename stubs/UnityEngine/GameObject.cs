// Stand-in for the Unity engine: GameObject, its components and the scene look-ups.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool keepOnLoad, isPrefab;
		/// <summary>
		/// Any string is accepted as a tag here; Unity throws a UnityException when a tag that is
		/// not defined in the project is set or searched for.
		/// </summary>
		public string tag = "Untagged";
		public bool activeSelf { get; internal set; } = true;
		public Transform transform { get; }
		public GameObject gameObject { get { return this; } }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (activeSelf == value) return;
			activeSelf = value;
			ApplyActive();
		}

		// Wakes every script of this tree that has just become active, as Unity does.
		internal void ApplyActive()
		{
			if (Engine.loading || !activeInHierarchy || isPrefab) return;
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour m) m.DoAwake();
			foreach (Transform child in transform) child.gameObject.ApplyActive();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			if (c is MonoBehaviour m && activeInHierarchy && !Engine.loading && !isPrefab) m.DoAwake();
			return c;
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in components)
				if (c is T t) return t;
			return null;
		}

		public T GetComponentInChildren<T>() where T : class
		{
			T found = activeInHierarchy ? GetComponent<T>() : null;
			if (found != null) return found;
			foreach (Transform child in transform)
				if ((found = child.gameObject.GetComponentInChildren<T>()) != null) return found;
			return null;
		}

		public T GetComponentInParent<T>() where T : class
		{
			for (Transform t = transform; t != null; t = t.parent)
				if (t.gameObject.GetComponent<T>() is T found) return found;
			return null;
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		// Unity's Find takes a name or a path "parent/child" and returns active objects only.
		public static GameObject Find(string name)
		{
			GameObject go = Engine.Lookup(name);
			return go != null && go.activeInHierarchy ? go : null;
		}

		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
		public static GameObject FindGameObjectWithTag(string tag)
		{
			GameObject[] all = FindGameObjectsWithTag(tag);
			return all.Length > 0 ? all[0] : null;
		}
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			var list = new List<GameObject>();
			foreach (GameObject go in Engine.objects)
				if (go.tag == tag && go.activeInHierarchy && !go.isPrefab) list.Add(go);
			return list.ToArray();
		}
	}
}
