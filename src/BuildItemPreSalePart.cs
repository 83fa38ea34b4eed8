/*
 * Keeps the client-side progress of building pre-sale events as one BuildItemPreSaleFunOneData per
 * function id in _d.funcDataMap, and drives the camera, preview and reward flows built on that
 * progress. openEventFunction creates or resets an entry when the pre-sale activity opens and the
 * player can join, and closeEventFunction drops it. Each won level adds bet times the configured
 * score to every entry, capped at the last scoreReward threshold. Reward claims, building claims
 * and score purchases first send a request; the matching On... handler then updates the local
 * entry, dispatches a game event and writes an analytics log. HasRedPoint reads the same entries
 * to decide whether a milestone can be claimed.
 */
using System;
using GamePlus.Analysis;
using GamePlus.utils;
using ShineEngine;
using TriPeaks.Global;
using TriPeaks.EnumDeclare;

public class BuildItemPreSalePart : PlayerBasePart
{
    /// <summary>
    /// Typed view of the owning player, assigned in setMe; every method here reaches activities,
    /// building, role and event dispatch through it, so setMe must run before any of them.
    /// </summary>
    public HPlayer hme;

    /// <summary>
    /// Part data assigned in setData; its funcDataMap holds the per-function progress that the rest
    /// of the class reads and writes.
    /// </summary>
    BuildItemPreSalePartData _d;
    /// <summary>
    /// Listener handle stored by a deferred UnLockRoomItemsWithAnim call and passed to
    /// removeListener on the first call that finds no task running.
    /// </summary>
    int ListenIndex;
    /// <summary>
    /// Set at the start of CameraMoveToRoom and cleared in its move-complete callback, just before
    /// the caller's callback runs.
    /// </summary>
    public bool movingCamera = false;//正在移动摄像机

    public override void setMe(Player player)
    {
        base.setMe(player);
        // The cast requires the player to be an HPlayer; any other type throws
        // InvalidCastException here.
        hme = (HPlayer) player;
    }

    public override void setData(BaseData data)
    {
        base.setData(data);
        _d = (BuildItemPreSalePartData) data;
    }

    /** PlayerPart需求 : 获取私有数据 */
    public BuildItemPreSalePartData getHPartData()
    {
        return _d;
    }

    /** PlayerPart需求 : 构造数据 */
    protected override BaseData createPartData()
    {
        return new BuildItemPreSalePartData();
    }

    /** 初始化 */
    public override void init()
    {

    }

    public override void dispose()
    {

    }

    /* 读完数据后(会再额外调用一次) */
    public override void afterReadData()
    {

    }

    /** 构造函数 */
    public override void construct()
    {

    }

    /** (创建后/初始化后)每次读取数据后调用(cachePartData时) */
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
        // Other activity ids return after the base handler has run.
        if (id != ActivityType.BUILD_PRE_SALE)
        {
            return;
        }

