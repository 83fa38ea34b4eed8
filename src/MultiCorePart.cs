/*
 * Tracks a player's progress in each multi-core game mode, keyed by function id, and runs one
 * level from entry to settlement. EnterMultiCoreLevel checks the level, then enterLevel charges
 * tickets, gold or an entry buff. It queues an offline entry request, takes a log snapshot and
 * switches the game state. At the end, SendLevelFinishRequest or SendFailLevel calls LevelResult,
 * which clamps client values, pays rewards and advances levelLevel and the loop index, then queues
 * a result request and logs the outcome. A saved start flag lets CheckLevelState, run after data
 * load, settle a level that was interrupted as a failure.
 */
using System;
using System.Collections.Generic;
using ShineEngine;
using src.hotfix.logUtils;
using TriPeaks.Global;
using TriPeaks.UI;
using Tripeaks.Utils;
using UnityEngine;

public class MultiCorePart : PlayerBasePart
{
    /// <summary>
    /// Typed view of the owning player, set in setMe; every bag, role, currency and log call in
    /// this part goes through it.
    /// </summary>
    public HPlayer hme;

    #region 数据

    /// <summary>
    /// Persistent part data assigned in setData: funcMap holds one MultiCoreData per function id,
    /// and currFuncId picks the one most methods act on.
    /// </summary>
    private MultiCorePartData _d;
    /// <summary>
    /// Extra item rewards collected by OutAddReward during a level and sent with the result;
    /// EnterMultiCoreLevel sets it back to null on each successful entry.
    /// </summary>
    private SList<ItemData> _rewardList; //关卡额外奖励道具
    /// <summary>
    /// Added to the success coin only in the IsEndGameReturnTicket branch of getLevelSuccessCoin.
    /// </summary>
    public int EnterLevelUseCoin;
    /// <summary>
    /// Tickets spent on the current entry; enterLevel resets it to 0, and getLevelSuccessCoin uses
    /// it to weigh the gold discount against the rate.
    /// </summary>
    public int EnterLevelUseTicker;
    /// <summary>
    /// True when entry was covered by the BuffDiscountEnterUseTicket buff, which selects the
    /// full-multiplier branch of getLevelSuccessCoin.
    /// </summary>
    private bool EnterLevelHasTicketBuff;
    /// <summary>
    /// Win-coin multiplier drawn once per entry in EnterLevelInit, between the config's
    /// levelSuccessMin and levelSuccessMax.
    /// </summary>
    public float levelSuccessRandom;
    /// <summary>
    /// Selects where the double-clover and double-gold checks look: the role's itemBuffCache when
    /// true, hasItemBuff when false. In the code here only CheckLevelState sets it to true.
    /// </summary>
    private bool _inLevel = false;
    /// <summary>
    /// Level captured at entry and again just before settlement; IsFirstPassByEnd compares against
    /// it.
    /// </summary>
    private int _cacheEnterLevelLevel;
    /// <summary>
    /// isFirstPass as it was before LevelResult changes it, so the end screen can still see the
    /// value from before the result.
    /// </summary>
    private bool _cacheFirstPass;
    /// <summary>
    /// Gold cost reported as level_gold_num and level_gold_value_num in the begin and game-over
    /// events.
    /// </summary>
    private long _lvCost;

    /// <summary>
    /// Keep-storage key for the selected function id; ChangeFunction writes it and
    /// afterReadDataSecond reads it back.
    /// </summary>
    private const string MULTICORECURRFUNCID = "multiCoreCurrFuncId";

    #endregion

    #region Cache Log Data

    /// <summary>
    /// Snapshot taken by CacheLogData on entry and read by GameBeginLog through GetCacheLogData.
    /// </summary>
    private Dictionary<string, object> _logDataCache = new Dictionary<string, object>();

    #endregion

    #region base

    /// <summary>
    /// The direct cast throws if the player is not an HPlayer, so this part only works on HPlayer
    /// instances.
    /// </summary>
    public override void setMe(Player player)
    {
        base.setMe(player);
        hme = (HPlayer)player;
    }

    public override void setData(BaseData data)
    {
        base.setData(data);
        _d = (MultiCorePartData)data;
    }

    public MultiCorePartData getHPartData()
    {
        return _d;
    }

