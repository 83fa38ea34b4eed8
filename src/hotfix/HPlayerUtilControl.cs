using System;
using System.Collections.Generic;
using Assets.GamePlus.utils;
using hotfix.BattlePass;
using GamePlus.Analysis;
using GamePlus.manager;
using ShineEngine;
using src.hotfix.logUtils;
using TriPeaks.Global;
using TriPeaks.UI;
using UnityEngine;

namespace hotfix
{
    /// <summary>
    /// The player's helper the screens share: what the player came from and did last, the ad
    /// placements the server gives and whether one can be played, the player's facts the logs
    /// carry, daily counters, and the analytics events of the screens.
    /// </summary>
    public class HPlayerUtilControl
    {
        /// <summary>The ad placements of the server's config, by id.</summary>
        private readonly IntObjectMap<AdPlacementData> _adPlacements = new IntObjectMap<AdPlacementData>();

        /// <summary>Whether the welcome-back gift pack opens by itself.</summary>
        public bool IsAutoOpenWelcomeBackGiftPack;
        /// <summary>Whether the last level was won.</summary>
        public bool LastLevelSuccessed;
        /// <summary>Whether the hall was entered from a level.</summary>
        public bool fromInGame;
        /// <summary>The kind of level the hall was entered from (-1 for none).</summary>
        public int fromLvType = -1;
        /// <summary>Whether the last ad played was one of high eCPM.</summary>
        public bool isHighEcpmAd;
        /// <summary>Whether a special level was failed.</summary>
        public bool isSpecialLvFail;
        /// <summary>The level of the activity played before this one.</summary>
        public int preActivityLv;
        /// <summary>The kind of the activity played before this one.</summary>
        public int preActivityType;
        /// <summary>Whether the ad task of the player's ad layer is on.</summary>
        public bool taskAdStatus;
        /// <summary>The goods of the two fail bundles.</summary>
        public int failBundle1GoodId;
        public int failBundle2GoodId;
        /// <summary>How many times the hall was entered in this session.</summary>
        public int enterHallNum;

        private HPlayer hme
        {
            get { return HGameC.player; }
        }

        /// <summary>The player's campaign type.</summary>
        public int campaignType
        {
            get { return hme.hrole.getCampaignType(); }
        }

        // ---------------------------------------------------------------- ads

        /// <summary>
        /// Takes the ad placements of the server's config: those of the player's ad layer over the
        /// common ones.
        /// </summary>
        public void InitAds()
        {
            _adPlacements.clear();
            SdkMnager.AdsSup.SetAdsForbidden(false);
            GGlobalConfigData config = hme.hsystem.getHPartData().globalConfig;
            if (config == null)
            {
                return;
            }
            putPlacements(config.adsConfigDO);
            if (hme.advertise.getHPartData().adLayerType > 0)
            {
                putPlacements(config.layerAdsConfigDO);
            }
        }

        private void putPlacements(AdsConfigData data)
        {
            if (data == null || data.adPlacementDOS == null)
            {
                return;
            }
            foreach (AdPlacementData placement in data.adPlacementDOS)
            {
                if (placement != null)
                {
                    _adPlacements.put(placement.id, placement);
                }
            }
        }

        /// <summary>Forgets what was taken from the server's config; it is taken again when next asked for.</summary>
        public void Clear()
        {
            _adPlacements.clear();
        }

        /// <summary>The ad placement of an id, or null.</summary>
        public AdPlacementData GetAdPlacementData(int placementId)
        {
            if (_adPlacements.size() == 0)
            {
                InitAds();
            }
            return _adPlacements.get(placementId);
        }

        /// <summary>
        /// Whether the placement's ad may be played by the config: it is open, the player's level
        /// is reached, its cool-down is over and today's plays are not used up.
        /// </summary>
        public bool AdAvalibleByConfig(int placementId)
        {
            AdPlacementData placement = GetAdPlacementData(placementId);
            if (placement == null || !placement.isOpen)
            {
                return false;
            }
            if (GetPlayerLevel() < placement.activeLv)
            {
                return false;
            }
            if (hme.advertise.GetAdCool(placementId) > DateControl.getTimeSeconds() && hme.system.getPartData().gmType == 0)
            {
                return false;
            }
            return !hme.advertise.isReachMaxPlay(placementId);
        }

        /// <summary>
        /// Whether the placement's ad can be played now: allowed by the config and, when asked,
        /// an ad is loaded.
        /// </summary>
        public bool AdAvalible(int placementId, bool checkLoaded = true)
        {
            if (!AdAvalibleByConfig(placementId))
            {
                return false;
            }
            return !checkLoaded || SdkMnager.AdsSup.AdLoaded(placementId);
        }

        /// <summary>
        /// Whether an interstitial ad of the placement may be shown now: interstitials are not blocked
        /// (bought off, or a subscription runs), the config lets the placement play and an ad is loaded.
        /// </summary>
        private bool intersAvalible(int placementId)
        {
            return !hme.advertise.IsBlockInters() && AdAvalible(placementId);
        }

        /// <summary>Shows an interstitial ad of the placement; call runs once it closes.</summary>
        private void showInters(int placementId, Action call)
        {
            SdkMnager.AdsSup.ShowAd(placementId, result =>
            {
                if (result)
                {
                    PlayerUtil.isPlayedInters = true;
                }
            }, call);
        }

        /// <summary>Whether the interstitial of a retry (after a failed level, GGlobal.retryIntersPlacementId) may be shown.</summary>
        public bool IsShowRetryInters()
        {
            return intersAvalible(GGlobal.retryIntersPlacementId);
        }

        /// <summary>Shows the interstitial of a retry; call runs once it closes.</summary>
        public void ShowRetryInters(Action call)
        {
            showInters(GGlobal.retryIntersPlacementId, call);
        }

        /// <summary>Shows the interstitial after a card game's result (GGlobal.cardIntersPlacementId) when it may be shown.</summary>
        public void ShowCardInters()
        {
            if (intersAvalible(GGlobal.cardIntersPlacementId))
            {
                showInters(GGlobal.cardIntersPlacementId, null);
            }
        }

        /// <summary>
        /// Shows the interstitial of the hall (GGlobal.hallIntersPlacementId) when the hall was entered
        /// from a level and it may be shown.
        /// </summary>
        public void showIntersAd()
        {
            if (fromInGame && intersAvalible(GGlobal.hallIntersPlacementId))
            {
                showInters(GGlobal.hallIntersPlacementId, null);
            }
        }

        /// <summary>
        /// Checks whether the ad of high eCPM (the flying pig's main reward, AdReason.reasonOfflineMaster)
        /// can be played now, and keeps the answer in isHighEcpmAd for the next level's flying pig.
        /// </summary>
        public void CheckHighEpcmAd()
        {
            isHighEcpmAd = AdAvalible(AdReason.reasonOfflineMaster);
            Ctrl.log("HPlayerUtilControl: high eCPM ad", isHighEcpmAd);
        }

        /// <summary>One of the ad switches of the server's config (GGlobalConfigData.adStatus); off when it has none at that place.</summary>
        private bool adStatus(int index)
        {
            GGlobalConfigData config = hme.hsystem.getHPartData().globalConfig;
            bool[] status = config != null ? config.adStatus : null;
            return status != null && index >= 0 && index < status.Length && status[index];
        }

