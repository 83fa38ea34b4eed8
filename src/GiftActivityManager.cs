/*
 * Singleton that, after the player comes back from a battle, picks one eligible gift-bag activity
 * to show, cycling through them as more battles end on the same day. The constructor loads six
 * saved last-open timestamps into fields. OpenUI does the work and branches on the last scene.
 * From the main scene it resets a daily counter when the day changes. From a battle it increments
 * that counter, builds an ordered list of eligible activity IDs, and shows the entry at the
 * counter's previous value. NeedOpen and IsOneFirstOpen move a stored timestamp forward and save
 * it.
 */
using System;
using System.Collections.Generic;
using ShineEngine;
using TriPeaks.Global;

/// <summary>
/// 礼盒活动相关
/// </summary>
public class GiftActivityManager
{
    /// <summary>
    /// Created on the first Instance access, which also runs the constructor's load of saved
    /// timestamps.
    /// </summary>
    private static GiftActivityManager _instance;
    public static GiftActivityManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new GiftActivityManager();
            }
            return _instance;
        }
    }

    /// <summary>
    /// 礼包活动ID
    /// </summary>
    private const int ActivityGiftBagOne = 14;
    /// <summary>
    /// These activity IDs are used both for GActivityConfig lookups and as the UI type passed to
    /// showUIByType; display order comes from the order of checks in OpenUI, not from these
    /// numbers.
    /// </summary>
    private const int ActivityGiftBagTwo = 15;
    private const int ActivityGiftBagThree = 13;
    private const int ActivityGiftBagFour = 16;
    private const int ActivityGiftBagFive = 17;
    private const int ActivityGiftBagSix = 18;
    private const int ActivityGiftBagSeven = 19;

    /// <summary>
    /// 记录 最近打开时间 
    /// </summary>
    private long m_lastOpenTime1 = 0;
    /// <summary>
    /// In-memory timestamps in milliseconds, matched to the LastOpenTime keys by their number
    /// suffix; each stays 0 when nothing has been saved.
    /// </summary>
    private long m_lastOpenTime2 = 0;

    private long m_lastOpenTime3 = 0;
    private long m_lastOpenTime4 = 0;
    private long m_lastOpenTime5 = 0;
    private long m_lastOpenTime6 = 0;

    /// <summary>
    /// 记录 最近打开时间 LocalGiftActivityX
    /// </summary>
    public const string LastOpenTime1 = "LocalGiftActivity1";
    public const string LastOpenTime2 = "LocalGiftActivity2";
    public const string LastOpenTime3 = "LocalGiftActivity3";
    public const string LastOpenTime4 = "LocalGiftActivity4";
    public const string LastOpenTime5 = "LocalGiftActivity5";
    public const string LastOpenTime6 = "LocalGiftActivity6";


    public GiftActivityManager()
    {
        // Saved values are read once per instance, so later changes to the save are seen here only
        // through NeedOpen or IsOneFirstOpen.
        CheckIsOpen();
    }

    /// <summary>
    /// If the key is missing, the field keeps its current value; if the stored text is not a valid
    /// long, TryParse writes 0 into it.
    /// </summary>
    private void GetLocalTime(ref long lastTime, string str)
    {
        if (HGameC.playerSave.hasString(str))
        {
            long.TryParse(HGameC.playerSave.getString(str), out lastTime);
        }
    }

    private void CheckIsOpen()
    {
        GetLocalTime(ref m_lastOpenTime1, LastOpenTime1);
        GetLocalTime(ref m_lastOpenTime2, LastOpenTime2);

        GetLocalTime(ref m_lastOpenTime3, LastOpenTime3);
        GetLocalTime(ref m_lastOpenTime4, LastOpenTime4);

        GetLocalTime(ref m_lastOpenTime5, LastOpenTime5);
        GetLocalTime(ref m_lastOpenTime6, LastOpenTime6);
    }

    public void OpenUI(bool isForce = false)
    {     
        // When offline, nothing is shown and the daily counter is left unchanged.
        if (!HGameC.player.hsystem.checkOnline(false))
        {
            return;
        }

        int openCount = 0;

        // Coming from the main scene only maintains the counter: on the first such call of a new
        // day, the counter is reset to "0" and the date is stored. No UI is ever shown on this
        // path.
        if (HGameC.scene.GetLastScene() == SceneType.SCENE_MAIN)
        {
            long currentTimeMillis = HGameC.player.getTimeMillis();
            long lastSceneTime = HGameC.playerSave.getStringLong("activityOpenTime");
            // 判断是否为同一天
            bool isSameDay = TimeUtils.isSameDay(currentTimeMillis, lastSceneTime);
   
            if (!isSameDay)
            {
                HGameC.playerSave.setStringLong("activityOpenTime", currentTimeMillis);
                HGameC.playerSave.setString("activityOpen", 0.ToString());
            }

            return;
        }

        if (HGameC.scene.GetLastScene() == SceneType.SCENE_BATTLE)
        {
            // A missing or non-numeric counter counts as 0.
            if (!int.TryParse(HGameC.playerSave.getString("activityOpen"), out openCount))
            {
                openCount = 0;
            }
            // The saved counter goes up by one, but openCount keeps the old value and is used as
            // the index below: the first battle of a day shows uiList[0], the second shows
            // uiList[1], and so on.
            HGameC.playerSave.setString("activityOpen", (openCount + 1).ToString());
        }
        else
        {
            return;
        }

        GActivityConfig open3Config = GActivityConfig.getG(ActivityGiftBagThree); // 升级礼包

        GActivityConfig open4Config = GActivityConfig.getG(ActivityGiftBagFour); // 限时汉尼拔
        GActivityConfig open5Config = GActivityConfig.getG(ActivityGiftBagFive); // 奔赴前程
        GActivityConfig open6Config = GActivityConfig.getG(ActivityGiftBagSix); // 首充6元

        long new1 = open3Config.sortIndex;

        // Candidates are appended in a fixed priority order: 17, 15, 14, 13, 16, 18, 19.
        var uiList = new List<int>();
        int currentLevel = HGameC.player.hrole.getHPartData().levelLevel;

        // An activity is added only if the player can join it and its tool's CheckTimesIsZero
        // returns true for that activity's config list.
        if (HGameC.player.hactivity.checkCanJoinActivityForG(ActivityGiftBagFive))
        {

            OperationsActivity1Tool tools = HGameC.player.hfunc.getOperationsActivity1Tool((int)FunctionType.ActivityGiftBagFive);
            SList<GOperationsActivity1Config> configList = GOperationsActivity1Config.getOperationsActivityList((int)FunctionType.ActivityGiftBagFive);
            if (tools.CheckTimesIsZero(configList))
            {
                uiList.Add(ActivityGiftBagFive);
            }
        }

        GActivityConfig.getG(ActivityGiftBagTwo);

        if (HGameC.player.hactivity.checkCanJoinActivityForG(ActivityGiftBagTwo))
        {

            OperationsActivity1Tool tools = HGameC.player.hfunc.getOperationsActivity1Tool((int)FunctionType.ActivityGiftBagTwo);
            SList<GOperationsActivity1Config> configList = GOperationsActivity1Config.getOperationsActivityList((int)FunctionType.ActivityGiftBagTwo);
            if (tools.CheckTimesIsZero(configList))
            {
                uiList.Add(ActivityGiftBagTwo);
            }
        }

        GActivityConfig.getG(ActivityGiftBagOne);
        if (HGameC.player.hactivity.checkCanJoinActivityForG(ActivityGiftBagOne))
        {
            OperationsActivity1Tool tools = HGameC.player.hfunc.getOperationsActivity1Tool((int)FunctionType.ActivityGiftBagOne);
            SList<GOperationsActivity1Config> configList = GOperationsActivity1Config.getOperationsActivityList((int)FunctionType.ActivityGiftBagOne);
            if (tools.CheckTimesIsZero(configList))
            {
                uiList.Add(ActivityGiftBagOne);
            }
        }

        // 升级礼包
        if (HGameC.player.hactivity.checkCanJoinActivityForG(ActivityGiftBagThree))
        {

            OperationsActivity1Tool tools = HGameC.player.hfunc.getOperationsActivity1Tool((int)FunctionType.ActivityGiftBagThree);
            SList<GOperationsActivity1Config>  configList = GOperationsActivity1Config.getOperationsActivityList((int)FunctionType.ActivityGiftBagThree);
            if (tools.CheckTimesIsZero(configList))
            {
                uiList.Add(ActivityGiftBagThree);
            }
        }

        // 限时汉尼拔
        if (HGameC.player.hactivity.checkCanJoinActivityForG(ActivityGiftBagFour))
        {

            OperationsActivity1Tool tools = HGameC.player.hfunc.getOperationsActivity1Tool((int)FunctionType.ActivityGiftBagFour);
            SList<GOperationsActivity1Config> configList = GOperationsActivity1Config.getOperationsActivityList((int)FunctionType.ActivityGiftBagFour);
            if (tools.CheckTimesIsZero(configList))
            {
                uiList.Add(ActivityGiftBagFour);
            }
        }

        // 首充6元
        if (HGameC.player.hactivity.checkCanJoinActivityForG(ActivityGiftBagSix))
        {

            OperationsActivity1Tool tools = HGameC.player.hfunc.getOperationsActivity1Tool((int)FunctionType.ActivityGiftBagSix);
            SList<GOperationsActivity1Config> configList = GOperationsActivity1Config.getOperationsActivityList((int)FunctionType.ActivityGiftBagSix);
            if (tools.CheckTimesIsZero(configList))
            {
                uiList.Add(ActivityGiftBagSix);
            }
        }


        // 建设基地送限定英雄
        if (HGameC.player.hactivity.checkCanJoinActivityForG(ActivityGiftBagSeven))
        {
            OperationsActivity1Tool tools = HGameC.player.hfunc.getOperationsActivity1Tool((int)FunctionType.ActivityGiftBagSeven);
            SList<GOperationsActivity1Config> configList = GOperationsActivity1Config.getOperationsActivityList((int)FunctionType.ActivityGiftBagSeven);
            if (tools.CheckTimesIsZero(configList))
            {
                uiList.Add(ActivityGiftBagSeven);
            }
        }


        // Example: with three eligible activities, counter values 0, 1 and 2 each show one of
        // them. From 3 on, nothing is shown until a new-day visit to the main scene resets the
        // counter. The list is rebuilt on every call, so a change in eligibility shifts which
        // activity an index selects.
        if (openCount < uiList.Count)
        {

            // The activity ID and its config's functionID are passed to the UI system.
            HGameC.ui.showUIByType(UIShowType.Common, uiList[openCount], GActivityConfig.getG(uiList[openCount]).functionID);

        }
        else
        {
            var num = openCount;
            var count = uiList.Count;
        }
    }


    /// <summary>
    /// 判断今天是否首次打开，是则记录本次打开时间
    /// </summary>
    /// <param name="lastTime"></param>
    /// <param name="str"></param>
    private bool NeedOpen(ref long lastTime, string str)
    {
        // Returns true at most once per calendar day for each key. It records the current time
        // both in the field and as a decimal string in the save, which is the format GetLocalTime
        // reads back.
        long currentTimeMillis = HGameC.player.getTimeMillis();
        bool isSameDay = TimeUtils.isSameDay(currentTimeMillis, lastTime);
        if (isSameDay)
        {
            return false;
        }


        lastTime = currentTimeMillis;
        HGameC.playerSave.setString(str, lastTime.ToString());

        return true;
    }

    /// <summary>
    /// 首充6元商店单独逻辑
    /// </summary>
    private bool IsOneFirstOpen(int id, ref long lastTime, string str)
    {
        // The target time is the next occurrence of the activity's end time. If the stored time is
        // earlier, it is advanced to that target, saved, and the method returns true. Example:
        // with lastTime 0 and endTime 1000, the first call returns true and sets lastTime to 1000;
        // later calls return false until the computed endTime becomes greater than 1000.
        long endTime = GActivityConfig.getG(id).endTimeT.getNextTime();
        if (lastTime < endTime)
        {
            lastTime = endTime;
            HGameC.playerSave.setString(str, endTime.ToString());

            return true;
        }

        return false;
    }
}
