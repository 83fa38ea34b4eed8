/*
 * Queues the newApp window when the login version data gives positive least and current app
 * versions that differ, logging both values as an error first.
 */
using ShineEngine;

public class WinPopCheckNewApp2 : WinPopBase
{
    public override void execute()
    {
        ClientVersionData data = MainC.mainLogin.getVersionData();

        if (data == null) return;

        if (data.leastAppVersion <= 0) return;

        if (data.currentAppVersion <= 0) return;

        // Any difference, higher or lower, triggers the window; only equal versions skip it.
        if (data.leastAppVersion == data.currentAppVersion)
            return;

        Ctrl.localLogError("checkNewApp", data.leastAppVersion, data.currentAppVersion);

        HGameC.player.hscene.addSwitchAction(() =>
        {
            HGameUI.newApp.show();
        },
            () => { return !HGameUI.newApp.isShow; },
            true);
    }
}
