/*
 * Tracks the prerogative gift packs the player has bought and logs related analytics events.
 * endCharge turns a completed charge of the gift-prerogative shop type into a PrerogativeOneData
 * entry in _d.funcMap, keyed by gift ID. That entry holds the start time and the remaining use
 * counts for each sub-function, taken from config. CheckPrerogativeTime decides whether an entry
 * is still active, and every lookup here goes through it. onDaily refills the counts and clears
 * the daily claim flag, and the receive flow passes a one-shot flag from the request to its
 * success handler.
 */
using PeltaLor.Analysis;
using ShineEngine;

public class PrerogativePart : PlayerBasePart
{
    public HPlayer hme;
    PrerogativePartData _d;

    /// <summary>
    /// This list is reused, so each GetBuyGiftKeys call clears and refills the list returned by the
    /// previous call.
    /// </summary>
    IntList giftKeyList = new IntList();

    /// <summary>
    /// Set by ReceivePrerogative and read once by onReceivePrerogativeSuccess, which resets it on
    /// every path.
    /// </summary>
    private bool receiveCheckGiftPack;
    /// <summary>
    /// Set by SetGiftPurchaseJump and reported and reset to 0 by RemoveAdGiftPurchasePoint.
    /// </summary>
    private int giftPurchaseJump;
    
    //——————————————通用方法——————————————
    public override void setMe(Player player)
    {
        base.setMe(player);

        hme = (HPlayer) player;
    }

    public override void setData(BaseData data)
    {
        base.setData(data);

        _d = (PrerogativePartData) data;
    }

    public PrerogativePartData getHPartData()
    {
        return _d;
    }

    protected override BaseData createPartData()
    {
        return new PrerogativePartData();
    }
    
