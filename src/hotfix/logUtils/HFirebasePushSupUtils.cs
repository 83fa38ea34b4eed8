/*
 * Sets up Firebase Messaging and Crashlytics, and keeps the player subscribed to push topics
 * chosen from config tables, level, total charge and language. init does nothing in the editor. It
 * hooks the token and message handlers only when notifications are already allowed, then checks
 * Firebase dependencies asynchronously; the Crashlytics wrappers stay inert until that check sets
 * app. Each subscribed topic is remembered as a bool in playerSave under the topic name. When a
 * new token differs from the stored one, CheckCommonTopic clears those flags so that the topics
 * are subscribed again. Topic names are prefixed with the OS, plus "gm_" for GM-type players.
 */
using System.Collections.Generic;
using UnityEngine;
using Firebase;
using Firebase.Analytics;
using Firebase.Messaging;
using Firebase.Crashlytics;
using Firebase.Extensions;
using TriPeaks.Global;
using ShineEngine;
using UnityEngine.SceneManagement;
using GamePlus.utils;
using Tripeaks.Utils;
using GamePlus.Analysis;
using Assets.GamePlus.utils;
using Game.src.game.logUtils;

namespace src.hotfix.logUtils
{
public class HFirebasePushSupUtils : GFirebasePushSupUtils
{
    /// <summary>
    /// Set only on Android; elsewhere it stays false, but Subscribe tests it only on Android.
    /// </summary>
    bool haveGoogle;
    /// <summary>
    /// True only once handlers were hooked, which also stops them from being added twice.
    /// </summary>
    bool inited = false;
    bool listenerInited = false;
    bool notiOpened = false;
    public FirebaseApp app;
    /// <summary>
    /// Set by OnTokenReceived when the token changed, then cleared by ClearTopicRecord.
    /// </summary>
    bool needResubscribe = false;
    public override void init()
    {
        if (OsUtil.IsEditor()) return;
        // Any exception is swallowed; if doInit throws, InitCrash does not run and app stays null.
        try {
            doInit();
            InitCrash();
            
        }catch(System.Exception){}
        
    }

    public void doInit()
    {
        // When notifications were off, inited stays false, so a later call reads the permission
        // again and can still register.
        if (inited) return;
        notiOpened = NativeUtils.IsPushNotificationOpen();
        if (notiOpened)
        {
            Firebase.Messaging.FirebaseMessaging.TokenReceived += OnTokenReceived;
            Firebase.Messaging.FirebaseMessaging.MessageReceived += OnMessageReceived;
            inited = true;
            if (OsUtil.IsIos())
            {
                Firebase.Messaging.FirebaseMessaging.TokenRegistrationOnInitEnabled = true;
            }
            if (OsUtil.IsAndroid())
            {
                haveGoogle = AndroidUtils.IsAppInstalled("com.android.vending") || AndroidUtils.IsAppInstalled("com.google.market");
            }
        }
        
    }
    private void InitCrash()
    {
        // The callback runs on the main thread. If dependencies are unavailable, app stays null
        // and every Crashlytics wrapper keeps returning early. On Android the instance id is
        // fetched in both cases.
        FirebaseApp.CheckAndFixDependenciesAsync().ContinueWithOnMainThread(task => {
            var dependencyStatus = task.Result;
            Ctrl.log("firebase,CheckAndFixDependenciesAsync:" + dependencyStatus.ToString());
            if (dependencyStatus == DependencyStatus.Available)
            {
                app = FirebaseApp.DefaultInstance;
                FirebaseApp.LogLevel = LogLevel.Debug;
                Ctrl.log("firebase环境监测可用 Name:" + app.Name + " AppId:" + app.Options.AppId + " ProjectId:" + app.Options.ProjectId);
            }
            else
            {
                Ctrl.log(string.Format("Could not resolve all Firebase dependencies: {0}", dependencyStatus));
            }
            if (OsUtil.IsAndroid())
            {
                GetAnalyticsInstanceId();
            }
        });
    }

    public void GetAnalyticsInstanceId()
    {
        // The status is 0 until reported and 1 afterwards. For example, on the first run it is 0,
        // so the id is fetched, a firebase_user event is logged and the status is set to 1; on
        // later runs the method returns here and the stored id is not refreshed.
        int analyticsStatus = UnityEngine.PlayerPrefs.GetInt("AnalyticsInstanceIdStatus",0);
        if (analyticsStatus == 1) return;
        FirebaseAnalytics.GetAnalyticsInstanceIdAsync().ContinueWithOnMainThread(task => {
            var id = task.Result;
            if (analyticsStatus == 0)
            {
                EventTracker.Instance().Add("app_instance_id", id).LogEvent("firebase_user");
                UnityEngine.PlayerPrefs.SetInt("AnalyticsInstanceIdStatus",1);
            }
            UnityEngine.PlayerPrefs.SetString("app_instance_id", id);
            Ctrl.log("firebase,instanceId:" + id);
        });
    }

