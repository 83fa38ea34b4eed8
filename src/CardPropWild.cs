/*
 * Wild prop that is spent from the bag or bought with coins during play. init works out how many
 * must be bought (needBuyCount) and whether to insert a wild card first. onPropCardClick rejects
 * blocked states, pays coins when a purchase is needed, caches the items and cost, spends the
 * items offline and puts the scene into wild mode. requestUseProp then ends the prop use on the
 * chosen node and stores logging state.
 */
using TriPeaks.EnumDeclare;
using UnityEngine;
using GamePlus.utils;
using GamePlus.Analysis;
using GamePlus;
using DG.Tweening;
using TriPeaks.Global;
using ShineEngine;
using hotfix;

public class CardPropWild : CardBaseProp
{
	/// <summary>
	/// True when the first use action has more than one number; onUsePre then inserts a wild card
	/// at index 0.
	/// </summary>
	private bool _isInsertFirst;

	public override void init(int InItemId)
	{
		base.init(InItemId);
		// Uses the same {100} argument as the bag count check in onPropCardClick.
		this.needBuyCount = this.hme.hrole.needBuyCount1(new int[]
		{
			100
		});
		int[][] useActions = GItemConfig.getG(this.itemId).useActions;
		if (useActions != null && useActions.Length > 0 && useActions[0].Length > 1)
		{
			this._isInsertFirst = true;
		}
	}

	public override void onUsePre()
	{
		if (this._isInsertFirst)
		{
			this._scene.rewardOneCard(0, NodeType.wild, 0);
		}
	}

	private void useWild(CardBaseNode InNode)
	{
		InNode.eliminateByWild();
	}

	public override void onPropCardClick()
	{
		CardSceneBase.CanUseWildType canUseWildType = this._scene.canClickWild();
		// Each blocked state returns before anything is logged, paid or spent.
		if (canUseWildType == CardSceneBase.CanUseWildType.NotUsed)
		{
			Ctrl.print(new object[]
			{
				"正在使用万能牌或手牌是万能牌"
			});
			return;
		}
		if (canUseWildType == CardSceneBase.CanUseWildType.Magic)
		{
			this._scene.CardSceneGuide.triggerDialog(573);
			return;
		}
		if (canUseWildType == CardSceneBase.CanUseWildType.Frozen)
		{
			this._scene.CardSceneGuide.triggerDialog(574);
			return;
		}
		GameC.guide.triggerEvent(1121);
		// The popup event is logged only when the bag count for {100} is 0 or less; the use event
		// is logged every time.
		if (HGameC.player.hbag.getAllToolPropNum(new int[]
		{
			100
		}) <= 0)
		{
			EventTracker.Instance().LogEvent("click_popup_wild");
		}
		EventTracker.Instance().LogEvent("click_use_wild");
		FbEventLog.Instance.Log_fb_event(16, "", itemId + "");
		HGameC.card.GetGameInnerBase().GetMoreCardTool().CacheAddFiveShowItemNum(HGameInnerBottomUILogic.AddFiveActionType.UseWild);
		HGameC.card.GetGameInnerBase().GetMoreCardTool().addFiveActionLog(HGameInnerBottomUILogic.AddFiveActionType.UseWild, false);
		// The items to spend are computed from the bag before any purchase, using the prop cost
		// number.
		SList<ItemData> list = this.calcWildData(new int[]
		{
			this.useType
		}, this.hme.hrole.getPropCostNum());
		int num = 0;
		int num2 = 0;
		// Coins are charged only when a purchase is needed and the tutorial flag for skipping the
		// wild is off.
		if (needBuyCount > 0 && !HGameC.tutorial.GetJumpPropWild())
		{
			int num3 = this._scene.GetGamePropPart().getBuyPropTimes(this.itemId);
			// The cost depends on the buy count read here, before addBuyPropTimes raises it
			// further down.
			num = this.hme.store.getWildCost(num3, needBuyCount);
			// Without enough of currency 1 the shop opens only if the online check passes. Either
			// way the click returns with nothing spent.
			if (!this.hme.hrole.hasCurrency(1, num))
			{
				if (HGameC.player.hsystem.checkOnline(true))
				{
					HGameC.cardRecord.RecordCommand(CardRecordCommandType.GameInnerUI, new int[]
                    {
						1,2
					});
					HGameC.card.GetGameInnerBase().ShopOpen(false);
				}
				return;
			}
			GCoinShopPropConfig g = GCoinShopPropConfig.getG(this.itemId);
			int num4 = g.shopIDs[0];
			// With at least three numBet entries and needBuyCount of 1 to 3, a bet shop id
			// replaces the first shop id; for example, needBuyCount 2 picks betShopIDs[1].
			if (g.numBet.Length >= 3 && this.needBuyCount >= 1 && this.needBuyCount <= 3)
			{
				num4 = g.betShopIDs[this.needBuyCount - 1];
			}
			GCoinShopConfig g2 = GCoinShopConfig.getG(num4);
			GamePlusLog.Instance.GpLogGoldSpend("gold_buy_prop", num, g2.id.ToString(), "InGameProp");
			HGameC.player.hrole.delayRefreshCoin.reStart();
			HGameC.player.store.buyShopItemOffLine(6, num4, num3);
			HGameC.card.GetGameInnerBase().AddDynamicGold(null);
			this._scene.GetGamePropPart().addBuyPropTimes(this.itemId);
			num2 = this.itemId;
			HGameC.cardRecord.RecordCommand(CardRecordCommandType.GameInnerUI, new int[]
                {
					1,3,num
				});
			this.hme.hrole.AddDynamicGameCost(num);
		}
		else
		{
			HGameC.cardRecord.RecordCommand(CardRecordCommandType.GameInnerUI, new int[]
                {
					1,1
				});
		}
		// num and num2 stay 0 when nothing was bought.
		HGameC.card.cacheWildCost(list, num);
		HGameC.card.cacheBuyWildCostId(num2);
		this.hme.hbag.UserItemOffline(new int[]
		{
			this.useType
		}, true, this.hme.hrole.getPropCostNum());
		this._scene.GetGamePropPart().useOneProp(this.useType);
		this._scene.onClickPropBtn(NodeType.wild);
		this.hme.dispatch(610, new object[]
		{
			this.useType,
			true
		});
	}