    protected override BaseData createPartData()
    {
        return new MultiCorePartData();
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

    /// <summary>
    /// Restores the selected function only if its entry still exists and is open, else falls back
    /// to 0. This must happen before CheckLevelState, because SendFailLevel settles against
    /// currFuncId.
    /// </summary>
    public override void afterReadDataSecond()
    {
        base.afterReadDataSecond();

        long keepFunctionId = hme.hsystem.getKeepLong(MULTICORECURRFUNCID);
        // Keep storage holds a long, and it is narrowed to the int key used by funcMap.
        var coreData = _d.funcMap.get((int)keepFunctionId);
        if (coreData != null && coreData.isOpen)
        {
            _d.currFuncId = (int)keepFunctionId;
        }
        else
        {
            _d.currFuncId = 0;
        }

        CheckLevelState();
    }

    public override void construct()
    {
    }

    protected override void beforeMakeData()
    {
    }

    /// <summary>
    /// Ignores ids that are not in the main config. The first open creates a default entry with
    /// isFirstPass set; reopening a known id keeps all its progress and only sets isOpen again.
    /// </summary>
    public override void onFunctionOpen(int id)
    {
        if (!GMultiCoreMainConfig.getGDic().contains(id)) return;

        var data = _d.funcMap.get(id);
        if (data == null)
        {
            data = new MultiCoreData();
            data.initDefault();
            data.isFirstPass = true;
            _d.funcMap.put(id, data);
        }

        data.isOpen = true;
    }

    /// <summary>
    /// Closing keeps the stored progress and only clears isOpen, so a later onFunctionOpen resumes
    /// where the player left off.
    /// </summary>
    public override void onFunctionClose(int id)
    {
        if (!GMultiCoreMainConfig.getGDic().contains(id)) return;
        var data = _d.funcMap.get(id);
        if (data == null) return;

        data.isOpen = false;
    }

    /// <summary>
    /// Daily rollover applied to every function entry, open or closed.
    /// </summary>
    public override void onDaily()
    {
        base.onDaily();

        _d.funcMap.forEachValue(onDailyOneData);
    }

    /// <summary>
    /// Moves today's pass count into a rolling history and zeroes the daily counters. The history
    /// keeps at most 20 days: adding the 21st value makes the length 21, and index 0, the oldest,
    /// is dropped.
    /// </summary>
    private void onDailyOneData(MultiCoreData data)
    {
        if (data.passLevelNumList == null)
            data.passLevelNumList = new IntList();
        data.passLevelNumList.add(data.todayPassLevelNum);
        data.todayPassLevelNum = 0;
        data.todayFailLevelNum = 0;
        if (data.passLevelNumList.length() > 20) data.passLevelNumList.remove(0);
    }

    #endregion

    #region 进入关卡

    #region 关卡等级

    /// <summary>
    /// 获取当前的关卡level 已经处理过映射
    /// </summary>
    /// <returns></returns>
    public int getCurLevelLevel2()
    {
        // Chooses the level in this order: the pending entry level from EnterMultiCoreLevel, then
        // the entry's curEnterLevelLevel, then getNormalLeveLevel when that is -1 or 0. It returns
        // 1 when there is no data.
        if (_preCurEnterLevelLevel != -1) return _preCurEnterLevelLevel;
        if (_d.funcMap == null) return 1;
        var coreData = _d.funcMap.get(_d.currFuncId);
        if (coreData == null) return 1;
        if (coreData.curEnterLevelLevel == -1 || coreData.curEnterLevelLevel == 0)
            return getNormalLeveLevel();
        return coreData.curEnterLevelLevel;
    }

    /// <summary>
    /// -1 means no pending entry. It is set at the start of EnterMultiCoreLevel and cleared by
    /// ClearPreEnterLevel and onMultiCoreLevelLevelUp.
    /// </summary>
    private int _preCurEnterLevelLevel = -1;

    /// <summary>
    /// 进入关卡
    /// </summary>
    /// <param name="funcId"></param>
    /// <param name="level"></param>
    /// <param name="enterRate">1倍 2倍 3倍</param>
    private bool enterLevel(int funcId, int level, int enterRate)
    {
        var coreData = _d.funcMap.get(funcId);
        if (coreData == null || coreData.isOpen == false)
        {
            hme.warnLog("多核 进入关卡时，当前玩法不存在或未开启，funcId:", funcId);
            return false;
        }

        var gCoreData = GMultiCoreMainConfig.getG(funcId);
        if (gCoreData == null)
        {
            return false;
        }

        int realLevelId = getRealMapLevelLevel(funcId, level);
        if (realLevelId < 0)
        {
            return false;
        }

        var levelConfig = GMultiCoreLevelConfig.getG(funcId, realLevelId);
        if (levelConfig == null)
        {
            hme.warnLog("多核 不存在的关卡Id", level, " realLevel:", realLevelId);
            return false;
        }

        //扫荡倍率
        int maxEnterRate = 3;
        // Rates outside 1..3 fall back to 1; for example, a rate of 5 enters at 1x.
        if (enterRate < 1 || enterRate > maxEnterRate) enterRate = 1;

        if (level != realLevelLevel(funcId))
        {
            hme.warnLog("多核 进入关卡时，当前关卡不正确，", coreData.levelLevel, level, coreData.passMaxLevel);
            return false;
        }

        if (level > gCoreData.loopMax)
        {
            hme.warnLog("多核 错误的关卡，超出最大关卡", coreData.levelLevel, level, coreData.passMaxLevel);
            return false;
        }

        hme.warnLog("多核 进入关卡，level", level, " realLevel", realLevelId, "funcId", funcId, " 倍率", enterRate);

        EnterLevelUseTicker = 0;
        multiCoreEnterType = -1;
        // With the entry buff no tickets or gold are taken, and multiCoreEnterType becomes 5.
        if (!hme.hrole.hasBuffDiscount(GGlobal.BuffDiscountEnterUseTicket)) //没有扫荡券/金币抵扣
        {
            EnterLevelHasTicketBuff = false;
            int ticketNum = hme.hbag.getAllStuffNum(GameItemType.Ticket); //扫荡券数量
            // When IsSingleTicketSwitch is on, at most one ticket counts toward the rate however
            // many are held; otherwise every ticket counts.
            int remaind = hme.hrole.IsSingleTicketSwitch() ? 1 : ticketNum;

            // Gold only (type 1): the cost is enterCostCoin times the discount, truncated to int,
            // times the rate. For example, 1000 at a discount of 1 and rate 3 costs 3000.
            if (ticketNum == 0) //扫荡券 == 0
            {
                decimal discount = hme.hrole.getDiscount(GameDiscountType.MultiCoreEnterCoin); //任务消耗折扣
                var needCoin = levelConfig.enterCostCoin;
                needCoin *= (int)discount;
                needCoin *= enterRate;
                if (!hme.hrole.hasCurrency(GCurrencyType.Gold, needCoin))
                {
                    hme.errorLog("多核 进入关卡时,金币不足", hme.hrole.getCurrency(GCurrencyType.Gold), needCoin);
                    return false;
                }

                hme.hrole.costCurrency(GCurrencyType.Gold, needCoin, GuideGameSubType.MultiCoreLevelConsume);
                hme.hrole.costBuffDiscount(GGlobal.BuffDiscountLevel);
                multiCoreEnterType = 1;
            }
            else if (remaind >= enterRate) //扫荡券 > 0 且 扫荡券 >= 入场倍率
            {
                hme.hbag.removeTicket(enterRate);
                EnterLevelUseTicker = enterRate;
                multiCoreEnterType = 2;
            }
            else //有扫荡券 但扫荡券数 < 入场倍率
            {
                // Mixed payment (type 4): the counted tickets cover part of the rate and gold
                // covers the rest. For example, rate 3 with 1 usable ticket removes that ticket
                // and charges gold for 2. Gold is checked before the ticket is removed, so a
                // shortfall leaves the bag unchanged.
                var diff = enterRate - remaind;
                decimal discount = hme.hrole.getDiscount(GameDiscountType.MultiCoreEnterCoin); //任务消耗折扣
                var needCoin = levelConfig.enterCostCoin;
                needCoin *= (int)discount;
                needCoin *= diff;
                if (!hme.hrole.hasCurrency(GCurrencyType.Gold, needCoin))
                {
                    hme.errorLog("多核 进入关卡时,金币不足", me.role.getCurrency(GCurrencyType.Gold), needCoin);
                    return false;
                }

                EnterLevelUseTicker = remaind;
                hme.hbag.removeTicket(remaind);
                hme.hrole.costCurrency(GCurrencyType.Gold, needCoin, GuideGameSubType.MultiCoreLevelConsume);
                hme.hrole.costBuffDiscount(GGlobal.BuffDiscountLevel);
                multiCoreEnterType = 4;
            }
        }
        else //有扫荡券/金币抵扣
        {
            EnterLevelHasTicketBuff = true;
            multiCoreEnterType = 5;
        }

        // EnterLevelInit reads the config for currFuncId rather than funcId; EnterMultiCoreLevel
        // passes the current id, so the two match there.
        EnterLevelInit();
        // Keeps the last 30 entry rates; the oldest is dropped before the 31st is added.
        if (coreData.enterRateList.size() >= 30)
            coreData.enterRateList.remove(0);
        coreData.enterRateList.add(enterRate);

        coreData.enterLevelNum++;
        // Setting this makes getCurLevelLevel2 report the entered level until levelLevelUp or
        // ClearPreEnterLevel resets it to -1.
        coreData.curEnterLevelLevel = level;
        coreData.enterRate = enterRate;

        _cacheFirstPass = coreData.isFirstPass;
        // Read after curEnterLevelLevel is updated, although a pending _preCurEnterLevelLevel
        // still takes priority.
        _cacheEnterLevelLevel = getCurLevelLevel2();

        return true;
    }

    /// <summary>
    /// 发送过关失败请求
    /// </summary>
    public void SendFailLevel()
    {
        int failCoin = GetLevelFailedCoin(getCurLevelLevel2(), true);
        SendLevelFinishRequest(false, false, failCoin);
    }

    /// <summary>
    /// 发送过关请求
    /// </summary>
    /// <param name="pass">是否通关</param>
    /// <param name="forceExit">是否强制退出</param>
    /// <param name="extraCoin">额外金币</param>
    public void SendLevelFinishRequest(bool pass, bool forceExit, long extraCoin)
    {
        var coreData = _d.funcMap.get(_d.currFuncId);
        if (coreData == null) return;
        _cacheFirstPass = coreData.isFirstPass;
        _cacheEnterLevelLevel = getCurLevelLevel2();

        if (LevelResult(_d.currFuncId, _cacheEnterLevelLevel, pass, forceExit, extraCoin, _rewardList))
        {
            MultiCoreLevelResultCWData data = new MultiCoreLevelResultCWData();
            data.funcId = _d.currFuncId;
            data.level = _cacheEnterLevelLevel;
            data.pass = pass;
            data.forceExit = forceExit;
            data.extraCoin = extraCoin;
            // The same list LevelResult cleaned up in place, so the request carries the clamped
            // item counts.
            data.rewardList = _rewardList;
            if (data.rewardList == null) data.rewardList = new SList<ItemData>();
            GameC.offline.addOfflineWork(data);
            
            HGameC.playerSave.setBool(ConstData.multi_game_start_state, false);
        }
        LogGameOver(pass);
    }

    /// <summary>
    /// 关卡结算
    /// </summary>
    /// <returns></returns>
    private bool LevelResult(int funcId, int level, bool pass, bool forceExit, long extraCoin, SList<ItemData> rewardList)
    {
        var coreData = _d.funcMap.get(funcId);
        if (coreData == null || coreData.isOpen == false)
        {
            hme.warnLog("多核 关卡结算，当前玩法不存在或未开启，funcId:", funcId);
            return false;
        }

        var gCoreData = GMultiCoreMainConfig.getG(funcId);
        if (gCoreData == null)
            return false;

        int maxlevelId = gCoreData.levelMax;

        int realLevelId = getRealMapLevelLevel(funcId, level);
        if (realLevelId < 0)
        {
            return false;
        }

        var levelConfig = GMultiCoreLevelConfig.getG(funcId, realLevelId);
        if (levelConfig == null)
        {
            hme.warnLog("多核 关卡结算，不存在的关卡Id", level, " realLevel:", realLevelId);
            return false;
        }

        //防止小于0
        if (extraCoin < -99999) extraCoin = 0;

        //修正道具异常数值
        if (rewardList != null)
        {
            CurrencyConfig goldConfig = CurrencyConfig.get(GCurrencyType.Gold);
            for (int i = 0; i < rewardList.length(); i++)
            {
                if (goldConfig == null || rewardList.get(i).id != goldConfig.bindItemID)
                {
                    //最大道具数量
                    if (rewardList.get(i).num > 999)
                    {
                        me.errorLog("多核 关卡结算异常,道具异常", level, rewardList.get(i).id, rewardList.get(i).num);
                        rewardList.get(i).num = 1;
                    }

                    if (rewardList.get(i).num < 0)
                    {
                        me.errorLog("多核 关卡结算异常,道具异常", level, rewardList.get(i).id, rewardList.get(i).num);
                        rewardList.get(i).num = 0;
                    }
                }
            }
        }

        hme.escape.levelResult(pass, coreData.enterRate, hme.hrole.getHPartData().levelLevel);

        // Cleared here so the game-over log reports only this settlement's gold.
        _gameOverGetCoin = 0;

        int winCoin = levelConfig.winCoin;
        if (pass) //过关
        {
            hme.warnLog("多核 过关成功，level", level, "realLevelId", realLevelId, "funcId", funcId, "连续失败次数", coreData.nowLastLoseTimes,
                "连续成功次数", coreData.nowLastWinTimes + 1);

            // On a pass, a too-large extraCoin is only logged, never clamped. For example,
            // enterCostCoin 1000, winCoin 500 and a coin rate of 2 give a limit of 4000.
            float coinEnterRate = getCurCoinEnterRate();
            if (winCoin != 0 && extraCoin >
                (levelConfig.enterCostCoin + winCoin) * coinEnterRate + 1000) //返还消耗金币+奖励金币 * 入场倍率，有一定浮动
                    me.errorLog("多核 关卡结算异常第一段,暂不做处理,额外金币", level, coreData.enterRate, extraCoin);
        }
        else
        {
            hme.warnLog("多核 过关失败，level", level, "realLevelId", realLevelId, "funcId", funcId, "连续失败次数", coreData.nowLastLoseTimes, "连续成功次数",
                coreData.nowLastWinTimes + 1);

            int failedCoin = levelConfig.failedCoin;
            //失败翻倍
            if (extraCoin > failedCoin * coreData.enterRate * 2)
            {
                me.warnLog("多核 关卡结束时,额外金币异常", extraCoin, failedCoin * coreData.enterRate * 2);
                extraCoin = failedCoin * coreData.enterRate * 2;
            }
        }


        if (realLevelLevel(funcId) != level)
        {
            hme.warnLog("多核 错误的关卡", hme.role.uid, coreData.levelLevel, level, coreData.passMaxLevel);
            return false;
        }

        if (level > gCoreData.loopMax)
        {
            hme.warnLog("多核 错误的关卡，超出最大关卡", hme.hrole.uid, coreData.levelLevel, gCoreData.loopMax, level, gCoreData.loopMax);
            return false;
        }

        //消耗三叶草
        if (!coreData.isFirstPass || levelConfig.doubleClover == 0)
        {
            if (!hme.hrole.getHPartData().itemBuffCache.contains(GGlobal.itemDoubleClover) &&
                hme.hrole.isCurrencyBuffActive(GCurrencyType.Clover)
                    ) hme.hrole.cutCurrencyBuff(GCurrencyType.Clover, 1);
        }

        // The trim runs on both outcomes, but only a pass appends, so the list records the loss
        // streak that came before each win.
        if (coreData.levelResultList.size() >= 30)
            coreData.levelResultList.remove(0);
        if (pass)
        {
            _gameOverGetCoin = passLevelNormalReward(coreData, levelConfig, winCoin, extraCoin, rewardList);

            int failedNum = coreData.nowLastLoseTimes;

            coreData.nowLastWinTimes++;
            coreData.nowLastLoseTimes = 0;
            coreData.levelResultList.add(failedNum);

            // Loop bookkeeping: finishing levelMax starts the loop at index 0, and each pass
            // beyond it moves to the next loop level.
            if (coreData.levelLevel == maxlevelId)
            {
                coreData.loopLevelIndex = 0;
            }
            else if (coreData.levelLevel > maxlevelId)
            {
                coreData.loopLevelIndex += 1;
            }

            // If passMaxLevel is set, the played level was levelLevel+1, so one levelLevelUp
            // catches up. A second follows unless loopMax was just reached, in which case
            // passMaxLevel is set again. For example, levelLevel 10 with the flag set ends at 12.
            // Each levelLevelUp also adds to todayPassLevelNum.
            if (coreData.passMaxLevel)
            {
                levelLevelUp(coreData);
                if (coreData.levelLevel == gCoreData.loopMax)
                {
                    coreData.passMaxLevel = true;
                }
                else
                {
                    levelLevelUp(coreData);
                }
            }
            else
            {
                if (coreData.levelLevel == gCoreData.loopMax)
                {
                    coreData.passMaxLevel = true;
                }
                else
                {
                    levelLevelUp(coreData);
                }
            }

            // isFirstPass is true after a win and false after any loss, so it tells whether the
            // level is being cleared without a prior failure.
            coreData.isFirstPass = true;
        }
        else
        {
            coreData.nowLastWinTimes = 0;
            coreData.nowLastLoseTimes++;
            coreData.isFirstPass = false;
            coreData.todayFailLevelNum++;
            _gameOverGetCoin = extraCoin;
            // On a loss, the clamped extraCoin is granted directly and is not doubled by buffs.
            hme.hrole.addCurrency(GCurrencyType.Gold, extraCoin,
                GuideGameSubType.MultiCoreLevelFinish); //失败获得的额外金币
        }

        // A gold buff charge is used up on every settled result, win or lose, after
        // passLevelNormalReward has already read it.
        if (hme.hrole.isCurrencyBuffActive(GCurrencyType.Gold)) //金币加倍
        {
            hme.hrole.cutCurrencyBuff(GCurrencyType.Gold, 1);
        }

        return true;
    }

    /// <summary>
    /// enterRate 2, 3 or 4 maps to the config multiplier; any other value is returned unchanged, so
    /// 1 gives 1.
    /// </summary>
    private float getCurCoinEnterRate()
    {
        MultiCoreData coreData = _d.funcMap.get(_d.currFuncId);
        if (coreData == null)
            return 1;

        var gCoreData = GMultiCoreMainConfig.getG(_d.currFuncId);
        switch (coreData.enterRate)
        {
            case 2:
                return gCoreData.levelLevelEnterRate2;
            case 3:
                return gCoreData.levelLevelEnterRate3;
            case 4:
                return gCoreData.levelLevelEnterRate4;
            default:
                return coreData.enterRate;
        }
    }

    /// <summary>
    /// 通关，正常奖励
    /// </summary>
    /// <param name="coreData"></param>
    /// <param name="levelConfig"></param>
    /// <param name="winCoin"></param>
    /// <param name="extraCoin"></param>
    /// <param name="rewardList"></param>
    /// <returns></returns>
    private long passLevelNormalReward(MultiCoreData coreData, GMultiCoreLevelConfig levelConfig, long winCoin, long extraCoin,
        SList<ItemData> rewardList)
    {
        if (coreData.enterRate < 1) coreData.enterRate = 1;
        _totalStarCount = levelConfig.winStar * coreData.enterRate;

        hme.hrole.addCurrency(GCurrencyType.Clover, _totalStarCount, GuideGameSubType.MultiCoreLevelFinish); //三叶草

        long gold = winCoin + extraCoin;
        if (hme.hrole.getHPartData().itemBuffCache.contains(GGlobal.itemDoubleGold) ||
            hme.hrole.isCurrencyBuffActive(GCurrencyType.Gold) //金币翻倍
           )
        {
            gold *= 2;
        }

        hme.hrole.addCurrency(GCurrencyType.Gold, gold, GuideGameSubType.MultiCoreLevelFinish);

        if (rewardList != null && !rewardList.isEmpty()) //活动奖励道具
            hme.hbag.addItems(rewardList, GuideGameSubType.MultiCoreLevelItemReward);

        return gold;
    }

    /// <summary>
    /// Clearing passMaxLevel and curEnterLevelLevel makes getCurLevelLevel2 fall back to
    /// getNormalLeveLevel for the new level.
    /// </summary>
    private void levelLevelUp(MultiCoreData coreData)
    {
        coreData.levelLevel++;
        coreData.todayPassLevelNum++;
        coreData.passMaxLevel = false;
        coreData.curEnterLevelLevel = -1;
    }

    #region 游戏过关失败

    /// <summary>
    /// When sendFailLevel is false, no settlement is sent and only the fail UI flow runs.
    /// </summary>
    public void onLevelFail(bool sendFailLevel = true)
    {
        if (sendFailLevel)
        {
            SendFailLevel();
        }

        levelFail();
    }

    private void levelFail()
    {
        afterLevelFailed();
    }

    /// <summary>
    /// Re-enables touch, then, if a retry interstitial is due, disables touch until its callback
    /// opens the entry UI with false; otherwise the entry UI opens at once with true.
    /// </summary>
    private void afterLevelFailed()
    {
        GUIControl.setTouchEnabled(true, 30000);
        if (HGameC.playerUtil.IsShowRetryInters())
        {
            GUIControl.setTouchEnabled(false, 40000);
            HGameC.playerUtil.ShowRetryInters(() =>
            {
                HGameUI.enterLevel.Open2(false);
                GUIControl.setTouchEnabled(true, 30000);
            });
        }
        else
        {
            HGameUI.enterLevel.Open2(true);
        }
    }

    #endregion

    /// <summary>
    /// 1 -> count 正常按钮  count -> n 无限重复关卡
    /// </summary>
    /// <param name="funcId"></param>
    /// <returns></returns>
    public int realLevelLevel(int funcId)
    {
        var coreData = _d.funcMap.get(funcId);
        if (coreData == null)
            return -1;

        if (coreData.passMaxLevel == false)
            return coreData.levelLevel;

        return coreData.levelLevel + 1;
    }

    /// <summary>
    /// 获取无限关卡存储的等级信息
    /// 得到真正的关卡等级
    /// </summary>
    /// <param name="funcId"></param>
    /// <param name="level"></param>
    /// <returns></returns>
    private int getRealMapLevelLevel(int funcId, int level)
    {
        var gCoreData = GMultiCoreMainConfig.getG(funcId);
        if (gCoreData == null) return -1;
        var coreData = _d.funcMap.get(funcId);
        if (coreData == null) return -1;

        var temLoopMax = coreData.passMaxLevel ? gCoreData.loopMax + 1 : gCoreData.loopMax; //兼容循环最高关时 传来loopMax的情况
        if (level > temLoopMax)
        {
            return level;
        }

        if (level <= gCoreData.levelMax)
        {
            return level;
        }

        var loopCount = gCoreData.loopEnd - gCoreData.loopStart + 1;
        var loopIndex = coreData.loopLevelIndex % loopCount;
        return gCoreData.loopStart + loopIndex;
    }

    #endregion
    
    /// <summary>
    /// Returns the selected id only if it is positive and its entry is open; otherwise 0, which
    /// EnterMultiCoreLevel treats as no mode selected.
    /// </summary>
    public int GetCurrFuncId()
    {
        if (_d.currFuncId > 0 && _d.funcMap != null && _d.funcMap[_d.currFuncId].isOpen)
        {
            return _d.currFuncId;
        }

        return 0;
    }
    
    /// <summary>
    /// True if any function entry is open.
    /// </summary>
    public bool HasMultiCore()
    {
        if (_d.funcMap == null)
        {
            return false;
        }
        var isOpen = false;

        _d.funcMap.forEach((int key, MultiCoreData data) =>
        {
            if (data.isOpen)
            {
                isOpen = true;
            }
        });
        return isOpen;
    }

    /// <summary>
    /// Returns the key of the first open entry in funcMap's iteration order, or 0 when none is
    /// open.
    /// </summary>
    public int GetFirstMultiCore()
    {
        var firstId = 0;
        _d.funcMap.forEach((int key, MultiCoreData data) =>
        {
            if (data.isOpen && firstId == 0)
            {
                firstId = key;
            }
        });
        return firstId;
    }

    /// <summary>
    /// True once passMaxLevel is set and the next level would pass loopMax; for example, levelLevel
    /// 50 with loopMax 50.
    /// </summary>
    public bool isRealMaxLevel()
    {
        var coreData = _d.funcMap.get(_d.currFuncId);
        if (coreData == null)
            return false;
        if (coreData.passMaxLevel == false)
            return false;

        var staticData = GMultiCoreMainConfig.getG(_d.currFuncId);
        return coreData.levelLevel + 1 > staticData.loopMax;
    }
    
    /// <summary>
    /// The level sent to the server on entry: levelLevel, or levelLevel+1 after passMaxLevel unless
    /// levelLevel already equals loopMax. Returns 1 when no function is selected.
    /// </summary>
    public int getNormalLeveLevel()
    {
        if (_d.currFuncId == 0 || _d.funcMap == null || !_d.funcMap.contains(_d.currFuncId))
            return 1;
        var coreData = _d.funcMap.get(_d.currFuncId);
        var gCoreData = GMultiCoreMainConfig.getG(_d.currFuncId);
        if (!coreData.passMaxLevel)
            return coreData.levelLevel;
        if (gCoreData.loopMax != coreData.levelLevel)
            return coreData.levelLevel + 1;
        return coreData.levelLevel;
    }
    
    /// <summary>
    /// Config level id for the current display level, through the one-argument mapping.
    /// </summary>
    public int getCurRealLevelLevel2()
    {
        if (_d.funcMap.get(_d.currFuncId) == null)
            return 1;
        int level = getCurLevelLevel2();
        return getRealMapLevelLevel(level);
    }

    /// <summary>
    /// Like the two-argument overload, but levels up to loopEnd, not levelMax, map to themselves,
    /// and it returns 1 instead of -1 when there is no entry.
    /// </summary>
    public int getRealMapLevelLevel(int level)
    {
        var coreData = _d.funcMap.get(_d.currFuncId);
        if (coreData == null)
            return 1;
        
        var gCoreData = GMultiCoreMainConfig.getG(_d.currFuncId);
        var temLoopMax = coreData.passMaxLevel ? gCoreData.loopMax + 1 : gCoreData.loopMax;
        if (level > temLoopMax)
        {
            return level;
        }

        if (level <= gCoreData.loopEnd)
        {
            return level;
        }

        var loopCount = gCoreData.loopEnd - gCoreData.loopStart + 1;
        var loopIndex = coreData.loopLevelIndex % loopCount;
        return gCoreData.loopStart + loopIndex;
    }

    public bool IsFirstPass()
    {
        if (_d.funcMap.get(_d.currFuncId) == null)
            return false;

        return _d.funcMap.get(_d.currFuncId).isFirstPass;
    }

    private int NowLastLoseTimes()
    {
        if (_d.funcMap.get(_d.currFuncId) == null)
            return 0;

        return _d.funcMap.get(_d.currFuncId).nowLastLoseTimes;
    }

    private int NowLastWinTimes()
    {
        if (_d.funcMap.get(_d.currFuncId) == null)
            return 0;

        return _d.funcMap.get(_d.currFuncId).nowLastWinTimes;
    }
    
    /// <summary>
    /// Any level other than the cached entry level counts as a first pass; for the cached level, it
    /// gives the flag from before settlement.
    /// </summary>
    public bool IsFirstPassByEnd(int level)
    {
        if (_cacheEnterLevelLevel != level)
            return true;

        return _cacheFirstPass;
    }

    /// <summary>
    /// Drops the pending and stored entry level so getCurLevelLevel2 goes back to the computed
    /// normal level.
    /// </summary>
    public void ClearPreEnterLevel()
    {
        _preCurEnterLevelLevel = -1;
        var coreData = _d.funcMap.get(_d.currFuncId);
        if (coreData == null) return;
        coreData.curEnterLevelLevel = -1;
    }

    #endregion

    #region 倍率

    /// <summary>
    /// Returns 0 for an unknown function, which callers see as no rate.
    /// </summary>
    public int GetEnterRate(int functionId)
    {
        var coreData = _d.funcMap.get(functionId);
        if (coreData == null)
            return 0;
        return coreData.enterRate;
    }

    public int GetEnterRate()
    {
        return GetEnterRate(_d.currFuncId);
    }

    /// <summary>
    /// Stores the rate unchecked; enterLevel is where it is limited to 1..3.
    /// </summary>
    public void SetEnterRate(int functionId, int enterRate)
    {
        var coreData = _d.funcMap.get(functionId);
        if (coreData == null)
            return;
        coreData.enterRate = enterRate;
    }

    #endregion

    /// <summary>
    /// Selects and saves the mode without checking isOpen; afterReadDataSecond discards a saved id
    /// whose entry is closed.
    /// </summary>
    public void ChangeFunction(int functionId)
    {
        _d.currFuncId = functionId;
        hme.hsystem.saveKeepStringOffLine(MULTICORECURRFUNCID, functionId);
    }
    
    #region EnterLevel
    
    /// <summary>
    /// Payment path of the last entry for logging: -1 none, 1 gold, 2 tickets, 4 tickets plus gold,
    /// 5 buff.
    /// </summary>
    public int multiCoreEnterType = -1;

    /// <summary>
    /// Checks that the current level has a config, then calls enterLevel with getNormalLeveLevel.
    /// On success it queues the entry request, snapshots log data before GameBeginLog reads it,
    /// resets the per-level counters and start time, sets the start flag and enters InGame. On
    /// failure it only hides the loading screen.
    /// </summary>
    public void EnterMultiCoreLevel(int rate)
    {
        _preCurEnterLevelLevel = hme.multiCore.getCurLevelLevel2();
        var currentFuncId = hme.multiCore.GetCurrFuncId();
        if (currentFuncId == 0)
        {
            return;
        }
        var realLevel = hme.multiCore.getCurRealLevelLevel2();
        var gMultiCoreLevelConfig = GMultiCoreLevelConfig.getG(currentFuncId, realLevel);
        if (gMultiCoreLevelConfig == null)
        {
            me.warnLog("不存在的关卡ID", realLevel);
            return;
        }

        var serverRealLevel = getNormalLeveLevel();
        bool entreLevelResult = enterLevel(currentFuncId, serverRealLevel, rate);
        if (entreLevelResult)
        {
            MultiCoreEnterLevelCWData data = new MultiCoreEnterLevelCWData();
            data.funcId = currentFuncId;
            data.level = serverRealLevel;
            data.enterRate = rate;
            GameC.offline.addOfflineWork(data);

            CacheLogData();
            GameBeginLog(gMultiCoreLevelConfig);
            _rewardList = null;

            //开始记录log的数据
            hme.multiCore.lvCost = 0;
            tip_use_count = 0;
            reform_use_count = 0;
            undo_use_count = 0;
            desk_card_num = 0;
            spare_num = 0;
            _game_level_start_time = DateControl.getNativeTimeMillis();
            
            // Stays set until settlement succeeds, so CheckLevelState can find a level left
            // unfinished when data is next loaded.
            HGameC.playerSave.setBool(ConstData.multi_game_start_state, true);

            Singleton<GameStateMachine>.Instance.ChangeState(GameState.InGame, EnterMultiCoreFinish);
        }
        else
        {
            Ctrl.print("进入关卡条件不满足，拉开帘子:" + realLevel);
            if (HGameUI.loadScene.isShow)
            {
                HGameUI.loadScene.hideLoad();
            }
        }
    }

    /// <summary>
    /// Runs after the switch to InGame: it hides the lobby and entry UIs, then shows the game UI
    /// and starts its background sound once the screen closes.
    /// </summary>
    private void EnterMultiCoreFinish(bool result)
    {
        ((UILogicBase)HGameUI.gameOuter).hide();
        ((UILogicBase)HGameUI.enterLevel).hide();
        
        //关闭蒙层。打开掌机
        HGameC.playerUtil.CloseScreen(() =>
        {
            ((UILogicBase)HGameUI.threeClearMain).showOrRefresh();
            GMainC.audio.playSoundByID(GAudioConfig.threeclear_bg_ingame, true);
        });
    }

    /// <summary>
    /// Reported as level_reconnect; only CheckLevelState sets it, and each entry resets it.
    /// </summary>
    private bool _levelReconnect;

    /// <summary>
    /// Draws the success multiplier into a field and saves the fail multiplier as a string in
    /// playerSave, where GetLevelFailedCoin reads it back.
    /// </summary>
    private void EnterLevelInit()
    {
        _levelReconnect = false;
        var gCoreData = GMultiCoreMainConfig.getG(_d.currFuncId);
        levelSuccessRandom = UnityEngine.Random.Range(gCoreData.levelSuccessMin, gCoreData.levelSuccessMax);
        var levelFailedRandom = UnityEngine.Random.Range(gCoreData.levelFailedMin, gCoreData.levelFailedMax);
        HGameC.playerSave.setString(ConstData.multiCoreFailSuccessRandom, levelFailedRandom.ToString());
    }

    /// <summary>
    /// failedRate / 100 * (小关卡基础失败奖励 * 玩家对应大关卡等级的输赢倍率) * 入场倍率
    /// </summary>
    /// <param name="level"></param>
    /// <param name="isRandom"></param>
    /// <returns></returns>
    public int GetLevelFailedCoin(int level, bool isRandom = true)
    {
        //获取当前玩法ID
        int funcId = _d.currFuncId;
        //当前小关ID
        int realLevel = getRealMapLevelLevel(level);
        //玩法配置表
        var coreConfig = GMultiCoreMainConfig.getG(funcId);
        //小关卡配置表
        var stagConfig = GMultiCoreLevelConfig.getG(funcId, realLevel);

        //是否双倍金币
        bool haveDouble = hme.hrole.GetGameOverHaveGoldBuff() || haveDoubleGold();
        int totalBadge = 50; //总实心徽章
        int showBadge = 100; //当前显示实心徽章数量
        int addRate =
            (int)((1 - totalBadge * 1f / (showBadge * 1f)) * 100); //1 - 实心徽章 / 当前显示实心徽章数量 * 100 = 加成概率

        float failRate = 0;
        var cfgMap = GLevelFailedRateConfig.getGDic();
        var keys = new List<int>(cfgMap.getKeys());
        // Descending comparator: the larger key sorts first, so the highest eligible key wins.
        keys.Sort((a, b) => (a >= b ? (a == b ? 0 : -1) : 1));
        for (int i = 0; i < keys.Count; i++)
        {
            var gLevelFailedRateConfig = cfgMap.get(keys[i]);
            if (gLevelFailedRateConfig != null && gLevelFailedRateConfig.maxRate <= addRate)
            {
                failRate = gLevelFailedRateConfig.rate * 0.01f;
                break;
            }
        }

        var failedCoin = stagConfig.failedCoin; //小关失败的基础奖励
        var allCount = Mathf.RoundToInt(failedCoin * failRate); //乘概率
        var all = haveDouble ? allCount * 2 : allCount; //是否双倍金币
        var all1 = (int)(all * hme.hrole.getCurCoinEnterRate()); //对应大关玩家输赢倍率

        //获取入场时倍率
        var enterRate = GetEnterRate(funcId);
        if (getCurCoinEnterRate() >= 10) //对应大关玩家输赢倍率 >= 10
        {
            Ctrl.errorLog("多核心 失败金币大于10W：all:" + all + ",rate:" + enterRate);
        }

        //随机失败数量随机值
        var result = 1.0f;
        var all2 = all1;
        if (isRandom)
        {
            Single.TryParse(HGameC.playerSave.getString(ConstData.multiCoreFailSuccessRandom), out result);
            // A saved value above levelFailedMax is replaced by a new draw in range.
            if (result > coreConfig.levelFailedMax) //防止存储时出问题 取不到值
            {
                result = UnityEngine.Random.Range(coreConfig.levelFailedMin, coreConfig.levelFailedMax);
            }

            all2 = (int)(all1 * result); //随机
        }

        all = (int)((decimal)all2 * getLevelGoldDiscount(stagConfig.goldDiscount));
        if (all >= 100000)
        {
            Ctrl.errorLog("多核心 失败金币大于10W：all:" + all
                                          + ",level:" + level
                                          + ",haveDouble:" + haveDouble
                                          + ",failedCoin:" + failedCoin
                                          + ",coinRate:" + failRate
                                          + ",allCount:" + allCount
                                          + ",result:" + result
                                          + ",all1:" + all1
                                          + ",all2:" + all2
            );
        }

        return all;
    }

    /// <summary>
    /// With the entry buff, the full winnings are multiplied by the gold discount. Under
    /// IsEndGameReturnTicket, EnterLevelUseCoin is added instead. Otherwise only the ticket-paid
    /// part of the rate is discounted. For example, 1200 at rate 2 with one ticket and goldDiscount
    /// 50 gives 1200 * (0.5 + 1) / 2 = 900.
    /// </summary>
    public long getLevelSuccessCoin(GMultiCoreLevelConfig levelConfig)
    {
        var rate = GetEnterRate(_d.currFuncId);
        int winCoin = levelConfig.winCoin;

        //全部倍率
        if (EnterLevelHasTicketBuff)
        {
            return (long)((long)((long)(winCoin * levelSuccessRandom) * getCurCoinEnterRate()) * getLevelGoldDiscount(levelConfig.goldDiscount));
        }
        //单倍 -> 倍率全免
        if (hme.hrole.IsEndGameReturnTicket())
        {
            return (long)((long)(winCoin * levelSuccessRandom) * getCurCoinEnterRate()) + EnterLevelUseCoin;
        }

        //正常逻辑
        var result1 = (long)((long)(winCoin * levelSuccessRandom) * getCurCoinEnterRate());
        var gameGoldDiscount = levelConfig.goldDiscount / 100m;
        return (long)(result1 * ((gameGoldDiscount * EnterLevelUseTicker) + (rate - EnterLevelUseTicker)) / rate);
    }

    /// <summary>
    /// The percentage is applied only when the saved reward-discount flag is on; for example, 80
    /// gives 0.8, and with the flag off the result is 1.
    /// </summary>
    public decimal getLevelGoldDiscount(int goldDiscount)
    {
        if (HGameC.playerSave.getBool(ConstData.multiCoreLevelRewardGoldDiscount))
        {
            return (decimal)goldDiscount / 100;
        }

        return 1;
    }

    #endregion

    #region Buff

    /// <summary>
    /// 三叶草双倍
    /// </summary>
    /// <returns></returns>
    public bool haveDoubleClover(GMultiCoreLevelConfig config)
    {
        if (_inLevel && hme.hrole.getHPartData().itemBuffCache.contains(GGlobal.itemDoubleClover))
        {
            return true;
        }

        if (!_inLevel && hme.hrole.hasItemBuff(GGlobal.itemDoubleClover))
        {
            return true;
        }

        if (hme.hrole.isCurrencyBuffActive(GCurrencyType.Clover))
        {
            return true;
        }

        //首通发送首通奖励
        return firstPassDoubleClover(config.doubleClover);
    }

    public bool firstPassDoubleClover(int doubleClover)
    {
        return doubleClover > 0 && IsFirstPass();
    }

    /// <summary>
    /// 金币双倍
    /// </summary>
    /// <returns></returns>
    public bool haveDoubleGold()
    {
        if (_inLevel && hme.hrole.getHPartData().itemBuffCache.contains(GGlobal.itemDoubleGold)
           )
        {
            return true;
        }

        if (!_inLevel && hme.hrole.hasItemBuff(GGlobal.itemDoubleGold))
        {
            return true;
        }

        if (hme.hrole.isCurrencyBuffActive(GCurrencyType.Gold))
        {
            return true;
        }

        return false;
    }

    #endregion

    /// <summary>
    /// Whether the questionnaire reward for this function has already been claimed.
    /// </summary>
    public bool QnrLikeRewarded(int functionId)
    {
        var coreData = _d.funcMap.get(functionId);
        if (coreData == null)
            return false;

        return coreData.questionnaire;
    }

    /// <summary>
    /// 领取问卷奖励
    /// </summary>
    /// <param name="functionId"></param>
    public void RewardQnrLike(int functionId)
    {
        var coreData = _d.funcMap.get(functionId);
        if (coreData == null) return;

        var actId = GActivityConfig.getIDByFunctionID(functionId);
        if (!hme.hactivity.checkCanJoinActivityForG(actId))
        {
            hme.warnLog("多核 领取问卷调查奖励时，不可参与活动，funcId", functionId, "; actId", actId);
            return;
        }

        if (coreData.questionnaire == false)
        {
            MultiCoreQuestionnaireCWData data = new MultiCoreQuestionnaireCWData();
            data.funcId = functionId;
            GameC.offline.addOfflineWork(data);
            coreData.questionnaire = true;
            var config = GMultiCoreMainConfig.getG(functionId);
            if (config.questionnaireReward > 0)
            {
                hme.bag.addReward(config.questionnaireReward, GuideGameSubType.MultiCoreQuestionnaireReward);
                var rewardFish = RewardConfig.get(config.questionnaireReward);
                HGameUI.awesomeItem.Open(true, rewardFish.getShowItems());
            }
        }
        else
        {
            me.warnLog("调查问卷奖励已领取过", functionId);
        }
    }

    /// <summary>
    /// Offered only when not yet claimed, the activity can be joined, levelLevel is still below
    /// levelMax and a questionnaire URL is configured.
    /// </summary>
    public bool CanJoinQuestionnaire(int functionId)
    {
        var coreData = _d.funcMap.get(functionId);
        if (coreData == null) return false;

        if (coreData.questionnaire)
        {
            hme.warnLog("多核 问卷调查，已经参与过，funcId", functionId);
            return false;
        }

        var actId = GActivityConfig.getIDByFunctionID(functionId);
        if (!hme.hactivity.checkCanJoinActivityForG(actId))
        {
            hme.warnLog("多核 问卷调查，不可参与活动，funcId", functionId, "; actId", actId);
            return false;
        }

        var staticCfg =
            GMultiCoreMainConfig.getG(functionId);
        if (staticCfg.levelMax <= coreData.levelLevel)
            return false;

        if (string.IsNullOrEmpty(staticCfg.questionnaireUrl))
        {
            hme.warnLog("多核 问卷调查，url错误，funcId", functionId, "; actId", actId);
            return false;
        }

        return true;
    }

    /// <summary>
    /// 返回主界面事件处理
    /// </summary>
    public void BackToHall()
    {
        HGameUI.loadScene.showLoad(bbbLoadType.Fade, () =>
        {
            WinManager.Instance.CloseAll();
            ((UILogicBase)HGameUI.endGame).hide();
            ((UILogicBase)HGameUI.threeClearMain).hide();
            HGameC.playerUtil.CloseScreen(() =>
            {
                //显示经典跳棋主界面
                HGameUI.gameOuter.show();
                //设置游戏状态为Lobby
                Singleton<BuildNewControl>.Instance.EnterHallChangeGameState();
            });
        }, 5, 800);
    }
    
    /// <summary>
    /// The saved start flag together with a state other than InGame means a level began but was
    /// never settled. It is settled as a loss and marked as a reconnect, and the flag is cleared
    /// first so the check does not repeat.
    /// </summary>
    private void CheckLevelState()
    {
        if (HGameC.playerSave.getBool(ConstData.multi_game_start_state))
        {
            if ( Singleton<GameStateMachine>.Instance.CurrentState != GameState.InGame)
            {
                hme.log(LogType.log, "多核局内没有任何操作清除游戏进程直接算关卡失败");
                
                _inLevel = true;
                _levelReconnect = true;
                HGameC.playerSave.setBool(ConstData.multi_game_start_state, false);
                SendFailLevel();
            }
        }
    }
    
    /// <summary>
    /// 获取关卡额外奖励道具 关卡结算时发送
    /// </summary>
    /// <param name="add"></param>
    public void OutAddReward(ItemData add)
    {
        if (add == null) return;
        if (_rewardList == null)
        {
            _rewardList = new SList<ItemData>();
        }

        _rewardList.add(add);
    }

    #region 调整等级

    /// <summary>
    /// Moves levelLevel one step at a time up to the target, updating loopLevelIndex against
    /// loopEnd, then sets levelLevel exactly. Each step goes through levelLevelUp, which also
    /// counts toward todayPassLevelNum. For a lower or equal target above loopEnd, the index moves
    /// back by the difference, floored at 0; for example, 40 to 35 with index 12 gives 7.
    /// </summary>
    public void onMultiCoreLevelLevelUp(int funcId, int level)
    {
        var ggCoreData = GMultiCoreMainConfig.getG(funcId);
        if (ggCoreData == null)
        {
            return;
        }

        var temp = _d.funcMap.get(funcId);
        if (temp == null)
        {
            return;
        }

        int oldLevel = temp.levelLevel;
        for (var i = temp.levelLevel; i < level; i++)
        {
            if (temp.levelLevel == ggCoreData.loopEnd)
            {
                temp.loopLevelIndex = 0;
            }
            else if (temp.levelLevel > ggCoreData.loopEnd)
            {
                temp.loopLevelIndex += 1;
            }

            levelLevelUp(temp);
        }

        temp.levelLevel = level;
        if (level <= oldLevel)
        {
            if (level == ggCoreData.loopEnd)
            {
                temp.loopLevelIndex = 0;
            }
            else if (level > ggCoreData.loopEnd)
            {
                var num = oldLevel - level;
                var index = temp.loopLevelIndex - num;
                if (index < 0) index = 0;
                temp.loopLevelIndex = index;
            }
        }

        _preCurEnterLevelLevel = -1;
        temp.curEnterLevelLevel = -1;

        me.dispatch(DancingCoreDisp.MultiCoreLvUp, null);
    }

    #endregion

    #region Log

    /// <summary>
    /// 缓存背包数量
    /// </summary>
    private void CacheLogData()
    {
        /*
         * 场景
         * 场景3（经典跳棋）记为2，其它（主界面、disney）记为1
         */
        var enterFrom = HGameC.scene.isSceneID(3) ? 2 : 1;

        _logDataCache.Clear();

        _logDataCache.Add("level_gold_num", hme.multiCore.lvCost);

        _logDataCache.Add("scene", PlayerUtil.enter_level_position);
        _logDataCache.Add("enter_from", enterFrom);

        _logDataCache.Add("remain_red_black_wild_num_before", HGameC.playerUtil.GetRemainItemNum((int)MultiCoreItemId.RedBlackWild));
        _logDataCache.Add("remain_blackhole_num_before", HGameC.playerUtil.GetRemainItemNum((int)MultiCoreItemId.BlackHole));
        _logDataCache.Add("remain_slot_num_before", HGameC.playerUtil.GetRemainItemNum((int)MultiCoreItemId.Cross));
        _logDataCache.Add("remain_ticket_num_before", HGameC.playerUtil.GetRemainItemNum((int)MultiCoreItemId.Ticket));

        _logDataCache.Add("remain_limit_red_black_wild_num_before",
            HGameC.playerUtil.GetRemainLimitItemNum((int)MultiCoreItemId.RedBlackWild));
        _logDataCache.Add("remain_limit_blackhole_num_before", HGameC.playerUtil.GetRemainLimitItemNum((int)MultiCoreItemId.BlackHole));
        _logDataCache.Add("remain_limit_slot_num_before", HGameC.playerUtil.GetRemainLimitItemNum((int)MultiCoreItemId.Cross));
        _logDataCache.Add("remain_limit_ticket_num_before", HGameC.playerUtil.GetRemainLimitItemNum((int)MultiCoreItemId.Ticket));
    }

    /// <summary>
    /// Missing keys log as an empty string instead of failing.
    /// </summary>
    public object GetCacheLogData(string key)
    {
        if (_logDataCache.TryGetValue(key, out var value))
        {
            return value;
        }

        return "";
    }

    /// <summary>
    /// 游戏开始
    /// </summary>
    private void GameBeginLog(GMultiCoreLevelConfig levelConfig)
    {
        var isTicket = hme.hrole.hasBuffDiscount(GGlobal.BuffDiscountEnterUseTicket); //是否是卡券进入关卡 扫荡券 ++ 金币 == 0

        var builder = GamePlus.Analysis.EventTracker.Instance().Add("remain_gold_num_after", hme.role.getCurrency(GCurrencyType.Gold))
            .Add("remain_gold_value_after", HGameC.playerUtil.GetGoldValue(hme.role.getCurrency(GCurrencyType.Gold))) //当前金币数
            .Add("level_multiple", GetEnterRate()) //关卡倍率
            .Add("remain_item_num_after", HGameC.playerUtil.GetRemainItemTotalNum())
            .Add("remain_limit_item_num_after", HGameC.playerUtil.GetRemainLimitItemTotalNum()) //当前拥有的所有限时道具道具数量
            .Add("is_ticket", isTicket)
            .Add("level_ticket_num", hme.hrole.EnterLevelUseTicker) //级卡券消耗数
            .Add("level_gold_num", _lvCost)
            .Add("level_gold_value_num", HGameC.playerUtil.GetGoldValue(_lvCost))

            .Add("remain_red_black_wild_num_before", GetCacheLogData("remain_red_black_wild_num_before"))
            .Add("remain_blackhole_num_before", GetCacheLogData("remain_blackhole_num_before"))
            .Add("remain_slot_num_before", GetCacheLogData("remain_slot_num_before"))
            .Add("remain_ticket_num_before", GetCacheLogData("remain_ticket_num_before"))
            .Add("remain_limit_red_black_wild_num_before", GetCacheLogData("remain_limit_red_black_wild_num_before"))
            .Add("remain_limit_blackhole_num_before", GetCacheLogData("remain_limit_blackhole_num_before"))
            .Add("remain_limit_slot_num_before", GetCacheLogData("remain_limit_slot_num_before"))
            .Add("remain_limit_ticket_num_before", GetCacheLogData("remain_limit_ticket_num_before"))

            .Add("scene", GetCacheLogData("scene"))
            .Add("is_first", IsFirstPass())
            .Add("level_enter_num", NowLastLoseTimes() + 1)
            .Add("level_fail_num", NowLastLoseTimes())
            .Add("is_clover_buff", haveDoubleClover(levelConfig))
            .Add("is_gold_buff", haveDoubleGold())
            .Add("enter_from", GetCacheLogData("enter_from"))
            .Add("enter_type", multiCoreEnterType);

        builder.LogEventThinkData(ConstData.game_sheep_begin);
    }

    /// <summary>
    /// RMB products log a dollar price from the store; others log the currency type and amount from
    /// the coin shop's costCurrency pair.
    /// </summary>
    public void LogProp(int itemId, int rewardId, int level, GOperationsActivity1Config opConfig)
    {
        var costs = new List<object>();
        if (opConfig.shopCurrencyType == (int)Currency.RMB)
        {
            costs.Add(new Dictionary<string, object>
            {
                { "currency_type", "dollar" },
                { "item_num", OsUtil.Price(opConfig.productId) }
            });
        }
        else
        {
            var goldShopConfig = GCoinShopConfig.getG(opConfig.productId);
            costs.Add(new Dictionary<string, object>
            {
                { "currency_type", string.Format("{0}", goldShopConfig.costCurrency[0]) },
                { "item_num", goldShopConfig.costCurrency[1] }
            });
        }

        GamePlus.Analysis.EventTracker.Instance()
            .Add("item_id", itemId)
            .Add("gift_id", opConfig.productId)
            .Add("pay_cost", costs)
            .Add("buy_reward", ItemLogUtils.GetItemArrayByReward(rewardId))
            .LogEventThinkData(ConstData.game_sheep_prop);
    }
    
    /// <summary>
    /// 游戏结束
    /// </summary>
    /// <param name="pass"></param>
    private void LogGameOver(bool pass)
    {
        var isTicket = hme.hrole.hasBuffDiscount(GGlobal.BuffDiscountEnterUseTicket); //是否是卡券进入关卡 扫荡券 ++ 金币 == 0
        long levelTime = 0;
        if (_game_level_start_time > 0)
        {
            levelTime = DateControl.getNativeTimeMillis() - _game_level_start_time;
        }

        GamePlus.Analysis.EventTracker.Instance()
            .Add("level_result", pass) //当局游戏结果: 是否闯关成功
            .Add("level_reconnect", _levelReconnect) //是否是重连关卡
            .Add("enter_type", multiCoreEnterType)
            .Add("level_multiple", GetEnterRate()) //关卡倍率
            .Add("level_enter_num", NowLastLoseTimes() + 1) //关卡次数
            .Add("is_first", IsFirstPass()) //是否第一次通
            .Add("continue_win_num_after", NowLastWinTimes()) //连胜
            .Add("desk_card_num", desk_card_num) //整体所有牌堆广播数
            .Add("spare_num", spare_num)
            .Add("clover_change", _totalStarCount) //三叶草变化
            .Add("gold_change", _gameOverGetCoin) //金币变化
            .Add("gold_value_change", HGameC.playerUtil.GetGoldValue(_gameOverGetCoin))
            .Add("is_coin_buff", hme.hrole.HasCoinBuff()) //是否有金币香槟
            .Add("level_time", levelTime) //关卡耗时
            .Add("remain_turnable_clover_num_after", HGameC.player.luckSpin.getHPartData().starAccNum) //剩余转盘三叶草数量

            .Add("is_ticket", isTicket) //是否是卡券进入关卡
            .Add("level_ticket_num", EnterLevelUseTicker)
            .Add("level_gold_num", _lvCost)
            .Add("level_gold_value_num", HGameC.playerUtil.GetGoldValue(_lvCost))

            .Add("level_tip_use", tip_use_count) //求助使用次数
            .Add("level_reform_use", reform_use_count) //洗牌使用数
            .Add("level_undo_use", undo_use_count) //撤销使用数

            .Add("remain_red_black_wild_num_after", HGameC.playerUtil.GetRemainItemNum((int)MultiCoreItemId.RedBlackWild))
            .Add("remain_blackhole_num_after", HGameC.playerUtil.GetRemainItemNum((int)MultiCoreItemId.BlackHole))
            .Add("remain_slot_num_after", HGameC.playerUtil.GetRemainItemNum((int)MultiCoreItemId.Cross))
            .Add("remain_wild_num_after", HGameC.playerUtil.GetRemainItemNum((int)MultiCoreItemId.Switcher))
            .Add("remain_add_five_num_after", HGameC.playerUtil.GetRemainItemNum((int)MultiCoreItemId.Blocker))
            .Add("remain_undo_num_after", HGameC.playerUtil.GetRemainItemNum((int)MultiCoreItemId.UndoCount))
            .Add("remain_ticket_num_after", HGameC.playerUtil.GetRemainItemNum((int)MultiCoreItemId.Ticket))
            .Add("remain_item_num_after", HGameC.playerUtil.GetRemainItemTotalNum()) //当前拥有的所有道具数量

            .Add("remain_limit_red_black_wild_num_after", HGameC.playerUtil.GetRemainLimitItemNum((int)MultiCoreItemId.RedBlackWild))
            .Add("remain_limit_blackhole_num_after", HGameC.playerUtil.GetRemainLimitItemNum((int)MultiCoreItemId.BlackHole))
            .Add("remain_limit_slot_num_after", HGameC.playerUtil.GetRemainLimitItemNum((int)MultiCoreItemId.Cross))
            .Add("remain_limit_wild_num_after", HGameC.playerUtil.GetRemainLimitItemNum((int)MultiCoreItemId.Switcher))
            .Add("remain_limit_add_five_num_after", HGameC.playerUtil.GetRemainLimitItemNum((int)MultiCoreItemId.Blocker))
            .Add("remain_limit_undo_num_affter", HGameC.playerUtil.GetRemainLimitItemNum((int)MultiCoreItemId.UndoCount))
            .Add("remain_limit_ticket_num_after", HGameC.playerUtil.GetRemainLimitItemNum((int)MultiCoreItemId.Ticket))
            .Add("remain_limit_item_num_after", HGameC.playerUtil.GetRemainLimitItemTotalNum()) //当前拥有的所有限时道具道具数量

            .LogEventThinkData(ConstData.game_sheep_level_finish);
    }

    /// <summary>
    /// The per-level counters below are zeroed on each entry in EnterMultiCoreLevel and reported in
    /// the game-over event.
    /// </summary>
    public int tip_use_count; //求助使用次数
    public int reform_use_count; //洗牌使用数
    public int undo_use_count; //撤销使用数
    public int desk_card_num; //整体所有牌堆广播数

    public int spare_num; //整体所有备用道具广播数

    /// <summary>
    /// Native millisecond time taken at entry; LogGameOver subtracts it to get level_time.
    /// </summary>
    private long _game_level_start_time; //游戏关卡开始时间
    /// <summary>
    /// Gold granted by the last settlement: the win payout or the fail extraCoin.
    /// </summary>
    private long _gameOverGetCoin;
    /// <summary>
    /// Clovers granted by the last passLevelNormalReward, reported as clover_change.
    /// </summary>
    private int _totalStarCount;
    /// <summary>
    /// Level gold cost, read into the log cache on entry and then set to 0 for the new level.
    /// </summary>
    public long lvCost;
    #endregion
}
