/*
 * Keeps each player's DLC building state in _d.dlcs, which maps a dlc id to a DlcItemData, and
 * runs unlocking, building tasks, item skins, level tickets and purchase results against it.
 * InitDlcBuilding is the get-or-create entry point that most task and skin methods go through.
 * CompleteBuildTask checks and spends currency, then moves a task from acceptTasks to completeSets
 * and calls onCompleteBuildingTask. That method pushes scene actions onto _taskActionDataList, and
 * tryExcuteNextTask runs them one at a time, each resuming the queue through
 * completeOneBuildingTaskActionRunning. setData has to run before any method that touches _d, and
 * a dlc entry has to exist before its task, skin or ticket methods are used.
 */
using GamePlus.bean;
using ShineEngine;
using System;
using TriPeaks;
using GamePlus.ThinkingData;
using GamePlus.Analysis;
using GameData;
using Logic.UI.UIMainPanel;
using Logic.UI.Compass;
using Logic.UI.CheckPoint;
using TriPeaks.Global;
using Logic.SceneControl.Control.BuildNew;

public class DlcPart:PlayerBasePart
{
    /// <summary>
    /// Set in setMe to the same player object as me, cast to HPlayer so that hrole, hbag, dlc,
    /// building, advertise and dispatch can be reached.
    /// </summary>
    public HPlayer hme;
    /// <summary>
    /// Assigned in setData. Its dlcs map is the only store of per-dlc progress that every method
    /// here reads and writes, so it is null until setData has run.
    /// </summary>
    DlcPartData _d;

    public override void setMe(Player player)
    {
        // The base call runs first so that me is assigned before it is cast into hme.
        base.setMe(player);
        hme = (HPlayer)this.me;
    }

    public override void setData(BaseData data)
    {
        base.setData(data);
        // The cast assumes the framework passes the DlcPartData built by createPartData or read
        // from save.
        _d = (DlcPartData)data;
    }
    public DlcPartData getHPartData()
    {
        return _d;
    }

