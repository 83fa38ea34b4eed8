/*
 * Runs a piggy bank offer whose availability repeats in fixed cycles counted from a start time
 * held in the player's piggy part data: each cycle is piggyConsistTime seconds of open window
 * followed by piggyCoolTime seconds of cooldown. InitPiggyBankManager sets the cooldown span and a
 * one-time tips flag, then starts a one-second interval that counts down the current cycle and
 * raises tick and round-change events. Level rewards add scaled coins up to a cap, and a
 * successful purchase pays them out and zeroes the bank.
 */
using System;
using EngineCore;
using Game;
using GameLoader.Utils;
using ShineEngine;
using SGuideLine;
using UnityEngine;
using UnityEngine.UI;

public class PiggyBankManager:Singleton<PiggyBankManager>
{
    private int m_currentRound = 0;
    
    public class PiggyBankEvents
    {
        public static SafeAction OnPiggyBankRefresh;
        public static SafeAction<TimeSpan,bool> OnPiggyBankTickEvent;
        public static SafeAction OnPiggyBankRoundChanged;
    }

    private int _inIndex = -1;
    
    /// <summary>
    /// 10,000,000 ticks of 100 ns make one second; the countdown subtracts this on each tick.
    /// </summary>
    static public TimeSpan OneSecondTimeSpan = new TimeSpan(10000000);
    /// <summary>
    /// Cooldown length as a TimeSpan, filled from GGlobal.piggyCoolTime seconds during
    /// initialization.
    /// </summary>
    private static TimeSpan m_coolTimeSpan = new TimeSpan(0);
    
    private TimeSpan m_currentRoundTimeSpan;

    bool m_isInitialized = false;
    
    public const string PiggyTips = "PiggyTips";

    public bool IsNeedOpenPiggyTips;
    /// <summary>
    /// Runs once per instance because of m_isInitialized. The tips flag is true only when the save
    /// has no PiggyTips entry yet, and the entry is written immediately so later sessions get
    /// false.
    /// </summary>
    public void InitPiggyBankManager()
    {
        if (!m_isInitialized)
        {
            m_coolTimeSpan = new TimeSpan((long) (10000000L * GGlobal.piggyCoolTime));
            if (!HGameC.playerSave.hasString(PiggyTips))
            {
                IsNeedOpenPiggyTips = true;
                HGameC.playerSave.setString(PiggyTips,"1");
            }
            else
            {
                IsNeedOpenPiggyTips = false;
            }
            ResetPiggyBankTimer();
            m_isInitialized = true;
            HGameC.scene.isSceneID(2);
        }
    }
    
    //重置小猪银行计时，可以被强制重置
    public void ResetPiggyBankTimer()
    {
        // Recomputes the round and its remaining time from the current time; the interval is
        // registered only while _inIndex is -1, so repeated resets do not stack timers, and an
        // immediate tick pushes fresh values to listeners.
        m_currentRound = GetRoundByTime(DateControl.getTimeSeconds());
        m_currentRoundTimeSpan = GetRoundTimeSpan(DateControl.getTimeSeconds());
        if (_inIndex == -1)
        {
            _inIndex = TimeDriver.instance.setIntervalFixed(OnPiggyBankTick,1000);
        }
        OnPiggyBankTick();
    }
    
    /// <summary>
    /// When the countdown reaches zero or below, the round and remaining time are recomputed, the
    /// round-change event fires and the purchase flag is cleared. The bool sent with each tick is
    /// true while the remaining time exceeds the cooldown: with 600 s open and 300 s cooldown, 400
    /// s left is open and 200 s left is cooling.
    /// </summary>
    public void OnPiggyBankTick()
    {
        if ((int)m_currentRoundTimeSpan.TotalSeconds <= 0)
        {
            m_currentRoundTimeSpan = GetRoundTimeSpan(DateControl.getTimeSeconds());
            m_currentRound = GetRoundByTime(DateControl.getTimeSeconds());
            PiggyBankEvents.OnPiggyBankRoundChanged.SafeInvoke();
            //重置切后台是否点击购买
            PiggyBankData.isPurchased = false;
        }
        PiggyBankEvents.OnPiggyBankTickEvent.SafeInvoke(m_currentRoundTimeSpan, (m_currentRoundTimeSpan.TotalSeconds > GGlobal.piggyCoolTime));
        m_currentRoundTimeSpan  -= OneSecondTimeSpan;
    }