        /// <summary>Whether the server's config lets the flying pig come in the levels (GGlobal.flyPiggyAdStatusIndex).</summary>
        public bool FlyPiggyStatus()
        {
            return adStatus(GGlobal.flyPiggyAdStatusIndex);
        }

        /// <summary>Whether the server's config doubles the rewards of the piggy ad task (GGlobal.piggyDoubleAdStatusIndex).</summary>
        public bool AdPiggyDoubleReward()
        {
            return adStatus(GGlobal.piggyDoubleAdStatusIndex);
        }

        /// <summary>Whether the server's config offers to buy all of the piggy ad task (GGlobal.piggyBuyAllAdStatusIndex).</summary>
        public bool AdPiggyBuyAll()
        {
            return adStatus(GGlobal.piggyBuyAllAdStatusIndex);
        }

        // ---------------------------------------------------------------- the player's facts

        /// <summary>The player's id.</summary>
        public long GetPlayerId()
        {
            return hme.role.playerID;
        }

        /// <summary>The player's id as shown to the player (0 before a player is in, as on the login screen).</summary>
        public string GetGameShowId()
        {
            return GGameUtils.getPlayerGameID(hme.system.inited() ? hme.role.playerID : 0);
        }

        /// <summary>The player's main level.</summary>
        public int GetPlayerLevel()
        {
            return hme.hrole.getNormalLeveLevel();
        }

        /// <summary>The player's gold.</summary>
        public long GetGoldNum()
        {
            return hme.role.getCurrency(TriPeaks.currencyType.GOLD);
        }

        /// <summary>What an amount of gold is worth in US dollars (GGlobal.goldUsdRate dollars a gold).</summary>
        public float GetGoldValue(long gold)
        {
            return gold * GGlobal.goldUsdRate;
        }

        /// <summary>The player's A/B test group.</summary>
        public int GetAbNTesterType()
        {
            return hme.hrole.getAbnTestType();
        }

        /// <summary>The player's ad layer.</summary>
        public int GetPlayerLayerType()
        {
            return hme.advertise.FullLayerType();
        }

        /// <summary>1 when the player allowed notifications, else 0.</summary>
        public int GetNotifyStatus()
        {
            return NativeUtils.IsPushNotificationOpen() ? 1 : 0;
        }

        /// <summary>The version of the game the player runs.</summary>
        public string GetPlayerVersion()
        {
            return Application.version;
        }

        /// <summary>A value the player's save keeps.</summary>
        public string GetPlayerSave(string key)
        {
            return HGameC.playerSave.getString(key);
        }

        /// <summary>Whether the player is a tester (a GM).</summary>
        public bool IsGmType()
        {
            return hme.system.getPartData().gmType != 0;
        }

        /// <summary>Whether the player is a tester of the given kind (PlayerType).</summary>
        public bool IsGmType(int type)
        {
            return hme.system.getPartData().gmType == type;
        }

        /// <summary>Whether no account was ever signed in on this device.</summary>
        public bool IsNewDevice()
        {
            return string.IsNullOrEmpty(MainC.save.getString(ConstData.USER_UID));
        }

        /// <summary>Whether the account of this device is a visitor's.</summary>
        public bool HaveVisitorAccount()
        {
            return !IsNewDevice() && "visitor".Equals(MainC.save.getString(ConstData.USER_PLATFORM));
        }

        /// <summary>PlayerPrefs key of the repeat-login mark.</summary>
        private const string RepeatLoginKey = "repeat_login";

        /// <summary>Marks whether the account was signed in again elsewhere.</summary>
        public void SetRepeatLogin(bool repeat)
        {
            MainC.save.setBool(RepeatLoginKey, repeat);
        }

        /// <summary>Whether the account was signed in again elsewhere.</summary>
        public bool GetRpeatStatus()
        {
            return MainC.save.getBool(RepeatLoginKey);
        }

        // ---------------------------------------------------------------- daily counters

        /// <summary>The save key of today's count of a counter.</summary>
        private string dailyKey(string key)
        {
            return key + "_" + TimeUtils.getTimeStr(DateControl.getTimeMillis(), true);
        }

        /// <summary>Counts one more of a daily counter (such as the gift pack screen opened today).</summary>
        public void RefDailyInfo(string key)
        {
            HGameC.playerSave.addStringValue(dailyKey(key), 1);
        }

        /// <summary>Whether a daily counter is still 0 today.</summary>
        public bool IsFirstOpenUi(string key)
        {
            return HGameC.playerSave.getStringNum(dailyKey(key)) == 0;
        }

        /// <summary>Starts the day's counters afresh.</summary>
        public void ResetDailyState()
        {
            HGameC.playerSave.setString(dailyKey(ConstData.OpenAnnounceNum), "0");
            HGameC.playerSave.setString(dailyKey(ConstData.OpenBundleNum), "0");
            HGameC.playerSave.setString(dailyKey(ConstData.OpenGiftPackNum), "0");
            PlayerPrefs.SetInt(ConstData.OpenVipNum, 0);
        }

        // ---------------------------------------------------------------- items the logs count

        /// <summary>How many items of a kind (PlayerUtil.ItemLogType) the player has for ever.</summary>
        public int GetRemainItemNum(int itemLogType)
        {
            return ItemLogUtils.Instance.GetItemNum((ItemLogUtils.ItemType)itemLogType, ItemLogUtils.TimeType.Forever);
        }

        /// <summary>How many items of a kind (PlayerUtil.ItemLogType) the player has for a limited time.</summary>
        public int GetRemainLimitItemNum(int itemLogType)
        {
            return ItemLogUtils.Instance.GetItemNum((ItemLogUtils.ItemType)itemLogType, ItemLogUtils.TimeType.Limit);
        }

        /// <summary>How many items of all kinds the player has for ever.</summary>
        public int GetRemainItemTotalNum()
        {
            return ItemLogUtils.Instance.GetTotalNumByTime(ItemLogUtils.TimeType.Forever);
        }

        /// <summary>How many items of all kinds the player has for a limited time.</summary>
        public int GetRemainLimitItemTotalNum()
        {
            return ItemLogUtils.Instance.GetTotalNumByTime(ItemLogUtils.TimeType.Limit);
        }

        // ---------------------------------------------------------------- the data platform

        /// <summary>The "xxx_num" parts of the item properties (remain_xxx_num, remain_limit_xxx_num).</summary>
        private static readonly string[] ItemPropertyNames = { "red_black_wild_num", "blackhole_num", "slot_num", "wild_num", "add_five_num", "undo_num", "ticket_num" };

