/*
 * Builds a per-building view of suit-collection progress. InitFloor groups
 * GBuildingItemSuitIncomeConfig rows by buildID and counts each building's steps. It also finds
 * the building's key in buildingMap and merges saved progress into CollectFloorData entries, kept
 * in floorDataDic and in floorArray, which ends in -1. onSecond drives Tick, which gathers
 * unlocked floors with a ready reward into notifyRewardCollect and refreshes red point 30;
 * ClearNews removes them again. Part data must be set before beforeLogin runs InitFloor, and Tick
 * does nothing until then.
 */
using System;
using System.Collections.Generic;
using ShineEngine;
using TriPeaks.Game;
using Tripeaks.Utils;
using TriPeaks.World;
using UnityEngine;
using GamePlus.Analysis;

public class BuildingItemSuitIncomePart : PlayerBasePart
{
    /** 玩家my */
    public HPlayer hme;

    /** 玩家数据 */
    private BuildingItemSuitIncomePartData _d;
    
    private Dictionary<int, CollectFloorData> floorDataDic;
    private SList<int> floorArray;

    /// <summary>
    /// Floors awaiting collection; HasNew reports it non-empty, and red point 30 refreshes when it
    /// first fills and whenever it is empty after ClearNews.
    /// </summary>
    public SList<CollectFloorData> notifyRewardCollect = new SList<CollectFloorData>();

    public Dictionary<int, CollectFloorData> GetFloorDataDic()
    {
        return floorDataDic;
    }

    public SList<int> GetFloorArray()
    {
        return floorArray;
    }


    /// <summary>
    /// Returns null for a building missing from floorDataDic; before InitFloor the dictionary is
    /// null and this throws.
    /// </summary>
    public CollectFloorData GetFloorDataByFloor(int floor)
    {
        if (floorDataDic.ContainsKey(floor))
        {
            return floorDataDic[floor];
        }

        return null;
    }

    public override void setMe(Player player)
    {
        base.setMe(player);
        hme = (HPlayer)player;
    }

    public override void setData(BaseData data)
    {
        base.setData(data);
        _d = (BuildingItemSuitIncomePartData)data;
    }

    public BuildingItemSuitIncomePartData getHPartData()
    {
        return _d;
    }

    protected override BaseData createPartData()
    {
        return new BuildingItemSuitIncomePartData();
    }

    public override void beforeLogin()
    {
        base.beforeLogin();
        // Running InitFloor before login makes floor data exist before the first Tick.
        InitFloor();
    }

    public override void onSecond(int delay)
    {
        base.onSecond(delay);
        Tick(delay);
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
        GameC.redPoint.refreshOne(30);
    }

    public override void onFunctionClose(int id)
    {
        
    }
    


    /// <summary>
    /// ReInitialization Floor Data And Sort PanelIndex base on BuildID
    /// </summary>
    public void InitFloor()
    {
        LongObjectMap<GBuildingItemSuitIncomeConfig> incomeConfigs = GBuildingItemSuitIncomeConfig.getGDic();
        floorDataDic = new Dictionary<int, CollectFloorData>(incomeConfigs.Count);
        floorArray = new SList<int>(incomeConfigs.Count);
        List<int> allBuilding = new List<int>(incomeConfigs.Count);
        Dictionary<int, int> maxFloorDic = new Dictionary<int, int>(incomeConfigs.Count);
        //Find Max Floor
        incomeConfigs.forEachValue(delegate(GBuildingItemSuitIncomeConfig incomeConfig)
        {
            // allBuilding keeps buildIDs in first-seen order; maxFloorDic counts config rows per
            // building, so three rows for one buildID give a maximum of 3.
            if (!allBuilding.Contains(incomeConfig.buildID))
            {
                allBuilding.Add(incomeConfig.buildID);
            }

            if (maxFloorDic.ContainsKey(incomeConfig.buildID))
            {
                maxFloorDic[incomeConfig.buildID]++;
            }
            else
            {
                maxFloorDic.Add(incomeConfig.buildID, 1);
            }
        });
        foreach (var buildId in allBuilding)
        {
            if (floorDataDic.ContainsKey(buildId))
            {
                continue;
            }

            var savedata = _d.incomeFloorMap.get(buildId);
            // Without building part data, the building is logged and skipped, so it never enters
            // floorDataDic or floorArray.
            if (hme.building.getGPartData() == null)
            {
                Ctrl.errorLog("building part is null");
                continue;
            }

            // A building absent from buildingMap yields -1, so IsFloorUnLock is false; a key of 0
            // also counts as locked.
            var floor = IsFloorIsUnLock(buildId);
            
            var data = GetCurrentFloorData(savedata, floor, buildId, maxFloorDic[buildId]);
            data.IsFloorUnLock = floor > 0;
            data.SetFloor(floor);

            floorDataDic.Add(buildId, data);
            floorArray.add(buildId);
        }

        // floorArray keeps a trailing -1 sentinel, and UnLockFloor inserts before that last slot.
        SortFloorArray();
        //添加最后的-1
        floorArray.add(-1);
    }

