/// <summary>
/// Queues the escape window in the main hall when escape function 795 is open and neither dig silk
/// worms state is active.
/// </summary>
public class WinPopEscape : WinPopBase
{
    public override void execute()
    {
        if (countIn && !HGameUI.gameOuter.canPop())
            return;

        if (!HGameC.player.hscene.isMainHall())
            return;

        if (Singleton<GameStateMachine>.Instance.CurrentState == GameState.DigSilkWorms ||
            Singleton<GameStateMachine>.Instance.CurrentState == GameState.DigSilkWorms2)
        {
            return;
        }

        if (!HGameC.player.escape.EscapeOpen(795, true))
            return;

        HGameC.player.hscene.addSwitchAction(() =>
            {
                // The ESCAPE_WIN_POP flag for 516 suppresses one opening: when set, it is cleared
                // and the window is skipped, so the next queued action opens it.
                if (HGameC.playerSave.getBool(string.Format(TriPeaks.Global.ConstData.ESCAPE_WIN_POP, 516)))
                {
                    HGameC.playerSave.setBool(
                        string.Format(TriPeaks.Global.ConstData.ESCAPE_WIN_POP, 516), false);
                    return;
                }

                HGameUI.escape.Open();
            },
            () => { return !HGameUI.escape.isShow && !Tripeaks.Utils.WinManager.Instance.HaveFloatWindow(); }
        );
    }
}
