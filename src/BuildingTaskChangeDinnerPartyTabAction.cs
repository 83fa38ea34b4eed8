/**
*@comment 设置晚宴/小宴当前tab
*/
public class BuildingTaskChangeDinnerPartyTabAction:BuildingTaskAction
{
    public BuildingTaskChangeDinnerPartyTabAction(int id,int index):base(id,index){}
    public override void OnInit()
    {
    }
    public override void OnExcute()
    {
        // Switches to the tab index in actionParams[0][0] on whichever banquet panel is open,
        // checking banquet before dinnerPartyMerge, and completes from that panel's ChangeTab
        // callback.
        base.OnExcute();
        if(this.actionConfig.actionParams.Length>0 && this.actionConfig.actionParams[0].Length>0)
        {
            if(HGameUI.banquet.isShow)
            {
                HGameUI.banquet.ChangeTab(this.actionConfig.actionParams[0][0],()=>{
                    this.OnComplete();
                });
            }else if(HGameUI.dinnerPartyMerge.isShow){
                HGameUI.dinnerPartyMerge.ChangeTab(this.actionConfig.actionParams[0][0],()=>{
                    this.OnComplete();
                });
            }else
            {
                // With no open panel, or no tab value configured, the action completes at once
                // without changing anything.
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
        return 20;
    }
}
