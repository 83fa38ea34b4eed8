/*
 * Three UI logic classes drive panels inside a gift-pack group screen: a free-ad gift, a gift bag
 * and a discounted pack with purchase limits and cooldowns. Each class is built through its static
 * create, attaches its model object under a named slot of the group's model in initModelObject,
 * wires its buttons in init, and fills its display from config tables in onEnter. A purchase goes
 * either through the purchase service or through the activity tool's buyOnce. The last two classes
 * guard buyOnce with a one-second throttle. The third class also runs two interval timers, one for
 * the activity end and one for the purchase cooldown, and clears both on exit.
 */
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;
using System.Collections.Generic;
using src.game.view.tool;
using ShineEngine;
using Tripeaks.Utils;
using TriPeaks.UI;
using GamePlus.Analysis;

/// <summary>
/// 礼包界面GiftPack_Group_FreeAd 免费广告礼包
/// </summary>
public class HGiftPackGroupFreeAdUILogic : HGameUILogicBase
{
    /// <summary>
    /// Read from HGameC.player when the object is constructed, not on each entry.
    /// </summary>
    public HPlayer hme = HGameC.player;
    private FreeAdViewUI vieUI;
    /// <summary>
    /// Assigned in onEnter. Buy reads config.goodId, so Buy depends on onEnter having run first.
    /// </summary>
    GPrerogativeGiftConfig config;
    private UIModel_giftPackGroupFreeAdUILogic _model;

    public static HGiftPackGroupFreeAdUILogic create()
    {
        HGiftPackGroupFreeAdUILogic temp = new HGiftPackGroupFreeAdUILogic();
        temp.construct(HGameUIType.GiftPack_Group_FreeAd);
        return temp;
    }

    protected override void initModelObject()
    {
        // Passing false keeps the local transform instead of the world one. Zeroing the position
        // then places the panel at the slot origin before the base class continues setup.
        _modelObject.transform.SetParent(HGameUI.giftPackGroup.getModel().freeAd.transform, false);
        _modelObject.transform.localPosition = Vector3.zero;
        base.initModelObject();
    }

    protected override UIModel createModel()
    {
        return _model = new UIModel_giftPackGroupFreeAdUILogic();
    }

    protected override void init()
    {
        base.init();
        // The view wraps the model's freeAdViewItem sub-object. It is initialised once here and
        // then entered and exited with the panel.
        vieUI = new FreeAdViewUI(_model.freeAdViewItem);
        vieUI.Init(null);
        _model.buyBtn.click = Buy;
    }

    protected override void dispose()
    {
        base.dispose();
    }

    protected override void onEnter()
    {
        base.onEnter();
        // The same fixed id 747 is used for the config lookup, the view and EnterFunction, so
        // these three must stay in step.
        config = GPrerogativeGiftConfig.getG(747);
        // Records an open point with a count of 1 each time the panel is entered.
        hme.prerogative.RemoveAdGiftOpenPoint(1);
        vieUI.onEnter(747,true);
        // The price comes from the RMB shop entry referenced by config.goodId. It is shown by
        // plain float-to-string concatenation, so 4.99 appears as "4.99" with no currency sign.
        float price = OsUtil.Price(GRmbShopConfig.getG(config.goodId).id);
        _model.rmbText.setString(price + "");
        HGameC.playerUtil.EnterFunction(747);

    }

    void Refresh()
    {

    }

    protected override void onExit()
    {
        base.onExit();
        // Runs after the base exit so the view gets its own exit call.
        vieUI.onExit();
    }

    /// <summary>
    /// 购买
    /// </summary>
    public void Buy()
    {
        // When the online check fails, the method returns before the purchase point is recorded.
        // Only online attempts are counted.
        if (!hme.hsystem.checkOnline(true))
        {
            return ;
        }
        hme.prerogative.RemoveAdGiftPurchasePoint(1);

        // config.id is passed both as an int and, formatted as a string, as the last argument. The
        // other literal arguments are forwarded unchanged.
        HGameC.purchase.Purchase(config.goodId, null, config.id, 34, "", -1, -1, string.Format("{0}", config.id));
    }
}

