/*
 * Keeps a player's purchase state in StorePartData and handles two kinds of purchase: real-money
 * charge results and in-game currency shop buys. EndCharge is the entry point for a charge result.
 * It drops repeats by order time and passes the result to the other player parts. On success it
 * updates the running charge statistics, logs analytics and sets post-payment level flags, and
 * OnServerPurchased then reacts according to the goods type. buyShopItem prices an item by shop
 * type, spends the currency and grants the reward, and the OffLine wrappers also queue an offline
 * work record of the same action. The class also tracks the growth fund, props pre-bought for a
 * level, one pending auto-buy, and per-day charge totals that can be queried over day windows.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ShineEngine;
using TriPeaks.Global;
using TriPeaks.Card;
using TriPeaks.UI;
using Logic.Bean;
using Assets.GamePlus.utils;
using Tripeaks.Utils;
using Tripeaks.Utils.bean;
using src.hotfix.logUtils;
using GamePlus.Analysis;
using GamePlus.utils;
using GamePlus.manager;


/// <summary>
/// Nearly every method reads hme or _d, so setMe and setData must both run before any of them is
/// used.
/// </summary>
public class StorePart:PlayerBasePart
{
	/** 游戏对象 */
	public HPlayer gme;
	/// <summary>
	/// Part data set by setData; afterReadData guarantees growthReward is non-null after loading.
	/// </summary>
	StorePartData _d;
	/// <summary>
	/// Positional arguments stored by addAutoBuy and read by index in doCheckAutoBuy; checkAutoBuy
	/// resets it to null after every check.
	/// </summary>
	private int[] _autoBuyArgs;
	public HPlayer hme;
	/// <summary>
	/// Set to true after every valid charge; nothing in this class resets it.
	/// </summary>
	public bool enterLevelBuy;
	/// <summary>
	/// Shop (market) id recorded by BuyCurShopId before a purchase; EndCharge passes it to
	/// CheckCanDouble as the market id.
	/// </summary>
	private int curBuyShopId;
	/// <summary>
	/// Sent as purchase_enter in the recharge event only while LogOperationsActivity1Id is not
	/// positive.
	/// </summary>
	public string LogPurchaseEnter;

	public override void  setMe(Player player)
	{
		base.setMe(player);
		
		// The explicit cast throws if the player is not an HPlayer, so every later hme access
		// relies on this succeeding.
		hme=(HPlayer)player;
	}
	
	/** 设置数据(remain) */
	public override void setData(BaseData data)
	{
		base.setData(data);
		
		// The cast throws for any other data type; the getters below return this same instance.
		_d=(StorePartData)data;
	}

	public StorePartData getGPartData()
	{
		return _d;
	}

	public override void construct()
	{
	}
	
	protected override void beforeMakeData()
	{
	}

	public override void init()
	{
	}

	public override void dispose()
	{
	}
	
	public override void afterReadData()
	{
		// Saved data may lack the set, and getGrowthReward, isFoundReceived, isGrowthOpen and
		// HasRedPoint all call contains or size on it without a null check.
		if(_d.growthReward==null)
		{
			_d.growthReward=new IntSet();
		}
	}

	public override void onFunctionOpen(int id)
	{
	}

	public override void onFunctionClose(int id)
	{
	}

	
	public StorePartData getHPartData()
	{
		return _d;
	}
	
	protected override BaseData createPartData()
	{
		return new StorePartData();
	}
	
	public void BuyCurShopId(int shopId)
	{
		// Must be called before the charge result arrives, because EndCharge reads this value to
		// decide whether the goods count toward double recharge.
		curBuyShopId = shopId;
	}
	public void  EndCharge(ChargeResultData _result)
	{
		// The timeout is cancelled, the result logged and the network-delay indicator hidden
		// before the duplicate check, so the UI is released even for a repeated callback.
		HGameC.purchase.CancelTimeout(_result);
		DebugLog(_result);
		GameC.ui.showNetDelay(false);

		// The order time, as a string, is the deduplication key in playerSave. A second callback
		// with the same order time returns here before any part, statistic or event is touched.
		if (HGameC.playerSave.hasString(_result.orderTime.ToString()))
		{
			ShineEngine.Ctrl.log($"重复的内购信息回调 goodId:{_result.goodId}");
			return;
		}
		
		// The key is written whether or not the result is valid, so a failed result with a given
		// order time also blocks a later one with the same time.
		HGameC.playerSave.setString(_result.orderTime.ToString(), "EndCharge");
		
		// These handlers run for valid and failed results alike; among the handlers defined in
		// this class, only checkBuyClover tests isValid itself.
		CheckFoundBuy(_result); //设置成长基金购买标记
		hme.escape.endCharge(_result);  //盗贼忙碌充值加值
		hme.subscribe.BuyRefSubInfo(_result); //订阅卡充值
		hme.piggyBank.endCharge(_result); //小猪存钱罐
		hme.blackJack.EndCharge(_result); //21点
		hme.building.EndCharge(_result); //建筑小游戏
		hme.treasureHunt2.afterRemoveAdsBuy(_result); //宝箱大挑战去广告
		hme.dlc.endCharge(_result); //dlc充值,包含jackpot和暗店
		hme.npcBranch.EndCharge(_result); //夺宝支线小游戏
		hme.decorate.EndCharge(_result); //广告礼包换装饰
		hme.prerogative.endCharge(_result); //特权
		hme.activityBattlePass.endCharge(_result);//Battle Pass充值
		hme.miniGame.endCharge(_result); //收集小游戏
		hme.periodicGift.endCharge(_result); //一元周期礼包运营
		checkBuyClover(_result); //幸运幻轮四叶草

		// Set before the logging below runs.
		PlayerUtil.UnqueTypeId = _result.unqueTypeId;

		// RefreshPlayerData must run before Log and LogThinkData. Log compares thresholds against
		// the new accumulated total, and LogThinkData derives charge_amount_before by subtracting
		// the price from that total.
		if (_result.isValid)
		{
			RefreshPlayerData(_result);
			Log(_result);
			
			HGameC.player.store.LogThinkData(_result.goodId, 2, _result.unqueTypeId);

			// Falls back to false when the result carries no subscription info.
			var isTrial = _result.subscribeInfo?.isTrialPeriod ?? false;
			GamePlus.manager.SdkMnager.valdazoSup.LogEventPurchase(_result.goodId, _result.isTester, isTrial, _result.remark);
			HGameC.player.store.LogThinkDataAF(_result.goodId, _result.isTester, isTrial, _result.orderId);

			// The goods id enters chargeTimes only when the goods and the shop chosen through
			// BuyCurShopId are double-eligible and the double activity is running. IsDouble then
			// stops treating those goods as a first purchase.
			if (CheckCanDouble(_result.goodId, curBuyShopId) && IsDoubleRechargeOpen())
			{
				_d.chargeTimes.add(_result.goodId);
			}

			enterLevelBuy = true;
			
			// Post-payment settings come from the global level config keyed by the current test
			// type and 1.
			var mapLevelConfig = GMapLevelGlobalConfig.getG(HGameC.player.hrole.getNewAbnTestType(),1);
			var storeConfig = GRmbShopConfig.getG(_result.goodId);
			// Type 4 goods skip the easy-level, script-level and difficulty settings below
			// entirely.
			if (storeConfig.type!=4)
			{
				// The easy-level count is stored and event 614 dispatched only once the normal
				// level reaches afterPayOpenLevel. The script-level count below is stored
				// regardless of level.
				if (hme.hrole.getNormalLeveLevel()>=mapLevelConfig.afterPayOpenLevel)
				{
					Ctrl.localLog("付费后连续"+mapLevelConfig.afterPayLevelEasy+"关简单");
					HGameC.playerSave.setString("after_pay_level_easy",mapLevelConfig.afterPayLevelEasy.ToString());
					HGameC.player.dispatch(614, null);
				}
				Ctrl.localLog("付费后连续"+mapLevelConfig.afterPayLevelScript+"关剧本");
				HGameC.playerSave.setString("after_pay_level_script",mapLevelConfig.afterPayLevelScript.ToString());
				// When the goods' androidPrice reaches difficultyDynamic3Pay, two offline-kept
				// strings are stored: a flag for a reset after the next success, and the goods id.
				if (storeConfig.androidPrice>=mapLevelConfig.difficultyDynamic3Pay)
				{
					Ctrl.localLog("难度跃迁算法3 单笔付费超过配置 等待当前关通关后产生新的波动");
					HGameC.player.hsystem.saveKeepStringOffLine("dynamic_pay_reset_after_success", "true");
					HGameC.player.hsystem.saveKeepStringOffLine("dynamic_pay_goods_id", _result.goodId.ToString());
				}
			}

		}
		else
		{
			// Failure path: the fail popup receives the retry and compensate flags, and the
			// recharge event is logged at stage 3 with the remark as the failure reason.
			HGameC.purchase.ShowFail(GTextEnum.Charge_fail, _result.shouldRetry, _result.compensate);

			HGameC.player.store.LogThinkData(_result.goodId, 3, _result.unqueTypeId, _result.remark);
		}

		// Runs for valid and failed results.
		if (GGlobal.noAdGoodId == _result.goodId)
		{
			EventTracker.Instance().LogEvent("buy_noAd_pack");
		}

		//易变事件驱动
		((Player)me).dispatch(404,_result);
		
		// Runs last and for failed results too, after every part update and the 404 dispatch
		// above.
		OnServerPurchased(_result);
	}

	/// <summary>
	/// Refreshes red point 48 and then branches on the shop config type; no branch checks isValid.
	/// </summary>
	private void OnServerPurchased(ChargeResultData result)
	{
		GameC.redPoint.refreshOne(48);

		var storeConfig = GRmbShopConfig.getG(result.goodId);

		// Type 3 only logs shop_buy_success.
		if (storeConfig.type == 3)
		{
			EventTracker.Instance()
				.Add("Id", result.goodId.ToString())
				.LogEvent("shop_buy_success");
		}
		else if (storeConfig.type == 7)
		{
			// Type 7 logs a prop-card purchase with count 1 and opens the purchase-success window.
			GamePlusLog.Instance.GpLogBuyPropCard(result.goodId.ToString(), 1);


			HGameUI.purchaseSuccess.show(result, false, true);
		}
		else if (storeConfig.type == 2 || storeConfig.type == 1)
		{
			// For types 1 and 2, the reward id depends on goodType. goodType 2 reads it from
			// BundleUtil data, goodType 1 from GBundleConfig, and any other goodType leaves it at
			// 0.
			var rewardId = 0;
			if (result.goodType == 2)
			{
				// 打点 金角大王
				rewardId = BundleUtil.Instance.GetData(result.unqueTypeId, result.goodType).rewardId;
			}
			else if (result.goodType == 1)
			{
				// 打点 广告礼包
				rewardId = GBundleConfig.getG(result.unqueTypeId).rewardID;
			}
			EventTracker.Instance()
				.Add("ItemId", result.unqueTypeId.ToString())
				.Add("Id", result.goodId.ToString())
				.LogEvent("bundle_buy_success");

			// The bundle is removed from BundleUtil before the reward popup opens.
			BundleUtil.Instance.RemoveCharged(result.unqueTypeId, result.goodType);
			// The show items are deep-cloned, so the multiplication below changes only the copy
			// and not the shared reward config. For example, 100 of an item with coefficient 3 is
			// shown as 300.
			var showItems = GGameUtils.deepClone(RewardConfig.get(rewardId).getShowItems());
			foreach (var item in showItems)
			{
				// 满足数量翻倍条件
				int coe = hme.bundle.getNumCoefficient(item.id);
				item.num *= coe;
			}

			//奖励弹窗优化
			HGameUI.awesomeItem.Open2(true, showItems, false, 111);
		}
		
		else if (storeConfig.type == 4)
		{
			// Type 4 only logs VIP_buy_success.
			EventTracker.Instance()
				.Add("goodId", result.goodId.ToString())
				.LogEvent("VIP_buy_success");
		}

		else if (storeConfig.type == 10)
		{
			// 运营活动五之购买记录
			EventTracker.Instance()
				.Add("Id", result.goodId.ToString())
				.LogEvent("fail_bundle_buy_success");

			// 运营活动五之购买
			HGameC.playerSave.setBool(string.Format("fail_bundle_{0}", result.goodId), true);
			// Marks this type 10 goods as bought, then reads the flags of the two configured
			// fail-bundle goods. Only when both are set is the faile_bundle value reset to 0 and
			// event 559 dispatched; event 560 is dispatched for every type 10 purchase.
			var fail_bundle1 = HGameC.playerSave.getBool(string.Format("fail_bundle_{0}", HGameC.playerUtil.failBundle1GoodId));
			var fail_bundle2 = HGameC.playerSave.getBool(string.Format("fail_bundle_{0}", HGameC.playerUtil.failBundle2GoodId));
			if (fail_bundle1 && fail_bundle2)
			{
				HGameC.playerSave.setStringLong("faile_bundle", 0);
				((Player)me).dispatch(559, null);
			}
			((Player)me).dispatch(560, null);  //抛出购买事件
		}
		else if (storeConfig.type == 9 && !Singleton<PersonalAdventureControl>.Instance.IsInPersonalAdventure)
		{
			// Type 9 closes other windows unless a personal adventure is in progress.
			WinManager.Instance.CloseOther();
		}

		// Looks up the store entry by unqueTypeId. A card-pack event is logged only while activity
		// 488 can be joined.
		var goodConfig = GRmbShopStoreConfig.getG(result.unqueTypeId);
		if (goodConfig?.activityItems != null && goodConfig.activityItems.Length > 0 && hme.hactivity.checkCanJoinActivityForHasJoin(488, false, true,false))
		{
			foreach (var ii in  goodConfig.activityItems)
			{
				// Only entries with at least three values whose first value is 488 are logged, as
				// "second,third".
				if (ii.Length >= 3 && ii[0]== 488)
				{
					EventTracker.Instance().Add("cardpack_item", $"{ii[1]},{ii[2]}").Add("goods_id",result.goodId).LogEvent("purchase_get_cardpack");
				}
			}
		}
		
	}

	/// <summary>
	/// Converts the incoming ChargeInfo to ChargeInfoData and queues an offline work record with
	/// the same data and flag. It then applies the change locally through the private overload.
	/// </summary>
	public void SaveChargeInfo(ChargeInfo chargeInfo,bool isAdd)
	{
		var csChargeInfo = new ChargeInfoData
		{
			goodIdCnm = chargeInfo.GoodIdCnm,
			playerId = chargeInfo.playerId,
			bundleIdCnm = chargeInfo.BundleIdCnm,
			typeCnm = chargeInfo.TypeCnm,
			productId = chargeInfo.productId,
			time = chargeInfo.time,
			remark = chargeInfo.remark
		};
		var work = new SaveChargeInfoCWData
		{
			chargeInfo = csChargeInfo,
			isAdd = isAdd
		};
		GameC.offline.addOfflineWork(work);
		SaveChargeInfo(csChargeInfo,isAdd);

	}
	private void SaveChargeInfo(ChargeInfoData  chargeInfo,bool isAdd)
	{
		// One entry is kept per productId. Any existing entry is removed first, so isAdd false
		// deletes the entry and isAdd true replaces it.
		if (_d.chargeInfos.get(chargeInfo.productId) is not null)
		{
			_d.chargeInfos.remove(chargeInfo.productId);
		}

		if (isAdd)
		{
			_d.chargeInfos.put(chargeInfo.productId, chargeInfo);
		}
     
	}

	public ChargeInfo GetChargeInfo(string productId)
	{
		// Returns null for an unknown productId; otherwise it returns a new ChargeInfo built from
		// the stored fields, not the stored object.
		var tmp = _d.chargeInfos.get(productId);
		if (tmp is null)
		{
			return  null;
		}
		return new ChargeInfo
		{
			GoodIdCnm = tmp.goodIdCnm,
			playerId = tmp.playerId,
			BundleIdCnm = tmp.bundleIdCnm,
			TypeCnm = tmp.typeCnm,
			productId = tmp.productId,
			time = tmp.time,
			remark = tmp.remark
		};
	}

	private void RefreshPlayerData(ChargeResultData _result)
	{
		// Every amount recorded here uses the goods' iosPrice.
		var storeConfig = GRmbShopConfig.getG(_result.goodId);

		var time = DateControl.getTimeMillis();
		
		// Runs before the total is increased, so this log receives the pre-purchase total together
		// with the new price.
		FbEventLog.Instance.Log_fb_aeo_buy_7dollar(_d.accCharge,storeConfig.iosPrice);
		_d.accCharge += storeConfig.iosPrice;
		_d.adLayerAccCharge += storeConfig.iosPrice;
		
		_d.totalChargeTimes++;
		// Keeps the largest single price seen so far.
		_d.totalMaxCharge = Mathf.Max(_d.totalMaxCharge, storeConfig.iosPrice);
		// firstChargeTime is set only once, at the first valid charge, in milliseconds;
		// UserSetOnce mirrors it as a once-only user property.
		if (_d.firstChargeTime <= 0)
		{
			_d.firstChargeTime = time;
			SdkMnager.thinkData.UserSetOnce("first_pay_time",time);
		}

		// The price is scaled to hundredths and rounded to a whole number, for example 4.99
		// becomes 499. This integer is the key used in chargeList and chargeMoneyTimesDateMap.
		double value = GGameUtils.ChinaRound(storeConfig.iosPrice * 100,0);
		// chargeList holds at most the last 7 scaled prices. When it is full, the oldest entry is
		// removed before the new one is added.
		if (_d.chargeList.size() >= 7)
		{
			_d.chargeList.remove(0);
		}

		_d.chargeList.add((int)value);
		
		GamePlusLog.Instance.LogEventPurchase(storeConfig.iosPrice);

		hme.hrole.pushNotifyCheck();

		// An interval exists only from the second charge on. It must be computed before
		// latestChargeTime is overwritten below.
		if (_d.latestChargeTime > 0)
		{
			_d.maxChargeInterval = Math.Max(_d.maxChargeInterval, time - _d.latestChargeTime);
		}

		_d.latestChargeTime = time;
		_d.latestChargeNum = storeConfig.iosPrice;
		
		HGameC.playerUtil.ThinkDataUpdateProperty("last_charge_time");

		// The bundle part receives the time in seconds, whereas _d.latestChargeTime is in
		// milliseconds.
		HGameC.player.bundle.getHPartData().latestChargeTime = DateControl.getTimeSeconds();
		
        // The next daily reset time serves as the day key, so all charges before the same reset
        // share one key.
        var time1 = DateControl.getNextDailyTime();
        // chargeDateMap accumulates the float price per day key; getSectionCharge sums it.
        float v = _d.chargeDateMap.getOrDefault(time1, 0);
        _d.chargeDateMap.put(time1, v + storeConfig.iosPrice);

        // Per day key, counts purchases by scaled price. Two 4.99 charges on one day give {499:
        // 2}.
        var intIntMap = _d.chargeMoneyTimesDateMap.computeIfAbsent(time1, k => new IntIntMap());
        intIntMap.put((int)value, intIntMap.getOrDefault((int)value, 0) + 1);

		SdkMnager.FirebasePush.CheckCharge(_d.accCharge);
		
		
        // chargeType starts at 1 for a first type 4 purchase and at 2 for any other first
        // purchase. It moves to 3 once a purchase of the other kind follows, and 3 is never
        // changed afterwards. Example: type 4 gives 1, then type 3 gives 3.
        if (_d.chargeType > 0)
        {
            if (storeConfig.type == 4 && _d.chargeType!=1)
            {
                _d.chargeType = 3;
            }

            if (storeConfig.type != 4 && _d.chargeType==1)
            {
                _d.chargeType = 3;
            }
        }
        else
        {
            if (storeConfig.type == 4)
            {
                _d.chargeType = 1;
            }
            else
            {
                _d.chargeType = 2;
            }
        }
		
        // Refreshes the analytics properties after the statistics above have changed.
        HGameC.playerUtil.ThinkDataUpdateProperty("charge_amount");
        HGameC.playerUtil.ThinkDataUpdateProperty("charge_times");

        HGameC.playerUtil.ThinkDataUpdateProperty("layer_1");   //累计充值礼包
        HGameC.playerUtil.ThinkDataUpdateProperty("layer_2");   //商店充值次数
        HGameC.playerUtil.ThinkDataUpdateProperty("layer_4");   //VIP充值次数
        HGameC.playerUtil.ThinkDataUpdateProperty("layer_5");   //内购金礼包充值次数
        HGameC.playerUtil.ThinkDataUpdateProperty("layer_7");   //每日折扣礼包充值次数
        HGameC.playerUtil.ThinkDataUpdateProperty("layer_101"); //首充礼包充值次数
        HGameC.playerUtil.ThinkDataUpdateProperty("layer_102"); //中档保底金额充值次数
        HGameC.playerUtil.ThinkDataUpdateProperty("layer_103"); //满减折扣礼包充值次数
        HGameC.playerUtil.ThinkDataUpdateProperty("layer_104"); //折扣限时触发礼包充值次数
        HGameC.playerUtil.ThinkDataUpdateProperty("layer_201"); //签到超值购1充值次数
        HGameC.playerUtil.ThinkDataUpdateProperty("layer_202"); //成长特惠包充值次数
        HGameC.playerUtil.ThinkDataUpdateProperty("layer_203"); //限时礼包充值次数
        HGameC.playerUtil.ThinkDataUpdateProperty("layer_204"); //自选限时礼包充值次数
        HGameC.playerUtil.ThinkDataUpdateProperty("layer_205"); //至尊趣味礼包（签到超值购2）充值次数
        HGameC.playerUtil.ThinkDataUpdateProperty("layer_401"); //新手礼包充值次数
        HGameC.playerUtil.ThinkDataUpdateProperty("layer_402"); //限时倍数礼包充值次数
        HGameC.playerUtil.ThinkDataUpdateProperty("layer_403"); //关卡额度礼包充值次数
        HGameC.playerUtil.ThinkDataUpdateProperty("layer_404"); //任务礼包充值次数
        HGameC.playerUtil.ThinkDataUpdateProperty("layer_405"); //获取终身会员折扣礼包充值次数 
        HGameC.playerUtil.ThinkDataUpdateProperty("layer_501"); //每日goldwin礼包充值次数
        HGameC.playerUtil.ThinkDataUpdateProperty("layer_502"); //限时goldwin礼包充值次数
        HGameC.playerUtil.ThinkDataUpdateProperty("layer_503"); //返利礼包充值次数
        HGameC.playerUtil.ThinkDataUpdateProperty("layer_504"); //金币释放礼包充值次数
        HGameC.playerUtil.ThinkDataUpdateProperty("layer_505"); //加油建筑大王礼包充值次数
        HGameC.playerUtil.ThinkDataUpdateProperty("layer_506"); //活动礼包充值次数 
	}

	private void CheckFoundBuy(ChargeResultData _result)
	{
		// A missing config is ignored. Only type 20 goods set the growth-fund flag, which
		// getGrowthReward requires.
		var tempGood = GRmbShopConfig.getG(_result.goodId);
		if (tempGood != null && tempGood.type == 20)
		{
			_d.isBuyGrowth = true;
			// 用于时装商店刷新
			PlayerPrefs.SetInt("GrowthFound", 1);
		}
	}
	
	/// <summary>
	/// Logs every charge result. A second event is logged only when subscription info is present.
	/// </summary>
	private static void DebugLog(ChargeResultData _result)
	{
		EventTracker.Instance()
			.Add("isValid", _result.isValid)
			.Add("userId", _result.userId)
			.Add("goodId", _result.goodId)
			.Add("unqueTypeId", _result.unqueTypeId)
			.Add("goodType", _result.goodType)
			.Add("isTester", _result.isTester)
			.Add("playerID", _result.playerID)
			.Add("shouldRetry", _result.shouldRetry)
			.Add("compensate", _result.compensate)
			.Add("remark", _result.remark)
			.LogEvent("server_charge_common_end");
		// Results without a subscription end here.
		if (_result.subscribeInfo is null)
		{
			return;
		}

		EventTracker.Instance()
			.Add("isValid",_result.subscribeInfo.isTrialPeriod)
			.Add("isRefund",_result.subscribeInfo.isRefund)
			.Add("isTransfer",_result.subscribeInfo.isTransfer)
			.Add("expiresDate",_result.subscribeInfo.expiresDate)
			.Add("cltNum",_result.subscribeInfo.cltNum)
			.Add("cltTime",_result.subscribeInfo.cltTime)
			.Add("autoRenewStatus",_result.subscribeInfo.autoRenewStatus)
			.Add("originId",_result.subscribeInfo.originId)
			.Add("refreshType",_result.subscribeInfo.refreshType)
			.Add("purchaseDate",_result.subscribeInfo.purchaseDate)
			.LogEvent("server_charge_sub_end");
    }

	private void Log(ChargeResultData _result)
	{
		// Returns early when the goods have no reward or the reward uses a random list, so only
		// fixed rewards are logged.
		var shopData = GRmbShopConfig.getG(_result.goodId);

		if (shopData.rewardID <= 0)
		{
			return;
		}

		var data = RewardConfig.get(shopData.rewardID);
		if (data.randomListID > 0)
		{
			return;
		}

		// Cloned for the same reason as in OnServerPurchased. For types 1, 2 and 9, the counts are
		// multiplied by the bundle coefficient before logging.
		var showItems = GGameUtils.deepClone(data.getShowItems());
		if (shopData.type == 1 || shopData.type == 2 || shopData.type == 9)
		{
			foreach (var item in showItems)
			{
				// 满足数量翻倍条件
				int coe = hme.bundle.getNumCoefficient(item.id);
				item.num *= coe;
			}
		}

		var goodTypeConfig = GProductTypeConfig.getG(shopData.type);
		// The reward log source is "charge_" followed by the product type name.
		GamePlusLog.Instance.LogReward(showItems, "charge_" + goodTypeConfig.name, 0);

		float lastAccCharge;
		// TryParse leaves 0 when the saved value is missing or unreadable, so every threshold
		// above 0 counts as not yet passed.
		float.TryParse(HGameC.playerSave.getString("lastAccCharge"), out lastAccCharge);
		// A purchase_t event fires for every threshold t above the last logged total and below the
		// new total plus 0.2. From 9.00 to 14.99, thresholds 10 and 15 both fire, since 15 - 14.99
		// = 0.01.
		foreach (var t in GGlobal.diChargeEvent)
		{
			if (t > lastAccCharge && t - _d.accCharge < 0.2f)
			{
				EventTracker.Instance().LogEvent($"purchase_{t}");
			}
		}

		// Saving the new total keeps the same threshold from firing on a later charge.
		HGameC.playerSave.setString("lastAccCharge", _d.accCharge.ToString());
	}
	 

	private SList<ItemData> ShowItemsDouble(ChargeResultData _result, SList<ItemData> showItems)
	{
		// When IsDouble holds, returns a new list with every count doubled; otherwise returns the
		// list it was given.
		if (IsDouble(_result.goodId, _result.unqueTypeId))
		{
			SList<ItemData> newShowItems = new SList<ItemData>(showItems.length());
			foreach (var data in showItems)
			{
				ItemData itemData = new ItemData();
				itemData.id = data.id;
				itemData.num = data.num * 2;
				newShowItems.add(itemData);
			}

			showItems = newShowItems;
		}

		return showItems;
	}

	public bool buyShopItemOffLine(int type, int id, int args, int args2)
	{
		// The offline work is queued only when the local purchase succeeded, and it carries the
		// same arguments so the purchase is replayed identically.
		if (buyShopItem(type, id, args, args2))
		{
			var csData = new BuyShopItemCWData
			{
				shopType = type,
				targetID = id,
				args = args,
				args2 = args2
			};
			GameC.offline.addOfflineWork(csData);
			return true;
		}

		return false;
	}
	
	public bool buyShopItemOffLine(int type,int id,int args)
	{
		// Quantity or buy-type argument defaults to 1.
		return buyShopItemOffLine(type, id, args, 1);
	}

	/// <summary>
	/// Each shop type picks the shop config and may compute a dynamic price into costArray,
	/// clearing isLog. When isLog stays true, the fixed price in shopConfig.costCurrency is used.
	/// costArray[0] is the currency type and costArray[1] the amount. Nothing is spent before the
	/// currency check, except in type 10 with buy type 2.
	/// </summary>
	public bool buyShopItem(int type, int id, int args, int args2)
	{
		var isReward = false;
		bool isLog = true;
		int logActionType = 105;
		int rewardType = 104;
		int[] costArray = null;
		
		var mapLevel = hme.hrole.getCurRealLevelLevel2();
		GMapLevelConfig mapLevelConfig = GMapLevelConfig.getG(hme.hrole.getNewAbnTestType(), mapLevel);

		GCoinShopConfig shopConfig = null;
		switch (type)
		{
			//建筑商店
			case 1:
			{
				// Type 1 reads its shop id from the level-failed config and grants items directly,
				// because isReward is set.
				GLevelFailedConfig config = GLevelFailedConfig.getG(id);
				if (config == null)
				{
					me.warnLog("购买商店商品时,类型商店id不存在",type,id);
					return false;
				}

				shopConfig = GCoinShopConfig.getG(config.shopID);

				isReward = true;
				logActionType = 112;
				// Ids 3, 4 and 5 use the dynamic add-card cost. Ids 4 and 5 also add the add-step
				// or add-time shop price and then apply the percent discount, with integer
				// truncation: (200 + 100) * 80 / 100 = 240. Id 3 gets no discount.
				if (id == 3 || id == 4 || id == 5)
				{
					int cost = hme.hrole.getAddCardCost(mapLevelConfig, args);
					costArray = new int[2] { 1, cost };
					isLog = false;
					switch (id)
					{
						case 4:
							GCoinShopConfig shopConfig1 = GCoinShopConfig.getG(GGlobal.addStepShopId);
							costArray[1] += shopConfig1.costCurrency[1];
							costArray[1] = costArray[1] * config.discount / 100;
							break;
						case 5:
							GCoinShopConfig shopConfig2 = GCoinShopConfig.getG(GGlobal.addTimeShopId);
							costArray[1] += shopConfig2.costCurrency[1];
							costArray[1] = costArray[1] * config.discount / 100;
							break;
					}
				}

				break;
            }
            case 3://商店
			{
				shopConfig = GCoinShopConfig.getG(id);
				// Only prices in currency 1 are made dynamic. The add-card cost is multiplied by
				// the numBet entry at the index where betShopIDs matches this id, or by 1 when no
				// entry matches.
				if (shopConfig.costCurrency[0]==1)
				{
					int cost = hme.hrole.getAddCardCost(mapLevelConfig, args);
					costArray = new int[2] { 1, cost };
					GCoinShopPropConfig betPropConfig = GCoinShopPropConfig.getG(GGlobal.betAddCardItemId);
					int betNum = 1;
					for (int b=0;b<betPropConfig.betShopIDs.Length;b++)
					{
						if (betPropConfig.betShopIDs[b] == id)
						{
							betNum = betPropConfig.numBet[b];
							break;
						}
					}
					costArray[1] = costArray[1] * betNum;
					isLog = false;
				}
				logActionType = 113;
				break;
			}
			case 4:
				shopConfig = GCoinShopConfig.getG(id);
				// Undo cost is the level's undo cost, times the prop price multiplier, times the
				// numBet entry matched through betShopIDs.
				int costUndo = getUndoCost(mapLevelConfig, args);
				costUndo *= hme.hrole.getPropPriceBet();
				costArray = new int[2] { 1, costUndo };
				GCoinShopPropConfig undoPropConfig = GCoinShopPropConfig.getG(GGlobal.betUndoItemId);
     
				int times = 1;
				for (int i=0;i<undoPropConfig.betShopIDs.Length;i++)
				{
					if (undoPropConfig.betShopIDs[i] == id)
					{
						times = undoPropConfig.numBet[i];
						break;
					}
				}
				costArray[1] = costArray[1] * times;
				logActionType = 114;
				isLog = false;
				break;
			//道具商店
			case 5:
			{
				// args is the level used for the lookup. Unless that level's useType is 14 or 11,
				// the normal level's config is used instead.
				mapLevel = hme.hrole.getRealMapLevelLevel(args);
				mapLevelConfig = GMapLevelConfig.getG(hme.hrole.getNewAbnTestType(), mapLevel);

				shopConfig = GCoinShopConfig.getG(id);

				logActionType= 115;
				rewardType = 117;
				var pItems = RewardConfig.get(shopConfig.rewardID).items;
				int cost = shopConfig.costCurrency[1];
				if (mapLevelConfig.useType!=14 && mapLevelConfig.useType!=11)
				{
					mapLevel = hme.hrole.getNormalRealLevelLevel();
					mapLevelConfig = GMapLevelConfig.getG((hme.hrole.getNewAbnTestType()), mapLevel);
				}
				var propCosts = new int[0];
				var type3 = hme.hrole.getAbnTestType();
				propCosts = mapLevelConfig.GetPrePropCosts(type3);
				// The price is the entry of GetPrePropCosts at the index where levelItems equals
				// the first reward item. When no index matches, the shop's own price remains.
				for (int i = 0; i < mapLevelConfig.levelItems.Length; i++)
				{
					if (mapLevelConfig.levelItems[i] == pItems[0].key)
					{
						cost = propCosts[i];
						break;
					}
				}
				var gItemConfig = GItemConfig.getG(pItems[0].key);
				// The first use action of the item selects the log action type: 118 gives 351, 101
				// gives 352, 122 gives 353, and anything else keeps 115.
				if (gItemConfig.useActions.Length > 0 && gItemConfig.useActions[0].Length>0)
				{
					if (gItemConfig.useActions[0][0] == 118)
					{
						logActionType = 351;
					}else if (gItemConfig.useActions[0][0] == 101)
					{
						logActionType = 352;
					}else if (gItemConfig.useActions[0][0] == 122)
					{
						logActionType = 353;
					}
				}

				// args2 is the quantity, so the unit cost is multiplied by it.
				costArray = new int[2]{1,cost*args2};
				isLog = false;

				break;
			}
			//万能按钮
			case 6:
			{
				shopConfig = GCoinShopConfig.getG(id);
				logActionType = 115;
				rewardType = 118;

				var pItems = RewardConfig.get(shopConfig.rewardID).items;
				var wildItems = pItems[0];

				// A dynamic wild cost is used only when the first reward item's first use action
				// is 100; otherwise the fixed shop price applies.
				if (GItemConfig.getG(wildItems.key).useActions[0][0] == 100)
				{
					var needBuyCount = hme.hrole.needBuyCount(new int[] { 100 });
					isLog = false;
					costArray = new int[2]{1,getWildCost(args, needBuyCount)};
				}
				break;
			}
			//探险副本体力商店
			case 9:
			{
				GAdventureEnergyShopConfig aesConfig = GAdventureEnergyShopConfig.getG(id);
				// Only adventure energy shop entries of type 2 can be bought here.
				if (aesConfig.type != 2)
				{
					me.warnLog("购买商店商品时,探险副本商店id错误",type,id);
					return false;
				}

				shopConfig = GCoinShopConfig.getG(aesConfig.coinShopId);
				
				logActionType = 250;
				rewardType = 250;
				break;
            }
            case 10://翻翻牌对对消
				{
                    int functionId = args;
                    GFlopCardsMainConfig gFlopCardsMainConfig = GFlopCardsMainConfig.getG(functionId);
                    if (gFlopCardsMainConfig == null)
                    {
                        me.errorLog("购买商店商品时,翻翻牌对对消功能id错误,shopType,functionId", type, functionId);
                        return false;
                    }
                    logActionType = 263;
                    rewardType = 263;
                    int shopType = id;                   //点击商店的类型（1RMB现金，2金币）
                    int buyType = args2;                 //所购买商品是RMB还是金币（1RMB，2金币）

                    // Buy type 1 looks up the shop config by the id argument and continues to the
                    // common payment below. Buy type 2 spends buyStepPrice in currency 1 and
                    // returns at once, granting no reward item.
                    switch (buyType)
                    {
                        case 1:
                            {
                                shopConfig = GCoinShopConfig.getG(shopType);
                                if (shopConfig == null)
                                {
                                    me.warnLog("翻牌对对消购买商店商品时,不存在的shopid,functionId,shopType,shopId,buyType", functionId, type, shopType, buyType);
                                    return false;
                                }
                            }
                            break;
                        case 2:
                            {
                                int price = gFlopCardsMainConfig.buyStepPrice;
                                if (!me.role.hasCurrency(1, price))
                                {
                                    me.warnLog("翻牌对对消,游戏内购买,金币不足,functionID,type,price", functionId, type, price);
                                    return false;
                                }
                                me.role.costCurrency(1, price, 263);

                                Ctrl.log("翻牌对对消,游戏内购买步数完成,functionId,shopType,buyType,consumeCoinNum", functionId, type, buyType, price);

                                return true;
                            }
                    }
                }
                break;
		}

		// Fixed-price path.
		if (isLog)
		{
			costArray = shopConfig.costCurrency;
		}

		var type2 = costArray[0];
		var value = costArray[1];

		// Fails without changing anything when the player cannot pay.
		if (!me.role.hasCurrency(type2, value))
		{
			me.warnLog("购买商店商品时,货币不足",type,id);
			return false;
		}

		me.role.costCurrency(type2, value, logActionType);

		// isReward items go through the item container's use handler and raise quest event 114 per
		// item; other shop types add the reward to the bag with rewardType as the source.
		if (isReward)
		{
			//创建奖励
			foreach (var item in RewardConfig.get(shopConfig.rewardID).items)
			{
				((Player)hme).func.getBaseItemContainerTool(1).onUseItemResult(item.key, item.value, true);

				//任务监听
				me.quest.taskEvent(114, new int[] { item.key, item.value });
			}
		}
		else
		{
			me.bag.addReward(shopConfig.rewardID, rewardType);
		}

		return true;
	}
	
	/// <summary>
	/// 获取万能卡价格
	/// </summary>
	public int getWildCost(int args, int needBuyCount)
	{
		// The base cost is multiplied by discount 3, truncated to an integer, then multiplied by
		// the number needed: 50 * 0.8 = 40, and 40 * 2 = 80.
		return (int)(getWildCost1(args) * hme.hrole.getDiscount(3)) * needBuyCount;
	}

	public int getWildCost1(int args)
	{
		// The level that sets the price depends on the current level's useType. Type 3 uses the
		// daily challenge's main level and its itemPriceRadio, type 15 the normal level, and types
		// 18 and 20 the nightmare level.
		float priceRadio = 1;
		var mapLevel = hme.hrole.getCurRealLevelLevel2();
		GMapLevelConfig mapLevelConfig = GMapLevelConfig.getG(hme.hrole.getNewAbnTestType(), mapLevel);
		if (mapLevelConfig.useType == 3)
		{
			mapLevelConfig=GMapLevelConfig.getG(hme.hrole.getNewAbnTestType(),hme.dailyChallenge.getHPartData().dailyChallengeDO.mainLevelLevel);
			priceRadio = GActivityDailyChallengeConfig.getConfig().itemPriceRadio;
		}else if (mapLevelConfig.useType == 15)
		{
			mapLevel=hme.hrole.getNormalRealLevelLevel();
			mapLevelConfig=GMapLevelConfig.getG(hme.hrole.getNewAbnTestType(),mapLevel);
		}else if (mapLevelConfig.useType == 18)
		{
			mapLevel=hme.hrole.getNightmareLevelLevel();
			mapLevelConfig=GMapLevelConfig.getG(hme.hrole.getNewAbnTestType(),mapLevel);
		}else if (mapLevelConfig.useType == 20)
		{
			mapLevel=hme.hrole.getNightmareLevelLevel();
			mapLevelConfig=GMapLevelConfig.getG(hme.hrole.getNewAbnTestType(),mapLevel);
		}
		
		var type = hme.hrole.getAbnTestType();
		var id = mapLevelConfig.GetWildCostId(type);
		// Rounds up after the ratio and then applies the prop price multiplier: 45 * 0.5 = 22.5,
		// rounded up to 23.
		return (int)Math.Ceiling(getMapLevelCost(id, args)*priceRadio)*hme.hrole.getPropPriceBet();
	}
	
	/// <summary>
	/// 获取地图关卡消耗价格
	/// </summary>
	/// <param name="costId">消耗Id</param>
	/// <param name="num">增加了消耗价格的次数</param>
	public int getMapLevelCost(int costId, int num)
	{
		// The cost grows linearly with num and is capped at costThreshold. With base 20, interval
		// 10 and num 3 it is 50, which a threshold of 40 caps to 40.
		GMapLevelCostConfig mapLevelCostConfig = GMapLevelCostConfig.getG(HGameC.player.hrole.getNewAbnTestType(), costId);
		int cost = mapLevelCostConfig.baseCost + num * mapLevelCostConfig.costInterval;
		if (cost > mapLevelCostConfig.costThreshold)
		{
			cost = mapLevelCostConfig.costThreshold;
		}

		return cost;
	}
	
	/// <summary>
	/// 获取撤销价格
	/// </summary>
	public int getUndoCost(GMapLevelConfig mapLevelConfig, int undoTime)
	{
		// Type 15 levels price undo by the normal level's config.
		if (mapLevelConfig.useType == 15)
		{
			var level = hme.hrole.getNormalRealLevelLevel();
			mapLevelConfig = GMapLevelConfig.getG((hme.hrole.getNewAbnTestType()),level);
		}
		var type = hme.hrole.getAbnTestType();
		return getMapLevelCost(mapLevelConfig.GetUndoCostId(type), undoTime);
	}
	
	public int getMapLevelCost1(int costId, int num, decimal discount)
	{
		// The discount is applied before clamping. With a positive interval the threshold is a
		// ceiling; otherwise it is a floor. Base 100, interval -10, num 5 and discount 1 give 50,
		// raised to a threshold of 60.
		GMapLevelCostConfig mapLevelCostConfig = GMapLevelCostConfig.getG(HGameC.player.hrole.getNewAbnTestType(), costId);
		int cost = mapLevelCostConfig.baseCost + num * mapLevelCostConfig.costInterval;
		cost = (int)(cost * discount);
		if (mapLevelCostConfig.costInterval > 0)
		{
			cost = cost > mapLevelCostConfig.costThreshold ? mapLevelCostConfig.costThreshold : cost;
		}
		else
		{
			cost = cost < mapLevelCostConfig.costThreshold ? mapLevelCostConfig.costThreshold : cost;
		}

		return cost;
	}

	/**玩家自动消费(玩家登录时检查) */
	public void addAutoBuy(int autoType, params int[] args)
	{
		// Only one auto-buy is held; a later call overwrites the earlier type and arguments.
		_autoBuyTupe = autoType;
		_autoBuyArgs = args;
	}
	
	/** 检查自动购买 */
	public void checkAutoBuy()
	{
		//检查
		doCheckAutoBuy();
		
		//清空数据
		_autoBuyTupe = -1;
		// Cleared even when doCheckAutoBuy returned early, for example while offline, so each
		// stored auto-buy is attempted at most once.
		_autoBuyArgs = null;
	}

	/** 检查自动购买 */
	private void doCheckAutoBuy()
	{
		/** 可连续 */
		if (_autoBuyTupe == -1)
		{
			return;
		}
		
		// Auto-buy runs only while online.
		if(!hme.hsystem.isOnline())
		{
			return;
		}
		
		// Only auto type 3, a building item skin, is handled; other types are dropped by the reset
		// in checkAutoBuy.
		switch(_autoBuyTupe)
		{
			case 3:
			{
				// Expected layout is [building level, group type, item id, building type,
				// task-complete flag (1 = true), task id]. An array with fewer than six values
				// throws when indexed.
				int buildLv = _autoBuyArgs[0];
				int gType = _autoBuyArgs[1];
				int itemID = _autoBuyArgs[2];
				int type = _autoBuyArgs[3];
				bool isTaskComplete = _autoBuyArgs[4] == 1;
				int taskId = _autoBuyArgs[5];
				// The DLC branch and the normal branch follow the same steps, but read DLC data
				// and configs instead of the building part's.
				if (Singleton<DlcControl>.Instance.isInDlc)
				{
					var dlcData = hme.dlc.getDlcData(Singleton<DlcControl>.Instance.currentDlcId);
					// An item that is already unlocked is not bought again.
					if (dlcData.unlockItemSets.contains(itemID))
					{
						return;
					}

					var buildSkinAdv = $"[{type},{gType},{itemID}]";
					if (isTaskComplete)
					{
						// A completed task costs getTaskCost in currency 1; nothing happens when
						// the player cannot pay.
						var price = hme.building.getTaskCost(type,
							GBuildingItemGroupConfig.getG(type, gType), itemID);
						if (!me.role.hasCurrency(1, price))
						{
							return;
						}
						GamePlusLog.Instance.GpLogGoldSpend("gold_buy_prop", price, buildSkinAdv, "Building");
						// A single-stage task is stored as finished. Otherwise the task is
						// finished only when accepted progress + 1 equals the stage count: with 3
						// stages and progress 2 it is finished, while with progress 1 the progress
						// is stored and the finished value is cleared.
						if (GBuildingDlcTaskConfig.getG(taskId).costStar.Length == 1)
						{
							HGameC.playerSave.setString(ConstData.TASK_FINISHED_DLC, "" + taskId);
						}
						else
						{
							if (GBuildingDlcTaskConfig.getG(taskId).costStar.Length !=
							    dlcData.acceptTasks.get(taskId) + 1)
							{
								HGameC.playerSave.setString(ConstData.TASK_FINISHED_DLC, "");
								HGameC.playerSave.setString(ConstData.TASK_MoreTask_dlc,
									"" + dlcData.acceptTasks.get(taskId));
							}
							else
							{
								HGameC.playerSave.setString(ConstData.TASK_FINISHED_DLC, "" + taskId);
								HGameC.playerSave.setString(ConstData.TASK_MoreTask_dlc, "-1");
							}
						}
						
						// first_buy_build_skin is logged only the first time, guarded by a
						// MainC.save flag.
						if (!MainC.save.getBool(ConstData.FirstBuyBuildSkin))
						{
							MainC.save.setBool(ConstData.FirstBuyBuildSkin, true);
							EventTracker.Instance().Add("ItemId", $"{itemID}").LogEvent("first_buy_build_skin"); 
						}

						var buildSkinLog = $"{"buy_build_skin"}_{type}_{gType}";
						EventTracker.Instance().Add("ItemId", $"{itemID}").Add("BuildingId", $"{type}").Add("GroupId",$"{gType}").LogEvent("buy_build_skin"); 
						
						hme.dlc.executeCompleteBuildTask(taskId, itemID, true);
						GamePlusLog.Instance.GpLogGoldSpend("CompleteBuildingTask", price, buildSkinLog, "");
					}
					else
					{
						// Without a completed task, the skin is bought only when countSkinCost's
						// first value is 1. Values 1 and 2 are then the currency type and amount
						// checked before changing the skin.
						var items = hme.building.countSkinCost(type, gType, itemID);
						if (items != null && items.Length > 0 && items[0]==1)
						{
							if (!me.role.hasCurrency(items[1], items[2]))
							{
								return;
							}
							hme.dlc.changeBuildingItemSkinForOffLine(buildLv, gType, itemID);
							GamePlusLog.Instance.GpLogGoldSpend("gold_buy_prop", items[2], buildSkinAdv, "BuildingNoTask");
						}
					}
				}
				else 
				{
					// An item that is already unlocked is not bought again.
					if (hme.building.getHPartData().unlockItemSets.contains(itemID))
					{
						return;
					}
				
					var buildSkinAdv = $"[{type},{gType},{itemID}]";
					if (isTaskComplete)
					{
						// A completed task costs getTaskCost in currency 1; nothing happens when
						// the player cannot pay.
						var price = hme.building.getTaskCost(type,
							GBuildingItemGroupConfig.getG(type, gType), itemID);
						if (!me.role.hasCurrency(1, price))
						{
							return;
						}
						GamePlusLog.Instance.GpLogGoldSpend("gold_buy_prop", price, buildSkinAdv, "Building");
						// Same stage logic as the DLC branch above, but written to the non-DLC
						// task save keys.
						if (GBuildingTaskConfig.getG(taskId).costStar.Length == 1)
						{
							HGameC.playerSave.setString(ConstData.TASK_FINISHED, "" + taskId);
						}
						else
						{
							if (GBuildingTaskConfig.getG(taskId).costStar.Length !=
							    hme.building.getGPartData().acceptTasks.get(taskId) + 1)
							{
								HGameC.playerSave.setString(ConstData.TASK_FINISHED, "");
								HGameC.playerSave.setString(ConstData.TASK_MoreTask,
									"" + hme.building.getGPartData().acceptTasks.get(taskId));
							}
							else
							{
								HGameC.playerSave.setString(ConstData.TASK_FINISHED, "" + taskId);
								HGameC.playerSave.setString(ConstData.TASK_MoreTask, "-1");
							}
						}
						
						if (!MainC.save.getBool(ConstData.FirstBuyBuildSkin))
						{
							MainC.save.setBool(ConstData.FirstBuyBuildSkin, true);
							EventTracker.Instance().Add("ItemId", $"{itemID}").LogEvent("first_buy_build_skin"); 
						}

						var buildSkinLog = $"{"buy_build_skin"}_{type}_{gType}";
						EventTracker.Instance().Add("ItemId", $"{itemID}").Add("BuildingId", $"{type}").Add("GroupId",$"{gType}").LogEvent("buy_build_skin"); 
						
						hme.building.executeCompleteBuildTask(taskId, itemID, true);
						GamePlusLog.Instance.GpLogGoldSpend("CompleteBuildingTask", price, buildSkinLog, "");
					}
					else
					{
						// Same rule as the DLC branch: the skin changes only when the first value
						// is 1 and the player can pay the amount in value 2 of currency type value
						// 1.
						var items = hme.building.countSkinCost(type, gType, itemID);
						if (items != null && items.Length > 0 && items[0]==1)
						{
							if (!me.role.hasCurrency(items[1], items[2]))
							{
								return;
							}
							hme.building.changeBuildingItemSkinForOffLine(buildLv, gType, itemID, true);
							GamePlusLog.Instance.GpLogGoldSpend("gold_buy_prop", items[2], buildSkinAdv, "BuildingNoTask");
						}
					}
				}
			} break;
		}
	}
	
	/** 是否双倍充值  测试金额 */
	public bool IsDouble(int good, int marketId)
	{
		// True only when both configs exist, the goods type is 3 or 5, the market is marked
		// isDouble, the double activity is open, and the goods are not yet in chargeTimes. While
		// the activity is closed, isFirst stays false.
		var goodConfig = GRmbShopConfig.getG(good);
		var marketConfig = GRmbShopStoreConfig.getG(marketId);
		
		if (goodConfig == null)
		{
			return false;
		}
		
		if (marketConfig == null)
		{
			return false;
		}

		var isFirst = false;
		if (IsDoubleRechargeOpen())
		{
			isFirst = !_d.chargeTimes.contains(good);
		}

		var storeType = goodConfig.type == 3 || goodConfig.type==5;
		return isFirst && storeType && marketConfig.isDouble;
	}
	
	bool CheckCanDouble(int goods, int shopId)
	{
		// The same static eligibility as IsDouble, without the first-purchase and activity checks;
		// EndCharge pairs it with IsDoubleRechargeOpen itself.
		var goodConfig = GRmbShopConfig.getG(goods);
		var marketConfig = GRmbShopStoreConfig.getG(shopId);
		
		if (goodConfig == null)
		{
			return false;
		}
		
		if (marketConfig == null)
		{
			return false;
		}
		
		var storeType = goodConfig.type == 3 || goodConfig.type==5;
		return storeType && marketConfig.isDouble;
	}

	/** 双倍充值开启 */
	public bool IsDoubleRechargeOpen()
	{
		// Open while dynamic activity 782 has time remaining.
		if (hme.hactivity.getDynamicActivityLastTime(782)>0)
		{
			return true;
		}
		return false;
	}
	
	/** 达人等级倍充 */
	public bool IsDoubleRecharge()
	{
		// True when activity 491 can be joined or event group 781 is open.
		if (hme.hactivity.checkCanJoinActivityForG(491))
		{
			return true;
		}
		
		if (hme.funEventGroup.isEventOpen(781))
		{
			return true;
		}
		return false;
	}
	 
	public long GetChargeDiff()
	{
		// Whole days between the last charge time, in milliseconds, and now.
		return TimeUtils.getDisBetweenDay(HGameC.player.store.getHPartData().latestChargeTime, DateControl.getTimeMillis());
	}
	 
	/** 领取成长基金 */
	bool getGrowthReward(int id)
	{
		// Checks run in order: the fund was bought, the stage is not yet claimed, the config
		// exists, and the level is reached. A failed check logs and returns false with no change.
		if (!_d.isBuyGrowth)
		{
			((Player)hme).debugLog("领取成长基金失败,没有后买", id);
			return false;
		}

		if (_d.growthReward.contains(id))
		{
			((Player)hme).debugLog("领取成长基金失败,已经领取过", id);
			return false;
		}

		var growthConfig = GGrowthFoundConfig.getG(id);
		if (growthConfig == null)
		{
			((Player) hme).debugLog("领取成长基金失败,不存在的配置", id);
			return false;
		}
		
		if (hme.hrole.getHPartData().levelLevel < growthConfig.unlockLv)
		{
			((Player)hme).debugLog("领取成长基金失败,等级未达到", id);
			return false;
		}

		// The coin refresh restarts before the reward is granted. The stage is marked claimed
		// right after the grant, so a repeat call fails the claimed check.
		hme.hrole.delayRefreshCoin.reStart();

		//发奖
		hme.hbag.addReward(growthConfig.rewardId,223);

		//添加标记
		_d.growthReward.add(id);
		var rewardConfig = RewardConfig.get(growthConfig.rewardId);
		EventTracker.Instance().Add("rewardID", growthConfig.rewardId).Add("stage_id", id).LogEvent("grow_reward_receive");
		GamePlusLog.Instance.LogRewardByRewardId(growthConfig.rewardId, "growth_reward", 0);
		HGameUI.awesomeItem.show(rewardConfig.getShowItems());
		return true;
	}

	/// <summary>
	/// 领取成长基金
	/// </summary>
	public bool GetGrowthReward(int id)
	{
		// The offline work record and red point 50 refresh happen only after a successful local
		// claim.
		if (getGrowthReward(id))
		{
			var work = new GetGrowthRewardCWData
			{
				id = id
			};
			GameC.offline.addOfflineWork(work);
			HGameC.redPoint.refreshOne(50);
			return true;
		}

		return false;
	}

	/// <summary>
	/// 成长基金的等级是否可领取
	/// </summary>
	public bool GrowthLvValid(int id)
	{
		var growthConfig = GGrowthFoundConfig.getG(id);
		// Compares the role's level with the stage's unlock level.
		return hme.hrole.getHPartData().levelLevel >= growthConfig.unlockLv;
	}

	/// <summary>
	/// 成长基金是否已经领取
	/// </summary>
	public bool isFoundReceived(int id)
	{
		return _d.growthReward.contains(id);
	}

	/// <summary>
	/// 是否开启成长计划
	/// </summary>
	public bool isGrowthOpen()
	{
		// Shown while function and event 250 are both open, or while the fund is bought and some
		// stage is unclaimed, for example 7 of 10 stages claimed.
		bool flag1 = hme.hfunc.isFunctionOpen(250) && hme.funEventGroup.isEventOpen(250);
		bool flag2 = hme.store.getHPartData().isBuyGrowth && _d.growthReward.size() != GGrowthFoundConfig.getGDic().size();

		return flag1 || flag2;
	}

	/// <summary>
	/// 是否需要成长基金的红点
	/// </summary>
	public bool HasRedPoint()
	{
		// False until the fund is bought. After that, true as soon as any stage is unlocked by
		// level and not claimed.
		if (!_d.isBuyGrowth)
		{
			return false;
		}

		var ret = false;

		foreach (var data in GGrowthFoundConfig.getGDic())
		{
			if (hme.hrole.getHPartData().levelLevel >= data.unlockLv && !isFoundReceived(data.id))
			{
				ret = true;
				break;
			}
		}

		return ret;
	}
	
	//检查幸运旋转四叶草宝箱
	void checkBuyClover(ChargeResultData resultData)
	{
		// Failed results are ignored; valid ones forward the goods id to the lucky spin part.
		if(!resultData.isValid){
			return;
		}
		 
		hme.luckSpin.purchaseSuccess(resultData.goodId);
		
	}
	
 
	public void cacheBuyPreProp(int itemId, int cost)
	{
		// The first cost cached for an item is kept; later calls are ignored until checkBuyPreProp
		// or clearBuyPreProps removes it.
		if (!buyProps.contains(itemId))
		{
			buyProps.put(itemId, cost);
		}
	}

	public bool hasBuyPreProp(int itemId)
	{
		return buyProps.contains(itemId);
	}

	public int GetBuyPrePropCost(int itemId)
	{
		 // Reads the cached cost for the item; call hasBuyPreProp first to know whether one
		 // exists.
		 return buyProps.get(itemId);
	}
	
	public void checkBuyPreProp(int itemId, bool onlyRemove = false)
	{
		// Does nothing for an item that is not cached. Otherwise, unless onlyRemove is set, the
		// item is bought through shop type 5 and then removed from the cache either way.
		if (buyProps.contains(itemId))
		{
			if (!onlyRemove)
			{
				var mapLevel = hme.hrole.getCurRealLevelLevel2();
				var mapLevelConfig = GMapLevelConfig.getG((hme.hrole.getNewAbnTestType()), mapLevel);
				var needNum = hme.hrole.getNeedBuyNum(itemId, mapLevelConfig.useType);
				// The needed count is at least 1.
				needNum = needNum <= 0 ? 1 : needNum;
				
				GCoinShopPropConfig propConfig = GCoinShopPropConfig.getG(GItemConfig.getG(itemId).id);
				int shopId;
				// The shop id comes from betShopIDs by needed count when numBet has at least three
				// entries and the count is 1 to 3; needing 2 picks betShopIDs[1]. Otherwise
				// shopIDs[0] is used.
				if (propConfig.numBet.Length >= 3 && needNum>=1 && needNum<=3)
				{
					shopId = propConfig.betShopIDs[needNum-1];
				}else  //兜底
				{
					shopId = propConfig.shopIDs[0];
				}
				
				// This cost is passed as the last argument of buyShopItemOffLine and is also added
				// to the dynamic game cost.
				var cost = hme.hrole.getPropPriceBet(mapLevelConfig.useType) * needNum;
				
				//重新计算价格
				hme.store.buyShopItemOffLine(5, shopId, hme.hrole.getCurLevelLevel2(), cost);
				hme.hrole.AddDynamicGameCost(cost);
			}

			buyProps.remove(itemId);
		}
	}

	public void clearBuyPreProps()
	{
		// Drops every cached pre-prop and then dispatches event 7 with 1.
		buyProps.clear();
		hme.dispatch(7, 1);
	}

	public int buyPrePropCost()
	{
		// Sum of all cached pre-prop costs; 0 when nothing is cached.
		int cost = 0;
		buyProps.forEach(((itemId,value) =>
		{
			cost += value;
		}));
		return cost;
	}
	
		
	//获取道具价格
	public int getPropCost(int itemId, int shopId)
	{
		// Uses the same lookup as shop type 5 in buyShopItem, but for the current level: the shop
		// price unless the level's levelItems list contains the item.
		int cost =  GCoinShopConfig.getG(shopId).costCurrency[1];

		int mapLevel = hme.hrole.getCurRealLevelLevel2();
		var mapLevelConfig = GMapLevelConfig.getG(hme.hrole.getNewAbnTestType(), mapLevel);
		// 浓缩和清丽需要重新获取 因为没有商店
		if (mapLevelConfig.useType != 14 && mapLevelConfig.useType != 11)
		{
			mapLevel = hme.hrole.getNormalRealLevelLevel();
			mapLevelConfig = GMapLevelConfig.getG((hme.hrole.getNewAbnTestType()), mapLevel);
		}
		var propCosts = new int[0];
		var type = hme.hrole.getAbnTestType();
		propCosts = mapLevelConfig.GetPrePropCosts(type);
		for (int i = 0; i < mapLevelConfig.levelItems.Length; i++)
		{
			if (mapLevelConfig.levelItems[i] == itemId)
			{
				cost = propCosts[i];
				break;
			}
		}
		
		
		return cost;
	}
	
	public bool hasEnoughMoney(long cost)
	{
		// Gold (currency 1) must cover the cached pre-prop total plus the new cost: 500 - (200 +
		// 300) = 0 is still enough.
		return ((Player)hme).role.getCurrency(1) - (hme.store.buyPrePropCost() + cost)>=0;
	}

	public override void onActivityOpen(int id, bool atTime)
	{
		base.onActivityOpen(id, atTime);
		
		// Only activity 491 affects double recharge here.
		if(id != 491)
		{
			return;
		}
		
		checkDoubleRecharge();
	}
	
	public override void onSecond(int delay)
	{
		var nextDailyTime = DateControl.getNextDailyTime();
		// The first tick only records the current day boundary. A later tick that sees a later
		// boundary has crossed a daily reset and runs DailyRefresh once.
		if (_nextDailyTime <= 0)
		{
			_nextDailyTime = nextDailyTime;
			return;
		}

		if (nextDailyTime > _nextDailyTime)
		{
			_nextDailyTime = nextDailyTime;
			DailyRefresh();
		}
	}

	/// <summary>
	/// Refreshes the daily subset of the layer properties that RefreshPlayerData refreshes after a
	/// charge.
	/// </summary>
	private void DailyRefresh()
	{
		//每日折扣礼包充值次数
		HGameC.playerUtil.ThinkDataUpdateProperty("layer_7");

		//签到超值购1充值次数 
		HGameC.playerUtil.ThinkDataUpdateProperty("layer_201");
		//成长特惠包充值次数 
		HGameC.playerUtil.ThinkDataUpdateProperty("layer_202");
		//限时礼包充值次数
		HGameC.playerUtil.ThinkDataUpdateProperty("layer_203");
		//自选限时礼包充值次数
		HGameC.playerUtil.ThinkDataUpdateProperty("layer_204");
		//至尊趣味礼包（签到超值购2）充值次数
		HGameC.playerUtil.ThinkDataUpdateProperty("layer_205");

		//新手礼包充值次数
		HGameC.playerUtil.ThinkDataUpdateProperty("layer_401");
		//限时倍数礼包充值次数
		HGameC.playerUtil.ThinkDataUpdateProperty("layer_402");
		//关卡额度礼包充值次数
		HGameC.playerUtil.ThinkDataUpdateProperty("layer_403");
		//任务礼包充值次数
		HGameC.playerUtil.ThinkDataUpdateProperty("layer_404");
		//获取终身会员折扣礼包充值次数
		HGameC.playerUtil.ThinkDataUpdateProperty("layer_405");

		//每日goldwin礼包充值次数
		HGameC.playerUtil.ThinkDataUpdateProperty("layer_501");
		//限时goldwin礼包充值次数
		HGameC.playerUtil.ThinkDataUpdateProperty("layer_502");
		//返利礼包充值次数
		HGameC.playerUtil.ThinkDataUpdateProperty("layer_503");
		//金币释放礼包充值次数
		HGameC.playerUtil.ThinkDataUpdateProperty("layer_504");
		//加油建筑大王礼包充值次数
		HGameC.playerUtil.ThinkDataUpdateProperty("layer_505");
		//活动礼包充值次数
		HGameC.playerUtil.ThinkDataUpdateProperty("layer_506");
	}

	/**双倍活动结束,清除限制*/
	public void checkDoubleRecharge()
	{
		// Empties chargeTimes once activity 491 cannot be joined or event 781 is closed, so every
		// eligible goods counts as a first purchase again.
		if(!hme.hactivity.checkCanJoinActivity(491)
			|| !hme.funEventGroup.isEventOpen(781))
		{
			_d.chargeTimes.clear();
		}
	}
	/// <summary>
	/// Sums the daily amounts whose day key lies within days * dayTime of the current boundary.
	/// Because the test is &lt;=, a key exactly that far back is included.
	/// </summary>
	public float getSectionCharge(int days)
	{
		var nextDailyTime = DateControl.getNextDailyTime();
		ReferenceDataData re = new ReferenceDataData();
		_d.chargeDateMap.forEachS((k, v) =>
		{
			if (nextDailyTime - k <= TimeUtils.dayTime * days)
			{
				re.aFloat += v;
			}
		});
		return re.aFloat;
	}
	
	/// <summary>
	/// Counts purchases in the same day window by adding every per-price count.
	/// </summary>
	public int getSectionChargeNum(int days)
	{
		var nextDailyTime = DateControl.getNextDailyTime();
		ReferenceDataData re = new ReferenceDataData();
		_d.chargeMoneyTimesDateMap.forEachS((k, v) =>
		{
			if (nextDailyTime - k <= TimeUtils.dayTime * days)
			{
				v.forEach((kk, vv) =>
				{
					re.anInt += vv;
				});
			}
		});
		return re.anInt;
	}	
	
	/// <summary>
	/// Adds price * count within the window and divides by 100 to undo the scaling: {499: 2} gives
	/// 998 / 100 = 9.98.
	/// </summary>
	public float getSectionChargeDateTotalNum(int days)
	{
		var nextDailyTime = DateControl.getNextDailyTime();
		ReferenceDataData re = new ReferenceDataData();
		_d.chargeMoneyTimesDateMap.forEachS((k, v) =>
		{
			if (nextDailyTime - k <= TimeUtils.dayTime * days)
			{
				v.forEach((price,num) =>
				{
					if (num > 0)
					{
						re.aFloat += price * num;
					}
				});
			}
		});
		return re.aFloat / 100;
	}	
	
	/// <summary>
	/// Highest scaled price with a positive count in the window, divided by 100; 0 when there is
	/// none.
	/// </summary>
	public float getSectionChargeMaxPrice(int days)
	{
		var nextDailyTime = DateControl.getNextDailyTime();
		ReferenceDataData re = new ReferenceDataData();
		_d.chargeMoneyTimesDateMap.forEachS((k, v) =>
		{
			if (nextDailyTime - k <= TimeUtils.dayTime * days)
			{
				v.forEach((price, num) =>
				{
					if (num > 0)
					{
						re.aFloat = Math.Max(re.aFloat, price);
					}
				});
			}
		});
		return re.aFloat / 100;
	}

    /// <summary>
    /// Stage 1 is begin, 2 is end and 3 is fail. Any other stage logs a recharge event with no
    /// fields. Stages 1 and 2 log nothing when the shop config is missing. Every exception is
    /// caught and logged, so this never throws to the purchase flow.
    /// </summary>
    public void LogThinkData(int shopId, int stage, int uniqueTypeId = -1, string failReason="")
    {
        try
		{
            var attrs = new SMap<string, object>();
            switch (stage)
            {
                case 1:
                    //state: begin，2: end，3: fail
                    attrs["purchase_state"] = "begin";
                    break;
                case 2:
                    attrs["purchase_state"] = "end";
                    break;
                case 3:
                    attrs["purchase_state"] = "fail";
                    break;
                default:
                    break;
            }
            if (stage == 1 || stage == 2)
            {
                var config = GRmbShopConfig.getG(shopId);
                if (config == null)
                {
                    return;
                }
                float price = config.iosPrice;
                attrs["rmbshop_id"] = shopId;
                attrs["purchase_price"] = price;
                bool isInGameLS = AddInGameArgs(attrs);
                attrs["is_in_game"] = isInGameLS ? 1 : 0;
                // Logs true only when LogIsDouble is exactly 1.
                attrs["is_double"] = LogIsDouble == 1;
                // An operations activity id above 0 takes priority: its functionType becomes
                // purchase_enter, and an error is logged when its config is missing.
                if (LogOperationsActivity1Id > 0)
                {
                    var config2 = GOperationsActivity1Config.getG(LogOperationsActivity1Id);
                    if (config2 != null)
                    {
                        attrs["purchase_enter"] = $"{config2.functionType}";
                    }
                    else
                    {
                        Ctrl.errorLog("数数充值打点，GOperationsActivity1Config为空，id:" + LogOperationsActivity1Id);
                    }
                }
                else
                {
                    attrs["purchase_enter"] = LogPurchaseEnter;
                }
                if (stage == 2)
                {
                    // The defaults must be written first, because AddRewardArgs and AddItemArgs
                    // overwrite only the keys that match the granted items.
                    AddDefaultItemArgs(attrs);
                    if (config.rewardID > 0)
                    {
                        int coefficient = 1;
                        // The bundle coefficient applies to types 1 and 2, and to type 9 only when
                        // the linked operations activity needs dynamic coins; all others use 1.
                        if (config.type == 1 || config.type == 2)
                        {
                            coefficient = hme.bundle.getNumCoefficient();
                        }
                        else if (config.type == 9 && LogOperationsActivity1Id > 0)
                        {
                            var data = GOperationsActivity1Config.getG(LogOperationsActivity1Id);
                            if (data != null && data.needDynamicCoin)
                            {
                                coefficient = hme.bundle.getNumCoefficient();
                            }
                        }
                        var rewardData = RewardConfig.get(config.rewardID);
                        if (rewardData != null)
                        {
                            var items = rewardData.getShowItems();
                            AddRewardArgs(attrs, items, coefficient);
                        }
                    }
                    // EndCharge has already added the price to accCharge, so subtracting it gives
                    // the pre-purchase total: 24.99 - 4.99 = 20.
                    attrs["charge_amount_before"] = _d.accCharge - price;
                    attrs["unique_type_id"] = uniqueTypeId;
                }
            }
            else if (stage == 3)
            {
                attrs["failed_reason"] = failReason;
                attrs["unique_type_id"] = uniqueTypeId;
            }
            var log = EventTracker.Instance();
            attrs.forEach((key, value) =>
            {
                log.Add(key, value);
            });
            log.LogEventThinkData("recharge");
        }
		catch(Exception ex)
		{
            Ctrl.errorLog("数数充值打点错误", ex);
        }
    }

    public void LogThinkDataAF(int goodId, bool isTester, bool isTrial, string orderId)
    {
        // The price is rounded to two decimals away from zero and scaled by 100 (1.999 gives 200).
        // It is sent as both usdprice and price, with currency fixed to USD.
        int price = (int)(Math.Round((decimal)OsUtil.Price(goodId), 2, MidpointRounding.AwayFromZero) * 100);
        var chargeCode = Tripeaks.Utils.OsUtil.ChargeCode(goodId);
        var log = EventTracker.Instance();
        log.Add("channel", Tripeaks.Utils.OsUtil.StoreType())
           .Add("accountcountry", NativeUtils.getCountryCode()).Add("bi_item_id", chargeCode)
           .Add("bi_item_name", chargeCode).Add("usdprice", price).Add("price", price)
           .Add("currency", "USD").Add("istest", isTester).Add("istrial", isTrial)
           .Add("isscalp", false).Add("bi_order_id", orderId);
        log.LogEventThinkData("trackrevenue");
    }

    public int GetLevelStage()
    {
        // The step 3 flag is checked first, so it wins over step 2; 1 is returned when neither is
        // set.
        if (HGameC.playerSave.getBool(ConstData.FAKE3_STEP3))
        {
            return 3;
        }
        else if (HGameC.playerSave.getBool(ConstData.FAKE3_STEP2))
        {
            return 2;
        }
        return 1;
    }

    public bool AddInGameArgs(SMap<string, object> data)
    {
        try
        {
            if (data == null)
            {
                return false;
            }
            // Without an active card scene no in-game fields are added, and the caller logs
            // is_in_game as 0.
            var cardSceneBase = HGameC.card.GetCardSceneBase();
            if (cardSceneBase == null)
            {
                return false;
            }
            data["desk_front_card_num"] = cardSceneBase.getDeskCardCount(true);
            data["desk_back_card_num"] = cardSceneBase.getDeskCardCount(false);
            data["spare_num"] = cardSceneBase.getSpareCardCount();
            // Only the part before the first underscore is logged.
            data["continue_roads_num"] = cardSceneBase.getMaxContinueRoad().Split('_')[0];
            data["level_stage"] = GetLevelStage();
            data["fake_random_type"] = FakeRandomController.Instance.curFakeRandomType;
            data["precharge_add_card_use_num"] = cardSceneBase.GetGamePropPart().getUsePropTimes(111);
            data["precharge_revert_use_num"] = cardSceneBase.GetGamePropPart().getUsePropTimes(120);
            data["precharge_wild_card_use_num"] = cardSceneBase.GetGamePropPart().getUsePropTimes(100);
            data["is_first"] = hme.hrole.IsFirstPass(hme.hrole.getNormalLeveLevel());
            return true;
        }
		catch(Exception ex)
		{
            Ctrl.errorLog("数数充值打点局内参数错误", ex);
        }
        return false;
    }

	/// <summary>
	/// Returns false, leaving the defaults, when there is no map or no items. The coefficient
	/// multiplies only the item bound to currency 1.
	/// </summary>
	public bool AddRewardArgs(SMap<string, object> data, SList<ItemData> items, int coefficient)
	{
		try
		{
			if (data == null)
			{
				return false;
			}
			if (items == null || items.Count <= 0)
			{
				return false;
			}
			var itemList = new  List<object>();
			int totalForeverNum = 0;
			int totalLimitNum = 0;
			int totalLimitlessNum = 0;
			foreach (var item in items)
			{
				var id = item.id;
				var num = item.num;
				if (id == GCurrencyConfig.getG(1).bindItemID)
				{
					num *= coefficient;
				}
				var row = new Dictionary<string, object> 
				{
					{ "item_id", id },
					{ "item_num", num },
				};
				itemList.Add(row);
				// Each item may overwrite a default key and reports how much it added to the
				// forever, limited and limitless totals.
				AddItemArgs(data, id, num, out var foreverNum, out var limitNum, out var limitlessNum);
				totalForeverNum += foreverNum;
				totalLimitNum += limitNum;
				totalLimitlessNum += limitlessNum;
			}
			// Before-counts are the current ItemLogUtils totals minus what this purchase added. A
			// total is written only when it is positive; otherwise the cached default stays.
			if (totalForeverNum > 0)
			{
				data["remain_item_num_before"] = ItemLogUtils.Instance.GetTotalNumByTime(ItemLogUtils.TimeType.Forever) - totalForeverNum;
			}
			if (totalLimitNum > 0)
			{
				data["remain_limit_item_num_before"] = ItemLogUtils.Instance.GetTotalNumByTime(ItemLogUtils.TimeType.Limit) - totalLimitNum;
			}
			if (totalLimitlessNum > 0)
			{
				data["remain_limitless_item_num_before"] = ItemLogUtils.Instance.GetTotalNumByTime(ItemLogUtils.TimeType.Limitless) - totalLimitlessNum;
			}
			// Replaces the empty default array with one id and count row per item.
			data["purchase_item_array"] = itemList;
			return true;
		}
		catch (Exception ex)
		{
			Ctrl.errorLog("数数充值打点道具参数错误", ex);
		}
		return false;
	}

	private void AddDefaultItemArgs(SMap<string, object> data)
	{
		if (data == null)
		{
			return;
		}
		// Every key the recharge event may carry is given a zero or cached value, so the event
		// keeps the same fields even when nothing in the reward matches.
		data["purchase_gold_change"] = 0;
		data["purchase_gold_value_change"] = 0;
		data["purchase_ticket_change"] = 0;
		data["purchase_limit_ticket_change"] = 0;
		data["purchase_clover_change"] = 0;
		data["remain_gold_num_before"] = ThinkDataCacheUtils.Instance.GetCacheValue("remain_gold_num", true, out var message, out var goldValue);
		data["remain_gold_value_before"] = goldValue;
		data["remain_red_black_wild_num_before"] = ThinkDataCacheUtils.Instance.GetCacheValue("remain_red_black_wild_num");
		data["remain_blackhole_num_before"] = ThinkDataCacheUtils.Instance.GetCacheValue("remain_blackhole_num");
		data["remain_slot_num_before"] = ThinkDataCacheUtils.Instance.GetCacheValue("remain_slot_num");
		data["remain_wild_num_before"] = ThinkDataCacheUtils.Instance.GetCacheValue("remain_wild_num");
		data["remain_add_five_num_before"] = ThinkDataCacheUtils.Instance.GetCacheValue("remain_add_five_num");
		data["remain_undo_num_before"] = ThinkDataCacheUtils.Instance.GetCacheValue("remain_undo_num");
		data["remain_ticket_num_before"] = ThinkDataCacheUtils.Instance.GetCacheValue("remain_ticket_num");
		data["remain_item_num_before"] = ThinkDataCacheUtils.Instance.GetCacheValue("remain_item_num");
		data["remain_limit_red_black_wild_num_before"] = ThinkDataCacheUtils.Instance.GetCacheValue("remain_limit_red_black_wild_num");
		data["remain_limit_blackhole_num_before"] = ThinkDataCacheUtils.Instance.GetCacheValue("remain_limit_blackhole_num");
		data["remain_limit_slot_num_before"] = ThinkDataCacheUtils.Instance.GetCacheValue("remain_limit_slot_num");
		data["remain_limit_wild_num_before"] = ThinkDataCacheUtils.Instance.GetCacheValue("remain_limit_wild_num");
		data["remain_limit_add_five_num_before"] = ThinkDataCacheUtils.Instance.GetCacheValue("remain_limit_add_five_num");
		data["remain_limit_undo_num_before"] = ThinkDataCacheUtils.Instance.GetCacheValue("remain_limit_undo_num");
		data["remain_limit_ticket_num_before"] = ThinkDataCacheUtils.Instance.GetCacheValue("remain_limit_ticket_num");
		data["remain_limit_item_num_before"] = ThinkDataCacheUtils.Instance.GetCacheValue("remain_limit_item_num");
		data["remain_limitless_red_black_before"] = ThinkDataCacheUtils.Instance.GetCacheValue("remain_limitless_red_black");
		data["remain_limitless_blackhole_before"] = ThinkDataCacheUtils.Instance.GetCacheValue("remain_limitless_blackhole");
		data["remain_limitless_slot_before"] = ThinkDataCacheUtils.Instance.GetCacheValue("remain_limitless_slot");
		data["remain_limitless_item_num_before"] = ThinkDataCacheUtils.Instance.GetCacheValue("remain_limitless_item_num");
		data["purchase_item_array"] = Array.Empty<object>();
	}

    /// <summary>
    /// Classifies one granted item in a fixed order: currency 1, forever ticket, limited ticket,
    /// currency 10, then the ItemLogUtils type lookup. Before-values are current amounts minus num,
    /// because the reward has already been granted. Any exception is logged, and the out values
    /// stay 0.
    /// </summary>
    private void AddItemArgs(SMap<string, object> data, int id, int num, out int foreverNum, out int limitNum, out int limitlessNum)
    {
        foreverNum = 0;
        limitNum = 0;
        limitlessNum = 0;
        if (data == null)
        {
            return;
        }
        try
        {
            var itemConfig = GItemConfig.getG(id);
            // Currency 1 and currency 10 items leave all three out totals at 0.
            if (itemConfig.isTargetCurrency(1))
            {
                data["purchase_gold_change"] = num;
                data["purchase_gold_value_change"] = HGameC.playerUtil.GetGoldValue(num);
                var goldRemain = hme.hrole.getCurrency(1) - num;
                data["remain_gold_num_before"] = goldRemain;
                data["remain_gold_value_before"] = HGameC.playerUtil.GetGoldValue(goldRemain);
            }
            else if (ItemLogUtils.Instance.GetItemIdSet(ItemLogUtils.ItemType.Ticket, ItemLogUtils.TimeType.Forever).contains(id))
            {
                data["purchase_ticket_change"] = num;
                data["remain_ticket_num_before"] = ItemLogUtils.Instance.GetItemNum(ItemLogUtils.ItemType.Ticket, ItemLogUtils.TimeType.Forever) - num;
                foreverNum = num;
            }
            else if (ItemLogUtils.Instance.GetItemIdSet(ItemLogUtils.ItemType.Ticket, ItemLogUtils.TimeType.Limit).contains(id))
            {
                data["purchase_limit_ticket_change"] = num;
                data["remain_limit_ticket_num_before"] = ItemLogUtils.Instance.GetItemNum(ItemLogUtils.ItemType.Ticket, ItemLogUtils.TimeType.Limit) - num;
                limitNum = num;
            }
            else if (itemConfig.isTargetCurrency(10))
            {
                data["purchase_clover_change"] = num;
            }
            else
            {
                // An item of type None changes nothing.
                var type = ItemLogUtils.Instance.GetItemNumBefore(id, num, out var itemType, out var timeType);
                if (itemType != ItemLogUtils.ItemType.None)
                {
                    if (timeType == ItemLogUtils.TimeType.Forever)
                    {
                        switch (itemType)
                        {
                            case ItemLogUtils.ItemType.RedBlackWild:
                                data["remain_red_black_wild_num_before"] = type;
                                break;
                            case ItemLogUtils.ItemType.BlackHole:
                                data["remain_blackhole_num_before"] = type;
                                break;
                            case ItemLogUtils.ItemType.Slot:
                                data["remain_slot_num_before"] = type;
                                break;
                            case ItemLogUtils.ItemType.Wild:
                                data["remain_wild_num_before"] = type;
                                break;
                            case ItemLogUtils.ItemType.AddFive:
                                data["remain_add_five_num_before"] = type;
                                break;
                            case ItemLogUtils.ItemType.Undo:
                                data["remain_undo_num_before"] = type;
                                break;
                        }
                        foreverNum = num;
                    }
                    else if (timeType == ItemLogUtils.TimeType.Limit)
                    {
                        switch (itemType)
                        {
                            case ItemLogUtils.ItemType.RedBlackWild:
                                data["remain_limit_red_black_wild_num_before"] = type;
                                break;
                            case ItemLogUtils.ItemType.BlackHole:
                                data["remain_limit_blackhole_num_before"] = type;
                                break;
                            case ItemLogUtils.ItemType.Slot:
                                data["remain_limit_slot_num_before"] = type;
                                break;
                            case ItemLogUtils.ItemType.Wild:
                                data["remain_limit_wild_num_before"] = type;
                                break;
                            case ItemLogUtils.ItemType.AddFive:
                                data["remain_limit_add_five_num_before"] = type;
                                break;
                            case ItemLogUtils.ItemType.Undo:
                                data["remain_limit_undo_num_before"] = type;
                                break;

                        }
                        limitNum = num;
                    }
                    else if (timeType == ItemLogUtils.TimeType.Limitless)
                    {
                        // Limitless items always write 0 and report 1 regardless of num; other
                        // limitless types write no key.
                        switch (itemType)
                        {
                            case ItemLogUtils.ItemType.RedBlackWild:
                                data["remain_limitless_red_black_before"] = 0;
                                break;
                            case ItemLogUtils.ItemType.BlackHole:
                                data["remain_limitless_blackhole_before"] = 0;
                                break;
                            case ItemLogUtils.ItemType.Slot:
                                data["remain_limitless_slot_before"] = 0;
                                break;
                        }
                        limitlessNum = 1;
                    }
                }
            }
        }
        catch (Exception ex)
        {
            Ctrl.errorLog($"数数充值打点道具参数错误 itemId:{id}", ex);
        }
    }

	/// <summary>
	/// -1 means no auto-buy is pending.
	/// </summary>
	private int _autoBuyTupe = -1;
	
	//预购道具记录
	private SMap<int, int> buyProps = new ();

	/// <summary>
	/// -1 by default; only values above 0 switch purchase_enter to the operations activity config.
	/// </summary>
	public int LogOperationsActivity1Id = -1;

	/// <summary>
	/// -1 by default; only 1 is logged as double.
	/// </summary>
	public int LogIsDouble = -1;

	/// <summary>
	/// -1 until the first onSecond tick stores the current day boundary.
	/// </summary>
	private long _nextDailyTime = -1;
}
