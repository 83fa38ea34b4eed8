/*
 * Shows a three-day gift pack screen for one function id. Before purchase it counts down to the
 * offer's end and offers a buy button; after purchase it lists three daily rewards that unlock
 * over time and can be claimed one by one. The function id comes from the first show argument and
 * keys every lookup: the main config, the player's part data, the activity tool and its show id
 * list, where entry 0 is the purchasable pack and entries 1 to 3 are the day rewards. onEnter
 * checks that list, then InitTime, LoadText, LoadExtra and LoadDayData build the view, and the
 * purchase and receive events rerun parts of that chain. Two one-second intervals run: one for the
 * overall countdown and one that advances locked day timers.
 */
using DG.Tweening;
using ShineEngine;
using System;
using UnityEngine;
using src.game.view.tool;

/// <summary>
/// 万圣节礼包界面
/// </summary>
public class HChristmasUI : HGameUIBase
{
    /// <summary>玩家数据</summary>
    public HPlayer hme = HGameC.player;

    /// <summary>一天的UI</summary>
    UIElement_halloweenPackageItem[] _days;

    /// <summary>可领取时间</summary>
    long[] _dayCountdown;

    /// <summary>UI数据</summary>
    UIModel_christmasUI _model;

    /// <summary>倒计时</summary>
    long _currentTime;

    /// <summary>倒计时序号</summary>
    int _timeIndex;

    /// <summary>
    /// Handle of the interval started in LoadDayData; it is cleared there before a new one is set,
    /// so repeated redraws do not stack tickers.
    /// </summary>
    int _dayTimeIndex;

    /// <summary>
    /// Function id read from the first show argument; it keys MainConfig, Data, FuncTool and the
    /// receive request.
    /// </summary>
    int _curFunctionID;

    /// <summary>活动数据</summary>
    GGiftPackNewTemplateMainConfig MainConfig
    {
        get
        {
            return GGiftPackNewTemplateMainConfig.getG(_curFunctionID);
        }
    }

    GiftPackNewTemplateFunOneData Data
    {
        get
        {
            return hme.giftPackNewTemplate.getHPartData().funOneDataMap[_curFunctionID];
        }
    }

    /// <summary>
    /// True only when part data exists and its endCharge flag is set; this flag picks the
    /// pre-purchase or post-purchase layout in InitTime, LoadExtra and LoadDayData.
    /// </summary>
    bool IsBuy
    {
        get
        {
            return Data != null && Data.endCharge;
        }
    }

    /// <summary>
    /// Gets the tool registered under 101 for the current function id; the `as` cast gives null if
    /// the tool has another type.
    /// </summary>
    private OperationsActivity1Tool FuncTool => hme.func.getFuncTool(101, _curFunctionID) as OperationsActivity1Tool;

    private OperationsActivity1ToolData ToolData
    {
        get => FuncTool?.GetActivityData();
    }

    /// <summary>
    /// Entry 0 is the pack bought in OnClickBuy and priced in LoadExtra; entries 1 to 3 are the day
    /// rewards read as day + 1 in LoadDayElement.
    /// </summary>
    private IntList ShowIdList => ToolData?.showIDList;

    protected override UIModel createModel()
    {
        return _model = new UIModel_christmasUI();
    }

    /// <summary>
    /// The function id must be read here, before resources are gathered, because MainConfig.useUI
    /// depends on it.
    /// </summary>
    protected override void beforeExecuteShow()
    {
        if (_showArgs != null && _showArgs.Length > 0 && _showArgs[0] is int)
        {
            _curFunctionID = (int)_showArgs[0];
        }

        _resourceList = new IntList();
        BaseGameUtils.getUIModelResources(_resourceList, MainConfig.useUI, _config.packageName, _config.makeType, false, true);

        load();
    }