/// <summary>
/// 礼包界面GiftPack_Group_GiftBag 赠送礼包
/// </summary>
public class HGiftPackGroupGiftBagUILogic : HGameUILogicBase
{
    public HPlayer hme = HGameC.player;
    private UIModel_giftPackGroupGiftBagUILogic _model;
    /// <summary>
    /// This is a 1000 ms throttle. buy checks isOver and restarts it, so taps within a second of an
    /// accepted tap are ignored.
    /// </summary>
    private TimePassData _passData = TimePassData.createForOver(1000);
    /// <summary>
    /// Default function type, replaced in onEnter by the first show argument when one is given.
    /// </summary>
    private int m_functionType = FuncConst.GiftBag_2;
    private GOperationsActivity1Config m_currentActivity;

    SList<ItemCommonShowTool> _itemCommonShowToolList = new SList<ItemCommonShowTool>();
    /// <summary>
    /// Number of reward slots. The init loop looks for children named itemCommon0 to itemCommon2
    /// under the items node.
    /// </summary>
    private int _gridNum = 3;
    public static HGiftPackGroupGiftBagUILogic create()
    {
        HGiftPackGroupGiftBagUILogic temp = new HGiftPackGroupGiftBagUILogic();
        temp.construct(HGameUIType.GiftPack_Group_GiftBag);
        return temp;
    }

    protected override UIModel createModel()
    {
        return _model = new UIModel_giftPackGroupGiftBagUILogic();
    }

    protected override void initModelObject()
    {
        _modelObject.transform.SetParent(HGameUI.giftPackGroup.getModel().giftBag.transform, false);
        _modelObject.transform.localPosition = Vector3.zero;
        base.initModelObject();
    }

    protected override void init()
    {
        base.init();
        _model.buy.click = buy;
        _itemCommonShowToolList.clear();
        for (int i = 0; i < _gridNum; i++)
        {
            UIElement_itemCommon2 uie_2 = new UIElement_itemCommon2();
            // Find returns null when a child name is missing, so the .gameObject access would
            // throw. Each index below _gridNum needs a matching child.
            GameObject go = _model.items.transform.Find("itemCommon" + i).gameObject;
            var element = new UIElement_bundleItem();
            element.init(go);
            // Clears the bundle item's count text so that only the show tool's own text is
            // displayed.
            element.Text_num.setString("");
            uie_2.init(go);
            // Flag arguments are passed as they stand. Only the element's itemCommon2 part is
            // handed to the tool.
            _itemCommonShowToolList.add(new ItemCommonShowTool(element.itemCommon2, CommonTextPosition.UP, true, true, false));
        }
    }

    protected override void dispose()
    {
        base.dispose();
    }

    protected override void onEnter()
    {
        base.onEnter();

        if (_showArgs.Length > 0)
        {
            // The first argument is unboxed, so the caller must pass a boxed int.
            m_functionType = (int)_showArgs[0];
        }
        //拿到区域解锁数据
        OperationsActivity1ToolData toolData = HGameC.player.hfunc.getOperationsActivity1Tool(m_functionType).GetActivityData();
        if (toolData == null)
        {
            // The method returns before the UI, the title or EnterFunction is set up, and
            // m_currentActivity keeps whatever value it held before.
            Ctrl.errorLog("找不到GiftBag数据1", m_functionType);
            return;
        }

        SList<GOperationsActivity1Config> showConfigList = new SList<GOperationsActivity1Config>(toolData.showIDList.Count);
        for (int i = 0; i < toolData.showIDList.Count; i++)
        {
            // Each shown id is resolved to its config in list order.
            GOperationsActivity1Config config = GOperationsActivity1Config.getG(toolData.showIDList[i]);
            showConfigList.add(config);
            Ctrl.debugLog($"区域解锁礼包 {config.id}");
        }

        // Only the first shown config is used. An empty list clears the current activity.
        if (showConfigList.Count > 0)
        {
            m_currentActivity = showConfigList[0];
        }
        else
        {
            m_currentActivity = null;
        }

        // InitUI reads m_currentActivity, so it has to run after the selection above.
        InitUI();
        _model.title.setString(GTextEnum.OperationsActivity4Title);
        _model.explains.setString(GTextEnum.OperationsActivity4Explain);
        HGameC.playerUtil.EnterFunction(m_functionType);
    }

    protected override void onExit()
    {
        base.onExit();
    }

    void buy()
    {
        // A null activity or an unfinished throttle window both make the tap a no-op.
        if (m_currentActivity == null || !_passData.isOver())
        {
            return;
        }
        _passData.reStart();
        // The tool is fetched again by function type on every purchase rather than cached.
        hme.hfunc.getOperationsActivity1Tool(m_functionType).buyOnce(m_currentActivity.id, null);
    }

