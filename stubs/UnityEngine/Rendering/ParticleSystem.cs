// Stand-in for the Unity engine: ParticleSystem, its playback state and module settings (no particles are simulated or drawn).
using System;

namespace UnityEngine
{
	/// <summary>
	/// Play, Pause, Stop and Clear act on this system and (withChildren) the systems below it. time advances with the frames
	/// by simulationSpeed; a non-looping system stops by itself after duration plus the start lifetime.
	/// </summary>
	public sealed class ParticleSystem : Component, IFrameTicked, IActivated
	{
		[Serializable]
		internal sealed class Settings
		{
			public float duration = 5f;
			public bool loop = true;
			public bool playOnAwake = true;
			public float simulationSpeed = 1f;
			public MinMaxCurve startLifetime = new MinMaxCurve(5f);
			public MinMaxCurve startDelay = new MinMaxCurve(0f);
			public MinMaxCurve startSpeed = new MinMaxCurve(5f);
			public MinMaxCurve startSize = new MinMaxCurve(1f);
			public MinMaxGradient startColor = new MinMaxGradient(Color.white);
			public bool shapeEnabled = true;
			public Vector3 shapeScale = Vector3.one;
			public bool emissionEnabled = true;
			public MinMaxCurve rateOverTime = new MinMaxCurve(10f);
		}

		[Serializable]
		public struct MinMaxCurve
		{
			[SerializeField] private float m_ConstantMin;
			[SerializeField] private float m_ConstantMax;

			public MinMaxCurve(float constant)
			{
				m_ConstantMin = constant;
				m_ConstantMax = constant;
			}

			public MinMaxCurve(float min, float max)
			{
				m_ConstantMin = min;
				m_ConstantMax = max;
			}

			public float constant { get { return m_ConstantMax; } set { m_ConstantMin = value; m_ConstantMax = value; } }
			public float constantMin { get { return m_ConstantMin; } set { m_ConstantMin = value; } }
			public float constantMax { get { return m_ConstantMax; } set { m_ConstantMax = value; } }

			public static implicit operator MinMaxCurve(float constant) { return new MinMaxCurve(constant); }
		}

		[Serializable]
		public struct MinMaxGradient
		{
			[SerializeField] private Color m_ColorMin;
			[SerializeField] private Color m_ColorMax;
			[SerializeField] private Gradient m_Gradient;

			public MinMaxGradient(Color color)
			{
				m_ColorMin = color;
				m_ColorMax = color;
				m_Gradient = null;
			}

			public MinMaxGradient(Color min, Color max)
			{
				m_ColorMin = min;
				m_ColorMax = max;
				m_Gradient = null;
			}

			public MinMaxGradient(Gradient gradient)
			{
				m_ColorMin = Color.white;
				m_ColorMax = Color.white;
				m_Gradient = gradient;
			}

			public Color color { get { return m_ColorMax; } set { m_ColorMin = value; m_ColorMax = value; } }
			public Color colorMin { get { return m_ColorMin; } set { m_ColorMin = value; } }
			public Color colorMax { get { return m_ColorMax; } set { m_ColorMax = value; } }
			public Gradient gradient { get { return m_Gradient; } set { m_Gradient = value; } }

			public static implicit operator MinMaxGradient(Color color) { return new MinMaxGradient(color); }
			public static implicit operator MinMaxGradient(Gradient gradient) { return new MinMaxGradient(gradient); }
		}

		public struct MainModule
		{
			private readonly ParticleSystem m_System;

			internal MainModule(ParticleSystem system) { m_System = system; }

			public float duration { get { return m_System.m_Settings.duration; } set { m_System.m_Settings.duration = value; } }
			public bool loop { get { return m_System.m_Settings.loop; } set { m_System.m_Settings.loop = value; } }
			public bool playOnAwake { get { return m_System.m_Settings.playOnAwake; } set { m_System.m_Settings.playOnAwake = value; } }
			public float simulationSpeed { get { return m_System.m_Settings.simulationSpeed; } set { m_System.m_Settings.simulationSpeed = value; } }
			public MinMaxCurve startLifetime { get { return m_System.m_Settings.startLifetime; } set { m_System.m_Settings.startLifetime = value; } }
			public MinMaxCurve startDelay { get { return m_System.m_Settings.startDelay; } set { m_System.m_Settings.startDelay = value; } }
			public MinMaxCurve startSpeed { get { return m_System.m_Settings.startSpeed; } set { m_System.m_Settings.startSpeed = value; } }
			public MinMaxCurve startSize { get { return m_System.m_Settings.startSize; } set { m_System.m_Settings.startSize = value; } }
			public MinMaxGradient startColor { get { return m_System.m_Settings.startColor; } set { m_System.m_Settings.startColor = value; } }
		}

