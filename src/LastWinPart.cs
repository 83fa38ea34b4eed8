/*
 * Tracks a win-streak challenge and its score-tier rewards for one player, keyed by function id in
 * the part data's funcDataMap. levelResult advances or resets each entry's streak after a level;
 * reaching the current task's threshold sets a pending flag that freezes progress until
 * ReceiveTaskReward claims it, adds score and moves to the next task. Score tiers are claimed
 * separately through ReceiveScoreReward once the accumulated score reaches needScore. Both claim
 * paths change local state first and, only on success, queue offline work to sync the server.
 * Baselines kept in playerSave let the UI show how much streak or score changed since it last
 * looked.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ShineEngine;
using GamePlus.Analysis;
using GamePlus.utils;

/// <summary>
/// 连胜活动
/// </summary>
public class LastWinPart : PlayerBasePart
{
    public HPlayer hme;
    private LastWinPartData _d;

    public override void setMe(Player player)
    {
        base.setMe(player);

        hme = (HPlayer)player;
    }

    public override void setData(BaseData data)
    {
        base.setData(data);
        _d = (LastWinPartData)data;
    }

    public LastWinPartData getHPartData()
    {
        return _d;
    }

    protected override BaseData createPartData()
    {
        return new LastWinPartData();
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

    public override void onActivityOpen(int id, bool atTime)
    {
        // Only activity 412 resets progress, and it always works on entry 427, creating and
        // defaulting it if absent.
        if (id != 412)
        {
            return;
        }
        
        var info = _d.funcDataMap.get(427);
        if (info == null)
        {
            info = new LastWinFunOneData();
            _d.funcDataMap.put(427, info);
            info.initDefault();
        }
        //清理活动进度
        info.lastWinTimes = 0;
        info.taskIndex = 0;
        info.canReceiveTaskReward = false;
        //清理连胜积分奖励
        info.score = 0;
        info.scoreReceiveIndexSet.clear();
        // Stores the zeroed score as the baseline so getPointsAddProcess counts new points from
        // zero in the new activity period.
        HGameC.playerSave.setString("last_win_score_last_points", info.score.ToString());
    }

    /// <summary>
    /// 通关
    /// </summary>
    public void levelResult(bool isWin)
    {
        _d.funcDataMap.forEach((k, v) =>
        {
            // Entry 427 is skipped unless the player can join activity 412; other entries are
            // processed regardless.
            if (k == 427 && !hme.hactivity.checkCanJoinActivityForHasJoin(412))
            {
                //老玩家功能开启但是不能参加的时候,跳过
                return; //连胜功能是通用的,所以得等玩家可以参加这个活动
            }
            GActivityLastWinConfig config = GActivityLastWinConfig.getG(k);
            // Skips when every task is done or a reward is still pending, so wins gained while a
            // reward is unclaimed do not count toward the next task.
            if (v.taskIndex >= config.needLastWinTimes.Length || v.canReceiveTaskReward)
            {
                //任务已经全部完成或者领取
                return;
            }
            if (isWin)
            {
                v.lastWinTimes++;
                // Example: with needLastWinTimes {3,5} and taskIndex 0, the third consecutive win
                // sets the pending flag.
                if (v.lastWinTimes >= config.needLastWinTimes[v.taskIndex])
                {
                    v.canReceiveTaskReward = true;
                }
                
                EventTracker.Instance()
                    .Add("streak_condition", 1)
                    .Add("streak_task", v.taskIndex)
                    .Add("streak_process", v.lastWinTimes)
                    .LogEvent("streakchallenge_process");
            }
            else
            {
                // A loss breaks the streak entirely; progress toward the current task restarts
                // from zero.
                v.lastWinTimes = 0;
                EventTracker.Instance()
                    .Add("streak_condition", 0)
                    .Add("streak_task", v.taskIndex)
                    .Add("streak_process", v.lastWinTimes)
                    .LogEvent("streakchallenge_process");
            }
           
            HGameC.redPoint.refreshOne(55);
        });
    }
    
    /// <summary>
    /// 计算连Win场次
    /// </summary>
    public int calcLastWinTimes()
    {
        // Assumes entry 427 exists; no null check is made here.
        return _d.funcDataMap.get(427).lastWinTimes;
    }

    /// <summary>
    /// 领取每日任务奖励
    /// </summary>
    public void GetTaskReward(int funcId)
    {
        // The sync request is queued only after the local claim succeeds.
        if (ReceiveTaskReward(funcId))
        {
            LastWinReceiveTaskRewardCWData cc = new LastWinReceiveTaskRewardCWData();
            cc.functionID = funcId;
            //add request
            GameC.offline.addOfflineWork(cc);
        }
    }

    /// <summary>
    /// 换档奖励
    /// </summary>
    private bool ReceiveTaskReward(int functionID)
    {
        if (!_d.funcDataMap.contains(functionID))
        {
            me.warnLog("领取连胜任务奖励时,不存在的功能ID", functionID);
            return false;
        }

        var oneData = _d.funcDataMap.get(functionID);
        if (!oneData.canReceiveTaskReward)
        {
            me.warnLog("领取连胜任务奖励时,还不能领取", functionID, oneData.taskIndex, oneData.lastWinTimes);
            return false;
        }
        GActivityLastWinConfig config = GActivityLastWinConfig.getG(functionID);

        //记录老的
        int lastScore = oneData.score;
        //保存进度数据
        oneData.score += config.taskScore[oneData.taskIndex];
        int rewardId = config.taskRewardID[oneData.taskIndex];
        me.bag.addReward(rewardId, 245);
        
        // Passes old and new score so only the tiers crossed by this claim are logged.
        LogScorePhaseFinish(functionID, lastScore, oneData.score);

        oneData.lastWinTimes = 0;
        oneData.taskIndex++;
        oneData.canReceiveTaskReward = false;

        // Called after taskIndex++, so logReward reads the claimed reward at taskIndex - 1.
        logReward(functionID, oneData, -1);
        HGameC.redPoint.refreshOne(55);
        // Records the reset streak (0) as the baseline that getAddProcess compares against.
        HGameC.playerSave.setString("last_win_last_points", oneData.lastWinTimes.ToString());
        
        return true;
    }

    /// <summary>
    /// 领取积分奖励
    /// </summary>
    public void GetScoreReward(int functionID, int scoreIndex)
    {
        if (ReceiveScoreReward(functionID, scoreIndex))
        {
            LastWinReceiveScoreRewardCWData cc = new LastWinReceiveScoreRewardCWData();
            cc.functionID = functionID;
            cc.scoreIndex = scoreIndex;
            GameC.offline.addOfflineWork(cc);
        }
    }

    public bool ReceiveScoreReward(int functionID, int scoreIndex)
    {
        if (!_d.funcDataMap.contains(functionID))
        {
            me.warnLog("领取连胜积分奖励时,不存在的功能ID", functionID);
            return false;
        }

        var oneData = _d.funcDataMap.get(functionID);
        // Already-claimed indexes are rejected first, so repeat claims never grant twice.
        if (oneData.scoreReceiveIndexSet.contains(scoreIndex))
        {
            me.warnLog("领取连胜积分奖励时,已经领取过", functionID, scoreIndex);
            return false;
        }

        GActivityLastWinConfig config = GActivityLastWinConfig.getG(functionID);
        // Rejects negative or out-of-range indexes before needScore and scoreRewardID are indexed.
        if (scoreIndex < 0 || scoreIndex >= config.scoreRewardID.Length)
        {
            me.warnLog("领取连胜积分奖励时,参数异常", functionID, scoreIndex);
            return false;
        }

        if (oneData.score < config.needScore[scoreIndex])
        {
            me.warnLog("领取连胜积分奖励时,积分未达到", functionID, scoreIndex, oneData.score);
            return false;
        }

        me.bag.addReward(config.scoreRewardID[scoreIndex], 245);
        //Log
        logReward(functionID, oneData, scoreIndex);
        //广播
        hme.dispatch(554, null);

        // The index is marked claimed only after the reward is granted and logged.
        oneData.scoreReceiveIndexSet.add(scoreIndex);
        HGameC.redPoint.refreshOne(55);
        me.debugLog("领取连胜积分奖励", functionID, scoreIndex);
        return true;

    }

    private void LogScorePhaseFinish(int functionId, int lastScore, int nowScore)
    {
        GActivityLastWinConfig config = GActivityLastWinConfig.getG(functionId);
        for (int i = 0; i < config.needScore.Length; i++)
        {
            int target = config.needScore[i];
            // Logs each tier whose threshold lies in (lastScore, nowScore]; with needScore
            // {10,30}, going from 5 to 15 logs only 10.
            if(target > lastScore && target <= nowScore)
                GamePlusLog.Instance.GpLogActivityScorePhaseFinish(functionId, target);
        }
    }
    
    private void logReward(int functionID, LastWinFunOneData oneData, int scoreIndex)
    {
        GActivityLastWinConfig config = GActivityLastWinConfig.getG(functionID);
        // scoreIndex -1 marks a task-reward claim; any other value is a score-tier index.
        if(scoreIndex == -1)
        {
            if (config.taskRewardID.Length >= oneData.taskIndex)
            {
                RewardConfig rConfig = RewardConfig.get(config.taskRewardID[oneData.taskIndex-1] );
                var rewardItemStr = getItemListStr(rConfig.getShowItems());
                EventTracker.Instance()
                    .Add("streak_task", oneData.taskIndex)
                    .Add("point_reward", -1)
                    .Add("reward_content", rewardItemStr.ToString())
                    .LogEvent("streakchallenge_reward");

                HGameUI.awesomeItem.show(rConfig.getShowItems());
                // After the item display closes, event 630 is dispatched so listeners refresh the
                // activity rewards.
                HGameUI.awesomeItem.setHideOverCall(() =>
                {
                    //所有的展示界面都关闭后广播刷新活动奖励
                    hme.dispatch(630, null);
                });
            }
        }
        else
        {
            if (config.scoreRewardID.Length > scoreIndex)
            {
                RewardConfig rConfig = RewardConfig.get(config.scoreRewardID[scoreIndex]);
                var rewardItemStr = getItemListStr(rConfig.getShowItems());
                EventTracker.Instance()
                    .Add("streak_task", -1)
                    .Add("point_reward", scoreIndex)
                    .Add("reward_content", rewardItemStr.ToString())
                    .LogEvent("streakchallenge_reward");

                HGameUI.awesomeItem.Open(false, rConfig.getShowItems());
            }
        }
    }

    /// <summary>
    /// Builds "id:num,id:num" and trims the trailing comma; an empty list yields an empty builder.
    /// </summary>
    private StringBuilder getItemListStr(SList<ItemData> rewards)
    {
        StringBuilder stringBuilder = new StringBuilder();
        foreach (ItemData reward in rewards)
        {
            stringBuilder.Append(reward.id).Append(":").Append(reward.num).Append(",");
        }

        if (stringBuilder.Length > 0)
        {
            stringBuilder.Remove(stringBuilder.Length - 1, 1);
        }

        return stringBuilder;
    }

    public void logMail(MailData data)
    {
        // Only mail whose id matches entry 427's configured mailID is logged as a streak reward.
        if (data.id == GActivityLastWinConfig.getG(427).mailID)
        {
            var rewardItemStr = getItemListStr(data.itemList);
            EventTracker.Instance()
                .Add("streak_task", -1)
                .Add("point_reward", -1)
                .Add("reward_content", rewardItemStr.ToString())
                .LogEvent("streakchallenge_reward");
        }
    }

    /// <summary>
    /// 是否有未领取的奖励
    /// </summary>
    public bool hasUnreceivedReward()
    {
        LastWinFunOneData info = _d.funcDataMap.get(427);
        GActivityLastWinConfig config = GActivityLastWinConfig.getG(427);

        // Missing data or config means nothing can be claimed, so false is returned.
        if (info == null || config == null) return false;
        
        for (var i = 0; i < config.needScore.Length; i++)
        {
            // A tier counts when its score threshold is reached and its index is not yet in the
            // claimed set.
            bool b1 = info.score >= config.needScore[i];
            bool b2 = !info.scoreReceiveIndexSet.contains(i);
            if (b1 && b2)
            {
                return true;
            }
        }

        return info.canReceiveTaskReward;
    }

    /// <summary>
    /// 获得连胜增长值
    /// </summary>
    public int getAddProcess()
    {
        var info = _d.funcDataMap.get(427);
        // Unlike getPointsAddProcess, this does not update its baseline; ReceiveTaskReward writes
        // it.
        int lastRecordNum = HGameC.playerSave.getStringNum("last_win_last_points");
        int add = info.lastWinTimes - lastRecordNum;
        // A negative difference means the streak was reset; then the whole current streak is
        // returned, e.g. baseline 3 and streak 1 give 1.
        if (add < 0) add = info.lastWinTimes;
        return add;
    }
    
    /// <summary>
    /// 获取积分增长值
    /// </summary>
    public int getPointsAddProcess()
    {
        var info = _d.funcDataMap.get(427);
        GActivityLastWinConfig config = GActivityLastWinConfig.getG(427);
        if(info == null || config == null) return 0;

        int lastNum = HGameC.playerSave.getStringNum("last_win_score_last_points");
        int add = info.score - lastNum;
        // Score only rises within a period, so a negative difference is clamped to 0.
        if (add < 0) add = 0;

        // Updates the baseline, so a second call without new score returns 0; e.g. score 30 and
        // baseline 10 return 20 once.
        HGameC.playerSave.setString("last_win_score_last_points", info.score.ToString());
        return add;
    }

    public bool isAllFinished()
    {
        var info = _d.funcDataMap.get(427);
        GActivityLastWinConfig config = GActivityLastWinConfig.getG(427);
        // Finished means taskIndex has moved past the last task and no reward is pending.
        if (info.taskIndex >= config.needLastWinTimes.Length && !info.canReceiveTaskReward)
        {
            return true;
        }

        return false;
    }

    public bool HasRedPoint()
    {
        return hasUnreceivedReward() || hme.hactivity.checkCanJoinActivityForNeedJoin(412);
    }
}
