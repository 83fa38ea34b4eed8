/*
 * Queues the periodic gift window once per gift function ID, while the gift returned by
 * GetOpenGift still has time left.
 */
using ShineEngine;

public class WinPopCycleGift : WinPopBase
{
    public override void execute()
    {
        if (countIn && !HGameUI.gameOuter.canPop())
            return;

        PeriodicGiftData cycleData = HGameC.player.periodicGift.GetOpenGift();
        if (cycleData != null)
        {
            if(HGameC.playerSave.getStringNum(string.Format("cycleGift_{0}",cycleData.funcId)) == 1)
                return;
            
            GPeriodicGiftMainConfig mainConfig = GPeriodicGiftMainConfig.getG(cycleData.funcId);
            // Remaining time is startTime plus giftTime scaled by TimeUtils.secondTime, minus now.
            // If start plus duration is 15,000 and now is 14,000, 1,000 remains and the window
            // pops; at 15,000 or later it is skipped.
            long showTime = cycleData.startTime + TimeUtils.secondTime * mainConfig.giftTime - DateControl.getTimeMillis();

            if (showTime <= 0)
                return;
        }
        else
        {
            return;
        }

        HGameC.player.hscene.addSwitchAction(() =>
        {
            HGameC.player.periodicGift.OpenGiftPoint(0);
            // Writing 1 here, when the action runs, is what the check above reads to stop further
            // pops for this function ID.
            HGameC.playerSave.setStringNum(string.Format("cycleGift_{0}",cycleData.funcId), 1);
            HGameUI.cycleGift.Open(false, cycleData.funcId);
        },
            () => { return !HGameUI.cycleGift.isShow; });
    }
}
