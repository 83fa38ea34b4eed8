/*
 * Runs the flower-growing activity screen. On entry it reads a function id from the show
 * arguments, derives the activity id and main config from it, sends an open request through
 * hme.dreamFlorist, and rebuilds the pots, water column, score progress bar and completable order
 * from that module's data. Clicks on pots, the seed disc, harvest, order completion and reward
 * boxes pass a shared TimePassData throttle and become dreamFlorist requests. Registered player
 * events answer those requests by refreshing only the affected views. _viewState holds back guides
 * while a sack reveal is pending, and virtual Florist* hooks let a subclass replace or extend
 * init, enter, exit and dispose.
 */
using System;
using System.Text;
using DG.Tweening;
using ShineEngine;
using Spine;
using Spine.Unity;
using src.game.view.tool;
using Tripeaks.Framework.Utility;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// 造花活动界面
/// </summary>
public class HDreamFloristUI:HGameUIBase
{
    /// <summary>
    /// Player handle taken from HGameC.player when this UI object is constructed; most data queries
    /// and requests in this class go through it.
    /// </summary>
    public HPlayer hme=HGameC.player;
    private UIModel_dreamFloristUI _model;
    /// <summary>
    /// Shared click throttle created with 100: each guarded handler returns early unless isOver()
    /// is true and then calls reStart(), so one accepted click blocks the enter-level, harvest,
    /// complete, disc, pot and reward handlers for the same window.
    /// </summary>
    protected TimePassData _clickTimePassData = TimePassData.createForOver(100);
    protected EnterLevelBtnViewTool _enterLevelBtnViewTool;
    protected ActivityGiftShowTool _activityGiftShowTool;
    protected ResourceColumnShowTool _resourceColumnShowTool;
    /// <summary>
    /// Holder for widgets shared with common florist code; FloristInit copies references from
    /// _model into it, and the disc, reap, water and sack code then reaches those widgets through
    /// _commonModel.
    /// </summary>
    protected hotfix.UIModel_dreamFloristCommonUI _commonModel = new hotfix.UIModel_dreamFloristCommonUI();
    private hotfix.ProgressCommonComponent _progressCommon;
    /// <summary>
    /// Holds at most one pending guide step: AddGuide ignores new steps while one is waiting, and
    /// CheckGuide only consumes it in ViewState.Node.
    /// </summary>
    protected SList<DIntData> GuideList = new SList<DIntData>();
    private hotfix.DreamFloristRefreshView _refreshView;
    /// <summary>
    /// Spine animation names: the phone NPC loops IdleName or CanReceiveName depending on whether a
    /// new order exists, and the sack plays IdleName on loop and then IdleName2 once.
    /// </summary>
    private const string IdleName = "idle";
    private const string IdleName2 = "idle2";
    private const string CanReceiveName = "canReceive";
    //控制
    protected enum ViewState
    {
        /// <summary>
        /// Node is the normal interactive state; Seed means unopened sacks exist and their reveal
        /// has not finished, which keeps CheckGuide from firing.
        /// </summary>
        Node,
        Seed
    }
    //ui
    private System.Collections.Generic.List<hotfix.DreamFloristDiscItemView> _discItemView = new System.Collections.Generic.List<hotfix.DreamFloristDiscItemView>();
    //data
    protected int _activityId;
    /// <summary>
    /// Set from the first show argument in onEnter; it keys every config lookup and dreamFlorist
    /// request, and _activityId is derived from it.
    /// </summary>
    protected int _functionId;
    /// <summary>
    /// Alias for the arguments passed when the screen is shown; onEnter casts element 0 to an int
    /// function id.
    /// </summary>
    private object[] objs => _showArgs;
    protected GDreamFloristMainConfig _mainConfig;
    /// <summary>
    /// Sack count from CheckFloristSackNum; it is shown as x{n} on the sack and any value above 0
    /// selects ViewState.Seed.
    /// </summary>
    protected int _openSackNum;
    protected ViewState _viewState;

    private Vector2 _topStartPos;
    private Vector2 _bottomStartPos;
    private DG.Tweening.Sequence _openSequence;

    /// <summary>
    /// Wrapper for the order NPC skeleton, created in OrderInit and switched between idle and
    /// canReceive loops by CheckHasNewOrder.
    /// </summary>
    public GameSkeletonGraphicTool _spinePhone;
    
    #region UI Data

    /// <summary>
    /// Creates the view model and keeps a typed reference in _model, which init, FloristInit and
    /// every refresh method read.
    /// </summary>
    protected override ShineEngine.UIModel createModel()
    {
        return _model=new UIModel_dreamFloristUI();
    }

    protected override void registLogics()
    {
        base.registLogics();
    }

    #endregion
    #region Init

    /// <summary>
    /// Registers handlers by numeric player event id before FloristInit, so responses to the
    /// requests this screen sends are routed back to it.
    /// </summary>
    protected override void init()
    {
        base.init();
        // The first four registrations (and the one inside FloristInit's neighbours for gift
        // events) all end in RefreshActivityGift; the rest update pots, water, harvest and orders.
        registPlayerEventListener(450, OnRefreshOperationActivity);
        registPlayerEventListener(40, OnActivityPackOpen);
        registPlayerEventListener(41,OnActivityClose);
        registPlayerEventListener(438,OnDaily);
        registPlayerEventListener(721,OnDreamFloristOpen);
        registPlayerEventListener(722,OnDreamFloristPlantFlower);
        registPlayerEventListener(723,OnDreamFloristHarvestFlower);
        registPlayerEventListener(70, OnMainBagItemChange);
        registPlayerEventListener(726,OnDreamFloristUseWater);
        registPlayerEventListener(725,OnDreamFloristCompleteOrder);
        FloristInit();
    }

    /// <summary>
    /// Builds the screen once: copies shared widgets into _commonModel, binds button handlers,
    /// creates the helper tools, and wraps the pot and disc child elements. Being virtual, a
    /// subclass can replace this whole setup, so any override has to perform these steps or call
    /// the base.
    /// </summary>
    protected virtual void FloristInit()
    {
        registPlayerEventListener(724,OnDreamFloristOrderRefresh);
        registPlayerEventListener(727, OnDreamFloristReceivedReward);
        // These copies must run before the click bindings below, which reach Button_reap,
        // Button_flowerDisc and the water button through _commonModel.
        _commonModel.flowerDisc = _model.flowerDisc;
        _commonModel.Button_flowerDisc = _model.Button_flowerDisc;
        _commonModel.Button_reap = _model.Button_reap;
        _commonModel.waterResourceColumnItem = _model.waterResourceColumnItem;
        _commonModel.sack = _model.sack;
        _commonModel.Effect_sack = _model.Effect_sack;
        _commonModel.Spine_sack = _model.Spine_sack;
        _commonModel.Text_sack = _model.Text_sack;
        _commonModel.Text_waterTime = _model.Text_waterTime;
        _model.Button_grand.click=OnButtonGrandClick;
        _model.Button_close.click=OnButtonCloseClick;
        _model.Button_help.click=OnButtonHelpClick;
        _model.Button_phone.click=OnButtonPhoneClick;
        _commonModel.Button_reap.click=OnButtonReapClick;
        _commonModel.Button_flowerDisc.click=OnButtonFlowerDiscClick;
        _model.Button_refresh.click=OnButtonRefreshClick;
        _model.Button_complete.click=OnButtonCompleteClick;
        _commonModel.waterResourceColumnItem.Button.click=OnWaterButtonClick;
        _model.btnActivityShop.btnActivityShop.click = OnActivityShopButtonClick;
        
        _enterLevelBtnViewTool=new EnterLevelBtnViewTool(_model.enterLevelBtnView,OnButtonEnterLevelClick);
        _activityGiftShowTool = new ActivityGiftShowTool(_model.btnGiftShow);
        _resourceColumnShowTool=new ResourceColumnShowTool(_model.commonResourceColumn.gameObject);
        _progressCommon = new hotfix.ProgressCommonComponent(_model.slider_groupScore.slider);
        // Adds currency columns by currency type; only type 1 gets a click handler, which opens
        // the shop through OnClickBtnNodeCoin, while type 10 only displays.
        _resourceColumnShowTool.AddResourceByCurrencyType(1,OnClickBtnNodeCoin,0);
        _resourceColumnShowTool.AddResourceByCurrencyType(10,null,0);
        _refreshView = new hotfix.DreamFloristRefreshView(_model.refreshView);
        // Child objects of potRoot and flowerDisc are wrapped once here in child order;
        // InitPotView and InitDiscView later pair them by index with configs sorted by id or
        // flowerItem.
        InitPotUIView(_model.potRoot);
        InitDiscUIView(_model.flowerDisc);
        OrderInit();
        // The currency item serves as the source object for each DropRewardItem built by
        // CreateDropRewardCurrencyItem, so it stays hidden itself.
        _model.currencyItem.gameObject.SetActive(false);
    }

