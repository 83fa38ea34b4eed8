/**
*@comment 小宴/晚宴角色装扮
*/
public class BuildingTaskDinnerSkinAction:BuildingTaskAction
{
    public BuildingTaskDinnerSkinAction(int id,int index):base(id,index){}
    public override void OnInit()
    {
    }
    public override void OnExcute()
    {
        // Applies the character skin id in actionParams[0][0] to the banquet panel if it is open,
        // or else to dinnerPartyMerge, and completes from that panel's OnChangeSkin callback.
        base.OnExcute();
        if(this.actionConfig.actionParams.Length>0 && this.actionConfig.actionParams[0].Length>0)
        {
            if(HGameUI.banquet.isShow)
            {
                int character = this.actionConfig.actionParams[0][0];
                HGameUI.banquet.OnChangeSkin(character,()=>{
                    this.OnComplete();
                });
            }else if(HGameUI.dinnerPartyMerge.isShow){
                int character = this.actionConfig.actionParams[0][0];
                HGameUI.dinnerPartyMerge.OnChangeSkin(character,()=>{
                    this.OnComplete();
                });
            }else
            {
                // With neither panel open, or no character configured, the action completes at
                // once without a skin change.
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