    void InitUI()
    {
        if (m_currentActivity == null)
        {
            return;
        }
        // rewardId stays -1 for any currency type other than 1 or 2. The reward slots are then
        // left untouched.
        int rewardId = -1;
        if (m_currentActivity.shopCurrencyType == 1)
        {
            GCoinShopConfig shopConfig = GCoinShopConfig.getG(m_currentActivity.productId);

            rewardId = shopConfig.rewardID;
            int costCurrency = shopConfig.costCurrency[1];
            _model.buy.setTextString(costCurrency.ToString());

            _model.Image_icon.setActive(true);
            _model.Image_rmb.setActive(false);
        }
        else if (m_currentActivity.shopCurrencyType == 2)
        {
            // Currency type 2 is the RMB shop. The button shows the platform's configured price
            // string.
            GRmbShopConfig shopConfig =  GRmbShopConfig.getG(m_currentActivity.productId);

            OsUtil.Price(shopConfig.id);

            rewardId = shopConfig.rewardID;

            _model.Image_icon.setActive(false);
            _model.Image_rmb.setActive(true);

            if (OsUtil.IsIos())
            {
                _model.buy.setTextString($"{shopConfig.iosPrice}");
            }
            else
            {
                _model.buy.setTextString($"{shopConfig.androidPrice}");
            }
            // Logs a view-content event for this product id.
            FbEventLog.Instance.log_view_content(m_currentActivity.productId);
        }
        if (rewardId < 0)
        {
            return;
        }
        // Reward items fill slots in order. Slots past the item count are cleared with null. For
        // example, two reward items fill slots 0 and 1 and clear slot 2.
        RewardConfig rewardConfig = RewardConfig.get(rewardId);
        //填充内容
        for (int i = 0; i < _itemCommonShowToolList.length(); i++)
        {
            if (i < rewardConfig.items.Length)
            {
                DIntData data = rewardConfig.items[i];
                // The item is built from the reward entry's key and count.
                ItemData itemData = me.bag.createItem(data.key, data.value);
                // The coefficient comes from the activity and the item, and is handed to the show
                // tool together with the item.
                int coefficient = hme.operationsActivity1.getNumCoefficient(m_currentActivity, itemData);
                _itemCommonShowToolList[i].itemDataCoefficient(itemData,coefficient);
            }
            else
            {
                _itemCommonShowToolList[i].itemData(null);
            }

        }
    }
}

/// <summary>
/// 礼包界面GiftPack_Group_GiftPackage1 双倍闪购礼包
/// </summary>
public class HGiftPackGroupGiftPackage1UILogic : HGameUILogicBase
{
    private UIModel_giftPackGroupGiftPackage1UILogic _model;

    private GOperationsActivity1Config m_currentActivity;

    /// <summary>
    /// Remaining milliseconds until the activity ends. The end timer reduces it by the elapsed time
    /// on each tick.
    /// </summary>
    private long closeTime;

    private RewardConfig _rewardConfig;

    public HPlayer hme = HGameC.player;

    /// <summary>
    /// 这是活性礼包条件触发时的特例
    /// </summary>
    private bool isConditionGiftPack;
    /// <summary>
    /// Same one-second purchase throttle as the gift bag panel, checked and restarted in Buy.
    /// </summary>
    private TimePassData _passData = TimePassData.createForOver(1000);
    /// <summary>
    /// -1 means no end-of-activity timer is running. ClearCloseTick resets it.
    /// </summary>
    private int m_closeTickIndex = -1;
    private OperationsActivity1Tool _activity1Tool;
    /// <summary>
    /// Only a prefix here. onEnter appends the player id and function type, so each player and
    /// function keep their own saved value.
    /// </summary>
    string LocalActivity1OpenTime = "LocalActivity1OpenTime";
    string activityScope = "";

    SList<ItemCommonShowTool> _itemCommonShowTools = new SList<ItemCommonShowTool>();

    private int m_functionType = FuncConst.GiftPackage1;
    /// <summary>
    /// Handle of the purchase-cooldown timer, kept separate from the end timer. -1 means none.
    /// </summary>
    private int tickIndex = -1;
    /// <summary>
    /// Read by the turnGray callback. CheckCD sets it true when buying is allowed, so a callback
    /// that finishes later removes the gray material instead of leaving the button gray.
    /// </summary>
    private bool _removeMaterial;
    /// <summary>
    /// Set by GetItemRemoveCoin to the last coin-currency reward entry it meets.
    /// </summary>
    private DIntData m_coinData;