    protected override BaseData createPartData()
    {
        return new DlcPartData();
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

    public override void construct(){
    }

    /// <summary>
    /// FIFO queue of pending scene actions. addBuildingTaskActio appends to the back and
    /// tryExcuteNextTask shifts from the front, so actions run in the order they were queued.
    /// </summary>
    private SList<BuildingTaskActionData> _taskActionDataList = new SList<BuildingTaskActionData>();
    /// <summary>
    /// Per-dlc task totals, filled lazily by DlcProgress. A value below 1 makes it count the task
    /// configs again.
    /// </summary>
    IntIntMap taskNumMap = new IntIntMap(); // 和 GBuildingDlcTaskConfig 同步

    protected override void beforeMakeData()
    {
    }

    public override void onFunctionOpen(int id)
    {
        // Only the OPEN_DLC function id does anything here: it re-runs the free-trial unlock scan
        // as soon as the function opens.
        switch (id)
        {
            case RestConst.OPEN_DLC:
                {
                    checkDlcUnlock();
                }
                break;
        }
    }

    public override void onFunctionClose(int id)
    {
    }

    /// <summary>
    /// Grants free-trial dlcs. It returns at once when the DLC function is closed; otherwise it
    /// builds every config that is freeTrial, not yet in dlcs and whose unlockLv is at most the
    /// current normal level. Example: level 12 against unlockLv 10 creates the building, while
    /// unlockLv 15 waits for a later call.
    /// </summary>
    public void checkDlcUnlock() 
    {
        if (!me.func.isFunctionOpen(RestConst.OPEN_DLC))
        {
            return;
        }
        int curLevelLevel = hme.hrole.getNormalLeveLevel();
        GDlcBuildingConfig.getGDic().forEachValue((v) =>
        {
            // The contains check keeps an existing entry's progress from being rebuilt, since
            // InitDlcBuilding would only return it anyway.
            if (!_d.dlcs.contains(v.id)&&v.freeTrial&& curLevelLevel >= v.unlockLv)
            {
                HGameC.player.dlc.InitDlcBuilding(v.id);
            }
        });
    }

    /// <summary>
    /// The order matters: windows close and the outer UI refreshes, then the data entry is created
    /// or fetched, then the scene room unlocks for a building that now has data.
    /// </summary>
    public void unlockDlc(int id)
    {
        Tripeaks.Utils.WinManager.Instance.CloseAll();
        HGameUI.gameOuter.RefreshDlcState();
        HGameC.player.dlc.InitDlcBuilding(id);
        Singleton<DlcControl>.Instance.UnlockDlcRoom(id);
    }

    /// <summary>
    /// With forceOffLine it applies the task locally first, and only if CompleteBuildTask succeeds
    /// does it queue offline work carrying taskId and args for later sync. Otherwise it only sends
    /// a request built from the task config's dlcId and args, and nothing changes locally here.
    /// </summary>
    public void executeCompleteBuildTask(int taskId, int args, bool forceOffLine = true)
    {
        if (forceOffLine)
        {
            if (CompleteBuildTask(taskId, args))
            {
                var offlineWork = new CompleteDlcBuildTaskCWData();
                offlineWork.dlcId = taskId;
                offlineWork.args = args;
                GameC.offline.addOfflineWork(offlineWork);
            }
            return;
        }
        else
        {
            CompleteDlcBuildingTaskRequest.create(GBuildingDlcTaskConfig.getG(taskId).dlcId, args).send();
            return;
        }
    }

    public void changeBuildingItemSkinForOffLine(int dlcId,int groupID, int itemID)
    {
        // Offline work is queued only when the local skin change succeeded, so a rejected change
        // is never synced.
        if (ChangeBuildingItemSkin(dlcId, groupID, itemID))
        {
            ChangeDlcBuildingItemSkinCWData offlineWork = new ChangeDlcBuildingItemSkinCWData();
            offlineWork.dlcId = dlcId;
            offlineWork.groupID = groupID;
            offlineWork.itemID = itemID;
            GameC.offline.addOfflineWork(offlineWork);
        }
    }



    /// <summary>
    /// Paid unlock through the shop item in rmbShopId. The callback gets the purchase result flag,
    /// but an unknown dlc id returns before the purchase starts and never invokes the callback.
    /// Granting the building happens in endCharge.
    /// </summary>
    public void UnlockDlc(int dlcId,Action<bool> callback)
    {
        GDlcBuildingConfig bdConfig = GDlcBuildingConfig.getG(dlcId);
        if (bdConfig == null)
        {
            UnityEngine.Debug.LogWarning(string.Format("1不存在的dlc {0}", dlcId));
            return;
        }
        HGameC.purchase.Purchase(bdConfig.rmbShopId, (result) => {
            callback?.Invoke(result.Result);
            },dlcId,RestConst.SHOP_TYPE_DLC, (RestConst.OPEN_DLC).ToString());
    }

    /// <summary>
    /// 购买dlc，花费幸运币
    /// </summary>
    /// <param name="dlcId"></param>
    public void UnlockDlcClover(int dlcId)
    {
        GDlcBuildingConfig bdConfig = GDlcBuildingConfig.getG(dlcId);
        if (bdConfig == null)
        {
            UnityEngine.Debug.LogWarning(string.Format("2不存在的dlc {0}", dlcId));
            return;
        }

        // Only the request is sent. No local data changes in this method.
        BuyDlcBuildingRequest.create(dlcId).send();
    }


    /// <summary>
    /// 购买dlc，直接购买，不走充值流程
    /// </summary>
    /// <param name="dlcId"></param>
    public void UnlockDlcFree(int dlcId)
    {
        GDlcBuildingConfig bdConfig = GDlcBuildingConfig.getG(dlcId);
        if (bdConfig == null)
        {
            UnityEngine.Debug.LogWarning(string.Format("2不存在的dlc {0}", dlcId));
            return;
        }

        // As with the clover purchase, no local state changes here. This method only checks that
        // the config exists and sends the request.
        UnlockDlcRequest.create(dlcId).send();
    }

    /// <summary>
    /// Requires both a config and an existing dlc entry, because tickets can only be added to an
    /// unlocked building. The ticket count itself is raised in endCharge under SHOP_TYPE_DLCTICKET.
    /// </summary>
    public void BuyTicket(int dlcId)
    {
        GDlcBuildingConfig bdConfig = GDlcBuildingConfig.getG(dlcId);
        if (bdConfig == null)
        {
            UnityEngine.Debug.LogWarning(string.Format("3不存在的dlc {0}", dlcId));
            return;
        }
        var data = _d.dlcs.get(dlcId);
        if (data == null)
        {
            UnityEngine.Debug.LogWarning(string.Format("未解锁的dlc {0}", dlcId));
            return;
        }

        HGameC.purchase.Purchase(bdConfig.ticketShopId, null, dlcId, RestConst.SHOP_TYPE_DLC, (RestConst.OPEN_DLC).ToString());
    }

    /// <summary>
    /// Three states: no entry means locked, a claimed final reward means finished, and anything in
    /// between means unlocked.
    /// </summary>
    public int DlcStatus(int dlcId)
    {
        var data = _d.dlcs.get(dlcId);
        if (data == null)
        {
            return DlcConstData.DlcLockState;
        }
        if (data.rewarded)
        {
            return DlcConstData.DlcFinishState;
        }
        return DlcConstData.DlcUnlockState;
    }

    /// <summary>
    /// Returns completed tasks divided by the dlc's total task configs, rounded to two decimals, or
    /// 1.0 once the reward is claimed. The caller must make sure the dlc entry exists, because data
    /// is read without a null check.
    /// </summary>
    public double DlcProgress(int dlcId)
    {
        var data = _d.dlcs.get(dlcId);
        var bdConfig = GDlcBuildingConfig.getG(dlcId);
        if (data.rewarded)
        {
            return 1.0;
        }

        // The total is computed only once per dlc, by scanning every GBuildingDlcTaskConfig for a
        // matching dlcId, and then cached in taskNumMap.
        int taskNum = taskNumMap.get(dlcId);
        if (taskNum < 1)
        {
            var tasksConfigs = GBuildingDlcTaskConfig.getGDic().getValueArr();
            int count = 0;
            foreach (var config in tasksConfigs)
            {
                if (config.dlcId == dlcId)
                {
                    count++;
                }
            }
            taskNum = count;
            taskNumMap.put(dlcId, count);
        }
        // Example: 3 completed out of 7 tasks gives 0.428..., which rounds to 0.43.
        return System.Math.Round(data.completeSets.length() * 1.0 / taskNum, 2);
    }

    public DlcItemData InitDlcBuilding(int dlcId)
    {
        // The two save flags are written on every call, before the dlc entry is created or
        // fetched, so the unlock view counts as shown and the unlock animation as not yet played.
        HGameC.playerSave.setBool(ConstData.DlcUnLockViewShow_ + dlcId.ToString(), true);//打开过dlc任务界面则默认已展示过解锁界面
        HGameC.playerSave.setBool(ConstData.DlcUnLockAnimShow_ + dlcId.ToString(), false);//dlc任务界面也默认解锁动画没有播放过
        GDlcBuildingConfig bdConfig = GDlcBuildingConfig.getG(dlcId);
        // Uses the config's freeTrial flag, so dlcs reached through this overload start as trials
        // when their config says so.
        return InitDlcBuilding(dlcId, bdConfig.freeTrial);
    }
    /// <summary>
    /// Get-or-create. A new entry is built with the given freeTrial and announced with DLC_UNLOCK;
    /// an existing entry is returned as is, keeping its own freeTrial value. Either way the scene
    /// room is unlocked and newly eligible tasks are accepted, which is why clearGarbage,
    /// ChangeBuildingItemSkin and OnRefreshBuildingItemSKin call it with false just to fetch data.
    /// </summary>
    public DlcItemData InitDlcBuilding(int dlcId,bool freeTrial)
    {
        var config = GDlcBuildingConfig.getG(dlcId);
        if (config == null)
        {
            me.errorLog("4不存在的dlc", dlcId);
            return null;
        }
        DlcItemData data;
        if (_d.dlcs.get(dlcId) == null)
        {
            data = MakeDlc(dlcId, freeTrial);
            // DLC_UNLOCK is dispatched only on first creation, not on later fetches.
            hme.dispatch(HGameEventC.DLC_UNLOCK, dlcId);
        }
        else
        {
            data = _d.dlcs.get(dlcId);
        }
        // Maps the building id to its scene room and unlocks that room each time, including for
        // entries that already existed.
        Singleton<BuildNewControl>.Instance.UnLockRoomById(Singleton<DlcControl>.Instance.GetDlcSceneRoomId(data.buildID));
        refreshTaskIDs(dlcId);
        return data;
    }

    

    /// <summary>
    /// Builds a fresh entry from GDlcBuildingConfig: starting level, starting task and unlock
    /// ticket count, zero coins and empty task and item sets. It stores the entry in dlcs before
    /// returning, so later lookups see it at once.
    /// </summary>
    private DlcItemData MakeDlc(int dlcId,bool freeTrial)
    {
        GDlcBuildingConfig buildingConfig = GDlcBuildingConfig.getG(dlcId);

        DlcItemData data = new DlcItemData();
        data.id = dlcId;
        data.coinNum = 0;
        data.lvId = buildingConfig.startLv;
        data.taskId = buildingConfig.startTask;
        data.buildingDO = new BuildingData();
        data.buildingDO.buildID = buildingConfig.buildId;
        data.unlockItemSets = new IntSet();
        data.buildID = buildingConfig.buildId;
        data.ticket = buildingConfig.unlockTicket;
        data.acceptTasks = new IntIntMap(); //已接取的任务列表
        data.completeSets = new IntSet(); //完成的任务列表
        
        data.freeTrial = freeTrial;
        data.createTime = me.getTimeMillis();
        var bdMainConfig = GBuildingMainConfig.getG(buildingConfig.buildId);
        // Every garbage id listed for the building in GBuildingMainConfig starts out present;
        // clearGarbage removes them later as task actions run.
        for (int i = 0; i < bdMainConfig.garbageIDs.Length; i++)
        {
            data.buildingDO.garbageSets.add(bdMainConfig.garbageIDs[i]);
        }
        _d.dlcs.put(dlcId, data);
        return data;
    }

    /// <summary>
    /// Completes one step of an accepted task. acceptTasks maps task id to the current step index,
    /// and costStar[step] is the clover price of that step. Every check runs before any currency is
    /// spent, so a false return leaves currencies and data unchanged. On success it may charge
    /// gold, applies the chosen item, spends clover, advances or finishes the task, grants the step
    /// reward, queues scene actions and accepts follow-up tasks.
    /// </summary>
    public bool CompleteBuildTask(int taskId,int selectItemID)
    {
        var config = GBuildingDlcTaskConfig.getG(taskId);
        if (config == null)
        {
            me.warnLog("dlc任务配置不存在", taskId);
            return false;
        }
        int dlcId = config.dlcId;
        var data = _d.dlcs.get(dlcId);
        if (data == null)
        {
            me.warnLog("dlc建筑没有初始化", dlcId);
            return false;
        }
        if (!data.acceptTasks.contains(taskId))
        {
            me.warnLog("任务列表不包含此任务", taskId);
            return false;
        }
        // 1 判断星星数量
        var taskIndex = data.acceptTasks.get(taskId);
        // Clover is only checked here. It is spent further down, after the optional item purchase,
        // so a gold failure costs nothing.
        if (!me.role.hasCurrency(RestConst.PROP_CLOVER, config.costStar[taskIndex]))
        {
            me.warnLog("完成dlc城建任务时，星星不足", taskId);
            return false;
        }

        // 3 判断物品解锁随机库是否有此物
        if (taskIndex < config.unlockItemGroupID.Length)
        {
            // 解锁物品组
            int unlockToGroup = config.unlockItemGroupID[taskIndex];
            // Only steps whose index falls inside unlockItemGroupID involve choosing an item. For
            // those, selectItemID must be one of the target group's buildingItemIDs, and -1 is
            // rejected as "no selection".
            GBuildingItemGroupConfig buildGroup = GBuildingItemGroupConfig.getG(data.buildID, unlockToGroup);
            if (buildGroup == null)
            {
                me.warnLog("dlc没有此物品组");
                return false;
            }

            if (selectItemID == -1)
            {
                me.warnLog("dlc selectItemID必须有值");
                return false;
            }

            var isGroupExistItem = false;
            for (int i = 0; i < buildGroup.buildingItemIDs.Length; i++)
            {
                if (buildGroup.buildingItemIDs[i] == selectItemID)
                {
                    isGroupExistItem = true;
                    break;
                }
            }
            if (!isGroupExistItem)
            {
                me.warnLog("dlc 物品组里找不到此物品", selectItemID);
                return false;
            }


            // 4 判断金币是否足够

            string buyType = "free";
            int numChange = 0;
            float valueChange = 0;
            // The gold balance is captured before any spending so the analytics event reports the
            // balance as it was before the purchase.
            long currentGold = me.role.getCurrency(RestConst.PROP_GOLD);
            float remainGoldbeforeF = HGameC.playerUtil.GetGoldValue(currentGold);
            // An item the player already unlocked can be placed again at no cost.
            if (!data.unlockItemSets.contains(selectItemID))
            {
                // 判断能不能花钱解锁
                var unlockItemCost = GBuildingItemConfig.getG(selectItemID).taskCost;
                // The price is the selected item's taskCost plus the taskCost of the item at the
                // same position in each related group. Example: the selected item sits at index 2
                // and costs 100, and the related groups hold items at index 2 costing 50 and 30,
                // so the total is 180. A related group with fewer than 3 items adds nothing.
                var index = -1;
                for (int i = 0; i < buildGroup.buildingItemIDs.Length; i++)
                {
                    if (buildGroup.buildingItemIDs[i] == selectItemID)
                    {
                        index = i;
                        break;
                    }
                }
                if (index != -1)
                {
                    for (int i = 0; i < buildGroup.relationIDs.Length; i++)
                    {
                        var tempBuildGroup = GBuildingItemGroupConfig.getG(data.buildID, buildGroup.relationIDs[i]);
                        if (index < tempBuildGroup.buildingItemIDs.Length)
                        {
                            var tempItemConfig = GBuildingItemConfig.getG(tempBuildGroup.buildingItemIDs[index]);
                            unlockItemCost += tempItemConfig.taskCost;
                        }
                    }
                }
                // Items priced as ads skip the gold charge entirely and are only tagged "ad" for
                // analytics.
                if (isVideo(GBuildingItemConfig.getG(selectItemID)))
                {
                    buyType = "ad";
                }
                else if (unlockItemCost > 0)
                {
                    // Gold is checked before it is spent, so when the player can't pay the method
                    // returns with nothing changed.
                    if (!me.role.hasCurrency(RestConst.PROP_GOLD, unlockItemCost))
                    {
                        me.warnLog("完成城建任务时，金币不足");
                        return false;
                    }
                    me.role.costCurrency(RestConst.PROP_GOLD, unlockItemCost, 140);
                    buyType = "gold";
                    numChange = unlockItemCost;
                    valueChange = HGameC.playerUtil.GetGoldValue(unlockItemCost);
                }
            }


            // 5 更换物品
            data.buildingDO.buildingGroupMap.put(unlockToGroup, selectItemID);
            // The group map is written before the refresh event so listeners read the new item.
            // UnlockBuildingItem then records the item as owned and may add prosperity.
            OnRefreshBuildingItemSKin(dlcId, unlockToGroup);
            UnlockBuildingItem(data, selectItemID);

            // is_first_buy is always 1 on this path, while ChangeBuildingItemSkin logs the same
            // event with 0.
            EventLog log = EventTracker.Instance().Add("room_id", data.buildID)
                .Add("room_group_id", unlockToGroup)
                .Add("room_item_id", selectItemID)
                .Add("is_first_buy",1)
                .Add("first_clover_change", config.costStar[taskIndex])
                .Add("buy_type", buyType)
                .Add("num_change", numChange)
                .Add("value_change", valueChange)
                .Add("remain_gold_num_before", currentGold)
                .Add("remain_gold_value_before", remainGoldbeforeF);
            log.LogEventThinkData(AnalysisEventName.BuyBuildSkin);
        }


        // From here on the step always succeeds. Non-item steps reach this point straight after
        // the clover check.
        ShineEngine.Ctrl.localLog("完成一个dlc城建任务", data.id, taskId, selectItemID);
        // 任务完成事件
        me.quest.taskEvent(EventConst.EventType_BuildingTask);

        // 6 减少任务星星数
        me.role.costCurrency(RestConst.PROP_CLOVER, config.costStar[taskIndex], 140);
        // data.taskId keeps the last task worked on, and _curTaskId is read by the
        // BUILDING_TASK_COMPLETE action to decide whether a room-completed panel shows.
        data.taskId = taskId;
        _curTaskId = taskId;
        // Example: a task with costStar of length 3 finishing step 2 gets nextIndex 3 and moves to
        // completeSets; finishing step 0 stores 1 as its new step.
        int nextIndex = taskIndex + 1;
        // 7 更新任务进度
        if (nextIndex >= config.costStar.Length)
        {
            data.acceptTasks.remove(config.id);
            data.completeSets.add(config.id);
        }
        else
        {
            data.acceptTasks.put(config.id, nextIndex);
        }
        

        // 8 结算任务奖励
        if (taskIndex < config.giftReward.Length)
        {
            // The reward id is also kept in _curRewardId so the BUILDING_TASK_COMPLETE action can
            // show the reward panel later.
            _curRewardId = config.giftReward[taskIndex];
            me.bag.addReward(_curRewardId, 计费点.dlcTask);
        }

        // 9 通知任务完成
        onCompleteBuildingTask(dlcId, config.id, nextIndex);
        // onCompleteBuildingTask has already queued the scene actions above. This block applies
        // the same step's completeActions to data right away, such as clearing garbage, but only
        // when the config lists at least one building id and the step index is in range for both
        // arrays.
        if (taskIndex >= 0 && taskIndex < config.completeActions.Length&&config.buildingID2s.Length>0&&taskIndex< config.buildingID2s.Length)
        {
            var actions = config.completeActions[taskIndex];
            foreach (var action in actions)
            {
                DoOneTaskCompleteAction(config.dlcId, action);
            }
        }

        // Run after the task is moved, so tasks whose preTaskIDs are now all complete get accepted
        // at step 0 in the same call.
        refreshTaskIDs(data.id);

        //dlc没有任务时转为正式
        if (data.acceptTasks.length() == 0)
        {
            // With no accepted task left, the dlc stops being a trial and the prosperity withheld
            // during the trial is granted.
            freeToOfficial(data);
        }


        // The room task red point is refreshed on every successful step.
        GameC.redPoint.refreshOne(RedPointFunction.ROOM_TASK);
        return true;
    }

    /// <summary>
    /// Does nothing for non-trial dlcs. For a trial, it grants the prosperity of every unlocked
    /// item, which UnlockBuildingItem withheld while freeTrial was true, then clears the flag so
    /// later unlocks pay prosperity straight away.
    /// </summary>
    void freeToOfficial(DlcItemData data)
    {
        if (!data.freeTrial)
        {
            return;
        }
        data.unlockItemSets.forEach((v) =>
        {
            var itemConfig = GBuildingItemConfig.getG(v);
            hme.hrole.addCurrency(RestConst.PROP_PROSPERITY, itemConfig.prosperity, CostCurrencyType.BUILDING_UPLEVEL);
        });
        data.freeTrial = false;
    }

    /// <summary>
    /// An item counts as video-priced when the first element of its cost array equals RestConst.AD.
    /// A null or empty cost array means it does not.
    /// </summary>
    public bool isVideo(GBuildingItemConfig itemConfig)
    {
        var item = getBuildingItemCost(itemConfig);
        return item != null && item.Length > 0 && item[0] == RestConst.AD;
    }

    /// <summary>
    /// 随机流派取配置，默认取主题
    /// </summary>
    /// <param name="buildingItemConfig"></param>
    /// <returns></returns>
    public int[] getBuildingItemCost(GBuildingItemConfig buildingItemConfig)
    {
        // An adLayerType of 0 falls back to the role's campaign type, so every player resolves to
        // some layer key before the config lookup.
        int adLayerType = hme.advertise.getHPartData().adLayerType;
        if (adLayerType == 0)
        {
            adLayerType = hme.hrole.getCampaignType();
        }
        int[] cost = buildingItemConfig.getAdLayerTypeCost(adLayerType);
        if (cost == null)
        {
            return null;
        }
        return cost;
    }

    /// <summary>
    /// Fails with result(false) when the dlc is missing, already rewarded or still has accepted
    /// tasks. On success it queues offline work, sets rewarded before adding the reward so a second
    /// call hits the rewarded check, and reports true.
    /// </summary>
    public void claimReward(int dlcId,Action<bool> result=null)
    {
        var dlcData = _d.dlcs.get(dlcId);
        if (dlcData == null)
        {
            me.warnLog("领取dlc完成奖励失败,不存在的dlc", dlcId);
            if (result != null)
            {
                result(false);
            }
            return;
        }
        if (dlcData.rewarded)
        {
            me.warnLog("领取dlc完成奖励失败,奖励已经领取过");
            if (result != null)
            {
                result(false);
            }
            return;
        }
        // An empty acceptTasks is taken to mean every task is done, the same condition that ends a
        // free trial in CompleteBuildTask.
        if (dlcData.acceptTasks.length() > 0)
        {
            me.debugLog("领取dlc完成奖励失败,任务没有全部完成");
            if (result != null)
            {
                result(false);
            }
            return;
        }

        var d = new ClainDlcRewardCWData();
        d.dlcId = dlcId;
        GameC.offline.addOfflineWork(d);
        dlcData.rewarded = true;
        var config = GDlcBuildingConfig.getG(dlcId);
        hme.hbag.addReward(config.reward, 计费点.dlcReward);
        if (result != null)
        {
            result(true);
        }
    }

    /// <summary>
    /// args[0] is the action type and only CLEAR_GARBAGES is handled; any other type is ignored.
    /// The remaining entries are garbage ids. Example: [CLEAR_GARBAGES, 5, 7] clears garbage 5 and
    /// 7. A clear action with no ids returns quietly.
    /// </summary>
    public void DoOneTaskCompleteAction(int dlcId, int[] args)
    {
        if (args.Length < 1)
        {
            me.warnLog("dlc任务完成时参数错误");
            return;
        }
        if (args[0] == RestConst.CLEAR_GARBAGES)
        {
            if (args.Length < 2)
            {
                return;
            }
            IntSet ids = new IntSet(args.Length - 1);
            for (int i = 1; i < args.Length; i++)
            {                
                ids.add(args[i]);
            }
            clearGarbage(dlcId, ids);
        }
    }

    /// <summary>
    /// Fetches the entry through InitDlcBuilding with freeTrial false, which creates it if absent.
    /// It then removes each id from the building's garbage set, where unknown ids are simply not
    /// found, and sends the whole set to listeners.
    /// </summary>
    void clearGarbage(int dlcId,IntSet ids)
    {
        var data = InitDlcBuilding(dlcId,false);
        if (data == null)
        {
            hme.warnLog("dlc垃圾清理失败");
            return;
        }
        BuildingData bdData = data.buildingDO;
        ids.forEachS((k) =>
        {
            bdData.garbageSets.remove(k);
        });
        hme.dispatch(HGameEventC.DLC_GARBAGE_CLEAN, ids);
    }

    /// <summary>
    /// Unlocking an item that is already owned is a no-op. A new item is recorded and announced;
    /// prosperity and its analytics event happen only outside a free trial, because freeToOfficial
    /// pays the trial's share later.
    /// </summary>
    public void UnlockBuildingItem(DlcItemData dlcItemData, int selectItemID)
    {
        if (!dlcItemData.unlockItemSets.contains(selectItemID))
        {
            dlcItemData.unlockItemSets.add(selectItemID);
            hme.dispatch(HGameEventC.DLC_UNLOCK_ITEM, selectItemID);
            var itemConfig = GBuildingItemConfig.getG(selectItemID);
            if (!dlcItemData.freeTrial)
            {
                hme.hrole.addCurrency(RestConst.PROP_PROSPERITY, itemConfig.prosperity, CostCurrencyType.BUILDING_UPLEVEL);
                EventLog log=EventTracker.Instance().Add("prosperity_scene", 1)
                    .Add("prosperity_num_change",itemConfig.prosperity)
                    .Add("prosperity_level",hme.building.getHPartData().curProsperityLv);
                log.LogEventThinkData(AnalysisEventName.AddSceneProsperity);
            }
        }
    }

    /// <summary>
    /// 已经经验证过参数，可以修改皮肤
    /// </summary>
    /// <param name="groupID"></param>
    /// <param name="itemID"></param>
    public bool ChangeBuildingItemSkin(int dlcId,int groupID, int itemID)
    {
        // The skin change charges only for items not yet unlocked. The entry is fetched through
        // get-or-create, so the building data should exist even when the dlc was never opened
        // before.
        var dlcConfig = GDlcBuildingConfig.getG(dlcId);
        var data = InitDlcBuilding(dlcId, false);
        BuildingData bdData = data.buildingDO;
        if (bdData == null)
        {
            me.warnLog("dlc变更多城建皮肤时，参数异常", dlcId);
            return false;
        }
        GBuildingItemGroupConfig buildGroup = GBuildingItemGroupConfig.getG(bdData.buildID, groupID);
        if (buildGroup == null)
        {
            me.warnLog("dlc变更城建皮肤时，物品配置为空");
            return false;
        }
        // itemID must be one of the group's buildingItemIDs, otherwise the change is refused
        // before anything is charged.
        var isGroupExistItem = false;
        for (int i = 0; i < buildGroup.buildingItemIDs.Length; i++)
        {
            if (buildGroup.buildingItemIDs[i] == itemID)
            {
                isGroupExistItem = true;
                break;
            }
        }
        if (!isGroupExistItem)
        {
            me.warnLog("dlc变更城建皮肤时，相同的物品id");
            return false;
        }


        // A stored item of 0 means the group has never had an item placed. A skin change can only
        // swap an existing item, never place the first one; that is left to the task flow.
        int oldItemID = bdData.buildingGroupMap.get(groupID);
        if (oldItemID == 0)
        {
            me.warnLog("dlc变更城建皮肤时，选择的物品id不存在");
            return false;
        }
        if (oldItemID == itemID)
        {
            me.warnLog("dlc变更城建皮肤时，选择的物品id相同");
            return false;
        }



        bool isBuy = false;
        // isBuy marks a first-time purchase for the ChangeBuildSkin event. Items whose skinType is
        // SKIN_TYPE_MUST unlock without any charge.
        if (!data.unlockItemSets.contains(itemID))
        {
            isBuy = true;
            string buyType = "free";
            int numChange = 0;
            float valueChange = 0;
            long currentGold = me.role.getCurrency(RestConst.PROP_GOLD);
            float remainGoldbeforeF = HGameC.playerUtil.GetGoldValue(currentGold);
            GBuildingItemConfig itemCfg = GBuildingItemConfig.getG(itemID);
            if (itemCfg.skinType!=GBuildingItemConfig.SKIN_TYPE_MUST)
            {
                //判断能不能花钱解锁
                // 随机流派取花费，默认取主题
                int[] buildingSkinCost = hme.building.getBuildingItemCost(itemCfg);
                // The cost array layout used here is [0] price type, [1] currency id, [2] amount.
                // Example: {COST_TYPE_CURRENCY, PROP_GOLD, 200} charges 200 gold plus the
                // same-index items of related groups.
                if (buildingSkinCost != null && buildingSkinCost.Length > 0)
                {
                    if (buildingSkinCost[0] == RestConst.COST_TYPE_CURRENCY)
                    {
                        // The amount starts from the item's own price and then adds the price of
                        // the item at the same index in each related group. Related items with no
                        // cost array add nothing.
                        int costValue = buildingSkinCost[2];
                        var index = -1;
                        for (int i = 0; i < buildGroup.buildingItemIDs.Length; i++)
                        {
                            if (buildGroup.buildingItemIDs[i] == itemID)
                            {
                                index = i;
                                break;
                            }
                        }
                        if (index != -1)
                        {
                            for (int i = 0; i < buildGroup.relationIDs.Length; i++)
                            {
                                var tempBuildGroup = GBuildingItemGroupConfig.getG(data.buildID, buildGroup.relationIDs[i]);
                                if (index < tempBuildGroup.buildingItemIDs.Length)
                                {
                                    var tempItemConfig = GBuildingItemConfig.getG(tempBuildGroup.buildingItemIDs[index]);
                                    var tempBuildingSkinCost = hme.building.getBuildingItemCost(tempItemConfig);
                                    if(tempBuildingSkinCost!=null)
                                    {
                                        costValue += tempBuildingSkinCost[2];
                                    }
                                }
                            }
                        }
                        // The combined amount is checked against the balance before anything is
                        // deducted, so a failure leaves the balance unchanged.
                        if (!me.role.hasCurrency(buildingSkinCost[1], costValue))
                        {
                            me.warnLog("dlc变更城建皮肤时，钱不够", me.role.getCurrency(buildingSkinCost[1]), costValue);
                            return false;
                        }

                        // The deduction happens even for an amount of 0, but the analytics type
                        // and amounts are filled in only when the charge is positive and the
                        // currency is gold or clover.
                        me.role.costCurrency(buildingSkinCost[1], costValue, CostCurrencyType.BUILDING_UPGRADE);
                        if (costValue > 0)
                        {
                            if (buildingSkinCost[1] == RestConst.PROP_GOLD)
                            {
                                buyType = "gold";
                                numChange = costValue;
                                valueChange = HGameC.playerUtil.GetGoldValue(costValue);
                            }
                            else if (buildingSkinCost[1] == RestConst.PROP_CLOVER)
                            {
                                buyType = "clover";
                                numChange = costValue;
                            }
                        }
                    }
                    else if (buildingSkinCost[0] == RestConst.AD)
                    {
                        // Ad-priced skins are unlocked without any currency check and only tagged
                        // for analytics.
                        buyType = "ad";
                    }
                }
            }

            // The item is recorded as owned only after payment, so a failed charge never unlocks
            // it.
            UnlockBuildingItem(data, itemID);

            EventLog log = EventTracker.Instance().Add("room_id", data.buildingDO.buildID)
                .Add("room_group_id", groupID)
                .Add("room_item_id", itemID)
                .Add("is_first_buy", 0)
                .Add("first_clover_change", 0)
                .Add("buy_type", buyType)
                .Add("num_change", numChange)
                .Add("value_change", valueChange)
                .Add("remain_gold_num_before", currentGold)
                .Add("remain_gold_value_before", remainGoldbeforeF);
            log.LogEventThinkData(AnalysisEventName.BuyBuildSkin);
        }

        // Logged for every successful change, bought or not, with is_buy telling the two apart.
        EventLog log1 = EventTracker.Instance().Add("room_id", data.buildingDO.buildID)
            .Add("room_group_id", groupID)
            .Add("room_item_id",itemID)
            .Add("is_buy", isBuy ? 1 : 0);
        log1.LogEventThinkData(AnalysisEventName.ChangeBuildSkin);
        // 更换了皮肤
        bdData.buildingGroupMap.put(groupID, itemID);
        // 刷新建筑状态
        me.debugLog("dlc变更城建皮肤时，更换了一个建筑皮肤", bdData.buildID, groupID, itemID);
        // The map is updated before the refresh, so listeners see the new item id.
        OnRefreshBuildingItemSKin(dlcId, groupID);
        return true;
    }

    

    /// <summary>
    /// needReset is true when the group has no item in the building's map, telling listeners to
    /// reset that group rather than swap its skin. The entry comes from get-or-create, so the data
    /// is never missing here.
    /// </summary>
    public void OnRefreshBuildingItemSKin(int dlcId, int group)
    {
        bool needReset = !InitDlcBuilding(dlcId,false).buildingDO.buildingGroupMap.contains(group);
        hme.dispatch(HGameEventC.DLC_REFRESH_ITEM_SKIN, new object[] { dlcId, group, needReset });
    }

    /// <summary>
    /// Accepts new tasks at step 0. It scans all task configs whose first buildingID2s entry
    /// matches this building, skips completed or already accepted ones, and accepts those with no
    /// preTaskIDs or with every preTaskID in completeSets. Example: task 3 needs [1,2] and only 1
    /// is complete, so it waits until task 2 completes. Returns the newly accepted ids, or null
    /// when the config or entry is missing.
    /// </summary>
    IntList refreshTaskIDs(int dlcId)
    {
        var bdConfig = GDlcBuildingConfig.getG(dlcId);
        if (bdConfig == null)
        {
            me.errorLog("5不存在的dlc", dlcId);
            return null;
        }
        var data = _d.dlcs.get(dlcId);
        if (data == null)
        {
            me.warnLog("dlc建筑没有初始化", dlcId);
            return null;
        }
        IntList changeTasks = new IntList();

        var taskConfigs = GBuildingDlcTaskConfig.getGDic().getValueArr();
        foreach (var taskConfig in taskConfigs)
        {
            if (taskConfig.buildingID2s[0] == data.buildID)
            {
                if (data.completeSets.contains(taskConfig.id))
                {
                    continue;
                }
                if (data.acceptTasks.contains(taskConfig.id))
                {
                    continue;
                }
                if (taskConfig.preTaskIDs.Length == 0)
                {
                    me.debugLog("dlc接收了一个初始任务", dlcId, taskConfig.id);
                    data.acceptTasks.put(taskConfig.id, 0);
                    changeTasks.add(taskConfig.id);
                }
                else
                {
                    bool isReset = true;
                    foreach (var preId in taskConfig.preTaskIDs)
                    {
                        if (!data.completeSets.contains(preId))
                        {
                            isReset = false;
                            break;
                        }
                    }
                    if (isReset)
                    {
                        me.debugLog("dlc接收了一个任务", dlcId, taskConfig.id);
                        data.acceptTasks.put(taskConfig.id, 0);
                        changeTasks.add(taskConfig.id);
                    }
                    
                }
            }
        }

        // The refresh event fires only when at least one task was newly accepted.
        if (changeTasks.length() > 0)
        {
            hme.dispatch(HGameEventC.DLC_TASK_REFRESH_ONE, null);
        }
        return changeTasks;
    }

    /// <summary>
    /// Each listed task is set to step 0, which also resets progress on a task that was already
    /// accepted.
    /// </summary>
    public void onAcceptBuildingTask(IntList taskIds, int dlcId)
    {
        var data = _d.dlcs.get(dlcId);
        if (data == null)
        {
            me.warnLog("dlc建筑没有初始化", dlcId);
            return;
        }
        for (int i = 0; i < taskIds.Count; i++)
        {
            int taskId = taskIds[i];
            data.acceptTasks.put(taskId, 0);
        }
        hme.dispatch(HGameEventC.DLC_TASK_REFRESH_ONE, null);
    }

    /// <summary>
    /// taskIndex is the step count after the completion. The method writes it to acceptTasks,
    /// queues the post action and complete actions of the step just finished, then queues
    /// BUILDING_TASK_COMPLETE last so it runs after them. A finished task is removed again and
    /// added to completeSets.
    /// </summary>
    public void onCompleteBuildingTask(int dlcId,int taskId,int taskIndex)
    {
        var data = _d.dlcs.get(dlcId);
        if (data == null)
        {
            me.warnLog("dlc建筑没有初始化", dlcId);
            return;
        }


        var taskConfig = GBuildingDlcTaskConfig.getG(taskId);
        var actionName = string.Format("room_{0}", taskConfig.buildingID2s[0]);
        // Example: building id 12 gives the action name "room_12" and the value 1012.
        long actionVal = 1000 + taskConfig.buildingID2s[0];
        FbEventLog.Instance.Log_fb_event(FbEventLog.EventName.SocialShare, actionName, actionVal.ToString());

        // The step index read for analytics falls back to a cost of 0 when it is outside costStar.
        var costIndex = data.acceptTasks.get(taskId);
        int currencyType = RestConst.PROP_CLOVER;
        int currencyValue = costIndex < taskConfig.costStar.Length ? taskConfig.costStar[costIndex] : 0;
        long currencyLast = me.role.getCurrency(currencyType);

        EventLog log = EventTracker.Instance().Add("Id", taskConfig.id.ToString())
            .Add("levelup_consume", currencyType + "," + currencyValue)
            .Add("remain_currency", currencyLast.ToString());
        log.LogEvent(EventTracker.AnalysisEventName.FinishBuildTask);

        // 更改了任务状态
        data.acceptTasks.put(taskId, taskIndex);

        // Post actions are indexed by the step just finished, taskIndex - 1. Example: taskIndex 1
        // uses postTaskActionId[0]. Without a post action only the UI count check runs.
        if (taskIndex - 1 < taskConfig.postTaskActionId.Length)
        {
            int finishPostActionId = taskConfig.postTaskActionId[taskIndex - 1];
            addBuildingTaskActio(RestConst.BUILDING_TASK_FINISH_POST_ACTION, finishPostActionId);
        }
        else
        {
            HGameUI.gameOuter.CheckUICount();
        }

        // The final step records the task as the last finished dlc task in player save and moves
        // it to completeSets.
        if (taskIndex >= taskConfig.costStar.Length)
        {
            HGameC.playerSave.setStringLong(ConstData.lastFinishDlcTask, taskId);
            data.acceptTasks.remove(taskId);
            data.completeSets.add(taskId);
        }

        // 执行状态完成的事件
        for (int i = taskIndex - 1; i >= 0 && i < taskIndex && i < taskConfig.completeActions.Length; i++)
        {
            // The loop body runs at most once, for i = taskIndex - 1. Each int of that step's
            // completeActions is queued as its own single-value action.
            var action = taskConfig.completeActions[i];
            for (int j = 0; j < action.Length; j++)
            {
                addBuildingTaskActio(action[j]);
            }
        }

        hme.dispatch(HGameEventC.DLC_TASK_REFRESH_ONE, null);
        // add action 
        addBuildingTaskActio(RestConst.BUILDING_TASK_COMPLETE, taskId);
        // 告诉角色控制器我要播任务 你去做你要做的事情
        Singleton<CharaterControl>.Instance.RefreshBuildTaskInitData(taskId, taskIndex);
    }
    

    /// <summary>
    /// args[0] becomes the action type and any further values become its args. A single value
    /// leaves args null. The queue is poked at once, so an idle queue starts running synchronously.
    /// </summary>
    void addBuildingTaskActio(params int[] args)
    {
        int[] argsArr = null;
        if (args.Length > 1)
        {
            argsArr = new int[args.Length - 1];
            for (int i = 1; i < args.Length; i++)
            {
                argsArr[i - 1] = args[i];
            }
        }
        BuildingTaskActionData actionData = new BuildingTaskActionData();
        actionData.type = args[0];
        actionData.args = argsArr;
        _taskActionDataList.add(actionData);
        tryExcuteNextTask();
    }

    /// <summary>
    /// True while one action is in progress. It blocks tryExcuteNextTask until
    /// completeOneBuildingTaskActionRunning clears it.
    /// </summary>
    private bool _buildingTaskActionRunning = false;

    /// <summary>
    /// Runs at most one action at a time. Every branch has to end with
    /// completeOneBuildingTaskActionRunning, either right away or in a callback, or the queue stays
    /// blocked. Actions that finish at once chain straight into the next through that call.
    /// </summary>
    void tryExcuteNextTask()
    {
        if (_buildingTaskActionRunning)
        {
            return;
        }
        if (_taskActionDataList.length() == 0)
        {
            return;
        }
        _buildingTaskActionRunning = true;
        BuildingTaskActionData data = _taskActionDataList.shift();
        int taskId;
        switch (data.type)
        {
            case RestConst.BUILDING_TASK_TRACE:
                {
                    // Touch input stays off and the UI stays hidden for args[0] time units of
                    // TimeDriver, then the queue resumes and touch is re-enabled.
                    GGameC.touch.SetBuildingAndUITouchEnableTwo(false);
                    HGameUI.gameOuter.HideAllUI();
                    TimeDriver.instance.setTimeOut(() =>
                    {
                        completeOneBuildingTaskActionRunning();
                        GGameC.touch.SetBuildingAndUITouchEnableTwo(true);
                    }
                    , data.args[0]);
                }
                break;
            case RestConst.BUILDING_TASK_WAIT_HIDE_BEFORE:
                {
                    // Enters the wait stage with the UI hidden and isOpenOutCot set.
                    // BUILDING_TASK_COMPLETE later turns the wait stage off again.
                    HGameUI.gameOuter.SetWaitStage(true);
                    HGameUI.gameOuter.HideAllUI();
                    HGameUI.gameOuter.isOpenOutCot = true;
                    completeOneBuildingTaskActionRunning();
                }
                break;
            case RestConst.BUILDING_TASK_ON_TASK_MAIN_UI:
                {
                    HGameC.player.dispatch(HGameEventC.HEVENT_DLC_PLAY_TASK_SHOW_MAIN_UI, null);
                    completeOneBuildingTaskActionRunning();
                }
                break;
            case RestConst.BUILDING_TASK_COMPLETE: // 其他的动作执行完了
                {
                    // Clears the in-task flag, ends dialog, re-enables building input and leaves
                    // the wait stage before resuming the queue. Because
                    // completeOneBuildingTaskActionRunning runs synchronously, any later queued
                    // action starts before the reward panels below open.
                    Singleton<BuildingTaskActionController>.Instance.isInTask = false;
                    Singleton<CharaterControlProxy>.Instance.EndDialog();
                    Singleton<BuildingInputSystem>.Instance.ForbidInput(false);
                    HGameUI.gameOuter.SetWaitStage(false);
                    completeOneBuildingTaskActionRunning();
                    HGameC.player.dispatch(HGameEventC.DLC_SHOW_MAIN_UI, null);
                    Singleton<DlcControl>.Instance.ResetDlcCameraSize();

                    //打开奖励界面
                    var roomCompletedIcon = "";
                    // The room-completed icon is used only when the config has one and the task's
                    // entry in acceptTasks reads 0. _curTaskId is then reset to -1, so the check
                    // runs once per completion.
                    if (_curTaskId != -1)
                    {
                        //弹出房间完成界面
                        var taskConfig = GBuildingDlcTaskConfig.getG(_curTaskId);
                        if (!string.IsNullOrEmpty(taskConfig.roomCompletedIcon) && _d.dlcs.get(taskConfig.dlcId).acceptTasks.get(taskConfig.id) == 0)
                        {
                            roomCompletedIcon = taskConfig.roomCompletedIcon;
                        }
                        _curTaskId = -1;
                    }

                    // 展示奖励
                    if (_curRewardId != -1)
                    {
                        // The reward panel opens first and the room-completed panel waits for it
                        // to hide. Without a reward, the room-completed panel opens straight away.
                        var config = RewardConfig.get(_curRewardId);
                        HGameUI.awesomeItem.Open2(true, config.getShowItems().clone());
                        _curRewardId = -1;
                        if (!string.IsNullOrEmpty(roomCompletedIcon))
                        {
                            HGameUI.awesomeItem.setHideOverCall(() =>
                            {
                                HGameUI.roomCompleted.Open(false, HRoomCompletedUI.RoomCompletedPlayType.CompletedDlcTask, roomCompletedIcon);
                            });
                        }
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(roomCompletedIcon))
                        {
                            HGameUI.roomCompleted.Open(false, HRoomCompletedUI.RoomCompletedPlayType.CompletedDlcTask, roomCompletedIcon);
                        }
                    }
                }
                break;
            case RestConst.BUILDING_TASK_FINISH_POST_ACTION:
                {
                    // The post-action id goes to BuildingTaskActionController, and the queue
                    // resumes only from its finish callback.
                    taskId = data.args[0];
                    Singleton<BuildingTaskActionController>.Instance.Excute(taskId, (id) =>
                    {
                        completeOneBuildingTaskActionRunning();
                    }, true, true);
                }
                break;
            // Unknown action types, including the single-value complete actions, are passed over
            // so the queue keeps moving.
            default:
                {
                    completeOneBuildingTaskActionRunning();
                }
                break;
        }
    }

