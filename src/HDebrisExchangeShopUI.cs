/*
 * A debris exchange shop tied to the function id the panel was opened with. It checks the linked
 * activity, lists that function's shop configs, and lets the player spend debris on items through
 * a quantity popup. onEnter loads completion state, cumulative and current debris, and the
 * currency icon into fields. RefreshList then builds _dataList and the shared texts, and the
 * scroll callback RefreshListItem draws each row from those fields. ShowExchange puts one row into
 * _currencyData, and the slider, the add, minus and max buttons, and LimitExchangeNum keep the
 * chosen count between 1 and what the player can afford or still buy. OnExchange rereads the
 * debris after an exchange. The static helpers decide whether the shop button shows and whether
 * the shop opens by itself.
 */
using System;
using System.Linq;
using GamePlus.Analysis;
using ShineEngine;
using UnityEngine;

public class HDebrisExchangeShopUI : HGameUIBase
{
    public HPlayer hme = HGameC.player;
    UIModel_debrisExchangeShopUI _model;

    /// <summary>
    /// These three texts are filled from the configs in RefreshList, and the last non-blank value
    /// found wins.
    /// </summary>
    private string _unlockConditions = "";

    private string _fragNotEnough = "";

    private string _shopUnlock = "";

    /// <summary>
    /// 是否所有档位均已完成
    /// </summary>
    bool _isAllComplete;
    /// <summary>
    /// 累计碎片
    /// </summary>
    long _totalDebris;
    /// <summary>
    /// 剩余碎片
    /// </summary>
    long _currentDebris;
    /// <summary>
    /// 货币图标
    /// </summary>
    string _debrisIcon;
    /// <summary>
    /// 当前兑换数量
    /// </summary>
    int _currentExchangeNum = 1;


    readonly SList<ExchangeData> _dataList = new SList<ExchangeData>();

    /// <summary>
    /// 当前货币
    /// </summary>
    ExchangeData _currencyData;


    protected override UIModel createModel()
    {
        return _model = new UIModel_debrisExchangeShopUI();
    }

    protected override void init()
    {
        base.init();

        _model.sScroll.setDataAction(RefreshListItem);

        _model.Slider.onValueChanged.AddListener(OnValueChange);

        _model.Button_close.click = hide;
        _model.Button_no.click = () => { _model.exchange.setActive(false); };
    }

    protected override void dispose()
    {
        base.dispose();
    }

    protected override void onEnter()
    {
        base.onEnter();

        // Three gates must pass: a function id, an activity linked to it, and that activity being
        // joinable. Each failed gate logs and closes the panel.
        if (funcId <= 0)
        {
            Ctrl.localLogError("打开碎片商店时功能未传入");
            hide();
            return;
        }

        int activityId = GActivityConfig.getIDByFunctionID(funcId);
        if (activityId <= 0)
        {
            Ctrl.localLogError("打开碎片商店时关联活动未找到");
            hide();
            return;
        }

        if (!hme.hactivity.checkCanJoinActivityForG(activityId))
        {
            Ctrl.localLogError("打开碎片商店时活动未开启");
            hide();
            return;
        }

        _model.exchange.setActive(false);

        _isAllComplete = hme.debrisExchangeShop.allCompleteByFunc(funcId);
        _totalDebris = hme.debrisExchangeShop.getTotalCurrency(funcId);
        _currentDebris = hme.debrisExchangeShop.getCurrentDebris(funcId);
        _debrisIcon = hme.debrisExchangeShop.getCurrencyIcon(funcId);

        // Runs before the unlock label below, because _shopUnlock is only filled by this call.
        RefreshList();


        // While not every tier is complete, the label shows the configured unlock text. After
        // that, it shows the cumulative total formatted into FragShop_cumulative.
        if (!_isAllComplete)
        {
            _model.Text_unlock.setString(_shopUnlock);
        }
        else
        {
            _model.Text_unlock.setString(string.Format(GTextEnum.FragShop_cumulative, _totalDebris));
        }

        // Switches the extra common column to this shop's currency, but only when the function
        // maps to a positive currency id.
        int currency = hme.debrisExchangeShop.funcIdToCurrency(funcId);
        if (currency > 0)
        {
            HGameUI.commonColumn.ChangeToCurrency(CommonColumnConst.COMMON_COLUMN_EXTRA4, 0, currency);
        }

        // Logs the shop opening with the activity id and the debris the player still holds.
        EventLog evt = EventTracker.Instance().Add("activity_id", activityId)
            .Add("token_left", _currentDebris);
        evt.LogEvent("exchange_shop_open");
    }

