/*
 * Keeps client-side forest adventure state for each function id and turns UI actions into server
 * requests. RefreshData stores the ForestAdventureData the server sends. Start, GotReward and
 * Resurrection check that entry (the todayIsJoin flag, level data, config and currency) before
 * sending their requests, and the result callbacks only dispatch events. The public Index,
 * IsResurrection, RewardItems and MonsterIndex fields hold UI progress that ClearCacheUIData
 * resets together. setData must run before any other method that reads _d, or those reads hit a
 * null reference.
 */
using System;
using src.hotfix.logUtils;
using System.Linq;
using ShineEngine;
using PeltaLor.Analysis;
using PeltaLor.utils;

/// <summary>
/// 森林探险
/// </summary>
public class ForestAdventurePart : PlayerBasePart
{
    /// <summary>
    /// Set in setMe to the same player as the base part's me, cast to HPlayer so its dispatch and
    /// hrole members can be used.
    /// </summary>
    public HPlayer hme;

    /** 数据层 */
    private ForestAdventurePartData _d;

    /** 本次领取成长岛的道具列表（用于UI表现） */
    public SList<ItemData> receiveGridScoreReward;

    /// <summary>
    /// UI progress cache; this flag and the fields below are reset together by ClearCacheUIData.
    /// </summary>
    public bool HasCacheUIData;

    public int Index;

    public bool IsResurrection;

    public SList<ItemData> RewardItems;

    public int MonsterIndex;

    public override void setMe(Player player)
    {
        base.setMe(player);

        hme = (HPlayer)player;
    }

    public override void setData(BaseData data)
    {
        base.setData(data);
        // The cast throws InvalidCastException if the data object is not a
        // ForestAdventurePartData.
        _d = (ForestAdventurePartData)data;
    }

    /** 获取数据 */
    public ForestAdventurePartData getHPartData()
    {
        return _d;
    }

