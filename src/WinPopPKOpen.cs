/*
 * Opens the PK window when the PK activity can be joined and a reward is waiting. checkCondition
 * is tested both before queuing and when the action runs.
 */
using TriPeaks.Global;

public class WinPopPKOpen:WinPopBase
{
    public override void execute()
    {
        if(!HGameC.player.hactivity.checkCanJoinActivityForG(GlobalGameDefine.PKActivityId))
            return;

        if (!checkCondition())
        {
            return;
        }
        
        if (!HGameC.player.pk.IsWaitReward())
        {
            return;
        }

        HGameC.player.hscene.addSwitchAction(()=>
            {
                if(!checkCondition())
                    return;

                HGameUI.pk.Open(false);
            },
            () =>
            {
                return !HGameUI.pk.isShow;
            });
    }

}
