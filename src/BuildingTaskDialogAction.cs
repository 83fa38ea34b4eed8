/*
 * Shows a dialog by the id in actionParams[0][0] through the novice UI, hiding the NPC speak-skip
 * panel first. When the dialog callback runs and completeCondition is 0, completion is scheduled
 * 100 ms later. OnComplete calls OnDestory first, so a still-pending timer is cancelled before the
 * base completion.
 */
using ShineEngine;

/**
*@comment 显示对话
*/
public class BuildingTaskDialogAction : BuildingTaskAction
{
    private int dialogId = -1;
    private int timeindex = -1;
    public BuildingTaskDialogAction(int id,int index):base(id,index)
    {

    }
    public override void OnInit()
    {
        this.dialogId = actionConfig.actionParams[0][0];
    }
    public override void OnExcute()
    {
        if(HGameUI.buildingTaskNpcSpeakSkip.isShow)
        {
            HGameUI.buildingTaskNpcSpeakSkip.hide();
        }
        HGameUI.novice.showDialog(this.dialogId, () => {
            //序章之后的对话不继续等着打完再下一步，直接下一步
            if (this.actionConfig.completeCondition == 0)
            {
                this.timeindex = TimeDriver.instance.setTimeOut(this.OnComplete, 100);
            }
        }, null, true,true,false);
        base.OnExcute();
    }

    public override void OnComplete()
    {
        OnDestory();
        base.OnComplete();
    }
    public override void OnDestory()
    {
        if (this.timeindex > 0)
        {
            TimeDriver.instance.clearTimeOut(this.timeindex);
            this.timeindex = -1;
        }
    }

    public override int GetTaskActionType()
    {
        return 4;
    }

}
