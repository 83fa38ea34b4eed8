/*
 * Plays a configured animation on whichever of the banquet or dinner party merge views is showing.
 * It then completes the step immediately, without waiting for the animation.
 */
using Board;
using DG.Tweening;
using ShineEngine;

public class BuildingTaskAnimationAction : BuildingTaskAction
{
    public BuildingTaskAnimationAction(int id, int index) : base(id, index) {}
    
    public override void OnInit()
    {
    }
    
    public override void OnExcute()
    {
        // When completeCondition is 1 this already completes the step, and the later OnComplete
        // calls find no callback to run.
        base.OnExcute();
        if (actionConfig.actionParams.Length > 0 && actionConfig.actionParams[0].Length > 0)
        {
            if (HGameUI.banquet.isShow)
            {
                // -1 is passed when actionParams_1 is empty; otherwise its first value is used as
                // the time argument.
                var time = -1;
                if (actionConfig.actionParams_1.Length > 0)
                {
                    time = actionConfig.actionParams_1[0];
                }
                
                HGameUI.banquet.PlayAnimation(actionConfig.actionParams[0][0], time);
                OnComplete();
            }
            else if (HGameUI.dinnerPartyMerge.isShow)
            {
                var time = -1;
                if (actionConfig.actionParams_1.Length > 0)
                {
                    time = actionConfig.actionParams_1[0];
                }
                
                HGameUI.dinnerPartyMerge.PlayAnimation(actionConfig.actionParams[0][0], time);
                OnComplete();
            }
            else
            {
                // Neither view is showing, so nothing plays but the step still completes.
                OnComplete();
            }
        }
        else
        {
            OnComplete();
        }
    }
    
    public override void OnDestory()
    {
    }
    
    public override int GetTaskActionType()
    {
        return 17;
    }
}
