/*
 * Queues the gift pack group window for prerogative gift 747 when the gift is in an open state and
 * the player lacks battle pass no-ad VIP. CheckShowWinPop is told whether this is the first
 * opening. The action resets the gift's show-ad count to 0 before opening.
 */
using hotfix.BattlePass;

public class WinPopFreeAdGift : WinPopBase
{
    public override void execute()
    {
        if (countIn && !HGameUI.gameOuter.canPop())
            return;
        if (Singleton<BattlePassManager>.Instance.IsBPNoAdVip())
            return;

        PrerogativeGiftData data = Singleton<PrerogativeGiftControl>.Instance.GetOpenGift(747);
        if (data == null)
            return;

        if (data.state == PrerogativeGiftState.None)
            return;

        if(!Singleton<PrerogativeGiftControl>.Instance.CheckShowWinPop(data.functionId, data.state == PrerogativeGiftState.FirstOpen))
            return;
        
        // 计算次数
        if(data.state != PrerogativeGiftState.FirstOpen && data.state != PrerogativeGiftState.AgainOpen)
        {
            // With oneDayWinPopCount 3 and a stored count of 2, the count becomes 3 and the window
            // pops; the next call sees 3 and stops. The count rises at queue time.
            int showAdGiftWinCount = HGameC.playerSave.getStringNum($"prerogativeGift_oneDayWinPop_{data.functionId}");
            if(showAdGiftWinCount >= data.config.oneDayWinPopCount)
                return;
            HGameC.playerSave.setStringNum($"prerogativeGift_oneDayWinPop_{data.functionId}", showAdGiftWinCount + 1);
        }
        
        HGameC.player.hscene.addSwitchAction(() =>
        {
            Singleton<PrerogativeGiftControl>.Instance.SetShowAdCount(data.functionId, 0);
            HGameUI.giftPackGroup.Open(false, 747);
        },
            () => { return !HGameUI.giftPackGroup.isShow; });
    }
}
