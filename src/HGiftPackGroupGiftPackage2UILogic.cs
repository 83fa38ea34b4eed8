/*
 * Shows a gift-package purchase panel for one operations-activity function. On entry it reads the
 * activity's show list, logs analytics events and orders the packages. It then lays them out
 * either in three fixed slots or in a scrolling grid. Each card is filled by SetGiftElement, which
 * sets price and rewards and then calls InitDymic to enable or disable the buy button from
 * purchase limits and cooldowns. Cards still on cooldown are kept in packageIndex, where one
 * shared one-second interval updates their countdowns until they re-enable; a separate interval
 * counts down the activity's close time, and onExit stops both.
 */
using System.Collections.Generic;
using Facebook.MiniJSON;
using GamePlus.Analysis;
using ShineEngine;
using Tripeaks.Framework.Utility;
using TriPeaks.UI;
using UnityEngine;

public class HGiftPackGroupGiftPackage2UILogic : HGameUILogicBase
{
    /// <summary>
    /// Builds the instance and passes the fixed id to construct before returning it.
    /// </summary>
    public static HGiftPackGroupGiftPackage2UILogic create()
    {
        var v = new HGiftPackGroupGiftPackage2UILogic();
        var functionTypeId = 43;
        v.construct(functionTypeId);

        return v;
    }

    private UIModel_giftPackGroupGiftPackage2UILogic _model;
    public HPlayer hme = HGameC.player;
    /// <summary>
    /// Click throttle shared by both buy handlers: a click is ignored until this reports over, and
    /// each accepted click restarts it.
    /// </summary>
    private TimePassData _passData = TimePassData.createForOver(1000);
    /// <summary>
    /// -1 means no cooldown interval is running; CheckCD starts one and ClearTick stops it and
    /// resets the index.
    /// </summary>
    private int m_globalTickIndex = -1;

    /// <summary>
    /// Maps a config id to the card currently showing its cooldown countdown; TickTime walks it,
    /// and ProductDataAction drops entries for grid cells being reused.
    /// </summary>
    private Dictionary<int, UIElement_giftPackage2Item> packageIndex =
        new Dictionary<int, UIElement_giftPackage2Item>();


    protected override UIModel createModel()
    {
        return _model = new UIModel_giftPackGroupGiftPackage2UILogic();
    }

    protected override void initModelObject()
    {
        // Parents the model under the giftPackage2 node with worldPositionStays false, so the
        // zeroed local position centres it in that parent.
        _modelObject.transform.SetParent(HGameUI.giftPackGroup.getModel().giftPackage2.transform,false);
        _modelObject.transform.localPosition = Vector3.zero;
        base.initModelObject();
    }

    string LocalActivity2OpenTime = "LocalActivity2OpenTime";
    protected override void init()
    {
        base.init();
        registPlayerEventListener(PlayerEvent.IDENTITY_CHANGE, Reflash);
        registPlayerEventListener(PlayerEvent.CURRENCY_CHANGE, ReflashCoin);
        // Appends the player id so each player has a separate saved open time.
        LocalActivity2OpenTime = "LocalActivity2OpenTime" + ((Player)hme).role.playerID;
        // Identity changes rebuild the whole layout through Reflash, while currency changes only
        // refresh the coin text.
        _model.Node_gold_Button_gold.click = BtnGold;
    }

    protected override void dispose()
    {
        base.dispose();
    }

    private string activityScope = "";
    /// <summary>
    /// Default function type, replaced by the first show argument when one is passed.
    /// </summary>
    private int m_functionType = 57;

    private int m_closeTickIndex = -1;

