/*
 * Waits the number of milliseconds in actionParams[0][0], then completes. The timer index is kept
 * so that both OnComplete and OnDestory can cancel a pending timeout. Each resets the index to -1,
 * so repeat calls skip the cancel.
 */
using ShineEngine;

public class BuildingTaskDelayAction : BuildingTaskAction
{
    private int time;//毫秒
    private int timeIndex = -1;
    public BuildingTaskDelayAction(int id,int index):base(id,index)
    {
    }
    public override void OnInit()
    {
        this.time = actionConfig.actionParams[0][0];
    }
    public override void OnExcute()
    {
        this.timeIndex = TimeDriver.instance.setTimeOut(()=>{
            this.OnComplete();
        },this.time);
    }
    public override void OnComplete()
    {
        base.OnComplete();
        if (timeIndex > 0)
        {
            TimeDriver.instance.clearTimeOut(this.timeIndex);
            timeIndex = -1;
        }
    }
    public override void OnDestory()
    {
        if (timeIndex > 0)
        {
            TimeDriver.instance.clearTimeOut(this.timeIndex);
            timeIndex = -1;
        }
    }

    public override int GetTaskActionType()
    {
        return 1;
    }



}