    /// <summary>
    /// -1 means nothing is pending. CompleteBuildTask sets both fields and BUILDING_TASK_COMPLETE
    /// reads and resets them.
    /// </summary>
    private int _curRewardId = -1;
    private int _curTaskId = -1;
    public void completeOneBuildingTaskActionRunning()
    {
        _buildingTaskActionRunning = false;
        tryExcuteNextTask();
    }

    public void onDlcDataChange(DlcItemData data)
    {
        // Replaces the whole entry for that id, or adds it when absent.
        _d.dlcs.put(data.id, data);
    }

    /// <summary>
    /// Partial update: only strictly positive fields are copied, so 0 means "unchanged" and this
    /// path can never set coinNum, ticket or lvId to 0. An unknown id is logged and ignored.
    /// </summary>
    public void onDlcDataChange(DlcNewItemData data)
    {
        var dlcItemData = _d.dlcs.get(data.id);
        if (dlcItemData == null)
        {
            me.warnLog("不存在的dlc", data.id);
            return;
        }

        if (data.coinNum > 0)
        {
            dlcItemData.coinNum = data.coinNum;
        }
        if (data.ticket > 0)
        {
            dlcItemData.ticket = data.ticket;
        }
        if (data.lvId > 0)
        {
            dlcItemData.lvId = data.lvId;
        }
    }

