// Stand-in for the Spine runtime (Spine.AnimationState, TrackEntry): tracks of animations that advance with Update and fire Start, Interrupt, Complete, End and Dispose as Spine's state does.
using System;
using System.Collections.Generic;

namespace Spine
{
	/// <summary>One animation on a track: timing, loop, queue links and its own event handlers.</summary>
	public class TrackEntry
	{
		internal int trackIndex;
		internal bool loop;
		internal float delay;
		internal float trackTime;
		internal float trackLast = -1;
		internal float nextTrackLast = -1;
		internal float trackEnd = float.MaxValue;
		internal float animationStart;
		internal float animationEnd;
		internal float animationLast = -1;
		internal float nextAnimationLast = -1;
		internal float timeScale = 1;
		internal TrackEntry next;
		internal TrackEntry previous;
		internal TrackEntry mixingFrom;

		public event AnimationState.TrackEntryDelegate Start;
		public event AnimationState.TrackEntryDelegate Interrupt;
		public event AnimationState.TrackEntryDelegate End;
		public event AnimationState.TrackEntryDelegate Dispose;
		public event AnimationState.TrackEntryDelegate Complete;

		internal TrackEntry(int trackIndex, Animation animation, bool loop)
		{
			this.trackIndex = trackIndex;
			Animation = animation;
			this.loop = loop;
			animationEnd = animation.Duration;
		}

		public Animation Animation { get; }

		public bool Loop
		{
			get { return loop; }
			set { loop = value; }
		}

		/// <summary>Seconds this entry has played, scaled by its TimeScale.</summary>
		public float TrackTime
		{
			get { return trackTime; }
			set { trackTime = value; }
		}

		public float AnimationEnd
		{
			get { return animationEnd; }
			set { animationEnd = value; }
		}

		/// <summary>True once the animation has played through once.</summary>
		public bool IsComplete
		{
			get { return trackTime >= animationEnd - animationStart; }
		}

		/// <summary>The animation's time for the track time, wrapped for a loop and held at the end otherwise.</summary>
		public float AnimationTime
		{
			get
			{
				if (loop)
				{
					float duration = animationEnd - animationStart;
					if (duration == 0)
					{
						return animationStart;
					}
					return trackTime % duration + animationStart;
				}
				return Math.Min(trackTime + animationStart, animationEnd);
			}
		}

		internal void OnStart()
		{
			Start?.Invoke(this);
		}

		internal void OnInterrupt()
		{
			Interrupt?.Invoke(this);
		}

		internal void OnEnd()
		{
			End?.Invoke(this);
		}

		internal void OnDispose()
		{
			Dispose?.Invoke(this);
		}

		internal void OnComplete()
		{
			Complete?.Invoke(this);
		}

		public override string ToString()
		{
			return Animation == null ? "<none>" : Animation.Name;
		}
	}

	/// <summary>
	/// Plays animations on tracks. Update advances the track times; Apply fires Complete for each animation that
	/// reached its end (each loop for a looping one). Events are queued and fired in order, entry handlers before the
	/// state's handlers, as Spine does; an End is followed by a Dispose.
	/// </summary>
	public class AnimationState
	{
		public delegate void TrackEntryDelegate(TrackEntry trackEntry);

		private enum EventType
		{
			Start,
			Interrupt,
			End,
			Dispose,
			Complete,
		}

		private readonly List<TrackEntry> tracks = new List<TrackEntry>();
		private readonly List<KeyValuePair<EventType, TrackEntry>> queue = new List<KeyValuePair<EventType, TrackEntry>>();
		private bool drainDisabled;

		public event TrackEntryDelegate Start;
		public event TrackEntryDelegate Interrupt;
		public event TrackEntryDelegate End;
		public event TrackEntryDelegate Dispose;
		public event TrackEntryDelegate Complete;

		public AnimationState(AnimationStateData data)
		{
			Data = data ?? throw new ArgumentNullException("data", "data cannot be null.");
		}

		public AnimationStateData Data { get; }

		/// <summary>Speed of every track.</summary>
		public float TimeScale { get; set; } = 1;

		/// <summary>The entry playing on a track, or null.</summary>
		public TrackEntry GetCurrent(int trackIndex)
		{
			return trackIndex < tracks.Count ? tracks[trackIndex] : null;
		}

