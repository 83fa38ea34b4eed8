/*
 * A room entity for the LTE scene whose item loading only registers the room with RoomProxy,
 * unlocks it, and clears the proxy.
 */
using ShineEngine;
using UnityEngine;

public class LteFbRoomEntity : RoomEntity 
{
    /// <summary>
    /// 构造一个楼层
    /// </summary>
    /// <param name="roomId"></param>
    public LteFbRoomEntity(int roomId): base(roomId) {
    }


    /// <summary>
    /// 开始加载房间内物体
    /// </summary>
    public override void StartLoadItem()
    {
        // Registration comes before the unlock and the proxy clear.
        Singleton<RoomProxy>.Instance.SetRoomEntity(this);
        SetUnLock(true);
        Singleton<RoomProxy>.Instance.Clear();
    }

}
