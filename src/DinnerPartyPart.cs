/*
 * Runs a dinner party event per function ID. Opening it grants event currency and builds a
 * DinnerPartyData with buildings, makeup NPCs and wardrobe outfits, then accepts tasks whose
 * prerequisites are done. Each accepted task maps to a stage index. Completing a stage costs that
 * stage's currency, applies build, wardrobe or makeup unlocks, adds score, runs completion actions
 * and refreshes tasks. CompleteTask and GetScoreReward apply changes locally and then queue
 * matching offline work; closing removes the function's record entirely.
 */
using System;
using ShineEngine;
using TriPeaks.Global;

public class DinnerPartyPart : PlayerBasePart
{
    /// <summary>
    /// Reason code passed with every currency, coin and reward change made by this part.
    /// </summary>
    private const int DinnerPartyReason = 279;

    public HPlayer hme;
    /// <summary>
    /// Holds dinnerPartyDOMap, one DinnerPartyData per opened function ID; openFunc checks for an
    /// existing entry so it does not open twice.
    /// </summary>
    private DinnerPartyPartData _d;

    public override void setMe(Player player)
    {
        base.setMe(player);
        this.hme = (HPlayer)player;
    }

    public override void setData(BaseData data)
    {
        base.setData(data);
        this._d = (DinnerPartyPartData)data;
    }

    public DinnerPartyPartData getHPartData()
    {
        return this._d;
    }