    private void OrderInit()
    {
        // The NPC starts on the idle loop; CheckHasNewOrder switches it once order data is known.
        _spinePhone=new GameSkeletonGraphicTool(_model.spinePhone.skeleton);
        _spinePhone.ShowSpine(IdleName);
    }
    /// <summary>
    /// Maps pot config id to its view; InitPotView clears and refills it, and event handlers that
    /// receive a pot id look views up here.
    /// </summary>
    protected IntObjectMap<hotfix.DreamFloristPotItemView> _potViewMap=new IntObjectMap<hotfix.DreamFloristPotItemView>();
    private System.Collections.Generic.List<UIElement_dreamFloristDiscItem> _discUiElements;
    /// <summary>
    /// Tracks whether the seed disc is open so an animated close on an already closed disc does
    /// nothing.
    /// </summary>
    private bool _discIsOpen=false;
    protected System.Collections.Generic.List<hotfix.DreamFloristPotItemView> _potView=new System.Collections.Generic.List<hotfix.DreamFloristPotItemView>();
    /// <summary>
    /// Key of the running water countdown interval, -1 when none; ClearWaterInterval only clears
    /// keys greater than zero.
    /// </summary>
    private int _waterIntervalTimeKey = -1;
    protected System.Collections.Generic.List<UIElement_dreamFloristPotItem> _potUiElements;
    /// <summary>
    /// Disposes the pot views and tools and clears the disc view list, then calls FloristDispose
    /// for the parts a subclass may also own.
    /// </summary>
    protected override void dispose()
    {
        base.dispose();
        _enterLevelBtnViewTool?.Dispose();
        _enterLevelBtnViewTool=null;
        if(_potView != null)
        {
            for (int i = 0; i < _potView.Count; i++)
            {
                _potView[i].Dispose();
            }
            _potView.Clear();
        }
        _resourceColumnShowTool.Dispose();
        _resourceColumnShowTool = null;
        _discItemView.Clear();
        FloristDispose();
    }

    /// <summary>
    /// Resetting _initGiftBox and rewardprogressObjs makes the next InitProgress rebuild the
    /// progress bar and clone the reward boxes again.
    /// </summary>
    protected virtual void FloristDispose()
    {
        _progressCommon = null;
        _initGiftBox = false;
        rewardprogressObjs = null;
        _refreshView.Dispose();
        _refreshView = null;
    }

    #endregion

    #region Function
    /// <summary>
    /// When the online check fails the screen hides at once and none of the id, config or request
    /// setup below runs.
    /// </summary>
    protected override void onEnter()
    {
        base.onEnter();

        if (!hme.hsystem.checkOnline(true))
        {
            hide();
            return;
        }
        //get activityId
        _functionId = (int) this.objs[0];
        // _activityId and _mainConfig are derived here before FloristEnter because OpenMain and
        // the handlers it triggers read both.
        _activityId=GActivityConfig.getIDByFunctionID(_functionId);
        _mainConfig = GDreamFloristMainConfig.getG(_functionId);
        FloristEnter();
    }
    protected virtual void FloristEnter()
    {
        PlaySoundByID(353);
        OpenMain();
        // Registers work to run when the activity shop finishes hiding: the sack count and view
        // state are recomputed and the open request is sent again, the same steps
        // OnActivityShopButtonClick registers.
        HGameUI.activityShop.addHideOverCall(() =>
        {
            _openSackNum = hme.dreamFlorist.CheckFloristSackNum(_functionId);
            _viewState=_openSackNum>0? ViewState.Seed : ViewState.Node;
            hme.dreamFlorist.OpenFloristRequest(_functionId);
        });
        HActivityShopUI.CheckShopButton(_functionId, _model.btnActivityShop, true);
    }

    /// <summary>
    /// Closes each pot view but keeps it in _potView, so the next OpenMain reuses the same views
    /// through InitPotView.
    /// </summary>
    protected override void onExit()
    {
        base.onExit();
        if (_potView != null)
        {
            for (int i = 0; i < _potView.Count; i++)
            {
                _potView[i].Close();
            }
        }
        GMainC.audio.playSoundByID(1, true);
        FloristExit();
    }

    protected virtual void FloristExit()
    {
        _progressCommon.OnExit();
        _refreshView.Close();
    }

    /// <summary>
    /// Closes the gift and shop popups first so neither is left open, then shows the end alert and
    /// hides this screen.
    /// </summary>
    protected override void onActivityEnd()
    {
        CloseCommonUI();

        HGameUI.alert2.showAlert1("",GTextEnum.Activity_end,GTextEnum.Ok);

        hide();
    }

    #region UI method

    /**关闭打开的活动其他相关UI*/
    public void CloseCommonUI()
    {
        if(HGameUI.activityGiftShow.isShow)
            HGameUI.activityGiftShow.hide();
        if(HGameUI.activityShop.isShow)
            HGameUI.activityShop.hide();
    }

    /**设置界面点击可用性*/
    protected void SetScreenClickActive(bool active)
    {
        // Toggles building and UI touch globally, not only for this screen; OpenMain turns it off
        // during setup and back on in its 300 timeout.
        GGameC.touch.SetBuildingAndUITouchEnable(active);
    }
    #endregion

    #region Logic
    /// <summary>
    /// 活动倒计时初始化
    /// </summary>
    /// <param name="transform"></param>
    protected void InitTime(RectTransform transform)
    {
        // Remaining time is the config's next end time minus now; e.g. an end at 10,000 ms with
        // now at 4,000 ms gives a 6,000 ms countdown, while zero or less ends the activity
        // immediately. Without a config nothing is shown.
        ActivityConfig config = GActivityConfig.getG(_activityId);
        if (config == null)
        {
            return;
        }

        long now=DateControl.getTimeMillis();
        long time=config.endTimeT.getNextTime() - now;
        if (time <= 0)
        {
            onActivityEnd();
        }
        else
        {
            initTime(transform,time,onActivityEnd);
        }
    }
    #endregion

    #region 按钮点击事件

    /// <summary>
    /// 按钮点击进入关卡
    /// </summary>
    protected void OnButtonEnterLevelClick()
    {
        // Throttle pattern used by the request handlers: ignore the click until the shared window
        // has passed, then restart it.
        if(!_clickTimePassData.isOver()) 
            return;
        _clickTimePassData.reStart();
        
        GMainC.audio.playSoundByID(24, true);
        hme.hrole.enterMainLevel();
    }

    /// <summary>
    /// 金币按钮点击
    /// </summary>
    protected void OnClickBtnNodeCoin()
    {
        if (!hme.hsystem.checkOnline(true))
        {
            return;
        }
        var isHaveFloatWindow = Tripeaks.Utils.WinManager.Instance.HaveFloatWindow();
        HGameUI.shop.Open(isHaveFloatWindow, 1);
    }
    /**点击奖杯  预告*/

    private void OnButtonGrandClick()
    {
        // _grandRewardId is filled by RefreshGrandReward during OpenMain; before that it still
        // holds 0.
        HGameUI.activityGrandRewardShow.RewardShow(_functionId,_grandRewardId);

    }

