/*
 * Works out the display state of each prerogative gift from its config, the player's purchase
 * record, function unlocks and per-id counters saved in player storage, and builds the gift's
 * privilege list and summed privilege values. GetPrerogativeGiftData is the core state machine;
 * GetOpenGift runs it and, for states that show the gift, UpDateGiftData writes the open deadline
 * and resets counters. AddWatckAdCount feeds the ad counters that later unlock the first popup or
 * a repeat opening, and CheckShowWinPop consumes them. Counters are keyed by a format string plus
 * the gift id, so reads and writes must use the same id.
 */
using ShineEngine;
using TriPeaks.Global;


public class PrerogativeGiftControl:Singleton<PrerogativeGiftControl>
{
    /// <summary>
    /// Shorthand for the current player, read again on each access.
    /// </summary>
    HPlayer hme { get { return HGameC.player; } }

    /// <summary>
    /// 在开始时做
    /// </summary>
    public void CheckAllPrerogativeOpen()
    {
        var allData = GPrerogativeGiftConfig.getGDic();
    }

    /// <summary>
    /// Returns null when funId has no config; otherwise builds fresh state data from the config's
    /// id.
    /// </summary>
    public PrerogativeGiftData GetGiftByFunctionId(int funId)
    {
        var gConfig = GPrerogativeGiftConfig.getG(funId);
        if (gConfig != null)
        {
            return GetPrerogativeGiftData(gConfig.id);
        }
        return null;
    }

    /// <summary>
    /// 获取礼包是否第一次开启
    /// 看在功能栏显示后，有没有玩过第一次的相应内容
    /// </summary>
    public bool GetIsFirstOpen(int id)
    {
        // Reads a value kept in the player's system data for this id; only a stored 1 counts as
        // true.
        return HGameC.player.hsystem.getKeepLong(string.Format(ConstData.PREROGATIVE_FIRST, id)) == 1 ? true : false;
    }

    /// <summary>
    /// 获取开启时间
    /// </summary>
    public long GetOpenTime(int id)
    {
        // Holds milliseconds; UpDateGiftData stores now plus the config's showTime here, so the
        // value marks when the gift's open window ends.
        return HGameC.playerSave.getStringLong(string.Format("prerogativeGift_open_{0}", id));
    }

    public void SetOpenTime(int id, long time)
    {
        HGameC.playerSave.setStringLong(string.Format("prerogativeGift_open_{0}", id), time);
    }

    /// <summary>
    /// 获取观看广告个数
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public int GetAdCount(int id)
    {
        // Negative stored values are read as zero.
        int iRetu = HGameC.playerSave.getStringNum(string.Format("prerogativeGift_adCount_{0}", id));
        if (iRetu < 0)
        {
            iRetu = 0;
        }
        return iRetu;
    }

    /// <summary>
    /// Returns whatever setStringNum returns for the saved value.
    /// </summary>
    public int SetAdCount(int id, int num)
    {
        return HGameC.playerSave.setStringNum(string.Format("prerogativeGift_adCount_{0}", id), num);
    }


    public int GetShowAdCount(int id)
    {
        // Counts ads watched toward the gift's popup; negative stored values are read as zero.
        int iRetu = HGameC.playerSave.getStringNum(string.Format("prerogativeGift_showAdCount_{0}", id));
        if (iRetu < 0)
        {
            iRetu = 0;
        }
        return iRetu;
    }

    public int SetShowAdCount(int id, int num)
    {
        return HGameC.playerSave.setStringNum(string.Format("prerogativeGift_showAdCount_{0}", id), num);
    }

    public int GetOneDayShowCount(int id)
    {
        int showCount = HGameC.playerSave.getStringNum(string.Format("prerogativeGift_oneDayCount_{0}", id));
        if (showCount < 0)
        {
            showCount = 0;
        }
        return showCount;
    }