    protected override BaseData createPartData()
    {
        return new DinnerPartyPartData();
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

    /// <summary>
    /// Debug helper that repeatedly completes every accepted task from a snapshot until the target
    /// task is in completeSets. The snapshot is cloned because CompleteTask changes acceptTasks
    /// while the loop runs. can holds only the result of the last task visited, so the loop stops
    /// when that one fails even if others succeeded.
    /// </summary>
    public void CompleteTaskGm(int funcId, int taskId)
    {
        var dinnerPartyData = this._d.dinnerPartyDOMap.get(funcId);
        while (dinnerPartyData.acceptTasks.length() > 0)
        {
            var taskMap = dinnerPartyData.acceptTasks.clone();
            var can = false;
            taskMap.forEach((k, v) =>
            {
                can = this.CompleteTask(funcId, k);
            });
            if (!can || dinnerPartyData.completeSets.contains(taskId))
                break;
        }
    }
    /// <summary>
    /// Only a successful local completion is queued as offline work, carrying the same function,
    /// task and arg. The callback, if given, gets the same result as the return value.
    /// </summary>
    public bool CompleteTask(int funcId, int taskId, int arg = 0, Action<bool> callback = null)
    {
        var success = this.completeBuildTask(funcId, taskId, arg);
        if (success)
        {
            var offLine = new DpFinishTaskCWData();
            offLine.functionID = funcId;
            offLine.taskId = taskId;
            offLine.arg = arg;
            GameC.offline.addOfflineWork(offLine);

            if (callback != null)
                callback(true);
            return true;
        }
        if (callback != null)
            callback(false);
        return false;
    }
    /// <summary>
    /// The reward is queued as offline work only after gainReward succeeds locally; the callback
    /// always receives the outcome.
    /// </summary>
    public void GetScoreReward(int funcId, int rewardIndex, Action<bool> callback = null)
    {
        var success = this.gainReward(funcId, rewardIndex);
        if (success)
        {
            var offLine = new DpGetScoreRewardCWData();
            offLine.functionID = funcId;
            offLine.scoreIndex = rewardIndex;
            GameC.offline.addOfflineWork(offLine);
        }

        if (callback != null)
            callback(success);
    }

    public override void onActivityOpen(int id, bool atTime)
    {
        // Only the dinner party activity constant opens or closes this part's function; other
        // activity IDs are ignored.
        if (id != ConstData.ActivityDinnerParty2025)
            return;

        this.openFunc(ConstData.FunctionDinnerParty);
    }

    public override void onActivityClose(int id, bool atTime)
    {
        if (id != ConstData.ActivityDinnerParty2025)
            return;

        this.closeFunc(ConstData.FunctionDinnerParty);
    }

    public void openEventFunction(int id)
    {
        this.openFunc(id);
    }

    public void closeEventFunction(int funcId)
    {
        this.closeFunc(funcId);
    }

    /// <summary>
    /// Removing the record discards all progress, so a later openFunc starts from scratch and
    /// grants the starting currency again.
    /// </summary>
    public void closeFunc(int funcId)
    {
        this.me.warnLog("晚宴活动 结束,funcId:", funcId);
        this._d.dinnerPartyDOMap.remove(funcId);
    }

    /// <summary>
    /// openFunc returns early when a record already exists. This call therefore only opens the
    /// function when it is open as an event but has no record, for example after it was closed.
    /// </summary>
    public void OnLevelResult()
    {
        if (this.isEventOpen(ConstData.FunctionDinnerParty))
            this.openFunc(ConstData.FunctionDinnerParty);
    }

    /// <summary>
    /// Grants starting currency, then builds the round's data. The record is stored in
    /// dinnerPartyDOMap before refreshTaskIDs runs, because that method reads the record from the
    /// map.
    /// </summary>
    private void openFunc(int funcId)
    {
        var gDinnerPartyMainConfig = GDinnerPartyMainConfig.getG(funcId);
        if (gDinnerPartyMainConfig == null)
        {
            this.me.warnLog("晚宴活动,代币转换未配置,funcId:", funcId);
            return;
        }
        if (this._d.dinnerPartyDOMap.contains(funcId))
        {
            this.me.warnLog("晚宴活动,已开启,funcId:", funcId);
            return;
        }
        this.hme.hrole.addCurrency(ConstardData.CURRENCY_CAST, gDinnerPartyMainConfig.giveCurrencyNum, DinnerPartyReason);
        var dinnerPartyData = new DinnerPartyData();
        dinnerPartyData.initDefault();
        // initBuilding sets curBuildID for each new building, so the last building listed in the
        // config becomes current.
        for (var i = 0; i < gDinnerPartyMainConfig.buildingIDs.Length; i++)
        {
            this.initBuilding(gDinnerPartyMainConfig.buildingIDs[i], dinnerPartyData);
        }

        for (var i = 0; i < gDinnerPartyMainConfig.makeupIDs.Length; i++)
        {
            this.initMakeup(gDinnerPartyMainConfig.makeupIDs[i], dinnerPartyData);
        }
        // Saved makeup parameters are reset when a round opens.
        this.hme.hsystem.saveKeepStringOffLine(ConstData.MAKEUP_PARAM, string.Empty);
        for (var i = 0; i < gDinnerPartyMainConfig.wardrobeIDs.Length; i++)
        {
            // Wardrobe entries are resolved through GetGToB with the player's role flag;
            // unresolved or already owned items are skipped.
            var wardrobe = GWardrobeItemConfig.GetGToB(gDinnerPartyMainConfig.wardrobeIDs[i], HGameC.player.hrole.IsUseNewRole());
            if (wardrobe != null && !dinnerPartyData.ownIDsMap.contains(wardrobe.id))
                this.putOnCloth(wardrobe.id, dinnerPartyData, wardrobe);
        }

        this.me.warnLog("晚宴活动,初始化衣橱数据,funcId:", funcId);
        this._d.dinnerPartyDOMap.put(funcId, dinnerPartyData);
        this.refreshTaskIDs(funcId);
        this.me.warnLog("晚宴活动 开启,funcId:", funcId);
    }

    /// <summary>
    /// Returns the existing MakeupData for the NPC if there is one. Otherwise it creates one and
    /// stamps each item group that has a config with the current time in seconds. It returns null
    /// only when the NPC has no makeup config.
    /// </summary>
    MakeupData initMakeup(int makeupNpcID, DinnerPartyData partyData)
    {
        var makeupConfig = GMakeupMainConfig.getG(makeupNpcID);
        if (makeupConfig == null)
        {
            this.me.warnLog("晚宴活动,城建初始化initMakeup，未知的妆容", makeupNpcID);
            return null;
        }

        var data = partyData.makeupMap.get(makeupNpcID);
        if (data != null)
            return data;
        this.me.warnLog("晚宴活动,开始新妆容", makeupNpcID);

        data = new MakeupData();
        partyData.makeupMap.put(makeupNpcID, data);
        data.makeupID = makeupNpcID;

        for (var i = 0; i < makeupConfig.itemGroups.Length; i++)
        {
            var itemGroupID = makeupConfig.itemGroups[i];

            var itemGroupConfig = GMakeupItemConfig.getG(itemGroupID);
            if (itemGroupConfig == null)
                continue;
            data.makeupGroupMap.put(itemGroupID, (int)DateControl.getTimeSeconds());
        }

        return data;
    }

    /// <summary>
    /// Returns the existing BuildingData if there is one. A new one becomes curBuildID and starts
    /// with every garbage ID from its config. Returns null only for an unknown building.
    /// </summary>
    BuildingData initBuilding(int buildingID, DinnerPartyData partyData)
    {
        var buildingConfig = GBuildingMainConfig.getG(buildingID);
        if (buildingConfig == null)
        {
            this.me.warnLog("晚宴活动,城建初始化initBuilding，未知的建筑", buildingID);
            return null;
        }

        var data = partyData.buildingMap.get(buildingID);
        if (data != null)
            return data;

        this.me.warnLog("晚宴活动,开始新建筑", buildingID);
        data = new BuildingData();
        partyData.curBuildID = buildingID;
        partyData.buildingMap.put(buildingID, data);
        data.buildID = buildingID;

        for (var i = 0; i < buildingConfig.garbageIDs.Length; i++)
        {
            data.garbageSets.add(buildingConfig.garbageIDs[i]);
        }

        return data;
    }

    /// <summary>
    /// Claims one score reward by index, where rewardIndex selects the required score from
    /// needScoreDic. The index is recorded as claimed before the reward is given. The reward ID is
    /// looked up by that required score and then by the player's levelLevel.
    /// </summary>
    bool gainReward(int functionId, int rewardIndex)
    {
        if (!this.isEventOpen(functionId))
        {
            this.me.warnLog("晚宴活动,领奖,活动未开始或者参加活动条件不满足,functionId", functionId);
            return false;
        }

        var funcConfig = GDinnerPartyMainConfig.getG(functionId);
        if (funcConfig == null)
        {
            this.me.warnLog("晚宴活动,领奖,functionId错误,functionId", functionId);
            return false;
        }

        if (rewardIndex < 0)
        {
            this.me.warnLog("晚宴活动,领奖,rewardIndex错误,functionId,rewardIndex", functionId, rewardIndex);
            return false;
        }

        var needScoreList = GDinnerPartyMainConfig.needScoreDic.get(functionId);
        if (needScoreList == null || rewardIndex >= needScoreList.size())
        {
            this.me.warnLog("晚宴活动，领奖，需要的积分数据不存在，functionId，rewardIndex", functionId, rewardIndex);
            return false;
        }

        var data = this._d.dinnerPartyDOMap.get(functionId);

        var hasGainRewardSet = data.gainScoreRewardIndexSet;
        if (hasGainRewardSet.contains(rewardIndex))
        {
            this.me.warnLog("晚宴活动,领奖,奖励已领取无需重复领取,functionId,rewardIndex", functionId, rewardIndex);
            return false;
        }

        // With needScoreList [100, 300] and rewardIndex 1, a score of 250 is refused and any score
        // of 300 or more is accepted.
        var needScore = needScoreList.get(rewardIndex);
        if (data.score < needScore)
        {
            this.me.warnLog("晚宴活动,领奖,积分要求不满足,functionId,rewardIndex,totalScore,needScore", functionId, rewardIndex, data.score, needScore);
            return false;
        }

        hasGainRewardSet.add(rewardIndex);
        var rewardMap = GDinnerPartyMainConfig.sectionToolDic.get(functionId);
        var prizeSectionMap = rewardMap.get(needScore);
        var rewardId = prizeSectionMap.get(this.hme.hrole.getHPartData().levelLevel);
        this.me.bag.addReward(rewardId, DinnerPartyReason);
        this.me.warnLog("晚宴活动,领奖完成,functionId,rewardIndex,totalScore,needScore,rewardId", functionId, rewardIndex, data.score, needScore, rewardId);
        return true;
    }

    /// <summary>
    /// The main dinner party function is open when the player can join the dinner party activity.
    /// Any other function ID is checked through funEventGroup, also keyed by FunctionDinnerParty.
    /// </summary>
    bool isEventOpen(int funcId)
    {
        var isOpen = false;
        if (funcId == ConstData.FunctionDinnerParty)
        {
            isOpen = this.hme.hactivity.checkCanJoinActivityForG(ConstData.ActivityDinnerParty2025, false);
        }
        else
            isOpen = this.hme.funEventGroup.isEventOpen(ConstData.FunctionDinnerParty);
        return isOpen;
    }

    /// <summary>
    /// Moves into acceptTasks, at stage 0, every task that is neither accepted nor completed once
    /// all its preTaskIDs are in completeSets. Tasks with no prerequisites are accepted at once.
    /// Returns the IDs newly accepted.
    /// </summary>
    IntList refreshTaskIDs(int funcId)
    {
        var refreshIDs = new IntList();
        var dinnerPartyData = this._d.dinnerPartyDOMap.get(funcId);
        foreach (var config in GDinnerPartyTaskConfig.getGDic().getValueArr())
        {
            // Tasks already accepted or completed are never re-added, so repeated refreshes do not
            // reset a task's stage.
            if (dinnerPartyData.completeSets.contains(config.id) || dinnerPartyData.acceptTasks.contains(config.id))
                continue;

            if (config.preTaskIDs.Length == 0)
            {
                dinnerPartyData.acceptTasks.put(config.id, 0);
                refreshIDs.add(config.id);
            }
            else
            {
                var allPreDone = true;
                foreach (var t in config.preTaskIDs)
                {
                    if (!dinnerPartyData.completeSets.contains(t))
                    {
                        allPreDone = false;
                        break;
                    }
                }

                if (allPreDone)
                {
                    dinnerPartyData.acceptTasks.put(config.id, 0);
                    refreshIDs.add(config.id);
                }
            }
        }

        // Whenever a pass accepts no new task, two things happen. The layer reward for the
        // player's level is granted, and the personal adventure room tied to the dinner party
        // activity is raised to its maximum. This branch runs on every such pass, including ones
        // that follow a stage advance.
        if (refreshIDs.length() > 0)
        {
            this.me.warnLog("晚宴活动,刷新一个任务id", Facebook.MiniJSON.Json.Serialize(refreshIDs.toNatureList()));
        }
        else
        {
            this.me.warnLog("晚宴活动,没有可刷新的任务了", funcId);
            var rewardId = GetLayerReward(funcId);
            if (rewardId < 0)
            {
                this.me.warnLog("晚宴活动,大奖配置错误", funcId);
            }
            else
            {
                this.hme.hbag.addReward(rewardId, DinnerPartyReason);
            }


            // The last room whose dinnerPartyActId matches wins. roomID stays -1 if none matches,
            // and then no room is changed.
            int roomID = -1; GPersonalAdventureRoomConfig.getGDic().forEachValue(v1 =>
            {
                if (v1.dinnerPartyActId == ConstData.ActivityDinnerParty2025)
                    roomID = v1.id;
            });
            if (roomID > 0)
            {
                this.hme.personalAdventure.roomLevelUpMax(roomID);
            }
        }
        return refreshIDs;
    }

    /// <param name="args">
    /// type==1，城建建筑物，args:传入指定物品id
    /// type==2，解锁衣橱，args:传入指定衣橱id
    /// type==3，解锁儿童物品化妆特效，args:化妆特效id
    /// </param>
    bool completeBuildTask(int funcId, int id, int args)
    {
        // Completes the task's current stage. Checks run in order: the record exists, the task is
        // accepted, the config exists and the stage currency is available. Then each positive
        // config arg is applied by task type, and a false result ends the method before currency
        // is spent or score added.
        var dinnerPartyData = this._d.dinnerPartyDOMap.get(funcId);

        if (dinnerPartyData == null)
        {
            this.me.warnLog("晚宴活动,完成一个任务,数据不存在", funcId, id, args);
            return false;
        }
        if (!dinnerPartyData.acceptTasks.contains(id))
        {
            this.me.warnLog("晚宴活动,任务列表不包含此任务", funcId, id, args);
            return false;
        }

        var config = GDinnerPartyTaskConfig.getG(id);
        if (config == null)
        {
            this.me.warnLog("晚宴活动,此任务配置不存在", funcId, id, args);
            return false;
        }

        // The value stored in acceptTasks is the current stage index. It indexes costStar,
        // buildingID2s, unlockItemGroupID and completeActions.
        var taskIndex = dinnerPartyData.acceptTasks.get(id);

        //能不能完成
        if (!this.me.role.hasCurrency(ConstardData.CURRENCY_CAST, config.costStar[taskIndex]))
        {
            this.me.warnLog("晚宴活动,完成任务时,货币不足", funcId, id, args);
            return false;
        }
        // Args of 0 or below are skipped. Type 1 places a building item, 2 unlocks a wardrobe item
        // and 3 a makeup item; any other type applies nothing but still completes.
        foreach (var arg in config.args)
        {
            if (arg <= 0)
                continue;

            if (config.taskType == 1)
            {
                if (!this.processBuild(funcId, id, arg, dinnerPartyData, config, taskIndex))
                    return false;
            }
            if (config.taskType == 2)
            {
                if (!this.addWardrobeItem(funcId, arg))
                    return false;
            }
            if (config.taskType == 3)
            {
                if (!this.addMakeupItem(funcId, arg))
                    return false;
            }
        }

        this.me.warnLog("晚宴活动,完成一个任务", id, args, funcId);
        this.me.role.costCurrency(ConstardData.CURRENCY_CAST, config.costStar[taskIndex], DinnerPartyReason);
        dinnerPartyData.score += config.finishScore;
        // The previous score is passed so that every threshold crossed by this gain is logged.
        LogScorePhaseFinish(funcId, dinnerPartyData.score - config.finishScore, dinnerPartyData.score);

        // With three costStar entries, finishing stage 2 gives nextIndex 3, so the task leaves
        // acceptTasks and joins completeSets. Finishing stage 0 just stores stage 1.
        var nextIndex = taskIndex + 1;
        if (nextIndex >= config.costStar.Length)
        {
            dinnerPartyData.acceptTasks.remove(id);
            dinnerPartyData.completeSets.add(id);
        }
        else
        {
            dinnerPartyData.acceptTasks.put(id, nextIndex);
        }
        // Completion actions use the stage just finished, not nextIndex. Build and makeup tasks
        // take their target from buildingID2s at that stage; other types use it only when
        // buildingID2s is non-empty, else 1.
        if (taskIndex < config.completeActions.Length)
        {
            var mainId = 1;
            if (config.taskType == 1 || config.taskType == 3)
                mainId = config.buildingID2s[taskIndex];
            else
            {
                if (config.buildingID2s.Length != 0)
                    mainId = config.buildingID2s[taskIndex];
            }

            var completeActions = config.completeActions[taskIndex];
            foreach (var completeAction in completeActions)
            {
                this.doOneTaskCompleteAction(mainId, completeAction, funcId, config);
            }
        }

        if (config.reward.Length != 0)
        {
            foreach (var reward in config.reward)
            {
                this.hme.hbag.addReward(reward, DinnerPartyReason);
            }
        }
        // Refreshing last lets newly met prerequisites, including this task if it just moved to
        // completeSets, unlock further tasks.
        this.refreshTaskIDs(funcId);
        return true;
    }

    /// <summary>
    /// Resolves the wardrobe item with the role flag and puts it on. Fails when the record or
    /// config is missing or the resolved item is already owned.
    /// </summary>
    bool addWardrobeItem(int funcId, int itemId)
    {
        var dinnerPartyData = this._d.dinnerPartyDOMap.get(funcId);
        if (dinnerPartyData == null)
        {
            this.hme.warnLog("晚宴活动,数据不存在", funcId, itemId);
            return false;
        }

        var itemConfig = GWardrobeItemConfig.GetGToB(itemId, HGameC.player.hrole.IsUseNewRole());
        if (itemConfig != null && !dinnerPartyData.ownIDsMap.contains(itemConfig.id))
        {
            this.putOnCloth(itemConfig.id, dinnerPartyData, itemConfig);
            this.hme.warnLog("晚宴活动,解锁穿戴了一件衣橱", funcId, itemId);
            return true;
        }
        this.hme.warnLog("晚宴活动,解锁穿戴了一件衣橱错误", funcId, itemId);
        return false;
    }

    /// <summary>
    /// Unlocks one makeup item for its NPC, creating that NPC's MakeupData if needed, and stamps
    /// the item in makeupGroupMap with the current time. An already unlocked item or an unknown
    /// config returns false.
    /// </summary>
    bool addMakeupItem(int funcId, int itemId)
    {
        var dinnerPartyData = this._d.dinnerPartyDOMap.get(funcId);
        if (dinnerPartyData == null)
            return false;

        var itemConfig = GMakeupItemConfig.getG(itemId);
        if (itemConfig != null && !dinnerPartyData.makeupItemSets.contains(itemId))
        {
            var makeup = this.initMakeup(itemConfig.npcCharaterID, dinnerPartyData);
            if (makeup == null)
            {
                this.hme.warnLog("晚宴活动,化妆了一个部位错误,数据不存在", funcId, itemId, itemConfig.npcCharaterID);
                return false;
            }
            makeup.makeupGroupMap.put(itemConfig.id, (int)DateControl.getTimeSeconds());
            dinnerPartyData.makeupItemSets.add(itemConfig.id);
            this.hme.warnLog("晚宴活动,化妆了一个部位", funcId, itemId);
            return true;
        }
        this.hme.warnLog("晚宴活动,化妆了一个部位错误", funcId, itemId);
        return false;
    }

    /// <summary>
    /// Records ownership with the current time, then equips the item in its type slot on its NPC.
    /// </summary>
    void putOnCloth(int id, DinnerPartyData partyData, GWardrobeItemConfig wardrobeItemConfig)
    {
        var itemData = new WardrobeItemData();
        itemData.id = wardrobeItemConfig.id;
        itemData.addTime = this.me.getTimeMillis();
        partyData.ownIDsMap.put(wardrobeItemConfig.id, itemData);

        var itemConfig = GWardrobeItemConfig.GetGToB(id, HGameC.player.hrole.IsUseNewRole());

        IntIntMap equipMap;
        // Each NPC gets its own slot map on its first equip.
        if (!partyData.currentEquipMap.contains(itemConfig.npcCharaterID))
        {
            equipMap = new IntIntMap();
            partyData.currentEquipMap.put(itemConfig.npcCharaterID, equipMap);
        }
        equipMap = partyData.currentEquipMap.get(itemConfig.npcCharaterID);

        // A non-makeup item clears the makeup slot first, so wearing clothing removes any equipped
        // makeup entry.
        if (itemConfig.type != ConstData.WARDROBE_ITEM_TYPE_MAKEUP && equipMap.contains(ConstData.WARDROBE_ITEM_TYPE_MAKEUP))
        {
            equipMap.remove(ConstData.WARDROBE_ITEM_TYPE_MAKEUP);
        }
        equipMap.put(itemConfig.type, itemConfig.id);
    }

    /// <summary>
    /// Handles one arg of a build task, where args is the chosen item and must belong to this
    /// stage's item group. A missing group, -1, or an item outside the group is logged and returns
    /// true, so the task still completes without placing anything. Only a bad stage index or an
    /// unknown building returns false.
    /// </summary>
    bool processBuild(int funcId, int id, int args, DinnerPartyData partyData, GDinnerPartyTaskConfig taskConfig, int taskIndex)
    {
        if (taskIndex >= taskConfig.unlockItemGroupID.Length)
        {
            this.me.warnLog("晚宴活动,城建任务时,任务索引错误", taskIndex, funcId, id, args);
            return false;
        }
        var groupId = taskConfig.unlockItemGroupID[taskIndex];
        var itemGroupConfig = GBuildingItemGroupConfig.getG(taskConfig.buildingID2s[taskIndex], groupId);
        if (itemGroupConfig == null)
        {
            this.me.warnLog("晚宴活动,城建任务时,没有此物品组", groupId, funcId, id, args);
            return true;
        }

        if (args == -1)
        {
            this.me.warnLog("晚宴活动,城建任务时,selectItemID必须有值", groupId, funcId, id, args);
            return true;
        }
        var isFind = false;
        for (var i = 0; i < itemGroupConfig.buildingItemIDs.Length; i++)
        {
            if (itemGroupConfig.buildingItemIDs[i] == args)
            {
                isFind = true;
                break;
            }
        }

        if (!isFind)
        {
            this.me.warnLog("晚宴活动,城建任务时,物品组里找不到此物品", groupId, funcId, id, args);
            return true;
        }

        // Coins are charged only the first time an item is unlocked.
        if (!partyData.unlockItemSets.contains(args))
        {
            //先处理钱
            var itemConfig = GBuildingItemConfig.getG(args);
            var cost = itemConfig.taskCost;

            // The item's position in its group selects the matching item in each related group,
            // and their taskCosts are added. An own cost of 10 at position 2, plus related
            // position-2 items costing 5 and 7, totals 22. Related groups too short for that
            // position add nothing.
            var index = -1;
            for (var i = 0; i < itemGroupConfig.buildingItemIDs.Length; i++)
            {
                if (itemGroupConfig.buildingItemIDs[i] == args)
                {
                    index = i;
                    break;
                }
            }

            if (index != -1)
            {
                for (var j = 0; j < itemGroupConfig.relationIDs.Length; j++)
                {
                    var groupConfigE = GBuildingItemGroupConfig.getG(taskConfig.buildingID2s[taskIndex], itemGroupConfig.relationIDs[j]);
                    if (index >= groupConfigE.buildingItemIDs.Length) continue;
                    var itemConfigE = GBuildingItemConfig.getG(groupConfigE.buildingItemIDs[index]);
                    cost += itemConfigE.taskCost;
                }
            }

            var cost2 = this.getBuildingItemCost(itemConfig);
            // Items whose ad-layer cost starts with CURRENCY_BUILDINGITEM are not charged coins
            // here. When coins are short, only a warning is logged and placement continues.
            var flag2 = cost2 != null && cost2.Length != 0 && cost2[0] == ConstData.CURRENCY_BUILDINGITEM;
            if (cost > 0 && !flag2)
            {
                if (!this.me.role.hasCurrency(ConstardData.CURRENCY_COIN, cost))
                {
                    this.me.warnLog("晚宴活动,城建任务时,金币不足,不应该，先算过，后续检查问题", groupId, funcId, id, args);
                }
                else
                {
                    //这里也花钱
                    this.me.role.costCurrency(ConstardData.CURRENCY_COIN, cost, DinnerPartyReason);
                }
            }
        }

        var buildingData = this.initBuilding(taskConfig.buildingID2s[taskIndex], partyData);
        if (buildingData == null)
        {
            this.me.warnLog("晚宴活动,城建任务时,金币不足,不应该，先算过，后续检查问题", groupId, funcId, id, args);
            return false;
        }
        // The group's slot now holds the chosen item, replacing any earlier choice for that group.
        buildingData.buildingGroupMap.put(groupId, args);
        this.unlockBuildingItem(args, partyData);
        this.hme.warnLog("晚宴活动,城建任务时,解锁放置了一个城建", groupId, funcId, id, args);
        return true;
    }

    /// <summary>
    /// args[0] selects the action and the rest are IDs. Garbage clearing applies only when the task
    /// type matches the action. Makeup and wardrobe adds use args[1] and ignore any later IDs.
    /// </summary>
    public void doOneTaskCompleteAction(int mainID, int[] args, int funcId, GDinnerPartyTaskConfig config)
    {
        if (args.Length < 1)
        {
            this.me.warnLog("任务完成时参数错误");
            return;
        }
        var actionType = args[0];
        switch (actionType)
        {
            case ConstData.DINNER_PARTY_ACTION_BIULDING_CLEAR_GARBAGE:
                {
                    if (args.Length < 2)
                    {
                        this.hme.warnLog("doOneTaskCompleteAction", args[0], funcId, config.id);
                        return;
                    }

                    var set = new IntSet(args.Length - 1);
                    for (var i = 1; i < args.Length; i++)
                    {
                        set.add(args[i]);
                    }

                    if (config.taskType == ConstData.DINNER_PARTY_TASK_TYPE_BUILD)
                    {
                        this.clearBuildGarbage(mainID, set, funcId);
                    }

                    break;
                }

            case ConstData.DINNER_PARTY_ACTION_MAKEUP_CLEAR_GARBAGE:
                {
                    if (args.Length < 2)
                    {
                        this.hme.warnLog("doOneTaskCompleteAction", args[0], funcId, config.id);
                        return;
                    }

                    var set = new IntSet(args.Length - 1);
                    for (var i = 1; i < args.Length; i++)
                    {
                        set.add(args[i]);
                    }

                    if (config.taskType == ConstData.DINNER_PARTY_TASK_TYPE_MAKUP)
                    {
                        this.clearMakeupGarbage(mainID, set, funcId);
                    }

                    break;
                }

            case ConstData.DINNER_PARTY_ACTION_MAKEUP_ADD:
                {
                    if (args.Length < 2)
                    {
                        this.hme.warnLog("doOneTaskCompleteAction", args[0], funcId, config.id);
                        return;
                    }

                    this.addMakeupItem(funcId, args[1]);
                    break;
                }
            case ConstData.DINNER_PARTY_ACTION_WARDROBE_ADD:
                {
                    if (args.Length < 2)
                    {
                        this.hme.warnLog("doOneTaskCompleteAction", args[0], funcId, config.id);
                        return;
                    }

                    this.addWardrobeItem(funcId, args[1]);
                    break;
                }
            default:
                Ctrl.warnLog("晚宴,未知的GBuildingTaskCompleteActionType," + args[0]);
                break;
        }
    }

    /// <summary>
    /// Goes through initBuilding, so a building without a record is first created with its config
    /// garbage, then the listed garbage IDs are removed.
    /// </summary>
    void clearBuildGarbage(int buildingID, IntSet ids, int funcId)
    {
        var data = this._d.dinnerPartyDOMap.get(funcId);
        var buildingData = this.initBuilding(buildingID, data);
        if (buildingData == null)
        {
            this.hme.warnLog("晚宴活动,清除建筑垃圾失败,数据不存在", buildingID, funcId);
            return;
        }

        ids.forEachS(k =>
        {
            buildingData.garbageSets.remove(k);
            this.hme.warnLog("晚宴活动,清除建筑垃圾", buildingID, funcId, k);
        });
    }

    /// <summary>
    /// Only IDs with a makeup item config are removed from makeupGroupMap; others are logged.
    /// </summary>
    void clearMakeupGarbage(int makeupId, IntSet ids, int funcId)
    {
        var data = this._d.dinnerPartyDOMap.get(funcId);
        var makeupData = this.initMakeup(makeupId, data);
        if (makeupData == null)
        {
            this.hme.warnLog("晚宴活动,清除脏装失败,数据不存在", makeupId, funcId);
            return;
        }

        ids.forEachS(k =>
        {
            if (GMakeupItemConfig.getG(k) != null)
            {
                makeupData.makeupGroupMap.remove(k);
                this.me.debugLog("晚宴活动,清除脏装", makeupId, funcId, k);
            }
            else
            {
                this.hme.warnLog("晚宴活动,清除脏装失败,表填写错误", makeupId, funcId, k);
            }
        });
    }

    /// <summary>
    /// An adLayerType of 0 falls back to the campaign type. Returns the config's cost array for
    /// that type, or null if none is configured.
    /// </summary>
    public int[] getBuildingItemCost(GBuildingItemConfig buildingItemConfig)
    {
        var type = this.hme.advertise.getHPartData().adLayerType;
        if (type == 0)
        {
            type = this.hme.hrole.getCampaignType();
        }

        var cost = buildingItemConfig.getAdLayerTypeCost(type);
        if (cost == null)
        {
            this.me.warnLog("晚宴活动,未配置城建皮肤数据", buildingItemConfig.id, type);
            return null;
        }

        return cost;
    }

    /// <summary>
    /// Adding a known item twice has no further effect; an unknown ID is logged and not added.
    /// </summary>
    public void unlockBuildingItem(int id, DinnerPartyData partyData)
    {
        if (GBuildingItemConfig.getG(id) == null)
        {
            this.me.warnLog("晚宴活动,解锁了一个城建皮肤失败,皮肤不存在", id);
            return;
        }

        if (!partyData.unlockItemSets.contains(id))
        {
            partyData.unlockItemSets.add(id);
        }

        this.me.warnLog("晚宴活动,解锁了一个城建皮肤", id);
    }

    /// <summary>
    /// Reports whether the task is in completeSets, not whether it is accepted.
    /// </summary>
    public bool hasTask(int funcId, int taskId)
    {
        var data = this._d.dinnerPartyDOMap.get(funcId);
        if (data == null)
            return false;
        return data.completeSets.contains(taskId);
    }

    /// <summary>
    /// taskType is 1-based: type 2 checks unlockCondition[1].
    /// </summary>
    public bool IsTaskTypeUnlock(int funcId, int taskType)
    {
        var main = GDinnerPartyMainConfig.getG(funcId);
        if (main == null)
        {
            this.me.warnLog("晚宴活动,任务类型是否解锁,找不到主配置表", funcId, taskType);
            return false;
        }
        if (taskType > main.unlockCondition.Length)
        {
            this.me.warnLog("晚宴活动,任务类型是否解锁,任务类型不正确", funcId, taskType);
            return false;
        }

        var condition = main.unlockCondition[taskType - 1];
        if (!this.hme.hrole.checkUnlock(condition))
        {
            this.me.warnLog("晚宴活动,任务类型是否解锁,条件未达到", funcId, taskType, Facebook.MiniJSON.Json.Serialize(condition));
            return false;
        }

        return true;
    }

    /// <summary>
    /// Treats reward entries, in the order main.reward yields them, as level bands, each key being
    /// an inclusive upper bound. With keys 10 and 20 and level 15, 15 &gt; 10 and 15 &lt;= 20
    /// select the second value. A level above every key gives -1.
    /// </summary>
    public int GetLayerReward(int funcId)
    {
        var main = GDinnerPartyMainConfig.getG(funcId);
        var hasId = this.hme.hrole.getHPartData().levelLevel;

        var preId = 0;
        foreach (var pair in main.reward)
        {
            if (hasId > preId && hasId <= pair.key)
            {
                return pair.value;
            }
            preId = pair.key;
        }
        return -1;
    }

    /// <summary>
    /// True when no tasks remain accepted; false when the function has no record.
    /// </summary>
    public bool allComplete(int functionId)
    {
        var dinnerPartyData = this._d.dinnerPartyDOMap.get(functionId);
        if (dinnerPartyData == null)
            return false;

        return dinnerPartyData.acceptTasks.length() == 0;
    }

    /// <summary>
    /// Lists the distinct task types in config order, each once.
    /// </summary>
    public IntList refreshDisplayTaskType()
    {
        var ans = new IntList();
        var configs = GDinnerPartyTaskConfig.getGDic().getValueArr();
        if (configs == null)
        {
            return ans;
        }

        foreach (var config in configs)
        {
            if (!ans.contains(config.taskType))
            {
                ans.add(config.taskType);
            }
        }

        return ans;
    }

    /// <summary>
    /// Logs each required score in the range (lastScore, nowScore]. With thresholds 30, 50 and 70,
    /// lastScore 40 and nowScore 70, it logs 50 and 70.
    /// </summary>
    void LogScorePhaseFinish(int functionId, int lastScore, int nowScore)
    {
        GDinnerPartyMainConfig.needScoreDic.get(functionId).forEach(score =>
        {
            if (score > lastScore && score <= nowScore)
            {
                PeltaLor.utils.PeltaLorLog.Instance.GpLogActivityScorePhaseFinish(functionId, score);
            }
        });
    }
}
