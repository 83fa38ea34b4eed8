/*
 * Room that binds itself to RoomProxy, loads no items, unlocks itself, then clears the proxy.
 */
using UnityEngine;

public class NewTownRoomEntity : RoomEntity
{
    
    public NewTownRoomEntity(int roomId): base(roomId)
    {
        
    }

    public override void StartLoadItem()
    {
        Singleton<RoomProxy>.Instance.SetRoomEntity(this);
        SetUnLock(true);
        Singleton<RoomProxy>.Instance.Clear();
    }

}
