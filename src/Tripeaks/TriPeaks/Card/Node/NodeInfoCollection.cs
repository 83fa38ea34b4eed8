using UnityEngine;

namespace TriPeaks.Card.Node
{
	/// <summary>
	/// The layout of a card level, as a level asset: every node (desktop cards first, then the hand
	/// card and the spare cards), the groups of the start animation, the chest and the traps.
	/// </summary>
	public class NodeInfoCollection : ScriptableObject
	{
		/// <summary>All nodes of the level.</summary>
		public NodeInfo[] InfoArray = new NodeInfo[0];
		/// <summary>How many desktop nodes there are.</summary>
		public int DesktopNodeCount;
		/// <summary>How many desktop nodes each desk of a level of several desks has.</summary>
		public int[] DesktopNodeCountArray = new int[0];
		/// <summary>Index in InfoArray of the first desktop node.</summary>
		public int DesktopNodePointer;
		/// <summary>Index in InfoArray of the hand node.</summary>
		public int HandNodePointer;
		/// <summary>How many spare nodes there are.</summary>
		public int SpareNodeCount;
		/// <summary>Index in InfoArray of the first spare node.</summary>
		public int SpareNodePointer;
		/// <summary>The groups of the start animation, as indices into InfoArray.</summary>
		public MultiArray[] StartAnimIndexArray = new MultiArray[0];
		/// <summary>The chests of the level.</summary>
		public ChestInfo[] chestArray = new ChestInfo[0];
		/// <summary>The traps of the level.</summary>
		public TrapInfo[] trapArray = new TrapInfo[0];

		/// <summary>
		/// A copy that can be changed without changing the asset: the arrays are copied, their
		/// elements shared.
		/// </summary>
		public NodeInfoCollection Clone()
		{
			NodeInfoCollection re = CreateInstance<NodeInfoCollection>();
			re.InfoArray = InfoArray != null ? (NodeInfo[])InfoArray.Clone() : null;
			re.DesktopNodeCount = DesktopNodeCount;
			re.DesktopNodeCountArray = DesktopNodeCountArray != null ? (int[])DesktopNodeCountArray.Clone() : null;
			re.DesktopNodePointer = DesktopNodePointer;
			re.HandNodePointer = HandNodePointer;
			re.SpareNodeCount = SpareNodeCount;
			re.SpareNodePointer = SpareNodePointer;
			re.StartAnimIndexArray = StartAnimIndexArray != null ? (MultiArray[])StartAnimIndexArray.Clone() : null;
			re.chestArray = chestArray != null ? (ChestInfo[])chestArray.Clone() : null;
			re.trapArray = trapArray != null ? (TrapInfo[])trapArray.Clone() : null;
			return re;
		}
	}
}