    /// <summary>
    /// 计算一部分的皮肤花费
    /// </summary>
    /// <param name="buildingID"></param>
    /// <param name="itemGroupID"></param>
    /// <param name="itemID"></param>
    /// <returns></returns>
    public int[] countSkinCost(int buildingID, int itemGroupID, int itemID)
    {
        // Returns an ad-priced cost array as it is. Otherwise it returns a new three-element array
        // with the same type and currency, whose amount includes the same-index items of related
        // groups, leaving the config's own array unmodified. Example: own amount 100 plus related
        // 40 gives {type, currency, 140}. Returns null when the item has no cost.
        GBuildingItemGroupConfig buildGroup = GBuildingItemGroupConfig.getG(buildingID, itemGroupID);
        GBuildingItemConfig itemCfg = GBuildingItemConfig.getG(itemID);
        // 随机流派取价格，默认取当地流派
        int[] showCost = hme.building.getBuildingItemCost(itemCfg);

        if (showCost == null || showCost.Length == 0)
        {
            return null;
        }

        if (showCost[0] == RestConst.AD)
        {
            return showCost;
        }

        int[] newCost = new int[3];
        newCost[0] = showCost[0];
        newCost[1] = showCost[1];
        newCost[2] = showCost[2];
        var index = -1;
        for (int i = 0; i < buildGroup.buildingItemIDs.Length; i++)
        {
            if (buildGroup.buildingItemIDs[i] == itemID)
            {
                index = i;
                break;
            }
        }
        if (index != -1)
        {
            for (int i = 0; i < buildGroup.relationIDs.Length; i++)
            {
                var tempBuildGroup = GBuildingItemGroupConfig.getG(buildingID, buildGroup.relationIDs[i]);
                if (index < tempBuildGroup.buildingItemIDs.Length)
                {
                    var tempItemConfig = GBuildingItemConfig.getG(tempBuildGroup.buildingItemIDs[index]);
                    var tempBuildingSkinCost = hme.building.getBuildingItemCost(tempItemConfig);
                    if (tempBuildingSkinCost != null)
                    {
                        newCost[2] += tempBuildingSkinCost[2];
                    }

                }
            }
        }

        return newCost;
    }

