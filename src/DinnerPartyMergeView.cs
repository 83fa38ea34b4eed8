/*
 * Runs a merge-board screen: a grid of items kept in _tableJewel, shown as pooled UI elements
 * placed on slot transforms, and a row of task holes that collect matching items. Player input
 * (click, drag, auto, bag, sell) first passes the shared gates IsOperationEnable and _isOperating,
 * then sends a request through Part and counts it with WaitingResponse. The matching On* handler
 * calls ReceiveResponse, sets _isOperating and plays the result on the board. After a change,
 * CheckFlyJewel flies matching items into holes, ClearWeb removes nets, CheckOrnament and
 * TaskFinish advance the task, and FinishOperation unblocks input. Parallel animations are joined
 * by counting their shared callback with WaitingCallback and ExecuteCallback.
 */
using System;
using System.Linq;
using DG.Tweening;
using EngineCore;
using Framework.Tools;
using GamePlus.Analysis;
using ShineEngine;
using TriPeaks.Card;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// 晚宴
/// </summary>
public class DinnerPartyMergeView
{
    /// <summary>
    /// The auto hint, FindAutoHint, the bag counter and the public merge and tutorial checks do
    /// nothing while this is false; onExit and hide clear it.
    /// </summary>
    public bool IsShow;
    /// <summary>
    /// Key for the once-only tutorial flag read and written in ShowTutorial.
    /// </summary>
    private const int ActivityId = 514;

    /// <summary>
    /// UI element tree for the board; init must set it before any other method runs.
    /// </summary>
    private UIElement_dinnerPartyMerge _model;
    private HDinnerPartyMergeUI parent;
    /// <summary>
    /// Set by onEnter; Data and Config are both looked up by it, so nothing can run before onEnter.
    /// </summary>
    private int functionID;
    /// <summary>
    /// Looked up again on every access, so it always reflects the latest part data for functionID
    /// rather than a copy taken at entry.
    /// </summary>
    private DinnerPartyMergeData Data => hme.dinnerPartyMerge.getHPartData().dinnerPartyDOMap[functionID];
    /// <summary>
    /// Gives the board size (initCheckerboard), currency id, score icon, auto-merge cost and the
    /// number of nets cleared per hole landing.
    /// </summary>
    private GDinnerPartyMergeMainConfig Config;

    /// <summary>
    /// 当前的任务配置(数据)
    /// </summary>
    private GDinnerPartyMergeTaskConfig CurrentTaskConfig
    {
        // Null when there is no data or currTaskId is zero or negative; every caller treats null
        // as "no active task" and stops.
        get
        {
            if (Data == null || Data.currTaskId <= 0)
            {
                return null;
            }

            return GDinnerPartyMergeTaskConfig.getG(Data.currTaskId);
        }
    }

    /// <summary>
    /// 当前任务的需求
    /// </summary>
    private DIntData[] CurrentTaskNeed
    {
        // Returns the need list of the current step, or null once currTaskIndex has passed the
        // last step. Example: taskNeed has 3 steps and currTaskIndex is 3, so the result is null.
        get
        {
            if (CurrentTaskConfig == null || Data == null || Data.currTaskIndex >= CurrentTaskConfig.taskNeed.Length)
            {
                return null;
            }

            return CurrentTaskConfig.taskNeed[Data.currTaskIndex];
        }
    }

    /// <summary>
    /// 当前任务的进度
    /// </summary>
    private IntIntMap CurrentTaskData => Data?.currTaskNeedMap;

    /// <summary>
    /// 棋盘的宽
    /// </summary>
    private int _width;
    /// <summary>
    /// 棋盘的高
    /// </summary>
    private int _height;

    /// <summary>
    /// 跳钻的位置
    /// </summary>
    private Transform[] _jewelPosTrans;

    /// <summary>
    /// table上的神像数据
    /// </summary>
    private DinnerPartyItemData[][] _tableJewel;

    /// <summary>
    /// table上神像的排序列表
    /// </summary>
    private SList<DinnerPartyItemData> TableJewelOrderList
    {
        // Builds a new list on every access, in row-major order (row 0 left to right, then row 1,
        // and so on), skipping empty cells; null only before onEnter allocates _tableJewel.
        // Because the list is a fresh copy, callers may clear grid cells while iterating it.
        // Example: items at (0,1) and (1,0) give [(0,1),(1,0)]. FindAutoHint and AutoMerge rely on
        // this order to pair an earlier entry with a later one.
        get
        {
            if (_tableJewel == null) return null;
            var result = new SList<DinnerPartyItemData>();
            for (var i = 0; i < _height; i++)
            {
                for (var j = 0; j < _width; j++)
                {
                    var data = _tableJewel[i][j];
                    if (data == null) continue;
                    result.add(data);
                }
            }
            return result;
        }
    }

    /// <summary>
    /// 物品池
    /// </summary>
    private readonly SList<UIElement_dinnerPartyMergeItem> _jewelElementPool = new();

    /// <summary>
    /// One entry per need of the displayed task step, rebuilt by RefreshTaskList; it feeds the task
    /// list view and is the target set for CheckFlyJewel and CheckOrnament.
    /// </summary>
    private SList<DinnerPartyMergeTask> _holeList;

    /// <summary>
    /// 当前的任务配置
    /// </summary>
    private GDinnerPartyMergeTaskConfig _currentMergeTaskConfig;

    private VideoPlayTool _videoPlayTool;

    /// <summary>
    /// _waitingResponseCount goes up by one for each request sent (WaitingResponse) and down for
    /// each response handled (ReceiveResponse), so input stays refused while any reply is
    /// outstanding.
    /// </summary>
    private bool IsOperationEnable => _waitingResponseCount <= 0 && _executingOperationCount <= 0 && parent != null && parent.IsOperationEnable;
    private int _waitingResponseCount;
    private int _executingOperationCount;
    /// <summary>
    /// Set while a result is being animated, and by onEnter until InitTask runs; FinishOperation
    /// clears it. Every input handler checks it together with IsOperationEnable.
    /// </summary>
    private bool _isOperating;

    /// <summary>
    /// Taken from HGameC.player when the view object is constructed.
    /// </summary>
    public HPlayer hme = HGameC.player;
    private DinnerPartyMergePart Part => hme.dinnerPartyMerge;

    /// 背包物品列表
    private IntList _tempBagJewelIdList;

    // 当前选中的数据
    private DinnerPartyItemData curSelectItemData;

    /// <summary>
    /// 等待回调的动作
    /// </summary>
    private SMap<Action, int> _waitingCallbackCount;
    /// <summary>
    /// 自动生成孔的确定ID
    /// </summary>
    private int _tableTaskIndex;
    /// <summary>
    /// 自动生成孔的进度索引
    /// </summary>
    private int _tableCurTaskIndex;

    #region 拖动相关

    /// <summary>
    /// 正在拖拽
    /// </summary>
    private bool _isDrag;

    /// <summary>
    /// 拖动开始时，需求图片与起拖点的偏移
    /// </summary>
    private Vector2 _startDragOffset;

    /// <summary>
    /// 开始拖拽时的确切起始点位坐标
    /// </summary>
    private Vector2 _startDragPosition;

    /// <summary>
    /// 已经确定过起拖状态
    /// </summary>
    private bool _isCheckedStartDrag;

    /// <summary>
    /// 起拖距离
    /// </summary>
    private const float DragStartDistance = 1000f;

    /// <summary>
    /// 点击或拖动后的放大比例
    /// </summary>
    private const float ClickScale = 1.1f;

    /// <summary>
    /// 点击或拖动后的放大动画时间
    /// </summary>
    private const float ClickScaleTime = 0.1f;

    /// <summary>
    /// 判定合并成功的距离
    /// </summary>
    private const float BlockDistance = 1f;

    /// <summary>
    /// 可合入的图片位置
    /// </summary>
    private Transform _currentDragTrans;

    /// <summary>
    /// Computed once, when the class is first used, from the screen size at that moment.
    /// ConvertPosition scales pointer pixels by these values into design-resolution units. Example:
    /// Real_Width 750 on a 1500-pixel-wide screen gives 0.5, so a pointer at x 1000 maps to 500.
    /// </summary>
    private static readonly float WidthRatio = (float)BaseSetting.Real_Width / Screen.width;
    private static readonly float HeightRatio = (float)BaseSetting.Real_Height / Screen.height;
    #endregion

    #region 自动提示相关
    /// <summary>
    /// Handle returned by parent.SetTimeOut for the pending AutoHint; -1 means none is pending, and
    /// any positive value is cancelled before a new one is scheduled.
    /// </summary>
    private int _autoHintTimeout = -1;
    /// <summary>
    /// True from the moment AutoHint starts until ClearAutoHint; while it is set,
    /// SetAutoHintTimeout does not schedule a new hint.
    /// </summary>
    private bool _isAutoHinting;
    /// <summary>
    /// The two looping pulse sequences and the items they scale are kept so ClearAutoHint can kill
    /// the loops and reset those items to scale 1.
    /// </summary>
    private Sequence _autoHintSequence1;
    private Sequence _autoHintSequence2;
    private DinnerPartyItemData _autoHintJewelData1;
    private DinnerPartyItemData _autoHintJewelData2;
    #endregion

    /// <summary>
    /// TaskFinish stores FinishAction here when another step follows; FinishOperation then runs it
    /// once in place of ending the operation, and finishActionCount makes the next FinishOperation
    /// drop it.
    /// </summary>
    private Action finishAction;

    private int finishActionCount = 0;

    private int finishCount = 0;

    /// <summary>
    /// True only during RefreshAuto's merge chain; ClearWeb callbacks then skip CheckOrnament,
    /// which AutoMerge runs once when no pairs remain.
    /// </summary>
    private bool isAuto;

    /// <summary>
    /// Re-entry guard owned by CheckOrnament.
    /// </summary>
    private bool checkOrnament;

    /// <summary>
    /// The closeFun passed to init; OnClickBack invokes it before hiding.
    /// </summary>
    private Action BackAction;

    /// <summary>
    /// Wires the buttons and records every child of tablePos as a board slot, in child order. Slot
    /// index i stands for row i / _width and column i % _width, both here and in GetJewelPosTrans,
    /// OnDrag and OnEndDrag, so the child order must match the grid layout. Call this once before
    /// onEnter.
    /// </summary>
    public void init(UIElement_dinnerPartyMerge element, HGameUIBase baseParent, Action closeFun = null)
    {
        _model = element;
        parent = (HDinnerPartyMergeUI)baseParent;
        BackAction = closeFun;

        _model.Button_auto.click = OnClickAuto;

        _model.Button_bag.click = OnClickBag;

        _model.back.click = OnClickBack;

        _jewelPosTrans = new Transform[_model.tablePos.transform.childCount];
        for (var i = 0; i < _model.tablePos.transform.childCount; i++)
        {
            _jewelPosTrans[i] = _model.tablePos.transform.GetChild(i);
        }

        // Each rendered task row goes through OnRendererTaskItem, which is the only place a hole
        // gets its Element; FlyJewel and ClearWeb read hole.Element, so holes must be rendered
        // before items fly to them.
        _model.taskList.setDataAction(OnRendererTaskItem);
    }

