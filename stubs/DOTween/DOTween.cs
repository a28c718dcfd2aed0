// Stand-in for DOTween (DG.Tweening): linear tweens of local position, scale and alpha, advanced by the engine stand-in's frames.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
	public enum LoopType { Restart, Yoyo }

	public abstract class Tween
	{
		internal float delay;
		internal int loops = 1;
		internal LoopType loopType;
		internal bool independentUpdate;

		// False once finished.
		internal abstract bool Advance(float dt);
	}

	// Starts by itself; takes its start value at its first update after the delay.
	public sealed class Tweener : Tween
	{
		readonly UnityEngine.Object target;
		readonly Func<Vector3> get;
		readonly Action<Vector3> set;
		readonly float duration;
		Vector3 from, to;
		float elapsed;
		int done;
		bool started;

		internal Tweener(UnityEngine.Object target, Func<Vector3> get, Action<Vector3> set, Vector3 to, float duration)
		{
			this.target = target;
			this.get = get;
			this.set = set;
			this.to = to;
			this.duration = Math.Max(duration, 0.0001f);
			DOTween.tweens.Add(this);
		}

		internal override bool Advance(float dt)
		{
			if (target == null) return false;
			if (delay > 0)
			{
				delay -= dt;
				if (delay > 0) return true;
				dt = -delay;
			}
			if (!started)
			{
				started = true;
				from = get();
			}
			elapsed += dt;
			// Progress here is linear (Vector3.Lerp of elapsed over duration), while DOTween's
			// default ease is OutQuad.
			while (elapsed >= duration)
			{
				done++;
				if (loops >= 0 && done >= loops)
				{
					set(to);
					return false;
				}
				elapsed -= duration;
				if (loopType == LoopType.Yoyo)
				{
					Vector3 swap = from;
					from = to;
					to = swap;
				}
			}
			set(Vector3.Lerp(from, to, elapsed / duration));
			return true;
		}
	}

	public static class DOTween
	{
		internal static readonly List<Tween> tweens = new List<Tween>();

		internal static void Tick(float scaledDelta, float unscaledDelta)
		{
			foreach (Tween t in tweens.ToArray())
				if (!t.Advance(t.independentUpdate ? unscaledDelta : scaledDelta)) tweens.Remove(t);
		}
	}

	public static class ShortcutExtensions
	{
		public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
		{
			return new Tweener(target, () => target.localPosition, v => target.localPosition = v, endValue, duration);
		}
		public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
		{
			return new Tweener(target, () => target.localScale, v => target.localScale = v, endValue, duration);
		}
		public static Tweener DOFade(this Graphic target, float endValue, float duration)
		{
			return new Tweener(target, () => new Vector3(target.color.a, 0, 0), v => target.color.a = v.x, new Vector3(endValue, 0, 0), duration);
		}
	}

	public static class TweenSettingsExtensions
	{
		// -1: forever.
		public static T SetLoops<T>(this T t, int loops) where T : Tween { t.loops = loops; return t; }
		public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween { t.loops = loops; t.loopType = loopType; return t; }
		// True: advances in unscaled time (also while timeScale is 0).
		public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween { t.independentUpdate = isIndependentUpdate; return t; }
		public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
		public static T Play<T>(this T t) where T : Tween { return t; }
	}
}
