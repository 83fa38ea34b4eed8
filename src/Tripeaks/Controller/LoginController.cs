/*
 * Drives account sign-in and account binding for Facebook, Apple and Google, and keeps the chosen
 * uid and platform in local save data and on GameC.main. Init subscribes to the SDK callbacks and
 * to a player listener, and Dispose removes those same subscriptions. A Login or Bind method
 * records the current operation and platform in static fields. It then either starts the SDK flow
 * or, when saved credentials allow it, calls the matching result handler directly. Login results
 * go through saveLocalPlatform and then the stored sdkEndLogin callback, while bind results go to
 * the server through applyBindPlatform and come back through BindPlatformSuccess.
 */
using System;
using AppleAuth;
using Facebook.Unity;
using GamePlus.Analysis;
using GamePlus.manager;
using GamePlus.support;
using GamePlus.utils;
using ShineEngine;
using Tripeaks.Framework.Utility;
using Tripeaks.Utils;
using TriPeaks.Card.Node.Tripeaks;
using TriPeaks.EnumDeclare;
using TriPeaks.Global;
using TriPeaks.UI;
using UnityEngine;

namespace TriPeaks.Controller
{
    public class LoginController
    {
        /// <summary>
        /// Tells FacebookSup_fbLoginHandler whether the pending Facebook result belongs to a login
        /// or a bind; LoginFacebook and BindFacebook set it before starting the SDK. It is static,
        /// so all instances share it, and it holds the enum's zero value until one of them runs.
        /// </summary>
        private static Fboperate FbOp = 0;
        /// <summary>
        /// Plays the role of FbOp for Apple (and googleOperate for Google): written by the Login
        /// and Bind methods, read in AppleLoginResult and GoogleLoginResult.
        /// </summary>
        private static AppleOperate appleOperate;
        private static GoogleOperate googleOperate;
        // Parameter
        public static string CurrentPlatform;
        /// <summary>
        /// Single slot for the caller's after-login action; each Login method overwrites it, and it
        /// runs only after a successful login, never after a bind.
        /// </summary>
        private Action sdkEndLogin;
        /// <summary>
        /// Last Facebook SDK result, cached by FacebookSup_fbLoginHandler; it is null after an
        /// auto-login, which makes ModifyFbInfo and the Facebook case of BindPlatformConflict
        /// return without storing anything.
        /// </summary>
        private IResult fbData;
        /// <summary>
        /// Listener id returned by addListener in Init, needed by Dispose to remove that listener.
        /// </summary>
        private int _binAddListener;

        public void Init()
        {
            FacebookSup.FbLoginHandler += FacebookSup_fbLoginHandler;
            FacebookSup.OnFbLoginFail += FacebookSupFail;
            AppleSup.loginResult += AppleLoginResult;
            GoogleSignInSup.loginResult += GoogleLoginResult;
            // The returned id is kept for Dispose; BindPlatformSuccess receives the bound platform
            // name as its argument.
            _binAddListener = GGameC.player.addListener(12, BindPlatformSuccess);
        }

        /// <summary>
        /// Reads uid and platform back from save data rather than memory, so whatever
        /// saveLocalPlatform stored last is what the server login uses. The click handlers pass
        /// this method to showLoad instead of calling it directly.
        /// </summary>
        public void LoginSever()
        {
            HGameUI.login.hide();
            GameC.main.uid = MainC.save.getString(ConstData.USER_UID);
            GameC.main.platform = MainC.save.getString(ConstData.USER_PLATFORM);
            Ctrl.print("uid:", GameC.main.uid, "platform:", GameC.main.platform);
            GameC.main.inputUserOver();
            GamePlusLog.Instance.LogLoginProcessStep(EnumLogLoginStep.clickbtn);
        }