    /// <summary>
    /// With initTable true, the pool, grid arrays and callback join map are rebuilt and the layers
    /// emptied. The board itself is filled one frame later inside callLater, after the reset steps
    /// here have run.
    /// </summary>
    public void onEnter(int funId, bool initTable)
    {
        functionID = funId;
        Config = GDinnerPartyMergeMainConfig.getG(functionID);

        // Starting _tableTaskIndex at the server task id makes RefreshTaskList see a gap of zero
        // and sync straight to the server step.
        _tableTaskIndex = Data.currTaskId;

        // Clearing the selection also hides the sell panel, through InitSell.
        SelectItem(null);

        _model.Text_sellIncome.setString(GTextEnum.Banquetmerge_income);
        _model.Button_sell.setTextString(GTextEnum.Itemsell);
        if (initTable)
        {
            InitPool();
            // Rows come from the outer length of initCheckerboard and columns from its first row.
            // Example: seven rows of five ints give _height 7 and _width 5.
            _height = (Config.initCheckerboard).Length;
            _width = (Config.initCheckerboard[0]).Length;
            _tableJewel = new DinnerPartyItemData[_height][];
            for (var i = 0; i < _height; i++)
            {
                _tableJewel[i] = new DinnerPartyItemData[_width];
            }

            // A new join map drops any callback counts left from an earlier session.
            _waitingCallbackCount = new SMap<Action, int>();
            // Input is blocked until InitTask clears the flag in the deferred block below.
            _isOperating = true;
            _model.table.transform.ClearChild();
            _model.flyLayer.transform.ClearChild();
        }

        GMainC.audio.playSoundByID(359, true);

        // Deferred one frame: InitTable fills the cells, InitTask builds the holes, and only after
        // that are the auto button and bag count refreshed. The InitTask callback refreshes
        // currency and starts the hint timer.
        TimeDriver.instance.callLater(() =>
        {
            InitTable(initTable);

            InitTask(() =>
            {
                parent.RefreshColumnCurrency();
                SetAutoHintTimeout();
            });
            CheckAutoMerge();
            CheckBagJewelCount();
        });

        // Drag state (_isDrag, _startDragPosition, _currentDragTrans) is a single set of fields
        // shared by all items, so only one pointer may drive it.
        Input.multiTouchEnabled = false;
    }

    public void OpenAnimAfter()
    {
        InitTaskAfter();//buy这一步会弹出开启通关条任务的答题界面
    }

    /// <summary>
    /// Finds the first score threshold that is either not reached or reached but unclaimed, then
    /// shows progress within that band. Example: thresholds [100,300,600], score 350 and rewards 0
    /// and 1 claimed: index stops at 2, the band is 300..600, and the label shows "50/300". If
    /// reward 1 were unclaimed, index would stop at 1 and show "250/200".
    /// </summary>
    public void InitSource()
    {
        var scoreNeedlist = GDinnerPartyMergeMainConfig.needScoreDic.get(functionID);
        //检测当前积分是否领取了奖励
        var index = 0;
        for (; index < scoreNeedlist.Count; index++)
        {
            if (Data.score < scoreNeedlist[index])
            {
                break;
            }

            if (!Data.gainScoreRewardIndexSet.contains(index))
            {
                break;
            }
        }

        // When every threshold is reached and claimed, the loop ends at Count and is clamped to
        // the last band. Example: score 700 with [100,300,600] shows "400/300".
        if (index >= scoreNeedlist.Count)
        {
            index = scoreNeedlist.Count - 1;
        }

// 设置晚宴任务积分进度条
        var scoreList = GDinnerPartyMergeMainConfig.needScoreDic.get(functionID);
        var needScore = scoreList.get(index);
        var lastNeedScore = 0;
        if (index > 0)
        {
            lastNeedScore = scoreList.get(index - 1);
        }

        var curScore = Data.score - lastNeedScore;
        var maxNeedScore = needScore - lastNeedScore;
        _model.taskNum.setString($"{curScore}/{maxNeedScore}");
        
        // The score band is shown even without a task; the task icon, reward and index labels are
        // set only when a task exists.
        if (CurrentTaskConfig == null)
        {
            return;
        }
        var taskSaoceReward = CurrentTaskConfig.finishScore;

        _model.taskIcon.load(Config.scoreIcon);
        parent.GetModel().groupScoreIcon.load(Config.scoreIcon);
        _model.taskSourceNum.setString($"X{taskSaoceReward}");
        // Shows the current task id against the total number of task configs.
        _model.taskIndexNum.setString($"{CurrentTaskConfig.id}/{GDinnerPartyMergeTaskConfig.getGDic().Count}");
    }

    /// <summary>
    /// Hides the sell panel when nothing is selected; otherwise shows the item icon, the currency
    /// icon and the item's conversionCurrencyNum. The button lambda reads curSelectItemData when it
    /// is clicked, not when it is assigned, and does nothing if the online check fails.
    /// </summary>
    public void InitSell()
    {
        if (curSelectItemData == null)
        {
            _model.sell.setActive(false);
            return;
        }
        _model.sellIcon.load(curSelectItemData.Config.path);
        var rc = GCurrencyConfig.getG(Config.currencyId);
        if (rc != null)
        {
            _model.sellCurrencyImg.load(rc.icon);
        }

        _model.sellGetNum.setString(curSelectItemData.Config.conversionCurrencyNum.ToString());
        _model.Button_sell.click = () =>
        {
            if (!hme.hsystem.checkOnline(true))
            {
                return;
            }
            parent.RefreshColumnCurrency();
            Sell(curSelectItemData.X, curSelectItemData.Y);
        };
        _model.sell.setActive(true);
    }

    /// <summary>
    /// Sends the board coordinates to the part; the result comes back through
    /// OnDinnerPartyMergeConversion.
    /// </summary>
    private void Sell(int x, int y)
    {
        var targetXY = new IntIntData() { key = x, value = y };
        hme.dinnerPartyMerge.DinnerPartyMergeConversion(functionID, targetXY);
    }

    //初始化孔
    public void InitTask(Action cb = null)
    {
        _currentMergeTaskConfig = CurrentTaskConfig;
        if (_currentMergeTaskConfig == null)
        {
            cb?.Invoke();
            return;
        }

        RefreshTaskList();

        // 等待拖拽像结束创建孔
        _isOperating = false;
        cb?.Invoke();
    }

    /// <summary>
    /// 初始化任务之后（从buy那边回来了）
    /// </summary>
    public void InitTaskAfter()
    {
        if (HGameUI.awesomeItem.isShow)
        {
            HGameUI.awesomeItem.addHideOverCall(() =>
            {
                if (HGameUI.activityShop.isShow)
                {
                    HGameUI.activityShop.addHideOverCall(OpenSack);
                    return;
                }
                OpenSack();
            });
            return;
        }
        OpenSack();
    }

    /// 开麻袋
    private void OpenSack()
    {
        // True means a request was sent, so a response is counted and OnOpenSack will follow;
        // false refreshes the shop button and tries the first-run tutorial instead.
        if (Part.OpenSack(functionID))
        {
            HDebrisExchangeShopUI.CheckShopButton(functionID, parent.GetModel().debrisExchangeShopBtn, false);
            WaitingResponse();
        }
        else
        {
            HDebrisExchangeShopUI.CheckShopButton(functionID, parent.GetModel().debrisExchangeShopBtn);
            ShowTutorial();
        }
    }

    /// <summary>
    /// 刷新孔列表
    /// </summary>
    public void RefreshTaskList(bool valueClear = false)
    {
        if (CurrentTaskConfig == null)
        {
            return;
        }

        if (Data.currTaskId - _tableTaskIndex > 1)
        {
            _tableTaskIndex++;
            _currentMergeTaskConfig = GDinnerPartyMergeTaskConfig.getG(_tableTaskIndex);
            _tableCurTaskIndex = 0;
            valueClear = true;
        }
        else
        {
            _tableTaskIndex = Data.currTaskId;
            _tableCurTaskIndex = Data.currTaskIndex;
            _currentMergeTaskConfig = CurrentTaskConfig;
        }
        
        // Redraws the score band and task labels before the holes are rebuilt.
        InitSource();

        DIntData[] taskNeed = null;
        // When the step index is past the last step, taskNeed stays null and the previous
        // _holeList is left as it was.
        if (_tableCurTaskIndex < _currentMergeTaskConfig.taskNeed.Length)
        {
            taskNeed = _currentMergeTaskConfig.taskNeed[_tableCurTaskIndex]; //孔的数量
        }
        if(taskNeed != null) {

        _holeList = new SList<DinnerPartyMergeTask>();
        for (var i = 0; i < taskNeed.Length; i++)
        {
            var task = new DinnerPartyMergeTask();
            var jewelConfig = GDinnerPartyMergeItemConfig.getG(taskNeed[i].key);
            task.Config = jewelConfig;

// 进度更新
            int curValue = 0;

            if (valueClear)
            {
                curValue = 0;
            }
            else
            {
                // Progress comes from the server map keyed by item id; a negative value is raised
                // to 0 on the next line.
                curValue = CurrentTaskData.get(taskNeed[i].key);
            }
            if (curValue <= 0) curValue = 0;

            var maxValue = taskNeed[i].value;
            // Progress is capped at the need. Example: need 3 with server progress 5 gives
            // curValue 3 and IsFull true.
            task.IsFull = curValue >= maxValue;
            task.curValue = curValue > maxValue ? maxValue : curValue;
            task.data = taskNeed[i];
            _holeList.add(task);
        }

        _model.taskList.setDataList(_holeList);
        _model.taskList.gridForEach(grid =>
        {
        });
        }
    }

    /// <summary>
    /// 检查任务是否满足
    /// </summary>
    /// <returns></returns>
    private bool CheckTaskIsFull(DinnerPartyMergeTask data)
    {
        int curValue = data.curValue;

        var maxValue = data.data.value;

        if (curValue >= maxValue)
        {
            return true;
        }

        return false;
    }

    ///初始化池子
    private void InitPool()
    {
        _jewelElementPool.clear();
        var elementPool = _model.jewelPool.transform;
        var childCount = elementPool.childCount;
        for (var i = 0; i < childCount; i++)
        {
            var element = new UIElement_dinnerPartyMergeItem();
            element.init(elementPool.GetChild(i).gameObject);
            _jewelElementPool.add(element);
        }
    }

    /// <summary>
    /// 初始化神像棋盘
    /// </summary>
    private void InitTable(bool initTable = false)
    {
        if(!initTable)
        {
            return;
        }

        if (Data == null)
        {
            hide();
            return;
        }

        _model.Image_tableBg.setActive(false);
        _model.Button_auto.setActive(false);
        _model.Button_bag.setActive(false);

        _model.Image_tableBg.setActive(true);
        _model.Button_auto.setActive(true);
        _model.Button_bag.setActive(true);
        _model.flyLayer.transform.ClearChild();

        var isWebXY = new bool[_height][];
        for (var i = 0; i < _height; i++) isWebXY[i] = new bool[_width];

        // Each net entry uses key as the row and value as the column, matching
        // Data.checkerboard[x][y].
        foreach (var spiderWeb in Data.spiderWebXY) isWebXY[spiderWeb.key][spiderWeb.value] = true;

        for (var x = 0; x < _height; x++)
        {
            for (var y = 0; y < _width; y++)
            {
                // Rows shorter than _width leave their remaining cells empty; ids of 0 or less are
                // skipped inside AddJewel.
                if (y >= Data.checkerboard[x].Length) continue;
                var jewelId = Data.checkerboard[x][y];
                AddJewel(x, y, jewelId, isWebXY[x][y]);
            }
        }
    }

