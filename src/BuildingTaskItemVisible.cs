/// <summary>
/// Sets the visibility of a list of building items from two parallel config arrays and completes at
/// once. Each item's state is stored in the type-4 building init data and, when an entity can be
/// fetched, applied to it directly. OnSkipAll applies the same changes without completing, so
/// skipping still leaves the items as the task would.
/// </summary>
public class BuildingTaskItemVisible : BuildingTaskAction
{
    private int[] buildItemIds;
    private int[] visible;
    public BuildingTaskItemVisible(int id, int index) : base(id, index)
    {
    }
    public override void OnInit()
    {
        // Item ids come from actionParams[0] and flags from actionParams_1, matched by position; a
        // flag of 1 means visible and any other value means hidden.
        buildItemIds = actionConfig.actionParams[0];
        visible = actionConfig.actionParams_1;
    }
    public override void OnExcute()
    {
        // Mismatched lengths, e.g. three ids and two flags, change nothing: OnExcute logs and
        // completes, and OnSkipAll just returns.
        if(buildItemIds.Length!=visible.Length)
        {
            UnityEngine.Debug.LogError("buildtask action itemvisible param error : "+actionConfig.id.ToString());
            this.OnComplete();
        }else
        {
            for (int i = 0; i<buildItemIds.Length; i++)
            {
                bool visible = this.visible[i]==1;
                ((BuildingInitDataBuildItemData)Singleton<BuildingInitDataController>.Instance.GetBuildingInitDataByType(4)).SetData(buildItemIds[i],visible);
                BuildItemEntity buildItemEntity = Singleton<BuildNewControl>.Instance.GetBuildEntityForce(buildItemIds[i], null, true);
                if(buildItemEntity!=null)
                {
                    buildItemEntity.Visible = visible;
                }
            }
            this.OnComplete();
        }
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
        return 9;
    }
    public override void OnSkipAll()
    {
        if(this.buildItemIds.Length!=this.visible.Length)
        {
            return;
        }

        for (int i = 0; i<buildItemIds.Length; i++)
        {
            
            bool visible = this.visible[i]==1;
            ((BuildingInitDataBuildItemData)Singleton<BuildingInitDataController>.Instance.GetBuildingInitDataByType(4)).SetData(buildItemIds[i],visible);
            BuildItemEntity buildItemEntity = Singleton<BuildNewControl>.Instance.GetBuildEntityForce(buildItemIds[i], null, true);
            if(buildItemEntity!=null)
            {
                buildItemEntity.Visible = visible;
            }
        }
        
    }
}
