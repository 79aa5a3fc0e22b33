// Stand-in for Unity's UI components (Image, Text, Button), written from how the game's scripts
// use them; Unity itself cannot be had here.
namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		public Color color = Color.white;
		float _alpha = 1f, fadeFrom, fadeTo, fadeStart, fadeTime;

		// The alpha that CrossFadeAlpha drives, on top of the colour.
		public float alpha { get { return _alpha; } }

		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
		{
			fadeFrom = _alpha;
			fadeTo = alpha;
			fadeStart = Time.time;
			fadeTime = duration;
			if (duration <= 0)
				_alpha = alpha;
		}

		internal override void EngineUpdate()
		{
			if (fadeTime > 0 && _alpha != fadeTo)
				_alpha = Mathf.Lerp(fadeFrom, fadeTo, (Time.time - fadeStart) / fadeTime);
		}
	}

	public class Image : Graphic
	{
		public Sprite sprite;
		public float fillAmount = 1f;

		public void SetNativeSize()
		{
			RectTransform rect = transform as RectTransform;
			if (sprite != null && rect != null)
				rect.sizeDelta = new Vector2(1, 1);
		}
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Button : MonoBehaviour
	{
		public bool interactable = true;
	}
}
