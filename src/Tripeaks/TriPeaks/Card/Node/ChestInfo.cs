using System;
using UnityEngine;

namespace TriPeaks.Card.Node
{
	/// <summary>
	/// Kinds of level chest.
	/// </summary>
	public enum ChestType
	{
		None
	}

	/// <summary>
	/// The chest of a level as the level data stores it: its placement, kind, how many dots it
	/// takes to open and its task array.
	/// </summary>
	[Serializable]
	public class ChestInfo
	{
		public Vector3 LocalPosition;
		public Quaternion LocalRotation = Quaternion.identity;
		public Vector3 LocalScale = Vector3.one;
		/// <summary>The kind of chest.</summary>
		public ChestType chestType;
		/// <summary>How many dots fill the chest.</summary>
		public int ChestDotCount;
		/// <summary>The task array (GTaskArrayConfig) of the chest.</summary>
		public int taskArrayId;
	}
}
