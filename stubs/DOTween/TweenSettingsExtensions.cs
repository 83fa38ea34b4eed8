// Stand-in for DOTween (DG.Tweening.TweenSettingsExtensions): the chained settings of a tween (ease, delay, loops, update, callbacks) and building sequences.
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
	/// <summary>Chained settings of tweens and sequences.</summary>
	public static class TweenSettingsExtensions
	{
		/// <summary>Sets whether the tween is killed when it completes.</summary>
		public static T SetAutoKill<T>(this T t) where T : Tween
		{
			return SetAutoKill(t, true);
		}

		public static T SetAutoKill<T>(this T t, bool state) where T : Tween
		{
			if (t == null || !t.active || t.creationLocked)
			{
				return t;
			}
			t.autoKill = state;
			return t;
		}

		/// <summary>Sets the object the tween works on, so that DOTween.Kill(target) finds it.</summary>
		public static T SetTarget<T>(this T t, object target) where T : Tween
		{
			if (t == null || !t.active || t.creationLocked)
			{
				return t;
			}
			t.target = target;
			return t;
		}

		/// <summary>Sets the loops (-1 for endless), keeping the loop type.</summary>
		public static T SetLoops<T>(this T t, int loops) where T : Tween
		{
			if (t == null || !t.active || t.creationLocked)
			{
				return t;
			}
			if (loops < -1)
			{
				loops = -1;
			}
			else if (loops == 0)
			{
				loops = 1;
			}
			t.loops = loops;
			return t;
		}

		public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
		{
			if (t == null || !t.active || t.creationLocked)
			{
				return t;
			}
			SetLoops(t, loops);
			t.loopType = loopType;
			return t;
		}

		public static T SetEase<T>(this T t, Ease ease) where T : Tween
		{
			if (t == null || !t.active)
			{
				return t;
			}
			t.easeType = ease;
			t.customEase = null;
			return t;
		}

		/// <summary>Eases with a curve: the curve's time axis is stretched over the tween's duration.</summary>
		public static T SetEase<T>(this T t, AnimationCurve animCurve) where T : Tween
		{
			if (t == null || !t.active)
			{
				return t;
			}
			t.easeType = Ease.INTERNAL_Custom;
			t.customEase = (time, duration, overshootOrAmplitude, period) =>
			{
				float curveLen = animCurve.length == 0 ? 0 : animCurve[animCurve.length - 1].time;
				float curveTime = duration <= 0 ? curveLen : time / duration * curveLen;
				return animCurve.Evaluate(curveTime);
			};
			return t;
		}
		/// <summary>Makes the end value relative to the start value.</summary>
		public static T SetRelative<T>(this T t) where T : Tween
		{
			if (t == null || !t.active || t.creationLocked)
			{
				return t;
			}
			t.isRelative = true;
			return t;
		}

		/// <summary>True: the tween runs on real time, not slowed or stopped by Time.timeScale.</summary>
		public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween
		{
			if (t == null || !t.active)
			{
				return t;
			}
			t.isIndependentUpdate = isIndependentUpdate;
			return t;
		}

		/// <summary>Waits this long before the tween starts.</summary>
		public static T SetDelay<T>(this T t, float delay) where T : Tween
		{
			if (t == null || !t.active || t.creationLocked)
			{
				return t;
			}
			t.delay = delay;
			t.delayComplete = delay <= 0;
			return t;
		}

		public static T OnStart<T>(this T t, TweenCallback action) where T : Tween
		{
			if (t == null || !t.active)
			{
				return t;
			}
			t.onStart = action;
			return t;
		}

		public static T OnPlay<T>(this T t, TweenCallback action) where T : Tween
		{
			if (t == null || !t.active)
			{
				return t;
			}
			t.onPlay = action;
			return t;
		}

		public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween
		{
			if (t == null || !t.active)
			{
				return t;
			}
			t.onUpdate = action;
			return t;
		}

		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
		{
			if (t == null || !t.active)
			{
				return t;
			}
			t.onComplete = action;
			return t;
		}

		public static T OnKill<T>(this T t, TweenCallback action) where T : Tween
		{
			if (t == null || !t.active)
			{
				return t;
			}
			t.onKill = action;
			return t;
		}

		/// <summary>Adds a tween at the end of the sequence.</summary>
		public static Sequence Append(this Sequence s, Tween t)
		{
			if (s == null || !s.CanAdd(t))
			{
				return s;
			}
			s.lastTweenInsertTime = s.duration;
			s.DoInsert(t, s.duration);
			return s;
		}

		/// <summary>Adds a tween at the position of the last one appended or inserted, so they play together.</summary>
		public static Sequence Join(this Sequence s, Tween t)
		{
			if (s == null || !s.CanAdd(t))
			{
				return s;
			}
			s.DoInsert(t, s.lastTweenInsertTime);
			return s;
		}

		/// <summary>Adds a tween at a position.</summary>
		public static Sequence Insert(this Sequence s, float atPosition, Tween t)
		{
			if (s == null || !s.CanAdd(t))
			{
				return s;
			}
			s.lastTweenInsertTime = atPosition;
			s.DoInsert(t, atPosition);
			return s;
		}

		/// <summary>Adds an empty stretch at the end.</summary>
		public static Sequence AppendInterval(this Sequence s, float interval)
		{
			if (s == null || !s.active || s.creationLocked)
			{
				return s;
			}
			s.DoAppendInterval(interval);
			return s;
		}

		/// <summary>Adds an empty stretch at the start, pushing everything later.</summary>
		public static Sequence PrependInterval(this Sequence s, float interval)
		{
			if (s == null || !s.active || s.creationLocked)
			{
				return s;
			}
			s.DoPrependInterval(interval);
			return s;
		}

		/// <summary>Adds a callback at the end.</summary>
		public static Sequence AppendCallback(this Sequence s, TweenCallback callback)
		{
			if (s == null || !s.active || s.creationLocked || callback == null)
			{
				return s;
			}
			s.DoInsertCallback(callback, s.duration);
			return s;
		}

		/// <summary>Adds a callback at a position.</summary>
		public static Sequence InsertCallback(this Sequence s, float atPosition, TweenCallback callback)
		{
			if (s == null || !s.active || s.creationLocked || callback == null)
			{
				return s;
			}
			s.DoInsertCallback(callback, atPosition);
			return s;
		}
	}
}
