/*
 * Tracks a per-function collection score for two DIY collection activities. One activity is fed by
 * the player's decoration items and the other by unlocked building item sets. afterReadData and
 * onActivityOpen replay the currently owned items through AddItem, which filters by activity state
 * and item config before AddActivityItem scores each item once. Scores build up in one
 * DiyCollectData per function ID inside the part data and are capped at the function's final
 * reward threshold. HasRedPoint reports when that threshold is reached but the final reward is
 * still unclaimed.
 */
using PeltaLor.Analysis;
using ShineEngine;
using TriPeaks.Global;
using UnityEngine;

public class DIYCollectPart : PlayerBasePart
{
    /// <summary>
    /// Typed view of the owning player, set in setMe; AddItem and HasRedPoint read activity and
    /// role state through it.
    /// </summary>
    public HPlayer hme;
    /// <summary>
    /// Typed part data; funcDataMap holds one DiyCollectData per collection function ID.
    /// </summary>
    private DIYCollectPartData _d;

    public override void setMe(Player player)
    {
        base.setMe(player);
        hme = (HPlayer)player;
    }

    public override void setData(BaseData data)
    {
        base.setData(data);
        _d = (DIYCollectPartData)data;
    }

    public DIYCollectPartData getHPartData()
    {
        return _d;
    }

    protected override BaseData createPartData()
    {
        return new DIYCollectPartData();
    }

    public override void init()
    {
    }

    public override void dispose()
    {
    }

