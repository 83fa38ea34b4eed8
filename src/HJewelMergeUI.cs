/*
 * Drives a gem-merge activity screen: a grid of jewels the player drags to merge same-id pairs, a
 * bag and sack that feed new jewels onto the grid, and an ornament whose holes are filled by
 * flying matching jewels into them. Player actions send requests through the jewel-merge part and
 * count a pending response; the public On* handlers receive the results, animate them and end in
 * FinishOperation, which unlocks input and rearms the idle hint. Grid state lives in _tableJewel,
 * kept in step with pooled on-screen elements. Multi-step animations join through WaitingCallback
 * and ExecuteCallback, which run a shared callback once after its last registered completion.
 */
using System;
using System.Linq;
using DG.Tweening;
using EngineCore;
using Framework.Tools;
using GamePlus.Analysis;
using ShineEngine;
using Spine.Unity;
using TriPeaks.Card;
using UnityEngine;
using UnityEngine.UI;
using src.game.view.tool;

public class HJewelMergeUI : HGameUIBase
{
    /// <summary>
    /// Player object read when this UI object is created; every Part, Data and currency check in
    /// the class goes through it.
    /// </summary>
    public HPlayer hme = HGameC.player;

    /// <summary>
    /// Looked up again on every access from the part's per-function data map, so it reflects the
    /// latest server state; the key funcID is assigned in init.
    /// </summary>
    private JewelMergeData Data => hme.jewelMerge.getHPartData().funcDataMap[funcID];
    private JewelMergePart Part => hme.jewelMerge;
    private GJewelMergeMainConfig Config => GJewelMergeMainConfig.getG(funcID);

    /// <summary>
    /// Pop scale shared by press, merge, hint and hole animations; the 0.1 s time below also serves
    /// as the duration of moves and swaps.
    /// </summary>
    private const float ClickScale = 1.1f;
    private const float ClickScaleTime = 0.1f;         // 点击时长（秒）
    /// <summary>
    /// Compared against the squared world-space distance between a dragged jewel and a cell anchor,
    /// so a jewel counts as over a cell when it is within 1 world unit of it.
    /// </summary>
    private const float BlockDistance = 1f;
    /// <summary>
    /// Compared against a squared logical distance, so the pointer must travel more than about 31.6
    /// design units (the square root of 1000) before a press becomes a drag; shorter movements stay
    /// a click.
    /// </summary>
    private const float DragStartDistance = 1000;     // 拖拽缓冲距离

    private readonly int ActivityId = 496;    // 活动标识
    private UIModel_jewelMergeUI _model;     // 界面数据
    /// <summary>
    /// Filled from the jewelPool children on each enter and by RecycleJewel; CreateJewelElement
    /// pops from here before it instantiates a new item.
    /// </summary>
    private readonly SList<UIElement_jewelMergeItem> _jewelElementPool = new SList<UIElement_jewelMergeItem>();  // 宝石回收池
    private readonly SList<string> _ornamentPrefabLoadList = new SList<string>();       // 装饰物预制体加载列表
    private ActivityGiftShowTool _activityGiftShowTool;          // 限时礼包按钮工具
    private EnterLevelBtnViewTool _enterLevelBtnViewTool;        // 前往关卡按钮工具
    private int _width;             // 宽
    private int _height;            // 高
    /// <summary>
    /// Cell anchors in row-major order, so child index = row * _width + column.
    /// </summary>
    private Transform[] _jewelPosTrans;        // 宝石坐标列表
    /// <summary>
    /// Indexed [row][column]; a null entry is an empty cell. Entries change as soon as a move, swap
    /// or merge starts, before its animation ends, so logic that follows already sees the final
    /// layout.
    /// </summary>
    private JewelData[][] _tableJewel;         // 宝石记录表
    private OrnamentHole[] _ornamentHoleList;  // 装饰孔列表
    private UIElement_jewelMergeItem[] _jewelMergePathList; // 宝石合成路径
    private GJewelMergeOrnamentConfig _currentOrnamentConfig;   // 当前装饰物配置
    /// <summary>
    /// Snapshot of bag jewel ids taken just before a request that may move jewels out of the bag;
    /// TakeOut removes the ids placed on the board and ConversionBagNeedless values the rest.
    /// </summary>
    private IntList _tempBagJewelIdList;  // 打开宝箱之前背包宝石id列表
    private int _openSackNum; // 开宝箱数量
    /// <summary>
    /// Raised by WaitingResponse after each request that went out and lowered by each On* handler;
    /// together with _executingOperationCount it decides IsOperationEnable.
    /// </summary>
    private int _waitingResponseCount;    // 请求返回中的数量
    private int _executingOperationCount; // 正在执行的操作数量
    /// <summary>
    /// True while a response is being animated and while the screen is first loading; presses,
    /// drags, clicks and hints are ignored while it is set.
    /// </summary>
    private bool _isOperating;      // 是否正在操作
    /// <summary>
    /// Keyed by delegate instance, so the very same Action object must be passed to WaitingCallback
    /// and to ExecuteCallback for the counts to match.
    /// </summary>
    private SMap<Action, int> _waitingCallbackCount; // 回调等待队列
    private bool _isAutoHinting;    // 是否正在自动提示
    private Sequence _autoHintSequence1;   // 自动提示动画1
    private Sequence _autoHintSequence2;   // 自动提示动画2
    private JewelData _autoHintJewelData1; // 自动提示宝石数据1
    private JewelData _autoHintJewelData2; // 自动提示宝石数据2
    private bool _isDrag;         // 是否拖拽
    private Vector2 _startDragOffset;   // 拖拽时点击的位置
    private Vector2 _startDragPosition; // 记录开始点检查拖拽的位置
    /// <summary>
    /// Makes OnStartDrag run at most once per gesture, even when it refuses the drag.
    /// </summary>
    private bool _isCheckedStartDrag;     // 拖拽缓冲是否检查过
    /// <summary>
    /// Anchor of the cell the dragged jewel hovers over while it holds a same-id partner; null when
    /// no merge target is highlighted.
    /// </summary>
    private Transform _currentDragTrans = null;
    /// <summary>
    /// Whether the grid held a mergeable pair when CheckAutoMerge last ran; an auto-merge tap while
    /// it is false goes to CurrencyTip instead of sending a request.
    /// </summary>
    private bool isAutoClick;
    /// <summary>
    /// -1 means no pending hint timer; any positive id is cleared before a new timer is set.
    /// </summary>
    private int _autoHintTimeout = -1;
    private VideoPlayTool _videoPlayTool;

    /// <summary>
    /// 创建界面模型
    /// </summary>
    protected override UIModel createModel() {
        // Keeps the typed model in _model so the rest of the class reaches its widgets directly.
        return _model = new UIModel_jewelMergeUI();
    }

    /// <summary>
    /// 初始化
    /// </summary>
    protected override void init() {
        base.init();

        // funcID keys Config, Data and every part request, so it is assigned before any of them is
        // read.
        funcID = 726;

        _model.Button_close.click = hide;
        _model.Button_bag.click = OnClickBag;
        _model.Button_auto.click = OnClickAuto;
        _model.Button_grand.click = OnClickGrand;
        _model.Button_help.click = OnClickDetail;
        _model.debrisExchangeShopBtn.Button.click = () => {
            ClearAutoHint();
            // The idle hint is paused while a child panel is open and rearmed by that panel's hide
            // callback.
            HGameUI.debrisExchangeShop.addHideOverCall(SetAutoHintTimeout);
            HDebrisExchangeShopUI.ClickShopButton(funcID);
        };
        _model.btnActivityShop.btnActivityShop.click = () => {
            ClearAutoHint();
            HGameUI.activityShop.addHideOverCall(SetAutoHintTimeout);
            // After the shop closes, the sack count is cached for the label OnOpenSack shows and a
            // sack-open request is issued, whose result arrives through OnOpenSack.
            HGameUI.activityShop.addHideOverCall(() => {
                HGameUI.commonColumn.RefreshCurrencyNumber();
                CheckBagJewelCount();
                _openSackNum = Part.getJewelSackNum();
                Part.OpenSack(funcID);
                SetAutoHintTimeout();
            });
            HActivityShopUI.ClickShopButton(funcID);
        };
        _enterLevelBtnViewTool = new EnterLevelBtnViewTool(_model.enterLevelBtnView, OnButtonEnterLevelClick);
        _activityGiftShowTool = new ActivityGiftShowTool(_model.btnGiftShow);

        // Anchors are read once; their child order defines the row-major index used by
        // GetJewelPosTrans and by the drag hit tests.
        _jewelPosTrans = new Transform[_model.tablePos.transform.childCount];
        for (int i = 0; i < _model.tablePos.transform.childCount; i++) {
            _jewelPosTrans[i] = _model.tablePos.transform.GetChild(i);
        }

        // Merge-path slots are fixed children of Layout_jewel; LoadJewelMergePath fills them
        // right-aligned.
        _jewelMergePathList = new UIElement_jewelMergeItem[_model.Layout_jewel.transform.childCount];
        for (int i = 0; i < _model.Layout_jewel.transform.childCount; i++) {
            Transform trans = _model.Layout_jewel.transform.GetChild(i);
            UIElement_jewelMergeItem element = new UIElement_jewelMergeItem();
            element.init(trans.gameObject);
            _jewelMergePathList[i] = element;
        }

        // Each of these player events only refreshes the gift button.
        registPlayerEventListener(450, OnEvtRefreshOperationActivity);
        registPlayerEventListener(438, OnEvtDaily);
        registPlayerEventListener(631, OnActivityPackOpen);
    }

    protected override void dispose() {
        base.dispose();

        // Ornament prefabs loaded during the visit are unloaded here as well as on exit and on
        // enter, since each path is tracked once in _ornamentPrefabLoadList.
        _enterLevelBtnViewTool?.Dispose();
        _enterLevelBtnViewTool = null;

        _videoPlayTool?.Dispose();
        _videoPlayTool = null;
        foreach (var assetName in _ornamentPrefabLoadList) {
            LoadControl.unloadOne(assetName);
        }
        _ornamentPrefabLoadList.clear();
    }

    protected override void onEnter() {
        base.onEnter();

        // The screen closes before any state is built when the player is offline, there is no main
        // config, or the initial checkerboard is empty (its first row sets the width).
        if (!hme.hsystem.checkOnline()) {
            hide();
            return;
        }
        if (Config == null) {
            hide();
            return;
        }
        if (Config.initCheckerboard.Length == 0 || Config.initCheckerboard[0].Length == 0) {
            hide();
            return;
        }

        HGameUI.commonColumn.ChangeToCurrency(10, 0, 38);

        EventTracker.Instance().LogEvent("gemmerge_open");
        EventTracker.Instance().LogEventThinkData("gemmerge_open");

        // The pool is rebuilt from whatever item objects currently sit under jewelPool, including
        // items recycled during an earlier visit.
        _jewelElementPool.clear();
        int childCount = _model.jewelPool.transform.childCount;
        for (int i = 0; i < childCount; i++) {
            Transform trans = _model.jewelPool.transform.GetChild(i);
            UIElement_jewelMergeItem element = new UIElement_jewelMergeItem();
            element.init(trans.gameObject);
            _jewelElementPool.add(element);
        }

        foreach (var assetName in _ornamentPrefabLoadList) {
            LoadControl.unloadOne(assetName);
        }
        _ornamentPrefabLoadList.clear();

        // Grid size comes from the configured initial board: rows from its length and columns from
        // its first row, so a 6-by-5 array gives _height 6 and _width 5.
        _height = Config.initCheckerboard.Length;
        _width = Config.initCheckerboard[0].Length;
        _tableJewel = new JewelData[_height][];
        for (int i = 0; i < _height; i++) {
            _tableJewel[i] = new JewelData[_width];
        }
        _waitingResponseCount = 0;
        _executingOperationCount = 0;
        // Input stays locked from here until InitOrnament's prefab load finishes and clears the
        // flag.
        _isOperating = true;
        _waitingCallbackCount = new SMap<Action, int>();

        _model.jewelMergeItem.setActive(false);
        _model.conversion.setActive(false);
        _model.sack.setActive(false);
        _model.wardrobe.setActive(false);
        _model.reward.setActive(false);

        // Items left from an earlier visit are removed from the table and the fly layer before the
        // new board is built.
        Utility.ClearChild(_model.table.transform);
        Utility.ClearChild(_model.flyLayer.transform);

        initTime(ActivityId, _model.node_time.transform);

        _enterLevelBtnViewTool.RefreshLevel();
        // When the gift panel closes, a frame later the reward popup may still be open; the
        // sack-open sequence then waits for that popup to hide, otherwise it runs at once.
        _activityGiftShowTool.initData(funcID, GTextEnum.GemstoneMergeGiftShowTitle, () => {
            HGameUI.commonColumn.DelayRefreshCurrency();
            ClearAutoHint();
            HGameUI.activityGiftShow.addHideOverCall(
                () => {
                    TimeDriver.instance.callLater(
                        () => {
                            if (HGameUI.awesomeItem.isShow) {
                                HGameUI.awesomeItem.addHideOverCall(() => {
                                    HGameUI.commonColumn.RefreshCurrencyNumber();
                                    CheckBagJewelCount();
                                    _openSackNum = Part.getJewelSackNum();
                                    Part.OpenSack(funcID);
                                    SetAutoHintTimeout();
                                });
                            }
                            else {
                                HGameUI.commonColumn.RefreshCurrencyNumber();
                                CheckBagJewelCount();
                                _openSackNum = Part.getJewelSackNum();
                                Part.OpenSack(funcID);
                                SetAutoHintTimeout();
                            }
                        });
                });
        });
        GMainC.audio.playSoundByID(347);

        _isAutoHinting = false;
        // Board and ornament building is deferred one frame. Once the ornament is ready a
        // sack-open request is tried: if it went out, the response is counted and both shop
        // buttons are refreshed with the flag false; otherwise they are refreshed with true and a
        // callback that reruns the sack flow after the activity shop closes.
        TimeDriver.instance.callLater(() => {
            InitTable();
            InitOrnament(() => {
                HGameUI.commonColumn.DelayRefreshCurrency();
                if (Part.OpenSack(funcID)) {
                    HDebrisExchangeShopUI.CheckShopButton(funcID, _model.debrisExchangeShopBtn, false);
                    HActivityShopUI.CheckShopButton(funcID, _model.btnActivityShop, false);
                    _openSackNum = Part.getJewelSackNum();
                    WaitingResponse();
                }
                else {
                    HDebrisExchangeShopUI.CheckShopButton(funcID, _model.debrisExchangeShopBtn, true, () => {
                        HGameUI.activityShop.addHideOverCall(() => {
                            HGameUI.commonColumn.RefreshCurrencyNumber();
                            CheckBagJewelCount();
                            _openSackNum = Part.getJewelSackNum();
                            Part.OpenSack(funcID);
                            SetAutoHintTimeout();
                        });
                        HActivityShopUI.CheckShopButton(funcID, _model.btnActivityShop, true);
                    });
                }
                LoadGrandPrize();
                SetAutoHintTimeout();
            });
            // These run right after InitOrnament is started rather than inside its callback, so
            // they see the board InitTable has just filled.
            CheckAutoMerge();
            CheckBagJewelCount();
        });
        // Single touch only while the screen is open; onExit turns multi-touch back on.
        Input.multiTouchEnabled = false;
    }

