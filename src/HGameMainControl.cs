/*
 * Drives the client login and session lifecycle by overriding the base game main control's step
 * hooks. Each login step reports a load-progress value and analytics before or after delegating to
 * the base step. Together the overrides cover language and UID selection, config and resource
 * loading, HTTP login, player login and game start. Socket close and connect-failure hooks decide
 * between offline mode and returning to login, and log analytics events. Two fields carry state
 * across calls: _isNewCreate links player creation to pre-game-start analytics, and disConnectTime
 * links a socket close to the following successful reconnect.
 */
using ACTk;
using Coffee.UIParticle;
using DragonBones;
using hotfix;
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;
using TriPeaks.Utils;
using DG.Tweening;
using Spine.Unity;
using hotfix.buildnew;
using buildnew;
using buildnew.BuildingLogic;
using hotfix.triplepeek;
using LitJson;
using MapCat;
using Analysis;
using DG.Tweening.Core;
using GamePlus.Analysis;
using GamePlus.manager;
using GamePlus.utils;
using Tripeaks.Card;
using TriPeaks.Card;
using XLua;
using TriPeaks.Global;

public class HGameMainControl : GameMainControl
{
    /// <summary>
    /// Set in onCreatePlayerSuccess and consumed once in stepPreGameStart, so new-player analytics
    /// are sent only for the session that created the player.
    /// </summary>
    private bool _isNewCreate;
    
    public HGameMainControl()
    {
        uid = "defaultName";
    }

    public override void makeClientLoginData(ClientLoginData data)
    {
        base.makeClientLoginData(data);

        // Runs after the base fills the data, so the saved UID and platform replace whatever the
        // base wrote.
        data.uid = MainC.save.getString(ConstData.USER_UID);
        data.platform = MainC.save.getString(ConstData.USER_PLATFORM);
    }

    protected override string createVisitorUID()
    {
        // The device UUID serves as the visitor identity; doStepInputUser and onPreDeletePlayer
        // use the same value.
        return DeviceUtils.GetUuid();
    }

    protected override void clearToLogin()
    {
        // Teardown order: base state, server connection, the player (only if its system was
        // initialized), then the login scene, state machine, login controller and ads.
        base.clear();

        GameC.server.dispose();

        if(GameC.player.system.inited())
            reBuildPlayer(true);
        
        HGameC.scene.applyEnterScene(SceneType.Login);
        
        Singleton<GameStateMachine>.Instance.ClearState();
        
        HGameC.loginController.Dispose();
        
        GamePlus.manager.SdkMnager.AdsSup.Dispose();
    }

    public override void reBuildPlayer(bool isFull)
    {
        // With isFull, the guide is disposed before the player and re-initialized after it, so it
        // never runs against a torn-down player.
        if(isFull)
            GameC.guide.dispose();
        
        GameC.player.dispose();
        GameC.player.init();

        if(isFull)
            GameC.guide.init();
    }

    protected override void doGameSocketClose(int closeReason)
    {
        // Falls back to offline mode when allowed; otherwise it returns to login.
        if (canOfflineMode())
        {
            enterOfflineMode();
        }
        else
        {
            Ctrl.print("连接被关闭");

            backToLogin();
        }
        
        // Logged in both branches; server_type 0 marks the game socket, while doSceneSocketClose
        // uses 1 for the scene socket.
        GamePlus.Analysis.EventLog add_first_event = EventTracker.Instance().Add("server_type", 0).Add("close_reason", closeReason);
        add_first_event.LogEventThinkData("request_close");
    }

    protected override void doConnectGameFailed()
    {
        base.doConnectGameFailed();
        GamePlus.Analysis.EventLog add_first_event =
            EventTracker.Instance().Add("server_type", 0);
        add_first_event.LogEventThinkData("request_connect_fail");
    }
    

    protected override void stepCheckCreatePlayer()
    {
        base.stepCheckCreatePlayer();
        
    }
    
    public override void onCreatePlayerSuccess(PlayerLoginData pData)
    {
        base.onCreatePlayerSuccess(pData);

        _isNewCreate = true;
    }

    

