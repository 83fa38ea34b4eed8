/*
 * Adds cards to the spare pile, driven by the second and third numbers of the first use action
 * (arg, arg2). onUseInner spends one prop and reports more cards available, passing whether arg is
 * 0.
 */
using GamePlus.utils;
using TriPeaks.EnumDeclare;
using UnityEngine;

public class CardPropAddSpare : CardBaseProp
{
	private int arg;

	private int arg2;

	public override void init(int InItemId)
	{
		base.init(InItemId);
		int[][] useActions = GItemConfig.getG(itemId).useActions;
		if (useActions != null && useActions.Length > 0)
		{
			// -1 and 0 stand in for numbers the action lacks. With no use actions both fields stay
			// 0, so arg == 0 holds in onUseInner.
			arg = -1;
			arg2 = 0;
			if (useActions[0].Length > 1)
			{
				arg = useActions[0][1];
			}
			if (useActions[0].Length > 2)
			{
				arg2 = useActions[0][2];
			}
		}
	}

	public override void onUseInner()
	{
		_scene.GetGamePropPart().useOneProp(useType);
		HGameC.card.GetGameInnerBase().OnMoreCardAvailable(arg == 0);
	}

	public override void onUsePre()
	{
		// Only arg 1 adds cards before use, and the phased-award check picks between a batch of
		// arg2 cards and a single one.
		if (arg == 1)
		{
			if (hme.phasedAward.containsItem(itemId))
			{
				_scene.rewardNormalCards(arg2);
				_scene.setOperateAble(true);
			}
			else
			{
				_scene.rewardOneCard(_scene.SpareList.Count, NodeType.normal, -1);
			}
		}
	}

	public override void onUseStreakRank()
	{
		_scene.StartCoroutine(_scene.AddRewardCardFirst(2));
	}

	public override void onChestReward(GameObject chestObj)
	{
		chestObj.SetActive(false);
		// Only arg2 of exactly 5 goes straight to the spare; any other value animates cards from
		// the chest position.
		if (arg2 == 5)
		{
			_scene.addMoreCardToSpare(arg2, true);
		}
		else
		{
			_scene.StartCoroutine(_scene.onChestRewardCard(2, chestObj.transform.localPosition));
		}
	}
}
