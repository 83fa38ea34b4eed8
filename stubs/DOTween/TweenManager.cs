// Stand-in for DOTween (DG.Tweening): the tween manager and DOTweenComponent, the MonoBehaviour through which the engine's frame loop (its Update) drives every tween.
using System.Collections.Generic;
using DG.Tweening.Core.Enums;
using UnityEngine;

namespace DG.Tweening.Core
{
	/// <summary>Keeps the tweens that are not nested in a sequence and moves them each frame.</summary>
	internal static class TweenManager
	{
		private static readonly List<Tween> activeTweens = new List<Tween>();

		internal static void SetCapacity(int capacity)
		{
			if (capacity > activeTweens.Capacity)
			{
				activeTweens.Capacity = capacity;
			}
		}

		internal static void AddActiveTween(Tween t)
		{
			t.active = true;
			activeTweens.Add(t);
		}

		internal static void RemoveActiveTween(Tween t)
		{
			activeTweens.Remove(t);
		}

		internal static List<Tween> GetActiveTweens()
		{
			return new List<Tween>(activeTweens);
		}

		/// <summary>Kills a tween: it stops for good and fires OnKill; a sequence kills its nested tweens too.</summary>
		internal static void Despawn(Tween t)
		{
			if (!t.active)
			{
				return;
			}
			t.active = false;
			t.isPlaying = false;
			activeTweens.Remove(t);
			if (t.onKill != null)
			{
				Tween.OnTweenCallback(t.onKill, t);
			}
			if (t is Sequence s)
			{
				foreach (Tween nested in s.sequencedTweens)
				{
					Despawn(nested);
				}
			}
		}

		/// <summary>Jumps to the end and fires OnComplete; an auto-kill tween is then killed. Infinite loops never complete.</summary>
		internal static bool Complete(Tween t, UpdateMode updateMode)
		{
			if (t.loops == -1)
			{
				return false;
			}
			if (!t.isComplete)
			{
				t.creationLocked = true;
				bool needsKilling = Tween.DoGoto(t, t.duration, t.loops, updateMode);
				t.isPlaying = false;
				if (t.autoKill || needsKilling)
				{
					Despawn(t);
				}
				return true;
			}
			return false;
		}

		/// <summary>Jumps to a time (counted over all loops); returns true when the tween must be killed.</summary>
		internal static bool Goto(Tween t, float to, bool andPlay, UpdateMode updateMode)
		{
			bool wasPlaying = t.isPlaying;
			t.isPlaying = andPlay;
			t.delayComplete = true;
			t.elapsedDelay = t.delay;
			t.creationLocked = true;
			int toCompletedLoops = t.duration <= 0 ? 1 : Mathf.FloorToInt(to / t.duration);
			float toPosition = t.duration <= 0 ? 0 : to % t.duration;
			if (t.loops != -1 && toCompletedLoops >= t.loops)
			{
				toCompletedLoops = t.loops;
				toPosition = t.duration;
			}
			else if (toPosition >= t.duration)
			{
				toPosition = 0;
			}
			bool needsKilling = Tween.DoGoto(t, toPosition, toCompletedLoops, updateMode);
			if (!andPlay && wasPlaying && !needsKilling && t.onPause != null)
			{
				Tween.OnTweenCallback(t.onPause, t);
			}
			return needsKilling;
		}

		/// <summary>Advances every playing tween by the frame's time (real time for independent tweens).</summary>
		internal static void Update(float deltaTime, float independentTime)
		{
			foreach (Tween t in activeTweens.ToArray())
			{
				if (!t.active)
				{
					continue;
				}
				// As DOTween's safe mode: a tween whose engine object was destroyed is killed.
				if (t.target is Object unityTarget && unityTarget == null)
				{
					Despawn(t);
					continue;
				}
				if (!t.isPlaying)
				{
					continue;
				}
				t.creationLocked = true;
				float tDeltaTime = (t.isIndependentUpdate ? independentTime : deltaTime) * t.timeScale;
				if (!t.delayComplete)
				{
					tDeltaTime = t.UpdateDelay(t.elapsedDelay + tDeltaTime);
					if (tDeltaTime <= 0)
					{
						continue;
					}
					if (t.playedOnce && t.onPlay != null)
					{
						Tween.OnTweenCallback(t.onPlay, t);
					}
				}
				if (!t.startupDone)
				{
					if (!t.Startup())
					{
						Despawn(t);
						continue;
					}
				}
				float toPosition = t.position;
				bool wasEndPosition = toPosition >= t.duration;
				int toCompletedLoops = t.completedLoops;
				if (t.duration <= 0)
				{
					toPosition = 0;
					toCompletedLoops = t.loops == -1 ? t.completedLoops + 1 : t.loops;
				}
				else
				{
					if (t.isBackwards)
					{
						toPosition -= tDeltaTime;
						while (toPosition < 0 && toCompletedLoops > -1)
						{
							toPosition += t.duration;
							toCompletedLoops--;
						}
						if (toCompletedLoops < 0 || wasEndPosition && toCompletedLoops < 1)
						{
							toPosition = 0;
							toCompletedLoops = wasEndPosition ? 1 : 0;
						}
					}
					else
					{
						toPosition += tDeltaTime;
						while (toPosition >= t.duration && (t.loops == -1 || toCompletedLoops < t.loops))
						{
							toPosition -= t.duration;
							toCompletedLoops++;
						}
					}
					if (wasEndPosition)
					{
						toCompletedLoops--;
					}
					if (t.loops != -1 && toCompletedLoops >= t.loops)
					{
						toPosition = t.duration;
					}
				}
				if (Tween.DoGoto(t, toPosition, toCompletedLoops, UpdateMode.Update))
				{
					Despawn(t);
				}
			}
		}
	}

	/// <summary>
	/// The behaviour DOTween puts on its own GameObject ("[DOTween]", kept across scene loads): its Update, called by the
	/// engine's frame loop, advances the tweens.
	/// </summary>
	public class DOTweenComponent : MonoBehaviour
	{
		private void Update()
		{
			TweenManager.Update(Time.deltaTime, Time.unscaledDeltaTime);
		}
	}
}
