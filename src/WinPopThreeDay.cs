/*
 * Opens the three-day window for ActivityIdThreeDay whenever IsHaveShowReward is true, with no
 * countIn or checkCondition gate. The callback needs that window and every float window closed.
 */
using ShineEngine;
using hotfix.config;
using Tripeaks.Utils;

public class WinPopThreeDay:WinPopBase
{
    public override void execute()
    {
        if (HGameC.player.continuousLevel.IsHaveShowReward())
        {
            HGameC.player.hscene.addSwitchAction(()=>
                {
                    HGameUI.threeDay.Open(false, GlobalGameDefine.ActivityIdThreeDay, true);
                },
                () =>
                {
                    return !HGameUI.threeDay.isShow && !WinManager.Instance.HaveFloatWindow();
                });
        }
    }
}
