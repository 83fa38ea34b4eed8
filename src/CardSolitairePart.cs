/*
 * Runs the player side of the card solitaire activity, with all progress kept in one
 * CardSolitairePartData object. StartGame and FinishGame each run their Check method first, and
 * that method charges or pays out and updates the data. Only when the check succeeds is an offline
 * work item queued and the matching On handler called to update the UI. Prop purchases, ad-based
 * cooldown cuts and milestone point rewards read the same data. They also read the player's ad
 * layer type, which selects rows in several config tables. init must run before GetPointReward,
 * which reads the score section tool it builds.
 */
using System;
using ShineEngine;
using Klondike;
using GamePlus.Analysis;
using GamePlus.utils;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// 卡牌接龙部件(hot,host)
/// </summary>
public class CardSolitairePart:PlayerBasePart
{
	/** 那边的me */
	public HPlayer hme;
	/** 数据 */
	private CardSolitairePartData _d;
	/** 纸牌接龙 结算的分数 */
	private int _lastPoints;
	/** 道具购买消耗 */
	private DIntData cost;
	/** 尝试将积分刷新至服务器标志符 */
	private long tempScore;
	/** 显示用总分数 */
	public long scoreToShow;
	/** 今日领奖次数存储标记 */
	private const int TodayRewardSaveFlag = 10;
	/** 纸牌接龙功能id */
	private const int CardSolitaireFuncId = 357;
	/** 纸牌接龙途径 */
	private const int KlondikeWayType = 237;

	/// <summary>
	/// Built by InitScoreSectionTool from init; GetPointReward reads its per-function score
	/// thresholds from it.
	/// </summary>
	public ScoreSectionTool scoreSectionTool;
	private TimePassData refreshTotalScorePassData = TimePassData.createForOver(60000);
	
	public override void setMe(Player player)
	{
		base.setMe(player);
		hme = (HPlayer)player;
	}

	public override void setData(BaseData data)
	{
		base.setData(data);
		// A data object of any other type throws InvalidCastException here, and every method below
		// relies on _d.
		_d = (CardSolitairePartData)data;
	}

	public CardSolitairePartData getHPartData()
	{
		return _d;
	}
	
	protected override BaseData createPartData()
	{
		return new CardSolitairePartData();
	}

	public override void init()
	{
		// Must run before GetPointReward, which would otherwise hit a null scoreSectionTool.
		InitScoreSectionTool();
	}

	public override void dispose()
	{
	}

	public override void afterReadData()
	{
	}

	public override void construct()
	{
	}
	protected override void beforeMakeData()
	{
	}

	public override void onFunctionOpen(int id)
	{
	}

	public override void onFunctionClose(int id)
	{
	}
	
	public override void onActivityReset(int id, bool atTime)
	{
		//卡牌接龙
		if (id == ActivityType.CardSolitaire)
		{
			Ctrl.log("接龙积分重置");
			// Only this activity's reset clears accumulated points; claimed milestones in
			// pointRewardRecord are left as they are.
			_d.accPoints = 0;
		}
	}

	public override void onActivityOpen(int id, bool atTime)
	{
		base.onActivityOpen(id, atTime);
		if (id == ActivityType.CardSolitaire)
		{
			_d.dayFreeEnterNum = GGlobal.cardSolitaireFreeNum;
		}
	}

	public override void onDaily()
	{
		base.onDaily();
		// Daily reset: clears gold earned today, today's entry count and the saved today-reward
		// counter, refills free entries and clears the restore control's daily trigger limit.
		_d.accCoin = 0;
		hme.advertise.updateAdLayerType(CardSolitaireFuncId);
		_d.dayEnterNum = 0;
		HGameC.player.hsystem.setFuncSaveKeepIntInt(CardSolitaireFuncId, TodayRewardSaveFlag, 0);
		_d.dayFreeEnterNum = GGlobal.cardSolitaireFreeNum;
		Singleton<KlondikeRestoreControl>.Instance.ClearDailyTriggerTimeLimit();
	}

