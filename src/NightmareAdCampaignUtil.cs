/*
 * Runs a per-player sequence that gives nightmare levels to players who came in through a campaign
 * keyword type. Progress is stored as JSON under a keep-string key. The singleton checks function
 * 700, the keyword config and the account creation date, then loads or creates
 * NightmareAdCampaignInfo. Its Status moves from 1 (first continuous run) to 2 (staged
 * after-triggers) to 3 (done). CheckFirstContinuousLevel and CheckAfterTriggerLevel each pick a
 * nightmare id, avoiding earlier picks until the pool is used up, and hand it to
 * CardConditionUtil; FinishedNightmare moves the state on after each clear. While in status 1 at
 * normal level 1, the map scene highlights or opens the nightmare entry.
 */
using System;
using System.Collections.Generic;
using ShineEngine;
using UnityEngine;

public class NightmareAdCampaignUtil
{
    public HPlayer hme
    {
        get { return HGameC.player; }
    }

    /// <summary>
    /// Keep-string key that holds the JSON form of _adCampaignInfo.
    /// </summary>
    private const string NightmareAdCampaignInfoKey = "NightmareAdCampaignInfo";

    /// <summary>
    /// If any value is stored under this key, checkNightmareAdCampaignCondition stops early; this
    /// file only reads it.
    /// </summary>
    private const string NightmareAdCampaignKeyWorldType = "NightmareAdCampaignKeyWorldType";

    /// <summary>
    /// Null until checkNightmareAdCampaignCondition passes all its checks, because that method
    /// nulls it first. FinishedNightmare and CheckIsStatus check for null before using it.
    /// </summary>
    private NightmareAdCampaignInfo _adCampaignInfo;

    /// <summary>
    /// Scratch list refilled by RefreshRandomNightmareId and passed to RandomNightmareId as the
    /// exclusion list.
    /// </summary>
    private SList<int> _tempNightmareIds = new SList<int>();

    /// <summary>
    /// Handle of the pending highlight timeout, or -1 when there is none.
    /// </summary>
    private int _highLightTimeKey = -1;

    /// <summary>
    /// 标志噩梦新手引导是否完成
    /// </summary>
    private bool _isFirstTriggerComplete;

    #region 初始

    private NightmareAdCampaignUtil()
    {
        Init();
    }

    private static NightmareAdCampaignUtil instance;

