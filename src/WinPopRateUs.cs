/*
 * Shows the rate-us window the first time once the player level reaches rateOpenLv. It shows again
 * after more than rateOpenDay days since the last prompt if no rating is recorded under RateNum.
 * Both cases need fromInGame.
 */
using UnityEngine;
using ShineEngine;
using TriPeaks.Global;
using Tripeaks.Utils;

public class WinPopRateUs:WinPopBase
{
    public override void execute()
    {
        OpenNextRateWin();
    }

    private void OpenNextRateWin()
    {
        int openRateNum = GameC.playerSave.getInt(ConstData.FistOpenRate);
        int playerLv = HGameC.playerUtil.GetPlayerLevel();
        if (openRateNum == 0 && playerLv >= GGlobal.rateOpenLv && HGameC.playerUtil.fromInGame) //首次 等级要求
        {
            openRate(openRateNum);
        }

        // This uses the count read before openRate, so a first prompt and a repeat prompt cannot
        // both happen in one call.
        if (openRateNum > 0 && HGameC.playerUtil.fromInGame)
        {
            long firstOpenTime;
            // A missing or unparsable time leaves firstOpenTime at 0.
            long.TryParse(GameC.playerSave.getString(ConstData.FistOpenRateTime), out firstOpenTime);
            int times = TimeUtils.getDisBetweenDay(firstOpenTime, DateControl.getTimeMillis());
            int openRateSuccessNum = HGameC.playerSave.getInt(ConstData.RateNum);
     
            if (times > GGlobal.rateOpenDay && openRateSuccessNum < 1)
            {
                openRate(openRateNum);
            }
        }        
    }

    private void openRate(int openRateNum)
    {
        // The count and time are saved before the canPop gate, so a blocked popup still counts and
        // restarts the day wait.
        GameC.playerSave.setInt(ConstData.FistOpenRate, openRateNum + 1);
        GameC.playerSave.setString(ConstData.FistOpenRateTime, DateControl.getCurrentTimeMillis() + "");

        if (this.countIn && !HGameUI.gameOuter.canPop())
        {
            return;
        }
        HGameC.player.hscene.addSwitchAction(()=>
            {
                if(!checkCondition())
                    return;

                HGameUI.rateUs.Open2(false,0);
            },
            () =>
            {
                return !HGameUI.rateUs.isShow &&
                       !HGameUI.emailGm.isShow &&
                       !WinManager.Instance.HaveFloatWindow();
            });
    }
}
