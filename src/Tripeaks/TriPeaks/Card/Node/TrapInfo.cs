using System;
using TriPeaks.EnumDeclare;
using UnityEngine;

namespace TriPeaks.Card.Node
{
	/// <summary>
	/// One trap as the level data stores it: its placement, size and kind.
	/// </summary>
	[Serializable]
	public class TrapInfo
	{
		public Vector3 LocalPosition;
		public Quaternion LocalRotation = Quaternion.identity;
		public Vector3 LocalScale = Vector3.one;
		/// <summary>The trap's width.</summary>
		public float trapWidth;
		/// <summary>The trap's height.</summary>
		public float trapHeight;
		/// <summary>The kind of trap node.</summary>
		public NodeType Type;
	}
}