    protected override void onExit() {
        base.onExit();

        // Restores touch that an auto-merge response may have turned off and the multi-touch that
        // onEnter turned off.
        GGameC.touch.SetBuildingAndUITouchEnable(true);
        Input.multiTouchEnabled = true;
        PlaySoundByID(1);
        foreach (var assetName in _ornamentPrefabLoadList) {
            LoadControl.unloadOne(assetName);
        }
        _ornamentPrefabLoadList.clear();

        ClearAutoHint();
        _activityGiftShowTool.ClearGiftTime();
        if (HGameUI.debrisExchangeShop.isShow) {
            HGameUI.debrisExchangeShop.hide();
        }
        _videoPlayTool?.SkipVideo();
    }

    /// <summary>
    /// Restarts the idle hint timer; while a hint animation is already running no new timer is set,
    /// so hints never stack.
    /// </summary>
    private void SetAutoHintTimeout() {

        if (_autoHintTimeout > 0) {
            clearTimeOut(_autoHintTimeout);
        }

        if (_isAutoHinting) {
            return;
        }
        _autoHintTimeout = setTimeOut(AutoHint, GGlobal.jewelMerge_autoHintWait);
    }

    /// <summary>
    /// Ends a response's animation chain: input unlocks and the idle hint is rearmed.
    /// </summary>
    private void FinishOperation() {
        _isOperating = false;
        SetAutoHintTimeout();
    }

    private void ClearAutoHint() {

        // During a tutorial guide nothing is cleared, leaving the guide's hand and the hint state
        // untouched.
        if (HGameC.tutorial.IsGuide) return;

        if (_autoHintTimeout > 0) {
            clearTimeOut(_autoHintTimeout);
        }
        _autoHintTimeout = -1;

        if (_isAutoHinting) {
            HGameC.tutorial.func_HideHandSpine(true);
            // 终止上一次动画
            if (_autoHintSequence1 != null) {
                _autoHintSequence1.Kill();
            }
            if (_autoHintSequence2 != null) {
                _autoHintSequence2.Kill();
            }

            // A hinted jewel may have been merged or recycled since the hint began, so its scale
            // is reset only if its element still exists.
            if (_autoHintJewelData1?.Element?.transform != null) {
                _autoHintJewelData1.Element.transform.localScale = Vector3.one;
            }
            if (_autoHintJewelData2?.Element?.transform != null) {
                _autoHintJewelData2.Element.transform.localScale = Vector3.one;
            }
        }
        _isAutoHinting = false;
    }

    private void AutoHint() {

        // A hint fires only when idle: no pending response or animation, no guide running and the
        // ornaments not all complete.
        if (!IsOperationEnable) return;

        if (_isOperating) return;

        if (HGameC.tutorial.IsGuide) return;

        if (Part.allComplete(funcID)) return;

        // The flag is raised before searching, so when no pair exists and only the bag pointer is
        // shown, later SetAutoHintTimeout calls still stop rearming until ClearAutoHint lowers it.
        _isAutoHinting = true;
        FindAutoHint(out JewelData jewelData1, out JewelData jewelData2);
        if (jewelData1 != null && jewelData2 != null) {
            _autoHintJewelData1 = jewelData1;
            _autoHintJewelData2 = jewelData2;
            _autoHintSequence1 = AutoHintSequence(jewelData1.Element.transform);
            _autoHintSequence2 = AutoHintSequence(jewelData2.Element.transform);

            return;
        }
        // No board pair: point at the bag button when the bag still holds jewels.
        if (Part.hasBagJewel()) {
            HGameC.tutorial.ShowFoot(_model.Button_bag.transform.position + new Vector3(0, 2), Quaternion.Euler(0, 0, 170), 203, "dianji");
        }
    }

    /// <summary>
    /// 自动提示动画
    /// </summary>
    private Sequence AutoHintSequence(Transform trans) {

        // One loop pops to 1.1, dips to 0.9, settles, taps once more and rests, 0.25 + 0.3 + 0.15
        // + 0.1 + 0.1 + 0.5 = 1.4 s, repeated until ClearAutoHint kills it.
        Sequence sequence = DG.Tweening.DOTween.Sequence();
        sequence.Append(trans.DOScale(ClickScale, 0.25f));
        sequence.Append(trans.DOScale(0.9f, 0.3f));
        sequence.Append(trans.DOScale(1, 0.15F));
        sequence.Append(trans.DOScale(0.9f, ClickScaleTime));
        sequence.Append(trans.DOScale(1, ClickScaleTime));
        sequence.AppendInterval(0.5f);
        sequence.SetLoops(-1, LoopType.Restart);
        return sequence;
    }

    /// <summary>
    /// 查找自动提示宝石
    /// </summary>
    private void FindAutoHint(out JewelData jewelData1, out JewelData jewelData2) {

        // Returns the first same-id pair in row-major order where neither jewel is webbed and the
        // first is below max level; both outputs stay null when none exists. With ids [3, 4, 3] it
        // picks the first and third jewel.
        jewelData1 = null;
        jewelData2 = null;

        SList<JewelData> list = TableJewelOrderList;
        for (int i = 0; i < list.Count; i++) {
            JewelData jewel1 = list[i];
            if (jewel1.IsWeb) continue;
            if (GJewelMergeJewelConfig.isMaxLevel(jewel1.Config.itemId)) continue;
            for (int j = i + 1; j < list.Count; j++) {
                JewelData jewel2 = list[j];
                if (jewel2.IsWeb) continue;
                if (jewel1.Config.itemId == jewel2.Config.itemId) {
                    jewelData1 = jewel1;
                    jewelData2 = jewel2;
                    return;
                }
            }
        }
    }

    /// <summary>
    /// 获取格子坐标
    /// </summary>
    private Transform GetJewelPosTrans(int i, int j) {
        // Row-major flattening: with _width 5, cell (2, 1) maps to child 11. An index outside the
        // anchor list gives null, which callers treat as no cell.
        int index = i * _width + j;
        if (index >= 0 && index < _jewelPosTrans.Length) {
            return _jewelPosTrans[index];
        }
        return null;
    }

    /// <summary>
    /// 创建宝石数据
    /// </summary>
    private UIElement_jewelMergeItem CreateJewelElement(int jewelId, int x, int y, bool isWeb = false) {

        GJewelMergeJewelConfig jewelConfig = GJewelMergeJewelConfig.getG(jewelId);
        // An unknown jewel id yields null so AddJewel can skip the cell.
        if (jewelConfig == null) return null;

        UIElement_jewelMergeItem element;
        if (_jewelElementPool.Count > 0) {
            element = _jewelElementPool.pop();
            // A pooled entry whose GameObject has been destroyed is dropped and replaced by a
            // fresh instance.
            if (element?.transform == null) {
                GameObject go = Instantiate(_model.jewelMergeItem.gameObject, _model.table.transform);
                element = new UIElement_jewelMergeItem();
                element.init(go);
            } else {
                element.transform.SetParent(_model.table.transform);
            }
        }
        else {
            GameObject go = Instantiate(_model.jewelMergeItem.gameObject, _model.table.transform);
            element = new UIElement_jewelMergeItem();
            element.init(go);
        }
        element.setActive(true);

        JewelData data = new JewelData {
            Config = jewelConfig,
            Element = element,
            X = x,
            Y = y,
            IsWeb = isWeb
        };
        // Registers the jewel in the grid; AddJewel checks beforehand that the cell is empty.
        _tableJewel[x][y] = data;

        element.icon_net.setActive(isWeb);
        element.icon_net.image.color = Color.white;
        // The reset icon marks max-level jewels, which are converted through the dialog instead of
        // merged.
        element.icon_reset.setActive(GJewelMergeJewelConfig.isMaxLevel(jewelId));
        HideAllEffect(element);
        // Handlers are reassigned on every creation because pooled objects keep their
        // PointerBehaviour and DragBehaviour; assignment replaces closures over the previous
        // JewelData.
        AddJewelBehaviour(element.Button.gameObject, data);
        return element;
    }

    /// <summary>
    /// 回收宝石
    /// </summary>
    private void RecycleJewel(JewelData data) {
        try {
            // An already-recycled JewelData (Element null) or a destroyed element is ignored; if
            // the pool parent is gone the item is destroyed instead of pooled.
            if (data.Element?.transform == null) return;
            if (_model.jewelPool?.transform == null) {
                Destroy(data.Element.gameObject);
                return;
            }
            data.Element.transform.SetParent(_model.jewelPool.transform);
            _jewelElementPool.add(data.Element);
            // Clearing Element lets later moves, swaps and merges holding this JewelData detect it
            // through their null checks.
            data.Element = null;
        } catch (Exception e) {
            Ctrl.localLogError(e);
        }
    }

    /// <summary>
    /// 隐藏所有特效
    /// </summary>
    private void HideAllEffect(UIElement_jewelMergeItem element) {
        element.Effect_front1.setActive(false);
        element.Effect_front2.setActive(false);
        element.Effect_front3.setActive(false);
        element.Effect_front4.setActive(false);
        element.Effect_flyBack1.setActive(false);
        element.Effect_flyBack2.setActive(false);
        element.Effect_flyBack3.setActive(false);
        element.Effect_merge.setActive(false);
        element.Effect_mergeable.setActive(false);
        element.Effect_addJewel.setActive(false);
        element.Effect_netFly.setActive(false);
        element.Effect_netBreak.setActive(false);
    }

    /// <summary>
    /// 添加一个宝石
    /// </summary>
    private void AddJewel(int i, int j, int jewelId, bool isWeb, Transform from = null, Action cb = null) {
        try {
            // Every exit invokes cb exactly once, which keeps the counts registered through
            // WaitingCallback by OpenBag and TakeOut balanced; occupied cells and ids of 0 or less
            // end here.
            if (_tableJewel[i][j] != null || jewelId <= 0) {
                cb?.Invoke();
                return;
            }
            GJewelMergeJewelConfig config = GJewelMergeJewelConfig.getG(jewelId);
            if (config == null) {
                cb?.Invoke();
                return;
            }

            Transform posTrans = GetJewelPosTrans(i, j);
            if (posTrans == null) {
                cb?.Invoke();
                return;
            }
            UIElement_jewelMergeItem element = CreateJewelElement(jewelId, i, j, isWeb);
            if (element == null) {
                cb?.Invoke();
                return;
            }
            element.Image_diamond.load(config.path);
            // 宝石0级不显示前效果
            if (config.frontEffectType > 0) {
                switch (config.frontEffectType) {
                    case 1:
                        element.Effect_front1.setActive(true);
                        break;
                    case 2:
                        element.Effect_front2.setActive(true);
                        break;
                    case 3:
                        element.Effect_front3.setActive(true);
                        break;
                    case 4:
                        element.Effect_front4.setActive(true);
                        break;
                }
            }

            var trans = element.transform;

            trans.position = posTrans.position;
            // With a source transform the jewel flies on the fly layer from there to its cell in
            // 0.3 s while growing from 0.2 to full size, then returns to the table and shows the
            // add effect for 500 ms; cb waits for the landing. Without one it is placed at once
            // and cb runs immediately.
            if (from != null) {
                trans.SetParent(_model.flyLayer.transform);
                trans.position = from.position;
                trans.DOMove(posTrans.position, 0.3f).SetEase(Ease.InCubic).OnComplete(() => {
                    trans.SetParent(_model.table.transform);
                    element.Effect_addJewel.setActive(true);
                    setTimeOut(() => {
                        element.Effect_addJewel.setActive(false);
                    }, 500);
                    cb?.Invoke();
                });
                trans.localScale = Vector3.one * 0.2f;
                trans.DOScale(1, 0.3f);
            }
            else {
                cb?.Invoke();
            }
        } catch (Exception e) {
            Ctrl.localLogError(e);
            cb?.Invoke();
        }
    }

