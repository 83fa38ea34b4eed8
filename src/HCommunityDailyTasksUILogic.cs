/*
 * Drives the community daily-tasks panel: it lists the player's running and completed community
 * tasks, shows a countdown to the daily reset, and shows the community level, experience bar and
 * level-up reward tip. On each onEnter it rebuilds the task list, reads the ids of tasks completed
 * since the last view, and plays a coin-fly effect the first time each such task's row is bound.
 * Player events drive later updates: the daily-tasks event rebuilds the list, the experience event
 * refreshes the bar, and the community-info event fills in level data if it was missing at enter.
 * The countdown interval is started by intervalTime and stopped by ClearTime, and dispose also
 * stops it.
 */
using System;
using System.Linq;
using com.britelix.u1u2.engine;
using DG.Tweening;
using GamePlus.Analysis;
using Obi;
using ShineEngine;
using src.game.Card;
using src.game.view.tool.center;
using TriPeaks.Card;
using TriPeaks.Global;
using UnityEngine;

public class HCommunityDailyTasksUILogic:HGameUILogicBase
{
    public HPlayer hme = HGameC.player;

    UIModel_communityDailyTasksUILogic _model;

    private CommunityData _communityData;
    private GCommunityConfig _communityConfig;
    private SList<TasksData> _dataList;

    /// <summary>
    /// Ids of tasks completed since the panel was last shown; an id is removed the first time its
    /// row is bound, so the fly effect plays once per id.
    /// </summary>
    private SMap<int, bool> taskMap;

    /// <summary>
    /// One row of the list: current progress, required amount, description text and the task's
    /// community config.
    /// </summary>
    public class TasksData
    {
        public int num;
        public int needNum;
        public string explain;
        public GCommunityTaskConfig config;
        public bool isPlayFly;

        public TasksData(int num, int needNum, string explain, GCommunityTaskConfig config, bool isPlayFly)
        {
            this.num = num;
            this.needNum = needNum;
            this.explain = explain;
            this.config = config;
            this.isPlayFly = isPlayFly;
        }
        
        /// <summary>
        /// A task counts as complete once progress reaches the requirement; for example 5/5 or 6/5
        /// is complete and 4/5 is not.
        /// </summary>
        public bool isComplete()
        {
            return num >= needNum;
        }
    }

    /// <summary>
    /// Set when onEnter finds no community data, so the next community-info event fills in level
    /// and experience and writes the open log.
    /// </summary>
    private bool isReCommunity;

    public static HCommunityDailyTasksUILogic create()
    {
        HCommunityDailyTasksUILogic v = new HCommunityDailyTasksUILogic();
        v.construct((int)UILogicType.CommunityDailyTasks);
        return v;
    }

    protected override UIModel createModel()
    {
        return _model = new UIModel_communityDailyTasksUILogic();
    }

    protected override void initModelObject()
    {
        _modelObject.transform.SetParent(HGameUI.community.getModel().bg.transform, false);
        _modelObject.transform.localPosition = Vector3.zero;
        base.initModelObject();
    }

    protected override void init()
    {
        base.init();
        taskMap = new SMap<int, bool>();
        registPlayerEventListener((int)GameEvent.Event_Community_CommunityInfo, OnReCommunityInfo);
        registPlayerEventListener((int)GameEvent.Event_CommunityExp, OnChangeExp);
        
        registPlayerEventListener((int)GameEvent.Event_CommunityDailyTasks, OnCommunityDailyTasks);
       
        _model.reward.click = OnClickLevelReward;

        _model.sScrollView.setDataActionWithIndex(OnDataAction);
    }

