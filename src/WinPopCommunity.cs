/*
 * In scene 2, opens the community window on tab 2 directly, without queuing. This happens the
 * first time while tasks are running, and afterwards whenever completed task IDs exist.
 */
using System;
using ShineEngine;

public class WinPopCommunity : WinPopBase
{
    public override void execute()
    {
        if (!HGameC.scene.isSceneID(2))
            return;

        if (countIn && !HGameUI.gameOuter.canPop())
            return;
        
        int times = Convert.ToInt32(HGameC.player.hsystem.getKeepString(TriPeaks.Global.ConstData.FIRST_OPEN_COMMUNITY_TASKS_WIN));
        bool haveRunningTasks = HGameC.player.community.getHPartData().runningDatas.Count > 0;
        // The counter in the keep string is saved as 1 after the first opening, so the
        // running-tasks route fires once and every later call uses the completed-task route.
        if (times == 0 && haveRunningTasks)
        {
            HGameUI.community.SetTabIndex(2).Open(false, 0);
            HGameC.player.hsystem.saveKeepStringOffLine(TriPeaks.Global.ConstData.FIRST_OPEN_COMMUNITY_TASKS_WIN,
                (++times).ToString());
        }
        else
        {
            SList<int> taskComplete = HGameC.player.community.getTaskCompleteID();
            if (taskComplete != null && taskComplete.Count > 0)
            {
                HGameUI.community.SetTabIndex(2).Open(false, 0);
            }
        }
    }
}
