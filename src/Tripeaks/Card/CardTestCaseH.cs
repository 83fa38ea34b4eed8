/*
 * Runs a horizontally laid out desk for card tests. It finds the desktop cards that reach furthest
 * left and right, and slides the whole desk left when the right edge passes
 * CardResource.MOVE_HORIZENTAL_RIGHT_POS_X. Cards whose local x is beyond a right display limit
 * are marked with buff 3. initAllCard computes that limit before the first border search and fade,
 * and every move reruns the fade.
 */
using ShineEngine;
using ShineUnityDrawTools;
using TriPeaks;
using TriPeaks.Global;
using UnityEngine;

namespace TriPeaks.Card
{
	public class CardTestCaseH : CardTestCase
	{
		private int _rightShowPosX;
		private int _leftCardInstance = 0;
		private int _rightCardInstance = 0;

		protected override void initAllCard()
		{
			base.initAllCard();
			// Cards whose local x is greater than this limit get buff 3 and lose their tooltip;
			// cards back inside it lose the buff and are passed to AddVisibleCard.
			_rightShowPosX = (int) ConstData.BASE_WIDTH / 2 - 160;
			findBorderCard();
			fadeBorderCard();
		}

		private void fadeBorderCard()
		{
			_desktopSets.forEach(instanceID =>
			{
				var targetNodeAtDeskSet = _nodeMap.get(instanceID);
				if (targetNodeAtDeskSet != null)
				{
					if (targetNodeAtDeskSet.nodeData.localPosition.x > _rightShowPosX)
					{
						if (!targetNodeAtDeskSet.hasBuff(3))
						{
							targetNodeAtDeskSet.addBuff(3, this.createInstanceID());
						}
						targetNodeAtDeskSet.hideTooltip();
					}
					else
					{
						if (targetNodeAtDeskSet.hasBuff(3))
						{
							targetNodeAtDeskSet.removeBuff(3);
							AddVisibleCard(targetNodeAtDeskSet,false);
						}
					}
				}
			});
		}

		private void findBorderCard()
		{
			// The ±5000 sentinels are replaced by the first node seen; if the desktop set is
			// empty, the stored left and right instances keep their earlier values (0 at start).
			const float MAX_VALUE = 5000f;
			const float MIN_VALUE = -5000f;
			float farLeft = MAX_VALUE;
			float farRight = MIN_VALUE;
			foreach (int instanceID in _desktopSets)
			{
				CardBaseNode targetNodeAtDeskSet = _nodeMap.get(instanceID);
				if (targetNodeAtDeskSet != null)
				{
					if (farLeft > targetNodeAtDeskSet.getNodeLeftTester())
					{
						farLeft = targetNodeAtDeskSet.getNodeLeftTester();
						_leftCardInstance = targetNodeAtDeskSet.instanceID;
					}

					if (farRight < targetNodeAtDeskSet.getNodeRightTester())
					{
						farRight = targetNodeAtDeskSet.getNodeRightTester();
						_rightCardInstance = targetNodeAtDeskSet.instanceID;
					}
				}
			}
			
			print("横向牌局最左边牌:"+_leftCardInstance.ToString());
			print("横向牌局最右边牌:"+_rightCardInstance.ToString());

		}

		protected override void MoveDeskTable()
		{
			checkCardPos();
		}

		private void checkCardPos()
		{
			findBorderCard();
			CardBaseNode leftNode = _nodeMap.get(_leftCardInstance);
			CardBaseNode rightNode = _nodeMap.get(_rightCardInstance);
			if(leftNode != null && rightNode != null) 
			{
				// moveLeftX is how far the left edge sits right of -960, and diffX is how far the
				// right edge overshoots the limit; the desk moves by the smaller of the two.
				// Example: a left edge at -900 and an overshoot of 100 give a move of 60, so the
				// left edge stops at -960.
				float moveLeftX =  leftNode.getNodeLeftTester() - -960f;
				float diffX = rightNode.getNodeRightTester() - CardResource.MOVE_HORIZENTAL_RIGHT_POS_X;

				if (diffX > 0)
				{
					moveLeft(diffX < moveLeftX ? diffX : moveLeftX);
				}
			}
		}
		private void moveLeft(float moveX)
		{
			print("横向牌局向左移动:" + moveX.ToString());
			// Positive moves below 0.00001 are ignored; otherwise every desktop node shifts and
			// the fade is redone.
			if (moveX > 0 && moveX < 0.00001f)
				return;

			foreach (int instanceID in _desktopSets)
			{
				CardBaseNode targetNodeAtDeskSet = _nodeMap.get(instanceID);
				targetNodeAtDeskSet.nodeData.localPosition += new Vector3(-moveX, 0);
			}
			fadeBorderCard();
		}

		public override bool IsLeftCard(CardNumNode cardNumNode)
		{
			return _leftCardInstance == cardNumNode.instanceID;
		}
	}
}