        /// <summary>
        /// Registers the user properties whose value the player's data gives with ThinkDataCacheUtils,
        /// each with the function that reads it; the other property names are not sent.
        /// </summary>
        public void InitProperties()
        {
            ThinkDataCacheUtils.Instance.KeyPropertyMap.clear();
            addProperty(ThinkDataCacheUtils.GetProperty(ThinkDataEventName.player_id, GetPlayerId));
            addProperty(ThinkDataCacheUtils.GetProperty(ThinkDataEventName.game_show_id, () => GetGameShowId()));
            addProperty(ThinkDataCacheUtils.GetProperty(ThinkDataEventName.platform, () => Application.platform.ToString()));
            addProperty(ThinkDataCacheUtils.GetProperty(ThinkDataEventName.version, () => Application.version));
            addProperty(ThinkDataCacheUtils.GetProperty(ThinkDataEventName.country, () => NativeUtils.getCountryCode()));
            addProperty(ThinkDataCacheUtils.GetProperty(ThinkDataEventName.device_model, () => SystemInfo.deviceModel));
            addProperty(ThinkDataCacheUtils.GetProperty(ThinkDataEventName.tester_type, GetAbNTesterType));
            addProperty(ThinkDataCacheUtils.GetProperty(ThinkDataEventName.new_abtest_type, () => hme.hrole.getNewAbnTestType()));
            addProperty(ThinkDataCacheUtils.GetProperty(ThinkDataEventName.campaign_type, () => campaignType));
            addProperty(ThinkDataCacheUtils.GetProperty(ThinkDataEventName.is_vip, IsBPVip));
            addProperty(ThinkDataCacheUtils.GetProperty(ThinkDataEventName.is_test, () => IsGmType()));
            addProperty(ThinkDataCacheUtils.GetProperty(ThinkDataEventName.player_layer, GetPlayerLayerType));
            addProperty(ThinkDataCacheUtils.GetProperty(ThinkDataEventName.level_id, GetPlayerLevel));
            addProperty(ThinkDataCacheUtils.GetProperty(ThinkDataEventName.continue_win_num, () => hme.hrole.getHPartData().nowLastWinTimes));
            addProperty(ThinkDataCacheUtils.GetProperty(ThinkDataEventName.continue_lose_num, () => hme.hrole.getHPartData().nowLastLoseTimes));
            addProperty(ThinkDataCacheUtils.GetProperty(ThinkDataEventName.today_level_suc_num, () => hme.hrole.getHPartData().todayPassLevelNum));
            addProperty(ThinkDataCacheUtils.GetProperty(ThinkDataEventName.today_level_fail_num, () => hme.hrole.getHPartData().todayFailLevelNum));
            addProperty(ThinkDataCacheUtils.GetProperty(ThinkDataEventName.remain_gold_num, GetGoldNum));
            addProperty(ThinkDataCacheUtils.GetProperty(ThinkDataEventName.remain_clover_num, () => hme.role.getCurrency(CurrencyType.clover)));
            addProperty(ThinkDataCacheUtils.GetProperty(ThinkDataEventName.remain_item_num, GetRemainItemTotalNum));
            addProperty(ThinkDataCacheUtils.GetProperty(ThinkDataEventName.remain_limit_item_num, GetRemainLimitItemTotalNum));
            foreach (string name in ItemPropertyNames)
            {
                ItemLogUtils.ItemType type;
                if (tryItemType(name, out type))
                {
                    addProperty(ThinkDataCacheUtils.GetProperty("remain_" + name, GetRemainItemNum, (int)type));
                    addProperty(ThinkDataCacheUtils.GetProperty("remain_limit_" + name, GetRemainLimitItemNum, (int)type));
                }
            }
            addProperty(ThinkDataCacheUtils.GetProperty(ThinkDataEventName.last_level_pass_d1, GetLastLevelPassAverage, 1));
            addProperty(ThinkDataCacheUtils.GetProperty(ThinkDataEventName.last_level_pass_d7, GetLastLevelPassAverage, 7));
            addProperty(ThinkDataCacheUtils.GetProperty(ThinkDataEventName.last_level_pass_d14, GetLastLevelPassAverage, 14));
            addProperty(ThinkDataCacheUtils.GetProperty(ThinkDataEventName.history_clover_get, GetHistoryCloverGet));
            addProperty(ThinkDataCacheUtils.GetProperty(ThinkDataEventName.history_online_time, GetHistoryOnlineTime));
            addProperty(ThinkDataCacheUtils.GetProperty(ThinkDataEventName.history_achieve_num, GetHistoryAchieveNum));
            addProperty(ThinkDataCacheUtils.GetProperty(ThinkDataEventName.history_memory_num, GetHistoryMemoryNum));
        }

        private static void addProperty(ThinkDataCacheUtils.Property property)
        {
            ThinkDataCacheUtils.Instance.KeyPropertyMap.put(property.Key, property);
        }

        /// <summary>Sends the fresh value of a registered property (and of its sub-property); false when it has none.</summary>
        private static bool sendProperty(ThinkDataCacheUtils.Property property)
        {
            string subKey;
            object subValue;
            object value = ThinkDataCacheUtils.Instance.GetCacheValue(property, false, out subKey, out subValue);
            if (value == null)
            {
                return false;
            }
            SdkMnager.thinkData.UserSet(property.Key, value);
            if (subKey != null && subValue != null)
            {
                SdkMnager.thinkData.UserSet(subKey, subValue);
            }
            return true;
        }

        /// <summary>
        /// Sends the present value of a user property to the data platform, for the properties
        /// InitProperties registers (the player's facts, the items and currencies left, the history counts).
        /// </summary>
        public void ThinkDataUpdateProperty(string property)
        {
            if (ThinkDataCacheUtils.Instance.KeyPropertyMap.size() == 0)
            {
                InitProperties();
            }
            ThinkDataCacheUtils.Property registered;
            if (ThinkDataCacheUtils.Instance.KeyPropertyMap.tryGetValue(property, out registered))
            {
                sendProperty(registered);
            }
        }

        /// <summary>Sends every registered user property as the game starts.</summary>
        public void ThinkDataUserSetOnStart()
        {
            if (ThinkDataCacheUtils.Instance.KeyPropertyMap.size() == 0)
            {
                InitProperties();
            }
            ThinkDataCacheUtils.Instance.KeyPropertyMap.forEachValue(property => sendProperty(property));
        }

        /// <summary>Keeps the facts of a newly created player: when it was registered and on which device.</summary>
        public void ThinkDataUserSetOnNewCreate()
        {
            long createTime = hme.system.getPartData().createDate.getTimeMillis();
            SdkMnager.thinkData.UserSetOnce(ThinkDataEventName.register_time, TimeUtils.getTimeStr(createTime, false));
            SdkMnager.thinkData.UserSetOnce(ThinkDataEventName.device_id, GamePlus.utils.DeviceUtils.GetUuid());
        }

        /// <summary>
        /// The average of the levels passed a day over the last days (the role keeps the count of each
        /// of the last 20 days, the latest last); 0 while none is kept.
        /// </summary>
        public float GetLastLevelPassAverage(int days)
        {
            IntList list = hme.hrole.getHPartData().passLevelNumList;
            if (list == null || list.length() == 0 || days <= 0)
            {
                return 0f;
            }
            int count = Math.Min(days, list.length());
            int sum = 0;
            for (int i = list.length() - count; i < list.length(); i++)
            {
                sum += list.get(i);
            }
            return (float)sum / count;
        }

