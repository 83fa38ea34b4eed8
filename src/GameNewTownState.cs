/*
 * New town state: entry requires an int id in args[0]; it reports success, shows scene tips and
 * enters that plot, and without the id reports false. Exit lets NewTownControl call the finish
 * callback once it has quit.
 */
using System;
using Board;

public class GameNewTownState : GameStateBase
{
    public GameNewTownState(int type) : base(type) { }

    public override void OnStateEnter(Action<bool> finishCallback, params object[] args)
    {
        if (args != null && args.Length > 0 && args[0] is int id)
        {
            finishCallback?.Invoke(true);
            // 首页显示
            HGameUI.sceneTips.show();
            // 进入地块
            NewTownControl.Instance.DoEnterNewTown(id);
            return;
        }   
        
        finishCallback?.Invoke(false);
    }

    public override void OnStateExit(int nextType, Action<bool> finishCallback)
    {
        NewTownControl.Instance.DoQuitNewTown(nextType, finishCallback);
    }

    public override void OnStateUpdate()
    {
    }
}
