/*
 * Queues the monthly sign-in window for an online player with the function open, once
 * checkCondition passes before queuing and sign-in is possible.
 */
using Tripeaks.Utils;

/// <summary>
/// 每月签到
/// </summary>
public class WinPopMonthlySign:WinPopBase
{
    public override void execute()
    {
        if (!HGameC.player.hsystem.checkOnline(false))
            return;

        if (!HGameC.player.hfunc.isFunctionOpen(FunctionControl.MonthlySign))
            return;

        if (!this.checkCondition())
            return;

        if (HGameC.player.signIn.CanSignIn())
        {
            HGameC.player.hscene.addSwitchAction(() =>
                {
                    // Sign-in is checked again when the action runs, so a sign-in done in between
                    // skips the window.
                    if (HGameC.player.signIn.CanSignIn())
                    {
                        HGameUI.signIn.Open(false,FunctionControl.MonthlySign, 1);
                    }
                },
                () => { return !HGameUI.signIn.isShow; },
                () => { return HGameUI.gameOuter.IsMoveStateInner(); });
        }
    }
}