    /// <summary>
    /// 添加一个神像
    /// </summary>
    /// <param name="i"></param>
    /// <param name="j"></param>
    /// <param name="jewelId"></param>
    /// <param name="isWeb"></param>
    /// <param name="cb"></param>
    private void AddJewel(int i, int j, int jewelId, bool isWeb, Transform from = null, Action cb = null)
    {
        try
        {
            // An occupied cell or a non-positive id is a no-op.
            if (_tableJewel[i][j] != null || jewelId <= 0)
            {
                cb?.Invoke();
                return;
            }

            var config = GDinnerPartyMergeItemConfig.getG(jewelId);
            if (config == null)
            {
                cb?.Invoke();
                return;
            }

            var table = GetJewelPosTrans(i, j);
            if (table == null)
            {
                cb?.Invoke();
                return;
            }

            // CreateJewelElement has already written the item into _tableJewel, so the grid holds
            // it before any animation finishes.
            var element = CreateJewelElement(jewelId, i, j, isWeb);
            if (element == null)
            {
                cb?.Invoke();
                return;
            }

            element.Image_diamond.load(config.path);
            // Values 1 to 6 each switch on one front effect; any other value shows none, since
            // CreateJewelElement switched all of them off.
            if (config.frontEffectType > 0)
            {
                switch (config.frontEffectType)
                {
                    case 1://红色光
                        element.Effect_front1.setActive(true);
                        break;
                    case 2://白色反光
                        element.Effect_front2.setActive(true);
                        break;
                    case 3://白色辐射反光
                        element.Effect_front3.setActive(true);
                        break;
                    case 4://橙色辐射
                        element.Effect_front4.setActive(true);
                        break;
                    case 5://紫色辐射
                        element.Effect_front5.setActive(true);
                        break;
                    case 6://闪光
                        element.Effect_front6.setActive(true);
                        break;
                }
            }

            var trans = element.transform;
            // Placed on the slot first so the no-from case is done; the from case then moves it to
            // the start point.
            trans.position = table.position;
            if (from != null)
            {
                trans.SetParent(_model.flyLayer.transform);
                trans.position = from.position;
                trans.DOMove(table.position, 0.3f).SetEase(Ease.InCubic)
                    .OnComplete(() =>
                    {
                        trans.SetParent(_model.table.transform);
                        element.Effect_addJewel.setActive(true);
                        parent.SetTimeOut(() =>
                        {
                            element.Effect_addJewel.setActive(false);
                        }, 500);
                        cb?.Invoke();
                    });
                trans.localScale = Vector3.one * 0.2f;
                trans.DOScale(1f, 0.3f);
            }
            else
            {
                cb?.Invoke();
            }
        }
        catch (Exception e)
        {
            Ctrl.localLogError(e);
            cb?.Invoke();
        }
    }

    ///退出
    public void onExit()
    {
        _model.setActive(false);
        IsShow = false;
    }

    public void dispose()
    {
    }

    //自动合并
    private void OnClickAuto()
    {
        if (!IsOperationEnable)
        {
            return;
        }

        if (_isOperating)
        {
            return;
        }

        if (!TableJewelOrderList.Where(jewelData => !jewelData.IsWeb).Any(CheckMerge))
        {
            CurrencyTip();
            return;
        }

        SelectItem(null);
        //尝试消耗资源，资源不足，则进行商店界面跳转
        var autoCost = Config.autoMergeCost;
        // A cost is checked only when it exists and both its currency id and amount are positive;
        // otherwise auto merge is free.
        if (autoCost != null && autoCost.key > 0 && autoCost.value > 0 &&
            !hme.hrole.hasCurrency(autoCost.key, autoCost.value))
        {
            HGameUI.shop.Open();
            return;
        }

        // Snapshot of the bag's item ids taken before the request. TakeOut removes ids as items
        // land, and ConversionBagNeedless converts whatever remains.
        _tempBagJewelIdList = Part.getAllJewelId(false);
        parent.RefreshColumnCurrency();
        //发起合并请求
        if (Part.AutoMerge(functionID))
        {
            WaitingResponse();
        }
    }

    /// <summary>
    /// 获取对应位置的神像位置
    /// </summary>
    /// <param name="i"></param>
    /// <param name="j"></param>
    /// <returns></returns>
    private Transform GetJewelPosTrans(int i, int j)
    {
        var target = i * _width + j;
        return target > _jewelPosTrans.Length ? null : _jewelPosTrans[target];
    }

    /// <summary>
    /// Takes an element from the pool, or instantiates the template when the pool is empty or the
    /// pooled element's transform is gone. It then resets visibility, scale, the net icon, the
    /// max-level icon and all effects. The element is reused, so every piece of visible state it
    /// could carry from a previous item must be reset here.
    /// </summary>
    private UIElement_dinnerPartyMergeItem CreateJewelElement(int jewelId, int x, int y, bool isWeb = false)
    {
        var config = GDinnerPartyMergeItemConfig.getG(jewelId);
        if (config == null) return null;

        UIElement_dinnerPartyMergeItem element;
        if (_jewelElementPool.length() > 0)
        {
            element = _jewelElementPool.pop();
            if (element?.transform == null)
            {
                var obj = Object.Instantiate(_model.dinnerPartyMergeItem.gameObject, _model.table.transform);
                element = new UIElement_dinnerPartyMergeItem();
                element.init(obj);
            }

            element.transform.SetParent(_model.table.transform);
        }
        else
        {
            var obj = Object.Instantiate(_model.dinnerPartyMergeItem.gameObject, _model.table.transform);
            element = new UIElement_dinnerPartyMergeItem();
            element.init(obj);
        }

        element.setActive(true);
        // A pooled element can keep a scale of 0 or 1.1 from the tweens it ran before.
        element.transform.localScale = Vector3.one; // 从池子里取出来时还保留着转的状态，这里需要强制初始化

        var data = new DinnerPartyItemData { Config = config, Element = element, X = x, Y = y, IsWeb = isWeb };
        // The grid entry is written here, so AddJewel's caller sees the item occupy the cell
        // immediately.
        _tableJewel[x][y] = data;
        element.icon_net.setActive(isWeb);
        // ClearWeb fades the net icon's alpha to 0, so a reused element needs full alpha again.
        element.icon_net.image.color = Color.white;
        element.icon_reset.setActive(GDinnerPartyMergeItemConfig.isMaxLevel(jewelId));

        HideAllEffect(element);

        AddJewelBehaviour(element.Button.gameObject, data);
        return element;
    }

    /// <summary>
    /// Turns off every effect object on an element, so one taken from the pool starts with none
    /// showing.
    /// </summary>
    private void HideAllEffect(UIElement_dinnerPartyMergeItem element)
    {
        element.Effect_front1.setActive(false);
        element.Effect_front2.setActive(false);
        element.Effect_front3.setActive(false);
        element.Effect_front4.setActive(false);
        element.Effect_front5.setActive(false);
        element.Effect_front6.setActive(false);
        element.Effect_flyBack1.setActive(false);
        element.Effect_flyBack2.setActive(false);
        element.Effect_flyBack3.setActive(false);
        element.Effect_merge.setActive(false);
        element.Effect_mergeable.setActive(false);
        element.Effect_addJewel.setActive(false);
        element.Effect_netFly.setActive(false);
        element.Effect_netBreak.setActive(false);
        element.Effect_fly.setActive(false);
    }

    /// <summary>
    /// 回收神像
    /// </summary>
    /// <param name="data"></param>
    private void RecycleJewel(DinnerPartyItemData data)
    {
        try
        {
            if (data.Element?.transform == null)
            {
                return;
            }

            if (_model.jewelPool?.transform == null)
            {
                Object.Destroy(data.Element.gameObject);
                return;
            }

            data.Element.transform.SetParent(_model.jewelPool.transform);
            // Deselects while data.Element is still set, so SelectItem can still hide the slot's
            // selectBg.
            if (curSelectItemData == data)
            {
                SelectItem(null);
            }
            _jewelElementPool.add(data.Element);
            data.Element = null;
        }
        catch (Exception e)
        {
            Ctrl.localLogError(e);
        }
    }

    /// <summary>
    /// 增加神像交互
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="data"></param>
    private void AddJewelBehaviour(GameObject obj, DinnerPartyItemData data)
    {
        var pointerBehaviour = GameObjectUtil.GetOrAddComponent<PointerBehaviour>(obj);
        pointerBehaviour.onDown = () => OnDown(data);
        pointerBehaviour.onUp = () =>
        {
            if (_isDrag)
            {
                return;
            }
            OnPointerClick(data);
        };

        var dragBehaviour = GameObjectUtil.GetOrAddComponent<DragBehaviour>(obj);
        dragBehaviour.onDragStart = position =>
        {
            SelectItem(null);
            _startDragPosition = ConvertPosition(position);
            _isCheckedStartDrag = false;
        };
        dragBehaviour.onDrag = (delta, position) =>
        {
            var curPosition = ConvertPosition(position);
            if (_isDrag)
            {
                OnDrag(data, curPosition);
                return;
            }

            var dis = curPosition - _startDragPosition;
            // The squared distance in design units is compared with 1000, so a drag starts after
            // about 31.6 units. Example: a move of (20,25) gives 400+625=1025, which starts the
            // drag.
            if (dis.x * dis.x + dis.y * dis.y <= DragStartDistance)
            {
                return;
            }

            // OnStartDrag is attempted only once per gesture, so a refused start (blocked state,
            // or a net) is not retried on every move.
            if (_isCheckedStartDrag)
            {
                return;
            }
            _isDrag = OnStartDrag(data, _startDragPosition);
            _isCheckedStartDrag = true;
        };

        dragBehaviour.onDragEnd = position =>
        {
            if (_isDrag)
            {
                OnEndDrag(data);
            }
            _isDrag = false;
        };
        dragBehaviour.onTouchDragEnd = null;
    }

    //转换拖拽点
    private Vector2 ConvertPosition(Vector2 position)
    {
        var x = position.x * WidthRatio;
        var y = position.y * HeightRatio;
        return new Vector2(x, y);
    }

    /// <summary>
    /// 开始按下
    /// </summary>
    /// <param name="data"></param>
    private void OnDown(DinnerPartyItemData data)
    {
        if (!IsOperationEnable)
        {
            return;
        }

        if (_isOperating)
        {
            return;
        }

        VibrationControl.play(VibrationType.Click);

        ClearAutoHint();
        if (data.IsWeb)
        {
            HGameUI.getTips().showText(GTextEnum.Banquetmerge_clean);
            SetAutoHintTimeout();
            return;
        }

        SelectItem(null);
        data.Element.transform.DOScale(ClickScale, ClickScaleTime);
        if (GDinnerPartyMergeItemConfig.isMaxLevel(data.Config.itemId))
        {
            return;
        }

        var list = TableJewelOrderList;
        foreach (var jewelData in list)
        {
            if (data.X == jewelData.X && data.Y == jewelData.Y)
            {
                continue;
            }

            if (data.Config.itemId == jewelData.Config.itemId && !jewelData.IsWeb)
            {
                jewelData.Element.transform.DOScale(ClickScale, ClickScaleTime);
            }
        }
    }

    /// 点击选中
    private void SelectItem(DinnerPartyItemData data)
    {
        if (curSelectItemData != null)
        {
            if (curSelectItemData.Element != null)
            {
                GetJewelPosTrans(curSelectItemData.X, curSelectItemData.Y).Find("selectBg").gameObject.SetActive(false);
            }

            curSelectItemData = null;
        }

        if (data != null)
        {
            curSelectItemData = data;
            GetJewelPosTrans(curSelectItemData.X, curSelectItemData.Y).Find("selectBg").gameObject.SetActive(true);

        }
        else
        {
            curSelectItemData = null;
        }
        InitSell();
    }

    /// <summary>
    /// 开始点击
    /// </summary>
    /// <param name="data"></param>
    private void OnPointerClick(DinnerPartyItemData data)
    {
        if (!IsOperationEnable || _isOperating)
        {
            SetAutoHintTimeout();
            return;
        }

        if (data.IsWeb)
        {
            SetAutoHintTimeout();
            return;
        }

        SelectItem(data);
        var list = TableJewelOrderList;
        foreach (var jewelData in list)
        {
            jewelData.Element.transform.DOScale(1f, ClickScaleTime);
        }

        SetAutoHintTimeout();
    }

    /// <summary>
    /// 开始拖拽
    /// </summary>
    /// <param name="data"></param>
    /// <param name="startPos"></param>
    /// <returns></returns>
    private bool OnStartDrag(DinnerPartyItemData data, Vector2 startPos)
    {
        _currentDragTrans = null;
        if (!IsOperationEnable || _isOperating)
        {
            return false;
        }

        if (data.IsWeb)
        {
            return false;
        }

        var tableItem = data.Element.transform;
        var localTableItemPos = tableItem.localPosition;
        _startDragOffset = new Vector2(localTableItemPos.x, localTableItemPos.y) - startPos;
        data.Element.transform.SetParent(_model.flyLayer.transform);
        return true;
    }