    protected override void init()
    {
        base.init();

        _model.Button_close.click = () =>
        {
            GMainC.audio.playSoundByID(16, true);
            hide();
        };

        _model.Button_buy.click = OnClickBuy;

        _days = new UIElement_halloweenPackageItem[]
        {
            _model.day1,
            _model.day2,
            _model.day3
        };

        // Values below -1000 mean "not yet computed": the day ticker then derives the countdown
        // from the start time instead of subtracting 1000 from it.
        _dayCountdown = new long[]
        {
            -1001L,
            -1001L,
            -1001L
        };

        for (int i = 0; i < _days.Length; i++)
        {
            UIElement_halloweenPackageItem element = _days[i];

            // Copying the index gives each receive lambda its own day number instead of the loop
            // variable's final value.
            int day = i;
            element.Button_lock.click = OnClickBuy;
            element.Button_receive.click = () => OnClickReceiveDayReward(day);
        }

        _model.day1.items.setDataAction((Action<UIElement_itemCommon2, object>)ShowDayReward);
        _model.day2.items.setDataAction((Action<UIElement_itemCommon2, object>)ShowDayReward);
        _model.day3.items.setDataAction((Action<UIElement_itemCommon2, object>)ShowDayReward);

        // Purchase and receive results come back as player events and redraw the screen.
        registPlayerEventListener(EventEnum.GIFTPACK_BUY, OnBuySuccess);
        registPlayerEventListener(EventEnum.GIFTPACK_RECEIVE, OnReceiveDayReward);
    }

    protected override void onEnter()
    {
        base.onEnter();

        // Unlike beforeExecuteShow there is no type check here, so the first argument must be an
        // int.
        if (_showArgs.Length > 0)
        {
            _curFunctionID = (int)_showArgs[0];
        }

        // Needs at least four show ids, one pack plus three days; otherwise it logs and closes
        // before any lookup indexes the list.
        if (ToolData == null || ShowIdList.Count < 4)
        {
            Ctrl.errorLog($"新礼包OperationActivity配置错误，functionId:{_curFunctionID}");
            hide();
            return;
        }

        InitTime();
        LoadText();
        LoadExtra();
        LoadDayData();
    }

    /// <summary>
    /// One-second gate: OnClickBuy restarts it on each accepted click, so a second click within
    /// 1000 ms is dropped before the online checks.
    /// </summary>
    readonly TimePassData _passData = TimePassData.createForOver(1000);

    void OnClickBuy()
    {
        if (!_passData.isOver())
            return;

        _passData.reStart();

        if (!checkBtnClickCDOnLine())
            return;

        if (!hme.hsystem.checkOnline(true))
            return;

        // Buys only while not yet bought; success arrives through GIFTPACK_BUY and OnBuySuccess.
        if (!IsBuy)
        {
            FuncTool.buyOnce(ShowIdList[0], null);
        }
    }

    void LoadText()
    {
        _model.Text_title.setString(GTextEnum.HalloweenPackage_title);
        _model.Text_title.setActive(false);
        _model.Text_extra.setString(GTextEnum.HalloweenPackage_extra);
        _model.Text_content.setString(GTextEnum.HalloweenPackage_content);
    }

    /// <summary>初始化时间</summary>
    void InitTime()
    {
        long endTime = -1L;
        long curTime = DateControl.getTimeMillis();

        FunEventGroupItemData funData = hme.funEventGroup.getFunData(_curFunctionID, -1, true);
        // Before purchase the end time is the event end when event data exists, otherwise the end
        // of the last GActivityConfig whose functionID matches; with no match it returns without
        // starting a countdown.
        if (!IsBuy)
        {
            if
                (funData != null)
            {
                // 限时礼包
                endTime = hme.funEventGroup.getEventEndTime(_curFunctionID, -1);
            }
            else
            {
                // 活动礼包
                GActivityConfig gActivity = null;

                GActivityConfig.getGDic().forEach((activityId, config) =>
                {
                    if (config.functionID == _curFunctionID)
                        gActivity = config;
                });
                if (gActivity == null)
                    return;

                endTime = gActivity.endTimeT.getNextTime();
            }
        }
        else
        {
            // After purchase the end is the start time plus two days, moved to the next daily time
            // by getNextDailyTime.
            endTime = Data.startTime + TimeUtils.dayTime * 2;
            endTime = TimeUtils.getNextDailyTime(endTime);
        }

        // Remaining milliseconds; zero or less shows "--" and an end alert whose confirm hides the
        // screen.
        _currentTime = endTime - curTime;
        if (_currentTime <= 0)
        {
            _model.Text_time.setString("--");
            HGameUI.alert2.showAlert1(string.Empty, GTextEnum.Activity_end, GTextEnum.Ok, hide, null, "", false);
            return;
        }

        // Clears any earlier ticker first, so a rerun from OnBuySuccess replaces it instead of
        // adding a second one.
        ClearTime();

        string time = TimeUtils.getDayOrTimeStringByMillis2(_currentTime, false, true);
        _model.Text_time.setString(time);
        _timeIndex = setInterval(tick =>
        {
            // Counts down by subtracting 1000 per tick instead of rereading the clock; at zero it
            // clears itself and shows the same end alert.
            _currentTime -= 1000;
            if (_currentTime <= 0)
            {
                _currentTime = 0;
                ClearTime();
                _model.Text_time.setString("--");
                HGameUI.alert2.showAlert1(string.Empty, GTextEnum.Activity_end, GTextEnum.Ok, hide, null, "", false);
                return;
            }

            string left = TimeUtils.getDayOrTimeStringByMillis2(_currentTime, false, true);
            _model.Text_time.setString(left);
        }, 1000);
    }

