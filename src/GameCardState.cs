/*
 * Card game state: entry finishes at once, while exit clears the multi core pre entered level and
 * resets the saved gold discount flag before reporting done.
 */
using System;
using Board;
using ShineEngine;
using TriPeaks.Global;

public class GameCardState : GameStateBase
{
    public GameCardState(int type) : base(type)
    {
    }
    
    public override void OnStateEnter(Action<bool> finishCallback, params object[] args)
    {
        finishCallback?.Invoke(true);
    }

    public override void OnStateExit(int nextType, Action<bool> finishCallback)
    {
        HGameC.player.multiCore.ClearPreEnterLevel();        
        HGameC.playerSave.setBool(ConstData.multiCoreLevelRewardGoldDiscount, false);
        
        finishCallback?.Invoke(true);
    }

    public override void OnStateUpdate()
    {
    }
}
