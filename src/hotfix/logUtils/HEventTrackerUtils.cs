/*
 * Adds a shared set of player and device properties to the tracker's current event record, then
 * sends events to Firebase Crashlytics, Firebase Analytics, Facebook and thinkData. Each Add call
 * goes to the EventTracker singleton, so the fields build up on whatever record that tracker is
 * currently holding. EventPiper adds LevelId before the common fields, while EventPiper2 adds only
 * the common fields. EventLogImp passes only the event name to Crashlytics, Firebase and Facebook.
 * EventLogThinkDataImp passes the full desc dictionary.
 */
using System.Collections.Generic;
using UnityEngine;
using Game.src.game.logUtils;
using Facebook.MiniJSON;
using ShineEngine;
using GamePlus.Analysis;
using GamePlus.manager;
using GamePlus.utils;
using Assets.GamePlus.utils;
using Tripeaks.Utils;
using TriPeaks.Global;
using Facebook.Unity;

namespace src.hotfix.logUtils
{
public class HEventTrackerUtils : GEventTrackerUtils
{
	/// <summary>
	/// Empty dictionary reused for every Facebook app event, so Facebook receives the event name
	/// with no parameters and desc is never forwarded there.
	/// </summary>
	private Dictionary<string, object> fbNullParams = new Dictionary<string, object>(1);

	public override void EventPiper(string eventName, Dictionary<string, object> desc)
	{
		Add("LevelId", HGameC.playerUtil.GetPlayerLevel());
		EventPiperCommom();
	}
	public override void EventPiper2(string eventName, Dictionary<string, object> desc)
	{
		EventPiperCommom();
	}

	public override void EventPiperThinkData(string eventName)
	{
		// Skips the super-property update while the role or its part data is still null.
		if (HGameC.player.hrole == null ||  HGameC.player.hrole.getHPartData() == null)
		{
			return;
		}
		HGameC.playerUtil.SetChangedSuperProperties();
	}

	public void EventPiperCommom() 
	{
		Add("playerid", DeviceUtils.GetUuid());
		Add("Platform", Application.platform.ToString());
		Add("Version", Application.version);
		Add("DeviceModel", SystemInfo.deviceModel);
		Add("Country", NativeUtils.getCountryCode());
		Add("GameShowId", HGameC.playerUtil.GetGameShowId());
		Add("ActivityType", HGameC.playerUtil.GetActivityTye());
		Add("ActivityId", HGameC.playerUtil.GetActivityId());
		Add("sign_id", HGameC.playerUtil.GetPlayerSave(ConstData.SPECIAL_SIGN_TIME));
		Add("if_buy_vip", HGameC.playerUtil.GetBuyVip());
		Add("if_vip_state", HGameC.playerUtil.GetVipState());
		Add("TesterType", HGameC.playerUtil.GetAbNTesterType());
		Add("CampaignType", HGameC.playerUtil.campaignType);
		Add("player_gold_num", HGameC.playerUtil.GetGoldNum());
		Add("StoryLineType", HGameC.playerUtil.storyType());
		Add("player_ad_layer", HGameC.playerUtil.GetPlayerLayerType());
		Add("IsPushNotificationOpen", HGameC.playerUtil.GetNotifyStatus());
		Add("player_version", HGameC.playerUtil.GetPlayerVersion());
	}

	public override void EventLogImp(string eventName, Dictionary<string, object> desc)  
	{
		if (Debug) 
		{
			// Debug is the inherited flag; when it is set, each event is echoed as JSON before it
			// is sent.
			UnityEngine.Debug.LogWarning(eventName + " " + Json.Serialize(desc));
		}
		// The Crashlytics breadcrumb is written for every event name on every platform, but
		// LogCrashMesasge returns silently until Firebase has set its app.
		SdkMnager.FirebasePush.LogCrashMesasge(eventName);
		// "CustomPurchase" events and Windows builds skip both Firebase Analytics and Facebook.
		if (!eventName.Equals("CustomPurchase") && !OsUtil.IsWindows())
		{
			try
			{
				Firebase.Analytics.FirebaseAnalytics.LogEvent(eventName);
				SdkMnager.Instance.AddCrashEvent(eventName);
			}
			catch (System.Exception e) 
			{
				// Exceptions whose message contains the duplicate-key text are dropped silently
				// and others are logged locally; neither is rethrown, so the Facebook step below
				// still runs.
				if (e.Message.IndexOf("the same key has already been added") == -1) 
				{
					Ctrl.localLog("EventLogImp 打点出错 " + e.Message);
				}
				
			}
			
			// Facebook is called only after its SDK reports initialized, and never in the editor.
			if (FB.IsInitialized && !OsUtil.IsEditor()) 
			{
				FB.LogAppEvent(eventName, parameters : fbNullParams);
			}
		}
	}

	public override void EventLogThinkDataImp(string eventName, Dictionary<string, object> desc) 
	{
		SdkMnager.thinkData.LogCustomEvent(eventName, desc);
	}


	public EventLog Add(string key, object value) 
	{
		// Returns the tracker's EventLog so callers can chain further Add calls or LogEvent.
		return EventTracker.Instance().Add(key, value);
	}

}
}
