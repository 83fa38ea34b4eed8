/*
 * Shows one purchasable gift package from an operations activity and reports when it is opened and
 * bought. A GiftShow overload stores the package function id and title, then calls show(). onEnter
 * then looks up the activity tool and package config and fills in the price, the first reward
 * item, an optional second item and the remaining purchase count, and logs an open event. The buy
 * button is throttled: it requests one purchase and dispatches event 720 with the activity and
 * reward ids. A player event 450 carrying this package's function id hides the panel and logs the
 * buy event, and event 438 simply hides it.
 */
using UnityEngine;
using DG.Tweening;
using ShineEngine;
using System;
using PeltaLor.Analysis;
using src.game.view.tool;
using Tripeaks.Utils;

public class HActivityGiftShowUI : HGameUIBase
{
    private UIModel_activityGiftShowUI _model;
    /// <summary>
    /// Bound once, when the panel object is constructed, to whatever HGameC.player holds at that
    /// moment.
    /// </summary>
    public HPlayer hme = HGameC.player;

    private OperationsActivity1Tool _activity1Tool;

    private GOperationsActivity1Config _operationsActivity1Config;

    /// <summary>
    /// Reset to false on every onEnter and set to true when the refresh event names this package.
    /// </summary>
    private bool _hasReward;

    CardSceneBase _scene;

    private CanvasGroup _gpCdCanvasGroup;

    /// <summary>
    /// Stays -1 until onEnter reads rewardID from the shop config; it is then passed along in the
    /// buy-click dispatch.
    /// </summary>
    private int _rewardID = -1;

    /// <summary>
    /// Read on enter from the exchange shop for _acFunctionId, so the open and buy events log the
    /// same token amount.
    /// </summary>
    private long _totalToken;

    /// <summary>
    /// Only the second GiftShow overload assigns this, so the first overload keeps whatever value
    /// an earlier call left.
    /// </summary>
    private int _acFunctionId;
    private int _packageFunctionId;
    private string _title;
    private int[] _giftFunctionIds;

    /// <summary>
    /// Throttle for the buy button: OnBtnBuyClick proceeds only once isOver() is true and then
    /// restarts the timer.
    /// </summary>
    private TimePassData _clickTimePassData = TimePassData.createForOver(100);

    protected override UIModel createModel()
    {
        return _model = new UIModel_activityGiftShowUI();
    }

    protected override void registLogics()
    {
        base.registLogics();
    }

    protected override void init()
    {
        base.init();
        registPlayerEventListener(450, OnRefreshOperationActivity);
        registPlayerEventListener(438, OnDaily);
        _scene = HGameC.card.GetCardSceneBase();
        _model.btnClose.click = OnBtnCloseClick;
        _model.btnBuy.click = OnBtnBuyClick;
        // Remembers the price text's layout position, because the free-claim layout moves it to x
        // 0 and later paid layouts must restore it.
        _normalPosition = _model.txtCostNum.transform.localPosition;
    }

    protected override void dispose()
    {
        base.dispose();
    }
    private void OnDaily()
    {
        hide();
    }

    public void GiftShow(int activityId, int[] giftFunctionIds, string title)
    {
        int packageFunctionId = hme.operationsActivity1.GetGiftFunctionId(activityId, giftFunctionIds);
        // These fields are overwritten before the buyability check, so a rejected call still
        // replaces the previous package id and title.
        _packageFunctionId = packageFunctionId;
        _title = title;
        // When the package cannot be bought, show() is never called and the panel stays hidden.
        if (!hme.operationsActivity1.CheckSingleCanBuy(_packageFunctionId))
        {
            return;
        }

        show();
    }

    public void GiftShow(int packageFunctionId, int acFunctionId, string title)
    {
        _acFunctionId = acFunctionId;
        _packageFunctionId = packageFunctionId;
        _title = title;
        show();
    }