    /// <summary>
    /// 建设里面是否有可完成的任务
    /// </summary>
    /// <returns></returns>
    public bool buildingTaskAvaliable(int dlcId)
    {
        // True when any accepted task has a step, from its current one onward, whose clover price
        // is at most the dlc's coinNum. Example: step 1 of costStar [5,10,20] with coinNum 12
        // matches on cost 10. The return inside the lambda only ends that task's check.
        var dlcItemData = _d.dlcs.get(dlcId);
        bool result = false;
        dlcItemData.acceptTasks.forEach((taskId, taskIndex) =>
        {
            var taskConfig = GBuildingDlcTaskConfig.getG(taskId);
            for (int i = taskIndex; i < taskConfig.costStar.Length; i++)
            {
                if (taskConfig.costStar.Length > i && dlcItemData.coinNum >= taskConfig.costStar[i])
                {
                    result = true;
                    return;
                }
            }
        });
        return result;
    }

    public DlcItemData getDlcData(int dlcId) {
        return _d.dlcs.get(dlcId);
    }

    /// <summary>
    /// Finds the dlc whose startLv to finishLv range contains lvId, with the last match winning if
    /// ranges overlap, and regenerates its ticket before checking for at least one. A level outside
    /// every range returns false; a matched dlc must already have an entry.
    /// </summary>
    public bool enterLevel(int lvId)
    {
        int dlcId = -1;
        GDlcBuildingConfig.getGDic().forEach((k, v) =>
        {
            if (lvId >= v.startLv && lvId <= v.finishLv)
            {
                dlcId = k;
            }
        });
        if (dlcId < 0)
        {
            return false;
        }
        RefreshTicket(dlcId);
        var dlcItemData = _d.dlcs.get(dlcId);
        return dlcItemData.ticket >= 1;
    }