    /// <summary>
    /// 增加页面打开次数
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public int AddOneDayShowCount(int id)
    {
        // Reads the clamped count, stores count plus one and returns setStringNum's result, so a
        // stored 2 becomes 3.
        int showCount = GetOneDayShowCount(id);
        showCount = HGameC.playerSave.setStringNum(string.Format("prerogativeGift_oneDayCount_{0}", id), showCount + 1);

        return showCount;
    }
    /// <summary>
    /// Resets both the day show count and the day popup counter for this id.
    /// </summary>
    public void ClearOneDayShowCount(int id)
    {
        HGameC.playerSave.setStringNum(string.Format("prerogativeGift_oneDayCount_{0}", id), 0);
        HGameC.playerSave.setStringNum(string.Format("prerogativeGift_oneDayWinPop_{0}", id), 0);
    }

    /// <summary>
    /// A one-shot flag: UpDateGiftData sets it when the gift reopens, and CheckShowWinPop reads and
    /// clears it.
    /// </summary>
    public void SetAgainOpenWinPop(int id, bool isOpen)
    {
        HGameC.playerSave.setBool(string.Format("prerogativeGift_AgainOpen_{0}", id), isOpen);
    }

    public bool GetAgainOpenWinPop(int id)
    {
        return HGameC.playerSave.getBool(string.Format("prerogativeGift_AgainOpen_{0}", id));
    }

    /// <summary>
    /// Reuses the stored open-window end time as the last close time, which the reopening cooldown
    /// measures from.
    /// </summary>
    public long GetCloseTime(int id)
    {
        return GetOpenTime(id);
    }

    /// <summary>
    /// 是否购买了
    /// </summary>
    public bool IsBuyGift(int funId)
    {
        return hme.prerogative.CheckGiftBuy(funId);
    }

    /// <summary>
    /// Only FirstOpen and AgainOpen write anything. Both store an end time of now plus showTime
    /// seconds when showTime is positive; AgainOpen also arms the one-shot popup flag and zeroes
    /// the ad counter used for the next reopening. The same data object is returned.
    /// </summary>
    public PrerogativeGiftData UpDateGiftData(PrerogativeGiftData data)
    {
        long nowTime = 0;
        switch (data.state)
        {
            case PrerogativeGiftState.FirstOpen:
                if (data.config.showTime > 0)
                {
                    nowTime = DateControl.getTimeMillis() + TimeUtils.secondToMillisecond(data.config.showTime);
                    SetOpenTime(data.functionId, nowTime);
                }
                break;
            case PrerogativeGiftState.AgainOpen:
                SetAgainOpenWinPop(data.functionId, true);
                SetAdCount(data.functionId, 0);

                if (data.config.showTime > 0)
                {
                    nowTime = DateControl.getTimeMillis() + TimeUtils.secondToMillisecond(data.config.showTime);
                    SetOpenTime(data.functionId, nowTime);
                }
                break;
            default:
                break;
        }

        return data;
    }

