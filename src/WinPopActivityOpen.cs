/*
 * Pop-up step that runs only in the hall and outside an adventure, and shows activity notices and
 * entries while gameOuter is visible.
 */
using Game;

public class WinPopActivityOpen : WinPopBase
{
    public override void execute()
    {
        if (!HGameC.scene.isSceneID(SceneType.TYPE_HALL, false))
        {
            return;
        }
        if (Singleton<AdventureControl>.Instance.IsInAdventure)
        {
            return;
        }
        if (HGameUI.gameOuter.isShow)
        {
            HGameC.player.hactivity.ShowActivityNotice();
            // countIn is passed on here instead of being used to require canPop.
            HGameC.player.hactivity.ShowActivityAction(countIn);
            HGameUI.gameOuter.CheckFuncStatus();

            HGameC.player.activityReturnEncore.CheckReturnEncore();
            HGameUI.gameOuter.openEvent();
        }
    }
}
