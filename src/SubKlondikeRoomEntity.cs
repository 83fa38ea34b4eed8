/*
 * Room that skips the saved-data check of the base class: it loads default items through RoomProxy
 * and always unlocks.
 */
using UnityEngine;

public class SubKlondikeRoomEntity : RoomEntity
{
    public SubKlondikeRoomEntity(int roomId): base(roomId)
    {
        
    }
    public override void StartLoadItem()
    {
        Singleton<RoomProxy>.Instance.SetRoomEntity(this);
        
        Singleton<RoomProxy>.Instance.LoadDefaultBuildItem(RoomId);
        
        SetUnLock(true);
        Singleton<RoomProxy>.Instance.Clear();
    }
}
