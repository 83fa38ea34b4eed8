/*
 * Opens the continuous challenge window when the last-win activity can be joined and its lucky
 * spin function data says a task reward can be received.
 */
using ShineEngine;
using Tripeaks.Utils;

public class WinPopLastWin:WinPopBase
{
    public override void execute()
    {
        if (!HGameC.player.hactivity.checkCanJoinActivityForG(LastWinActivity.ActivityId))
        {
            return;
        }

        LastWinFunOneData data = HGameC.player.lastWin.getHPartData().funcDataMap.get(LastWinActivity.LuckySpinFunctionId);

        if (!data.canReceiveTaskReward)
        {
            return;
        }

        if (this.countIn && !HGameUI.gameOuter.canPop())
        {
            return;
        }
        
        HGameC.player.hscene.addSwitchAction(()=>
            {
                // The action reruns both checks against a fresh lookup, so a change in activity or
                // reward state between queuing and running cancels the window.
                if (!HGameC.player.hactivity.checkCanJoinActivityForG(LastWinActivity.ActivityId))
                {
                    return;
                }

                data = HGameC.player.lastWin.getHPartData().funcDataMap.get(LastWinActivity.LuckySpinFunctionId);

                if (!data.canReceiveTaskReward)
                {
                    return;
                }
                
                if (!checkCondition())
                {
                    return;
                }

                HGameUI.continuousChallenge.Open(false);
                
            },
            ()=>
            {
                // There are two callbacks: the first needs the window closed in the inner move
                // state, and the second needs no float window.
                return !HGameUI.continuousChallenge.isShow &&
                       HGameUI.gameOuter.IsMoveStateInner();
            },
            () =>
            {
                return !WinManager.Instance.HaveFloatWindow();
            });
    }
}
