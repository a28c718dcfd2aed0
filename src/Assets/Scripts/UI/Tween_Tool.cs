using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

// DOTween helpers for the HUD texts and the training hints.
public static class Tween_Tool
{
	public enum TweenType
	{
		TweenType_SCALE,
		TweenType_ALPHA,
	}

	// fades in, stays for interval, fades out
	public static void FadeInOut (Graphic target, float duration, float interval)
	{
		target.DOFade (1, duration);
		// The fade-out is delayed by duration + interval, so it starts after the fade-in ends.
		// With duration 0.5 and interval 2, it runs from 2.5 s to 3 s.
		target.DOFade (0, duration).SetDelay (duration + interval);
	}

	// moves to the local position to, stays for interval, moves back
	public static void MoveInOut (Transform target, float duration, float interval, Vector3 to)
	{
		// The start point is captured before the first tween, so the return goes to the original
		// spot.
		Vector3 from = target.localPosition;
		target.DOLocalMove (to, duration);
		target.DOLocalMove (from, duration).SetDelay (duration + interval);
	}

	// pulses the scale for ever, also while the game is paused
	public static void PingBang (Transform target, TweenType type, float duration, float delay, float x, float y, float z)
	{
		// Loops -1 never completes. The tween lasts until it is killed or its target is destroyed.
		target.DOScale (new Vector3 (x, y, z), duration).SetDelay (delay).SetLoops (-1, LoopType.Yoyo).SetUpdate (true);
	}

	// pulses the alpha for ever, also while the game is paused
	public static void PingBang (Graphic target, TweenType type, float duration, float delay, float alpha)
	{
		target.DOFade (alpha, duration).SetDelay (delay).SetLoops (-1, LoopType.Yoyo).SetUpdate (true);
	}
}
