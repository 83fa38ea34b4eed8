/*
 * DLC state: entry expects the DLC id as an int in args[0] and reports false when it is missing or
 * of another type. Otherwise it finishes only after DlcControl has entered the DLC, and exit
 * likewise waits for QuitDlc.
 */
using System;
using ShineEngine;

public class GameDlcState : GameStateBase
{
    public GameDlcState(int type) : base(type) { }

    public override void OnStateEnter(Action<bool> finishCallback, params object[] args)
    {
        if (args == null || args.Length < 1 || !(args[0] is int id))
        {
            Ctrl.localLogError("DLC参数错误");
            finishCallback?.Invoke(false);
            return;
        }
        
        DlcControl.Instance.EnterDlc(id, ()=>
        {
            // 进入完成
            finishCallback?.Invoke(true);
        });
    }

    public override void OnStateExit(int nextType, Action<bool> finishCallback)
    {
        DlcControl.Instance.QuitDlc(() =>
        {
            finishCallback?.Invoke(true);
        });
    }

    public override void OnStateUpdate()
    {
    }
}
