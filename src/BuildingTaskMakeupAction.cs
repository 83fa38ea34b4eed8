/**
*@comment 小宴/晚宴设置妆造
*/
public class BuildingTaskMakeupAction:BuildingTaskAction
{
    public BuildingTaskMakeupAction(int id,int index):base(id,index){}
    public override void OnInit()
    {
    }
    public override void OnExcute()
    {
        // Passes the whole actionParams[0] array to OnMakeUp on the banquet panel if it is open,
        // or else on dinnerPartyMerge, and completes from that panel's callback.
        base.OnExcute();
        if(this.actionConfig.actionParams.Length>0 && this.actionConfig.actionParams[0].Length>0)
        {
            if(HGameUI.banquet.isShow)
            {
                HGameUI.banquet.OnMakeUp(this.actionConfig.actionParams[0],()=>{
                    this.OnComplete();
                });
            }else if(HGameUI.dinnerPartyMerge.isShow){
                HGameUI.dinnerPartyMerge.OnMakeUp(this.actionConfig.actionParams[0],()=>{
                    this.OnComplete();
                });
            }else
            {
                // With neither panel open, or an empty first param row, the action completes at
                // once with no change.
                this.OnComplete();
            }
        }else
        {
            this.OnComplete();
        }
    }
    public override void OnDestory()
    {
    }
    public override int GetTaskActionType()
    {
        return 16;
    }
}