    private void OnButtonCloseClick()
    {
        hide();
    }

    protected void OnButtonHelpClick()
    {
        HGameUI.activityImageHelp.ShowTips(GTextEnum.Help_title, "" , _activityId);
    }
    
    //理货员点击
    private void OnButtonPhoneClick()
    {
        HGameUI.dreamFloristOrder.Open(false,_functionId);

    }
    // 收获按钮点击
    private void OnButtonReapClick()
    {
        // Ignored during a tutorial; otherwise sends a harvest with 0 as the pot id, while
        // OnPotItemClick sends the clicked pot's id.
        if (HGameC.tutorial.isTutorial()) {
            return;
        }
        if(!_clickTimePassData.isOver()) 
            return;
        _clickTimePassData.reStart();
        
        if (!hme.hsystem.checkOnline(true))
        {
            return;
        }
        hme.dreamFlorist.HarvestFlowerRequest(_functionId,0);
    }
    //花瓣按钮点击
    protected void OnButtonFlowerDiscClick()
    {
        // The button shown together with the disc closes it with animation and fires the same
        // guide event as picking a seed, so the guide advances either way.
        CloseDiscView(true);
        GameC.guide.triggerEvent(1234);
    }
    //刷新按钮点击
    private void OnButtonRefreshClick()
    {
        HGameUI.dreamFloristOrder.Open(false,_functionId);
    }
    //查收完成按钮点击
    /// 查收按钮被点击的处理方法
    private void OnButtonCompleteClick()
    {
        if(!_clickTimePassData.isOver()) 
            return;
        _clickTimePassData.reStart();
        
        if (!hme.hsystem.checkOnline(true))
        {
            return;
        }

        // _orderData is only assigned by CheckHasCompleteOrder; null means no completable order
        // has been found since the screen was created.
        if (_orderData == null)
        {
            return;
        }

        //_orderData默认就是第一个可完成的订单    
        DreamFloristOrderData orderData=_orderData;
        //是否可以直接完成订单
        bool isCanComplete = hme.dreamFlorist.CheckOrderIsCanComplete(_functionId, orderData);
        //需要消耗货币才能查收
        if (!isCanComplete)
        {
            // When the flowers held are not enough, the order can still be completed by paying the
            // currency pair from CheckOrderNeedRepairCurrent; lacking that amount shows a tip and
            // sends nothing.
            DIntData repairCurrent = hme.dreamFlorist.CheckOrderNeedRepairCurrent(_functionId, orderData);
            if (!((Player)me).role.hasCurrency(repairCurrent.key, repairCurrent.value))
            {
                HGameUI.getTips().showText(GTextEnum.Dreamflorist_not_enough_money);
                return;
            }
        }
        // _curSelectIndex is the orderList index chosen by CheckHasCompleteOrder, and the last
        // argument is true exactly when currency is being spent instead of flowers alone.
        hme.dreamFlorist.CompleteOrderRequest(_functionId, _curSelectIndex, !isCanComplete);
    }
    
    protected void OnWaterButtonClick()
    {
        HGameUI.dreamFloristWaterShop.show(_functionId);
    }
    
    protected void OnActivityShopButtonClick()
    {
        // Same shop-hide callback as FloristEnter, registered before the shop opens so it is in
        // place when the shop closes.
        HGameUI.activityShop.addHideOverCall(() =>
        {
            _openSackNum = hme.dreamFlorist.CheckFloristSackNum(_functionId);
            _viewState=_openSackNum>0? ViewState.Seed : ViewState.Node;
            hme.dreamFlorist.OpenFloristRequest(_functionId);
        });
        HActivityShopUI.ClickShopButton(_functionId);
    }
    #endregion
    #region 协议处理
    //活动开放（打开界面或者活动刷新导致的)
    //刷新活动存储
    private void OnRefreshOperationActivity(object obj)
    {
        int funcId = (int) obj;
        RefreshActivityGift();
    }
    //运营礼包开放
    private void OnActivityPackOpen(object obj)
    {
        RefreshActivityGift();
    }
    private void OnDaily()
    {
        RefreshActivityGift();
    }
    //活动关闭
    private void OnActivityClose(object obj)
    {
        RefreshActivityGift();
    }
    //打开造花活动
    private void OnDreamFloristOpen(object obj)
    {
        // Response to OpenFloristRequest: water and pots refresh first; a non-null payload is the
        // list of sack items, which is logged in BP mode and then starts the sack reveal.
        RefreshWaterColumn();
        RefreshPotView();
        GameC.redPoint.refreshOne(99);
        if (obj != null)
        {
            SList<ItemData> seekList = (SList<ItemData>) obj;
            if (_mainConfig.isBp)
            {
                hme.dreamFlorist.Log_flowerbp_seed(_functionId, seekList);
            }
            OnOpenFloristSack(seekList);
        }
    }

    //种植花朵
    private void OnDreamFloristPlantFlower(object obj)
    {
        int potId = (int) obj;
        RefreshPotViewByPotId(potId);
    }

    //收割花朵
    private void OnDreamFloristHarvestFlower(object obj)
    {
        // The payload maps pot id to seed id for each harvested pot. BP mode refreshes all pots
        // first; otherwise the order panel is rechecked afterwards, since harvested flowers can
        // make an order completable.
        if (obj == null) return;
        if (_mainConfig.isBp)
        {
            RefreshPotView();
        }
        (obj as IntIntMap).forEach((potId, seedId) =>
        {
            HarvestFlower(potId, seedId);
        });
        if (!_mainConfig.isBp)
        {
            CheckHasCompleteOrder();
        }
        RefreshButtonReap();
        GameC.guide.triggerEvent(1237);
    }

    //浇水
    private void OnDreamFloristUseWater(object obj)
    {
        if (obj == null) return;
        // Payload is [potId, waterDrop]: the pot data is refreshed, its view plays WaterFly with
        // the drop amount, then the reap button and water column pick up the new counts.
        int[] data = (int[]) obj;
        int potId = data[0];
        int waterDrop = data[1];
        RefreshPotViewByPotId(potId);
        _potViewMap.get(potId).WaterFly(waterDrop);
        RefreshButtonReap();
        RefreshWaterColumn();
    }
    /**订单已完成 （由自己手动发起请求）*/
    private void OnDreamFloristCompleteOrder(object obj)
    {
        int orderId = (int) obj;
        // Outside BP mode a completed order plays reward fly-ups, reselects the next completable
        // order and updates the score bar; pots refresh in both modes because RefreshPotView
        // passes each pot the new score.
        if (!_mainConfig.isBp)
        {
            RewardFlayByOrderId(orderId);
            CheckHasCompleteOrder();
            InitProgress();
        }
        RefreshPotView();
    }

