/*
 * Opens the team treasure window when checkCanJoinActivityForHasJoin passes, the player is online
 * and CheckTeamTreasureHasReward returns nonzero, subject to the canPop gate.
 */
using ShineEngine;
using Tripeaks.Utils;

/// <summary>
/// 团队寻宝
/// </summary>
public class WinPopTeamTreasure:WinPopBase
{
    public override void execute()
    {
        if (!HGameC.player.hactivity.checkCanJoinActivityForHasJoin(ActivityControl.TEAM_TREASURE, false))
        {
            return;
        }

        if (!HGameC.player.hsystem.checkOnline())
        {
            return;
        }

        // A zero result from the reward check queues nothing.
        if (Singleton<CommunityControl>.Instance.CheckTeamTreasureHasReward() == 0)
        {
            return;
        }

        if (this.countIn && !HGameUI.gameOuter.canPop())
        {
            return;
        }

        HGameC.player.hscene.addSwitchAction(()=>
            {
                if(!checkCondition())
                    return;

                HGameUI.communityTeamTreasure.Open(false);
                
                //自动弹窗显示时机——1.主界面飞icon完成；2.关闭其它窗口；

                if (!HGameUI.gameOuter.isShow)
                {
                    HGameUI.gameOuter.setShowOverCall(() =>
                    {
                        GGameC.player.dispatch(PlayerEvent.WIN_CLOSE, HGameUI.communityTeamTreasure.id);
                    });
                }
            },
            () =>
            {
                // The first callback needs the window closed in the inner move state; the second
                // needs no float window.
                return !HGameUI.communityTeamTreasure.isShow &&
                       HGameUI.gameOuter.IsMoveStateInner();
            },()=>
            {
                return !WinManager.Instance.HaveFloatWindow();
            });
    }
}