    /// <summary>
    /// 通过功能id获取gm功能信息
    /// </summary>
    public PrerogativeGiftData GetPrerogativeGiftData(int functionId)
    {
        // Checks run in priority order: config switched off, already bought, function still
        // locked, then local timing. A config must exist for functionId, because its fields are
        // read directly.
        GPrerogativeGiftConfig gConfig = GPrerogativeGiftConfig.getG(functionId);
        PrerogativeGiftData dataRetu = new PrerogativeGiftData();
        dataRetu.functionId = functionId;
        dataRetu.config = gConfig;
        if (!gConfig.isOpen)
        {
            dataRetu.state = PrerogativeGiftState.FunHide;
            return dataRetu;
        }

        if (IsBuyGift(functionId))
        {
            dataRetu.state = PrerogativeGiftState.Buy;
            dataRetu.serverData = hme.prerogative.GetBuyGift(functionId);
            return dataRetu;
        }

        if (!CheckPrerogativeOpen(functionId))
        {
            dataRetu.state = PrerogativeGiftState.FunHide;
            return dataRetu;
        }

        long closeTime;
        // Before the first open, a gift with no ads counted toward its popup stays FirstOpenClose;
        // otherwise it becomes FirstOpen with a close time.
        bool isFirst = GetIsFirstOpen(functionId);
        if (!isFirst)
        {
            int didiAdCount = GetShowAdCount(functionId);
            if (didiAdCount <= 0)
            {
                dataRetu.state = PrerogativeGiftState.FirstOpenClose;
                return dataRetu;
            }

            dataRetu.state = PrerogativeGiftState.FirstOpen;
            // When showTime is zero or more, the close time is the saved one, or now plus showTime
            // if nothing is saved yet (not written back here); below zero, closeTime is set to -2.
            if (gConfig.showTime > -1)
            {
                closeTime = GetOpenTime(functionId);
                if (closeTime <= 0)
                {
                    closeTime = DateControl.getTimeMillis() + TimeUtils.secondToMillisecond(gConfig.showTime);
                    dataRetu.closeTime = closeTime;
                }
                else
                {
                    dataRetu.closeTime = closeTime;
                }
            }
            else
            {
                dataRetu.closeTime = -2;
            }
            return dataRetu;
        }
        else
        {
            //与本地记时相关
            if (gConfig.showTime <= 0)
            {
                dataRetu.state = PrerogativeGiftState.Open;
                return dataRetu;
            }

            closeTime = GetOpenTime(functionId);
            // The gift stays Open while the saved end time is still in the future.
            if (closeTime > 0 && closeTime > DateControl.getTimeMillis())
            {
                dataRetu.state = PrerogativeGiftState.Open;
                dataRetu.closeTime = closeTime;
                return dataRetu;
            }

            //检测重复弹出
            if (gConfig.conSecond <= 0 && gConfig.conAdCount <= 0)
            {
                dataRetu.state = PrerogativeGiftState.Hide;
                return dataRetu;
            }

            // Each condition counts as met when its config value is zero or below, so only
            // configured conditions can block reopening.
            bool isAdCountOpen = true;
            if (gConfig.conAdCount > 0)
            {
                if (GetAdCount(functionId) >= gConfig.conAdCount)
                {
                    isAdCountOpen = true;
                }
                else
                {
                    isAdCountOpen = false;
                }
            }

            bool isTimeOpen = true;
            if (gConfig.conSecond > 0)
            {
                long preCloseTime = GetCloseTime(functionId);
                // Example: an end time of 1,000,000 ms with conSecond 60 allows reopening after
                // 1,060,000 ms, and coolTime records that moment.
                if ((DateControl.getTimeMillis() - preCloseTime) > TimeUtils.secondToMillisecond(gConfig.conSecond))
                {
                    isTimeOpen = true;
                }
                else
                {
                    isTimeOpen = false;
                }
                dataRetu.coolTime = preCloseTime + TimeUtils.secondToMillisecond(gConfig.conSecond);
            }

            // Both conditions must hold for the state to become AgainOpen.
            if (isAdCountOpen && isTimeOpen)
            {
                dataRetu.state = PrerogativeGiftState.AgainOpen;
            }
            else
            {
                dataRetu.state = PrerogativeGiftState.Hide;
            }
            return dataRetu;
        }
    }

    /// <summary>
    /// 要看是否到达了功能开放
    /// </summary>
    public bool CheckPrerogativeOpen(int functionId)
    {
        return HGameC.player.hfunc.isFunctionOpen(functionId);
    }