    void ClearTime()
    {
        // Only positive handles count as live; -1 marks none, and the initial 0 is treated as none
        // too.
        if (_timeIndex > 0)
            clearInterval(_timeIndex);

        _timeIndex = -1;
    }

    /// <summary>显示期限内额外奖励</summary>
    void LoadExtra()
    {
        _model.Effect_star.setActive(false);

        GOperationsActivity1Config gOA = GOperationsActivity1Config.getG(ShowIdList[0]);
        GRmbShopConfig gShop = GRmbShopConfig.getG(gOA.productId);

        float moneyNum = Tripeaks.Utils.OsUtil.Price(gShop.id);
        RewardConfig rConfig = RewardConfig.get(gShop.rewardID);

        _model.build_icon.load(MainConfig.rewardIcon);

        // The star effect is hidden on every load and shown again after 600 ms.
        setTimeOut(() =>
        {
            _model.Effect_star.setActive(true);
        }, 600);

        // After purchase the buy button and extra text are hidden and the final-receive image
        // shown; before it the pack price is written with default float formatting.
        if (IsBuy)
        {
            _model.Text_extra.setActive(false);
            _model.Button_buy.setActive(false);
            _model.Image_finalReceive.setActive(true);
        }
        else
        {
            _model.Text_extra.setActive(true);
            _model.Button_buy.setActive(true);
            _model.Image_finalReceive.setActive(false);

            _model.Text_price.setString($"{moneyNum}");
        }
    }

    /// <summary>购买成功(只用于鉴定购买结果)</summary>
    void OnBuySuccess(object obj)
    {
        // Logs the view-content event exactly once: before the redraw unless the currency type is
        // 2, after it when it is 2.
        GOperationsActivity1Config gOA = GOperationsActivity1Config.getG(ShowIdList[0]);
        if (gOA.shopCurrencyType != 2)
            FbEventLog.Instance.log_view_content(gOA.productId);

        InitTime();
        LoadExtra();
        LoadDayData();

        // Also refreshes the outer activity scroll so it reflects the purchase.
        HGameUI.gameOuter.RefScrollActivity();

        if (gOA.shopCurrencyType == 2)
        {
            FbEventLog.Instance.log_view_content(gOA.productId);
        }
    }

    /// <summary>日奖励数据</summary>
    void LoadDayData()
    {
        for (int i = 0; i < _days.Length; i++)
        {
            // Sets each day's static state first; the ticker below then only advances days left in
            // the waiting state.
            LoadDayElement(_days[i], i);
        }

        if (_dayTimeIndex > 0)
            clearInterval(_dayTimeIndex);

        _dayTimeIndex = setInterval(time =>
        {
            // Ticks do nothing until the pack is bought.
            if (!IsBuy)
                return;

            for (int i = 0; i < _days.Length; i++)
            {
                var element = _days[i];
                // Only waiting days are updated: receive button hidden and timer image shown, the
                // state LoadDayElement sets for locked days.
                if (!element.Button_receive.gameObject.activeSelf && element.Image_time.gameObject.activeSelf)
                {
                    if (_dayCountdown[i] < -1000L)
                    {
                        // Same unlock formula as LoadDayElement: start time plus (i - 1) days,
                        // passed through getNextDailyTime; day 0 uses one day before the start,
                        // day 1 the start itself, day 2 one day after.
                        long timeEnd = Data.startTime + TimeUtils.dayTime * (i - 1);
                        timeEnd = TimeUtils.getNextDailyTime(timeEnd);

                        _dayCountdown[i] = timeEnd - ((Player)hme).getTimeMillis();
                    }
                    else
                    {
                        _dayCountdown[i] -= 1000;
                    }

                    // At zero the day swaps to its receive button, so it fails the waiting test on
                    // later ticks and stops updating.
                    if (_dayCountdown[i] > 0)
                    {
                        element.Text_time.setString(TimeUtils.getDayOrTimeStringByMillis2(_dayCountdown[i], false));
                    }
                    else
                    {
                        element.Button_receive.setActive(true);
                        element.Image_time.setActive(false);
                    }
                }
            }

        }, 1000);
    }

