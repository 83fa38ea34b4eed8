// Stand-in for the Unity engine: UnityEngine.Playables and UnityEngine.Timeline; a PlayableDirector plays a timeline's clips over the frames and drives their PlayableBehaviours.
using System;
using System.Collections.Generic;
using UnityEngine.Timeline;

namespace UnityEngine
{
	public interface IExposedPropertyTable
	{
		Object GetReferenceValue(PropertyName id, out bool idValid);
	}

	[Serializable]
	public struct PropertyName : IEquatable<PropertyName>
	{
		private readonly string m_Name;

		/// <summary>
		/// Names are compared as strings, with null taken as empty; Unity's PropertyName compares
		/// an integer id computed from the string.
		/// </summary>
		public bool Equals(PropertyName other) { return (m_Name ?? "") == (other.m_Name ?? ""); }
		public override bool Equals(object other) { return other is PropertyName p && Equals(p); }
		public override int GetHashCode() { return (m_Name ?? "").GetHashCode(); }
		public override string ToString() { return m_Name ?? ""; }
	}

	[Serializable]
	public struct ExposedReference<T> where T : Object
	{
		[SerializeField] public PropertyName exposedName;
		[SerializeField] public Object defaultValue;

		/// <summary>The object the table holds under exposedName, else defaultValue.</summary>
		public T Resolve(IExposedPropertyTable resolver)
		{
			if (resolver != null)
			{
				bool valid;
				Object v = resolver.GetReferenceValue(exposedName, out valid);
				if (valid) return v as T;
			}
			return defaultValue as T;
		}
	}
}

namespace UnityEngine.Playables
{
	public enum PlayState
	{
		Paused = 0,
		Playing = 1
	}

	public struct FrameData
	{
		public float deltaTime { get; internal set; }
		public float weight { get; internal set; }
		public PlayState effectivePlayState { get; internal set; }
	}

	internal sealed class PlayableNode
	{
		public PlayableGraph graph;
		public PlayableBehaviour behaviour;
		public double time;
		public double duration = double.MaxValue;
		public bool done;
	}

	public struct Playable
	{
		internal readonly PlayableNode m_Node;

		internal Playable(PlayableNode node)
		{
			m_Node = node;
		}

		public static Playable Null { get { return new Playable(null); } }

		public bool IsValid() { return m_Node != null; }
		public double GetTime() { return m_Node.time; }
		public void SetTime(double value) { m_Node.time = value; }
		public double GetDuration() { return m_Node.duration; }
		public void SetDuration(double value) { m_Node.duration = value; }
		public void SetDone(bool value) { m_Node.done = value; }
	}

	public struct ScriptPlayable<T> where T : class, IPlayableBehaviour, new()
	{
		private readonly PlayableNode m_Node;

		private ScriptPlayable(PlayableNode node)
		{
			m_Node = node;
		}

		/// <summary>Makes a playable with a new behaviour of type T in the graph.</summary>
		public static ScriptPlayable<T> Create(PlayableGraph graph)
		{
			PlayableNode node = new PlayableNode();
			node.graph = graph;
			// OnPlayableCreate is not called here, unlike Unity's Create; PlayableDirector calls
			// it once the clip's asset returns the playable. A T that implements
			// IPlayableBehaviour without deriving from PlayableBehaviour gets a null behaviour,
			// which the director skips.
			node.behaviour = new T() as PlayableBehaviour;
			return new ScriptPlayable<T>(node);
		}

		public T GetBehaviour() { return m_Node.behaviour as T; }

		public static implicit operator Playable(ScriptPlayable<T> playable) { return new Playable(playable.m_Node); }
	}

	public struct PlayableGraph
	{
		private readonly IExposedPropertyTable m_Resolver;

		internal PlayableGraph(IExposedPropertyTable resolver)
		{
			m_Resolver = resolver;
		}

		public IExposedPropertyTable GetResolver() { return m_Resolver; }
	}

	public interface IPlayableBehaviour
	{
	}