    /**刷新订单结束回调*/
    private void OnDreamFloristOrderRefresh(object obj)
    {
        CheckHasCompleteOrder();
        CheckHasNewOrder();
    }
    /**慰藉奖励已领取*/
    private void OnDreamFloristReceivedReward()
    {
        InitProgress();
    }
    private void OnMainBagItemChange(object args)
    {
        // Only bag changes for the configured water drop item touch the water column.
        int itemType = (int) args;
        if (_mainConfig.waterDropItemId == itemType)
        {
            RefreshWaterColumn();
        }
    }
    #endregion
    /// <summary>
    /// Sack reveal: show the sack with its count, scale it from zero to one over a DOTween duration
    /// of 1, then play IdleName2 once. On that animation's completion the sack hides and the
    /// received items appear in awesomeItem; when that popup hides, a Seed state turns into Node
    /// and the first-open dialog and guide chain starts, which CheckGuide needed.
    /// </summary>
    private void OnOpenFloristSack(SList<ItemData> seekList)
    {
        _commonModel.sack.setActive(true);
        _commonModel.Text_sack.setString($"x{_openSackNum}");
        _commonModel.Spine_sack.skeleton.AnimationState.SetAnimation(0, IdleName, true);
        _commonModel.Spine_sack.transform.localScale = Vector3.zero;
        _commonModel.Spine_sack.transform.DOScale(Vector3.one, 1).OnComplete(
            () =>
            {
                _commonModel.Spine_sack.skeleton.AnimationState.SetAnimation(0, IdleName2, false).Complete += (e) =>
                {
                    _commonModel.sack.setActive(false);
                    SList<ItemData> showSList = new SList<ItemData>();
                    for (int i = 0; i < seekList.Count; i++)
                    {
                        // Each received entry is rebuilt as a bag item from its id and num so the
                        // popup can display it.
                        showSList.add(hme.hbag.createItem(seekList.get(i).id, seekList.get(i).num));
                    }

                    HGameUI.awesomeItem.addHideOverCall(() =>
                    {
                        if (_viewState == ViewState.Seed)
                        {
                            _viewState = ViewState.Node;
                            CheckAndPlayFirstOpenDialog();
                        }
                    });
                    HGameUI.awesomeItem.show(showSList);
                };
            });
    }
    /// <summary>
    /// 打开主界面初始化
    /// </summary>
    protected virtual void OpenMain()
    {
        // Order matters here: panels are reset and _viewState chosen before the open request,
        // touch is blocked while pots are built, and the 300 timeout restores touch and, only when
        // no sack reveal is pending, starts the first-open chain.
        GuideList.clear();
        CloseOrderView();
        CloseConfirmView();
        CloseDiscView(false);
        // _viewState starts as Node and becomes Seed when sacks exist; e.g. 2 sacks gives Seed, so
        // the timeout below skips CheckAndPlayFirstOpenDialog and the sack reveal runs it later
        // instead.
        _openSackNum = hme.dreamFlorist.CheckFloristSackNum(_functionId);
        _enterLevelBtnViewTool.RefreshLevel();
        _viewState=ViewState.Node;
        if (_openSackNum > 0)
        {
            _viewState=ViewState.Seed;
        }
        //请求数据
        hme.dreamFlorist.OpenFloristRequest(_functionId);
        //头部Ui
        RefreshGrandReward();
        //倒计时
        InitTime(_model.node_time.transform);
        InitWaterColumn();
        RefreshWaterColumn();
        _activityGiftShowTool.initData(_functionId,GTextEnum.Newracing_gift,(() =>
        {
        }));
        InitProgress();
        //花瓶
        SetScreenClickActive(false);
        // InitPotView must come before RefreshPotView, which walks _potView and looks up data by
        // each view's pot id.
        InitPotView();
        RefreshPotView();
        CheckHasNewOrder();
        CheckHasCompleteOrder();
        setTimeOut(() =>
        {
            SetScreenClickActive(true);
            if (_viewState == ViewState.Node)
            {
                CheckAndPlayFirstOpenDialog();
            }
        }, 300);
    }

    /// <summary>
    /// On the activity's first open, refreshes BP or normal guide data and marks the activity
    /// opened; if a dialog is configured it is shown and the plant guide check waits until it
    /// hides. Without a dialog, or on later opens, the plant guide check runs at once.
    /// </summary>
    protected void CheckAndPlayFirstOpenDialog()
    {
        if (hme.hactivity.CheckIsFirstOpen(_activityId))
        {
            if (_mainConfig.isBp)
            {
                hme.dreamFlorist.RefreshBPGuide();
            }
            else
            {
                hme.dreamFlorist.RefreshGuide();
            }
            if (_mainConfig.actvityOpenDialog > 0)
            {
                HGameUI.novice.showDialog(_mainConfig.actvityOpenDialog, null, null, false, true, false);
                HGameUI.novice.setHideOverCallByType(() =>
                {
                    CheckPlanFlowerHasGuide();
                });
                hme.hactivity.SetIsFirstOpen(_activityId);
            }
            else
            {
                hme.hactivity.SetIsFirstOpen(_activityId);
                CheckPlanFlowerHasGuide();
            }
        }
        else
        {
            CheckPlanFlowerHasGuide();
        }
    }
    private void RefreshActivityGift()
    {
        _activityGiftShowTool.RefreshGift();
    }

    /// <summary>
    /// 单独上传种花步骤给Db
    /// </summary>
    protected virtual void CheckPlanFlowerHasGuide()
    {
        // Queues the plant guide only when CheckCanGuide allows it; the pair stores the guide
        // trigger event as key and the value CheckGuide saves as 1.
        const int laterNumberGuide = 785001;
        const int triggerType = 1232;
        if (!hme.dreamFlorist.CheckCanGuide(laterNumberGuide)) return;
        AddGuide(new DIntData()
        {
            key = triggerType,
            value = laterNumberGuide
        });
        CheckGuide();
    }
    /// <summary>
    /// Same pattern as the plant guide, but the callback, which renames the pot's object, runs only
    /// when the guide is allowed and before the guide is queued.
    /// </summary>
    protected virtual void CheckUserWaterGuide(Action callback)
    {
        const int laterNumberGuide = 785002;
        const int triggerType = 1235;
        if (!hme.dreamFlorist.CheckCanGuide(laterNumberGuide)) return;
        callback?.Invoke();
        AddGuide(new DIntData()
        {
            key = triggerType,
            value = laterNumberGuide
        });
        CheckGuide();
    }
    protected virtual void CheckHarvestFlowerGuide(Action callback)
    {
        const int laterNumberGuide = 785003;
        const int triggerType = 1236;
        if (!hme.dreamFlorist.CheckCanGuide(laterNumberGuide)) return;
        callback?.Invoke();
        AddGuide(new DIntData()
        {
            key = triggerType,
            value = laterNumberGuide
        });
        CheckGuide();
    }
    /// <summary>
    /// Keeps only the first pending guide and drops later ones rather than queueing them; e.g. if
    /// the water and harvest guides are both added while in Seed state, only the water guide
    /// remains.
    /// </summary>
    public void AddGuide(DIntData guide)
    {
        if (GuideList.Count>0)
        {
            return;
        }
        GuideList.add(guide);
    }

    /// <summary>
    /// Fires the pending guide only in Node state, removes it first, then saves its value as 1
    /// through saveKeepInt; in Seed state the guide stays queued for a later call.
    /// </summary>
    public void CheckGuide()
    {
        if(GuideList.Count==0)
        {
            return;
        }
        if (_viewState != ViewState.Node)
        {
            return;
        }
        DIntData guide = GuideList.get(0);
        GuideList.remove(0);
        GameC.guide.triggerEvent(guide.key);
        ((Player)HGameC.player).system.saveKeepInt(guide.value, 1);
    }
    #region 顾客

    private void CheckHasNewOrder()
    {
        // The NPC loops CanReceiveName while a new order exists and IdleName otherwise.
        if (!hme.dreamFlorist.CheckHasNewOrder(_functionId))
        {
            _spinePhone.NpcSpinePlayAni(IdleName,true);
            return;
        }
        _spinePhone.NpcSpinePlayAni(CanReceiveName,true);
    }
    #endregion
    #region 花瓣转盘
    protected void InitDiscUIView(UIObject flowerDisc)
    {
        // Wraps one disc element per child of flowerDisc, in child order; InitDiscView indexes
        // configs by the same positions.
        _discUiElements = new System.Collections.Generic.List<UIElement_dreamFloristDiscItem>();
        int childCount = flowerDisc.transform.childCount;
        for (int i = 0; i < childCount; i++)
        {
            Transform childTransform = flowerDisc.transform.GetChild(i);
            UIElement_dreamFloristDiscItem childUIElement = new UIElement_dreamFloristDiscItem();
            childUIElement.init(childTransform.gameObject);
            _discUiElements.Add(childUIElement);
        }
    }
    /// <summary>
    /// Sorts the function's flower configs by flowerItem and binds the i-th config to the i-th disc
    /// element, creating views on first use and reusing them later, so the config list is expected
    /// to hold at least one entry per disc child. Listener and pot id are set again on each call so
    /// a reused view reports the pot that opened the disc.
    /// </summary>
    private void InitDiscView(int potId)
    {
        SList<GDreamFloristFlowerConfig> list = GDreamFloristFlowerConfig.funcConfigMap.get(_functionId);
        list.sort((GDreamFloristFlowerConfig x, GDreamFloristFlowerConfig y) =>
        {
            return x.flowerItem.CompareTo(y.flowerItem);
        });

        int viewCount = _discItemView.Count;
        for (int i = 0; i < _discUiElements.Count; i++)
        {
            GDreamFloristFlowerConfig gDreamFloristFlowerData = list.get(i);
            hotfix.DreamFloristDiscItemView discItemView;
            if (viewCount > i)
            {
                discItemView = _discItemView[i];
            }
            else
            {
                discItemView = new hotfix.DreamFloristDiscItemView();
                discItemView.Init(_discUiElements[i]);
                _discItemView.Add(discItemView);
            }
            discItemView.RegisterListener(OnDiscItemClick);
            discItemView.SetConfig(_functionId, potId, gDreamFloristFlowerData);
        }
    }