    /// <summary>
    /// Sort PanelIndex base on BuildID
    /// </summary>
    private void SortFloorArray()
    {
        floorArray.sort(SortFloorArray);
        // If sorting leaves -1 at the head, it is moved back to the end to keep the sentinel last.
        if (floorArray.Count > 0 && floorArray[0] < 0)
        {
            floorArray.remove(0);
            floorArray.add(-1);
        }
    }

    private int SortFloorArray(int f0, int f1)
    {
        if (floorDataDic.ContainsKey(f0) && floorDataDic.ContainsKey(f1))
        {
            return floorDataDic[f0].buildID - floorDataDic[f1].buildID;
        }

        return -1;
    }

    /// <summary>
    /// Check If Floor (buildId ) is Unlocked
    /// </summary>
    private int IsFloorIsUnLock(int buildId)
    {
        int floor = -1;
        // Scans all building entries; if several share the buildID, the last key visited wins.
        hme.building.getGPartData().buildingMap.forEach(delegate(int key, BuildingData data)
        {
            if (data.buildID == buildId)
            {
                floor = key;
            }
        });
        return floor;
    }

    public bool HasNextFloor()
    {
        return floorDataDic.Count >= floorArray.Count - 1;
    }

    /// <summary>
    /// 当前收集进度的节点 是否已经完成
    /// </summary>
    /// <param name="floordata"></param>
    public static void RefreshCurrentFloorData(CollectFloorData floordata)
    {
        bool changed = false;
        // Advances only after a reward was received (receiveTime not -1) and steps remain. It
        // checks the next step's config (index + 1) and moves to it with receiveTime -1 only if
        // all that step's items are unlocked, so at most one step per call.
        if (floordata.receiveTime != -1 && floordata.index < floordata.maxFloor)
        {
            changed = true;
            GBuildingItemSuitIncomeConfig config = GBuildingItemSuitIncomeConfig.getG(floordata.buildID, floordata.index + 1);

            for (int i = 0; i < config.buildingItems.Length; i++)
            {
                if (!HGameC.player.building.getHPartData().unlockItemSets.contains(config.buildingItems[i]))
                {
                    changed = false;
                    break;
                }
            }

            if (changed == true)
            {
                floordata.SetFloorData(floordata.index + 1, -1);

            }
        }
    }

    /// <summary>
    /// Get HasGot Floor Information From PlayerData
    /// </summary>
    private CollectFloorData GetCurrentFloorData(BuildIngItemSuitIncomeFloorData floorData, int floor, int buildId, int maxStep)
    {
        if (floorData == null)
        {
            // Without saved progress, a floor starts at step 1 with receiveTime -1.
            return new CollectFloorData(floor, buildId, 1, -1, maxStep);
        }
        else
        {
            CollectFloorData c = new CollectFloorData(floor, buildId, floorData.index, floorData.receiveTime, maxStep);
            RefreshCurrentFloorData(c);
            return c;
        }
    }