    /// <summary>
    /// 刷新兑换列表
    /// </summary>
    void RefreshList()
    {
        _dataList.clear();
        _unlockConditions = "";
        _fragNotEnough = "";
        _shopUnlock = "";
        // Configs are sorted by id so rows appear in ascending id order. Null configs and configs
        // for other functions are skipped.
        foreach (GDebrisExchangeShopConfig config in GDebrisExchangeShopConfig.getGDic().OrderBy(c => c.id))
        {
            if (config != null && config.funId == funcId)
            {
                // If configs 1 and 3 both carry unlock text, config 3's text is kept because it
                // comes later in the sorted order.
                if (!string.IsNullOrWhiteSpace(config.unlockConditions))
                {
                    _unlockConditions = config.unlockConditions;
                }

                if (!string.IsNullOrWhiteSpace(config.fragNotEnough))
                {
                    _fragNotEnough = config.fragNotEnough;
                }

                if (!string.IsNullOrWhiteSpace(config.shopUnlock))
                {
                    _shopUnlock = config.shopUnlock;
                }

                var data = new ExchangeData()
                {
                    Id = config.id,
                    Item = config.item,
                    Price = config.buyNeedDebris,
                    Limit = config.limitTimes,
                    Unlock = config.unlockNeedDebris
                };
                _dataList.add(data);
            }
        }
        _model.sScroll.setDataList(_dataList);
    }

    /// <summary>
    /// index is the grid slot being drawn and dataIndex is the position in _dataList. Grids are
    /// reused, so every visual part is set again on each call.
    /// </summary>
    void RefreshListItem(int index, int dataIndex)
    {
        var item = _model.sScroll.getGrid(index);
        var data = _dataList.get(dataIndex);

        new src.game.view.tool.ItemCommonShowTool(item.itemCommon2,
            src.game.view.tool.CommonTextPosition.UP,
            true, true).itemData(hme.hbag.createItem(data.Item.key, data.Item.value));

        // A Limit of 0 or less means no purchase cap, and the label is left empty. Otherwise it
        // reads bought/limit, for example "2/5".
        if (data.Limit > 0)
        {
            int times = hme.debrisExchangeShop.getItemBuyTimes(funcId, data.Id);
            item.Text_limit.setString($"{times}/{data.Limit}");
        }
        else
        {
            item.Text_limit.setString("");
        }

        item.Button_buy.setTextString(GTextEnum.FragShop_exchange);
        if (!string.IsNullOrWhiteSpace(_debrisIcon))
        {
            item.Image_debris.load(_debrisIcon);
        }
        item.Text_debris.setString($"x{data.Price}");
        // Affordability compares held debris with the price of one unit. The click handler
        // captures this value when the row is drawn, so rows must be redrawn after debris changes,
        // which OnExchange does.
        bool enough = _currentDebris >= data.Price;
        // Dividing by 255 turns the 0–255 components into a brown tone. Red marks a price the
        // player cannot pay.
        item.Text_debris.text.color = enough ? new Color(136, 58, 12, 255) / 255f : Color.red;
        GGameUtils.setGrayButton(item.Button_buy, !enough, true);

        item.Button_buy.click = () =>
        {
            if (!enough)
            {
                HGameUI.getTips().showText(_fragNotEnough ?? "");
                return;
            }
            ShowExchange(data);
        };

        // Every optional part is hidden first, and then exactly one of the four states below turns
        // on its own set. This clears whatever a reused grid showed for another row.
        item.Button_buy.setActive(false);
        item.Image_debris.setActive(false);
        item.Text_debris.setActive(false);
        item.Image_mask.setActive(false);
        item.Image_receive.setActive(false);
        item.Text_disable.setActive(false);

        // State one: not every tier is complete yet. Price and button are shown, but the button is
        // grayed and the row sits under the mask.
        if (!_isAllComplete)
        {
            item.Button_buy.setActive(true);
            item.Image_debris.setActive(true);
            item.Text_debris.setActive(true);

            item.Image_mask.setActive(true);
            GGameUtils.setGrayButton(item.Button_buy, true, false);
            return;
        }

        // State two: cumulative debris is below the row's Unlock amount. The price and a lock text
        // formatted with Unlock are shown with no button, for example a total of 80 against an
        // Unlock of 100.
        if (_totalDebris < data.Unlock)
        {
            item.Image_debris.setActive(true);
            item.Text_debris.setActive(true);
            item.Image_mask.setActive(true);
            item.Text_disable.setActive(true);
            item.Text_disable.setString(string.Format(_unlockConditions, data.Unlock));
            return;
        }

        int hasBuyTimes = hme.debrisExchangeShop.getItemBuyTimes(funcId, data.Id);
        // State three: a capped row has reached its limit, so it shows the mask and the received
        // mark.
        if (data.Limit > 0 && hasBuyTimes >= data.Limit)
        {
            item.Image_mask.setActive(true);
            item.Image_receive.setActive(true);
            return;
        }

        // State four: the row can be bought, so only the button and the price are shown.
        item.Button_buy.setActive(true);
        item.Image_debris.setActive(true);
        item.Text_debris.setActive(true);
    }