    /// <summary>
    /// Checks run in order and the first failing one returns false. At exactly the open level with
    /// no start time a refresh request is sent, yet this call still returns false. Example: start
    /// 1000, open 600, cooldown 300, now 2000 gives 1000 % 900 = 100, which is below 600, so the
    /// bank is open.
    /// </summary>
    public bool IsPiggyBankOpen
    {
        get 
        {
             if (!HGameC.player.func.isFunctionOpen(80))
             {
                 return false;
             }
             if (PiggyBankData.isPurchased)
             {
                 return false;
             }
            if (HGameC.purchase.HaveCacheOrder(22))
            {
                return false;
            }
            if (HGameC.playerUtil.GetPlayerLevel() < GGlobal.piggyOpenLv)
            {
                return false;
            }
            if (HGameC.playerUtil.GetPlayerLevel() == GGlobal.piggyOpenLv && PiggyBankData.startTime <= 0)
            {
                ((RefreshPiggyRequest) RefreshPiggyRequest.create()).send();
            }
            
            if (PiggyBankData.startTime <= 0)
            {
                return false;
            }
            
            var utcTime = DateControl.getTimeSeconds();

            var totalTime = GGlobal.piggyCoolTime + GGlobal.piggyConsistTime;
            if ((utcTime - PiggyBankData.startTime) % totalTime < GGlobal.piggyConsistTime)
            {
                return true;
            }
            
            return false;
        }
    }

    public bool IsPiggyFull => Singleton<PiggyBankManager>.Instance.PiggyBankData.accumulatedCoin >=
                               GGlobal.piggyMaxChargeNum;

    public void OnLevelPass(long reward)
    {
        if (IsPiggyBankOpen && HGameC.playerUtil.GetPlayerLevel() - GGlobal.piggyOpenLv >= 0)
        {
            // Coins are scaled and truncated to long, e.g. reward 100 with multiple 1.5 adds 150,
            // then clamped to the maximum.
            PiggyBankData.accumulatedCoin += (long) (reward * GGlobal.piggyCoinMultiple);
            
            if (PiggyBankData.accumulatedCoin >= GGlobal.piggyMaxChargeNum)
            {
                PiggyBankData.accumulatedCoin = GGlobal.piggyMaxChargeNum;
            }
            PiggyBankEvents.OnPiggyBankRefresh.SafeInvoke();
        }
    }

    /// <summary>
    /// Pays out the saved coins, empties the bank, and sets isPurchased, which keeps
    /// IsPiggyBankOpen false until the next round change clears it.
    /// </summary>
    public void OnBuyPiggyBankSuccessed()
    {
        GameC.player.role.addCurrency(1,PiggyBankData.accumulatedCoin,101);
        PiggyBankData.accumulatedCoin = 0;
        PiggyBankData.isPurchased = true;
    }

    public bool IsCanBuyPiggyBank => PiggyBankData.accumulatedCoin >= GGlobal.piggyChargeNum && !HGameC.purchase.HaveCacheOrder(22);

    public PiggyPartData PiggyBankData => HGameC.player.piggyBank.getHPartData();
    /// <summary>
    /// Fill ratio using float division, e.g. 250 of 1000 gives 0.25.
    /// </summary>
    public float CurrentCollectAmount => (float) PiggyBankData.accumulatedCoin / GGlobal.piggyMaxChargeNum;

    public int CurrentRound => m_currentRound;
    public TimeSpan GetPiggyBankRemainTimeSpan => m_currentRoundTimeSpan;

    /// <summary>
    /// Remaining open-window time; this is negative once the cycle has entered its cooldown.
    /// </summary>
    public TimeSpan GetValidRemainTimeSpan => m_currentRoundTimeSpan - m_coolTimeSpan;

    #region 时间计算相关方法

    /// <summary>
    /// Integer division gives the round index: start 1000, now 2000, cycle 900 gives round 1.
    /// </summary>
    private int GetRoundByTime(long utcTime)
    {
        long totalTime = GGlobal.piggyCoolTime + GGlobal.piggyConsistTime;
        return (int)((utcTime - PiggyBankData.startTime) / totalTime);
    }

    /// <summary>
    /// Round 1 with a 900-second cycle from start 1000 ends at (1 + 1) * 900 + 1000 = 2800.
    /// </summary>
    private long GetRoundEndTime(int round)
    {
        return (round + 1) * (GGlobal.piggyCoolTime + GGlobal.piggyConsistTime) + PiggyBankData.startTime;
    }

    private TimeSpan GetRoundTimeSpan(long utcTime)
    {
        int round = GetRoundByTime(utcTime);
        // Converts whole seconds left to ticks; for now 2000 and end 2800 that is 800 seconds.
        return new TimeSpan((GetRoundEndTime(round) - utcTime) * 10000000L);
    }

    public long GetEndTime()
    {
        int round = GetRoundByTime(DateControl.getTimeSeconds());
        return GetRoundEndTime(round);
    }

    
    #endregion
}
