/*
 * Holds the transform, size, sibling, type and buff fields that every desk node shares. clone
 * copies those fields into a new CardNodeData, and instanceID keeps its default of -1.
 */
using UnityEngine;
using TriPeaks.EnumDeclare;

namespace hotfix
{
	public class NodeData
	{
		public Vector3 localPosition;
		public Quaternion localRotation;
		public Vector3 localScale;
		public Vector2 sizeDelta;
		public int siblingIndex;
		public int instanceID = -1;// 实例的ID初值为-1
		public NodeType type;
		public CardNodePosition position;// 随机牌填的区域
		public bool initNeedShow;
		public int buffID = -1;

		public CardNodeData clone()
		{
			CardNodeData retNode = new CardNodeData();
			retNode.localPosition = localPosition;
			retNode.localRotation = localRotation;
			retNode.localScale = localScale;
			retNode.sizeDelta = sizeDelta;
			retNode.siblingIndex = siblingIndex;
			retNode.type = type;
			retNode.buffID = buffID;
			return retNode;
		}
	}
}