		public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
		{
			return SetAnimation(trackIndex, FindAnimation(animationName), loop);
		}

		/// <summary>Plays the animation on the track at once, ending the entry there and dropping those queued after it.</summary>
		public TrackEntry SetAnimation(int trackIndex, Animation animation, bool loop)
		{
			if (animation == null)
			{
				throw new ArgumentNullException("animation", "animation cannot be null.");
			}
			bool interrupt = true;
			TrackEntry current = ExpandToIndex(trackIndex);
			if (current != null)
			{
				if (current.nextTrackLast == -1)
				{
					// Never applied: replaced outright.
					tracks[trackIndex] = current.mixingFrom;
					QueueEvent(EventType.Interrupt, current);
					QueueEvent(EventType.End, current);
					DisposeNext(current);
					current = current.mixingFrom;
					interrupt = false;
				}
				else
				{
					DisposeNext(current);
				}
			}
			TrackEntry entry = new TrackEntry(trackIndex, animation, loop);
			SetCurrent(trackIndex, entry, interrupt);
			Drain();
			return entry;
		}

		public TrackEntry AddAnimation(int trackIndex, string animationName, bool loop, float delay)
		{
			return AddAnimation(trackIndex, FindAnimation(animationName), loop, delay);
		}

		/// <summary>
		/// Queues the animation after the last entry of the track; a delay of 0 or less counts from the end of the
		/// entry before it. On an empty track it plays at once.
		/// </summary>
		public TrackEntry AddAnimation(int trackIndex, Animation animation, bool loop, float delay)
		{
			if (animation == null)
			{
				throw new ArgumentNullException("animation", "animation cannot be null.");
			}
			TrackEntry last = ExpandToIndex(trackIndex);
			if (last != null)
			{
				while (last.next != null)
				{
					last = last.next;
				}
			}
			TrackEntry entry = new TrackEntry(trackIndex, animation, loop);
			if (last == null)
			{
				SetCurrent(trackIndex, entry, true);
				Drain();
			}
			else
			{
				last.next = entry;
				entry.previous = last;
				if (delay <= 0)
				{
					delay = Math.Max(delay + TrackComplete(last), 0);
				}
			}
			entry.delay = delay;
			return entry;
		}

		/// <summary>Track time at which an entry completes its current loop (or plays through, if not looping).</summary>
		private static float TrackComplete(TrackEntry entry)
		{
			float duration = entry.animationEnd - entry.animationStart;
			if (duration != 0)
			{
				if (entry.loop)
				{
					return duration * (1 + (int)(entry.trackTime / duration));
				}
				if (entry.trackTime < duration)
				{
					return duration;
				}
			}
			return entry.trackTime;
		}

		/// <summary>Takes every entry off every track.</summary>
		public void ClearTracks()
		{
			bool oldDrainDisabled = drainDisabled;
			drainDisabled = true;
			for (int i = 0, n = tracks.Count; i < n; i++)
			{
				ClearTrack(i);
			}
			tracks.Clear();
			drainDisabled = oldDrainDisabled;
			Drain();
		}

		/// <summary>Takes the entries off a track: the current one ends and the queued ones are disposed.</summary>
		public void ClearTrack(int trackIndex)
		{
			if (trackIndex >= tracks.Count)
			{
				return;
			}
			TrackEntry current = tracks[trackIndex];
			if (current == null)
			{
				return;
			}
			QueueEvent(EventType.End, current);
			DisposeNext(current);
			TrackEntry entry = current;
			while (entry.mixingFrom != null)
			{
				TrackEntry from = entry.mixingFrom;
				QueueEvent(EventType.End, from);
				entry.mixingFrom = null;
				entry = from;
			}
			tracks[current.trackIndex] = null;
			Drain();
		}

