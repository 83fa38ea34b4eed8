using System;
using CodeStage.AntiCheat.ObscuredTypes;
using GamePlus.Analysis;
using ShineEngine;
using TriPeaks.Card;
using TriPeaks.Global;

/// <summary>
/// 关卡纯随机 难度波动
/// </summary>
public class DifficultyDynamic : Singleton<DifficultyDynamic>
{
    /// <summary>
    /// Level config from the latest initFakeRandomType call; the ladder scheme and the condition
    /// match read its level, difficultyReal and difficultyChange1.
    /// </summary>
    private GMapLevelConfig _config;
    /// <summary>
    /// Result being built for the current level; each scheme overwrites it, and for useType 1 the
    /// up/down step then shifts it.
    /// </summary>
    private FakeRandomController.FakeRandomType curFakeRandomType;
    /// <summary>
    /// Step chosen by the last up/down adjustment: 1 for a raise, -1 to -3 for a drop, 0 otherwise.
    /// Only LevelDifficultyUpgradeOrDowngrade writes it, so levels that skip that step keep the
    /// earlier value.
    /// </summary>
    private int _difficultyChangeNum;
    /// <summary>
    /// In-memory copy of the matched condition group id, also stored under dynamic_condition_id;
    /// genDynamic3ID picks its loop groups from whatever id is held here.
    /// </summary>
    private int dynamic3ConditionID;
    /// <summary>
    /// Failure thresholds for retries in the wave scheme, read from the global config once, when
    /// the singleton instance is built, so later config or test-group changes do not reach them.
    /// compareFailTimes adds them up from a start index chosen by the current wave step.
    /// </summary>
    private int[] compareFail3 = new[]
    {
        GMapLevelGlobalConfig.getG(HGameC.player.hrole.getNewAbnTestType()).difficultyDynamic3LevelHard3, //5关内特难
        GMapLevelGlobalConfig.getG(HGameC.player.hrole.getNewAbnTestType()).difficultyDynamic3LevelHard2, //4关内特难
        GMapLevelGlobalConfig.getG(HGameC.player.hrole.getNewAbnTestType()).difficultyDynamic3LevelHard, //3关内特难
        GMapLevelGlobalConfig.getG(HGameC.player.hrole.getNewAbnTestType()).difficultyDynamic3LevelNearHard, //2关内接近特难
        GMapLevelGlobalConfig.getG(HGameC.player.hrole.getNewAbnTestType()).difficultyDynamic3LevelNormal, //1关内超级接近特难
        GMapLevelGlobalConfig.getG(HGameC.player.hrole.getNewAbnTestType()).difficultyDynamic3LevelNearEasy, //特难输
    };
    

    /// <summary>
    /// useType 12 ignores difficultyChangeType. For useType 1, a positive after-pay easy count at
    /// or past afterPayOpenLevel forces Easy in place of the ladder, and only useType 1 results
    /// pass through the up/down step.
    /// </summary>
    public FakeRandomController.FakeRandomType initFakeRandomType(GMapLevelConfig config)
    {
        _config = config;
        
        if (_config.useType == 12)
        {
            initFakeRandomAdventure();
        }
        else if (_config.useType == 1)
        {
            if (_config.difficultyChangeType == 0) //跃迁1选择1 
            {
                // Positive while levels after a payment are still due an easy setting.
                var hgameExcuessfulWan = HGameC.playerSave.getStringNum("after_pay_level_easy");
                Ctrl.localLog( "付费简单:" + hgameExcuessfulWan );
                if (_config.level >= GMapLevelGlobalConfig.getG(HGameC.player.hrole.getNewAbnTestType()).afterPayOpenLevel && hgameExcuessfulWan > 0)
                {
                    curFakeRandomType = FakeRandomController.FakeRandomType.Easy;
                }
                else
                {
                    initDifficultyDynamic1();
                }
            }
            else
            {
                initDifficultyDynamic3();
            }
            // Runs after whichever scheme set the type, the forced Easy included, so it can shift
            // that result.
            LevelDifficultyUpgradeOrDowngrade();
        }
        else
        {
            if (_config.difficultyChangeType == 0)
            {
                initDifficultyDynamic1();
            }
            else
            {
                initDifficultyDynamic3();
            }
        }
        
        return curFakeRandomType;
    }

    #region 探险模式
    /// <summary>
    /// 探险模式
    /// 成功时候：连续N关成功困难、连续N关失败容易，后N关普通
    /// </summary>
    private void initFakeRandomAdventure()
    {
        // Normal is the fallback when neither streak threshold is reached. Successes are checked
        // first, so if both counters reach their thresholds Hard wins.
        curFakeRandomType = FakeRandomController.FakeRandomType.Normal;
        var cumulativeSuc = HGameC.playerSave.getStringNum(ConstData.CUMULATIVE_LEVEL_SUC_TIMES);
        Ctrl.localLog("探险连续成功>>>>>>>>>" + cumulativeSuc + "," + GGlobal.adventureLevelSuc );
        if (cumulativeSuc >= GGlobal.adventureLevelSuc )
        {
            curFakeRandomType = FakeRandomController.FakeRandomType.Hard;
            return;
        }
        var failNum = HGameC.playerSave.getStringNum(ConstData.LEVEL_FAIL_TIMES);
        Ctrl.localLog("探险连续失败>>>>>>>>>" + failNum + "," + GGlobal.adventureLevelFail );
        if (failNum >= GGlobal.adventureLevelFail)
        {
            curFakeRandomType = FakeRandomController.FakeRandomType.Easy;
            return;
        }
    }
    #endregion

    #region 失败次数跃迁
    /// <summary>
    /// Ladder: the result starts at 6 - startIndex and drops by one for each running total of
    /// thresholds, taken from startIndex onward, that failTimes reaches. Example: startIndex 0,
    /// thresholds [2,2,2,2,2,2], failTimes 5: totals 2 and 4 are reached, so 6→5→4, then total 6
    /// exceeds 5 and the loop stops at 4. Reaching every total of a six-entry array from index 0
    /// gives 0.
    /// </summary>
    private void compareFailTimes(int failTimes, int startIndex, int[] difficultyChange1)
    {
        var difficulty = 6 - startIndex;
        var temp = 0;
        for (int i = startIndex; i < difficultyChange1.Length; i++)
        {
            temp += difficultyChange1[i];
            if (failTimes < temp)
            {
                break;
            }

            difficulty--;
        }
        

        // Enum.ToObject converts the integer without checking that it names a member.
        curFakeRandomType = (FakeRandomController.FakeRandomType) Enum.ToObject(typeof(FakeRandomController.FakeRandomType), difficulty);
        Ctrl.localLog("跃迁，失败次数比对后得出：" + difficulty);
    }
    #endregion
    