    /// <summary>
    /// 初始化记录表
    /// </summary>
    private void InitTable() {
        // Without server data for funcID the screen closes.
        if (Data == null) {
            hide();
            return;
        }
        _model.Image_tableBg.setActive(false);
        _model.Button_auto.setActive(false);
        _model.Button_bag.setActive(false);
        // When every ornament slot already has progress, the board, auto button and bag stay
        // hidden and no jewels are placed.
        if (Data.currOrnamentProgress.All(pro => pro != 0)) return;
        _model.Image_tableBg.setActive(true);
        _model.Button_auto.setActive(true);
        _model.Button_bag.setActive(true);
        Utility.ClearChild(_model.flyLayer.transform);

        bool[][] isUseTable = new bool[_height][];
        for (int i = 0; i < _height; i++) {
            isUseTable[i] = new bool[_width];
        }
        // Web cells arrive as key = row, value = column.
        foreach (var data in Data.spiderWebXY) {
            isUseTable[data.key][data.value] = true;
        }

        for (int i = 0; i < _height; i++) {
            for (int j = 0; j < _width; j++) {
                // Server rows shorter than _width leave their trailing cells empty.
                if (j >= Data.checkerboard[i].Length) continue;
                int jewelId = Data.checkerboard[i][j];
                AddJewel(i, j, jewelId, isUseTable[i][j]);
            }
        }
    }

    /// <summary>
    /// 添加宝石交互
    /// </summary>
    private void AddJewelBehaviour(GameObject obj, JewelData data) {
        var pointerBehaviour = obj.GetOrAddComponent<PointerBehaviour>();
        pointerBehaviour.onDown = () => OnDown(data);
        // A release that ends a drag is not treated as a click.
        pointerBehaviour.onUp = () => {
            if (_isDrag) return;
            OnPointerClick(data);
        };

        var dragBehaviour = obj.GetOrAddComponent<DragBehaviour>();
        dragBehaviour.onDragStart = position => {
            _startDragPosition = ConvertPosition(position);
            _isCheckedStartDrag = false;
        };
        dragBehaviour.onDrag = (delta, position) => {
            Vector2 pos = ConvertPosition(position);
            if (_isDrag) {
                OnDrag(data, pos);
            } else {
                // Until a drag is accepted, movement within the squared threshold is ignored; the
                // first movement beyond it asks OnStartDrag once, and a refusal leaves the gesture
                // as a press.
                Vector2 distance = pos - _startDragPosition;
                if (distance.x * distance.x + distance.y * distance.y <= DragStartDistance) {
                    return;
                }
                if (_isCheckedStartDrag) return;
                _isDrag = OnStartDrag(data, _startDragPosition);
                _isCheckedStartDrag = true;
            }
        };
        dragBehaviour.onDragEnd = position => {
            // Only an accepted drag is resolved; the flag is cleared either way for the next
            // gesture.
            if (_isDrag)  OnEndDrag(data);
            _isDrag = false;
        };
       
        dragBehaviour.onTouchDragEnd = null;
    }
    
    // 预先算出转换系数 避免每一帧相同的除法运算
    private static readonly float WidthRatio  = (float)BaseSetting.Real_Width  /(float)Screen.width;
    private static readonly float HeightRatio = (float)BaseSetting.Real_Height /(float)Screen.height;

    /// <summary>
    /// 将屏幕坐标转换为逻辑坐标
    /// </summary>
    private Vector2 ConvertPosition(Vector2 position) {
        // Scales screen pixels to the design resolution; on a screen twice as wide as the design
        // width, a touch at x = 800 maps to x = 400.
        float scaledX = position.x * WidthRatio;
        float scaledY = position.y * HeightRatio;

        return new Vector2(scaledX, scaledY);
    }

    /// <summary>
    /// 宝石按下
    /// </summary>
    private void OnDown(JewelData data) {

        // Presses are ignored while a request or an animation is outstanding.
        if (!IsOperationEnable) return;

        if (_isOperating) return;

        VibrationControl.play(VibrationType.Light);

        ClearAutoHint();
        // A webbed jewel only shows a tip and rearms the hint.
        if (data.IsWeb) {
            HGameUI.getTips().showText(GTextEnum.GemstoneMerge_clean);
            SetAutoHintTimeout();
            return;
        }

        data.Element.transform.DOScale(ClickScale, ClickScaleTime);

        // A max-level jewel pops alone; otherwise every other non-webbed jewel with the same id
        // pops too, showing the possible partners.
        if (GJewelMergeJewelConfig.isMaxLevel(data.Config.itemId)) return;
        foreach (JewelData otherData in TableJewelOrderList) {
            if (data.X == otherData.X && data.Y == otherData.Y) continue;
            if (data.Config.itemId != otherData.Config.itemId || otherData.IsWeb) continue;
            otherData.Element.transform.DOScale(ClickScale, ClickScaleTime);
        }
    }

    /// <summary>
    /// 宝石点击
    /// </summary>
    private void OnPointerClick(JewelData data) {

        // A blocked or webbed click only rearms the hint.
        if (!IsOperationEnable || _isOperating) {
            SetAutoHintTimeout();
            return;
        }
        if (data.IsWeb) {
            SetAutoHintTimeout();
            return;
        }

        // Restores every jewel OnDown enlarged; only a max-level jewel goes on to the conversion
        // dialog.
        foreach (JewelData otherData in TableJewelOrderList) {
            otherData.Element.transform.DOScale(1, ClickScaleTime);
        }

        if (!GJewelMergeJewelConfig.isMaxLevel(data.Config.itemId)) {
            SetAutoHintTimeout();
            return;
        }
        ShowConversionDialog(data);
    }

    private bool OnStartDrag(JewelData data, Vector2 startPos) {

        // The hover target is reset at each drag start so no highlight from an earlier gesture
        // carries over.
        _currentDragTrans = null;

        if (!IsOperationEnable || _isOperating) return false;

        if (data.IsWeb) return false;
        
        Vector3 localPosition = data.Element.transform.localPosition;

        // 记录按下时的偏移
        _startDragOffset = new Vector2(localPosition.x, localPosition.y) - startPos;
        // The jewel moves to the fly layer so it draws above the grid; BackTo, MoveTo and the swap
        // and merge tweens return it to the table.
        data.Element.transform.SetParent(_model.flyLayer.transform);
        return true;
    }

    private void OnDrag(JewelData data, Vector2 pos) {

        // The recorded offset keeps the jewel at the same spot relative to the pointer as when the
        // drag began.
        data.Element.transform.localPosition = _startDragOffset + pos;

        // A hover target is searched only while none is held; the first non-webbed jewel with the
        // same id in another cell within range gets the mergeable effect.
        if (_currentDragTrans == null) {
            for (int i = 0; i < _jewelPosTrans.Length; i++) {
                Transform trans = _jewelPosTrans[i];
                Vector3 subtraction = data.Element.transform.position - trans.position;
                if (subtraction.x * subtraction.x + subtraction.y * subtraction.y < BlockDistance) {
                    int x = i / _width;
                    int y = i % _width;
                    JewelData otherData = _tableJewel[x][y];
                    if (otherData != null && !otherData.IsWeb
                        && otherData != data && otherData.Config.itemId == data.Config.itemId) {
                        _currentDragTrans = trans;
                        otherData.Element.Effect_mergeable.setActive(true);
                        break;
                    }
                }
            }
        } else {
            Vector3 subtraction = data.Element.transform.position - _currentDragTrans.position;
            // Once the jewel leaves the held cell's range the target is dropped and every
            // mergeable effect is cleared, so the search runs again on the next move.
            if (subtraction.x * subtraction.x + subtraction.y * subtraction.y >= BlockDistance) {
                _currentDragTrans = null;
                foreach (var otherData in TableJewelOrderList) {
                    otherData.Element.Effect_mergeable.setActive(false);
                }
            }
        }
    }

    private void OnEndDrag(JewelData data) {

        // Clears hover effects and any pop scale left from OnDown before the drop is resolved.
        foreach (JewelData otherData in TableJewelOrderList) {
            otherData.Element.Effect_mergeable.setActive(false);
            otherData.Element.transform.DOScale(1, ClickScaleTime);
        }

        _currentDragTrans = null;
        bool isMerge = false;
        // First pass: a drop within range of another cell holding the same id sends a merge
        // request at once; a drop over the jewel's own cell only marks isMerge.
        for (int i = 0; i < _jewelPosTrans.Length; i++) {
            Transform trans = _jewelPosTrans[i];
            Vector3 subtraction = data.Element.transform.position - trans.position;
            if (subtraction.x * subtraction.x + subtraction.y * subtraction.y < BlockDistance) {
                isMerge = true;
                int x = i / _width;
                int y = i % _width;
                if (data.X != x || data.Y != y) {
                    JewelData otherData = _tableJewel[x][y];
                    // Empty cells and cells with another id are passed over, so a same-id cell
                    // later in order can still win.
                    if (otherData == null || otherData.Config.itemId != data.Config.itemId) continue;
                    // 合并
                    IntIntData fromXY = new IntIntData {
                        key = data.X,
                        value = data.Y,
                    };
                    IntIntData toXY = new IntIntData {
                        key = x,
                        value = y,
                    };
                    // The bag snapshot is taken before the request so the response handlers can
                    // tell which bag jewels changed.
                    _tempBagJewelIdList = Part.getAllJewelId();
                    HGameUI.commonColumn.DelayRefreshCurrency();
                    // A request that went out is counted and its result arrives in OnMerge; a
                    // refused one returns the jewel to its cell at once.
                    if (Part.JewelMerge(funcID, toXY, fromXY)) {
                        WaitingResponse();
                    }
                    else {
                        BackTo(data);
                    }
                    return;
                }
            }
        }
        // Second pass, skipped during a tutorial guide: a drop over any cell, empty or holding
        // another jewel, sends the request for the first cell in range; OnMerge then moves, swaps
        // or returns the jewel through MoveTo.
        if (isMerge && !HGameC.tutorial.IsGuide) {
            for (int i = 0; i < _jewelPosTrans.Length; i++) {
                Transform trans = _jewelPosTrans[i];
                Vector3 subtraction = data.Element.transform.position - trans.position;
                if (subtraction.x * subtraction.x + subtraction.y * subtraction.y < BlockDistance) {
                    int x = i / _width;
                    int y = i % _width;
                    IntIntData fromXY = new IntIntData {
                        key = data.X,
                        value = data.Y,
                    };
                    IntIntData toXY = new IntIntData {
                        key = x,
                        value = y,
                    };
                    _tempBagJewelIdList = Part.getAllJewelId();
                    HGameUI.commonColumn.DelayRefreshCurrency();
                    if (Part.JewelMerge(funcID, toXY, fromXY)) {
                        WaitingResponse();
                    } else {
                        BackTo(data);
                    }
                    return;
                }
            }
        }
        // Dropped away from every cell, or the guide is running and no same-id cell was hit.
        BackTo(data);
    }

    /// <summary>
    /// 获取格子数据
    /// </summary>
    private JewelData GetGridData(int x, int y) {
        // Out-of-range coordinates from a response are logged and treated as an empty cell.
        try {
            return _tableJewel[x][y];
        }
        catch (Exception e) {
            Ctrl.localLogError(e);
            return null;
        }
    }

    /// <summary>
    /// 获取有序的宝石数据列表
    /// </summary>
    private SList<JewelData> TableJewelOrderList {
        get {
            // Builds a fresh row-major list of occupied cells on every read, so callers can change
            // _tableJewel while iterating the result; null before the grid exists.
            if (_tableJewel == null) {
                return null;
            }
            SList<JewelData> list = new SList<JewelData>();
            for (int i = 0; i < _height; i++) {
                for (int j = 0; j < _width; j++) {
                    JewelData data = _tableJewel[i][j];
                    if (data == null) continue;
                    list.add(data);
                }
            }
            return list;
        }
    }

    /// <summary>
    /// 是否可以操作
    /// </summary>
    private bool IsOperationEnable => _waitingResponseCount <= 0 && _executingOperationCount <= 0;