        /// <summary>How many clovers the player got in all (the role's record of currencies added).</summary>
        public long GetHistoryCloverGet()
        {
            long[] added = hme.role.getPartData().totalAddCurrencies;
            int type = CurrencyType.clover;
            return added != null && type < added.Length ? added[type] : 0L;
        }

        /// <summary>How long the player was active in all (the system part's count, in milliseconds).</summary>
        public long GetHistoryOnlineTime()
        {
            return hme.hsystem.getHPartData().accActiveTime;
        }

        /// <summary>How many achievements the player completed.</summary>
        public int GetHistoryAchieveNum()
        {
            return hme.hachievement.getPartData().completeDatas.size();
        }

        /// <summary>How many memory rewards the player claimed.</summary>
        public int GetHistoryMemoryNum()
        {
            return hme.hachievement.getHPartData().myselfMemoryReceiveSet.size();
        }

        /// <summary>The item kind of a property's "xxx_num" part.</summary>
        private static bool tryItemType(string name, out ItemLogUtils.ItemType type)
        {
            switch (name)
            {
                case "red_black_wild_num":
                    type = ItemLogUtils.ItemType.RedBlackWild;
                    return true;
                case "blackhole_num":
                    type = ItemLogUtils.ItemType.BlackHole;
                    return true;
                case "slot_num":
                    type = ItemLogUtils.ItemType.Slot;
                    return true;
                case "wild_num":
                    type = ItemLogUtils.ItemType.Wild;
                    return true;
                case "add_five_num":
                    type = ItemLogUtils.ItemType.AddFive;
                    return true;
                case "undo_num":
                    type = ItemLogUtils.ItemType.Undo;
                    return true;
                case "ticket_num":
                    type = ItemLogUtils.ItemType.Ticket;
                    return true;
            }
            type = ItemLogUtils.ItemType.None;
            return false;
        }

        /// <summary>Sends the player's common facts as the data platform's super properties.</summary>
        public void SetChangedSuperProperties()
        {
            SdkMnager.thinkData.UserSet("player_level", GetPlayerLevel());
            SdkMnager.thinkData.UserSet("remain_gold_num", GetGoldNum());
            SdkMnager.thinkData.UserSet("player_layer", GetPlayerLayerType());
        }

        /// <summary>
        /// Sets the player's facts that go with every event of the data platform (its super properties):
        /// the ids, the version, the test group, the campaign type, the ad layer and the VIP.
        /// </summary>
        public void SetSuperProperties()
        {
            Dictionary<string, object> properties = new Dictionary<string, object>();
            properties[ThinkDataEventName.player_id] = GetPlayerId();
            properties[ThinkDataEventName.game_show_id] = GetGameShowId();
            properties[ThinkDataEventName.version] = GetPlayerVersion();
            properties[ThinkDataEventName.tester_type] = GetAbNTesterType();
            properties[ThinkDataEventName.campaign_type] = campaignType;
            properties[ThinkDataEventName.player_layer] = GetPlayerLayerType();
            properties[ThinkDataEventName.is_vip] = IsBPVip();
            SdkMnager.thinkData.SetSuperProperties(properties);
        }

        /// <summary>Sends the player's facts to the data platform again (the hall does on each check): the super properties and those that change.</summary>
        public void RefPlayerData()
        {
            SetSuperProperties();
            SetChangedSuperProperties();
        }

        /// <summary>Keeps the time the player first came in.</summary>
        public void SetFistinTime()
        {
            SdkMnager.thinkData.UserSetOnce("first_in_time", DateControl.getTimeSeconds());
        }

        // ---------------------------------------------------------------- analytics of the screens

        private static void log(string eventName, int functionId)
        {
            EventTracker.Instance().Add("functionid", functionId).LogEvent(eventName);
        }

        /// <summary>Logs that a function's screen was entered.</summary>
        public void EnterFunction(int functionId)
        {
            EventTracker.Instance().Add("functionid", functionId).Add("secondary_ID", -1).Add("activity_scope", PlayerUtil.EventType(functionId)).LogEvent("enter_function");
        }

        /// <summary>Logs a click on an activity's icon.</summary>
        public void ActivityIconClick(int functionId)
        {
            log("activity_icon_click", functionId);
        }

        /// <summary>Logs that activity icons showed.</summary>
        public void ActivityIconShow(string functionIds)
        {
            EventTracker.Instance().Add("functionid", functionIds).LogEvent("activity_icon_show");
        }

        /// <summary>Logs a click to join an activity.</summary>
        public void ActivityJoinClick(int functionId)
        {
            log("activity_join_click", functionId);
        }

        /// <summary>Logs a click to turn an activity down.</summary>
        public void ActivityRejectClick(int functionId)
        {
            log("activity_reject_click", functionId);
        }

        /// <summary>Logs a reward of an activity.</summary>
        public void ActivityReward(int functionId, int rewardId)
        {
            EventTracker.Instance().Add("functionid", functionId).Add("reward_array", ItemLogUtils.GetItemArrayByReward(rewardId)).LogEvent("activity_reward");
        }

        /// <summary>Logs the items of a reward of an activity.</summary>
        public void ActivityReward(int functionId, SList<ItemData> items)
        {
            EventTracker.Instance().Add("functionid", functionId).Add("reward_array", ItemLogUtils.GetItemArrayByReward(items)).LogEvent("activity_reward");
        }

        /// <summary>Logs a finished score phase of an activity.</summary>
        public void ActivityScorePhaseFinish(int functionId, int score)
        {
            EventTracker.Instance().Add("functionid", functionId).Add("score", score).LogEvent("activity_score_phase_finish");
        }

        /// <summary>Logs that the battle pass opened.</summary>
        public void BattlePassOpen(int functionId)
        {
            log("battlepass_open", functionId);
        }

        /// <summary>Logs that the battle pass add-five offer opened.</summary>
        public void BattlePassAddFiveOpen(int functionId)
        {
            log("battlepass_add_five_open", functionId);
        }

        /// <summary>Logs a purchase of the battle pass.</summary>
        public void BattlePassPurchase(int functionId, int goodId)
        {
            EventTracker.Instance().Add("functionid", functionId).Add("good_id", goodId).LogEvent("battlepass_purchase");
        }

        /// <summary>Logs a purchase of battle pass experience.</summary>
        public void BattlePassExpGiftPackPurchase(int functionId, long expBefore, long expAfter)
        {
            EventTracker.Instance().Add("functionid", functionId).Add("exp_before", expBefore).Add("exp_after", expAfter).LogEvent("battlepass_exp_purchase");
        }

        /// <summary>Logs a battle pass reward: the track, the stage and the reward.</summary>
        public void BattlePassReward(int functionId, int rewardType, int stage, int rewardId)
        {
            EventTracker.Instance().Add("functionid", functionId).Add("reward_type", rewardType).Add("stage", stage).Add("reward_id", rewardId).LogEvent("battlepass_reward");
        }

        /// <summary>Logs a click on a growth fund tier.</summary>
        public void GrowthPackageClick(int functionId, int index)
        {
            EventTracker.Instance().Add("functionid", functionId).Add("index", index).LogEvent("growth_package_click");
        }

