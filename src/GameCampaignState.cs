/*
 * Game state for the campaign sub game. On entry it either starts level 1 directly or opens the
 * level entry window. It tears down lobby visuals when coming from state 1 or 9. For sub game 943
 * it also enters a separate room, and later quits it, before reporting the transition finished.
 */
using System;
using Board;
using ShineEngine;
using GM.Utils;

public class GameCampaignState : GameStateBase
{
    public GameCampaignState(int type) : base(type)
    {
    }

    public override void OnStateEnter(Action<bool> finishCallback, params object[] args)
    {
        var subGameId = HGameC.player.subGame.CheckSubGameFuncId();
        var curLevel = HGameC.player.subGame.getCurLevel(subGameId);
        // Level 1 goes straight into play; any other level opens the enter level window instead.
        if (curLevel == 1)
        {
            HGameC.player.subGame.EnterGameInner(subGameId, curLevel);
        }
        else
        {
            HGameUI.subGameEnterLevel.Open(false, subGameId);    
        }
        
        var preState = GameStateMachine.Instance.PreState;
        // 1 and 9 are the lobby and sub map states registered in GameStateMachine.
        if (preState == 1 || preState == 9)
        {
            CharaterControl.Instance.RemoveAllCharacter();
            HGameUI.sceneTips.hide();
            BuildNewControl.Instance.HideLobby();
        }
        
        if (subGameId == 943)
        {
            // 进入独立房间
            SubKlondikeRoomControl.Instance.EnterRoom(subGameId, curLevel, id =>
            {
                finishCallback?.Invoke(true);
            });
        }
        else
        {
            finishCallback?.Invoke(true);
        }
        
        // Runs right after the enter calls above and does not wait for the room callback of sub
        // game 943.
        GamePlus.manager.SdkMnager.thinkData.LogNewPlayer(GThinkDataEventName.NewPlayerStep.CHECK_NEW_PLAYER_ENTER_CAMPAIGN_GAME.ToString());
    }
    
    public override void OnStateExit(int nextType, Action<bool> finishCallback)
    {
        var subGameId = HGameC.player.subGame.CheckSubGameFuncId();
        if (subGameId == 943)
        {
            SubKlondikeRoomControl.Instance.QuitRoom(() =>
            {
                finishCallback?.Invoke(true);
            });
        }
        else
        {
            finishCallback?.Invoke(true);
        }
    }

    public override void OnStateUpdate()
    {
    }
}
