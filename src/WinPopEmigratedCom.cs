/*
 * Queues the emigrated competition window for each type-1 competition whose reward can be received
 * but has not been. It runs only while online, in the main hall and outside decorate edit mode. No
 * flag is saved, so each execute queues again until the reward counts as received.
 */
using System.Collections.Generic;

public class WinPopEmigratedCom : WinPopBase
{
    /// <summary>
    /// Rebuilt from config on every execute, this list holds the IDs of type-1 competitions.
    /// </summary>
    private List<int> _functionIds = new List<int>();

    public override void execute()
    {
        if (!HGameC.player.hsystem.checkOnline(false))
            return;

        if (!HGameC.player.hscene.isMainHall())
            return;

        if (Singleton<DecorateControl>.Instance.IsEditMode)
            return;

        _functionIds.Clear();
        GEmigratedCompetitionMainConfig.getGDic().forEachValue((GEmigratedCompetitionMainConfig mainConfig) =>
        {
            if (mainConfig.type == 1)
            {
                _functionIds.Add(mainConfig.id);
            }
        });

        for (int i = 0; i < _functionIds.Count; i++)
        {
            int functionId = _functionIds[i];
            bool canReceive = HGameC.player.emigratedCompetition.CheckIsCanReceiveReward(functionId);
            bool receive = HGameC.player.emigratedCompetition.CheckIsReceiveReward(functionId);
            if (canReceive && !receive)
            {
                if (HGameC.player.hrole.GetPreEnterLevelFunctionId() == functionId)
                {
                    // A pre-enter-level function ID matching this competition is cleared whether
                    // or not the window is then queued.
                    HGameC.player.hrole.ClearPreEnterLevelFunctionId();
                }
                // Returns rather than continues, so one blocked pop stops every remaining
                // competition.
                if (countIn && !HGameUI.gameOuter.canPop())
                    return;
                HGameC.player.hscene.addSwitchAction(
                    () =>
                    {
                        if (!checkCondition())
                            return;
                        
                        HGameUI.emigratedCompetition.Open(true, functionId);
                        if (!HGameUI.gameOuter.isShow)
                        {
                            // When gameOuter is hidden, dispatching event 640 with the window's id
                            // is registered through setShowOverCall.
                            HGameUI.gameOuter.setShowOverCall(() =>
                            {
                                GGameC.player.dispatch(640, HGameUI.emigratedCompetition.id);
                            });
                        }
                    },
                    () => { return !HGameUI.emigratedCompetition.isShow && HGameUI.gameOuter.IsMoveStateInner(); }
                );
            }
        }
    }
}