        /// <summary>Logs that a growth fund tier was claimed.</summary>
        public void GrowthPackageReceive(int functionId, int index)
        {
            EventTracker.Instance().Add("functionid", functionId).Add("index", index).LogEvent("growth_package_receive");
        }

        /// <summary>Logs the free reward of a stage pack.</summary>
        public void StagePackFreeReward(int functionId)
        {
            log("stage_pack_free_reward", functionId);
        }

        /// <summary>Logs the free reward of the first stage pack.</summary>
        public void StagePack1FreeReward(int functionId)
        {
            log("stage_pack1_free_reward", functionId);
        }

        /// <summary>Logs the free reward of a stage of the second stage pack.</summary>
        public void StagePack2FreeReward(int functionId, int stage)
        {
            EventTracker.Instance().Add("functionid", functionId).Add("stage", stage).LogEvent("stage_pack2_free_reward");
        }

        /// <summary>Logs that the ad ticket buff screen was entered.</summary>
        public void AD_TicketBuff_Enter()
        {
            EventTracker.Instance().LogEvent("ad_ticket_buff_enter");
        }

        /// <summary>Logs that the new version screen showed.</summary>
        public void NewVersionRemind()
        {
            EventTracker.Instance().LogEvent("new_version_remind");
        }

        /// <summary>Logs a click to get the new version.</summary>
        public void NewVersionClick()
        {
            EventTracker.Instance().LogEvent("new_version_click");
        }

        /// <summary>Logs that the rating screen showed.</summary>
        public void RateIn()
        {
            EventTracker.Instance().LogEvent("rate_in");
        }

        /// <summary>Logs that the player likes the game.</summary>
        public void RateLike()
        {
            EventTracker.Instance().LogEvent("rate_like");
        }

        /// <summary>Logs that the player does not like the game.</summary>
        public void RateUnlike()
        {
            EventTracker.Instance().LogEvent("rate_unlike");
        }

        private static void logCurrency(string eventName, long num, long total, int way)
        {
            EventTracker.Instance().Add("num", num).Add("total", total).Add("way", way).LogEvent(eventName);
        }

        private static void logItem(string eventName, int itemId, int num, int way)
        {
            EventTracker.Instance().Add("item_id", itemId).Add("num", num).Add("way", way).LogEvent(eventName);
        }

        /// <summary>Logs gold got: how much, the total after, and the way.</summary>
        public void GetGold(long num, long total, int way)
        {
            logCurrency("get_gold", num, total, way);
        }

        /// <summary>Logs clovers got: how many, the total after, and the way.</summary>
        public void GetClover(long num, long total, int way)
        {
            logCurrency("get_clover", num, total, way);
        }

        /// <summary>Logs gold used: how much, the total after, and the way.</summary>
        public void UseGold(long num, long total, int way)
        {
            logCurrency("use_gold", num, total, way);
        }

        /// <summary>Logs clovers used: how many, the total after, and the way.</summary>
        public void UseClover(long num, long total, int way)
        {
            logCurrency("use_clover", num, total, way);
        }

        /// <summary>Logs items got: the item, how many, and the way.</summary>
        public void GetItems(int itemId, int num, int way)
        {
            logItem("get_items", itemId, num, way);
        }

        /// <summary>Logs items used: the item, how many, and the way.</summary>
        public void UseItems(int itemId, int num, int way)
        {
            logItem("use_items", itemId, num, way);
        }

        // ---------------------------------------------------------------- heads and sharing

        /// <summary>
        /// Shows a player's head: the icon of the portrait the player chose, sized; for a player
        /// bound to Facebook who chose the Facebook portrait the Facebook picture replaces it when it
        /// can be had.
        /// </summary>
        public void SetHeadImg(ImageLoader loader, HRoleShowData data, Vector2 size)
        {
            if (loader == null || data == null)
            {
                return;
            }
            showHead(loader, data.portraitID, data.isBindFb && data.portraitID == PlayerUtil.FbPortraitId ? data.platformAvatar : null, size);
        }

        /// <summary>Shows the player's own head, sized.</summary>
        public void SetHeadImg(ImageLoader loader, Vector2 size)
        {
            HRoleShowData data = new HRoleShowData();
            hme.hrole.makeRoleShowData(data);
            SetHeadImg(loader, data, size);
        }

        /// <summary>
        /// Shows the head of a portrait skin, sized; with Facebook signed in, the Facebook portrait
        /// shows the Facebook picture of the account when it can be had.
        /// </summary>
        public void SetHeadImg(ImageLoader loader, string uid, bool fbLogin, int roleSkinId, Vector2 size)
        {
            if (loader == null)
            {
                return;
            }
            showHead(loader, roleSkinId, fbLogin && roleSkinId == PlayerUtil.FbPortraitId ? uid : null, size);
        }

        private static void showHead(ImageLoader loader, int portraitId, string fbId, Vector2 size)
        {
            GRoleSkinConfig skin = GRoleSkinConfig.getG(GRoleSkinType.Avatar, portraitId);
            if (skin != null && !string.IsNullOrEmpty(skin.iconPath))
            {
                loader.load(skin.iconPath);
            }
            RectTransform rect = loader.transform as RectTransform;
            if (rect != null)
            {
                rect.sizeDelta = size;
            }
            if (!string.IsNullOrEmpty(fbId))
            {
                SdkMnager.ImageUtil.LoadFbImage(fbId, sprite =>
                {
                    if (sprite != null && loader != null)
                    {
                        loader.sprite = sprite;
                    }
                });
            }
        }

        /// <summary>
        /// Takes back the skins whose time ran out (a trial skin's useEndTime has passed); a skin in use
        /// falls back to another the player has.
        /// </summary>
        public void CheckExpireSkin()
        {
            long now = DateControl.getTimeMillis();
            List<KeyValuePair<int, int>> expired = new List<KeyValuePair<int, int>>();
            hme.hrole.getHPartData().roleSkinListMap.forEach((type, skins) =>
            {
                if (skins == null)
                {
                    return;
                }
                skins.forEachValue(data =>
                {
                    if (data.useEndTime > 0 && data.useEndTime <= now)
                    {
                        expired.Add(new KeyValuePair<int, int>(type, data.id));
                    }
                });
            });
            foreach (KeyValuePair<int, int> skin in expired)
            {
                hme.hrole.doLockRoleSkin(skin.Key, skin.Value);
            }
        }

        /// <summary>
        /// A player signed in to Facebook from before the Facebook portrait came, who does not have it,
        /// is given it (the server unlocks it).
        /// </summary>
        public void CheckOldPlayerFbSkin()
        {
            if (!GamePlus.support.FacebookSup.IsLoggedIn || hme.hrole.IsRoleSkinUnlocked(GRoleSkinType.Avatar, PlayerUtil.FbPortraitId))
            {
                return;
            }
            UnLockRoleSkinRequest.create(GRoleSkinType.Avatar, PlayerUtil.FbPortraitId).send();
        }

        /// <summary>
        /// Shares a picture of a kind (the puzzle, the wardrobe, ...); result is told whether it was
        /// shared. Sharing goes through Facebook, whose SDK in this build cannot share.
        /// </summary>
        public void Share(int shareType, Texture2D picture, System.Action<bool> result)
        {
            EventTracker.Instance().Add("share_type", shareType).LogEvent("share_start");
            result?.Invoke(false);
        }

