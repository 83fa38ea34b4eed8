/*
 * Room that ignores saved building data: it loads the default items through RoomProxy, unlocks
 * itself, and clears the proxy afterward.
 */
using UnityEngine;

public class PersonalAdventureRoomEntity : RoomEntity
{
    
    public PersonalAdventureRoomEntity(int roomId): base(roomId)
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
