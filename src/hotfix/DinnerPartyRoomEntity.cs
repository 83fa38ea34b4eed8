/*
 * A dinner party room that, on load, registers itself as the current room, unlocks itself and
 * clears the room proxy.
 */
using ShineEngine;

namespace hotfix
{
    public class DinnerPartyRoomEntity : RoomEntity
    {
        public DinnerPartyRoomEntity(int roomId) : base(roomId)
        {
        }

        public override void StartLoadItem()
        {
            //将自己设置为当前房间
            Singleton<RoomProxy>.Instance.SetRoomEntity(this);
            SetUnLock(true);
            Singleton<RoomProxy>.Instance.Clear();
        }
    }
}