    public static HGiftPackGroupGiftPackage1UILogic create()
    {
        HGiftPackGroupGiftPackage1UILogic temp = new HGiftPackGroupGiftPackage1UILogic();
        temp.construct(HGameUIType.GiftPack_Group_GiftPackage1);
        return temp;
    }

    protected override UIModel createModel()
    {
        return _model = new UIModel_giftPackGroupGiftPackage1UILogic();
    }

    protected override  void initModelObject()
    {
        _modelObject.transform.SetParent(HGameUI.giftPackGroup.getModel().giftPackage1.transform, false);
        _modelObject.transform.localPosition = Vector3.zero;
        base.initModelObject();
    }

    protected override void init()
    {
        base.init();

        // The purchase event refreshes limits and cooldown through Reflash. The currency event
        // refreshes only the coin label.
        registPlayerEventListener(PlayerEvent.ACTIVITY1_BUY_GOODS, Reflash);
        registPlayerEventListener(PlayerEvent.CURRENCY_VALUE_CHANGED2, ReflashCoin);
        _model.Button_Button.click = Buy;
        this._model.Node_gold_Button_gold.click = BtnGold;
        // The gold button is wired but hidden at start.
        _model.Node_gold_Button_gold.setActive(false);
        _model.ButtonTips.click = onButtonTips;
        _itemCommonShowTools.clear();
        // One show tool per child of the item node. Each child index i needs a child named
        // giftPackage1Item_back plus i, or Find returns null.
        for (int i = 0; i < _model.item.transform.childCount; i++)
        {
            var uie = new UIElement_giftPackage1Item_back();
            uie.init(_model.item.transform.Find("giftPackage1Item_back" + i).gameObject);
            _itemCommonShowTools.add(new ItemCommonShowTool(uie.itemCommon2, CommonTextPosition.UP, true));
        }
    }

    protected override void dispose()
    {
        base.dispose();
        // Clears the tool list after base disposal. A later init rebuilds it from the children.
        _itemCommonShowTools.clear();
    }

    protected override void onEnter()
    {
        base.onEnter();

        //scene是否有参数
        if (_showArgs.Length > 0)
        {
            m_functionType = (int)_showArgs[0];
            // Only the presence of a second argument is used to mark a condition-triggered pack.
            // Its value is never read.
            isConditionGiftPack = _showArgs.Length > 1 ? true : false;
        }

        // The scope and the save key both depend on the function type, so they are derived only
        // after the show arguments are applied.
        activityScope = PlayerUtil.EventType(m_functionType);
        LocalActivity1OpenTime = "LocalActivity1OpenTime" + hme.role.playerID + m_functionType;
        _activity1Tool = HGameC.player.hfunc.getOperationsActivity1Tool(m_functionType);
        //拿到区域解锁数据
        OperationsActivity1ToolData toolData = _activity1Tool.GetActivityData();
        if (toolData == null)
        {
            Ctrl.errorLog("找不到GiftPackage1数据1", m_functionType);
            return;
        }

        SList<GOperationsActivity1Config> showConfigList = new SList<GOperationsActivity1Config>(toolData.showIDList.Count);
        for (int i = 0; i < toolData.showIDList.Count; i++)
        {
            showConfigList.add(GOperationsActivity1Config.getG(toolData.showIDList[i]));
        }

        if (showConfigList.Count > 0)
        {
            m_currentActivity = showConfigList[0];
        }
        else
        {
            m_currentActivity = null;
        }

        if (m_currentActivity == null)
        {
            Ctrl.errorLog("找不到GiftPackage1数据2", m_functionType);
            return;
        }
        // The whole show id list is serialized to JSON and logged with the function id.
        EventTracker.Instance().Add("functionid", m_functionType).Add("showIDList", UnityEngine.Purchasing.MiniJSON.Json.Serialize(toolData.showIDList)).LogEvent("enter_package");
        HGameC.playerUtil.EnterFunction(m_functionType);

        // For every activity config with this function id, an enter_function event is logged.
        // recommend_payment is logged only when that config's next start time differs from the
        // saved one, and then the save is updated. For example, saved 0 and next start 5000 leads
        // to a log and saves 5000. Entering again with the same start time logs nothing.
        GActivityConfig.getGDic().forEachValueS((g) =>
        {
            if (g.functionID == m_functionType)
            {
                EventTracker.Instance().Add("functionid", g.id).Add("secondary_ID", -1).Add("activity_scope", activityScope).LogEvent("enter_function");
                long temp2 = HGameC.playerSave.getStringLong(LocalActivity1OpenTime);

                long temp1 = g.startTimeT.getNextTime();

                if (temp2 != temp1)
                {
                    EventTracker.Instance().Add("ItemId", m_currentActivity.id.ToString()).Add("activity_config_id", g.id).Add("activity_scope", activityScope).LogEvent("recommend_payment");
                    HGameC.playerSave.setStringLong(LocalActivity1OpenTime, temp1);
                }
            }
        });

        // The reward config is reset so the tips button does nothing until InitUI sets it again.
        _rewardConfig = null;
        _model.itemTips.setActive(false);
        // Order: InitUI sets prices, rewards and button state, then the end countdown starts, then
        // the spine loads. All three rely on m_currentActivity, which the early return guarantees
        // is not null.
        InitUI();
        RefreshCloseTime();
        InitSpineAnim();
    }