    /// <summary>
    /// 打开兑换窗口
    /// </summary>
    /// <param name="data"></param>
    void ShowExchange(ExchangeData data)
    {
        if (data == null)
        {
            return;
        }
        _model.exchange.setActive(true);
        // Must be set before the OnValueChange call below, because that method and
        // LimitExchangeNum return early while _currencyData is null.
        _currencyData = data;

        _model.Text_exchangeName.setString(GTextEnum.FragShop_exchangeNum);
        if (!string.IsNullOrWhiteSpace(_debrisIcon))
        {
            _model.Image_exchangeDebris.load(_debrisIcon);
        }
        _model.Text_exchangeDebris.setString($"x{data.Price}");

        // The maximum is the number of whole units the current debris affords, capped by the
        // remaining purchases. For example, 250 debris at price 60 gives 4, and a limit of 5 with
        // 3 already bought lowers that to 2.
        long max = _currentDebris / data.Price;
        if (data.Limit > 0)
        {
            int times = hme.debrisExchangeShop.getItemBuyTimes(funcId, data.Id);
            if (data.Limit - times < max)
            {
                max = data.Limit - times;
            }
        }
        // The popup starts at a count of 1. OnValueChange is then called directly so the count
        // text, the cost and the button states match the new row.
        _model.Slider.value = 1f;
        _model.Slider.slider.maxValue = max;
        OnValueChange(1f);

        // The max button uses the maximum computed when the popup opened.
        _model.Button_max.click = () => { SetExchangeNum((int)max); };
        _model.Button_add.click = () => { SetExchangeNum(_currentExchangeNum + 1); };
        _model.Button_minus.click = () => { SetExchangeNum(_currentExchangeNum - 1); };
        // On confirm, the handler checks the click cooldown and the connection. It then rereads
        // the live debris and compares it with count times price, for example 3 units at 60
        // needing 180.
        _model.Button_yes.click = () =>
        {
            if (!checkBtnClickCDOnLine())
            {
                return;
            }

            if (!hme.hsystem.checkOnline(true))
            {
                return;
            }

            if (hme.debrisExchangeShop.getCurrentDebris(funcId) < _currentExchangeNum * _currencyData.Price)
            {
                HGameUI.getTips().showText(_fragNotEnough ?? "");
                return;
            }
            // This handler leaves the popup open. OnExchange is the method that hides it.
            hme.debrisExchangeShop.buy(data.Id, _currentExchangeNum);
        };
    }

    /// <summary>
    /// 滑动条值改变
    /// </summary>
    /// <param name="value"></param>
    void OnValueChange(float value)
    {
        if (_currencyData == null)
        {
            return;
        }

        var data = _currencyData;
        // The slider's float value is truncated to a whole count before it is clamped.
        _currentExchangeNum = (int)value;

        LimitExchangeNum();

        long max = _currentDebris / data.Price;
        if (data.Limit > 0)
        {
            int times = hme.debrisExchangeShop.getItemBuyTimes(funcId, data.Id);
            if (data.Limit - times < max)
            {
                max = data.Limit - times;
            }
        }

        // Shown as chosen/max, for example "2/4".
        _model.Text_exchangeNum.setString($"{_currentExchangeNum}/{max}");

        // Shows the total cost, for example 2 units at 60 show 120.
        _model.Text_exchangeDebris.setString($"{_currentExchangeNum * data.Price}");
    }

    void SetExchangeNum(int num)
    {
        _currentExchangeNum = num;
        LimitExchangeNum();
        // Writes the clamped count back so the slider follows the button presses.
        _model.Slider.value = _currentExchangeNum;
    }

    /// <summary>
    /// Clamps the count to at least 1 and then to at most the maximum. When the maximum is 0, the
    /// first clamp gives 1 and the second gives 0. It then grays minus at a count of 1 or less, and
    /// grays add and max once the count reaches the maximum.
    /// </summary>
    void LimitExchangeNum()
    {
        if (_currencyData == null)
        {
            return;
        }
        var data = _currencyData;

        if (_currentExchangeNum < 1)
        {
            _currentExchangeNum = 1;
            _model.Slider.value = _currentExchangeNum;
        }

        long max = _currentDebris / data.Price;
        if (data.Limit > 0)
        {
            int times = hme.debrisExchangeShop.getItemBuyTimes(funcId, data.Id);
            if (data.Limit - times < max)
            {
                max = data.Limit - times;
            }
        }

        if (_currentExchangeNum > max)
        {
            _currentExchangeNum = (int)max;
            _model.Slider.value = _currentExchangeNum;
        }

        if (_currentExchangeNum <= 1)
        {
            _model.Button_minus.button.enabled = false;
            GGameUtils.turnGray(_model.Button_minus.gameObject);
        }
        else
        {
            _model.Button_minus.button.enabled = true;
            GGameUtils.removeMaterial(_model.Button_minus.gameObject);
        }

        if (_currentExchangeNum >= max)
        {
            _model.Button_add.button.enabled = false;
            GGameUtils.turnGray(_model.Button_add.gameObject);

            _model.Button_max.button.enabled = false;
            GGameUtils.turnGray(_model.Button_max.gameObject);
        }
        else
        {
            _model.Button_add.button.enabled = true;
            GGameUtils.removeMaterial(_model.Button_add.gameObject);

            _model.Button_max.button.enabled = true;
            GGameUtils.removeMaterial(_model.Button_max.gameObject);
        }
    }

