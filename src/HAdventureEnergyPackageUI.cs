/*
 * Shows a limited-time purchase popup for an activity package, with two reward items, a price, the
 * remaining purchase count and a countdown. onEnter expects an int activity id as the first show
 * argument, takes the function id from that activity's config and uses the first entry of the
 * function tool's show list as the product. A one-second interval counts the remaining time down
 * and hides the popup at zero; a successful purchase event also hides it.
 */
using ShineEngine;
using src.game.view.tool;
using Tripeaks.Utils;
using PeltaLor.Analysis;
using PeltaLor.utils;
using ActivityEndTimeData = ShineEngine.TimeExpression;

/// <summary>
/// 沙漠道具包
/// </summary>
public class HAdventureEnergyPackageUI : HGameUIBase
{
    public HPlayer hme = HGameC.player;
    UIModel_adventureEnergyPackageUI _model;
    /// <summary>
    /// Defaults that onEnter replaces from the show argument and the activity config.
    /// </summary>
    int _functionId = 911;
    int _activityId = 450;
    /// <summary>
    /// Throttles buy taps to one per second.
    /// </summary>
    readonly TimePassData _passData = TimePassData.createForOver(1000);
    /// <summary>
    /// Interval handle for the countdown; -1 means no interval is running.
    /// </summary>
    int _timeIndex = -1;
    long _currentTime;

    /// <summary>
    /// Looked up again on each access through the player's function tools, so it follows
    /// _functionId after onEnter changes it.
    /// </summary>
    OperationsActivity1Tool FuncTool =>
        (OperationsActivity1Tool) hme.func.getFuncTool((int) FuncToolType.OperationsActivity1, _functionId);

    OperationsActivity1ToolData ToolData => FuncTool?.GetActivityData();
    IntList ShowIdList => ToolData?.showIDList;
    protected override UIModel createModel()
    {
        return _model = new UIModel_adventureEnergyPackageUI();
    }

    protected override void init()
    {
        base.init();
        _model.Button_close.click = () =>
        {
            GMainC.audio.playSoundByID(16);
            hide();
        };

        _model.Button.click = OnClickBuy;

        registPlayerEventListener(GameEventType.BuyActivityPackage, OnBuySuccess);
    }

    protected override void onEnter()
    {
        base.onEnter();
        // Closes unless the first show argument is an int activity id.
        if (_showArgs.Length < 1)
        {
            hide();
            return;
        }

        object arg1 = _showArgs[0];
        if (!(arg1 is int))
        {
            hide();
            return;
        }

        _activityId = (int) arg1;
        GActivityConfig actConfig = GActivityConfig.getG(_activityId);
        _functionId = actConfig.functionID;

        _model.Text_title.setString(GTextEnum.AdventureEnergyPackage_title);

        int productId = ShowIdList[0];
        GOperationsActivity1Config activity1Config = GOperationsActivity1Config.getG(productId);
        // Uses the coin shop reward when the shop currency type is 1 and the money shop reward
        // otherwise; the price is always read through the money shop entry's id.
        RewardConfig rewardConfig = RewardConfig.get(activity1Config.shopCurrencyType == 1
            ? GCoinShopConfig.getG(activity1Config.productId).rewardID
            : GRmbShopConfig.getG(activity1Config.productId).rewardID);
        float price = OsUtil.Price(GRmbShopConfig.getG(activity1Config.productId).id);
        // Currency type 2 also logs a view-content event for the product.
        if (activity1Config.shopCurrencyType == 2)
        {
            FbEventLog.Instance.log_view_content(activity1Config.productId);
        }
        if (rewardConfig == null)
        {
            hide();
            return;
        }

        SList<ItemData> showItems = rewardConfig.getShowItems();
        // Needs at least two show items, since two item slots are filled.
        if (showItems.Count < 2)
        {
            hide();
            return;
        }

        // Each item count is multiplied by the activity coefficient; for example 5 with
        // coefficient 2 shows 10.
        SList<ItemData> newItems = new SList<ItemData>();
        foreach (ItemData itemData in showItems)
        {
            newItems.add(hme.hbag.createItem(itemData.id,
                itemData.num * hme.operationsActivity1.getNumCoefficient(activity1Config, itemData)));
        }

        ItemCommonShowTool item1 = new ItemCommonShowTool(_model.item1,
            CommonTextPosition.DOWN,
            isShowX1: true,
            needFormatCoin: true,
            canClick: false);
        ItemCommonShowTool item2 = new ItemCommonShowTool(_model.item2,
            CommonTextPosition.DOWN,
            isShowX1: true,
            needFormatCoin: true,
            canClick: false);

        item1.itemData(newItems[0]);
        item2.itemData(newItems[1]);
        _model.Button.setTextString($"${price}");
        OperationsActivity1ChildToolData childToolData = FuncTool.GetActivityInfoById(activity1Config.id);
        // Remaining purchases are limitTimes minus buyTimes; a limit of 3 after one purchase shows
        // 2 of 3.
        _model.Text_word.setString(string.Format(GTextEnum.ActivityGiftLimitTimes,
            $"{activity1Config.limitTimes - childToolData.buyTimes}", $"{activity1Config.limitTimes}"));
        InitTime();
    }

    void InitTime()
    {
        GActivityConfig actConfig = GActivityConfig.getG(_activityId);
        if (actConfig == null)
        {
            return;
        }

        ActivityEndTimeData endTimeData = actConfig.endTimeT;
        long cur = hme.getTimeMillis();
        long next = endTimeData.getNextTime();
        // Remaining time is the next end time minus now; if the activity has already ended, the
        // popup closes.
        _currentTime = next - cur;
        if (_currentTime <= 0)
        {
            hide();
            return;
        }

        // Clears any earlier interval before starting a new one.
        ClearTime();
        string res = TimeUtils.getDayOrTimeStringByMillis2(_currentTime,
            false, true);
        _model.Text_time.setString(res);
        // Each tick subtracts 1000 ms from the stored value instead of rereading the clock; on
        // reaching zero it hides the popup and stops.
        _timeIndex = setInterval((int time) =>
        {
            _currentTime -= 1000;
            if (_currentTime <= 0)
            {
                _currentTime = 0;
                hide();
                ClearTime();
                return;
            }

            string timeStr = TimeUtils.getDayOrTimeStringByMillis2(_currentTime,
                false, true);
            _model.Text_time.setString(timeStr);
        }, 1000);
    }

    void ClearTime()
    {
        // Only positive handles are cancelled; the handle is then reset to -1.
        if (_timeIndex > 0)
        {
            clearInterval(_timeIndex);
        }

        _timeIndex = -1;
    }

    void OnClickBuy()
    {
        if (!_passData.isOver())
        {
            return;
        }

        // Restarts the throttle before the cooldown and online checks, so a rejected tap still
        // waits a second.
        _passData.reStart();
        if (!checkBtnClickCDOnLine())
        {
            return;
        }

        if (!hme.hsystem.checkOnline(true))
        {
            return;
        }

        // Buys the same first show-list product that onEnter displays; closing happens in
        // OnBuySuccess.
        FuncTool.buyOnce(ShowIdList[0], null);
    }

    /// <summary>
    /// Handler for the package-bought event; closes the popup.
    /// </summary>
    void OnBuySuccess()
    {
        hide();
    }

    protected override void onExit()
    {
        base.onExit();
    }
}