    public override void init()
    {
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
    
    public void endCharge(ChargeResultData resultData)
    {
        var goodId = resultData.goodId;

        var info = GRmbShopConfig.getG(goodId);
        
        // Charges for other shop types are ignored, and so are gift IDs that have no prerogative
        // config.
        if(info.type != (int) GMarket.SHOP_GiftPrerogative) return;
        
        var giftId = resultData.unqueTypeId;

        var tprerogativeGiftConfigClass = GPrerogativeGiftConfig.getG(giftId);
        if (tprerogativeGiftConfigClass == null) return;
        
        PrerogativeOneData data = new PrerogativeOneData();
        data.initDefault();
        data.rewarded = false;
        // The lucky-reward count and each turnplate count become remaining times, keyed by
        // sub-function ID; onDaily refills the same keys.
        data.funcTimesMap.put(tprerogativeGiftConfigClass.luckyRewardCount.key, tprerogativeGiftConfigClass.luckyRewardCount.value);
        for (int i = 0; i < tprerogativeGiftConfigClass.turnplateCount.Length; i++)
        {
            data.funcTimesMap.put(tprerogativeGiftConfigClass.turnplateCount[i].key, tprerogativeGiftConfigClass.turnplateCount[i].value);
        }
        // The purchase time is the starting point from which CheckPrerogativeTime measures expiry.
        data.startTime = DateControl.getTimeMillis();

        _d.funcMap.put(giftId, data);

        Singleton<PrerogativeGiftControl>.Instance.ShowBuyTip();

        me.dispatch(GameEvent.PrerogativeGift_BuySuccess, giftId);
    }

    public bool CheckGiftBuy(int funId)
    {
        if(CheckPrerogativeTime(funId)) return true;
        return false;
    }

    //购买的时间礼包
    public IntList GetBuyGiftKeys()
    {
        giftKeyList.clear();

        if (_d.funcMap != null)
        {
            int[] keys = _d.funcMap.getKeys();
            for (int i = 0; i < keys.Length; i++) {
                if (CheckPrerogativeTime(keys[i])) {
                    giftKeyList.add(keys[i]);
                }
            }
        }

        return giftKeyList;
    }
    

    public PrerogativeOneData GetBuyGift(int function)
    {
        if (_d.funcMap != null && CheckPrerogativeTime(function)) {
            return _d.funcMap.get(function);
        }

        return null;
    }
    

    public bool CheckPrerogativeTime(int funId)
    {
        if (!_d.funcMap.contains(funId)) return false;
        
        var prerogativeOneData = _d.funcMap.get(funId);
        var personal = GPrerogativeGiftConfig.getG(funId);
        if (personal != null)
        {
            if (personal.endDay > 0)
            {
                // An endDay of 0 or less means the gift never expires. Otherwise the gift expires
                // endDay days after startTime; for example, an endDay of 7 makes it inactive once
                // the current millis pass startTime + 7 * dayTime.
                var endTime = prerogativeOneData.startTime + personal.endDay * TimeUtils.dayTime;
                if (DateControl.getTimeMillis() > endTime)
                {
                    return false;
                }
            }
            return true;
        }

        // An owned gift with no config counts as inactive.
        return false;
    }
    
    public int getPrerogativeLastCount(int subFuncID)
    {
    	return getPrerogativeLastCount(GPrerogativeGiftConfig.PLAYER_PREROGATIVE_FUNCTION_ID, subFuncID);
    }
    
    public int getPrerogativeLastCount(int mainFuncID, int subFuncID)
    {
    	// Expired or unowned gifts report 0 remaining uses.
    	if (!CheckPrerogativeTime(mainFuncID)) return 0;
    	
    	return _d.funcMap.get(mainFuncID).funcTimesMap.get(subFuncID);
    }
    
    public override void onDaily()
    {
        base.onDaily();
        
        // Every owned gift is refilled, whether or not it has expired, provided its config exists.
        _d.funcMap.forEach((k, v) =>
        {
            v.rewarded = false;
            var giftConfig = GPrerogativeGiftConfig.getG(k);
            if (giftConfig != null)
            {
                v.funcTimesMap.put(giftConfig.luckyRewardCount.key, giftConfig.luckyRewardCount.value);
                for (int i = 0; i < giftConfig.turnplateCount.Length; i++)
                {
                    v.funcTimesMap.put(giftConfig.turnplateCount[i].key, giftConfig.turnplateCount[i].value);
                }
            }
        });

        // Resets the daily open counter that RemoveAdGiftOpenPoint reports.
        Singleton<PrerogativeGiftControl>.Instance.ClearOneDayShowCount(GPrerogativeGiftConfig.PLAYER_PREROGATIVE_FUNCTION_ID);
    }

    public void ReceivePrerogative(int functionId, bool checkGiftPack)
    {
        receiveCheckGiftPack = checkGiftPack;
        me.send(ReceivePrerogativeRequest.create(functionId));
    }

    public void onReceivePrerogativeSuccess(int functionID)
    {
        if (!_d.funcMap.contains(functionID))
        {
            // When the gift is unknown, the pending flag is still cleared so it cannot leak into a
            // later receive.
            receiveCheckGiftPack = false;
            return;
        }

        _d.funcMap.get(functionID).rewarded = true;
        var giftConfig = GPrerogativeGiftConfig.getG(functionID);
        if (giftConfig != null)
        {
            var reward = RewardConfig.get(giftConfig.dayReward);
            HGameUI.awesomeItem.Open2(true, reward.getShowItems());

            // Only when the request asked for it and the outer game screen is showing does the
            // first gift-pack group open after the reward popup closes.
            if (receiveCheckGiftPack && HGameUI.gameOuter.isShow)
            {
                var functionIDs = hme.operationsActivity1.getGiftPackGroupFunctionList();
                if (functionIDs.Count > 0)
                {
                    HGameUI.awesomeItem.setHideOverCall(() =>
                    {
                        HGameUI.giftPackGroup.Open(false, functionIDs[0]);
                    });
                }
            }
        }
        receiveCheckGiftPack = false;
        
        me.dispatch(GameEvent.PrerogativeGift_OnReceiveSuccess, functionID);
    }
    

    public void onRefreshPrerogativeLastTimes(int mainFuncID, int subFuncID, int lastTimes)
    {
    	if (!_d.funcMap.contains(mainFuncID)) return;
    	
    	_d.funcMap.get(mainFuncID).funcTimesMap.put(subFuncID, lastTimes);
        
        me.dispatch(GameEvent.PrerogativeGift_OnRefreshLastTimes);
    }

    #region 移除广告赠点Log
    
    //打开礼包入口时
    public void RemoveAdGiftOpenPoint(int from)
    {
        int key = GPrerogativeGiftConfig.PLAYER_PREROGATIVE_FUNCTION_ID;
        
        //Log埋点
        Singleton<PrerogativeGiftControl>.Instance.AddOneDayShowCount(key);
        
        // The count read here already includes the increment just made, so the first open of the
        // day reports 1.
        int showTime = Singleton<PrerogativeGiftControl>.Instance.GetOneDayShowCount(key);
				
        string buyTimesKeyStr = string.Format("prerogativeGift_{0}", key);
        bool isForeverOwn = HGameC.playerSave.getBool(buyTimesKeyStr);
        if (!isForeverOwn)
        {
            HGameC.playerSave.setBool(buyTimesKeyStr, true);
        }
				
        // The save flag is set on the first call, so this type is 0 on the first open recorded in
        // this save and 1 on every later open.
        int type = (isForeverOwn ? 1 : 0);
        EventTracker.Instance()
            .Add("removeAdGift_from", from)
            .Add("removeAdGift_times", showTime)
            .Add("removeAdGift_type", type)
            .LogEvent("removeAdGift_open");
    }

    public void SetGiftPurchaseJump(int jump)
    {
        giftPurchaseJump = jump;
    }

    //移除广告赠点的购买点
    public void RemoveAdGiftPurchasePoint(int buy)
    {
        EventTracker.Instance()
            .Add("removeAdGift_buy", buy)
            .Add("removeAdGift_jump", giftPurchaseJump)
            .LogEvent("removeAdGift_purchase");
        
        giftPurchaseJump = 0;
    }

    //检查移除广告赠点的状态点
    public void RemoveAdGiftCheckPoint(int from)
    {
        EventTracker.Instance()
            .Add("check_from", from)
            .LogEvent("removeAdGift_check");
        
    }

    //得到奖励的点
    public void RemoveAdGiftRewardPoint()
    {
        EventTracker.Instance()
            .LogEvent("removeAdGift_reward");
        
    }
    
    #endregion
}
