// Stand-in for the Unity engine: the plain built-in components and assets. No renderer, no audio
// mixer, no physics solver: contacts come from the host.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object { }
	public class Sprite : Object { }
	public class AudioClip : Object { }
	public class RuntimeAnimatorController : Object { }
	public class Material : Object { public Texture mainTexture; }

	public class Animator : Behaviour
	{
		internal Dictionary<string, object> parameters = new Dictionary<string, object>();
		public bool applyRootMotion;
		public int playedState = -1;

		public void SetBool(string name, bool value) { parameters[name] = value; }
		public bool GetBool(string name) { return parameters.TryGetValue(name, out object v) && v is bool b && b; }
		public void SetFloat(string name, float value) { parameters[name] = value; }
		public float GetFloat(string name) { return parameters.TryGetValue(name, out object v) && v is float f ? f : 0f; }
		public void Play(int stateNameHash) { playedState = stateNameHash; }

		internal override Component CloneFor(GameObject go)
		{
			var a = (Animator)base.CloneFor(go);
			a.parameters = new Dictionary<string, object>(parameters);
			return a;
		}
	}

	public class AnimationState
	{
		public float speed = 1f, time, length = 1f;
		internal bool playing;
	}

	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name]
		{
			get
			{
				if (!states.TryGetValue(name, out AnimationState s)) states[name] = s = new AnimationState();
				return s;
			}
		}

		public bool isPlaying
		{
			get
			{
				foreach (AnimationState s in states.Values) if (s.playing) return true;
				return false;
			}
		}

		public void Play(string name) { this[name].playing = true; }

		// A clip runs with game time at its speed and stops at either end, its time back at the start.
		internal override void Tick()
		{
			if (!enabled) return;
			foreach (AnimationState s in states.Values)
			{
				if (!s.playing) continue;
				s.time += Time.deltaTime * s.speed;
				if (s.time >= s.length || s.time <= 0) { s.playing = false; s.time = 0; }
			}
		}

		internal override Component CloneFor(GameObject go)
		{
			var a = (Animation)base.CloneFor(go);
			a.states = new Dictionary<string, AnimationState>();
			foreach (var p in states) a.states[p.Key] = new AnimationState { speed = p.Value.speed, length = p.Value.length };
			return a;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float pitch = 1f, volume = 1f;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// Only a flag: it stays true until Stop, whereas Unity's isPlaying turns false once a
		/// non-looping clip ends.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Renderer : Behaviour { public Material material = new Material(); }
	public class SkinnedMeshRenderer : Renderer { }
	public class ParticleEmitter : Behaviour { public bool emit = true; }
	public class Light : Behaviour { public Color color = Color.white; public float intensity = 1f; }

	public class Camera : Behaviour
	{
		public float far = 1000f;

		// The active camera tagged MainCamera.
		public static Camera main
		{
			get
			{
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
					if (go.GetComponent<Camera>() is Camera c && c.enabled) return c;
				return null;
			}
		}

		/// <summary>
		/// The position is ignored: the ray always starts at the camera and points along its
		/// forward axis, whereas Unity's ray goes through the given viewport point.
		/// </summary>
		public Ray ViewportPointToRay(Vector3 position) { return new Ray(transform.position, transform.forward); }
	}

	// A box of the given size round its object.
	public class Collider : Behaviour
	{
		public bool isTrigger;
		public Vector3 size = Vector3.one;
	}
	public class CapsuleCollider : Collider { }

	public class Collision
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
	}

	// Forces and gravity change velocity, and velocity moves the object each physics step. There is no ground:
	// an object that stands on one has useGravity off in its scene.
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float drag;
		public bool useGravity = true;
		public RigidbodyConstraints constraints;

		public void AddForce(Vector3 force) { velocity = velocity + force * Time.fixedDeltaTime; }
		/// <summary>
		/// The position is ignored, so no torque arises; Unity's call also turns the body when the
		/// point is off its centre of mass.
		/// </summary>
		public void AddForceAtPosition(Vector3 force, Vector3 position) { AddForce(force); }

		internal void Step()
		{
			float dt = Time.fixedDeltaTime;
			if (useGravity) velocity = velocity + Physics.gravity * dt;
			velocity = velocity * System.Math.Max(0f, 1f - drag * dt);
			Vector3 v = velocity;
			if ((constraints & RigidbodyConstraints.FreezePositionX) != 0) v.x = 0;
			if ((constraints & RigidbodyConstraints.FreezePositionY) != 0) v.y = 0;
			if ((constraints & RigidbodyConstraints.FreezePositionZ) != 0) v.z = 0;
			transform.position = transform.position + v * dt;
		}
	}

	// Walks its object straight at the destination and stops just within stoppingDistance; velocity is zero there.
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f, stoppingDistance;
		public Vector3 velocity { get; private set; }
		Vector3 destination;
		bool hasDestination;

		/// <summary>
		/// Always true, whereas Unity's returns false when the destination cannot be set.
		/// </summary>
		public bool SetDestination(Vector3 target) { destination = target; hasDestination = true; return true; }

		internal override void Tick()
		{
			velocity = Vector3.zero;
			if (!enabled || !hasDestination) return;
			Vector3 to = destination - transform.position;
			if (to.magnitude <= stoppingDistance || Time.deltaTime <= 0) return;
			velocity = to.normalized * speed;
			float step = System.Math.Min(speed * Time.deltaTime, to.magnitude - stoppingDistance * 0.99f);
			transform.position = transform.position + to.normalized * step;
		}
	}
}
