// Stand-in for the Unity engine: UnityEngine.Random, a seedable pseudo-random source.
using System;

namespace UnityEngine
{
	public static class Random
	{
		private static System.Random _random = new System.Random();

		/// <summary>Reseeds the generator; the same seed gives the same sequence.</summary>
		public static void InitState(int seed) { _random = new System.Random(seed); }

		/// <summary>Float in [minInclusive, maxInclusive].</summary>
		public static float Range(float minInclusive, float maxInclusive)
		{
			return minInclusive + (float)_random.NextDouble() * (maxInclusive - minInclusive);
		}

		/// <summary>Int in [minInclusive, maxExclusive); returns min when max &lt;= min.</summary>
		public static int Range(int minInclusive, int maxExclusive)
		{
			if (maxExclusive <= minInclusive) return minInclusive;
			return _random.Next(minInclusive, maxExclusive);
		}

		public static float value { get { return (float)_random.NextDouble(); } }

		public static Vector2 insideUnitCircle
		{
			get
			{
				double angle = _random.NextDouble() * Math.PI * 2.0;
				double r = Math.Sqrt(_random.NextDouble());
				return new Vector2((float)(Math.Cos(angle) * r), (float)(Math.Sin(angle) * r));
			}
		}
	}
}
