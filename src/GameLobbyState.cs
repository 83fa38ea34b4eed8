/*
 * Lobby state: entry resets camera position, bounds and size, and loads the DIY room, blocks,
 * background, eggs and decorations. It reports success only after the block room has loaded and
 * the hero, tips and pop items are shown. Exit does no cleanup and finishes at once.
 */
using System;
using Board;
using UI;
using TriPeaks.Global;

public class GameLobbyState : GameStateBase
{
    public GameLobbyState(int type) : base(type)
    {
    }

    public override void OnStateEnter(Action<bool> finishCallback, params object[] args)
    {
        HGameC.player.hsystem.saveKeepStringOffLine(ConstData.CURRENT_SUB_MAP_ID, "");
        
        CameraMoveControl.Instance.InitCameraPosition();
        CameraMoveControl.Instance.cameraMove.SetCameraBound(BuildNewConst.minCameraVec, BuildNewConst.maxCameraVec);
        CameraMoveControl.Instance.cameraMove.SetCameraSize(5.5f);
        
        // 强制存在房间资源，如果丢失则初始化
        BuildNewControl.Instance.SetCurrentRoomId();
        
        BuildNewControl.Instance.LoadRoomResource(GGlobal.diyRoomId);
        BuildBlockControl.Instance.StartCalcBlock();
        BuildNewControl.Instance.LoadSceneBackground();
        
        BuildEggsControl.Instance.Init();

        DecorateControl.Instance.LoadAll();

        // 方块组件
        BuildBlockControl.Instance.LoadRoom(() =>
        {
            HGameUI.sceneTips.show();
            BuildNewControl.Instance.KlondikePopItemShow();
            BuildNewControl.Instance.TaskPopItemShow();
            HGameC.player.npcBranch.RefreshBranchTaskTip();
            
            HGameC.player.adventure.ShowHallInitData();
            
            CharaterControl.Instance.LoadHero();
            HGameC.player.hrole.CheckUnlockSkin();
            // Because finishing waits for LoadRoom, GameStateMachine.IsChangingState stays true
            // until the lobby is fully set up.
            finishCallback?.Invoke(true);
        });
    }

    public override void OnStateExit(int nextType, Action<bool> finishCallback)
    {
        finishCallback?.Invoke(true);
    }

    public override void OnStateUpdate()
    {
    }
}
