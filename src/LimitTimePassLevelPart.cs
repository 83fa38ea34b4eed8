/*
 * Tracks daily level-clear tasks for time-limited events, one LimitPassLvItemData per function id
 * in doMap, each holding a current day and per-day data with task ids, claimed ids and a passNum
 * counter. LevelLevelUp raises passNum for the current day of every event that is open and allowed
 * to progress. Claims are checked locally by CanReceiveReward against the per-task config, and
 * GetReward then sends a request; ReReceiveReward separately records an id as claimed. Task
 * configs come either from the function-event group's argument or, without event data, from a
 * global group table indexed by day. InitData and OnDayRef replace the stored data wholesale.
 */
using ShineEngine;
using EngineCore;
using System;
using System.Linq;
using TriPeaks.Global;

/// <summary>
/// 限时通关关卡任务
/// </summary>
public class LimitTimePassLevelPart : PlayerBasePart
{
    public HPlayer hme;
    private LimitTimePassLevelPartData _d;
    /// <summary>
    /// Public key constant for a locally stored reward-tips record.
    /// </summary>
    public const string LOCAL_RECORD_KEY = "LIMIT_LEVEL_ACTIVITY_REWARD_TIPS";

    public override void setMe(Player player)
    {
        base.setMe(player);

        hme = (HPlayer)player;
    }

    public override void setData(BaseData data)
    {
        base.setData(data);
        _d = (LimitTimePassLevelPartData) data;
    }

    public LimitTimePassLevelPartData getHPartData()
    {
        return _d;
    }

