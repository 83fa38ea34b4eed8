/*
 * Reports the transition finished before entering or quitting the dinner party room. On exit this
 * means GameStateMachine already runs the next state's OnStateEnter before DoQuitRoom is called.
 */
using System;
using Board;
using ShineEngine;

public class GameDinnerPartyState : GameStateBase
{
    public GameDinnerPartyState(int type) : base(type)
    {
    }

    public override void OnStateEnter(Action<bool> finishCallback, params object[] args)
    {
        finishCallback?.Invoke(true);
        DinnerPartyRoomControl.Instance.DoEnterRoom();
    }

    public override void OnStateExit(int nextType, Action<bool> finishCallback)
    {
        finishCallback?.Invoke(true);
        DinnerPartyRoomControl.Instance.DoQuitRoom();
    }
    
    public override void OnStateUpdate()
    {
    }
}
