/*
 * Base class for in-game props. init stores the scene and takes the first number of the item's
 * first use action as useType, which subclasses pass to the scene's prop part. Subclasses override
 * the empty hooks. onUseInner1 logs the use with the current prop cost number, then calls
 * onUseInner. showInnerPropHint plays the prop animation and then runs a callback.
 */
using GamePlus;
using GamePlus.Analysis;
using GamePlus.utils;
using ShineEngine;
using System;
using TriPeaks.Global;
using DG.Tweening;
using UnityEngine;
using TriPeaks.Media;

public class CardBaseProp
{
	public int itemId;

	protected int useType;

	protected CardSceneBase _scene;

	protected int needBuyCount;

	public HPlayer hme
	{
		get
		{
			return HGameC.player;
		}
	}

	public virtual void init(int InItemId)
	{
		_scene = HGameC.card.GetCardSceneBase();
		itemId = InItemId;
		int[][] useActions = GItemConfig.getG(itemId).useActions;
		// With no use actions, useType keeps its default of 0.
		if (useActions != null && useActions.Length > 0)
		{
			useType = useActions[0][0];
		}
	}

	public virtual bool requestUseProp(CardBaseNode InNode)
	{
		return false;
	}

	public virtual bool checkCanUseProp(CardBaseNode clickCard)
	{
		return clickCard.isTop();
	}

	protected void showInnerPropHint(Action callback)
	{
		GMainC.audio.playSoundByID(56, true);
		bool flag = true;
		// For useType 108 the callback runs at once instead of waiting out the animation time.
		if (useType == 108)
		{
			flag = false;
		}
		GItemConfig g = GItemConfig.getG(itemId);
		_scene.GetGamePropPart().executePropAnimation(g.icon, g.name, null);
		if (flag)
		{
			ShineEngine.TimeDriver.instance.setTimeOut(callback, (int)(CardResource.PROP_ANIM_TIME_F * 1000f));
		}
		else
		{
			callback();
		}
	}

	public virtual void onPropCardClick()
	{
	}

	protected bool notEnoughProp()
	{
		// Returns true when the bag holds none of this item, after running an online check.
		if (HGameC.player.hbag.getContainer().getItemNum(itemId) <= 0)
		{
			HGameC.player.hsystem.checkOnline(true);
			return true;
		}
		return false;
	}

	public void onUseInner1()
	{
		int propCostType;
		int num;
		propCostType = useType;
		// Only these four use types store an in-game status snapshot in ConstData before the use
		// is logged.
		if (propCostType == 111 || propCostType == 116 || propCostType == 117 || propCostType == 120)
		{
			ConstData.realTimeParams = GamePlusLog.Instance.GetInGameStatus(true);
		}
		num = HGameC.player.hrole.getPropCostNum();
		GamePlusLog.Instance.GpLogPropUse(itemId, false, num);
		GamePlusLog.Instance.InnerPropUse(itemId, useType, num);
		this.onUseInner();
	}

	public virtual void onUseInner()
	{
	}

	public virtual void onUsePre()
	{
	}

	public virtual void onUseStreakRank()
	{
	}

	public virtual void onUseWatchPig()
	{
	}

	public virtual void onChestReward(GameObject chestObj)
	{
	}
}
