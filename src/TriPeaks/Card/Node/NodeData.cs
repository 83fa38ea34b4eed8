using TriPeaks.EnumDeclare;
using UnityEngine;

namespace TriPeaks.Card.Node
{
	/// <summary>
	/// The data of one node of the card scene (a card, a trap): its id in the scene, kind, where
	/// it lies and how it is placed. Each kind of node derives its own data from it.
	/// </summary>
	public class NodeData
	{
		/// <summary>The node's id in the scene.</summary>
		public int instanceID;
		/// <summary>The kind of node.</summary>
		public NodeType type;
		/// <summary>Where the node lies (desktop, hand, spare, ...).</summary>
		public CardNodePosition position;
		/// <summary>The node's local position.</summary>
		public Vector3 localPosition;
		/// <summary>The node's local rotation.</summary>
		public Quaternion localRotation = Quaternion.identity;
		/// <summary>The node's local scale.</summary>
		public Vector3 localScale = Vector3.one;
		/// <summary>The node's order among its siblings.</summary>
		public int siblingIndex;
		/// <summary>Whether the node shows its face when the level starts.</summary>
		public bool initNeedShow;
		/// <summary>The node's size.</summary>
		public Vector2 sizeDelta;
		/// <summary>The buff the node carries (0 for none).</summary>
		public int buffID;
	}
}
