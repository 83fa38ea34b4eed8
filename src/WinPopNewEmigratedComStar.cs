/*
 * Auto-opens the star cost or star add window for each type 5 or 6 competition that is complete
 * with its reward not yet received, at most once per function id. GetGameUI picks the window from
 * the config type. A per-function saved string marks a window as already auto-opened. A hidden
 * outer UI gets a show-over callback that dispatches WIN_CLOSE with the chosen window's id.
 */
using System.Collections.Generic;
using ShineEngine;
using hotfix;
using Tripeaks.Utils;
using EmigratedCompetitionUtil = hotfix.EmigratedCompetitionUtil;

/// <summary>
/// 新刷榜-所需星星和星星加成
/// </summary>
public class WinPopNewEmigratedComStar : WinPopBase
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

        this._functionIds.Clear();
        GEmigratedCompetitionMainConfig.getGDic().forEachValue((mainConfig) =>
        {
            // The non-short-circuit | evaluates both comparisons but gives the same result as ||.
            if (mainConfig.type == 5
                | mainConfig.type == 6) 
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
                
                // Returning here, or at a null window below, ends the whole loop and leaves later
                // ids for another call.
                if (this.countIn && !HGameUI.gameOuter.canPop())
                {
                    return;
                }
                
                HGameUIBase gameUiBase = this.GetGameUI(functionId);

                if (gameUiBase == null)
                {
                    return;
                }

                // An empty or missing saved value means this function's window has not been
                // auto-opened yet.
                if (string.IsNullOrEmpty(HGameC.playerSave.getString(EmigratedCompetitionUtil.GetViewCacheIsAutoOpenUIDefine(functionId))))
                {
                    HGameC.player.hscene.addSwitchAction(()=>
                    {
                        if(!checkCondition())
                        {
                            return;
                        }
                        
                        // The marker is written just before opening, so a queued action whose
                        // checkCondition fails leaves the window eligible for later.
                        HGameC.playerSave.setString(EmigratedCompetitionUtil.GetViewCacheIsAutoOpenUIDefine(functionId),"1");
                        gameUiBase.Open(true, functionId);
                        
                        // 自动弹窗显示时机——1.主界面飞icon完成；2.关闭其它窗口；
                        
                        if (!HGameUI.gameOuter.isShow)
                        {
                            HGameUI.gameOuter.setShowOverCall(() =>
                            {
                                GGameC.player.dispatch(PlayerEvent.WIN_CLOSE, gameUiBase.id);
                            });
                        }
                    },
                    () =>
                    {
                        // The callback uses the window captured for this id, so each action
                        // watches its own window.
                        return !gameUiBase.isShow && HGameUI.gameOuter.IsMoveStateInner();
                    });
                }
            }
        }
    }

    /// <summary>
    /// Maps config type 6 to the star cost window and type 5 to the star add window; any other type
    /// gives null.
    /// </summary>
    private HGameUIBase GetGameUI(int functionId)
    {
        HGameUIBase gameUiBase = null;
        
        GEmigratedCompetitionMainConfig mainConfig = GEmigratedCompetitionMainConfig.getG(functionId);
        if (mainConfig.type == 6)
        {
            gameUiBase = HGameUI.newEmigratedCompetitionStarCost;
        }
        else if (mainConfig.type == 5)
        {
            gameUiBase = HGameUI.newEmigratedCompetitionStarAdd;
        }

        return gameUiBase;
    }
    
}
