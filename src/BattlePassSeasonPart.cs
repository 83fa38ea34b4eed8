/*
 * Keeps the client-side battle pass state for each battle pass, keyed by function id, and turns
 * star totals into per-stage reward states for the UI. Persisted per-function data lives in the
 * part data's funcDataMap. Stage reward structures are built on first use from the stage reward
 * config and cached in two views of the same objects: a list sorted by stageId and a map keyed by
 * stageId. Request methods only send a message to the server. The matching On… handlers apply the
 * response to the data, refresh stage flags and red points, and dispatch player events so views
 * update. Opening a battle pass through an activity or a function event group resets its data and
 * drops every cached stage structure.
 */
using System;
using Game;
using PeltaLor.Analysis;
using PeltaLor.utils;
using hotfix;
using hotfix.BattlePass;
using ShineEngine;
using StageRewardItemData = hotfix.BattlePassUtil.StageRewardItemData;

public class BattlePassSeasonPart : PlayerBasePart
{
    /// <summary>
    /// Typed view of the owning player, set in setMe; used to reach activities, function event
    /// groups and this part itself, so setMe must run before any of those lookups.
    /// </summary>
    public HPlayer hme;
    /// <summary>
    /// Typed part data assigned in setData; every BattlePassData read or created here goes through
    /// its funcDataMap.
    /// </summary>
    BattlePassSeasonPartData _d;
    public override void setMe(Player player)
    {
        base.setMe(player);
        hme = (HPlayer) player;
    }
    public override void setData(BaseData data)
    {
        base.setData(data);
        _d = (BattlePassSeasonPartData) data;
    }
    public BattlePassSeasonPartData getHPartData()
    {
        return _d;
    }
    protected override BaseData createPartData()
    {
        return new BattlePassSeasonPartData();
    }
    public override void init()
    {
        
    }
    /// <summary>
    /// Only the derived stage caches are cleared; the persisted per-function data in _d is left as
    /// is.
    /// </summary>
    public override void dispose()
    {
        _stateRewardItemDataDic?.clear();
        _stateRewardItemMap?.clear();
    }
    public override void afterReadData()
    {
    }
    public override void construct()
    {
        // Only the open event does work: a configured battle pass opening through a function event
        // group has its data reset. The close handler is empty.
        me.addListener((int)HPlayerEvent.BP_FUN_EVENT_GROPU_OPEN, OnFunEventGroupOpen);
        me.addListener((int)HPlayerEvent.BP_FUN_EVENT_GROPU_CLOSE, OnFunEventGroupClose);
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

    /// <summary>
    /// Runs after data is loaded. For each configured battle pass that is currently running,
    /// checked without the bundle hotfix check, it builds the stage states and records the loaded
    /// star total. The map is cleared first so a battle pass that is no longer running keeps no
    /// stale start value.
    /// </summary>
    public override void afterReadDataSecond()
    {
        base.afterReadDataSecond();
        CacheStartNumMap.clear();
        GBattlePassMainConfig.getGDic().forEachValue(config =>
        {
            int functionId = config.id;
            if (!isRunning(functionId, false))
            {
                return;
            }
            RefreshStageRewardData(functionId);
            int starNum = (int)GetBattlePassData(functionId).totalStarNum;
            CacheStartNumMap.put(functionId, starNum);
        });
    }

    /// <summary>
    /// Activity ids are mapped to their function id; activities whose function is not a battle pass
    /// in GBattlePassMainConfig are ignored.
    /// </summary>
    public override void onActivityOpen(int id, bool atTime)
    {
        base.onActivityOpen(id, atTime);
        int functionId = GActivityConfig.getG(id).functionID;
        if (GBattlePassMainConfig.getG(functionId) == null)
        {
            return;
        }
        InitData(functionId);
    }

    private void OnFunEventGroupOpen(object obj)
    {
        // The event payload is unboxed straight to int, so any other payload type throws
        // InvalidCastException.
        int functionId = (int)obj;
        if (GBattlePassMainConfig.getG(functionId) == null)
        {
            return;
        }
        InitData(functionId);
    }

    private void OnFunEventGroupClose(object obj)
    {
        
    }
    
    /// <summary>
    /// Either creates default data or resets the existing record in place: stars, VIP flag, claimed
    /// stage sets, special boxes and boat progress. Resetting in place keeps the same object in
    /// funcDataMap.
    /// </summary>
    private void InitData(int functionId)
    {
        BattlePassData data = GetBattlePassData(functionId);
        if (data == null)
        {
            data = new BattlePassData();
            data.initDefault();
            _d.funcDataMap.put(functionId, data);
        }
        else
        {
            data.totalStarNum = 0;
            data.vipPackBuyFlag = false;
            data.gainNormalStageIdSet.clear();
            data.gainVipStageIdSet.clear();
            data.specialBoxInfoMap.clear();
            data.uiBoatProcess = 0;
        }
        // The caches hold entries for every function id, so this drops the stage structures of all
        // battle passes. Each one is rebuilt from config on its next lookup with fresh unlock and
        // receive states.
        _stateRewardItemDataDic?.clear();
        _stateRewardItemMap?.clear();
    }
    
    public void OnLevelResult()
    {
    }

    // 构建奖励结构体
    private void CreateStateRewardStruct(int functionId)
    {
        var dataList = new SList<StageRewardItemData>();
        var dataMap = new IntObjectMap<StageRewardItemData>();
        foreach (GBattlePassStageRewardConfig config in GBattlePassStageRewardConfig.getGDic())
        {
            if (config.id == functionId)
            {
                StageRewardItemData data = new StageRewardItemData();
                data.Config = config;
                data.FunctionId = config.id;
                dataList.add(data);
                // If two configs share a stageId, both stay in the list but the map keeps only the
                // last one.
                dataMap.put(data.Config.stageId, data);
            }
        }

        if (dataList.Count == 0)
        {
            Ctrl.localLogError("bp没有阶段奖励 " + functionId);
        }

        // The running star sum depends on this order; without the sort, the ranges would follow
        // the config dictionary's iteration order.
        dataList.sort((a, b) => { return a.Config.stageId.CompareTo(b.Config.stageId); });
        int lastMaxStarNum = 0;
        for (int i = 0; i < dataList.Count; i++)
        {
            StageRewardItemData temp = dataList[i];
            //客户端直接配置需要的分数
            temp.NeedStarNum = temp.Config.starMaxNum;
            temp.LastMaxStarNum = lastMaxStarNum;
            lastMaxStarNum += temp.NeedStarNum;
        }

        // The list and the map hold the same StageRewardItemData objects, so a state change made
        // through either view shows in both.
        _stateRewardItemMap.put(functionId, dataMap);
        _stateRewardItemDataDic.put(functionId, dataList);
    }

    /// <summary>
    /// A stage counts as unlocked once the total reaches its cumulative end. With the ranges above,
    /// 30 stars unlocks stages 1 and 2 but not stage 3, which needs 60. Receive marks come from the
    /// claimed stage id sets in the saved data. The first call builds the cache, so the later get
    /// never finds it missing.
    /// </summary>
    public void RefreshStageRewardData(int functionId)
    {
        GetStateRewardDataList(functionId);
        BattlePassData data = GetBattlePassData(functionId);
        SList<StageRewardItemData> temp = _stateRewardItemDataDic.get(functionId);
        for (int i = 0; i < temp.Count; i++)
        {
            bool isUnlock = false;
            StageRewardItemData item = temp.get(i);
            isUnlock = data.totalStarNum >= (item.LastMaxStarNum + item.NeedStarNum);
            item.SetIsUnlock(isUnlock);
            if (data.gainVipStageIdSet.contains(item.Config.stageId))
            {
                item.SetIsVipReceive();
            }

            if (data.gainNormalStageIdSet.contains(item.Config.stageId))
            {
                item.SetIsNormalReceive();
            }
        }
    }


    /// <summary>
    /// Builds the stage structure on first request. Both caches are filled together, so checking
    /// either one is enough.
    /// </summary>
    public SList<StageRewardItemData> GetStateRewardDataList(int functionId)
    {
        if (_stateRewardItemDataDic.contains(functionId) == false)
        {
            CreateStateRewardStruct(functionId);
        }

        return _stateRewardItemDataDic.get(functionId);
    }

    /// <summary>
    /// Looks the stage up by its stageId, not by its position in the sorted list.
    /// </summary>
    public StageRewardItemData GetStageRewardItemData(int functionId, int stage)
    {
        if (_stateRewardItemMap.contains(functionId) == false)
        {
            CreateStateRewardStruct(functionId);
        }
        
        return _stateRewardItemMap.get(functionId).get(stage);
    }

    /// <summary>
    /// Returns the fraction of the current segment that has been filled. Below specialBoxStarNum,
    /// the segment is the current stage: with the ranges above, 15 stars is in stage 2 (10–30),
    /// giving (15−10)/20 = 0.25. From specialBoxStarNum on, the bar repeats every buildBoxStarNum
    /// stars: with 60 and 25, 80 stars gives (80−60)%25 = 20, so 0.8.
    /// </summary>
    public float GetCurProgress(int functionId)
    {
        int stageId = GetCurrentStageId(functionId);
        StageRewardItemData curStageData = hme.battlePassSeason.GetStageRewardItemData(functionId, stageId);
        GBattlePassMainConfig config = GBattlePassMainConfig.getG(functionId);
        long totalStarNum = GetCurrentTotalStarNum(functionId);
        long curTemp = 0;
        int maxTemp = 0;
        if (totalStarNum < config.specialBoxStarNum)
        {
            curTemp = totalStarNum - curStageData.LastMaxStarNum;
            maxTemp = curStageData.NeedStarNum;
        }
        else
        {
            curTemp = (totalStarNum - config.specialBoxStarNum) % config.buildBoxStarNum;
            maxTemp = config.buildBoxStarNum;
        }
        return (float) curTemp / (float) maxTemp;
    }

    /// <summary>
    /// Getter with a side effect: the first lookup of an unknown function id stores default data in
    /// funcDataMap. Because of this, callers never receive null.
    /// </summary>
    public BattlePassData GetBattlePassData(int functionId)
    {
        var data = _d.funcDataMap.get(functionId);
        if (data == null)
        {
            data = new BattlePassData();
            data.initDefault();
            _d.funcDataMap.put(functionId, data);
        }

        return data;
    }

    public int GetCurrentStageId(int functionId)
    {
        long totalStarNum = GetCurrentTotalStarNum(functionId);
        return GetStageIdByStarNum(functionId, totalStarNum);
    }
    
    /// <summary>
    /// Returns the stageId of the first stage whose cumulative end is above the given total. When
    /// every stage is complete, it returns the number of stages instead. With ends 10, 30 and 60: 0
    /// stars gives stage 1, 30 gives stage 3 (30 &lt; 60), and 60 or more gives 3.
    /// </summary>
    private int GetStageIdByStarNum(int functionId, long totalStarNum)
    {
        SList<StageRewardItemData> dataList = GetStateRewardDataList(functionId);
        var count = dataList.Count;
        for (int i = 0; i < dataList.Count; i++)
        {
            var temp = dataList[i];
            if (totalStarNum < (temp.LastMaxStarNum + temp.NeedStarNum))
            {
                count = temp.Config.stageId;
                break;
            }
        }
        return count;
    }
    
    public long GetCurrentTotalStarNum(int functionId)
    {
        return GetBattlePassData(functionId).totalStarNum;
    }

    /// <summary>
    /// Sum of every stage's requirement, which is the star total at which the last stage completes
    /// (60 in the example above).
    /// </summary>
    public long GetStageEndStarNum(int functionId)
    {
        int num = 0;
        SList<StageRewardItemData> dataList = GetStateRewardDataList(functionId);
        for (int i = 0; i < dataList.Count; i++)
        {
            num += dataList[i].NeedStarNum;
        }
        return num;
    }

    public int GetUICarrierProgress(int functionId)
    {
        return GetBattlePassData(functionId).uiBoatProcess;
    }

    /// <summary>
    /// The early return compares the stored boat stage with the current stage id, not with the
    /// stageId passed in. Otherwise the value is stored locally first and then sent to the server.
    /// </summary>
    public void UpdateCarrierProgress(int functionId, int stageId)
    {
        BattlePassData battlePassData = GetBattlePassData(functionId);
        if (battlePassData.uiBoatProcess == GetCurrentStageId(functionId))
        {
            return;
        }
        battlePassData.uiBoatProcess = stageId;
        ReceiveBattlePassSetUiBoatProcessRequest.create(functionId, stageId).send();
    }

    public bool IsVip(int functionId)
    {
        return GetBattlePassData(functionId).vipPackBuyFlag;
    }

    public bool IsBattlePassFunction(int functionId)
    {
        return GBattlePassMainConfig.getG(functionId) != null;
    }

    /// <summary>
    /// Returns the last running battle pass, in config iteration order, that matches the kind asked
    /// for: activity-backed when isActivity is true, or with no activity id when it is false.
    /// Returns -1 when none matches.
    /// </summary>
    public int GetFunctionId(bool isActivity = true)
    {
        int functionId = -1;
        GBattlePassMainConfig.getGDic().forEachValue((config) =>
        {
            if (!isRunning(config.id))
            {
                return;
            }
            if (isActivity)
            {
                if (GActivityConfig.getIDByFunctionID(config.id) > 0)
                {
                    functionId = config.id;
                }
            }
            else
            {
                if (GActivityConfig.getIDByFunctionID(config.id) == 0)
                {
                    functionId = config.id;
                }
            }
        });
        return functionId;
    }

    /// <summary>
    /// Activity-backed battle passes are checked through the activity system; the rest are checked
    /// as function event groups, with -1 passed as the event-open argument.
    /// </summary>
    public bool isRunning(int functionId, bool checkBundleHotfix = true)
    {
        int activityId = GActivityConfig.getIDByFunctionID(functionId);
        if (activityId > 0)
        {
            return hme.hactivity.checkCanJoinActivityForG(activityId, false, true,false, checkBundleHotfix);
        }
        return hme.funEventGroup.isEventOpen(functionId, -1, checkBundleHotfix);
    }

    /// <summary>
    /// True only for a configured battle pass that has no positive activity id, meaning the
    /// standalone event kind.
    /// </summary>
    public bool IsBPEvent(int functionId)
    {
        if (GBattlePassMainConfig.getG(functionId) == null)
        {
            return false;
        }
        if (GActivityConfig.getIDByFunctionID(functionId) > 0)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// The red point type follows the same activity-or-not split used by GetFunctionId.
    /// </summary>
    public void RefreshRedPoint(int functionId)
    {
        if (GActivityConfig.getIDByFunctionID(functionId) > 0)
        {
            GameC.redPoint.refreshOne(RedPointType.BattlePassSeason);
        }
        else
        {
            GameC.redPoint.refreshOne(RedPointType.BattlePassSeasonOfWorld);
        }
    }

    public bool IsBPVip()
    {
        return BattlePassManager.Instance.IsBPNoAdVip();
    }

    /// <summary>
    /// Only sends the claim. Local sets and stage states change when OnReceiveStageReward handles
    /// the response; flag 0 is the normal track and 1 the VIP track.
    /// </summary>
    public void ReceiveStageReward(int functionId, int stageId, int flag)
    {
        ReceiveBattlePassGainStageRewardRequest.create(functionId, stageId, flag).send();
    }
    
    /// <summary>
    /// Records the claimed stage in the matching set and updates the cached stage item. A flag
    /// other than 0 or 1 leaves the data untouched but still dispatches the stage-change event and
    /// refreshes the red point.
    /// </summary>
    public void OnReceiveStageReward(int functionId, int stageId, int flag)
    {
        BattlePassData data = GetBattlePassData(functionId);
        RewardConfig config = null;
        if (flag == 0)
        {
            data.gainNormalStageIdSet.add(stageId);
            StageRewardItemData stageData = GetStageRewardItemData(functionId, stageId);
            config = RewardConfig.get(stageData.Config.normalReward);
            stageData.OnNormalReceive();
        }
        else if (flag == 1)
        {
            data.gainVipStageIdSet.add(stageId);
            StageRewardItemData stageData = GetStageRewardItemData(functionId, stageId);
            config = RewardConfig.get(stageData.Config.battlePassReward);
            stageData.OnVipReceive();
        }
        // Reward logging covers only battle passes without a positive activity id, and skips when
        // the reward config lookup gives null.
        if (GActivityConfig.getIDByFunctionID(functionId) <= 0 && config != null)
        {
            PeltaLorLog.Instance.LogReward(config.getShowItems(), "returnbp_reward");
        }
        me.dispatch((int)HPlayerEvent.BATTLE_PASS_MESSAGE_REWARD_STAGE_CHANGE);
        RefreshRedPoint(functionId);
    }

    public void ReceiveSpecialReward(int functionId, int boxIndex)
    {
        ReceiveBattlePassGainSpecialBoxRewardRequest.create(functionId, boxIndex).send();
    }
    
    /// <summary>
    /// Expects the box entry to exist already; boxes are created in OnRefreshSpecialReward. The
    /// box's item map is turned into bag items for logging and display.
    /// </summary>
    public void OnReceiveSpecialReward(int functionId, int boxIndex)
    {
        BattlePassSpecialBoxData data = GetBattlePassData(functionId).specialBoxInfoMap.get(boxIndex);
        data.gainFlag = true;
        me.dispatch((int)HPlayerEvent.BATTLE_PASS_MESSAGE_REWARD_BOX_CHANGE);
        me.dispatch((int)HPlayerEvent.BATTLE_PASS_MESSAGE_REWARD_STAGE_CHANGE);
        SList<ItemData> rList = new SList<ItemData>();
        data.itemDataMap.forEach((itemId, itemNum) =>
        {
            rList.add(me.bag.createItem(itemId, itemNum));
        });
        if (GActivityConfig.getIDByFunctionID(functionId) <= 0)
        {
            PeltaLorLog.Instance.LogReward(rList, "returnbp_reward");
        }
        RefreshRedPoint(functionId);
        HGameUI.awesomeItem.show(rList);
    }
    
    // 一键领取
    public void OnekeyGainRewardRequest(int functionId)
    {
        ReceiveBattlePassOnekeyGainRewardRequest.create(functionId).send();
    }
    
    /// <summary>
    /// Marks every entry in the server's reward list as received and merges all the items into one
    /// list, shown in a single popup. Example: two stages each giving item 5 ×10 appear as one item
    /// 5 ×20. Each entry's index is used as a stageId for stage rewards and as a box index for
    /// special boxes.
    /// </summary>
    public void OnekeyGainRewardResponse(int functionId, SList<BattlePassRewardData> rewardInfoList)
    {
        BattlePassData battlePassData = GetBattlePassData(functionId);
        SList<ItemData> rList = new SList<ItemData>();
        IntIntMap itemMap = new IntIntMap();
        rewardInfoList.forEach(rewardInfo =>
        {
            int rewardType = rewardInfo.rewardType;
            int index = rewardInfo.index;
            // configId stays -1 for special boxes and unknown reward types; their items are added
            // in their own branch or not at all.
            int configId = -1;
            StageRewardItemData stageData = GetStageRewardItemData(functionId, index);
            if (rewardType == (int)BattlePassRewardType.normal)
            {
                battlePassData.gainNormalStageIdSet.add(index);
                stageData.OnNormalReceive(false);
                configId = stageData.Config.normalReward;
            }
            else if (rewardType == (int)BattlePassRewardType.vip)
            {
                battlePassData.gainVipStageIdSet.add(index);
                stageData.OnVipReceive(false);
                configId = stageData.Config.battlePassReward;
            }
            else if (rewardType == (int)BattlePassRewardType.specialReward)
            {
                BattlePassSpecialBoxData boxInfo = battlePassData.specialBoxInfoMap.get(index);
                boxInfo.gainFlag = true;
                boxInfo.itemDataMap.forEach((itemId, itemNum) =>
                {
                    // Adds to any count already gathered for the same item from earlier entries in
                    // this response.
                    var temp = itemMap.get(itemId);
                    itemMap.put(itemId, temp + itemNum);
                });
                me.dispatch((int)HPlayerEvent.BATTLE_PASS_MESSAGE_REWARD_BOX_CHANGE);
            }
            if (configId > 0)
            {
                RewardConfig temp = RewardConfig.get(configId);
                if (temp == null)
                {
                    Ctrl.localLogError("奖励无配置 id, stageId", configId, index);
                    return;
                }
                for (int i = 0; i < temp.items.Length; i++)
                {
                    int tKey = temp.items[i].key;
                    int tValue = temp.items[i].value;
                    int tNum = itemMap.get(tKey);
                    itemMap.put(tKey, tNum + tValue);
                }
            }
            
        });
        // Items are converted only after all entries are merged, so each item id becomes one
        // ItemData.
        itemMap.forEach((itemId, itemNum) =>
        {
            rList.add(me.bag.createItem(itemId, itemNum));
        });
        if (GActivityConfig.getIDByFunctionID(functionId) <= 0)
        {
            PeltaLorLog.Instance.LogReward(rList, "returnbp_reward");
        }
        HGameUI.awesomeItem.show(rList);
        
        me.dispatch((int)HPlayerEvent.BATTLE_PASS_MESSAGE_REWARD_STAGE_CHANGE);
        RefreshRedPoint(functionId);
    }
    
    /// <summary>
    /// Box indexes are read as 1…Count, so this assumes the boxes are numbered without gaps from 1.
    /// A box counts when it is claimable and not yet claimed.
    /// </summary>
    public int GetCanReceiveSpecialRewardNum(int functionId)
    {
        BattlePassData data = GetBattlePassData(functionId);
        var count = 0;
        for (int i = 1; i <= data.specialBoxInfoMap.Count; i++)
        {
            BattlePassSpecialBoxData item = data.specialBoxInfoMap.get(i);
            if (item.gainFlag == false && item.canGainFlag == true)
            {
                count++;
            }
        }

        return count;
    }
    
    public int GetReceivedSpecialRewardNum(int functionId)
    {
        BattlePassData data = GetBattlePassData(functionId);
        var count = 0;
        for (int i = 1; i <= data.specialBoxInfoMap.Count; i++)
        {
            if (data.specialBoxInfoMap.get(i).gainFlag)
            {
                count++;
            }
        }
        return count;
    }

    /// <summary>
    /// Finds the first box that is neither claimable nor claimed, the next box to preview, and
    /// returns its item map; null when there is no such box.
    /// </summary>
    public IntIntMap GetCanShowSpecialReward(int functionId)
    {
        BattlePassData data = GetBattlePassData(functionId);
        int index = -1;
        for (int i = 1; i <= data.specialBoxInfoMap.Count; i++)
        {
            BattlePassSpecialBoxData item = data.specialBoxInfoMap.get(i);
            if (item.gainFlag == false && item.canGainFlag == false)
            {
                index = i;
                break;
            }
        }
        if (index == -1)
        {
            return null;
        }
        return data.specialBoxInfoMap.get(index).itemDataMap;
    }
    
    /// <summary>
    /// Returns the 1-based index of the first claimable, unclaimed box, or -1; the red point check
    /// treats -1 as nothing to claim.
    /// </summary>
    public int CheckHasCanReceiveSpecialReward(int functionId)
    {
        BattlePassData data = GetBattlePassData(functionId);
        var index = -1;
        for (int i = 1; i <= data.specialBoxInfoMap.Count; i++)
        {
            BattlePassSpecialBoxData item = data.specialBoxInfoMap.get(i);
            if (item.gainFlag == false && item.canGainFlag == true)
            {
                index = i;
                break;
            }
        }
        return index;
    }

    /// <summary>
    /// Creates the box the first time the server mentions it, then replaces its claimable flag and
    /// item map with the server's values.
    /// </summary>
    public void OnRefreshSpecialReward(int functionId, int boxIndex, IntIntMap rewardInfo, bool canGainFlag)
    {
        BattlePassData data = GetBattlePassData(functionId);
        BattlePassSpecialBoxData item = data.specialBoxInfoMap.get(boxIndex);
        if (item == null)
        {
            item = new BattlePassSpecialBoxData();
            item.initDefault();
            item.boxIndex = boxIndex;
            data.specialBoxInfoMap.put(boxIndex, item);
        }
        item.canGainFlag = canGainFlag;
        item.itemDataMap = rewardInfo;
        RefreshRedPoint(functionId);
        me.dispatch((int)HPlayerEvent.BATTLE_PASS_MESSAGE_REWARD_BOX_REFRESH);
    }
    
    /// <summary>
    /// The previous total is saved before it is overwritten, because the phase logging compares old
    /// and new stages. Stage flags are refreshed before the red point, since the red point check
    /// reads those flags.
    /// </summary>
    public void OnStarNumResponse(int functionId, long totalStarNum)
    {
        BattlePassData data = GetBattlePassData(functionId);
        long lastStarNum = data.totalStarNum;
        data.totalStarNum = totalStarNum;
        RefreshStageRewardData(functionId);
        RefreshRedPoint(functionId);
        me.dispatch((int)HPlayerEvent.BATTLE_PASS_MESSAGE_SCORE_REFRESH);
        
        // 每阶段完成就记录一次打点
        LogScorePhaseFinish(functionId, lastStarNum, totalStarNum);
    }

    /// <summary>
    /// Uses the last running battle pass of the requested kind; when none is running, the -1 id
    /// makes the check return false.
    /// </summary>
    public bool HasRedPoint(bool isActivity = true)
    {
        int functionId = GetFunctionId(isActivity);
        return CheckHasCanReceiveReward(functionId);
    }

    /// <summary>
    /// Marks VIP as bought and refreshes stage states. The reward popup always shows the battle
    /// pass's VIP show item. When the purchase came from inside the game, a diamond entry is added,
    /// the popup is opened rather than shown, and the purchase is logged with source 2 instead of
    /// 1.
    /// </summary>
    public void OnBuyVip(int functionId, bool formGameInner = false)
    {
        GetBattlePassData(functionId).vipPackBuyFlag = true;
        RefreshStageRewardData(functionId);
        GBattlePassMainConfig config = GBattlePassMainConfig.getG(functionId);
        SList<ItemData> list = new SList<ItemData>();
        if (formGameInner)
        {
            ItemData addDiamond = new ItemData();
            addDiamond.id = ItemType.Diamond;
            addDiamond.num = 1;
            list.add(addDiamond);
        }

        ItemData addAuthority = new ItemData();
        addAuthority.id = config.vipShowItem;
        addAuthority.num = 1;
        list.add(addAuthority);
        if (formGameInner)
        {
            HGameUI.awesomeItem.Open(false, list, new int[] {UiId.BattlePassMainView});
        }
        else
        {
            HGameUI.awesomeItem.show(list, new int[] {UiId.BattlePassMainView});
        }
        
        RefreshRedPoint(functionId);
        me.dispatch((int)HPlayerEvent.BATTLE_PASS_MESSAGE_SCORE_PACK_BUY_UPDATE);
        
        // 打点
        LogBattlePassPurchase(functionId, formGameInner ? 2 : 1);
    }

    public void LogBattlePassOpen()
    {
        EventTracker.Instance().LogEvent("battlepass_open");
    }

    public void LogBattlePassReward(int functionId, int pack_id, int pack_type, int reward_id)
    {
        EventTracker.Instance()
            .Add("pack_id", pack_id)
            .Add("pack_type", pack_type)
            .Add("reward_id", reward_id)
            .LogEvent("battlepass_reward");
        HGameC.playerUtil.BattlePassReward(functionId, pack_id, pack_type, reward_id);
    }

    /// <summary>
    /// The tracker gets the reward id and box index joined as text, for example reward 7 and box 2
    /// give "7,2". The player util call gets only the reward id, with pack id -1.
    /// </summary>
    public void LogBattlePassSpecialReward(int functionId, int pack_type, int reward_id, int boxIndex)
    {
        object rewardId = reward_id + "," + boxIndex;
        EventTracker.Instance()
            .Add("pack_id", -1)
            .Add("pack_type", pack_type)
            .Add("reward_id", rewardId)
            .LogEvent("battlepass_reward");
        HGameC.playerUtil.BattlePassReward(functionId, -1, pack_type, reward_id);
    }
    
    public void LogBattlePassPurchase(int functionID, int purchase_from)
    {
        EventTracker.Instance()
            .Add("purchase_from", purchase_from)
            .LogEvent("battlepass_purchase");
        HGameC.playerUtil.BattlePassPurchase(functionID, purchase_from);
    }

    /**
     * 发送bp经验礼包购买打点
     */
    public void LogBattleExpGiftPackPurchase(int functionId)
    {
        // Reads the stored totals as they are now, so they describe the state before the purchase
        // only if this runs before the new star total is applied.
        long scoreBeforePurchase = GetCurrentTotalStarNum(functionId);
        long stageBeforePurchase = GetCurrentStageId(functionId);
        
        EventTracker.Instance()
            .Add("score_before_purchase", scoreBeforePurchase)
            .Add("phase_before_purchase", stageBeforePurchase)
            .LogEvent("battlepass_expgiftpack_purchase");
        HGameC.playerUtil.BattlePassExpGiftPackPurchase(functionId, scoreBeforePurchase, stageBeforePurchase);
    }

    /// <summary>
    /// True once the star total reaches the config's specialBoxStarNum, the same threshold
    /// GetCurProgress uses to switch to box cycles.
    /// </summary>
    public bool CheckSpecialRewardOpen(int functionId)
    {
        long totalStarNum = hme.battlePassSeason.GetCurrentTotalStarNum(functionId);
        GBattlePassMainConfig config = GBattlePassMainConfig.getG(functionId);
        return totalStarNum >= config.specialBoxStarNum;
    }

    /// <summary>
    /// Looks only at the running activity-backed battle pass; returns -1 when its main config
    /// lookup gives null.
    /// </summary>
    public int GetVipPackId()
    {
        int functionId = GetFunctionId(true);
        GBattlePassMainConfig config = GBattlePassMainConfig.getG(functionId);
        if (config == null)
        {
            return -1;
        }
        return config.vipPackFunctionId;
    }

    // 跨阶段的记录打点 跨几个阶段记录几次
    private void LogScorePhaseFinish(int functionId, long lastStarNum, long totalStarNum)
    {
            var lastStage = GetStageIdByStarNum(functionId, lastStarNum);
            var stage = GetStageIdByStarNum(functionId, totalStarNum);
            GBattlePassStageRewardConfig.getGDic().forEachValue(config =>
            {
                if (config.id == functionId && config.stageId > lastStage && config.stageId <= stage)
                {
                    PeltaLorLog.Instance.GpLogActivityScorePhaseFinish(functionId, config.stageId - 1);
                }
            });

            // 弥补最后一个阶段 上面补不了 下面的判断:上一档期分数小于最大分，现在的分数足够了
            SList<StageRewardItemData> dataList = GetStateRewardDataList(functionId);
            // Finishing the last stage doesn't change the stage id (35 → 60 stays at 3), so the
            // loop above logs nothing for it. This block logs it when the old total was below the
            // final end and the new total reaches it.
            if (stage == dataList.Count)
            {
                StageRewardItemData lastStageData = dataList[dataList.Count - 1];
                int maxStarNum = lastStageData.LastMaxStarNum + lastStageData.NeedStarNum;
                if (maxStarNum > lastStarNum && maxStarNum <= totalStarNum)
                {
                    PeltaLorLog.Instance.GpLogActivityScorePhaseFinish(functionId, stage);
                }
            }
    }

    /// <summary>
    /// Stages are looked up as 1 to the stage count, so this assumes stageIds run from 1 without
    /// gaps. VIP-track rewards count only after VIP is bought. A claimable special box counts as
    /// well. Ids of 0 or less, such as GetFunctionId's -1, return false.
    /// </summary>
    public bool CheckHasCanReceiveReward(int functionId) //检测红点
    {
        if (functionId <= 0)
        {
            return false;
        }

        bool hasCanReceive = false;
        bool isVip = IsVip(functionId);
        for (int i = 0; i < GetStateRewardDataList(functionId).Count; i++)
        {
            StageRewardItemData item = GetStageRewardItemData(functionId, i + 1);
            if (item.NormalState == StateRewardState.Unlock)
            {
                hasCanReceive = true;
                break;
            }
            if (isVip)
            {
                if (item.VipState == StateRewardState.Unlock)
                {
                    hasCanReceive = true;
                    break;
                }
            }
        }
        
        if (!hasCanReceive)
        {
            hasCanReceive = CheckHasCanReceiveSpecialReward(functionId) != -1;
        }
        
        return hasCanReceive;
    }

    /// <summary>
    /// Returns false for every argument.
    /// </summary>
    public bool IsVipByRewardType(int configID, BattlePassRewardType rewardType)
    {
        return false;
    }

    // 缓存配置
    private IntObjectMap<SList<StageRewardItemData>> _stateRewardItemDataDic = new IntObjectMap<SList<StageRewardItemData>>();
    private IntObjectMap<IntObjectMap<StageRewardItemData>> _stateRewardItemMap = new IntObjectMap<IntObjectMap<StageRewardItemData>>();
    
    // 缓存每个活动开始的分数(进度条动画用)
    public IntLongMap CacheStartNumMap = new IntLongMap();
}
