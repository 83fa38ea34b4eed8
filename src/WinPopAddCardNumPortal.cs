/*
 * Pop-up step that asks the portal activity manager for a function id and, if one is returned,
 * queues the add-card-number portal window. When the window opens while gameOuter is hidden, it
 * registers a show-over callback that dispatches SHOW_ACT_FINSHED with the window's id.
 */
using Game;
using Game.Activity;

public class WinPopAddCardNumPortal : WinPopBase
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

        int functionId = Singleton<hotfix.AddCardNumPortalActivityManager>.Instance.CheckCanOpenAddNumPortal();
        // Zero means there is no portal to open.
        if (functionId == 0)
        {
            return;
        }

        HGameC.player.hscene.addSwitchAction(() =>
        {
            // The base conditions are checked again when the queued action runs, since an
            // adventure or a cancel may have started in the meantime.
            if (!checkCondition())
            {
                return;
            }
            HGameUI.activityAddCardNumPortal.show(functionId);
            if (!HGameUI.gameOuter.isShow)
            {
                HGameUI.gameOuter.setShowOverCall(() =>
                {
                    GGameC.player.dispatch(GameEvent.SHOW_ACT_FINSHED, HGameUI.activityAddCardNumPortal.id);
                });
            }
        }, () => {
            return !HGameUI.activityAddCardNumPortal.isShow && HGameUI.gameOuter.IsMoveStateInner();
        }, false);
    }
}