        public void saveLocalPlatform(string uid, string platform, bool forceSet = false)
        {
            // Once USER_UID_RESET is set, only a call with forceSet true may change the stored
            // account; every call in this class omits forceSet, so all of them, logouts included,
            // then leave the account unchanged.
            if (MainC.save.getBool(ConstData.USER_UID_RESET) && forceSet == false)
            {
                return;
            }

            // In the editor with useEditorDefineID on, any non-Facebook identity is replaced by
            // the ids chosen in EditorHelper.
            if (BaseSetting.useEditorDefineID && OsUtil.IsEditor()&&!platform.Equals("facebook"))
            {
                uid = EditorHelper.Ins.selfDefineId;
                platform = EditorHelper.Ins.selfDefinePlatform;
            }

            // An empty uid or platform falls back to a visitor account on this device's uuid; for
            // example saveLocalPlatform("", "apple") stores platform visitor with
            // DeviceUtils.GetUuid() as uid.
            if (uid=="" || platform=="")
            {
                platform = "visitor";
                uid = DeviceUtils.GetUuid();
                Ctrl.warnLog("设置platform或者uid出错,做一次fix");
            }
            
            // Save data and GameC.main are written together so LoginSever, which reads the save,
            // and code reading GameC.main see the same account.
            MainC.save.setString(ConstData.USER_UID, uid);
            MainC.save.setString(ConstData.USER_PLATFORM, platform);

            GameC.main.uid = uid;
            GameC.main.platform = platform;
            Ctrl.log("saveLocalPlatform uid:" + uid + " platform:$" + platform);
        }

        private void BindPlatformSuccess(object args)
        {
            // Runs after the server confirms a bind sent through applyBindPlatform. For Facebook
            // it first stores the cached token and runs the friend requests, then adopts the uid
            // and platform the server holds for the role rather than the SDK's values.
            var platformBind = (string)args;
            if ("facebook".Equals(platformBind))
            {
                ModifyFbInfo();
            }

            saveLocalPlatform(HGameC.player.hrole.getPartData().uid, HGameC.player.hrole.getPartData().platform);
        }

        /// <summary>
        /// Adopts the credentials of CurrentPlatform as the local account without binding them to
        /// the current role. The Facebook case needs fbData from an earlier
        /// FacebookSup_fbLoginHandler call and stores token and expiry as ModifyFbInfo does,
        /// without the friend requests; Apple and Google reuse ids saved by their sign-in flow. Any
        /// other platform value changes nothing.
        /// </summary>
        public void BindPlatformConflict()
        {
            string appleUid,googleUid;
            switch (CurrentPlatform)
            {
                case "facebook":
                {
                    if (fbData == null)
                        return;
                    var acToken = (string)fbData.ResultDictionary["access_token"];
                    Debug.Log("acToken received:" + !string.IsNullOrEmpty(acToken));
                    if (!string.IsNullOrEmpty(acToken))
                    {
                        var timeStamp = (string)fbData.ResultDictionary["expiration_timestamp"];
                        var uid       = (string)fbData.ResultDictionary["user_id"];
                        //utc转pst
                        long pstTimeStamp = GGameUtils.UtcToPst(timeStamp);
                        Debug.LogWarning("fb登录成功,token过期时间pst " + ShineEngine.TimeUtils.getTimeStr(pstTimeStamp * 1000L));
                        // The expiry is kept as a PST timestamp in seconds, hence the
                        // multiplication by 1000 only for the log text; the parameterless
                        // LoginFacebook compares it with TimeUtil.GetLocalTss.
                        MainC.save.setString(ConstData.FB_EXPIRATION, pstTimeStamp.ToString());
                        MainC.save.setString(ConstData.FB_ACCESSTOKEN, acToken);
                        saveLocalPlatform(uid, "facebook");
                    }
                    else
                    {
                        Debug.LogError("fb login failed");
                    }

                    break;
                }
                case "apple":
                    appleUid = MainC.save.getString(ConstData.AppleUserIdKey);
                    saveLocalPlatform(appleUid, "apple");
                    break;
                case "google":
                    googleUid = MainC.save.getString(ConstData.GoogleUserIdKey);
                    saveLocalPlatform(googleUid, "google");
                    break;
            }
        }

