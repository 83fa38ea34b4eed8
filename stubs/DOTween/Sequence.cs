// Stand-in for DOTween (DG.Tweening): Sequence, a timeline of tweens, intervals and callbacks that plays them in order.
using System.Collections.Generic;
using DG.Tweening.Core;
using DG.Tweening.Core.Enums;

namespace DG.Tweening
{
	/// <summary>A timeline: nested tweens and callbacks each at a position; playing it moves each nested tween to its own time.</summary>
	public sealed class Sequence : Tween
	{
		internal readonly List<Tween> sequencedTweens = new List<Tween>();
		private readonly List<ABSSequentiable> sequencedObjs = new List<ABSSequentiable>();
		internal float lastTweenInsertTime;

		internal Sequence()
		{
			tweenType = TweenType.Sequence;
		}

		/// <summary>Whether t may be added: the sequence has not started and t is live and not nested elsewhere.</summary>
		internal bool CanAdd(Tween t)
		{
			if (!active || creationLocked)
			{
				UnityEngine.Debug.LogWarning("DOTween: you can't add elements to a Sequence that is already playing or killed");
				return false;
			}
			if (t == null || !t.active || t.isSequenced)
			{
				UnityEngine.Debug.LogWarning("DOTween: you can't add a killed or already nested tween to a Sequence");
				return false;
			}
			return true;
		}

		internal void DoInsert(Tween t, float atPosition)
		{
			TweenManager.RemoveActiveTween(t);
			// DOTween's DoInsert also sets lastTweenInsertTime to the insert position; this stub
			// leaves that field unchanged when a tween is inserted.
			atPosition += t.delay;
			t.isSequenced = true;
			t.creationLocked = true;
			t.sequenceParent = this;
			if (t.loops == -1)
			{
				t.loops = 1;
			}
			float tFullTime = t.duration * t.loops;
			t.autoKill = false;
			t.delay = 0;
			t.elapsedDelay = 0;
			t.delayComplete = true;
			t.sequencedPosition = atPosition;
			t.sequencedEndPosition = atPosition + tFullTime;
			if (t.sequencedEndPosition > duration)
			{
				duration = t.sequencedEndPosition;
			}
			sequencedObjs.Add(t);
			sequencedTweens.Add(t);
		}

		internal void DoAppendInterval(float interval)
		{
			lastTweenInsertTime = duration;
			duration += interval;
		}

		internal void DoPrependInterval(float interval)
		{
			lastTweenInsertTime = 0;
			duration += interval;
			foreach (ABSSequentiable sequentiable in sequencedObjs)
			{
				sequentiable.sequencedPosition += interval;
				sequentiable.sequencedEndPosition += interval;
			}
		}

		internal void DoInsertCallback(TweenCallback callback, float atPosition)
		{
			lastTweenInsertTime = atPosition;
			sequencedObjs.Add(new SequenceCallback(atPosition, callback));
			if (duration < atPosition)
			{
				duration = atPosition;
			}
		}

		internal override bool Startup()
		{
			// A sequence with no tweens or callbacks still starts here and reports success.
			// DOTween's Startup returns false for an empty sequence that has no callbacks set,
			// which gets it killed.
			startupDone = true;
			// Stable sort by position, as DOTween does, so elements at one position keep the order they were added in.
			List<ABSSequentiable> sorted = new List<ABSSequentiable>(sequencedObjs);
			sequencedObjs.Clear();
			while (sorted.Count > 0)
			{
				int first = 0;
				for (int i = 1; i < sorted.Count; i++)
				{
					if (sorted[i].sequencedPosition < sorted[first].sequencedPosition)
					{
						first = i;
					}
				}
				sequencedObjs.Add(sorted[first]);
				sorted.RemoveAt(first);
			}
			return true;
		}

		internal override bool ApplyTween(float prevPosition, int prevCompletedLoops, int newCompletedSteps, bool useInversePosition, UpdateMode updateMode)
		{
			float prevPos = prevPosition;
			float newPos = position;
			if (easeType != Ease.Linear)
			{
				prevPos = duration * EaseManager.Evaluate(easeType, customEase, prevPos, duration, easeOvershootOrAmplitude, easePeriod);
				newPos = duration * EaseManager.Evaluate(easeType, customEase, newPos, duration, easeOvershootOrAmplitude, easePeriod);
			}
			float from = 0;
			float to = 0;
			bool prevPosIsInverse = loopType == LoopType.Yoyo
				&& (prevPos < duration ? prevCompletedLoops % 2 != 0 : prevCompletedLoops % 2 == 0);
			if (isBackwards)
			{
				prevPosIsInverse = !prevPosIsInverse;
			}
			if (newCompletedSteps > 0)
			{
				// Runs the whole cycles passed since the last update.
				int savedCompletedLoops = completedLoops;
				float savedPosition = position;
				int cyclesDone = 0;
				from = prevPos;
				if (updateMode == UpdateMode.Update)
				{
					while (cyclesDone < newCompletedSteps)
					{
						if (cyclesDone > 0)
						{
							from = to;
						}
						else if (prevPosIsInverse && !isBackwards)
						{
							from = duration - from;
						}
						to = prevPosIsInverse ? 0 : duration;
						if (ApplyInternalCycle(from, to, updateMode, useInversePosition, prevPosIsInverse, true))
						{
							return true;
						}
						cyclesDone++;
						if (loopType == LoopType.Yoyo)
						{
							prevPosIsInverse = !prevPosIsInverse;
						}
					}
					// A callback changed the position: stop here.
					if (savedCompletedLoops != completedLoops || System.Math.Abs(savedPosition - position) > float.Epsilon)
					{
						return !active;
					}
				}
				else
				{
					if (loopType == LoopType.Yoyo && newCompletedSteps % 2 != 0)
					{
						prevPosIsInverse = !prevPosIsInverse;
						prevPos = duration - prevPos;
					}
					newCompletedSteps = 0;
				}
			}
			if (newCompletedSteps == 1 && isComplete)
			{
				return false;
			}
			if (newCompletedSteps > 0 && !isComplete)
			{
				from = useInversePosition ? duration : 0;
				if (loopType == LoopType.Restart && to > 0)
				{
					ApplyInternalCycle(duration, 0, UpdateMode.Goto, false, false, false);
				}
			}
			else
			{
				from = useInversePosition ? duration - prevPos : prevPos;
			}
			return ApplyInternalCycle(from, useInversePosition ? duration - newPos : newPos, updateMode, useInversePosition, prevPosIsInverse, false);
		}

