/*
 * Toggles a named effect on one building item when the task action runs, then completes at once.
 * OnInit reads the building id, the show flag and the effect name from the action config. OnExcute
 * finds the entity by id and falls back to the room id and item index in its building item config.
 * When neither lookup finds it, OnExcute logs and completes without a change.
 */
using ShineEngine;

/**
*@comment 设置建筑特效显隐
*/
public class BuildingTaskBuildEffectVisible:BuildingTaskAction
{
    int buildId;
    bool isVisible;
    string effectName;
    public BuildingTaskBuildEffectVisible(int id,int index):base(id,index)
    {

    }
    public override void OnInit()
    {
        if(this.actionConfig.actionParams.Length>0)
        {
            // Only an exact pair of values is read; any other length leaves buildId 0, isVisible
            // false and effectName null with no error logged.
            if(this.actionConfig.actionParams[0].Length==2)
            {
                buildId = this.actionConfig.actionParams[0][0];
                isVisible = actionConfig.actionParams[0][1]==1;
                effectName = actionConfig.actionParamString;  
            }
        }else{
            Ctrl.errorLog("BuildingTaskBuildEffectVisible config error : "+this.actionConfig.id.ToString());
        }
    }
    public override void OnExcute()
    {
        BuildItemEntity entity = Singleton<BuildNewControl>.Instance.GetBuildEntityById(buildId);
        if(entity==null)
        {
            GBuildingItemConfig itemConfig = GBuildingItemConfig.getG(buildId);
            if(itemConfig==null)
            {
                Ctrl.errorLog("buildTaskAction"+this.actionConfig.id.ToString()+"don't exist buildId: "+buildId.ToString());
                this.OnComplete();
                return;
            }
            entity = Singleton<BuildNewControl>.Instance.GetBuildEntityByGroupAndRoomId(itemConfig.roomId,itemConfig.itemIndex);
        }
        if(entity==null)
        {
            Ctrl.errorLog("buildId don't exist : "+buildId.ToString());
            this.OnComplete();
            return;
        }
        entity.SetEffectVisible(isVisible,effectName);
        this.OnComplete();
    }
    public override void OnComplete()
    {
        base.OnComplete();
    }
    public override void OnDestory()
    {
    }
    public override int GetTaskActionType()
    {
        return 10;
    }
}
