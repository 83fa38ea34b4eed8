// Stand-in for Anti-Cheat Toolkit (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt): an int kept in memory XOR-ed with a per-value key.
using System;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	/// <summary>
	/// Holds an int hidden under a random key; converts to and from int implicitly, as the toolkit's type does.
	/// </summary>
	[Serializable]
	public struct ObscuredInt : IEquatable<ObscuredInt>
	{
		private static readonly Random keySource = new Random();

		private int currentCryptoKey;
		private int hiddenValue;

		private ObscuredInt(int value)
		{
			lock (keySource)
			{
				currentCryptoKey = keySource.Next(1, int.MaxValue);
			}
			hiddenValue = value ^ currentCryptoKey;
		}

		private int InternalDecrypt()
		{
			return hiddenValue ^ currentCryptoKey;
		}

		public static implicit operator ObscuredInt(int value)
		{
			return new ObscuredInt(value);
		}

		public static implicit operator int(ObscuredInt value)
		{
			return value.InternalDecrypt();
		}

		public override bool Equals(object obj)
		{
			return obj is ObscuredInt other && Equals(other);
		}

		public bool Equals(ObscuredInt other)
		{
			return InternalDecrypt() == other.InternalDecrypt();
		}

		public override int GetHashCode()
		{
			return InternalDecrypt().GetHashCode();
		}

		public override string ToString()
		{
			return InternalDecrypt().ToString();
		}
	}
}