    public override void LogCrashMesasge(string message) {
        // All three Crashlytics wrappers return silently until app is set, and they log
        // Crashlytics exceptions instead of rethrowing them.
        if (app == null)
        {
            return;
        }
        try {
            Crashlytics.Log(message);
        }
        catch (System.Exception) {
            Ctrl.log("firebase 异常");
        }
    }
    public override void SetCustomKey(string key,string value) {
        if (app == null)
        {
            return;
        }
        try {
            Crashlytics.SetCustomKey(key, value);
        }
        catch (System.Exception){
            Ctrl.log("firebase 异常");
        }
    }

    public void CrashlyticsSetId() {
        if (app == null)
        {
            return;
        }
        try {
            Crashlytics.SetUserId(HGameC.playerUtil.GetGameShowId());
        }
        catch (System.Exception){
            Ctrl.log("firebase 异常");
        }
    }

    public void registerLitener()
    {
        if (listenerInited)
        {
            return;
        }
        // The listenerInited guard means these handlers are added only once, even though
        // CheckCommonTopic calls this on every check.
        HGameC.player.addListener(548, OnNewSubscribe);
        HGameC.player.addListener(78, OnLanChange);
        listenerInited = true;
    }

    void OnNewSubscribe(object obj)
    {
        GPushTopicTypeConfig pushConfig = GPushTopicTypeConfig.getG((int)(obj));
        // Built with MakeGmTopic, so the saved flag uses the same key that CheckCommonTopic and
        // CheckLv read.
        string topic = MakeGmTopic(pushConfig.topic);
        Subscribe(topic, () =>
        {
            HGameC.playerSave.setBool(topic, true); 
            HGameC.player.log(11, "推送订阅了主题 " + topic);
        });
    }
    public override void ShowNotifyDialog() 
    {
        // Permission is requested only when doInit hooked the messaging handlers.
        if (! inited)
        {
            return;
        }
        FirebaseMessaging.RequestPermissionAsync();
    }
    private void OnTokenReceived(object sender,TokenReceivedEventArgs token) 
    {
        // PlayerPrefs returns "" when nothing is stored, so the first token always counts as
        // changed and needResubscribe becomes true.
        var preToken = UnityEngine.PlayerPrefs.GetString(ConstData.FirebaseToken);
        Debug.Log("接收到firebase推送密匙 " + token.Token);
        Debug.Log("上一次firebase推送密匙 " + preToken);
        UnityEngine.PlayerPrefs.SetString(ConstData.FirebaseToken, token.Token);
        needResubscribe = !preToken.Equals(token.Token);
        EventTracker.Instance().Add("Registration", token.Token).LogEvent("OnTokenReceived");
    }

    private void OnMessageReceived(object sender, MessageReceivedEventArgs e)
    {
        UnityEngine.Debug.Log("Received a new message");
        if (e.Message.From.Length > 0)
            UnityEngine.Debug.Log("from: " + e.Message.From);
        if (e.Message.Data.Count > 0)
        {
            UnityEngine.Debug.Log("data:");
            foreach (KeyValuePair<string, string> iter in
                     e.Message.Data)
            {
                UnityEngine.Debug.Log("  " + iter.Key + ": " + iter.Value);
            }
        }
    }

    public void Subscribe(string topic, System.Action callback = null)
    {
        if (! inited)
        {
            return;
        }
        if (! notiOpened)
        {
            UnityEngine.Debug.LogWarning("没有通知权限");
            return;
        }
        // On Android the subscription also needs one of the two store packages checked in doInit.
        if (!haveGoogle && OsUtil.IsAndroid())
        {
            UnityEngine.Debug.LogWarning("没有安装google");
            return;
        }
        if ("".Equals(topic))
        {
            return;
        }
        // The event is logged before the request. SubscribeAsync is not awaited, so the callback,
        // and with it the saved flag, runs as soon as the request is issued; catch only sees
        // exceptions thrown synchronously.
        new EventLog().Add("topic", topic).LogEvent("firebaseSubscribe");
        try
        {
            FirebaseMessaging.SubscribeAsync(topic);
           
            if (callback != null)
            {
                callback();
            }
        }
        catch (System.Exception e)
        {
            Ctrl.errorLog(e.ToString());
        }
    }

   public void UnSubscribe(string topic,System.Action callBack = null)
    {
        if (! inited)
        {
            return;
        }
        if (! notiOpened)
        {
            UnityEngine.Debug.LogWarning("没有通知权限");
            return;
        }
        if (!haveGoogle && OsUtil.IsAndroid())
        {
            UnityEngine.Debug.LogWarning("没有安装google");
            return;
        }
        if ("".Equals(topic))
        {
            return;
        }
        // Callers pass an unprefixed name, and the GM prefix is added here. For example, a GM
        // player's "x_daily" becomes "gm_x_daily", while a name that already contains "gm" is left
        // unchanged.
        if (HGameC.playerUtil.IsGmType() && !topic.Contains("gm"))
        {
            topic = "gm_" + topic;
        }
        new EventLog().Add("topic", topic).LogEvent("firebaseUnSubscribe");
        try
        {
            // The callback runs before UnsubscribeAsync is issued.
            if (callBack != null)
            {
                callBack();
            }
            FirebaseMessaging.UnsubscribeAsync(topic);
        }
        catch (System.Exception e)
        {
            Ctrl.errorLog(e.ToString());
        }
    }