    /// <summary>
    /// Runs the ticket regeneration for every configured dlc. Ids without an entry are skipped
    /// inside RefreshTicket.
    /// </summary>
    public void RefreshAllTicket()
    {
        GDlcBuildingConfig.getGDic().forEach((k, v) =>
        {
            RefreshTicket(k);

        });
    }

    /// <summary>
    /// A passed level advances the dlc's level pointer by one, and a failed one changes nothing.
    /// Tickets are not touched here.
    /// </summary>
    public void finishLevel(int lvId, bool pass)
    {
        int dlcId = -1;
        GDlcBuildingConfig.getGDic().forEach((k, v) =>
        {
            if (lvId >= v.startLv && lvId <= v.finishLv)
            {
                dlcId = k;
            }
        });
        if (dlcId < 0)
        {
            return;
        }
        var dlcItemData = _d.dlcs.get(dlcId);
        if (pass)
        {
            dlcItemData.lvId += 1;
        }
    }

    /// <summary>
    /// Regenerates one ticket, and only when the count is exactly 0 and the current time is past
    /// ticketRecoverTime. Example: ticket 0 with a recover time in the past gives ticket 1 and a
    /// reset time; ticket 2 is never raised.
    /// </summary>
    void RefreshTicket(int dlcId)
    {
        var dlcItemData = _d.dlcs.get(dlcId);
        if (dlcItemData == null)
        {
            return;
        }
        var canRecover = DateControl.getTimeMillis() > dlcItemData.ticketRecoverTime;
        if (dlcItemData.ticket == 0 && canRecover)
        {
            dlcItemData.ticketRecoverTime = 0;
            dlcItemData.ticket++;
        }
    }