	/// <summary>Overridable callbacks a director calls as its clips start, run and end.</summary>
	[Serializable]
	public abstract class PlayableBehaviour : IPlayableBehaviour
	{
		public virtual void OnPlayableCreate(Playable playable) { }
		public virtual void OnPlayableDestroy(Playable playable) { }
		public virtual void OnBehaviourPlay(Playable playable, FrameData info) { }
		public virtual void OnBehaviourPause(Playable playable, FrameData info) { }
		public virtual void PrepareFrame(Playable playable, FrameData info) { }
		public virtual void ProcessFrame(Playable playable, FrameData info, object playerData) { }
	}

	public abstract class PlayableAsset : ScriptableObject
	{
		public abstract Playable CreatePlayable(PlayableGraph graph, GameObject owner);

		public virtual double duration { get { return 0.0; } }
	}

	public enum DirectorWrapMode
	{
		Hold = 0,
		Loop = 1,
		None = 2
	}

	/// <summary>
	/// Plays a TimelineAsset: time advances with the frames; a clip whose span contains the time has its playable made
	/// (CreatePlayable), gets OnBehaviourPlay when entered, PrepareFrame and ProcessFrame each frame, OnBehaviourPause when left.
	/// Exposed references resolve through this director's reference table.
	/// </summary>
	public class PlayableDirector : Behaviour, IExposedPropertyTable, IFrameTicked
	{
		[SerializeField] private PlayableAsset m_PlayableAsset;
		[SerializeField] private List<PropertyName> m_RefNames = new List<PropertyName>();
		[SerializeField] private List<Object> m_RefValues = new List<Object>();
		[NonSerialized] private readonly Dictionary<TimelineClip, Playable> m_Playables = new Dictionary<TimelineClip, Playable>();
		[NonSerialized] private readonly HashSet<TimelineClip> m_Active = new HashSet<TimelineClip>();
		[NonSerialized] private PlayState m_State = PlayState.Paused;

		public event Action<PlayableDirector> played;
		public event Action<PlayableDirector> stopped;

		public PlayableAsset playableAsset { get { return m_PlayableAsset; } set { m_PlayableAsset = value; } }
		public DirectorWrapMode extrapolationMode { get; set; } = DirectorWrapMode.None;
		public bool playOnAwake { get; set; } = true;
		public double time { get; set; }
		public double duration { get { return m_PlayableAsset != null ? m_PlayableAsset.duration : 0.0; } }

		public Object GetReferenceValue(PropertyName id, out bool idValid)
		{
			int i = m_RefNames.IndexOf(id);
			idValid = i >= 0;
			return idValid ? m_RefValues[i] : null;
		}

		public void Play()
		{
			if (m_PlayableAsset == null) return;
			m_State = PlayState.Playing;
			Host.addTicked(this);
			Action<PlayableDirector> p = played;
			if (p != null) p(this);
			evaluate(0f);
		}

		public void Stop()
		{
			bool was = m_State == PlayState.Playing || m_Active.Count > 0 || m_Playables.Count > 0;
			foreach (TimelineClip clip in new List<TimelineClip>(m_Active)) leave(clip, 0f);
			foreach (Playable p in m_Playables.Values)
			{
				if (p.m_Node.behaviour != null) p.m_Node.behaviour.OnPlayableDestroy(p);
			}
			m_Playables.Clear();
			m_State = PlayState.Paused;
			time = 0.0;
			Host.removeTicked(this);
			Action<PlayableDirector> s = stopped;
			if (was && s != null) s(this);
		}

		private void leave(TimelineClip clip, float dt)
		{
			m_Active.Remove(clip);
			Playable p;
			if (m_Playables.TryGetValue(clip, out p) && p.m_Node.behaviour != null) p.m_Node.behaviour.OnBehaviourPause(p, new FrameData { deltaTime = dt, weight = 1f, effectivePlayState = PlayState.Paused });
		}

