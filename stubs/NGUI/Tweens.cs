// Stand-in for NGUI's tweens (TweenScale, TweenPosition, TweenRotation): an enabled tween plays
// from `from` to `to` after its delay; Once ends disabled and calls its finished callbacks, Loop
// and PingPong go on. Written from how the game's scripts use them.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Style { Once, Loop, PingPong }

	public Style style = Style.Once;
	public float duration = 1f;
	public float delay;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	float enabledAt;

	public void AddOnFinished(EventDelegate.Callback del) { EventDelegate.Add(onFinished, del); }

	internal override void ResetClone() { base.ResetClone(); onFinished = new List<EventDelegate>(onFinished); }

	internal override void EnabledChanged(bool on)
	{
		if (on)
			enabledAt = Time.time;
	}

	internal override void EngineUpdate()
	{
		float t = duration <= 0 ? 1f : (Time.time - enabledAt - delay) / duration;
		if (t < 0)
			return;
		float f = t;
		if (style == Style.Loop)
			f = t % 1f;
		else if (style == Style.PingPong)
			f = t % 2f > 1f ? 2f - t % 2f : t % 2f;
		Sample(Mathf.Clamp01(f));
		if (style == Style.Once && t >= 1f) {
			enabled = false;
			EventDelegate.Execute(onFinished);
		}
	}

	protected abstract void Sample(float factor);
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;
	protected override void Sample(float f) { transform.localScale = Vector3.Lerp(from, to, f); }
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;
	protected override void Sample(float f) { transform.localPosition = Vector3.Lerp(from, to, f); }
}

public class TweenRotation : UITweener
{
	public Vector3 from;
	public Vector3 to;
	protected override void Sample(float f) { transform.localEulerAngles = Vector3.Lerp(from, to, f); }
}
