/// <summary>
/// Hands the whole check to gameOuter.CheckCardCollectOpenPack on every execute, with no gating
/// here.
/// </summary>
public class WinPopCardCollectOpenPack : WinPopBase
{
    public override void execute()
    {
        HGameUI.gameOuter.CheckCardCollectOpenPack();
    }
}
