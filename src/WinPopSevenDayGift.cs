/*
 * Opens the seven-day gift window at most once, guarded by the saved SEVEN_DAY_GIFT_WIN_POP flag,
 * when the function is open and a reward is available today.
 */
using ShineEngine;
using hotfix;
using ConstData = TriPeaks.Global.ConstData;
using Tripeaks.Utils;

/// <summary>
/// 7日免广礼包打开界面
/// </summary>
public class WinPopSevenDayGift : WinPopBase
{
    public override void execute()
    {
        bool hasPop = HGameC.playerSave.getBool(ConstData.SEVEN_DAY_GIFT_WIN_POP);
        if (hasPop)
        {
            return;
        }
        if (!HGameC.player.hfunc.isFunctionOpen(FunctionControl.SEVEN_DAY_GIFT))
        {
            return;
        }

        if (!Singleton<SevenDayGiftControl>.Instance.HasRewardToday())
        {
            return;
        }
        
        if (this.countIn && !HGameUI.gameOuter.canPop())
        {
            return;
        }
        
        HGameC.player.hscene.addSwitchAction(()=>
            {
                // The flag and today's reward are read again when the action runs, so extra
                // actions queued by repeated calls do nothing after the first one opens.
                hasPop = HGameC.playerSave.getBool(ConstData.SEVEN_DAY_GIFT_WIN_POP);
                if(hasPop)
                    return;

                if(!checkCondition())
                    return;

                if (!Singleton<SevenDayGiftControl>.Instance.HasRewardToday())
                {
                    return;
                }
                
                // The flag is set only when the window actually opens, so a failed checkCondition
                // leaves it eligible.
                HGameC.playerSave.setBool(ConstData.SEVEN_DAY_GIFT_WIN_POP, true);
                HGameUI.sevenDayGift.Open(false);
            },
            () =>
            {
                return !HGameUI.sevenDayGift.isShow &&
                       !WinManager.Instance.HaveFloatWindow();
            });
    }
}
