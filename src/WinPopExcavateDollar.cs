/// <summary>
/// Queues the excavate reward window for function 863 while online, and only when activity 526
/// cannot be joined. A keep value of 1 under excavateDollarWinPop_863 blocks it, and
/// excavateDollar_863 must be positive; nothing here sets either value.
/// </summary>
public class WinPopExcavateDollar : WinPopBase
{
    public override void execute()
    {
        if (countIn && !HGameUI.gameOuter.canPop())
            return;

        if (!HGameC.player.hsystem.checkOnline(false))
            return;

        if (HGameC.player.hactivity.checkCanJoinActivityForG(526))
            return;

        int functionId = 863;
        if (HGameC.player.hsystem.getKeepLong(string.Format("excavateDollarWinPop_{0}", functionId)) == 1)
            return;

        if (HGameC.player.hsystem.getKeepLong(string.Format("excavateDollar_{0}", functionId)) <= 0)
            return;

        HGameC.player.hscene.addSwitchAction(() =>
        {
            HGameUI.excavateRewardDollar.Open(false, functionId);
        },
            () => { return !HGameUI.excavateRewardDollar.isShow; });
    }
}
