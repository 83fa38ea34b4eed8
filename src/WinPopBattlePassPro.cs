/*
 * Pop-up step for the pro battle pass. It runs only when the player is online, in the main hall
 * and not in a battle state, and only when the activity can be joined and has data. It then queues
 * the window either once for the activity's start flag or whenever rewards are waiting.
 */
using Game;
using TriPeaks.Global;

public class WinPopBattlePassPro : WinPopBase
{
    public override void execute()
    {
        if (!HGameC.player.hsystem.checkOnline(false))
        {
            return;
        }
        if (!HGameC.player.hscene.isMainHall())
        {
            return;
        }

        if (Singleton<GameStateMachine>.Instance.CurrentState == GameState.Stay_Battle_State
            || Singleton<GameStateMachine>.Instance.CurrentState == GameState.Enter_Battle_State)
        {
            return;
        }

        GActivityConfig config = GActivityConfig.getG(539);
        if (!HGameC.player.hactivity.checkCanJoinActivityForG(config.id) || 
            !HGameC.player.battlePassPro.HasData(config.functionID))
        {
            return;
        }

        // The saved start flag opens the window once. The flag is cleared inside the queued
        // action, so it is cleared only if the window actually opens.
        if (HGameC.playerSave.getBool(ConstData.ACTIVITY_START_ACTION + 539.ToString()))
        {
            HGameC.player.hscene.addSwitchAction(() =>
            {
                HGameUI.battlePassPro.Open(false, config.functionID, true);
                HGameC.playerSave.setBool(ConstData.ACTIVITY_START_ACTION + 539.ToString(), false);
            }, () =>
            {
                return !HGameUI.battlePassPro.isShow && !Tripeaks.Utils.WinManager.Instance.HaveFloatWindow();
            }, false);
        }
        else
        {
            // Without the start flag, the window is queued only when the count of rewards to
            // receive is above zero.
            if (HGameC.player.battlePassPro.HasReceiveReward(config.functionID) > 0)
            {
                HGameC.player.hscene.addSwitchAction(() =>
                {
                    HGameUI.battlePassPro.Open(false, config.functionID, true);
                }, () =>
                {
                    return !HGameUI.battlePassPro.isShow && !Tripeaks.Utils.WinManager.Instance.HaveFloatWindow();
                }, false);
            }
        }
    }
}
