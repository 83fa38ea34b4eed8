/*
 * Pop-up step that queues the activity box for one activity, skipping it when the player cannot
 * join or when it has already opened the same day.
 */
using Game;
public class WinPopActivityBox : WinPopBase
{
    public override void execute()
    {
        if (countIn)
        {
            if (!HGameUI.gameOuter.canPop())
            {
                return;
            }
        }
        int id = 531;
        int functionId = 921;

        // When countIn is set, the canPop check above must pass first; the activity checks follow.
        if (!HGameC.player.hactivity.checkCanJoinActivityForG(id))
        {
            return;
        }
        if (HGameC.player.hactivity.GetIsOpenInSameDay(id))
        {
            return;
        }
        HGameC.player.hscene.addSwitchAction(() =>
        {
            // The first-open and same-day checks are repeated when the queued action runs, because
            // state may have changed while it waited.
            if (!HGameC.player.hactivity.CheckIsFirstOpen(id) && !HGameC.player.hactivity.GetIsOpenInSameDay(id))
                HGameUI.activityBox.Open(false, functionId, true);
        }, () =>
        {
            // The queued action waits until the box is not shown and no floating window is
            // present.
            return !HGameUI.activityBox.isShow && !Tripeaks.Utils.WinManager.Instance.HaveFloatWindow();
        }, () =>
        {
            return true;
        }, false);
    }
}
