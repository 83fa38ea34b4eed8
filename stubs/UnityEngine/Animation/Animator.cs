// Stand-in for the Unity engine: Animator, Animation and their clips and states; parameters are kept and state time advances with the frames (no poses are computed).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode
	{
		Once = 1,
		Loop = 2,
		PingPong = 4,
		Default = 0,
		ClampForever = 8,
		Clamp = 1
	}

	public class AnimationClip : Object
	{
		[SerializeField] private float m_Length;
		[SerializeField] private WrapMode m_WrapMode = WrapMode.Default;

		public AnimationClip()
		{
		}

		public float length { get { return m_Length; } }
		public WrapMode wrapMode { get { return m_WrapMode; } set { m_WrapMode = value; } }
		public bool isLooping { get { return m_WrapMode == WrapMode.Loop || m_WrapMode == WrapMode.PingPong; } }

		/// <summary>Unity applies the clip's curves at time to the GameObject. Clips in the stand-in carry no curves (no animation data can be loaded), so there is nothing to apply.</summary>
		public void SampleAnimation(GameObject go, float time)
		{
		}
	}

	public class RuntimeAnimatorController : Object
	{
		[SerializeField] private AnimationClip[] m_Clips = new AnimationClip[0];

		public AnimationClip[] animationClips
		{
			get { return (AnimationClip[])m_Clips.Clone(); }
		}

		internal AnimationClip findClip(string name)
		{
			foreach (AnimationClip c in m_Clips)
			{
				if (c != null && c.name == name) return c;
			}
			return null;
		}
	}

	public struct AnimatorStateInfo
	{
		internal string m_Name;
		internal float m_NormalizedTime;
		internal float m_Length;
		internal float m_Speed;
		internal bool m_Loop;

		public bool IsName(string name)
		{
			return name == m_Name || name == "Base Layer." + m_Name || Animator.StringToHash(name) == fullPathHash || Animator.StringToHash(name) == shortNameHash;
		}

		public int fullPathHash { get { return Animator.StringToHash("Base Layer." + m_Name); } }
		public int shortNameHash { get { return Animator.StringToHash(m_Name ?? ""); } }
		public float length { get { return m_Length; } }
	}

	/// <summary>
	/// Plays states by name: a state's length is the controller's clip of that name, or one second for a state without one
	/// (as an empty state in Unity). normalizedTime grows with deltaTime * speed / length; parameters are stored and read back.
	/// </summary>
	public class Animator : Behaviour, IFrameTicked
	{
		private static readonly uint[] s_CrcTable = makeCrcTable();

		[SerializeField] private RuntimeAnimatorController m_Controller;
		[SerializeField] private float m_Speed = 1f;
		[NonSerialized] private readonly Dictionary<int, object> m_Parameters = new Dictionary<int, object>();
		[NonSerialized] private string m_State = "";
		[NonSerialized] private float m_StateTime;

		private static uint[] makeCrcTable()
		{
			uint[] table = new uint[256];
			for (uint i = 0; i < 256; i++)
			{
				uint c = i;
				for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
				table[i] = c;
			}
			return table;
		}

		/// <summary>The CRC-32 of the name, as Unity hashes state and parameter names.</summary>
		public static int StringToHash(string name)
		{
			uint crc = 0xFFFFFFFFu;
			foreach (byte b in System.Text.Encoding.UTF8.GetBytes(name ?? "")) crc = s_CrcTable[(crc ^ b) & 0xFF] ^ (crc >> 8);
			return (int)(crc ^ 0xFFFFFFFFu);
		}

		public RuntimeAnimatorController runtimeAnimatorController
		{
			get { return m_Controller; }
			set { m_Controller = value; }
		}

		public float speed
		{
			get { return m_Speed; }
			set { m_Speed = value; }
		}

		private float stateLength(string state)
		{
			AnimationClip clip = m_Controller != null ? m_Controller.findClip(state) : null;
			return clip != null ? clip.length : 1f;
		}

		public void Play(string stateName) { Play(stateName, -1, float.NegativeInfinity); }

		/// <summary>
		/// The layer argument is ignored, as is layerIndex in GetCurrentAnimatorStateInfo. This
		/// stub keeps one current state for the whole animator, whereas Unity keeps one per layer.
		/// </summary>
		public void Play(string stateName, int layer, float normalizedTime)
		{
			if (stateName != m_State || !float.IsNegativeInfinity(normalizedTime)) m_StateTime = float.IsNegativeInfinity(normalizedTime) ? 0f : normalizedTime * stateLength(stateName);
			m_State = stateName ?? "";
		}

		/// <summary>Plays the state from fixedTime seconds into it.</summary>
		public void PlayInFixedTime(string stateName, int layer, float fixedTime)
		{
			m_State = stateName ?? "";
			m_StateTime = fixedTime;
		}

		/// <summary>
		/// Unity blends into the new state over the transition duration. This stub ignores
		/// normalizedTransitionDuration and switches at once, as Play does.
		/// </summary>
		public void CrossFade(string stateName, float normalizedTransitionDuration) { Play(stateName, -1, float.NegativeInfinity); }

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			float length = stateLength(m_State);
			AnimationClip clip = m_Controller != null ? m_Controller.findClip(m_State) : null;
			AnimatorStateInfo info = new AnimatorStateInfo();
			info.m_Name = m_State;
			info.m_Length = length;
			info.m_NormalizedTime = length > 0f ? m_StateTime / length : 0f;
			info.m_Speed = m_Speed;
			info.m_Loop = clip != null && clip.isLooping;
			return info;
		}

		/// <summary>
		/// Parameters are only stored here. With no transitions, a trigger never changes the state
		/// and stays set until ResetTrigger, whereas Unity clears a trigger when a transition
		/// consumes it.
		/// </summary>
		public void SetTrigger(string name) { m_Parameters[StringToHash(name)] = true; }
		public void ResetTrigger(string name) { m_Parameters.Remove(StringToHash(name)); }
		public void SetBool(string name, bool value) { m_Parameters[StringToHash(name)] = value; }
		public void SetInteger(string name, int value) { m_Parameters[StringToHash(name)] = value; }
		public void SetInteger(int id, int value) { m_Parameters[id] = value; }
		public void SetFloat(string name, float value) { m_Parameters[StringToHash(name)] = value; }

		/// <summary>Advances the current state by deltaTime (scaled by speed).</summary>
		public void Update(float deltaTime)
		{
			m_StateTime += deltaTime * m_Speed;
		}

		void IFrameTicked.frameTick(float deltaTime, float unscaledDeltaTime)
		{
			if (isActiveAndEnabled) Update(deltaTime);
		}

		private void OnEnable()
		{
			Host.addTicked(this);
		}

		private void OnDisable()
		{
			Host.removeTicked(this);
		}
	}

	public sealed class AnimationState
	{
		internal AnimationState(AnimationClip clip)
		{
			this.clip = clip;
			name = clip.name;
			wrapMode = clip.wrapMode;
		}

		public AnimationClip clip { get; private set; }
		public string name { get; set; }
		public bool enabled { get; set; }
		public float time { get; set; }
		public float speed { get; set; } = 1f;
		public WrapMode wrapMode { get; set; }
		public float length { get { return clip.length; } }
	}

	/// <summary>The legacy animation player: clips by name, a playing state whose time advances per frame and which stops at the end of a non-looping clip.</summary>
	public sealed class Animation : Behaviour, IFrameTicked, System.Collections.IEnumerable
	{
		[SerializeField] private AnimationClip m_Clip;
		[SerializeField] private List<AnimationClip> m_Clips = new List<AnimationClip>();
		[SerializeField] private bool m_PlayAutomatically = true;
		[SerializeField] private WrapMode m_WrapMode = WrapMode.Default;
		[NonSerialized] private readonly Dictionary<string, AnimationState> m_States = new Dictionary<string, AnimationState>();

		public void AddClip(AnimationClip clip, string newName)
		{
			if (clip == null) return;
			if (!m_Clips.Contains(clip)) m_Clips.Add(clip);
			AnimationState s = new AnimationState(clip);
			s.name = newName;
			m_States[newName] = s;
		}

		public AnimationState this[string name]
		{
			get
			{
				AnimationState s;
				ensureStates();
				return m_States.TryGetValue(name, out s) ? s : null;
			}
		}

		public AnimationClip GetClip(string name)
		{
			foreach (AnimationClip c in m_Clips)
			{
				if (c != null && c.name == name) return c;
			}
			return null;
		}

		private void ensureStates()
		{
			foreach (AnimationClip c in m_Clips)
			{
				if (c != null && !m_States.ContainsKey(c.name)) m_States[c.name] = new AnimationState(c);
			}
		}

		public bool isPlaying
		{
			get
			{
				foreach (AnimationState s in m_States.Values) if (s.enabled) return true;
				return false;
			}
		}

		public bool Play()
		{
			return m_Clip != null && Play(m_Clip.name);
		}

		/// <summary>Plays the named clip from its start, stopping the others; false when there is no such clip.</summary>
		public bool Play(string animation)
		{
			AnimationState target = this[animation];
			if (target == null)
			{
				Debug.LogWarning("The AnimationClip '" + animation + "' used by the Animation component '" + name + "' could not be found.");
				return false;
			}
			foreach (AnimationState s in m_States.Values)
			{
				s.enabled = false;
			}
			target.time = 0f;
			target.enabled = true;
			return true;
		}

		/// <summary>
		/// Unity's Animation.CrossFade fades the other clips out over time. This plays the clip at
		/// once and stops the rest, as Play does.
		/// </summary>
		public bool CrossFade(string animation) { return Play(animation); }

		public void Stop()
		{
			foreach (AnimationState s in m_States.Values) s.enabled = false;
		}

		public System.Collections.IEnumerator GetEnumerator()
		{
			ensureStates();
			return new List<AnimationState>(m_States.Values).GetEnumerator();
		}

		void IFrameTicked.frameTick(float deltaTime, float unscaledDeltaTime)
		{
			if (!isActiveAndEnabled) return;
			foreach (AnimationState s in new List<AnimationState>(m_States.Values))
			{
				if (!s.enabled) continue;
				s.time += deltaTime * s.speed;
				WrapMode mode = s.wrapMode == WrapMode.Default ? m_WrapMode : s.wrapMode;
				bool loops = mode == WrapMode.Loop || mode == WrapMode.PingPong || mode == WrapMode.ClampForever;
				if (!loops && s.time >= s.length)
				{
					s.time = 0f;
					s.enabled = false;
				}
			}
		}

		private void OnEnable()
		{
			Host.addTicked(this);
			if (m_PlayAutomatically && m_Clip != null && !isPlaying) Play(m_Clip.name);
		}

		private void OnDisable()
		{
			Host.removeTicked(this);
			Stop();
		}
	}
}
