/*
 * Tracks a player's rewarded-ad state, all held in the AdvertisePartData that setData stores:
 * per-placement cooldowns and daily play counts, unlocked ads, the interstitial block window,
 * step-by-step ad task progress and cached ad layer values. A finished ad goes through
 * watchAdFinish, which checks and updates the cooldown and count and grants the bag reward.
 * FinishAd then dispatches FINISHED_AD, and ProcessAd runs the placement-specific handler and
 * shows or caches the reward popup. Display helpers such as GetNumShow and GetLoopNumShow read the
 * same counters, and reset, run by onZoneDaily, clears them each day. Layer values are digit-coded
 * integers that updateAdLayerType caches per function and getAdLayerTypeByOriginal masks.
 */
using System;
using System.Linq;
using Newtonsoft.Json;
using GamePlus.Analysis;
using GamePlus.manager;
using GamePlus.utils;
using TriPeaks.Global;
using TriPeaks.HotFix;
using ShineEngine;
using UnityEngine;
using Game.src.game.logUtils;

public class AdvertisePart : PlayerBasePart
{
    /** 玩家自身 */
    public HPlayer hme;

    /** 数据层 */
    private AdvertisePartData _d;

    /// <summary>
    /// Scratch map that OnBuyAllPig reuses to merge reward items by id; each call clears it first,
    /// so it only describes the latest purchase.
    /// </summary>
    private IntObjectMap<ItemData> itemMap = new IntObjectMap<ItemData>();

    /** 最后一次播放成功的广告:这里面存放的是adType,AdPlacementData应有一个唯一不变的Id */
    private int lastFinishAd;

    /** 是否在播放激励广告 */
    public bool playIncentiveAd = false;


    public override void setMe(Player player)
    {
        base.setMe(player);
        // The cast throws if the player is not an HPlayer.
        hme = (HPlayer)player;
    }

    /** 设置数据 */
    public override void setData(BaseData data)
    {
        base.setData(data);
        // Every counter method below reads _d, so data must be set before any of them runs; the
        // cast throws for any other data type.
        _d = (AdvertisePartData)data;
    }

    /** 获取数据 */
    public AdvertisePartData getHPartData()
    {
        return _d;
    }

