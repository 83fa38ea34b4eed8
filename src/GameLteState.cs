/*
 * Enters personal adventure 526 with an optional room id taken from args[0], defaulting to 0.
 */
using System;
using Board;

public class GameLteState : GameStateBase
{
    public GameLteState(int type) : base(type)
    {
    }

    public override void OnStateEnter(Action<bool> finishCallback, params object[] args)
    {
        var roomId = 0;
        if (args != null && args.Length > 0 && args[0] is int id)
        {
            roomId = id;
        }
        
        // The finish callback below runs right after this call without waiting for this callback,
        // which later records the room id and refreshes the room entity's parent.
        PersonalAdventureControl.Instance.EnterAdventure(526, roomId, r =>
        {
            HGameC.player.personalAdventure.PrevOpenLteRoomId = roomId;
            var config = PersonalAdventureControl.Instance.personalAdventureRoomConfig;
            BuildNewControl.Instance.RoomEntityDic[config.roomId].RefreshParent();
        });
        
        finishCallback?.Invoke(true);
    }

    public override void OnStateExit(int nextType, Action<bool> finishCallback)
    {
        finishCallback?.Invoke(true);
    }
    
    public override void OnStateUpdate()
    {
    }
}