	/// <summary>
	/// Splits needed across bag stacks in order, taking whole stacks until one covers the rest.
	/// Stacks 2 and 5 with needed 4 give entries 2 and 2. needed of 0 or less gives an empty list,
	/// and a short bag gives every stack whole.
	/// </summary>
	private SList<ItemData> calcWildData(int[] useParams, int needed)
	{
		SList<ItemData> toolItemList = this.hme.hbag.getToolItemList(useParams);
		SList<ItemData> sList = new SList<ItemData>();
		if (toolItemList.Count > 0)
		{
			for (int i = 0; i < toolItemList.Count; i++)
			{
				ItemData itemData = toolItemList[i];
				int stackCount = itemData.num;
				if (stackCount >= needed && needed > 0)
				{
					ItemData partial = (ItemData)itemData.clone();
					partial.num = needed;
					sList.add(partial);
					break;
				}
				if (needed > 0)
				{
					ItemData whole = (ItemData)itemData.clone();
					whole.num = stackCount;
					sList.add(whole);
				}
				needed -= stackCount;
			}
		}
		return sList;
	}

	public override void onUseInner()
	{
		this._scene.checkEndBtnState(true);
	}

	public override void onUseStreakRank()
	{
		this._scene.StartCoroutine(this._scene.AddRewardCardFirst(3));
	}

	public override void onChestReward(GameObject chestObj)
	{
		chestObj.SetActive(false);
		this._scene.StartCoroutine(this._scene.onChestRewardCard(3, chestObj.transform.localPosition));
	}

	public override bool checkCanUseProp(CardBaseNode clickCard)
	{
		// Uses the same canBeWildKill test that requestUseProp applies.
		return clickCard.canBeWildKill();
	}

	public override bool requestUseProp(CardBaseNode InNode)
	{
		this._scene.GetGamePropPart().endUseProp(this.useType);
		// A node that cannot be wild-killed still returns true, after the prop use has ended.
		if (!InNode.canBeWildKill())
		{
			return true;
		}
		// When the tutorial skip flag is set, onUseInner runs here and the flag is cleared.
		if (HGameC.tutorial.GetJumpPropWild())
		{
			this.onUseInner();
			HGameC.tutorial.func_SetJumpPropWild(false);
			return true;
		}
		// Otherwise the game status is stored in ConstData, along with the node's type and
		// activation buff as strings.
		ConstData.realTimeParams = GamePlusLog.Instance.GetInGameStatus(true);
		ConstData.realTimeNode = InNode.nodeType.ToString();
		ConstData.realTimeBuff = InNode.getActivationBuff().ToString();
		return true;
	}
}