    /// <summary>
    /// 移动宝石到指定格子
    /// </summary>
    private bool MoveTo(JewelData data, int x, int y, Action cb = null) {
        // Returns true when a move, merge or swap started; false means nothing moved and cb has
        // already run, which OnMerge answers with BackTo.
        if (data?.Element == null || data.Element.transform == null) {
            cb?.Invoke();
            return false;
        }
        if (data.X == x && data.Y == y) {
            cb?.Invoke();
            return false;
        }

        if (_tableJewel == null) {
            cb?.Invoke();
            return false;
        }
        // Empty target: the grid entry moves before the tween finishes, and cb runs after the
        // jewel lands and is returned to the table.
        JewelData otherData = _tableJewel[x][y];
        if (otherData == null) {
            Transform trans = GetJewelPosTrans(x, y);
            if (trans == null) {
                cb?.Invoke();
                return false;
            }

            data.Element.transform.DOMove(trans.position, ClickScaleTime).SetEase(Ease.InCubic).OnComplete(() => {
                data.Element.transform.SetParent(_model.table.transform);
                cb?.Invoke();
            });
            _tableJewel[data.X][data.Y] = null;
            data.X = x;
            data.Y = y;
            _tableJewel[x][y] = data;
            return true;
        }

        // A webbed target blocks the move.
        if (otherData.IsWeb) {
            cb?.Invoke();
            return false;
        }

        // Same id: a merge is tried, and if Merge refuses, for example at max level, the two swap
        // instead; different ids always swap.
        if (data.Config.itemId == otherData.Config.itemId) {
            // The id is read before Merge gives the target the next level's config, so the log
            // carries the pre-merge id.
            int jewelItemId = data.Config.itemId;
            if (!Merge(data, otherData, cb)) {
                Exchange(data, otherData, cb);
            } else {
                // After a player merge the auto button and bag counter are refreshed; the log uses
                // combent_type 0, while AutoMerge logs 1.
                CheckAutoMerge();
                CheckBagJewelCount();
                EventTracker.Instance()
                    .Add("combent_type", 0)
                    .Add("jewel_item_id", jewelItemId)
                    .LogEvent("gemmerge_combent");
                EventTracker.Instance()
                    .Add("combent_type", 0)
                    .Add("jewel_item_id", jewelItemId)
                    .LogEventThinkData("gemmerge_combent");
            }
        }
        else {
            Exchange(data, otherData, cb);
        }
        return true;
    }

    /// <summary>
    /// 宝石退回
    /// </summary>
    private void BackTo(JewelData data) {
        // A recycled jewel only rearms the hint; otherwise it glides back to its recorded cell in
        // 0.1 s and rearms the hint after landing.
        if (data.Element == null || data.Element.transform == null) {
            SetAutoHintTimeout();
            return;
        }

        Transform trans = GetJewelPosTrans(data.X, data.Y);
        data.Element.transform.DOMove(trans.position, ClickScaleTime).SetEase(Ease.InCubic).OnComplete(() => {
            data.Element.transform.SetParent(_model.table.transform);
            SetAutoHintTimeout();
            GMainC.audio.playSoundByID(342);
        });
    }

    /// <summary>
    /// 交换两个宝石
    /// </summary>
    private void Exchange(JewelData self, JewelData other, Action cb = null) {
        if (self.Element == null || self.Element.transform == null) {
            cb?.Invoke();
            return;
        }
        if (other.Element == null || other.Element.transform == null) {
            cb?.Invoke();
            return;
        }
        // Both jewels tween to each other's anchors, but cb follows only self's tween; both last
        // the same 0.1 s.
        Transform trans = GetJewelPosTrans(other.X, other.Y);
        self.Element.transform.DOMove(trans.position, ClickScaleTime).SetEase(Ease.InCubic).OnComplete(() => {
            self.Element.transform.SetParent(_model.table.transform);
            cb?.Invoke();
        });

        Transform trans1 = GetJewelPosTrans(self.X, self.Y);
        other.Element.transform.DOMove(trans1.position, ClickScaleTime).SetEase(Ease.InCubic).OnComplete(() => {
            other.Element.transform.SetParent(_model.table.transform);
        });
        // Coordinates and grid entries are swapped before the tweens end.
        int x = self.X;
        int y = self.Y;
        self.X = other.X;
        self.Y = other.Y;
        other.X = x;
        other.Y = y;
        _tableJewel[self.X][self.Y] = self;
        _tableJewel[other.X][other.Y] = other;
    }

    /// <summary>
    /// 合并两个宝石
    /// </summary>
    private bool Merge(JewelData from, JewelData to, Action cb = null) {
        // Refuses, invoking cb and returning false, for a recycled element, the same cell,
        // differing ids or a max-level id.
        if (from.Element == null || from.Element.transform == null) {
            cb?.Invoke();
            return false;
        }
        if (to.Element == null || to.Element.transform == null) {
            cb?.Invoke();
            return false;
        }
        
        if (from.X == to.X && from.Y == to.Y) {
            cb?.Invoke();
            return false;
        }
        
        if (from.Config.itemId != to.Config.itemId) {
            cb?.Invoke();
            return false;
        }

        // 已经满级
        if (GJewelMergeJewelConfig.isMaxLevel(from.Config.itemId)) {
            cb?.Invoke();
            return false;
        }

        // The target becomes the next level of the same type, so type 2 level 3 becomes type 2
        // level 4; its config changes at once while the icon swaps at the bottom of the shrink.
        GJewelMergeJewelConfig newConfig = GJewelMergeJewelConfig.getByTypeLevel(from.Config.type, from.Config.level + 1);
        to.Config = newConfig;
        // 第一段弹出动画回弹过程中替换图标
        to.Element.transform.DOScale(0, ClickScaleTime).OnComplete(() => {
            to.Element.Image_diamond.load(newConfig.path);
            to.Element.Effect_merge.setActive(true);
            setTimeOut(() => {
                to.Element?.Effect_merge.setActive(false);
            }, 500);
            // cb runs only after the 1.1 pop settles back to 1, about 0.3 s after the merge
            // starts.
            to.Element.transform.DOScale(ClickScale, ClickScaleTime).OnComplete(() => {
                to.Element.transform.DOScale(1, ClickScaleTime).OnComplete(() => {
                    to.Element.icon_reset.setActive(GJewelMergeJewelConfig.isMaxLevel(newConfig.itemId));
                    cb?.Invoke();
                });
            });
        });
        // Front effects switch at once to match the new level; type 0 shows none.
        to.Element.Effect_front1.setActive(false);
        to.Element.Effect_front2.setActive(false);
        to.Element.Effect_front3.setActive(false);
        to.Element.Effect_front4.setActive(false);
        if (newConfig.frontEffectType > 0) {
            switch (newConfig.frontEffectType) {
                case 1:
                    to.Element.Effect_front1.setActive(true);
                    break;
                case 2:
                    to.Element.Effect_front2.setActive(true);
                    break;
                case 3:
                    to.Element.Effect_front3.setActive(true);
                    break;
                case 4:
                    to.Element.Effect_front4.setActive(true);
                    break;
            }
        }
        GMainC.audio.playSoundByID(341);
        VibrationControl.play(VibrationType.Medium);
        // The source element goes back to the pool and its cell empties; the upgraded jewel keeps
        // the target's cell.
        RecycleJewel(from);
        _tableJewel[from.X][from.Y] = null;
        return true;
    }

    /// <summary>
    /// 显示转化弹窗
    /// </summary>
    private void ShowConversionDialog(JewelData data) {

        // The button handlers are reassigned on every opening so confirming always targets the
        // jewel just clicked.
        if (!IsOperationEnable) return;
        
        if (!hme.hsystem.checkOnline()) {
            return;
        }
        if (data.Config == null) return;
        _model.conversion.setActive(true);
        _model.Text_conversionWord.setString(string.Format(GTextEnum.GemstoneMerge_conversion, data.Config.conversionCurrencyNum));
        _model.Button_conversionCancel.setTextString(GTextEnum.Cancel);
        _model.Button_conversionCancel.click = () => {
            _model.conversion.setActive(false);
        };
        _model.Button_conversion.setTextString(GTextEnum.Ok);
        _model.Button_conversion.click = () => {
            EnsureConversion(data);
        };
    }

    private void EnsureConversion(JewelData data) {

        if (!IsOperationEnable) return;

        if (!hme.hsystem.checkOnline()) {
            return;
        }

        HGameUI.commonColumn.DelayRefreshCurrency();
        // The dialog closes only when the request went out; the jewel is removed later, in
        // Conversion, when OnConversion arrives.
        if (Part.Conversion(funcID, new IntIntData { key = data.X, value = data.Y })) {
            WaitingResponse();
            _model.conversion.setActive(false);
        }
    }

    /// <summary>
    /// 转化宝石为碎片飞行
    /// </summary>
    private void FlyConversionDebris(int num, Vector3 fromPos, Vector3 toPos, Action cb = null) {
        // A count of zero or less only runs cb. Any positive count spawns ten pieces, so the
        // passed amount decides whether debris flies, not how many pieces.
        if (num <= 0) {
            cb?.Invoke();
            return;
        }

        // 限值
        num = 10;
        for (int i = 0; i < num; i++) {
            GameObject obj = new GameObject("debris");
            Image image = obj.AddComponent<Image>();
            ImageLoader loader = obj.AddComponent<ImageLoader>();
            obj.transform.SetParent(_model.flyLayer.transform);
            GItemConfig itemConfig = GItemConfig.getG(GCurrencyConfig.getG(Config.currencyId).bindItemID);
            loader.load(itemConfig.icon);
            image.preserveAspect = true;
            obj.transform.localScale = Vector3.one;
            obj.transform.position = fromPos;

            // Each piece follows a quadratic path whose control point is the start shifted by up
            // to 2 units on each axis.
            Vector3 offset = fromPos + new Vector3(MathUtils.randomRangeF(-2, 2), MathUtils.randomRangeF(-2, 2));
            Vector3[] allPoint = CardUtility.CalculateQuadraticParameter(fromPos, toPos, offset);
            // cb is registered once per piece, so with ten pieces it runs only after the tenth
            // lands.
            WaitingCallback(cb);

            int index = i;
            Sequence sequence = DOTween.Sequence();
            // Launches are staggered: the first leaves after 0.05 s, the tenth after 0.5 s.
            sequence.AppendInterval((i + 1) * 0.05f);
            sequence.Append(
                obj.transform.DOPath(allPoint, 0.5f, PathType.CatmullRom, PathMode.Full3D, 10)
                    .SetEase(Ease.InCubic).OnComplete(() => {
                        Destroy(obj);
                        ExecuteCallback(cb);
                        // Only the first piece created, which launches and lands first, refreshes
                        // the currency bar.
                        if (index == 0) {
                            HGameUI.commonColumn.RefreshCurrencyNumber();
                        }
                    })
            );
        }
    }

    /// <summary>
    /// 宝石转化
    /// </summary>
    private void Conversion(IntIntData target, Action cb = null) {
        // Response handler for a max-level conversion: the jewel is removed and buttons refreshed,
        // then the gained currency is shown and cb runs when that popup hides. Missing data or a
        // zero value runs cb straight away.
        JewelData data = GetGridData(target.key, target.value);
        if (data == null) { cb?.Invoke(); return; }
        GJewelMergeJewelConfig itemConfig = data.Config;
        RecycleJewel(data);
        _tableJewel[data.X][data.Y] = null;
        CheckAutoMerge();
        CheckBagJewelCount();
        if (itemConfig == null) { cb?.Invoke(); return; }

        GCurrencyConfig currencyConfig = GCurrencyConfig.getG(Config.currencyId);
        if (currencyConfig == null) { cb?.Invoke(); return; }
        if (itemConfig.conversionCurrencyNum <= 0) { cb?.Invoke(); return; }
        
        SList <ItemData> sList = new SList<ItemData>();
        sList.add(hme.hbag.createItem(currencyConfig.bindItemID, itemConfig.conversionCurrencyNum));
        HGameUI.awesomeItem.addHideOverCall(() => {
            cb?.Invoke();
            HGameUI.commonColumn.RefreshCurrencyNumber();
        });
        HGameUI.awesomeItem.show(sList);
    }

    /// <summary>
    /// 宝石全部转化
    /// </summary>
    private void ConversionAll(Action cb = null) {
        // An empty set of needed types makes every jewel count as unneeded, so the whole board and
        // bag snapshot are converted.
        IntSet needType = new IntSet();
        ConversionTableNeedless(needType, cb);
    }

    /// <summary>
    /// 宝石多余转化
    /// </summary>
    private void ConversionNeedless(Action cb = null) {
        // Only the last ornament (nextId of 0 or less) converts unneeded jewels; earlier ornaments
        // keep every jewel.
        if (_currentOrnamentConfig.nextId > 0) {
            cb?.Invoke();
            return;
        }
        IntSet needType = GetNeedType();
        ConversionTableNeedless(needType, cb);
    }