    protected override BaseData createPartData()
    {
        return new LimitTimePassLevelPartData();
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

    public void LevelLevelUp(int enterRate)
    {
        // Only each entry's current day (lvitemData.day) gains progress.
        _d.doMap.forEachS((i, lvitemData) =>
        {
            var lvDayData = lvitemData.limitPassLvDayDOMap.get(lvitemData.day);

            if (lvDayData != null && IsEventOpen(i) && isAddProgress(i))
            {
                // enterRate is 1-based; e.g. enterRate 2 adds limitTimePassLevelAddScore[1].
                var addNum = GGlobal.limitTimePassLevelAddScore[enterRate - 1];
                lvDayData.passNum += addNum;
            }
        });
    }

    public void InitData(IntList ids , LimitPassLvItemData itemData, int funcId)
    {
        // Replaces the shared idList and the entry for funcId, overwriting any earlier data for
        // that function.
        _d.idList = ids;
        _d.doMap.put(funcId, itemData);
    }

    public void GetReward( int funcId , int id , int day)
    {
        if(!CanReceiveReward(funcId, id, day))
            return;
        
        // Logged before the request is sent; receiveIDs is not updated here.
        GLimitTimePassLevelConfig lvConfig = GetGLimitTimePassLevelConfig(funcId, id);
        GamePlus.utils.GamePlusLog.Instance.GpLogActivityReward(funcId, lvConfig.rewardID);
        //发送请求
        ReceiveLimitTimePassLevelRewardRequest.create(id, funcId, day).send();
    }

    public bool ReReceiveReward( int funcId, int id)
    {
        var lvItemData = _d.doMap.get(funcId);
        if (lvItemData == null)
        {
            hme.warnLog("限时通关,数据错误 lvItemData", funcId);
            return false;
        }

        var dayData = lvItemData.limitPassLvDayDOMap.get(lvItemData.day);
        if (dayData == null)
        {
            hme.warnLog("限时通关,数据错误 dayData", funcId);
            return false;
        }

        // Uses the current day, unlike CanReceiveReward, which takes day as an argument.
        if (dayData.idList.indexOf(id) == -1)
        {
            hme.warnLog("限时通关,数据错误 idList找不到id" , funcId, id);
            return false;
        }

        if (dayData.receiveIDs.contains(id))
        {
            hme.warnLog("限时通关,数据错误,已领取过", funcId, id);
            return false;
        }
        
        // Marks the id claimed without checking config or passNum, so the earlier checks must
        // already have been passed.
        dayData.receiveIDs.add(id);

        return true;
    }

    /// <summary>
    /// 判断是否可以领取
    ///条件:
    ///1,该功能的这一天的数据存在
    ///2,该功能的这一天的数据里的idList不为0
    ///3,idList包含这个ID
    ///4,receiveIDs不包含这个ID
    ///5,关卡数达到要求
    /// </summary>
    private bool CanReceiveReward(int funcId, int id , int day)
    {
        var lvItemData = _d.doMap.get(funcId);

        if (lvItemData == null)
        {
            hme.warnLog("限时通关,数据错误 lvItemData", funcId, id);
            return false;
        }

        var dayData = lvItemData.limitPassLvDayDOMap.get(day);
        if (dayData == null)
        {
            hme.warnLog("限时通关,数据错误 dayData", funcId, id);
            return false;
        }

        // An empty id list is rejected before any id lookup.
        if (dayData.idList.length() == 0)
        {
            hme.warnLog("限时通关,数据错误 idList", funcId, id);
            return false;
        }

        if (dayData.idList.indexOf(id) == -1)
        {
            hme.warnLog("限时通关,数据错误 idList找不到id" , funcId, id);
            return false;
        }

        if (dayData.receiveIDs.contains(id))
        {
            hme.warnLog("限时通关,数据错误,已领取过", funcId, id);
            return false;
        }

        GLimitTimePassLevelConfig lvConfig = GetGLimitTimePassLevelConfig(funcId, id);
        if (lvConfig == null)
        {
            hme.warnLog("限时通关,数据错误,配置不存在", funcId, id);
            return false;
        }

        // Example: passNum 12 with needLevel 10 allows the claim; 9 does not.
        return dayData.passNum >= lvConfig.needLevel;
    }

    /// <summary>
    /// 状态 1 可领取 2已领取 0未可领取
    /// </summary>
    public int ItemStatus(int funcId, int id)
    {
        LimitPassLvItemData lvItemData = _d.doMap.get(funcId);
        int status = 0;
        if (lvItemData == null)
        {
            hme.warnLog("限时通关,数据错误 lvItemData", funcId, id);
            return status;
        }

        var dayData = lvItemData.limitPassLvDayDOMap.get(lvItemData.day);
        if (dayData == null)
        {
            hme.warnLog("限时通关,数据错误 dayData", funcId, id);
            return status;
        }

        GLimitTimePassLevelConfig lvConfig = GetGLimitTimePassLevelConfig(funcId, id);
        if (lvConfig == null)
        {
            hme.warnLog("限时通关,数据错误,配置不存在", funcId, id);
            return status;
        }

        // Status 2 is reported only when the target is met, so a claimed id below the target still
        // reads 0.
        if (dayData.passNum >= lvConfig.needLevel)
        {
            status = dayData.receiveIDs.Contains(id) ? 2 : 1;
        }
        
        
        return status;
    }

    /// <summary>
    /// 当日是否都完成了
    /// </summary>
    public bool IsTodayFinish( int funcId)
    {

        LimitPassLvItemData lvItemData = _d.doMap.get(funcId);

        if (lvItemData == null)
        {
            hme.warnLog("限时通关,数据错误 lvItemData", funcId);
            return false;
        }

        var dayData = lvItemData.limitPassLvDayDOMap.get(lvItemData.day);
        if (dayData == null)
        {
            hme.warnLog("限时通关,数据错误 dayData", funcId);
            return false;
        }
        // Counts are compared, not contents; a day with no task ids counts as finished.
        return dayData.idList.Count == dayData.receiveIDs.Count;
    }

    /// <summary>
    /// 获取config
    /// </summary>
    private GLimitTimePassLevelConfig GetGLimitTimePassLevelConfig(int funcId, int id)
    {

        var data = hme.funEventGroup.getFunData(funcId);

        if (data == null)
        {
            var lvItemData = _d.doMap.get(funcId);
            // Without event data the day indexes the global group table; a day past its end yields
            // null.
            if (lvItemData.day < GGlobal.activity_limit_level_pass_group.Length)
            {
                return GLimitTimePassLevelConfig.getG(GGlobal.activity_limit_level_pass_group[lvItemData.day], id);
            }
            else
            {
                return null;
            }
        }
        
        return GLimitTimePassLevelConfig.getG(GFunEventItemConfig.getFunctionArg(data.id, funcId), id);
    }

    /// <summary>
    /// event是否开启
    /// </summary>
    private bool IsEventOpen(int funcId)
    {
        // Function 524 opens through activity 437's join check; every other function uses the
        // event group's state.
        if (funcId == 524)
        {
            return hme.hactivity.checkCanJoinActivityForHasJoin(437);
        }

        return hme.funEventGroup.isEventOpen(funcId);
    }

    /// <summary>
    /// 是否需要关卡增加进度
    /// 2048入口需要等级超过活动开放等级
    /// </summary>
    private bool isAddProgress(int funcId)
    {
        if (funcId == 524)
        {
            var entryPartData = hme.hrole.getHPartData();
            // Strictly above the activity's open level; at exactly openLevel no progress is added.
            return entryPartData.levelLevel > GActivityConfig.getG(437).openLevel;
        }

        return hme.funEventGroup.isEventOpen(funcId);
    }

    public void OnDayRef(IntObjectMap<LimitPassLvItemData> doMap)
    {
        _d.doMap = doMap;
    }

    public bool IsLastFinish( int funcId )
    {
        if (!_d.doMap.contains(funcId))
        {
            return false;
        }

        var lvItemData = _d.doMap.get(funcId);
        var dayData = lvItemData.limitPassLvDayDOMap.get(lvItemData.day);

        // True only on the last day of the group table and only when every id that day has been
        // claimed.
        return GGlobal.activity_limit_level_pass_group.Length - 1 == lvItemData.day &&
               dayData.idList.length() == dayData.receiveIDs.length();
    }

    public override void onActivityOpen(int id, bool atTime)
    {
        // Any activity opening, whatever its id, resets the stored max step to -1.
        HGameC.playerSave.setString(ConstData.LIMITED_PASS_MAX_STEP, "-1");
    }

    public override void onActivityClose(int id, bool atTime)
    {
        HGameC.playerSave.setString(ConstData.LIMITED_PASS_MAX_STEP, "-1");
    }

    /// <summary>
    /// Static, so one event is shared by all instances of this part.
    /// </summary>
    public static SafeAction OnReceivedLimitPassRewardEvent;
}
