/*
 * Auto-opens the new emigrated competition window for each type 4 competition that is complete but
 * whose reward has not been received. The id list is rebuilt on every call, and each qualifying id
 * gets its own switch action. If the outer game UI is hidden when the window opens, a show-over
 * callback dispatches WIN_CLOSE with that window's id.
 */
using System.Collections.Generic;
using ShineEngine;
using hotfix;
using Tripeaks.Utils;
using EmigratedCompetitionUtil = hotfix.EmigratedCompetitionUtil;

/// <summary>
/// 新刷榜
/// </summary>
public class WinPopNewEmigratedCom : WinPopBase
{
    List<int> _functionIds = new List<int>();
    
    public override void execute()
    {
        if (!HGameC.player.hsystem.checkOnline(false))
        {
            return;
        }

        if (!HGameC.player.hscene.isMainHall())
        {
            return;
        }
        if (Singleton<DecorateControl>.Instance.IsEditMode)
        {
            return;
        }

        // The list is cleared first so ids from earlier calls are not repeated.
        this._functionIds.Clear();
        GEmigratedCompetitionMainConfig.getGDic().forEachValue((mainConfig) =>
        {
            if (mainConfig.type == 4) //特殊刷榜-自动弹起界面要领奖励
            {
                this._functionIds.Add(mainConfig.id);
            }
        });
        
        for (int i = 0; i < this._functionIds.Count; i++)
        {
            var functionId = this._functionIds[i];
            var isComplete = HGameC.player.emigratedCompetition.CheckNewIsComplete(functionId);
            var isReceiveReward = HGameC.player.emigratedCompetition.CheckIsReceiveReward(functionId);
            if (isComplete && !isReceiveReward)
            {
                // 自动逃逸清除，已通关
                if (HGameC.player.hrole.GetPreEnterLevelFunctionId() == functionId)
                {
                    HGameC.player.hrole.ClearPreEnterLevelFunctionId();
                }
                
                // Returning here ends the loop, so later qualifying ids also wait for a later
                // call.
                if (this.countIn && !HGameUI.gameOuter.canPop())
                {
                    return;
                }
                
                HGameC.player.hscene.addSwitchAction(()=>
                {
                    if(!checkCondition())
                    {
                        return;
                    }

                    HGameUI.newEmigratedCompetition.Open(true, functionId);
                    
                    // 自动弹窗显示时机——1.主界面飞icon完成；2.关闭其它窗口；
                    
                    if (!HGameUI.gameOuter.isShow)
                    {
                        HGameUI.gameOuter.setShowOverCall(() =>
                        {
                            GGameC.player.dispatch(PlayerEvent.WIN_CLOSE, HGameUI.newEmigratedCompetition.id);
                        });
                    }
                },
                () =>
                {
                    // This callback is true only with the competition window closed and the outer
                    // UI in the inner move state.
                    return !HGameUI.newEmigratedCompetition.isShow && HGameUI.gameOuter.IsMoveStateInner();
                });
            }
        }
    }
}
