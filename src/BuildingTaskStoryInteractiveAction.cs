/// <summary>
/// Shows the story-interactive UI with this step's config and finishes the step only when that UI
/// reports it has hidden, through the hide-over callback; destroying the step does nothing.
/// </summary>
public class BuildingTaskStoryInteractiveAction : BuildingTaskAction
{
    private string spineGo;

    public BuildingTaskStoryInteractiveAction(int id, int index) : base(id, index)
    {
    }

    public override void OnInit()
    {
    }

    public override void OnExcute()
    {
        HGameUI.storyInteractive.show(actionConfig);
        HGameUI.storyInteractive.setHideOverCall(OnComplete);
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
        return BuildingTaskActionType.StoryInteractive;
    }
}