    protected override void onExit()
    {
        base.onExit();
        // Both timers are stopped so that no tick touches the panel after exit.
        if (tickIndex >= 0)
        {
            clearInterval(tickIndex);
            tickIndex = -1;
        }

        ClearCloseTick();
    }

    private void onButtonTips()
    {
        // The tips button toggles. A second tap hides the tips that are already shown.
        if (_model.itemTips.gameObject.activeSelf)
        {
            _model.itemTips.setActive(false);
            return;
        }
        if (_rewardConfig == null)
        {
            return;
        }

        //Tips显示的时候重新读取Tips数据,因为可能会变
        GItemConfig itemConfig = null;
        // Picks the first reward item whose item config passes isActionType(125). If none match,
        // the tips stay hidden.
        for (int index = 0; index < _rewardConfig.items.Length; index++)
        {
            if (GItemConfig.getG(_rewardConfig.items[index].key).isActionType(125))
            {
                itemConfig = GItemConfig.getG(_rewardConfig.items[index].key);
                break;
            }
        }
        if (itemConfig != null)
        {
            _model.itemTips_desc.setString(itemConfig.explain);
            _model.itemTips.setActive(true);
        }
    }

    private void BtnGold()
    {
        HGameUI.shop.Open2(true);
    }

    private void RefreshCloseTime()
    {
        // When fun event data exists, the background and the end time come from the function
        // config and the event's remaining time. Otherwise they come from a matching activity
        // config.
        FunEventGroupItemData edata = this.hme.funEventGroup.getFunData(this.m_functionType, -1, true);
        GActivityConfig config = null;
        if (edata != null)
        {
            GFunctionConfig fconfig = GFunctionConfig.getG(this.m_functionType);
            if (fconfig != null)
            {
                _model.Image_bg.load(fconfig.backGroundTex);
                // The longer name is tested first because "image_ui_gift1_1" also contains
                // "image_ui_gift1". For example, "image_ui_gift1_1" hides the effect,
                // "image_ui_gift1_2" shows it, and other names leave it as it is.
                if (fconfig.backGroundTex.Contains("image_ui_gift1_1"))
                {
                    _model.Image_bg.transform.Find("jinbi_texiao01").gameObject.SetActive(false);
                }
                else
                {
                    if (fconfig.backGroundTex.Contains("image_ui_gift1"))
                    {
                        _model.Image_bg.transform.Find("jinbi_texiao01").gameObject.SetActive(true);
                    }
                }
                _model.clockTime.setActive(true);
            }
            this.closeTime = this.hme.funEventGroup.getEventLastTime(this.m_functionType, -1);
        }
        else
        {
            // Every config is visited, so when several match, the last one visited is kept.
            GActivityConfig.getGDic().forEach(delegate (int id, GActivityConfig activtyConfig)
            {
                if (activtyConfig.functionID == this.m_functionType)
                {
                    config = activtyConfig;
                }
            });
            if (config == null)
            {
                return;
            }
            _model.Image_bg.load(config.backGroundTex);
            if (config.backGroundTex.Contains("image_ui_gift1_1"))
            {
                _model.Image_bg.transform.Find("jinbi_texiao01").gameObject.SetActive(false);
            }
            else
            {
                if (config.backGroundTex.Contains("image_ui_gift1"))
                {
                    _model.Image_bg.transform.Find("jinbi_texiao01").gameObject.SetActive(true);
                }
            }
            // With needCloseTime set, the clock is hidden and the method returns before any
            // countdown is set up.
            _model.clockTime.setActive(!config.needCloseTime);
            if (config.needCloseTime)
            {
                return;
            }
            // Remaining time is the next end time minus the current time, both in milliseconds.
            this.closeTime = config.endTimeT.getNextTime() - DateControl.getTimeMillis();
        }
        // Any running end timer is stopped before a new one may start, so two never run together.
        this.ClearCloseTick();
        // -1 marks an activity with no end. The clock shows the Forever text and no timer runs.
        if (this.closeTime == -1L)
        {
            this._model.clockTime.setString(GTextEnum.Forever);
            this.closeTime = 0L;
            return;
        }
        // Any other negative value means the end has passed, and the clock shows "--".
        if (this.closeTime < 0L)
        {
            this._model.clockTime.setString("--");
            this.closeTime = 0L;
            return;
        }
        // config is non-null only on the activity-config branch. A show-interval countdown greater
        // than 0 then replaces the computed time.
        if (config != null)
        {
            OperationShowIntervalItem item = this._activity1Tool.CheckOperationShowInterval(config);
            if (item.IsHasShowInterval && item.CountDownTime > 0L)
            {
                this.closeTime = item.CountDownTime;
            }
        }
        this._model.clockTime.setString("Ends in " + TimeUtils.getDayOrTimeStringByMillis2(this.closeTime, false, true));
        // 86400000 ms is one day. Whole days above 2 leave a static label. For example, 3.5 days
        // gives 3 and no timer, while 2.9 days gives 2 and a ticking timer.
        if ((int)(this.closeTime / 86400000L) > 2)
        {
            return;
        }
        // Each tick subtracts the elapsed milliseconds it is given. At zero the timer stops and an
        // end alert opens, and confirming it dispatches a fun event change request. The label is
        // still rewritten afterwards and shows zero.
        this.m_closeTickIndex = this.setInterval(delegate (int time)
        {
            this.closeTime -= (long)time;
            if (this.closeTime <= 0L)
            {
                this.closeTime = 0L;
                this.ClearCloseTick();
                HGameUI.alert2.showAlert1(string.Empty, GTextEnum.Activity_end, "Confirm", delegate
                {
                    this.me.dispatch(PlayerEvent.REQUEST_FUN_EVENT_CHANGE, null);
                });
            }
            this._model.clockTime.setString("Ends in " + TimeUtils.getDayOrTimeStringByMillis2(this.closeTime, false, true));
        }, 1000);
    }