    protected override void doStepInputUser(ClientLoginCacheData data, bool canOffline)
    {
        Ctrl.print("账号输入过程");

        // Selects the language before anything else, using the saved choice or the system language
        // from getCurrentSystemLanguage.
        GameC.main.selectLanguage(getCurrentSystemLanguage());
        
        setUID(DeviceUtils.GetUuid());
        
        // Clears the saved force-update and force-exit flags at each account input step, so they
        // do not carry over from a previous run.
        MainC.save.setBool(ConstData.AppForceUpdate, false);
        MainC.save.setBool(ConstData.AppForceExit, false);
        
        GMainC.mainLogin.dispathLoadProgress(111);
        GMainC.mainLogin.dispathLoadProgress(116);
        
        GamePlusLog.Instance.LogLoginProcessStep(5);
        SdkMnager.thinkData.LogLoginEvent("resource_loaded");
    }

    public override void backToLogin()
    {
        // Unlike backToLoginHideCallback, this sets the step machine to Login right away instead
        // of clearing its states.
        base.backForHotfix();

        _stepTool.setCurrentDoing(GameLoginStep.Login);
    }
    
    public void backToLoginForHotFix()
    {
        // Sets the hotfix flag first, then waits for the load screen to hide; if it is not shown,
        // it shows one, so the callback always runs behind a loading screen.
        BaseSetting.isHotfixIng = true;

        if (HGameUI.loadScene.isShow)
        {
            HGameUI.loadScene.addHideOverCall(backToLoginHideCallback);
        }
        else
        {
            HGameUI.loadScene.showLoad(UILoadType.Normal, backToLoginHideCallback);
        }
    }

    private void backToLoginHideCallback()
    {
        var player = HGameC.player;
        
        // Scene switch actions and open windows are cleared only when a player exists and its
        // system is initialized.
        if(player != null && player.system.inited())
        {
            player.hscene.clearSwitchActions();
            Tripeaks.Utils.WinManager.Instance.CloseAll();
        }
        
        base.backForHotfix();

        // Clears all step states rather than moving to Login, leaving the next step to the hotfix
        // flow.
        _stepTool.clearStates();
    }

    protected override void configLoadOver()
    {
        base.configLoadOver();

        BaseSetting.needNewHand = GGlobal.needNewHand;

        // Combined with AND, so the config can only turn server log sending off, never on.
        ShineSetting.needLogSendServer = ShineSetting.needLogSendServer && GGlobal.needLogSendServer;
    }

    protected override void stepGameStart()
    {
        // The IDFV check runs before the base game start, ahead of the analytics calls below.
        HGameC.playerUtil.CheckIdfv();
        
        base.stepGameStart();

        // In release builds, Unity logging is turned off for players whose gmType is 0.
        if(ShineSetting.isRelease && HGameC.player.system.getPartData().gmType == 0)
        {
            Debug.unityLogger.logEnabled = false;
        }
        
        SdkMnager.thinkData.LogLoginEvent("enter_lobby");
        
        HGameC.scene.applyEnterScene(SceneType.Main);
        
        HGameC.playerUtil.SetFistinTime();
        SdkMnager.thinkData.UserSetOnce("register_time", Tripeaks.Framework.Utility.TimeUtil.GetUtcTsl());
        GamePlusLog.Instance.LogLoginProcessStep(7);
    }

    public override string createRandomName()
    {
        return GGameUtils.RandName();
    }