    /// <summary>
    /// Plants only when the bag holds the seed item; otherwise CurrencyTip sends the player to
    /// levels, the shop or a tip. The disc closes with animation in both cases.
    /// </summary>
    private void OnDiscItemClick(int potId, int seedId)
    {
        if (!_clickTimePassData.isOver()) return;
        _clickTimePassData.reStart();
        if (!hme.hsystem.checkOnline(true))
        {
            return;
        }
        GDreamFloristFlowerConfig floristFlower = GDreamFloristFlowerConfig.getG(_functionId, seedId);
        if (hme.hbag.getContainer().getItemNum(floristFlower.seedId) > 0)
        {
            hme.dreamFlorist.PlantFlowerRequest(_functionId, potId, seedId);
        }
        else
        {
            CurrencyTip();
        }
        CloseDiscView(true);
        GameC.guide.triggerEvent(1234);
    }

    /// <summary>
    /// Marks the disc open and moves it to the clicked pot's position before filling and opening
    /// its items.
    /// </summary>
    private void OpenDiscView(int potId)
    {
        _discIsOpen = true;
        SetFlowerDiscActive(true);
        hotfix.DreamFloristPotItemView dreamFloristPotItemView = _potViewMap.get(potId);
        SetFlowerDiscPosition(dreamFloristPotItemView.GetPosition);
        InitDiscView(potId);
        for (int i = 0; i < _discItemView.Count; i++)
        {
            _discItemView[i].Open();
        }
    }

    /// <summary>
    /// With isAni the close is skipped if already closed, and each item's close callback hides the
    /// disc, so it disappears once items finish. Without isAni the flag is cleared and the disc
    /// hidden at once, as OpenMain does on entry.
    /// </summary>
    protected void CloseDiscView(bool isAni = false)
    {
        if (isAni)
        {
            if(!_discIsOpen)
                return;
            _discIsOpen = false;
            for (int i = 0; i < _discItemView.Count; i++)
            {
                _discItemView[i].Close(() =>
                {
                    SetFlowerDiscActive(false);
                });
            }
        }
        else
        {
            _discIsOpen = false;
            SetFlowerDiscActive(false);
        }
    }

    protected void SetFlowerDiscActive(bool active)
    {
        _commonModel.Button_flowerDisc.setActive(active);
        _commonModel.flowerDisc.setActive(active);
    }
    protected void SetFlowerDiscPosition(Vector2 position)
    {
        _commonModel.flowerDisc.transform.localPosition = position;
    }
    #endregion
    #region 花瓶
    protected void InitPotUIView(UIObject potRoot)
    {
        // Wraps one pot element per child of potRoot, in child order, for InitPotView to pair with
        // configs.
        _potUiElements = new System.Collections.Generic.List<UIElement_dreamFloristPotItem>();

        int childCount = potRoot.transform.childCount;
        for (int i = 0; i < childCount; i++)
        {
            Transform childTransform = potRoot.transform.GetChild(i);
            UIElement_dreamFloristPotItem childUIElement = new UIElement_dreamFloristPotItem();
            childUIElement.init(childTransform.gameObject);
            _potUiElements.Add(childUIElement);
        }
    }
    /// <summary>
    /// Sorts pot configs by id and binds the i-th config to the i-th pot element, reusing views
    /// from earlier opens; the map is cleared first so it holds only current ids. There must be at
    /// least as many pot elements as configs.
    /// </summary>
    protected void InitPotView()
    {
        SList<GDreamFloristPotConfig> list = GDreamFloristPotConfig.getConfigList(_functionId);
        list.sort((x, y) => x.id.CompareTo(y.id));
        int viewCount = _potView.Count;
        _potViewMap.clear();
        for (int i = 0; i < list.Count; i++)
        {
            GDreamFloristPotConfig gDreamFloristPotData = list.get(i);
            hotfix.DreamFloristPotItemView potItemView;
            if (viewCount > i)
            {
                potItemView = _potView[i];
            }
            else
            {
                potItemView = new hotfix.DreamFloristPotItemView();
                potItemView.Init(_potUiElements[i]);
                _potView.Add(potItemView);
            }
            _potViewMap.put(gDreamFloristPotData.id, potItemView);
            potItemView.RegisterListener(OnPotItemClick, OnPotItemFlower, OnWaterActiveHandler, OnFlowerBloomHandler);
            potItemView.SetConfig(_functionId,gDreamFloristPotData);
        }
    }

    private void OnFlowerBloomHandler(int potId)
    {
        // The pot object gets the harvest-guide name only when the harvest guide is allowed; the
        // water guide gives it the _w name instead.
        CheckHarvestFlowerGuide(() =>
        {
            _potViewMap.get(potId)._uiElement.transform.name = "dreamFloristPotItem";
        });
    }

    private void OnWaterActiveHandler(int potId)
    {
        CheckUserWaterGuide(() =>
        {
            _potViewMap.get(potId)._uiElement.transform.name = "dreamFloristPotItem_w";
        });
    }

    private void OnPotItemFlower(int potId)
    {
        RefreshButtonReap();
        GameC.redPoint.refreshOne(99);
    }

    /// <summary>
    /// A pot with a seed is harvested only when its view reports state 3, and other planted states
    /// ignore the click; an empty pot (seedId 0 or less) opens the seed disc and fires its guide
    /// event.
    /// </summary>
    private void OnPotItemClick(int potId, int state)
    {
        if(!_clickTimePassData.isOver()) 
            return;
        _clickTimePassData.reStart();
        if (!hme.hsystem.checkOnline(true))
        {
            return;
        }
        if (hme.dreamFlorist.GetDreamFloristData(_functionId).potMap.get(potId).seedId > 0)
        {
            if (state == 3)
            {
                hme.dreamFlorist.HarvestFlowerRequest(_functionId,potId);
            }
        }
        else
        {
            OpenDiscView(potId);
            GameC.guide.triggerEvent(1233);
        }
    }