    protected override BaseData createPartData()
    {
        return new ForestAdventurePartData();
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

    /** 刷新数据（进度更新、通用刷新接口） */
    public void RefreshData(int funcId, ForestAdventureData actData)
    {
        // put replaces any earlier entry for this funcId, so the server's latest data always wins.
        _d.funcMap.put(funcId, actData);

        // The refresh event carries the activity id looked up from the function id, not the
        // function id itself.
        int arg1 = GActivityConfig.getIDByFunctionID(funcId);
        hme.dispatch(GameEventType.RefreshActivity, arg1);
    }

    /** 开始本期森林探险 */
    public void Start(int funcId)
    {
        ForestAdventureData actData = _d.funcMap.get(funcId);
        if(actData == null)
        {
            return;
        }

        // Guards against a second start on the same day.
        if(actData.todayIsJoin == true)
        {
            me.debugLog("森林探险，今日已经参与过，funcId:", funcId);
            return;
        }

        // The flag is set locally before the request is sent, so a repeated Start returns early
        // even before the server answers.
        actData.todayIsJoin = true;
        ForestAdventureStartRequest.create(funcId).send();
        hme.dispatch(GameEventType.ForestAdventureRefreshView, funcId);     // 首次加载界面不监听此事件，在请求开始玩法使用，只刷新一次
    }

    /** 退出本次森林探险 */
    public void VoluntaryWithdrawal(int funcId)
    {
        // The UI cache is cleared before the request, and nothing checks funcMap, so withdrawal is
        // sent even for an unknown funcId.
        ClearCacheUIData();
        ForestAdventureVoluntaryWithdrawalRequest.create(funcId).send();
        return;
    }

    /** 领取【除死亡奖励外】【已经通关的关卡奖励】【本期全部关卡领取完毕后，调用领取完成】 */
    public void GotReward(int funcId, int levelId)
    {
        ForestAdventureData actData = _d.funcMap.get(funcId);
        if (actData == null)
        {
            return;
        }

        if (actData.todayIsJoin == false)
        {
            me.debugLog("森林探险，今日未参与，funcId:", funcId);
            return;
        }

        GForestAdventureMainConfig mainConfig = GForestAdventureMainConfig.getG(funcId);
        if(mainConfig == null)
        {
            return;
        }

        /* 以下都是严格服务端流程 */
        IntObjectMap<ForestAdventureLevelData> dataMap = actData.levelDataMap;
        // Keys are visited in ascending order, so lastKey below is the highest key.
        IntList sortedKeyList = dataMap.getSortedKeyList();
        SList<ItemData> itemList = new SList<ItemData>();
        IntList rewardIdList = new IntList();

        /* 关卡奖励添加 */
        for (int i = 0; i < sortedKeyList.size(); i++)
        {
            int key = sortedKeyList.get(i);
            ForestAdventureLevelData data = dataMap.get(key);
            // Only levels strictly below levelId are rewarded. With levels 1, 2 and 3 and levelId
            // 3, the rewards of levels 1 and 2 are collected.
            if(data.levelId < levelId)
            {
                rewardIdList.add(data.rewardId);
                rewardAddItems(itemList, data.rewardId);
            }
        }

        /* 最终奖励添加 */
        int lastKey = sortedKeyList.get(sortedKeyList.length() - 1);
        ForestAdventureLevelData lastData = dataMap.get(lastKey);
        // The final reward applies only once levelId passes the last level. With a last level of
        // 3, a levelId of 4 adds it.
        if (levelId > lastData.levelId)
        {
            // The final reward id depends on the player's level in the role part data; a value of
            // 0 or less means there is none to add.
            int finalToolId = GForestAdventureMainConfig.getFinalRewardTool(funcId, hme.hrole.getHPartData().levelLevel);
            if(finalToolId > 0)
            {
                rewardIdList.add(finalToolId);
                rewardAddItems(itemList, finalToolId);
            }
        }

        // When nothing can be claimed, no request is sent.
        if (itemList.isEmpty())
        {
            return;
        }

        HGameC.player.hrole.delayRefreshCoin.reStart();
        // The request carries only funcId and levelId; the item list built above decides only
        // whether it is sent.
        ForestAdventureExitRequest.create(funcId, levelId).send();
    }

    private void rewardAddItems(SList<ItemData> items, int rewardId)
    {
        // An unknown reward id adds nothing. Each key/value pair in the config becomes one created
        // ItemData.
        RewardConfig rewardConfig = RewardConfig.get(rewardId);
        if (rewardConfig != null)
        {
            for (int i = 0; i < rewardConfig.items.Length; i++)
            {
                ItemData item = me.bag.createItem(rewardConfig.items[i].key, rewardConfig.items[i].value);
                items.add(item);
            }
        }
    }

    /** 领取结果【本期全部成功后，调用领取完成】 */
    public void GotRewardResult(int funcId, bool success)
    {
        /********事件触发********/
        hme.dispatch(GameEventType.ForestAdventureRewardFinished);
    }

    /** 复活【怪物关卡死亡了，点击读条条】 */
    public void Resurrection(int funcId, int levelId)
    {
        ForestAdventureData actData = _d.funcMap.get(funcId);
        if (actData == null)
        {
            return;
        }

        if (actData.todayIsJoin == false)
        {
            me.debugLog("森林探险，今日未参与，funcId:", funcId);
            return;
        }

        // Level data is looked up by level id, the same key GetLevelDataById uses.
        ForestAdventureLevelData levelData = actData.levelDataMap.get(levelId);
        if(levelData == null)
        {
            return;
        }

        if(levelData.isMonster == false)
        {
            me.debugLog("森林探险，当前关卡不是怪物关，funcId:", funcId, "; levelId:", levelId);
            return;
        }

        GForestAdventureLevelConfig levelConfig = GForestAdventureLevelConfig.getG(levelData.configId);
        if(levelConfig == null)
        {
            return;
        }

        // The player must hold at least resurrectionNum shamrocks. The currency is only checked
        // here and is not deducted locally.
        if(hme.hrole.hasCurrency(CurrencyType.shamrock, levelConfig.resurrectionNum) == false)
        {
            me.debugLog("森林探险，复活失败，四叶草不足，funcId:", funcId, "; levelId:", levelId);
            return;
        }

        ForestAdventureResurrectionRequest.create(funcId, levelId).send();
    }

    /** 复活结果【到下一关】 */
    public void ResurrectionResult(int funcId, bool success)
    {
        // A failed resurrection dispatches nothing, so the view stays as it is.
        if(success == false)
        {
            return;
        }

        /********事件触发********/
        hme.dispatch(GameEventType.ForestAdventureResurrection);
    }

    /** 工具方法【今日是否已经参与过】 */
    public bool GetTodayIsJoin(int funcId)
    {
        ForestAdventureData actData = _d.funcMap.get(funcId);
        if (actData == null)
        {
            // Missing data counts as already joined, so callers will not offer to start.
            return true;
        }

        return actData.todayIsJoin;
    }

    /** 工具方法【关卡Id列表】 */
    public IntList GetLevelIdList(int funcId)
    {
        ForestAdventureData actData = _d.funcMap.get(funcId);
        if (actData == null)
        {
            return null;
        }

        // Returns null when no data is stored for funcId; otherwise returns the level ids in
        // ascending order.
        return actData.levelDataMap.getSortedKeyList();
    }

    /** 工具方法【某一关卡数据】 */
    public ForestAdventureLevelData GetLevelDataById(int funcId, int levelId)
    {
        ForestAdventureData actData = _d.funcMap.get(funcId);
        if (actData == null)
        {
            return null;
        }

        return actData.levelDataMap.get(levelId);
    }

    /** 工具方法【森林探险是否可以弹出：今日未完成 且 有活动数据】 */
    public bool IsOpen(int funcId)
    {
        ForestAdventureData actData = _d.funcMap.get(funcId);

        if (actData == null)
        {
            return false;
        }

        if(actData.todayIsJoin == true)
        {
            return false;
        }

        // The adventure can pop up only when data exists, today is not yet joined, and at least
        // one level is present.
        if (actData.levelDataMap == null || actData.levelDataMap.Count <= 0)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// 清除关卡进度
    /// </summary>
    public void ClearCacheUIData()
    {
        HasCacheUIData = false;
        Index = 0;
        IsResurrection = false;
        RewardItems = null;
        MonsterIndex = 0;
    }

    /// <summary>
    /// 上报选道具结束
    /// </summary>
    /// <param name="reward">奖励道具</param>
    /// <param name="ifFail">是否失败</param>
    /// <param name="maxLevel">通关关卡数</param>
    public void LogChooseEnd(SList<ItemData> reward, int ifFail, int maxLevel)
    {
        // Sends one choose_end event with the reward items, the fail flag and the number of levels
        // cleared.
        EventTracker.Instance().
            Add("level_reward", ItemLogUtils.GetItemArrayByReward(reward)).
            Add("if_fail", ifFail).
            Add("max_level", maxLevel).
            LogEventThinkData("choose_end");
    }

    /// <summary>
    /// 上报选到第几关
    /// </summary>
    /// <param name="step"></param>
    public void choose_new(int step)
    {
        EventTracker inst = PeltaLor.Analysis.EventTracker.Instance();

            // Always reports five flags. For example, step 3 gives choose_1 to choose_3 as 1 and
            // choose_4 and choose_5 as 0; a step of 0 or less gives all 0.
            for(int i = 1; i <= 5; i++)
            {
                inst.Add("choose_" + i, i > step ? 0 : 1);
             }
        inst.LogEventThinkData("choose_new");
    }

}