    /// <summary>
    /// Ignored unless the panel is shown and initialised. It shows the gained item, closes the
    /// popup, rereads held debris and redraws the rows so affordability and buy counts update.
    /// _totalDebris and _isAllComplete are not reread here.
    /// </summary>
    public void OnExchange(int productId, int num)
    {
        if (!isShowAndInited)
        {
            return;
        }

        var config = GDebrisExchangeShopConfig.getG(productId);
        if (config == null)
        {
            return;
        }

        HGameUI.awesomeItem.show(hme.hbag.createItem(config.item.key, config.item.value));
        _model.exchange.setActive(false);
        _currentDebris = hme.debrisExchangeShop.getCurrentDebris(funcId);
        _model.sScroll.setDataList(_dataList);

        int activityId = GActivityConfig.getIDByFunctionID(funcId);
        // Logs the exchange with the activity, the item key and value, and the debris left.
        EventLog evt = EventTracker.Instance().Add("activity_id", activityId)
            .Add("reward_item", $"{config.item.key}:{config.item.value}")
            .Add("token_left", _currentDebris);
        evt.LogEvent("exchange_shop_exchange");
    }

    /// <summary>
    /// 尝试打开碎片商店
    /// </summary>
    /// <param name="funcId"></param>
    public static void ClickShopButton(int funcId)
    {
        // Non-positive function ids are ignored.
        if (funcId <= 0)
        {
            return;
        }
        HGameUI.debrisExchangeShop.show(funcId);
    }

    /// <summary>
    /// 检查碎片商店按钮是否显示
    /// </summary>
    /// <param name="funcId"></param>
    /// <param name="button"></param>
    public static void CheckShopButton(int funcId, UIElement_debrisExchangeShopBtn button, bool isEnterAutoOpen = true, Action callback = null)
    {
        // The button is hidden first and only shown when the function's activity can be joined and
        // at least one config has this funId. The callback is invoked on every path, either right
        // away or, when the shop auto-opens, as the shop's hide-over callback. Auto-open needs
        // isEnterAutoOpen and every tier complete.
        if (button == null)
        {
            callback?.Invoke();
            return;
        }

        button.setActive(false);

        if (funcId <= 0)
        {
            callback?.Invoke();
            return;
        }

        int activityId = GActivityConfig.getIDByFunctionID(funcId);
        if (activityId <= 0)
        {
            callback?.Invoke();
            return;
        }

        if (!HGameC.player.hactivity.checkCanJoinActivityForG(activityId))
        {
            callback?.Invoke();
            return;
        }

        var dic = GDebrisExchangeShopConfig.getGDic();
        if (dic == null)
        {
            callback?.Invoke();
            return;
        }

        bool any = dic.Any(c => c.funId == funcId);
        button.setActive(any);
        if (!any)
        {
            callback?.Invoke();
            return;
        }

        string icon = HGameC.player.debrisExchangeShop.getCurrencyIcon(funcId);
        if (!string.IsNullOrWhiteSpace(icon))
        {
            button.Image_debris.load(icon);
        }

        if (!isEnterAutoOpen)
        {
            callback?.Invoke();
            return;
        }

        if (HGameC.player.debrisExchangeShop.allCompleteByFunc(funcId))
        {
            // The callback is registered before show, so it runs when this auto-opened shop is
            // hidden instead of running now.
            HGameUI.debrisExchangeShop.setHideOverCall(callback);
            HGameUI.debrisExchangeShop.show(funcId);
            return;
        }

        callback?.Invoke();
    }

    protected override void onExit()
    {
        base.onExit();
    }

    /// <summary>
    /// 兑换数据
    /// </summary>
    class ExchangeData
    {
        /// <summary>
        /// Holds one row of the shop. Item's key and value are passed to createItem as item id and
        /// amount. Price is the debris per unit, Limit is the purchase cap (0 or less means none),
        /// and Unlock is the cumulative debris a row needs.
        /// </summary>
        public int Id;
        public DIntData Item;
        public int Price;
        public int Limit;
        public int Unlock;
    }
}
