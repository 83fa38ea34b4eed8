/*
 * Decides whether to open the pig saving pot window. execute applies the canPop and activity
 * gates, then CheckNeedShow compares the current time with the activity's previous open time.
 */
using ShineEngine;
using hotfix;
using hotfix.config;

/// <summary>
/// 存钱罐弹窗检测
/// </summary>
public class WinPopPigSavingPot:WinPopBase
{
    private const int ActivityId = 538;
    private const int FunctionId = 945;
    

    public override void execute()
    {
        if (this.countIn && !HGameUI.gameOuter.canPop())
        {
            return;
        }
        if (!HGameC.player.hactivity.checkCanJoinActivityForG(ActivityId))
        {
            return;
        }

        if (!CheckNeedShow())
        {
            return;
        }

        HGameC.player.hscene.addSwitchAction(()=>
            {
                HGameUI.pigSavingPot.Open(false, FunctionId, true);
            },
            () =>
            {
                return !HGameUI.pigSavingPot.isShow &&
                       !Tripeaks.Utils.WinManager.Instance.HaveFloatWindow();
            },()=>
            {
                return !HGameUI.loadScene.isShow;
            });
    }

    /// <summary>
    /// 存钱罐弹窗检测
    /// </summary>
    private bool CheckNeedShow()
    {
        HPlayer player = HGameC.player;

        GActivityConfig config = GActivityConfig.getG(ActivityId);
        if (config == null) {
            return false;
        }
        
        long curTime = DateControl.getTimeMillis();
        // lastTime is the activity's previous open time; each time rule below fires only when a
        // threshold falls between lastTime and now.
        long lastTime = HGameC.player.hactivity.GetPrevOpenTime(ActivityId);

        //是否首次
        if (player.hactivity.CheckIsFirstOpen(ActivityId))
        {
            return true;
        }
        
        //重置后开启
        int potId = player.pigSavingPot.GetPotId(FunctionId);
        int reclaimPotId = player.hsystem.getKeepInt(HPlayerSystem.FunKey_PigSavingPotReclaimPotId);
        // A positive pot id that differs from the saved reclaim pot id counts as a fresh pot.
        if (potId > 0 && potId != reclaimPotId)
        {
            return true;
        }

        //去看是否过了满罐时间
        if (player.pigSavingPot.IsFull(FunctionId))
        {
            if (!player.hactivity.GetIsOpenInSameDay(ActivityId))
            {
                return true;
            }

            long fullTime = player.pigSavingPot.getHPartData().funcMap[FunctionId].savingFullTime;

            GPigSavingPotConfig potCfg = GPigSavingPotConfig.getG(player.pigSavingPot.GetPotId(FunctionId));

            // Both offsets are seconds since the pot became full. Example: with a discount key of
            // 3600, a last open at 3000 and now at 4000, 3000 < 3600 <= 4000 holds, so the window
            // shows.
            var prevOffTime = (lastTime - fullTime) / 1000;
            var curOfTime = (curTime - fullTime) / 1000;
            foreach (var timerCount in potCfg.discountPrice)
            {
                int targetTime = timerCount.key;
                if (curOfTime >= targetTime && prevOffTime < targetTime)
                {
                    return true;
                }
            }
        }
        
        long endTime = config.endTimeT.getNextTime();
        
        // Whole hours left, truncated by integer division. Example: 5.5 hours left now and 30 at
        // the last open give 5 and 30, which enters the final-day window and shows.
        long curDiffHour = (endTime - curTime) / 1000 / 60 / 60;

        long prevDiffHour = (endTime - lastTime) / 1000 / 60 / 60;

        if (curDiffHour <= 24 && curDiffHour >= 0)
        {
            // Between 1 and 24 hours left, it shows only if the last open was more than 24 hours
            // before the end; below 1 hour, only if the last open was at least an hour before the
            // end.
            if (curDiffHour >= 1)
            {
                if (prevDiffHour > 24)
                {
                    return true;
                }
            }
            else
            {
                if (prevDiffHour >= 1)
                {
                    return true;
                }
            }
        }

        return false;
    }
}