    protected override BaseData createPartData()
    {
        return new AdvertisePartData();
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

    /** 每日重置 */
    public void onZoneDaily()
    {
        // Daily entry point; see reset for what is cleared and what survives.
        reset();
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

    /** 观看广告结束--观看结果 */
    public bool watchAdFinish(int type, Action<bool> watchResultIn, WatchAdFinishCWData adFinishCwData)
    {
        // A gmType above 0 marks a gm session, which skips both the cooldown check and the daily
        // cap check below but still updates both counters.
        int watchType = me.system.getPartData().gmType;
        if (watchType > 0)
        {
            Debug.LogWarning("gm完成广告播放任务,不检测条件");
        }

        // An unknown placement fails before any state changes.
        AdPlacementData placementData = HGameC.playerUtil.GetAdPlacementData(type);
        if (placementData == null)
        {
            me.warnLog("不存在的广告版位", type);
            return false;
        }

        // Ad cooldowns are kept in seconds, unlike the millisecond times used for the interstitial
        // block and the ad task.
        long time = DateControl.getTimeSeconds();
        AdResultData adResultData = new AdResultData();
        adResultData.adType = type;
        // An expired cooldown entry is removed so only a live one blocks. Returning false from any
        // check skips FinishAd, so FINISHED_AD is not dispatched for a rejected play.
        if (_d.adCoolDownList.contains(type))
        {
            long cowntDown = _d.adCoolDownList.get(type);
            //gm的播放次数不限
            if (time < cowntDown && watchType == 0)
            {
                adResultData.valid = false;
                hme.warnLog("广告倒计时还未结束");
                return false;
            }
            else
            {
                _d.adCoolDownList.remove(type);
            }
        }

        // With a dailyPlayTime of 5 and 5 plays already recorded, the sixth play is rejected
        // unless in gm mode.
        int playNum = _d.adPlayTimes.get(type);
        if (_d.adPlayTimes.contains(type) && playNum >= placementData.dailyPlayTime && watchType == 0)
        {
            adResultData.valid = false;
            hme.warnLog("广告播放已达到最大播放次数");
            return false;
        }
        else
        {
            // The new cooldown is the current seconds plus the placement's coolTime, not the old
            // expiry plus coolTime. The count is rewritten by remove then addValue so the map
            // keeps one entry per type.
            long newCowntDown = time + placementData.coolTime;
            _d.adCoolDownList.addValue(type, newCowntDown);
            int newPlayNum = playNum + 1;
            _d.adPlayTimes.remove(type);
            _d.adPlayTimes.addValue(type, newPlayNum);
            // Every multiple-th play gets playMaxReward when isPlayMaxReward is set. With multiple
            // 3, plays 1 and 2 give rewardId and play 3 gives playMaxReward. A multiple of 0
            // counts as 1, so every play then gets the max reward.
            int multiple = placementData.multiple == 0 ? 1 : placementData.multiple;
            int reward;
            if (newPlayNum % multiple == 0 && placementData.isPlayMaxReward)
            {
                reward = placementData.playMaxReward;
            }
            else
            {
                reward = placementData.rewardId;
            }

            // The bag reward is granted here, before ProcessAd, which only displays, logs or adds
            // type-specific extras.
            if (reward != 0)
            {
                hme.hbag.addReward(reward, LogReasonGameConfig.addAdvertiseReward);
            }

            adResultData.valid = true;
            adResultData.newCoolDown = newCowntDown;
            adResultData.newNum = newPlayNum;
            adResultData.reward = reward;
        }

        // While personal adventure caches ad rewards, the callback is not invoked here. Otherwise
        // it is scheduled through TimeDriver with true, whatever FinishAd later returns.
        if (!HGameC.player.personalAdventure.IsShowAdAndReceiveReward())
        {
            TimeDriver.instance.setTimeOut(() => { watchResultIn?.Invoke(true); }, 1);
        }

        if (FinishAd(adResultData, adFinishCwData))
        {
            // Placement type 5 does not raise quest event 130.
            if (type != 5)
            {
                me.quest.taskEvent(130);
            }

            return true;
        }

        return false;
    }

    /** 完成广告 */
    public bool FinishAd(AdResultData resultData, WatchAdFinishCWData adFinishCwData)
    {
        // The event carries valid and adType as an object array. It is dispatched before the
        // validity check, so listeners also see results with valid false.
        dispatch(GameEvent.FINISHED_AD, new object[] { resultData.valid, resultData.adType });
        if (resultData.valid)
        {
            GamePlusLog.Instance.addTotalAdsNum();
            // Stores resultData.newCoolDown as the type's cooldown, replacing any entry; ProcessAd
            // then decides the return value.
            RefCowntDown(resultData.adType, resultData.newCoolDown);
            return ProcessAd(resultData, adFinishCwData);
        }
        else
        {
            Debug.LogWarning("观看广告失败,倒计时还未结束 ");
        }

        return false;
    }

    /** 广告播放完成处理,这里处理的是adplacement表的处理，其他需特殊处理的写方法 */
    private bool ProcessAd(AdResultData resultData, WatchAdFinishCWData adFinishCwData)
    {
        // Types 7, 18, 17, 15, 1, 10 and 35 return from their branch. Types 11 and 33 run their
        // extra step and fall through to the generic reward display below.
        AdPlacementData placementData = HGameC.playerUtil.GetAdPlacementData(resultData.adType);
        Action vipAction = HGameC.playerUtil.OpenVipClub;
        
        if (resultData.adType == AdPlacementId.AD_TYPE_7 || resultData.adType == AdPlacementId.AD_TYPE_18)
        {
            addRewardCoin(vipAction);
            return true;
        }
        else if (resultData.adType == AdPlacementId.AD_TYPE_17)
        {
            addRewardCard(vipAction);
            return true;
        }
        else if (resultData.adType == AdPlacementId.AD_TYPE_15)
        {
            hme.treasureHunt2.OnAdFinish();
            return true;
        }
        else if (resultData.adType == AdPlacementId.AD_TYPE_1)
        {
            return processAdTask();
        }
        else if (resultData.adType == AdPlacementId.AD_TYPE_10)
        {
            ProcessEnterLvAd(placementData);
            return true;
        }
        else if (resultData.adType == AdPlacementId.AD_TYPE_11)
        {
            hme.cardSolitaire.FinishAd();
        }
        else if (resultData.adType == 35)
        {
            return true;
        }
        else if (resultData.adType == AdPlacementId.AD_TYPE_33)
        {
            // Only WatchAdArgsTreasureData arguments trigger the treasure reward; with other or
            // missing args, type 33 still reaches the generic display.
            WatchAdArgsBaseData adArgsBaseData = adFinishCwData.argsData;
            if (adArgsBaseData != null && adArgsBaseData is WatchAdArgsTreasureData)
            {
                WatchAdArgsTreasureData adArgsTreasureData = (WatchAdArgsTreasureData)adArgsBaseData;
                hme.treasureHunt2.receiveReward(adArgsTreasureData.funcId,adArgsTreasureData.rewardIndex,adArgsTreasureData.isVip,resultData);
            }
        }

        //无固定奖励
        if (placementData.rewardId == 0 && resultData.adType != AdPlacementId.AD_TYPE_33)
        {
            return true;
        }

        // The popup content comes from the reward chosen in watchAdFinish, so a loop-completing
        // play shows playMaxReward's items.
        SList<ItemData> content = RewardConfig.get(resultData.reward).getShowItems();

        // 废弃的版位
        if (resultData.adType == AdPlacementId.AD_TYPE_12 || resultData.adType == AdPlacementId.AD_TYPE_13)
        {
            // The reward for these two placements was already granted in watchAdFinish; here they
            // skip logging and display.
            return true;
        }

        // 礼包
        if (resultData.adType == AdPlacementId.AD_TYPE_37)
        {
            // Type 37 only adds a purchase tracking event with the festival config id; the display
            // continues below.
            WatchAdArgsBaseData adArgsBaseData = adFinishCwData.argsData;
            if (adArgsBaseData != null && adArgsBaseData is WatchAdArgsFestivalData)
            {
                WatchAdArgsFestivalData festivalData = (WatchAdArgsFestivalData)adArgsBaseData;
                
                EventTracker.Instance()
                    .Add("buy_package_id", festivalData.opConfigId)
                    .LogEvent(EventLogDefine.FestivalPackageBuy);
            }
        }

        // The log key is the placementId of whatever SetLastFinishAd last stored, which need not
        // be the ad being processed.
        string key = hme.advertise.GetLastFinishAd();
        GamePlusLog.Instance.LogReward(content, key);
        // Only the first reward item is reported to the ads SDK.
        if(content.size() > 0)
        {
            ItemData itemData = content.get(0);
            SdkMnager.AdsSup.LogReward(itemData.id, itemData.num, GAdsSupUtils.AdRewardType.REWARD);
        }

        // 奖励
        if (ActivityAdTicketManager.AdType.Contains(resultData.adType)|| resultData.adType == AdPlacementId.AD_TYPE_33)
        {
            // Activity ticket placements and type 33 always show the popup at once, bypassing the
            // personal adventure cache used below.
            HGameUI.awesomeItem.show(content, vipAction);
            return true;
        }
        
        // While personal adventure is collecting ad rewards, the content is queued there instead
        // of shown.
        if ( HGameC.player.personalAdventure.IsShowAdAndReceiveReward())
        {
            HGameC.player.personalAdventure.AddRewardCache(content, vipAction);
        }
        else
        {
            HGameUI.awesomeItem.show(content, vipAction);
        }
        
        
        return true;
    }

    private void addRewardCard(Action vipAction)
    {
        // Shows one wild color card; this method only displays and logs it. When the popup hides,
        // an open in-game view plays its pig ad reward.
        SList<ItemData> content = new SList<ItemData>(1);
        ItemData itemData = new ItemData();
        itemData.id = ConstData.item_wildColor;
        itemData.num = 1;
        content.add(itemData);
        HGameUI.awesomeItem.Open(true, content, vipAction);
        HGameUI.awesomeItem.setHideOverCall(() =>
        {
            if (HGameUI.gameInner.isShow)
            {
                HGameUI.gameInner.normalPigAdReward();
            }
        });
        SdkMnager.AdsSup.LogReward(itemData.id, itemData.num, GAdsSupUtils.AdRewardType.REWARD);
    }

    private void addRewardCoin(Action vipAction)
    {
        // Both placements 7 and 18 scale with the play count of placement 7. That count already
        // includes the current play, so the first play gets the base rate: with rates [100, 50],
        // play 1 gives 100 and play 3 gives 100 + 50 × 2 = 200.
        int num = Math.Max(0, GetAdPlayTimes(AdPlacementId.AD_TYPE_7) - 1);
        int reward = GGlobal.ranVideoRewardVideoRate[0] + GGlobal.ranVideoRewardVideoRate[1] * num;
        SList<ItemData> content = new SList<ItemData>(1);
        ItemData itemData = new ItemData();
        itemData.id = GlobalConfig.CurrencyId;
        itemData.num = reward;
        content.add(itemData);
        // The coin refresh delay is restarted before the currency is added.
        hme.hrole.delayRefreshCoin.reStart();
        hme.hrole.addCurrency((int) ECurrencyType.Coin, reward, LogReasonGameConfig.addAdvertiseReward);

        HGameUI.awesomeItem.Open(true, content, vipAction);
        // When the popup hides, the coin animation runs only if the in-game view is showing.
        HGameUI.awesomeItem.setHideOverCall(() =>
        {
            if (HGameUI.gameInner.isShow)
            {
                HGameUI.gameInner.addPigAdCoin();
            }
        });
        SdkMnager.AdsSup.LogReward(itemData.id, itemData.num, GAdsSupUtils.AdRewardType.REWARD);
    }

    /** 获取上一个成功播放的广告的Id */
    public string GetLastFinishAd()
    {
        // lastFinishAd starts at 0 and only changes through SetLastFinishAd. The lookup result is
        // dereferenced directly, so the stored id needs to name an existing placement.
        return HGameC.playerUtil.GetAdPlacementData(lastFinishAd).placementId;
    }

    public void SetLastFinishAd(int id)
    {
        lastFinishAd = id;
    }

    /** 获取广告冷却时间 */
    public long GetAdCool(int type)
    {
        // Returns the expiry in seconds, or 0 when the type has no cooldown entry.
        if (_d.adCoolDownList.contains(type))
        {
            return _d.adCoolDownList.get(type);
        }

        return 0;
    }

    /** 达到播放上限 */
    public bool isReachMaxPlay(int type)
    {
        // A type never played is never at the limit; unlike watchAdFinish, this check ignores gm
        // mode.
        if (_d.adPlayTimes.contains(type))
        {
            var placementData = HGameC.playerUtil.GetAdPlacementData(type);
            return _d.adPlayTimes.get(type) >= placementData.dailyPlayTime;
        }

        return false;
    }

    /** 播放次数 */
    public int PlayTimes(int type)
    {
        if (_d.adPlayTimes.contains(type))
        {
            return _d.adPlayTimes.get(type);
        }

        return 0;
    }

    public bool IsOneLoop(int type)
    {
        AdPlacementData placementData = HGameC.playerUtil.GetAdPlacementData(type);
        var multiple = placementData.multiple==0?1:placementData.multiple;
        // True when the count is an exact multiple: with multiple 3, counts 3 and 6 give true and
        // 4 gives false.
        int playNum = _d.adPlayTimes.get(type)%multiple;
        return playNum == 0;
    }

    //完成一组广告的显示，；例如：3次得一个大礼包，则要可以显示：0/3
    public string GetLoopNumShow(int type)
    {
        AdPlacementData placementData = HGameC.playerUtil.GetAdPlacementData(type);
        var multiple = placementData.multiple==0?1:placementData.multiple;
        if (_d.adPlayTimes.contains(type))
        {
            // With multiple 3 and 4 plays this shows "1/3"; once a loop completes, the display
            // wraps back to "0/3".
            int playNum = _d.adPlayTimes.get(type)%multiple;
            return $"{playNum}/{multiple}";
        }
        return $"0/{multiple}";
    }

    /** 广告数量显示 */
    public string GetNumShow(int type)
    {
        AdPlacementData placementData = HGameC.playerUtil.GetAdPlacementData(type);
        if (_d.adPlayTimes.contains(type))
        {
            int playNum = _d.adPlayTimes.get(type);
            // With a daily limit of 5 and 2 plays this shows "2/5".
            return $"{playNum}/{placementData.dailyPlayTime}";
        }

        return $"0/{placementData.dailyPlayTime}";
    }

    /** 显示剩余数量 如VIPClub */
    public string GetLastNumShow(int type)
    {
        AdPlacementData placementData = HGameC.playerUtil.GetAdPlacementData(type);
        if (_d.adPlayTimes.contains(type))
        {
            int playNum = _d.adPlayTimes.get(type);
            // Shows the plays left, e.g. "x3" for a limit of 5 with 2 plays. A count above the
            // limit, reachable through the gm path, gives a negative number.
            return $"x{placementData.dailyPlayTime - playNum}";
        }

        return $"x{placementData.dailyPlayTime}";
    }

    /** 每日重置 */
    public void reset()
    {
        // Ad task progress restarts from index 0. Unlocked ads, the interstitial block time and
        // the layer values are left as they are.
        _d.adCoolDownList.clear();
        _d.adPlayTimes.clear();
        _d.adsTaskId = 0;
        _d.adsTaskCoolDown = 0;
        Ctrl.log("广告,每日重置");
    }

    /** 已经看完的广告 */
    public void UnlockAd(int adId)
    {
        // Each id is stored and sent to the server only once.
        if (!_d.unlockedAd.contains(adId))
        {
            _d.unlockedAd.add(adId);
            UnlockAdRequest.create(adId).send();
        }
    }

    /** 新的倒计时 */
    private void RefCowntDown(int adType, long cowntDown)
    {
        // Removing first keeps a single cooldown entry per type.
        if (_d.adCoolDownList.contains(adType))
        {
            _d.adCoolDownList.remove(adType);
        }

        _d.adCoolDownList.addValue(adType, cowntDown);
    }

    /** 广告播放次数 */
    private void RefadPlayTimes(int adType, int playNum)
    {
        // Same replace pattern as RefCowntDown, applied to play counts.
        if (_d.adPlayTimes.contains(adType))
        {
            _d.adPlayTimes.remove(adType);
        }

        _d.adPlayTimes.addValue(adType, playNum);
    }

    /** 获取解锁的广告Id */
    public IntList GetUnlockedAd()
    {
        return _d.unlockedAd;
    }

    /** 插屏是否封禁 */
    public bool IsBlockInters()
    {
        // Times here are milliseconds, and a block time below 1 means no block was ever set.
        long block = AdBlockTime(false);
        if (block < 1)
        {
            return false;
        }

        long now = DateControl.getTimeMillis();
        return now < block;
    }

    /** 屏蔽插屏广告的时间(付费后) */
    public void refreshBlockTime()
    {
        long now = DateControl.getTimeMillis();
        // An expired block restarts from now, while an active one is extended from its current
        // end, so purchases stack. Each adds chargeForbidIntersDays × TimeUtils.hourTime.
        if (_d.forbidIntersTime < now)
        {
            _d.forbidIntersTime = now + GGlobal.chargeForbidIntersDays * TimeUtils.hourTime;
        }
        else
        {
            _d.forbidIntersTime += GGlobal.chargeForbidIntersDays * TimeUtils.hourTime;
        }

        Debug.LogWarning(("屏蔽广告时间(不计算订阅)", TimeUtils.getTimeStr(_d.forbidIntersTime)));
        // Listeners are told to stop interstitials after the time changes.
        dispatch(GameEvent.STOP_INTERS, null);
    }

    /** 屏蔽插屏广告的时间 */
    public long AdBlockTime(bool isLog = false)
    {
        long time;
        long currentTime = DateControl.getTimeMillis();
        // With an active subscription, the subscription time is added to the later of now and the
        // stored block end, without changing the stored field. Without one, the stored end is
        // returned as is.
        if (hme.subscribe.isSubActive())
        {
            //订阅有效
            if (_d.forbidIntersTime < currentTime)
            {
                //屏蔽过期
                time = currentTime + hme.subscribe.GetSubTime();
            }
            else
            {
                //屏蔽未过期
                time = _d.forbidIntersTime + hme.subscribe.GetSubTime();
            }
        }
        else
        {
            //订阅无效
            time = _d.forbidIntersTime;
        }

        if (isLog)
        {
            Debug.LogWarning(("屏蔽广告时间", TimeUtils.getTimeStr(time)));
        }

        return time;
    }

    public int GetAdPlayTimes(int adType)
    {
        if (_d.adPlayTimes.contains(adType))
        {
            // Same value as PlayTimes, read through the map indexer.
            return _d.adPlayTimes[adType];
        }
        return 0;
    }

    /** 买全部小猪 */
    public void GetAllPigReward()
    {
        // Only battle pass VIP holders, season or pro, send the buy-all request; others return
        // silently.
        if (!hme.battlePassSeason.IsBPVip()&&!hme.battlePassPro.IsBPVip())
        {
            return;
        }

        hme.send(GetAllPigRewardRequest.create());
    }


    /** 买全部小猪免费奖励-deprecated */
    public void GetAllPigRewardFreeAd()
    {
        // Sends the same request with no VIP check.
        hme.send(GetAllPigRewardRequest.create());
    }

    private bool processAdTask()
    {
        // adsTaskId is both the progress count and the index of the next task config; a missing
        // config fails the task.
        AdTaskData adTaskData = hme.hsystem.GetAdTaskData(_d.adsTaskId);
        if (adTaskData == null)
        {
            hme.errorLog("严重错误,找不到广告任务配置", _d.adsTaskId);
            return false;
        }

        // The cooldown is in milliseconds, and the reward is refused while now is before it.
        if ((DateControl.getCurrentTimeMillis() - _d.adsTaskCoolDown) < 0)
        {
            hme.warnLog("广告任务正在冷却", _d.adsTaskId);
            return false;
        }

        // The amount includes any pig double reward.
        int num = hme.advertise.GetAdTaskItemNum(adTaskData);
        ItemData itemData = hme.hbag.createItem(adTaskData.rewardId, num);
        hme.hbag.addItem(itemData, LogReasonGameConfig.pigLeaveBornAddItem);
        // Advancing the id moves to the next config. The new cooldown is now plus the task's
        // cowntDown in seconds, converted by TimeUtils.secondTime.
        _d.adsTaskId++;
        _d.adsTaskCoolDown = DateControl.getCurrentTimeMillis() + adTaskData.cowntDown * TimeUtils.secondTime;

        // A missing next config ends the event, and isAdTaskEventOpen will then return false.
        AdTaskData nextAdTask = hme.hsystem.GetAdTaskData(_d.adsTaskId);
        if (nextAdTask == null)
        {
            me.debugLog("奖励领取完毕,广告任务事件活动结束");
        }

        return true;
    }

    private void ProcessEnterLvAd(AdPlacementData placementData)
    {
        // The buff discount and duration come from the placement row and are applied to the
        // enter-level buff before the popup is built.
        int discount = placementData.buffDiscount;
        int lastTime = placementData.buffTime;
        //添加进入关卡返币
        hme.hrole.addDiscountBuffTimeLimit(ConstData.dBuffEnterLv, discount, lastTime);
        SList<ItemData> content = new SList<ItemData>();
        ItemData ic = new ItemData();
        // The display item writes the buff type, discount and duration into positions 1 to 3 of
        // useActions[0] on the config object that ItemConfig.get returns.
        ic.config = ItemConfig.get(GGlobal.coinBuffItemId);
        ic.config.useActions[0][1] = ConstData.dBuffEnterLv;
        ic.config.useActions[0][2] = discount;
        ic.config.useActions[0][3] = lastTime;
        ic.id = GGlobal.coinBuffItemId;
        ic.num = 1;
        content.add(ic);

        Debug.LogWarning($"获得广告buff discount:{discount} lastTime:{lastTime}");
        HGameUI.awesomeItem.Open(true, content);
        SdkMnager.AdsSup.LogReward(ic.id, ic.num, GAdsSupUtils.AdRewardType.REWARD);
    }

    /** 是否有效 */
    public bool EnterLvAdBuffValid()
    {
        // True while now is still before EnLevelBuffCoolDown.
        return (DateControl.getCurrentTimeMillis() - _d.EnLevelBuffCoolDown) < 0;
    }

    public bool HasRedPoint()
    {
        // True once the ad task cooldown has passed; a cooldown of 0, as after reset, always gives
        // true.
        return (_d.adsTaskCoolDown - DateControl.getCurrentTimeMillis()) < 0;
    }

    public ItemData AdTaskRewardId()
    {
        // Previews the next task reward with the same amount rule as processAdTask, doubling
        // included, without changing any state.
        AdTaskData adTaskData = hme.hsystem.GetAdTaskData(_d.adsTaskId);
        int num = hme.advertise.GetAdTaskItemNum(adTaskData);
        ItemData itemData = hme.hbag.createItem(adTaskData.rewardId, num);
        return itemData;
    }

    public int AdTaskProcess()
    {
        return _d.adsTaskId;
    }

    public long AdTaskCoolDown()
    {
        return _d.adsTaskCoolDown;
    }

    public bool isAdTaskEventOpen()
    {
        // taskAdStatus is recomputed only while it is false, so a true value stays until
        // updateAdLayerType reassigns it.
        if (!HGameC.playerUtil.taskAdStatus)
        {
            HGameC.playerUtil.taskAdStatus = TaskAdStatus();
        }

        AdTaskData adTaskData = hme.hsystem.GetAdTaskData(_d.adsTaskId);
        // The event is open only while a config exists for the current progress and the layer
        // status allows it.
        bool opened = adTaskData != null && HGameC.playerUtil.taskAdStatus;
        Ctrl.log($"小猪广告,分层开启:{HGameC.playerUtil.taskAdStatus},广告配置:{adTaskData != null}");
        return opened;
    }

    public int GetAdTaskItemNum(AdTaskData adTaskData, bool needDouble = true)
    {
        // An item whose first use action has type 4 scales with the level entry cost:
        // enterCostCoin 500 with coinFactor 1.5 gives 750 after ChinaRound. Any other item uses
        // the fixed rewardNum.
        GItemConfig rewardItem = GItemConfig.getG(adTaskData.rewardId);
        int num;
        //如果奖励是增加金币
        if (rewardItem.useActions.Length > 0 && rewardItem.useActions[0][0] == 4)
        {
            num = (int)GGameUtils.ChinaRound(HGameC.playerUtil.enterCostCoin() * adTaskData.coinFactor);
        }
        else
        {
            num = adTaskData.rewardNum;
        }

        int multiple = 1;
        // Doubling applies only when needDouble is true and PigDoubleReward holds, so 750 becomes
        // 1500.
        if (needDouble && PigDoubleReward())
        {
            multiple = 2;
            Ctrl.log("广告任务获得双倍奖励");
        }

        return num * multiple;
    }

    public void OnBuyAllPig(SList<ItemData> items, int adTaskId)
    {
        int beforeId = _d.adsTaskId;
        // The server-sent progress replaces local progress, and beforeId keeps the old value for
        // the tracking event.
        _d.adsTaskId = adTaskId;
        // Listeners get the raw item list before duplicates are merged.
        dispatch(GameEvent.BUY_ALL_PIG, items);
        itemMap.clear();
        Action cb = OnRewardClose;
        foreach (ItemData itemData in items)
        {
            // Duplicates are summed into the first ItemData with that id, which modifies that
            // object from items; two coin entries of 100 and 50 become one of 150.
            if (itemMap.contains(itemData.id))
            {
                itemMap[itemData.id].num += itemData.num;
            }
            else
            {
                itemMap.put(itemData.id,itemData);
            }
        }
        var content = itemMap.getValueList();
        EventTracker.Instance()
            .Add("adsTaskId", beforeId)
            .LogEvent(EventLogDefine.PigBuyAll);
        GamePlusLog.Instance.LogReward(content, EventLogDefine.PigBuyAll);
        // Closing the popup refreshes the outer right group.
        HGameUI.awesomeItem.show(content, cb);
    }

    private void OnRewardClose()
    {
        HGameUI.gameOuter.RefreshRightGroup();
    }

    public bool PigDoubleReward()
    {
        var IsOpenPig = hme.hactivity.checkCanJoinActivityForG(ActivityType.IsOpenPig);
        bool pgClick = HGameC.playerUtil.AdPiggyDoubleReward();

        // The player-level flag and the activity check must both hold.
        return pgClick && IsOpenPig;
    }

    public bool AdPiggyBuyAll()
    {
        var IsBuyAll = hme.hactivity.checkCanJoinActivityForG(ActivityType.IsBuyAll);

        return HGameC.playerUtil.AdPiggyBuyAll() && IsBuyAll;
    }

    public int FullLayerType()
    {
        int layerType = 0;
        // Cycle players use their own layer value; others fall back to the campaign type.
        if (isCycle())
        {
            layerType = _d.adLayerType;
        }
        else
        {
            layerType = hme.hrole.getCampaignType();
        }

        return layerType;
    }

    public int noAdsLayerType()
    {
        // Masks 1,1,0,1 keep the thousands, hundreds and units digits of the cached no-ads layer,
        // so 2345 becomes 2305. Non-cycle players get the campaign type instead, though the masked
        // value is computed either way.
        int noAdsLayer = hme.advertise.getAdLayerType(ConstData.dStoreNoAds, 1, 1, 0, 1);

        int campaignType = hme.hrole.getCampaignType();
        if (!hme.advertise.isCycle())
        {
            return campaignType;
        }

        return noAdsLayer;
    }

    public int getAdLayerType(int funcID,int type1Args=1, int type2Args=0, int type3Args=0, int type4Args=0)
    {
        // Masks left out are 0 but the first, so a call keeps the thousands digit and each mask it writes.
        // A function never cached by updateAdLayerType gets 0, whatever the masks are.
        if(!_d.funcAdLayerCacheMap.contains(funcID))
            return 0;
        int layerType = _d.funcAdLayerCacheMap.get(funcID);
        return getAdLayerTypeByOriginal(layerType,type1Args, type2Args, type3Args, type4Args);
    }

    public int getAdLayerType(int type1Args, int type2Args, int type3Args, int type4Args)
    {
        // Reads the live adLayerType rather than a per-function cache, so values outside 1000–9999
        // are not zeroed here.
        int layerType = _d.adLayerType;
        return getAdLayerTypeByOriginal(layerType, type1Args, type2Args, type3Args, type4Args);
    }

    public int getAdLayerTypeByOriginal(int adLayerType, int type1Args, int type2Args, int type3Args, int type4Args)
    {
        // Each mask multiplies one decimal digit, so 0 drops it and 1 keeps it: 2345 with masks
        // 1,0,0,1 gives 2000 + 0 + 0 + 5 = 2005. The thousands term keeps every digit above the
        // hundreds, so 12345 keeps 12000.
        return (adLayerType / 1000 * 1000 * type1Args) + (adLayerType / 100 % 10 * 100 * type2Args) +
               (adLayerType / 10 % 10 * 10 * type3Args) + (adLayerType % 10 * type4Args);
    }

    public void updateAdLayerType(int functionID = 0)
    {
        // Called without a function (the daily refresh) it caches under 0, which no function reads, and refreshes taskAdStatus.
        int layerType = _d.adLayerType;
        //需要修复
        if (layerType != 0)
        {
            // Only four-digit values are cached; anything else becomes 0, which every mask turns
            // into 0.
            if (layerType < 1000 || layerType > 9999)
            {
                layerType = 0;
            }
        }

        // put overwrites the earlier cache for the same function, so a later layer change reaches
        // a function only after it is updated again.
        _d.funcAdLayerCacheMap.put(functionID,layerType);
        HGameC.playerUtil.taskAdStatus = hme.advertise.TaskAdStatus();
    }

    //source 里的数组 0 是 layer;1 是对应的
    public int getAdTypeValue(int functionID,int[] source)
    {
        // source holds flat pairs [layer, value, layer, value, ...] matched against the
        // thousands-plus-units code. With layer 2345, num is 2005, and no match returns source[1],
        // the first pair's value.
        int num = getAdLayerType(functionID,1, 0, 0, 1);

        for (int i = 0; i < source.Length; i += 2)
        {
            if (source[i] == num)
            {
                return source[i + 1];
            }
        }

        return source[1];
    }

    public int[] getAdTypeValue(int functionID,int[][] source)
    {
        // Each row is [layer, values...]. A match returns a new array without the layer; with no
        // match, the values of the first row are returned.
        int num = getAdLayerType(functionID,1, 0, 0, 1);

        foreach (var item in source)
        {
            if (item[0] == num)
            {
                int[] temp = new int[item.Length - 1];
                Array.Copy(item, 1, temp, 0, item.Length - 1);
                return temp;
            }
        }

        int[] re = new int[source[0].Length - 1];
        Array.Copy(source[0], 1, re, 0, source[0].Length - 1);
        return re;
    }

    public bool TaskAdStatus()
    {
        int layer = 0;
        // Cycle players (adLayerType above 10) look up their full layer in taskAdStepTwo, others
        // their campaign type in taskAdStepOne; the first matching key decides.
        if (_d.adLayerType > 10)
        {
            foreach (var data in GGlobal.taskAdStepTwo)
            {
                int baseValue = hme.advertise.getHPartData().adLayerType;
                if (data.key == baseValue)
                {
                    layer = data.value;
                    break;
                }
            }
        }
        else
        {
            int campaignType = hme.hrole.getCampaignType();
            foreach (var data in GGlobal.taskAdStepOne)
            {
                if (data.key == campaignType)
                {
                    layer = data.value;
                    break;
                }
            }
        }
        // No match, or a value of 0 or less, leaves the task ad event off.
        return layer>0;
    }

    public bool isCycle()
    {
        // The same above-10 test picks the layer source in FullLayerType, noAdsLayerType and
        // TaskAdStatus.
        return _d.adLayerType > 10;
    }
}
