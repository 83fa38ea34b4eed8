/*
 * Tracks the player's progress in a prop-commit competition against robot members. Data is kept
 * per functionId: turn, difficulty (hard id), NPC, commit count, likability and a member list.
 * Request methods send messages, and the matching On...Response handlers write the results back
 * into the part data and dispatch events. Bag changes and level passes start auto-commit requests,
 * and their response credits items through OnAddProp, which recomputes player and robot scores and
 * the ranking. Two caches kept in player save strings (a prop and likability snapshot, and
 * per-track view data) hold the values last shown so the UI can compare them with new ones.
 * _tempRankSortConfig must be set before members are sorted with OnMemberSort.
 */
using System;
using System.Collections.Generic;
using Developer;
using Newtonsoft.Json;
using ShineEngine;
using Tripeaks.Utils;
using UnityEngine;
using UnityExtends;

public class NewPveCommitPropsPart : PlayerBasePart
{
    /// <summary>
    /// Activity whose config supplies the functionId for the parameterless helpers. Several methods
    /// use the literal 472 directly, so changing this field alone does not move those checks.
    /// </summary>
    private int _activityId = 472;
    public HPlayer hme;
    private NewPveCommitPropsPartData _d;
    /// <summary>
    /// Per-track view cache, loaded lazily from player save. There is one in-memory list whatever
    /// the functionId; only the save key depends on functionId.
    /// </summary>
    private List<hotfix.NewPveCommitPropsViewCache> _viewCacheDatas;
    /// <summary>
    /// Snapshot of prop count and likability, loaded lazily. Like the view cache, it is a single
    /// object shared by every functionId.
    /// </summary>
    private hotfix.NewPveCommitPropsBeforeCache _beforeCacheDatas;
    /// <summary>
    /// Hard config read by OnMemberSort. UpdateRobotScore and GetCurRank assign it just before
    /// sorting, because the comparator cannot take extra arguments.
    /// </summary>
    private GNewPveCommitPropsHardConfig _tempRankSortConfig;
    /// <summary>
    /// Set by UpdateRobotScore when the player sorts first and has reached the commit target. While
    /// it is set, robot scores are frozen to their cached values.
    /// </summary>
    private bool _is1st;
    /// <summary>
    /// Written by levelResult and consumed once by LevelResultCommitProp.
    /// </summary>
    private bool _isLevelPass;
    /// <summary>
    /// Item count of an auto-commit request that is still waiting for its response, or 0 when none
    /// is pending. OnBagChange sends nothing while it is non-zero, which keeps repeated bag events
    /// from sending duplicate requests.
    /// </summary>
    private int _cacheCommitItemNum;

    public override void setMe(Player player)
    {
        base.setMe(player);
        hme = (HPlayer)player;
    }

    public override void setData(BaseData data)
    {
        base.setData(data);
        _d = (NewPveCommitPropsPartData)data;
    }

    public NewPveCommitPropsPartData getHPartData()
    {
        return _d;
    }