    public override int getCurrentSystemLanguage()
    {
        // English is the fallback: it stays when the saved value is Auto or Default and the system
        // language matches no case below.
        int re = (int)TriPeaks.Language.Language.English;

        int select = MainC.save.getInt(LanguageType.languageIndex);

        // Only Auto or Default defers to the system language; any other saved index is returned
        // unchanged. For example, saved Auto on a French system yields French.
        if(select == (int)TriPeaks.Language.Language.Auto || select == (int)TriPeaks.Language.Language.Default)
        {
            switch (Application.systemLanguage)
            {
                case SystemLanguage.Chinese:
                case SystemLanguage.ChineseSimplified:
                {
                    re = (int)TriPeaks.Language.Language.Schinese;
                }
                    break;
                case SystemLanguage.English:
                {
                    re = (int)TriPeaks.Language.Language.English;
                }
                    break;
                case SystemLanguage.ChineseTraditional:
                {
                    // Traditional Chinese maps to the same Schinese value as Simplified Chinese.
                    re = (int)TriPeaks.Language.Language.Schinese;
                }
                    break;
                case SystemLanguage.French:
                {
                    re = (int)TriPeaks.Language.Language.French;
                }
                    break;
                case SystemLanguage.German:
                {
                    re = (int)TriPeaks.Language.Language.German;
                }
                    break;
                case SystemLanguage.Japanese:
                    {
                        re = (int)TriPeaks.Language.Language.Japanese;
                    }
                    break;
                case SystemLanguage.Korean:
                    {
                        re = (int)TriPeaks.Language.Language.Korean;
                    }
                    break;
                case SystemLanguage.Italian:
                {
                    re = (int)TriPeaks.Language.Language.Italian;
                }
                    break;
                case SystemLanguage.Russian:
                    {
                        re = (int)TriPeaks.Language.Language.Russia;
                    }
                    break;
                case SystemLanguage.Spanish:
                {
                    re = (int)TriPeaks.Language.Language.Spain;
                }
                    break;
                case SystemLanguage.Portuguese:
                    {
                        re = (int)TriPeaks.Language.Language.Portuguese;
                    }
                    break;
            }
        }
        else
        {
            re = select;
        }

        Ctrl.log("当前使用的语言 "+re);
        
        return re;
    }

    protected override void stepLoadBundleInfo()
    {
        // Each step reports its own load-progress value before or after its base step; the values
        // rise from 108 to 116 as login proceeds.
        GMainC.mainLogin.dispathLoadProgress(108);

        base.stepLoadBundleInfo();
    }

    protected override void stepLoadConfig()
    {
        GMainC.mainLogin.dispathLoadProgress(109);

        GamePlusLog.Instance.LogLoginProcessStep(4);

        base.stepLoadConfig();
    }

    protected override void stepLoadFirstResource()
    {
        GMainC.mainLogin.dispathLoadProgress(110);

        base.stepLoadFirstResource();

        Singleton<BuildNewControl>.Instance.Init();
        Singleton<BuildNewControl>.Instance.LoadSceneBackground();
        Singleton<RoomManager>.Instance.PreloadRoomBundle();
    }

    protected override void stepLoginHttp()
    {
        GMainC.mainLogin.dispathLoadProgress(112);

        base.stepLoginHttp();

        // When this global is set, the parameterless base failure path runs right after the
        // request, which forces the offline route.
        if(GGlobal.absLoginUseOfflineGame)
        {
            base.onLoginHttpFailed();
        }
    }

    public override void onLoginHttpSuccess(ClientLoginResultData data)
    {
        GMainC.mainLogin.dispathLoadProgress(113);
        
        base.onLoginHttpSuccess(data);
    }

    protected override void stepPlayerLogin()
    {
        GMainC.mainLogin.dispathLoadProgress(114);

        base.stepPlayerLogin();
    }

    protected override void stepPreGameStart()
    {
        HGameC.playerUtil.InitProperties();
        // New-player analytics are sent once, and the flag is reset so a later pass through this
        // step skips them.
        if (_isNewCreate)
        {
            HGameC.playerUtil.ThinkDataUserSetOnNewCreate();
            _isNewCreate = false;
        }
        SdkMnager.thinkData.LogLoginEvent("login_end");
        // The game show id is used both for the analytics login and the ad SDK user id, so the two
        // stay consistent.
        SdkMnager.thinkData.Login(HGameC.playerUtil.GetGameShowId());
        HGameC.playerUtil.ThinkDataUserSetOnStart();
        HGameC.playerUtil.SetSuperProperties();
        SdkMnager.thinkData.EnableAutoTrack();
        MaxSdkAndroid.SetUserId(HGameC.playerUtil.GetGameShowId());
        Singleton<RoomManager>.Instance.PreLoadRoomEntity();
        Singleton<hotfix.buildnew.SpineManager>.Instance.PreloadSpineResource();
        GMainC.mainLogin.dispathLoadProgress(115);
        base.stepPreGameStart();

        // After the base step, a pending auto-advance enters the empty scene and clears the flag,
        // so it fires only once.
        if(nextAutoToPreGameStart)
        {
            GameC.scene.onEnterNoneScene();
            nextAutoToPreGameStart = false;
        }
    }