        // ---------------------------------------------------------------- facts the logs carry

        /// <summary>The kind of the level being played (HRolePart.getCurActivityType).</summary>
        public int GetActivityTye()
        {
            return hme.hrole.getCurActivityType();
        }

        /// <summary>The level being played.</summary>
        public int GetActivityId()
        {
            return hme.hrole.getCurLevelLevel2();
        }

        /// <summary>
        /// The story line the player's town is on: the sub map the hall keeps (ConstData.CURRENT_SUB_MAP_ID),
        /// 1 for the main town.
        /// </summary>
        public int storyType()
        {
            int subMap;
            int.TryParse(hme.hsystem.getKeepString(ConstData.CURRENT_SUB_MAP_ID), out subMap);
            return subMap > 1 ? subMap : 1;
        }

        /// <summary>Whether one of the player's subscriptions is active.</summary>
        public bool GetBuyVip()
        {
            return hme.subscribe.isSubActive();
        }

        /// <summary>The state of each of the player's subscriptions, as the client keeps it (JSON).</summary>
        public string GetVipState()
        {
            return hme.subscribe.GetVipStatus();
        }

        /// <summary>The ad campaign the player came from, as the server told it ("" when none).</summary>
        public string GetPlayerCampaign()
        {
            return hme.hrole.getHPartData().adCampaign ?? "";
        }

        /// <summary>The items in the player's bag, as a JSON list of item_id and item_num.</summary>
        public string GetBagData()
        {
            List<object> items = new List<object>();
            hme.hbag.getContainer().getShowList().forEach(data =>
            {
                items.Add(new Dictionary<string, object> { { "item_id", data.id }, { "item_num", data.num } });
            });
            return Facebook.MiniJSON.Json.Serialize(items);
        }

        /// <summary>Whether the battle pass VIP (its no-ads tier) is held, in the battle pass or the pro pass.</summary>
        public bool IsBPVip()
        {
            return BattlePassManager.Instance.IsBPNoAdVip() || hme.battlePassPro.IsBPVip();
        }

        /// <summary>The function of the VIP club (the level entry offers the club only while it is open).</summary>
        private const int VipClubFunctionId = 82;

        /// <summary>Whether the shop shows the VIP product: the VIP club is open.</summary>
        public bool VipBtnShow()
        {
            return hme.hfunc.isFunctionOpen(VipClubFunctionId);
        }

        /// <summary>Offers the VIP club (after an ad, or on the hall) when it may be offered.</summary>
        public void OpenVipClub()
        {
            OpenVipClub(false, null);
        }

        /// <summary>
        /// Offers the VIP club: when the club is open, no subscription runs and today's offers
        /// (ConstData.OpenVipNum) have not passed GGlobal.vipDayOpenNum, the club opens (over the screen
        /// that shows when show is set) and call runs once it closes; otherwise call runs at once.
        /// </summary>
        public void OpenVipClub(bool show, Action call)
        {
            if (VipBtnShow() && !hme.subscribe.isSubActive() && PlayerPrefs.GetInt(ConstData.OpenVipNum) <= GGlobal.vipDayOpenNum)
            {
                DoOpenClubUi(show, call);
                return;
            }
            call?.Invoke();
        }

        /// <summary>
        /// Opens the VIP club, counted in today's offers. The club's product (GGlobal.blockAdsVipId) is
        /// sold in the shop, which shows it while the club is open, so the shop opens (over the screen that
        /// shows when show is set); call runs once it closes.
        /// </summary>
        public void DoOpenClubUi(bool show, Action call = null)
        {
            PlayerPrefs.SetInt(ConstData.OpenVipNum, PlayerPrefs.GetInt(ConstData.OpenVipNum) + 1);
            HGameUI.shop.addHideOverCall(call);
            HGameUI.shop.Open(show);
        }

        /// <summary>
        /// Counts one more entry to the hall and lets the subscriptions ask the server for their state
        /// (which they do on one entry of five).
        /// </summary>
        public void CheckVipData()
        {
            enterHallNum++;
            hme.subscribe.RefreshVip();
        }

        /// <summary>
        /// The id of the invite task the player does now (the running one of lowest id);
        /// int.MaxValue when none runs.
        /// </summary>
        public int CheckNextTask()
        {
            int next = int.MaxValue;
            hme.hfriend.getHPartData().runningDatas.forEachValue(data =>
            {
                if (data.id < next)
                {
                    next = data.id;
                }
            });
            return next;
        }

        /// <summary>The gold the player's main level costs to enter.</summary>
        public int enterCostCoin()
        {
            int level = hme.hrole.getRealMapLevelLevel(hme.hrole.getHPartData().levelLevel);
            GMapLevelConfig config = GMapLevelConfig.getG(hme.hrole.getNewAbnTestType(), level);
            return config != null ? config.enterCostCoin : 0;
        }

        // ---------------------------------------------------------------- screens and pop-ups

        /// <summary>
        /// Runs call once the loading screen is gone: after it hides when it shows, else at once.
        /// </summary>
        public void CloseScreen(Action call)
        {
            if (HGameUI.loadScene.isShow)
            {
                HGameUI.loadScene.setHideOverCall(call);
                HGameUI.loadScene.hideLoad();
            }
            else
            {
                call?.Invoke();
            }
        }

        /// <summary>
        /// Shows the window mask over the hall while the hall is being made, so taps do not reach it
        /// (the mask swallows them); HideWin takes it away once the hall is ready.
        /// </summary>
        public void ShowWin()
        {
            if (!HGameUI.windowMask.isShow)
            {
                HGameUI.windowMask.show(new Action(() =>
                {
                    // A tap on the mask is swallowed: the hall is not ready for it.
                }));
            }
        }

        /// <summary>Takes the window mask of ShowWin away.</summary>
        public void HideWin()
        {
            if (HGameUI.windowMask.isShow)
            {
                HGameUI.windowMask.hide();
            }
        }

        /// <summary>
        /// Starts the game's entry guide once the hall's normal screen shows: when the entry guide may
        /// run (the new player's guide is on, and neither the first nightmare levels nor the sub game's
        /// first step are under way), the guide is told the normal screen is open.
        /// </summary>
        public void GuideGameStart()
        {
            if (HGameC.tutorial.func_IsExecuteEntryGuide())
            {
                GameC.guide.triggerEvent(GuideEventType.Wzh_Open_Normal_UI, HGameC.scene.getSceneID());
            }
        }

