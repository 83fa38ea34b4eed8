/*
 * Entry finishes at once, then starts the play either normally or, when the previous state was 6
 * (GameLteState), from that room. Exit hands the next state type and the finish callback to
 * LteFbControl.
 */
using System;
using Board;

public class GameLteFbState : GameStateBase
{
    public GameLteFbState(int type) : base(type)
    {
    }

    public override void OnStateEnter(Action<bool> finishCallback, params object[] args)
    {
        finishCallback?.Invoke(true);
        if (GameStateMachine.Instance.PreState != 6)
        {
            HGameUI.sceneTips.show();
            LteFbControl.Instance.doEnterLteFb();
        }
        else
        {
            // 从月亮岛房间进入的月亮岛玩法
            LteFbControl.Instance.EnterLteFbFromLteRoom();
        }
    }

    public override void OnStateExit(int nextType, Action<bool> finishCallback)
    {
        LteFbControl.Instance.doQuitAdventure(nextType, finishCallback);
    }
    
    public override void OnStateUpdate()
    {
    }
}