    //波动变化日志 困难3  难度波动id 波动顺序指针 关卡失败次数 环境 难度波动下标 难度波动项目id key最大2组
    public void saveDynamicLog()
    {
        // Copies the current wave id and its step to separate _log keys and stores the attempt
        // number (stored fail count plus one), leaving the live keys unchanged.
        HGameC.player.hsystem.saveKeepStringOffLine("dynamic_current_id_log", getDynamicCurrentID().ToString());
        HGameC.player.hsystem.saveKeepStringOffLine("dynamic_id_index_log", getDynamicIDIndex().ToString());
        var failTimes = HGameC.playerSave.getStringNum(ConstData.LEVEL_FAIL_TIMES) + 1;
        HGameC.playerSave.setString("level_challenge_times_log", failTimes.ToString());
    }
    
    #region  游戏跃迁1
    /// <summary>
    /// Ladder scheme using the level's own difficultyChange1 thresholds, starting from 6; an array
    /// of four or fewer entries is logged as a config error and leaves Normal.
    /// </summary>
    private void initDifficultyDynamic1()
    {
        curFakeRandomType = FakeRandomController.FakeRandomType.Normal;
        //默认是普通
        var failTimes = HGameC.playerSave.getStringNum(ConstData.LEVEL_FAIL_TIMES);
        
        Ctrl.localLog("难度跃迁算法1，失败次数:" + failTimes);
        if (_config.difficultyChange1.Length > 4)
        {
            compareFailTimes(failTimes, 0, _config.difficultyChange1);
        }
        else
        {
            Ctrl.errorLog("config difficultyChange1 error" + _config.level);
        }
    }
    #endregion
    
    #region  游戏跃迁3

