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
	}
}
