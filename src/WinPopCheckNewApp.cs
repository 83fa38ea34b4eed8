/// <summary>
/// Every execute just calls playerUtil.hotfix, with no condition checked here.
/// </summary>
public class WinPopCheckNewApp : WinPopBase
{
    public override void execute()
    {
        HGameC.playerUtil.hotfix();
    }
}
