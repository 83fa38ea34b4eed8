/*
 * Shark-catch net trap. doInit hides the animation and adds buff 6. CatchCard puts a face-up card
 * under the net with CatchedWebBuff when the whole card lies inside the net's rectangle.
 */
using System;
using UnityEngine;
using Spine.Unity;
using ShineEngine;
using TriPeaks.EnumDeclare;
using TriPeaks.ObjectPool;

namespace hotfix
{
	/// <summary>
	/// 捕鲨网
	/// </summary>
	public class TrapCatchNode : TrapNode
	{
		public override void doInit(NodeData nodeData)
		{
			base.doInit(nodeData);
			_inited = true;

			anim.gameObject.SetActive(false);
			addBuff(6);
		}

		/// <summary>
		/// 捕获网内的正面牌
		/// </summary>
		public void CatchCard(CardBaseNode cardNode)
		{
			// 过滤 禁锢原木方块
			if (cardNode == null || cardNode is CardRectKillNode || cardNode is CardMatchNode)
			{
				return;
			}

			// The card's centre must be no further from the net's centre than half the net size
			// minus half the card size. For example, a net 400 wide and a half card width of 60
			// allow an offset of up to 140.
			bool catchX = Math.Abs(cardNode.transform.localPosition.x - _rooTransform.localPosition.x) <= _rooTransform.sizeDelta.x / 2 - CardResource.CARD_SIZE_HALF_WIDTH;
			bool catchY = Math.Abs(cardNode.transform.localPosition.y - _rooTransform.localPosition.y) <= _rooTransform.sizeDelta.y / 2 - CardResource.CARD_SIZE_HALF_HEIGHT;

			if (cardNode.isFront() && catchX && catchY && !cardNode.hasBuff(BuffType.CatchedWebBuff))
			{
				cardNode.addBuff(BuffType.CatchedWebBuff);
				cardNode.parentCatchNode(this);
			}
		}
	}
}
