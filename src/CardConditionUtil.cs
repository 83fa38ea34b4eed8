/*
 * Decides per-level player conditions for two features: a "nightmare" level picked from script
 * configs, and an activity balloon drop. init caches the level config and derives the gold-to-cost
 * ratio, user type and recent login days. GetSkillOverall and GetCardRemainRatio read that cached
 * level, so init must run first. The nightmare path has two steps: saveNightmareCheck persists a
 * flag after a main-level pass, and checkNightmareCondition consumes it, matches script configs
 * and persists the chosen id through saveNightmareLevel. The balloon path rolls on level entry in
 * enterLevelShowBalloon, and refreshBalloonOnCardStart raises the saved rate when an open balloon
 * failed its roll.
 */
using System;
using UnityEngine;
using ShineEngine;
using TriPeaks;
using TriPeaks.Global;
using GamePlus.Analysis;
using src.hotfix.logUtils;
using System.Linq;

public class CardConditionUtil : Singleton<CardConditionUtil>
{
    public HPlayer hme { get { return HGameC.player; } }

    public static string NIGHTMARE_MAIN_SUC = "nightmare_main_suc";
    public static string NIGHTMARE = "nightmare";

    private int nightmareId = -1;
    private GMapLevelConfig _config;
    private float _goldAdd5Bet;
    public float GoldAdd5Bet { get { return _goldAdd5Bet; } }
    private int _userType;
    public int UserType { get { return _userType; } }
    private int loginDays;
    public int LoginDays { get { return loginDays; } }

    /// <summary>
    /// init overwrites every cached value, so call it again for each new level config;
    /// GetSkillOverall divides by the cached level.
    /// </summary>
    public void init(GMapLevelConfig config)
    {
        this._config = config;
        this._goldAdd5Bet = calcGoldAdd5Bet(config);
        this._userType = calcUserType();
        this.loginDays = hme.hsystem.getNearestLoginTimes(7);
    }

    #region 全局变量

    /// <summary>
    /// Returns how many times the player's gold covers the scaled entry cost, currency / (baseCost
    /// * enterRate): 5000 gold with baseCost 100 and enterRate 10 gives 5.0. The cost config is
    /// found through the extra-card cost id for the player's layer.
    /// </summary>
    private float calcGoldAdd5Bet(GMapLevelConfig config)
    {
        long currency = hme.hrole.getCurrency(1); //玩家的金币数
        int enterRate = hme.hrole.getHPartData().enterRate;                     // 玩家金银币比
        int timeLevel = hme.hrole.getAbnTestType();                            //玩家分层
        int extraCardCostId = config.GetExtraCardCostId(timeLevel);            //额外牌消耗id
        GMapLevelCostConfig costConfig = GMapLevelCostConfig.getG(HGameC.player.hrole.getNewAbnTestType(), extraCardCostId);

        int baseCost = costConfig.baseCost * enterRate;
        return (float)currency / baseCost;
    }

    /// <summary>
    /// Keeps the thousands part of adLayerType: 3012 gives 3, while any value up to 999 gives 0.
    /// </summary>
    private int calcUserType()
    {
        int userType = 0;
        int adLayerType = hme.advertise.getHPartData().adLayerType;
        if (adLayerType > 999)
        {
            userType = adLayerType / 1000;
        }
        return userType;
    }

    //统计过关数量+启动连胜数
    public float GetSkillOverall()
    {
        int value = HGameC.playerSave.getStringNum(ConstData.SKILLOVERALL);
        value = 0;
        if (value <= 0)
        {
            // The base value is floor(level * streakDatum) and is written back to SKILLOVERALL:
            // level 40 with streakDatum 0.5 gives 20.
            decimal streakRatio = (decimal)GGlobal.streakDatum;
            value = (int)Math.Floor(((decimal)_config.level) * streakRatio);
            HGameC.playerSave.setString(ConstData.SKILLOVERALL, value.ToString());
        }
        //玩家最终连胜数据 = 统计过关数量+启动连胜数
        int sum = HGameC.playerSave.getStringNum(HGamePlusLogUtils.CACHE_STREAK_TIMES);
        // Adds the cached streak times and divides by the level: with 20 and 5 on level 40 the
        // result is 25/40 = 0.625.
        return (float)(value + sum) / _config.level;
    }

