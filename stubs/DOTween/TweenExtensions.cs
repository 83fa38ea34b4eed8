// Stand-in for DOTween (DG.Tweening.TweenExtensions): controlling a tween (Play, Pause, Kill, Complete, Goto) and reading its state.
using DG.Tweening.Core;
using DG.Tweening.Core.Enums;

namespace DG.Tweening
{
	/// <summary>Control and state of tweens and sequences.</summary>
	public static class TweenExtensions
	{
		/// <summary>Jumps to the end (firing OnComplete) and, for an auto-kill tween, kills it.</summary>
		public static void Complete(this Tween t)
		{
			if (t == null || !t.active || t.isSequenced)
			{
				return;
			}
			TweenManager.Complete(t, UpdateMode.Goto);
		}

		/// <summary>Jumps to a time (over all loops) and plays on from there if andPlay.</summary>
		public static void Goto(this Tween t, float to, bool andPlay = false)
		{
			if (t == null || !t.active || t.isSequenced)
			{
				return;
			}
			if (to < 0)
			{
				to = 0;
			}
			if (TweenManager.Goto(t, to, andPlay, UpdateMode.Goto))
			{
				TweenManager.Despawn(t);
			}
		}

		/// <summary>Kills the tween, completing it first if asked; OnKill fires.</summary>
		public static void Kill(this Tween t, bool complete = false)
		{
			if (t == null || !t.active)
			{
				return;
			}
			if (complete && !t.isSequenced)
			{
				TweenManager.Complete(t, UpdateMode.Goto);
				if (!t.active)
				{
					return;
				}
			}
			TweenManager.Despawn(t);
		}

		public static T Pause<T>(this T t) where T : Tween
		{
			if (t == null || !t.active || t.isSequenced)
			{
				return t;
			}
			if (t.isPlaying)
			{
				t.isPlaying = false;
				if (t.onPause != null)
				{
					Tween.OnTweenCallback(t.onPause, t);
				}
			}
			return t;
		}

		public static T Play<T>(this T t) where T : Tween
		{
			if (t == null || !t.active || t.isSequenced)
			{
				return t;
			}
			if (!t.isPlaying && (!t.isBackwards && !t.isComplete || t.isBackwards && (t.completedLoops > 0 || t.position > 0)))
			{
				t.isPlaying = true;
				if (t.playedOnce && t.delayComplete && t.onPlay != null)
				{
					Tween.OnTweenCallback(t.onPlay, t);
				}
			}
			return t;
		}

		public static bool IsActive(this Tween t)
		{
			return t != null && t.active;
		}

		public static bool IsComplete(this Tween t)
		{
			return t != null && t.active && t.isComplete;
		}

		public static bool IsPlaying(this Tween t)
		{
			return t != null && t.active && t.isPlaying;
		}
	}
}