    /// <summary>
    /// 宝石转化（非当前装饰孔需要的）
    /// </summary>
    private void ConversionTableNeedless(IntSet needType, Action cb = null) {
        // Sums the conversion value of jewels whose type no unfilled hole needs, so two such
        // jewels worth 3 and 5 give 8.
        SList<JewelData> dataList = new SList<JewelData>();
        int result = 0;
        foreach (var data in TableJewelOrderList) {
            if (!needType.contains(data.Config.type)) {
                result += data.Config.conversionCurrencyNum;
                dataList.add(data);
            }
        }
        // No board jewel to convert: the bag snapshot is tried, and cb runs here only if that
        // scheduled nothing.
        if (dataList.isEmpty()) {
            if (!ConversionBagNeedless(needType, cb)) {
                cb?.Invoke();
            }
            return;
        }
        // Runs once after every shrink finishes, since all share this one delegate. If bag debris
        // also flies, that flight carries cb and the board debris flies a frame later without it.
        Action onConverted = () => {
            if (GCurrencyConfig.getG(Config.currencyId) == null) {
                cb?.Invoke();
                return;
            }
            if (ConversionBagNeedless(needType, cb)) {
                TimeDriver.instance.callLater(()=>FlyConversionDebris(result, _model.tablePos.transform.position, HGameUI.commonColumn.GetCurrencyPos() + new Vector3(3, -1)));
                return;
            }
            FlyConversionDebris(result, _model.tablePos.transform.position, HGameUI.commonColumn.GetCurrencyPos() + new Vector3(3, -1), cb);
        };
        foreach (var data in dataList) {
            WaitingCallback(onConverted);
            // Each jewel pops to 1.1, then shrinks to nothing over 0.8 s before its cell is freed.
            data.Element.transform.DOScale(ClickScale, 0.2f).OnComplete(() => {
                data.Element.transform.DOScale(0, 0.8f).OnComplete(() => {
                    RecycleJewel(data);
                    _tableJewel[data.X][data.Y] = null;
                    ExecuteCallback(onConverted);
                });
            });
        }
    }

    /// <summary>
    /// 背包宝石转化（非当前装饰孔需要的）
    /// </summary>
    private bool ConversionBagNeedless(IntSet needType, Action cb = null) {
        // Returns true only when it scheduled a debris flight, which then runs cb; on false the
        // caller must run cb itself.
        if (_tempBagJewelIdList == null || _tempBagJewelIdList.Count <= 0) {
            return false;
        }
        int result = 0;
        foreach (int jewelId in _tempBagJewelIdList) {
            GJewelMergeJewelConfig jewelConfig = GJewelMergeJewelConfig.getG(jewelId);
            if (!needType.contains(jewelConfig.type)) {
                result += jewelConfig.conversionCurrencyNum;
            }
        }
        if (result > 0) {
            if (GCurrencyConfig.getG(Config.currencyId) == null) return false;
            TimeDriver.instance.callLater(() => {
                CheckBagJewelCount();
                FlyConversionDebris(result, _model.Button_bag.transform.position, HGameUI.commonColumn.GetCurrencyPos()+new Vector3(3,-1), cb);
            });
            return true;
        }
        return false;
    }

    /// <summary>
    /// 获取需要的特定类型
    /// </summary>
    private IntSet GetNeedType() {
        // Types still wanted by holes that have a config and are not yet full.
        IntSet needType = new IntSet();
        foreach (var hole in _ornamentHoleList) {
            if (hole.Config == null) continue;
            if (hole.IsFull) continue;
            needType.add(hole.Config.type);
        }
        return needType;
    }

    /// <summary>
    /// 自动合并
    /// </summary>
    private void AutoMerge(Action cb = null) {
        // Each round pairs jewels greedily in row-major order; isUseTable keeps any jewel in at
        // most one pair per round. The later jewel of each pair flies along a curve into the
        // earlier one's cell and merges there.
        bool[][] isUseTable = new bool[_height][];
        for (int i = 0; i < _height; i++) {
            isUseTable[i] = new bool[_width];
        }
        bool ret = false;
        SList<JewelData> mergeSource = TableJewelOrderList;
        // All pairs in a round share checkFlyAndMerge, so the next round starts only after every
        // merge of this one and any hole filling; ids [4, 4, 5] merge the 4s into a 5 first, and
        // the next round pairs the two 5s.
        Action checkFlyAndMerge = () => CheckFlyJewel(() => AutoMerge(cb));
        Action mergeCb = () => ExecuteCallback(checkFlyAndMerge);
        for (int i = 0; i < mergeSource.Count; i++) {
            JewelData from = mergeSource[i];
            if (isUseTable[from.X][from.Y] || from.IsWeb) continue;
            if (CheckMerge(mergeSource, i, isUseTable, out JewelData to)) {
                isUseTable[from.X][from.Y] = true;
                isUseTable[to.X][to.Y] = true;
                var f = to;
                var t = from;
                Vector3 fromPos = f.Element.transform.localPosition;
                Vector3 toPos = t.Element.transform.localPosition;
                Vector3 mid = (toPos + fromPos) / 2;
                Vector3 sub = toPos - fromPos;
                // The control point is the midpoint pushed sideways by a fifth of the distance, to
                // a random side; from (0, 0) to (10, 0) it becomes (5, 2) or (5, -2).
                Vector3 random = MathUtils.randomBoolean() ? new Vector3(sub.y, -sub.x) : new Vector3(-sub.y, sub.x);
                mid += random / 5;
                Vector3[] allPoint = CardUtility.CalculateQuadraticParameter(fromPos, toPos, mid);
                WaitingCallback(checkFlyAndMerge);
                f.Element.transform.SetParent(_model.flyLayer.transform);
                f.Element.transform.DOLocalPath(allPoint, 0.5f, PathType.CatmullRom, PathMode.Full3D, 10).SetEase(Ease.InCubic).OnComplete(() => {
                    int itemId = f.Config.itemId;
                    Merge(f, t, mergeCb);
                    EventTracker.Instance()
                        .Add("combent_type", 1)
                        .Add("jewel_item_id", itemId)
                        .LogEvent("gemmerge_combent");
                    EventTracker.Instance()
                        .Add("combent_type", 1)
                        .Add("jewel_item_id", itemId)
                        .LogEventThinkData("gemmerge_combent");
                });
                ret = true;
            }
        }
        // No pair left: cb runs (in OnRefreshCheckerboard it re-enables touch and finishes the
        // operation), then the auto button is greyed and isAutoClick cleared.
        if (!ret) {
            cb?.Invoke();
            if (!isShow || _model?.Button_auto?.transform == null) return;
            GGameUtils.setGrayButton(_model.Button_auto, true, true);
            isAutoClick = false;
            CheckBagJewelCount();
        }
    }