    public static NightmareAdCampaignUtil Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new NightmareAdCampaignUtil();
            }

            return instance;
        }
    }

    void Init()
    {
    }

    #endregion

    #region ScreenHideOver

    /// <summary>
    /// Runs only on the map scene, in first-trigger status, while the saved game_start_state is
    /// false. With at most one id drawn, it either enters the nightmare level directly (config
    /// isStartGame 1), or schedules a highlight and clears NightmareEnterLevelShowKey if that key
    /// holds text, or otherwise opens the entry UI. With more ids drawn, it only schedules the
    /// highlight.
    /// </summary>
    void OnLoadScreenHideOver()
    {
        if (!HGameC.scene.isSceneID(SceneType.Map, false))
        {
            return;
        }

        bool isStart = HGameC.playerSave.getBool("game_start_state");
        if (CheckIsFirstTriggerStatus() && !isStart)
        {
            // Cancels any earlier pending highlight so only one is scheduled.
            CloseTimeKey();
            if (_adCampaignInfo.ContinuousLevels.Count <= 1)
            {
                if (GAdCampaignKeywordConfig.getG(_adCampaignInfo.KeyWorldType).isStartGame == 1)
                {
                    int id = Singleton<CardConditionUtil>.Instance.getNightmareId();
                    hme.hrole.EnterNightmareLevel(id, false, true);
                }
                else if (!string.IsNullOrEmpty(GameC.playerSave.getString("NightmareEnterLevelShowKey")))
                {
                    _highLightTimeKey = TimeDriver.instance.setTimeOut(() =>
                    {
                        HGameC.tutorial.func_SetNewHighLight(GuideArrowEvent.Wzh_ClickEnterNightmarePop,
                            "");
                    }, 1000);
                    
                    // Cleared right away, so the highlight path is taken only once for each stored
                    // value.
                    GameC.playerSave.setString("NightmareEnterLevelShowKey", "");
                }
                else
                {
                    HGameUI.nightmareEnterLevel.Open();
                }
            }
            else
            {
                _highLightTimeKey = TimeDriver.instance.setTimeOut(() =>
                {
                    HGameC.tutorial.func_SetNewHighLight(GuideArrowEvent.Wzh_ClickEnterNightmarePop,
                        "");
                }, 1000);
            }
        }
    }

    /// <summary>
    /// Same checks as OnLoadScreenHideOver, but this one always just schedules the highlight 1000
    /// units later.
    /// </summary>
    void OnLevelScreenHideOver()
    {
        if (!HGameC.scene.isSceneID(SceneType.Map, false))
        {
            return;
        }

        bool isStart = HGameC.playerSave.getBool("game_start_state");
        if (CheckIsFirstTriggerStatus() && !isStart)
        {
            CloseTimeKey();
            _highLightTimeKey = TimeDriver.instance.setTimeOut(() =>
            {
                HGameC.tutorial.func_SetNewHighLight(GuideArrowEvent.Wzh_ClickEnterNightmarePop,
                    "");
            }, 1000);
        }
    }

    #endregion

    /// <summary>
    /// 调试输出
    /// </summary>
    /// <param name="message"></param>
    public void TestLog(string message)
    {
        Ctrl.localLog("<color=#ffff00>噩梦关广告渠道-" + message + "</color>");
    }

    /// <summary>
    /// 保存数据
    /// </summary>
    private void SaveCardNumPortal()
    {
        TestLog(_adCampaignInfo.ToString());
        // Saves the whole info object as JSON with JsonUtility, replacing the previous stored
        // value.
        string configStr = JsonUtility.ToJson(_adCampaignInfo);
        hme.hsystem.saveKeepStringOffLine(NightmareAdCampaignInfoKey, configStr);
    }

    /// <summary>
    /// 获取广告渠道Key
    /// </summary>
    public void RefreshRequest()
    {
        // Loads the info from storage, or starts a new one with default fields: Status 0,
        // KeyWorldType 0 and null lists. CheckFirstContinuousLevel then sees KeyWorldType 0 and
        // sets it up.
        string configStr = ((Player) hme).system.getKeepString(NightmareAdCampaignInfoKey);
        if (string.IsNullOrEmpty(configStr))
        {
            _adCampaignInfo = new NightmareAdCampaignInfo();
        }
        else
        {
            _adCampaignInfo = JsonUtility.FromJson<NightmareAdCampaignInfo>(configStr);
        }
    }

    #region 检测条件

    /// <summary>
    /// 条件是否匹配
    /// </summary>
    /// <param name="isLogin">是否是启动App</param>
    public void checkNightmareAdCampaignCondition(bool isLogin = false)
    {
        // 条件：功能开启，玩家等级
        if (!((Player) hme).func.isFunctionOpen(700))
        {
            Ctrl.localLog("噩梦_广告渠道功能未开启");
            return;
        }

        // Cleared before the remaining checks, so any early return below leaves no active record:
        // FinishedNightmare and the status checks then do nothing.
        _adCampaignInfo = null;

        // 检测有没有通关的
        if (!string.IsNullOrEmpty(hme.hsystem.getKeepString(NightmareAdCampaignKeyWorldType)))
        {
            return;
        }

        // 0 means there is no campaign source.
        int campaignKeyWorldType = hme.hrole.getCampaignKeyWorldType();

        // 流量来源ID不存在 则不做后续判断
        if (campaignKeyWorldType == 0)
        {
            return;
        }

        if (isLogin)
        {
            // At app start, only players whose normal level is at most 1 go on.
            int normalLv = hme.hrole.getNormalLeveLevel();
            Ctrl.localLog("当前等级:" + normalLv);
            //普通关卡进度超过1，不做任何操作
            if (normalLv > 1)
            {
                return;
            }
        }

        GAdCampaignKeywordConfig gAdCampaignKeywordConfig =
            GAdCampaignKeywordConfig.getG(campaignKeyWorldType);
        if (gAdCampaignKeywordConfig == null)
        {
            Ctrl.localLog("不存在的 噩梦_广告渠道 id:" + campaignKeyWorldType);
            return;
        }

        // 账户创建时间要大于配置时间
        long curCreateDateT = ((Player) hme).system.getPartData().createDate.getTimeMillis();
        // The account creation time in milliseconds must not be earlier than the config's
        // next-time value.
        long condition_createDateT = gAdCampaignKeywordConfig.activeCreateDateT.getNextTime();
        if (curCreateDateT < condition_createDateT)
        {
            Ctrl.localLog("用户注册生效日期不满足");
            return;
        }

        //刷新请求
        RefreshRequest();
        // 检测是否需要触发连续弹窗序列
        CheckFirstContinuousLevel(campaignKeyWorldType);
    }

    /// <summary>
    /// 完成一次噩梦
    /// </summary>
    public void FinishedNightmare()
    {
        // Status 3 ends everything. In status 1, the first run ends once enough ids are drawn;
        // CheckFirstContinuousLevel is still called, and after FirstEnd it returns at its status
        // check. Status 0 retries the first run with the current keyword type. Any other status
        // goes to the after-trigger stages with isFinish set to true.
        if (_adCampaignInfo == null)
        {
            return;
        }

        if (_adCampaignInfo.Status == 3)
        {
            return;
        }

        GAdCampaignKeywordConfig gAdCampaignKeywordConfig
            = GAdCampaignKeywordConfig.getG(_adCampaignInfo.KeyWorldType);

        // 检测是否结束触发
        if (_adCampaignInfo.Status == 1)
        {
            if (_adCampaignInfo.ContinuousLevels.Count >= gAdCampaignKeywordConfig.continuousLevels)
            {
                FirstEnd();
            }

            CheckFirstContinuousLevel(_adCampaignInfo.KeyWorldType);
        }
        else if (_adCampaignInfo.Status == 0)
        {
            CheckFirstContinuousLevel(hme.hrole.getCampaignKeyWorldType());
        }
        else
        {
            CheckAfterTriggerLevel(true);
        }
    }

    /// <summary>
    /// 检测首次触发
    /// </summary>
    private void CheckFirstContinuousLevel(int keyWorldType)
    {
        // 如果有剩余的噩梦关，这等待通关之后再做改动
        if (Singleton<CardConditionUtil>.Instance.hasNightmareLevel())
            return;

        // Nothing is drawn while CardConditionUtil still holds a nightmare level. A new record is
        // set up on first use with status 1 and empty lists.
        if (_adCampaignInfo.KeyWorldType == 0)
        {
            _adCampaignInfo.KeyWorldType = keyWorldType;
            _adCampaignInfo.Status = 1;
            _adCampaignInfo.ContinuousLevels = new List<int>();
            _adCampaignInfo.AfterTriggerNums = new List<int>();
            _adCampaignInfo.RandomTriggerLevels = new List<int>();
        }

        GAdCampaignKeywordConfig gAdCampaignKeywordConfig
            = GAdCampaignKeywordConfig.getG(_adCampaignInfo.KeyWorldType);

        if (gAdCampaignKeywordConfig == null)
        {
            Ctrl.localLog("不存在的 噩梦_广告渠道 id:" + _adCampaignInfo.KeyWorldType);
            return;
        }

        if (!CheckIsStatus(1))
        {
            return;
        }

        // continuousLevels is the length of the first run. Example: with 3, draws take the count
        // from 0 to 3, and the next call ends the run through FirstEnd instead of drawing.
        if (_adCampaignInfo.ContinuousLevels.Count >= gAdCampaignKeywordConfig.continuousLevels)
        {
            FirstEnd();
            return;
        }

        int nId = 0;
        // The first draw uses the fixed id from CheckNightmareAdCampaign. Later draws are random
        // within the config's nightmareType, excluding ids already in RandomTriggerLevels.
        if (_adCampaignInfo.ContinuousLevels.Count == 0)
        {
            nId = CheckNightmareAdCampaign();
        }
        else
        {
            //Refresh
            RefreshRandomNightmareId(gAdCampaignKeywordConfig.nightmareType);
            nId = RandomNightmareId(_tempNightmareIds, gAdCampaignKeywordConfig.nightmareType);
        }

        // An id of 0 or less means nothing is drawn or saved; CheckNightmareAdCampaign returns -1
        // when there is no source.
        if (nId > 0)
        {
            TestLog("触发广告渠道来源 噩梦关id " + nId);
            _adCampaignInfo.ContinuousLevels.Add(nId);
            _adCampaignInfo.RandomTriggerLevels.Add(nId); // 随机表更新
            SaveCardNumPortal();

            // The after-trigger path passes false here instead of true.
            Singleton<CardConditionUtil>.Instance.saveNightmareLevel(nId, true);

            GGameNightmareConfig gGameNightmareConfig = GGameNightmareConfig.getG(nId);
            if (gGameNightmareConfig != null)
            {
                // A bundleId above 0 calls checkDelayHotfix for that level's bundle.
                if (gGameNightmareConfig.bundleId > 0)
                    GameC.resourceInfo.checkDelayHotfix(gGameNightmareConfig.bundleId);
            }
        }
    }

    /// <summary>
    /// 刷新已随机的噩梦关数据
    /// </summary>
    /// <param name="nightmareType"></param> 噩梦难度
    private void RefreshRandomNightmareId(int nightmareType)
    {
        //check
        SList<int> worldList = GGameNightmareConfig.TypeNightmareDic.get(nightmareType);

        // Once as many ids have been drawn as the pool holds, the history is cleared and the cycle
        // starts again. Example: with a pool of 4 and 4 drawn, the list is cleared and the next
        // draw can pick any of the 4.
        if (_adCampaignInfo.RandomTriggerLevels.Count >= worldList.Count)
        {
            _adCampaignInfo.RandomTriggerLevels.Clear();
        }

        _tempNightmareIds.clear();
        for (int i = 0; i < _adCampaignInfo.RandomTriggerLevels.Count; i++)
        {
            _tempNightmareIds.add(_adCampaignInfo.RandomTriggerLevels[i]);
        }
    }

    /// <summary>
    /// 检测首次触发结束后触发
    /// </summary>
    public void CheckAfterTriggerLevel(bool isFinish = false)
    {
        // 如果有剩余的噩梦关，这等待通关之后再做改动
        if (Singleton<CardConditionUtil>.Instance.hasNightmareLevel())
            return;

        // Runs only in status 2 and, like the first run, waits while a nightmare level is pending.
        if (!CheckIsStatus(2))
        {
            return;
        }

        GAdCampaignKeywordConfig gAdCampaignKeywordConfig
            = GAdCampaignKeywordConfig.getG(_adCampaignInfo.KeyWorldType);

        if (gAdCampaignKeywordConfig == null)
        {
            Ctrl.localLog("不存在的 噩梦_广告渠道 id:" + _adCampaignInfo.KeyWorldType);
            return;
        }

        // With no stages configured, the sequence ends at once.
        if (gAdCampaignKeywordConfig.afterTriggerLevels.Length == 0)
        {
            AfterEnd();
            return;
        }

        // AfterTriggerNums holds one draw count per stage. Its length is the current stage,
        // counted from 1, and afterTriggerLevels[i] is the quota of stage i+1. An empty list
        // starts stage 1 at 0.
        int curAfter = _adCampaignInfo.AfterTriggerNums.Count;
        int curNums = 0;
        if (curAfter == 0)
        {
            curAfter++;
            _adCampaignInfo.AfterTriggerNums.Add(0);
        }

        curNums = _adCampaignInfo.AfterTriggerNums[curAfter - 1];
        // 当前阶段是否达到了最后一阶段
        if (curAfter < gAdCampaignKeywordConfig.afterTriggerLevels.Length)
        {
            if (curNums >= gAdCampaignKeywordConfig.afterTriggerLevels[curAfter - 1])
            {
                // After a finished nightmare, if the current stage's quota is already met, nothing
                // is drawn and no stage opens; a later call without isFinish moves on.
                if (isFinish)
                {
                    return;
                }

                // 进入下一阶段
                _adCampaignInfo.AfterTriggerNums.Add(0);
                curAfter++;
                curNums = 0;
            }
        }
        else
        {
            if (curNums >= gAdCampaignKeywordConfig.afterTriggerLevels[curAfter - 1])
            {
                AfterEnd();
                return;
            }
        }

        TestLog("首次后触发 当前阶段：" + curAfter + "，当前阶段数量：" + curNums);

        //Refresh
        RefreshRandomNightmareId(gAdCampaignKeywordConfig.nightmareType);
        int nId = RandomNightmareId(_tempNightmareIds, gAdCampaignKeywordConfig.nightmareType);

        if (nId > 0)
        {
            TestLog("首次后触发 噩梦关id " + nId);
            _adCampaignInfo.RandomTriggerLevels.Add(nId); // 随机表更新
            // The stage count goes up only when an id is drawn. The save at the end runs in any
            // case, which also stores a newly opened stage.
            _adCampaignInfo.AfterTriggerNums[curAfter - 1] = curNums + 1;
            Singleton<CardConditionUtil>.Instance.saveNightmareLevel(nId, false);

            GGameNightmareConfig gGameNightmareConfig = GGameNightmareConfig.getG(nId);
            if (gGameNightmareConfig != null)
            {
                if (gGameNightmareConfig.bundleId > 0)
                    GameC.resourceInfo.checkDelayHotfix(gGameNightmareConfig.bundleId);
            }
        }

        SaveCardNumPortal();
    }

    /// <summary>
    /// 首次连续触发结束
    /// </summary>
    private void FirstEnd()
    {
        // Read before the status change, because CheckIsFirstTriggerStatus needs status 1. If the
        // player was still at normal level 1, CheckFirstTrigger later restarts the normal game
        // guide.
        bool isFirst = CheckIsFirstTriggerStatus();
        _adCampaignInfo.Status = 2;
        TestLog("噩梦关首次连续触发完成");

        if (isFirst)
        {
            _isFirstTriggerComplete = true;
            TestLog("到大厅需要重新开始引导!");
        }

        SaveCardNumPortal();
    }

    /// <summary>
    /// 结束
    /// </summary>
    private void AfterEnd()
    {
        // With status 3, FinishedNightmare returns early and neither draw path accepts the record.
        _adCampaignInfo.Status = 3;
        TestLog("结束了");
        SaveCardNumPortal();
    }

    /// <summary>
    /// 随机噩梦关卡
    /// </summary>
    /// <param name="exIds">排除的id列表</param>
    /// <param name="nightmareType">噩梦的难度</param>
    /// <returns></returns>
    private int RandomNightmareId(SList<int> exIds, int nightmareType)
    {
        // If the exclusion list is as large as the pool, it picks any pool id, so repeats are
        // possible. Otherwise it picks at random among the ids not excluded.
        SList<int> worldList = GGameNightmareConfig.TypeNightmareDic.get(nightmareType);
        if (exIds.Count >= worldList.Count)
        {
            int rIndex1 = MathUtils.randomInt(worldList.Count);
            return worldList[rIndex1];
        }

        var noExIds = new SList<int>();
        for (int i = 0; i < worldList.Count; i++)
        {
            if (!exIds.contains(worldList[i]))
            {
                noExIds.add(worldList.get(i));
            }
        }

        int rIndex = MathUtils.randomInt(noExIds.Count);

        return noExIds[rIndex];
    }

    #endregion

    #region 首次会触发固定关卡

    /// <summary>
    /// 是否是首次触发状态
    /// </summary>
    /// <returns>是首次触发状态返回true</returns>
    public bool CheckIsFirstTriggerStatus()
    {
        // True only in status 1 while the player's normal level is exactly 1.
        if (!CheckIsStatus(1))
        {
            return false;
        }

        if (hme.hrole.getNormalLeveLevel() == 1)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 噩梦广告渠道
    /// </summary>
    /// <returns>噩梦关id</returns>
    private int CheckNightmareAdCampaign()
    {
        //单个id无渠道
        // 获取噩梦关的id
        int param = 0;
        // A non-zero global default id takes priority over the per-keyword param. With a default
        // of 0 and no campaign source, the result is -1.
        int nightmareId = GGlobal.nightmareId_adCampaign_default;
        if (nightmareId == 0)
        {
            int campaignKeyWorldType = hme.hrole.getCampaignKeyWorldType();

            if (campaignKeyWorldType == 0)
            {
                return -1;
            }

            param = GAdCampaignKeywordConfig.getG(campaignKeyWorldType).param;
        }
        else
        {
            param = nightmareId;
        }

        return param;
    }

    #endregion

    #region 高亮

    public void CloseHighLight()
    {
        // Cancels a pending highlight, then calls func_ShowOrHideUIByName with an empty name and
        // false.
        CloseTimeKey();
        HGameC.tutorial.func_ShowOrHideUIByName("", false);
    }

    private void CloseTimeKey()
    {
        // Any handle above 0 is treated as live; afterwards the field goes back to -1.
        if (_highLightTimeKey > 0)
        {
            TimeDriver.instance.clearTimeOut(_highLightTimeKey);
            _highLightTimeKey = -1;
        }
    }

    #endregion

    #region 新手引导

    /// <summary>
    /// 检测首次引导,弹出入场界面，从大厅页面返回的就开始引导
    /// </summary>
    public void CheckFirstTrigger()
    {
        // In first-trigger status the game-outer UI enters the first nightmare. Otherwise, if
        // FirstEnd recorded a finished first run and the scene is the map, it starts the game
        // guide, leaves the first-nightmare UI, hides the arrow, and fires Wzh_Open_Normal_UI
        // after a 10-unit timeout. The flag is cleared even off the map, so this happens once per
        // finished run.
        if (CheckIsFirstTriggerStatus())
        {
            HGameUI.gameOuter.EnterFirstNightmare();
        }
        else
        {
            if (_isFirstTriggerComplete)
            {
                // 关闭高亮
                if (HGameC.scene.isSceneID(SceneType.Map, false))
                {
                    //开始游戏引导
                    TestLog("开始游戏引导");
                    HGameC.playerUtil.GuideGameStart();

                    HGameUI.gameOuter.QuitFirstNightmare();

                    HGameC.tutorial.func_HideArrow();
                    TimeDriver.instance.setTimeOut(() =>
                    {
                        GameC.guide.triggerEvent(GuideEventType.Wzh_Open_Normal_UI, HGameC.scene.getSceneID());
                    }, 10);
                }

                _isFirstTriggerComplete = false;
            }
        }
    }

    /// <summary>
    /// 从关卡返回大厅
    /// </summary>
    public void GameBackToHall()
    {
        CheckFirstTrigger();
    }

    /// <summary>
    /// 只判断是否是这个状态
    /// </summary>
    /// <param name="status"></param>
    /// <returns>true是该状态</returns>
    private bool CheckIsStatus(int status)
    {
        if (_adCampaignInfo == null)
        {
            return false;
        }

        if (_adCampaignInfo.Status != status)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// 跳过关卡，且未返回大厅
    /// </summary>
    public void SkipLevelBack()
    {
        // In status 2, clears the stored nightmare and marks the current stage's quota as met, so
        // the next CheckAfterTriggerLevel call opens the next stage. In the last stage it ends the
        // sequence instead.
        if (!CheckIsStatus(2))
        {
            return;
        }

        GAdCampaignKeywordConfig gAdCampaignKeywordConfig
            = GAdCampaignKeywordConfig.getG(_adCampaignInfo.KeyWorldType);

        if (gAdCampaignKeywordConfig == null)
        {
            Ctrl.localLog("不存在的 噩梦_广告渠道 id:" + _adCampaignInfo.KeyWorldType);
            return;
        }

        if (gAdCampaignKeywordConfig.afterTriggerLevels.Length == 0)
        {
            AfterEnd();
            return;
        }

        int curAfter = _adCampaignInfo.AfterTriggerNums.Count;
        if (curAfter == 0)
        {
            curAfter++;
            _adCampaignInfo.AfterTriggerNums.Add(0);
        }

        TestLog("首次后触发 执行跳过");
        // 清除缓存的噩梦关卡
        Singleton<CardConditionUtil>.Instance.clearNightmare(true);

        // 当前阶段是否达到了最后一阶段
        if (curAfter < gAdCampaignKeywordConfig.afterTriggerLevels.Length)
        {
            _adCampaignInfo.AfterTriggerNums[curAfter - 1] = gAdCampaignKeywordConfig.afterTriggerLevels[curAfter - 1];
            SaveCardNumPortal();
        }
        else
        {
            AfterEnd();
        }
    }

    #endregion

    #region 其他

    /// <summary>
    /// Saved through JsonUtility, so only these public fields are kept. The lists stay null until
    /// CheckFirstContinuousLevel creates them.
    /// </summary>
    public class NightmareAdCampaignInfo
    {
        public int KeyWorldType;
        /// <summary>
        /// 0 new, 1 first continuous run, 2 staged after-triggers, 3 done, as set by
        /// CheckFirstContinuousLevel, FirstEnd and AfterEnd.
        /// </summary>
        public int Status;
        /// <summary>
        /// Ids handed out during the first run; its Count is compared with continuousLevels.
        /// </summary>
        public List<int> ContinuousLevels;
        /// <summary>
        /// Every id drawn since the last pool reset, used as the exclusion list.
        /// </summary>
        public List<int> RandomTriggerLevels;
        public List<int> AfterTriggerNums;

        public override string ToString()
        {
            return "id:" + KeyWorldType + ",Status:" + Status + ",RandomTriggerLevels:" + RandomTriggerLevels.Count
                   + ",AfterTriggerNums:" + AfterTriggerNums.Count;
        }
    }

    #endregion
}
