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
			public MinMaxGradient startColor = new MinMaxGradient(Color.white);
			public bool shapeEnabled = true;
			public Vector3 shapeScale = Vector3.one;
		}

		/// <summary>
		/// Only constant values are held here. Unity's MinMaxCurve also has a mode, curves and a
		/// curve multiplier, and none of those exist in this stub.
		/// </summary>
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

			public float constantMax { get { return m_ConstantMax; } set { m_ConstantMax = value; } }
		}

		/// <summary>
		/// The stored colours cannot be read back here. Unity's MinMaxGradient exposes them through
		/// its mode, color, colorMin, colorMax and gradient properties.
		/// </summary>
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
		}

		public struct MainModule
		{
			private readonly ParticleSystem m_System;

			internal MainModule(ParticleSystem system) { m_System = system; }

			public MinMaxGradient startColor { get { return m_System.m_Settings.startColor; } set { m_System.m_Settings.startColor = value; } }
		}

		public struct ShapeModule
		{
			private readonly ParticleSystem m_System;

			internal ShapeModule(ParticleSystem system) { m_System = system; }

			public bool enabled { get { return m_System.m_Settings.shapeEnabled; } set { m_System.m_Settings.shapeEnabled = value; } }
			public Vector3 scale { get { return m_System.m_Settings.shapeScale; } set { m_System.m_Settings.shapeScale = value; } }
		}

		[SerializeField] internal Settings m_Settings = new Settings();
		[NonSerialized] private bool m_Playing;
		[NonSerialized] private bool m_Paused;
		[NonSerialized] private bool m_AwakeDone;
		[NonSerialized] private float m_Time;

		public MainModule main { get { return new MainModule(this); } }
		public ShapeModule shape { get { return new ShapeModule(this); } }

		public bool isPlaying { get { return m_Playing && !m_Paused; } }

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

	/// <summary>
	/// Adds nothing to Renderer in this stub. Unity's ParticleSystemRenderer has its own settings,
	/// such as renderMode and mesh.
	/// </summary>
	public sealed class ParticleSystemRenderer : Renderer
	{
	}
}
