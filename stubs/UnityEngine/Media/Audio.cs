// Stand-in for the Unity engine: AudioClip and AudioSource; playback state and time advance with the frames (no sound is made).
using System;

namespace UnityEngine
{
	/// <summary>The listener of a scene (the host plays no sound).</summary>
	public sealed class AudioListener : Behaviour
	{
	}

	public sealed class AudioClip : Object
	{
		[SerializeField] private float m_Length;

		public float length { get { return m_Length; } }
	}

	/// <summary>Plays its clip: isPlaying and time follow the frames; a non-looping clip stops at its end.</summary>
	public sealed class AudioSource : Behaviour, IFrameTicked
	{
		[SerializeField] private AudioClip m_Clip;
		[NonSerialized] private bool m_Playing;
		[NonSerialized] private float m_Time;
		[NonSerialized] private bool m_Paused;

		public AudioClip clip { get { return m_Clip; } set { m_Clip = value; } }
		public float volume { get; set; } = 1f;
		public float pitch { get; set; } = 1f;
		public bool loop { get; set; }
		public bool playOnAwake { get; set; } = true;

		public bool isPlaying { get { return m_Playing; } }

		public void Play()
		{
			if (m_Clip == null) return;
			m_Time = 0f;
			m_Paused = false;
			m_Playing = true;
		}

		public void Stop()
		{
			m_Playing = false;
			m_Paused = false;
			m_Time = 0f;
		}

		public void Pause()
		{
			if (m_Playing) m_Paused = true;
			m_Playing = false;
		}

		/// <summary>Resumes a paused clip where it stopped.</summary>
		public void UnPause()
		{
			if (!m_Paused) return;
			m_Paused = false;
			m_Playing = true;
		}

		void IFrameTicked.frameTick(float deltaTime, float unscaledDeltaTime)
		{
			if (!m_Playing || m_Clip == null) return;
			// Time advances by the deltaTime argument times pitch; Unity plays sound on its own
			// audio clock, which Time.timeScale does not slow.
			m_Time += deltaTime * pitch;
			if (m_Time >= m_Clip.length)
			{
				if (loop && m_Clip.length > 0f) m_Time %= m_Clip.length;
				else Stop();
			}
		}

		private void OnEnable()
		{
			Host.addTicked(this);
			if (playOnAwake && m_Clip != null && !m_Playing) Play();
		}

		private void OnDisable()
		{
			Host.removeTicked(this);
			m_Playing = false;
		}
	}
}

namespace UnityEngine.Video
{
	public enum VideoSource
	{
		VideoClip = 0,
		Url = 1
	}

	public sealed class VideoClip : Object
	{
		[SerializeField] private double m_Length;

		public double length { get { return m_Length; } }
	}

	/// <summary>
	/// Plays a clip (or a url): Prepare or Play prepares it on the next frame (prepareCompleted), time advances with the
	/// frames by playbackSpeed, and at the clip's end loopPointReached fires and the player stops unless it loops.
	/// No picture is decoded: the target texture keeps what it had.
	/// </summary>
	public sealed class VideoPlayer : Behaviour, IFrameTicked
	{
		public delegate void EventHandler(VideoPlayer source);

		[SerializeField] private VideoClip m_Clip;
		[SerializeField] private string m_Url = "";
		[NonSerialized] private bool m_Preparing;
		[NonSerialized] private bool m_Prepared;
		[NonSerialized] private bool m_Playing;
		[NonSerialized] private bool m_PlayWhenPrepared;
		[NonSerialized] private bool m_Paused;
		[NonSerialized] private AudioSource[] m_AudioTargets = new AudioSource[1];

		public event EventHandler prepareCompleted;
		public event EventHandler loopPointReached;
		public event EventHandler started;

		public VideoClip clip
		{
			get { return m_Clip; }
			set
			{
				m_Clip = value;
				m_Prepared = false;
			}
		}

		public string url
		{
			get { return m_Url; }
			set
			{
				m_Url = value ?? "";
				m_Prepared = false;
			}
		}

		public VideoSource source { get; set; }
		public RenderTexture targetTexture { get; set; }
		public bool isLooping { get; set; }
		public bool playOnAwake { get; set; } = true;
		public float playbackSpeed { get; set; } = 1f;
		public double time { get; set; }
		public bool isPlaying { get { return m_Playing; } }
		public bool isPaused { get { return m_Paused; } }

		/// <summary>
		/// A url source has no clip, so its length is 0 and frameTick reaches the end on its first
		/// playing frame; Unity takes the length from the opened media.
		/// </summary>
		public double length { get { return m_Clip != null ? m_Clip.length : 0.0; } }

		private bool hasContent { get { return source == VideoSource.Url ? !string.IsNullOrEmpty(m_Url) : m_Clip != null; } }

		public void SetTargetAudioSource(ushort trackIndex, AudioSource source)
		{
			if (trackIndex >= m_AudioTargets.Length) Array.Resize(ref m_AudioTargets, trackIndex + 1);
			// The source is only stored: nothing here sends audio to it or plays it, while Unity
			// routes the video's audio track through it when the output mode is AudioSource.
			m_AudioTargets[trackIndex] = source;
		}

		public void Prepare()
		{
			if (m_Prepared || !hasContent) return;
			m_Preparing = true;
			Host.addTicked(this);
		}

		public void Play()
		{
			if (!hasContent)
			{
				Debug.LogWarning("VideoPlayer cannot play: no clip or url.");
				return;
			}
			if (!m_Prepared)
			{
				m_PlayWhenPrepared = true;
				Prepare();
				return;
			}
			m_Playing = true;
			m_Paused = false;
			Host.addTicked(this);
			EventHandler s = started;
			if (s != null) s(this);
		}

		public void Pause()
		{
			if (m_Playing || m_Prepared) m_Paused = true;
			m_Playing = false;
			m_PlayWhenPrepared = false;
		}

		public void Stop()
		{
			m_Playing = false;
			m_Paused = false;
			m_PlayWhenPrepared = false;
			m_Prepared = false;
			time = 0.0;
		}

		void IFrameTicked.frameTick(float deltaTime, float unscaledDeltaTime)
		{
			if (!isActiveAndEnabled) return;
			if (m_Preparing)
			{
				m_Preparing = false;
				m_Prepared = true;
				EventHandler p = prepareCompleted;
				if (p != null) p(this);
				if (m_PlayWhenPrepared && m_Prepared)
				{
					m_PlayWhenPrepared = false;
					Play();
				}
				return;
			}
			if (!m_Playing) return;
			time += deltaTime * playbackSpeed;
			double len = length;
			if (time >= len)
			{
				EventHandler l = loopPointReached;
				if (l != null) l(this);
				if (isLooping && len > 0.0) time %= len;
				else
				{
					m_Playing = false;
					time = 0.0;
				}
			}
		}

		private void OnEnable()
		{
			Host.addTicked(this);
			if (playOnAwake && hasContent) Play();
		}

		private void OnDisable()
		{
			Host.removeTicked(this);
			Stop();
		}
	}
}