    /// <summary>
    /// 检查是否可以合并
    /// </summary>
    private bool CheckMerge(SList<JewelData> list, int index, bool[][] isUseTable, out JewelData merge) {
        // Looks only forward from index for an unused, non-webbed jewel with the same id, so each
        // pair is found from its earlier member.
        merge = null;
        JewelData data = list[index];

        // 已经满级
        if (GJewelMergeJewelConfig.isMaxLevel(data.Config.itemId)) return false;
        for (int i = index + 1; i < list.Count; i++) {
            JewelData other = list[i];
            if (isUseTable[other.X][other.Y]) continue;
            if (other.IsWeb) continue;
            if (data.Config.itemId == other.Config.itemId) {
                merge = other;
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 检查是否可以自动合并
    /// </summary>
    private void CheckAutoMerge() {
        // Greys the auto button unless some non-webbed pair can merge, and shows the configured
        // currency cost beside it when that cost is positive.
        if (!isShow || _model?.Button_auto?.transform == null) return;
        bool autoCanMerge = TableJewelOrderList
            .Where(jewelData => !jewelData.IsWeb)
            .Any(CheckMerge);
        isAutoClick = autoCanMerge;
        GGameUtils.setGrayButton(_model.Button_auto, !autoCanMerge, true);
        _model.Text_auto.setString(GTextEnum.GemstoneMerge_automerge);
        _model.align_auto_gold.setActive(false);
        
        if(Config.autoMergeCost != null && Config.autoMergeCost.value > 0) {
            _model.align_auto_gold.setActive(true);
            _model.Text_auto_gold.setString($"x{Config.autoMergeCost.value}");
        }
    }

    /// <summary>
    /// 检查是否可以合并
    /// </summary>
    private bool CheckMerge(JewelData data) {
        // 已经满级
        if (GJewelMergeJewelConfig.isMaxLevel(data.Config.itemId)) {
            return false;
        }
        // Scans from the jewel's own row to the end, including earlier columns of that row; since
        // a pair is always caught from its earlier member, Any over the board still finds every
        // pair.
        for (int i = data.X; i < _height; i++) {
            for (int j = 0; j < _width; j++) {
                if (i == data.X && j == data.Y) continue;
                JewelData otherData = _tableJewel[i][j];
                if (otherData == null) continue;
                if (otherData.IsWeb) {
                    continue;
                }
                if (data.Config.itemId == otherData.Config.itemId) {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// 检查装饰是否完成
    /// </summary>
    private void CheckOrnament(Action cb = null) {
        // Highlights the merge path of the first unfilled hole; isComplete stays true only when
        // every configured hole is full.
        bool isComplete = true;
        foreach (var hole in _ornamentHoleList) {
            if (hole.Config == null) continue;
            if (hole.IsFull) continue;
            LoadJewelMergePath(hole);
            isComplete = false;
            break;
        }

        if (_currentOrnamentConfig == null) {
            cb?.Invoke();
            return;
        }

        // A full ornament with a successor shows its gift, loads the next one, converts unneeded
        // jewels only if the new one is the last, then lets board jewels fly into the new holes.
        // The last ornament converts everything, shows its gift and then the final reward.
        if (isComplete) {
            if (_currentOrnamentConfig.nextId > 0) {
                ShowOrnamentGift(_currentOrnamentConfig, () => {
                    LoadNewOrnament(_currentOrnamentConfig.nextId, () => {
                        ConversionNeedless(() => {
                            CheckFlyJewel(cb);
                        });
                    });
                });
            }
            else {
                ConversionAll(() => {
                    ShowOrnamentGift(_currentOrnamentConfig, () => {
                        ShowFinalReward(cb);
                    });
                });
            }
        }
        else {
            ConversionNeedless(() => {
                cb?.Invoke();
            });
        }
    }

    /// <summary>
    /// 清除蜘蛛网
    /// </summary>
    private void ClearWeb(OrnamentHole hole, Action cb = null) {
        // Clears up to clearSpiderWebNum queued web cells per filled hole, taken from the front of
        // the part's queue; CheckOrnament runs once after the last net animation. With an empty
        // queue it still goes through the counter, so it runs a frame later like the other paths.
        Action checkOrnament = () => CheckOrnament(cb);
        if (Part.SpiderWebToShow == null || Part.SpiderWebToShow.Count <= 0) {
            WaitingCallback(checkOrnament);
            ExecuteCallback(checkOrnament);
            return;
        }
        for (int i = 0; i < Config.clearSpiderWebNum; i++) {
            if (Part.SpiderWebToShow == null || Part.SpiderWebToShow.Count < 1) break;
            IntIntData xy = Part.SpiderWebToShow.shift();
            JewelData jewelData = _tableJewel[xy.key][xy.value];
            WaitingCallback(checkOrnament);
            ClearWeb(hole, jewelData, () => {
                ExecuteCallback(checkOrnament);
            });
        }
    }

    /// <summary>
    /// 根据宝石清除蜘蛛网
    /// </summary>
    private void ClearWeb(OrnamentHole hole, JewelData jewel, Action cb) {
        if (jewel == null) {
            cb?.Invoke();
            return;
        }
        // The web flag drops before the animation, so merge and hint logic can use the jewel at
        // once; a null hole skips the animation.
        jewel.IsWeb = false;
        if (hole == null) {
            cb?.Invoke();
            return;
        }
        jewel.Element.Effect_netFly.transform.position = hole.Element.Image_jewel.transform.position;
        jewel.Element.Effect_netFly.setActive(true);
        // A net effect flies from the hole to the jewel in 0.5 s, then the net icon fades over 0.5
        // s before cb runs.
        jewel.Element.Effect_netFly.transform.DOLocalMove(Vector3.zero, 0.5f).SetEase(Ease.InCubic).OnComplete(()=>{
            jewel.Element.Effect_netFly.setActive(false);
            jewel.Element.Effect_netBreak.setActive(true);
            jewel.Element.icon_net.image.DOFade(0, 0.5f).OnComplete(()=>{
                jewel.Element.Effect_netBreak.setActive(false);
                cb?.Invoke();
            });
        });
    }

    /// <summary>
    /// 宝箱列表生成宝石
    /// </summary>
    private void OpenBag(IntList obtainJewelList, Action cb = null) {
        if (!isShow) return;
        // Fills empty cells in row-major order with the obtained ids, each flying in from the UI
        // root. Ids [7, 7, 9] on a board whose first empty cells are (0, 1), (1, 3) and (2, 0)
        // land there in that order.
        Action onOpened = () => {
            cb?.Invoke();
            CheckAutoMerge();
            CheckBagJewelCount();
        };
        int obtainJewelIndex = 0;
        if (obtainJewelList == null || obtainJewelList.Count <= 0) {
            onOpened();
            return;
        }
        for (int i = 0; i < _height; i++) {
            for (int j = 0; j < _width; j++) {
                try {
                    if (_tableJewel[i][j] != null) continue;
                    if (obtainJewelIndex >= obtainJewelList.Count) {
                        WaitingCallback(onOpened);
                        ExecuteCallback(onOpened);
                        return;
                    }
                    GJewelMergeJewelConfig config = GJewelMergeJewelConfig.getG(obtainJewelList[obtainJewelIndex]);

                    // An unknown id still uses up a list entry but places nothing.
                    if (config != null) {
                        WaitingCallback(onOpened);
                        AddJewel(i, j, config.itemId, false, _model.transform, () => {
                            ExecuteCallback(onOpened);
                        });
                    }

                    obtainJewelIndex += 1;
                    // Once every id is used, one extra register-and-execute pair makes onOpened
                    // run even when no AddJewel registered anything, such as when every id was
                    // unknown; otherwise onOpened waits for the last landing.
                    if (obtainJewelIndex >= obtainJewelList.Count) {
                        WaitingCallback(onOpened);
                        ExecuteCallback(onOpened);
                        return;
                    }
                } catch (Exception e) {
                    onOpened();
                    Ctrl.localLogError(e);
                }
            }
        }
        // Board already full: nothing was placed, so onOpened runs directly.
        if (obtainJewelIndex <= 0) {
            onOpened();
        }
    }

    /// <summary>
    /// 检查背包宝石数量
    /// </summary>
    private void CheckBagJewelCount() {
        // Deferred a frame so part data changed in the same frame is counted; the shown number is
        // capped at 9999.
        TimeDriver.instance.callLater(() => {
            if (!isShow || _model.Text_bag_num.transform == null) return;
            int count = Part.getAllJewelId().Count;
            _model.Text_bag_num.setString($"{MathUtils.clamp(count, 0, 9999)}");
        });
    }

    /// <summary>
    /// 拿宝箱宝石到背包
    /// </summary>
    private void TakeOut(SList<IntIntData> takeOutJewelPosList, IntList takeOutJewelIdList, Action cb = null) {
        Action onTakeOut = () => {
            cb?.Invoke();
            CheckAutoMerge();
            CheckBagJewelCount();
        };
        // Positions and ids are parallel lists; each jewel flies from the bag button into its
        // cell.
        for (int i = 0; i < takeOutJewelPosList.Count; i++) {
            IntIntData pos = takeOutJewelPosList[i];
            int jewelId = takeOutJewelIdList[i];
            GJewelMergeJewelConfig config = GJewelMergeJewelConfig.getG(jewelId);
            WaitingCallback(onTakeOut);
            AddJewel(pos.key, pos.value, config.itemId, false, _model.Button_bag.transform, () => {
                ExecuteCallback(onTakeOut);
            });
            // One matching id leaves the bag snapshot so ConversionBagNeedless does not value a
            // jewel that has moved to the board.
            int exist = _tempBagJewelIdList.indexOf(jewelId);
            if (exist >= 0) {
                _tempBagJewelIdList.remove(exist);
            }
        }
    }

    /// <summary>
    /// 初始化装饰
    /// </summary>
    private void InitOrnament(Action cb = null) {
        _model.ornamentParent.setActive(false);
        _model.jewelPath.setActive(false);
        // Builds the current ornament from server progress, where slot i is filled when
        // progress[i] > 0. An unknown ornament, a fully filled one, or progress whose length
        // differs from needJewels stops here.
        int ornament = Data.currOrnament;
        int[] progress = Data.currOrnamentProgress;
        GJewelMergeOrnamentConfig ornamentConfig = GJewelMergeOrnamentConfig.getG(funcID, ornament);
        if (ornamentConfig == null) {
            cb?.Invoke();
            return;
        }
        if (progress.All(pro => pro != 0)) {
            cb?.Invoke();
            return;
        }
        _currentOrnamentConfig = ornamentConfig;
        if (progress.Length != ornamentConfig.needJewels.Length) {
            cb?.Invoke();
            return;
        }
        LoadOrnamentPrefab(_currentOrnamentConfig, () => {
            bool isLoad = false;
            for (int i = 0; i < _ornamentHoleList.Length; i++) {
                OrnamentHole data = _ornamentHoleList[i];
                // Holes beyond the configured jewel count are hidden and lose their Config, which
                // makes every later hole loop skip them.
                if (i >= progress.Length) {
                    data.Element.setActive(false);
                    data.Config = null;
                    continue;
                }
                GJewelMergeJewelConfig jewelConfig = GJewelMergeJewelConfig.getG(ornamentConfig.needJewels[i]);
                data.Config = jewelConfig;
                data.Element.Effect_front1.setActive(false);
                data.Element.Effect_front2.setActive(false);
                data.Element.Effect_front3.setActive(false);
                data.Element.Effect_front4.setActive(false);
                data.Element.Effect_flyEnd.setActive(false);
                data.Element.Effect_choose.setActive(false);
                if (progress[i] > 0) {
                    data.Element.Image_bg.setActive(false);
                    data.Element.Image_jewel.setActive(true);
                    data.Element.Image_jewel.load(jewelConfig.path);
                    if (jewelConfig.frontEffectType > 0) {
                        switch (jewelConfig.frontEffectType) {
                            case 1:
                                data.Element.Effect_front1.setActive(true);
                                break;
                            case 2:
                                data.Element.Effect_front2.setActive(true);
                                break;
                            case 3:
                                data.Element.Effect_front3.setActive(true);
                                break;
                            case 4:
                                data.Element.Effect_front4.setActive(true);
                                break;
                        }
                    }
                    data.IsFull = true;
                }
                else {
                    data.Element.Image_bg.setActive(true);
                    data.Element.Image_jewel.setActive(false);
                    data.IsFull = false;
                    // Only the first empty hole gets its merge path shown.
                    if (!isLoad) {
                        LoadJewelMergePath(data);
                    }
                    isLoad = true;
                }
                data.Element.Button.click = () => OnClickOrnament(data);
            }

            _model.ornamentParent.setActive(true);
            _model.jewelPath.setActive(true);

            _model.Button_ornamentGift.setActive(true);
            _model.Image_ornamentGift.setActive(true);
            _model.Spine_ornamentGift.setActive(false);
            _model.Image_ornamentGiftOpen.setActive(false);
            _model.Button_ornamentGift.click = () => {
                if (_currentOrnamentConfig == null) return;
                RewardConfig rewardConfig = RewardConfig.get(Part.getLayerReward(_currentOrnamentConfig));
                if (rewardConfig == null) return;
                HGameUI.itemTips.showTips(this, rewardConfig.getShowItems(), _model.Button_ornamentGift.gameObject);
            };

            // Shows the ornament's 1-based place in currOrnamentIds, so the third of five reads
            // 3/5.
            _model.Text_ornamentAll.setString($"/{Config.currOrnamentIds.Length}");
            for (int i = 0; i < Config.currOrnamentIds.Length; i++) {
                if (ornament == Config.currOrnamentIds[i]) {
                    _model.Text_ornamentIndex.setString($"{i + 1}");
                    break;
                }
            }
            // Unlocks the input that onEnter locked.
            _isOperating = false;
            cb?.Invoke();
        });
    }

    /// <summary>
    /// 加载装饰物预制体
    /// </summary>
    private void LoadOrnamentPrefab(GJewelMergeOrnamentConfig config, Action cb = null) {
        // Each prefab path is loaded once per visit; a repeated path calls back at once and keeps
        // the current hole list.
        if (string.IsNullOrWhiteSpace(config.prefabPath)) {
            Ctrl.localLogError($"装饰物{config.id}预制体路径未配置");
            return;
        }
        if (_ornamentPrefabLoadList.contains(config.prefabPath)) {
            cb?.Invoke();
            return;
        }
        _ornamentPrefabLoadList.add(config.prefabPath);
        LoadControl.loadOne(config.prefabPath, () => {
            // The loaded prefab replaces any previous ornament; its Layout_Ornament children
            // become the holes, matched by child order to needJewels.
            Utility.ClearChild(_model.ornamentParent.transform);
            GameObject ornamentPrefab = LoadControl.getAsset(config.prefabPath);
            Transform trans = ornamentPrefab.transform;
            trans.SetParent(_model.ornamentParent.transform);
            trans.localPosition = Vector3.zero;
            trans.localScale = Vector3.one;

            Transform grid = ornamentPrefab.transform.Find("Layout_Ornament");
            _ornamentHoleList = new OrnamentHole[grid.childCount];
            for (int i = 0; i < grid.childCount; i++) {
                Transform child = grid.GetChild(i);
                UIElement_jewelMergeHoleItem element = new UIElement_jewelMergeHoleItem();
                element.init(child.gameObject);
                _ornamentHoleList[i] = new OrnamentHole {
                    Element = element
                };
                element.Effect_flyEnd.setActive(false);
            }
            // The callback is deferred one frame after the holes are built.
            TimeDriver.instance.callLater(cb);

        }, -1);
    }

    /// <summary>
    /// 加载新装饰
    /// </summary>
    private void LoadNewOrnament(int ornamentId, Action cb = null) {
        // An id of 0 or less clears the ornament and path, after which the config lookup fails and
        // cb runs. A valid id starts with all-zero progress, so every hole begins unfilled.
        if (ornamentId <= 0) {
            Utility.ClearChild(_model.ornamentParent.transform);
            _model.jewelPath.setActive(false);
        }
        _model.Spine_ornamentGift.setActive(false);
        _model.Image_ornamentGift.setActive(true);
        int ornament = ornamentId;
        GJewelMergeOrnamentConfig ornamentConfig = GJewelMergeOrnamentConfig.getG(funcID, ornament);
        if (ornamentConfig == null) {
            cb?.Invoke();
            return;
        }
        _currentOrnamentConfig = ornamentConfig;
        int[] progress = new int[ornamentConfig.needJewels.Length];
        LoadOrnamentPrefab(_currentOrnamentConfig, () => {
            bool isLoad = false;
            for (int i = 0; i < _ornamentHoleList.Length; i++) {
                OrnamentHole data = _ornamentHoleList[i];
                if (i >= progress.Length) {
                    data.Element.setActive(false);
                    data.Config = null;
                    continue;
                }
                data.Element.setActive(true);
                GJewelMergeJewelConfig jewelConfig = GJewelMergeJewelConfig.getG(ornamentConfig.needJewels[i]);
                data.Config = jewelConfig;
                data.Element.Effect_front1.setActive(false);
                data.Element.Effect_front2.setActive(false);
                data.Element.Effect_front3.setActive(false);
                data.Element.Effect_front4.setActive(false);
                data.Element.Image_bg.setActive(true);
                data.Element.Image_jewel.setActive(false);
                data.IsFull = false;
                if (!isLoad) {
                    LoadJewelMergePath(data);
                }
                isLoad = true;
                data.Element.Button.click = () => OnClickOrnament(data);
            }

            _model.Button_ornamentGift.setActive(true);
            _model.Image_ornamentGiftOpen.setActive(false);
            _model.Button_ornamentGift.click = () => {
                if (_currentOrnamentConfig == null) return;
                RewardConfig rewardConfig = RewardConfig.get(Part.getLayerReward(_currentOrnamentConfig));
                if (rewardConfig == null) return;
                HGameUI.itemTips.showTips(this, rewardConfig.getShowItems(), _model.Button_ornamentGift.gameObject);
            };

            _model.Text_ornamentAll.setString($"/{Config.currOrnamentIds.Length}");
            for (int i = 0; i < Config.currOrnamentIds.Length; i++) {
                if (ornament == Config.currOrnamentIds[i]) {
                    _model.Text_ornamentIndex.setString($"{i + 1}");
                    break;
                }
            }
            TimeDriver.instance.callLater(cb);
        });
    }

    /// <summary>
    /// 显示装饰奖励
    /// </summary>
    private void ShowOrnamentGift(GJewelMergeOrnamentConfig config, Action cb = null) {
        
        // The reward box flies from the gift icon to the centre in 1 s and plays its opening
        // animation, then the reward popup opens; cb runs when that popup hides.
        TimeDriver.instance.callLater(() => {
            _model.reward.setActive(true);
            _model.rewardBox.transform.position = _model.Image_ornamentGift.transform.position;
            _model.Spine_box.skeleton.AnimationState.SetAnimation(0, "effect_box", true);
            _model.rewardBox.transform.DOLocalMove(Vector3.zero, 1f).SetEase(Ease.InCubic).OnComplete(() => {
                _model.Spine_box.skeleton.AnimationState.SetAnimation(0, "effect_box2", false).Complete += _ => {
                    _model.reward.setActive(false);
                    HGameUI.awesomeItem.addHideOverCall(cb);
                    HGameUI.awesomeItem.show(RewardConfig.get(Part.getLayerReward(config)).getShowItems(),new []{303});
                };
            });
        });
    }

    /// <summary>
    /// 点击装饰孔
    /// </summary>
    private void OnClickOrnament(OrnamentHole hole) {
        // Filled holes and hidden holes ignore clicks.
        if (hole.IsFull) return;
        if (hole.Config == null) return;
        LoadJewelMergePath(hole);
    }

    /// <summary>
    /// 加载合成路径
    /// </summary>
    private void LoadJewelMergePath(OrnamentHole hole) {
        // Moves the selection effect to this hole, sized like its jewel image.
        foreach (OrnamentHole otherHole in _ornamentHoleList) {
            if (otherHole?.Element?.transform != null) {
                otherHole.Element.Effect_choose.setActive(false);
            }
        }
        hole.Element.Effect_choose.setActive(true);
        hole.Element.Effect_choose.transform.localScale = hole.Element.Image_jewel.transform.localScale;

        GJewelMergeJewelConfig jewelConfig = hole.Config;
        IntList jewelIds = GJewelMergeJewelConfig.getJewelIdsByType(jewelConfig.type);
        // The chain is right-aligned: slot i shows jewelIds[i - startIndex]. With 6 slots and a
        // level-3 hole, startIndex is 3, slots 3 to 5 show entries 0 to 2 and slots 0 to 2 hide;
        // entries above the hole's level also hide.
        int startIndex = _jewelMergePathList.Length - jewelConfig.level;
        for (int i = _jewelMergePathList.Length - 1; i >= 0; i--) {
            UIElement_jewelMergeItem element = _jewelMergePathList[i];
            if (element?.Button?.transform == null) continue;
            GGameUtils.setGrayButton(element.Button, false,false);
            int index = i - startIndex;
            if (index >= jewelIds.Count || index < 0) {
                element.setActive(false);
                continue;
            }
            GJewelMergeJewelConfig config = GJewelMergeJewelConfig.getG(jewelIds[index]);
            if (config.level > jewelConfig.level) {
                element.setActive(false);
                continue;
            }
            element.setActive(true);
            element.Image_diamond.load(config.path);
            element.icon_net.setActive(false);
            element.icon_reset.setActive(false);
            HideAllEffect(element);
        }
    }

    /// <summary>
    /// 检查宝石飞入装饰物孔
    /// </summary>
    private void CheckFlyJewel(Action cb = null) {
        // For each unfilled hole the first board jewel with the hole's id flies in. The hole is
        // marked full and the cell cleared at once, so the next hole cannot pick the same jewel;
        // cb runs once after every flight and its web clearing, or directly when nothing flies.
        if (_ornamentHoleList == null || _ornamentHoleList.Length == 0) {
            cb?.Invoke();
            return;
        }
        bool hasFly = false;
        foreach (OrnamentHole hole in _ornamentHoleList) {
            if (hole.Config == null) continue;
            if (hole.IsFull) continue;
            foreach (JewelData data in TableJewelOrderList) {
                if (data.Config == null) continue;
                if (hole.Config.itemId == data.Config.itemId) {
                    WaitingCallback(cb);
                    FlyJewel(data, hole, () => ExecuteCallback(cb));
                    hole.IsFull = true;
                    _tableJewel[data.X][data.Y] = null;
                    hasFly = true;
                    break;
                }
            }
        }
        if (!hasFly) {
            cb?.Invoke();
        }
    }

    /// <summary>
    /// 宝石飞入装饰物孔
    /// </summary>
    private void FlyJewel(JewelData jewel, OrnamentHole hole, Action cb = null) {
        if (jewel == null || hole == null) {
            cb?.Invoke();
            return;
        }
        jewel.Element.transform.SetParent(_model.flyLayer.transform);
        jewel.Element.icon_reset.setActive(false);
        // Jewel types 1 to 3 pick a trail effect; other types fly without one.
        switch (jewel.Config.type) {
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

        Vector3 fromPos =  jewel.Element.transform.position;
        Vector3 toPos = hole.Element.transform.position;
        Vector3 mid = (toPos + fromPos) / 2;
        Vector3 sub = toPos - fromPos;
        Vector3 random = MathUtils.randomBoolean() ? new Vector3(sub.y, -sub.x) : new Vector3(-sub.y, sub.x);
        mid += random / 5;
        Vector3[] allPoint = CardUtility.CalculateQuadraticParameter(fromPos, toPos, mid);

        // On arrival the jewel is pooled, the hole shows its jewel with the front effect and a 1 s
        // landing effect, pops once and then clears webs, which leads into CheckOrnament.
        jewel.Element.transform.DOPath(allPoint, 0.5f, PathType.CatmullRom, PathMode.Full3D, 10)
            .SetEase(Ease.InCubic).OnComplete(() => {
            RecycleJewel(jewel);
            _tableJewel[jewel.X][jewel.Y] = null;
            hole.Element.Image_bg.setActive(false);
            hole.Element.Image_jewel.setActive(true);
            hole.Element.Image_jewel.load(hole.Config.path);
            hole.Element.Effect_front1.setActive(false);
            hole.Element.Effect_front2.setActive(false);
            hole.Element.Effect_front3.setActive(false);
            hole.Element.Effect_front4.setActive(false);
            // 宝石0级不显示前效果
            if (hole.Config.frontEffectType > 0) {
                switch (hole.Config.frontEffectType) {
                    case 1:
                        hole.Element.Effect_front1.setActive(true);
                        break;
                    case 2:
                        hole.Element.Effect_front2.setActive(true);
                        break;
                    case 3:
                        hole.Element.Effect_front3.setActive(true);
                        break;
                    case 4:
                        hole.Element.Effect_front4.setActive(true);
                        break;
                }
            }

            hole.IsFull = true;
            hole.Element.transform.localScale = Vector3.one;
            hole.Element.Effect_choose.setActive(false);
            hole.Element.Effect_flyEnd.setActive(true);
            setTimeOut(()=>{
                hole.Element.Effect_flyEnd.setActive(false);
            },1000);
            GMainC.audio.playSoundByID(346);
            hole.Element.transform.DOScale(ClickScale, ClickScaleTime).OnComplete(() => {
                hole.Element.transform.DOScale(1, ClickScaleTime).OnComplete(() => {
                    ClearWeb(hole, cb);
                });
            });
        });
    }

    /// <summary>
    /// 显示最后奖励
    /// </summary>
    private void ShowFinalReward(Action cb = null) {
        // With a completion video the screen closes after it ends or is skipped; otherwise it
        // closes at once.
        if (!string.IsNullOrEmpty(Config.completeVideo)) {
            _videoPlayTool ??= new VideoPlayTool(_model.videoComponent);
            
            _videoPlayTool.PlayBundleVideo(Config.completeVideo, true, (isSuccess, isSkip) => {
                hide();
            });
        } else {
            hide();
        }
    }

    /// <summary>
    /// 点击宝箱按钮，打开宝箱
    /// </summary>
    private void OnClickBag() {

        if (!IsOperationEnable) return;
        
        if (_isOperating) return;

        ClearAutoHint();
        // An empty bag leads to CurrencyTip and a full board to a tip; otherwise the bag snapshot
        // is taken and a take-out request is sent, answered by OnTakeOutJewel.
        if (!Part.hasBagJewel()) {
            CurrencyTip();
            return;
        }
        if (Part.isCheckerboardFull(funcID)) {
            HGameUI.getTips().showText(GTextEnum.GemstoneMerge_place);
            SetAutoHintTimeout();
            return;
        }
        _tempBagJewelIdList = Part.getAllJewelId();
        HGameUI.commonColumn.DelayRefreshCurrency();
        if (Part.TakeOutJewel(funcID)) {
            WaitingResponse();
        }
    }

    /// <summary>
    /// 点击自动合成按钮
    /// </summary>
    private void OnClickAuto() {

        if (!IsOperationEnable) return;

        if (_isOperating) return;
        
        // Without a mergeable pair the tap is handled like a currency shortage.
        if(!isAutoClick) {
            CurrencyTip();
            return;
        }
        
        ClearAutoHint();

        DIntData cost = Config.autoMergeCost;
		// A configured cost (currency key, amount value) the player cannot pay opens the shop
		// instead of sending the request.
		if (cost != null && cost.key > 0 && cost.value > 0) {
			if (!hme.hrole.hasCurrency(cost.key, cost.value)) {
                HGameUI.shop.Open();
                return;
			}
		}

		_tempBagJewelIdList = Part.getAllJewelId();
        HGameUI.commonColumn.DelayRefreshCurrency();
        if (Part.AutoMerge(funcID)) {

            WaitingResponse();
        }
    }

    /// <summary>
    /// 接受返回消息
    /// </summary>
    private void ReceiveResponse() {
        // Clamped at zero so an unmatched response cannot leave the counter negative.
        _waitingResponseCount -= 1;
        if (_waitingResponseCount < 0) {
            _waitingResponseCount = 0;
        }
    }

    /// <summary>
    /// 等待协议返回
    /// </summary>
    private void WaitingResponse() {
        _waitingResponseCount += 1;
    }

    /// <summary>
    /// 等待回调
    /// </summary>
    private void WaitingCallback(Action cb) {
        // Adds one expected completion for cb; null callbacks are not tracked.
        if (cb == null) return;
        _waitingCallbackCount ??= new SMap<Action, int>();
        int count = _waitingCallbackCount.getOrDefault(cb, 0);
        _waitingCallbackCount.put(cb, count + 1);
    }

    /// <summary>
    /// 执行回调
    /// </summary>
    private void ExecuteCallback(Action cb) {
        if(cb == null) return;
        // Runs a frame later. An untracked cb simply runs then; a tracked one runs only when its
        // count reaches zero, so three registrations need three executions and the callback fires
        // on the third.
        TimeDriver.instance.callLater(() => {
            if (_waitingCallbackCount == null || !_waitingCallbackCount.contains(cb)) {
                cb();
                return;
            }
            int count = _waitingCallbackCount.get(cb) - 1;
            if (count <= 0) {
                _waitingCallbackCount.remove(cb);
                cb();
            }
            else {
                _waitingCallbackCount.put(cb, count);
            }
        });
    }

    /// <summary>
    /// 打开宝箱
    /// </summary>
    public void OnOpenSack(IntList obtainJewelList, int obtainCurrencyNum, IntList conversionJewelList) {
        if (!isShow) return;
        // Response to a sack-open request: the sack animation shows the cached count, then a
        // reward popup, then the jewels are placed and currency handled.
        ReceiveResponse();
        _isOperating = true;
        _model.sack.setActive(true);
        _model.Text_sack.setString($"x{_openSackNum}");
        _model.Spine_sack.skeleton.AnimationState.SetAnimation(0, "idle", true);
        _model.Spine_sack.transform.localScale = Vector3.zero;
        _model.Spine_sack.transform.DOScale(Vector3.one, 1f).OnComplete(() => {
            _model.Spine_sack.skeleton.AnimationState.SetAnimation(0, "idle2", false).Complete += _ => {
                _model.sack.setActive(false);

                SList<ItemData> reward = new SList<ItemData>();
                // Obtained ids are merged into items with counts, so [5, 5, 8] becomes 5 x2 and 8
                // x1.
                foreach (int jewelId in obtainJewelList) {
                    bool hasExist = false;
                    foreach (ItemData itemData in reward) {
                        if (itemData.id == jewelId) {
                            itemData.num += 1;
                            hasExist = true;
                            break;
                        }
                    }
                    if (!hasExist) {
                        reward.add(hme.hbag.createItem(jewelId, 1));
                    }
                }
                SList<DIntData> conversionList = new SList<DIntData>();
                int debrisItemId = GCurrencyConfig.getG(Config.currencyId).bindItemID; 
                // Converted jewels also appear as items; conversionList is padded so the entry at
                // an item's index holds that item's debris amount. After [5, 5, 8], a converted 8
                // worth 4 sits at index 1, giving [(debris, 0), (debris, 4)].
                foreach (int jewelId in conversionJewelList) {
                    GJewelMergeJewelConfig jewelConfig = GJewelMergeJewelConfig.getG(jewelId);
                    bool hasExist = false;
                    int index = 0;
                    for (; index < reward.Count; index++) {
                        ItemData itemData = reward[index];
                        if (itemData.id == jewelId) {
                            itemData.num += 1;
                            hasExist = true;
                            break;
                        }
                    }
                    if (!hasExist) {
                        reward.add(hme.hbag.createItem(jewelId, 1));
                    }
                    for (int i = conversionList.Count; i <= index; i++) {
                        conversionList.add(DIntData.create(debrisItemId, 0));
                    }
                    conversionList[index].value += jewelConfig.conversionCurrencyNum;
                }
                // Currency gained directly from the sack is added as one more item.
                if (obtainCurrencyNum > 0) {
                    int currencyItemId = GCurrencyConfig.getG(Config.currencyId).bindItemID;
                    reward.add(hme.hbag.createItem(currencyItemId, obtainCurrencyNum));
                }

                TimeDriver.instance.callLater(() => {
                    HGameUI.awesomeItem.addHideOverCall(() => {
                        // When the popup hides the jewels are placed, board jewels fly into holes
                        // and the operation finishes; then the start dialog, or failing that the
                        // tutorial, may show.
                        OpenBag(obtainJewelList,() => {
                            Action openSackCb = null;
                            openSackCb = () => {
                                FinishOperation();
                                if (!ShowStartDialog()) {
                                    ShowTutorial();
                                }
                            };

                            CheckFlyJewel(openSackCb);
                            // Debris flies when anything was converted or currency gained, and the
                            // shop buttons refresh after it lands; otherwise they refresh at once.
                            if (conversionList.Count > 0 || obtainCurrencyNum > 0) {
                                int num = 10;
                                Vector3 fromPos = _model.tablePos.transform.position;
                                Vector3 toPos = HGameUI.commonColumn.GetCurrencyPos()+new Vector3(3, -1);
                                
                                FlyConversionDebris(num, fromPos, toPos,() => {
                                    HDebrisExchangeShopUI.CheckShopButton(funcID, _model.debrisExchangeShopBtn, true, () => {
                                        HGameUI.activityShop.addHideOverCall(() => {
                                            HGameUI.commonColumn.RefreshCurrencyNumber();
                                            CheckBagJewelCount();
                                            _openSackNum = Part.getJewelSackNum();
                                            Part.OpenSack(funcID);
                                            SetAutoHintTimeout();
                                        });
                                        HActivityShopUI.CheckShopButton(funcID, _model.btnActivityShop, true);
                                    });
                                });

                            }
                            else {
                                HDebrisExchangeShopUI.CheckShopButton(funcID, _model.debrisExchangeShopBtn, true, () => {
                                    HGameUI.activityShop.addHideOverCall(() => {
                                        HGameUI.commonColumn.RefreshCurrencyNumber();
                                        CheckBagJewelCount();
                                        _openSackNum = Part.getJewelSackNum();
                                        Part.OpenSack(funcID);
                                        SetAutoHintTimeout();
                                    });
                                    HActivityShopUI.CheckShopButton(funcID, _model.btnActivityShop, true);
                                });
                            }
                        });
                    });
                    HGameUI.awesomeItem.show(reward, conversionList);
                });
            };
        });
    }

    /// <summary>
    /// 拿宝箱宝石到背包
    /// </summary>
    public void OnTakeOutJewel(SList<IntIntData> takeOutJewelPosList, IntList takeOutJewelIdList) {
        if (!isShow) return;
        ReceiveResponse();
        _isOperating = true;
        // Bag jewels land on the board, then board jewels fly into holes before input unlocks.
        TakeOut(takeOutJewelPosList, takeOutJewelIdList, () => CheckFlyJewel(FinishOperation));
    }

    /// <summary>
    /// 合成
    /// </summary>
    public void OnMerge(bool success, JewelMergeMergeData mergeData) {
        if (!isShow) return;
        ReceiveResponse();
        _isOperating = true;
        // The jewel at the response's targetXY moves to sourceXY through MoveTo; a move that
        // started fires the guide event, otherwise the jewel is returned to its cell.
        JewelData from = GetGridData(mergeData.targetXY.key, mergeData.targetXY.value);
        if (MoveTo(from, mergeData.sourceXY.key, mergeData.sourceXY.value, () => CheckFlyJewel(FinishOperation))) {
            GameC.guide.triggerEvent(1229);
        }
        else {
            BackTo(from);
        }
    }

    public void OnRefreshCheckerboard(int[][] checkerboard) {
        //无新增宝石
        if (!isShow) return;
        // Auto-merge response: touch stays off for the whole local merge chain and is turned back
        // on in AutoMerge's final callback.
        ReceiveResponse();
        _isOperating = true;
        GGameC.touch.SetBuildingAndUITouchEnable(false);
        AutoMerge(()=>{
            GGameC.touch.SetBuildingAndUITouchEnable(true);
            FinishOperation();
        });
    }

    public void OnInstall(int ornamentIndex, IntIntData jewelPos, SList<IntIntData> clearSpiderWebPos) {
        if (!isShow) return;
        // Only counts the response; hole filling is handled by CheckFlyJewel.
        ReceiveResponse();
    }

    public void OnConversion(IntIntData target) {
        if (!isShow) return;
        ReceiveResponse();
        _isOperating = true;
        // Removes the converted jewel locally and unlocks input once the reward popup hides.
        Conversion(target, FinishOperation);
    }

    protected override void onActivityEnd() {
        base.onActivityEnd();
        HGameUI.alert2.showAlert1("", GTextEnum.Activity_end, GTextEnum.Okay, hide);
    }

    private bool ShowStartDialog() {

        // Shows the start dialog at most once per stored cycle and only while idle; closing it
        // tries the tutorial.
        if (!CheckIsShowStartDialog()) return false;

        if (Config == null) return false;
        if (Config.startDialogId <= 0) return false;

        if (!isShow || !IsOperationEnable || _isOperating) {
            return false;
        }

        HGameUI.novice.showDialog(Config.startDialogId, () => {
            ShowTutorial();
        });
        SetIsShowStartDialog();
        return true;
    }

    private bool CheckIsShowStartDialog() {
        // The stored value is the getNextTime result saved last time. Nothing stored means show;
        // an unparsable value or an activity the player cannot join means no dialog; otherwise it
        // shows when the stored value is below the current one, so stored 1000 against current
        // 2000 shows it again.
        string qq = HGameC.playerSave.getString($"activity_startDialog_{ActivityId}");
        if (string.IsNullOrEmpty(qq)) return true;

        long ww = GActivityConfig.getG(ActivityId).endTimeT.getNextTime();
        if (!long.TryParse(qq, out long ee)) return false;

        if (!hme.hactivity.checkCanJoinActivityForG(ActivityId)) return false;

        return ee < ww;
    }

    private void SetIsShowStartDialog() {
        long time = GActivityConfig.getG(ActivityId).endTimeT.getNextTime();
        HGameC.playerSave.setString($"activity_startDialog_{ActivityId}", time.ToString());
    }

    private void LoadGrandPrize() {
        GActivityGrandRewardConfig config = GActivityGrandRewardConfig.getG(funcID);
        // popupType falls back to 0 without a config.
        int count = config?.popupType ?? 0;
        // On the first open, types 0 to 2 show the grand reward panel with the start dialog
        // chained after it; other types go straight to the dialog.
        if (hme.hactivity.CheckIsFirstOpen(ActivityId)) {
            if (config != null) {
                if (count == 1 || count == 2 || count == 0) {
                    if(config.winType == 2) {
                        HGameUI.activityGrandRewardShow2.addHideOverCall(() => {
                            ShowStartDialog();
                        });
                    } else {
                        HGameUI.activityGrandRewardShow.addHideOverCall(() => {
                            ShowStartDialog();
                        });
                    }

                    OnClickGrand();
                    hme.hactivity.SetIsOpen(ActivityId, hme.getTimeMillis());
                } else {
                    ShowStartDialog();
                }
            } else {
                ShowStartDialog();
            }
            hme.hactivity.SetIsFirstOpen(ActivityId);
        } else if(!ShowStartDialog() && !ShowTutorial()) {
            if(count == 2 || count == 4) {
                if (!hme.hactivity.GetIsOpenInSameDay(ActivityId)) {
                    OnClickGrand();
                    hme.hactivity.SetIsOpen(ActivityId, hme.getTimeMillis());
                }
            } else if(count == 3) {
                if (hme.hactivity.CheckIsSecondOpen(ActivityId)) {
                    OnClickGrand();
                    hme.hactivity.SetIsSecondOpen(ActivityId);
                }
            }
        }
    }

    private void OnClickGrand() {
        
        ClearAutoHint();

        // The panel shows the reward of the last ornament in the list.
        int ornamentId = Config.currOrnamentIds[Config.currOrnamentIds.Length - 1];
        GJewelMergeOrnamentConfig config = GJewelMergeOrnamentConfig.getG(funcID, ornamentId);
        if(GActivityGrandRewardConfig.getG(funcID).winType == 2) {
            //宝石融合的逻辑不同，需要手动计算领取状况
            SList<DIntData> infos = new SList<DIntData>();
            // Each ornament contributes its layer reward and a 1 or 0 flag for whether
            // Data.ornamentRewarded contains it.
            foreach (int tmp in Config.currOrnamentIds) {
                GJewelMergeOrnamentConfig tmpConfig = GJewelMergeOrnamentConfig.getG(funcID, tmp);
                infos.add(DIntData.create(Part.getLayerReward(tmpConfig), (Data.ornamentRewarded.contains(tmp) ? 1 : 0)));
            }
            HGameUI.activityGrandRewardShow2.addHideOverCall(SetAutoHintTimeout);
            HGameUI.activityGrandRewardShow2.RewardShow(funcID, Part.getLayerReward(config), infos);
        } else {
            HGameUI.activityGrandRewardShow.addHideOverCall(SetAutoHintTimeout);
            HGameUI.activityGrandRewardShow.RewardShow(funcID, Part.getLayerReward(config));
        }
        
    }

    private void OnClickDetail() {
        
        ClearAutoHint();
        HGameUI.activityImageHelp.addHideOverCall(SetAutoHintTimeout);
        HGameUI.activityImageHelp.ShowTips(GTextEnum.Help_title, "", ActivityId);
    }

    private void OnButtonEnterLevelClick() {
        GMainC.audio.playSoundByID(24); //按钮音效
        hme.hrole.enterMainLevel();
    }
    
    private void OnEvtRefreshOperationActivity(object obj) {
        _activityGiftShowTool.RefreshGift();
    }

    private void OnEvtDaily() {
        _activityGiftShowTool.RefreshGift();
    }

    private void OnActivityPackOpen() {
        _activityGiftShowTool.RefreshGift();
    }

    private bool ShowTutorial() {
        // Fires the tutorial at most once, and only when CheckCanTutorial allows it.
        if (hme.hactivity.CheckIsShowTutorial(ActivityId) && CheckCanTutorial()) {
            GameC.guide.triggerEvent(1227);
            hme.hactivity.SetIsShowTutorial(ActivityId);
            return true;
        } else {
            return false;
        }
    }

    private bool CheckCanTutorial() {
        // Only while idle, on the first ornament, with no slot filled yet.
        return isShow 
               && IsOperationEnable
               && !_isOperating 
               && Data.currOrnament == Config.currOrnamentIds[0] 
               && Data.currOrnamentProgress.All(p => p == 0 );
    }

    /// <summary>
    /// Same pair test as CheckAutoMerge, but false whenever the screen is hidden or busy.
    /// </summary>
    public bool CheckCanMerge() {
        if (isShow && IsOperationEnable && !_isOperating) {
            return TableJewelOrderList.Where(jewelData => !jewelData.IsWeb).Any(CheckMerge);
        }

        return false;
    }

    public void ShowCanMerge() {
        if (!isShow) return;

        // Highlights the same pair the idle hint would pick; nothing happens when no pair exists.
        FindAutoHint(out JewelData jewelData1, out JewelData jewelData2);

        if (jewelData1 == null || jewelData2 == null) {
            return;
        }
        HGameC.tutorial.AddHighLightForTransform(jewelData1.Element.transform, true, true, new Vector2(50f, -150f));
        HGameC.tutorial.AddHighLightForTransform(jewelData2.Element.transform, true, false, Vector2.zero, true);
    }

    private void CurrencyTip() {
        // With a level drop configured the player is sent to the main level; else an activity shop
        // opens with the sack flow chained to its closing; else a tip is shown.
        if(GLevelDropItemConfig.getG(funcID) != null) {

            hme.hrole.enterMainLevel();
            return;
        }
        if(HActivityShopUI.HasActivityShop(funcID)) {

            HGameUI.activityShop.addHideOverCall(() => {
                HGameUI.commonColumn.RefreshCurrencyNumber();
                CheckBagJewelCount();
                _openSackNum = Part.getJewelSackNum();
                Part.OpenSack(funcID);
                SetAutoHintTimeout();
            });
            HActivityShopUI.ClickShopButton(funcID);
            return;
        }

        HGameUI.getTips().showText(GTextEnum.Drop_not_enought_activity);
    }

    /// <summary>
    /// 界面上方资源条显示类型
    /// </summary>
    public override bool ShowOwnColumn() {

        // Keeps the currency bar on the same currencies onEnter sets.
        HGameUI.commonColumn.ChangeToCurrency(10, 0, 38);
        return true;
    }

    /// <summary>
    /// 宝石数据
    /// </summary>
    private class JewelData {
        /// <summary>
        /// Replaced by the next level's config when this jewel is a merge target.
        /// </summary>
        public GJewelMergeJewelConfig Config;
        /// <summary>
        /// Null after RecycleJewel.
        /// </summary>
        public UIElement_jewelMergeItem Element;
        /// <summary>
        /// Row index into _tableJewel.
        /// </summary>
        public int X;
        /// <summary>
        /// Column index into _tableJewel.
        /// </summary>
        public int Y;
        /// <summary>
        /// Webbed jewels cannot be dragged, merged or hinted until ClearWeb lowers this.
        /// </summary>
        public bool IsWeb;
    }

    /// <summary>
    /// 装饰孔数据
    /// </summary>
    private class OrnamentHole {
        /// <summary>
        /// Jewel this hole needs; null for holes beyond the ornament's need list, which every hole
        /// loop skips.
        /// </summary>
        public GJewelMergeJewelConfig Config;
        public UIElement_jewelMergeHoleItem Element;
        /// <summary>
        /// Set as soon as a jewel starts flying in, before it lands.
        /// </summary>
        public bool IsFull;
    }
}