    //余牌
    public float GetCardRemainRatio()
    {
        // Compares the cards still on the desk with the starting cards plus generated activity
        // balloons, clamped to 0..1: 15 left out of 28 + 2 gives 0.5.
        int bubblesCount = HGameC.card.GetCardSceneBase().GetStartDesktopCount();
        int totalCount = HGameC.card.GetCardSceneBase().DesktopSets.Count;
        int activtyBalloonCount = HGameC.card.GetCardSceneBase().GetGenActivityBalloonCount();
        int sum = bubblesCount + activtyBalloonCount;
        return Mathf.Clamp((float)totalCount / sum, 0f, 1f);
    }






    #endregion

    #region 噩梦关

    /// <summary>
    /// Forgets the nightmare both in memory and in the offline store; the empty string makes later
    /// TryParse calls fail, so getNightmareId returns -1 and hasNightmareLevel returns false.
    /// Passing isSkip true skips the completion notice to NightmareAdCampaignUtil.
    /// </summary>
    public void clearNightmare(bool isSkip = false)
    {
        this.nightmareId = -1;
        hme.hsystem.saveKeepStringOffLine(NIGHTMARE, "");

        if (!isSkip)
        {
            NightmareAdCampaignUtil.Instance.FinishedNightmare();
        }
    }

    /**
     * 检查是否达到噩梦关触发条件
     */
    public void checkNightmareCondition()
    {
        // The flag counts only when it parses as 1; a missing or different value skips matching
        // entirely.
        int isMainSuc;
        if (int.TryParse(hme.hsystem.getKeepString(NIGHTMARE_MAIN_SUC), out isMainSuc))
        {
            if (isMainSuc == 1)
            {
                checkNightmareCondition1();
                if (nightmareId > 0)
                {
                    GGameNightmareConfig cfg = GGameNightmareConfig.getG(nightmareId);
                    if (cfg != null && cfg.bundleId > 0)
                    {
                        GameC.resourceInfo.checkDelayHotfix(cfg.bundleId);
                    }
                }
            }
        }

        // The flag is always reset to "0" afterwards, so one saved pass allows at most one
        // matching attempt.
        hme.hsystem.saveKeepStringOffLine(NIGHTMARE_MAIN_SUC, "0");
    }

    /**
     * 通过主线关判断是否匹配噩梦条件
     */
    public void saveNightmareCheck()
    {
        hme.hsystem.saveKeepStringOffLine(NIGHTMARE_MAIN_SUC, "1");
    }