        /// <summary>
        /// Opens the main levels' lucky wheel on the hall when the player entered enough main levels
        /// (the wheel config's mainLvSpinEnterNum) since it last opened; the wheels are those of the
        /// player's level and layer (LuckSpinPart.mainSpinInfo).
        /// </summary>
        public void checkMainLvSpin()
        {
            if (!hme.hfunc.isFunctionOpen(FunctionType.LUCKSPIN))
            {
                return;
            }
            IntList info = hme.luckSpin.mainSpinInfo();
            int enterNum = info.get(info.length() - 1);
            int entered = hme.hrole.getHPartData().enterLevelNum;
            if (enterNum <= 0 || entered - HGameC.playerSave.getStringNum(MainLvSpinEnterKey) < enterNum)
            {
                return;
            }
            IntList spinIds = new IntList();
            for (int i = 0; i < info.length() - 1; i++)
            {
                spinIds.add(info.get(i));
            }
            if (spinIds.length() == 0)
            {
                return;
            }
            HGameC.playerSave.setStringNum(MainLvSpinEnterKey, entered);
            hme.hscene.addSwitchAction(() =>
            {
                HGameUI.luckSpinClover.Open2(false, spinIds);
            }, () => !HGameUI.luckSpinClover.isShow);
        }

        /// <summary>The save key of the main levels entered when the main levels' wheel last opened.</summary>
        private const string MainLvSpinEnterKey = "MainLvSpinEnterNum";

        /// <summary>The save key of the resource version whose news the player has seen.</summary>
        private const string SourceVersionKey = "WhatsNewSourceVersion";

        /// <summary>The activity of the news of an update (WhatsnewPart).</summary>
        private const int WhatsNewActivityId = 27;

        /// <summary>
        /// The news of an update, a pop-up of the hall: when the news is on and the resources were
        /// updated since the player last saw it, the news screen opens.
        /// </summary>
        public void CheckSourceUpdate(bool countIn)
        {
            if (!hme.activity.isActivityOpen(WhatsNewActivityId))
            {
                return;
            }
            int version = ResourceInfoControl.getVersion().resourceVersion;
            if (HGameC.playerSave.getStringNum(SourceVersionKey) == version)
            {
                return;
            }
            if (countIn && !HGameUI.gameOuter.canPop())
            {
                return;
            }
            hme.hscene.addSwitchAction(() =>
            {
                HGameC.playerSave.setStringNum(SourceVersionKey, version);
                HGameUI.whatsNew.Open(false);
            }, () => !HGameUI.whatsNew.isShow);
        }

        /// <summary>
        /// The fail bundle, a pop-up of the hall: after failed levels (PlayerUtil.levelFailNum), with the
        /// fail bundle open and its goods there, the gift pack screen opens on the fail bundle.
        /// </summary>
        public void OpenFailBundleWin(bool countIn)
        {
            if (PlayerUtil.levelFailNum <= 0 || !hme.hfunc.isFunctionOpen((int)FunctionBundle.FailBundle))
            {
                return;
            }
            if (failBundle1GoodId == 0 && failBundle2GoodId == 0)
            {
                InitFailBundle();
            }
            if (failBundle1GoodId == 0 && failBundle2GoodId == 0)
            {
                return;
            }
            if (countIn && !HGameUI.gameOuter.canPop())
            {
                return;
            }
            hme.hscene.addSwitchAction(() =>
            {
                HGameUI.giftPackGroup.Open(false, (int)FunctionBundle.FailBundle);
            }, () => !HGameUI.giftPackGroup.isShow);
        }

        /// <summary>The function of the bundles (BundleUtil opens their screen only while it is open).</summary>
        private const int BundleFunctionId = 77;

        /// <summary>At the turn of the day, asks the server for the day's bundles (for a player who never paid, the first-charge ones).</summary>
        public void OnBundleZone()
        {
            if (!hme.func.isFunctionOpen(BundleFunctionId))
            {
                return;
            }
            ManulBundleRequest.create(hme.store.getHPartData().totalChargeTimes == 0, GetPlayerCampaign()).send();
        }

        /// <summary>Opens the gift pack screen on a function's tab.</summary>
        public void OpenGiftPackUI(int functionId, bool isSub)
        {
            HGameUI.giftPackGroup.Open(isSub, functionId);
        }

        /// <summary>The welcome-back gift pack's tab of the gift pack screen.</summary>
        private const int WelcomeBackGiftPackFunctionId = 690;

        /// <summary>Opens the welcome-back gift pack by itself (its screen logs it so).</summary>
        public void OpenWelcomeBackGiftPackUI()
        {
            IsAutoOpenWelcomeBackGiftPack = true;
            HGameUI.giftPackGroup.Open(false, WelcomeBackGiftPackFunctionId);
        }

        /// <summary>
        /// The gift pack pop-up of the hall: the gift pack screen opens by itself the first time of
        /// the day, when it has packs to show.
        /// </summary>
        public void OpenGiftPack(bool countIn)
        {
            if (!IsFirstOpenUi(ConstData.OpenGiftPackNum))
            {
                return;
            }
            if (!hme.hfunc.isFunctionOpen(FunctionConfig.Function_Combination_Package))
            {
                return;
            }
            if (countIn && !HGameUI.gameOuter.canPop())
            {
                return;
            }
            hme.hscene.addSwitchAction(() =>
            {
                HGameUI.giftPackGroup.Open(false);
            }, () => !HGameUI.giftPackGroup.isShow && !global::Tripeaks.Utils.WinManager.Instance.HaveFloatWindow());
        }

        /// <summary>The shop type of the goods of the fail bundles (StorePart marks them bought by it).</summary>
        private const int FailBundleShopType = 10;

        /// <summary>Takes the goods of the two fail bundles: the goods of their shop type, lowest id first.</summary>
        public void InitFailBundle()
        {
            SList<GRmbShopConfig> goods = new SList<GRmbShopConfig>();
            GRmbShopConfig.getGDic().forEachValue(config =>
            {
                if (config != null && config.type == FailBundleShopType)
                {
                    goods.add(config);
                }
            });
            goods.sort((a, b) => a.id - b.id);
            failBundle1GoodId = goods.length() > 0 ? goods.get(0).id : 0;
            failBundle2GoodId = goods.length() > 1 ? goods.get(1).id : 0;
        }

        /// <summary>Opens the degraded gift pack when one is due.</summary>
        public void CheckDegradeGiftPack()
        {
            if (hme.degradedGiftPack.hasGift())
            {
                HGameUI.degradedGiftPack.Open(false);
            }
        }

        /// <summary>Asks the server for the announcements (which then show) the first time of the day.</summary>
        public void OpenAnnounce()
        {
            if (IsFirstOpenUi(ConstData.OpenAnnounceNum))
            {
                GetAnnounceRequest.create().send();
            }
        }

        /// <summary>
        /// Asks the player to allow notifications, once: yes goes on to the system's notification
        /// settings (on iOS the first time to the system's own request).
        /// </summary>
        public void OpenNotifyWin()
        {
            HGameC.playerSave.setBool(ConstData.FistOpenNotify, true);
            HGameUI.notify.ShowNotify(askNotification, null);
        }

        private static void askNotification()
        {
            if (global::Tripeaks.Utils.OsUtil.IsAndroid() || HGameC.playerSave.getBool(ConstData.FistOpenNotifyNative))
            {
                NativeUtils.OpenSetNotification();
            }
            else
            {
                HGameC.playerSave.setBool(ConstData.FistOpenNotifyNative, true);
                NativeUtils.InitNotification();
            }
        }

        /// <summary>Opens the rating screen from the settings.</summary>
        public void OpenSetRate()
        {
            HGameUI.rateUs.Open2(true, 0);
        }

