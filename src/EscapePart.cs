/*
 * Runs a player's escape event on the client, one run per function id. Each run has a fixed number
 * of levels, a daily join cap, a timed window and a shrinking count of simulated rivals. Each run
 * is an EscapeData in _d.funcMap; its levelData holds one rate per level, and zero means the level
 * is not cleared. SendEscapeJoinActivity starts a run, levelResult records each level and thins
 * the rivals, and the server answers through OnEscapeGotReward and OnEscapeCD. The rival count,
 * result layer and removal timer are not in EscapePartData; they are saved under escapePlayer_,
 * escapeLayer_ and escapeStartTime_ keys with the function id appended.
 */
using System;
using PeltaLor.Analysis;
using PeltaLor.utils;
using hotfix;
using hotfix.proto.hf;
using proto.hf;
using ShineEngine;
using src.hotfix.logUtils;

/** 逃杀活动 */
public class EscapePart:PlayerBasePart
{
    public HPlayer hme;
    
    EscapePartData _d;

    /// <summary>
    /// Index of the level most recently passed in levelResult, or -1 after SetPassLevelIndex.
    /// Success reads it to pick that level's rival-removal range.
    /// </summary>
    private int passLevelIndex = -1;

    public int finalGoldNum = -1;

    public int boxGoldNum = -1;

    public override void setMe(Player player)
    {
        base.setMe(player);
        // The cast requires the player to be an HPlayer; any other Player type throws
        // InvalidCastException here.
        hme = (HPlayer)player;
    }

    public override void setData(ShineEngine.BaseData data)
    {
        base.setData(data);
        // The cast requires the data to be an EscapePartData, which createPartData supplies.
        _d = (EscapePartData)data;
    }

    public EscapePartData getHPartData()
    {
        return _d;
    }

