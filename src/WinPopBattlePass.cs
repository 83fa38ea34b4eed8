/*
 * Pop-up step for the battle pass. If the level just entered was started from a battle pass event,
 * it clears that stored id and queues the event's window. Otherwise it leaves the check to
 * gameOuter.CheckOpenBattlePass while gameOuter is visible.
 */
using Game;

using TriPeaks.Global;

public class WinPopBattlePass : WinPopBase
{
    public override void execute()
    {
        int functionId = HGameC.player.hrole.GetPreEnterLevelFunctionId();
        if (Singleton<hotfix.BattlePass.BattlePassManager>.Instance.IsBPEvent(functionId))
        {
            // The stored id is cleared so that the same entry does not queue the window again.
            HGameC.player.hrole.ClearPreEnterLevelFunctionId();
            if (Singleton<hotfix.BattlePass.BattlePassManager>.Instance.IsBPEvent(functionId))
            {
                HGameC.player.hscene.addSwitchAction(() => {
                    Singleton<hotfix.BattlePass.BattlePassManager>.Instance.Open(false, functionId);
                    if (!HGameUI.gameOuter.isShow)
                    {
                        HGameUI.gameOuter.setShowOverCall(() =>
                        {
                            GGameC.player.dispatch(GameEvent.SHOW_ACT_FINSHED,
                                Singleton<hotfix.BattlePass.BattlePassManager>.Instance.GetUIBase(functionId).id);
                        });
                    }
                }, () => {
                    // The queued open waits until that event's UI is not shown and gameOuter
                    // reports the inner move state.
                    return !Singleton<hotfix.BattlePass.BattlePassManager>.Instance.GetUIBase(functionId).isShow && HGameUI.gameOuter.IsMoveStateInner();
                }, true);
            }
            return;
        }

        if (HGameUI.gameOuter.isShow)
        {
            HGameUI.gameOuter.CheckOpenBattlePass(countIn);
        }
    }
}
