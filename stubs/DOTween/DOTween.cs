// Stand-in for DOTween (DG.Tweening): a small working tween engine. A tween reads its start value on
// its first frame, moves it to the end value over its duration on the engine's frame loop (game
// time, so a 0.7 s tween ends after 0.7 s of Time.time), then calls OnComplete. A tween whose
// target was destroyed is dropped without OnComplete.
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

namespace DG.Tweening.Core
{
	public delegate T DOGetter<out T>();
	public delegate void DOSetter<in T>(T value);
}

namespace DG.Tweening
{
	using DG.Tweening.Core;

	public delegate void TweenCallback();

	// The eases the game uses; each is the usual curve from 0 to 1 (Back overshoots, Bounce rebounds).
	public enum Ease { Linear, InQuart, OutCubic, InCirc, InBack, OutBack, OutBounce }
	public enum PathType { CatmullRom }
	public enum PathMode { Full3D }
	public enum RotateMode { FastBeyond360 }

	public abstract class Tween
	{
		internal Ease ease = Ease.Linear;
		internal TweenCallback onComplete;
	}

	public class Tweener : Tween
	{
		readonly Object target;
		readonly float duration;
		readonly float startTime;
		readonly Func<Action<float>> begin;
		Action<float> apply;

		// begin reads the start value and returns what sets the value at an eased position (0 to 1).
		internal Tweener(Object target, float duration, Func<Action<float>> begin)
		{
			this.target = target;
			this.duration = duration;
			this.begin = begin;
			startTime = Time.time;
			DOTween.Add(this);
		}

		// One frame; false once the tween is over.
		internal bool Step()
		{
			if (!ReferenceEquals(target, null) && target == null) return false;
			float elapsed = Time.time - startTime;
			float t = duration <= 0 || elapsed >= duration - 1e-4f ? 1 : elapsed / duration;
			try
			{
				if (apply == null) apply = begin();
				apply(Evaluate(ease, t));
				if (t < 1) return true;
				onComplete?.Invoke();
			}
			catch (Exception e) { Debug.LogException(e); }
			return false;
		}

		static float Evaluate(Ease ease, float t)
		{
			const float back = 1.70158f;
			switch (ease)
			{
				case Ease.InQuart: return t * t * t * t;
				case Ease.OutCubic: return 1 - (1 - t) * (1 - t) * (1 - t);
				case Ease.InCirc: return 1 - Mathf.Sqrt(1 - t * t);
				case Ease.InBack: return t * t * ((back + 1) * t - back);
				case Ease.OutBack: { float u = t - 1; return u * u * ((back + 1) * u + back) + 1; }
				case Ease.OutBounce:
					if (t < 1 / 2.75f) return 7.5625f * t * t;
					if (t < 2 / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
					if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
					t -= 2.625f / 2.75f; return 7.5625f * t * t + 0.984375f;
				default: return t;
			}
		}
	}

	public static class DOTween
	{
		static readonly List<Tweener> running = new List<Tweener>();

		static DOTween()
		{
			Engine.OnFrame(Step);
			Engine.OnReset(running.Clear);
		}

		internal static void Add(Tweener tween) { running.Add(tween); }

		// Tweens started during a frame's hooks take their first step on the next frame.
		static void Step()
		{
			foreach (Tweener tween in running.ToArray())
			{
				if (!tween.Step()) running.Remove(tween);
			}
		}

		public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
		{
			return new Tweener(null, duration, () =>
			{
				float from = getter();
				return t => setter(Mathf.LerpUnclamped(from, endValue, t));
			});
		}
	}

	public static class TweenSettingsExtensions
	{
		public static T SetEase<T>(this T tween, Ease ease) where T : Tween
		{
			tween.ease = ease;
			return tween;
		}

		// Amplitude and period only shape elastic and flash eases, which the game does not use.
		public static T SetEase<T>(this T tween, Ease ease, float amplitude, float period) where T : Tween
		{
			return tween.SetEase(ease);
		}

		public static T OnComplete<T>(this T tween, TweenCallback action) where T : Tween
		{
			tween.onComplete = action;
			return tween;
		}
	}
}