        /// <summary>
        /// A value of the rating config the server gives (the RemoteConfigData of type
        /// GGlobal.rateRemoteConfigType, whose jsonVal is a JSON object), such as "rateReward" (the reward
        /// of a rating); 0 when the config or the key is not there.
        /// </summary>
        public int GetRateConf(string key)
        {
            GGlobalConfigData config = hme.hsystem.getHPartData().globalConfig;
            RemoteConfigData remote = config != null && config.configDOMap != null ? config.configDOMap.get(GGlobal.rateRemoteConfigType) : null;
            if (remote == null || string.IsNullOrEmpty(remote.jsonVal))
            {
                return 0;
            }
            Dictionary<string, object> values = Facebook.MiniJSON.Json.Deserialize(remote.jsonVal) as Dictionary<string, object>;
            object value;
            if (values == null || !values.TryGetValue(key, out value) || value == null)
            {
                return 0;
            }
            return Convert.ToInt32(value);
        }

        /// <summary>The settings' notification entry while notifications are allowed: the system's notification settings open.</summary>
        public void OpenNotification()
        {
            NativeUtils.OpenSetNotification();
        }

        /// <summary>Asks the server for the player's ad task.</summary>
        public void RefAdTask()
        {
            RefAdTaskRequest.create().send();
        }

        /// <summary>Starts the piggy ad task once its special task is done: whether the player's layer has it, then the server's task.</summary>
        public void StartCheckAdTask()
        {
            taskAdStatus = hme.advertise.TaskAdStatus();
            RefAdTask();
        }

        /// <summary>Rebuilds the bundles the hall offers from the bundle part's data.</summary>
        public void RefreshBundle()
        {
            hme.dispatch(GameEventType.BUNDLE_UPDATE);
        }

        // ---------------------------------------------------------------- account and versions

        /// <summary>PlayerPrefs key of the account the server moved the player to (uid_platform_name_level).</summary>
        private const string ChangeAccountKey = "changeAccount";

        /// <summary>
        /// When the server moved the player to another account, makes it the account of this device
        /// and goes back to the login, which signs it in.
        /// </summary>
        public void SwitchAccount()
        {
            string change = PlayerPrefs.GetString(ChangeAccountKey, "");
            if (string.IsNullOrEmpty(change))
            {
                return;
            }
            PlayerPrefs.SetString(ChangeAccountKey, "");
            string[] parts = change.Split('_');
            if (parts.Length < 2)
            {
                return;
            }
            string uid = parts[0];
            string platform = parts[1];
            if (uid == MainC.save.getString(ConstData.USER_UID) && platform == MainC.save.getString(ConstData.USER_PLATFORM))
            {
                return;
            }
            HGameC.loginController.saveLocalPlatform(uid, platform, true);
            HGameUI.gameOuter.ClearCurUi();
            GameC.main.backToLogin();
        }

        /// <summary>
        /// Tells the server this device's id and model when they differ from what the role keeps
        /// (the campaign, advertising id and language stay as kept).
        /// </summary>
        public void CheckIdfv()
        {
            HRolePartData data = hme.hrole.getHPartData();
            string idfv = SystemInfo.deviceUniqueIdentifier;
            string model = SystemInfo.deviceModel;
            if (idfv == data.idfv && model == data.deviceModel)
            {
                return;
            }
            data.idfv = idfv;
            data.deviceModel = model;
            RefIdfvRequest.create(idfv, model, data.adCampaign, data.advertiseId, data.lanType.ToString()).send();
        }

        /// <summary>
        /// Takes the campaign the attribution reported for the install and, when it differs from what the
        /// role keeps, tells the server (the login screen asks this again and again on the first launch).
        /// </summary>
        public void RefreshAttr()
        {
            string campaign = SdkMnager.valdazoSup.conversionCampaign;
            if (string.IsNullOrEmpty(campaign) || !PlayerUtil.IsPlayerExist())
            {
                return;
            }
            HRolePartData data = hme.hrole.getHPartData();
            if (campaign == data.adCampaign)
            {
                return;
            }
            data.adCampaign = campaign;
            RefIdfvRequest.create(data.idfv, data.deviceModel, campaign, data.advertiseId, data.lanType.ToString()).send();
        }

        /// <summary>PlayerPrefs key of the activation code a link brought (HInfoControl checks the server's answer against it).</summary>
        private const string LinkActivationCodeKey = "activationCode";

        /// <summary>The save key of the activation code sent to the server (the settings' exchange keeps it there too).</summary>
        private const int ActivationCodeSaveKey = 381000;

        /// <summary>
        /// Exchanges the activation code of the link that opened the game (its "code" parameter): the code
        /// is kept as the link's and as the one sent, and exchanged as the settings' exchange does.
        /// </summary>
        public void CheckActivation()
        {
            string code = linkParameter(SdkMnager.DynamicLinks.urlOriginalString, ConstData.code);
            if (string.IsNullOrEmpty(code) || !PlayerUtil.IsPlayerExist())
            {
                return;
            }
            PlayerPrefs.SetString(LinkActivationCodeKey, code);
            HGameC.playerSave.setString(ActivationCodeSaveKey.ToString(), code);
            hme.activity.useActivationCode(code);
        }

        /// <summary>The value of a parameter of a link's query ("" when it has none).</summary>
        private static string linkParameter(string url, string name)
        {
            if (string.IsNullOrEmpty(url))
            {
                return "";
            }
            int query = url.IndexOf('?');
            if (query < 0)
            {
                return "";
            }
            foreach (string pair in url.Substring(query + 1).Split('&', '#'))
            {
                int eq = pair.IndexOf('=');
                if (eq > 0 && pair.Substring(0, eq) == name)
                {
                    return Uri.UnescapeDataString(pair.Substring(eq + 1));
                }
            }
            return "";
        }

        /// <summary>
        /// Updates when the server's versions ask it: a new app that must be had, or new resources
        /// that must be loaded.
        /// </summary>
        public void hotfix()
        {
            ClientVersionData data = GMainC.mainLogin.getVersionData();
            if (data == null)
            {
                return;
            }
            if (GMainC.mainLogin.isAppMustUpdate())
            {
                preHotfix(GMainLoginControl._Alert_GetNewAppMust);
                return;
            }
            if (data.leastResourceVersion > ResourceInfoControl.getVersion().resourceVersion)
            {
                preHotfix(GMainLoginControl._Alert_GetNewResourceMust);
            }
        }

        /// <summary>
        /// Tells the player an update is needed (a GMainLoginControl alert text): a new app opens the
        /// screen that leads to the store; new resources go back to the login, which loads them.
        /// </summary>
        public void preHotfix(int alertId)
        {
            if (alertId == GMainLoginControl._Alert_GetNewAppMust)
            {
                MainC.save.setBool(ConstData.AppForceUpdate, true);
                HGameUI.newAppTips.show();
                return;
            }
            string text = GMainC.mainLogin.languageRegisterTool.getCurLanguage(alertId);
            HGameUI.alert2.showAlert("", text, GTextEnum.Okay, HGameC.main.backToLoginForHotFix, null, TextAnchor.UpperLeft, false, false, true, false);
        }
    }
}
