/// <summary>
/// Covers gift 747 in the None state that WinPopFreeAdGift skips. When server data exists and is
/// not yet rewarded, it queues clearing the ad gift reward point and opening freeAdTip with the
/// gift's config id.
/// </summary>
public class WinPopFreeAdGiftReceive : WinPopBase
{
    public override void execute()
    {
        if (countIn && !HGameUI.gameOuter.canPop())
            return;

        PrerogativeGiftData data = Singleton<PrerogativeGiftControl>.Instance.GetOpenGift(747);
        if (data == null)
            return;

        if (data.state != PrerogativeGiftState.None)
            return;

        if(data.serverData == null || data.serverData.rewarded)
            return;

        HGameC.player.hscene.addSwitchAction(() =>
        {
            HGameC.player.prerogative.RemoveAdGiftRewardPoint();
            HGameUI.freeAdTip.Open(false, data.config.id, true);
        },
            () => { return !HGameUI.freeAdTip.isShow; });
    }
}
