// Stand-in for the Unity engine: UnityEngine.Time, advanced by Host.runFrames.
using System.Diagnostics;

namespace UnityEngine
{
	public static class Time
	{
		private static readonly Stopwatch s_Clock = Stopwatch.StartNew();
		private static float s_TimeScale = 1f;

		/// <summary>Game time at the start of this frame (scaled).</summary>
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float unscaledTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static int frameCount { get; private set; }
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static float maximumDeltaTime { get; set; } = 0.3333333f;

		public static float realtimeSinceStartup { get { return (float)s_Clock.Elapsed.TotalSeconds; } }

		public static float timeScale
		{
			get { return s_TimeScale; }
			set { s_TimeScale = value < 0f ? 0f : value; }
		}

		internal static void beginFrame(float unscaledDelta)
		{
			frameCount++;
			unscaledDeltaTime = unscaledDelta;
			deltaTime = System.Math.Min(unscaledDelta, maximumDeltaTime) * s_TimeScale;
			unscaledTime += unscaledDelta;
			time += deltaTime;
		}

		/// <summary>Game time reached by the fixed steps run so far.</summary>
		private static float s_FixedTime;
		private static float s_FrameDeltaTime;

		/// <summary>Starts the next fixed step if one is due by this frame's time: advances the fixed clock by fixedDeltaTime, and deltaTime reads fixedDeltaTime until endFixedStep.</summary>
		internal static bool beginFixedStep()
		{
			if (fixedDeltaTime <= 0f || s_FixedTime + fixedDeltaTime > time) return false;
			s_FixedTime += fixedDeltaTime;
			s_FrameDeltaTime = deltaTime;
			deltaTime = fixedDeltaTime;
			return true;
		}

		internal static void endFixedStep()
		{
			deltaTime = s_FrameDeltaTime;
		}
	}
}