	/// <summary>
	/// 开始游戏
	/// </summary>
	/// <param name="enterRate">入场倍率</param>
	public void StartGame(float enterRate = 1)
	{
		// The check already deducts currency or a free entry and sets the cooldown, so the offline
		// work and UI open only follow a successful charge.
		if (!CheckStartGame(enterRate))
		{
			return;
		}

		var work = new StartCardSolitaireCWData();
		work.enterRate2 = enterRate;
		GameC.offline.addOfflineWork(work);
		OnStartGame(true, enterRate);
	}

	public bool CheckStartGame(float enterRate)
	{
		if (!hme.hfunc.isFunctionOpen(CardSolitaireFuncId))
		{
			me.warnLog("纸牌接龙,功能未开启");
			return false;
		}

		// nextOpenTime is set 3000 ms ahead on every successful start, so a second start within 3
		// seconds is refused unless FinishAd has shortened the wait.
		if (DateControl.getTimeMillis() < _d.nextOpenTime)
		{
			me.warnLog("纸牌接龙,正在冷却");
			return false;
		}


		// The requested rate must equal a key in cardSolitaireRateFree; a rate with no entry is
		// rejected before anything is charged.
		DIntData rate = getEnterRate(enterRate);
		if (rate == null)
		{
			me.warnLog("纸牌接龙,不存在的倍率", enterRate);
			return false;
		}

		// Currency is charged when the rate's configured value is 0 or no free entries remain;
		// otherwise one free entry is used and the round costs nothing.
		int totalCost = 0;
		//接龙现在是扣钻石，是全局扣除一次
		if (rate.value == 0 || _d.dayFreeEnterNum <= 0)
		{
			// Cost is the base star amount times the rate, rounded by ChinaRound; for example a
			// base of 10 at rate 2 gives 20.
			totalCost = (int)GGameUtils.ChinaRound(GGlobal.cardSolitaireStarNum.value * enterRate);
			if (!hme.hrole.hasCurrency(GGlobal.cardSolitaireStarNum.key, totalCost))
			{
				me.warnLog("纸牌接龙,货币不足");
				return false;
			}

			hme.hrole.costCurrency(GGlobal.cardSolitaireStarNum.key, totalCost, KlondikeWayType);
			// 上报
			if (totalCost > 0)
			{
				// The clover spend is reported only when something was actually charged.
				hme.hrole.CloverCostLog("klondike_new_game", totalCost, me.role.getCurrency(CurrencyType.Clover));
			}
		}
		else
		{
			_d.dayFreeEnterNum = _d.dayFreeEnterNum - 1;
		}
		

		_d.enterRate2 = _d.clientEnterRate2 = enterRate;
		Ctrl.log("纸牌接龙,开始一局接龙,倍率 "+enterRate);
		
		// 上报
		((EventLog)EventTracker.Instance()).Add("totalCharge", hme.store.getHPartData().accCharge)
            .Add("PreChargeGold", me.role.getCurrency(CurrencyType.Gold))
			.Add("clover_cost", totalCost)
			.Add("multiNum", enterRate)
			.LogEvent("klondike_new_game");
        // Sets the 3-second cooldown that the check at the top of this method enforces.
        _d.nextOpenTime=DateControl.getTimeMillis() + 1 * 1000 * 3;
		return true;
	}

	/// <summary>
	/// Linear search by key; returns null when no configured rate matches.
	/// </summary>
	private DIntData getEnterRate(float enterRate)
	{
		for (int i = 0; i < GGlobal.cardSolitaireRateFree.Length; i++)
		{
			if (GGlobal.cardSolitaireRateFree[i].key == enterRate)
			{
				return GGlobal.cardSolitaireRateFree[i];
			}
		}

		return null;
	}

