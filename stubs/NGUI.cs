// Stand-in for NGUI's tweens (TweenPosition, TweenRotation, TweenScale, TweenVolume) and EventDelegate:
// a small working replacement. A tween moves its value from `from` to `to` over `duration` on unscaled
// time, so it runs while the game is paused, then runs onFinished and stops. An enabled tween plays
// forward, as NGUI's do when the scene starts.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class EventDelegate
{
	MonoBehaviour target;
	string method;

	public EventDelegate (MonoBehaviour target, string method) {
		this.target = target;
		this.method = method;
	}

	public void Execute () {
		if (target)
			target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(target, null);
	}
}

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	float factor, direction = 1f;

	public void PlayForward () { direction = 1f; enabled = true; }
	public void PlayReverse () { direction = -1f; enabled = true; }

	void Update () {
		factor += duration > 0 ? direction * Time.unscaledDeltaTime / duration : direction;
		bool done = factor >= 1f || factor <= 0f;
		factor = Mathf.Clamp01(factor);
		Sample(factor);
		if (done) {
			enabled = false;
			foreach (EventDelegate d in onFinished.ToArray())
				d.Execute();
		}
	}

	protected abstract void Sample (float t);
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;
	protected override void Sample (float t) { transform.localPosition = Vector3.Lerp(from, to, t); }
}

public class TweenRotation : UITweener
{
	public Vector3 from, to;
	protected override void Sample (float t) { transform.localEulerAngles = Vector3.Lerp(from, to, t); }
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one, to = Vector3.one;
	protected override void Sample (float t) { transform.localScale = Vector3.Lerp(from, to, t); }
}

public class TweenVolume : UITweener
{
	public float from = 1f, to = 1f;
	protected override void Sample (float t) { GetComponent<AudioSource>().volume = Mathf.Lerp(from, to, t); }
}
