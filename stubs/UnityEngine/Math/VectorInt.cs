// Stand-in for the Unity engine: UnityEngine.Vector2Int and Vector3Int, integer vectors.
using System;

namespace UnityEngine
{
	/// <summary>
	/// Unlike Unity's Vector2Int, this stub declares no == or != operator and no subtraction. Two
	/// values are compared through Equals, which checks x and y exactly.
	/// </summary>
	[Serializable]
	public struct Vector2Int : IEquatable<Vector2Int>
	{
		private int m_X;
		private int m_Y;

		public Vector2Int(int x, int y) { m_X = x; m_Y = y; }

		public int x { get { return m_X; } set { m_X = value; } }
		public int y { get { return m_Y; } set { m_Y = value; } }

		public static Vector2Int zero { get { return new Vector2Int(0, 0); } }
		public static Vector2Int one { get { return new Vector2Int(1, 1); } }
		public static Vector2Int up { get { return new Vector2Int(0, 1); } }
		public static Vector2Int down { get { return new Vector2Int(0, -1); } }
		public static Vector2Int left { get { return new Vector2Int(-1, 0); } }
		public static Vector2Int right { get { return new Vector2Int(1, 0); } }

		public static Vector2Int operator +(Vector2Int a, Vector2Int b) { return new Vector2Int(a.x + b.x, a.y + b.y); }
		public static Vector2Int operator *(int a, Vector2Int b) { return new Vector2Int(a * b.x, a * b.y); }

		public static implicit operator Vector2(Vector2Int v) { return new Vector2(v.x, v.y); }

		public bool Equals(Vector2Int other) { return x == other.x && y == other.y; }
		public override bool Equals(object other) { return other is Vector2Int v && Equals(v); }
		public override int GetHashCode() { return x.GetHashCode() ^ (y.GetHashCode() << 2); }
		public override string ToString() { return string.Format("({0}, {1})", x, y); }
	}

	[Serializable]
	public struct Vector3Int : IEquatable<Vector3Int>
	{
		private int m_X;
		private int m_Y;
		private int m_Z;

		public Vector3Int(int x, int y, int z) { m_X = x; m_Y = y; m_Z = z; }

		public int x { get { return m_X; } set { m_X = value; } }
		public int y { get { return m_Y; } set { m_Y = value; } }
		public int z { get { return m_Z; } set { m_Z = value; } }

		public static bool operator ==(Vector3Int lhs, Vector3Int rhs) { return lhs.x == rhs.x && lhs.y == rhs.y && lhs.z == rhs.z; }
		public static bool operator !=(Vector3Int lhs, Vector3Int rhs) { return !(lhs == rhs); }

		public static implicit operator Vector3(Vector3Int v) { return new Vector3(v.x, v.y, v.z); }

		public bool Equals(Vector3Int other) { return this == other; }
		public override bool Equals(object other) { return other is Vector3Int v && Equals(v); }
		public override int GetHashCode() { return x.GetHashCode() ^ (y.GetHashCode() << 4) ^ (z.GetHashCode() >> 4); }
		public override string ToString() { return string.Format("({0}, {1}, {2})", x, y, z); }
	}
}