	public int getEnterRate2Index()
	{
		// The stored rate is truncated to int before matching, so 2.7 is looked up as 2; with no
		// match, index 0 is returned and the first tier is used.
		var num = (int)_d.enterRate2;
		for (int i = 0; i < GGlobal.cardSolitaireRateFree.Length; i++)
		{
			if (GGlobal.cardSolitaireRateFree[i].key == num)
			{
				return i;
			}
		}

		return 0;
	}

	/// <summary>
	/// 收到开始
	/// </summary>
	public void OnStartGame(bool result, float enterRate)
	{
		if (result)
		{
			_d.enterRate2 = enterRate;
			HGameUI.klondikeInner.Open(false);
			HGameUI.klondike.hide();
		}

		// Dispatched whether or not the start succeeded.
		hme.dispatch(GameEventType.KlondikeStartGame);
	}

	/// <summary>
	/// 结束游戏
	/// </summary>
	public void FinishGame(int points)
	{
		// Any score at or above the max is raised to max plus extra, which is exactly the
		// extra-reward threshold; with max 100 and extra 20, both 100 and 130 become 120.
		if (points >= GGlobal.cardSolitairePointsMax)
		{
			points = GGlobal.cardSolitairePointsMax + GGlobal.cardSolitairePointsMaxExtra;
		}

		if (!CheckFinishGame(points))
		{
			return;
		}

		var work = new FinishCardSolitaireCWData();
		work.points = points;
		GameC.offline.addOfflineWork(work);
		OnFinishGame(points);
	}

	public bool CheckFinishGame(int points)
	{
		var isTriggerAd = hme.advertise.getAdLayerType(CardSolitaireFuncId,AdvertiseType.gemAdGame) ;
		bool cointBetFlag = false;
		// Rejects negative scores and anything above the clamped ceiling set in FinishGame.
		if (points < 0 || points > GGlobal.cardSolitairePointsMax + GGlobal.cardSolitairePointsMaxExtra)
		{
			me.errorLog("接龙活动,积分异常", points);
			return false;
		}

		bool triggerExtraReward = isTriggerExtraReward(points);
		int levelLevel = hme.hrole.getHPartData().levelLevel;
		int cointBet = 0;

		// Each transfer row is [ad layer, then triples of minimum level, exclusive maximum or -1
		// for no limit, bet]; for row [1, 0,10,5, 10,-1,8] at layer 1 and level 12 the bet is 8.
		// Only the first row whose ad layer matches is searched.
		if (GGlobal.cardSolitaireScoreChangeFlag)
		{
			for (int i = 0; i < GGlobal.cardSolitairePointsTransfer.Length; i++)
			{
				var arr = GGlobal.cardSolitairePointsTransfer[i];
				if (isTriggerAd == arr[0])
				{
					for (int j = 1; j < arr.Length; j = j + 3)
					{
						if (levelLevel >= arr[j] && (levelLevel < arr[j + 1] || arr[j + 1] == -1))
						{
							cointBet = arr[j + 2];
							cointBetFlag = true;
							break;
						}
					}

					break;
				}
			}

			// With no matching row the bet stays 0, so no gold is paid this round.
			if (!cointBetFlag)
			{
				me.errorLog("纸牌接龙,结束一局接龙,cardSolitairePointsTransfer中未找到倍率配置", isTriggerAd);
			}
		}

		//新档位积分换算
		int selectIndex = getEnterRate2Index();
		int enterRate = (int)_d.enterRate2;
		float scoreRate = enterRate;
		// The score multiplier is the cardSolitaireScoreRate entry at the same index as the
		// matching rate key, or its first entry if that array is shorter; with no matching key it
		// stays equal to the integer rate.
		for (int i = 0; i < GGlobal.cardSolitaireRateFree.Length; i++)
		{
			if (GGlobal.cardSolitaireRateFree[i].key == enterRate)
			{
				var rateArr = GGlobal.cardSolitaireScoreRate;
				if (i >= 0 && i < rateArr.Length)
				{
					scoreRate = rateArr[i];
				}
				else
				{
					scoreRate = rateArr[0];
				}
			}
		}
		
		// Gold uses the raw points before scaling: bet 5, points 120, rate 2 gives 1200.
		int totalRewardCoin = cointBet * points * enterRate;

		// Only the scaled points go into accPoints; for example 120 at multiplier 1.5 adds 180.
		points = (int) GGameUtils.ChinaRound(points * scoreRate);
		_d.accPoints = _d.accPoints + points;
		
		//发奖励
		if (totalRewardCoin > 0)
		{
			_d.accCoin = _d.accCoin + totalRewardCoin;
			hme.hrole.addCurrency(CurrencyType.Gold, totalRewardCoin, KlondikeWayType);
		}

		int extraRewardId = 0;
		// The extra reward is tested on raw points and picked by the rate's tier index.
		if (triggerExtraReward && GGlobal.cardSolitaireExtraRewards.Length != 0)
		{
			extraRewardId = GGlobal.cardSolitaireExtraRewards[selectIndex];
			me.bag.addReward(extraRewardId, KlondikeWayType);
		}

		Ctrl.log("纸牌接龙,结束一局接龙,cointBet,points,enterRate,changeFlag,totalRewardCoin,extraRewardId",
		cointBet, points, enterRate, GGlobal.cardSolitaireScoreChangeFlag,totalRewardCoin,extraRewardId);
		return true;
	}