    /// <summary>
    /// A missing or non-numeric stored id gives 0.
    /// </summary>
    private int GetPreDynamic3ConditionID()
    {
        int.TryParse(HGameC.player.hsystem.getKeepString("dynamic_condition_id"), out var preDynamic3ConditionID);
        Ctrl.localLog("跃迁3，之前分层id是:" + preDynamic3ConditionID);
        return preDynamic3ConditionID;
    }

    
    /// <summary>
    /// Wave scheme entry: the first attempt at a level does the full condition match and wave
    /// setup, and a retry only lowers difficulty from the current wave step by failure count.
    /// </summary>
    private void initDifficultyDynamic3()
    {
        //当前波动为空, 第一次
        var curDynamicID = getDynamicID();

        // On the very first run the stored loop group id is the default 0; if no loop group has
        // the stored id, group 1 is stored so later lookups find one.
        if (GGameLevelDynamic3Config.getG(HGameC.player.hrole.getNewAbnTestType(), curDynamicID) == null)
        {
            //关卡1进入循环，正常组一直循环
            saveDynamicID(1);
            Ctrl.localLog("跃迁3 从未有过循环，生成普通组, id:1");
        }

        // Reloaded from storage each level so checkDynamic3Condition compares against the
        // persisted id.
        dynamic3ConditionID = GetPreDynamic3ConditionID(); //会受到付费重置的影响
        
        
        //每关刚开始进入只做一次判断
        var curLevel = HGameC.player.hrole.getCurLevelLevel2();
        // Per-level dynamic fail count; genDynamic3ID clears these counts, so the first branch
        // also runs on the first level after a new loop group.
        var failTimes = HGameC.playerSave.getLevelDynamicFailTimes(curLevel);
        if (failTimes == 0) //一开始计算的时候可能是付费重置、重试次数重置
        {
            checkDynamic3Condition();
            initLevelStartDynamic3();
        }
        else //非第一次思考
        {
            checkFailChangeType(failTimes);
        }
    }
    // 寻找最优条件点
    private void checkDynamic3Condition()
    {
        #region 输入条件
        //玩家分层
        var holeHistoryPlayerLayer = Singleton<CardConditionUtil>.Instance.UserType;
        //单关挑战次数
        var holeHistoryLevelChallengeTimes = HGameC.playerSave.getStringNum(ConstData.LEVEL_FAIL_TIMES) + 1;
        //付费持续n关
        var holeHistoryPayToN = HGameC.playerSave.getStringNum("after_pay_level_script");
        //当日通关数量
        var holeHistoryTodayCumulativeLevelWin = HGameC.playerSave.getStringNum(ConstData.TODAY_CUMULATIVE_LEVEL_SUC_TIMES);
        //进入关卡倍数
        var enterRate = HGameC.player.hrole.getHPartData().enterRate;
        //金币数R值
        var goldAdd5Bet = Singleton<CardConditionUtil>.Instance.GoldAdd5Bet;
        //连续成功数
        var conSucCount = HGameC.player.hrole.getHPartData().nowLastWinTimes;
        //T 安卓手机
        var isAndroid = 1;
        //变量1，红黑
        var blackHole = HGameC.playerSave.getStringNum("dynamic_pre_prop_" + ConstData.item_wildColor);
        //变量2，黑洞
        var blackHole2 = HGameC.playerSave.getStringNum("dynamic_pre_prop_" + ConstData.item_hole);
        //变量3，卡槽
        var blackHole1 = HGameC.playerSave.getStringNum("dynamic_pre_prop_" + ConstData.item_slot);
        //建造任务模式
        var holeHistoryBuildMode = HGameC.player.building.GetBuildTaskRecordType();

        // playTimes is matched against the attempt number, stored fail count plus one.
        Ctrl.localLog("跃迁3条件: 玩家分层：" + holeHistoryPlayerLayer + ",单关挑战次数：" +
                      holeHistoryLevelChallengeTimes + ",关卡难度：" + _config.difficultyReal + ",付费后持续n关：" +
                      holeHistoryPayToN + ",当日通关数量：" + holeHistoryTodayCumulativeLevelWin + ",剩余金币数比例：" + goldAdd5Bet + ",连胜数量：" +
                      conSucCount + ",进入关卡倍数：" + enterRate + ",是否是安卓手机：" + isAndroid +  ",预设红黑：" + blackHole + ",预设黑洞：" + blackHole2 + ",预设卡槽：" + blackHole1 + ",建造模式：" +
                      holeHistoryBuildMode	);
        #endregion
        // Condition groups are tried in list order and the first one whose every field passes
        // isMatchScriptCondition wins, so list order decides which group applies when several
        // could. Layer, difficulty, pay state, enter rate of 1 or not, preset props, build mode
        // and platform are passed as comparisons already made; challenge times, daily wins, gold
        // ratio and streak are passed as raw numbers. isAndroid is fixed at 1 above, so any group
        // asking for another value gets a false comparison.
        var configs = GGameLevelDynamic3ConditionConfig.getGDic(HGameC.player.hrole.getNewAbnTestType()).getValueList();

        for (var i = 0; i < configs.Count; i++)
        {
            var scriptConfig = configs.get(i);
            //userType	当前玩家阶层
            //playTimes	这个关卡之前已玩次数
            //difficultyReal	当前关卡难度
            //payLevel	付费后持续n关
            //dailyPassCount	当日通关数量
            //goldAdd5Bet	金币数R值
            //conSucCount	连续成功数
            //isLevelBet1	关卡难度倍数
            //colorWild	预设红黑
            //blackhole	预设黑洞
            //slot	预设卡槽
            //buildTaskMode	建造阶段模式
            //isAndroid	安卓手机
            
            //匹配条件，当前玩家阶层
            if (CardCardDataUtil.isMatchScriptCondition(scriptConfig.userType, scriptConfig.userType == holeHistoryPlayerLayer) &&
                CardCardDataUtil.isMatchScriptCondition(scriptConfig.playTimes, holeHistoryLevelChallengeTimes) &&
                CardCardDataUtil.isMatchScriptCondition(scriptConfig.difficultyReal, scriptConfig.difficultyReal == _config.difficultyReal) &&
                
                CardCardDataUtil.isMatchScriptCondition(scriptConfig.payLevel, scriptConfig.payLevel == 1 ? holeHistoryPayToN > 0 : holeHistoryPayToN == 0) &&
                CardCardDataUtil.isMatchScriptCondition(scriptConfig.dailyPassCount, holeHistoryTodayCumulativeLevelWin) &&
                CardCardDataUtil.isMatchScriptCondition(scriptConfig.goldAdd5Bet, goldAdd5Bet) &&
                CardCardDataUtil.isMatchScriptCondition(scriptConfig.conSucCount, conSucCount) &&
                
                CardCardDataUtil.isMatchScriptCondition(scriptConfig.isLevelBet1, scriptConfig.isLevelBet1 == 1 ? enterRate == 1 : enterRate != 1) &&
                
                CardCardDataUtil.isMatchScriptCondition(scriptConfig.colorWild, scriptConfig.colorWild == blackHole) &&
                CardCardDataUtil.isMatchScriptCondition(scriptConfig.blackhole, scriptConfig.blackhole == blackHole2) &&
                CardCardDataUtil.isMatchScriptCondition(scriptConfig.slot, scriptConfig.slot == blackHole1) &&
                CardCardDataUtil.isMatchScriptCondition(scriptConfig.buildTaskMode, scriptConfig.buildTaskMode == holeHistoryBuildMode) &&
                CardCardDataUtil.isMatchScriptCondition(scriptConfig.isAndroid, scriptConfig.isAndroid == isAndroid) )
            {
                #region 匹配关卡条件成功，脚本直接跳到一个组
                //剧本id变化时候改变波动循环，未变化重置分层循环或者不变
                if (dynamic3ConditionID != scriptConfig.id)
                {
                    // A different group matched: remember its id and switch to its loop group at
                    // the current loopArray slot; changeDynamicByCondition also persists the id.
                    dynamic3ConditionID = scriptConfig.id;
                    changeDynamicByCondition(scriptConfig);
                }
                else
                {
                    Ctrl.localLog("跃迁3，找到匹配的id: " + dynamic3ConditionID + ",分层没变");
                    //对应的波动ID结束，不是由于付费结束，但是分层没有变化, 分层需要重置波动id
                    if (getDynamicCurrentID() <= 0)
                    {
                        // Same group again: a wave is drawn anew only when the stored wave id is
                        // missing or not positive; otherwise the running wave continues.
                        Ctrl.localLog("跃迁3 重置波动id");
                        changeDynamicByCondition(scriptConfig);
                    }
                }
                // The first match ends the search.
                return;
                #endregion
            }
        }
        
        //没找到满足条件的剧本，不重置落到默认，付费逻辑改变重置部分的循环判断
        if (dynamic3ConditionID != 1)
        {
            // Nothing matched: fall back to group 1 and persist it, without touching the loop
            // group or wave already stored; when the id is already 1 nothing is written.
            dynamic3ConditionID = 1;
            HGameC.player.hsystem.saveKeepStringOffLine("dynamic_condition_id", dynamic3ConditionID.ToString());
            Ctrl.errorLog("跃迁3，没找到匹配的id,启用默认分层1");    
        }
    }

    #region 波动id
    
    /// <summary>
    /// Id of the running wave, a GGameLevelDynamic3DynamicConfig key; -1 when missing or
    /// non-numeric, and callers treat any value of 0 or less as no wave.
    /// </summary>
    private int getDynamicCurrentID()
    {
        if (int.TryParse(HGameC.player.hsystem.getKeepString("dynamic_current_id"), out var dynamicCurrentId))
        {
            return dynamicCurrentId;
        }
        //第一次是空
        return -1;
    }
    //波动全部结束后保存为0，且是新分层的开始
    private void saveDynamicCurrentID(int loopId)
    {
        HGameC.player.hsystem.saveKeepStringOffLine("dynamic_current_id", loopId.ToString());
    }
    #endregion
    #region 波动id下标
    /// <summary>
    /// Step within the running wave's dynamicOrder, advanced once per cleared level; defaults to 0.
    /// </summary>
    private int getDynamicIDIndex()
    {
        if (int.TryParse(HGameC.player.hsystem.getKeepString("dynamic_id_index"), out var dynamicIndex))
        {
            return dynamicIndex;
        }
        //第一次是空
        return 0;
    }
    private void saveDynamicIDIndex(int dynamicIndex)
    {
        HGameC.player.hsystem.saveKeepStringOffLine("dynamic_id_index", dynamicIndex.ToString());
    }
    //波动循环顺序下标
    private int getDynamicArrayIndex()
    {
        // Slot within the loop group's loopArray that the current wave was drawn from; defaults to
        // 0.
        if (int.TryParse(HGameC.player.hsystem.getKeepString("dynamic_array_index"), out var dynamicArray))
        {
            return dynamicArray;
        }
        //第一次是空
        return 0;
    }
    private void saveDynamicArrayIndex(int dynamicArray)
    {
        HGameC.player.hsystem.saveKeepStringOffLine("dynamic_array_index", dynamicArray.ToString());
    }
    #endregion
    #region 波动循环组id
    private int getDynamicID()
    {
        // Id of the current loop group, a GGameLevelDynamic3Config key; defaults to 0.
        if (int.TryParse(HGameC.player.hsystem.getKeepString("dynamic_id"), out var dynamicId))
        {
            return dynamicId;
        }
        //第一次是空
        return 0;
    }
    private void saveDynamicID(int dynamicId)
    {
        HGameC.player.hsystem.saveKeepStringOffLine("dynamic_id", dynamicId.ToString());
    }
    #endregion
    #region 波动重置时的id
    /// <summary>
    /// Wave id waiting to be applied at the next level start; the reader only acts on values above
    /// 0, so both -1 and 0 mean none pending.
    /// </summary>
    private int getDynamicResetID()
    {
        if (int.TryParse(HGameC.player.hsystem.getKeepString("dynamic_reset_id"), out var dynamicResetId))
        {
            return dynamicResetId;
        }
        //第一次是空
        return 0;
    }
    private void saveDynamicResetID(int dynamicResetId)
    {
        HGameC.player.hsystem.saveKeepStringOffLine("dynamic_reset_id", dynamicResetId.ToString());
    }
    #endregion
    
