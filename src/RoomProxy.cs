/*
 * Fills the RoomEntity given to SetRoomEntity with build items, either from saved BuildingData or
 * from config defaults, and works out which items in related groups match a chosen item.
 * SetRoomEntity must be called before InitBuildItem or LoadDefaultBuildItem, and both do nothing
 * once the entity reports hasInit. Clear drops the reference.
 */
using ShineEngine;
using System.Collections.Generic;

/// <summary>
/// 场景物件数据代理类 (除楼层阶段的数据)
/// </summary>
public class RoomProxy: Singleton<RoomProxy>
{
    RoomEntity roomEntity; //所属的房间实体类
    //设置所属的房间实体类
    public void SetRoomEntity(RoomEntity roomEntity)
    {
        this.roomEntity = roomEntity;
    }

    //初始化物件Item数据
    public void InitBuildItem(BuildingData buildingData, int roomId)
    {
        if (this.roomEntity.hasInit)
            return;
        GBuildingMainConfig config = GBuildingMainConfig.getG(roomId);
        // Saved garbage is placed only if the room's main config also lists it in garbageIDs;
        // other saved garbage ids are ignored.
        foreach (int garbageId in buildingData.garbageSets)
        {
            bool needL2D = false;
            for (int i = 0; i < config.garbageIDs.Length; i++)
            {
                if (config.garbageIDs[i] == garbageId)
                {
                    needL2D = true;
                    break;
                }
            }
            if (needL2D)
            { 
                this.roomEntity.SetBuildItem(garbageId, true);//技术原因垃圾物通过L2D加载
            }
        }
        // Groups named in relationIDs of any saved group are collected so the default pass below
        // does not place their default items.
        SSet<int> relationBuildIds = new SSet<int>();
        buildingData.buildingGroupMap.forEach((int groupId, int groupData) =>
        {
            GBuildingItemGroupConfig groupConfig = GBuildingItemGroupConfig.getG(roomId, groupId);
            relationBuildIds.addAll(groupConfig.relationIDs);
            this.roomEntity.SetBuildItem(groupData, false);
        });
        var mainConfig = GBuildingMainConfig.getG(roomId);
        // mainConfig.oldBuildItem holds group ids; each group's own oldBuildItem is the item id. A
        // default is placed only when the group has no saved choice, is not related to a saved
        // group, and its default is positive.
        for (int i = 0; i < mainConfig.oldBuildItem.Length; ++i)
        {
            var index = mainConfig.oldBuildItem[i];
            if (!buildingData.buildingGroupMap.contains(index) 
                && !relationBuildIds.contains(index))
            {
                var groupConfig = GBuildingItemGroupConfig.getG(roomId, index);
                if (groupConfig.oldBuildItem > 0)
                {
                    this.roomEntity.SetBuildItem(groupConfig.oldBuildItem, false);
                }
            }
        }
    }

    /// <summary>
    /// 获取关联的物件clip
    /// </summary>
    public List<int> GetRelationBuildItem(int roomId, int groupId, int buildId)
    {
        // Matches by position: finds buildId's index in this group's buildingItemIDs, then takes
        // the item at the same index in each related group. Example: items {101, 102, 103} and
        // buildId 102 give index 1; a related group {201, 202} yields 202, while a related group
        // {301} is too short and is skipped. An unknown buildId or missing group config gives an
        // empty list.
        var groupConfig = GBuildingItemGroupConfig.getG(roomId, groupId);
        if (groupConfig == null)
        {
            return new List<int>();
        }
        List<int> buildList = new List<int>(groupConfig.relationIDs.Length);

        var relationLength = groupConfig.relationIDs.Length;
        if (relationLength > 0)
        {
            var targetIndex = -1;
            var itemLength = groupConfig.buildingItemIDs.Length;
            for (var i = 0; i < itemLength; i++)
            {
                var id = groupConfig.buildingItemIDs[i];
                if (buildId == id)
                {
                    targetIndex = i;
                    break;
                }
            }
            for (var i = 0; i < relationLength; i++)
            {
                var relationId = groupConfig.relationIDs[i];
                var relationInfo = GBuildingItemGroupConfig.getG(roomId, relationId);
                if (targetIndex >= 0 && targetIndex < relationInfo.buildingItemIDs.Length)
                {
                    buildList.Add(relationInfo.buildingItemIDs[targetIndex]);
                }
            }
        }
        return buildList;
    }

    //载入默认物件Item数据
    public void LoadDefaultBuildItem(int roomId)
    {
        if (this.roomEntity.hasInit)
            return;
        GBuildingMainConfig config = GBuildingMainConfig.getG(roomId);
        // Unlike InitBuildItem, every garbage id in the config is placed, with no saved data to
        // filter it.
        for(int i=0; i<config.garbageIDs.Length; i++)
        {
            this.roomEntity.SetBuildItem(config.garbageIDs[i], true);
        }       

        for (int i = 0; i < config.oldBuildItem.Length; i++)
        {
            GBuildingItemGroupConfig groupConfig = GBuildingItemGroupConfig.getG(roomId, config.oldBuildItem[i]);
            if (groupConfig.oldBuildItem > 0)
            {
                this.roomEntity.SetBuildItem(groupConfig.oldBuildItem, false);
            }           
        }
    }

    public void Clear()
    {
        this.roomEntity = null;
    }
}
