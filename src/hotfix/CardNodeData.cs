/*
 * Holds the per-card level data. init fills it from a NodeInfo and turns the level's up and bottom
 * node indexes into instance ids through indexToInstanceID. clone builds a new instance from these
 * values when a node is rebuilt, as the rope part does when it swaps a card for a connect node.
 */
using System.Collections.Generic;
using UnityEngine;
using TriPeaks.Card.Node;
using TriPeaks.EnumDeclare;
using ShineEngine;

namespace hotfix
{
	public class CardNodeData : NodeData
	{
		public Rect killRect;
		public NodeAnimData startAnimPath;// 翻牌动画
		public NodeAnimData eliminateAnimData;
		public List<int> nodeParams = new List<int>();
		public IntSet upNodes = new IntSet();
		public IntSet bottomNodes = new IntSet();
		/// <summary>
		/// 数字牌上的数字
		/// </summary>
		public int initNum = -1;
		/// <summary>
		/// 巨大数字号
		/// </summary>
		public int initNumBig = -1;
		/// <summary>
		/// 机关类型
		/// </summary>
		public NodeUnderCardType underCardType;
		/// <summary>
		/// 牌桌中的第一张牌翻过来的角标
		/// </summary>
		public int firstSiblingIndex = -1;
		/// <summary>
		/// 标记牌桌中随机是不是魔方
		/// </summary>
		public bool isRandomCard;
		/// <summary>
		/// 标记牌桌中的巨无霸门票
		/// </summary>
		public bool isRandomTicket;
		/// <summary>
		/// 是否是万圣新区Balloon
		/// </summary>
		public bool IsActivityBalloon;

		/// <summary>
		/// 解析数据
		/// </summary>
		public void init(NodeInfo info, IntIntMap indexToInstanceID)
		{
			localPosition = info.LocalPosition;
			localRotation = info.LocalRotation;
			localScale = info.LocalScale;
			siblingIndex = info.SiblingIndex;
			nodeParams = info.nodeParams;
			initNeedShow = info.IsShow;
			type = info.Type;
			killRect = info.killRect;
			startAnimPath = new NodeAnimData();
			eliminateAnimData = new NodeAnimData();
			sizeDelta = info.sizeDelta;

			buffID = info.buffId;
			underCardType = info.underCardType;
			// The ids are added to the sets created with the object, without clearing them first.
			for (int i = 0; i < info.UpNodes.Count; i++)
			{
				upNodes.add(indexToInstanceID.get(info.UpNodes[i]));
			}

			for (int i = 0; i < info.BottomNodes.Count; i++)
			{
				bottomNodes.add(indexToInstanceID.get(info.BottomNodes[i]));
			}

			// These flags are reset to false whatever the info holds.
			isRandomTicket = false;
			IsActivityBalloon = false;
		}

		/// <summary>
		/// nodeParams, eliminateAnimData, upNodes and bottomNodes are assigned by reference, so the
		/// clone and the original share them; startAnimPath is cloned. instanceID is not copied and
		/// stays at -1 until the caller sets it.
		/// </summary>
		public CardNodeData clone()
		{
			CardNodeData retNode = new CardNodeData();
			retNode.localPosition = localPosition;
			retNode.localRotation = localRotation;
			retNode.localScale = localScale;
			retNode.siblingIndex = siblingIndex;
			retNode.nodeParams = nodeParams;
			retNode.initNeedShow = initNeedShow;
			retNode.type = type;
			retNode.killRect = killRect;
			retNode.startAnimPath = startAnimPath.Clone();
			retNode.eliminateAnimData = eliminateAnimData;
			retNode.upNodes = upNodes;
			retNode.bottomNodes = bottomNodes;
			retNode.initNum = initNum;
			retNode.initNumBig = initNumBig;
			retNode.underCardType = underCardType;
			retNode.isRandomTicket = isRandomTicket;
			retNode.IsActivityBalloon = IsActivityBalloon;
			return retNode;
		}
	}
}