    /// <summary>
    /// 领取收集得到的家具
    /// </summary>
    /// <param name="floor"></param>
    public void ReceiveCollectRewardByFloor(int floor)
    {
        // The request is sent first; the argument is then used as a floorDataDic key, a buildID,
        // and the analytics event is logged only when it is known.
        ReceiveBuildingItemSuitIncomeRequest.create(floor).send();
        if (floorDataDic.ContainsKey(floor))
        {
            ((EventLog)EventTracker.Instance()).Add("BuildingId", floorDataDic[floor].buildID).Add("suit_id", floorDataDic[floor].index).LogEvent("receive_building_suit_reward");
        }
    }

    public void RefreshCollectFloor(int buildId, int index, long receiveTime)
    {
        // The pending notification is cleared even when the building is unknown.
        ClearNews(buildId);
        if (!floorDataDic.ContainsKey(buildId))
        {
            return;
        }

        floorDataDic[buildId].SetFloorData(buildId,index, receiveTime);
    }

    public void SetCollectItem(int buildItemId)
    {
        // The item's roomId serves as the building key in floorDataDic.
        int buildId = GBuildingItemConfig.getG(buildItemId).roomId;
        if (floorDataDic.ContainsKey(buildId))
        {
            floorDataDic[buildId].SetBuildItem(buildItemId);
        }
    }

    private void Tick(int time)
    {
        if (floorDataDic == null)
        {
            return;
        }

        foreach (KeyValuePair<int, CollectFloorData> keyValuePair in floorDataDic)
        {
            // Each floor is added once while it is unlocked, IsCanReward holds and it is not
            // already listed; only the first addition refreshes red point 30.
            if (keyValuePair.Value.IsFloorUnLock && 
                !notifyRewardCollect.contains(keyValuePair.Value) && 
                keyValuePair.Value.IsCanReward())
            {
                notifyRewardCollect.add(keyValuePair.Value);
                if (notifyRewardCollect.Count == 1)
                {
                    GameC.redPoint.refreshOne(30);
                }
            }
        }
    }

    public bool HasNew()
    {
        return notifyRewardCollect.Count > 0;
    }

    public void ClearNews(int buildId)
    {
        // Removes only the first entry for the building, then refreshes the red point whenever the
        // list is empty.
        int index = -1;
        for (int i = 0; i < notifyRewardCollect.Count; i++)
        {
            if (notifyRewardCollect[i].buildID == buildId)
            {
                index = i;
                break;
            }
        }

        if (index >= 0)
        {
            notifyRewardCollect.remove(index);
        }

        if (notifyRewardCollect.Count == 0)
        {
            GameC.redPoint.refreshOne(30);
        }
    }
    
    /// <summary>
    /// 获取一个Floor中未解锁的家具
    /// </summary>
    /// <param name="buildingId"></param>
    /// <returns></returns>
    public static SList<int> GetLockBuild(int[] buildingId)
    {
        SList<int> result = new SList<int>(buildingId.Length);
        var buildingMy = HGameC.player.building.getHPartData();

        // Missing building data gives an empty list; otherwise the ids not in unlockItemSets are
        // returned in input order.
        if(buildingMy == null || buildingMy.unlockItemSets == null)
        {
            return result;
        }
        
        for (int i = 0; i < buildingId.Length; i++)
        {
            if (!buildingMy.unlockItemSets.contains(buildingId[i]))
            {
                result.add(buildingId[i]);
            }
        }
        return result;
    }
    
    public void UnLockFloor(int floor, int buildId)
    {
        // Only buildings created by InitFloor can unlock; a new one is inserted before the -1
        // sentinel and the array is sorted again.
        if (floorDataDic.ContainsKey(buildId))
        {
            floorDataDic[buildId].IsFloorUnLock = true;
            floorDataDic[buildId].SetFloor(floor);
            if (!floorArray.contains(buildId))
            {
                floorArray.insert(floorArray.Count - 1, buildId);
                SortFloorArray();
            }
        }
    }
}