		/// <summary>Advances every track by delta seconds (times TimeScale), moving on to queued entries whose delay passed.</summary>
		public void Update(float delta)
		{
			delta *= TimeScale;
			for (int i = 0; i < tracks.Count; i++)
			{
				TrackEntry current = tracks[i];
				if (current == null)
				{
					continue;
				}
				current.animationLast = current.nextAnimationLast;
				current.trackLast = current.nextTrackLast;
				float currentDelta = delta * current.timeScale;
				if (current.delay > 0)
				{
					current.delay -= currentDelta;
					if (current.delay > 0)
					{
						continue;
					}
					currentDelta = -current.delay;
					current.delay = 0;
				}
				// With no mixing, the entry this one replaced ends once time has moved on.
				if (current.mixingFrom != null && currentDelta > 0)
				{
					TrackEntry from = current.mixingFrom;
					current.mixingFrom = null;
					QueueEvent(EventType.End, from);
				}
				TrackEntry next = current.next;
				if (next != null)
				{
					float nextTime = current.trackLast - next.delay;
					if (nextTime >= 0)
					{
						next.delay = 0;
						next.trackTime += current.timeScale == 0 ? 0 : (nextTime / current.timeScale + delta) * next.timeScale;
						current.trackTime += currentDelta;
						SetCurrent(i, next, true);
						continue;
					}
				}
				else if (current.trackLast >= current.trackEnd && current.mixingFrom == null)
				{
					tracks[i] = null;
					QueueEvent(EventType.End, current);
					DisposeNext(current);
					continue;
				}
				current.trackTime += currentDelta;
			}
			Drain();
		}

		/// <summary>Poses the skeleton for the current entries and fires Complete for those that reached their end.</summary>
		public bool Apply(Skeleton skeleton)
		{
			if (skeleton == null)
			{
				throw new ArgumentNullException("skeleton", "skeleton cannot be null.");
			}
			bool applied = false;
			for (int i = 0; i < tracks.Count; i++)
			{
				TrackEntry current = tracks[i];
				if (current == null || current.delay > 0)
				{
					continue;
				}
				applied = true;
				float animationTime = current.AnimationTime;
				float duration = current.animationEnd - current.animationStart;
				bool complete;
				if (current.loop)
				{
					complete = duration == 0 || current.trackLast % duration > current.trackTime % duration;
				}
				else
				{
					complete = animationTime >= current.animationEnd && current.animationLast < current.animationEnd;
				}
				if (complete)
				{
					QueueEvent(EventType.Complete, current);
				}
				current.nextAnimationLast = animationTime;
				current.nextTrackLast = current.trackTime;
			}
			Drain();
			return applied;
		}

		private Animation FindAnimation(string animationName)
		{
			Animation animation = Data.SkeletonData.FindAnimation(animationName);
			if (animation == null)
			{
				throw new ArgumentException("Animation not found: " + animationName, "animationName");
			}
			return animation;
		}

		private TrackEntry ExpandToIndex(int index)
		{
			while (tracks.Count <= index)
			{
				tracks.Add(null);
			}
			return tracks[index];
		}

		private void SetCurrent(int index, TrackEntry current, bool interrupt)
		{
			TrackEntry from = ExpandToIndex(index);
			tracks[index] = current;
			current.previous = null;
			if (from != null)
			{
				if (interrupt)
				{
					QueueEvent(EventType.Interrupt, from);
				}
				current.mixingFrom = from;
			}
			QueueEvent(EventType.Start, current);
		}

		private void DisposeNext(TrackEntry entry)
		{
			TrackEntry next = entry.next;
			while (next != null)
			{
				QueueEvent(EventType.Dispose, next);
				next = next.next;
			}
			entry.next = null;
		}

		private void QueueEvent(EventType type, TrackEntry entry)
		{
			queue.Add(new KeyValuePair<EventType, TrackEntry>(type, entry));
		}

		/// <summary>Fires the queued events in order; events queued by a handler are fired in the same pass.</summary>
		private void Drain()
		{
			if (drainDisabled)
			{
				return;
			}
			drainDisabled = true;
			try
			{
				for (int i = 0; i < queue.Count; i++)
				{
					TrackEntry entry = queue[i].Value;
					switch (queue[i].Key)
					{
						case EventType.Start:
							entry.OnStart();
							Start?.Invoke(entry);
							break;
						case EventType.Interrupt:
							entry.OnInterrupt();
							Interrupt?.Invoke(entry);
							break;
						case EventType.End:
							entry.OnEnd();
							End?.Invoke(entry);
							entry.OnDispose();
							Dispose?.Invoke(entry);
							break;
						case EventType.Dispose:
							entry.OnDispose();
							Dispose?.Invoke(entry);
							break;
						case EventType.Complete:
							entry.OnComplete();
							Complete?.Invoke(entry);
							break;
					}
				}
			}
			finally
			{
				queue.Clear();
				drainDisabled = false;
			}
		}
	}
}