    /// <summary>
    /// Binds list row index to an element: icon, text, activation reward, progress text and slider,
    /// and a jump button that is shown only while the task is incomplete.
    /// </summary>
    private void OnDataAction(UIElement_communityDailyTasksItem element, int index)
    {
        TasksData info = _dataList[index];

        element.Image_icon.load(info.config.icon);
        element.Text_des.setString(info.explain);
        element.Text_num.setString(string.Format("x{0}", info.config.completeActivation));
        element.expCount.setString(string.Format("{0}/{1}", info.num, info.needNum));
        element.Slider.value = Convert.ToSingle(info.num) / Convert.ToSingle(info.needNum);
        
        // Clears any listeners left on the button from an earlier bind before the new click
        // handler is set.
        element.Button.button.onClick.RemoveAllListeners();
        element.Button.click = () => { OnClickButtonTask(info.config.jumpUIArgs); };
        
        element.Image_complete.setActive(info.isComplete());
        element.Button.setActive(!info.isComplete());

        // Removing the id before playing the fly means a later rebind of the same row does not
        // play it again.
        if (taskMap.contains(info.config.id))
        {
            taskMap.remove(info.config.id);
            PlayFly(element.Button.transform.position);
        }
    }

    private void OnClickButtonTask(int[] jumpUIArgs)
    {
        GMainC.audio.playSoundByID((int)SoundType.CommonButton, true);
        HGameC.ui.showUIByTypeArgs(jumpUIArgs);
    }

    protected override void dispose()
    {
        base.dispose();
        ClearTime();
        _dataList.clear();
        taskMap.clear();
    }

    /// <summary>
    /// Builds a row from a community task id. A num of -1 (the default) shows progress as equal to
    /// the requirement, so the row reads as complete; completed tasks pass -1.
    /// </summary>
    private TasksData tasksData(int mainID, int num = -1,bool isPlayFly = false)
    {
        GCommunityTaskConfig config = GCommunityTaskConfig.getG(mainID);
        
        TaskConfig taskConfig = TaskConfig.get(config.taskID);

        return new TasksData((num > -1) ? num : taskConfig.needNum, taskConfig.needNum,
            taskConfig.explain, config,isPlayFly);
    }

    protected override void onEnter()
    {
        base.onEnter();
        
        // The completed ids are copied into taskMap and then cleared on the community side, so a
        // completion is only picked up on one enter.
        taskMap.clear();
        
        SList<int> completeList = hme.community.getTaskCompleteID();
        if (completeList != null)
        {
            foreach (var _id in completeList)
            {
                taskMap.put(_id, true);
            }
            
            hme.community.clearTaskCommpleteID();
        }

        // open_type is reported by openLog: 1 when the panel was opened with show arguments, 0
        // otherwise.
        if (_showArgs != null && _showArgs.Length != 0)
        {
            open_type = 1;
        }
        else
        {
            open_type = 0;
        }

        resetDataList();
        _model.sScrollView.setDataList(_dataList);

        // A one-time guide flag kept in a stored string; a null stored value converts to 0. The
        // guide fires only when the count is 0 and at least one task is listed, and then 1 is
        // saved.
        int count = Convert.ToInt32(HGameC.player.hsystem.getKeepString(ConstData.FIRST_RESET_COMMUNITY_TASKS));
        bool isEnoughNum = _dataList.Count > 0;
        if (isEnoughNum && count == 0)
        {
            GameC.guide.triggerEvent((int)GuideEvent.CommunityTaskInfo);
            HGameC.player.hsystem.saveKeepStringOffLine((ConstData.FIRST_RESET_COMMUNITY_TASKS),
                (++count).ToString());
        }

        if (isEnoughNum)
        {
            _model.Text.setActive(false);
        }
        else
        {
            _model.Text.setActive(true);
            _model.Text.setString(GTextEnum.Community_daily_tasks_null);
        }

        intervalTime();
        

        _communityData = CommunityControl.Instance.GetCommunityData();
        // Without community data the level and experience section is left as it is until
        // OnReCommunityInfo runs.
        if (_communityData == null)
        {
            isReCommunity = true;
            return;
        }

        _communityConfig = GCommunityConfig.getGDic().FirstOrDefault();
        RushCommunityLevel();
        RushCommunityExp(CommunityControl.Instance.GetExpSliderRat(), false);

        openLog();
    }
     /// <summary>
     /// Shows the current level and the next level in the same format, and hides the next-level
     /// text at max level.
     /// </summary>
     private void RushCommunityLevel()
    {
        if (_communityData == null)
        {
            return;
        }

        if (_model.curr_level == null)
            return;

        _model.curr_level.setString(string.Format((string) GTextEnum.EmigratedCompetition_group,
            _communityData.level));

        if (CommunityControl.Instance.IsCommunityMaxLevel())
        {
            _model.to_level.setActive(false);
            return;
        }

        _model.to_level.setActive(true);
        _model.to_level.setString(string.Format((string) GTextEnum.EmigratedCompetition_group,
            _communityData.level + 1));
    }