		/// <summary>Moves every element the span from fromPos to toPos touches; true when the sequence must be killed.</summary>
		private bool ApplyInternalCycle(float fromPos, float toPos, UpdateMode updateMode, bool useInverse, bool prevPosIsInverse, bool multiCycleStep)
		{
			bool wasPlaying = isPlaying;
			if (toPos < fromPos)
			{
				for (int i = sequencedObjs.Count - 1; i > -1; --i)
				{
					if (!active)
					{
						return true;
					}
					if (!isPlaying && wasPlaying)
					{
						return false;
					}
					ABSSequentiable sequentiable = sequencedObjs[i];
					if (sequentiable.sequencedEndPosition < toPos || sequentiable.sequencedPosition > fromPos)
					{
						continue;
					}
					if (sequentiable.tweenType == TweenType.Callback)
					{
						if (updateMode == UpdateMode.Update && prevPosIsInverse)
						{
							OnTweenCallback(sequentiable.onStart, this);
						}
					}
					else
					{
						Tween t = (Tween)sequentiable;
						if (!t.active || !t.startupDone)
						{
							continue;
						}
						float gotoPos = toPos - sequentiable.sequencedPosition;
						if (gotoPos < 0)
						{
							gotoPos = 0;
						}
						t.isBackwards = true;
						if (TweenManager.Goto(t, gotoPos, false, updateMode))
						{
							TweenManager.Despawn(t);
						}
						if (multiCycleStep && t.tweenType == TweenType.Sequence)
						{
							if (position <= 0 && completedLoops == 0)
							{
								t.position = 0;
							}
							else
							{
								bool toZero = completedLoops == 0 || isBackwards && (completedLoops < loops || loops == -1);
								if (t.isBackwards)
								{
									toZero = !toZero;
								}
								if (useInverse)
								{
									toZero = !toZero;
								}
								if (isBackwards && !useInverse && !prevPosIsInverse)
								{
									toZero = !toZero;
								}
								t.position = toZero ? 0 : t.duration;
							}
						}
					}
				}
			}
			else
			{
				for (int i = 0; i < sequencedObjs.Count; ++i)
				{
					if (!active)
					{
						return true;
					}
					if (!isPlaying && wasPlaying)
					{
						return false;
					}
					ABSSequentiable sequentiable = sequencedObjs[i];
					if (sequentiable.sequencedPosition > toPos
						|| sequentiable.sequencedPosition > 0 && sequentiable.sequencedEndPosition <= fromPos
						|| sequentiable.sequencedPosition <= 0 && sequentiable.sequencedEndPosition < fromPos)
					{
						continue;
					}
					if (sequentiable.tweenType == TweenType.Callback)
					{
						if (updateMode == UpdateMode.Update)
						{
							bool fire = !isBackwards && !useInverse && !prevPosIsInverse || isBackwards && useInverse && !prevPosIsInverse;
							if (fire)
							{
								OnTweenCallback(sequentiable.onStart, this);
							}
						}
					}
					else
					{
						Tween t = (Tween)sequentiable;
						if (!t.active)
						{
							continue;
						}
						float gotoPos = toPos - sequentiable.sequencedPosition;
						if (gotoPos < 0)
						{
							gotoPos = 0;
						}
						t.isBackwards = false;
						if (TweenManager.Goto(t, gotoPos, false, updateMode))
						{
							TweenManager.Despawn(t);
						}
						if (multiCycleStep && t.tweenType == TweenType.Sequence)
						{
							if (position <= 0 && completedLoops == 0)
							{
								t.position = 0;
							}
							else
							{
								bool toZero = completedLoops == 0 || !isBackwards && (completedLoops < loops || loops == -1);
								if (t.isBackwards)
								{
									toZero = !toZero;
								}
								if (useInverse)
								{
									toZero = !toZero;
								}
								if (isBackwards && !useInverse && !prevPosIsInverse)
								{
									toZero = !toZero;
								}
								t.position = toZero ? 0 : t.duration;
							}
						}
					}
				}
			}
			return false;
		}
	}
}