    protected override BaseData createPartData()
    {
        return new NewPveCommitPropsPartData();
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
        _cacheCommitItemNum = 0;
        // Registers the bag listener for event 70. OnBagChange treats the event payload as the
        // changed prop id.
        me.addListener(70, OnBagChange);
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

    public override void onActivityOpen(int id, bool atTime)
    {
        base.onActivityOpen(id, atTime);
        // Activities with no main config for their function are ignored, so only this
        // competition's activity resets data.
        int functionId = GActivityConfig.getG(id).functionID;
        if (GNewPveCommitPropsMainConfig.getG(functionId) == null)
        {
            return;
        }

        // Order matters: InitBeforeCacheData reads the data that InitData has just created or
        // zeroed, so the snapshot starts from the reset state.
        InitData(functionId);
        InitBeforeCacheData(functionId);
        ClearAutoOpenUIdCache(functionId);
    }

    public override void onActivityClose(int id, bool atTime)
    {
        base.onActivityClose(id, atTime);
        int functionId = GActivityConfig.getG(id).functionID;
        if (GNewPveCommitPropsMainConfig.getG(functionId) == null)
        {
            return;
        }

        // Only the before-cache save is removed on close. The view cache and the auto-open key are
        // left in player save.
        HGameC.playerSave.removeString(hotfix.NewPveCommitPropsUtil.GetBeforeCacheDefine(functionId));
    }

    private void InitData(int functionId)
    {
        // An existing entry is reused with its counters zeroed and its sets and member list
        // cleared. A missing entry is created with initDefault and stored.
        NewPveCommitPropsData data = _d.functionDataMap.get(functionId);
        if (data == null)
        {
            data = new NewPveCommitPropsData();
            data.initDefault();
            _d.functionDataMap.put(functionId, data);
        }
        else
        {
            data.joinActivityTime = 0;
            data.curScore = 0;
            data.curCommitedPropsNum = 0;
            data.curTurn = 0;
            data.curHardId = 0;
            data.curNpcId = 0;
            data.curLikabilityNum = 0;
            data.achieveMaxScoreTime = 0;
            data.lastNpcTaskFinishTime = 0;
            data.randomedNpcIdSet.clear();
            data.gainRankRewardTurnSet.clear();
            data.gainLikabilityRewardIndexSet.clear();
            data.memberList.clear();
        }
    }

    private void OnBagChange(object obj)
    {
        // A payload that is not a boxed int throws InvalidCastException here.
        int propId = (int)obj;
        if (!hme.hactivity.checkCanJoinActivityForG(472))
        {
            return;
        }

        _d.functionDataMap.forEach((functionId, data) =>
        {
            if (data == null)
            {
                return;
            }
            int npcId = data.curNpcId;
            int hardId = data.curHardId;
            // NPC config is looked up by function and the current NPC. A missing config logs a
            // warning and skips only this function.
            GNewPveCommitPropsNpcConfig config =
                GNewPveCommitPropsNpcConfig.getG(functionId, npcId);
            if (config == null)
            {
                me.warnLog("新pve提交道具,处理关卡掉落npc物品自动提交,npc模板数据不存在,functionId,npcId", functionId, npcId);
                return;
            }

            GNewPveCommitPropsHardConfig hardConfig =
                GNewPveCommitPropsHardConfig.getG(hardId);
            if (config.commitPropsId == propId)
            {
                int curPropNum = me.bag.getItemNum(propId);
                // Sends only when the target is not yet reached, the bag holds the item, and no
                // auto-commit is pending. The whole bag count is sent and OnAddProp later caps it:
                // with target 20, committed 15 and bag 8, a request of 8 credits 5.
                if (data.curCommitedPropsNum < hardConfig.commitPropsNum && 
                    curPropNum > 0 && _cacheCommitItemNum == 0)
                {
                    PveCommitPropsAutoCommitRequest(functionId, curPropNum);
                }
            }
        });
    }

    public bool CheckIsJoinActivity(int functionId)
    {
        // Joined means a positive joinActivityTime. The entry must exist, otherwise the
        // dereference throws.
        return GetNewPvpCommitPropsData(functionId).joinActivityTime > 0;
    }

    public void JoinActivityRequest(int functionId)
    {
        // Script id and hard id come from hotfix utilities. The hard id actually used comes back
        // in the response as curHardId.
        var scriptId = hotfix.GamePersonRankUtil.GetScriptId(functionId);
        var hardId = hotfix.PveCommitPropsHardUtil.GetScriptId(functionId);
        ReceiveNewPveCommitPropsJoinActivityRequest.create(functionId, scriptId, hardId).send();
    }

    public void OnNewPveCommitPropsJoinActivityResponse(int functionId,
        long joinActivityTime,
        int curTurn,
        int curHardId,
        int curNpcId,
        SList<EmigratedCompetitionMemberData> memberDatas)
    {
        // Expects the entry created by onActivityOpen; the server's values overwrite it.
        NewPveCommitPropsData data = _d.functionDataMap.get(functionId);
        data.joinActivityTime = joinActivityTime;
        data.curTurn = curTurn; 
        data.curHardId = curHardId; 
        data.curNpcId = curNpcId;
        data.memberList = memberDatas;
        // Rebuilds the view cache from the new member list with zero scores before event 659 is
        // dispatched.
        InitTrackViewCacheData(functionId);
        me.dispatch(659, null);
        logNewPveJoin(data.curTurn);
        ClearAutoOpenUIdCache(functionId);
    }

    public void ReceiveLikabilityRewardRequest(int functionId, int index)
    {
        // Restarts hrole.delayRefreshCoin before sending, as the rank-reward and next-turn
        // requests also do.
        hme.hrole.delayRefreshCoin.reStart();
        ReceiveNewPveCommitPropsGainLikabilityRewardRequest.create(functionId, index).send();
    }

    public void OnReceiveLikabilityRewardResponse(int functionId, int index)
    {
        // Records the claimed index, then resolves the reward id from index and player level, logs
        // it and shows its items.
        _d.functionDataMap.get(functionId).gainLikabilityRewardIndexSet.add(index);
        me.dispatch(661, index);
        int rewardId = GetRewardByIndex(functionId, index);
        GamePlus.utils.GamePlusLog.Instance.GpLogActivityReward(functionId, rewardId);
        RewardConfig config = RewardConfig.get(rewardId);
        HGameUI.awesomeItem.show(config.getShowItems());
    }

    public void JoinNextTurnRequest(int functionId)
    {
        hme.hrole.delayRefreshCoin.reStart();
        var scriptId = hotfix.GamePersonRankUtil.GetScriptId(functionId);
        var hardId = hotfix.PveCommitPropsHardUtil.GetScriptId(functionId);
        ReceiveNewPveCommitPropsNextTurnRequest.create(functionId, scriptId, hardId).send();
    }

    public void OnJoinNextTurnResponse(int functionId, NewPveCommitPropsData data)
    {
        // The server's data object replaces the stored entry entirely, and the view cache is
        // rebuilt from its member list.
        _d.functionDataMap.put(functionId, data);
        InitTrackViewCacheData(functionId);
        hotfix.NewPveCommitPropsBeforeCache newBeforeData = GetBeforeCacheData(functionId);
        GNewPveCommitPropsHardConfig hardConfig = GNewPveCommitPropsHardConfig.getG(data.curHardId);
        GNewPveCommitPropsNpcConfig npcConfig = GNewPveCommitPropsNpcConfig.getG(functionId, data.curNpcId);
        // The snapshot's PropNum becomes the committed count capped at the target, so 25 committed
        // against a target of 20 stores 20. Likability in the snapshot is left unchanged.
        newBeforeData.PropNum = data.curCommitedPropsNum <= hardConfig.commitPropsNum ? 
            data.curCommitedPropsNum : hardConfig.commitPropsNum;
        SaveBeforeCacheData(functionId);
        me.dispatch(660, null);
        logNewPveJoin(data.curTurn);
        // If the player already holds the new NPC's item, it is auto-committed at once. Otherwise
        // event 663 is dispatched with false, where the commit response dispatches true.
        int curPropNum = hme.bag.getItemNum(npcConfig.commitPropsId);
        if (curPropNum > 0)
        {
            PveCommitPropsAutoCommitRequest(functionId, curPropNum);
        }
        else
        {
            me.dispatch(663, false);
        }

        ClearAutoOpenUIdCache(functionId);
    }

    public void ReceiveRankRewardRequest(int functionId)
    {
        hme.hrole.delayRefreshCoin.reStart();
        ReceiveNewPveCommitPropsGainRankRewardRequest.create(functionId).send();
    }

    public void OnReceiveRankRewardResponse(int functionId)
    {
        NewPveCommitPropsData data = _d.functionDataMap.get(functionId);
        // The rank reward is marked as claimed for the current turn only, so a later turn can
        // claim again. Red point 85 is refreshed.
        data.gainRankRewardTurnSet.add(data.curTurn);
        me.dispatch(662, null);
        GameC.redPoint.refreshOne(85);
    }

    public void PveCommitPropsAutoCommitRequest(int functionId, int num)
    {
        // Set before sending so that bag events arriving before the response do not start a second
        // commit.
        _cacheCommitItemNum = num;
        ReceiveNewPveCommitPropsAutoCommitRequest.create(functionId, num).send();
    }

    public void OnPveCommitPropsAutoCommitResponse(int functionId, int num)
    {
        // The pending count is cleared before OnAddProp, then event 663 is dispatched with true.
        _cacheCommitItemNum = 0;
        OnAddProp(functionId, num);
        me.dispatch(663, true);
    }

    public void ClearAutoOpenUIdCache(int functionId)
    {
        // Resets the auto-open flag by storing an empty string under its save key.
        HGameC.playerSave.setString(
            hotfix.NewPveCommitPropsUtil.GetViewCacheIsAutoOpenUIDefine(functionId), 
            "");
    }

    public int GetLastNpcTaskFinishTime()
    {
        int functionId = GActivityConfig.getG(_activityId).functionID;
        // Converts milliseconds to whole minutes by integer division, so 1,500,000 ms gives 25.
        // The entry for the activity's function must exist.
        return (int)(_d.functionDataMap.get(functionId).lastNpcTaskFinishTime / 1000 / 60);
    }

    #region data util functions(数据工具)
    public NewPveCommitPropsData GetNewPvpCommitPropsData(int functionId)
    {
        // Returns null when no entry exists. GetCurTurn checks for that; the other getters here
        // dereference the result directly.
        return _d.functionDataMap.get(functionId);
    }

    public int GetCurTurn()
    {
        // Returns 0 when the activity cannot be joined, there is no data, or the player has not
        // joined.
        if (!hme.hactivity.checkCanJoinActivityForG(472))
        {
            return 0;
        }
        int functionId = GActivityConfig.getG(472).functionID;
        NewPveCommitPropsData data = GetNewPvpCommitPropsData(functionId);
        if (data == null)
        {
            return 0;
        } 
        if (!CheckIsJoinActivity(functionId))
        {
            return 0;
        }
        return data.curTurn;
    }

    public int GetCurLikabilityNum(int functionId)
    {
        return GetNewPvpCommitPropsData(functionId).curLikabilityNum;
    }

    public int GetCurCommitPropsNum(int functionId)
    {
        return GetNewPvpCommitPropsData(functionId).curCommitedPropsNum;
    }

    /// <summary>
    /// Returns the track of the type 1 (player) member, using the last one if several match.
    /// Returns -1 when none is found.
    /// </summary>
    public int GetCurTrackId(int functionId)
    {
        NewPveCommitPropsData data = _d.functionDataMap.get(functionId);
        int trackId = -1;
        data.memberList.forEach((memberData) => 
        {
            if (memberData.type == 1)
            {
                trackId = memberData.trackId;
            }
        });
        return trackId;
    }
    #endregion

    #region check(判断)
    /// <summary>
    /// True only while the activity runs, the player has joined, no rank reward has been claimed
    /// this turn, and the max score has not been reached. This is what gates level-pass
    /// auto-commits.
    /// </summary>
    private bool isActivate(int functionId)
    {
        NewPveCommitPropsData data = _d.functionDataMap.get(functionId);
        if (data == null)
        {
            return false;
        }
        bool isNotGainRankReward = 
            !data.gainRankRewardTurnSet.contains(data.curTurn);
        bool isNotAchieveMaxScore = data.achieveMaxScoreTime <= 0;
        bool needAutoCommit = isNotGainRankReward && isNotAchieveMaxScore;
        return isRunning(functionId) && (data.joinActivityTime > 0) && needAutoCommit;
    }

    private bool isRunning(int functionId)
    {
        // Only function 666 maps to activity 472; any other functionId checks activity 0.
        int activityId = 0;
        if (functionId == 666)
        {
            activityId = 472;
        }

        return hme.hactivity.checkCanJoinActivity(activityId, false);
    }
    
    public void levelResult(bool pass)
    {
        _isLevelPass = pass;
    }

    public void LevelResultCommitProp()
    {
        if (!_isLevelPass)
        {
            return;
        }

        // The pass is consumed before the activity check, so a pass counts at most once even if
        // nothing gets committed.
        _isLevelPass = false;
        if (!hme.hactivity.checkCanJoinActivityForG(472))
        {
            return;
        }
        
        _d.functionDataMap.forEach((functionId, data) =>
        {
            if (!isActivate(functionId))
            {
                return;
            }
            
            // The count comes from collectExchange for this function, not from the bag. Each
            // active function sends its own request and overwrites _cacheCommitItemNum.
            int itemNum = hme.collectExchange.getFunctionNum(functionId);
            PveCommitPropsAutoCommitRequest(functionId, itemNum);
        });
    }

    private void OnAddProp(int functionId, int itemNum)
    {
        #region get cache datas(获取缓存数据)
        NewPveCommitPropsData data = _d.functionDataMap.get(functionId);
        int npcId = data.curNpcId;
        GNewPveCommitPropsNpcConfig config =
            GNewPveCommitPropsNpcConfig.getG(functionId, npcId);
        if (config == null)
        {
            me.warnLog("新pve提交道具,处理关卡掉落npc物品自动提交,npc模板数据不存在,functionId,npcId", functionId, npcId);
            return;
        }

        int itemNumAdd = itemNum;
        int itemId = config.commitPropsId;
        ItemData itemData = new ItemData();
        itemData.id = itemId;
        itemData.num = itemNumAdd;
        int hardId = data.curHardId;
        GNewPveCommitPropsHardConfig hardConfig =
            GNewPveCommitPropsHardConfig.getG(hardId);
        int needCommitPropsNum = hardConfig.commitPropsNum;
        int curCommitPropsNum = data.curCommitedPropsNum;
        // Remaining need is target minus committed. Returning when it is zero or less keeps
        // likability and achieveMaxScoreTime from being granted twice.
        int actCommitPropsNum = needCommitPropsNum - curCommitPropsNum;
        if (actCommitPropsNum <= 0)
        {
            return;
        }

        int actAddNum = 0;
        // Credits min(itemNum, remaining). With 5 remaining and 8 items, 5 are credited.
        if (actCommitPropsNum >= itemData.num)
        {
            actAddNum = itemData.num;
        }
        else
        {
            itemData.num -= actCommitPropsNum;
            actAddNum = actCommitPropsNum;
        }

        data.curCommitedPropsNum += actAddNum;
        long curTime = DateControl.getTimeMillis();
        #endregion

        bool isMaxScore = false;
        hotfix.NewPveCommitPropsBeforeCache newBeforeData = GetBeforeCacheData(functionId);
        // Reaching the target stamps achieveMaxScoreTime with the current time and adds the hard
        // config's likability once.
        if (needCommitPropsNum <= data.curCommitedPropsNum)
        {
            data.achieveMaxScoreTime = curTime;
            data.curLikabilityNum += hardConfig.likabilityNum;
            isMaxScore = true;
        }
        // Scores and ranking are recomputed before the snapshot grows, so views see the new
        // ranking together with the new prop count.
        UpdateRobotScore(functionId);

        // The snapshot's PropNum grows by the credited amount, not by the requested amount.
        newBeforeData.PropNum += actAddNum;
        SaveBeforeCacheData(functionId);
        if (isMaxScore == true)
        {
            // curRank is 1-based, and curRank - 1 indexes the hard config's score sections. A
            // reward id is looked up only if that section exists; otherwise 0 is logged.
            int curRank = GetCurRank(functionId);
            bool isShow = hme.newPveCommitProps.checkCurNpcHasRankReward(functionId, curRank - 1);
            int rankReward = 0;
            if (isShow)
            {
                int curLv = hme.hrole.getHPartData().levelLevel;
                rankReward = GNewPveCommitPropsHardConfig.scoreSectionTool
                    .GetRewardIDByIndex(hardConfig.id, curRank - 1, curLv);
            }
            logDegradedGiftPackClose(
                data.curTurn, data.curNpcId, curRank, rankReward, hardConfig.commitPropsNum);
        }
        Ctrl.localLog("新pve提交道具,npc物品自动提交,functionId,curNpcId,commitPropsId,curHardId," +
            "needCommitPropsNum,curCommitPropsNum,addNum,achieveMaxScoreTime",
            functionId,
            npcId,
            itemId,
            hardId,
            needCommitPropsNum,
            curCommitPropsNum,
            actAddNum,
            data.achieveMaxScoreTime);
    }

    /// <summary>
    /// Scores each member, sorts them, and stores each member's real score and rank in the view
    /// cache. The player's score is computed from commits, and robot scores come from elapsed time.
    /// </summary>
    public void UpdateRobotScore(int functionId)
    {
        NewPveCommitPropsData data = _d.functionDataMap.get(functionId);
        GNewPveCommitPropsHardConfig hardConfig = GNewPveCommitPropsHardConfig.getG(data.curHardId);
        // Assigned before the null check because OnMemberSort below reads it.
        _tempRankSortConfig = hardConfig;
        if (hardConfig == null)
        {
            Ctrl.errorLog("没有新pve提交道具配表; functionId:, hard", functionId, data.curHardId);
            return;
        }
        data.memberList.forEach((memberData) =>
        {
            if (memberData.type == 1)
            {
                // 玩家积分(积分 = 当前提交道具数 * 积分转换比例， 但不能超出最高分)
                int score = data.curCommitedPropsNum * hardConfig.propsToScoreRate;
                // Caps the player's score at the hard config's maximum: rate 10, 12 commits and a
                // max of 100 give 100.
                score = score > hardConfig.GetScore() ? hardConfig.GetScore() : score;
                memberData.score = score;
                // Copies the player's max-score time into the field the comparator uses for ties.
                // It stays 0 until the target is reached.
                memberData.robotAchieveMaxScoreTime = data.achieveMaxScoreTime;
            }
            else
            {
                int score = CalculateRobotScore(functionId, memberData, hardConfig);
                score = score > hardConfig.GetScore() ? hardConfig.GetScore() : score;
                memberData.score = score;
            }
        });

        data.memberList.sort(OnMemberSort);
        System.Text.StringBuilder tempSb = new System.Text.StringBuilder();
        data.memberList.forEach((memberData) => 
        {
            tempSb.Append("trackId:" + memberData.trackId + ",score:" + memberData.score + ";");
        });
        Ctrl.localLog("新pve提交道具信息：" + tempSb);

        _is1st = false;
        // Only the first place combined with a reached target counts as winning. Being first on
        // score alone does not.
        if (data.memberList.get(0).type == 1 &&
            data.curCommitedPropsNum >= hardConfig.commitPropsNum)
        {
            Ctrl.localLog("新pve提交道具成功获得第一名");
            _is1st = true;
        }

        if (_is1st)
        {
            // 玩家已经达到最高分，机器人分数不再动态变化
            data.memberList.forEach((memberData) =>
            {
                if (memberData.type == 2)
                {
                    // Robot scores are reset to the view cache's Score, the value last shown,
                    // instead of their time-based value.
                    memberData.score = GetViewOpenBeforeDataByTrack(functionId, memberData.trackId).Score;
                    Ctrl.localLog("新pve提交道具, 玩家已完成竞赛，不在计算机器人积分， functionId:, lv", functionId, data.curHardId);
                }
            });
        }
        // isReal true updates RealScore and Rank but keeps the shown Score, so the UI can animate
        // from the old value.
        UpdateViewOpenData(functionId, true);
        GameC.redPoint.refreshOne(85);
    }
    /// <summary>
    /// A robot's score grows linearly over robotFinishCompetitionMinutes, ending at
    /// robotAchieveMaxScoreTime, and is floored to a multiple of basePoint. With max 1000, 100
    /// minutes, 30 minutes elapsed and basePoint 50: 1000*30/100/50 = 6, giving 300.
    /// </summary>
    private int CalculateRobotScore(int functionId, EmigratedCompetitionMemberData memberData, GNewPveCommitPropsHardConfig groupConfig)
    {
        NewPveCommitPropsData data = GetNewPvpCommitPropsData(functionId);
        if (memberData == null)
        {
            Ctrl.errorLog("没有新pve提交道具配表; functionId:, hard", functionId, data.curHardId);
            return 0;
        }
        int trackId = memberData.trackId;
        int beforeScore = memberData.score;
        int personalRankid = memberData.robotDataId;
        // The personal rank config is chosen by the role's getNewAbnTestType value and the robot's
        // data id. A missing config yields a score of 0.
        GGamePersonalRankConfig model = GGamePersonalRankConfig.getG(hme.hrole.getNewAbnTestType(), personalRankid);
        if (model == null)
        {
            Ctrl.errorLog(string.Format("没有游戏排名配置; funcitonId:{0}, lv{1}， trackId：{2}, {3}", functionId, data.curHardId, trackId, personalRankid));
            return 0;
        }

        long curTime = DateControl.getTimeMillis();
        // The max here is commitPropsNum times rate; the caller then caps the result at GetScore.
        int maxScore = groupConfig.commitPropsNum * groupConfig.propsToScoreRate;
        // Once the robot's end time has passed, it holds the full max score.
        if (memberData.robotAchieveMaxScoreTime < curTime)
        {
            Ctrl.localLog("新pve提交道具,机器人已经超出达到最大积分时间；functionId,trackId,robotAchieveMaxScoreTime, robotFinishCompetitionMinutes", functionId, trackId, 
                memberData.robotAchieveMaxScoreTime, memberData.robotFinishCompetitionMinutes);
            return maxScore;
        }

        int robotStartFinishTime = memberData.robotFinishCompetitionMinutes * 1000 * 60;
        // Elapsed whole minutes since the robot's start time, which is its end time minus its
        // duration in milliseconds.
        int finishTimeRate = (int)((int)(curTime - (memberData.robotAchieveMaxScoreTime - robotStartFinishTime)) / 1000f / 60f);
        double updateScoreBaseRate = Math.Floor((double)(maxScore * finishTimeRate / memberData.robotFinishCompetitionMinutes / model.basePoint));
        int newScore = model.basePoint * (int)updateScoreBaseRate;
        Ctrl.localLog($"新pve提交道具, 机器人积分计算 funcitonId:{functionId}, lv{data.curHardId}， trackId：{trackId}, personalRankid: {personalRankid},beforeScore:{beforeScore}, score : {newScore}");
        return newScore;
    }

    /// <summary>
    /// When both scores are at or above the max, the earlier robotAchieveMaxScoreTime ranks first.
    /// Otherwise the higher score ranks first. Requires _tempRankSortConfig to be set.
    /// </summary>
    private int OnMemberSort(EmigratedCompetitionMemberData x, EmigratedCompetitionMemberData y)
    {
        if (x.score >= _tempRankSortConfig.GetScore() &&
            y.score >= _tempRankSortConfig.GetScore())
        {
            return x.robotAchieveMaxScoreTime.CompareTo(y.robotAchieveMaxScoreTime);
        }

        return y.score.CompareTo(x.score);
    }

    public bool CheckIsMaxScore()
    {
        bool isActivate = hme.hactivity.checkCanJoinActivityForG(_activityId);
        if (!isActivate)
        {
            return false;
        }

        int functionId = GActivityConfig.getG(_activityId).functionID;
        if (!CheckIsCanPlay(functionId))
        {
            return false;
        }

        return checkCurNpcIsMaxScore(functionId);
    }

    /// <summary>
    /// Requires a positive functionId, a joinable activity 472, and a joined entry.
    /// </summary>
    public bool CheckIsCanPlay(int functionId)
    {
        if (functionId <= 0)
        {
            return false;
        }
        int activityId = 472;
        if (!hme.hactivity.checkCanJoinActivityForG(activityId))
        {
            return false;
        }

        if (!CheckIsJoinActivity(functionId))
        {
            return false;
        }

        return true;
    }

    public bool checkCurNpcIsMaxScore(int functionId)
    {
        NewPveCommitPropsData data = _d.functionDataMap.get(functionId);
        GNewPveCommitPropsHardConfig hardConfig = GNewPveCommitPropsHardConfig.getG(data.curHardId);
        // True once commits meet or exceed the current hard config's target.
        return data.curCommitedPropsNum >= hardConfig.commitPropsNum;
    }

    public bool checkCurNpcIsReceiveRankReward(int functionId)
    {
        if (!CheckIsCanPlay(functionId))
        {
            return false;
        }

        NewPveCommitPropsData data = _d.functionDataMap.get(functionId);
        return data.gainRankRewardTurnSet.contains(data.curTurn);
    }

    public int getNeedCommitPropNum(int functionId)
    {
        NewPveCommitPropsData data = _d.functionDataMap.get(functionId);
        GNewPveCommitPropsHardConfig hardConfig = GNewPveCommitPropsHardConfig.getG(data.curHardId);
        int curCommitedPropsNum = data.curCommitedPropsNum;
        // Caps the committed count at the target so the remaining need is never negative: 25
        // committed against 20 gives 0.
        curCommitedPropsNum = curCommitedPropsNum > hardConfig.commitPropsNum
            ? hardConfig.commitPropsNum : curCommitedPropsNum;
        return hardConfig.commitPropsNum - curCommitedPropsNum;
    }

    public bool checkCurNpcHasRankReward(int functionId, int index)
    {
        NewPveCommitPropsData data = _d.functionDataMap.get(functionId);
        // A rank reward exists when the current hard config has more score sections than index.
        // Rank 3 (index 2) needs at least 3 sections.
        if (GNewPveCommitPropsHardConfig.scoreSectionTool.needScoreDic.get(data.curHardId).Count > index)
        {
            return true;
        }
        return false;
    }

    public int GetRewardByIndex(int functionId, int index)
    {
        int curLv = hme.hrole.getHPartData().levelLevel;
        // Likability rewards use the main config's section tool keyed by functionId. Rank rewards
        // in OnAddProp use the hard config's tool instead.
        return GNewPveCommitPropsMainConfig.scoreSectionTool
            .GetRewardIDByIndex(functionId, index, curLv);
    }

    public int getCurNpcCommitItem()
    {
        int functionId = GActivityConfig.getG(_activityId).functionID;
        NewPveCommitPropsData data = GetNewPvpCommitPropsData(functionId);
        GNewPveCommitPropsNpcConfig npcConfig = GNewPveCommitPropsNpcConfig.getG(functionId, data.curNpcId);
        return npcConfig.commitPropsId;
    }

    /// <summary>
    /// True while the activity is joinable, the player has joined, and the commit target is not
    /// reached.
    /// </summary>
    public bool checkIsNeedDorpItem()
    {
        int functionId = GActivityConfig.getG(_activityId).functionID;
        if (!hme.hactivity.checkCanJoinActivityForG(_activityId))
        {
            return false;
        }

        if (!CheckIsJoinActivity(functionId))
        {
            return false;
        }

        if (checkCurNpcIsMaxScore(functionId))
        {
            return false;
        }

        return true;
    }
    #endregion

    #region before data(更新前数据)
    private void InitBeforeCacheData(int functionId)
    {
        NewPveCommitPropsData newData = GetNewPvpCommitPropsData(functionId);
        if (_beforeCacheDatas == null)
        {
            _beforeCacheDatas = new hotfix.NewPveCommitPropsBeforeCache();
        }

        // Copies the current likability and committed count into the snapshot and saves it right
        // away.
        _beforeCacheDatas.Likability = newData.curLikabilityNum;
        _beforeCacheDatas.PropNum = newData.curCommitedPropsNum;
        SaveBeforeCacheData(functionId);
    }

    public void SaveBeforeCacheData(int functionId)
    {
        // JsonUtility serializes the snapshot's serializable fields to the functionId's save key.
        string jsonStr = JsonUtility.ToJson(_beforeCacheDatas);
        Ctrl.localLog("BeforeCache", jsonStr);
        HGameC.playerSave.setString(
            hotfix.NewPveCommitPropsUtil.GetBeforeCacheDefine(functionId), jsonStr);
    }

    private void LoadBeforeCacheData(int functionId)
    {
        string tempStr = HGameC.playerSave.getString(
            hotfix.NewPveCommitPropsUtil.GetBeforeCacheDefine(functionId));
            
        // An empty or missing save rebuilds the snapshot from current data instead of leaving it
        // null.
        if (!string.IsNullOrEmpty(tempStr))
        {
            Ctrl.localLog("BeforeCache " + tempStr);
            _beforeCacheDatas = JsonUtility.FromJson<
                hotfix.NewPveCommitPropsBeforeCache>(tempStr);
        }
        else
        {
            InitBeforeCacheData(functionId);
        }
    }

    public hotfix.NewPveCommitPropsBeforeCache GetBeforeCacheData(int functionId)
    {
        if (_beforeCacheDatas == null)
        {
            // Loaded only when the field is null; afterwards the same object is returned for any
            // functionId.
            LoadBeforeCacheData(functionId);
        }

        return _beforeCacheDatas;
    }

    public void ClearBeforeCacheData(int functionId)
    {
        // Does nothing until the snapshot has been loaded. Clearing zeroes PropNum but resets
        // Likability to the current value.
        if (_beforeCacheDatas != null)
        {
            NewPveCommitPropsData data = _d.functionDataMap.get(functionId);
            _beforeCacheDatas.PropNum = 0;
            _beforeCacheDatas.Likability = data.curLikabilityNum;
            SaveBeforeCacheData(functionId);
        }
    }
    #endregion

    #region view open before data(界面打开，排行榜打开显示前数据)
    private void InitTrackViewCacheData(int functionId)
    {
        NewPveCommitPropsData newData = GetNewPvpCommitPropsData(functionId);
        if (_viewCacheDatas == null)
        {
            _viewCacheDatas = new List<hotfix.NewPveCommitPropsViewCache>();
        }

        // The list is replaced with one entry per member, each starting at Score 0. Only the
        // player's entry also carries likability and prop count.
        _viewCacheDatas.Clear();
        EmigratedCompetitionMemberData member = null;
        for (int i = 0; i < newData.memberList.Count; i++)
        {
            member = newData.memberList.get(i);
            hotfix.NewPveCommitPropsViewCache viewOpenData = new hotfix.NewPveCommitPropsViewCache();
            viewOpenData.TrackId = member.trackId;
            viewOpenData.Score = 0;
            if (member.type == 1)
            {
                viewOpenData.Likability = newData.curLikabilityNum;
                viewOpenData.PropNum = newData.curCommitedPropsNum;
            }

            _viewCacheDatas.Add(viewOpenData);
        }

        SaveTrackViewCacheData(functionId);
    }

    public List<hotfix.NewPveCommitPropsViewCache> GetViewOpenBeforeData(int functionId)
    {
        if (_viewCacheDatas == null)
        {
            LoadViewOpenBeforeData(functionId);
        }

        return _viewCacheDatas;
    }

    public hotfix.NewPveCommitPropsViewCache GetViewOpenBeforeDataByTrack(int functionId, int trackId)
    {
        if (_viewCacheDatas == null)
        {
            LoadViewOpenBeforeData(functionId);
        }

        hotfix.NewPveCommitPropsViewCache viewOpenData = null;
        // Linear search by track. A track that is not found gets a new entry with Score 0,
        // appended in memory and saved with the next save.
        for (int i = 0; i < _viewCacheDatas.Count; i++)
        {
            if (_viewCacheDatas[i].TrackId == trackId)
            {
                viewOpenData = _viewCacheDatas[i];
                break;
            }
        }

        if (viewOpenData == null)
        {
            viewOpenData = new hotfix.NewPveCommitPropsViewCache();
            viewOpenData.TrackId = trackId;
            viewOpenData.Score = 0;
            _viewCacheDatas.Add(viewOpenData);
        }

        return viewOpenData;
    }

    private void LoadViewOpenBeforeData(int functionId)
    {
        string tempStr = HGameC.playerSave.getString(
            hotfix.NewPveCommitPropsUtil.GetViewCacheDefine(functionId));
            
        if (!string.IsNullOrEmpty(tempStr))
        {
            Ctrl.localLog("tempStr " + tempStr);
            // The list is wrapped in Serialization because JsonUtility cannot serialize a bare
            // list at top level.
            _viewCacheDatas = JsonUtility.FromJson<Serialization<
                hotfix.NewPveCommitPropsViewCache>>(tempStr).ToList();
        }
        else
        {
            InitTrackViewCacheData(functionId);
        }
    }

    private void SaveTrackViewCacheData(int functionId)
    {
        string toSave = JsonUtility.ToJson(
            new Serialization<hotfix.NewPveCommitPropsViewCache>(_viewCacheDatas));
        Ctrl.localLog("tempNews", toSave);
        HGameC.playerSave.setString(
            hotfix.NewPveCommitPropsUtil.GetViewCacheDefine(functionId), toSave);
    }

    public void UpdateViewOpenData(int functionId, bool isReal = false)
    {
        string tempStr = HGameC.playerSave.getString(
            hotfix.NewPveCommitPropsUtil.GetViewCacheDefine(functionId));
            
        NewPveCommitPropsData newData = GetNewPvpCommitPropsData(functionId);
        EmigratedCompetitionMemberData member = null;
        // Walks members in their current order, so Rank equals position plus one. The list must
        // already be sorted, as UpdateRobotScore does before calling.
        for (int i = 0; i < newData.memberList.Count; i++)
        {
            member = newData.memberList.get(i);
            hotfix.NewPveCommitPropsViewCache viewOpenData =
                GetViewOpenBeforeDataByTrack(functionId, member.trackId);
            if (viewOpenData != null)
            {
                // The shown Score changes only when isReal is false; RealScore and Rank always
                // follow the member data.
                if (false == isReal)
                {
                    viewOpenData.Score = member.score;
                }
                viewOpenData.RealScore = member.score;
                viewOpenData.Rank = i + 1;
                if (member.type == 1)
                {
                    viewOpenData.Likability = newData.curLikabilityNum;
                    viewOpenData.PropNum = newData.curCommitedPropsNum;
                }
            }
        }

        SaveTrackViewCacheData(functionId);
    }

    /// <summary>
    /// Returns the player's 1-based rank, or -1 when not playable, not joined, or the hard config
    /// is missing. Returns 0 if no type 1 member exists.
    /// </summary>
    public int GetCurRank(int functionId)
    {
        bool isActivate = hme.hactivity.checkCanJoinActivityForG(_activityId);
        if (!isActivate)
        {
            return -1;
        }

        if (!CheckIsJoinActivity(functionId))
        {
            return -1;
        }

        NewPveCommitPropsData data = _d.functionDataMap.get(functionId);
        GNewPveCommitPropsHardConfig hardConfig = GNewPveCommitPropsHardConfig.getG(data.curHardId);
        _tempRankSortConfig = hardConfig;
        if (hardConfig == null)
        {
            Ctrl.errorLog("没有新pve提交道具配表; functionId:, hard", functionId, data.curHardId);
            return -1;
        }

        data.memberList.forEach((memberData) =>
        {
            if (memberData.type == 1)
            {
                // 玩家积分(积分 = 当前提交道具数 * 积分转换比例， 但不能超出最高分)
                int score = data.curCommitedPropsNum * hardConfig.propsToScoreRate;
                score = score > hardConfig.GetScore() ? hardConfig.GetScore() : score;
                memberData.score = score;
                memberData.robotAchieveMaxScoreTime = data.achieveMaxScoreTime;
            }
            else
            {
                // Robots use their cached RealScore here instead of recomputing time-based scores,
                // so this rank matches the last UpdateRobotScore.
                memberData.score = GetViewOpenBeforeDataByTrack(
                    functionId, memberData.trackId).RealScore;
            }
        });
        
        data.memberList.sort(OnMemberSort);
        int index = 0;
        int rank = 0;
        data.memberList.forEach((memberData) =>
        {
            index++;
            if (memberData.type == 1)
            {
                rank = index;
            }
        });
        return rank;
    }
    #endregion

    #region 红点
    /// <summary>
    /// Red-point rank: -1 when the activity config is missing, the activity cannot be joined, the
    /// player has not joined, or this turn's rank reward is already claimed. Otherwise GetCurRank
    /// is used.
    /// </summary>
    public int getRank()
    {
        int activityId = 472;
        GActivityConfig activityConfig = GActivityConfig.getG(activityId);
        if (activityConfig == null)
        {
            Ctrl.errorLog("新pve获取排名，没有改活动 ", activityId);
            return -1;
        }

        int functionId = activityConfig.functionID;
        if (!hme.hactivity.checkCanJoinActivityForG(activityId))
        {
            return -1;
        }

        if (!CheckIsJoinActivity(functionId))
        {
            return -1;
        }

        if (checkCurNpcIsReceiveRankReward(functionId))
        {
            return -1;
        }

        return GetCurRank(functionId);
    }
    #endregion

    #region log(日志)
    public void logNewPveJoin(int newpve_time)
    {
        GamePlus.Analysis.EventTracker.Instance().Add("newpve_time", newpve_time).LogEvent("newPve_join");
    }

    public void logDegradedGiftPackClose(int newpve_time, int npc_id, int rank, int rank_reward, int commitPropsNum)
    {
        GamePlus.Analysis.EventTracker.Instance().Add("newpve_time", newpve_time)
            .Add("npc_id", npc_id)
            .Add("rank", rank)
            .Add("rank_reward", rank_reward == 0 ? "" : rank_reward.ToString())
            .Add("commitPropsNum", commitPropsNum).LogEvent("newPve_finish");
    }
    #endregion
}