    /// <summary>
    /// Rebuilds the rows in place, running tasks first and completed tasks after them. A running
    /// entry needs a task with mainID above 0, and a completed entry needs an id above 0.
    /// </summary>
    private void resetDataList()
    {
        if (_dataList == null)
        {
            _dataList = new SList<TasksData>();
        }
        else
        {
            _dataList.clear();
        }

        hme.community.getHPartData().runningDatas.getValueList().forEach(val =>
        {
            if (val.task != null && val.task.mainID > 0)
            {
                _dataList.add(tasksData(val.task.mainID, val.task.num));
            }
        });

        hme.community.getHPartData().completeTaskIDMap.getValueList().forEach(val =>
        {
           
            if (val != null && val.id > 0)
            {
                _dataList.add(tasksData(val.id, -1,!val.hasGotReward));
            }
        });
    }

    /// <summary>
    /// -1 means no countdown interval is active.
    /// </summary>
    private int _intervalTimeKey = -1;

    /// <summary>
    /// Starts the reset countdown from the time left until the next daily reset. For 3,600,500 ms
    /// left, each tick subtracts 1000; after 3,600 ticks 500 remains, and the next tick clamps it
    /// to 0 and stops the interval. Under 1000 ms left, only the static text is shown.
    /// </summary>
    private void intervalTime()
    {
        // Stops any earlier countdown first, so a repeated call does not run two intervals.
        ClearTime();
        long _currentTime = TimeUtils.getNextDailyTime() - ((Player)hme).getTimeMillis();

        _model.Text_times.setString(string.Format(GTextEnum.Community_daily_tasks_reset_times,
            TimeUtils.getTimeStringByMillis(_currentTime, false, true)));

        if (_currentTime < 1000)
        {
            return;
        }

        _intervalTimeKey = setInterval((_index) =>
        {
            _currentTime -= 1000;

            if (_currentTime <= 0)
            {
                _currentTime = 0;
                ClearTime();
            }

            _model.Text_times.setString(string.Format(GTextEnum.Community_daily_tasks_reset_times,
                TimeUtils.getTimeStringByMillis(_currentTime, false, true)));
        }, 1000);
    }

    /// <summary>
    /// The event argument says whether a new day has started. The countdown restarts only then,
    /// while the list is always rebuilt.
    /// </summary>
    private void OnCommunityDailyTasks(object obj)
    {
        bool isNextDay = (bool)obj;
        resetDataList();
        _model.sScrollView.refreshGridDatas();
        if (isNextDay)
        {
            intervalTime();
        }
    }

    /// <summary>
    /// Runs only once after an enter that lacked community data; later community-info events are
    /// ignored until that happens again.
    /// </summary>
    private void OnReCommunityInfo()
    {
        if (!isReCommunity)
        {
            return;
        }

        isReCommunity = false;

        _communityData = CommunityControl.Instance.GetCommunityData();
        _communityConfig = GCommunityConfig.getGDic().FirstOrDefault();
        RushCommunityLevel();
        RushCommunityExp(CommunityControl.Instance.GetExpSliderRat(), false);
        
        openLog();
    }
    
    /// <summary>
    /// The argument says whether the level changed. The level labels are refreshed only then, while
    /// the bar is always refreshed.
    /// </summary>
    private void OnChangeExp(object isChangeLevel)
    {
        if (_communityData == null)
        {
            return;
        }
        
        if ((bool) isChangeLevel)
        {
            RushCommunityLevel();
        }

        float rat = CommunityControl.Instance.GetExpSliderRat();
        RushCommunityExp(rat, false);
    }