    /// 拖拽中
    private void OnDrag(DinnerPartyItemData data, Vector2 pos)
    {
        data.Element.transform.localPosition = _startDragOffset + pos;
        if (_currentDragTrans == null)
        {
            for (var i = 0; i < _jewelPosTrans.Length; i++)
            {
                var item = _jewelPosTrans[i];
                var posDis = data.Element.transform.position - item.position;
                if (!(posDis.x * posDis.x + posDis.y * posDis.y < BlockDistance))
                {
                    continue;
                }

                var x = i / _width;
                var y = i % _width;
                var targetData = _tableJewel[x][y];
                if (targetData == null)
                {
                    continue;
                }

                if (targetData.IsWeb || targetData == data || targetData.Config.itemId != data.Config.itemId)
                {
                    continue;
                }

                _currentDragTrans = item;
                targetData.Element.Effect_mergeable.setActive(true);
                break;
            }
        }
        else
        {
            var posDis = data.Element.transform.position - _currentDragTrans.position;
            if (posDis.x * posDis.x + posDis.y * posDis.y >= BlockDistance)
            {
                _currentDragTrans = null;
                var list = TableJewelOrderList;
                foreach (var jewelData in list)
                {
                    jewelData.Element.Effect_mergeable.setActive(false);
                }
            }
        }
    }

    /// <summary>
    /// 结束拖拽
    /// </summary>
    /// <param name="data"></param>
    private void OnEndDrag(DinnerPartyItemData data)
    {
        var list = TableJewelOrderList;
        foreach (var jewelData in list)
        {
            jewelData.Element.Effect_mergeable.setActive(false);
            jewelData.Element.transform.DOScale(1f, ClickScaleTime);
        }
        _currentDragTrans = null;
        var hasClickPos = false;
        for (var i = 0; i < _jewelPosTrans.Length; i++)
        {
            var item = _jewelPosTrans[i];
            var posDis = data.Element.transform.position - item.position;
            if (!(posDis.x * posDis.x + posDis.y * posDis.y < BlockDistance))
            {
                continue;
            }

            // Set for any nearby slot, including the item's own slot, which is skipped only for
            // the merge test.
            hasClickPos = true;
            var x = i / _width;
            var y = i % _width;
            if (data.X == x && data.Y == y)
            {
                continue;
            }

            var targetData = _tableJewel[x][y];
            if (targetData != null && targetData.Config.itemId == data.Config.itemId)
            {
                IntIntData sourceData = new IntIntData() { key = data.X, value = data.Y };
                IntIntData targetXY = new IntIntData() { key = x, value = y };

                _tempBagJewelIdList = Part.getAllJewelId(false);
                parent.RefreshColumnCurrency();
                if (Part.JewelMerge(functionID, targetXY, sourceData))
                {
                    WaitingResponse();
                }
                else
                {
                    BackTo(data);
                }

                return;
            }
        }

        // During a guide only exact merge drops are sent; every other drop just returns home.
        if (!hasClickPos || HGameC.tutorial.IsGuide)
        {
            BackTo(data);
            return;
        }

        for (var i = 0; i < _jewelPosTrans.Length; i++)
        {
            var item = _jewelPosTrans[i];
            var posDis = data.Element.transform.position - item.position;
            if (posDis.x * posDis.x + posDis.y * posDis.y >= BlockDistance)
            {
                continue;
            }

            var x = i / _width;
            var y = i % _width;

            IntIntData sourceData = new IntIntData() { key = data.X, value = data.Y };
            IntIntData targetXY = new IntIntData() { key = x, value = y };

            _tempBagJewelIdList = Part.getAllJewelId(false);
            parent.RefreshColumnCurrency();
            if (Part.JewelMerge(functionID, targetXY, sourceData))
            {
                WaitingResponse();
            }
            else
            {
                BackTo(data);
            }

            return;
        }
    }

    /// <summary>
    /// 获取指定的数据
    /// </summary>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <returns></returns>
    private DinnerPartyItemData GetGridData(int x, int y)
    {
        try
        {
            return _tableJewel[x][y];
        }
        catch (Exception e)
        {
            Ctrl.localLogError(e);
            return null;
        }
    }

    /// <summary>
    /// 移动到
    /// </summary>
    /// <param name="data"></param>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <returns></returns>
    private bool MoveTo(DinnerPartyItemData data, int x, int y, Action cb = null)
    {
        if (data.Element == null || data.Element.transform == null)
        {
            cb?.Invoke();
            return false;
        }

        if (data.X == x && data.Y == y)
        {
            cb?.Invoke();
            return false;
        }

        var targetData = _tableJewel[x][y];
        if (targetData == null)
        {
            var table = GetJewelPosTrans(x, y);
            data.Element.transform.DOMove(table.position, ClickScaleTime).SetEase(Ease.InCubic).OnComplete(() =>
            {
                data.Element.transform.SetParent(_model.table.transform);
                cb?.Invoke();
            });

            // Grid and coordinates change before the tween ends, so any logic running during the
            // animation already sees the new cell.
            _tableJewel[data.X][data.Y] = null;
            data.X = x;
            data.Y = y;
            _tableJewel[x][y] = data;
            return true;
        }


        if (targetData.IsWeb)
        {
            cb?.Invoke();
            return false;
        }

        if (data.Config.itemId == targetData.Config.itemId)
        {
            if (!Merge(data, targetData, cb))
            {
                Exchange(data, targetData, cb);
            }
            else
            {
                CheckAutoMerge();
                CheckBagJewelCount();
                ((EventLog)EventTracker.Instance()).Add("combent_type", 0).Add("jewel_item_id", data.Config.itemId)
                    .LogEvent("dinnermerge_combent");
            }

            return true;
        }

        Exchange(data, targetData, cb);
        return true;
    }

    /// <summary>
    /// 返回到原位置
    /// </summary>
    /// <param name="data"></param>
    private void BackTo(DinnerPartyItemData data)
    {
        if (data.Element == null || data.Element.transform == null)
        {
            SetAutoHintTimeout();
            return;
        }

        var table = GetJewelPosTrans(data.X, data.Y);
        data.Element.transform.DOMove(table.position, ClickScaleTime).SetEase(Ease.InCubic).OnComplete(() =>
        {
            data.Element.transform.SetParent(_model.table.transform);
            SetAutoHintTimeout();
            GMainC.audio.playSoundByID(357, true);
            SelectItem(data);
        });
    }

    /// <summary>
    /// 交换
    /// </summary>
    /// <param name="self"></param>
    /// <param name="other"></param>
    private void Exchange(DinnerPartyItemData self, DinnerPartyItemData other, Action cb = null)
    {
        if (self.Element == null || self.Element.transform == null)
        {
            cb?.Invoke();
            return;
        }

        if (other.Element == null || other.Element.transform == null)
        {
            cb?.Invoke();
            return;
        }

        var otherTable = GetJewelPosTrans(other.X, other.Y);
        self.Element.transform.DOMove(otherTable.position, ClickScaleTime).SetEase(Ease.InCubic).OnComplete(() =>
        {
            self.Element.transform.SetParent(_model.table.transform);
            cb?.Invoke();
        });

        var table = GetJewelPosTrans(self.X, self.Y);
        other.Element.transform.DOMove(table.position, ClickScaleTime).SetEase(Ease.InCubic).OnComplete(() =>
        {
            other.Element.transform.SetParent(_model.table.transform);
        });

        var x = self.X;
        var y = self.Y;
        self.X = other.X;
        self.Y = other.Y;
        other.X = x;
        other.Y = y;
        _tableJewel[self.X][self.Y] = self;
        _tableJewel[other.X][other.Y] = other;
    }

    /// <summary>
    /// 合成(逻辑上的合成)
    /// </summary>
    /// <param name="from"></param>
    /// <param name="to"></param>
    private bool Merge(DinnerPartyItemData from, DinnerPartyItemData to, Action cb = null)
    {
        if (from.Element == null || from.Element.transform == null)
        {
            cb?.Invoke();
            return false;
        }

        if (to.Element == null || to.Element.transform == null)
        {
            cb?.Invoke();
            return false;
        }

        if (from.X == to.X && from.Y == to.Y)
        {
            cb?.Invoke();
            return false;
        }

        if (from.Config.itemId != to.Config.itemId)
        {
            cb?.Invoke();
            return false;
        }

        if (GDinnerPartyMergeItemConfig.isMaxLevel(from.Config.itemId))
        {
            cb?.Invoke();
            return false;
        }

        var newConfig = GDinnerPartyMergeItemConfig.getByTypeLevel(from.Config.type, from.Config.level + 1);
        to.Config = newConfig;
        to.Element.transform.DOScale(0f, ClickScaleTime).OnComplete(() =>
        {
            to.Element.Image_diamond.load(newConfig.path);
            to.Element.Effect_merge.setActive(true);
            parent.SetTimeOut(() =>
            {
                // The null-conditional guards against to being recycled within the 500 ms, for
                // example after it flies into a hole.
                to.Element?.Effect_merge.setActive(false);
            }, 500);
            to.Element.transform.DOScale(ClickScale, ClickScaleTime).OnComplete(() =>
            {
                to.Element.transform.DOScale(1f, ClickScaleTime).OnComplete(() =>
                {
                    to.Element.icon_reset.setActive(GDinnerPartyMergeItemConfig.isMaxLevel(newConfig.itemId));
                    cb?.Invoke();
                });
            });
        });

        // Front effects switch to the new level while the element is still shrinking.
        to.Element.Effect_front1.setActive(false);
        to.Element.Effect_front2.setActive(false);
        to.Element.Effect_front3.setActive(false);
        to.Element.Effect_front4.setActive(false);
        to.Element.Effect_front5.setActive(false);
        to.Element.Effect_front6.setActive(false);
        if (newConfig.frontEffectType > 0)
        {
            switch (newConfig.frontEffectType)
            {
                case 1://红色光
                    to.Element.Effect_front1.setActive(true);
                    break;
                case 2://白色反光
                    to.Element.Effect_front2.setActive(true);
                    break;
                case 3://白色辐射反光
                    to.Element.Effect_front3.setActive(true);
                    break;
                case 4://橙色辐射
                    to.Element.Effect_front4.setActive(true);
                    break;
                case 5://紫色辐射
                    to.Element.Effect_front5.setActive(true);
                    break;
                case 6://闪光
                    to.Element.Effect_front6.setActive(true);
                    break;
            }
        }

        GMainC.audio.playSoundByID(356, true);
        VibrationControl.play(VibrationType.Merge);

        RecycleJewel(from);

        // RecycleJewel leaves the grid untouched, so the source cell is cleared here; from.X and
        // from.Y still hold its old position.
        _tableJewel[from.X][from.Y] = null;
        return true;
    }

    /// <summary>
    /// 检查自动合并
    /// </summary>
    private void CheckAutoMerge()
    {
        var hasAuto = TableJewelOrderList.Where(jewelData => !jewelData.IsWeb).Any(CheckMerge);
        GGameUtils.setGrayButton(_model.Button_auto, !hasAuto, true);
        _model.Text_auto.setString(GTextEnum.Banquetmerge_automerge);
        _model.align_auto_gold.setActive(false);
        if (Config.autoMergeCost != null && Config.autoMergeCost.value > 0)
        {
            _model.align_auto_gold.setActive(true);
            _model.Text_auto_gold.setString($"x{Config.autoMergeCost.value}");
        }
    }

