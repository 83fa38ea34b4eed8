/*
 * Fills the welcome-back tab of the gift-pack window with two packs taken from the current
 * welcome-back config, left first and then right. For each pack, SetData finds its operations
 * activity and LoadReward fills the reward slots, price, discount and buy button. Buying goes
 * through the activity tool and is throttled to one attempt per five seconds. Each entry also logs
 * an open event, and the model object is parented under the group window's welcomeBack node.
 */
using System;
using System.Linq;
using PeltaLor.Analysis;
using ShineEngine;
using src.game.view.tool;
using Tripeaks.Utils;
using UnityEngine;
using UnityEngine.UI;

public class HGiftPackGroupWelcomeBackUILogic : HGameUILogicBase
{
    public HPlayer hme = HGameC.player;
    private const int ActivityId = 0;
    private const int FunctionId = 690;
    private const int RefreshGiftPackGroupEventId = 627;
    private int _functionId = FunctionId;
    private const float SwitchButtonTime = 2.0f;
    private int leftFuncId = -1;
    private int rightFuncId = -1;
    private bool delayShowPackageEff = false;
    /// <summary>
    /// Buy throttle: OnClickBuy proceeds only once 5000 ms have passed, then restarts the timer.
    /// </summary>
    readonly TimePassData _passData = TimePassData.createForOver(5 * 1000);
    /// <summary>
    /// Maps each pack's function id to its operations activity id, which SetData fills and
    /// OnClickBuy reads.
    /// </summary>
    private IntIntMap funcIds = new IntIntMap();
    private UIModel_giftPackGroupWelcomeBackUILogic _model;
    private SList<ItemCommonShowTool> _leftTools;
    private SList<ItemCommonShowTool> _rightTools;
    private int _timeIndex;
    private long _currentTime;

    public static HGiftPackGroupWelcomeBackUILogic create()
    {
        HGiftPackGroupWelcomeBackUILogic uiLogic = new HGiftPackGroupWelcomeBackUILogic();
        uiLogic.construct((int)EPopupAssetEnum.GiftPackGroup_WelcomeBack);
        return uiLogic;
    }

    protected override ShineEngine.UIModel createModel()
    {
        return _model = new UIModel_giftPackGroupWelcomeBackUILogic();
    }

    protected override void initModelObject()
    {
        // Parenting happens before base.initModelObject, under the group window's welcomeBack
        // container, with position reset to that container's origin.
        _modelObject.transform.SetParent(HGameUI.giftPackGroup.getModel().welcomeBack.transform, false);
        _modelObject.transform.localPosition = UnityEngine.Vector3.zero;
        base.initModelObject();
    }

    protected override void init()
    {
        base.init();
        // This event re-shows or refreshes the whole gift-pack group rather than only this panel.
        registPlayerEventListener(RefreshGiftPackGroupEventId, OnAwesomeItemUIHide);
    }

    protected override void dispose()
    {
        base.dispose();
    }

    protected override void onEnter()
    {
        base.onEnter();

        // The arguments come from the group window's makeArgsFunc: the function id first, then
        // whether the effects should appear late.
        if (_showArgs.Length > 0)
        {
            _functionId = (int)_showArgs[0];
        }

        delayShowPackageEff = false;
        if (_showArgs.Length > 1)
        {
            delayShowPackageEff = (bool)_showArgs[1];
        }
        funcIds.clear();
        // While effects are delayed, effRoot starts hidden and SetData switches it on 600 ms
        // later.
        _model.effRoot.setActive(!delayShowPackageEff);

        var returnRewardHPartData = hme.hsystem.getHPartData().returnReward;
        var welcomeBackConfig = GWelcomeBackConfig.getG(returnRewardHPartData.returnRewardID);

        // Without a welcome-back config both panels keep whatever they last showed, and nothing is
        // logged or entered.
        if (welcomeBackConfig == null)
        {
            Ctrl.errorLog("找不到welcomeBack数据", returnRewardHPartData.returnRewardID);
            return;
        }

        // giftIDs[0] fills the left panel and giftIDs[1] the right one; OnClickBuy chooses between
        // them through isRight.
        leftFuncId = welcomeBackConfig.giftIDs[0];
        rightFuncId = welcomeBackConfig.giftIDs[1];

        SetData(leftFuncId, false);
        SetData(rightFuncId, true);

        var functionConfig = GFunctionConfig.getG(_functionId);
        _model.Text_title.setText(functionConfig.showTitle);
        _model.Text_sub_title.setText(GTextEnum.WelcomeBack_only_buy_one);

        OpenLog();

        HGameC.playerUtil.EnterFunction(_functionId);
    }

