/*
 * Auto-opens the new PVE commit props window for function id 666 when CheckIsMaxScore is true and
 * checkCurNpcIsReceiveRankReward for that id is false.
 */
using ShineEngine;
using hotfix;
using Tripeaks.Utils;

public class WinPopNewPve : WinPopBase
{
    public override void execute()
    {
        int functionId = 666;

        var isReceiveReward = HGameC.player.newPveCommitProps.CheckIsMaxScore();
        var isReceiveReward2 = HGameC.player.newPveCommitProps.checkCurNpcIsReceiveRankReward(functionId);
        
        if (isReceiveReward && !isReceiveReward2)
        {
            // 自动逃逸清除，已通关
            if (HGameC.player.hrole.GetPreEnterLevelFunctionId() == functionId)
            {
                HGameC.player.hrole.ClearPreEnterLevelFunctionId();
            }
                
            if (this.countIn && !HGameUI.gameOuter.canPop())
            {
                return;
            }

            // The saved marker keyed by NewPveCommitPropsUtil stays empty until the window is
            // auto-opened. It is set to "1" only when the action passes checkCondition, so later
            // calls then queue nothing.
            if (string.IsNullOrEmpty(HGameC.playerSave.getString(NewPveCommitPropsUtil.GetViewCacheIsAutoOpenUIDefine(functionId))))
            {
                HGameC.player.hscene.addSwitchAction(()=>
                {
                    if(!checkCondition())
                    {
                        return;
                    }
                        
                    HGameC.playerSave.setString(NewPveCommitPropsUtil.GetViewCacheIsAutoOpenUIDefine(functionId),"1");
                    HGameUI.newPveCommitProps.Open(false);
                        
                    // 自动弹窗显示时机——1.主界面飞icon完成；2.关闭其它窗口；
                        
                    if (!HGameUI.gameOuter.isShow)
                    {
                        HGameUI.gameOuter.setShowOverCall(() =>
                        {
                            GGameC.player.dispatch(PlayerEvent.WIN_CLOSE, HGameUI.newPveCommitProps.id);
                        });
                    }
                },
                () =>
                {
                    return !HGameUI.newPveCommitProps.isShow && HGameUI.gameOuter.IsMoveStateInner();
                });
            }
        }
    }
}