        // Repeated open notifications are harmless because checkJoinActivity never resets an entry
        // that already exists.
        checkJoinActivity();
    }

    public void checkJoinActivity()
    {
        // An existing BUILD_PRE_SALE_2 entry is left untouched, so its progress survives further
        // activity-open notifications.
        if (_d.funcDataMap.contains(FunctionType.BUILD_PRE_SALE_2))
        {
            return;
        }

        if (hme.hactivity.checkCanJoinActivityForG(ActivityType.BUILD_PRE_SALE, false))
        {
            openEventFunction(FunctionType.BUILD_PRE_SALE_2);
        }
    }

    /// <summary>
    /// Creates the entry if it is missing, then zeroes level, score and claimed indexes in both
    /// cases, so calling it on an id that already has data wipes that id's progress.
    /// </summary>
    public void openEventFunction(int id)
    {
        BuildItemPreSaleFunOneData data = _d.funcDataMap.get(id);
        if (data == null)
        {
            data = new BuildItemPreSaleFunOneData();
            _d.funcDataMap.put(id, data);
        }

        data.passLevel = 0;
        data.curScore = 0;
        data.rewardedIndexSet = new IntSet();
    }

    public void closeEventFunction(int id)
    {
        // After removal levelResult no longer adds score for this id, and HasRedPoint only reports
        // a red point for it through its BUILD_PRE_SALE_2 join check.
        _d.funcDataMap.remove(id);
    }

    #region 关卡结算

    /// <summary>
    /// 关卡结算
    /// </summary>
    /// <param name="bet"></param>
    /// <param name="isWin">是否赢了</param>
    public void levelResult(int bet, bool isWin)
    {
        // A lost level changes no score and logs nothing.
        if (isWin)
        {
            // Every entry in the map gains score, not only BUILD_PRE_SALE_2.
            _d.funcDataMap.forEach((k, v) =>
            {
                var baseConfig = GActivityBuildingItemPreSaleConfig.getG(k);

                // The key of the last scoreReward entry is treated as the score ceiling, which
                // requires scoreReward to be non-empty and to have its highest threshold last.
                DIntData maxConditon = baseConfig.scoreReward[baseConfig.scoreReward.Length - 1];
                if (v.curScore >= maxConditon.key)
                {
                    // Entries already at the ceiling are skipped, so no progress event is logged
                    // for them.
                    return;
                }

                // Example: bet 3, config score 10, ceiling 100 and curScore 80 give 80 + 30 = 110,
                // which the next check clamps to 100.
                v.curScore += bet * baseConfig.score;
                if (v.curScore >= maxConditon.key)//达到最大值就修正为最大值
                {
                    v.curScore = maxConditon.key;
                }
                //记录预售活动-每tem进度（即活动进度变化时发送）
                ((EventLog)EventTracker.Instance()).Add(JsonConst.FUNCTION_ID, k)
                        .Add(JsonConst.TASK_PROCESS, v.curScore)
                        .LogEvent(EventLogType.PRESALE_TASK);
            });
        }
    }
    #endregion

    #region 领取里程碑奖励(积分奖励)
    /// <summary>
    /// 领取积分奖励
    /// </summary>
    /// <param name="functionId">活动id</param>
    /// <param name="index"></param>
    public void ReceiveReward(int functionId, int index)
    {
        // Only sends the request; the local state changes in OnReceiveReward once the server
        // confirms.
        ReceiveBuildItemPreSaleScoreRewardRequest.create(functionId, index).send();
    }

    public void OnReceiveReward(int functionID, int successIndex)
    {
        // Milestone claims and building claims both record their index in this one
        // rewardedIndexSet, which HasRedPoint reads, so a claimed index stops counting toward the
        // red point.
        _d.funcDataMap.get(functionID).rewardedIndexSet.add(successIndex);
        hme.dispatch(GameEventType.BUILD_PRE_SALE_UPDATE_REWARD_REWARDED_STATE, functionID);

        // The milestone's value is a RewardConfig id, and the show items of that reward are what
        // gets logged.
        var langs = RewardConfig.get(GActivityBuildingItemPreSaleConfig.getG(functionID).scoreReward[successIndex].value).getShowItems();
        GamePlusLog.Instance.LogReward(langs, FlowType.PRESALE_REWARD);
    }
    #endregion

    #region 领取购买建筑奖励
    /// <summary>
    /// 领取建筑购买奖励
    /// </summary>
    /// <param name="functionId"></param>
    /// <param name="index"></param>
    public void ReceiveBuild(int functionId, int index, bool replace = true)
    {
        // replace defaults to true, which makes OnReceiveBuild switch the building skins after the
        // claim.
        ReceiveBuildItemPreSaleBuildRewardRequest.create(functionId, index, replace).send();
    }

    public void OnReceiveBuild(int functionID, int successIndex, bool replace)
    {
        _d.funcDataMap.get(functionID).rewardedIndexSet.add(successIndex);
        hme.dispatch(GameEventType.BUILD_PRE_SALE_UPDATE_BUILD_REWARDED_STATE, functionID);

        GActivityBuildingItemPreSaleConfig config = GActivityBuildingItemPreSaleConfig.getG(functionID);
        GBuildingGroupSkinConfig groupSkinConfig = GBuildingGroupSkinConfig.getG(config.buildingGroupSkinId);
        // Only a claim at the last milestone index or beyond removes the time limit from every
        // building item of the skin group and logs a building reward; with five milestones, index
        // 4 qualifies and index 3 does not.
        if (successIndex >= config.scoreReward.Length - 1)
        {
            for (int i = 0; i < groupSkinConfig.buildingItems.Length; i++)
            {
                hme.building.removeBuildingItemLimitTime(groupSkinConfig.buildingItems[i]);
            }

            //记录预售活动-领取奖励（即通过活动玩法产出建筑）
            ((EventLog)EventTracker.Instance()).Add(JsonConst.FUNCTION_ID, functionID)
                .Add(JsonConst.REWARD_TYPE, RewardType.CHANGE_BUILDING.ToInt())
                .Add(JsonConst.REWARD_BUILDING, groupSkinConfig.buildingItems)
                .Add(JsonConst.REWARD_CONTENT, $"{CurrencyConfig.get(CurrencyType.PROSPERITY).bindItemID}:{HGameUI.buildItemPreSale.GetBuildItemsProsperity(functionID)}")
                .LogEvent(EventLogType.PRESALE_REWARD);
        }

        // With replace set, each item's skin is switched offline and, if its scene entity already
        // exists, its creation animation is hooked to play when the spine finishes loading.
        if (replace)
        {
            //开始之后换肤
            for (int i = 0; i < groupSkinConfig.buildingItems.Length; i++)
            {
                GBuildingItemConfig buildingItemConfig = GBuildingItemConfig.getG(groupSkinConfig.buildingItems[i]);
                hme.building.changeBuildingItemSkinForOffLine(buildingItemConfig.roomId, buildingItemConfig.itemIndex, buildingItemConfig.id, true);

                BuildItemEntity tempEntity = Singleton<BuildNewControl>.Instance.GetBuildEntityById(buildingItemConfig.id);
                if (tempEntity != null)
                {
                    // Assigning the property replaces any spineLoadComplete callback the entity
                    // already had.
                    tempEntity.spineLoadComplete = () =>
                    {
                        // The entity's GameObject may be gone by the time loading completes, so
                        // the animation only plays while it is still present.
                        if (null != tempEntity.gameObject)
                        {
                            Singleton<BuildAnimControl>.Instance.Play(tempEntity.gameObject, tempEntity.buildingItemConfig.createAnimId, true);
                        }
                    };
                }
            }
        }
        // Runs whether or not replace is set.
        HGameUI.sceneTips.EndTask();
    }
    #endregion

    /// <summary>
    /// Handles the response to a per-level completion reward: it refreshes main-mission gift
    /// listeners and logs the items of the config's passRewardID.
    /// </summary>
    public void ReceiveRewardRespones(int functionId)
    {
        hme.dispatch(GameEventType.MAIN_MISSION_GIFT_REFRESH);

        GActivityBuildingItemPreSaleConfig config = GActivityBuildingItemPreSaleConfig.getG(functionId);
        //记录预售活动-领取奖励（即通过活动玩法产出道具）
        string rewardString = "";
        var itemConfigs = RewardConfig.get(config.passRewardID).items;
        for (int i = 0; i < itemConfigs.Length; i++)
        {
            // Each item is written as key:value followed by a comma; items (5,2) and (7,1) give
            // "5:2,7:1," with the trailing comma kept.
            rewardString += $"{itemConfigs[i].key}:{itemConfigs[i].value},";
        }
        ((EventLog)EventTracker.Instance()).Add(JsonConst.REWARD_TYPE, RewardType.PER_LEVEL_COMPLETE_REWARD.ToInt())
        .Add(JsonConst.FUNCTION_ID, functionId)
        .Add(JsonConst.REWARD_CONTENT, rewardString)
        .LogEvent(EventLogType.PRESALE_REWARD);
    }

    #region 建筑显示动画处理
    /// <summary>
    /// 解锁房间里的建筑(带动效)
    /// </summary>
    public void UnLockRoomItemsWithAnim(int funcId, bool showView = true)
    {
        // Branch-task pop items are hidden on every call, the deferred retry included.
        HGameUI.sceneTips.HideAllBranchTaskPopItem();
        // While a building task is running, the call registers itself to run again on
        // END_ROOM_ITEMS_ANIM and stores the returned handle in ListenIndex.
        if (Singleton<BuildingTaskActionController>.Instance.isInTask)
        {
            ListenIndex = hme.addListener(GameEventType.END_ROOM_ITEMS_ANIM, () =>
            {
                UnLockRoomItemsWithAnim(funcId, showView);
            });
            return;
        }
        // Once no task is running, the listener stored by an earlier deferred call is removed.
        hme.removeListener(GameEventType.END_ROOM_ITEMS_ANIM, ListenIndex);
    }
    /// <summary>
    /// 移动摄像机 到达包含要解锁映射建筑塔房间
    /// </summary>
    public void CameraMoveToRoom(int funcId, Action callback)
    {
        // Set before the move starts, so code checking movingCamera sees the camera as busy for
        // the whole move.
        movingCamera = true;
        GBuildingGroupSkinConfig groupSkinConfig = GBuildingGroupSkinConfig.getG(GActivityBuildingItemPreSaleConfig.getG(funcId).buildingGroupSkinId);
        // The target room is the one whose id equals the skin group's buildingID; its CenterTran
        // position is where the camera goes.
        RoomEntity roomEntity = Singleton<BuildNewControl>.Instance.GetRoomEntityById(groupSkinConfig.buildingID);
        Singleton<CameraMoveControl>.Instance.MoveToSceneTargetPosition(roomEntity.CenterTran.position, () =>
        {
            movingCamera = false;
            // callback is invoked without a null check, so callers must pass one.
            callback();
        });
    }

    #endregion

    #region 展示换肤
    /// <summary>
    /// 在房间里展示换肤
    /// </summary>
    /// <param name="functionId">大型预售活动</param>
    /// <param name="roomId">要展示房间ID</param>
    /// <param name="groupSkinConfig">要换皮的ID</param>
    public void PreviewBuildingItem(int functionId, int roomId = 0, GBuildingGroupSkinConfig groupSkinConfig = null)
    {
        // Defaults: a null skin group falls back to the event's own group, and a roomId of zero or
        // below falls back to that group's buildingID; for example roomId 0 with a group
        // buildingID of 12 previews room 12.
        GActivityBuildingItemPreSaleConfig gActivityBuildingItemPreSaleConfig = GActivityBuildingItemPreSaleConfig.getG(functionId);
        //没传皮肤组，就用预售活动的
        if (groupSkinConfig == null)
        {
            groupSkinConfig = GBuildingGroupSkinConfig.getG(gActivityBuildingItemPreSaleConfig.buildingGroupSkinId);
        }
        //没传主题房间id，就用皮肤组对应的影响ui
        if (roomId <= 0)
        {
            roomId = groupSkinConfig.buildingID;
        }
        Singleton<SubMapControl>.Instance.ChangeStateByRoom(roomId, (flag) =>
        {
            // The skin swap waits until the sub-map has switched to the target room.
            PreviewBuildingItemInMap(functionId, roomId, groupSkinConfig);
        });
    }
    private void PreviewBuildingItemInMap(int functionId, int roomId, GBuildingGroupSkinConfig groupSkinConfig)
    {
        // Items are swapped first, then a hide callback is registered so closing the preview ends
        // the swap for the same room; the callback is set before Open.
        Singleton<BuildNewControl>.Instance.changeMultiBuildItems(roomId, groupSkinConfig, true);
        HGameUI.holidayPreview.setHideOverCall(() =>
        {
            Singleton<BuildNewControl>.Instance.EndChangeMultiItems(roomId);
        });
        HGameUI.holidayPreview.Open(false, functionId);
    }

    /// <summary>
    /// 在房间里展示收集换肤
    /// </summary>
    public void PreviewBuildingItemInRoom(GDiyCollectionMainConfig config)
    {
        // Same flow as PreviewBuildingItem, but the room and items come from a collection config
        // instead of a pre-sale event.
        Singleton<SubMapControl>.Instance.ChangeStateByRoom(config.roomId, (flag) =>
        {
            PreviewBuildingItemInMap(config);
        });
    }
    private void PreviewBuildingItemInMap(GDiyCollectionMainConfig config)
    {
        Singleton<BuildNewControl>.Instance.changeMultiBuildItems(config, true);
        HGameUI.holidayPreview.setHideOverCall(() =>
        {
            Singleton<BuildNewControl>.Instance.EndChangeMultiItems(config.roomId);
        });
        HGameUI.holidayPreview.Open(false, true);//t1代表头像款式开关收集活动
    }
    #endregion

    #region 购买tickets
    /// <summary>
    /// Checks run in order: online state, positive score, room left below the ceiling, enough LUCKY
    /// currency; any failure returns silently and sends nothing.
    /// </summary>
    public void BuyScore(int functionID, int score)
    {
        if (!hme.hsystem.checkOnline())
        {
            return;
        }

        if (score <= 0)
        {
            return;
        }
        GActivityBuildingItemPreSaleConfig config = GActivityBuildingItemPreSaleConfig.getG(functionID);
        // The entry must already exist, because its curScore is read right after this lookup.
        BuildItemPreSaleFunOneData data = hme.buildItemPreSale.getHPartData().funcDataMap.get(functionID);

        //校验积分是否满足 或者超过活动目标进度条的最大值了，应该是做判断了，保险起见，策划说后台也带着吧 
        int interval = config.scoreReward[config.scoreReward.Length - 1].key - data.curScore;
        // Example: ceiling 100 and curScore 70 leave an interval of 30, so buying 31 is refused
        // and buying 30 is allowed.
        if (score > interval)
        {
            return;
        }

        //校验四叶草是否满足
        if (score * config.buyScoreRate > hme.role.getCurrency(CurrencyType.LUCKY))
        {
            // Refused when score times buyScoreRate exceeds the LUCKY held; 30 points at rate 2
            // need at least 60.
            return;
        }

        ReceiveBuildItemPreSaleBuyScoreRequest.create(functionID, score).send();
    }

    public void OnBuyScore(int functionID, int curScore)
    {
        BuildItemPreSaleFunOneData scoreData = _d.funcDataMap.get(functionID);
        // The response carries the new total rather than the amount bought, so the difference from
        // the stored score is the purchase; stored 70 and a new total of 100 give 30, logged at a
        // cost of 30 × buyScoreRate.
        int boughtScore = curScore - scoreData.curScore;
        // Unlike levelResult, the total is stored exactly as received, with no clamp to the
        // ceiling.
        scoreData.curScore = curScore;
        hme.dispatch(GameEventType.BUILD_PRE_SALE_BUY_SCORE_SUC, functionID);

        GActivityBuildingItemPreSaleConfig config = GActivityBuildingItemPreSaleConfig.getG(functionID);
        //记录预售活动-confirm购ticket（对应确认按键）
        ((EventLog)EventTracker.Instance()).Add(JsonConst.CLOVER_COST, boughtScore * config.buyScoreRate)
            .Add(JsonConst.SCORE_GET, curScore)
            .LogEvent(EventLogType.PRESALE_SHOP_SCORE);
    }
    #endregion
    /// <summary>
    /// 预售活动是否在进行
    /// </summary>
    /// <param name="functionId"></param>
    /// <returns></returns>
    private bool CheckPreSaleRunning(int functionId)
    {
        bool hasRunning = false;
        // BUILD_PRE_SALE_2 is tied to the pre-sale activity's join check; every other id is looked
        // up as a fun-event group.
        if (functionId == FunctionType.BUILD_PRE_SALE_2)
        {
            hasRunning = hme.hactivity.checkCanJoinActivityForG(ActivityType.BUILD_PRE_SALE, false);
        }
        else
        {
            hasRunning = hme.funEventGroup.isEventOpen(functionId);
        }
        return hasRunning;
    }

    //模块是否红点
    public bool HasRedPoint(int functionId)
    {
        // The red point shows for BUILD_PRE_SALE_2 when activityReturnEncore does not contain it
        // and the activity passes checkCanJoinActivityForNeedJoin, even before any entry exists.
        if (functionId == FunctionType.BUILD_PRE_SALE_2 && !hme.activityReturnEncore.CheckContains(functionId) && hme.hactivity.checkCanJoinActivityForNeedJoin(ActivityType.BUILD_PRE_SALE))
        {
            return true;
        }

        if (_d.funcDataMap.contains(functionId))
        {
            BuildItemPreSaleFunOneData data = _d.funcDataMap.get(functionId);
            GActivityBuildingItemPreSaleConfig buildingItemPreSaleConfig = GActivityBuildingItemPreSaleConfig.getG(functionId);

            //领完了
            if (data.rewardedIndexSet.Count >= buildingItemPreSaleConfig.scoreReward.Length)
            {
                // A claimed count at or above the number of milestones means nothing is left to
                // claim.
                return false;
            }
            else
            {
                bool isFind = false;
                //有未领取且已解锁的，则是红点
                for (int i = 0, len = buildingItemPreSaleConfig.scoreReward.Length; i < len; i++)
                {
                    DIntData v = buildingItemPreSaleConfig.scoreReward[i];
                    // A red point needs one unclaimed milestone whose threshold curScore has
                    // reached; score 50 with thresholds 20, 60 and 100 and index 0 claimed gives
                    // false.
                    if (!data.rewardedIndexSet.contains(i) && data.curScore >= v.key)
                    {
                        isFind = true;
                        break;
                    }
                }
                return isFind;
            }
        }
        // No entry for the id and no pending pre-sale join, so no red point.
        return false;
    }
}
