/*
 * Undo prop driven by the second number of the first use action (arg). onUseInner spends one prop
 * and enables undo in the bottom bar, passing whether arg is 0. onUsePre shows the force-free
 * button only when arg is 1.
 */
using DG.Tweening;
using GamePlus.utils;
using TriPeaks.EnumDeclare;
using UnityEngine;

public class CardPropUndo : CardBaseProp
{
	private int arg;

	public override void init(int InItemId)
	{
		base.init(InItemId);
		int[][] useActions = GItemConfig.getG(itemId).useActions;
		if (useActions != null && useActions.Length > 0)
		{
			// -1 marks a missing number. With no use actions, arg stays 0, so arg == 0 holds.
			arg = -1;
			if (useActions[0].Length > 1)
			{
				arg = useActions[0][1];
			}
		}
	}

	public override void onUseInner()
	{
		_scene.GetGamePropPart().useOneProp(useType);
		HGameUI.gameInner.bottomLogic.OnUndoAvailable(itemId, arg == 0);
	}

	public override void onUsePre()
	{
		if (arg == 1)
		{
			HGameUI.gameInner.bottomLogic.showForceFreeBtn();
		}
	}

	public override void onUseStreakRank()
	{
		HGameUI.gameInner.bottomLogic.addOneForceBackCount();
	}

	public override void onChestReward(GameObject chestObj)
	{
		Vector3 undoPos = HGameUI.gameInner.bottomLogic.getUndoPos();
		// The chest moves to the undo button over 0.5 seconds. Only when the move completes is it
		// hidden and one force-back count added.
		Tween moveTween = chestObj.transform.DOLocalMove(undoPos, 0.5f, false);
		var tweenCallback = new DG.Tweening.TweenCallback(() => 
		{
			chestObj.SetActive(false);
			HGameUI.gameInner.bottomLogic.addOneForceBackCount();
		});
		moveTween.OnComplete(tweenCallback);
	}

}