    void LoadDayElement(UIElement_halloweenPackageItem element, int day)
    {
        string[] days = new string[]
        {
            GTextEnum.HalloweenPackage_day1,
            GTextEnum.HalloweenPackage_day2,
            GTextEnum.HalloweenPackage_day3,
        };

        var gOA = GOperationsActivity1Config.getG(ShowIdList[day + 1]);
        // The reward comes from the coin shop when the currency type is 1, otherwise from the rmb
        // shop.
        RewardConfig rConfig = RewardConfig.get(gOA.shopCurrencyType == 1 ? GCoinShopConfig.getG(gOA.productId).rewardID : GRmbShopConfig.getG(gOA.productId).rewardID);
        element.Text_day.setString(days[day]);

        SList<ItemData> itemDatas = new SList<ItemData>();
        var items = rConfig.getShowItems();
        foreach (var item in items)
        {
            // Each shown count is multiplied by the activity's coefficient for that item before
            // the bag item is created.
            itemDatas.add(hme.hbag.createItem(item.id, item.num * hme.operationsActivity1.getNumCoefficient(gOA, item)));
        }

        element.items.setDataList(itemDatas); //设置奖励

        // After purchase a day is claimed (in receiveSet), unlocked (current time past its unlock
        // time) or waiting, and a waiting day seeds _dayCountdown so the ticker continues from it.
        if (IsBuy)
        {
            element.Button_lock.setActive(false);
            if (Data.receiveSet.contains(day))
            {
                element.Button_receive.setActive(false);
                element.Image_receive.setActive(true);
                element.Image_time.setActive(false);
            }
            else
            {
                long curTime = ((Player)HGameC.player).getTimeMillis();
                long limitTime = Data.startTime + TimeUtils.dayTime * (day - 1);
                limitTime = TimeUtils.getNextDailyTime(limitTime);
                if (curTime > limitTime)
                {
                    element.Button_receive.setActive(true);
                    element.Image_receive.setActive(false);
                    element.Image_time.setActive(false);
                }
                else
                {
                    element.Button_receive.setActive(false);
                    element.Image_receive.setActive(false);
                    element.Image_time.setActive(true);
                    element.Text_time.setString(TimeUtils.getDayOrTimeStringByMillis2(limitTime - curTime, false));
                    _dayCountdown[day] = limitTime - curTime;
                }
            }
        }
        else
        {
            // Before purchase every day control, the lock button included, is hidden.
            element.Button_lock.setActive(false);
            element.Button_receive.setActive(false);
            element.Image_receive.setActive(false);
            element.Image_time.setActive(false);
        }
    }

    void ShowDayReward(UIElement_itemCommon2 element, object data)
    {
        ItemData item = (ItemData)data;
        ItemCommonShowTool tool = new ItemCommonShowTool(element, CommonTextPosition.UP, true, true, false);
        tool.itemData(item);
    }

    /// <summary>
    /// Sends the day index 0 to 2 with the function id; the result comes back through
    /// GIFTPACK_RECEIVE.
    /// </summary>
    void OnClickReceiveDayReward(int day)
    {
        if (!checkBtnClickCDOnLine())
            return;

        if (!hme.hsystem.checkOnline(true))
            return;

        hme.hrole.delayRefreshCoin.reStart();

        ReceiveGiftPackNewTemplateRewardRequest.create(_curFunctionID, day).send();
    }

    /// <summary>
    /// Redraws the days, and once three days are in receiveSet closes the screen and refreshes the
    /// outer activity scroll.
    /// </summary>
    void OnReceiveDayReward(object index)
    {
        LoadDayData();

        if (Data != null && Data.receiveSet.size() >= 3)
        {
            hide();

            HGameUI.gameOuter.RefScrollActivity();
        }
    }
}
