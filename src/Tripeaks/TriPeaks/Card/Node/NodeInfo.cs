using System;
using System.Collections.Generic;
using TriPeaks.EnumDeclare;
using UnityEngine;

namespace TriPeaks.Card.Node
{
	/// <summary>
	/// One node as the level data stores it: its placement, kind, links to the nodes above and
	/// below it (as indices into the level's nodes) and its parameters.
	/// </summary>
	[Serializable]
	public class NodeInfo
	{
		public Vector3 LocalPosition;
		public Quaternion LocalRotation = Quaternion.identity;
		public Vector3 LocalScale = Vector3.one;
		/// <summary>The node's order among its siblings.</summary>
		public int SiblingIndex;
		/// <summary>Whether the node shows its face when the level starts.</summary>
		public bool IsShow;
		/// <summary>The kind of node.</summary>
		public NodeType Type;
		/// <summary>The area a rectangle-kill node clears.</summary>
		public Rect killRect;
		/// <summary>The node's size.</summary>
		public Vector2 sizeDelta;
		/// <summary>The buff the node carries (0 for none).</summary>
		public int buffId;
		/// <summary>What lies under the node.</summary>
		public NodeUnderCardType underCardType;
		/// <summary>The parameters of the node's kind.</summary>
		public List<int> nodeParams = new List<int>();
		/// <summary>Indices of the nodes lying on this one.</summary>
		public List<int> UpNodes = new List<int>();
		/// <summary>Indices of the nodes this one lies on.</summary>
		public List<int> BottomNodes = new List<int>();
	}
}