    /// <summary>
    /// True once the level pointer has moved past finishLv. Example: finishLv 30 with lvId 31
    /// returns true.
    /// </summary>
    public bool HasCompleteLevel(int dlcId)
    {
        var data = getDlcData(dlcId);
        var config = GDlcBuildingConfig.getG(dlcId);
        if (data.lvId > config.finishLv)
        {
            return true;
        }
        return false;
    }

    public int GetCoin()
    {
        // Outside a dlc scene the coin count is 0. Inside, it is read from the current dlc's
        // entry.
        if (Singleton<DlcControl>.Instance.isInDlc)
        {
            return getDlcData(Singleton<DlcControl>.Instance.currentDlcId).coinNum;
        }
        return 0;
    }

    public bool TaskIsComplete(int dlcId,int taskID)
    {
        return getDlcData(dlcId).completeSets.contains(taskID);
    }

    /// <summary>
    /// Returns the last freeTrial config met in dictionary order. When no config is a trial it
    /// returns whatever getG(-1) yields.
    /// </summary>
    public GDlcBuildingConfig IsFreeTrail()
    {
        var datas = GDlcBuildingConfig.getGDic();
        bool isFreeTrial = false;
        GDlcBuildingConfig config = GDlcBuildingConfig.getG(-1);
        datas.forEach((id, curConfig) =>
        {
            if (curConfig.freeTrial)
            {
                isFreeTrial = true;
                config = curConfig;
            }
        });
        return config;
    }

