/// <summary>
/// While gameOuter is shown and the player is in the main hall, queues a charts window for a
/// winning-streak rank rise or for a subsection rank whose score-up marker is set. Progress lives
/// in playerSave under functionId * 1000 plus 11 (marker), 12 (new rank index) and 13 (shown rank
/// index); for function 541 these are keys 541011 to 541013. Queuing sets WinManager.openChart,
/// which rankScoreUp(int) checks, so within one execute a winning-streak window wins over a
/// subsection one.
/// </summary>
public class WinPopChartsRank : WinPopBase
{
    public override void execute()
    {
        if (HGameUI.gameOuter.isShow)
        {
            CheckWinningStreakRankChange();
            rankScoreUp();
        }
    }

    private void CheckWinningStreakRankChange()
    {
        if (!HGameC.player.hscene.isMainHall())
        {
            return;
        }

        // Requires a positive delta recorded under key 445 in activityDeltaNum.
        if (!HGameC.player.hrole.activityDeltaNum.contains(445) || HGameC.player.hrole.activityDeltaNum.get(445) <= 0)
        {
            return;
        }

        int functionId = 541;
        int newRankIndex = HGameC.playerSave.getInt(functionId * 1000 + 12);
        int showedRankIndex = HGameC.playerSave.getInt(functionId * 1000 + 13);
        if (newRankIndex > showedRankIndex)
        {
            if (countIn && !HGameUI.gameOuter.canPop())
            {
                return;
            }

            Tripeaks.Utils.WinManager.Instance.openChart = true;

            HGameC.player.hscene.addSwitchAction(() =>
            {
                if (!checkCondition())
                    return;

                int activityId = GActivityConfig.getIDByFunctionID(functionId);
                if (!HGameC.player.hactivity.checkCanJoinActivityForG(activityId)) return;

                HGameUI.charts.Open(false, functionId);
            },
                    () => { return !HGameUI.charts.isShow && !Tripeaks.Utils.WinManager.Instance.HaveFloatWindow(); });
            // Removed at queue time, not when the window opens, so later executes skip this check
            // until the entry is present again.
            HGameC.player.hrole.activityDeltaNum.remove(445);
        }
    }

    private void rankScoreUp()
    {
        if (!HGameC.player.hscene.isMainHall())
        {
            return;
        }
        // Only the first function with a positive marker is handled per call. The marker is reset
        // to 0 even when the window is then held back, so that rise is not retried.
        foreach (int functionId in HGameC.player.subsectionRank.getSubsectionArray())
        {
            if (HGameC.playerSave.getInt(functionId * 1000 + 11) > 0)
            {
                HGameUI.gameOuter.RefScrollActivity();
                HGameC.playerSave.setInt(functionId * 1000 + 11, 0);
                int newRankIndex = HGameC.playerSave.getInt(functionId * 1000 + 12);
                int showedRankIndex = HGameC.playerSave.getInt(functionId * 1000 + 13);
                if (newRankIndex != showedRankIndex)
                {
                    rankScoreUp(functionId);
                }
                break;
            }
        }
    }

    private void rankScoreUp(int functionId)
    {
        // Gives way when a charts window is already queued, when cached activities or events
        // exist, or when popping is blocked.
        if (Tripeaks.Utils.WinManager.Instance.openChart)
            return;

        if (HGameC.player.hactivity.hasCacheActivity())
            return;

        if (HGameC.player.funEventGroup.hasCacheEvent())
            return;
        if (countIn && !HGameUI.gameOuter.canPop())
            return;

        Tripeaks.Utils.WinManager.Instance.openChart = true;

        HGameC.player.hscene.addSwitchAction(() =>
        {
            if (!checkCondition())
                return;

            int activityId = GActivityConfig.getIDByFunctionID(functionId);
            if (!HGameC.player.hactivity.checkCanJoinActivityForG(activityId)) return;

            HGameUI.charts.Open(false, functionId);
        },
            () => { return !HGameUI.charts.isShow && !Tripeaks.Utils.WinManager.Instance.HaveFloatWindow(); });
    }
}
