/// <summary>
/// While the player is not inside DLC content, queues the unlock of the room shown by the DLC view
/// on gameOuter. The action re-runs checkCondition and reads BIsGameOuterShowDlcView again, so a
/// flag cleared after queuing makes the action do nothing.
/// </summary>
public class WinPopDlc : WinPopBase
{
    public override void execute()
    {
        if (!Singleton<DlcControl>.Instance.isInDlc && Singleton<DlcControl>.Instance.BIsGameOuterShowDlcView)
        {
            if (countIn && !HGameUI.gameOuter.canPop())
                return;
            HGameC.player.hscene.addSwitchAction(() =>
            {
                if (!checkCondition())
                    return;
                
                if (Singleton<DlcControl>.Instance.BIsGameOuterShowDlcView)
                {
                    Singleton<DlcControl>.Instance.UnlockDlcRoomColver(Singleton<DlcControl>.Instance.GameOuterShowDlcId);
                }
            },
            () => { return !Singleton<DlcControl>.Instance.isInDlc; });
        }
    }
}