    /// <summary>
    /// 返回免费时间剩余的毫秒数 -1 表示不是免费阶段
    /// </summary>
    /// <param name="dlcId"></param>
    /// <returns></returns>
    public long GetFreeTrailLastTime(int dlcId)
    {
        // The remaining time is createTime plus freeTrialTime seconds, minus now. Example:
        // createTime 1,000,000 ms and freeTrialTime 3600 s end at 4,600,000; at 4,000,000 this
        // returns 600,000. The trial length comes from the config returned by IsFreeTrail, not
        // from the dlcId passed in.
        var data = hme.dlc.getDlcData(dlcId);
        var config = IsFreeTrail();
        if (config != null && config.freeTrial)
        {
            if (HGameC.player.getTimeMillis() - data.createTime <= (config.freeTrialTime * 1000))
            {
                return data.createTime + (config.freeTrialTime * 1000) - HGameC.player.getTimeMillis();
            }
            else
            {
                return -1;
            }
        }
        else
        {
            return -1;
        }
    }

    public bool IsHaveDlc()
    {
        // True once any dlc entry exists, trial or paid.
        return _d.dlcs.Count > 0;
    }

    /// <summary>
    /// Works only with the first config in the list. A pending delayed hotfix blocks entry with a
    /// prompt; no data or a trial opens the checkpoint UI; a fully progressed, unclaimed dlc claims
    /// its reward, shows it, and then enters the scene; any other case enters directly.
    /// </summary>
    public void enterDlcUI()
    {
        GDlcBuildingConfig bdConfig = GDlcBuildingConfig.getGDic().getValueList()[0];

        if(bdConfig.bundleHotfixInfoID > 0 && !GameC.resourceInfo.checkDelayHotfix(bdConfig.bundleHotfixInfoID, false))
        {
            DelayHotfixTool.showPromptText(bdConfig.bundleHotfixInfoID);
            return;
        }
        EventTracker.Instance().LogEvent(EventTracker.AnalysisEventName.EnterDlcList);
        var data = getDlcData(bdConfig.id);
        if (data == null || data.freeTrial)
        {
            HGameUI.dlcCheckPoint.Open(false,bdConfig.id);
            return;
        }
        if (!data.rewarded && Math.Abs(DlcProgress(bdConfig.id) - 1.0) < double.Epsilon)
        {
            EventTracker.Instance().Add("reward_id", GDlcBuildingConfig.getG(bdConfig.id).reward)
                .Add("dlc_id", bdConfig.id).Add("dlc_taskId", data.taskId).Add("dlc_levelId", data.lvId)
                .LogEvent(EventTracker.AnalysisEventName.EnterDlcScene);
            // The scene is entered whether or not the claim succeeds; on success the reward panel
            // is shown first.
            claimReward(bdConfig.id, (result) =>
            {
                if (result)
                {
                    var items = RewardConfig.get(GDlcBuildingConfig.getG(bdConfig.id).reward).getShowItems();
                    HGameUI.awesomeItem.show(items);
                    HGameUI.awesomeItem.setHideOverCall(() =>
                    {
                        Singleton<DlcControl>.Instance.ShowCurtainEnter(bdConfig.buildId);
                    });
                }
                else
                {
                    Singleton<DlcControl>.Instance.ShowCurtainEnter(bdConfig.buildId);
                }
            });
        }
        else
        {
            Singleton<DlcControl>.Instance.ShowCurtainEnter(bdConfig.buildId);
        }
    }

    /// <summary>
    /// Invalid results are ignored. For a dlc purchase, an expired trial, meaning past
    /// freeTrialTime plus freeTrialGraceTime, is deleted so InitDlcBuilding rebuilds it fresh as
    /// paid. A trial still within that window keeps its progress with freeTrial cleared. Example:
    /// trial 3600 s and grace 600 s drop the entry after 4200 s.
    /// </summary>
    public void endCharge(ChargeResultData resultData)
    {
        if (!resultData.isValid)
        {
            return;
        }

        var config = GRmbShopConfig.getG(resultData.goodId);
        if (config.type == RestConst.SHOP_TYPE_DLC)
        {
            var dlcId = resultData.unqueTypeId;
            var data = _d.dlcs.get(dlcId);
            if (data != null&& data.freeTrial)
            {
                data.freeTrial = false;
                var bdConfig = GDlcBuildingConfig.getG(dlcId);
                if (me.getTimeMillis() > data.createTime + bdConfig.freeTrialTime *1000 + bdConfig.freeTrialGraceTime*1000)
                {
                    _d.dlcs.remove(dlcId);
                }
            }
            InitDlcBuilding(dlcId,false);
            Singleton<DlcControl>.Instance.UnlockDlcRoom(dlcId);
            HGameUI.dlc.hide();
        }
        else if (config.type == RestConst.SHOP_TYPE_DLCTICKET)
        {
            var id = resultData.unqueTypeId;
            var ticketConfig = GDlcBuildingConfig.getG(id);
            if (ticketConfig == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("3不存在的dlc {0}", id));
                return;
            }
            var ticketData = _d.dlcs.get(id);
            if (ticketData == null)
            {
                UnityEngine.Debug.LogWarning(string.Format("未解锁的dlc {0}", id));
                return;
            }
            // Bought tickets are added on top of the current count and the recover timer is
            // cleared.
            ticketData.ticket += ticketConfig.ticketShopNum;
            ticketData.ticketRecoverTime = 0;
            HGameUI.gameOuter.RefreshDlcTicket(ticketData);
            // Inside a dlc scene, the configured reward is shown and the level entry panel opens
            // when it closes. A showRewardId of 0 or less skips both.
            if(Singleton<DlcControl>.Instance.isInDlc)
            {
                var rewardId = Singleton<DlcControl>.Instance.currentDlcBuildConfig.showRewardId;
                if (rewardId > 0)
                {
                    var config1 = RewardConfig.get(rewardId);
                    HGameUI.awesomeItem.show(config1.getShowItems());
                    HGameUI.awesomeItem.setHideOverCall(() =>
                    {
                        HGameUI.enterLevel.Open2(true);
                    });
                }
            }
        }
    }
}