    protected override void onEnter()
    {
        base.onEnter();
        _activity1Tool = hme.hfunc.getOperationsActivity1Tool(_packageFunctionId);
        // Without a tool the rest of the setup is skipped, and OnBtnBuyClick also refuses to act
        // while _activity1Tool is null.
        if (_activity1Tool == null)
        {
            return;
        }

        _operationsActivity1Config = hme.operationsActivity1.GetSingleConfig(_packageFunctionId);

        Ctrl.localLog($"礼包信息打印 functionId:{_packageFunctionId} " +
                      $"layer:{_operationsActivity1Config.layer} id:{_operationsActivity1Config.id}");

        int productId = _operationsActivity1Config.productId;

        // A shopCurrencyType of 2 takes the price from the RMB shop config and formats it with
        // OsUtil.Price; any other type uses the coin shop config.
        if (_operationsActivity1Config.shopCurrencyType == 2)
        {
            _model.Image_rmb_left.setActive(true);
            _model.Image_rmb_left.load(GGlobal.dollar_Icon);

            var goods = GRmbShopConfig.getG(productId);
            _model.txtCostNum.transform.localPosition = _normalPosition;
            _model.txtCostNum.setString($"{OsUtil.Price(productId)}");
            _rewardID = goods.rewardID;
            FbEventLog.Instance.log_view_content(productId);
        }
        else
        {
            var goods = GCoinShopConfig.getG(productId);
            _rewardID = goods.rewardID;
            // The second entry of costCurrency is treated as the coin amount.
            var cost = goods.costCurrency[1];
            // A positive cost shows the gold icon and the number. Zero or less hides the icon,
            // centres the text horizontally while keeping its y, and shows the claim label.
            if (cost > 0)
            {
                _model.Image_rmb_left.setActive(true);
                _model.Image_rmb_left.load(GGlobal.gold_Icon);
                _model.txtCostNum.transform.localPosition = _normalPosition;
                _model.txtCostNum.setString($"{cost}");
            }
            else
            {
                _model.Image_rmb_left.setActive(false);
                _model.txtCostNum.transform.localPosition = new Vector3(0, _normalPosition.y);
                _model.txtCostNum.setString(GTextEnum.Text_claim);
            }
        }

        _model.txtTitle.setString(_title);

        RewardConfig rewardConfig = RewardConfig.get(_rewardID);
        // The first reward entry is the headline item, shown with its icon and count.
        var itemId = rewardConfig.items[0].key;
        var itemCount = rewardConfig.items[0].value;

        var realItemCount = itemCount;
        // The count is scaled only for shopCurrencyType 2 packages with needDynamicCoin set. For
        // example, 100 coins with a coefficient of 3 display as "x300".
        if (_operationsActivity1Config.shopCurrencyType == 2)
        {
            if (_operationsActivity1Config.needDynamicCoin)
            {
                var numCoefficient = hme.bundle.getNumCoefficient();
                realItemCount = itemCount * numCoefficient;
            }
        }

        var itemConfig = GItemConfig.getG(itemId);
        _model.ImgCoin.load(itemConfig.icon);
        _model.txtCoin.setString($"x{realItemCount}");

        //额外奖励
        if (rewardConfig.items.Length > 1)
        {
            _model.Item2.setActive(true);

            var addItemId = rewardConfig.items[1].key;
            var addItemCount = rewardConfig.items[1].value;
            var addItemConfig = GItemConfig.getG(addItemId);
            _model.imgItem.load(addItemConfig.icon);
            _model.txtItem.setString($"x{addItemCount}");
        }
        else
        {
            _model.Item2.setActive(false);
        }

        var activityInfoById = _activity1Tool.GetActivityInfoById(_operationsActivity1Config.id);
        var maxBuyNum = _operationsActivity1Config.limitTimes;
        var buyTimes = activityInfoById.buyTimes;
        // A limitTimes of zero or less clears the text. Otherwise the remaining count is filled
        // in: a limit of 3 with 1 purchase gives "2" and "3".
        if (maxBuyNum <= 0)
        {
            _model.txtContent.setString(string.Empty);
        }
        else
        {
            _model.txtContent.setString(
    string.Format(GTextEnum.ActivityGiftLimitTimes, $"{maxBuyNum - buyTimes}", $"{maxBuyNum}"));
        }

        _hasReward = false;

        _totalToken = hme.debrisExchangeShop.getTotalCurrency(_acFunctionId);

        // if_coin is true only for currency type 1, so types other than 1 and 2 log false.
        EventTracker.Instance()
                    .Add("function_id", _acFunctionId)
                    .Add("goods_id", _operationsActivity1Config.productId)
                    .Add("if_coin", _operationsActivity1Config.shopCurrencyType == 1)
                    .Add("token_amount", _totalToken)
                    .LogEvent("exchange_shop_package_open");
    }

    Vector2 _normalPosition;

    protected override void onExit()
    {
        base.onExit();
    }

    /// <summary>
    /// Expects the event payload to be a boxed int function id; other packages' refreshes are
    /// ignored.
    /// </summary>
    private void OnRefreshOperationActivity(object obj)
    {
        int functionId = (int)obj;
        if (functionId == _packageFunctionId)
        {
            _hasReward = true;
            hide();

            EventTracker.Instance()
            .Add("function_id", _acFunctionId)
            .Add("goods_id", _operationsActivity1Config.productId)
            .Add("if_coin", _operationsActivity1Config.shopCurrencyType == 1)
            .Add("token_amount", _totalToken)
            .LogEvent("exchange_shop_package_buy");
            // A failure while logging the key purchase for activity 921 is caught and logged, so
            // it cannot escape the event handler after the panel has already hidden.
            try
            {
                if (_acFunctionId == 921)
                {
                    hme.activityBox.LogBuyKey(_acFunctionId, _operationsActivity1Config, 6);
                }
            }
            catch (Exception e)
            {
                Ctrl.localLogError(e);
            }
        }
    }

    private void OnBtnCloseClick()
    {
        hide();
    }

    private void OnBtnBuyClick()
    {
        if (!_clickTimePassData.isOver()) return;
        _clickTimePassData.reStart();
        // The config and tool are only assigned in onEnter, so a click before a complete setup
        // does nothing.
        if (_operationsActivity1Config == null || _activity1Tool == null) return;
        _activity1Tool.buyOnce(_operationsActivity1Config.id, null);
        // The dispatch is sent as soon as the purchase is requested, without waiting for the
        // refresh event that confirms it.
        var dispatchData = new OnActivityGiftShowBuyClickItem();
        dispatchData.AcFunctionId = _acFunctionId;
        dispatchData.RewardId = _rewardID;
        hme.dispatch(720, dispatchData);
    }
}
