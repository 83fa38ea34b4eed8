/*
 * Trap data read from a TrapInfo: transform, type and the trap's width and height, which TrapNode
 * uses as sizeDelta. clone copies exactly those fields, and instanceID stays at -1.
 */
using UnityEngine;
using TriPeaks.Card.Node;
using TriPeaks.EnumDeclare;

namespace hotfix
{
	public class TrapNodeData : NodeData
	{
		public float trapWidth;
		public float trapHeight;
		public void init(TrapInfo info)
		{
			localPosition = info.LocalPosition;
			localRotation = info.LocalRotation;
			localScale = info.LocalScale;
			trapWidth = info.trapWidth;
			trapHeight = info.trapHeight;
			type = info.Type;
		}

		public TrapNodeData clone()
		{
			TrapNodeData retNode = new TrapNodeData();
			retNode.localPosition = localPosition;
			retNode.localRotation = localRotation;
			retNode.localScale = localScale;
			retNode.trapWidth = trapWidth;
			retNode.trapHeight = trapHeight;
			retNode.type = type;
			return retNode;
		}
	}
}