        //绑定fb 需要设置
        public void BindFacebook(string from)
        {
            // In bind mode the result reaches FacebookSup_fbLoginHandler, which sends the uid to
            // the server instead of saving it locally.
            FbOp = Fboperate.Bind;
            CurrentPlatform="facebook";
            SdkMnager.FacebookSup.CallFbLogin();
            EventTracker.Instance().Add("Type", from).LogEvent("facebook_start_bind");
        }

        /// <summary>
        /// Checks the saved Facebook token before a server login. A missing token, or one whose
        /// saved expiry is not later than TimeUtil.GetLocalTss, restarts the SDK login on
        /// HGameC.loginController with a reason for analytics; a live token goes straight to
        /// LoginSever.
        /// </summary>
        public void LoginFacebook()
        {
            if (string.Empty == MainC.save.getString(ConstData.FB_ACCESSTOKEN))
            {
                HGameC.loginController.LoginFacebook("RefreshTokenNull");
                return;
            }

            var token = MainC.save.getString(ConstData.FB_EXPIRATION);
            long expire;
            // TryParse leaves 0 on failure; this value only feeds the log text.
            long.TryParse(token, out expire);

            string curPstTime = TimeUtil.GetLocalTss();

            double expireTime;
            // A missing or unparsable expiry becomes 0, so curTime < expireTime fails and the
            // token counts as expired; with expiry 5000 and current time 4000 the check passes and
            // LoginSever runs.
            double.TryParse(token, out expireTime);
            double curTime;
            double.TryParse(curPstTime, out curTime);

            string curTimeStr    = ShineEngine.TimeUtils.getTimeStr(ShineEngine.DateControl.getCurrentTimeMillis());
            string expireTimeStr = ShineEngine.TimeUtils.getTimeStr(expire * 1000L);

            Debug.LogWarning("fb开始登录 expire-" + expireTimeStr + " curTime-" + curTimeStr);
            if (curTime < expireTime)
            {
                LoginSever();
            }
            else
            {
                HGameC.loginController.LoginFacebook("RefreshTokenExpire");
            }
        }

        /// <summary>
        /// Login button handler: after a successful Facebook login it shows the loading scene,
        /// which then runs LoginSever, and hides the connect dialog.
        /// </summary>
        public void LoginOnClickFb()
        {
            GamePlusLog.Instance.LogOnece("tutorial_click_fb");
            HGameC.loginController.LoginFacebook("LoginUI", () =>
            {
                HGameUI.loadScene.showLoad(2, HGameC.loginController.LoginSever,
                    EnumLoadPlat.Com_BI_LOADINGBEGIN);
                HGameUI.connectFb.hide();
            });
        }

        public void LoginFacebook(string from,Action endLogin=null)
        {
            // Stored before either branch, because the auto-login branch finishes synchronously
            // and invokes it at once.
            sdkEndLogin = endLogin;
            FbOp = Fboperate.Login;
            CurrentPlatform="facebook";

            // Auto-login applies when the saved platform is already facebook: the handler gets a
            // null result, keeps the saved uid, finds no fbData so skips the token update, then
            // resaves the account and runs endLogin without contacting the SDK.
            var isAutoLogin = MainC.save.getString(ConstData.USER_PLATFORM).Equals("facebook");
            if (isAutoLogin)
            {
                FacebookSup_fbLoginHandler(null);
            }
            else
            {
                SdkMnager.FacebookSup.CallFbLogin();
            }

            EventTracker.Instance().Add("Type", from)
                        .Add("isAutoLogin", isAutoLogin)
                        .LogEvent("facebook_start_login");
        }

