/*
 * Queues the PVP multiple-rank window once for each distinct mainFuncID in GPvpMultipleRankConfig
 * whose mapped activity the player can join. Each joinable ID gets its own switch action, which
 * rechecks checkCondition before opening the window.
 */
using ShineEngine;
using System.Collections.Generic;

namespace src.hotfix.component.winPop
{
    //PVP排行榜功能开启
    public class WinPopPVPMultipleRank : WinPopBase
    {
        private List<int> _functionIds = new List<int>();
        public override void execute()
        {
            if (countIn && !HGameUI.gameOuter.canPop())
            {
                return;
            }
            
            // _functionIds is a field reused on every call. Without clearing it, IDs gathered by
            // an earlier call would stay in the list and be queued again, even if no config still
            // names them.
            _functionIds.Clear();
            GPvpMultipleRankConfig.getGDic().forEachValue((mainConfig)=>
            {
                if(!_functionIds.Contains(mainConfig.mainFuncID))
                {
                    _functionIds.Add(mainConfig.mainFuncID);
                }
            });


            for(int i = 0;i<_functionIds.Count;i++)
            {
                // Copying the ID into a local declared inside the loop gives each lambda its own
                // functionId. Capturing i instead would make every queued action read the loop's
                // final value.
                int functionId = _functionIds[i];
                int activityID = GActivityConfig.getIDByFunctionID(_functionIds[i]);
                if (HGameC.player.hactivity.checkCanJoinActivityForG(activityID))
                {
                    HGameC.player.hscene.addSwitchAction(() =>
                    {
                        if (!checkCondition()) return;

                        HGameUI.pvpMultipleRank.Open(true, functionId);
                        if (!HGameUI.gameOuter.isShow)
                        {
                            HGameUI.gameOuter.setShowOverCall(() =>
                            {
                                GGameC.player.dispatch(GameEventType.UIOpenNotice,HGameUI.pvpMultipleRank.id);
                            });
                        }
                    }, () =>
                    {
                        return !HGameUI.pvpMultipleRank.isShow && HGameUI.gameOuter.IsMoveStateInner();
                    });
                }
            }
            
        }
    }
}
