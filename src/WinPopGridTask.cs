/*
 * Queues a grid task window for every grid task function that is open and whose linked activity
 * can be joined, provided the player is online.
 */
using System.Collections.Generic;
using ShineEngine;
using Tripeaks.Utils;

/// <summary>
/// 方块填涂
/// </summary>
public class WinPopGridTask:WinPopBase
{
    /// <summary>
    /// Filled once from the grid task main config and kept for the life of this instance.
    /// </summary>
    List<int> _functionIds=new List<int>();
    
    public override void execute()
    {
        if(!HGameC.player.hsystem.checkOnline(false))
            return;
        
        // The fill runs only while the list is empty, so a config with no entries is reread on
        // each call.
        if(_functionIds.Count<1)
        {
            GGridTaskMainConfig.getGDic().forEachValue((mainConfig) =>
            {
                _functionIds.Add(mainConfig.id);
            });
        }

        for (int i = 0; i < _functionIds.Count; i++)
        {
            var functionId = _functionIds[i];
            if (HGameC.player.func.isFunctionOpen(functionId))
            {
                int activityId = GActivityConfig.getIDByFunctionID(functionId);
                if (HGameC.player.hactivity.checkCanJoinActivityForG(activityId))
                {
                    HGameC.player.hscene.addSwitchAction(() =>
                        {
                            HGameUI.gridTask.show(functionId);
                        },
                        () =>
                        {
                            return !HGameUI.gridTask.isShow&&!WinManager.Instance.HaveFloatWindow();
                        });
                }
            }
        }
    }
}