    //更改波动ID，并且初始化id和顺序下标，当前id有时候是正在关卡进行的怎么处理？？这是分层匹配成功的话重置，匹配失败的话为继续上次，之前设置就已经结束
    private void changeDynamicByCondition(GGameLevelDynamic3ConditionConfig scriptConfig)
    {
        // Persisted before any early return below, so the new group id is stored even when no loop
        // group or wave is found.
        HGameC.player.hsystem.saveKeepStringOffLine("dynamic_condition_id", dynamic3ConditionID.ToString());
        
        // The loop kind comes from the loop group stored before this switch, so a player in a pay
        // or hard loop keeps that kind of loop under the new condition group; kinds other than 0,
        // 1 and 2 leave -1 and stop here.
        var loopType = getLoopType();
        Ctrl.localLog("跃迁3 找到匹配的分层: " + dynamic3ConditionID + ",分层改变其余不变,当前loopType:" + loopType);
        var loopId = -1;
        switch (loopType)
        {
            case 0:
                loopId = scriptConfig.loopNormalId;
                break;
            case 1:
                loopId = scriptConfig.loopPayId;
                break;
            case 2:
                loopId = scriptConfig.loopHardId;
                break;
        }

        if (loopId == -1)
        {
            Ctrl.localLog("跃迁3 没有找到波动循环组");
            return;
        }

        saveDynamicID(loopId);

        var gameLevelDynamic3Config = GGameLevelDynamic3Config.getG(HGameC.player.hrole.getNewAbnTestType(), loopId);
        // The slot carries over from the previous loop group; if the new group's loopArray is
        // shorter, this stops with dynamic_id already saved and the stored wave id and step left
        // as they were.
        var loopArrayIndex = getDynamicArrayIndex();
        if (loopArrayIndex >= gameLevelDynamic3Config.loopArray.Length)
        {
            Ctrl.localLog("跃迁3 分层改变后 顺序组bug");
            return;
        }
        var curDynamic = randomDynamicLoopArray(GGameLevelDynamic3Config.getG(HGameC.player.hrole.getNewAbnTestType(), loopId).loopArray,
            loopArrayIndex);
        if (curDynamic == -1)
        {
            Ctrl.localLog("跃法3 没有找到波动id");
            return;
        }
        
        Ctrl.localLog("跃迁3 分层改变后，loopArray下标为:" + loopArrayIndex + ",随机后难度波动id：" + curDynamic);
        // The drawn wave becomes current and its cash budget is computed.
        saveDynamicCurrentID(curDynamic);
        calcResetNeedCash(curDynamic);
    }
    
    
    /// <summary>
    /// Loop kind of the stored loop group: 0, 1 and 2 map to loopNormalId, loopPayId and loopHardId
    /// in changeDynamicByCondition and genDynamic3ID; a missing group gives 0.
    /// </summary>
    private int getLoopType()
    {
        var loopId = getDynamicID();
        if (GGameLevelDynamic3Config.getG(HGameC.player.hrole.getNewAbnTestType(), loopId) == null)
        {
            Ctrl.localLog("跃迁3 looptype 找不到");
            return 0;
        }
        return GGameLevelDynamic3Config.getG(HGameC.player.hrole.getNewAbnTestType(), loopId).loopType;
    }
    //进入关卡的时候初始化当前波动
    private void initLevelStartDynamic3()
    {
        //波动顺序下标
        var dynamicType = -1;
        //波动下标保存
        var dynamicOrder = -1;
        //当前波动ID
        var curDynamicID = getDynamicCurrentID();
        // When the wave config exists and the step is in range, that dynamicOrder entry becomes
        // the difficulty; an out-of-range step is rewound to 0, but this level still falls back to
        // Normal.
        var config = GGameLevelDynamic3DynamicConfig.getG(HGameC.player.hrole.getNewAbnTestType(), curDynamicID);
        if (config != null)
        {
            //波动组下标
            var index = getDynamicIDIndex();
            if (index < config.dynamicOrder.Length)
            {
                dynamicOrder = index;
                dynamicType = config.dynamicOrder[index];
            }
            else
            {
                dynamicOrder = 0;
                saveDynamicIDIndex(0);
            }
        }

        if (dynamicType != -1)
        {
            curFakeRandomType = (FakeRandomController.FakeRandomType) dynamicType;
        }
        else
        {
            curFakeRandomType = FakeRandomController.FakeRandomType.Normal;
        }

        // Order matters: the cash and pay checks can start a new loop group, and
        // resetDynamicLoopArray leaves a pending reset id that the block below applies to this
        // same level, overriding the type chosen above.
        checkDynamicCashReset();

        // Runs only on the level's first attempt as counted by getLevelFailTimes, a separate
        // counter from the dynamic fail count; false selects end reason 5 and pay_from 1.
        if (HGameC.playerSave.getLevelFailTimes(_config.level) == 0)
        {
            checkDynamicPayChange(false);
        }

        var loopType = getLoopType();
        var dynamicResetId = getDynamicResetID();
        // A pending reset starts its wave at dynamicOrder[0] and step 0 and makes it current;
        // writing -1 afterwards makes this happen once. A reset id with no config is dropped.
        if (dynamicResetId > 0)
        {
            var config1 = GGameLevelDynamic3DynamicConfig.getG(HGameC.player.hrole.getNewAbnTestType(), dynamicResetId);
            if (config1 == null)
            {
                Ctrl.localLog("跃迁3 bug :" + dynamicResetId);
                saveDynamicResetID(-1);
                return;
            }

            dynamicOrder = 0;
            curFakeRandomType = (FakeRandomController.FakeRandomType) Enum.ToObject(typeof(FakeRandomController.FakeRandomType), config1.dynamicOrder[0]);
            Ctrl.localLog("跃迁3 重置后首次,loopType是:" + loopType + ",当前波动id:" + dynamicResetId + ",难度波动后是：" + curFakeRandomType);
            saveDynamicResetID(-1);
            saveDynamicIDIndex(0);
            saveDynamicCurrentID(dynamicResetId);
            calcResetNeedCash(dynamicResetId);
        }
        
        Ctrl.localLog($"跃迁3 计算结束,原波动id为:{curDynamicID},dynamicOrder下标为:{dynamicOrder},关卡难度类型为：{curFakeRandomType}");
    }
    
