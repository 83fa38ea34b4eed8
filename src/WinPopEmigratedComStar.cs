/*
 * Queues the star-add window for type-2 competitions and the star-cost window for type-3 ones,
 * when their reward can be received but has not been. It uses the same online, main-hall and
 * edit-mode gates as the type-1 popup. Unlike that popup, it auto-opens each competition once: a
 * playerSave string per function ID is set to "1" when the window opens, and a non-empty value
 * stops later queuing.
 */
using System.Collections.Generic;
using hotfix;

public class WinPopEmigratedComStar : WinPopBase
{
    /// <summary>
    /// Reused list, cleared and refilled with type-2 and type-3 IDs on each execute.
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
            if (mainConfig.type == 2)
            {
                _functionIds.Add(mainConfig.id);
            }
            if (mainConfig.type == 3)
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
                    HGameC.player.hrole.ClearPreEnterLevelFunctionId();
                }
                if (countIn && !HGameUI.gameOuter.canPop())
                    return;

                HGameUIBase ui = GetGameUI(functionId);
                // A type with no window returns from execute, so later competitions in the list
                // are not checked.
                if (ui == null)
                    return;


                // Without braces, this condition governs only the addSwitchAction call; the
                // pre-enter-level clearing and the canPop check above have already run.
                if (string.IsNullOrEmpty(HGameC.playerSave.getString(EmigratedCompetitionUtil.GetViewCacheIsAutoOpenUIDefine(functionId))))
                    HGameC.player.hscene.addSwitchAction(
                        () =>
                        {
                            if (!checkCondition())
                                return;
                            
                            HGameC.playerSave.setString(EmigratedCompetitionUtil.GetViewCacheIsAutoOpenUIDefine(functionId), "1");
                            // ui and functionId are declared inside the loop, so each queued
                            // action keeps the window and ID of its own iteration.
                            ui.Open(true, functionId);
                            if (!HGameUI.gameOuter.isShow)
                            {
                                HGameUI.gameOuter.setShowOverCall(() =>
                                {
                                    GGameC.player.dispatch(640, ui.id);
                                });
                            }
                        },
                        () => { return !ui.isShow && HGameUI.gameOuter.IsMoveStateInner(); }
                    );
            }
        }
    }

    /// <summary>
    /// Type 3 maps to the star-cost window, type 2 to star-add, and any other type to null.
    /// </summary>
    private HGameUIBase GetGameUI(int functionId)
    {
        HGameUIBase result = null;
        GEmigratedCompetitionMainConfig mainConfig = GEmigratedCompetitionMainConfig.getG(functionId);
        if (mainConfig.type == 3)
        {
            result = HGameUI.emigratedCompetitionStarCost;
        }
        else if (mainConfig.type == 2)
        {
            result = HGameUI.emigratedCompetitionStarAdd;
        }
        return result;
    }
}
