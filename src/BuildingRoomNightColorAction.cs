/*
 * Runs a timed night phase as one building task step. On execution it starts night through
 * BuildingDayNightControl and shows the configured text for keepTime. After the same delay it ends
 * night, clears the control and, when completeCondition is 0, completes the step. The pending
 * timeout id in timeIndex lets OnDestory cancel the delayed end before it fires.
 */
using System;
using Board;
using DG.Tweening;
using ShineEngine;
using UnityEngine;
using UnityEngine.Rendering;
using UnityUtilsSpace;
using Object = UnityEngine.Object;

public class BuildingRoomNightColorAction : BuildingTaskAction
{
    /// <summary>
    /// The configured first parameter times 1000, e.g. 3 gives 3000. It stays 0 when no parameters
    /// are configured.
    /// </summary>
    private int keepTime;
    private int timeIndex = -1;
    private string content;
    private RoomNightColorPostEffect postEffect;

    public BuildingRoomNightColorAction(int id, int index) : base(id, index)
    {
    }
    
    public override void OnInit()
    {
        if (actionConfig.actionParams.Length > 0)
        {
            keepTime = actionConfig.actionParams[0][0] * 1000;
        }
        content = LanguageConfig.getText(actionConfig.actionParamString);
    }

    public override void OnExcute()
    {
        // Without a main camera the night effect is skipped and the step completes at once.
        if (CameraMoveControl.Instance.mainCamera == null)
        {
            OnComplete();
            return;
        }
        
        BuildingDayNightControl.Instance.StartNight(()=>
        {
            HGameUI.wordShow.show(1, content, keepTime);
            timeIndex = TimeDriver.instance.setTimeOut(()=>
            {
                // Reset first, so OnDestory does not try to clear a timeout that has already
                // fired.
                timeIndex = -1;
                BuildingDayNightControl.Instance.EndNight(() =>
                {
                    BuildingDayNightControl.Instance.Clear();
                    if (actionConfig.completeCondition == 0)
                    {
                        OnComplete();
                    }
                });
                
            }, keepTime);
        });
        
        base.OnExcute();
    }

    public override void OnComplete()
    {
        base.OnComplete();
    }

    public override void OnDestory()
    {
        if (timeIndex != -1)
        {
            TimeDriver.instance.clearTimeOut(timeIndex);
            timeIndex = -1;
        }
        BuildingDayNightControl.Instance.Clear();
    }

    public override int GetTaskActionType()
    {
        return 5;
    }
}