    /// <summary>
    /// Retry at the same level: the current step value k sets the starting difficulty. k = 0 gives
    /// Easy outright; k from 1 to 6 calls the ladder with start index 6 - k, so it starts at k and
    /// drops once per compareFail3 running total from index 6 - k that failTimes reaches. Example:
    /// k = 3 with compareFail3[3..5] = 1, 1, 2 and failTimes 2: totals 1 and 2 are reached, so
    /// 3→2→1. The early returns and values outside 0–6 leave curFakeRandomType unchanged.
    /// </summary>
    private void checkFailChangeType(int failTimes)
    {
        var loopType = getLoopType();
        var loopArray = getDynamicArrayIndex();
        var curDynamicIndex = getDynamicIDIndex();
        var curDynamic = getDynamicCurrentID();
        Ctrl.localLog("跃迁3 继续上一次,loopType是:" + loopType + ",loopArray下标:" + loopArray + ",dynamicOrder index:" +
                      curDynamicIndex + ",当前关波动失败次数:" + failTimes + ",当前波动id:" + curDynamic);
        if (curDynamic <= 0)
        {
            Ctrl.localLog("跃迁3 当前波动id不存在");
            return;
        }
        var config = GGameLevelDynamic3DynamicConfig.getG(HGameC.player.hrole.getNewAbnTestType(), curDynamic);
        if (config == null)
        {
            Ctrl.localLog("跃迁3 bug :" + curDynamic);
            return;
        }

        if (config.dynamicOrder.Length > curDynamicIndex)
        {
            Ctrl.localLog("跃迁3，失败次数:" + failTimes);
            switch (config.dynamicOrder[curDynamicIndex])
            {
                case 0:
                    curFakeRandomType = FakeRandomController.FakeRandomType.Easy;
                    break;
                case 1:
                    compareFailTimes(failTimes, 5, compareFail3);
                    break;
                case 2:
                    compareFailTimes(failTimes, 4, compareFail3);
                    break;
                case 3:
                    compareFailTimes(failTimes, 3, compareFail3);
                    break;
                case 4:
                    compareFailTimes(failTimes, 2, compareFail3);
                    break;
                case 5:
                    compareFailTimes(failTimes, 1, compareFail3);
                    break;
                case 6:
                    compareFailTimes(failTimes, 0, compareFail3);
                    break;
            }    
        }
    }
    