    /// <summary>
    /// 获取弹出界面的内容
    /// </summary>
    public SList<PrerogativeGiftItemData> GetPrerogativeItemList(int functionId, bool isAll = true)
    {
        // An id without a config yields an empty list.
        SList<PrerogativeGiftItemData> retu = new SList<PrerogativeGiftItemData>();
        GPrerogativeGiftConfig gConfig = GPrerogativeGiftConfig.getG(functionId);
        if (gConfig == null)
        {
            return retu;
        }

        // When isAll is false, the list stops at three entries, and each reward item counts as one
        // entry.
        int showNum = 3;
        int addShowNum = 0;

        //文字特权
        SList<PrerogativeGiftType> giftTypes = GetPrerogativeGiftTypeByConfig(gConfig);
        // DayReward expands into one entry per shown reward item; each other type adds a single
        // entry with its config icon and text.
        for (int i = 0; i < giftTypes.Count; i++)
        {
            if (giftTypes[i] == PrerogativeGiftType.DayReward)
            {
                RewardConfig rewardConfig = RewardConfig.get(gConfig.dayReward);
                if (rewardConfig != null)
                {
                    SList<ItemData> itemDatas = rewardConfig.getShowItems();
                    for (int j = 0; j < itemDatas.Count; j++)
                    {
                        PrerogativeGiftItemData data = new PrerogativeGiftItemData();
                        data.icon = itemDatas[j].config.icon;
                        data.dis = string.Format(GTextEnum.RemoveAd_privileges04, itemDatas[j].config.name, itemDatas[j].num);
                        retu.add(data);

                        if (!isAll)
                        {
                            addShowNum++;
                            if (addShowNum >= showNum)
                            {
                                return retu;
                            }
                        }
                    }
                }
            }
            else
            {
                PrerogativeGiftItemData data = new PrerogativeGiftItemData();
                data.icon = GetGiftTypeIcon(gConfig, giftTypes[i]);
                data.dis = GetTypeDis(gConfig, giftTypes[i]);
                retu.add(data);

                if (!isAll)
                {
                    addShowNum++;
                    if (addShowNum >= showNum)
                    {
                        return retu;
                    }
                }
            }
        }
        return retu;
    }

    /// <summary>
    /// The order here sets the display order (FreeAd, TurnplateCount, LuckyRewardCount, DayReward),
    /// and a type is listed only when its config field is set.
    /// </summary>
    private SList<PrerogativeGiftType> GetPrerogativeGiftTypeByConfig(GPrerogativeGiftConfig config)
    {
        SList<PrerogativeGiftType> retu = new SList<PrerogativeGiftType>();
        if (config.freeAd)
        {
            retu.add(PrerogativeGiftType.FreeAd);
        }
        if (config.turnplateCount.Length > 0)
        {
            retu.add(PrerogativeGiftType.TurnplateCount);
        }
        if (config.luckyRewardCount.key > 0)
        {
            retu.add(PrerogativeGiftType.LuckyRewardCount);
        }
        if (config.dayReward > 0)
        {
            retu.add(PrerogativeGiftType.DayReward);
        }

        return retu;
    }


    /// <summary>
    /// 获取文字特权对应内容
    /// </summary>
    public string GetTypeDis(GPrerogativeGiftConfig config, PrerogativeGiftType giftType)
    {
        string retu = string.Empty;
        switch (giftType)
        {
            case PrerogativeGiftType.DayReward:
                int rewardId = config.dayReward;
                if (rewardId > 0)
                {
                    // Uses only the first item of the reward config for the text.
                    DIntData dIntData = RewardConfig.get(rewardId).items[0];
                    ItemConfig itemConfig = ItemConfig.get(dIntData.key);
                    int itemCount = dIntData.value;
                    retu = string.Format(GTextEnum.RemoveAd_privileges04, itemConfig.name, itemCount);
                }
                break;
            case PrerogativeGiftType.FreeAd:
                retu = GTextEnum.RemoveAd_privileges01;
                break;
            case PrerogativeGiftType.TurnplateCount:
                int turnplateCount = GetPrerogativeArg(config, PrerogativeGiftType.TurnplateCount);
                retu = string.Format(GTextEnum.RemoveAd_privileges02, turnplateCount);
                break;
            case PrerogativeGiftType.LuckyRewardCount:
                retu = string.Format(GTextEnum.RemoveAd_privileges03, config.luckyRewardCount.value);
                break;
            default:
                break;
        }
        return retu;
    }