    /// <summary>
    /// 刷新花瓶，播放花的滴水动画
    /// </summary>
    protected void RefreshPotView()
    {
        // Every pot receives the same score: completeOrderNum, or in BP mode the amount held of
        // the battle pass score currency; e.g. 5 completed orders gives each pot 5. Pots without
        // data get null.
        DreamFloristData data = hme.dreamFlorist.GetDreamFloristData(_functionId);
        for (int i = 0; i < _potView.Count; i++)
        {
            hotfix.DreamFloristPotItemView potItemView = _potView[i];
            DreamFloristPotData floristPotData = data.potMap.get(potItemView.GetPotId);

            int score = data.completeOrderNum;
            if (_mainConfig.isBp)
            {
                GActivityBattlePassMainConfig mainConfig =
                    GActivityBattlePassMainConfig.getG(_functionId);
                score = (int)((Player)hme).role.getCurrency(mainConfig.scoreCurrency);
            }
            if (floristPotData == null)
            {
                potItemView.SetData(score, null);
                continue;
            }
            potItemView.SetData(score, floristPotData);
        }
        RefreshButtonReap();
    }
    private void RefreshButtonReap()
    {
        // The reap button is grayed unless some pot can be harvested.
        if (hme.dreamFlorist.CheckHasHarvestFlower(_functionId))
        {
            GGameUtils.setGrayButton(_commonModel.Button_reap, false, true);
        }
        else
        {
            GGameUtils.setGrayButton(_commonModel.Button_reap, true, false);
        }
    }
    // 刷新花盆view的数据
    /// <summary>
    /// 刷新花瓶，花的状态
    /// </summary>
    /// <param name="potId"></param>
    private void RefreshPotViewByPotId(int potId)
    {
        DreamFloristPotData floristPotData =hme.dreamFlorist.GetDreamFloristData(_functionId).potMap.get(potId);
        hotfix.DreamFloristPotItemView potItemView = _potViewMap.get(potId);
        if (floristPotData == null)
        {
            potItemView.RefreshFlowerData(null);
            return;
        }
        potItemView.RefreshFlowerData(floristPotData);
    }
    protected virtual void HarvestFlower(int potId,int seedId)
    {
        // Reads the pot data after the harvest and passes it to that pot's view; being virtual, a
        // subclass can replace the harvest display.
        DreamFloristPotData floristPotData =hme.dreamFlorist.GetDreamFloristData(_functionId).potMap.get(potId);
        _potViewMap.get(potId).HarvestFlower(floristPotData, null);
    }
    #endregion
    #region 水滴
    private void ClearWaterInterval()
    {
        if (_waterIntervalTimeKey > 0)
        {
            clearInterval(_waterIntervalTimeKey);
            _waterIntervalTimeKey = -1;
        }
    }
    protected void InitWaterColumn()
    {
        GItemConfig itemConfig = GItemConfig.getG(_mainConfig.waterDropItemId);
        string icon = itemConfig.icon;
        _commonModel.waterResourceColumnItem.Image_icon.load(icon);
    }
    /// <summary>
    /// Grace past zero before an expired countdown stamps a new recovery time and restarts.
    /// </summary>
    const int _refreshDeterOffsetMillisecond = 500;
    StringBuilder _waterTimeSB = new StringBuilder();
    long _curWaterTime;
    /// <summary>
    /// At or below the recovery max, a 1000 interval counts down to the next drop: with no drops
    /// the column shows the countdown, otherwise count/max. Once the countdown reaches -500 it
    /// stamps lastRecoverWaterDropTime locally and calls itself again. E.g. a 60 s recovery time
    /// with the last recovery 20 s ago gives 40,000 ms; with 1000 per tick it reaches -1,000 after
    /// 41 ticks and restarts. Above the max only the count is shown and no timer runs.
    /// </summary>
    protected void RefreshWaterColumn()
    {
        int itemNum = hme.hbag.getContainer().getItemNum(_mainConfig.waterDropItemId);
        // Any previous interval is cleared first so only one countdown runs at a time.
        ClearWaterInterval();
        if (itemNum <= _mainConfig.waterDropRecoverMax)
        {
            DreamFloristData data = hme.dreamFlorist.GetDreamFloristData(_functionId);
            long now = DateControl.getTimeMillis();
            _curWaterTime = data.lastRecoverWaterDropTime + _mainConfig.waterDropRecoverTime * 1000 - now;
            if (itemNum <= 0)
            {
                RefreshWaterTurnTime(_curWaterTime);
            }
            else
            {
                RefreshWaterNum(itemNum);
            }
            _waterIntervalTimeKey = setInterval((delay) =>
            {
                _curWaterTime -= delay;
                if (_curWaterTime <= -_refreshDeterOffsetMillisecond)
                {
                    now = DateControl.getTimeMillis();
                    data.lastRecoverWaterDropTime = now;
                    ClearWaterInterval();
                    RefreshWaterColumn();
                }
                if (itemNum <= 0)
                {
                    RefreshWaterTurnTime(_curWaterTime);
                }
                else
                {
                    RefreshWaterNum(itemNum);
                }
            }, 1000);
            return;
        }
        RefreshWaterNum(itemNum);
    }
    private void RefreshWaterNum(int num)
    {
        // E.g. 3 drops with a max of 5 shows 3/5 and hides the time label; 5 or more shows MAX.
        _commonModel.waterResourceColumnItem.Text_num.setString(num + "/" + _mainConfig.waterDropRecoverMax);
        if (num >= _mainConfig.waterDropRecoverMax)
        {
            _commonModel.Text_waterTime.setActive(true);
            _commonModel.Text_waterTime.setString("MAX");
        }
        else
        {
            _commonModel.Text_waterTime.setActive(false);
        }
    }

    private void RefreshWaterTurnTime(long time)
    {
        // Negative remaining time is shown as 0 instead of a negative duration.
        if (time <= 0)
        {
            time = 0;
        }
        _waterTimeSB.Clear();
        _waterTimeSB.Append(TimeUtils.getDayOrTimeStringByMillis2(time,false,true));
        _commonModel.waterResourceColumnItem.Text_num.setString(_waterTimeSB.ToString());
    }
    #endregion


    #region 进度条

    private int _grandRewardId;
    private UIElement_puzzleScoreGift[] rewardprogressObjs;
    private bool _initGiftBox;
    private Vector2 _boxButtonScale;

    /// <summary>
    /// Picks the reward of the last score section and checks that its first item is currency type
    /// 1; a missing or differently ordered reward is only logged.
    /// </summary>
    private void RefreshGrandReward()
    {
        _grandRewardId = GetGrandReward(_functionId);
        RewardConfig config = RewardConfig.get(_grandRewardId);

        if (config.items.Length > 0)
        {
            if (GItemConfig.getG(config.items[0].key).isTargetCurrency(1))
            {
                NumberUtil.SimplifyNumberLength((long)config.items[0].value);
            }
            else
            {
                Ctrl.errorLog("@策划，忘记奖励第一个是金币的约定了吗, reward id " + _grandRewardId);
            }
        }
        else
        {
            Ctrl.errorLog("@策划，没有七巧板大奖, reward id " + _grandRewardId);
        }
    }

    /// <summary>
    /// The reward id also depends on player level through GetRewardByIndex; e.g. three thresholds
    /// use index 2.
    /// </summary>
    public int GetGrandReward(int functionId)
    {
        SList<int> list = GDreamFloristMainConfig.scoreSectionTool.needScoreDic.get(functionId);
        // 直接获得最大Index的奖励，因为顺序一致
        return GetRewardByIndex(functionId, list.Count-1);
    }
    
    private int GetRewardByIndex(int functionId, int index)
    {
        // The same section index can map to different reward ids depending on the player's
        // levelLevel.
        int user_level = hme.hrole.getHPartData().levelLevel;
        int reward_id = GDreamFloristMainConfig.scoreSectionTool.GetRewardIDByIndex(functionId, index, user_level);
        return reward_id;
    }