	/// <summary>
	/// 是否触发额外奖励
	/// </summary>
	/// <param name="point"></param>
	/// <returns></returns>
	private bool isTriggerExtraReward(int point)
	{
		// Because FinishGame clamps high scores to exactly this sum, any score at or above the max
		// triggers the extra reward.
		if (point >= GGlobal.cardSolitairePointsMax + GGlobal.cardSolitairePointsMaxExtra)
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// 收到结束
	/// </summary>
	public void OnFinishGame(int points)
	{
		// Receives the clamped but unscaled points; the display score is scaled here with
		// GetRealRate.
		_lastPoints = points;

		HGameUI.klondikeInner.FinishGame();
		scoreToShow = (int)GGameUtils.ChinaRound(_lastPoints * HGameC.player.cardSolitaire.GetRealRate());

		var needRate = GGlobal.cardSolitaireScoreChangeFlag;
		// GetScoreGold defaults the bet to 0 when no row matches the ad layer and level.
		var goldNum = needRate ? GetScoreGold(_lastPoints) : 0;

		if (scoreToShow > 0)
		{
			var rate = (int)_d.enterRate2;
			var enterRateIndex = getEnterRate2Index();
			SList<ItemData> rewards = new SList<ItemData>();
			// The extra reward shown compares the scaled display score with the max times the
			// integer rate.
			if (GGlobal.cardSolitaireExtraRewards.Length != 0 &&
			    scoreToShow >= GGameUtils.ChinaRound(GGlobal.cardSolitairePointsMax * rate))
			{
				foreach (var e in RewardConfig.get(GGlobal.cardSolitaireExtraRewards[enterRateIndex]).items)
				{
					rewards.add(hme.hbag.createItem(e.key, e.value));
				}
			}


			if (goldNum > 0)
			{
				// Shown gold is the score gold times the integer rate, matching the bet × points ×
				// rate paid in CheckFinishGame when the config matches. It is merged into an
				// existing gold item from the extra reward, or added as a new one.
				int gold = (int) GGameUtils.ChinaRound(goldNum * rate);
				int id = ((CurrencyConfig)GCurrencyConfig.getG(CurrencyType.Gold)).bindItemID;
				bool hasGold = false;
				foreach (var item in rewards)
				{
					if (item.id == id)
					{
						item.num += gold;
						hasGold = true;
					}
				}
				if (!hasGold)
				{
					rewards.add(hme.hbag.createItem(id, gold));
				}
			}
			// Runs when the reward panel closes: if the activity can no longer be joined an alert
			// is shown; otherwise the lobby is reopened if hidden.
			HGameUI.klondikeAwesome.setHideOverCall(() =>
			{
				if (!hme.hactivity.checkCanJoinActivityForG(ActivityType.CardSolitaire, false))
				{
					HGameUI.alert2.showAlert1(string.Empty, GTextEnum.Activity_end, GTextEnum.Ok);
					return;
				}
				if (HGameUI.klondike.isShow==false)
				{
					HGameUI.klondike.Open2(true);
				}
				return;
			});
			HGameUI.klondikeAwesome.Open2(true, rewards, _lastPoints);
			GamePlusLog.Instance.LogReward(rewards, "klondike");
		}
		else
		{
			if(hme.hactivity.checkCanJoinActivityForG(ActivityType.CardSolitaire,false)&&HGameUI.klondike.isShow==false)
				HGameUI.klondike.Open2(true);
		}
		
		// Counts every finished round, including zero-score ones; onDaily resets the stored value
		// to 0.
		var rewardCount = GetTodayRewardCount();
		HGameC.player.hsystem.setFuncSaveKeepIntInt(CardSolitaireFuncId, TodayRewardSaveFlag, ++rewardCount);
		
		// 上报
		((EventLog)EventTracker.Instance()).Add("klondike_reward_points", _lastPoints)
			.Add("klondike_reward_gold", goldNum)
			.Add("klondike_reward_count", rewardCount)
			.LogEvent("klondike_reward");
	}

	public int GetTodayRewardCount()
	{
		return HGameC.player.hsystem.getFuncSaveKeepIntInt(CardSolitaireFuncId, TodayRewardSaveFlag);
	}

	/// <summary>
	/// Uses the same ad-layer and level table lookup as CheckFinishGame and returns bet × score, or
	/// 0 when no row matches.
	/// </summary>
	public int GetScoreGold(int score)
	{
		int isTriggerAd = hme.advertise.getAdLayerType(CardSolitaireFuncId,AdvertiseType.gemAdGame);
		int levelLevel = hme.hrole.getHPartData().levelLevel;
		int num = 0;
		for (int i = 0; i < GGlobal.cardSolitairePointsTransfer.Length; i++)
		{
			var arr = GGlobal.cardSolitairePointsTransfer[i];
			if (isTriggerAd == arr[0])
			{
				for (int j = 1; j < arr.Length; j = j + 3)
				{
					if (levelLevel >= arr[j] && (levelLevel < arr[j + 1] || arr[j + 1] == -1))
					{
						num = arr[j + 2];
						break;
					}
				}

				break;
			}
		}

		return num * score;
	}

	/// <summary>
	/// 看广告
	/// </summary>
	public void FinishAd()
	{
		//广告缩短冷却

		_d.nextOpenTime -= getAdCD()*1000;
		// The ad cooldown is in seconds and nextOpenTime in milliseconds; the result is clamped so
		// it never goes below 0.
		if (_d.nextOpenTime < 0)
		{
			_d.nextOpenTime = 0;
		}
	}

	/// <summary>
	/// 获取广告cd
	/// </summary>
	/// <returns></returns>
	public long getAdCD()
	{
		var isTriggerAd = hme.advertise.getAdLayerType(CardSolitaireFuncId,AdvertiseType.gemAdGame) ;
		// Default of 1800 seconds when no cardSolitaireAdSpeed entry matches the current ad layer.
		long cd = 30 * 60;
		for (int i = 0; i < GGlobal.cardSolitaireAdSpeed.Length; i++)
		{
			if (GGlobal.cardSolitaireAdSpeed[i].key == isTriggerAd)
			{
				cd = GGlobal.cardSolitaireAdSpeed[i].value;
				break;
			}
		}

		return cd;
	}

	/// <summary>
	/// 消耗核查
	/// </summary>
	/// <returns></returns>
	public bool CheckBuyProp(int shopId)
	{
		GCoinShopConfig config = GCoinShopConfig.getG(shopId);
		if (config == null)
		{
			me.warnLog("接龙道具购买失败,不存在的shopid", shopId);
			return false;
		}

		// A result of 0 means no reward entry matches the current ad layer.
		int rewardId = shopRewardId(config.layerRewardID);
		if (rewardId <= 0)
		{
			me.warnLog("接龙道具购买失败,不存在的奖励id", shopId);
			return false;
		}

		// Stored in the field so BuyProp and LogBuyProp can report it later; the amount charged is
		// this base value scaled by the current round's rate.
		cost = currencyCost(config.layerCost);
		int totalCost = (int)GGameUtils.ChinaRound(cost.value * _d.enterRate2);
		if (!hme.hrole.hasCurrency(cost.key, totalCost))
		{
			me.warnLog("接龙道具购买失败,货币不足",cost.key,totalCost,_d.enterRate2);
			return false;
		}

		hme.hrole.costCurrency(cost.key, totalCost, KlondikeWayType);
		me.bag.addReward(rewardId, KlondikeWayType);
		Ctrl.log("购买了一次纸牌接龙道具",cost.key, totalCost, _d.enterRate2);
		return true;
	}

	/// <summary>
	/// 套牌魔法棒
	/// </summary>
	/// <param name="shopId"></param>
	public void BuyProp(int shopId)
	{
		if (!CheckBuyProp(shopId))
		{
			return;
		}

		var work = new BuyCardSolitairePropCWData();
		work.shopId = shopId;
		GameC.offline.addOfflineWork(work);
		GCoinShopConfig config = GCoinShopConfig.getG(shopId);
		int rewardId = shopRewardId(config.layerRewardID);
		hme.dispatch(GameEventType.KlondikeBuyPropSuccess, RewardConfig.get(rewardId).getShowItems());
		if (shopId == GGlobal.cardSolitaireMagicStickShopId)
		{
			//接龙魔法棒
			GamePlusLog.Instance.GpLogGoldSpend("gold_buy_prop", cost.value,shopId.ToString(),"solitaire_magic_want");
		}
		else if (shopId == GGlobal.cardSolitaireShuffleShopId)
		{
			GamePlusLog.Instance.GpLogGoldSpend("gold_buy_prop", cost.value, shopId.ToString(), "solitaire_wash_cards");
		}
	}

	public void LogBuyProp(SList<ItemData> rewards)
	{
		// Nothing is logged until a purchase check has set cost.
		if (cost == null)
		{
			return;
		}

		foreach (var e in rewards)
		{
			if (e.id == GGlobal.cardSolitaireMagicStickProp || e.id == GGlobal.cardSolitaireShuffleProp)
			{
				// 上报
				((EventLog)EventTracker.Instance()).Add("currency", cost.key)
					.Add("currencyNum", cost.value)
					.Add("itemId", e.id)
					.Add("itemNum", e.num)
					.LogEvent("cardSoBuyProp");
			}
		}
	}

	/// <summary>
	/// Has no break, so when several entries match the ad layer the last one wins; returns 0 when
	/// none match.
	/// </summary>
	public int shopRewardId(DIntData[] source)
	{
		int isTriggerAd = hme.advertise.getAdLayerType(CardSolitaireFuncId,AdvertiseType.gemAdGame);

		int num = 0;
		foreach (var arr in source)
		{
			if (arr.key == isTriggerAd)
			{
				num = arr.value;
			}
		}

		return num;
	}

	/// <summary>
	/// Takes the first row shaped [ad layer, currency key, amount] whose layer matches; rows
	/// shorter than 3 are skipped.
	/// </summary>
	public DIntData currencyCost(int[][] source)
	{
		DIntData cost = new DIntData();
		int triggerAd = hme.advertise.getAdLayerType(CardSolitaireFuncId,AdvertiseType.gemAdGame);
		foreach (int[] arr in source)
		{
			if (triggerAd == arr[0] && arr.Length >= 3)
			{
				cost.key = arr[1];
				cost.value = arr[2];
				break;
			}
		}

		return cost;
	}

	public long cowntDown()
	{
		// Negative while the cooldown is running; with 1000 ms left it returns -1000.
		return DateControl.getTimeMillis() - _d.nextOpenTime;
	}

	/// <summary>
	/// 领取积分奖励
	/// </summary>
	/// <param name="index"></param>
	public void GetPointReward(int index)
	{
		if (!hme.hsystem.checkOnline(true))
		{
			return;
		}

		// Milestone index, bounds, already-claimed and point checks all pass before the request is
		// sent; the claim is recorded only in OnGetPointReward when the response arrives.
		SList<int> list = scoreSectionTool.needScoreDic.get(CardSolitaireFuncId);
		if (index < 0 || index >= list.Count)
		{
			me.warnLog("接龙积分领奖,index不正确",index);
			return;
		}

		if (_d.pointRewardRecord.contains(index))
		{
			me.warnLog("接龙积分领奖,已领取过",index);
			return;
		}

		int needScore = list[index];
		if(_d.accPoints<needScore)
		{
			me.warnLog("接龙积分领奖,积分未达到",index,needScore,_d.accPoints);
			return;
		}

		hme.hrole.delayRefreshCoin.reStart();
		GetSolitairePointRewardRequest.create(index).send();
	}
	/// <summary>
	/// 收到领取积分奖励
	/// </summary>
	/// <param name="index"></param>
	public void OnGetPointReward(int index)
	{
		_d.pointRewardRecord.add(index);
		hme.dispatch(GameEventType.KlondikeAccCoinChange, index);
	}

	/// <summary>
	/// 刷新累计积分
	/// </summary>
	/// <param name="totalScore"></param>
	public void OnRefreshTotalScore(long totalScore)
	{
		tempScore = 0;
		// The server total replaces the local one, and the pending tempScore is cleared so
		// GetGroupScore does not count it twice.
		_d.totalPoints = totalScore;
		hme.dispatch(GameEventType.solitaireTotalScoreUpdate);
	}

	/// <summary>
	/// 获取集团总积分
	/// </summary>
	public long GetGroupScore()
	{
		return tempScore + _d.totalPoints;
	}
	
	/// <summary>
	/// 是否已领取该节点奖励
	/// </summary>
	public bool IsGetPointReward(int index)
	{
		return _d.pointRewardRecord.contains(index);
	}
	
	/// <summary>
	/// 获取需要显示的倍率
	/// </summary>
	/// <returns></returns>
	public int GetShowRate()
	{
		// Adds 0.5 before truncating, so 1.5 shows as 2 and 1.4 as 1.
		return (int)(_d.enterRate2 + 0.5f);
	}

	/// <summary>
	/// 获取需要计算的倍率
	/// </summary>
	/// <returns></returns>
	public float GetRealRate()
	{
		// Maps the rounded rate to its score multiplier; with keys [1,2,5] and multipliers
		// [1,1.5,3], a rate of 2 returns 1.5. With no matching key the rate itself is returned.
		var rate = GetShowRate();
		for (int i = 0; i < GGlobal.cardSolitaireRateFree.Length; i++)
		{
			if (GGlobal.cardSolitaireRateFree[i].key == rate)
			{
				var rateArr = GGlobal.cardSolitaireScoreRate;
				if (i >= 0 && i < rateArr.Length)
				{
					return rateArr[i];
				}
				else
				{
					return rateArr[0];
				}
			}
		}

		return rate;
	}
	
	/// <summary>
	/// 初始化分数段工具
	/// </summary>
	public void InitScoreSectionTool()
	{
		scoreSectionTool = new ScoreSectionTool();
		// The config must be registered before MakeSectionTool builds the sections.
		scoreSectionTool.InitOneConfig(CardSolitaireFuncId, GGlobal.cardSolitaireGroupPointsRewards);
		scoreSectionTool.MakeSectionTool();
	}
	
	
}
