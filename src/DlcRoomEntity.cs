/*
 * Loads a DLC room's items. With the player's saved DLC data, the room is built from that data and
 * unlocked. Otherwise the default items load and the room stays locked.
 */
using Cfg;
using Tripeaks.Utils;
using UnityEngine;

public class DlcRoomEntity : RoomEntity
{
    public DlcRoomEntity(int roomId) : base(roomId)
    {
    }

    public override void StartLoadItem()
    {
        Singleton<RoomProxy>.Instance.SetRoomEntity(this);
        GBuildingMainConfig gBuildTable = GBuildingMainConfig.getG(RoomId);
        // The DLC config is found through the map keyed by this room's scene-copy id.
        GDlcBuildingConfig config = Singleton<DlcControl>.Instance.dlcRoomMapper.get(gBuildTable.dlcBuildId);
        DlcItemData data = HGameC.player.dlc.getDlcData(config.id);
        if (data != null)
        {
            Singleton<RoomProxy>.Instance.InitBuildItem(data.buildingDO, RoomId);
            SetUnLock(true);
        }
        else
        {
            Singleton<RoomProxy>.Instance.LoadDefaultBuildItem(RoomId);
            SetUnLock(false);
        }

        Singleton<RoomProxy>.Instance.Clear();
    }
}