    /// <summary>
    /// Clones the hidden reward_process template once per threshold, placing clone i at (i + 1)
    /// one-step widths of the bar, shifting the last one 70 further right, and scaling each by 1 +
    /// 0.5i, e.g. 1, 1.5 and 2 for three thresholds. Each clone is named by its share of the final
    /// threshold, e.g. 30 of 60 gives 0.5.
    /// </summary>
    private void InstantiateProgressObjs()
    {
        _model.reward_process.gameObject.SetActive(false);
        SList<int> list = GDreamFloristMainConfig.scoreSectionTool.needScoreDic.get(_functionId);
        rewardprogressObjs = new UIElement_puzzleScoreGift[list.Count];
        int final = list.get(list.Count - 1);
        // The template button scale is captured before scaling so InitProgress can restore
        // non-final boxes to it.
        _boxButtonScale = _model.reward_process.Button.transform.localScale;
        for (int i = 0; i < list.Count; i++)
        {
            int score = list.get(i);
            GameObject child = Object.Instantiate(_model.reward_process.gameObject, _model.reward_process.gameObject.transform.parent);
            child.name = (score * 1.0f / final).ToString();
            child.SetActive(true);
            float oneWidth = _progressCommon.GetOneWidth();
            float x = oneWidth * (i + 1);
            Vector3 vector3 = new Vector3(x,_model.reward_process.gameObject.transform.localPosition.y);
            if (i >= list.Count - 1)
            {
                vector3.x += 70f;
            }
            child.GetComponent<RectTransform>().anchoredPosition = vector3;
            
            UIElement_puzzleScoreGift ScoreGift = new UIElement_puzzleScoreGift();
            ScoreGift.name = "puzzleScoreGift";
            ScoreGift.init(child);
            rewardprogressObjs[i] = ScoreGift;
            float scale = 1+ i *0.5f;
            ChangeTheScale(ScoreGift,scale);
        }
    }

    /// <summary>
    /// Multiplies the current scales of the box's spine, image, effect and button by scale and pins
    /// the spine's anchored y at 146 - 12, i.e. 134.
    /// </summary>
    private void ChangeTheScale(UIElement_puzzleScoreGift gift,float scale)
    {
        //缩放
        Vector3 temp1 = gift.libao.transform.localScale;
        Vector3 temp2 = gift.Image.transform.localScale;
        Vector3 temp3 = gift.eff.gameObject.transform.localScale;
        Vector3 temp4 = gift.Button.gameObject.transform.localScale;
        Vector2 v3 = gift.libao.transform.anchoredPosition;
        gift.libao.transform.localScale = new Vector3(temp1.x * scale, temp1.y * scale, temp1.z * scale);
        gift.Image.transform.localScale = new Vector3(temp2.x * scale, temp2.y * scale, temp2.z * scale);
        gift.eff.gameObject.transform.localScale = new Vector3(temp3.x * scale, temp3.y * scale, temp3.z * scale);
        gift.Button.gameObject.transform.localScale = new Vector3(temp4.x * scale, temp4.y * scale, temp4.z * scale);
        gift.libao.transform.anchoredPosition = new Vector2(v3.x,146-12);
    }

    /// <summary>
    /// Creates the bar and boxes only on the first call after construction or FloristDispose, then
    /// updates the score text, bar position and every box. The score used here is completeOrderNum
    /// in both modes.
    /// </summary>
    public void InitProgress()
    {
        SList<int> list = GDreamFloristMainConfig.scoreSectionTool.needScoreDic.get(_functionId);
        int[] scores = new int[list.Count];
        for (int i = 0; i < list.Count; i++)
        {
            scores[i] = list.get(i);
        }
        if (!_initGiftBox)
        {
            _initGiftBox = true;
            _progressCommon.Init(scores, null);
            InstantiateProgressObjs();
        }
        int currentScore = hme.dreamFlorist.GetDreamFloristData(_functionId).completeOrderNum;
        _model.progress_score.setString(currentScore.ToString());
        if (_model.progress_groupScore.transform == null)//界面可能已经关闭
        {
            return;
        }
        _progressCommon.SetProgress(currentScore);
        float value = _model.slider_groupScore.slider.value;
        if (value >= GGlobal.progressFlashMin || value <= GGlobal.progressFlashMax)
        {
            //value是小数的时候不会触发OnValueChanged，写死隐藏滑块
            _model.slider_groupScore.slider.handleRect.gameObject.SetActive(false);
        }
        // Each box's reward id comes from the section tool for its threshold at the player's
        // current level.
        int user_level = hme.hrole.getHPartData().levelLevel;
        ShineEngine.IntObjectMap<SectionTool<int>> map = GDreamFloristMainConfig.scoreSectionTool.sectionToolDic.get(_functionId);
        for (int i = 0; i < rewardprogressObjs.Length; i++)
        {
            UIElement_puzzleScoreGift ScoreGift = rewardprogressObjs[i];
            ScoreGift.eff.setActive(false);
            int score = list.get(i);
            SectionTool<int> tool = map.get(score);
            int reward = tool.get(user_level);
            // Each box is reset first (animator off, icon by claimed state, button back to
            // template scale) before the final-box or normal-box branch adjusts it.
            ScoreGift.Button.transform.GetComponent<Animator>().enabled = false;
            ScoreGift.Image.load(hme.dreamFlorist.IsContainIndex(_functionId, score) ?
                GDreamFloristMainConfig.getG(_functionId).finalRewardOpenIcon :
                GDreamFloristMainConfig.getG(_functionId).finalRewardCloseIcon);
            ScoreGift.Image.setActive(true);
            ScoreGift.Button.transform.localScale = _boxButtonScale;
            // The final box shows a looping spine when unreached, or when reached but unclaimed
            // together with its effect; once claimed the spine hides and the open icon shows.
            if (i == rewardprogressObjs.Length - 1)
            {
                ScoreGift.Button.transform.localScale = Vector3.one;
                if (currentScore >= score)
                {
                    if (!hme.dreamFlorist.IsContainIndex(_functionId, score))
                    {
                        ScoreGift.Image.setActive(false);
                        ScoreGift.eff.setActive(true);
                        LoadControl.loadOne(GDreamFloristMainConfig.getG(_functionId).finalRewardSmallSpine,
                            () =>
                            {
                                ScoreGift.libao.setActive(true);
                                ScoreGift.libao.skeleton.skeletonDataAsset =
                                    LoadControl.getResource(
                                            GDreamFloristMainConfig.getG(_functionId).finalRewardSmallSpine) as
                                        SkeletonDataAsset;
                                ScoreGift.libao.skeleton.Initialize(true);
                                ScoreGift.libao.skeleton.AnimationState.SetAnimation(0,
                                        GDreamFloristMainConfig.getG(_functionId).finalRewardSmallSpineAnimation, true)
                                    .Complete += (entry) =>
                                {
                                };
                            }, -1);
                    }
                    else
                    {
                        ScoreGift.libao.setActive(false);
                    }
                }
                else
                {
                    ScoreGift.Image.setActive(false);
                    ScoreGift.eff.setActive(false);
                    LoadControl.loadOne(GDreamFloristMainConfig.getG(_functionId).finalRewardSmallSpine,
                        () =>
                        {
                            ScoreGift.libao.setActive(true);
                            ScoreGift.libao.skeleton.skeletonDataAsset =
                                LoadControl.getResource(GDreamFloristMainConfig.getG(_functionId)
                                    .finalRewardSmallSpine) as SkeletonDataAsset;
                            ScoreGift.libao.skeleton.Initialize(true);
                            ScoreGift.libao.skeleton.AnimationState.SetAnimation(0,
                                    GDreamFloristMainConfig.getG(_functionId).finalRewardSmallSpineAnimation, true)
                                .Complete += (entry) =>
                            {
                            };
                        }, -1);
                }
            }
            else
            {
                // Earlier boxes hide the spine, light the effect when reached but unclaimed, and
                // use the normal open or close icon.
                ScoreGift.libao.setActive(false);
                if (currentScore >= score && !hme.dreamFlorist.IsContainIndex(_functionId, score))
                {
                    ScoreGift.eff.setActive(true);
                }

                ScoreGift.Image.load(hme.dreamFlorist.IsContainIndex(_functionId, score) ?
                    GDreamFloristMainConfig.getG(_functionId).rewardOpenIcon :
                    GDreamFloristMainConfig.getG(_functionId).rewardCloseIcon);
            }

            // index is copied per iteration because the loop variable is shared by all delegates;
            // score and reward are already per-iteration, and currentScore is fixed at the time
            // InitProgress ran.
            int index = i;
            ScoreGift.Text_number.setString(NumberUtil.SimplifyNumberLength(score, 3) ?? "");
            // A reached, unclaimed box sends a claim when online; claimed or unreached boxes show
            // a preview of their reward items.
            ScoreGift.Button.click = delegate
            {
                if (currentScore >= score)
                {
                    if (hme.dreamFlorist.IsContainIndex(_functionId, score))
                    {
                        HGameUI.itemTips.showTips(this, RewardConfig.get(reward).getShowItems(),
                            ScoreGift.Button.gameObject);
                    }
                    else
                    {
                        if (!hme.hsystem.checkOnline(true))
                        {
                            return;
                        }
                        OnClickReward(index, score);
                    }
                }
                else
                {
                    HGameUI.itemTips.showTips(this, RewardConfig.get(reward).getShowItems(),
                        ScoreGift.Button.gameObject);
                }
            };
        }
    }
    private void OnClickReward(int index, int score)
    {
        if(!_clickTimePassData.isOver()) 
            return;
        _clickTimePassData.reStart();
        // Remembers which box was claimed; the request itself is keyed by the threshold score, not
        // the index.
        _index = index;
        hme.dreamFlorist.ReceivedRewardRequest(_functionId, score);
    }
    #endregion

