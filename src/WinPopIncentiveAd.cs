/*
 * Offers the incentive ad window when the playIncentiveAd flag is set and a DailySpinBonus ad is
 * available. The saved ad_buff_pop count is capped at coinBuffPopMax.
 */
using ShineEngine;
using Tripeaks.Utils;

/// <summary>
/// 激励视频窗口
/// </summary>
public class WinPopIncentiveAd:WinPopBase
{
    public override void execute()
    {
        if(HGameC.player.advertise.playIncentiveAd && HGameC.playerUtil.AdAvalible(RewardScene.DailySpinBonus))
        {
            if(HGameC.playerSave.getStringNum("ad_buff_pop")>=GGlobal.coinBuffPopMax)
                return;
            
            if(countIn && (!HGameUI.gameOuter.canPop()))
                return;

            HGameC.player.hscene.addSwitchAction(()=>
            {
                if(!checkCondition())
                    return;

                if(!HGameC.player.hscene.isMainHall())
                    return;
                
                // The flag is cleared before opening, so each set flag yields at most one window,
                // and only from the main hall.
                HGameC.player.advertise.playIncentiveAd=false;
                HGameUI.watchAd.Open2(true,true);
            },
            () =>
            {
                return !HGameUI.watchAd.isShow&&!WinManager.Instance.HaveFloatWindow();
            });
        }
    }
}