    public override void onLoginHttpFailed(int errorCode)
    {
        // Error code 5 starts the pre-hotfix flow with the must-update alert and skips the base
        // failure handling.
        if (errorCode == 5)
        {
            GGameC.playerUtil.preHotfix(GMainLoginControl._Alert_GetNewAppMust);

            return;
        }
        
        base.onLoginHttpFailed(errorCode);

    }
    
    protected override void onApplicationPause(bool pauseStatus)
    {
        base.onApplicationPause(pauseStatus);
        // Only a pause, not a resume, with save data and an initialized player is checked.
        if (pauseStatus && HGameC.playerSave != null && GameC.player != null)
        {
            if (GameC.player.system.inited())
            {
                long curTime = DateControl.getTimeSeconds();
                long adStartTime = HGameC.playerSave.getStringLong("ad_start_time");
                // Counts a pause soon after an ad started as a possible ad crash; for example, ad
                // start 1000, pause 1003 and a window of 5 logs the event.
                if (curTime - adStartTime <= GGlobal.adCrashCheckPauseTime)
                {
                    EventTracker.Instance().LogEvent("ad_crash_check_pause");
                }
            }
        }
    }

    protected override void doOfflineLogin(PlayerListData listData)
    {
        // Saves the current role's UID and platform locally and refreshes the login data before
        // the base offline login runs.
        string uid = GameC.player.role.uid;
        
        string platform = GameC.player.role.platform;
        
        HGameC.loginController.saveLocalPlatform(uid,platform,false);

        MainC.save.saveByBindPlatform(uid,platform);//保存平台值

        GameC.main.refreshLoginData(uid,platform);//刷新平台值

        base.doOfflineLogin(listData);
    }

    /// <summary>
    /// -1 means no pending disconnect; onGameSocketClosed records the timer, and connectGameSuccess
    /// consumes it.
    /// </summary>
    long disConnectTime = -1L;
    public override void onGameSocketClosed(int closeReason)
    {
        base.onGameSocketClosed(closeReason);
        disConnectTime = Ctrl.getTimer();
    }

    public override void connectGameSuccess()
    {
        base.connectGameSuccess();
        if(disConnectTime != -1L)
        {
            // Reports the timer difference divided by 1000 with integer truncation; for example,
            // 4500 gives 4. Then it resets to -1 so only the first reconnect after a close is
            // logged.
            GamePlusLog.Instance.LogNetwork_reconnect((int)((Ctrl.getTimer() - disConnectTime) / 1000));
            disConnectTime = -1L;
        }
    }

    public override void onPreDeletePlayer(long playerID)
    {
        base.onPreDeletePlayer(playerID);
        
        Ctrl.errorLog("收到预删除消息");
        SdkMnager.thinkData.Logout();
        // Resets the local platform to a visitor with the device UUID before wiping the saves.
        HGameC.loginController.saveLocalPlatform(DeviceUtils.GetUuid(),"visitor",false);
        // Marking the system uninitialized first keeps this player's pending data from being
        // saved; the main save, offline data and all PlayerPrefs are then deleted.
        GameC.player.system.setInited(false);//预存数据不需要保存了
        MainC.save.delete();
        GameC.offline.delete();
        PlayerPrefs.DeleteAll();
    }
    
    public override void doSceneSocketClose(int closeReason)
    {
        base.doSceneSocketClose(closeReason);
        GamePlus.Analysis.EventLog add_first_event =
            EventTracker.Instance().Add("server_type", 1).Add("close_reason", closeReason);
        add_first_event.LogEventThinkData("request_close");
    }

    public override void doConnectSceneFailed()
    {
        base.doConnectSceneFailed();
        GamePlus.Analysis.EventLog add_first_event =
            EventTracker.Instance().Add("server_type", 1);
        add_first_event.LogEventThinkData("request_connect_fail");
    }
}
