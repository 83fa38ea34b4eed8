/*
 * Mini game state: args[0] holds an activity id, which is mapped to the UI id to open and to the
 * activity's function id. The transition is reported done before the window opens, and lobby
 * characters, scene tips and the lobby are then hidden.
 */
using System;
using ShineEngine;
using Tripeaks.MiniGame.CarPuzzle;
using Tripeaks.UI;
using Tripeaks.Utils;

public class GameMiniGameState : GameStateBase
{
    public GameMiniGameState(int type) : base(type)
    {
    }

    public override void OnStateEnter(Action<bool> finishCallback, params object[] args)
    {
        int state;
        // A missing or non int first argument fails the state change with false.
        if (args == null || args.Length < 1 || !(args[0] is int id))
        {
            Ctrl.localLogError($"进入MiniGame状态失败，{args}");
            finishCallback?.Invoke(false);
            return;
        }
        state = id;
        
        var uiInfo = HGameC.ui.getUIByID(UIConfig.activityIDToUIIDdic.get(state));
        var functionId = GActivityConfig.getG(state).functionID;
        
        finishCallback?.Invoke(true);
        
        WinManager.Instance.OpenWin(uiInfo, false, -1, functionId);
        
        // 对局列表滚动中进入小游戏时你，按钮形态会从箭头变成‘X’，同时贪吃上的积分动画也在播
        CharaterControl.Instance.RemoveAllCharacter();
        HGameUI.sceneTips.hide();
        BuildNewControl.Instance.HideLobby();
    }

    public override void OnStateExit(int nextType, Action<bool> finishCallback)
    {
        finishCallback?.Invoke(true);
    }
    
    public override void OnStateUpdate()
    {
    }
}
