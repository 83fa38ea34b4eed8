/// <summary>
/// Passes this step's first parameter row, secondary parameters, string parameter and its own
/// completion to whichever of the banquet or merged dinner-party UI is showing, with banquet
/// checked first, and that UI decides when the step finishes. When neither is showing, the step
/// completes at once.
/// </summary>
public class BuildingTaskWardrobeAction : BuildingTaskAction
{
    public BuildingTaskWardrobeAction(int id, int index) : base(id, index)
    {
    }

    public override void OnInit()
    {
    }

    public override void OnExcute()
    {
        base.OnExcute();
        if (HGameUI.banquet.isShow)
        {
            HGameUI.banquet.OnWardrobe(actionConfig.actionParams[0], actionConfig.actionParams_1,
                actionConfig.actionParamString, OnComplete);
        }
        else if (HGameUI.dinnerPartyMerge.isShow)
        {
            HGameUI.dinnerPartyMerge.OnWardrobe(actionConfig.actionParams[0], actionConfig.actionParams_1,
                actionConfig.actionParamString, OnComplete);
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
        return BuildingTaskActionType.Wardrobe;
    }
}