    /// <summary>
    /// Called after a failed level, only with group jump off: when the failures over the current
    /// wave exceed its failCondition, it only sets dynamic_reset_after_success, which
    /// checkDynamic3AfterSuccess acts on at the next clear by starting a normal loop group. With
    /// group jump on, the same test runs only when a wave ends.
    /// </summary>
    public void checkFailJump(int curLevel)
    {
        if (!GMapLevelGlobalConfig.getG(HGameC.player.hrole.getNewAbnTestType()).difficultyDynamic3GroupJump)
        {
            var dynamicOrderIndex = getDynamicIDIndex();
            Ctrl.localLog("跃迁3 通关失败 当前dynamicOrder index:" + dynamicOrderIndex);

            if (checkFailConditionJump(curLevel, dynamicOrderIndex))
            {
                Ctrl.localLog("跃迁3 等待通关后 回到AB重新随机");
                HGameC.player.hsystem.saveKeepStringOffLine("dynamic_reset_after_success", "true");
            }
        }
    }
    /// <summary>
    /// 判断关卡连续失败次数是否满足条件
    /// </summary>
    /// <param name="curLevel"></param>
    /// <param name="dynamicIndex"></param>
    /// <returns></returns>
    private bool checkFailConditionJump(int curLevel, int dynamicIndex)
    {
        var curDynamicId = getDynamicCurrentID();
        var config = GGameLevelDynamic3DynamicConfig.getG(HGameC.player.hrole.getNewAbnTestType(), curDynamicId);
        if (config == null)
        {
            return false;
        }
        
        // Sums dynamic fail counts for curLevel and the dynamicIndex levels before it, one level
        // per wave step. Example: curLevel 10, dynamicIndex 2 sums levels 10, 9 and 8; counts 1, 0
        // and 4 give 5, which exceeds a failCondition of 4 and returns true. A missing wave or
        // loop group returns false.
        var failTimes = 0;
        for (var i = 0; i <= dynamicIndex; i++)
        {
            failTimes += HGameC.playerSave.getLevelDynamicFailTimes(curLevel - i);
        }
        Ctrl.localLog("跃迁3 全部失败次数:" + failTimes);
        var loopId = getDynamicID();
        if (GGameLevelDynamic3Config.getG(HGameC.player.hrole.getNewAbnTestType(), loopId) == null)
        {
            Ctrl.localLog("跃迁3 ID bug:" + loopId);
            return false;
        }
        
        if (failTimes > config.failCondition)
        {
            Ctrl.localLog("跃迁3 重试次数超过:" + config.failCondition + ",下一关重置");
            return true;
        }
        return false;
    }
    // 进入关卡内，连续通关n次（或X关后才开启） ，付费N W美金重新判断；判断是否付费
    public void checkDynamic3AfterSuccess(int curLevel)
    {
        // Precedence after a clear: a pending pay reset, then a pending failure reset, then the
        // normal advance; each of the first two starts a new loop group and skips the advance.
        if (checkDynamicPayChange(true))
        {
            return;
        }

        // A missing or non-boolean value fails the parse and means no pending reset.
        if (bool.TryParse(HGameC.player.hsystem.getKeepString("dynamic_reset_after_success"), out var resetAfterSuccess))
        {
            if (resetAfterSuccess)
            {
                Ctrl.localLog("跃迁3 通关后检查重试次数 回到AB重新随机");
                // New normal loop group, end reason 2.
                genDynamic3ID(0, 2);
                HGameC.player.hsystem.saveKeepStringOffLine("dynamic_reset_after_success", "false");
                return;
            }
        }

        var curDynamicId = getDynamicCurrentID();
        var config = GGameLevelDynamic3DynamicConfig.getG(HGameC.player.hrole.getNewAbnTestType(), curDynamicId);
        if (config == null)
        {
            return;
        }
        var dynamicIndex = getDynamicIDIndex();
        // One step per cleared level; saved before the end-of-wave check.
        var newDynamicIndex = dynamicIndex + 1;
        Ctrl.localLog("跃迁3 通关成功 当前波动id:" + curDynamicId + ",dynamicOrder index增加为:" + newDynamicIndex);
        saveDynamicIDIndex(newDynamicIndex);
        
        //判断是否游戏是否结束
        if (newDynamicIndex >= config.dynamicOrder.Length)
        {
            // The wave has run out: log end reason 1, then either restart on heavy failures (group
            // jump on) or move to the next loopArray slot.
            Ctrl.localLog("跃迁3 一小组阶段结束");
            logDynamicLoopEnd(1);
            var loopId = getDynamicID();
            var gameDynamic3Config = GGameLevelDynamic3Config.getG(HGameC.player.hrole.getNewAbnTestType(), loopId);
            if (gameDynamic3Config == null)
            {
                Ctrl.localLog("跃迁3 ID bug:" +  loopId);
                return;
            }
            //组完全结束最后一关失败了重置
            if (GMapLevelGlobalConfig.getG(HGameC.player.hrole.getNewAbnTestType()).difficultyDynamic3GroupJump)
            {
                //进入最后一个波动都没通关，重新开始
                if (checkFailConditionJump(curLevel, dynamicIndex))
                {
                    // Pay or hard loops go back to a new normal loop group; a normal loop redraws
                    // from slot 0 of its own loopArray. This path returns without clearing
                    // DynamicGameCost.
                    if (gameDynamic3Config.loopType != 0)
                    {
                        Ctrl.localLog("跃迁3 当前loopType:" + gameDynamic3Config.loopType + "回到AB重新随机");
                        genDynamic3ID(0, 2);
                    }
                    else
                    {
                        Ctrl.localLog("跃迁3 当前loopType重新随机");
                        resetDynamicLoopArray(gameDynamic3Config.loopArray);
                    }
                    return;
                }    
                Ctrl.localLog("跃迁3 重试次数未超过:" + config.failCondition);
            }
            
            //进入循环随机的一小组，否则循环随机只能在当前分层进行
            var loopArrayIndex = getDynamicArrayIndex();
            // Next slot of the loop group; past the last slot, the hard loop group of the current
            // condition group takes over with no end event (-1), starting from its slot 0.
            loopArrayIndex++;
            if (loopArrayIndex >= gameDynamic3Config.loopArray.Length)
            {
                Ctrl.localLog("跃迁3 当前loopType:" + gameDynamic3Config.loopType + "进入难度循环");
                genDynamic3ID(2, -1);
            }
            else
            {
                // Saves the slot, draws a wave from it by weight, starts at step 0 and computes
                // its cash budget.
                saveDynamicArrayIndex(loopArrayIndex);
                //随机后的波动id
                var curDynamic = randomDynamicLoopArray(
                    gameDynamic3Config.loopArray, loopArrayIndex);
                if (curDynamic == -1)
                {
                    Ctrl.localLog("跃迁3 没有找到波动id");
                    return;
                }
                Ctrl.localLog("跃迁3 开始新的一个小组,loopType没变:" + gameDynamic3Config.loopType + " loopArray增加为:" + loopArrayIndex + ",随机后难度波动id：" + curDynamic);
                saveDynamicCurrentID(curDynamic);
                saveDynamicIDIndex(0);
                calcResetNeedCash(curDynamic);
            }
            // The accumulated game cost restarts with each new wave from either branch, matching
            // the fresh budget.
            Ctrl.localLog("跃迁3 现金累计重置");
            //一组波动结束或重置新的波动后重新计算
            HGameC.player.hrole.DynamicGameCost = (ObscuredInt) 0;
        }
    }
    
    
    public void daily48Check()
    {
        // Same check over the last 48 hours.
        dailyCheckByHour(48);
    }
    
    /// <summary>
    /// More than difficultyDynamic3LevelPassTimes main-line clears in the last hour hours cancels
    /// any pending reset and keeps the loop; otherwise the stored condition group is reloaded and a
    /// new normal loop group starts with end reason 4. Example: with a threshold of 10, 11 clears
    /// keeps the loop and 10 restarts it.
    /// </summary>
    public void dailyCheckByHour(int hour)
    {
        var levelPassTimes = HGameC.playerSave.getNearestLevelPassTimesByHour(hour);
        Ctrl.localLog("跃迁3 " + hour +  "小时主线通关数量: " + levelPassTimes);
        if (levelPassTimes > GMapLevelGlobalConfig.getG(HGameC.player.hrole.getNewAbnTestType()).difficultyDynamic3LevelPassTimes)
        {
            saveDynamicResetID(-1);
            Ctrl.localLog("跃迁3 继续上次循环");
            return;
        }
        //没有当日最小值后重新随机分层
        Ctrl.localLog("跃迁3 新的循环");
        dynamic3ConditionID = GetPreDynamic3ConditionID();
        
        genDynamic3ID(0, 4);
    }

