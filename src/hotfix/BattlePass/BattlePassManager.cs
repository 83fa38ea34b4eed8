/*
 * Routes battle pass queries to one of two season systems. A function id found in the new main
 * config goes to battlePassNewSeason, and any other id goes to battlePassSeason; star-box values
 * are read straight from the matching config. The running function is found by scanning the new
 * config first and falling back to the old one, with isRunning judging each id by its activity or
 * function event. Red points and the no-ad VIP check start from that scan. The class also stores
 * the last tutorial function id and consumes the first-open flag that decides whether a guide
 * shows.
 */
using ShineEngine;

namespace hotfix.BattlePass;

public class BattlePassManager : Singleton<BattlePassManager>
{
    /// <summary>
    /// Stays 0 until SetCurTutorialFunctionId stores a value; nothing else in this class writes it.
    /// </summary>
    int _curTutorialFunctionId;

    /// <summary>
    /// Read from HGameC.player once, when this instance is created.
    /// </summary>
    public HPlayer hme = HGameC.player;

    /// <summary>
    ///     功能是否开启，运营可能在活动没结束的情况下提前结束资源是否在任务活动中...所以注意该判断
    /// </summary>
    /// <param name="functionId"></param>
    /// <param name="checkRes">是否检查资源</param>
    /// <returns></returns>
    public bool isRunning(int functionId, bool checkRes = true)
    {
        // Ids tied to an activity are judged by that activity's join rules; ids whose activity
        // lookup is not above zero fall through to the function event group.
        var activityId = GActivityConfig.getIDByFunctionID(functionId);
        if (activityId > 0)
        {
            // With checkRes the single activity check decides; without it the activity's
            // conditions must pass before the plain join check runs.
            if (checkRes)
                return hme.hactivity.checkCanJoinActivityForG(activityId);
            else
            {
                if (!HGameC.player.hactivity.CheckConditions(activityId))
                    return false;
                return hme.hactivity.checkCanJoinActivity(activityId);
            }
        }

        return hme.funEventGroup.isEventOpen(functionId);
    }

    private bool CheckFunctionId(bool isActivity, int functionId)
    {
        // With isActivity true an id matches when its activity id is above zero; otherwise it
        // matches only when that id is exactly zero.
        if (isActivity)
        {
            if (GActivityConfig.getIDByFunctionID(functionId) > 0)
                return true;
        }
        else if (GActivityConfig.getIDByFunctionID(functionId) == 0)
            return true;

        // An activity id below zero fails both tests and ends here, counting as neither kind.
        return false;
    }

    public int GetFunctionId(bool isActivity = true, bool checkRes = true)
    {
        // Stays -1 when neither config has a running id of the wanted kind.
        var functionId = -1;
        // Every running match overwrites functionId, so the last id this iteration visits wins,
        // not the first.
        GBattlePassNewMainConfig.getGDic().forEachValue(config =>
        {
            if (!isRunning(config.id, checkRes))
                return;
            if (CheckFunctionId(isActivity, config.id))
                functionId = config.id;
        });
        // The old config is scanned only when the new config produced no id, so a running
        // new-season pass takes priority.
        if (functionId > 0)
            return functionId;

        GBattlePassMainConfig.getGDic().forEachValue(config =>
        {
            if (!isRunning(config.id, checkRes))
                return;
            if (CheckFunctionId(isActivity, config.id))
                functionId = config.id;
        });
        return functionId;
    }

    public int GetCanSeeActivityId()
    {
        // Same new-then-old scan as GetFunctionId, but it keeps any activity the player can see,
        // without checking whether it is running.
        var activityId = -1;
        GBattlePassNewMainConfig.getGDic().forEachValue(config =>
        {
            var activityId2 = GActivityConfig.getIDByFunctionID(config.id);
            if (hme.hactivity.CheckActivityIsCanSee(activityId2))
                activityId = activityId2;
        });

        if (activityId > 0) return activityId;

        GBattlePassMainConfig.getGDic().forEachValue(config =>
        {
            var activityId2 = GActivityConfig.getIDByFunctionID(config.id);
            if (hme.hactivity.CheckActivityIsCanSee(activityId2))
                activityId = activityId2;
        });
        return activityId;
    }

    public bool CheckIsNew(int functionId)
    {
        return GBattlePassNewMainConfig.getG(functionId) != null;
    }

    public bool IsBattlePassFunction(int functionId)
    {
        if (CheckIsNew(functionId)) return true;
        if (CheckIsOld(functionId)) return true;
        return false;
    }

    public bool CheckIsOld(int functionId)
    {
        return GBattlePassMainConfig.getG(functionId) != null;
    }

    public void Open(bool isSub, int functionId)
    {
    }

    public HGameUIBase GetUIBase(int functionId)
    {
        return null;
    }

    public void Open2(bool isSub, int functionId)
    {
    }

    public void OpenShop(bool isSub, int functionId)
    {
    }

    public BattlePassStageRewardItemData GetStageRewardItemData(int functionId, int stage)
    {
        // Each season query below goes to the new season only when the id is in the new config;
        // every other id goes to the old season.
        if (CheckIsNew(functionId))
            return hme.battlePassNewSeason.GetStageRewardItemData(functionId, stage);

        return hme.battlePassSeason.GetStageRewardItemData(functionId, stage);
    }