    /// <summary>
    /// 获取特权类型图标
    /// </summary>
    public string GetGiftTypeIcon(GPrerogativeGiftConfig config, PrerogativeGiftType giftType)
    {
        // DayReward and unlisted types return an empty string; DayReward icons come from the
        // reward items in GetPrerogativeItemList.
        string sRetu = string.Empty;
        switch (giftType)
        {
            case PrerogativeGiftType.FreeAd:
                sRetu = config.freeAdIcon;
                break;
            case PrerogativeGiftType.TurnplateCount:
                sRetu = config.turnplateIcon;
                break;
            case PrerogativeGiftType.LuckyRewardCount:
                sRetu = config.luckyRewardIcon;
                break;
            default:
                break;
        }
        return sRetu;
    }

    /// <summary>
    /// 获取特权值
    /// </summary>
    public int GetPrerogative(PrerogativeGiftType giftType)
    {
        //1.获取现在有礼包特权
        IntList allBuy = hme.prerogative.GetBuyGiftKeys();
        // Sums the value over every bought gift whose config lists the requested type; for
        // example, two bought gifts with LuckyRewardCount values 2 and 3 give 5, and no bought
        // gifts give 0.
        int retu = 0;
        if (allBuy != null)
        {
            //2.遍历礼包，获取到该特权值
            for (int i = 0; i < allBuy.Count; i++)
            {
                GPrerogativeGiftConfig config = GPrerogativeGiftConfig.getG(allBuy[i]);
                if (config != null)
                {
                    SList<PrerogativeGiftType> allType = GetPrerogativeGiftTypeByConfig(config);
                    for (int j = 0; j < allType.Count; j++)
                    {
                        if (allType[j] == giftType)
                        {
                            //3.这里在获取到该特权值
                            retu = retu + GetPrerogativeArg(config, giftType);
                        }
                    }
                }
            }
        }
        return retu;
    }

    public int GetPrerogativeArg(GPrerogativeGiftConfig config, PrerogativeGiftType giftType)
    {
        // FreeAd gives 1 per gift, DayReward gives the first reward item's count, and
        // TurnplateCount gives the value whose key matches the player's first spin function id, or
        // 0 when no key matches.
        switch (giftType)
        {
            case PrerogativeGiftType.FreeAd:
                return 1;
            case PrerogativeGiftType.DayReward:
                DIntData dIntData = RewardConfig.get(config.dayReward).items[0];
                ItemConfig itemConfig = ItemConfig.get(dIntData.key);
                return dIntData.value;
            case PrerogativeGiftType.TurnplateCount:
                int spinFuncId = hme.luckSpin.getStarConfigNum().spinFuncId[0];
                for (int i = 0; i < config.turnplateCount.Length; i++)
                {
                    if (config.turnplateCount[i].key == spinFuncId)
                    {
                        return config.turnplateCount[i].value;
                    }
                }
                break;
            case PrerogativeGiftType.LuckyRewardCount:
                return config.luckyRewardCount.value;
            default:
                break;
        }
        return 0;
    }

    /// <summary>
    /// 获取功能的开启状态
    /// </summary>
    /// <param name="funId"></param>
    /// <returns></returns>
    public PrerogativeGiftData GetOpenGift(int funId)
    {
        // For states that show the gift, including the enum default, the data is returned after
        // UpDateGiftData stores its timers; every other state returns null.
        PrerogativeGiftData data = GetGiftByFunctionId(funId);
        switch (data.state)
        {
            case PrerogativeGiftState.FirstOpenClose:
            case PrerogativeGiftState.Hide:
                break;
            case default(PrerogativeGiftState):
            case PrerogativeGiftState.FirstOpen:
            case PrerogativeGiftState.Open:
            case PrerogativeGiftState.AgainOpen:
                UpDateGiftData(data);
                return data;
            default:
                break;
        }
        return null;
    }