    /// <summary>
    /// 检查是否有能合并的
    /// </summary>
    /// <param name="data"></param>
    /// <returns></returns>
    private bool CheckMerge(DinnerPartyItemData data)
    {
        if (GDinnerPartyMergeItemConfig.isMaxLevel(data.Config.itemId))
        {
            return false;
        }

        for (var i = data.X; i < _height; i++)
        {
            for (var j = 0; j < _width; j++)
            {
                if (i == data.X && j == data.Y)
                {
                    continue;
                }

                var item = _tableJewel[i][j];
                if (item == null || item.IsWeb)
                {
                    continue;
                }

                if (data.Config.itemId == item.Config.itemId)
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Deferred one frame so the part's bag reflects the latest change; skipped when hidden or when
    /// the label is gone, and the shown value is clamped to 0..9999.
    /// </summary>
    public void CheckBagJewelCount()
    {
        TimeDriver.instance.callLater(() =>
        {
            if (!IsShow || _model.Text_bag_num.transform == null) return;
            var bagJewelCount = Part.getAllJewelId(false).Count;
            _model.Text_bag_num.setString($"{MathUtils.clamp(bagJewelCount, 0, 9999)}");
        });
    }

    /// <summary>
    /// 转换
    /// </summary>
    /// <param name="target"></param>
    private void Conversion(IntIntData target, Action cb = null)
    {
        var data = GetGridData(target.key, target.value);
        if (data == null)
        {
            cb?.Invoke();
            return;
        }

        var config = data.Config;

        JewelDesotryAnim(data.Element.transform, () =>
        {
            RecycleJewel(data);
            _tableJewel[data.X][data.Y] = null;
            CheckAutoMerge();
            CheckBagJewelCount();
            if (config == null)
            {
                cb?.Invoke();
                return;
            }

            var rc = GCurrencyConfig.getG(Config.currencyId);
            if (rc == null)
            {
                cb?.Invoke();
                return;
            }

            if (config.conversionCurrencyNum <= 0)
            {
                cb?.Invoke();
                return;
            }

            var rewardList = new SList<ItemData>();
            // rewardList是用来显示的
            rewardList.add(hme.hbag.createItem(rc.bindItemID, config.conversionCurrencyNum));
            HGameUI.awesomeItem.addHideOverCall(() =>
            {
                cb?.Invoke();
                FlyConversionDebris(1, _model.sellIcon.transform.position,
                    parent.GetResourceColumnTran().position + new Vector3(0, 0),
                    null);
            });
            HGameUI.awesomeItem.show(rewardList);
        });
    }

    /// <summary>
    /// 设置自动提示的超时
    /// </summary>
    public void SetAutoHintTimeout()
    {
        if(_autoHintTimeout > 0)
        {
            parent.ClearTimeOut(_autoHintTimeout);
        }
        if (_isAutoHinting)
        {
            return;
        }

        _autoHintTimeout = parent.SetTimeOut(AutoHint, GGlobal.jewelMerge_autoHintWait);
    }

    /// <summary>
    /// 自动提示
    /// </summary>
    private void AutoHint()
    {
        if (!IsShow)
        {
            return;
        }

        if (!IsOperationEnable)
        {
            return;
        }

        if (_isOperating)
        {
            return;
        }

        if (HGameC.tutorial.IsGuide)
        {
            return;
        }

        if (Part.allComplete(functionID))
        {
            return;
        }

        var views = new HGameUIBase[]
        {
            HGameUI.activityShop, HGameUI.debrisExchangeShop, HGameUI.dinnerPartyMergeTask, HGameUI.activityImageHelp,
            HGameUI.activityImageHelp2, HGameUI.activityImageHelp5, HGameUI.activityGrandRewardShow,
            HGameUI.shop,HGameUI.awesomeItem
        };
        foreach (HGameUIBase view in views)
        {
            if (view != null && view.isShow)
            {
                view.addHideOverCall(SetAutoHintTimeout);
                return;
            }
        }
        // Set before the search, so even when nothing is shown no new timer is scheduled until
        // ClearAutoHint runs.
        _isAutoHinting = true;

        FindAutoHint(out var jewelData1, out var jewelData2);
        if (jewelData1 != null && jewelData2 != null)
        {
            _autoHintJewelData1 = jewelData1;
            _autoHintJewelData2 = jewelData2;
            _autoHintSequence1 = AutoHintSequence(jewelData1.Element.transform);
            _autoHintSequence2 = AutoHintSequence(jewelData2.Element.transform);
        }
        else
        {
            if (Part.hasBagJewel())
            {
                HGameC.tutorial.ShowFoot(
                    _model.Button_bag.transform.position + new Vector3(-1f, 2f),
                    Quaternion.Euler(0, 0, 170),
                    203,
                    "dianji");
            }
        }
    }

    /// <summary>
    /// 上下和缩放的循环动画
    /// </summary>
    /// <param name="trans"></param>
    /// <returns></returns>
    private Sequence AutoHintSequence(Transform trans)
    {
        var seq = DOTween.Sequence();
        seq.Append(trans.DOScale(ClickScale, 0.25f))
            .Append(trans.DOScale(0.9f, 0.3f))
            .Append(trans.DOScale(1f, 0.15f))
            .Append(trans.DOScale(0.9f, ClickScaleTime))
            .Append(trans.DOScale(1f, ClickScaleTime))
            .AppendInterval(0.5f)
            .SetLoops(-1);
        return seq;
    }

    /// <summary>
    /// 找到自动提示的神像们
    /// </summary>
    private void FindAutoHint(out DinnerPartyItemData jewelData1, out DinnerPartyItemData jewelData2)
    {
        jewelData1 = null;
        jewelData2 = null;
        if (!IsShow)
        {
            return;
        }

        var list = TableJewelOrderList;
        if (list == null)
        {
            return;
        }

        for (var i = 0; i < list.length(); i++)
        {
            var data1 = list[i];
            if (data1 == null || data1.IsWeb)
            {
                continue;
            }

            if (GDinnerPartyMergeItemConfig.isMaxLevel(data1.Config.itemId))
            {
                continue;
            }

            for (var j = i + 1; j < list.length(); j++)
            {
                var data2 = list[j];
                if (data2 == null || data2.IsWeb)
                {
                    continue;
                }

                if (data1.Config.itemId == data2.Config.itemId)
                {
                    jewelData1 = data1;
                    jewelData2 = data2;
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Ends an operation, or runs a pending finishAction once first. Example: TaskFinish sets
    /// finishAction and count 0. This call sees count 0, sets count to 1 and runs FinishAction,
    /// which ends in FinishAtionBack calling here again. That second call sees count &gt; 0, drops
    /// finishAction, then clears _isOperating and restarts the hint timer.
    /// </summary>
    private void FinishOperation()
    {
        if (finishActionCount > 0)
        {
            finishAction = null;
            finishActionCount = 0;
        }
        SelectItem(null);

        if (finishAction != null)
        {
            finishActionCount++;
            finishAction?.Invoke();
        }
        else
        {
            _isOperating = false;
            SetAutoHintTimeout();
        }
    }

    /// <summary>
    /// 清除自动提示
    /// </summary>
    public void ClearAutoHint()
    {
        if (HGameC.tutorial.IsGuide)
        {
            return;
        }

        if(_autoHintTimeout > 0)
        {
            parent.ClearTimeOut(_autoHintTimeout);
        }
        _autoHintTimeout = -1;
        if (_isAutoHinting)
        {
            HGameC.tutorial.func_HideHandSpine();
            _autoHintSequence1?.Kill();
            _autoHintSequence2?.Kill();
            if (_autoHintJewelData1?.Element?.transform != null)
            {
                _autoHintJewelData1.Element.transform.localScale = Vector3.one;
            }

            if (_autoHintJewelData2?.Element?.transform != null)
            {
                _autoHintJewelData2.Element.transform.localScale = Vector3.one;
            }
        }

        _isAutoHinting = false;
    }

    /// <summary>
    /// X is the row and Y the column, used as _tableJewel[X][Y]; Element is null once the item has
    /// been recycled.
    /// </summary>
    public class DinnerPartyItemData
    {
        /// 神像配置
        public GDinnerPartyMergeItemConfig Config;

        /// 神像元素
        public UIElement_dinnerPartyMergeItem Element;

        /// 神像在棋盘X
        public int X;

        /// 神像在换盘Y
        public int Y;

        /// 是否网格
        public bool IsWeb;
    }

    /// <summary>
    /// data.key is the needed item id and data.value the count needed; curValue never exceeds
    /// data.value when built; Element is set only when the row is rendered.
    /// </summary>
    private class DinnerPartyMergeTask
    {
        /// <summary>
        /// 孔的配置
        /// </summary>
        public GDinnerPartyMergeItemConfig Config;

        /// <summary>
        /// 孔的元素
        /// </summary>
        public UIElement_dinnerpartyMergeHoleItem Element;

        /// <summary>
        /// 孔的数据
        /// </summary>
        public DIntData data;

        public int curValue;

        public bool IsFull;
    }

    /// <summary>
    /// Clamped at zero so an extra response cannot leave the counter negative and keep input
    /// refused.
    /// </summary>
    private void ReceiveResponse()
    {
        _waitingResponseCount -= 1;
        if (_waitingResponseCount < 0)
        {
            _waitingResponseCount = 0;
        }
    }

    private void WaitingResponse()
    {
        _waitingResponseCount += 1;
    }

    /// <summary>
    /// Adds one pending completion for cb. Every call must be matched by exactly one
    /// ExecuteCallback(cb) for cb to run.
    /// </summary>
    private void WaitingCallback(Action cb)
    {
        if (cb == null)
        {
            return;
        }

        _waitingCallbackCount ??= new SMap<Action, int>();
        var curValue = _waitingCallbackCount.getOrDefault(cb, 0);
        _waitingCallbackCount.put(cb, curValue + 1);
    }

    /// <summary>
    /// Runs on the next frame. An untracked cb runs directly; a tracked one loses one count and
    /// runs only when that reaches zero. Example: three flights each register cb; the first two
    /// completions leave counts 2 and 1, and the third removes the entry and runs cb once.
    /// </summary>
    private void ExecuteCallback(Action cb)
    {
        if (cb == null)
        {
            return;
        }

        TimeDriver.instance.callLater(() =>
        {
            if (_waitingCallbackCount == null || !_waitingCallbackCount.contains(cb))
            {
                cb();
                return;
            }

            var curValue = _waitingCallbackCount.get(cb) - 1;
            if (curValue <= 0)
            {
                _waitingCallbackCount.remove(cb);
                cb();
            }
            else
            {
                _waitingCallbackCount.put(cb, curValue);
            }
        });
    }

    // 响应合并结果
    public void OnMerge(bool success, JewelMergeMergeData mergeData)
    {
        ReceiveResponse();

        _isOperating = true;
        var fromData = GetGridData(mergeData.targetXY.key, mergeData.targetXY.value);

        if (MoveTo(fromData, mergeData.sourceXY.key, mergeData.sourceXY.value, () =>
        {
            CheckFlyJewel(FinishOperation);
        }))
        {
            GameC.guide.triggerEvent(1253);
            return;
        }

        BackTo(fromData);
    }

    /// <summary>
    /// The two lists are parallel: takeOutJewelIdList[i] is placed at takeOutJewelPosList[i].
    /// </summary>
    public void OnTakeOutJewel(SList<IntIntData> takeOutJewelPosList, IntList takeOutJewelIdList)
    {
        ReceiveResponse();

        _isOperating = true;
        TakeOut(takeOutJewelPosList, takeOutJewelIdList, () =>
        {
            CheckFlyJewel(FinishOperation);
        });
    }

    /// <summary>
    /// After the parent's sack animation, builds the reward popup data, then places the obtained
    /// items on free cells, flies items to holes and ends the operation with a tutorial check. When
    /// anything was converted to currency, ten debris pieces fly to the resource column before the
    /// shop button refreshes.
    /// </summary>
    public void OnOpenSack(IntList obtainJewelList, int obtainCurrencyNum, IntList conversionJewelList)
    {
        ReceiveResponse();

        _isOperating = true;
        parent.OpenSackAnim(() =>
        {
            var rewardList = new SList<ItemData>();
            // Repeated ids are counted on one reward entry. Example: [A,A,B] gives A x2 and B x1.
            foreach (var jewelId in obtainJewelList)
            {
                var exit = false;
                foreach (ItemData itemData in rewardList)
                {
                    if (itemData.id == jewelId)
                    {
                        itemData.num += 1;
                        exit = true;
                        break;
                    }
                }
                if (!exit)
                {
                    var data = hme.hbag.createItem(jewelId, 1);
                    rewardList.add(data);
                }
            }
            var conversionList = new SList<DIntData>();
            var bindItemId = GCurrencyConfig.getG(Config.currencyId).bindItemID;
            foreach (var jewelId in conversionJewelList)
            {
                var jewelConfig = GDinnerPartyMergeItemConfig.getG(jewelId);
                var exit = false;
                var i = 0;
                for (; i < rewardList.Count; i++)
                {
                    ItemData itemData = rewardList[i];
                    if (itemData.id == jewelId)
                    {
                        itemData.num += 1;
                        exit = true;
                        break;
                    }
                }

                if (!exit)
                {
                    var data = hme.hbag.createItem(jewelId, 1);
                    rewardList.add(data);
                }

                // conversionList is padded so conversionList[i] lines up with rewardList[i].
                // Example: rewards [A x2, B x1] and conversion of B found at index 1 give
                // [(currency,0),(currency,B's value)].
                while (conversionList.Count <= i)
                {
                    conversionList.add(DIntData.create(bindItemId, 0));
                }
                conversionList[i].value += jewelConfig.conversionCurrencyNum;
            }

            if (obtainCurrencyNum > 0)
            {
                var currencyId = GCurrencyConfig.getG(Config.currencyId).bindItemID;
                var data = hme.hbag.createItem(currencyId, obtainCurrencyNum);
                rewardList.add(data);
            }

            TimeDriver.instance.callLater(() =>
            {
                HGameUI.awesomeItem.addHideOverCall(() =>
                {
                    OpenBag(obtainJewelList, () =>
                    {
                        Action cb1;
                        CheckFlyJewel(cb1 = () =>
                        {
                            FinishOperation();
                            ShowTutorial();
                        });
                        if (conversionList.length() > 0 || obtainCurrencyNum > 0)
                        {
                            int debrisNum = 10;
                            Vector3 pos = _model.tablePos.transform.position;
                            Vector3 targetPos = parent.GetModel().commonResourceColumn.transform.position +
                                                new Vector3(3, -1);
                            FlyConversionDebris(debrisNum, pos, targetPos,
                                () => { HDebrisExchangeShopUI.CheckShopButton(functionID, parent.GetModel().debrisExchangeShopBtn); });
                        }
                        else
                        {
                            HDebrisExchangeShopUI.CheckShopButton(functionID, parent.GetModel().debrisExchangeShopBtn);
                        }
                    });
                });
                HGameUI.awesomeItem.show(rewardList, conversionList);
            });
        });
    }

    /// <summary>
    /// 拿出来
    /// </summary>
    /// <param name="takeOutJewelPosList"></param>
    /// <param name="takeOutJewelIdList"></param>
    /// <param name="cb"></param>
    private void TakeOut(SList<IntIntData> takeOutJewelPosList, IntList takeOutJewelIdList, Action cb = null)
    {
        void FinishCallback()
        {
            cb?.Invoke();
            CheckAutoMerge();
            CheckBagJewelCount();
        }

        for (var i = 0; i < takeOutJewelPosList.Count; i++)
        {
            var targetJewelPos = takeOutJewelPosList[i];
            var jewelId = takeOutJewelIdList[i];
            var jewelConfig = GDinnerPartyMergeItemConfig.getG(jewelId);

            WaitingCallback(FinishCallback);
            AddJewel(targetJewelPos.key, targetJewelPos.value, jewelConfig.itemId, false, _model.Button_bag.transform,
                () =>
                {
                    ExecuteCallback(FinishCallback);
                });

            var index = _tempBagJewelIdList.indexOf(jewelId);
            if (index >= 0)
            {
                _tempBagJewelIdList.remove(index);
            }
        }
    }

    /// <summary>
    /// Handles the reply to the auto-merge request by playing the merges locally on the current
    /// board.
    /// </summary>
    public void OnRefreshCheckerboard(int[][] checkerboard)
    {
        ReceiveResponse();

        RefreshAuto();
    }

    /// <summary>
    /// Building and UI touch is disabled for the whole chain and re-enabled before FinishOperation,
    /// which ends the operation.
    /// </summary>
    private void RefreshAuto(Action cb = null)
    {
        _isOperating = true;
        isAuto = true;
        GGameC.touch.SetBuildingAndUITouchEnable(false);
        AutoMerge(() =>
        {
            GGameC.touch.SetBuildingAndUITouchEnable(true);
            FinishOperation();
            cb?.Invoke();
            isAuto = false;
        });
    }

    /// <summary>
    /// Handles the sell reply; the item's removal animation ends in FinishOperation.
    /// </summary>
    public void OnDinnerPartyMergeConversion(IntIntData targetXY)
    {
        ReceiveResponse();
        _isOperating = true;
        Conversion(targetXY, FinishOperation);
    }

    /// <summary>
    /// 检查是否填满神像
    /// </summary>
    private bool CheckIsFlyJewel()
    {
        if (_holeList == null || _holeList.Count <= 0)
        {
            return false;
        }

        var isFlyJewel = false;
        foreach (var data in _holeList)
        {
            if (data.Config == null || data.IsFull)
            {
                continue;
            }

            foreach (var jewelData in TableJewelOrderList)
            {
                if (jewelData.Config == null || jewelData.IsWeb)
                {
                    continue;
                }

                if (data.Config.itemId != jewelData.Config.itemId)
                {
                    continue;
                }
                return true;
            }
        }

        return isFlyJewel;
    }
    /// <summary>
    /// 检查是否填满神像
    /// </summary>
    private void CheckFlyJewel(Action cb = null)
    {
        if (_holeList == null || _holeList.Count <= 0)
        {
            cb?.Invoke();
            return;
        }
        var isFlyJewel = false;
        foreach (var data in _holeList)
        {
            if (data.Config == null || data.IsFull)
            {
                continue;
            }

            var maxValue = data.data.value;
            var curValue = data.curValue;

            foreach (var jewelData in TableJewelOrderList)
            {
                if (jewelData.Config == null || jewelData.IsWeb)
                {
                    continue;
                }

                if (data.Config.itemId != jewelData.Config.itemId)
                {
                    continue;
                }

                WaitingCallback(cb);
                FlyJewel(jewelData, data, () => ExecuteCallback(cb));
                curValue++;

                data.IsFull = curValue >= maxValue;
                _tableJewel[jewelData.X][jewelData.Y] = null;
                isFlyJewel = true;
                if (data.IsFull)
                {
                    break;
                }
            }
        }
        
        if (!isFlyJewel)
        {
            cb?.Invoke();
        }
    }

    /// <summary>
    /// Flies an item into a hole along a curve, shrinking it to 0 over 0.5 s. On landing it
    /// recycles the item, shows the item in the hole, raises progress and the full mark, flashes
    /// the end effect for 1 s, bounces the hole, then clears nets through ClearWeb, which calls cb.
    /// </summary>
    private void FlyJewel(DinnerPartyItemData jewel, DinnerPartyMergeTask hole, Action cb = null)
    {
        if (jewel == null || hole == null)
        {
            cb?.Invoke();
            return;
        }

        jewel.Element.transform.SetParent(_model.flyLayer.transform);
        jewel.Element.icon_reset.setActive(false);
        // Item types 1, 2 and 3 each pick one trail effect; other types show none.
        switch (jewel.Config.type)
        {
            case 1:
                jewel.Element.Effect_flyBack1.setActive(true);
                break;
            case 2:
                jewel.Element.Effect_flyBack2.setActive(true);
                break;
            case 3:
                jewel.Element.Effect_flyBack3.setActive(true);
                break;
        }

        jewel.Element.Effect_fly.setActive(true);
        var p0 = jewel.Element.transform.position;
        var p2 = hole.Element.transform.position;
        // The control point is the midpoint pushed sideways, at random to one side, by a fifth of
        // the travel vector's length. Example: dir (10,0) gives rDir (0,-10) or (0,10), moving the
        // midpoint 2 units.
        var p1 = (p2 + p0) / 2f;
        var dir = p2 - p0;
        var rDir = MathUtils.randomBoolean() ? new Vector3(dir.y, -dir.x) : new Vector3(-dir.y, dir.x);
        const float rLength = 5f;
        p1 += rDir / rLength;
        var path = CardUtility.CalculateQuadraticParameter(p0, p2, p1);
        jewel.Element.transform.DOScale(0f, 0.5f);
        jewel.Element.transform.DOPath(path, 0.5f, PathType.CatmullRom, PathMode.Full3D, 10).SetEase(Ease.InCubic)
            .OnComplete(() =>
            {
                jewel.Element.Effect_fly.setActive(false);
                RecycleJewel(jewel);
                _tableJewel[jewel.X][jewel.Y] = null;
                hole.Element.Image_bg.setActive(false);
                hole.Element.Image_jewel.setActive(true);

                hole.Element.Image_jewel.load(hole.Config.path);

                hole.Element.Effect_front1.setActive(false);
                hole.Element.Effect_front2.setActive(false);
                hole.Element.Effect_front3.setActive(false);
                hole.Element.Effect_front4.setActive(false);
                hole.Element.Effect_front5.setActive(false);
                hole.Element.Effect_front6.setActive(false);
                if (hole.Config.frontEffectType > 0)
                {
                    switch (hole.Config.frontEffectType)
                    {
                        case 1://红色光
                            hole.Element.Effect_front1.setActive(true);
                            break;
                        case 2://白色反光
                            hole.Element.Effect_front2.setActive(true);
                            break;
                        case 3://白色辐射反光
                            hole.Element.Effect_front3.setActive(true);
                            break;
                        case 4://橙色辐射
                            hole.Element.Effect_front4.setActive(true);
                            break;
                        case 5://紫色辐射
                            hole.Element.Effect_front5.setActive(true);
                            break;
                        case 6://闪光
                            hole.Element.Effect_front6.setActive(true);
                            break;
                    }
                }

                hole.curValue++;


                // IsFull is recomputed here from the real progress; CheckFlyJewel had already
                // predicted it from its claim count.
                hole.IsFull = CheckTaskIsFull(hole);


                hole.Element.finish.setActive(hole.IsFull);

                // Resets scale in case the hole is still mid-bounce from a previous landing.
                hole.Element.transform.localScale = Vector3.one; //防止还在做动作
                // 刷新收集值
                var curValue = hole.curValue;
                if (curValue <= 0) curValue = 0;
                var maxValue = hole.data.value;
                hole.Element.num.setString($"{curValue}/{maxValue}");

                hole.Element.Effect_choose.setActive(false);
                hole.Element.Effect_flyEnd.setActive(true);
                parent.SetTimeOut(() =>
                {
                    hole.Element.Effect_flyEnd.setActive(false);
                }, 1000);

                GMainC.audio.playSoundByID(358, true);
                JewelAnimOne(hole.Element.transform, () =>
                {
                    ClearWeb(hole, cb);
                });
            });
    }

    /// <summary>
    /// After each landing, removes up to Config.clearSpiderWebNum nets from the front of
    /// Part.SpiderWebToShow and joins their animations on CheckCallback. With no nets queued,
    /// CheckCallback still passes through the join, so it runs on the next frame. In auto mode
    /// CheckCallback only calls cb; otherwise it goes through CheckOrnament.
    /// </summary>
    private void ClearWeb(DinnerPartyMergeTask hole, Action cb = null)
    {
        void CheckCallback()
        {
            if (isAuto)
            {
                cb?.Invoke();
            }
            else
            {
                CheckOrnament(cb);
            }
        }

        if (Part.SpiderWebToShow == null || Part.SpiderWebToShow.Count <= 0)
        {
            WaitingCallback(CheckCallback);
            ExecuteCallback(CheckCallback);
            return;
        }

        for (var i = 0; i < Config.clearSpiderWebNum; i++)
        {
            if (Part.SpiderWebToShow == null || Part.SpiderWebToShow.Count < 1)
            {
                break;
            }

            var web = Part.SpiderWebToShow.shift();
            var webData = _tableJewel[web.key][web.value];

            WaitingCallback(CheckCallback);
            ClearWeb(hole, webData, () => ExecuteCallback(CheckCallback));
        }
    }

    /// <summary>
    /// IsWeb is cleared before the animation, so game logic treats the item as free at once. The
    /// net effect flies from the hole image to the item, then the net icon fades out over 0.5 s
    /// before cb. A null item calls cb at once.
    /// </summary>
    private void ClearWeb(DinnerPartyMergeTask hole, DinnerPartyItemData jewel, Action cb)
    {
        if (jewel == null)
        {
            cb?.Invoke();
            return;
        }

        jewel.IsWeb = false;

        if (hole == null)
        {
            cb?.Invoke();
            return;
        }

        jewel.Element.Effect_netFly.transform.position = hole.Element.Image_jewel.transform.position;
        jewel.Element.Effect_netFly.setActive(true);
        jewel.Element.Effect_netFly.transform.DOLocalMove(Vector3.zero, 0.5f).SetEase(Ease.InCubic).OnComplete(() =>
        {
            jewel.Element.Effect_netFly.setActive(false);
            jewel.Element.Effect_netBreak.setActive(true);
            jewel.Element.icon_net.image.DOFade(0f, 0.5f).OnComplete(() =>
            {
                jewel.Element.Effect_netBreak.setActive(false);
                cb?.Invoke();
            });
        });
    }

    // 检查是否完成
    private void CheckOrnament(Action cb = null)
    {
        // While the score flight for a completed task is running, further calls return at once and
        // only invoke their callback.
        if (checkOrnament)
        {
            cb?.Invoke();
            return;
        }
        checkOrnament = true;

        var isFull = true;
        foreach (var task in _holeList)
        {
            if (task.Config == null || task.IsFull)
            {
                continue;
            }

            isFull = false;
            break;
        }

        if (_currentMergeTaskConfig == null)
        {
            checkOrnament = false;
            cb?.Invoke();
            return;
        }

        if (isFull)
        {
            _isOperating = true;
            FlyScore(_model.taskIcon.gameObject, _model.taskIcon.transform.position, parent.GetModel().groupScoreIcon.transform.position,
                _currentMergeTaskConfig.finishScore, () =>
                {
                    checkOrnament = false;
                    TaskFinish(cb);
                });
            return;
        }
        checkOrnament = false;
        cb?.Invoke();
    }

    /// <summary>
    /// 任务完成
    /// </summary>
    private void TaskFinish(Action cb)
    {
        if (CheckLastTask(_currentMergeTaskConfig.id, _tableCurTaskIndex))
        {
            parent.OnCompleteTask(_currentMergeTaskConfig, _tableCurTaskIndex, () =>
            {
                parent.OpenMargeViewAnim(() =>
                {
                    ConversionAll(() =>
                    {
                        ShowFinalReward(cb);
                    });
                });
            });
        }
        else
        {
            parent.OnCompleteTask(_currentMergeTaskConfig, _tableCurTaskIndex, () =>
            {
                finishAction = FinishAction;
                finishActionCount = 0;
                RefreshTaskList(true);
                if (CheckIsFlyJewel())
                {
                    hme.dinnerPartyMerge.DinnerPartyMergeCheckCheckerboard(functionID);
                }

                parent.OpenMargeViewAnim(() =>
                {
                    ConversionNeedless(() =>
                    {
                        // Dropping any pending count for FinishAtionBack makes its next
                        // ExecuteCallback run it directly instead of waiting for the rest of the
                        // count.
                        if (_waitingCallbackCount.contains(FinishAtionBack))
                        {
                            _waitingCallbackCount.remove(FinishAtionBack);
                        }
                        cb?.Invoke();
                    });
                });
            });
        }
    }

    private void FinishAtionBack()
    {
        ClearAutoHint();
        FinishOperation();
    }

    /// <summary>
    /// Stored as finishAction: claims any score gift, flies items into the new holes, and ends
    /// through FinishAtionBack.
    /// </summary>
    private void FinishAction()
    {
        parent.TryGetScoreGift(() =>
        {
            CheckFlyJewel(FinishAtionBack);

        });
    }

    /// 展示最后奖励
    private void ShowFinalReward(Action cb = null)
    {
        parent.TryGetScoreGift(() =>
        {
            cb?.Invoke();
            parent.AllComplete();
        });
    }

    /// <summary>
    /// Takes the config with the highest id as the last task; its last step is reached when
    /// curTaskIndex &gt;= taskNeed.Length - 1. Example: last id 20 with 3 steps gives true for (20,
    /// 2).
    /// </summary>
    private bool CheckLastTask(int taskId, int curTaskIndex)
    {
        var list = GDinnerPartyMergeTaskConfig.getGDic().OrderBy(c => c.id).ToList();
        var last = list[list.Count - 1];
        if (last.id == taskId && curTaskIndex >= (last.taskNeed.Length - 1))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 将没有的任务孔中的物品兑换成货币
    /// </summary>
    private void ConversionNeedless(Action cb = null)
    {
        // 完成最后一个任务时，如果孔没满就另算
        if (CheckLastTask(_currentMergeTaskConfig.id, _tableCurTaskIndex))
        {
            cb?.Invoke();
            return;
        }
        var needType = GetNeedType();
        ConversionTableNeedless(needType, cb);
    }

    /// <summary>
    /// 获取需求物品的类型
    /// </summary>
    /// <returns></returns>
    private IntSet GetNeedType()
    {
        var needType = new IntSet();
        hme.dinnerPartyMerge.getNeedItemId(functionID).forEach(jewelId =>
        {
            needType.add(GDinnerPartyMergeItemConfig.getG(jewelId).type);
        });
        return needType;
    }

    /// <summary>
    /// 将所有物品兑换成货币
    /// </summary>
    /// <param name="cb"></param>
    private void ConversionAll(Action cb = null)
    {
        var needType = new IntSet();
        ConversionTableNeedless(needType, cb);
    }

    /// <summary>
    /// Each board item whose type is not in needType adds its conversion value to result and plays
    /// a removal. Once all of them finish, ConversionCallback converts the bag leftovers and flies
    /// debris for the board total. With no board items only the bag is converted, and cb runs
    /// directly when the bag has nothing to convert.
    /// </summary>
    private void ConversionTableNeedless(IntSet needType, Action cb = null)
    {
        var result = 0;

        void ConversionCallback()
        {
            if (GCurrencyConfig.getG(Config.currencyId) == null)
            {
                cb?.Invoke();
                return;
            }

            if (ConversionBagNeedless(needType, cb))
            {
                TimeDriver.instance.callLater(() =>
                    FlyConversionDebris(result, _model.tablePos.transform.position,
                        parent.GetModel().commonResourceColumn.transform.position + new Vector3(3, -1),
                        cb));
            }
            else
            {
                FlyConversionDebris(result, _model.tablePos.transform.position,
                    parent.GetModel().commonResourceColumn.transform.position + new Vector3(3, -1),
                    cb);
            }
        }

        var conversionList = new SList<DinnerPartyItemData>();
        foreach (var data in TableJewelOrderList)
        {
            if (!needType.contains(data.Config.type))
            {
                result += data.Config.conversionCurrencyNum;
                conversionList.add(data);
            }
        }

        // A false return from ConversionBagNeedless means it will not call cb, so cb must be
        // called here.
        if (conversionList.isEmpty())
        {
            if (!ConversionBagNeedless(needType, cb))
            {
                cb?.Invoke();
            }
            return;
        }

        foreach (var data in conversionList)
        {
            WaitingCallback(ConversionCallback);
            
            JewelDesotryAnim(data.Element.transform, () =>
            {
                RecycleJewel(data);
                _tableJewel[data.X][data.Y] = null;
                ExecuteCallback(ConversionCallback);
            });
        }
    }

    /// <summary>
    /// Grows to 1.1 over 0.2 s, then shrinks to 0 over 0.8 s before cb: 1 s in total.
    /// </summary>
    private void JewelDesotryAnim(Transform element, Action cb = null)
    {
        element.DOScale(ClickScale, 0.2f).OnComplete(() =>
        {
            element.DOScale(0, 0.8f).OnComplete(() => { cb?.Invoke(); });
        });
    }

    /// <summary>
    /// Bounces 1.1, 0.9, 1 at 0.2 s per step before cb: 0.6 s in total.
    /// </summary>
    private void JewelAnimOne(Transform element, Action cb = null)
    {
        element.DOScale(ClickScale, 0.2f).OnComplete(() =>
        {
            element.DOScale(0.9f, 0.2f).OnComplete(() =>
            {
                element.DOScale(1f, 0.2f).OnComplete(() => { cb?.Invoke(); });
            });
        });
    }

    /// <summary>
    /// Each piece is a new object showing the icon of the currency's bound item. Pieces start (i+1)
    /// * 0.05 s apart and fly 0.5 s through a random point within 2 units of the start. cb is
    /// counted per piece and runs after the last one lands; the first landing starts the currency
    /// number animation. Example: ten pieces, the last starting at 0.5 s and landing at 1.0 s.
    /// </summary>
    private void FlyConversionDebris(int num, Vector3 fromPos, Vector3 toPos, Action cb = null)
    {
        if (num <= 0)
        {
            cb?.Invoke();
            return;
        }

        num = 10; // 只会飞10个碎片球

        for (var i = 0; i < num; i++)
        {
            var debris = new GameObject("debris");
            var image = debris.AddComponent<Image>();
            var imageLoader = debris.AddComponent<ImageLoader>();
            debris.transform.SetParent(_model.flyLayer.transform);

            var currencyConfig = GCurrencyConfig.getG(Config.currencyId);
            var itemConfig = GItemConfig.getG(currencyConfig.bindItemID);
            imageLoader.load(itemConfig.icon);
            image.preserveAspect = true;
            debris.transform.localScale = Vector3.one;
            debris.transform.position = fromPos;
            var rp = fromPos +
                     new Vector3(MathUtils.randomRangeF(-2f, 2f), MathUtils.randomRangeF(-2f, 2f));
            var path = CardUtility.CalculateQuadraticParameter(fromPos, toPos, rp);

            var index = i;
            WaitingCallback(cb);
            var seq = DOTween.Sequence();
            seq.AppendInterval((i + 1) * 0.05f);

            seq.Append(debris.transform.DOPath(path, 0.5f, PathType.CatmullRom, PathMode.Full3D, 10)
                .SetEase(Ease.InCubic).OnComplete(() =>
                {
                    Object.Destroy(debris);
                    ExecuteCallback(cb);
                    // 播放反弹动画什么的
                    if (index == 0)
                    {
                        parent.RefreshColumnCurrencyNumberAnimation();
                    }
                }));
        }
    }

    /// <summary>
    /// Sums the conversion value of snapshot bag ids whose type is not needed. When the sum is
    /// positive and the currency exists, the bag count and a debris flight from the bag button are
    /// scheduled for the next frame with cb, and true is returned; false means cb was not taken and
    /// the caller must call it.
    /// </summary>
    private bool ConversionBagNeedless(IntSet needType, Action cb = null)
    {
        if (_tempBagJewelIdList == null || _tempBagJewelIdList.Count <= 0)
        {
            return false;
        }

        var result = 0;
        foreach (var jewelId in _tempBagJewelIdList)
        {
            var config = GDinnerPartyMergeItemConfig.getG(jewelId);
            if (!needType.contains(config.type))
            {
                result += config.conversionCurrencyNum;
            }
        }

        if (result > 0)
        {
            if (GCurrencyConfig.getG(Config.currencyId) == null)
            {
                return false;
            }

            TimeDriver.instance.callLater(() =>
            {
                CheckBagJewelCount();
                FlyConversionDebris(result, _model.Button_bag.transform.position,
                    parent.GetModel().commonResourceColumn.transform.position + new Vector3(3, -1), cb);
            });
            return true;
        }

        return false;
    }

    /// <summary>
    /// 加载神像合成路径
    /// </summary>
    /// <param name="hole"></param>
    private void LoadJewelMergePath(DinnerPartyMergeTask hole)
    {
    }

    /// <summary>
    /// Refused while blocked. An empty bag falls back to CurrencyTip and a full board shows a tip;
    /// otherwise the bag is snapshotted and a take-out request is sent, and the reply arrives in
    /// OnTakeOutJewel.
    /// </summary>
    private void OnClickBag()
    {
        if (!IsOperationEnable)
        {
            return;
        }

        if (_isOperating)
        {
            return;
        }

        ClearAutoHint();
        if (!Part.hasBagJewel())
        {
            CurrencyTip();
            return;
        }

        if (Part.isCheckerboardFull(functionID))
        {
            HGameUI.getTips().showText(GTextEnum.Banquetmerge_place);
            SetAutoHintTimeout();
            return;
        }

        _tempBagJewelIdList = Part.getAllJewelId(false);
        parent.RefreshColumnCurrency();
        if (Part.TakeOutJewel(functionID))
        {
            WaitingResponse();
        }
    }

    /// <summary>
    /// 打开背包，让出位置，同时检查按钮的情况
    /// </summary>
    /// <param name="cb"></param>
    private void OpenBag(IntList obtainJewelList, Action cb = null)
    {
        var num = 0;
        void FinishCallback()
        {
            cb?.Invoke();
            CheckAutoMerge();
            CheckBagJewelCount();
        }

        if (obtainJewelList == null || obtainJewelList.Count <= 0)
        {
            FinishCallback();
            return;
        }

        for (var x = 0; x < _height; x++)
        {
            for (var y = 0; y < _width; y++)
            {
                try
                {
                    if (_tableJewel[x][y] != null)
                    {
                        continue;
                    }

                    if (num >= obtainJewelList.Count)
                    {
                        WaitingCallback(FinishCallback);
                        ExecuteCallback(FinishCallback);
                        return;
                    }

                    var jewelConfig = GDinnerPartyMergeItemConfig.getG(obtainJewelList[num]);
                    if (jewelConfig != null)
                    {
                        WaitingCallback(FinishCallback);
                        AddJewel(x, y, jewelConfig.itemId, false, _model.transform, () =>
                        {
                            ExecuteCallback(FinishCallback);
                        });
                    }

                    num++;
                    if (num >= obtainJewelList.Count)
                    {

                        WaitingCallback(FinishCallback);
                        ExecuteCallback(FinishCallback);
                        return;
                    }
                }
                catch (Exception e)
                {
                    FinishCallback();
                    Ctrl.localLogError(e);
                }
            }
        }

        if (num <= 0)
        {
            FinishCallback();
        }
    }

    /// <summary>
    /// Reports whether the list-based CheckMerge finds a partner for any non-web item, without
    /// moving anything.
    /// </summary>
    private bool CheckIsAutoMerge()
    {
        var isUseTable = new bool[_height][];
        for (var i = 0; i < _height; ++i)
        {
            isUseTable[i] = new bool[_width];
        }

        var list = TableJewelOrderList;
        var result = false;

        for (var i = 0; i < list.Count; i++)
        {
            var data = list[i];
            if (isUseTable[data.X][data.Y] || data.IsWeb)
            {
                continue;
            }
            if (CheckMerge(list, i, isUseTable, out var target))
            {
                result = true;
            }
        }
        return result;
    }

    /// <summary>
    /// 自动合并神像
    /// </summary>
    private void AutoMerge(Action cb = null)
    {
        // 飞行所有动画结束后
        void MergeFinish()
        {
            CheckFlyJewel(() => AutoMerge(cb));
        }

        var isUseTable = new bool[_height][];
        for (var i = 0; i < _height; ++i)
        {
            isUseTable[i] = new bool[_width];
        }

        var result = false;
        var list = TableJewelOrderList;

        for (var index = 0; index < list.Count; index++)
        {
            var data = list[index];
            if (isUseTable[data.X][data.Y] || data.IsWeb)
            {
                continue;
            }

            if (CheckMerge(list, index, isUseTable, out var target))
            {
                isUseTable[data.X][data.Y] = true;
                isUseTable[target.X][target.Y] = true;
                var from = target;
                var to = data;
                // Local positions are used because the path is played with DOLocalPath after
                // moving the item to the fly layer.
                var fromTable = from.Element.transform.localPosition;
                var toTable = to.Element.transform.localPosition;
                var p1 = (toTable + fromTable) / 2f;
                var dir = toTable - fromTable;
                var rDir = MathUtils.randomBoolean() ? new Vector3(dir.y, -dir.x) : new Vector3(-dir.y, dir.x);
                const float rLength = 5f;
                p1 += rDir / rLength;
                var path = CardUtility.CalculateQuadraticParameter(fromTable, toTable, p1);
                WaitingCallback(MergeFinish);
                from.Element.transform.SetParent(_model.flyLayer.transform);
                from.Element.transform.DOLocalPath(path, 0.5f, PathType.CatmullRom, PathMode.Full3D, 10)
                    .SetEase(Ease.InCubic).OnComplete(() =>
                    {
                        var curItem = from.Config.itemId;
                        Merge(from, to, () => { ExecuteCallback(MergeFinish); });
                        ((EventLog)EventTracker.Instance()).Add("combent_type", 1).Add("jewel_item_id", curItem)
                            .LogEvent("dinnermerge_combent");
                    });
                result = true;
            }
        }

        if (!result)
        {
            CheckOrnament(cb);
            GGameUtils.setGrayButton(_model.Button_auto, true, true);
            CheckBagJewelCount();
        }
    }

    /// <summary>
    /// 检查能否合并
    /// </summary>
    /// <param name="list"></param>
    /// <param name="index"></param>
    /// <param name="merge"></param>
    /// <returns></returns>
    private bool CheckMerge(SList<DinnerPartyItemData> list, int index, bool[][] isUseTable,
        out DinnerPartyItemData merge)
    {
        merge = null;
        var data = list[index];
        if (GDinnerPartyMergeItemConfig.isMaxLevel(data.Config.itemId))
        {
            return false;
        }

        for (var i = index + 1; i < list.Count; i++)
        {
            var item = list[i];
            if (isUseTable[item.X][item.Y] || item.IsWeb)
            {
                continue;
            }

            if (data.Config.itemId == item.Config.itemId)
            {
                merge = item;
                return true;
            }
        }

        return false;
    }

    //刷新任务条目
    private void OnRendererTaskItem(int itemIndex, int dataIndex)
    {
        var item = _model.taskList.getGrid(itemIndex);
        var data = _holeList.get(dataIndex);
        data.Element = item;

        var curValue = data.curValue;
        if (curValue <= 0) curValue = 0;

        var maxValue = data.data.value;
        item.num.setString($"{curValue}/{maxValue}");

        item.Image_jewel.load(data.Config.path);

        item.finish.setActive(data.IsFull);

        item.Effect_front1.setActive(false);
        item.Effect_front2.setActive(false);
        item.Effect_front3.setActive(false);
        item.Effect_front4.setActive(false);
        item.Effect_front5.setActive(false);
        item.Effect_front6.setActive(false);
        item.Effect_flyEnd.setActive(false);
        item.Effect_choose.setActive(false);
        item.Button.click = () =>
        {
            ClearAutoHint();
            SetAutoHintTimeout();
            HGameUI.dinnerPartyMergeTask.show(Data.currTaskId, Data.currTaskIndex, data.Config.itemId);
        };
    }

    /// <summary>
    /// 点击返回
    /// </summary>
    private void OnClickBack()
    {
        BackAction?.Invoke();
        hide();
        ClearAutoHint();
    }

    /// <summary>
    /// 飞
    /// </summary>
    /// <param name="fromPos"></param>
    /// <param name="toPos"></param>
    /// <param name="num"></param>
    /// <param name="cb"></param>
    private void FlyScore(GameObject flyObj, Vector3 fromPos, Vector3 toPos, int num, Action cb = null)
    {
        if (num > 10) num = 10; // 只会飞10个碎片球
        if (num <= 0)
        {
            cb?.Invoke();
            return;
        }

        for (var i = 0; i < num; i++)
        {
            var fly = Object.Instantiate(flyObj, _model.flyLayer.transform);
            fly.GetComponent<ImageLoader>().load(Config.scoreIcon);

            fly.transform.localScale = Vector3.one;
            fly.transform.position = fromPos;

            var rp = fromPos +
                     new Vector3(MathUtils.randomRangeF(-2f, 2f), MathUtils.randomRangeF(-2f, 2f));
            var path = CardUtility.CalculateQuadraticParameter(fromPos, toPos, rp);
            WaitingCallback(cb);
            fly.transform.DOPath(path, 0.5f, PathType.CatmullRom, PathMode.Full3D, 10).SetEase(Ease.InCubic)
                .OnComplete(() =>
                {
                    Object.Destroy(fly);
                    ExecuteCallback(cb);
                });
        }
    }

    public void hide()
    {
        IsShow = false;
    }

    /// <summary>
    /// When the function has a level-drop config, goes to the main level. Otherwise, if an activity
    /// shop exists, opens it and tries to open a sack after it closes; if not, shows a tip.
    /// </summary>
    private void CurrencyTip()
    {
        if (GLevelDropItemConfig.getG(functionID) != null)
        {
            hme.hrole.enterMainLevel();
        }
        //检查当前活动以及资产是否可打开
        else if (HActivityShopUI.HasActivityShop(functionID))
        {
            HGameUI.activityShop.addHideOverCall(() =>
            {
                Part.OpenSack(functionID);
            });
            HActivityShopUI.ClickShopButton(functionID);
        }
        else
        {
            HGameUI.getTips().showText(GTextEnum.Drop_not_enought_activity);
        }
    }

    /// <summary>
    /// Shows the guide only while the tutorial flag for ActivityId is unset and CheckCanTutorial
    /// passes, then sets the flag so it appears once.
    /// </summary>
    private bool ShowTutorial()
    {
        if (!hme.hactivity.CheckIsShowTutorial(ActivityId) || !CheckCanTutorial())
        {
            return false;
        }

        GameC.guide.triggerEvent(1251);
        hme.hactivity.SetIsShowTutorial(ActivityId);
        return true;
    }

    /// <summary>
    /// Allowed only while shown, unblocked and on task id 1.
    /// </summary>
    private bool CheckCanTutorial()
    {
        return IsShow && IsOperationEnable && !_isOperating && Data.currTaskId == 1;
    }

    /// <summary>
    /// Same pair test as the auto button, but false whenever the view is hidden or input is
    /// blocked.
    /// </summary>
    public bool CheckCanMerge()
    {
        if (IsShow && IsOperationEnable && !_isOperating)
        {
            return TableJewelOrderList.Where(jewelData => !jewelData.IsWeb).Any(CheckMerge);
        }

        return false;
    }

    /// <summary>
    /// Highlights the same pair that AutoHint would pulse, if one exists.
    /// </summary>
    public void ShowCanMerge()
    {
        if (IsShow)
        {
            FindAutoHint(out var jewelData1, out var jewelData2);
            if (jewelData1 != null && jewelData2 != null)
            {
                HGameC.tutorial.AddHighLightForTransform(jewelData1.Element.transform, true, true,
                    new Vector2(50f, -150f));
                HGameC.tutorial.AddHighLightForTransform(jewelData2.Element.transform, true, false, Vector2.zero, true);
            }
        }
    }
}
