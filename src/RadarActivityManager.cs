/*
 * Holds client-side state for a radar social activity: remaining greeting counts, the player's own
 * identity, per-identity collection counts, the day's interaction records and the latest scan
 * results. Server data arrives through OnRefreshPlayerRadarData, RefreshCollectionData and the
 * response handlers, which overwrite or increment these fields and then raise the static events in
 * RadarActivityEvents. Exchange checks build requirement lists from config on first use and
 * compare each required count with the collected counts. Scan mode switches send a request and can
 * be limited to one every ten seconds of game time.
 */
using UnityEngine;
using System.Collections.Generic;
using EngineCore;
using ShineEngine;

public class RadarActivityManager : Singleton<RadarActivityManager>
{
    
    /// <summary>
    /// Built lazily on the first CanExchangeReward call and keyed by exchange config id.
    /// </summary>
    private Dictionary<int, List<ExchangeConfigMediator>> m_exchangeMediatorDict;
    private List<HRadarRoleSocialData> m_scanedPeopleList = new List<HRadarRoleSocialData>();
    private int m_currentScanMode = 0;
    private int m_selfIdentifyID = 0;
    
    public SList<RadarHistoryData> m_dailyInteractiveRecordList = new SList<RadarHistoryData>();

    /// <summary>
    /// Maps an identity id to how many of that identity have been collected.
    /// </summary>
    private Dictionary<int, int> m_interactiveHistories = new Dictionary<int, int>();
    
    /// <summary>
    /// Both counts hold this default only until server data replaces them.
    /// </summary>
    private int m_initiativeGreetingTimes = 10;
    private int m_passiveGreetingTimes = 10;
    
    /// <summary>
    /// Starting at -10 lets the first rate-limited switch pass, since any game time from 0 is at
    /// least 10 seconds later.
    /// </summary>
    private float m_lastChangScanModeTime = -10;

    private GActivityRadarIdentityConfig m_selfIdentifyConfig = null;

    public int InitiativeGreetingTimes => m_initiativeGreetingTimes;
    public int PassiveGreetingTimes => m_passiveGreetingTimes;
    public int ExchangeCount => GActivityRadarExchangeConfig.getGDic().Count;
    public int CurrentScanMode => m_currentScanMode;

    public GActivityRadarIdentityConfig SelfIdentifyConfig
    {
        get
        {
            // Cached after the first non-null lookup and not cleared when m_selfIdentifyID changes
            // later; a null result is looked up again on the next access.
            m_selfIdentifyConfig = m_selfIdentifyConfig ?? GActivityRadarIdentityConfig.getG(m_selfIdentifyID);
            return m_selfIdentifyConfig;
        }
    }

    public static class RadarActivityEvents
    {
        public static SafeAction<int,List<HRadarRoleSocialData>> OnRadarScanEvent;
        public static SafeAction<RadarHistoryData> OnReceiveGreetingEvent;
        public static SafeAction<int> OnSwitchScanModeEvent;
        public static SafeAction<int, RadarHistoryData> OnInteractiveResponseEvent;
        public static SafeAction<int> OnExchangeItem;
    }
    /// <summary>
    /// One requirement of an exchange: ExistCount is refreshed from the collection counts on each
    /// CanExchangeReward call.
    /// </summary>
    public class ExchangeConfigMediator {
        public int InteractiveIdentifyID;
        public int InteractiveIdentityCount;
        public int ExistCount;
        public bool CanExchange => ExistCount >= InteractiveIdentityCount;
    }
    
    public void RequestPlayerRadarData()
    {
        ((GetRadarInfoRequest)GetRadarInfoRequest.create()).send();
    }

    /// <summary>
    /// Counts and identity are overwritten, collection counts are merged so ids absent from the map
    /// keep their old values, and the record list is replaced by the server's list.
    /// </summary>
    public void OnRefreshPlayerRadarData(RadarData playerRadarData)
    {
        m_initiativeGreetingTimes = playerRadarData.helloRestCount;
        m_passiveGreetingTimes = playerRadarData.beHelloRestCount;
        m_selfIdentifyID = playerRadarData.identity;
        playerRadarData.collectCountMap.forEach((int id, int count) =>
        {
            m_interactiveHistories[id] = count;
        });
        m_dailyInteractiveRecordList = playerRadarData.historys;
    }

    public void RefreshCollectionData(IntIntMap costMap)
    {
        costMap.forEach((int costValueKey, int costValue) =>
        {
            m_interactiveHistories[costValueKey] = costValue;
        });
    }

    public bool SwitchScanMode(int scanMode, bool recordTime)
    {
        // The limit applies only when recordTime is true; a switch 7 seconds after the last one (5
        // s to 12 s) is rejected and nothing is sent.
        if (recordTime && Time.time - m_lastChangScanModeTime < 10)
        {
            return false;
        }

        if (recordTime)
        {
            m_lastChangScanModeTime = Time.time;
        }
        m_currentScanMode = scanMode;
        ((RadarRequest)RadarRequest.create(scanMode)).send();
        RadarActivityEvents.OnSwitchScanModeEvent.SafeInvoke(m_currentScanMode);
        return true;
    }
    
