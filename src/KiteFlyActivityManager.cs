/*
 * Tracks a kite-flying activity for the local player. A lazily created singleton registers player
 * event handlers when it is constructed, reads timing and the unlock level from activity config id
 * 10, and moves its status to Open or Close as those events arrive. The current step is not stored
 * here but read from and written to the player's kite part data, and every change goes through
 * ChangeStep, which also keeps the previous step and sets a save flag. A win moves the step up to
 * the configured maximum, a loss drops it to 0, and reward queries map the current step to a
 * reward config. RefreshActivityStatus has to run before m_maxStep, m_endTime and m_resetTime hold
 * real values.
 */
using UnityEngine;
using ShineEngine;

public class KiteFlyActivityManager
{
    private static KiteFlyActivityManager _instance;
    /// <summary>
    /// Created on first access, so the constructor's use of HGameC.player happens at that moment
    /// and the player object must already exist.
    /// </summary>
    public static KiteFlyActivityManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new KiteFlyActivityManager();
            }

            return _instance;
        }
    }



    

    /// <summary>
    /// Within this class m_isOpen is only ever set to None, Open or Close.
    /// </summary>
    public enum ActivityStatusEnum
    {
        PreOpen = 0,
        Open,
        WillClose,
        Close,
        None,
    }

    /// <summary>
    /// Stays None until a refresh or event opens the activity; every step and reward query below
    /// requires Open.
    /// </summary>
    private ActivityStatusEnum m_isOpen = ActivityStatusEnum.None;

    private int m_unLockLevel = -1;

    /// <summary>
    /// Public; holds the step that was current just before the latest ChangeStep call.
    /// </summary>
    public int m_lastStep = 0;

    /// <summary>
    /// Proxies the kite part's level: reads return 0 and writes are dropped while m_kitePart is
    /// null, i.e. before InitKiteFlyData has found part data.
    /// </summary>
    public int m_currentStep { get 
        {
            if (m_kitePart != null)
            {
                return m_kitePart.level;
            }
            return 0;

        } set {

            if (m_kitePart!=null)
            {
                m_kitePart.level = value;
            }
           

        
        }
    }



    


    

    private long m_startTime;
    private long m_endTime;
    private long m_resetTime;
    private long m_laseTime;
    /// <summary>
    /// Zero until RefreshActivityStatus runs, so before then AddStepNum clamps every step to 0
    /// (current 0 + 1 = 1, which exceeds 0, so the result is 0).
    /// </summary>
    private int m_maxStep = 0;


    public const string LocalKiteFlyActivityTime = "LocalKiteFlyActivityTime";
    public const string LastOpenTime = "LastOpenTime";

    private int m_levelListener = -1;

    private bool m_hasnewItem = false;

    private KitePartData m_kitePart;

    private int startTimeOutIndex = -1;
    private int endTimeOutIndex = -1;
    private int resetTimeOutIndex = -1;

    /// <summary>
    /// SyncStep receives the event payload; the other three handlers take no arguments.
    /// </summary>
    public KiteFlyActivityManager() 
    {
        HGameC.player.addListener(444, SyncStep);
        HGameC.player.addListener(40, ReflashActivity);
        HGameC.player.addListener(41, EndActivity);
        HGameC.player.addListener(412, ReflashLevel);
    }

    private void InitKiteFlyData() 
    {
        
        m_kitePart = HGameC.player.kite.getHPartData();
        if (m_kitePart != null) 
        {
            // Writes the part's own level back through ChangeStep, so the level is unchanged but
            // m_lastStep becomes equal to it and the animation flag in the save is set.
            ChangeStep(m_kitePart.level);
        }
        
    }





    /// <summary>
    /// Order matters: part data and the new-item flag are reset first, and if config 10 is absent
    /// the status becomes None and times, max step and unlock level keep their previous values.
    /// </summary>
    public void RefreshActivityStatus()
    {

        InitKiteFlyData();
        ResetNewItemFlag();

        


        long currentTime = HGameC.player.getTimeMillis();
        GActivityConfig timeData = GActivityConfig.getG(10);

        if (timeData == null)
        {
            m_isOpen = ActivityStatusEnum.None;
            return;
        }

        // The step cap equals the number of kite step entries; for example three entries give a
        // maximum step of 3.
        m_maxStep = GActivityKiteConfig.getGDic().Count;





        m_endTime = timeData.endTimeT.getNextTime();
       
        m_resetTime = timeData.resetTimeT.getNextTime();
        m_unLockLevel = timeData.openLevel;


        ReflashActivity();

    }



    /// <summary>
    /// Opens the activity and logs the start event at most once per reset period, using two save
    /// strings as memory.
    /// </summary>
    private void StartActivity() 
    {
        
        m_isOpen = ActivityStatusEnum.Open;
        startTimeOutIndex = -1;

        long UTCTime = HGameC.player.getTimeMillis();
        string channgedState = HGameC.playerSave.getString("kite_start");

        // A non-empty kite_start means a start was already logged; the event is repeated only once
        // the stored reset time has passed, and that time is then moved to the new m_resetTime.
        // For example stored 1000 and now 1500 logs again; an unparsable stored value logs nothing
        // and updates nothing.
        if (!string.Empty.Equals(channgedState))
        {
           
            string resetTimeStr = HGameC.playerSave.getString("kite_reset_time");
            long resetTime = 0;

            if (!string.Empty.Equals(resetTimeStr) && long.TryParse(resetTimeStr, out resetTime) && UTCTime > resetTime) 
            {
                HGameC.playerSave.setString("kite_reset_time", m_resetTime.ToString());

                GamePlus.Analysis.EventTracker
                .Instance()
                .Add("activity_config_id", 0)
                .Add("activity_scope", "2")
                .LogEvent("kite_start");
            }
        }
        else 
        {
            // First start ever: record the reset time, log, then set kite_start so later calls
            // take the branch above.
            HGameC.playerSave.setString("kite_reset_time", m_resetTime.ToString());

            GamePlus.Analysis.EventTracker
             .Instance()
             .Add("activity_config_id", 0)
             .Add("activity_scope", "2")
             .LogEvent("kite_start");
            HGameC.playerSave.setString("kite_start", "1");
        }
    }

    /// <summary>
    /// Acts only when the activity record exists and the player can no longer join; then the status
    /// becomes Close, the step goes to -1 and the finish event is logged. Otherwise nothing
    /// changes.
    /// </summary>
    private void EndActivity() 
    {
        if (HGameC.player.activity.getActivity(10) != null && !HGameC.player.hactivity.checkCanJoinActivityForG(10))
        {
            endTimeOutIndex = -1;
            m_isOpen = ActivityStatusEnum.Close;
            ResetStep();

            GamePlus.Analysis.EventTracker
            .Instance()
            .Add("activity_config_id", 0)
            .Add("activity_scope", "2")
            .LogEvent("kite_finish");
        }
        
    }

    private void ReflashActivity() 
    {  
        long currentTime = HGameC.player.getTimeMillis();
        CheckActivityIsOpen(currentTime);
    }

    /// <summary>
    /// Only ever opens: a false join check leaves the status as it was, and closing happens only in
    /// EndActivity.
    /// </summary>
    private void CheckActivityIsOpen(long currentTime) 
    {
        HGameC.player.activity.getActivity(10);
        GActivityConfig config = GActivityConfig.getG(10);

        if (HGameC.player.hactivity.checkCanJoinActivityForG(10)) 
        {
            StartActivity();
        }
        else 
        {
            return;
        }
    }

    private void ResetStep() 
    {
        ChangeStep(-1);
    }

    /// <summary>
    /// The previous value must be read through the property before the write; with no part data
    /// m_lastStep becomes 0 and the write is dropped, but the save flag is still set.
    /// </summary>
    private void ChangeStep(int step) 
    {
        m_lastStep = m_currentStep;
        m_currentStep = step;
        
        HGameC.playerSave.setString("kite_change_anim", "1");
    }

    private void RequestStep() 
    {
        int level = HGameC.player.kite.getHPartData().level;
        ChangeStep(level);
    }

    /// <summary>
    /// The payload must be a boxed int, since it is unboxed directly; a null payload is ignored.
    /// </summary>
    private void SyncStep(object obj)
    {
        if (obj == null)
            return;

        ChangeStep((int)obj);
    }



    /// <summary>
    /// Steps 0 and below map to -1, for example after ResetStep (-1) or a loss (0); positive steps
    /// read rewardId from that step's kite config.
    /// </summary>
    private int GetItemByStep(int step)
    {
        if (step <= 0) 
        {
            return -1;
        }
        return GActivityKiteConfig.getG(step).rewardId;

    }



    /// <summary>
    /// While already open this does nothing; otherwise it repeats the join check, so the activity
    /// can open when this event arrives.
    /// </summary>
    private void ReflashLevel() 
    {
        if (m_isOpen == ActivityStatusEnum.Open) 
        {
            return;
        }
        CheckActivityIsOpen(HGameC.player.getTimeMillis());
    }

    /// <summary>
    /// True only when the current activity type is not above 0 and the player's current map level
    /// config exists with useType 1; every reward query below is gated on it.
    /// </summary>
    private bool CheckNeedExcute()
    {
        int realLevel = HGameC.player.hrole.getNormalRealLevelLevel();
        GMapLevelConfig levelConfig = GMapLevelConfig.getG(HGameC.player.hrole.getNewAbnTestType(), realLevel);
        if (HGameC.player.hrole.getCurActivityType() > 0 || levelConfig == null || levelConfig.useType != 1)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Pure preview with no state change, clamped to the cap: with max 3, current 2 and num 5 the
    /// sum 7 becomes 3.
    /// </summary>
    private int AddStepNum(int num = 1) 
    {
        int step = m_currentStep + num;
        if (step > m_maxStep)
        {
            step = m_maxStep;
        }

        return step;
    }

    /// <summary>
    /// A loss always returns to step 0 whatever the current step is.
    /// </summary>
    private int ReduceStepNum()
    {

        return 0;

    }

    private void ReduceStep()
    {
        ChangeStep(ReduceStepNum());
    }

    private void AddStep() 
    {
        ChangeStep(AddStepNum());
    }

    public int GetStepCount()
    {
        return GActivityKiteConfig.getGDic().Count;
    }

    public bool HasNewItem => m_hasnewItem;

    public void ResetNewItemFlag() 
    {
        m_hasnewItem = false;
    }


    /// <summary>
    /// Opens the picnic UI at most once per calendar day while the activity is open. If the UI is
    /// already shown nothing is recorded; a missing or unparsable LastOpenTime leaves lastTime at
    /// 0, which is not the same day, so the UI opens.
    /// </summary>
    public void NeedOpenUI(bool needOpen)
    {
        if (needOpen == true)
        {

            if (m_isOpen == ActivityStatusEnum.Open)
            {

                //确认今天打开过(登录会请求一次打开UI，这里不用再打开)
                if (!HGameUI.picnic.isShow)
                {
                    long lastTime = 0;
                    if (HGameC.playerSave.hasString(LastOpenTime))
                    {
                        long.TryParse(HGameC.playerSave.getString(LastOpenTime), out lastTime);

                    }
                    if (TimeUtils.isSameDay(HGameC.player.getTimeMillis(), lastTime))
                    {
                        return;
                    }

                    HGameC.playerSave.setString(LastOpenTime, HGameC.player.getTimeMillis().ToString());
                    HGameUI.picnic.Open2();
                }

            }
        }
    }

    /// <summary>
    /// Ignored unless the activity is open. The new-item flag is set on a win only while the step
    /// is below 3, checked before the step changes (step 2 win sets it, then moves to 3), and a
    /// loss clears it. A win at step 3 or above leaves the flag unchanged.
    /// </summary>
    public void ReflashStep(bool isWin) 
    {
        
        if (m_isOpen != ActivityStatusEnum.Open)
        {
            return;
        }

        //确认开启，对下一个格子开启动画
        if (isWin == true && m_currentStep < 3)
        {
            m_hasnewItem = true;
        }

        if (isWin == false)
        {
            m_hasnewItem = false;
        }

        if (isWin)
        {
            AddStep();
        }
        else
        {
            ReduceStep();
        }
    }


    /// <summary>
    /// Returns the count of itemId in the current step's reward, taking the first matching entry; 0
    /// when not open, step is 0 or below, the map-level gate fails, the step has no config or the
    /// item is absent.
    /// </summary>
    public int IsContainItem(int itemId) 
    {

        if (m_isOpen != ActivityStatusEnum.Open || m_currentStep <= 0 || CheckNeedExcute() == false)
        {
            return 0;
        }

        GActivityKiteConfig activityKiteConfig = GActivityKiteConfig.getG(m_currentStep);
        if (activityKiteConfig == null)
        {
            return 0;
        }
        RewardConfig rewardConfig = RewardConfig.get(activityKiteConfig.rewardId);

        for (int i = 0; i < rewardConfig.items.Length; i++)
        {
            if (rewardConfig.items[i].key == itemId)
            {
                return rewardConfig.items[i].value;
            }
        }

        return 0;
    }


    /// <summary>
    /// During playback the recorded items are returned without any status check; otherwise null in
    /// the same cases where IsContainItem returns 0.
    /// </summary>
    public DIntData[] GetCurrentRewardItem() 
    {
        if (HGameC.cardRecord.IsPlayBack) 
        {
            return HGameC.cardRecord.KiteFlyProp;
        }

        if (m_isOpen != ActivityStatusEnum.Open || m_currentStep <= 0  || CheckNeedExcute() == false)
        {
            return null;
        }

        GActivityKiteConfig activityKiteConfig = GActivityKiteConfig.getG(m_currentStep);
        if (activityKiteConfig == null) 
        {
            return null;
        }
        RewardConfig rewardConfig = RewardConfig.get(activityKiteConfig.rewardId);


        return rewardConfig.items;
    }

    /// <summary>
    /// Returns the count of the first reward item whose first use action starts with the given
    /// type; items without config or use actions are skipped.
    /// </summary>
    public int GetKiteActivityFreeCount(int type) 
    {
        if (m_isOpen != ActivityStatusEnum.Open || m_currentStep <= 0 || CheckNeedExcute() == false)
        {
            return 0;
        }



        GActivityKiteConfig activityKiteConfig = GActivityKiteConfig.getG(m_currentStep);
        if (activityKiteConfig == null)
        {
            return 0;
        }
        RewardConfig rewardConfig = RewardConfig.get(activityKiteConfig.rewardId);

        for (int i = 0; i < rewardConfig.items.Length; i++)
        {
            GItemConfig items = GItemConfig.getG(rewardConfig.items[i].key);
            if (items != null && items.useActions.Length != 0 && items.useActions[0][0] == type)
            {
                return rewardConfig.items[i].value;
            }
        }

        return 0;
    }

    public long GetEndTime()
    {
        return m_endTime;
    }


    public KiteFlyData GetCurrentItem()
    {
        int currentStep = m_currentStep;
       
        return new KiteFlyData( GetItemByStep(currentStep),GetCurrentDes(currentStep));
    }
    //获取进度后的item
    public KiteFlyData GetCurrentItem(int step)
    {
        
        return new KiteFlyData(GetItemByStep(step), GetCurrentDes(step));
    }

    public KiteFlyData GetNextItem()
    {
        int nextStep = AddStepNum();
        return new KiteFlyData(GetItemByStep(nextStep), GetCurrentDes(nextStep));
    }

    /// <summary>
    /// Always previews step 3, whose description is empty because GetCurrentDes has no text for
    /// step 3.
    /// </summary>
    public KiteFlyData GetFinalItem()
    {
        int nextStep = 3;
        return new KiteFlyData(GetItemByStep(nextStep), GetCurrentDes(nextStep));
    }

    public KiteFlyData GetNextItemByNum(int num)
    {
        int nextStep = AddStepNum(num);
        return new KiteFlyData(GetItemByStep(nextStep), GetCurrentDes(nextStep));
    }

    /// <summary>
    /// ReduceStepNum always returns 0, so this yields reward id -1 with the step-0 description.
    /// </summary>
    public KiteFlyData GetLastItem()
    {
        
        int lastStep = ReduceStepNum();
        return new KiteFlyData(GetItemByStep(lastStep), GetCurrentDes(lastStep));
    }


    /// <summary>
    /// Steps 0 to 2 map to their text keys; -1, 3 and any other step give an empty string.
    /// </summary>
    private string GetCurrentDes(int step)
    {
        switch (step)
        {
            case -1:
                return string.Empty;
            case 0:
                return LanguageConfig.getText("activity_kite_1");
            case 1:
                return LanguageConfig.getText("activity_kite_2");
            case 2:
                return LanguageConfig.getText("activity_kite_3");
        }
        return string.Empty;
    }

    public bool ActivityIsOpen()
    {
        return m_isOpen == ActivityStatusEnum.Open;
    }
}

/// <summary>
/// A plain pair of reward id and description text, used by the preview methods above.
/// </summary>
public class KiteFlyData 
{
    public int rewardId;
    public string des;

    public KiteFlyData(int rewardId,string des) 
    {
        this.rewardId = rewardId;
        this.des = des;
    }
}
