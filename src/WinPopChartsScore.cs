/*
 * Queues the charts window once the player reaches an unclaimed score-reward step on function 379,
 * 380 or 541. The step is shown only if it is higher than the step saved under CHARTS_MAX_STEP.
 * That saved step is raised before queuing, so each step index pops at most once, and the one
 * saved value covers all three functions.
 */
using ShineEngine;

public class WinPopChartsScore : WinPopBase
{
    public override void execute()
    {
        if (HGameUI.gameOuter.isShow)
        {
            totalScorePop();
        }
    }

    private void totalScorePop()
    {
        // Skips when WinManager.openChart is already set by a charts window queued elsewhere.
        if (Tripeaks.Utils.WinManager.Instance.openChart)
            return;

        int[] functionIdArray = HGameC.player.subsectionRank.getSubsectionArray();
        SList<int> scoreSection = new SList<int>();
        int totalScore = -1;
        int popFuncId = -1;
        int scoreIndex = -1;
        foreach (int functionId in functionIdArray)
        {
            // Once a function yields a step, later functions in the array are not examined.
            if (popFuncId <= 0)
            {
                if (functionId == 379 || functionId == 380)
                {
                    totalScore = HGameC.player.subsectionRank.GetSubsectionProgressTotalScore(functionId);
                    scoreSection = GSubsectionRankConfig.scoreSectionTool.needScoreDic.get(functionId);
                    IntSet gainScoreRewardIndexSet = HGameC.player.subsectionRank.getHPartData().gainScoreRewardIndexSetMap.get(functionId);
                    // A missing claimed-index set skips the function entirely, leaving popFuncId
                    // at -1 so the loop moves on.
                    if (gainScoreRewardIndexSet != null)
                    {
                        // Keeps the highest unclaimed index whose threshold is met. With
                        // thresholds [100, 200, 400], totalScore 250 and index 0 claimed, only
                        // index 1 qualifies, so scoreIndex becomes 1.
                        for(int scoreIndex1 = 0; scoreIndex1 < scoreSection.Count; scoreIndex1++)
                        {
                            if (!gainScoreRewardIndexSet.contains(scoreIndex1) && totalScore >= scoreSection[scoreIndex1])
                            {
                                popFuncId = functionId;
                                if (scoreIndex1 > scoreIndex)
                                {
                                    scoreIndex = scoreIndex1;
                                }
                            }
                        }
                    }
                }
                else if (functionId == 541)
                {
                    WinningStreakRankData wsRankData = HGameC.player.winningStreakRank.getHPartData().funcDataMap.get(functionId);
                    if (wsRankData != null)
                    {
                        totalScore = wsRankData.totalScore;
                        scoreSection = GWinningStreakMainConfig.scoreSectionTool.needScoreDic.get(functionId);
                        for (int scoreIndex1 = 0; scoreIndex1 < scoreSection.Count; scoreIndex1++)
                        {
                            if (!wsRankData.gainScoreRewardIndexSet.contains(scoreIndex1) && totalScore >= scoreSection[scoreIndex1])
                            {
                                popFuncId = functionId;
                                if (scoreIndex1 > scoreIndex)
                                {
                                    scoreIndex = scoreIndex1;
                                }
                            }
                        }
                    }
                }
            }
        }

        int maxStepIndex = HGameC.playerSave.getStringNum(TriPeaks.Global.ConstData.CHARTS_MAX_STEP);

        // With CHARTS_MAX_STEP already at 1, the step 1 from that example does not pop again; only
        // step 2 or higher does.
        if (popFuncId > 0 && scoreIndex >= 0 && scoreIndex > maxStepIndex)
        {
            if (countIn && !HGameUI.gameOuter.canPop())
            {
                return;
            }

            Tripeaks.Utils.WinManager.Instance.openChart = true;

            HGameC.playerSave.setString(TriPeaks.Global.ConstData.CHARTS_MAX_STEP, scoreIndex.ToString());


            HGameC.player.hscene.addSwitchAction(() =>
            {
                if (!checkCondition())
                    return;

                int activityId = GActivityConfig.getIDByFunctionID(popFuncId);
                if (!HGameC.player.hactivity.checkCanJoinActivityForG(activityId)) return;

                HGameUI.charts.Open(false, popFuncId);
            },
            () => { return !HGameUI.charts.isShow && !Tripeaks.Utils.WinManager.Instance.HaveFloatWindow(); });
        }
    }
}