    /// <summary>
    /// Results are copied into one reused list, so listeners receive the same instance, which is
    /// cleared on the next scan.
    /// </summary>
    public void OnRadarScanResponse(SList<HRadarRoleSocialData> onRadarScanResult)
    {
        m_scanedPeopleList.Clear();
        onRadarScanResult.forEach((HRadarRoleSocialData onScanData) =>
        {
            m_scanedPeopleList.Add(onScanData);
        });
        RadarActivityEvents.OnRadarScanEvent.SafeInvoke(m_currentScanMode, m_scanedPeopleList);
    }

    private void OnInteractiveHistoryChange(int identifyID)
    {
        
    }

    public void OnGreetingResponse(ReplyRadarHelloResponse greetingResponse)
    {
        // Failed greetings change nothing; on success the collected identity's count starts at 0
        // if missing and is then increased by one.
        if (greetingResponse.result)
        {
            m_initiativeGreetingTimes = greetingResponse.helloRestCount;
            m_dailyInteractiveRecordList.add(greetingResponse.radarHistoryDO);

            if (!m_interactiveHistories.ContainsKey(greetingResponse.collectIdentity))
            {
                m_interactiveHistories.Add(greetingResponse.collectIdentity, 0);
            }
            m_interactiveHistories[greetingResponse.collectIdentity] = m_interactiveHistories[greetingResponse.collectIdentity] + 1;
            RadarActivityEvents.OnInteractiveResponseEvent.SafeInvoke(greetingResponse.rewardId, greetingResponse.radarHistoryDO);
        }
    }

    public void OnReceiveGreeting(RadarHistoryData receiveHistoryData, int passiveGreetingTimes)
    {
        m_passiveGreetingTimes = passiveGreetingTimes;
        m_dailyInteractiveRecordList.add(receiveHistoryData);
    }
    
    /// <summary>
    /// The page index must be an exchange config id, because the dictionary indexer throws for
    /// unknown keys. Every requirement's ExistCount is refreshed before returning, even after one
    /// fails; e.g. needing 3 of identity 5 with 2 collected gives false. The ref argument receives
    /// the cached list itself.
    /// </summary>
    public bool CanExchangeReward(int exchangePageIndex, ref List<ExchangeConfigMediator> exchangeConfigMediators)
    {
        if (m_exchangeMediatorDict == null)
        {
            m_exchangeMediatorDict = new Dictionary<int, List<ExchangeConfigMediator>>();
            InitialExchangeMediatorList();
        }
        var currentConfigMediator = m_exchangeMediatorDict[exchangePageIndex];
        bool isAblisToExchange = true;
        for (int i = 0; i < currentConfigMediator.Count; i++)
        {
            var exchangeConfigMediator = currentConfigMediator[i];
            exchangeConfigMediator.ExistCount = m_interactiveHistories.ContainsKey(exchangeConfigMediator.InteractiveIdentifyID) ? m_interactiveHistories[exchangeConfigMediator.InteractiveIdentifyID] : 0;
            if (!exchangeConfigMediator.CanExchange)
            {
                isAblisToExchange = false;
            }
        }
        exchangeConfigMediators = m_exchangeMediatorDict[exchangePageIndex];
        return isAblisToExchange;
    }

    /// <summary>
    /// One list per exchange entry, one mediator per need pair; Dictionary.Add would throw if two
    /// entries shared an id.
    /// </summary>
    private void InitialExchangeMediatorList()
    {
        foreach (GActivityRadarExchangeConfig item in GActivityRadarExchangeConfig.getGDic())
        {
            var configMediators = new List<ExchangeConfigMediator>();

            for (int i = 0; i < item.needs.Length; i++)
            {
                int interactiveIdentify = item.needs[i].key;
                int interactiveCount = item.needs[i].value;
                var exchangeMediator = new ExchangeConfigMediator();
                exchangeMediator.InteractiveIdentifyID = interactiveIdentify;
                exchangeMediator.InteractiveIdentityCount = interactiveCount;
                configMediators.Add(exchangeMediator);
            }
            m_exchangeMediatorDict.Add(item.id, configMediators);
        }
    }

    public string GetPlayerPortraitByPortraitID(int portraitID)
    {
        return GRoleSkinConfig.getG(1, portraitID).iconPath;
    }

    /// <summary>
    /// Walks the whole friend list without stopping early and returns true if any entry has the
    /// given player id.
    /// </summary>
    public bool IsFriend(long playerID)
    {
        bool isFriend = false;
        (HGameC.player.friend as HFriendPart).getHPartData().friends.forEachValue((FriendData friendData) =>
        {
            if (friendData.playerID == playerID)
            {
                isFriend = true;
            }
        });
        return isFriend;
    }
}
