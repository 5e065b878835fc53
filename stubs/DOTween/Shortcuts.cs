// Stand-in for DOTween's shortcut extensions (DG.Tweening) on Transform and on the UI (Image and
// Text fades, Slider values): each starts a tween on the frame loop from the current value.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
	public static class ShortcutExtensions
	{
		public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
		{
			return new Tweener(target, duration, () =>
			{
				Vector3 from = target.localScale;
				return t => target.localScale = Vector3.LerpUnclamped(from, endValue, t);
			});
		}

		public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
		{
			return new Tweener(target, duration, () =>
			{
				Vector3 from = target.position;
				return t => target.position = Vector3.LerpUnclamped(from, endValue, t);
			});
		}

		// FastBeyond360: the Euler angles go the whole way, so 0 to 580 turns more than once.
		public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode)
		{
			return new Tweener(target, duration, () =>
			{
				Vector3 from = target.localEulerAngles;
				return t => target.localEulerAngles = Vector3.LerpUnclamped(from, endValue, t);
			});
		}

		// The scale swings around its start value `vibrato` times, fading out, and ends where it began.
		public static Tweener DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato, float elasticity)
		{
			return new Tweener(target, duration, () =>
			{
				Vector3 from = target.localScale;
				return t => target.localScale = from + punch * (Mathf.Sin(t * Mathf.PI * Mathf.Max(1, vibrato)) * (1 - t));
			});
		}

		// Moves from the current position through the points at an even speed (straight lines between
		// them; the curve type and resolution only smooth the corners). A null path stays in place.
		public static Tweener DOPath(this Transform target, Vector3[] path, float duration, PathType pathType, PathMode pathMode, int resolution)
		{
			return new Tweener(target, duration, () =>
			{
				List<Vector3> points = new List<Vector3> { target.position };
				if (path != null) points.AddRange(path);
				float total = 0;
				for (int i = 1; i < points.Count; i++) total += Vector3.Distance(points[i - 1], points[i]);
				return t =>
				{
					float left = Mathf.Clamp01(t) * total;
					for (int i = 1; i < points.Count; i++)
					{
						float length = Vector3.Distance(points[i - 1], points[i]);
						if (left <= length || i == points.Count - 1)
						{
							target.position = Vector3.Lerp(points[i - 1], points[i], length <= 0 ? 1 : left / length);
							return;
						}
						left -= length;
					}
				};
			});
		}

		public static Tweener DOFade(this Graphic target, float endValue, float duration)
		{
			return new Tweener(target, duration, () =>
			{
				float from = target.color.a;
				return t =>
				{
					Color c = target.color;
					c.a = Mathf.LerpUnclamped(from, endValue, t);
					target.color = c;
				};
			});
		}

		// The slider keeps its value between minValue and maxValue, as the UI slider does.
		public static Tweener DOValue(this Slider target, float endValue, float duration, bool snapping = false)
		{
			return new Tweener(target, duration, () =>
			{
				float from = target.value;
				return t =>
				{
					float v = Mathf.LerpUnclamped(from, endValue, t);
					target.value = Mathf.Clamp(snapping ? Mathf.Round(v) : v, target.minValue, target.maxValue);
				};
			});
		}
	}
}