    private void ClearCloseTick()
    {
        if (this.m_closeTickIndex >= 0)
        {
            this.clearInterval(this.m_closeTickIndex);
            this.m_closeTickIndex = -1;
        }
    }

    #region 刷新数据
    private void ReflashCoin()
    {
        // Shows the player's current coin total.
        _model.Node_gold_Text_num.setString(hme.role.getCurrency(CurrencyType.Coin).ToString());
    }
    #endregion

    void Buy()
    {
        // Same gate as the gift bag panel: a null activity or an unfinished one-second window
        // blocks the purchase.
        if (m_currentActivity == null || !_passData.isOver())
        {
            return;
        }
        _passData.reStart();
        hme.hfunc.getOperationsActivity1Tool(m_functionType).buyOnce(m_currentActivity.id, null);
    }

    #region Spine
    private void InitSpineAnim()
    {
        // The spine node is shown only for a path longer than 10 characters. Loading then also
        // needs a skeleton and an animation name of at least 10 characters.
        _model.spineAnim.setActive(m_currentActivity.spinePath.Length > 10);
        SkeletonGraphic skeletonAnimation = _model.spineAnim.skeleton;

        if (skeletonAnimation == null || m_currentActivity.animName.Length < 10)
        {
            return;
        }
        // After the async load, the skeleton is rebuilt with the loaded asset. The configured
        // animation plays once and then switches to a looping "idle".
        LoadControl.loadOne(m_currentActivity.spinePath, () =>
        {
            skeletonAnimation.skeletonDataAsset = LoadControl.getResource(m_currentActivity.spinePath) as SkeletonDataAsset;
            skeletonAnimation.Initialize(false);
            Spine.TrackEntry trackEntry = skeletonAnimation.AnimationState.SetAnimation(0, m_currentActivity.animName, false);
            trackEntry.Complete += delegate
            {
                skeletonAnimation.AnimationState.SetAnimation(0, "idle", true);
            };
        });
    }

    #endregion
    void Reflash(object idObj)
    {
        if (m_currentActivity == null)
        {
            return;
        }
        // The event argument is unboxed as an int. Only an event for this activity's function type
        // refreshes the counts and button state.
        if ((int)idObj == m_currentActivity.functionType)
        {
            InitDymic(); 
        }
    }