    //进入/退出UI事件处理
    protected override void onEnter()
    {
        base.onEnter();

        // Expects _showArgs to be an object array whose first entry, if any, is an int; another
        // type makes the cast throw.
        if (((object[])_showArgs).Length > 0)
        {
            var t = (int)((object[])_showArgs)[0];
            m_functionType = t;
        }

        activityScope = m_functionType.EventType();

        var toolData = HGameC.player.hfunc.getOperationsActivity1Tool(m_functionType).GetActivityData();
        // Returning here leaves activity1Configs at its previous value, which is null on a first
        // entry; Reflash checks for that.
        if (toolData == null)
        {
            //获取不到ui需要显示的数据
            Ctrl.errorLog("找不到GiftPackage2数据1", m_functionType);
            return;
        }

        // Built with a leading separator, so a show list of 5 and 7 gives "_5_7".
        var itemIds = string.Empty;
        activity1Configs = new SList<GOperationsActivity1Config>(toolData.showIDList.Count);
        for (var i = 0; i < toolData.showIDList.Count; i++)
        {
            itemIds = itemIds + "_" + toolData.showIDList[i];
            activity1Configs.add(GOperationsActivity1Config.getG(toolData.showIDList[i]));
        }

        ((EventLog)EventTracker.Instance())
            .Add("functionid", m_functionType)
            .Add("showIDList", Json.Serialize(toolData.showIDList))
            .LogEvent("enter_package");

        HGameC.playerUtil.EnterFunction(m_functionType);
        // Every activity config for this function logs enter_function; recommend_payment is logged
        // only when the saved time differs from the config's next start time, and saving that time
        // stops it from repeating for the same start.
        GActivityConfig.getGDic().forEachValueS(g =>
        {
            if (g.functionID == m_functionType)
            {
                ((EventLog)EventTracker.Instance())
                    .Add("activity_config_id", g.id)
                    .Add("activity_scope", activityScope)
                    .LogEvent("enter_function");
            }

            if (g.functionID == m_functionType)
            {
                var lastOpenTime = HGameC.playerSave.getStringLong(LocalActivity2OpenTime);
                var startTime = g.startTimeT.getNextTime();
                if (lastOpenTime != startTime)
                {
                    ((EventLog)EventTracker.Instance())
                        .Add("functionid", m_functionType)
                        .Add("secondary_ID", g.id)
                        .Add("activity_scope", activityScope)
                        .Add("ItemId", itemIds)
                        .LogEvent("recommend_payment");
                    HGameC.playerSave.setStringLong(LocalActivity2OpenTime, startTime);
                }
            }
        });

        // Orders by sortIndex, highest first; SortByBuyTimes then moves sold-out packages to the
        // end.
        activity1Configs.sort(sortActivity);
        activity1Configs = SortByBuyTimes(activity1Configs);
        // Cleared before the cards are built so that countdown entries left from an earlier visit
        // are not ticked.
        packageIndex.Clear();
        InitUI();
        RefreshCloseTime();
        ReflashCoin();
    }

    //退出UI事件处理
    protected override void onExit()
    {
        base.onExit();
        ClearTick();
        ClearCloseTick();
        packageIndex.Clear();
    }

    bool showAppearAnim = true;

    /// <summary>
    /// Comparator for a descending sortIndex: returns -1 when config0 ranks higher and 1 otherwise,
    /// including on ties.
    /// </summary>
    private int sortActivity(GOperationsActivity1Config config0,
        GOperationsActivity1Config config1)
    {
        if (config0.sortIndex > config1.sortIndex)
        {
            return -1;
        }

        return 1;
    }

    /// <summary>
    /// Stable partition of the list, returned in place: available packages first, then sold-out
    /// ones. limitTimes -1 means unlimited, so those packages are never treated as sold out.
    /// Example: A (limit 2, bought 2), B (limit -1), C (limit 1, bought 0) becomes B, C, A.
    /// </summary>
    private SList<GOperationsActivity1Config> SortByBuyTimes(SList<GOperationsActivity1Config> confgArray)
    {
        var endConfgArray = new SList<GOperationsActivity1Config>();
        var startConfgArray = new SList<GOperationsActivity1Config>();
        for (var i = 0; i < confgArray.Count; i++)
        {
            if (confgArray[i].limitTimes != -1 && GetToolData(confgArray[i].id).buyTimes >= confgArray[i].limitTimes)
            {
                endConfgArray.add(confgArray[i]);
            }
            else
            {
                startConfgArray.add(confgArray[i]);
            }
        }

        confgArray.clear();
        confgArray.addAll(startConfgArray);
        confgArray.addAll(endConfgArray);

        return confgArray;
    }

    private OperationsActivity1ChildToolData GetToolData(int id)
    {
        return hme.hfunc.getOperationsActivity1Tool(m_functionType).GetActivityInfoById(id);
    }

    private void BtnGold()
    {
        HGameUI.shop.Open2(true);
    }

    private SList<GOperationsActivity1Config> activity1Configs;