    /// <summary>
    /// Takes the first show id of the pack's activity data. The activity id is recorded before the
    /// currency check, so a pack whose currency type is not 2 is still known to OnClickBuy even
    /// though its rewards and price are not loaded.
    /// </summary>
    private void SetData(int funcId, bool isRight = true)
    {
        var ret = hme.hfunc.getOperationsActivity1Tool(funcId).GetActivityData();
        if (ret == null)
        {
            Ctrl.errorLog("找不到welcomeBack分层数据", funcId);
            return;
        }

        var showId = ret.showIDList[0];
        var operationsActivity1Config = GOperationsActivity1Config.getG(showId);
        if (operationsActivity1Config.id <= 0)
        {
            Ctrl.errorLog("找不到welcomeBack数据2", showId);
            return;
        }

        funcIds.put(funcId, operationsActivity1Config.id);

        if (operationsActivity1Config.shopCurrencyType != 2)
        {
            Ctrl.errorLog("找不到welcomeBack数据3", funcId);
            return;
        }

        var rmbShopConfig = GRmbShopConfig.getG(operationsActivity1Config.productId);
        LoadReward(isRight, rmbShopConfig.rewardID, operationsActivity1Config);
        FbEventLog.Instance.log_view_content(operationsActivity1Config.productId);

        if (delayShowPackageEff)
        {
            // Each SetData call schedules its own timeout, so with delayed effects effRoot is
            // switched on twice, 600 ms after each call.
            setTimeOut(() => { _model.effRoot.setActive(true); }, 600);
        }
    }

    protected override void onExit()
    {
        base.onExit();
        // Clearing the auto-open flag here and in OpenLog means only the entry that auto-opened
        // the panel logs open_type 1.
        HGameC.playerUtil.IsAutoOpenWelcomeBackGiftPack = false;
    }

    private void OnAwesomeItemUIHide()
    {
        HGameUI.giftPackGroup.showOrRefresh();
    }

    private void OnClickBuy(bool isRight = true)
    {
        if (!_passData.isOver())
        {
            return;
        }

        var funcId = isRight ? this.rightFuncId : this.leftFuncId;
        var activityId = this.funcIds[funcId];
        var operationsActivity1Tool = hme.hfunc.getOperationsActivity1Tool(funcId);
        var pData = operationsActivity1Tool.getDataDic().get(activityId);
        var activity1Config = GOperationsActivity1Config.getG(activityId);

        // A limit of -1 means unlimited; otherwise, e.g. limitTimes 1 with buyTimes 1, the click
        // is ignored and the throttle is not restarted.
        if (pData != null && activity1Config.limitTimes != -1 && pData.buyTimes >= activity1Config.limitTimes)
        {
            return;
        }

        _passData.reStart();
        operationsActivity1Tool.buyOnce(activityId, null);
    }