    public override void afterReadData()
    {
        // On load, each open collection activity is rebuilt from what the player already owns.
        // Items already in collectItemIdSet are skipped by AddActivityItem, so replaying does not
        // score them twice.
        if (me.activity.isActivityOpen(ConstData.ACT_ID_DIYCollectionDinnerParty))
        {
            var funcId = GActivityConfig.getG(ConstData.ACT_ID_DIYCollectionDinnerParty).functionID;
            // Owned decoration items are the keys of dcItems, while the building branch below
            // iterates unlockItemSets directly.
            var itemIds = hme.decorate.getHPartData().dcItems.getKeys();
            foreach (var itemId in itemIds)
            {
                AddItem(funcId, itemId);
            }
        }
        if (me.activity.isActivityOpen(ConstData.ACT_ID_DIYCollectionArchitecture))
        {
            var funcId = GActivityConfig.getG(ConstData.ACT_ID_DIYCollectionArchitecture).functionID;
            var itemIds = hme.building.getHPartData().unlockItemSets;
            foreach (var itemId in itemIds)
            {
                AddItem(funcId, itemId);
            }
        }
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

  
    public override void onActivityOpen(int id, bool atTime)
    {
        base.onActivityOpen(id, atTime);
        var funcId = GActivityConfig.getG(id).functionID;
        // Activities whose function has no collection main config are ignored.
        if (GDiyCollectionMainConfig.getG(funcId) == null)
            return;
        // Opening an activity starts a fresh round. An existing record is reset to an empty set,
        // zero integral and an unclaimed final reward rather than replaced, and only a missing
        // record is created.
        var diyCollectData = _d.funcDataMap[funcId];
        if (diyCollectData == null)
        {
            diyCollectData = new DiyCollectData();
            diyCollectData.initDefault();
            _d.funcDataMap.put(funcId, diyCollectData);
        }
        else
        {
            diyCollectData.collectItemIdSet.clear();
            diyCollectData.integral = 0;
            diyCollectData.receivedFinalReward = false;
        }
        // After the reset, owned items are replayed, so the new round starts with credit for
        // everything already owned.
        if (id == ConstData.ACT_ID_DIYCollectionDinnerParty)
        {
            var itemIds = hme.decorate.getHPartData().dcItems.getKeys();
            foreach (var itemId in itemIds)
            {
                AddItem(funcId, itemId);
            }
        }

        if (id == ConstData.ACT_ID_DIYCollectionArchitecture)
        {
            var itemIds = hme.building.getHPartData().unlockItemSets;
            foreach (var itemId in itemIds)
            {
                AddItem(funcId, itemId);
            }
        }
        //清除旧的删除装饰奖励累计
        HGameC.playerSave.setString(ConstData.DIY_COLLECTION_SCORE, "");
    }

    public override void onFunctionClose(int id)
    {
    }


    public void AddItem(int funcId, int itemId)
    {
        // Activity state and item membership are both checked here, so callers can pass any
        // function and item ID. An item counts if it appears in either the decoration or the
        // building collection table.
        var actId = GActivityConfig.getIDByFunctionID(funcId);
        if (!hme.hactivity.isActivityOpen(actId))
        {
            return;
        }
        var itemConfig = GDiyCollectionItemConfig.getGDic().contains(itemId) || GBuildingCollectionItemConfig.getGDic().contains(itemId);
        if (!itemConfig)
        {
            return;
        }

        // A function with no record yields null, which AddActivityItem ignores.
        AddActivityItem(_d.funcDataMap.get(funcId), itemId, funcId);
    }

    //添加拥有物品
    private void AddActivityItem(DiyCollectData diyCollectData, int itemId, int funcId)
    {
        if (diyCollectData == null)
            return;
        var score = 0;
        // Each item is scored once per round; a repeated ID ends here.
        if (diyCollectData.collectItemIdSet.contains(itemId))
            return;

        // The function ID picks the table that supplies the item's integral. An item missing from
        // that table, or any other function ID, adds nothing.
        switch (funcId)
        {
            case ConstData.ACT_DIY_DECORATE_CONTROLLER_ID: //晚宴添加
                var itemConfig1 = GDiyCollectionItemConfig.getG(itemId);
                if (itemConfig1 == null)
                    return;
                score = itemConfig1.integral;
                break;
            case ConstData.ACT_DIY_BUILD_CONTROLLER_ID: //建筑添加
                var itemConfig2 = GBuildingCollectionItemConfig.getG(itemId);
                if (itemConfig2 == null)
                    return;
                score = itemConfig2.integral;
                break;
            default:
                return;
        }
        // The item is marked collected before the main config check, so it stays recorded even if
        // that config is missing.
        diyCollectData.collectItemIdSet.add(itemId);

        var diyActConfig = GDiyCollectionMainConfig.getG(funcId);
        if (diyActConfig == null)
            return;

        var maxIntegral = diyActConfig.finalRewardIntegral;
        // Integral is capped at finalRewardIntegral. With integral 90, cap 100 and score 15, the
        // new integral is min(100, 105) = 100, while activityDeltaNum receives 15. Once the cap is
        // reached, neither the tracking event nor the delta is recorded.
        if (diyCollectData.integral < maxIntegral)
        {
            EventTracker.Instance().Add("point_total", diyCollectData.integral).Add("point_get", score).Add("diy_item_get", itemId).LogEvent("diycollection_get_point");
            diyCollectData.integral = Mathf.Min(maxIntegral, diyCollectData.integral + score);
            var actId = GActivityConfig.getIDByFunctionID(funcId);
            hme.hrole.activityDeltaNum.put(actId, score);
        }
        // Red points and the change event fire for every newly collected item, even when the
        // integral is already capped.
        HGameC.redPoint.refreshOne(ConstData.rpDiyIcon);
        HGameC.redPoint.refreshOne(ConstData.rpActDIYCollectDinnerParty);
        me.dispatch(EventConst.DIY_COLL_INTEGRAL_CHANGE);
    }

    public int HasRedPoint(int funcId)
    {
        // Returns 1 only when the player can join the activity, a record exists, the final reward
        // is unclaimed and the integral has reached finalRewardIntegral; otherwise returns 0.
        if (!hme.hactivity.checkCanJoinActivityForG(GActivityConfig.getIDByFunctionID(funcId)))
            return 0;

        var diyCollectData = _d.funcDataMap[funcId];
        if (diyCollectData == null)
            return 0;
        if (!diyCollectData.receivedFinalReward)
        {
            var diyActConfig = GDiyCollectionMainConfig.getG(funcId);
            if (diyCollectData.integral >= diyActConfig.finalRewardIntegral)
            {
                return 1;
            }
        }
        return 0;
    }

    public string GetScoreIcon(int funId)
    {
        // Falls back to an empty string when the function has no collection main config.
        var diyActConfig = GDiyCollectionMainConfig.getG(funId);
        if (diyActConfig != null)
        {
            return diyActConfig.icon;
        }
        return "";
    }

}