    protected override ShineEngine.BaseData createPartData()
    {
        return new EscapePartData();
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

    public int GetCurIndex(int funcId)
    {
        // Returns the index of the first entry that is zero or less, which is the next level to
        // play. For example, levelData {2,3,0,0} gives 2. It returns levelData.Length once
        // isAllSuccess holds, and 0 when the function has no data.
        EscapeData data = _d.funcMap.get(funcId);
        if (data != null)
        {
            if (isAllSuccess(funcId))
            {
                return data.levelData.Length;
            }

            for (int i = 0; i < data.levelData.Length; i++)
            {
                if (data.levelData[i] <= 0)
                {
                    return i;
                }
            }
        }

        return 0;
    }
    
    public int GetMaxIndex(int funcId)
    {
        // The stage length is joinStage. When joinStage is unset, it is filled from
        // config.levelNum and written back into the data. With no data it returns levelNum, or 0
        // when there is also no config.
        EscapeData data = _d.funcMap.get(funcId);
        GEscapeMainConfig config = GEscapeMainConfig.getG(funcId);
        if (data != null)
        {
            if (data.joinStage <= 0)
            {
                data.joinStage = config.levelNum;
            }
            return data.joinStage;
        }
        else if (config != null)
        {
            return config.levelNum;
        }

        return 0;
    }

    public bool EscapeOpenAndFail(int funcId)
    {
        // True only while the run is open, not failed and not fully cleared, that is, while
        // another level can still be played.
        if (EscapeOpen(funcId))
        {
            if (IsFail(funcId))
            {
                return false;
            }

            if (isAllSuccess(funcId))
            {
                return false;
            }

            return true;
        }

        return false;
    }

    public bool EscapeOpen(int funcId, bool isCheckJoin = false)
    {
        // The checks run in a fixed order: online, activity id mapped from the function, activity
        // joinable, escape config present. The first one that fails returns false.
        if (!hme.hsystem.checkOnline())
        {
            return false;
        }

        int id = GActivityConfig.getIDByFunctionID(funcId);
        if (id <= 0)
        {
            return false;
        }

        if (!HGameC.player.hactivity.checkCanJoinActivityForG(id))
        {
            return false;
        }

        GEscapeMainConfig config = GEscapeMainConfig.getG(funcId);
        if (config == null)
        {
            return false;
        }

        EscapeData data = _d.funcMap.get(funcId);
        if (data == null)
        {
            // A missing entry is created with defaults here, so calling this method can add a run
            // to funcMap as a side effect. SendEscapeJoinActivity depends on this.
            data = new EscapeData();
            data.initDefault();
            _d.funcMap.put(funcId, data);
        }

        long now = hme.getTimeMillis();
        // Outside the join check, a failed run reports open before any time check, so the failure
        // screen can still be shown.
        if (!isCheckJoin && IsFail(funcId))
        {
            return true;
        }

        // With isCheckJoin, only a cool-down that has not yet ended blocks entry. Without it, any
        // cool-down set by OnEscapeCD or ActivityTimeOutLevelResult blocks entry. So does a run
        // that has neither a start time nor an end time.
        if (isCheckJoin)
        {
            if (data.canJoinTime > now)
            {
                return false;
            }
        }
        else
        {
            if (data.canJoinTime > 0)
            {
                return false;
            }
            
            if (data.startTime <= 0 && data.endTime <= 0)
            {
                return false;
            }            
        }


        return true;
    }

    public long GetOpenTime(int functionId)
    {
        // Returns the run's end time, capped at the activity's next end time. For example, a run
        // ending at 10000 inside an activity whose next end is 8000 gives 8000. It returns 0
        // without data.
        EscapeData data = _d.funcMap.get(functionId);
        if (data != null)
        {
            GActivityConfig activityConfig = GActivityConfig.getG(
                GActivityConfig.getIDByFunctionID(functionId));
            if (data.endTime > activityConfig.endTimeT.getNextTime())
            {
                return activityConfig.endTimeT.getNextTime();
            }
            return data.endTime;
        }
        return 0;
    }

    public int[] EscapeWinData(int functionId)
    {
        EscapeData data = _d.funcMap.get(functionId);
        if (data != null)
        {
            return data.levelData;
        }
        
        return null;
    }
    
    public int GetEscapeWinCount(int functionId)
    {
        // Counts only the leading positive rates and stops at the first entry that is not
        // positive. For example, {3,1,0,2} gives 2.
        int[] winData = EscapeWinData(functionId);
        int count = 0;
        if (winData == null)
        {
            return 0;
        }

        for (int i = 0; i < winData.Length; i++)
        {
            if (winData[i] <= 0)
            {
                break;
            }
            count ++;
        }
        return count;
    }
    
    /** 发送参加请求 */
    public bool SendEscapeJoinActivity(int funcId)
    {
        // The join form of EscapeOpen has already created the EscapeData, so data below is
        // present.
        if (EscapeOpen(funcId, true))
        {
            GEscapeMainConfig config = GEscapeMainConfig.getG(funcId);
            EscapeData data = _d.funcMap.get(funcId);
            // joinNum counts joins since the last onDaily reset and is capped by triggerNum.
            if (data.joinNum >= config.triggerNum)
            {
                hme.warnLog("大逃杀 参加活动次数已达上限，不能再参加了, funcId: ", funcId, "; joinNum: ", data.joinNum);
                return false;
            }

            long now = hme.getTimeMillis();

            // A zero joinStage falls back to levelNum. OnEscapeGotReward sets the later stages
            // from nextStage.
            if (data.joinStage == 0)
            {
                data.joinStage = config.levelNum;
            }

            // A fresh zeroed array marks every level as uncleared, so GetCurIndex restarts at 0.
            data.levelData = new int[data.joinStage];
            data.startTime = now;
            // timeOfDuration is in seconds. For example, 600 gives an end of now + 600000 ms.
            data.endTime = now + config.timeOfDuration * 1000;
            data.canJoinTime = 0;
            data.currCharge = 0;
            // Storing the level at join keeps reward lookups in GetStageRewardConfig and
            // GetFinalReward tied to the level the player joined at.
            data.joinLevel = hme.hrole.getNormalLeveLevel();
            data.joinNum++;
            
            // Seeds the rival count from config.robotNum and starts the timer that TimeRemoveRobot
            // measures from.
            HGameC.player.hsystem.saveKeepStringOffLine("escapePlayer_" + funcId, config.robotNum);
            HGameC.player.hsystem.saveKeepStringOffLine("escapeStartTime_" + funcId, now);
            
            OpenPoint(funcId, 0);
            
            hme.send(EscapeJoinActivityRequest.create(funcId));
            
            PeltaLorLog.Instance.GpLogActivityJoinClick(funcId);

            return true;
        }

        // 活动开时间 < 现在时间 < 活动倒计时结束时间
        // 没有加入过活动 || 加入时间 > canJoinTime
        return false;
    }

    /** 发送领取奖励请求 */
    public void SendEscapeGotReward(int funcId)
    {
        // Sends the stored rival count plus one, and the layer that LastLevelRobot saved.
        int robotNum = GetPlayerCount(funcId);
        int layer = (int)HGameC.player.hsystem.getKeepLong("escapeLayer_" + funcId);
        hme.send(EscapeGotRewardRequest.create(funcId, robotNum + 1, layer));
    }

    public void OnEscapeGotReward(int funcId, int robotNum, int rewardNum, IntList finalRewardList)
    {
        // The event payload carries rewardNum, and when the run exists it also carries the stage
        // that just finished.
        EscapeData data = _d.funcMap.get(funcId);
        EscapeGotRewardData gotRewardData = new EscapeGotRewardData();
        gotRewardData.rewardNum = rewardNum;
        if (data != null)
        {
            // Clearing both times ends the window. CheckJoin then returns true, and EscapeOpen
            // without the join check reports closed.
            data.startTime = 0;
            data.endTime = 0;
            int layer = (int)HGameC.player.hsystem.getKeepLong("escapeLayer_" + funcId);
            GEscapePlayerLayerConfig config = GEscapePlayerLayerConfig.getG(funcId, layer);
            if (config != null)
            {
                gotRewardData.joinStage = data.joinStage;
                // The next run's stage comes from the layer chosen at the final clear. Without a
                // layer config, joinStage stays as it is.
                data.joinStage = config.nextStage;
            }
        }

        // finalRewardList is read directly here. Each reward id is logged with its show items.
        if (!finalRewardList.isEmpty())
        {
            finalRewardList.forEach((rewardId) =>
            {
                RewardConfig rewardConfig = RewardConfig.get(rewardId);
                PeltaLorLog.Instance.LogReward(rewardConfig.getShowItems(), "battleroyale_reward", 0);
            });
        }

        ((SBaseEventRegister<object>)hme).dispatch(732, gotRewardData);
    }

    public void OnEscapeCD(int funcId, long canJoinTime)
    {
        EscapeData data = _d.funcMap.get(funcId);
        if (data != null)
        {
            // A positive canJoinTime inside the run window is what makes IsFail true.
            data.canJoinTime = canJoinTime;
        }
    }

    public int GetIndexRate(int funcId, int index)
    {
        EscapeData data = _d.funcMap.get(funcId);
        // Returns -1 when there is no data or the index is past the end of levelData.
        if (data != null && index < data.levelData.Length)
        {
            return data.levelData[index];
        }
        return -1;
    }
    
    /** 获取该进度的奖励Id */
    public int GetIndexRewardId(int funcId, int index, int stage = -1)
    {
        // A stage of -1 means the current joinStage. The reward is levelReward[index][rate - 1]
        // from the stage's reward group; for example, index 1 with rate 3 reads levelReward[1][2].
        // It returns 0 for an uncleared level or missing configs.
        GEscapeMainConfig mainConfig = GEscapeMainConfig.getG(funcId);
        EscapeData data = _d.funcMap.get(funcId);
        if (data != null && mainConfig != null)
        {
            int tempStage = stage == -1 ? data.joinStage : stage;
            GEscapeStageConfig stageConfig = GEscapeStageConfig.getG(funcId, tempStage);
            int rate = GetIndexRate(funcId, index);
            if (rate > 0 && stageConfig != null)
            {
                return GetStageRewardConfig(funcId, stageConfig.rewardGroupId).levelReward[index][rate - 1];
            }
        }

        return 0;
    }

    /** 获取进度框的Spine动画名 */
    public string GetIndexSpine(int funcId, int index)
    {
        GEscapeMainConfig config = GEscapeMainConfig.getG(funcId);
        if (config != null)
        {
            // A positive rate r selects rewardBoxSpine[r - 1]. Otherwise the result is an empty
            // string.
            int rate = GetIndexRate(funcId, index);
            if (rate > 0)
            {
                return config.rewardBoxSpine[rate - 1];
            }
        }

        return string.Empty;
    }

    public void ActivityTimeOutLevelResult(int funcId)
    {
        EscapeData data = _d.funcMap.get(funcId);
        GEscapeMainConfig config = GEscapeMainConfig.getG(funcId);
        // Ends the run on timeout. Once joins reach triggerNum, entry is blocked until the next
        // daily time. Otherwise it is blocked for penaltyCD seconds; for example, 300 gives now +
        // 300000 ms. The finish is then logged as type 2 at the current level index.
        if (data != null)
        {
            data.startTime = 0;
            data.endTime = 0;
            if (data.joinNum >= config.triggerNum)
            {
                data.canJoinTime = TimeUtils.getNextDailyTime();
            }
            else
            {
                data.canJoinTime = hme.getTimeMillis() + GEscapeMainConfig.getG(funcId).penaltyCD * 1000;
            }

            FinishPoint(funcId, GetCurIndex(funcId), 2, null, 0);
        }
    }
    
    public void levelResult(bool pass, int rate, int levelId)
    {
        // This method only ever handles this one fixed function id.
        int funcId = 795;
        bool fail = IsFail(funcId);
        bool success = isAllSuccess(funcId);

        // Results are ignored unless the run is open, not failed and not fully cleared. The state
        // is read before any change is made.
        if (EscapeOpen(funcId) && !fail && !success)
        {
            int index = GetCurIndex(funcId);
            if (pass)
            {
                // passLevelIndex must be set before Success runs, because Success reads it to
                // remove rivals.
                passLevelIndex = index;
                Success(funcId, rate, levelId);
            }
            else
            {
                // A loss also thins the rivals, using the current level's removal range, and is
                // logged as finish type 2.
                RemoveRobot(funcId, index);
                FinishPoint(funcId, index, 2, null, 0);
            }

            // The server is told the outcome in both cases, after the local state has been
            // updated.
            hme.send(EscapeLevelResultRequest.create(funcId, pass, rate));
        }
    }

    /** 通关时设置分层 */
    private void LastLevelRobot(int functionId, int userLayer, int levelId, float second, float endCharge, int joinStage)
    {
        // Every layer config is scanned. Each one that matches the function, the stage and
        // CheckLastLayer overwrites the saved rival count and layer, so the last match in
        // iteration order wins.
        int finalId = 0;
        GEscapePlayerLayerConfig.getGDic().forEach((funcId, config) =>
        {
            if (config.funId == functionId &&
                config.currStage == joinStage &&
                CheckLastLayer(config, userLayer, levelId, second, endCharge))
            {
                // A random index into robotRange picks the final rival count for this layer.
                int range = MathUtils.randomRange(0, config.robotRange.Length);
                int robotNum = config.robotRange[range];
                Ctrl.localLog("大逃杀通关分层{0}____保底人数_{1}", config.id, robotNum);
                HGameC.player.hsystem.saveKeepStringOffLine("escapePlayer_" + config.funId, robotNum);
                finalId = config.id;
                HGameC.player.hsystem.saveKeepStringOffLine("escapeLayer_" + config.funId, finalId);
            }
        });

        /** 如果其中有一个不匹配，就会走配置表保底人数 */
        if (finalId <= 0)
        {
            // When no layer matched, the rival count is drawn from errorCloseRobotRange and the
            // saved layer key is left unchanged.
            GEscapeMainConfig mainConfig = GEscapeMainConfig.getG(functionId);
            if (mainConfig != null)
            {
                int closeRobotNum = MathUtils.randomRange(mainConfig.errorCloseRobotRange.key, mainConfig.errorCloseRobotRange.value);
                HGameC.player.hsystem.saveKeepStringOffLine("escapePlayer_" + functionId, closeRobotNum);
            }
        }
    }

    private bool CheckLastLayer(GEscapePlayerLayerConfig config, int userLayer, int levelId, float second, float endCharge)
    {
        // Every range check is half-open, [key, value). For example, levelRange (10,20) accepts 10
        // but not 20. The user layer must equal one entry of userLayerRange exactly.
        bool checkLevel = levelId >= config.levelRange.key && levelId < config.levelRange.value;

        bool checkLevelGroup = false;
        for (int i = 0; i < config.userLayerRange.Length; i++)
        {
            if (config.userLayerRange[i] == userLayer)
            {
                checkLevelGroup = true;
                break;
            }
        }

        bool checkCharge = endCharge >= config.rechargeRange.key && endCharge < config.rechargeRange.value;
        bool checkTime = second >= config.timeRange.key && second < config.timeRange.value;
        if (checkLevel && checkLevelGroup && checkTime && checkCharge)
        {
            return true;
        }

        return false;
    }

    private int calcUserType()
    {
        // The user layer is the thousands part of adLayerType, so 2500 gives 2. Values of 999 or
        // less give 0.
        int userLayer = 0;

        int adShopLv = hme.advertise.getHPartData().adLayerType;
        if (adShopLv > 999)
        {
            userLayer = adShopLv / 1000;
        }

        return userLayer;
    }

    /// <summary>
    /// 获取最大关数
    /// </summary>
    public int GetMaxStage(int funcId)
    {
        // Unlike GetMaxIndex, this returns joinStage as stored, even when it is zero, and never
        // writes it back. It returns 7 when there is neither data nor config.
        EscapeData data = _d.funcMap.get(funcId);
        if (data != null)
        {
            return data.joinStage;
        }

        GEscapeMainConfig config = GEscapeMainConfig.getG(funcId);
        if (config != null)
        {
            return config.levelNum;
        }

        return 7;
    }

    /** 参加关卡成功 */
    private void Success(int funcId, int rate, int levelId)
    {
        EscapeData data = _d.funcMap.get(funcId);
        // The rate goes into the first zero slot, which is the same slot GetCurIndex returned for
        // this level.
        for (int i = 0; i < data.levelData.Length; i++)
        {
            if (data.levelData[i] == 0)
            {
                data.levelData[i] = rate;
                break;
            }
        }

        // Copies the rival count into the activity info under escape_ plus the function id, before
        // this clear's removals.
        int currPlayer = (int)HGameC.player.hsystem.getKeepLong("escapePlayer_" + funcId);
        Singleton<ActivityInfoItemManager>.Instance.SetStringIntMapData($"escape_{funcId}", currPlayer);

        /** 如果是已全部通关 */
        if (isAllSuccess(funcId))
        {
            // Whole seconds since the run started, used for the time range in CheckLastLayer.
            int second = (int)((hme.getTimeMillis() - data.startTime) / TimeUtils.secondTime);
            int userLayer = calcUserType();
            // currCharge is the purchase total that endCharge gathers during the run.
            LastLevelRobot(funcId, userLayer, levelId, second, data.currCharge, data.joinStage);
            int robotNum = GetPlayerCount(funcId);
            int maxIndex = GetMaxIndex(funcId);
            int[] rewardIds = GetRewardIds(funcId);
            FinishPoint(funcId, maxIndex, 1, rewardIds, robotNum);
        }
        else
        {
            // A clear that is not the last one thins the rivals, using the range of the level just
            // passed.
            RemoveRobot(funcId, passLevelIndex);
        }
    }

    private int[] GetRewardIds(int funcId)
    {
        EscapeData data = _d.funcMap.get(funcId);
        if (data != null)
        {
            // The array has the same length as levelData, with 0 for every uncleared slot.
            int[] rewardIds = new int[data.levelData.Length];
            for (int i = 0; i < data.levelData.Length; i++)
            {
                if (data.levelData[i] > 0)
                {
                    int rewardId = GetIndexRewardId(funcId, i);
                    rewardIds[i] = rewardId;
                }
            }

            return rewardIds;
        }

        return null;
    }

    /// <summary>
    /// 获取通关分层判断
    /// </summary>
    /// <returns></returns>
    public int GetPassLevelIndex()
    {
        return passLevelIndex;
    }

    /// <summary>
    /// 设置通关分层
    /// </summary>
    public void SetPassLevelIndex()
    {
        // Resets the passed index to -1, its starting value.
        passLevelIndex = -1;
    }

    public void TimeRemoveRobot(int funcId)
    {
        // Time-based removal runs only while the rival count is above lastButOneRobotMinNum.
        GEscapeMainConfig config = GEscapeMainConfig.getG(funcId);
        if (config != null)
        {
            long now = hme.getTimeMillis();
            if ((int)HGameC.player.hsystem.getKeepLong("escapePlayer_" + funcId) > config.lastButOneRobotMinNum)
            {
                long startTime = HGameC.player.hsystem.getKeepLong("escapeStartTime_" + funcId);
                // The first call without a saved start only records the current time and removes
                // nothing.
                if (startTime <= 0)
                {
                    HGameC.player.hsystem.saveKeepStringOffLine("escapeStartTime_" + funcId, now);
                    return;
                }
                
                long spaceTime = (now - startTime) / TimeUtils.secondTime;
                if (spaceTime > 0 && config.removeRobotTime > 0)
                {
                    // Counts the whole removal intervals that have elapsed. For example, 125 s
                    // with removeRobotTime 60 gives 2 removals.
                    int count = (int) Math.Floor((float) (spaceTime / config.removeRobotTime));
                    if (count > 0)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            RemoveRobot(funcId, 0, true);
                        }

                        // The timer restarts at now, so the leftover part of an interval is
                        // dropped; in the example above that is 5 s.
                        HGameC.player.hsystem.saveKeepStringOffLine("escapeStartTime_" + funcId, now);
                    }
                }
            }
        }
    }

    private void RemoveRobot(int funcId, int index, bool isTimeRemove = false)
    {
        GEscapeMainConfig config = GEscapeMainConfig.getG(funcId);
        if (config == null)
        {
            return;
        }

        // Nothing is removed once the count is at or below the floor.
        int currPlayer = (int) HGameC.player.hsystem.getKeepLong("escapePlayer_" + funcId);
        if (currPlayer <= config.lastButOneRobotMinNum)
        {
            Ctrl.localLog("大逃杀lastButOneRobotMinNum保底人数_" + currPlayer);
            return;
        }

        int r = 0;
        if (isTimeRemove)
        {
            // Timed removals draw from timeRemoveRobotNum.
            r = MathUtils.randomRange(config.timeRemoveRobotNum.key, config.timeRemoveRobotNum.value);
            Ctrl.localLog("大逃杀时间淘汰_" + r);
        }
        else
        {
            EscapeData data = _d.funcMap.get(funcId);
            if (data == null)
            {
                return;
            }

            // Level removals draw from the range of the level at this index in the current stage.
            GEscapeStageConfig stageConfig = GEscapeStageConfig.getG(funcId, data.joinStage);
            DIntData removeRobotNum = GetRemoveRobotNum(stageConfig, index);
            r = MathUtils.randomRange(removeRobotNum.key, removeRobotNum.value);
            Ctrl.localLog($"大逃杀关卡淘汰_{r}_参与阶段_{data.joinStage}_关卡index_{index}");
        }

        currPlayer -= r;
        // The result is clamped up to the floor. For example, count 12, floor 10 and r 5 give 7,
        // which becomes 10.
        if (currPlayer < config.lastButOneRobotMinNum)
        {
            currPlayer = config.lastButOneRobotMinNum;
            Ctrl.localLog("大逃杀lastButOneRobotMinNum保底人数_" + currPlayer);
        }

        HGameC.player.hsystem.saveKeepStringOffLine("escapePlayer_" + funcId, currPlayer);

        Ctrl.localLog("大逃杀当前剩余人数_" + currPlayer);
    }

    private DIntData GetRemoveRobotNum(GEscapeStageConfig config, int index)
    {
        // The per-level range is used unless the index is past the end or either bound is zero. In
        // those cases the stage-wide randomRemoveRobotNum is used.
        if (index < config.levelRandomRemoveRobotNum.Length)
        {
            DIntData dIntData = config.levelRandomRemoveRobotNum[index];
            if (dIntData.key == 0 || dIntData.value == 0)
            {
                return config.randomRemoveRobotNum;
            }

            return dIntData;
        }

        return config.randomRemoveRobotNum;
    }

    public int GetPlayerCount(int funcId)
    {
        return (int)HGameC.player.hsystem.getKeepLong("escapePlayer_" + funcId);
    }

    /** 检测能不能参加下一关 */
    public bool CheckJoin(int funcId)
    {
        // True when there is no data, when the run has neither a start time nor an end time, or
        // when a cool-down has been set.
        EscapeData data = _d.funcMap.get(funcId);
        if (data == null)
        {
            return true;
        }
        
        /** 加入次数为0并且没有设置过开始时间 */
        if (GetJoinNum(funcId) <= 0 && data.startTime <= 0 && data.endTime <= 0)
        {
            return true;
        }

        if (data.startTime <= 0 && data.endTime <= 0)
        {
            return true;
        }

        if (data.canJoinTime > 0)
        {
            return true;
        }
        
        return false;
    }

    /** 加入次数已用完，绘制已失败界面 */
    public bool IsFail(int funcId)
    {
        EscapeData data = _d.funcMap.get(funcId);
        if (data != null)
        {
            // A run counts as failed when the current time is inside [startTime, endTime) and a
            // cool-down is set.
            long curr = hme.getTimeMillis();
            
            if (curr >= data.startTime && curr < data.endTime &&
                data.canJoinTime > 0)
            {
                return true;
            }
        }

        return false;
    }

    /** 重置时间限制，（免费参加重置） */
    public void ResetTime(int funcId)
    {
        EscapeData data = _d.funcMap.get(funcId);
        if (data != null)
        {
            // Clearing both times ends the window, so CheckJoin returns true.
            data.startTime = 0;
            data.endTime = 0;
        }
    }

    /** 是否全部参加成功 */
    public bool isAllSuccess(int funcId)
    {
        EscapeData data = _d.funcMap.get(funcId);
        if (data == null)
        {
            return false;
        }

        // Only exact zeros count as uncleared. An empty levelData counts as all cleared.
        for (int i = 0; i < data.levelData.Length; i++)
        {
            if (data.levelData[i] == 0)
            {
                return false;
            }
        }

        return true;
    }

    public int GetJoinNum(int funcId)
    {
        EscapeData data = _d.funcMap.get(funcId);
        GEscapeMainConfig config = GEscapeMainConfig.getG(funcId);
        if (data != null)
        {
            // Returns the joins left; for example, triggerNum 3 and joinNum 1 give 2. config is
            // read on both paths.
            return config.triggerNum - data.joinNum;
        }

        return config.triggerNum;
    }

    public long GetCanJoinTime(int funcId)
    {
        EscapeData data = _d.funcMap.get(funcId);
        if (data != null)
        {
            return data.canJoinTime;
        }

        return 0;
    }

    private void FinishPoint(int funcId, int competition_num, int finish_type, int[] rewardId, int robotsNum)
    {
        // The same finish is logged twice: once with the raw reward ids, and once with each reward
        // expanded into item entries. This class passes finish_type 1 for a full clear and 2 for a
        // loss or a timeout.
        EventTracker.Instance().Add("function_id",funcId)
            .Add("competition_num",competition_num)
            .Add("finish_type",finish_type)
            .Add("reward_id",rewardId)
            .Add("robots_num", robotsNum)
            .LogEvent("BattleRoyale_competition_phase_finish");
        
        /** 神策：数组展开 */
        var rewardArray = new System.Collections.Generic.List<object>() { };
        if (rewardId != null)
        {
            foreach (int t in rewardId)
            {
                var array = ItemLogUtils.GetItemArrayByReward(t);
                rewardArray.AddRange(array);
            }
        }
           
        EventTracker.Instance().Add("function_id",funcId)
            .Add("competition_num",competition_num)
            .Add("finish_type",finish_type)
            .Add("reward_array",rewardArray)
            .Add("robots_num", robotsNum)
            .LogEventThinkData("battleroyale_competition_phase_finish");
    }

    public void OpenPoint(int funcId, int groupLv)
    {
        // The new-phase event is also logged twice, and only the second copy carries the group
        // level.
        EventTracker.Instance().Add("function_id",funcId)
            .LogEvent("BattleRoyale_competition_new_phase");
        EventTracker.Instance().Add("function_id",funcId)
            .Add("competition_group", groupLv)
            .LogEventThinkData("battleroyale_competition_new_phase");
    }

    public override void onDaily()
    {
        base.onDaily();
        // Only the daily join count resets. Run times, stage and level rates are kept.
        _d.funcMap.forEachValue((data) =>
        {
            data.joinNum = 0;
        });
    }

    public void endCharge(ChargeResultData resultData)
    {
        // The purchase's iosPrice is added to currCharge for every run that EscapeOpen reports
        // open at the time of the charge.
        GRmbShopConfig idConfig = GRmbShopConfig.getG(resultData.goodId);
        _d.funcMap.forEach((funcId, data) =>
        {
            if (EscapeOpen(funcId))
            {
                data.currCharge += idConfig.iosPrice;
            }
        });
    }

    public GEscapeStageConfig GetCurEscapeStageConfig(int funcId)
    {
        EscapeData data = _d.funcMap.get(funcId);
        if (data == null)
        {
            return null;
        }
        return GEscapeStageConfig.getG(funcId, data.joinStage);
    }

    public DIntData GetFinalReward(int funcId, int groupId)
    {
        EscapeData data = _d.funcMap.get(funcId);
        // Uses the level stored at join, falling back to the current level when there is no data
        // or it is unset. That level and the group give the stage reward config, whose finalReward
        // is returned.
        int currLv = 0;
        if (data == null)
        {
            currLv = hme.hrole.getNormalLeveLevel();
        }
        else
        {
            currLv = data.joinLevel;
            if (currLv <= 0)
            {
                currLv = hme.hrole.getNormalLeveLevel();
            }
        }

        return GEscapeStageRewardConfig.getG(GEscapeStageRewardConfig.getStageLevelReward(groupId, currLv)).finalReward;
    }
    
    public GEscapeStageRewardConfig GetStageRewardConfig(int funcId, int groupId)
    {
        EscapeData data = _d.funcMap.get(funcId);
        // Uses the same level choice as GetFinalReward, then returns the whole config;
        // GetIndexRewardId reads its levelReward.
        int currLv = 0;
        if (data == null)
        {
            currLv = hme.hrole.getNormalLeveLevel();
        }
        else
        {
            currLv = data.joinLevel;
            if (currLv <= 0)
            {
                currLv = hme.hrole.getNormalLeveLevel();
            }
        }

        return GEscapeStageRewardConfig.getG(GEscapeStageRewardConfig.getStageLevelReward(groupId, currLv));
    }
}
