// Stand-in for the LeanTween tweening library: moves and scales transforms over the frames, from
// where they stand, with their ease.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public enum LeanTweenType { linear, easeSpring, easeInCubic, pingPong }

public class LTDescr
{
	internal Transform target;
	internal bool scales, pingPong;
	internal Vector3 from, to;
	internal float time, elapsed;
	internal LeanTweenType ease = LeanTweenType.linear;
	internal Action onComplete;

	public LTDescr setEase(LeanTweenType easeType) { ease = easeType; return this; }
	public LTDescr setLoopType(LeanTweenType loopType) { pingPong = loopType == LeanTweenType.pingPong; return this; }
	public LTDescr setOnComplete(Action onComplete) { this.onComplete = onComplete; return this; }
	public LTDescr setOnComplete(Action<object> onComplete) { this.onComplete = () => onComplete(null); return this; }

	/// <summary>Moves the tween on by this frame; true once it has ended.</summary>
	internal bool Step()
	{
		elapsed += Time.deltaTime;
		float t = Math.Min(elapsed / time, 1);
		// Only the four eases in this enum exist here, and this spring curve is the stub's own.
		// LeanTween offers many more eases and uses a different easeSpring formula.
		float k = ease == LeanTweenType.easeInCubic ? t * t * t
			: ease == LeanTweenType.easeSpring ? 1 - MathF.Cos(t * MathF.PI * 4.5f) * MathF.Pow(1 - t, 2.2f) : t;
		var value = from + (to - from) * k;
		if (scales) target.localScale = value; else target.localPosition = value;
		if (t < 1)
			return false;
		if (!pingPong)
			return true;
		(from, to, elapsed) = (to, from, 0);
		return false;
	}
}

public static class LeanTween
{
	static List<LTDescr> tweens = new List<LTDescr>();

	public static LTDescr move(RectTransform rectTrans, Vector3 to, float time) => Add(rectTrans, false, to, time);
	public static LTDescr scale(RectTransform rectTrans, Vector3 to, float time) => Add(rectTrans, true, to, time);
	public static LTDescr scale(GameObject gameObject, Vector3 to, float time) => Add(gameObject.transform, true, to, time);

	static LTDescr Add(Transform target, bool scales, Vector3 to, float time)
	{
		var tween = new LTDescr { target = target, scales = scales, from = scales ? target.localScale : target.localPosition, to = to, time = time };
		tweens.Add(tween);
		return tween;
	}

	internal static void Step()
	{
		foreach (var tween in tweens.ToList())
			if (!tween.target || tween.Step())
			{
				tweens.Remove(tween);
				if (tween.target) tween.onComplete?.Invoke();
			}
	}
}