		private void evaluate(float dt)
		{
			TimelineAsset timeline = m_PlayableAsset as TimelineAsset;
			if (timeline == null) return;
			PlayableGraph graph = new PlayableGraph(this);
			foreach (TrackAsset track in timeline.GetOutputTracks())
			{
				foreach (TimelineClip clip in track.GetClips())
				{
					bool inside = time >= clip.start && time < clip.end;
					if (!inside)
					{
						if (m_Active.Contains(clip)) leave(clip, dt);
						continue;
					}
					Playable p;
					if (!m_Playables.TryGetValue(clip, out p))
					{
						PlayableAsset asset = clip.asset as PlayableAsset;
						if (asset == null) continue;
						p = asset.CreatePlayable(graph, gameObject);
						if (!p.IsValid()) continue;
						p.SetDuration(clip.duration);
						m_Playables[clip] = p;
						if (p.m_Node.behaviour != null) p.m_Node.behaviour.OnPlayableCreate(p);
					}
					p.SetTime(time - clip.start);
					// Weight is fixed at 1, with no mixing or easing between overlapping clips
					// such as Unity's track mixers apply.
					FrameData info = new FrameData { deltaTime = dt, weight = 1f, effectivePlayState = PlayState.Playing };
					PlayableBehaviour b = p.m_Node.behaviour;
					if (b == null) continue;
					if (!m_Active.Contains(clip))
					{
						m_Active.Add(clip);
						b.OnBehaviourPlay(p, info);
					}
					b.PrepareFrame(p, info);
					// playerData is always null here; Unity passes the object bound to the clip's
					// track.
					b.ProcessFrame(p, info, null);
				}
			}
		}

		void IFrameTicked.frameTick(float deltaTime, float unscaledDeltaTime)
		{
			if (m_State != PlayState.Playing || !isActiveAndEnabled) return;
			time += deltaTime;
			double d = duration;
			if (time >= d)
			{
				if (extrapolationMode == DirectorWrapMode.Loop && d > 0.0) time %= d;
				else if (extrapolationMode == DirectorWrapMode.Hold) time = d;
				else
				{
					Stop();
					return;
				}
			}
			evaluate(deltaTime);
		}

		private void OnEnable()
		{
			if (playOnAwake && m_PlayableAsset != null && m_State != PlayState.Playing) Play();
		}

		private void OnDisable()
		{
			if (m_State == PlayState.Playing) Stop();
		}
	}
}

namespace UnityEngine.Timeline
{
	[Serializable]
	public class TimelineClip
	{
		[SerializeField] private double m_Start;
		[SerializeField] private double m_Duration;
		[SerializeField] private Object m_Asset;

		public double start { get { return m_Start; } set { m_Start = value; } }
		public double duration { get { return m_Duration; } set { m_Duration = value; } }
		public double end { get { return m_Start + m_Duration; } }
		public Object asset { get { return m_Asset; } set { m_Asset = value; } }
	}

	public class TrackAsset : Playables.PlayableAsset
	{
		[SerializeField] private List<TimelineClip> m_Clips = new List<TimelineClip>();

		public IEnumerable<TimelineClip> GetClips() { return m_Clips.ToArray(); }

		public override Playables.Playable CreatePlayable(Playables.PlayableGraph graph, GameObject owner)
		{
			return Playables.Playable.Null;
		}

		public override double duration
		{
			get
			{
				double d = 0.0;
				foreach (TimelineClip c in m_Clips) d = Math.Max(d, c.end);
				return d;
			}
		}
	}

	public class TimelineAsset : Playables.PlayableAsset
	{
		[SerializeField] private List<TrackAsset> m_Tracks = new List<TrackAsset>();

		public TrackAsset GetOutputTrack(int index) { return m_Tracks[index]; }

		public IEnumerable<TrackAsset> GetOutputTracks() { return m_Tracks.ToArray(); }

		public override Playables.Playable CreatePlayable(Playables.PlayableGraph graph, GameObject owner)
		{
			// Gives an invalid playable; Unity builds the timeline's playable graph here, while
			// this director walks the tracks and clips itself in evaluate.
			return Playables.Playable.Null;
		}

		public override double duration
		{
			get
			{
				double d = 0.0;
				foreach (TrackAsset t in m_Tracks) d = Math.Max(d, t.duration);
				return d;
			}
		}
	}
}
