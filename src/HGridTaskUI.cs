/*
 * Runs the window for one grid-task activity, chosen by _funcID: a day map with a gift box and
 * five task cells per day, a score bar with reward boxes, a collapsible list of today's tasks, and
 * a panel for making up missed tasks on past days. init wires the buttons and the player event
 * listeners once. onEnter loads the config, InitUI builds the progress boxes and map slots, and
 * RefreshUI then fills in per-day state; InitUI must come first because RefreshUI reads the lists
 * it creates. Player events are filtered by function ID and redraw only the affected parts. Score
 * gains play flying icons and then tween the score number, bar and boxes. The midnight reset
 * reruns RefreshUI.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using ShineEngine;
using Tripeaks.Framework.Utility;
using Tripeaks.Utils;
using TriPeaks.Card;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Most state lives in fields shared by the handlers: _curDay, _dayMapItems, _progressBoxItems,
/// _curScore and the make-up selection. Each handler reads or updates these instead of passing
/// values along.
/// </summary>
public class HGridTaskUI : HGameUIBase
{
    /// <summary>
    /// Assigned in createModel; every UI element below is reached through it.
    /// </summary>
    private UIModel_gridTaskUI _model;
    /// <summary>
    /// Loaded in onEnter for the current _funcID before InitUI. InitUI reads its itemID, title,
    /// giftRewards and scoreRewards.
    /// </summary>
    private GGridTaskMainConfig _gridTaskMainConfig;

    #region 地图
    
    /// <summary>
    /// Zero-based day from the player data. Days below it count as past, where missed tasks can be
    /// made up; days above it are future and show no counter.
    /// </summary>
    private int _curDay;
    /// <summary>
    /// Set to 8 in InitDayMap, so map children 0 to 8 are shown. RefreshTask compares _curDay with
    /// it to choose the activity end time over next midnight.
    /// </summary>
    private int _maxDay;
    /// <summary>
    /// Loaded once in InitUI and reused by the progress icon, the make-up panel, the task rows and
    /// each flying icon; cleared in dispose.
    /// </summary>
    private string _collectItemIcon; // 收集到的奖励物品Icon
    /// <summary>
    /// RefreshOneDayGift shows the open icon once the day's gift box has been received and the
    /// closed one otherwise.
    /// </summary>
    private const string BOX_OPEN_ICON = "uiTexture/gift/activityBox_icon_03_01.png";
    private const string BOX_CLOSE_ICON = "uiTexture/gift/activityBox_icon_03.png";
    /// <summary>
    /// OnRendererTaskItem uses the green path for a finished but unclaimed task's button and the
    /// blue path while the task is unfinished.
    /// </summary>
    private const string BTN_BLUE_PATH = "uiTexture/common/common_ui_btn_xin_02.png";
    private const string BTN_GREEN_PATH = "uiTexture/common/common_ui_btn_xin_01.png";
    
    
    /// <summary>
    /// Captured when the field is initialized and used for all player queries and requests.
    /// </summary>
    public HPlayer hme = HGameC.player;

    // 宝箱点击的防穿透
    private TimePassData _boxPassData = TimePassData.createForOver(500);
    // 领取宝箱按钮的防穿透
    private TimePassData _giftPassData = TimePassData.createForOver(500);
    // 补签的防穿透
    private TimePassData _signingPassData = TimePassData.createForOver(500);
    // 点击任务图标的防穿透
    private TimePassData _taskPassData = TimePassData.createForOver(500);
    
    /// <summary>
    /// One day on the map. Slots are added from 0 with no gaps, so index equals both the list
    /// position and the day index passed to the player API.
    /// </summary>
    private class DayMapItem
    {
        public int index;
        /// <summary>
        /// Counts tasks that are claimed (isReward) or made up (supplement). A task that is
        /// finished but not yet claimed does not count.
        /// </summary>
        public int taskFinishCount;
        /// <summary>
        /// Sorted by InitDayMapData; position i is drawn into gridItems[i].
        /// </summary>
        public List<GridTaskItemData> gridTasks;
        /// <summary>
        /// The five map cells in layout order. Their count, not the task count, is the goal for the
        /// day's gift.
        /// </summary>
        public List<UIElement_gridTaskMapTaskItem> gridItems;
        /// <summary>
        /// Left at 0 when giftRewards has no entry for this day; used only to show reward tips.
        /// </summary>
        public int giftRewardId;
        public UIElement_gridTaskBoxItem element;
    }
    
    private List<DayMapItem> _dayMapItems;

    #endregion
    
    #region 补签
    
    /// <summary>
    /// Together with the next field, this holds the first missed task found by RefreshSigningRoot
    /// for the floating make-up button. A value of 0 means none was found.
    /// </summary>
    private int _signingIdGridTaskId;
    private int _signingIdDayIndex;
    /// <summary>
    /// Together with the next field, this holds the task whose make-up panel is open; the one-task
    /// and all-tasks buttons send it.
    /// </summary>
    private int _signingDayIndex;
    private int _signingGridTaskId;
    /// <summary>
    /// Both costs are computed in ShowSigningRoot and checked against diamonds before each request.
    /// </summary>
    private long _signingOneCost;
    private long _signingAllCost;

    #endregion
    
    
    #region 领取奖励进度条

    /// <summary>
    /// Cached score. PlayProgressTweenAnim tweens from it to the fresh server value, so it is
    /// updated only after an animation finishes.
    /// </summary>
    private int _curScore;
    /// <summary>
    /// The threshold of the last progress box.
    /// </summary>
    private int _maxScore;
    /// <summary>
    /// Full mask width, read in init before any resizing; bar widths are fractions of it.
    /// </summary>
    private float _normalProgressWidth;
    
    /// <summary>
    /// One reward box on the score bar, with its threshold and local claim flags.
    /// </summary>
    private class ProgressBoxItemData
    {
        public int index;
        public int needScore;
        public int rewardId;
        public bool isReward; // true表示已领取
        public bool canReward; // true表示可领取
        public UIElement_gridTaskProgressItem element;
    }
    
    private List<ProgressBoxItemData> _progressBoxItems;

    #endregion
    
    #region 任务界面

    /// <summary>
    /// Id returned by setInterval for the countdown. It is -1 when none is running, and
    /// ClearTimeInterval only clears values above 0.
    /// </summary>
    private int intervalIndex;
    /// <summary>
    /// True while the task list is expanded or tweening toward expanded.
    /// </summary>
    private bool _taskRootOpen;
    private Tweener _taskRootTween;
    private long _dayResetTime;
    /// <summary>
    /// Collapsed and expanded widths of the task list root, applied by RefreshTaskListRootWidth.
    /// </summary>
    private float _closeWidth = 220;
    private float _openWidth = 1028;
    /// <summary>
    /// Today's tasks sorted by ID, backing the scroll view. Its order can differ from the map
    /// order.
    /// </summary>
    private SList<GridTaskItemData> _gridTaskData;
    /// <summary>
    /// Full slider width of a task row, taken from the first grid in init.
    /// </summary>
    private float _taskNormalProgressWidth;

    #endregion

    #region 任务飞代币动画

    /// <summary>
    /// Both tweens are killed in onExit and replaced when a new animation starts.
    /// </summary>
    private Sequence _flyCoinSeq;
    private Tweener _pregressTweener;

    #endregion

    
    
    /// <summary>
    /// Stores the model in _model so the other methods can reach the UI elements.
    /// </summary>
    protected override UIModel createModel()
    {
        return _model = new UIModel_gridTaskUI();
    }

    protected override void registLogics()
    {
        base.registLogics();
    }

    /// <summary>
    /// Widths are read here, before anything resizes the masks, so later fractions use the designed
    /// full widths.
    /// </summary>
    protected override void init()
    {
        base.init();
        _model.Button_close.click = OnClickButtonClose;
        _model.Button_help.click = OnClickButtonHelp;
        _model.Button_taskMask.click = OnClickButtonCloseTask;
        _model.Button_openTask.click = OnClickButtonOpenTask;
        _model.Button_openTask1.click = OnClickButtonOpenTaskAir;
        _model.Button_openTask2.click = OnClickButtonOpenTaskAir;
        _model.Button_openTask3.click = OnClickButtonOpenTaskAir;
        _model.Button_openTask4.click = OnClickButtonOpenTaskAir;
        _model.gridTaskMapItem.Button_signing.click = OnClickButtonSigning;
        _model.gridTaskSigningItem.Button_closeSigning.click = OnClickButtonCloseSigning;
        _model.gridTaskSigningItem.Button_oneSigning.click = OnClickButtonOneSigning;
        _model.gridTaskSigningItem.Button_allSigning.click = OnClickButtonAllSigning;
        
        registPlayerEventListener(GameEventType.GridTaskScore, OnReceiveGridTaskScore);
        registPlayerEventListener(GameEventType.TakeGridTaskProgressReward, OnReceiveGridScoreReward);
        registPlayerEventListener(GameEventType.TakeTaskDailyReward, OnReceiveGridGiftReward);
        registPlayerEventListener(GameEventType.Signing, OnSigningGridTask);
        registPlayerEventListener(GameEventType.GridTaskFinish, OnGridTaskFinish);
        base.registPlayerEventListener(GameEventType.MidnightReset, OnDaily);
        _normalProgressWidth = _model.progress_mask.transform.sizeDelta.x;
        // The first grid's slider width is used for every row, so all rows are assumed to share
        // one layout.
        _taskNormalProgressWidth = _model.scrollView_taskList.getGrid(0).Image_sliderMask.transform.sizeDelta.x;
        _model.scrollView_taskList.scrollView.lockScroll = true;
        _model.scrollView_taskList.setDataAction(OnRendererTaskItem);
        // gridClick passes the grid cell index. The handlers map it to a data index through
        // getGridDataIndex.
        _model.scrollView_taskList.gridForEach((grid) =>
        {
            grid.Button_icon.gridClick = OnClickButtonTaskIcon;
            grid.Button_go.gridClick = OnClickButtonGo;
        });
    }

    protected override void dispose()
    {
        base.dispose();
        _collectItemIcon = null;
    }

    /// <summary>
    /// An offline check hides the window at once. Otherwise the order is config, then static build,
    /// then per-day refresh, then the guide check.
    /// </summary>
    protected override void onEnter()
    {
        base.onEnter();
        if (!hme.hsystem.checkOnline())
        {
            hide();
            return;
        }

        _gridTaskMainConfig = GGridTaskMainConfig.getG(_funcID);
        
        InitUI();
        RefreshUI();
        CheckGuide();
    }

    /// <summary>
    /// Moves the close button back under its normal parent and stops the list tween, the countdown,
    /// the fly sequence and the score tween, so none of them outlives the window.
    /// </summary>
    protected override void onExit()
    {
        base.onExit();
        SetButtonCloseParent(false);
        _taskRootTween?.Kill();
        ClearTimeInterval();
        _flyCoinSeq?.Kill();
        _flyCoinSeq = null;
        _pregressTweener?.Kill();
        _pregressTweener = null;
    }
    
    /// <summary>
    /// 尽量做只执行一次的静态初始化
    /// </summary>
    private void InitUI()
    {
        // 获取奖励的物品Icon
        var rewardItem = GItemConfig.getG(_gridTaskMainConfig.itemID);
        // This icon stands for the collected score wherever score is shown or flown.
        _collectItemIcon = rewardItem.icon;
        _model.Text_title.setString(_gridTaskMainConfig.title);
        _model.Image_progressIcon.load(_collectItemIcon);
        _model.gridTaskSigningItem.Image_oneTaskIcon.load(_collectItemIcon);
        _model.gridTaskSigningItem.Image_allTaskIcon.load(_collectItemIcon);
        _model.gridTaskMapItem.Text_signing.setString(GTextEnum.GridTask_retroactive);
        _model.gridTaskSigningItem.Text_title.setString(GTextEnum.GridTask_retroactive);
        _model.gridTaskSigningItem.Text_oneTaskSigning.setString(GTextEnum.GridTask_thisTask);
        _model.gridTaskSigningItem.Text_allTaskSigning.setString(GTextEnum.GridTask_allTask);
        
        // InitProgressBox must run before RefreshProgressBox, which indexes _progressBoxItems. The
        // list starts collapsed without a tween.
        InitTime();
        InitProgressBox();
        RefreshProgress();
        RefreshProgressBox();
        InitDayMap();
        RefreshTaskListRootWidth(false, false);
    }

    /// <summary>
    /// 每天0点刷新一次的
    /// </summary>
    private void RefreshUI()
    {
        // _curDay is read first because every later refresh depends on it. RefreshDayMap must come
        // before RefreshCurrentPosition and RefreshSigningRoot, which read its gridTasks and
        // taskFinishCount.
        _curDay = hme.gridTask.DayIndex(_funcID);
        _model.signingRoot.setActive(false);
        RefreshDayMap();
        RefreshTask();
        RefreshCurrentPosition();
        RefreshSigningRoot();
    }

    /// <summary>
    /// Remaining time is the activity end minus now. If it has already passed, the end alert opens
    /// at once; otherwise a countdown is shown under node_time with TimeEnd as its callback.
    /// Without an activity config nothing is shown.
    /// </summary>
    private void InitTime()
    {
        int activityId = GActivityConfig.getIDByFunctionID(_funcID);
        var actConfig = GActivityConfig.getG(activityId);
        if (actConfig == null)
        {
            return;
        }

        long curTime = DateControl.getTimeMillis();
        var endTimeRemain = actConfig.endTimeT.getNextTime() - curTime;
        if (endTimeRemain <= 0)
        {
            TimeEnd();
            return;
        }
        initTime(_model.node_time.transform, endTimeRemain, TimeEnd);
    }

    private void TimeEnd()
    {
        // Closing the alert hides the window.
        HGameUI.alert2.showAlert(string.Empty, GTextEnum.Activity_end, GTextEnum.Ok, hide);
    }
    
    private void InitDayMap()
    {
        int activityId = GActivityConfig.getIDByFunctionID(_funcID);
        _maxDay = 8;
        _dayMapItems = new List<DayMapItem>();
        // Children past index _maxDay are deactivated. Active slots get a title, a box click and
        // five cells.
        for (var i = 0; i < _model.gridTaskMapItem.mapRoot.transform.childCount; i++)
        {
            var child = _model.gridTaskMapItem.mapRoot.transform.GetChild(i);
            var isActive = i <= _maxDay;
            child.gameObject.SetActive(isActive);
            if (isActive)
            {
                var dayMapItem = new DayMapItem();
                dayMapItem.index = i;
                var element = new UIElement_gridTaskDayMapItem();
                element.init(child.gameObject);
                dayMapItem.element = element.gridTaskBoxItem;
                // Guards days that have no configured gift reward.
                if (i < _gridTaskMainConfig.giftRewards.Length)
                {
                    dayMapItem.giftRewardId = _gridTaskMainConfig.giftRewards[i];
                }
                
                List<UIElement_gridTaskMapTaskItem> gridItems = new List<UIElement_gridTaskMapTaskItem>();
                gridItems.Add(element.gridTaskMapTaskItem1);
                gridItems.Add(element.gridTaskMapTaskItem2);
                gridItems.Add(element.gridTaskMapTaskItem3);
                gridItems.Add(element.gridTaskMapTaskItem4);
                gridItems.Add(element.gridTaskMapTaskItem5);
                dayMapItem.gridItems = gridItems;
                // The label is one-based, so index 0 shows "Day1".
                element.gridTaskBoxItem.Text_title.setString("Day" + (dayMapItem.index + 1));
                element.gridTaskBoxItem.Button.click = () => OnClickGridTaskBoxItem(dayMapItem.index);
                _dayMapItems.Add(dayMapItem);
            }
        }
    }

    /// <summary>
    /// Recounted from scratch each time, so calling it again after a data change is always
    /// consistent.
    /// </summary>
    private void RefreshTaskFinishCount(DayMapItem mapItem)
    {
        mapItem.taskFinishCount = 0;
        for (var i = 0; i < mapItem.gridTasks.Count; i++)
        {
            if (mapItem.gridTasks[i].isReward || mapItem.gridTasks[i].supplement)
            {
                mapItem.taskFinishCount++;
            }
        }
    }
    
    /// <summary>
    /// 刷新地图部分（宝箱，任务列表）
    /// </summary>
    private void RefreshDayMap()
    {
        // The order matters: load and sort the data, draw the cells, count completions, then draw
        // the gift, which reads the count.
        for (int i = 0; i < _dayMapItems.Count; i++)
        {
            InitDayMapData(_dayMapItems[i]);
            RefreshOneDayTaskItem(_dayMapItems[i]);
            RefreshTaskFinishCount(_dayMapItems[i]);
            RefreshOneDayGift(_dayMapItems[i]);
        }
    }

    private void InitDayMapData(DayMapItem dayMapItem)
    {
        // The tasks are copied into a new list, so sorting here does not reorder the list returned
        // by the player data. A null list leaves every cell empty.
        List<GridTaskItemData> gridTasks = new List<GridTaskItemData>();
        SList<GridTaskItemData> dataList = hme.gridTask.GetGridTask(_funcID, dayMapItem.index);
        if (dataList != null)
        {
            dataList.forEach((data) =>
            {
                gridTasks.Add(data);
            });
        }
        // 排序：完成时间晚的在前，相同则按任务ID
        gridTasks.Sort((a, b) =>
        {
            // Later finishTime sorts first, and ties go by ascending ID; for example, times 300
            // and 100 put the 300 task in cell 0.
            if (a.finishTime > b.finishTime)
            {
                return -1;
            }
            else if (a.finishTime < b.finishTime)
            {
                return 1;
            }
            else
            {
                return a.gridTaskId.CompareTo(b.gridTaskId);
            }
        });
        dayMapItem.gridTasks = gridTasks;
    }

    private void RefreshOneDayGift(DayMapItem mapItem)
    {
        // The gift unlocks only for today or a past day with all five cells done. The effect
        // instead checks completion and non-receipt without looking at the day.
        bool isUnlock = mapItem.index <= _curDay && mapItem.taskFinishCount >= mapItem.gridItems.Count;
        bool isTaskFinish = mapItem.taskFinishCount >= mapItem.gridItems.Count;
        mapItem.element.Image_lock.setActive(!isUnlock);
        bool hasReceive = hme.gridTask.HasReceiveGiftBox(_funcID, mapItem.index);
        RefreshOneDayGiftFinishNum(mapItem);
        string path = hasReceive ? BOX_OPEN_ICON : BOX_CLOSE_ICON;
        mapItem.element.Button.gameObject.GetComponent<ImageLoader>().load(path);
        // Locked boxes are tinted grey at 0.6 of each channel.
        var color = isUnlock ? Color.white : new Color(0.6f, 0.6f, 0.6f, 1);
        mapItem.element.Button.button.image.color = color;
        var canReward = isTaskFinish && !hasReceive;
        mapItem.element.effectRoot.setActive(canReward);
    }

    private void RefreshOneDayGiftFinishNum(DayMapItem mapItem)
    {
        var isGiftRewarded = hme.gridTask.HasReceiveGiftBox(_funcID, mapItem.index);
        // Future days and boxes already received show no counter. Otherwise it reads done/cells,
        // for example "3/5".
        if (mapItem.index > _curDay || isGiftRewarded)
        {
            mapItem.element.Text_num.setString("");
            return;
        }
        mapItem.element.Text_num.setString(mapItem.taskFinishCount + "/" + mapItem.gridItems.Count);
    }

    private void RefreshOneDayTaskItem(DayMapItem dayMapItem)
    {
        for (int i = 0; i < dayMapItem.gridItems.Count; i++)
        {
            // Cells beyond the day's task count get null and are drawn in the normal state.
            var taskItemData = i < dayMapItem.gridTasks.Count ? dayMapItem.gridTasks[i] : null;
            RefreshGridItem(dayMapItem.index, taskItemData, dayMapItem.gridItems[i]);
        }
    }
    
    private void RefreshGridItem(int day, GridTaskItemData taskItemData, UIElement_gridTaskMapTaskItem element)
    {
        // A cell is finished when claimed or made up. It is invalid only on a past day when the
        // task is neither. Empty cells and today's open tasks stay normal.
        element.Image_normal.setActive(taskItemData == null || (taskItemData != null && !taskItemData.isReward && !taskItemData.supplement));
        element.Image_finish.setActive(taskItemData != null && (taskItemData.isReward || taskItemData.supplement));
        element.Image_invalid.setActive(day < _curDay && taskItemData != null && !taskItemData.isReward && !taskItemData.supplement);
        // The click is rebound on every refresh so the lambda captures the current data.
        element.Button.click = () => OnClickGridItem(day, taskItemData);
    }
    
    private void OnClickGridItem(int day, GridTaskItemData taskItemData)
    {
        // Only a missed task on a past day opens the make-up panel; today's, future, empty and
        // done cells do nothing.
        if (day >= _curDay || taskItemData == null || taskItemData.isReward || taskItemData.supplement)
        {
            return;
        }

        ShowSigningRoot(day, taskItemData.gridTaskId);
    }

    private void OnClickGridTaskBoxItem(int index)
    {
        // A click inside the throttle window is dropped; each accepted click restarts it.
        if (!_giftPassData.isOver())
        {
            return;
        }
        _giftPassData.reStart();
        if (!hme.hsystem.checkOnline())
        {
            return;
        }
        
        DayMapItem mapItem = _dayMapItems[index];
        // Boxes already received ignore clicks.
        if (hme.gridTask.HasReceiveGiftBox(_funcID, mapItem.index))
        {
            return;
        }
        // 任务天完成度判断，未完成显示tips，完成则领取宝箱奖励
        if (mapItem.taskFinishCount < mapItem.gridItems.Count)
        {
            // A box that is not yet complete only shows its reward preview; completion is measured
            // against the five cells.
            HGameUI.itemTips.showTips(this, RewardConfig.get(mapItem.giftRewardId).getShowItems(), mapItem.element.Button.gameObject);
        }
        else
        {
            hme.gridTask.GetGiftReward(_funcID, index);
        }
        GameC.guide.triggerEvent((int)EGuideTriggerEventType.CompleteRecivedBtnClick, "HGridTaskUI_OnClickDayBox");
    }

    /// <summary>
    /// The payload is an int array of the function ID and the day index. Only that day's box is
    /// redrawn before any pending reward popup is shown.
    /// </summary>
    private void OnReceiveGridGiftReward(object data)
    {
        int[] args = (int[])data;
        if (args[0] != _funcID)
        {
            return;
        }

        int day = args[1];
        RefreshOneDayGift(_dayMapItems[day]);
        ShowScoreReward();
    }

    /// <summary>
    /// The marker stays hidden when _curDay is past the last slot; for example, day 9 with slots 0
    /// to 8.
    /// </summary>
    private void RefreshCurrentPosition()
    {
        _model.gridTaskMapItem.Image_currentPosition.setActive(false);
        if (_curDay >= _dayMapItems.Count)
        {
            return;
        }
        var mapItem = _dayMapItems[_curDay];
        Vector3 pos;
        float offsetY;
        // With all cells done, the marker sits 10 units above the box. Otherwise it sits 80 units
        // above the next cell, taskFinishCount, which is cell 2 after two completions.
        if (mapItem.taskFinishCount >= mapItem.gridItems.Count)
        {
            pos = mapItem.element.transform.position;
            offsetY = 10;
        }
        else
        {
            pos = mapItem.gridItems[mapItem.taskFinishCount].transform.position;
            offsetY = 80;
        }
        
        // 转变到相对坐标系
        Vector3 curPos = _model.gridTaskMapItem.transform.InverseTransformPoint(pos);
        _model.gridTaskMapItem.Image_currentPosition.transform.localPosition = new Vector3(curPos.x, curPos.y + offsetY, curPos.z);
        _model.gridTaskMapItem.Image_currentPosition.setActive(true);
    }

    /// <summary>
    /// Scans past days from day 0 upward and stops both loops at the first task that is neither
    /// claimed nor made up. The floating button goes 120 units above that task's cell and shows the
    /// single-task cost. If nothing is found, it stays hidden.
    /// </summary>
    private void RefreshSigningRoot()
    {
        _signingIdGridTaskId = 0;
        _signingIdDayIndex = 0;
        _model.gridTaskMapItem.taskSigningRoot.setActive(false);
        Transform targetParent = null;
        for (var d = 0; d < _curDay; d++)
        {
            var mapItem = _dayMapItems[d];
            for (var i = 0; i < mapItem.gridTasks.Count; i++)
            {
                if(!mapItem.gridTasks[i].isReward && !mapItem.gridTasks[i].supplement)
                {
                    targetParent = mapItem.gridItems[i].transform;
                    _signingIdGridTaskId = mapItem.gridTasks[i].gridTaskId; // 可以补签的任务ID
                    _signingIdDayIndex = d; // 可以补签的任务所在的日子
                    break;
                }
            }

            if (targetParent != null)
            {
                break;
            }
        }
        if (targetParent == null || _signingIdGridTaskId == 0)
        {
            return;
        }

        int cost = hme.gridTask.GetSupplementCost(_funcID, _signingIdGridTaskId);
        _model.gridTaskMapItem.Button_signing_Text.setString(NumberUtil.SimplifyNumberLength(cost));
        // 转变到相对坐标系
        Vector3 curPos = _model.gridTaskMapItem.transform.InverseTransformPoint(targetParent.position);
        _model.gridTaskMapItem.taskSigningRoot.transform.localPosition = new Vector3(curPos.x, curPos.y + 120, curPos.z);
        _model.gridTaskMapItem.taskSigningRoot.setActive(true);
    }

    /// <summary>
    /// Opens the make-up panel for the task found by RefreshSigningRoot, throttled by the same
    /// timer as the panel buttons.
    /// </summary>
    private void OnClickButtonSigning()
    {
        if (!_signingPassData.isOver())
        {
            return;
        }
        _signingPassData.reStart();
        if (_signingIdGridTaskId == 0)
        { // 当没有补签任务
            return;
        }
        ShowSigningRoot(_signingIdDayIndex, _signingIdGridTaskId);
    }

    /// <summary>
    /// The payload is an object array of the function ID, the day index and an IntList of the
    /// made-up task IDs. The day's cells, count and box are redrawn, the panel is closed, and the
    /// next missed task is searched for.
    /// </summary>
    private void OnSigningGridTask(object data)
    {
        object[] args = (object[])data;
        if ((int)args[0] != _funcID)
        {
            return;
        }

        int day = (int)args[1];
        RefreshOneDayTaskItem(_dayMapItems[day]);
        RefreshTaskFinishCount(_dayMapItems[day]);
        RefreshOneDayGift(_dayMapItems[day]);
        _model.signingRoot.setActive(false);
        RefreshSigningRoot();

        IntList param = (IntList)args[2];
        int score = 0;
        
        for (var i = 0; i < param.Count; i++)
        {
            var config = GGridTaskConfig.getG(param[i]);
            if (config != null)
            {
                score += config.score;
            }
        }
        
        // At most 10 icons fly; a score of 25 flies 10 and a score of 4 flies 4.
        var flyNum = score < 10 ? score : 10;

        // Touch is disabled while icons fly and re-enabled in the completion callback once the
        // score tween ends.
        GUIControl.setTouchEnabled(false, 30000);
        
        FlyTaskScoreAnim(_model.transform.position, _model.Image_progressIcon.transform.position, flyNum, () =>
        {
            _curScore = hme.gridTask.GetGridTaskScore(_funcID);
            RefreshProgressBox();
            GUIControl.setTouchEnabled(true, 30000);
        });
    }

    /// <summary>
    /// Stores the selection for the panel buttons. The all-tasks figures sum every task on that day
    /// that is neither claimed nor made up; for example, two missed tasks worth 5 and 8 show "+13"
    /// with their two costs added.
    /// </summary>
    private void ShowSigningRoot(int dayIndex, int gridTaskId)
    {
        _signingDayIndex = dayIndex;
        _signingGridTaskId = gridTaskId;
        _model.signingRoot.setActive(true);
        var gridTaskConfig = GGridTaskConfig.getG(gridTaskId);
        _signingOneCost = hme.gridTask.GetSupplementCost(_funcID, gridTaskId);
        _model.gridTaskSigningItem.Text_oneTaskNum.setString("+" + gridTaskConfig.score);
        _model.gridTaskSigningItem.Button_oneSigning_Text.setString(NumberUtil.SimplifyNumberLength(_signingOneCost));
        int allScore = 0;
        _signingAllCost = 0;
        hme.gridTask.GetGridTask(_funcID, dayIndex).forEach((data) =>
        {
            if (!data.isReward && !data.supplement)
            {
                var config = GGridTaskConfig.getG(data.gridTaskId);
                allScore += config.score;
                _signingAllCost += hme.gridTask.GetSupplementCost(_funcID, config.id);
            }
        });
        _model.gridTaskSigningItem.Text_allTaskNum.setString($"+{allScore}");
        _model.gridTaskSigningItem.Button_allSigning_Text.setString(NumberUtil.SimplifyNumberLength(_signingAllCost));
    }

    private void OnClickButtonCloseSigning()
    {
        _model.signingRoot.setActive(false);
    }

    /// <summary>
    /// Throttled and online-checked. Without enough diamonds, it opens the shop on the diamond tab
    /// instead of sending the request; the last argument false asks for this one task only.
    /// </summary>
    private void OnClickButtonOneSigning()
    {
        if (!_signingPassData.isOver())
        {
            return;
        }

        _signingPassData.reStart();
        if (!hme.hsystem.checkOnline())
        {
            return;
        }

        if (!hme.hrole.hasCurrency(ECurrencyType.DIAMOND, _signingOneCost))
        {
            var isCloseAllWindow = WinManager.Instance.HaveFloatWindow();
            HGameUI.shop.Open(isCloseAllWindow, NumberEnum.EShopTabDiamond);
            return;
        }
        
        hme.gridTask.SupplementGiftReward(_funcID, _signingDayIndex, _signingGridTaskId, false);
    }
    
    /// <summary>
    /// Same checks as the single make-up, but it uses the summed cost and passes true for the whole
    /// day.
    /// </summary>
    private void OnClickButtonAllSigning()
    {
        if (!_signingPassData.isOver())
        {
            return;
        }

        _signingPassData.reStart();
        if (!hme.hsystem.checkOnline())
        {
            return;
        }

        if (!hme.hrole.hasCurrency(ECurrencyType.DIAMOND, _signingAllCost))
        {
            var isCloseAllWindow = WinManager.Instance.HaveFloatWindow();
            HGameUI.shop.Open(isCloseAllWindow, NumberEnum.EShopTabDiamond);
            return;
        }
        
        hme.gridTask.SupplementGiftReward(_funcID, _signingDayIndex, _signingGridTaskId, true);
    }

    #region 进度领取

    /// <summary>
    /// Old boxes are destroyed first so a second onEnter does not duplicate them. Box i sits at
    /// stepWidth × (i + 1), so the last one is at the right edge; a width of 600 with 4 rewards
    /// gives x = 150, 300, 450 and 600.
    /// </summary>
    private void InitProgressBox()
    {
        for (var i = _model.progressBoxRoot.transform.childCount - 1; i >= 0; i--)
        {
            GameObject.Destroy(_model.progressBoxRoot.transform.GetChild(i).gameObject);
        }

        _progressBoxItems = new List<ProgressBoxItemData>();
        var uiProgressWidth = _model.progressBoxRoot.transform.sizeDelta.x;
        var stepWidth = uiProgressWidth / _gridTaskMainConfig.scoreRewards.Length;
        for (int i = 0, length = _gridTaskMainConfig.scoreRewards.Length; i < length; i++)
        {
            var progressBoxItem = new ProgressBoxItemData();
            progressBoxItem.index = i;
            progressBoxItem.needScore = _gridTaskMainConfig.scoreRewards[i].key;
            progressBoxItem.rewardId = _gridTaskMainConfig.scoreRewards[i].value;
            var x = stepWidth * (i + 1);
            progressBoxItem.element = CreateBoxElement(x, i, progressBoxItem.needScore);
            _progressBoxItems.Add(progressBoxItem);
        }
        // The last reward's threshold is the top score.
        _maxScore = _progressBoxItems[_progressBoxItems.Count - 1].needScore;
    }

    /// <summary>
    /// 刷新进度条及进度值
    /// </summary>
    private void RefreshProgress()
    {
        _curScore = hme.gridTask.GetGridTaskScore(_funcID);
        RefreshProgressText(_curScore);
        RefreshProgressBar(_curScore);
    }

    private void RefreshProgressText(int value)
    {
        _model.Text_progressNum.setString(value.ToString());
    }

    /// <summary>
    /// Each reward owns an equal share of the bar whatever its score span. The value is placed in
    /// the first segment whose threshold is at least the value and then interpolated. With
    /// thresholds 10, 30, 60 and width 300, a value of 20 is in segment 1: 100 +
    /// 100/(30−10)×(20−10) = 150, so the mask is 150 wide.
    /// </summary>
    private void RefreshProgressBar(int value)
    {
        var length = _gridTaskMainConfig.scoreRewards.Length;
        var eachStage = _normalProgressWidth / length; // 进度条中单位阶段所占宽度
        int maxScore = _gridTaskMainConfig.scoreRewards[length - 1].key; // 最大的任务数
        var curValue = MathUtils.clamp(value, 0, maxScore); // 当前值
        // 找到该变为第几段
        var curStage = length; // 如果数值越界则表示最后一段
        for (int i = 0; i < length; i++)
        {
            var needScore = _gridTaskMainConfig.scoreRewards[i].key;
            if (curValue <= needScore)
            {
                curStage = i;
                break;
            }
        }

        float per; // 当前值所占的百分比
        if (curStage == length)
        {
            per = 1;
        }
        else
        {
            // 先让progress前进到当前阶段的起点
            // x坐标是从0开始算的，运算时如果所处的段计数以1开始，需要-1，以0开始则不变
            var progress = eachStage * curStage;
            // 当前阶段的任务宽度，上一个阶段任务数的数值，当前阶段任务数的数值
            var curStageTaskStep = 0; // 上一个阶段任务数的数值
            var curStageTaskStepEnd = _gridTaskMainConfig.scoreRewards[curStage].key; // 当前阶段任务数的数值
            // Segment 0 starts from a score of 0; later segments start at the previous threshold.
            if (curStage != 0)
            {
                curStageTaskStep = _gridTaskMainConfig.scoreRewards[curStage - 1].key;
            }
            var curStageTaskLength = curStageTaskStepEnd - curStageTaskStep;
            var curStepProgress = eachStage / (curStageTaskLength) * (curValue - curStageTaskStep);
            progress = progress + curStepProgress;
            per = MathUtils.clamp(progress, 0, _normalProgressWidth) / _normalProgressWidth;
        }

        // 重新计算遮罩宽度
        var maskWidth = _normalProgressWidth * per;
        _model.progress_mask.transform.sizeDelta = new Vector2(maskWidth, _model.progress_mask.transform.sizeDelta.y);
    }
    
    /// <summary>
    /// 主动刷新进度条宝箱面板，不含进度条和进度值
    /// </summary>
    private void RefreshProgressBox()
    {
        var totalScore = hme.gridTask.GetGridTaskScore(_funcID);
        for (int i = 0; i < _progressBoxItems.Count; i++)
        {
            var item = _progressBoxItems[i];
            
            // 红点：满足条件且还未领取
            item.isReward = hme.gridTask.CheckReceiveAward(_funcID, i);
            item.canReward = !item.isReward && totalScore >= item.needScore;
            item.element.Image_finish.setActive(item.isReward);
            
            var isMax = i == _progressBoxItems.Count - 1;
            item.element.Image_icon.setActive(!isMax);
            item.element.Image_max.setActive(isMax);
            
            // 礼物图标
            if (!isMax)
            {
                var icon = item.isReward ? GGlobal.commonGift1Open : GGlobal.commonGift1Close;
                item.element.Image_icon.load(icon);
            }
            
            item.element.effectRoot.setActive(item.canReward);
        }
    }

    /// <summary>
    /// Clones the hidden template under the root and places it at x along the bar. The click
    /// captures the box index.
    /// </summary>
    private UIElement_gridTaskProgressItem CreateBoxElement(float x, int index, int needScore)
    {
        var itemObj = GameObject.Instantiate(_model.gridTaskProgressItem.gameObject, _model.progressBoxRoot.transform, false);
        itemObj.SetActive(true);
        itemObj.GetComponent<RectTransform>().anchoredPosition = new Vector2(x, 0);
        var element = new UIElement_gridTaskProgressItem();
        element.init(itemObj);
        element.Text_num.setString(needScore.ToString());
        element.Button.click = () => OnClickProgressBoxItem(index);
        return element;
    }

    /// <summary>
    /// A claimed box does nothing. A claimable box sends a claim when online, and any other box
    /// shows its reward preview. The guide trigger fires after either of the last two.
    /// </summary>
    private void OnClickProgressBoxItem(int index)
    {
        if (!_boxPassData.isOver())
        {
            return;
        }
        _boxPassData.reStart();
        
        ProgressBoxItemData itemData = _progressBoxItems[index];
        if (itemData.isReward)
        {
            return;
        }

        if (itemData.canReward)
        {
            if (!hme.hsystem.checkOnline())
            {
                return;
            }
            hme.gridTask.GetScoreReward(_funcID, itemData.index);
        }
        else
        {
            HGameUI.itemTips.showTips(this, RewardConfig.get(itemData.rewardId).getShowItems(), itemData.element.Button.gameObject);
        }
        GameC.guide.triggerEvent((int)EGuideTriggerEventType.CompleteRecivedBtnClick, "HGridTaskUI_OnClickProgressBox");
    }

    /// <summary>
    /// The payload is an int array of the function ID and the box index. The local flags are set
    /// first, and both refreshes then re-read the player state.
    /// </summary>
    private void OnReceiveGridScoreReward(object data)
    {
        int[] args = (int[])data;
        if (args[0] != _funcID)
        {
            return;
        }

        int index = args[1];
        var progressData = _progressBoxItems[index];
        progressData.isReward = true;
        progressData.canReward = false;
        RefreshProgressBox();
        RefreshProgress();
        ShowScoreReward();
    }

    /// <summary>
    /// The pending reward is shown once and cleared, so a later event cannot show it again. Both
    /// the box and the daily gift handlers use it.
    /// </summary>
    private void ShowScoreReward()
    {
        if (hme.gridTask.receiveGridScoreReward != null)
        {
            HGameUI.awesomeItem.show(hme.gridTask.receiveGridScoreReward);
            hme.gridTask.receiveGridScoreReward = null;
        }
    }

    #endregion

    #region 任务列表

    /// <summary>
    /// A missing list is logged and replaced with an empty one so the scroll view still binds. The
    /// countdown targets the activity end on day _maxDay and the next midnight on other days.
    /// </summary>
    private void RefreshTask()
    {
        _gridTaskData = hme.gridTask.GetGridTask(_funcID, _curDay);
        if (_gridTaskData == null)
        {
            Ctrl.localLogError("走格子未找到当天任务数据", _funcID, _curDay);
            _gridTaskData = new SList<GridTaskItemData>();
        }
        // 排序：按任务ID
        _gridTaskData.sort((a, b) =>
        {
            return a.gridTaskId.CompareTo(b.gridTaskId);
        });
        
        _model.scrollView_taskList.setDataList(_gridTaskData);
        // Any earlier countdown is stopped so that only one interval updates the label.
        ClearTimeInterval();

        int activityId = GActivityConfig.getIDByFunctionID(_funcID);
        
        var actConfig = GActivityConfig.getG(activityId);
        if (_curDay == _maxDay)
        {
            _dayResetTime = actConfig.endTimeT.getNextTime();
        }
        else
        {
            _dayResetTime = TimeUtils.getNextDailyTime(); // 这里要找到明天凌晨的时间戳
        }
        // Once the target time has passed, the label shows zeros and no interval is started.
        if (hme.getTimeMillis() >= _dayResetTime)
        {
            _model.Text_time.setString("00:00:00");
            return;
        }

        RefreshResetTime();
        intervalIndex = setInterval(i =>
        {
            RefreshResetTime();
        }, 1000);
    }

    /// <summary>
    /// Progress is capped at needNum, and finished tasks show the full value. The slider is a
    /// fraction of the full width; 3 of 5 with a width of 200 gives 120.
    /// </summary>
    private void OnRendererTaskItem(int itemIndex, int dataIndex)
    {
        var grid = _model.scrollView_taskList.getGrid(itemIndex);
        var data = _gridTaskData.get(dataIndex);
        var config = GGridTaskConfig.getG(data.gridTaskId);
        var taskConfig = TaskConfig.get(config.taskID);
        grid.Image_icon.load(config.icon);
        grid.Text_taskNum.setString("+" + config.score);
        grid.Text_desc.setString(taskConfig.explain);
        grid.Image_taskRewardIcon.load(_collectItemIcon);
        int curProgress;
        if (data.isFinish)
        {
            curProgress = taskConfig.needNum;
        }
        else
        {
            curProgress = hme.gridTask.GetRunningTaskNum(data.gridTaskId);
            curProgress = curProgress > taskConfig.needNum ? taskConfig.needNum : curProgress;
        }

        grid.Text_taskProgress.setString(curProgress + "/" + taskConfig.needNum);
        grid.Image_sliderMask.transform.sizeDelta = new Vector2((float)curProgress / taskConfig.needNum * _taskNormalProgressWidth, grid.Image_sliderMask.transform.sizeDelta.y);
        
        grid.Image_finish.setActive(data.isReward);
        // Unclaimed tasks keep the go button. A finished one gets the red dot, the effect, the
        // green button and the receive text; an unfinished one gets blue and the go-to text.
        grid.Image_red.setActive(!data.isReward && data.isFinish);
        grid.Image_done.setActive(data.isReward);
        grid.Button_go.setActive(!data.isReward);
        grid.effectRoot.setActive(!data.isReward && data.isFinish);
        if (!data.isReward)
        {
            var imgPath = data.isFinish ? BTN_GREEN_PATH : BTN_BLUE_PATH;
            grid.Button_go.gameObject.GetComponent<ImageLoader>().load(imgPath);
            var btnText = data.isFinish ? GTextEnum.Anniversaries_taskReceive : GTextEnum.Anniversaries_taskGoto;
            grid.Button_go_Text.setString(btnText);
        }
    }

    /// <summary>
    /// A claimable task is claimed when online. Otherwise a click on the icon only expands the list
    /// if it is collapsed.
    /// </summary>
    private void OnClickButtonTaskIcon(int index)
    {
        if (!_taskPassData.isOver())
        {
            return;
        }
        _taskPassData.reStart();
        var dataIndex = _model.scrollView_taskList.getGridDataIndex(index);
        var data = _gridTaskData.get(dataIndex);
        if (!data.isReward && data.isFinish)
        {
            if (!hme.hsystem.checkOnline())
            {
                return;
            }
            hme.gridTask.TaskFinishReward(_funcID, data.gridTaskId);
        } 
        else if (!_taskRootOpen)
        {
            RefreshTaskListRootWidth(true, true);
        }
        GameC.guide.triggerEvent((int)EGuideTriggerEventType.CompleteRecivedBtnClick, "HGridTaskUI_OnClickTaskIcon");
    }
    
    /// <summary>
    /// A claimable task is claimed; otherwise it jumps to the task's target UI and hides this
    /// window. If the target activity or function is closed, a tip is shown instead.
    /// </summary>
    private void OnClickButtonGo(int index)
    {
        if (!_taskPassData.isOver())
        {
            return;
        }

        _taskPassData.reStart();
        if (!hme.hsystem.checkOnline())
        {
            return;
        }
        var dataIndex = _model.scrollView_taskList.getGridDataIndex(index);
        var data = _gridTaskData.get(dataIndex);
        if (!data.isReward && data.isFinish)
        {
            hme.gridTask.TaskFinishReward(_funcID, data.gridTaskId);
        }
        else
        {
            var config = GGridTaskConfig.getG(data.gridTaskId);
            if (!CheckJumpActivityOpen(config.jumpUIArgs))
            {
                HGameUI.getTips().showText(GTextEnum.Activity_end, new Vector3(), 1200);
                return;
            }
            HGameC.ui.showUIByTypeArgs(config.jumpUIArgs);
            hide();
        }
    }

    /// <summary>
    /// The payload is an int array of the function ID and the task ID. If the ID is not found,
    /// dataIndex stays 0.
    /// </summary>
    private void OnReceiveGridTaskScore(object data)
    {
        int[] args = (int[])data;
        if (args[0] != _funcID)
        {
            return;
        }
        
        int gridTaskId = args[1];
        _gridTaskData = hme.gridTask.GetGridTask(_funcID, _curDay);
        int dataIndex = 0;
        for (int i = 0; i < _gridTaskData.size(); i++)
        {
            if (_gridTaskData[i].gridTaskId == gridTaskId)
            {
                dataIndex = i;
                break;
            }
        }

        var mapItem = _dayMapItems[_curDay];
        int dayTaskIndex = 0;
        for (var i = 0; i < mapItem.gridTasks.Count; i++)
        {
            if (mapItem.gridTasks[i].gridTaskId == gridTaskId)
            {
                dayTaskIndex = i;
                // The map entry is replaced with the fresh data so the cell and the count see the
                // claimed state.
                mapItem.gridTasks[i] = _gridTaskData[dataIndex];
                break;
            }
        }
                
        RefreshTaskFinishCount(mapItem);
        // The claimed task is drawn into cell taskFinishCount − 1, so the third claim fills cell
        // 2; cells fill in claim order.
        RefreshGridItem(_curDay, mapItem.gridTasks[dayTaskIndex], mapItem.gridItems[mapItem.taskFinishCount - 1]);

        // The whole box is redrawn only when the day is complete; otherwise just the counter is
        // updated.
        if (mapItem.taskFinishCount >= mapItem.gridTasks.Count)
        {
            RefreshOneDayGift(mapItem);
        }
        else
        {
            RefreshOneDayGiftFinishNum(mapItem);    
        }
        RefreshCurrentPosition();

        // The row is switched to the claimed look at once. The callback re-binds the list after
        // the score animation.
        var gridItem = _model.scrollView_taskList.getGrid(dataIndex);
        gridItem.Button_go.setActive(false);
        gridItem.Image_finish.setActive(true);
        gridItem.Image_done.setActive(true);
        gridItem.Image_red.setActive(false);
        gridItem.effectRoot.setActive(false);
        var gridTaskConfig = GGridTaskConfig.getG(gridTaskId);
        var flyNum = gridTaskConfig.score < 10 ? gridTaskConfig.score : 10;
        GUIControl.setTouchEnabled(false, 30000);
        FlyTaskScoreAnim(gridItem.Image_finish.transform.position, _model.Image_progressIcon.transform.position, flyNum, () =>
        {
            _curScore = hme.gridTask.GetGridTaskScore(_funcID);
            _model.scrollView_taskList.setDataList(_gridTaskData);
            RefreshProgressBox();
            GUIControl.setTouchEnabled(true, 30000);
        });
    }

    /// <summary>
    /// jumpUIArgs[0] is the target type and [1] is the ID. A function linked to an activity is
    /// checked as an activity; otherwise it is checked as a function. Fewer than two arguments, or
    /// another type, count as open.
    /// </summary>
    private bool CheckJumpActivityOpen(int[] jumpUIArgs)
    {
        var isTaskActOpen = true;
        if (jumpUIArgs.Length >= 2)
        {
            int type = jumpUIArgs[0];
            int funcOrActId = jumpUIArgs[1];
            switch (type)
            {
                case NumberEnum.jumpActivityOrFunc_function:
                    
                    var actid = GActivityConfig.getIDByFunctionID(funcOrActId);
                    if (actid != 0)
                    {
                        isTaskActOpen = hme.hactivity.checkCanJoinActivityForG(actid);
                    }
                    else
                    {
                        isTaskActOpen = hme.hfunc.isFunctionOpen(funcOrActId);
                    }
                    
                    break;
                case NumberEnum.jumpActivityOrFunc_activity:
                    isTaskActOpen = hme.hactivity.checkCanJoinActivityForG(funcOrActId);
                    break;
            }
        }

        return isTaskActOpen;
    }

    /// <summary>
    /// Negative remaining time is clamped to 0, so the label stops at zero.
    /// </summary>
    private void RefreshResetTime()
    {
        var leftTime = _dayResetTime - hme.getTimeMillis();
        if (leftTime < 0)
        {
            leftTime = 0;
        }
        var time = TimeUtils.getTimeStringByMillis(leftTime);
        _model.Text_time.setString(time);
    }

    /// <summary>
    /// Resets the id to -1 so a repeated call does nothing.
    /// </summary>
    private void ClearTimeInterval()
    {
        if (intervalIndex > 0)
        {
            clearInterval(intervalIndex);
        }
        intervalIndex = -1;
    }

    /// <summary>
    /// Any running tween is killed first so two tweens do not fight. The tween starts from the
    /// width read at call time and runs 0.5 seconds. While open, the mask button is active and the
    /// close button moves to the mask's parent.
    /// </summary>
    private void RefreshTaskListRootWidth(bool isOpen, bool needTween)
    {
        _taskRootOpen = isOpen;
        Vector2 widthHeight = _model.taskListRoot.transform.sizeDelta;
        var targetWidth = isOpen ? _openWidth : _closeWidth;
        _taskRootTween?.Kill();
        if (needTween)
        {
            _taskRootTween = DOTween.To(() => widthHeight.x,
                value => { _model.taskListRoot.transform.sizeDelta = new Vector2(value, widthHeight.y); }, targetWidth, 0.5f);
        }
        else
        {
            _model.taskListRoot.transform.sizeDelta = new Vector2(targetWidth, widthHeight.y);
        }
        _model.Button_taskMask.setActive(_taskRootOpen);
        SetButtonCloseParent(_taskRootOpen);
    }

    private void SetButtonCloseParent(bool isTop)
    {
        // With isTop, the close button goes under the task mask's parent; otherwise it goes back
        // under node_time's parent, as onExit restores.
        var parent = isTop ? _model.Button_taskMask.transform.parent : _model.node_time.transform.parent;
        _model.Button_close.transform.SetParent(parent);
    }

    /// <summary>
    /// Toggles the list, ignoring clicks while a width tween plays.
    /// </summary>
    private void OnClickButtonOpenTask()
    {
        if (_taskRootTween != null && _taskRootTween.IsPlaying()) 
        {
            return;
        } 
        RefreshTaskListRootWidth(!_taskRootOpen, true);
    }
    
    /// <summary>
    /// Only opens the list and ignores clicks when it is already open or tweening.
    /// </summary>
    private void OnClickButtonOpenTaskAir()
    {
        if (_taskRootOpen || (_taskRootTween != null && _taskRootTween.IsPlaying()))
        {
            return;
        }
        RefreshTaskListRootWidth(true, true);
    }
    
    /// <summary>
    /// Only closes the list, again ignoring clicks while a tween plays.
    /// </summary>
    private void OnClickButtonCloseTask()
    {
        if (_taskRootTween != null && _taskRootTween.IsPlaying()) 
        {
            return;
        }
        RefreshTaskListRootWidth(false, true);
    }

    /// <summary>
    /// Rebuilds today's task list and its countdown.
    /// </summary>
    private void OnGridTaskFinish()
    {
        RefreshTask();
    }

    /// <summary>
    /// 修改自ResourceBar的调用
    /// </summary>
    /// <param name="start"></param>
    /// <param name="end"></param>
    /// <param name="flyNum"></param>
    private void FlyTaskScoreAnim(Vector3 start, Vector3 end, int flyNum = 10, Action callBack = null)
    {
        // The control point is the midpoint shifted right by half the horizontal distance. From
        // (0,0) to (200,100), halfDone is 100 and the control point is (200,50).
        var halfDone = (end.x - start.x) / 2;
        // 获取上抛的路径
        var inter_path_path = end / 2 + start / 2 + new Vector3(halfDone, 0f, 0f);
        
        // 延时
        var delayTime = 0.08f;
        // A running sequence is killed and leftover icons are destroyed before new ones are
        // created.
        if (_flyCoinSeq != null)
        {
            _flyCoinSeq?.Kill();
        }

        ClearFlyScore();

        var flyIndex = 0;
        _flyCoinSeq = DOTween.Sequence();
        // SetUpdate(true) makes the sequence ignore Time.timeScale.
        _flyCoinSeq.SetUpdate(true);
        for (var i = 0; i < flyNum; i++)
        {
            var obj = GameObject.Instantiate(_model.Image_flyScore.gameObject, _model.flyScoreRoot.transform, true);
            obj.gameObject.SetActive(false);
            obj.transform.SetAsFirstSibling();
            obj.transform.position = start;
            obj.transform.localScale = _model.Image_flyScore.transform.localScale;
            var image = obj.GetComponent<ImageLoader>();
            if (image != null)
            {
                image.load(_collectItemIcon);
            }
            var movePath = CardUtility.CalculateQuadraticParameter(start, end, inter_path_path);
            
            // Icons launch 0.08 seconds apart; icon n appears at 0.08 × (n + 1) seconds and flies
            // for 0.8 seconds.
            _flyCoinSeq.AppendInterval(delayTime);
            _flyCoinSeq.AppendCallback(() =>
            {
                obj.gameObject.SetActive(true);
                obj.transform.DOPath(movePath, 0.8f, PathType.CatmullRom, PathMode.Full3D, 10).SetEase(Ease.InCubic).SetUpdate(true).OnComplete(() =>
                {
                    // The first icon to arrive starts the score tween with the caller's callback.
                    // The later ones only count and destroy themselves.
                    if (flyIndex == 0)
                    {
                        PlayProgressTweenAnim(callBack);
                    }
                    flyIndex++;
                    obj.gameObject.SetActive(false);
                    UnityEngine.Object.Destroy(obj);
                });
            });
        }
        
        // The trailing 0.8 seconds keep the sequence alive until the last path ends.
        _flyCoinSeq.AppendInterval(0.8f);
        _flyCoinSeq.OnComplete(() => { });
    }

    /// <summary>
    /// Tweens the shown score from the cached _curScore to the fresh server score over 0.5 seconds.
    /// Boxes whose threshold is crossed light up as claimable; going from 40 to 55 lights a box at
    /// 50. The callback runs when the tween ends.
    /// </summary>
    private void PlayProgressTweenAnim(Action callBack = null)
    {
        if (_pregressTweener != null)
        {
            _pregressTweener.Kill();
            _pregressTweener = null;
        }
        
        _pregressTweener = DOTween.To(() => _curScore,
            x =>
            {
                RefreshProgressText(x);
                // The bar and boxes are updated only while the cached score is within the top
                // threshold; the number always updates.
                if (_curScore <= _maxScore)
                {
                    RefreshProgressBar(x);
                    for (int i = 0; i < _progressBoxItems.Count; i++)
                    {
                        var item = _progressBoxItems[i];
                        if (!item.isReward && !item.canReward && x >= item.needScore)
                        {
                            item.canReward = true;
                            var icon = item.isReward ? GGlobal.commonGift1Open : GGlobal.commonGift1Close;
                            item.element.Image_icon.load(icon);
                            item.element.effectRoot.setActive(item.canReward);
                        }
                    }
                }
            }, hme.gridTask.GetGridTaskScore(_funcID), 0.5f).OnComplete(() =>
        {
            _pregressTweener = null;
            callBack?.Invoke();
        });
    }

    private void ClearFlyScore()
    {
        // Children are destroyed from the last index down.
        for (var i = _model.flyScoreRoot.transform.childCount - 1; i >= 0; i--)
        {
            GameObject.Destroy(_model.flyScoreRoot.transform.GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// The first opening of an activity resets the saved flag to 0. The guide then fires while the
    /// flag is 0 and sets it to 1, so it fires once per activity.
    /// </summary>
    private void CheckGuide()
    {
        int activityId = GActivityConfig.getIDByFunctionID(_funcID);
        if (hme.hactivity.CheckIsFirstOpen(activityId))
        {
            HGameC.player.system.saveKeepInt(GuideEnum.OpenGridTask, 0);
            hme.hactivity.SetIsFirstOpen(activityId);
        }
        
        if (HGameC.player.system.getKeepInt(GuideEnum.OpenGridTask) == 0)
        {
            GameC.guide.triggerEvent((int)EGuideTriggerEventType.CompleteRecivedBtnClick, "OnGridTaskTrigger");
            HGameC.player.system.saveKeepInt(GuideEnum.OpenGridTask, 1);
        }
    }
    
    #endregion

    #region 通用控件事件
    
    private void OnClickButtonClose()
    {
        hide();
    }
    
    private void OnClickButtonHelp()
    {
        // Opens the image help for this function ID.
        HGameUI.activityImageHelp.ShowTips(GTextEnum.Help_title, "", _funcID);
    }
    
    #endregion
    
    /// <summary>
    /// At midnight the window closes if offline. Otherwise it restarts the end countdown and reruns
    /// RefreshUI; the progress boxes and map slots built in InitUI are kept.
    /// </summary>
    private void OnDaily()
    {
        if (!hme.hsystem.checkOnline())
        {
            hide();
            return;
        }
        
        InitTime();
        RefreshUI();
    }
}