    /// <summary>
    /// Takes the remaining time from the function's event data when it exists. Otherwise it uses
    /// the last matching activity config in iteration order, loading its background and subtracting
    /// now from its end time. If nothing matches, it returns and leaves the text and timer
    /// unchanged.
    /// </summary>
    private void RefreshCloseTime()
    {
        if (hme.funEventGroup.getFunData(m_functionType, -1, true) != null)
        {
            closeTime = hme.funEventGroup.getEventLastTime(m_functionType, -1);
        }
        else
        {
            GActivityConfig gActivity = null;
            GActivityConfig.getGDic().forEach((id, activtyConfig) =>
            {
                if (activtyConfig.functionID == m_functionType)
                {
                    gActivity = activtyConfig;
                }
            });

            if (gActivity == null)
            {
                return;
            }

            _model.Image_bg.load(gActivity.backGroundTex);
            closeTime = gActivity.endTimeT.getNextTime() - DateControl.getTimeMillis();
        }



        ClearCloseTick();
        // An already-passed end shows "--" and starts no countdown.
        if (closeTime < 0)
        {
            _model.Text_time.setString("--");
            closeTime = 0;
            return;
        }

        _model.Text_time.setString(TimeUtil.formateDay(closeTime));
        // closeTime is in milliseconds and 86400000 is one day, so 2.5 days left gives day 2 and
        // starts the live countdown, while 3 days or more shows static text.
        var day = (int)(closeTime / 86400000);

        if (day > 2) return;

        //倒计时
        m_closeTickIndex = setInterval(time =>
        {
            // Subtracts the elapsed time passed by the interval. At zero it stops ticking and
            // shows the end alert, whose confirm dispatches HIW_REFRESH.
            closeTime -= time;
            if (closeTime <= 0)
            {
                closeTime = 0;
                ClearCloseTick();

                HGameUI.alert2.showAlert1(string.Empty, GTextEnum.Activity_end, "Confirm",
                    () => { me.dispatch(HUIEventType.HIW_REFRESH); });
            }

            _model.Text_time.setString(TimeUtil.formateDay(closeTime));
        }, 1000);
    }

    private long closeTime = 0;

    private void ClearCloseTick()
    {
        if (m_closeTickIndex >= 0)
        {
            clearInterval(m_closeTickIndex);
            m_closeTickIndex = -1;
        }
    }


    private void InitUI()
    {
        // More than three packages use the scrolling grid; otherwise the three fixed slots are
        // used.
        var showScroll = activity1Configs.Count > 3;
        _model.sScroll.setActive(showScroll);
        _model.FirstShop.setActive(!showScroll);
        if (showScroll)
        {
            _model.sScroll.setDataAction(ProductDataAction);
            _model.sScroll.setDataList(activity1Configs);
            // Binds clicks after the data list is set, so every grid cell gets the handler.
            registGridBtnEvent();
        }
        else
        {
            SetNormalData();
        }

        ReflashCoin();
    }

    private void ReflashCoin()
    {
        _model.Node_gold_Text_num.setString(((Player)hme).role.getCurrency(1).ToString());
    }

    private void SetNormalData()
    {
        UIElement_giftPackage2Item[] items = new UIElement_giftPackage2Item[]
        {
            _model.FirstShop_giftPackage2Item_1,
            _model.FirstShop_giftPackage2Item_2,
            _model.FirstShop_giftPackage2Item_3,
        };

        // Two packages get an 800-wide container and one or three get 1200; the height is kept.
        if (activity1Configs.Count == 2)
            _model.FirstShop.transform.sizeDelta = new Vector2(800, _model.FirstShop.transform.sizeDelta.y);
        else
            _model.FirstShop.transform.sizeDelta = new Vector2(1200, _model.FirstShop.transform.sizeDelta.y);

        // Slots beyond the package count are hidden.
        for (var i = 0; i < items.Length; i++)
        {
            if (i < activity1Configs.Count)
            {
                SetNormalGiftContent(items[i], i);
            }
            else
            {
                items[i].setActive(false);
            }
        }
    }

    private void SetNormalGiftContent(UIElement_giftPackage2Item element, int i)
    {
        // The closure captures the slot index, so a click buys whatever activity1Configs holds at
        // that index when it is clicked.
        element.Button_Button.click = () => { BtnNormalGift(i); };
        SetGiftElement(element, activity1Configs[i]);
    }

    private void BtnNormalGift(int i)
    {
        if (!_passData.isOver())
        {
            return;
        }

        _passData.reStart();
        var config = activity1Configs[i];
        hme.hfunc.getOperationsActivity1Tool(m_functionType).buyOnce(config.id);
    }

    /// <summary>
    /// 注册滑动事件
    /// </summary>
    private void registGridBtnEvent()
    {
        _model.sScroll.gridForEach(grid => { grid.Button_Button.gridClick = GridBtnEvent; });
    }