    public void AddWatckAdCount()
    {
        //主界面统一加上
        GetGiftByFunctionId(747);

        // Runs for each ad watched. State is recomputed for every configured id: Open and
        // FirstOpenClose gifts count toward the popup threshold, AgainOpen gifts are left alone,
        // and hidden gifts with an ad condition count toward reopening.
        GPrerogativeGiftConfig.getGDic().forEach((id, config) =>
        {
            var data = GetGiftByFunctionId(id);
            switch (data.state)
            {
                case PrerogativeGiftState.Open:
                case PrerogativeGiftState.FirstOpenClose:
                    int showAdCount = GetShowAdCount(data.functionId);
                    SetShowAdCount(data.functionId, showAdCount + 1);
                    Ctrl.localLog("免广告礼包_增加开启时弹出界面需要的广告次数(界面弹出后清0)__已观看" + (showAdCount + 1) + "次，需要" + data.config.showTipAdCount + "次");
                    break;
                case PrerogativeGiftState.AgainOpen:
                    break;
                default:
                    if (data.config.conAdCount> 0 && data.state == PrerogativeGiftState.Hide)
                    {
                        int adCount = GetAdCount(data.functionId);
                        SetAdCount(data.functionId, adCount + 1);
                        Ctrl.localLog("免广告礼包_增加再次触发条件广告个数(礼包打开后清0)__已观看" + (adCount + 1) + "次，需要" + data.config.conAdCount + "次");
                    }
                    break;
            }
        });
    }

    /// <summary>
    /// 判断是否打开免广告提示窗口
    /// </summary>
    /// <returns></returns>
    public bool CheckShowWinPop(int funId, bool isFirst = false)
    {
        // With isFirst, marks the gift as first-opened and shows the popup when at least one ad
        // was counted. Otherwise the reopen flag wins once and is then cleared, and failing that
        // the popup shows once the ad count reaches showTipAdCount.
        GPrerogativeGiftConfig config = GPrerogativeGiftConfig.getG(funId);
        int showAdCount = GetShowAdCount(funId);
        if (isFirst)
        {
            HGameC.player.hsystem.saveKeepStringOffLine(string.Format(ConstData.PREROGATIVE_FIRST, funId), 1);
            return showAdCount >= 1;
        }

        if (GetAgainOpenWinPop(funId))
        {
            SetAgainOpenWinPop(funId, false);
            return true;
        }

        if (showAdCount >= config.showTipAdCount)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    public void ShowBuyTip()
    {
        // Both branches hide the open UI (the gift pack group or the shop), show a clone of the
        // reward items of the gift's shop product, and on close remove the reward point and open
        // the free-ad tip; the activity scroll is refreshed either way.
        if (HGameUI.giftPackGroup.isShow)
        {
            HGameUI.giftPackGroup.hide();
            GPrerogativeGiftConfig gConfig = GPrerogativeGiftConfig.getG(747);
            if (gConfig != null)
            {
                SList<ItemData> itemDatas = RewardConfig.get(GRmbShopConfig.getG(gConfig.goodId).rewardID).getShowItems().clone();
                HGameUI.awesomeItem.Open2(true, new object[] { itemDatas });
                HGameUI.awesomeItem.setHideOverCall(() =>
                {
                    HGameC.player.prerogative.RemoveAdGiftRewardPoint();
                    HGameUI.freeAdTip.Open(false, new object[] { 747, true, true });
                });
            }
        }
        else
        {
            HGameUI.shop.hide();
            GPrerogativeGiftConfig gConfig = GPrerogativeGiftConfig.getG(747);
            if (gConfig != null)
            {
                SList<ItemData> itemDatas = RewardConfig.get(GRmbShopConfig.getG(gConfig.goodId).rewardID).getShowItems().clone();
                HGameUI.awesomeItem.Open2(true, new object[] { itemDatas });
                HGameUI.awesomeItem.setHideOverCall(() =>
                {
                    HGameC.player.prerogative.RemoveAdGiftRewardPoint();
                    HGameUI.freeAdTip.Open(false, new object[] { 747, true, true });
                });
            }
        }
        HGameUI.gameOuter.RefScrollActivity();
    }
}