    private void LoadReward(bool isRight, int rightRewardId, GOperationsActivity1Config operationsActivity1Config)
    {
        // A single reward uses the lone slot in reward1. Otherwise the slots under each row of
        // reward are filled in order and spare slots are hidden; e.g. 3 items in two rows of two
        // fill three slots and hide the fourth.
        var model = isRight ? this._model.right : this._model.left;

        var rewardConfig = RewardConfig.get(rightRewardId);

        var rewardIndex = 0;//计算当前奖励下标

        var showItems = rewardConfig.getShowItems();

        if (showItems.Count == 1)
        {
            model.reward.setActive(false);
            model.reward1.setActive(true);
            var itemTrans = model.reward1.transform.GetChild(0);
            int coefficient = hme.operationsActivity1.getNumCoefficient(operationsActivity1Config, showItems[rewardIndex]);
            UIElement_itemCommon2 uiModelItemCommon3 = new UIElement_itemCommon2();
            uiModelItemCommon3.init(itemTrans.gameObject);
            ItemCommonShowTool tool = new ItemCommonShowTool(uiModelItemCommon3, CommonTextPosition.UP, true, false, false);
            tool.itemDataCoefficient(showItems[rewardIndex], coefficient);
            tool.setActive(true);
        }
        else
        {
            //奖励在两个以上
            model.reward.setActive(true);
            model.reward1.setActive(false);
            var rewardCount = model.reward.transform.childCount;
            for (int i = 0; i < rewardCount; i++)
            {
                var item = model.reward.transform.GetChild(i);
                var childCount = item.childCount;
                for (int j = 0; j < childCount; j++)
                {
                    var itemTrans = item.transform.GetChild(j);
                    if (rewardIndex >= showItems.Count)
                    {
                        itemTrans.gameObject.SetActive(false);
                        continue;
                    }

                    int coefficient = hme.operationsActivity1.getNumCoefficient(operationsActivity1Config, showItems[rewardIndex]);
                    UIElement_itemCommon2 uiModelItemCommon3 = new UIElement_itemCommon2();
                    uiModelItemCommon3.init(itemTrans.gameObject);
                    ItemCommonShowTool tool = new ItemCommonShowTool(uiModelItemCommon3, CommonTextPosition.UP, true, false, false);
                    tool.itemDataCoefficient(showItems[rewardIndex], coefficient);
                    tool.setActive(true);
                    rewardIndex++;
                }
            }

            //第三个奖励
            var rewardTransForth = model.reward2;
            if (rewardTransForth != null)
            {
                // reward2 is shown only when there are more than two items, and the rows are
                // realigned afterwards.
                rewardTransForth.gameObject.SetActive(showItems.Count > 2);
                model.reward.transform.GetComponent<VerticalCenterAlignComponent>().AlignLayout();
            }
        }

        var obj = GRmbShopConfig.getG(operationsActivity1Config.productId).id;
        var rmb = OsUtil.Price(obj);
        if (operationsActivity1Config.discount <= 0)
        {
            model.sale_tag.setActive(false);
        }
        else
        {
            model.sale_tag.setActive(true);
            // The discount is a fraction shown as a percentage: 0.25 becomes "-25%".
            model.Text_sale.setText(string.Format("-{0}%", (int)Math.Round(operationsActivity1Config.discount * 100)));
        }

        model.Text_rmb.setText(string.Format("{0}", rmb));
        model.Text_extra.setText(isRight ? GTextEnum.WelcomeBack_extra_right : GTextEnum.WelcomeBack_extra_left);

        // The click handler is replaced on every load and captures isRight, so each button buys
        // its own panel's pack.
        model.Button_buy.click = () => { OnClickBuy(isRight); };
    }

    private void OpenLog()
    {
        bool hasColorWildBuff = false;
        bool hasBlackHoleBuff = false;

        // Only buffs whose expiry time is still later than now count; the two ids in the switch
        // set the two flags that are logged.
        hme.hrole.getHPartData().itemBuffDic.forEach((k, v) =>
        {
            if (v > me.getTimeMillis())
            {
                switch (k)
                {
                    case 110018:
                        hasBlackHoleBuff = true;
                        break;
                    case 110033:
                        hasColorWildBuff = true;
                        break;
                }
            }
        });

        var tracker = EventTracker.Instance();

        tracker.Add("open_type", HGameC.playerUtil.IsAutoOpenWelcomeBackGiftPack ? 1 : 0)
            .Add("color_wild_buff", hasColorWildBuff ? 1 : 0)
            .Add("black_hole_buff", hasBlackHoleBuff ? 1 : 0)
            .LogEvent("welcomeback_giftpack_open");

        HGameC.playerUtil.IsAutoOpenWelcomeBackGiftPack = false;
    }
}