    public void CheckCommonTopic()
    {
        registerLitener();
        // Clearing first makes every flag read below false, so each listed topic is subscribed
        // again under the new token.
        if (needResubscribe)
        {
            ClearTopicRecord();
        }
        CrashlyticsSetId();
        
        foreach (var pushType in HGameC.player.hrole.getHPartData().pushTopics)
        {
            PushTopicTypeConfig pushConfig = PushTopicTypeConfig.get(pushType);
            string topicValue = MakeGmTopic(pushConfig.topic);
            
            // Topics whose flag is already true are skipped, so repeated checks send no duplicate
            // requests.
            if (! HGameC.playerSave.getBool(topicValue))
            {
                Subscribe(topicValue, () =>
                {
                    HGameC.playerSave.setBool(topicValue, true);
                    HGameC.player.log(11, "推送订阅了主题 " + topicValue);
                });
                
            }
        }
    }

    void ClearTopicRecord()
    {
        // Both the plain and the gm-prefixed flags are cleared, so both forms read false whichever
        // GM state was active when they were set.
        foreach (var pushType in HGameC.player.hrole.getHPartData().pushTopics)
        {
            PushTopicTypeConfig pushTpicConfig = PushTopicTypeConfig.get(pushType);
            var topic = MakeTopic(pushTpicConfig.topic);
            var Gtopic = MakeGmTopic(pushTpicConfig.topic);
            
            HGameC.playerSave.setBool(topic, false);
            HGameC.playerSave.setBool(Gtopic, false);
        }
        // Reset so later checks do not clear again until another token differs.
        needResubscribe = false;
        HGameC.player.log(11, "推送token不一致,清除本地订阅记录");
    }

    string MakeTopic(string topic)
    {
        // Used only to clear flags; subscriptions go through MakeGmTopic.
        return OsUtil.Os() + "_" + topic;
    }
    string MakeGmTopic(string topic)
    {
        if (HGameC.playerUtil.IsGmType())
        {
            return "gm_" + OsUtil.Os() + "_" + topic;
        }
        return OsUtil.Os() + "_" + topic;   
    }
    
    string MakeLanTopic()
    {
        var lanType = MainC.save.getInt(6);
        // For example, with lanType 3 and Os() returning "X", this gives "X_lan_type_3", or
        // "gm_X_lan_type_3" for GM players.
        var topic = string.Format("{0}_lan_type_{1}", OsUtil.Os(), lanType);
        if (HGameC.playerUtil.IsGmType())
        {
            return "gm_" + topic;
        }
        return topic;
    }

    public void OnLanChange()
    {
        var lantopic = MakeLanTopic();
        if (!HGameC.playerSave.getBool(lantopic))
        {
            Subscribe(lantopic, () =>
            {
                Ctrl.log("推送 玩家语言标记 " + lantopic);
                HGameC.playerSave.setBool(lantopic, true);
            });
        }
    }

    public override void CheckCharge(float totalCharge)
    {
        foreach (PushTopicTypeConfig pushConfig in PushTopicTypeConfig.getDic())
        {
            if (pushConfig != null)
            {
                var topic = MakeGmTopic(pushConfig.topic);
                bool have = HGameC.playerSave.getBool(topic);
                // Charge topics subscribe once the total reaches args[0]; for example, a total of
                // 9.99 against args[0] of 5 subscribes. No callback is passed, so the flag is not
                // set here and the check repeats on later calls.
                if (pushConfig.type == 22 && totalCharge >= pushConfig.args[0])
                {
                    if (! have)
                    {
                        Subscribe(topic);
                    }
                }
            }
        }
    }

    public override void CheckLv(int lv)
    {
        foreach (PushTopicTypeConfig pushConfig in PushTopicTypeConfig.getDic())
        {
            if (pushConfig != null)
            {
                var topic = MakeGmTopic(pushConfig.topic);
                bool have = HGameC.playerSave.getBool(topic);
                // Level topics use an inclusive threshold; for example, lv 10 against args[0] of
                // 10 subscribes.
                if (pushConfig.type == 2)
                {
                    // The flag is set by the Subscribe callback, so it stays false when Subscribe
                    // returns early.
                    if (lv >= pushConfig.args[0] && !have)
                    {
                        Subscribe(topic, () =>
                        {
                            HGameC.playerSave.setBool(topic, true);
                        });
                    }
                }
            }
        }
    }

    void log(string topic)
    {
        Ctrl.warnLog("firebase推送 订阅了 " +  topic);
    }
}
}
