/*
 * Decides whether to queue the notify window. It returns early, logging the reason, when popping
 * is blocked, the level check fails, push notifications are already open, or the saved flag is
 * set. Otherwise it queues an action that rechecks checkCondition before opening the window.
 */
using Assets.GamePlus.utils;
using game.main;
using ShineEngine;

namespace src.hotfix.component.winPop {

    public class WinPopNotify:WinPopBase
    {
        public override void execute()
        {
            if (countIn && !HGameUI.gameOuter.canPop())
            {
                return;
            }

            //等级
            int lv = HGameC.player.hrole.getNormalLeveLevel();
            // Only an exact match with GGlobal.notifyOpenLv passes, so a player already above that
            // level is never queued here.
            if (lv != GGlobal.notifyOpenLv)
            {
                Ctrl.localLog($"WinPopNotify,未达到开启等级,curLevel:{lv} notifyOpenLv:{GGlobal.notifyOpenLv}");
                return;
            }

            //已开启
            if (NativeUtils.IsPushNotificationOpen())
            {
                Ctrl.localLog("WinPopNotify,推送已开启");
                return;
            }
            //已弹
            if(HGameC.playerSave.getBool(TriPeaks.Global.ConstData.FistOpenNotify))
            {
                Ctrl.localLog("WinPopNotify,推送授权弹窗已经弹出过");
                return;
            }
            HGameC.player.hscene.addSwitchAction(() => {
                if(!checkCondition()) return;
                HGameC.playerUtil.OpenNotifyWin();
            }, () =>
            {
                // The second delegate returns true only when the notify UI is hidden and
                // WinManager reports no float window.
                return !HGameUI.notify.isShow && global::Tripeaks.Utils.WinManager.Instance.HaveFloatWindow() == false;
            });
        }
    }
}