    public long GetCurrentTotalStarNum(int functionId)
    {
        if (CheckIsNew(functionId)) return hme.battlePassNewSeason.GetCurrentTotalStarNum(functionId);

        return hme.battlePassSeason.GetCurrentTotalStarNum(functionId);
    }

    public long GetStageEndStarNum(int functionId)
    {
        if (CheckIsNew(functionId)) return hme.battlePassNewSeason.GetStageEndStarNum(functionId);

        return hme.battlePassSeason.GetStageEndStarNum(functionId);
    }

    public int GetSpecialBoxStarNum(int functionId)
    {
        // Box thresholds come from the config row, not from the player's season state.
        if (CheckIsNew(functionId))
            return GBattlePassNewMainConfig.getG(functionId).specialBoxStarNum;

        return GBattlePassMainConfig.getG(functionId).specialBoxStarNum;
    }

    public int GetBuildBoxStarNum(int functionId)
    {
        if (CheckIsNew(functionId))
            return GBattlePassNewMainConfig.getG(functionId).buildBoxStarNum;

        return GBattlePassMainConfig.getG(functionId).buildBoxStarNum;
    }

    public int GetCurrentStageId(int functionId)
    {
        if (CheckIsNew(functionId)) return hme.battlePassNewSeason.GetCurrentStageId(functionId);

        return hme.battlePassSeason.GetCurrentStageId(functionId);
    }

    public int GetCanReceiveSpecialRewardNum(int functionId)
    {
        if (CheckIsNew(functionId))
            return hme.battlePassNewSeason.GetCanReceiveSpecialRewardNum(functionId);

        return hme.battlePassSeason.GetCanReceiveSpecialRewardNum(functionId);
    }

    public bool IsBPNoAdVip()
    {
        // VIP status only counts while the global no-ad switch is on and a battle pass function id
        // is found.
        if (!CheckNoAdIsActive()) return false;

        return CheckIsNoAdVip();
    }

    public bool CheckIsNoAdVip()
    {
        // With checkRes false, an activity-backed pass is judged by its conditions and join check
        // instead of checkCanJoinActivityForG.
        var functionId = GetFunctionId(checkRes: false);
        // In the new season only the Gold track counts as VIP here.
        if (CheckIsNew(functionId))
            return hme.battlePassNewSeason.IsVipByRewardType(functionId, BattlePassRewardType.Gold);

        return hme.battlePassSeason.IsVip(functionId);
    }

    public bool CheckNoAdIsActive()
    {
        if (!GGlobal.bpVipNoAdOpen) return false;

        // Uses the same lookup as CheckIsNoAdVip, so both checks refer to the same function id.
        if (GetFunctionId(checkRes: false) <= 0) return false;

        return true;
    }


    public bool IsBPEvent(int functionId)
    {
        if (CheckIsNew(functionId)) return hme.battlePassNewSeason.IsBPEvent(functionId);

        return hme.battlePassSeason.IsBPEvent(functionId);
    }

    public float GetCurProgress(int functionId)
    {
        if (CheckIsNew(functionId)) return hme.battlePassNewSeason.GetCurProgress(functionId);

        return hme.battlePassSeason.GetCurProgress(functionId);
    }
    /// <summary>
    /// 仅限活动/功能主入口的BP,子活动可能会为True
    /// </summary>
    /// <returns></returns>
    public bool HasRedPoint(bool isActivity = true)
    {
        // Uses the resource-checked lookup, unlike the no-ad checks.
        var functionId = GetFunctionId(isActivity);
        if (CheckIsNew(functionId))
            return hme.battlePassNewSeason.CheckHasCanReceiveReward(functionId);
        else
            return hme.battlePassSeason.CheckHasCanReceiveReward(functionId);
    }

    // BP主引导步骤最后的functionId
    public int GetCurTutorialFunctionId()
    {
        return _curTutorialFunctionId;
    }

    public void SetCurTutorialFunctionId(int functionId)
    {
        _curTutorialFunctionId = functionId;
    }

    //引导相关
    public bool IsNeedGuide(int functionId)
    {
        // Returns true only on a first open while needNewHand is set, and clears the first-open
        // flag in that same call, so a second call for the same id returns false.
        var isNew = false;
        var activityId = GActivityConfig.getIDByFunctionID(functionId);
        // Activity-backed ids keep their first-open flag on the activity; other ids keep it on the
        // function event group.
        if (activityId > 0)
        {
            // When needNewHand is off, the first-open flag is neither used nor cleared.
            if (hme.hactivity.CheckIsFirstOpen(activityId))
                if (BaseSetting.needNewHand)
                {
                    isNew = true;
                    hme.hactivity.SetIsFirstOpen(activityId);
                }
        }
        else
        {
            if (hme.funEventGroup.CheckIsFirstOpen(functionId))
                if (BaseSetting.needNewHand)
                {
                    isNew = true;
                    hme.funEventGroup.SetIsFirstOpen(functionId);
                }
        }

        return isNew;
    }
}