    #region Order
    //检测是否有可查收的订单
    /// 订单界面关闭
    private void CloseOrderView()
    {
        _model.order.setActive(false);
    }
    /// 订单界面打开
    private void OpenOrderView()
    {
        _model.order.setActive(true);
    }
    /// <summary>
    /// orderList index from CheckHasCompleteOrderIndex, or -1 when no order can be completed.
    /// </summary>
    private int _curSelectIndex;//当前选中的订单
    private DreamFloristOrderData _orderData;//当前选择的订单数据
    private int _index = -1;
    SList<DIntData> _needFlowerList = new SList<DIntData>();
    /// 检查是否有可查收的订单
    private void CheckHasCompleteOrder()
    {
        // Shows the order panel only while some order can be completed; otherwise it is closed and
        // _orderData keeps its previous value.
        _curSelectIndex = hme.dreamFlorist.CheckHasCompleteOrderIndex(_functionId);
        if (_curSelectIndex == -1)
        {
            CloseOrderView();
            return;
        }
        _orderData = hme.dreamFlorist.GetDreamFloristData(_functionId).orderList.get(_curSelectIndex);
        CloseOrderView();
        OpenOrderView();
        RefreshCurOrder(_orderData);
    }

    private void RefreshCurOrder(DreamFloristOrderData orderData)
    {
        // Resets the panel to its dispatch state, loads the customer avatar from the order's robot
        // rank config, and lists the flowers the order needs.
        _model.repairItem.setActive(false);
        _model.Button_complete.setActive(true);
        _model.needScroll.setActive(true);
        _model.Button_complete.setTextString(GTextEnum.Dreamflorist_dispatch);
        GRobotRankConfig config = GRobotRankConfig.getG(GDreamFloristOrderConfig.getG(_functionId, orderData.orderId).robotRankId);
        _model.Image_head.load(config.avatar);
        RefreshNeedFlower(orderData.orderId);
    }
    private void RefreshNeedFlower(int orderId)
    {
        // Copies the order's required (item id, count) pairs into the reused list before binding
        // it to the scroll.
        GDreamFloristOrderConfig config = GDreamFloristOrderConfig.getG(_functionId, orderId);
        _needFlowerList.clear();
        for (int i = 0; i < config.needFlower.Length; i++)
        {
            DIntData item = config.needFlower[i];
            _needFlowerList.add(item);
        }
        _model.needScroll.setDataAction(OnNeedFlowerDisplay);
        _model.needScroll.setDataList(_needFlowerList);
    }
    private void OnNeedFlowerDisplay(int index, int dataIndex)
    {
        UIElement_dreamFloristItem icon = _model.needScroll.getGrid(index);
        DIntData data = _needFlowerList.get(dataIndex);
        GItemConfig config = GItemConfig.getG(data.key);
        icon.icon.load(config.icon);
        int curCount = hme.hbag.getContainer().getItemNum(data.key);
        // Shows held against required, e.g. 2 held of 5 gives 2/5.
        icon.text.setText(curCount + "/" + data.value);
    }
    #endregion

    #region ConfirmView
    private void RefreshRepairItem(DreamFloristOrderData orderData)
    {
        // Shows the currency icon and amount needed to complete the order without enough flowers.
        DIntData deriOrderNeedRepairCurrent = hme.dreamFlorist.CheckOrderNeedRepairCurrent(_functionId, orderData);
        GCurrencyConfig config = GCurrencyConfig.getG(deriOrderNeedRepairCurrent.key);
        _model.repairItem.icon.load(config.icon);
        _model.repairItem.text.setText("x" + deriOrderNeedRepairCurrent.value);
    }
    
    private void OpenConfirmView()
    {
        _refreshView.Open(_functionId);
    }
    
    private void CloseConfirmView()
    {
        _refreshView.Close();
    }
    #endregion
    /// <summary>
    /// Collects the order reward's show items plus, when the order score is above 0, an item for
    /// the score, then plays one fly-up per item 500 apart with the first immediate, e.g. 0, 500
    /// and 1000 for three items. itemData and itemConfig are per-iteration locals, so each delayed
    /// callback shows its own item.
    /// </summary>
    private void RewardFlayByOrderId(int orderId)
    {
        GDreamFloristOrderConfig gDreamFloristOrderConfig = GDreamFloristOrderConfig.getG(_functionId, orderId);
        RewardConfig rewardConfig = RewardConfig.get(gDreamFloristOrderConfig.reward);
        _showItems.clear();
        for (int i = 0; i < rewardConfig.getShowItems().Count; i++)
        {
            _showItems.add(rewardConfig.getShowItems().get(i));
        }
        if (gDreamFloristOrderConfig.score > 0)
        {
            _showItems.add(BaseC.logic.createItem(new DIntData()
            {
                key = _mainConfig.orderScoureItem,
                value = gDreamFloristOrderConfig.score
            }));
        }
        int delay = 0;
        for (int i = 0; i < _showItems.Count; i++)
        {
            ItemData itemData = _showItems.get(i);
            ItemConfig itemConfig = itemData.config;
            if (delay == 0)
            {
                RewardPlay(itemConfig.icon,"x" + itemData.num);
            }
            else
            {
                setTimeOut(() =>
                {
                    RewardPlay(itemConfig.icon,"x" + itemData.num);
                }, delay);
            }
            delay += 500;
        }
    }
    private void RewardPlay(string icon,string text)
    {
        hotfix.DropRewardItem dropRewardItem = CreateDropRewardCurrencyItem(icon);
        dropRewardItem.SetText(text);
        dropRewardItem.FlyTopAni();
    }
    
    private System.Collections.Generic.List<hotfix.DropRewardItem> _dropRewardItems = new System.Collections.Generic.List<hotfix.DropRewardItem>();
    private SList<ItemData> _showItems = new SList<ItemData>();
    /// <summary>
    /// Each fly-up gets a new DropRewardItem built from the currency item and its parent, and it is
    /// kept in _dropRewardItems.
    /// </summary>
    private hotfix.DropRewardItem CreateDropRewardCurrencyItem(string icon)
    {
        hotfix.DropRewardItem dropRewardItem = new hotfix.DropRewardItem(_model.currencyItem.gameObject, _model.currencyItem.transform.parent, icon);
        _dropRewardItems.Add(dropRewardItem);
        return dropRewardItem;
    }
    /// <summary>
    /// For a missing seed: enter the main level when a level drop config exists for this function,
    /// else open the activity shop when one exists, else show a tip.
    /// </summary>
    private void CurrencyTip()
    {
        if (GLevelDropItemConfig.getG(_functionId) != null)
        {
            hme.hrole.enterMainLevel();
        }
        else if (HActivityShopUI.HasActivityShop(_functionId))
        {
            OnActivityShopButtonClick();
        }
        else
        {
            HGameUI.getTips().showText(GTextEnum.Drop_not_enought_activity);
        }
    }
    #endregion
}