        public void LogoutFacebook()
        {
            SdkMnager.FacebookSup.Logout();
            // Removing token and expiry makes the next parameterless LoginFacebook restart the SDK
            // login; the account then reverts to a visitor on the device uuid, subject to the
            // USER_UID_RESET check in saveLocalPlatform.
            MainC.save.removeString(ConstData.FB_EXPIRATION);
            MainC.save.removeString(ConstData.FB_ACCESSTOKEN);
            saveLocalPlatform(DeviceUtils.GetUuid(), "visitor");
            HGameUI.gameOuter.ClearCurUi();
            GameC.main.backToLogin();
            EventTracker.Instance().LogEvent("facebook_logout");
        }

        //查看fb过期时间 每次都是最新的过期时间
        public void ModifyFbInfo()
        {
            // Without a cached result there is nothing to store. With a token it saves the
            // converted expiry and the token, then refreshes Facebook requests, friends and
            // invites only when PlayerUtil reports that player data exists.
            if (fbData == null)
                return;
            var acToken = (string)fbData.ResultDictionary["access_token"];
            Debug.Log("acToken received:" + !string.IsNullOrEmpty(acToken));
            if (!string.IsNullOrEmpty(acToken))
            {
                var timeStamp = (string)fbData.ResultDictionary["expiration_timestamp"];
                var uid       = (string)fbData.ResultDictionary["user_id"];
                //utc转pst
                long pstTimeStamp = GGameUtils.UtcToPst(timeStamp);
                Debug.LogWarning("fb登录成功,token过期时间pst " + ShineEngine.TimeUtils.getTimeStr(pstTimeStamp * 1000L));
                MainC.save.setString(ConstData.FB_EXPIRATION, pstTimeStamp.ToString());
                MainC.save.setString(ConstData.FB_ACCESSTOKEN, acToken);

                bool isPlayerExist = PlayerUtil.IsPlayerExist();
                if (isPlayerExist)
                {
                    SdkMnager.Instance.ReadAllRequest();
                    SdkMnager.Instance.CheckNewFbFriend();
                    SdkMnager.Instance.Invite();
                }
                else
                {
                    Debug.LogWarning("玩家数据不可用,不处理fb好友信息");
                }
            }
            else
            {
                Debug.LogError("fb login failed");
            }
        }

        public void FacebookSup_fbLoginHandler(IResult result)
        {
            // The analytics event logs the previously saved uid; a non-null result then replaces
            // it with the SDK's user_id.
            var uid = MainC.save.getString(ConstData.USER_UID);
            EventTracker.Instance().Add("userid", uid).LogEvent("login_FB");
            if (result != null) { uid = (string)result.ResultDictionary["user_id"]; }

            // 缓存fb信息
            fbData = result;
            // Login saves the account locally and runs sdkEndLogin; bind only asks the server,
            // whose answer arrives through BindPlatformSuccess. If FbOp holds any other value
            // neither branch runs, though fbData is still replaced.
            if (FbOp == Fboperate.Login)
            {
                ModifyFbInfo();
                saveLocalPlatform(uid, "facebook");
                //handle login
                sdkEndLogin?.Invoke();
            }
            else if (FbOp == Fboperate.Bind)
            {
                Debug.Log("ServerBindFacebook : " + uid);
                GameC.player.role.applyBindPlatform(uid, "facebook");
            }

            EventTracker.Instance().Add("Type", FbOp+"").LogEvent("facebook_success");
        }

        public void FacebookSupFail(string reson)
        {
            EventTracker.Instance().Add("FailReason", reson).LogEvent("facebook_faile");
        }

