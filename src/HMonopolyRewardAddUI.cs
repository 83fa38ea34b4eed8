/*
 * Shows a purchasable gift for operations activity 1005: RushAdd fills the title, the price or
 * sold-out button and up to two reward items, and runs on enter and again after each reconnect
 * event. OnClickAddPay throttles taps with a timer and, once buyOnce calls back, logs the gift ID,
 * price and reward items under the monopolygift_purchase analytics event.
 */
using ShineEngine;
using src.hotfix.logUtils;
using src.game.view.tool;
using Tripeaks.Utils;

/// <summary>
/// 大富豪礼包增加的内容
/// </summary>
public class HMonopolyRewardAddUI : HGameUIBase
{
    /** 玩家 */
    public HPlayer hme = HGameC.player;

    UIModel_monopolyRewardAddUI _model;

    private OperationsActivity1Tool _normalOPToolAdd;
    private GOperationsActivity1Config _normalOPConfigAdd;

    /// <summary>
    /// Tap throttle: a click only goes through once this timer is over, and each accepted click
    /// restarts it.
    /// </summary>
    private TimePassData _clickTimePassData = TimePassData.createForOver(100);

    protected override UIModel createModel()
    {
        return _model = new UIModel_monopolyRewardAddUI();
    }

    protected override void registLogics()
    {
        base.registLogics();
    }

    protected override void init()
    {
        base.init();
        _model.Button_close.click = hide;
        //购买按钮
        _model.addpayBtn.click = OnClickAddPay;
        registPlayerEventListener(GameEventType.connectSuc, RushAdd);
    }

    protected override void dispose()
    {
        base.dispose();
    }

    protected override void onEnter()
    {
        base.onEnter();
        RushAdd();
        // open_type is 0 when the panel opens without arguments and 1 when any argument is passed.
        if (_showArgs == null || _showArgs.Length==0)
        {
            GamePlus.Analysis.EventTracker.Instance().Add("open_type", 0).LogEventThinkData("monopolygift_show");
        }
        else
            GamePlus.Analysis.EventTracker.Instance().Add("open_type", 1).LogEventThinkData("monopolygift_show");
    }

    protected override void onExit()
    {
        base.onExit();
    }

    //刷新礼包显示
    private void RushAdd()
    {
        _model.title.setString(GTextEnum.Fish_gift_add_title);
        _model.dse.setString(GTextEnum.Monopoly_gift_dse);
        _normalOPToolAdd = hme.hfunc.getOperationsActivity1Tool(1005);
        // The panel is left as it was when the activity tool is missing or the config has no
        // positive purchase limit.
        if (_normalOPToolAdd == null)
        {
            return;
        }
        _normalOPConfigAdd = hme.operationsActivity1.GetSingleConfig(1005);
        if (_normalOPConfigAdd.limitTimes <= 0)
        {
            return;
        }
        // Remaining purchases are the config limit minus buyTimes; a limit of 3 with 3 bought
        // gives 0 and a greyed sold-out button.
        int leftCount = _normalOPConfigAdd.limitTimes - _normalOPToolAdd.GetActivityInfoById(_normalOPConfigAdd.id).buyTimes;
        int productID = _normalOPConfigAdd.productId;
        int rewardID = GRmbShopConfig.getG(productID).rewardID;

        if (leftCount <= 0)
        {
            _model.addpayBtn.setTextString(GTextEnum.ThreeClear_soldout);
            GGameUtils.setGrayButton(_model.addpayBtn, true);
        }
        else
        {
            _model.addpayBtn.setTextString("$" + $"{OsUtil.Price(productID)}");
            GGameUtils.setGrayButton(_model.addpayBtn, false, true);
        }

        //礼包
        SList<ItemData> datalist = RewardConfig.get(rewardID).getShowItems();
       
        // The first reward item is always bound; the second slot is shown only when the reward has
        // more than one item, and any further items are not displayed.
        ItemCommonShowTool _fishGoldTool1 = new ItemCommonShowTool(_model.addpay1tem, CommonTextPosition.UP, true,true);
        _fishGoldTool1.itemDataCoefficient(datalist[0],1);
        if (datalist.Count > 1)
        {
            _model.addpay2.setActive(true);
            ItemCommonShowTool _fish2 = new ItemCommonShowTool(_model.addpay2tem, CommonTextPosition.UP, true, true);
            _fish2.itemDataCoefficient(datalist[1],1);
        }
        else
        {
            _model.addpay2.setActive(false);
        }
    }

    //点击购买
    private void OnClickAddPay()
    {
        if (!_clickTimePassData.isOver())
        {
            return;
        }
        _clickTimePassData.reStart();
        _normalOPToolAdd.buyOnce(_normalOPConfigAdd.id, () =>
        {
            // The reward is looked up again from the config at callback time rather than reusing
            // the values from RushAdd.
            int rewardIDadd = GRmbShopConfig.getG(_normalOPConfigAdd.productId).rewardID;
            var rewardItems = ItemLogUtils.GetItemArrayByReward(rewardIDadd);
            var pay_cost = new System.Collections.Generic.List<object>();
            // pay_cost stays an empty list unless the shop currency type is 2, which records the
            // dollar price.
            if (_normalOPConfigAdd.shopCurrencyType == 2)
            {
                pay_cost.Add(new System.Collections.Generic.Dictionary<string, object>()
                {
                    {"currency_type","dollar"},
                    {"item_num",OsUtil.Price(_normalOPConfigAdd.productId)}
                });
            };
            GamePlus.Analysis.EventTracker.Instance().Add("gift_id", _normalOPConfigAdd.id)
                .Add("pay_cost", pay_cost)
                .Add("buy_reward", rewardItems)
                .LogEventThinkData("monopolygift_purchase");
        });
    }
}
