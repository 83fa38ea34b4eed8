/*
 * Shows a purchase popup for an NPC branch-story chapter package, opened with a chapter id and a
 * flag that controls close confirmation. ShowPackage walks from the package config to its
 * operations activity and fills in the price, star count, discount and picture. It returns early
 * with a log if any link is missing, or if the offer has reached its purchase limit or is still in
 * cooldown. Buying uses the function id stored by ShowPackage together with the activity's first
 * show id, and player event 450 closes the popup.
 */
using System;
using ShineEngine;
using Tripeaks.Utils;
using UnityEngine;

public class HNpcStoryPackageUI : HGameUIBase
{

    private UIModel_npcStoryPackageUI _model;

    private int _operationActivityFunctionId;

    private readonly TimePassData _passData = TimePassData.createForOver(1000); //弹框对话购买处理

    private bool _isShowCloseTips;

    public HPlayer hme = HGameC.player;
    protected override UIModel createModel()
    {
        return _model = new UIModel_npcStoryPackageUI();
    }

    protected override void registLogics()
    {
        base.registLogics();
    }

    protected override void init()
    {
        base.init();
        _model.Button_packageClose.click = BtnPackageClose;
        _model.Button_buy.click = BtnBuyPackage;
        registPlayerEventListener(450, OnFuncRefreshOperationsActivity1);
    }

    protected override void dispose()
    {
        base.dispose();
    }

    protected override void onEnter()
    {
        base.onEnter();
        int chapterId = (int)_showArgs[0];
        // When true, buying keeps the popup open and closing asks for confirmation. When false,
        // both close it at once.
        _isShowCloseTips = (bool)_showArgs[1];
        ShowPackage(chapterId);
    }

    protected override void onExit()
    {
        base.onExit();
    }
    
    private void OnFuncRefreshOperationsActivity1()
    {
        hide();
    }

    private void ShowPackage(int chapterId)
    {
        var packageCofing = GNPCBranchPackageConfig.getG(chapterId);
        if (packageCofing == null)
        {
            Ctrl.log($"NPCBranchPackageConfig不存在，id {chapterId}");
            return;
        }

        if (packageCofing.functionId <= 0)
        {
            Ctrl.log($"NPCBranchPackageConfig未配置functionId，id {chapterId}");
            return;
        }

        var operationToolData = HGameC.player.hfunc.getOperationsActivity1Tool(packageCofing.functionId).GetActivityData();
        if (operationToolData == null)
        {
            Ctrl.errorLog($"支线剧情礼包配置错误，id {chapterId}");
            return;
        }

        if (operationToolData.showIDList.Count <= 0)
        {
            Ctrl.errorLog($"支线剧情礼包OperationActivity配置错误，id {chapterId}");
            return;
        }

        // Stored only after the config checks above pass, and BtnBuyPackage relies on it.
        _operationActivityFunctionId = packageCofing.functionId;
        GOperationsActivity1Config operationConfig = GOperationsActivity1Config.getG(operationToolData.showIDList[0]);
        // Purchase limits are checked only when the activity already has child data for the first
        // show id.
        if (operationToolData.datDic.contains(operationToolData.showIDList[0]))
        {
            OperationsActivity1ChildToolData childToolData =
                operationToolData.datDic.get(operationToolData.showIDList[0]);
            // A limitTimes of -1 means there is no purchase cap.
            if (operationConfig.limitTimes != -1 &&
                childToolData.buyTimes >= operationConfig.limitTimes)
            {
                Ctrl.log($"支线剧情礼包达到限购次数，id {chapterId}");
                return;
            }

            // buyCD is in seconds and is converted to milliseconds. For example, with buyCD 3600
            // and a last purchase at T, the popup is blocked until T + 3,600,000 ms.
            if (operationConfig.buyCD != -1 &&
                childToolData.lastBuyTime +
                TimeUtils.secondToMillisecond(operationConfig.buyCD) > DateControl.getTimeMillis())
            {
                Ctrl.log($"支线剧情礼包在CD中，id {chapterId}");
                return;
            }
        }


        GRmbShopConfig rmbShopConfig = GRmbShopConfig.getG(operationConfig.productId);

        float price = OsUtil.Price(rmbShopConfig.id);
        _model.Text_price.setString(string.Format("${0}", price));
        FbEventLog.Instance.log_view_content(operationConfig.productId);
        RewardConfig rewardConfig = RewardConfig.get(rmbShopConfig.rewardID);
        // The star count comes from the reward entry whose key is the item bound to currency 10.
        // If no entry matches, the texts after this loop are left unset.
        int starId = ((CurrencyConfig)GCurrencyConfig.getG(10)).bindItemID;
        bool isFind = false;
        foreach (var item in rewardConfig.items)
        {
            if (item.key == starId)
            {
                isFind = true;
                _model.Text_starNum.setString(string.Format("x{0}", item.value));
                break;
            }
        }

        if (!isFind)
        {
            Ctrl.errorLog($"支线剧情礼包未配置四叶草，id {chapterId}");
            return;
        }

        // Discount is a fraction: 0.3 becomes 30.0 and shows as -30%. Rounding keeps a value such
        // as 0.2999 at 30 rather than truncating it to 29.
        _model.Text_extra.setString(string.Format("-{0}%", (int)Math.Round(operationConfig.discount * 100)));
        _model.Text_package.setString(GTextEnum.NpcPackage_content);
        _model.Text_packageTime.setString(GTextEnum.NpcPackage_tips);
        _model.Image_people.load(packageCofing.npcPath);
    }

    private void BtnBuyPackage()
    {
        // Buying only proceeds when _passData reports isOver, and it then restarts the timer, so
        // taps that arrive before it is over are ignored.
        if (!_passData.isOver())
        {
            return;
        }

        _passData.reStart();
        
        OperationsActivity1Tool operationTool = HGameC.player.hfunc.getOperationsActivity1Tool(_operationActivityFunctionId);
        OperationsActivity1ToolData operationToolData = operationTool.GetActivityData();
        // Buys the first show id, which is the same entry that ShowPackage displayed.
        operationTool.buyOnce(operationToolData.showIDList[0], null);
        if (!_isShowCloseTips)
        {
            hide();
        }
    }
    

    private void BtnPackageClose()
    {
        // Confirming the alert hides the popup, while cancelling keeps it open.
        if (_isShowCloseTips)
        {
            HGameUI.alert2.showAlert2("", GTextEnum.NpcPackage_closeTips, GTextEnum.Ok, () =>
            {
                hide();
            }, () => { }, GTextEnum.Cancel);
            
        }
        else
        {
            hide();
        }
    }
}