        // 处理登录回调
        private void AppleLoginResult(bool result)
        {
            // The Apple id is read from save data, where AppleSup or the editor simulation put it,
            // not from the callback. Login and Bind are separate checks on one field, so at most
            // one branch runs.
            if (result)
            {
                EventTracker.Instance().Add("Type", appleOperate+"").LogEvent("apple_success");
                var appleUserId = MainC.save.getString(ConstData.AppleUserIdKey);
                if (appleOperate == AppleOperate.Login)
                {
                    saveLocalPlatform(appleUserId, "apple");
                    //handle login
                    sdkEndLogin?.Invoke();
                }

                if (appleOperate == AppleOperate.Bind)
                {
                    Debug.Log("ServerBindApple : " + appleUserId);
                    GameC.player.role.applyBindPlatform(appleUserId, "apple");
                }
            }
            else
            {
                EventTracker.Instance().Add("Type", appleOperate+"").LogEvent("apple_faile");
                // A failure shows an error alert for both login and bind, and sdkEndLogin is not
                // called.
                HGameUI.alert2.showAlert2("",GTextEnum.AppleSignError,GTextEnum.Ok,()=>{},null,"");
            }
        }

        //绑定apple
        public void BindApple(string from)
        {
            appleOperate = AppleOperate.Bind;
            CurrentPlatform = "apple";
            // The editor has no Apple sign-in, so it stores EditorHelper's id and reports success
            // immediately.
            if (OsUtil.IsEditor())
            {
                // 模拟一次登录
                string appleUserId = EditorHelper.Ins.appleId;
                MainC.save.setString(ConstData.AppleUserIdKey, appleUserId);
                AppleLoginResult(true);
            }
            else
            {
                SdkMnager.AppleSup.StartLogin();
            }

            EventTracker.Instance().Add("Type", from).LogEvent("apple_start_bind");
        }

        public void LoginOnAppleClick()
        {
            HGameC.loginController.LoginApple("LoginUI", () =>
            {
                HGameUI.loadScene.showLoad(2, HGameC.loginController.LoginSever, EnumLoadPlat.BI3_BIMG);
                HGameUI.connectFb.hide();
            });
        }

        public void LoginApple(string from = null,Action endLogin = null)
        {
            sdkEndLogin = endLogin;
            appleOperate = AppleOperate.Login;
            CurrentPlatform = "apple";
            var isAutoLogin = MainC.save.getString(ConstData.USER_PLATFORM).Equals("apple");
            var appleUserId = MainC.save.getString(ConstData.AppleUserIdKey);
            // In the editor the save key takes EditorHelper's id, or keeps the saved one when that
            // is empty; appleUserId above still holds the earlier value, but AppleLoginResult
            // rereads the key.
            if (OsUtil.IsEditor())
            {
                var editorAppleId = EditorHelper.Ins.appleId;
                var editorFinalAppleUid = "".Equals(editorAppleId) ? appleUserId : editorAppleId;
                MainC.save.setString(ConstData.AppleUserIdKey, editorFinalAppleUid);
            }

            // Success is reported at once when the saved platform is apple and a saved id exists,
            // always in the editor, and also when Apple sign-in is unsupported here and the saved
            // platform is apple even with an empty id. In that last case AppleLoginResult passes
            // an empty uid, which saveLocalPlatform turns into a visitor account unless the reset
            // flag blocks saving.
            var validAutoLogin = !AppleAuthManager.IsCurrentPlatformSupported && isAutoLogin;
            if ((isAutoLogin && (!"".Equals(appleUserId)) || OsUtil.IsEditor()) || validAutoLogin)
            {
                //自动登录
                AppleLoginResult(true);
            }
            else
            {
                // 首次登录走流程
                SdkMnager.AppleSup.StartLogin();
            }

            EventTracker.Instance().Add("Type", from).LogEvent("apple_start_login");
        }

        public void LogoutApple()
        {
            // No SDK sign-out happens here; clearing AppleUserIdKey means a later LoginApple finds
            // no saved id to auto-login with.
            saveLocalPlatform(DeviceUtils.GetUuid(), "visitor");
            HGameUI.gameOuter.ClearCurUi();
            MainC.save.setString(ConstData.AppleUserIdKey, "");
            GameC.main.backToLogin();
            EventTracker.Instance().LogEvent("apple_logout");
        }