    void InitUI()
    {
        if (m_currentActivity == null)
        {
            return;
        }
        int rewardId = -1;
        // The tag shows 1/(1-discount) rounded to two places, times 100. For example, discount 0.5
        // gives 2, shown as 200, and discount 0.2 gives 1.25, shown as 125.
        float discount = (float)System.Math.Round(1 / (1f - m_currentActivity.discount), 2);

        _model.tag_discount.setString((discount * 100).ToString());
        _model.itemNumber.setActive(false);
        if (m_currentActivity.shopCurrencyType == 1)
        {
            GCoinShopConfig shopConfig = GCoinShopConfig.getG(m_currentActivity.productId);

            rewardId = shopConfig.rewardID;
            //这里显示打折后的价格
            int costCurrency;
            //方块用整个礼包的价格掺杂玩
            if (shopConfig.ticketFactor > 0)
            {
                // With a ticket factor, the price is the current level's entry cost times the
                // first reward item's count times the factor, rounded by ChinaRound. For example,
                // 100 × 5 × 0.8 gives 400, and the count label shows x5.
                int level = hme.hrole.getCurRealLevelLevel2();
                GMapLevelConfig mapLevelConfig = GMapLevelConfig.getG(hme.hrole.getNewAbnTestType(), level);
                RewardConfig rewardConfig2 = RewardConfig.get(shopConfig.rewardID);
                int ticketValue = rewardConfig2.items[0].value;
                costCurrency = (int)GGameUtils.ChinaRound(mapLevelConfig.enterCostCoin * ticketValue * shopConfig.ticketFactor);
                _model.itemNumber.setActive(true);
                _model.itemNumber.setString("x" + rewardConfig2.items[0].value.ToString());
            }
            else
            {
                costCurrency = shopConfig.costCurrency[1];
            }

            // The undiscounted price is the cost divided by (1 - discount), truncated. For
            // example, 400 at discount 0.5 gives 800.
            long coinNoDiscount = (long)(costCurrency / (1f - m_currentActivity.discount));
            _model.btn_discont.setString(coinNoDiscount.ToString());
            _model.Button_Text.setString(costCurrency.ToString());

            _model.Button_Image_icon.setActive(true);
            _model.Button_Image_rmb.setActive(false);
        }
        else if (m_currentActivity.shopCurrencyType == 2)
        {
            GRmbShopConfig shopConfig = GRmbShopConfig.getG(m_currentActivity.productId);

            float price = OsUtil.Price(shopConfig.id);
            // The RMB price is undiscounted and truncated to an int, then 0.99 is added for
            // display. For example, 4.99 at discount 0.5 gives 9.98, then 9, shown as 9.99.
            int costCurrency = (int)(price / (1f - m_currentActivity.discount));
            _model.btn_discont.setString((costCurrency + 0.99).ToString());
            rewardId = shopConfig.rewardID;

            _model.Button_Image_icon.setActive(false);
            _model.Button_Image_rmb.setActive(true);
            FbEventLog.Instance.log_view_content(m_currentActivity.productId);
            if (OsUtil.IsIos())
            {
                _model.Button_Text.setString($"{shopConfig.iosPrice}");
            }
            else
            {
                _model.Button_Text.setString($"{shopConfig.androidPrice}");
            }
        }
        _model.Node_gold_Text_num.setString(hme.role.getCurrency(CurrencyType.Coin).ToString());
        if (rewardId < 0)
        {
            return;
        }


        _rewardConfig = RewardConfig.get(rewardId);
        // When items are shown, each reward entry gets a visible slot and the parents of extra
        // slots are hidden.
        if (m_currentActivity.needShowItem)
        {
            _model.item.setActive(true);
            for (int i = 0; i < _itemCommonShowTools.length(); i++)
            {
                if (i < _rewardConfig.items.Length)
                {
                    _itemCommonShowTools[i].getModel().parent.setActive(true);
                    ItemData itemData = me.bag.createItem(_rewardConfig.items[i].key, _rewardConfig.items[i].value);
                    int coefficient = hme.operationsActivity1.getNumCoefficient(m_currentActivity, itemData);
                    _itemCommonShowTools[i].itemDataCoefficient(itemData, coefficient);
                }
                else
                {
                    _itemCommonShowTools[i].getModel().parent.setActive(false);
                }
            }
        }
        else
        {
            _model.item.setActive(false);
        }
        // Reached only when a reward id was found, so InitDymic also runs on each matching
        // purchase event through Reflash.
        InitDymic();
    }

