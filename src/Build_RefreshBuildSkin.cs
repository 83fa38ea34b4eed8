/// <summary>
/// Refreshes a room after one of its building item groups changes: Excute for regular rooms,
/// ExcuteDlc for DLC rooms. The parameter is an object[] of room id, group id, a flag and, for
/// Excute only, a light flag, unboxed by cast. If the room's entity is loaded, it removes and
/// destroys the old item of the group and of each related group, reads the new item id from player
/// data, and passes it to BuildItemChangeProxy.ChangeBuildItemComplete. A matching DLC scene room
/// entity, if present, is then refreshed with the new id. Rooms with no loaded entity are skipped.
/// </summary>
public class Build_RefreshBuildSkin
{
    public static void Excute(object param)
    {
        var ary = (object[])param;
        var roomId = (int)ary[0];
        var groupId = (int)ary[1];
        var flag = (bool)ary[2];
        var lightAble = (bool)ary[3];
        if (!Singleton<BuildNewControl>.Instance.RoomEntityDic.ContainsKey(roomId))
        {
            return;
        }

        var roomEntity = Singleton<BuildNewControl>.Instance.RoomEntityDic[roomId];
        var config = GBuildingItemGroupConfig.getG(roomId, groupId);
        // A positive oldBuildItem names the item this group replaces; it leaves the room's list
        // before it is destroyed.
        if (config.oldBuildItem > 0)
        {
            var oldItemEntity = roomEntity.GetBuildItemEntityById(config.oldBuildItem);
            if (oldItemEntity != null)
            {
                roomEntity.RemoveItemEntity(config.oldBuildItem);
                oldItemEntity.Destroy();
            }
        }

        // Related groups lose their old items too, so none of their earlier items stay in the
        // room.
        foreach (var relationId in config.relationIDs)
        {
            var temConfig = GBuildingItemGroupConfig.getG(roomId, relationId);
            if (temConfig.oldBuildItem > 0)
            {
                var oldItemEntity = roomEntity.GetBuildItemEntityById(temConfig.oldBuildItem);
                if (oldItemEntity != null)
                {
                    roomEntity.RemoveItemEntity(temConfig.oldBuildItem);
                    oldItemEntity.Destroy();
                }
            }
        }

        // The new item id is what the player's building data now holds for this room and group.
        var newId = HGameC.player.building.getHPartData().buildingMap.get(roomId).buildingGroupMap.get(groupId);
        Singleton<BuildItemChangeProxy>.Instance.ChangeBuildItemComplete(roomId, groupId, newId, flag, lightAble);
        var dlcSceneRoomId = Singleton<DlcControl>.Instance.GetDlcSceneRoomId(roomId);
        // A positive id means the room has a DLC scene entity that also shows this item.
        if (dlcSceneRoomId > 0)
        {
            var dlcEntity = (DlcSceneRoomEntity)Singleton<BuildNewControl>.Instance.GetRoomEntityById(dlcSceneRoomId);
            if (dlcEntity != null)
            {
                dlcEntity.RefreshBuildItem(newId, 1);
            }
        }
    }
    
    public static void ExcuteDlc(object param)
    {
        var ary = (object[])param;
        var roomId = (int)ary[0];
        var groupId = (int)ary[1];
        var flag = (bool)ary[2];
        // roomId is a DLC id here; entities and group configs use the mapped buildRoomId, while
        // the new item id is read from the DLC data under roomId.
        var buildRoomId = GDlcBuildingConfig.getG(roomId).buildId;
        if (!Singleton<BuildNewControl>.Instance.RoomEntityDic.ContainsKey(buildRoomId))
        {
            return;
        }

        var roomEntity = Singleton<BuildNewControl>.Instance.RoomEntityDic[buildRoomId];
        var config = GBuildingItemGroupConfig.getG(buildRoomId, groupId);
        if (config.oldBuildItem > 0)
        {
            var oldItemEntity = roomEntity.GetBuildItemEntityById(config.oldBuildItem);
            if (oldItemEntity != null)
            {
                roomEntity.RemoveItemEntity(config.oldBuildItem);
                oldItemEntity.Destroy();
            }
        }

        foreach (var relationId in config.relationIDs)
        {
            var temConfig = GBuildingItemGroupConfig.getG(buildRoomId, relationId);
            if (temConfig.oldBuildItem > 0)
            {
                var oldItemEntity = roomEntity.GetBuildItemEntityById(temConfig.oldBuildItem);
                if (oldItemEntity != null)
                {
                    roomEntity.RemoveItemEntity(temConfig.oldBuildItem);
                    oldItemEntity.Destroy();
                }
            }
        }

        var newId = HGameC.player.dlc.getDlcData(roomId).buildingDO.buildingGroupMap.get(groupId);
        // Unlike Excute, lightAble is always passed as true.
        Singleton<BuildItemChangeProxy>.Instance.ChangeBuildItemComplete(buildRoomId, groupId, newId, flag, true);
        var dlcSceneRoomId = Singleton<DlcControl>.Instance.GetDlcSceneRoomId(buildRoomId);
        if (dlcSceneRoomId > 0)
        {
            var dlcEntity = (DlcSceneRoomEntity)Singleton<BuildNewControl>.Instance.GetRoomEntityById(dlcSceneRoomId);
            if (dlcEntity != null)
            {
                dlcEntity.RefreshBuildItem(newId, 1);
            }
        }
    }
}