    /// <summary>
    /// 检查CD
    /// </summary>
    private void CheckCD(OperationsActivity1ChildToolData toolData,
        GOperationsActivity1Config m_currentActivity,
        UIElement_giftPackage2Item item)
    {
        // Enabled when buyCD is -1 or the cooldown since lastBuyTime has passed; buyCD is in
        // seconds and is converted to milliseconds. Example: lastBuyTime 10000 and buyCD 60 unlock
        // once now passes 70000. Otherwise the button is greyed, shows the time left and is
        // registered for ticking.
        if (m_currentActivity.buyCD == -1 || (m_currentActivity.buyCD >= -1 && toolData.lastBuyTime + m_currentActivity.buyCD.secondToMillisecond() < DateControl.getTimeMillis()))
        {
            SetButtonStatus(true, m_currentActivity, item);
            GGameUtils.removeMaterial(item.Button_Button.button.image);
        }
        else
        {
            SetButtonStatus(false, m_currentActivity, item);
            GGameUtils.turnGray(item.Button_Button.button.image);
            var leftTime = toolData.lastBuyTime + m_currentActivity.buyCD.secondToMillisecond() - DateControl.getTimeMillis();
            item.Button_revertTime.setString(TimeUtils.getDayOrTimeStringByMillis2(leftTime));
            // A single interval serves every card on cooldown.
            if (m_globalTickIndex < 0)
                m_globalTickIndex = setInterval(TickTime, 1000);
            // If an id is already registered, the first card keeps the entry.
            if (!packageIndex.ContainsKey(m_currentActivity.id))
                packageIndex.Add(m_currentActivity.id, item);
        }
    }

    /// <summary>
    /// Recomputes each remaining time from the latest tool data instead of decrementing it. Expired
    /// cards are rebuilt through InitDymic. Removal waits until after the loop because changing a
    /// Dictionary while enumerating it throws.
    /// </summary>
    private void TickTime(int time)
    {
        if (packageIndex.Count == 0) return;
        var key = new List<int>();
        foreach (var packageInfo in packageIndex)
        {
            var m_currentActivity = GOperationsActivity1Config.getG(packageInfo.Key);
            var leftTime = hme.hfunc.getOperationsActivity1Tool(m_functionType).GetActivityInfoById(m_currentActivity.id).lastBuyTime + m_currentActivity.buyCD.secondToMillisecond() -
                           DateControl.getTimeMillis();
            if (leftTime <= 0)
            {
                leftTime = 0;
                key.Add(packageInfo.Key);
                InitDymic(m_currentActivity, packageInfo.Value);
            }

            packageInfo.Value.Button_revertTime.setString(TimeUtils.getDayOrTimeStringByMillis2(leftTime));
        }

        for (int i = 0; i < key.Count; i++)
        {
            packageIndex.Remove(key[i]);
        }

        key.Clear();
    }

    private void ClearTick()
    {
        if (m_globalTickIndex >= 0)
        {
            clearInterval(m_globalTickIndex);
            m_globalTickIndex = -1;
        }
    }

    /// <summary>
    /// true shows the price text and the icon for the package's currency and hides the countdown
    /// text; the other currency icon is left as it is.
    /// </summary>
    private void SetButtonStatus(bool flag, GOperationsActivity1Config m_currentActivity, UIElement_giftPackage2Item item)
    {
        item.Button_Text.setActive(flag);
        if (m_currentActivity.shopCurrencyType == 1)
        {
            item.Button_coin.setActive(flag);
        }
        else
        {
            item.Button_rmb.setActive(flag);
        }

        item.Button_revertTime.setActive(!flag);
    }

    /// <summary>
    /// Writes the bought/limit text, using the daily-reset format when needDailyReset is set. An
    /// unlimited package (-1) hides that text and checks only the cooldown. A package that has
    /// reached its limit is greyed with the sold-out text, and any other package goes through the
    /// cooldown check.
    /// </summary>
    private void InitDymic(GOperationsActivity1Config m_currentActivity, UIElement_giftPackage2Item item)
    {
        if (m_currentActivity == null)
        {
            return;
        }

        ReflashCoin();
        var toolData = hme.hfunc.getOperationsActivity1Tool(m_functionType).GetActivityInfoById(m_currentActivity.id);
        if (m_currentActivity.needDailyReset)
            item.Text.setString(string.Format(GTextEnum.Activity_package1, toolData.buyTimes, m_currentActivity.limitTimes));
        else
            item.Text.setString(string.Format(GTextEnum.Activity_package, toolData.buyTimes, m_currentActivity.limitTimes));
        _model.Node_gold_Text_num.setString(((Player)hme).role.getCurrency(1).ToString());
        if (m_currentActivity.limitTimes == -1)
        {
            item.Text.setActive(false);
            CheckCD(toolData, m_currentActivity, item);
        }
        else
        {
            item.Text.setActive(true);
            if (toolData.buyTimes >= m_currentActivity.limitTimes)
            {
                SetButtonStatus(false, m_currentActivity, item);
                item.Button_revertTime.setString(GTextEnum.Activity_package2);
                GGameUtils.turnGray(item.Button_Button.button.image);
            }
            else
            {
                CheckCD(toolData, m_currentActivity, item);
            }
        }
    }

