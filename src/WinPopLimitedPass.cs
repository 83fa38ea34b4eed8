/*
 * Pops the limited time entry window when the value from notGainRewardMax rises above the value
 * last saved under LIMITED_PASS_MAX_STEP. This follows the online, activity, obstruction and
 * canPop checks.
 */
using ShineEngine;
using Tripeaks.Utils;
using ConstData = TriPeaks.Global.ConstData;

/// <summary>
/// 限时通行证弹窗 当周5：00 入口开启后弹窗一次
/// </summary>
public class WinPopLimitedPass:WinPopBase
{
    public override void execute()
    {
        if (!HGameC.player.hsystem.checkOnline(false))
        {
            return;
        }
        
        if (!HGameC.player.hactivity.checkCanJoinActivityForG(GlobalGameDefine.ActivityIdLimitedTimePass))
        {
            return;
        }

        if (HGameC.player.hfunc.funcTempObstructSet.contains(GlobalGameDefine.ActivityIdLimitedTimePass))
        {
            return;
        }

        if (this.countIn && !HGameUI.gameOuter.canPop())
        {
            return;
        }

        var maxStepCount = HGameUI.activityLimitedTimeEntry.notGainRewardMax(524);
        var maxStepCfgStr = HGameC.playerSave.getString(ConstData.LIMITED_PASS_MAX_STEP);
        // With no saved value this stays -1, so any result of 0 or more passes the first time; a
        // saved string that fails to parse gives 0.
        int maxStepCfgCount = -1;
        
        if (!string.IsNullOrEmpty(maxStepCfgStr))
        {
            int.TryParse(maxStepCfgStr, out maxStepCfgCount);
        }
       
        if (maxStepCount>=0 && maxStepCount>maxStepCfgCount)
        {
            // The new high is saved at queue time. Example: with "2" saved and a current value of
            // 3, it saves "3" and queues; a later call still at 3 queues nothing.
            HGameC.playerSave.setString(ConstData.LIMITED_PASS_MAX_STEP, maxStepCount.ToString());
            HGameC.player.hscene.addSwitchAction(()=>
                {
                    if(!checkCondition())
                    {
                        return;
                    }
                    
                    HGameUI.activityLimitedTimeEntry.Open(true, 524, true);
                },
                () =>
                {
                    return !HGameUI.activityLimitedTimeEntry.isShow && !WinManager.Instance.HaveFloatWindow();
                });
        }
    }
}