    /// <summary>
    /// Starts a new loop group from the condition group in dynamic3ConditionID, with type 0, 1 or 2
    /// choosing its normal, pay or hard loop id. It logs the ending wave first, clears every
    /// per-level dynamic fail count and redraws from slot 0; the pending reset that leaves takes
    /// effect at the next level start. An unknown condition group or type stops before anything is
    /// saved.
    /// </summary>
    private void genDynamic3ID(int dynamic3Type, int endReason)
    {
        logDynamicLoopEnd(endReason);
        //没有找到满足条件的剧本，落到1分层
        var dynamicConfig = GGameLevelDynamic3ConditionConfig.getG(HGameC.player.hrole.getNewAbnTestType(), dynamic3ConditionID);
        if (dynamicConfig == null)
        {
            Ctrl.localLog("跃迁3 没有找到分层:" + dynamic3ConditionID);
            return;
        }
                        
        var randomID = -1;
        switch (dynamic3Type)
        {
            case 0:
                randomID = dynamicConfig.loopNormalId;
                break;
            case 1:
                randomID = dynamicConfig.loopPayId;
                break;
            case 2:
                randomID = dynamicConfig.loopHardId;
                break;
        }

        if (randomID == -1)
        {
            Ctrl.localLog("跃迁3 没有找到波动循环组");
            return;
        }
        
        Ctrl.localLog("跃迁3 新的波动循环组 gameLevelDynamic3的Id:" + randomID);
        saveDynamicID(randomID);
        HGameC.playerSave.resetLevelDynamicFailTimes();
        resetDynamicLoopArray(GGameLevelDynamic3Config.getG(HGameC.player.hrole.getNewAbnTestType(), randomID).loopArray);
    }
    #region 关卡是以何种方式结束波动的
    /// <summary>
    /// End reasons passed by callers: 1 wave finished, 2 failures over failCondition, 3 pay after a
    /// clear, 4 daily check, 5 pay at level start, 6 cash budget spent; -1 logs nothing. The same
    /// payload goes to both LogEvent and LogEventThinkData.
    /// </summary>
    private void logDynamicLoopEnd(int endReason)
    {
        if (endReason != -1)
        {
            var dynamic3Id = getDynamicCurrentID();
            var dynamic3Order = getDynamicIDIndex();
            var curLevel = HGameC.player.hrole.getCurLevelLevel2();
            // Read from FakeRandomController's own field, not from this class's curFakeRandomType.
            var difficultyType = (int) Singleton<FakeRandomController>.Instance.curFakeRandomType;
            // Read before genDynamic3ID clears the counts, so it holds the current level's count.
            var failConditionValue = HGameC.playerSave.getLevelDynamicFailTimes(curLevel);
            EventTracker.Instance().Add("dynamic3Id",dynamic3Id).Add("dynamic3Order",dynamic3Order).Add("failCondition",failConditionValue).Add("difficultyType",difficultyType).Add("endReason",endReason).LogEvent("dynamic_set_end");
            //关卡结束波动式
            EventTracker.Instance().Add("dynamic3Id",dynamic3Id).Add("dynamic3Order",dynamic3Order).Add("failCondition",failConditionValue).Add("difficultyType",difficultyType).Add("endReason",endReason).LogEventThinkData($"dynamic_set_end");
        }        
    }
    #endregion
    /// <summary>
    /// When dynamic_pay_reset_after_success holds true, starts the pay loop group (reason 3 after a
    /// clear, 5 at level start), clears both pending flags so a failure reset waiting for the next
    /// clear is dropped too, and reports the goods id. Returns true only when it acted.
    /// </summary>
    private bool checkDynamicPayChange(bool isInGame)
    {
        //单笔付费超过波动消耗重置
        if (bool.TryParse(HGameC.player.hsystem.getKeepString("dynamic_pay_reset_after_success"), out var resetAfterSuccess))
        {
            if (resetAfterSuccess)
            {
                Ctrl.localLog("跃迁3 单笔付费超过配置 开始产生新的波动");
                genDynamic3ID(1, isInGame ? 3 : 5);
                HGameC.player.hsystem.saveKeepStringOffLine("dynamic_pay_reset_after_success", "false");
                HGameC.player.hsystem.saveKeepStringOffLine("dynamic_reset_after_success", "false");
                
                EventTracker.Instance().Add("goods_id",HGameC.player.hsystem.getKeepString("dynamic_pay_goods_id")).Add("pay_from",isInGame ? 0 : 1).LogEvent("dynamic3_jump_after_pay");
                EventTracker.Instance().Add("goods_id",HGameC.player.hsystem.getKeepString("dynamic_pay_goods_id")).Add("pay_from",isInGame ? 0 : 1).LogEventThinkData("dynamic3_jump_after_pay");
                return true;
            }
        }

        return false;
    }


    /// <summary>
    /// The wave drawn from slot 0 becomes both current and pending, with slot 0 and a new cash
    /// budget; dynamic_id_index is rewound later, when initLevelStartDynamic3 applies the pending
    /// reset.
    /// </summary>
    private void resetDynamicLoopArray(int[] loopArray)
    {
        var curDynamic = randomDynamicLoopArray(loopArray, 0);
        if (curDynamic == -1)
        {
            Ctrl.localLog("跃迁3 没有找到波动id");
            return;
        }
        Ctrl.localLog("跃迁3 重置后难度波动id：" + curDynamic + ",波动顺序下标:" + 0);
        saveDynamicResetID(curDynamic);
        saveDynamicCurrentID(curDynamic);
        saveDynamicArrayIndex(0);
        calcResetNeedCash(curDynamic);
    }
    //从波动顺序组中按权重随机波动id
    private int randomDynamicLoopArray(int[] loopArray, int index)
    {
        // Each loopArray entry is a GGameLevelDynamic3RandomConfig key listing candidate wave ids
        // and their weights, matched by position.
        var dynamicLoopId = loopArray[index]; 
        var config = GGameLevelDynamic3RandomConfig.getG(HGameC.player.hrole.getNewAbnTestType(), dynamicLoopId);
        var curDynamic = -1;
        // A single candidate is returned without reading weights.
        if (config.difficultyDynamicId.Length == 1)
        {
            curDynamic = config.difficultyDynamicId[0];
        }
        else
        {
            //权重验证
            var maxWeight = 0;
            for (var j = 0; j < config.difficultyDynamicWeight.Length; j++)
            {
                maxWeight += config.difficultyDynamicWeight[j];
            }
            // Example: weights [30, 70], randomValue 45: the running total 30 is not above 45,
            // then 100 is, so the second id is picked.
            var randomValue = MathUtils.randomRange(0, maxWeight);
            maxWeight = 0;
            for (var j = 0; j < config.difficultyDynamicWeight.Length; j++)
            {
                maxWeight += config.difficultyDynamicWeight[j];
                if (randomValue < maxWeight)
                {
                    curDynamic = config.difficultyDynamicId[j];
                    break;
                }
                
                // Keeps the latest id, so if no running total exceeds randomValue the last id is
                // returned; with no weights the result stays -1.
                curDynamic = config.difficultyDynamicId[j];
            }
        }

        return curDynamic;
    }