    /// <summary>
    /// Grid cells are reused for different data, so any countdown entry still pointing at this cell
    /// is removed first; otherwise TickTime would write another package's time into it.
    /// </summary>
    private void ProductDataAction(int index, int dataIndex)
    {
        var elementData = activity1Configs[dataIndex];
        var element = _model.sScroll.getGrid(index);
        var staleKeys = new List<int>();
        foreach (var pair in packageIndex)
        {
            if (pair.Value == element)
                staleKeys.Add(pair.Key);
        }

        for (var k = 0; k < staleKeys.Count; k++)
        {
            packageIndex.Remove(staleKeys[k]);
        }

        SetGiftElement(element, elementData);
    }

    /// <summary>
    /// Currency type 1 takes the reward and the price costCurrency[1] from the coin shop config.
    /// Type 2 takes the reward and the platform price from the rmb shop config and logs a
    /// view-content event. Any other type leaves rewardID at -1, so SetRewardItemUI returns early,
    /// and the button text is not changed.
    /// </summary>
    private void SetGiftElement(UIElement_giftPackage2Item element, GOperationsActivity1Config elementData)
    {
        element.setActive(true);
        var rewardID = -1;
        if (elementData.shopCurrencyType == 1)
        {
            var goldShopConfig = GCoinShopConfig.getG(elementData.productId);
            rewardID = goldShopConfig.rewardID;
            element.Button_coin.setActive(true);
            element.Button_rmb.setActive(false);
            element.Button_Text.setString(goldShopConfig.costCurrency[1].ToString());
        }
        else if (elementData.shopCurrencyType == 2)
        {
            element.Button_coin.setActive(false);
            element.Button_rmb.setActive(true);
            var rmbShopConfig = GRmbShopConfig.getG(elementData.productId);
            rewardID = rmbShopConfig.rewardID;
            FbEventLog.Instance.log_view_content(elementData.productId);
            element.Button_Text.setString(Tripeaks.Utils.OsUtil.Price(rmbShopConfig.id).ToString());
        }

        SetRewardItemUI(element, rewardID, elementData);

        InitDymic(elementData, element);
    }

    /// <summary>
    /// Fills up to six reward slots in the order of reward.items, scaling each quantity with
    /// getNumCoefficient for this package, and hides the unused slots. An unknown reward id leaves
    /// every slot as it was.
    /// </summary>
    private void SetRewardItemUI(UIElement_giftPackage2Item itemUI, int rewardID, GOperationsActivity1Config elementData)
    {
        var reward = RewardConfig.get(rewardID);
        if (reward == null)
        {
            return;
        }

        var itemElement = new UIElement_giftPackage1Item[]
        {
            itemUI.item_giftPackage1Item,
            itemUI.item_giftPackage1Item1,
            itemUI.item_giftPackage1Item2,
            itemUI.item_giftPackage1Item3,
            itemUI.item_giftPackage1Item4,
            itemUI.item_giftPackage1Item5,
        };

        int i = 0;
        foreach (var item in reward.items)
        {
            var data = me.bag.createItem(item.key, item.value);
            var num = hme.operationsActivity1.getNumCoefficient(elementData, data);
            new src.game.view.tool.ItemCommonShowTool(itemElement[i].itemCommon2, src.game.view.tool.CommonTextPosition.UP, true, true, false).itemDataCoefficient(data, num);
            itemElement[i].setActive(true);
            i++;
        }

        for (var I = i; I < itemElement.Length; I++)
        {
            itemElement[I].setActive(false);
        }
    }

    /// <summary>
    /// Reads the config from the grid cell's data rather than from activity1Configs by index.
    /// </summary>
    private void GridBtnEvent(int gridIndex)
    {
        if (!_passData.isOver())
        {
            return;
        }

        _passData.reStart();
        var config = (GOperationsActivity1Config)_model.sScroll.getGridData(gridIndex);
        hme.hfunc.getOperationsActivity1Tool(m_functionType).buyOnce(config.id);
    }

    /// <summary>
    /// Ignores the event argument and rebuilds the layout only after onEnter has built the config
    /// list.
    /// </summary>
    private void Reflash(object idobj)
    {
        if (activity1Configs == null)
        {
            return;
        }

        InitUI();
    }
}