		public struct ShapeModule
		{
			private readonly ParticleSystem m_System;

			internal ShapeModule(ParticleSystem system) { m_System = system; }

			public bool enabled { get { return m_System.m_Settings.shapeEnabled; } set { m_System.m_Settings.shapeEnabled = value; } }
			public Vector3 scale { get { return m_System.m_Settings.shapeScale; } set { m_System.m_Settings.shapeScale = value; } }
		}

		public struct EmissionModule
		{
			private readonly ParticleSystem m_System;

			internal EmissionModule(ParticleSystem system) { m_System = system; }

			public bool enabled { get { return m_System.m_Settings.emissionEnabled; } set { m_System.m_Settings.emissionEnabled = value; } }
			public MinMaxCurve rateOverTime { get { return m_System.m_Settings.rateOverTime; } set { m_System.m_Settings.rateOverTime = value; } }
		}

		[SerializeField] internal Settings m_Settings = new Settings();
		[NonSerialized] private bool m_Playing;
		[NonSerialized] private bool m_Paused;
		[NonSerialized] private bool m_AwakeDone;
		[NonSerialized] private float m_Time;

		public MainModule main { get { return new MainModule(this); } }
		public ShapeModule shape { get { return new ShapeModule(this); } }
		public EmissionModule emission { get { return new EmissionModule(this); } }

		public bool isPlaying { get { return m_Playing && !m_Paused; } }
		public bool isPaused { get { return m_Paused; } }
		public bool isStopped { get { return !m_Playing && !m_Paused; } }

		/// <summary>Seconds since the system started playing.</summary>
		public float time
		{
			get { return m_Time; }
			set { m_Time = Math.Max(0f, value); }
		}

		public float duration { get { return m_Settings.duration; } }

		private ParticleSystem[] systems(bool withChildren)
		{
			return withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new ParticleSystem[] { this };
		}

		public void Play() { Play(true); }

		public void Play(bool withChildren)
		{
			foreach (ParticleSystem p in systems(withChildren))
			{
				if (!p.m_Playing) p.m_Time = 0f;
				p.m_Playing = true;
				p.m_Paused = false;
				Host.addTicked(p);
			}
		}

		public void Pause() { Pause(true); }

		public void Pause(bool withChildren)
		{
			foreach (ParticleSystem p in systems(withChildren))
			{
				if (p.m_Playing) p.m_Paused = true;
			}
		}

		public void Stop() { Stop(true); }

		public void Stop(bool withChildren)
		{
			foreach (ParticleSystem p in systems(withChildren))
			{
				p.m_Playing = false;
				p.m_Paused = false;
				Host.removeTicked(p);
			}
		}

		public void Clear() { Clear(true); }

		public void Clear(bool withChildren)
		{
			foreach (ParticleSystem p in systems(withChildren))
			{
				if (!p.m_Playing) p.m_Time = 0f;
			}
		}

		/// <summary>Advances the systems by t seconds (restarting first when restart).</summary>
		public void Simulate(float t, bool withChildren, bool restart)
		{
			foreach (ParticleSystem p in systems(withChildren))
			{
				if (restart) p.m_Time = 0f;
				p.m_Paused = true;
				p.advance(t);
			}
		}

		public void Simulate(float t) { Simulate(t, true, true); }

		private void advance(float dt)
		{
			m_Time += dt * m_Settings.simulationSpeed;
			if (!m_Settings.loop && m_Time >= m_Settings.startDelay.constantMax + m_Settings.duration + m_Settings.startLifetime.constantMax)
			{
				m_Playing = false;
				m_Paused = false;
				Host.removeTicked(this);
			}
		}

		void IFrameTicked.frameTick(float deltaTime, float unscaledDeltaTime)
		{
			if (m_Destroyed || !gameObject.activeInHierarchy || !m_Playing || m_Paused) return;
			advance(deltaTime);
		}

		internal override void onDestroyInternal()
		{
			Host.removeTicked(this);
			base.onDestroyInternal();
		}

		/// <summary>A playOnAwake system starts when its GameObject first becomes active.</summary>
		void IActivated.onActivated()
		{
			if (m_AwakeDone) return;
			m_AwakeDone = true;
			if (m_Settings.playOnAwake) Play(false);
		}
	}

	public sealed class ParticleSystemRenderer : Renderer
	{
	}
}