        //绑定谷歌
        public void BindGoogle()
        {
            googleOperate = GoogleOperate.Bind;
            CurrentPlatform = "google";
            // Same editor simulation as BindApple, using EditorHelper's Google id.
            if (OsUtil.IsEditor())
            {
                // 模拟一次登录
                string googleUid = EditorHelper.Ins.googleId;
                MainC.save.setString(ConstData.GoogleUserIdKey, googleUid);
                GoogleLoginResult(true);
            }
            else
            {
                SdkMnager.GoogleSignInSup.OnSignIn();
            }
        }
        
        public void LoginOnGoogleClick()
        {
            HGameC.loginController.LoginGoogle(() =>
            {
                HGameUI.loadScene.showLoad(2, HGameC.loginController.LoginSever,EnumLoadPlat.BI9_WAFFLE);
                HGameUI.connectFb.hide();
            });
        }

        //登录谷歌账号
        public void LoginGoogle(Action endLogin = null)
        {
            sdkEndLogin = endLogin;
            googleOperate = GoogleOperate.Login;
            CurrentPlatform = "google";
            var isAutoLogin = MainC.save.getString(ConstData.USER_PLATFORM).Equals("google");
            var GoogleUserId = MainC.save.getString(ConstData.GoogleUserIdKey);
            if (OsUtil.IsEditor())
            {
                string editorGoogleId = EditorHelper.Ins.googleId;
                string editorFinalGoogleId = "".Equals(editorGoogleId) ? GoogleUserId : editorGoogleId;
                MainC.save.setString(ConstData.GoogleUserIdKey, editorFinalGoogleId);
            }

            // Same rule as LoginApple without the unsupported-device case: a saved google platform
            // needs a non-empty saved id, and the editor always succeeds at once.
            if ((isAutoLogin && (!"".Equals(GoogleUserId))) || OsUtil.IsEditor())
            {
                //自动登录
                GoogleLoginResult(true);
            }
            else
            {
                // 首次登录走流程
                SdkMnager.GoogleSignInSup.OnSignIn();
            }
        }

        //谷歌登录回调
        private void GoogleLoginResult(bool result)
        {
            if (result)
            {
                var GoogleUserId = MainC.save.getString(ConstData.GoogleUserIdKey);
                if (googleOperate == GoogleOperate.Login)
                {
                    saveLocalPlatform(GoogleUserId, "google");
                    // The after-login action is handed to TimeDriver.callLater here, whereas the
                    // Apple and Facebook handlers invoke it inline.
                    TimeDriver.instance.callLater(() =>
                    {
                        //handle login
                        sdkEndLogin?.Invoke();
                    });
                }

                if (googleOperate == GoogleOperate.Bind)
                {
                    Debug.Log("ServerBindGoogle : " + GoogleUserId);
                    GameC.player.role.applyBindPlatform(GoogleUserId, "google");
                }
            }
            else
            {
                // Failure shows an error alert and leaves sdkEndLogin uncalled.
                HGameUI.alert2.showAlert2("",GTextEnum.GoogleSignError,GTextEnum.Ok,()=>{},null,"");
            }
        }

        public void LogoutGoogle()
        {
            SdkMnager.GoogleSignInSup.OnSignOut();
            // Signs out of the SDK, reverts to a visitor account and clears the saved Google id so
            // a later LoginGoogle cannot auto-login with it.
            saveLocalPlatform(DeviceUtils.GetUuid(), "visitor");
            HGameUI.gameOuter.ClearCurUi();
            MainC.save.setString(ConstData.GoogleUserIdKey, "");
            GameC.main.backToLogin();
        }

        public void Dispose()
        {
            // Removes the same subscriptions Init added; Init must have run first, since the
            // listener id only exists after it.
            FacebookSup.FbLoginHandler -= FacebookSup_fbLoginHandler;
            FacebookSup.OnFbLoginFail -= FacebookSupFail;
            AppleSup.loginResult -= AppleLoginResult;
            GoogleSignInSup.loginResult -= GoogleLoginResult;
            GGameC.player.removeListener(_binAddListener);
        }
    }
}
