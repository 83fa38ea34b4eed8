/// <summary>
/// Forwards its countIn flag to playerUtil.OpenFailBundleWin, which does the whole check.
/// </summary>
public class WinPopFailBundle : WinPopBase
{
    public override void execute()
    {
        HGameC.playerUtil.OpenFailBundleWin(countIn);
    }
}