    // 通过主线关判断是否匹配噩梦条件
    private void checkNightmareCondition1()
    {
        // Reset first: hasNightmareLevel below may reload a persisted id, and a -1 after the loop
        // means nothing matched.
        this.nightmareId = -1;
        if (!((Player)hme).func.isFunctionOpen(663))
        {
            Ctrl.localLog("噩梦功能未开启");
            // This return and the next one leave the CD counter untouched, unlike the no-match
            // case at the end.
            return;
        }
        if (hasNightmareLevel())
        {
            Ctrl.localLog("已有触发噩梦关，不再重复触发");
            return;
        }

        int userType = calcUserType();
        int todayLevelFailTimes = HGameC.playerSave.getStringNum(ConstData.TODAY_LEVEL_FAIL_TIMES);
        int payLevelCount = HGameC.playerSave.getStringNum("after_pay_level_script"); // 付费后持续n关
        int todayCumulativeLevelSucTimes = HGameC.playerSave.getStringNum(ConstData.TODAY_CUMULATIVE_LEVEL_SUC_TIMES);  // 今天累计通过主线关卡
        int levelLevel = hme.hrole.getNormalRealLevelLevel();
        GMapLevelConfig enterLevelCfg = GMapLevelConfig.getG(hme.hrole.getNewAbnTestType(), levelLevel);
        float goldAdd5Bet = enterLevelCfg != null ? calcGoldAdd5Bet(enterLevelCfg) : 0;  // 金币能进几次(+5牌的<=1.0)
        int conSucCount = hme.hrole.getHPartData().nowLastWinTimes; // 当前连胜次数

        // reachMax becomes 1 once today's trigger count reaches nightmareDayMax.
        int reachMax = HGameC.playerSave.getStringNum(ConstData.NIGHTMARE_TRIGGER_TIMES) < GGlobal.nightmareDayMax ? 0 : 1; // 是否达到当日最大获取
        int inCD = 0; // 是否在CD中
        // With no CD counter saved the player counts as out of CD. Otherwise the player is in CD
        // while the counter is below nightmareCD - 1: with nightmareCD 3, counters 0 and 1 are in
        // CD and 2 is not.
        if (!HGameC.playerSave.getString(ConstData.NIGHTMARE_CD_TIMES).Equals(string.Empty))
        {
            inCD = HGameC.playerSave.getStringNum(ConstData.NIGHTMARE_CD_TIMES) < GGlobal.nightmareCD - 1 ? 1 : 0;
        }
        int hasItemBuff = HGameC.player.hrole.hasItemBuff(110018) || HGameC.player.hrole.hasItemBuff(110033) ? 1 : 0;

        Ctrl.localLog("噩梦条件:,当日主线失败：" + todayLevelFailTimes
            + ",当日通关：" + todayCumulativeLevelSucTimes + ",连胜情况：" + conSucCount
            + ",玩家分层：" + userType + ",付费后持续n关：" + payLevelCount + ",剩余金币数比例：" + goldAdd5Bet
            + ",是否达到每日最大获取量：" + reachMax + ",是否在CD中：" + inCD + ",是否有限时道具：" + hasItemBuff);

        // Configs are tried in list order, and the first one that passes every condition wins.
        // Numeric fields are matched against current counts; flag-like fields get a bool comparing
        // the config value with the current state. A payLevel of 1 requires post-pay levels to
        // remain, and any other value requires none.
        var configList = GGameNightmareScriptConfig.getGDic().getValueList();
        for (int i = 0; i < configList.Count; i++)
        {
            var config = configList[i];
            if (CardCardDataUtil.isMatchScriptCondition(config.dailyPassCount, todayCumulativeLevelSucTimes))
            {
                if (CardCardDataUtil.isMatchScriptCondition(config.conSucCount, conSucCount))
                {
                    if (CardCardDataUtil.isMatchScriptCondition(config.failTimes, todayLevelFailTimes))
                    {
                        if (CardCardDataUtil.isMatchScriptCondition(config.userType, config.userType == userType))
                        {
                            if (CardCardDataUtil.isMatchScriptCondition(config.payLevel, config.payLevel == 1 ? payLevelCount > 0 : payLevelCount == 0))
                            {
                                if (CardCardDataUtil.isMatchScriptCondition(config.goldAdd5Bet, goldAdd5Bet))
                                {
                                    if (CardCardDataUtil.isMatchScriptCondition(config.reachMax, config.reachMax == reachMax))
                                    {
                                        if (CardCardDataUtil.isMatchScriptCondition(config.hasItemBuff, config.hasItemBuff == hasItemBuff))
                                        {
                                            if (CardCardDataUtil.isMatchScriptCondition(config.inCD, config.inCD == inCD))
                                            {
                                                int[] levels = config.nightmareLevel;
                                                // An empty level list ends the search without a
                                                // pick, so the player is treated as unmatched and
                                                // the CD counter grows.
                                                if (levels.Length == 0)
                                                {
                                                    break;
                                                }
                                                // hasNightmareLevel is checked again after
                                                // CheckAfterTriggerLevel; if it reports an id, that
                                                // id is kept instead of drawing a new one, and the
                                                // event is logged either way.
                                                NightmareAdCampaignUtil.Instance.CheckAfterTriggerLevel();
                                                if (!hasNightmareLevel())
                                                {
                                                    this.nightmareId = ranNightmareId(levels);
                                                    saveNightmareLevel(this.nightmareId);
                                                }
                                                ((EventLog)EventTracker.Instance()).Add("nightmare_script_id", nightmareId).Add("failTimes", todayLevelFailTimes).Add("payLevel", payLevelCount > 0 ? 1 : 0).Add("dailyPassCount", todayCumulativeLevelSucTimes).Add("conSucCount", conSucCount).Add("goldAdd5Bet", goldAdd5Bet).LogEvent("nightmare_appear");
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        // The CD counter is incremented only here, on no match, which is what moves a player out
        // of CD over time.
        if (this.nightmareId == -1)
        {
            Ctrl.localLog("没有匹配的噩梦");
            HGameC.playerSave.addStringValue(ConstData.NIGHTMARE_CD_TIMES, 1);
        }
    }

    //代码触发入口
    public void saveNightmareLevel(int id, bool isAdFirst=false)
    {
        Ctrl.localLog("找到噩梦id:" + id);
        this.nightmareId = id;
        HGameC.playerSave.addStringValue(ConstData.NIGHTMARE_TRIGGER_TIMES, 1);
        HGameC.playerSave.setString(ConstData.NIGHTMARE_CD_TIMES, "0");
        hme.hsystem.saveKeepStringOffLine(NIGHTMARE, id.ToString());

        if (isAdFirst)
        {
            ((EventLog)EventTracker.Instance()).Add("nightmare_script_id", nightmareId).LogEvent("nightmare_appear");
        }
    }

    /// <summary>
    /// NIGHTMARE_IDS holds the ids already drawn, joined by underscores, so draws cycle through
    /// levels without repeats. When the history is empty or as long as levels, a new cycle starts
    /// with a random id. Example: levels [5,6,7] and history "5_6" leave candidates [7], and the
    /// history becomes "5_6_7"; the next call resets it.
    /// </summary>
    private int ranNightmareId(int[] levels)
    {
        string ids = HGameC.playerSave.getString(ConstData.NIGHTMARE_IDS);
        string[] idsArray = ids.Split(new[] { '_' }, StringSplitOptions.RemoveEmptyEntries);
        if (idsArray.Length == 0 || idsArray.Length >= levels.Length)
        {
            int i = MathUtils.randomInt(levels.Length);
            HGameC.playerSave.setString(ConstData.NIGHTMARE_IDS, levels[i].ToString());
            return levels[i];
        }
        SList<int> recordList = new SList<int>(idsArray.Length);
        for (int i = 0; i < idsArray.Length; i++)
        {
            int val;
            if (int.TryParse(idsArray[i], out val))
            {
                recordList.add(val);
            }
        }
        SList<int> tempList = new SList<int>(levels.Length);
        for (int i = 0; i < levels.Length; i++)
        {
            if (!recordList.contains(levels[i]))
            {
                tempList.add(levels[i]);
            }
        }
        int ran = MathUtils.randomInt(tempList.Count);
        ids = ids + "_" + tempList[ran].ToString();
        HGameC.playerSave.setString(ConstData.NIGHTMARE_IDS, ids);
        return tempList[ran];
    }

    //跳关回退噩梦关
    public void skipLevelBack()
    {
        // Drops the most recently recorded id so it can be drawn again. The rebuilt string starts
        // with "_", so "5_6_7" becomes "_5_6"; that empty entry fails TryParse here and is removed
        // by RemoveEmptyEntries in ranNightmareId. A single entry clears the history.
        string ids = HGameC.playerSave.getString(ConstData.NIGHTMARE_IDS);
        string[] idsArray = ids.Split('_');
        if (idsArray.Length > 1)
        {
            ids = string.Empty;
            for (int i = 0; i < idsArray.Length - 1; i++)
            {
                int val;
                if (int.TryParse(idsArray[i], out val))
                {
                    ids = ids + "_" + val.ToString();
                }
            }
            HGameC.playerSave.setString(ConstData.NIGHTMARE_IDS, ids);
        }
        else
        {
            HGameC.playerSave.setString(ConstData.NIGHTMARE_IDS, "");
        }

        NightmareAdCampaignUtil.Instance.SkipLevelBack();
    }

    /// <summary>
    /// Loads and caches the persisted id when memory has none. Returns true only when the config
    /// exists and it either has no bundle or checkDelayHotfix returns true; a missing config
    /// returns false but leaves the id cached.
    /// </summary>
    public bool hasNightmareLevel()
    {
        if (nightmareId != -1)
        {
            GGameNightmareConfig cfg = GGameNightmareConfig.getG(nightmareId);
            if (cfg == null)
            {
                return false;
            }
            return cfg.bundleId <= 0 || GameC.resourceInfo.checkDelayHotfix(cfg.bundleId);
        }
        int val;
        if (int.TryParse(hme.hsystem.getKeepString(NIGHTMARE), out val))
        {
            nightmareId = val;
            GGameNightmareConfig cfg = GGameNightmareConfig.getG(nightmareId);
            if (cfg == null)
            {
                return false;
            }
            return cfg.bundleId <= 0 || GameC.resourceInfo.checkDelayHotfix(cfg.bundleId);
        }
        return false;
    }

    /// <summary>
    /// Returns -1 when neither memory nor the store holds a parseable id.
    /// </summary>
    public int getNightmareId()
    {
        if (nightmareId != -1)
        {
            return nightmareId;
        }
        int val;
        if (int.TryParse(hme.hsystem.getKeepString(NIGHTMARE), out val))
        {
            nightmareId = val;
        }
        return nightmareId;
    }

    /// <summary>
    /// HAS_CHECK marks that a roll happened for an open balloon, and PRE_TRIGGER marks a successful
    /// roll. A non-zero saved rate for that config id overrides balloonRate.
    /// </summary>
    private bool checkBalloonCondition()
    {
        GLevelDropItemConfig dropItemConfig = CardConditionUtil.Instance.checkBalloonOpen();
        if (dropItemConfig == null)
        {
            return false;
        }

        HGameC.playerSave.setBool(ConstData.ACTIVITY_BALLOON_HAS_CHECK, true);

        int rate = HGameC.playerSave.getStringNum(ConstData.ACTIVITY_BALLOON_RATE_ + dropItemConfig.id);
        if (rate == 0)
        {
            rate = dropItemConfig.balloonRate;
        }

        if (MathUtils.randomProb(rate))
        {
            HGameC.playerSave.setBool(ConstData.ACTIVITY_BALLOON_PRE_TRIGGER, true);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns the first non-null config, in getValues order, that shows a balloon, is below its
    /// per-id balloon cap and is open. Id 526 is checked through its personal adventure room, ids
    /// mapped to an activity through the activity join check, and all others through the fun event
    /// check. Returns null if none qualifies.
    /// </summary>
    public GLevelDropItemConfig checkBalloonOpen()
    {
        GLevelDropItemConfig levelDropItemConfig = null;
        GLevelDropItemConfig[] values = GLevelDropItemConfig.getGDic().getValues();
        SList<GLevelDropItemConfig> slist = new SList<GLevelDropItemConfig>();
        foreach (GLevelDropItemConfig pair in values)
        {
            if (pair == null)
            {
                continue;
            }
            slist.add(pair);
        }
        for (int i = 0; i < slist.Count; i++)
        {
            GLevelDropItemConfig pair = slist[i];
            if (pair.showBalloon && HGameC.playerSave.getStringNum(ConstData.ACTIVITY_BALLOON_TIMES_ + pair.id) < pair.balloonMax)
            {
                //开启功能 如果是活动用活动id
                int activityId = GActivityConfig.getIDByFunctionID(pair.id);
                bool check = false;
                if (pair.id == 526)
                {
                    check = HGameC.player.personalAdventure.CheckFirstRoomOpen(526);
                }
                else if (activityId != 0)
                {
                    check = hme.hactivity.checkCanJoinActivityForHasJoin(activityId, false, true, false);
                }
                else
                {
                    check = hme.funEventGroup.isEventOpen(pair.id, -1, true);
                }
                if (check)
                {
                    levelDropItemConfig = pair;
                    break;
                }
            }
        }
        return levelDropItemConfig;
    }

    //气球触发以后，重进关卡不需要GM计算重新计算随机数，直接使用写参触发气球
    public bool enterLevelShowBalloon(int bet)
    {
        // Both flags are cleared on every entry, even when a gate rejects early, so
        // refreshBalloonOnCardStart never sees state left over from a previous level.
        HGameC.playerSave.setBool(ConstData.ACTIVITY_BALLOON_HAS_CHECK, false);
        HGameC.playerSave.setBool(ConstData.ACTIVITY_BALLOON_PRE_TRIGGER, false);
        // A bet of 1 is gated by balloonTriggerBet1, and any other bet by balloonTriggerBet2.
        if (bet == 1 && GGlobal.balloonTriggerBet1 == false)
        {
            return false;
        }
        else if (bet != 1 && GGlobal.balloonTriggerBet2 == false)
        {
            return false;
        }
        int userType = calcUserType();
        if (GGlobal.balloonTriggerUserType.Contains(userType) == false)
        {
            return false;
        }
        return checkBalloonCondition();
    }


    //关卡开始前检查是否已经触发了道具，没有触发则直接弹出
    public void refreshBalloonOnCardStart()
    {
        // Acts only when a roll happened this entry and failed. It stores "100" as that config's
        // rate override, which checkBalloonCondition then uses instead of balloonRate.
        if (HGameC.playerSave.getBool(ConstData.ACTIVITY_BALLOON_HAS_CHECK) && HGameC.playerSave.getBool(ConstData.ACTIVITY_BALLOON_PRE_TRIGGER) == false)
        {
            GLevelDropItemConfig levelDropItemConfig = CardConditionUtil.Instance.checkBalloonOpen();
            if (levelDropItemConfig != null)
            {
                Ctrl.localLog("气球奖励解锁失败，气球奖励触发概率变为100%");
                HGameC.playerSave.setString(ConstData.ACTIVITY_BALLOON_RATE_ + levelDropItemConfig.id, "100");
            }
        }
    }

    #endregion
}