    void InitDymic()
    {
        // Per-activity purchase data supplies buyTimes, which is shown against limitTimes. A
        // daily-reset activity uses a different text.
        OperationsActivity1ChildToolData toolData = hme.hfunc.getOperationsActivity1Tool(m_functionType).GetActivityInfoById(m_currentActivity.id);
        //重置日期显示的文字不一样
        if (m_currentActivity.needDailyReset)
        {
            _model.Text_mast.setString(string.Format(GTextEnum.Activity_package1, toolData.buyTimes, m_currentActivity.limitTimes));
        }
        else
        {
            _model.Text_mast.setString(string.Format(GTextEnum.Activity_package, toolData.buyTimes, m_currentActivity.limitTimes));
        }
        _model.Node_gold_Text_num.setString(hme.role.getCurrency(CurrencyType.Coin).ToString());
        // The cooldown timer is stopped before the state is recomputed, so repeated refreshes
        // never stack timers.
        if (tickIndex >= 0)
        {
            clearInterval(tickIndex);
            tickIndex = -1;
        }

        //无限次数
        if (m_currentActivity.limitTimes == -1)
        {
            _model.Text_mast.setActive(false);
            CheckCD(toolData);
            return;
        }
        //售卖完
        if (toolData.buyTimes >= m_currentActivity.limitTimes)
        {
            _removeMaterial = false;
            _model.Text_mast.setActive(false);
            SetButtonStatus(false);
            _model.Button_Text_revertTime.setString(GTextEnum.Activity_package2);
            _model.Button_Button.button.image.color = Color.white;
            GGameUtils.turnGray(_model.Button_Button.button.image, delegate
            {
                if (_removeMaterial)
                {
                    GGameUtils.removeMaterial(_model.Button_Button.button.image);
                }
            });
            return;
        }

        //没卖完
        _model.Text_mast.setActive(false);
        CheckCD(toolData);
    }

    void CheckCD(OperationsActivity1ChildToolData toolData)
    {
        //购买前
        if (m_currentActivity.buyCD == -1 || (m_currentActivity.buyCD >= -1 && toolData.lastBuyTime + TimeUtils.secondToMillisecond(m_currentActivity.buyCD) < DateControl.getTimeMillis()))
        {
            _removeMaterial = true;
            SetButtonStatus(true);
            GGameUtils.removeMaterial(_model.Button_Button.button.image);
        }
        else
        {
            SetButtonStatus(false);
            _model.Button_Button.button.image.color = Color.white;
            GGameUtils.turnGray(_model.Button_Button.button.image);
            // The remaining time is shown at once and then refreshed by a one-second timer.
            ReflashRevertTime();
            tickIndex = setInterval(TickTime, 1000);
        }
    }

    void TickTime(int time)
    {
        //活动结束
        if (ReflashRevertTime() <= 0)
        {
            ClearTick();
            InitDymic();
            return;
        }
    }

    long ReflashRevertTime()
    {
        // Remaining cooldown is last purchase time plus the cooldown in milliseconds minus now.
        // The data is fetched again on each call.
        long revertTime = hme.hfunc.getOperationsActivity1Tool(m_functionType).GetActivityInfoById(m_currentActivity.id).lastBuyTime + TimeUtils.secondToMillisecond(m_currentActivity.buyCD) - DateControl.getTimeMillis();
        _model.Button_Text_revertTime.setString(TimeUtils.getDayOrTimeStringByMillis2(revertTime, false, true));
        return revertTime;
    }

    void ClearTick()
    {
        if (tickIndex >= 0)
        {
            clearInterval(tickIndex);
            tickIndex = -1;
        }
    }

    void SetButtonStatus(bool flag)
    {
        // true shows the price text, and false shows the cooldown or sold-out text in its place.
        _model.Button_Text.setActive(flag);
        _model.Button_Text_revertTime.setActive(!flag);
    }

    private List<DIntData> GetItemRemoveCoin(DIntData[] items)
    {
        // Returns the reward entries whose item is not a coin currency, in the original order. The
        // coin entry itself is kept aside in m_coinData.
        List<DIntData> enableItems = new List<DIntData>();
        foreach (var item in items)
        {
            GItemConfig node = GItemConfig.getG(item.key);
            if (node.secondType != ItemSecondTypeConfig.CURRENCY_COIN)
            {
                enableItems.Add(item);
            }
            else
            {
                m_coinData = item;
            }
        }
        return enableItems;
    }
}
