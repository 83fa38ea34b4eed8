/*
 * Handles info codes from the server before passing them on to the base handler; codes 12 and 13
 * return early instead. Code 36 shows a platform-conflict alert whose confirm sends the player
 * back to login. Codes 202–206 compare the server and local activation codes, clear the local one
 * when they match, and log analytics events. Friend and community codes become tips or player
 * dispatches with a reason tag.
 */
using System;
using GamePlus.Analysis;
using ShineEngine;
using TriPeaks.EnumDeclare;
using TriPeaks.MiniGame;
using TriPeaks.UI;
using TriPeaks.UIView.GameUI;
using UnityEngine;
using TriPeaks.Controller;
using TriPeaks.Global;
using Tripeaks.Framework.Utility;
using GamePlus.manager;


public class HInfoControl : InfoControl
{
    protected override void doInfoCode(int code, string str)
    {
        switch (code)
        {
            case 36:
                // Event 434 is dispatched only for the "facebook" platform, but all windows are
                // closed and the alert is shown on every platform.
                if (LoginController.CurrentPlatform.Equals("facebook"))
                {
                    GameC.player.dispatch(434, null);
                }
                Tripeaks.Utils.WinManager.Instance.CloseAll();
                string msg = String.Format(GTextEnum.Fb_login_conflict, LoginController.CurrentPlatform);
                // Confirm hides all UI, marks the bind conflict, clears gameOuter's current UI and
                // returns to login; the cancel callback does nothing.
                HGameUI.alert2.ShowFbAlert(msg, GTextEnum.Okay, () =>
                {
                    HGameC.ui.hideAllUI();
                    HGameC.loginController.BindPlatformConflict();
                    PlayerUtil.BindConflict = true;
                    HGameUI.gameOuter.ClearCurUi();
                    GameC.main.backToLogin();
                },()=>
                {

                });
                break;
            case 1001:
                HGameUI.shop.Open();
                break;
            
            case 10:
                HGameC.playerUtil.SetRepeatLogin(true);
                break;

            case 202:
            case 203:
            case 204:
            case 205:
                // Maps the code to the logged result: 202→5, 203→3, 204→4, 205→2.
                int type = -1;
                switch (code)
                {
                    case 203:
                        type = 3;
                        break;
                    case 205:
                        type = 2;
                        break;
                    case 202:
                        type = 5;
                        break;
                    case 204:
                        type = 4;
                        break;
                }
                // The server code is stored under key "381000". The non-short-circuit & evaluates
                // both checks, but only a non-empty local code equal to the server code is cleared
                // and shows str in an alert.
                string serverCode = HGameC.playerSave.getString(381000 + "");
                string clientCode = PlayerPrefs.GetString("activationCode");
                var result = clientCode.Equals(serverCode);
                if (clientCode.Length > 0 & result)
                {
                    PlayerPrefs.SetString("activationCode", "");
                    HGameUI.alert2.showAlert("", str, GTextEnum.Ok, 1, () => { }, null);
                }
                // Both analytics events are logged whether or not the codes matched, always with
                // if_success 0.
                long time = GameC.player.system.getPartData().createDate.getTimeMillis();
                EventTracker.Instance().Add("registerTime", TimeUtils.getTimeStr(time, false)) 
                        .Add("reward_id", "") 
                        .Add("code_name", serverCode) 
                        .Add("if_success", 0) 
                        .Add("isLinkActivationCode", result)
                        .Add("result", type)
                        .LogEvent("code_collection");
                
                EventTracker.Instance().Add("reward_content", "") 
                        .Add("code_name", serverCode) 
                        .Add("if_success", 0)
                        .Add("result", type)
                        .LogEventThinkData("code_collection");
                break;
            case 206:
                // Reuses variables declared in the previous case section, as C# switch sections
                // share one scope. The local code is cleared on a match, but no alert is shown.
                serverCode = HGameC.playerSave.getString(381000 + "");
                clientCode = PlayerPrefs.GetString("activationCode");
                result = clientCode.Equals(serverCode);
                if (clientCode.Length > 0 & result)
                {
                    PlayerPrefs.SetString("activationCode", "");
                }
                time = GameC.player.system.getPartData().createDate.getTimeMillis();
                EventTracker.Instance().Add("registerTime", TimeUtils.getTimeStr(time, false)) 
                    .Add("codeServer", serverCode) 
                    .Add("codeLocal", clientCode) 
                    .Add("isLinkActivationCode", result)
                    .LogEvent("UseActivationCodeSuccess");
                break;
            case 120:
                //好友已满
                HGameUI.getTips().showText(GTextEnum.Friend_full, default(Vector3));
                break;
            case 1002:
                //好友不存在
                HGameUI.getTips().showText(GTextEnum.Friend_not_exist, default(Vector3));
                break;

            case 12:
                // Codes 12 and 13 start the pre-hotfix flow with the matching alert and return, so
                // base.doInfoCode is skipped for them.
                GGameC.playerUtil.preHotfix(GMainLoginControl._Alert_GetNewAppMust);
                return;
            case 13:
                GGameC.playerUtil.preHotfix(GMainLoginControl._Alert_GetNewResourceMust);
                return;
            case 1003:
                // Code 1003 dispatches 698; codes 1004–1007 dispatch 699, each with a string
                // reason.
                GameC.player.dispatch(698, "SearchNotExist");
                break;
            case 1004://已满
                GameC.player.dispatch(699, "IsFull");
                break;
            case 1005://已被关闭
                GameC.player.dispatch(699, "IsClose");
                break;
            case 1006://加入等级不足
                GameC.player.dispatch(699, "JoinLevelNotEnought");
                break;
            case 1007://加入的社团不存在
                GameC.player.dispatch(699, "NotExist");
                break;
        }

        // Every other code reaches the base handler, including the ones handled above.
        base.doInfoCode(code, str);
    }


    protected override void doInfoString(int type, string str)
    {


        base.doInfoString(type, str);
    }
}