    /// <summary>
    /// Sets the experience bar and the "exp/needed" text. The needed amount is the key of
    /// levelUpExpReward at index level - 1, so level 3 reads entry 2; at max level the text is
    /// blank.
    /// </summary>
    private void RushCommunityExp(float rat, bool isTween, Action callBack = null)
    {
        if (_communityData == null)
        {
            return;
        }

        _model.exp.SetManualValue(rat, isTween, callBack);

        if (CommunityControl.Instance.IsCommunityMaxLevel())
        {
            _model.expCount.setString("");
        }
        else
        {
            DIntData exp = _communityConfig.levelUpExpReward[_communityData.level - 1];
            _model.expCount.setString(
                string.Format("{0}/{1}", _communityData.exp, exp.key));
        }

        _model.icon.load(_communityConfig.levelUpIcon);
    }

    /// <summary>
    /// Shows the reward tip for the current level's entry, whose value is used as the RewardConfig
    /// id.
    /// </summary>
    private void OnClickLevelReward()
    {
        if (_communityData == null || _communityConfig == null)
        {
            return;
        }

        DIntData exp = _communityConfig.levelUpExpReward[_communityData.level - 1];
        if (exp != null)
        {
            RewardConfig shopConfig = RewardConfig.get(exp.value);
            HGameUI.itemTips.showTips(this, shopConfig.getShowItems(), _model.reward.gameObject, true, true, GTextEnum.Community_level_tips);
        }
    }


    private void ClearTime()
    {
        if (_intervalTimeKey > 0)
        {
            clearInterval(_intervalTimeKey);
            _intervalTimeKey = -1;
        }
    }

    /// <summary>
    /// Spawns fly clones every 50 ms from startPos toward the experience icon. num counts ticks,
    /// and the sixth tick clears the interval, so five clones are spawned.
    /// </summary>
    public void PlayFly(Vector3 startPos)
    {
        int num = 0;
        int timer = -1;
        var startPosition = startPos;
        var endPosition = _model.icon.transform.position;
        // Control point at the icon's x and the start's y, which bends each path.
        var midPosition = new Vector3(endPosition.x, startPosition.y);
        timer = setIntervalFixed(() =>
        {
            if (++num >= 6)
            {
                clearInterval(timer);
                return;
            }
            
            var sca = _model.Image_fly.transform.localScale;
            FlyToTop(sca, startPosition, endPosition, midPosition);
        }, 50);
    }
    
    /// <summary>
    /// The clone is inactive while it is parented and placed, then shown at the start position with
    /// the template's scale.
    /// </summary>
    private void FlyToTop(Vector3 sca,Vector3 startPosition, Vector3 endPosition, Vector3 midPosition)
    {
        var cloneObj = UnityEngine.Object.Instantiate(_model.Image_fly.gameObject);
        cloneObj.SetActive(false);
        cloneObj.transform.SetParent(_model.transform, false);
        cloneObj.transform.position = startPosition;
        cloneObj.transform.localScale = sca;
        cloneObj.SetActive(true);

        // Each clone gets a control point shifted by up to 0.5 on x and y, so the five clones take
        // slightly different paths.
        var cutMidPosition = midPosition + new Vector3(UnityEngine.Random.Range(-0.5f, 0.5f), UnityEngine.Random.Range(-0.5f, 0.5f));
        var path = CardUtility.CalculateQuadraticParameter(startPosition, endPosition, cutMidPosition);

        // On arrival each clone plays a sound, triggers a vibration and destroys itself.
        cloneObj.transform.DOPath(path, CardResource.SUCCESS_GOLD_FLY_TIME, PathType.CatmullRom)
            .SetEase(Ease.InQuad)
            .onComplete = () =>
        {
            PlaySoundByID((int) SoundType.TaskBotransportGetGoldSound);
            VibrationControl.play(VibrationType.Medium);
            UnityEngine.Object.Destroy(cloneObj.gameObject);
        };
    }

    private int open_type;
    //埋点
    private void openLog()
    {
        if (_communityData == null)
        {
            return;
        }
   
        EventTracker.Instance()
            .Add("open_type", open_type)
            .Add("community_id", hme.community.getHPartData().communityID)
            .Add("community_level", _communityData.level)
            .LogEvent("community_task_open");
    }

    protected override void onExit()
    {
        base.onExit();
    }
}