    private void checkDynamicCashReset()
    {
        var needCash = getDynamicResetNeedCash();
        Ctrl.localLog($"跃迁3 消耗美金检查 :当前{HGameC.player.hrole.DynamicGameCost},需要{needCash}");
        // When DynamicGameCost, truncated to int, reaches the stored budget, a new normal loop
        // group starts with end reason 6, the cost goes to 0 and both pending flags are cleared.
        if ((int) HGameC.player.hrole.DynamicGameCost >= needCash)
        {
            Ctrl.localLog("跃迁3 消耗美金重置触发");
            genDynamic3ID(0, 6);
            HGameC.player.hsystem.saveKeepStringOffLine("dynamic_reset_need_cash", "0");
            HGameC.player.hrole.DynamicGameCost = (ObscuredInt) 0;
            HGameC.player.hsystem.saveKeepStringOffLine("dynamic_pay_reset_after_success", "false");
            HGameC.player.hsystem.saveKeepStringOffLine("dynamic_reset_after_success", "false");
        }
    }

    //波动计算
    private void calcResetNeedCash(int curLoopId)
    {
        // Budget = sum of difficultyDynamic3Cash[entry] over the wave's dynamicOrder, times the
        // integer activity coefficient for the current normal level (1 when there is no row).
        // Example: order [2, 3, 1] with cash values 1.5, 2 and 1 gives 4.5; a coefficient of 2
        // makes 9. Each entry indexes the cash table directly, and a missing wave config leaves
        // the old budget stored.
        var config = GGameLevelDynamic3DynamicConfig.getG(HGameC.player.hrole.getNewAbnTestType(), curLoopId);
        if (config != null)
        {
            var sum = 0f;
            for (var i = 0; i < config.dynamicOrder.Length; i++)
            {
                var difficulty = config.dynamicOrder[i];
                sum += GMapLevelGlobalConfig.getG(HGameC.player.hrole.getNewAbnTestType()).difficultyDynamic3Cash[difficulty];
            }
            var level = HGameC.player.hrole.getNormalLeveLevel();
            //预设时候正在进行的关卡
            var activityOneDynamicCoin = GOperationsActivity1DynamicCoinConfig.getGOperationsActivity1DynamicCoinConfig(level);
            var coefficient = 1;
            if (activityOneDynamicCoin != null)
            {
                coefficient = activityOneDynamicCoin.coefficient;
            }

            var cash = sum * coefficient;
            HGameC.player.hsystem.saveKeepStringOffLine("dynamic_reset_need_cash", cash.ToString());
            Ctrl.localLog($"跃迁3 小波动组生成的时候,计算现金消耗预设,波动id{curLoopId},难度值{sum},前关卡{level},系数{coefficient},预设现金{cash}");
        }
    }

    private float getDynamicResetNeedCash()
    {
        // A missing or non-numeric value gives 0.
        if (float.TryParse(HGameC.player.hsystem.getKeepString("dynamic_reset_need_cash"), out var needCash))
        {
            return needCash;
        }
        return 0f;
    }
    #endregion
    
    public int GetDifficultyChangeNum()
    {
        // Step of the last up/down adjustment; see the field.
        return _difficultyChangeNum;
    }

    /// <summary>
    /// levelResultList entries are read as counts: trailing zeros form the streak, the last entry
    /// drives lowering.
    /// </summary>
    private void LevelDifficultyUpgradeOrDowngrade()
    {
        _difficultyChangeNum = 0;
        var maxValue = 0;
        var lastResult = 0;
        var levelResultList = HGameC.player.hrole.getHPartData().levelResultList;
        if (levelResultList.Count > 0)
        {
            lastResult = levelResultList.get(levelResultList.Count - 1); 
        }
        
        // Counts trailing zero entries from the end of the list.
        for (var i = levelResultList.Count-1; i >= 0; i--)
        {
            if (levelResultList.get(i) != 0)
            {
                break;
            }
            maxValue++;
        }

        // The raise branch is taken whenever the streak reaches levelDifficultyChange_lastWinTimes
        // (-1 disables it), even if the window checks below then fail, so lowering is only tried
        // when the streak condition is not met. A configured 0 always takes this branch.
        var config = GMapLevelGlobalConfig.getG(HGameC.player.hrole.getNewAbnTestType());
        //难度提升
        if (config.levelDifficultyChange_lastWinTimes != -1 && maxValue >= config.levelDifficultyChange_lastWinTimes)
        {
            if (levelResultList.Count >= config.levelDifficultyChange_levelNum)
            {
                var passTimes = 0;
                var max = levelResultList.Count - 1; 
                // Sums the last levelDifficultyChange_levelNum entries. Example: list [0,3,0,0,0],
                // lastWinTimes 3, levelNum 5, loseTimes 4: three trailing zeros reach 3, the sum 3
                // is at most 4, so difficulty rises by one.
                for (var i = levelResultList.Count - config.levelDifficultyChange_levelNum; i <= max; i++)
                {
                    passTimes += levelResultList.get(i);
                }

                if (passTimes <= config.levelDifficultyChange_loseTimes)
                {
                    // No raise from Easy or from 6 and above, but _difficultyChangeNum is still
                    // set to 1.
                    if (curFakeRandomType != FakeRandomController.FakeRandomType.Easy && (int) curFakeRandomType < 6)
                    {
                        curFakeRandomType = (FakeRandomController.FakeRandomType) (int)curFakeRandomType + 1;
                    }
                    _difficultyChangeNum = 1;
                }    
            }
        }
        //难度下调
        else if(lastResult > 0)
        {
            // Thresholds are tried from the largest step down and -1 disables each. Example: last
            // entry 5, downgrade3 = 6, downgrade2 = 4: 5 is not above 6 but is above 4, so the
            // type drops by 2 and _difficultyChangeNum becomes -2.
            var reduceValue = 0;
            if (config.levelDifficultyChange_downgrade3 != -1 && lastResult > config.levelDifficultyChange_downgrade3)
            {
                reduceValue = 3;
            }
            else if (config.levelDifficultyChange_downgrade2 != -1 && lastResult > config.levelDifficultyChange_downgrade2)
            {
                reduceValue = 2;
            }
            else if (config.levelDifficultyChange_downgrade1 != -1 && lastResult > config.levelDifficultyChange_downgrade1)
            {
                reduceValue = 1;
            }

            if (reduceValue > 0)
            {
                curFakeRandomType = (FakeRandomController.FakeRandomType) (int)curFakeRandomType - reduceValue;
                // A drop below 0 is clamped to Easy.
                if ((int) curFakeRandomType < 0)
                {
                    curFakeRandomType = FakeRandomController.FakeRandomType.Easy;
                }
                _difficultyChangeNum = reduceValue * -1;
            }
        }
    }
}
