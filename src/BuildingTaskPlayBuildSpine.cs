/*
 * Plays a spine animation on one building item. The building is found by id, falling back to the
 * room id and item index of its building item config. A missing building logs an error and
 * completes at once. The animation name comes from actionParamString, and the action completes
 * from the playback callback only when completeCondition is 0.
 */
using ShineEngine;

/**
*@comment 播放建筑spine动画
*/
public class BuildingTaskPlayBuildSpine : BuildingTaskAction
{
    int buildId;
    bool isVisible;
    string spineAnim;
    bool isLoop;
    
    public BuildingTaskPlayBuildSpine(int id,int index):base(id,index)
    {

    }
    public override void OnInit()
    {
        if(this.actionConfig.actionParams.Length>0)
        {
            // Only an exact pair in the first row sets buildId and the animation name; other
            // lengths leave buildId 0 and spineAnim null.
            if(this.actionConfig.actionParams[0].Length==2)
            {
                buildId = this.actionConfig.actionParams[0][0];
                isVisible = actionConfig.actionParams[0][1]==1;
                spineAnim = actionConfig.actionParamString;
            }
            if(this.actionConfig.actionParams_1.Length>1)
            {
                isLoop = actionConfig.actionParams_1[1]==1;
            }
        }else{
            Ctrl.errorLog("BuildingTaskAction config error : "+this.actionConfig.id.ToString());
        }
    }
    public override void OnExcute()
    {
        BuildItemEntity buildItemEntity = Singleton<BuildNewControl>.Instance.GetBuildEntityById(buildId);
        if(buildItemEntity==null)
        {
            GBuildingItemConfig itemConfig = GBuildingItemConfig.getG(buildId);
            // A missing config falls through to the single error log below.
            if(itemConfig!=null)
            {
                buildItemEntity = Singleton<BuildNewControl>.Instance.GetBuildEntityByGroupAndRoomId(itemConfig.roomId,itemConfig.itemIndex);
            }
	    }
        if(buildItemEntity==null)
        {
            Ctrl.errorLog("buildId don't exist : "+buildId.ToString());
            this.OnComplete();
            return;
        }
        Singleton<BuildItemProxy>.Instance.PlayBuildSpineAnim(buildItemEntity, spineAnim, () =>{
            if(this.actionConfig.completeCondition==0)
            {
                OnComplete();
            }
        });
        base.OnExcute();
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
        return 7;
    }
}
