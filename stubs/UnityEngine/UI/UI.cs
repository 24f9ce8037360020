// Stand-in for the Unity engine: the UI controls the scripts set and read (namespace UnityEngine.UI).
namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
		/// <summary>
		/// This sets the alpha at once and ignores the duration, while Unity fades the renderer's
		/// alpha over time.
		/// </summary>
		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) { color.a = alpha; }
	}

	public class Text : Graphic { public string text = ""; }
	public class RawImage : Graphic { public Texture texture; }

	public class Image : Graphic
	{
		public Sprite overrideSprite;
		float fill = 1f;
		public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }
	}

	public class Slider : Behaviour
	{
		float min, max = 1f, current;
		public float minValue { get { return min; } set { min = value; this.value = current; } }
		public float maxValue { get { return max; } set { max = value; this.value = current; } }
		public float value { get { return current; } set { current = value < min ? min : value > max ? max : value; } }
	}
}
