// Stand-in for DOTween (DG.Tweening): Tween, the base of every tween and sequence, and how a tween moves to a position (DOTween's DoGoto).
using System;
using DG.Tweening.Core;
using DG.Tweening.Core.Enums;

namespace DG.Tweening.Core
{
	/// <summary>What a sequence holds: a tween or a callback at a position.</summary>
	internal enum TweenType
	{
		Tweener,
		Sequence,
		Callback,
	}

	/// <summary>Something a sequence places on its timeline.</summary>
	public abstract class ABSSequentiable
	{
		internal TweenType tweenType;
		internal float sequencedPosition;
		internal float sequencedEndPosition;
		/// <summary>For a callback in a sequence: the callback itself.</summary>
		internal TweenCallback onStart;
	}

	/// <summary>A callback placed in a sequence.</summary>
	internal sealed class SequenceCallback : ABSSequentiable
	{
		public SequenceCallback(float sequencedPosition, TweenCallback callback)
		{
			tweenType = TweenType.Callback;
			this.sequencedPosition = sequencedPosition;
			sequencedEndPosition = sequencedPosition;
			onStart = callback;
		}
	}
}

namespace DG.Tweening
{
	/// <summary>A tween or a sequence: its timing state, settings and callbacks.</summary>
	public abstract class Tween : ABSSequentiable
	{
		/// <summary>Speed of this tween (1 is normal).</summary>
		public float timeScale = 1;
		/// <summary>True while the tween plays backwards.</summary>
		public bool isBackwards;
		/// <summary>Id used to find the tween.</summary>
		public object id;
		/// <summary>The object the tween works on (set by the shortcuts or SetTarget).</summary>
		public object target;

		public TweenCallback onPlay;
		public TweenCallback onPause;
		public TweenCallback onRewind;
		public TweenCallback onUpdate;
		public TweenCallback onStepComplete;
		public TweenCallback onComplete;
		public TweenCallback onKill;

		/// <summary>False once the tween has been killed.</summary>
		public bool active { get; internal set; }

		internal bool isIndependentUpdate;
		internal bool isSequenced;
		internal Sequence sequenceParent;
		internal bool creationLocked;
		internal bool startupDone;
		internal bool playedOnce;
		internal bool isPlaying;
		internal bool isComplete;
		internal bool autoKill;
		internal bool isRelative;
		internal float delay;
		internal bool delayComplete = true;
		internal float elapsedDelay;
		internal float duration;
		internal int loops = 1;
		internal LoopType loopType;
		internal int completedLoops;
		internal float position;
		internal Ease easeType;
		internal EaseFunction customEase;
		internal float easeOvershootOrAmplitude;
		internal float easePeriod;

		internal bool hasLoops
		{
			get { return loops == -1 || loops > 1; }
		}

		/// <summary>Reads start values and works out the changes; false when the target is gone.</summary>
		internal abstract bool Startup();

		/// <summary>Applies the tween at its current position; true when it must be killed.</summary>
		internal abstract bool ApplyTween(float prevPosition, int prevCompletedLoops, int newCompletedSteps, bool useInversePosition, UpdateMode updateMode);

		/// <summary>Spends elapsed time on the delay; returns the time left over once the delay is done, else 0.</summary>
		internal float UpdateDelay(float elapsed)
		{
			if (elapsed > delay)
			{
				elapsedDelay = delay;
				delayComplete = true;
				return elapsed - delay;
			}
			elapsedDelay = elapsed;
			return 0;
		}

		/// <summary>
		/// Moves the tween to a position within a loop and a count of completed loops, applies it and fires the
		/// callbacks that the move passes. Returns true when the tween must be killed.
		/// </summary>
		internal static bool DoGoto(Tween t, float toPosition, int toCompletedLoops, UpdateMode updateMode)
		{
			if (!t.startupDone)
			{
				if (!t.Startup())
				{
					return true;
				}
			}
			if (!t.playedOnce && updateMode == UpdateMode.Update)
			{
				t.playedOnce = true;
				if (t.onStart != null)
				{
					OnTweenCallback(t.onStart, t);
					if (!t.active)
					{
						return true;
					}
				}
				if (t.onPlay != null)
				{
					OnTweenCallback(t.onPlay, t);
					if (!t.active)
					{
						return true;
					}
				}
			}

			float prevPosition = t.position;
			int prevCompletedLoops = t.completedLoops;
			t.completedLoops = toCompletedLoops;
			bool wasRewinded = t.position <= 0 && prevCompletedLoops <= 0;
			bool wasComplete = t.isComplete;
			if (t.loops != -1)
			{
				t.isComplete = t.completedLoops == t.loops;
			}
			int newCompletedSteps = 0;
			if (updateMode == UpdateMode.Update)
			{
				if (t.isBackwards)
				{
					newCompletedSteps = t.completedLoops < prevCompletedLoops ? prevCompletedLoops - t.completedLoops : (toPosition <= 0 && !wasRewinded ? 1 : 0);
					if (wasComplete)
					{
						newCompletedSteps--;
					}
				}
				else
				{
					newCompletedSteps = t.completedLoops > prevCompletedLoops ? t.completedLoops - prevCompletedLoops : 0;
				}
			}
			else if (t.tweenType == TweenType.Sequence)
			{
				newCompletedSteps = prevCompletedLoops - toCompletedLoops;
				if (newCompletedSteps < 0)
				{
					newCompletedSteps = -newCompletedSteps;
				}
			}

			t.position = toPosition;
			if (t.position > t.duration)
			{
				t.position = t.duration;
			}
			else if (t.position <= 0)
			{
				t.position = t.completedLoops > 0 || t.isComplete ? t.duration : 0;
			}

			bool wasPlaying = t.isPlaying;
			if (t.isPlaying)
			{
				if (!t.isBackwards)
				{
					t.isPlaying = !t.isComplete;
				}
				else
				{
					t.isPlaying = !(t.completedLoops == 0 && t.position <= 0);
				}
			}

			bool useInversePosition = t.hasLoops && t.loopType == LoopType.Yoyo
				&& (t.position < t.duration ? t.completedLoops % 2 != 0 : t.completedLoops % 2 == 0);

			if (t.ApplyTween(prevPosition, prevCompletedLoops, newCompletedSteps, useInversePosition, updateMode))
			{
				return true;
			}

			if (t.onUpdate != null)
			{
				OnTweenCallback(t.onUpdate, t);
			}
			if (t.position <= 0 && t.completedLoops <= 0 && !wasRewinded && t.onRewind != null)
			{
				OnTweenCallback(t.onRewind, t);
			}
			if (newCompletedSteps > 0 && updateMode == UpdateMode.Update && t.onStepComplete != null)
			{
				for (int i = 0; i < newCompletedSteps; i++)
				{
					OnTweenCallback(t.onStepComplete, t);
				}
			}
			if (t.isComplete && !wasComplete && t.onComplete != null)
			{
				OnTweenCallback(t.onComplete, t);
			}
			if (!t.isPlaying && wasPlaying && (!t.isComplete || !t.autoKill) && t.onPause != null)
			{
				OnTweenCallback(t.onPause, t);
			}

			return t.autoKill && t.isComplete;
		}

		/// <summary>Runs a callback; as in DOTween's safe mode, an exception inside it is logged and the tween goes on.</summary>
		internal static bool OnTweenCallback(TweenCallback callback, Tween t)
		{
			try
			{
				callback();
			}
			catch (Exception e)
			{
				UnityEngine.Debug.LogWarning("An error inside a tween callback was taken care of (" + e.Message + ")\n" + e);
				return false;
			}
			return true;
		}
	}
}
