/*
 * Shows a seven-day gift panel: reward cells in a scroll list plus one big final reward cell, a
 * countdown, and a button to claim today's gift. init copies the configured sub-function ids and
 * holds back the last one as the big reward; SetData maps index 6 back to it. Each cell resolves
 * its activity's first show id to a config and then to a coin or cash shop reward, and
 * SetGreyByDate records the cell that is today's claimable one. OnClickGet buys through that
 * recorded tool, and a one-second CoolDown timer closes the panel when time runs out and refreshes
 * it when the reward day changes.
 */
using hotfix;
using ShineEngine;
using System.Linq;
using GamePlus.Analysis;
using TriPeaks.Global;
using UnityEngine;

public class HSevenDayGiftUI : HGameUIBase
{
    private UIModel_sevenDayGiftUI _model;
    /** 自己*/
    public HPlayer hme=HGameC.player;
    /** 控制体*/
    private GSevenDayGiftConfig config;
    /// <summary>
    /// Ids for the scroll list; init removes the last configured id and keeps it in
    /// bigRewardFuncId.
    /// </summary>
    private SList<int> funcIds = new SList<int>();
    /// <summary>
    /// Cell index that SetData treats as the big reward; its day label reads index + 1, which is 7.
    /// </summary>
    private int bigRewardIndex = 6;
    private int bigRewardFuncId;

    private UIElement_sevenDayRewardItem curElement;
    
    /// <summary>
    /// Claim lock: after reStart, isOver stays false for the 30 * 1000 span. OnChargeResult and
    /// OnAwesomeItemClose set it over early.
    /// </summary>
    private TimePassData buyPassData = TimePassData.createForOver(30 * 1000);
    
    private bool hasReward = false;

    private OperationsActivity1Tool curActivity1Tool = null;
    private GOperationsActivity1Config curOpConfig = null;
    /// <summary>
    /// Index of the cell that SetGreyByDate found to be today and claimable, and -1 until then. It
    /// feeds the logged day (dayIndex + 1) and indexes subFunctionIds in OnAwesomeItemClose.
    /// </summary>
    private int dayIndex = -1;
    private int timerId;
    private bool isAutoRefresh;
    /// <summary>
    /// Last reward day seen by CoolDown; a change triggers showOrRefresh.
    /// </summary>
    private int curRewardDay;
    /// <summary>
    /// Makes OpenLog fire once per opening; Close sets it again.
    /// </summary>
    private bool firstEnter;

    protected override UIModel createModel()
    {
        return _model=new UIModel_sevenDayGiftUI();
    }

    protected override void init()
    {
        base.init();
        registPlayerEventListener(GameEventType.AwesomeItemClose,OnAwesomeItemClose);
        registPlayerEventListener(GameEventType.ChargeResult,OnChargeResult);
        registPlayerEventListener(GameEventType.Daily,OnDaily);
        _model.Button_close.click = Close;
        _model.Button_get.click = OnClickGet;
        _model.left_scrollView.setDataActionWithIndex(SetData);
        config = Singleton<SevenDayGiftControl>.Instance.Config;
        // The config array is copied, so removing the last id leaves config.subFunctionIds
        // untouched. Example: ids a to g leave funcIds a to f and bigRewardFuncId g.
        var list = Enumerable.ToList(config.subFunctionIds);
        funcIds.addAll(list);
        bigRewardFuncId = funcIds.getLast();
        funcIds.remove(funcIds.Count - 1);
        firstEnter = true;
    }

    protected override void onEnter()
    {
        base.onEnter();
        _model.left_scrollView.setDataList(funcIds);
        SetBigReward();
        // Runs at once so the countdown text and red dot are right before the first interval tick.
        CoolDown(0);
        timerId = setInterval(CoolDown, 1000);
        RefreshButtonState();
        if (firstEnter)
        {
            firstEnter = false;
            OpenLog();
        }
    }

    void SetData(UIElement_sevenDayRewardItem element, int index)
    {
        // A list cell at index 6 would also show the big reward, because the index alone decides
        // this.
        int funcId = index == bigRewardIndex ? bigRewardFuncId : funcIds[index];
        element.Text_title.setString(string.Format(GTextEnum.SevenDayGift_day, index + 1));
        var activity1Tool = hme.hfunc.getOperationsActivity1Tool(funcId);
        var activity1Data = activity1Tool.GetActivityData();
        if (activity1Data == null)
        {
            return;
        }

        if (activity1Data.showIDList.Count == 0)
        {
            Ctrl.errorLog("表 OperationsActivity1 配置异常 funcId：" + funcId + " 没有分层数据");
            return;
        }
        // Only the first show id is used.
        int showId = activity1Data.showIDList[0];
        var opConfig = GOperationsActivity1Config.getG(showId);
        if (opConfig == null)
        {
            Ctrl.errorLog("表 OperationsActivity1 配置异常 id：" + showId);
            return;
        }
        int rewardId = 0;
        // shopCurrencyType 1 reads the coin shop and 2 the cash shop; any other value leaves
        // rewardId at 0.
        if (opConfig.shopCurrencyType == 1)
        {
            rewardId = GCoinShopConfig.getG(opConfig.productId).rewardID;
        }
        else if (opConfig.shopCurrencyType == 2)
        {
            rewardId = GRmbShopConfig.getG(opConfig.productId).rewardID;
        }
        SList<ItemData> itemData = RewardConfig.get(rewardId).getShowItems();
        
        // Normal cells show the first item's icon. The big cell shows the config icon, a count
        // equal to item num times the coefficient (for example 50 × 2 = 100), and opens item tips
        // when tapped.
        if (index != bigRewardIndex)
        {
            element.Image_reward.load(itemData[0].config.icon);
        }
        else
        {
            element.Image_reward.load(config.iconPath);
            element.Text_count.setActive(true);
            int num = hme.operationsActivity1.getNumCoefficient(opConfig, itemData[0]);
            element.Text_count.setString((itemData[0].num * num).ToString());
            element.Button_reward.click = () =>
            {
                OnClickItem(itemData, element.gameObject);
            };
        }
        SetGreyByDate(element, index, activity1Tool, opConfig);
    }

    void SetBigReward()
    {
        UIElement_sevenDayRewardItem element = new UIElement_sevenDayRewardItem();
        element.init(_model.bigRewardItem.gameObject);
        SetData(element, bigRewardIndex);
    }

    void OnClickItem(SList<ItemData> itemData, GameObject go)
    {
        HGameUI.itemTips.showTips(this, itemData, go,true,false,"");
    }

    /// <summary>
    /// Checks run in order: click cooldown, online state, the claim lock, then whether anything is
    /// claimable. curActivity1Tool is set only for today's claimable cell and is cleared in
    /// OnAwesomeItemClose.
    /// </summary>
    void OnClickGet()
    {
        /** 检验、判断是否可以点击、操作 */
        if (!checkBtnClickCDOnLine())
        {
            return;
        }
        
        if (!hme.hsystem.checkOnline(true))
        {
            return;
        }

        if (!buyPassData.isOver())
        {
            return;
        }

        if (!Singleton<SevenDayGiftControl>.Instance.HasReward())
        {
            HGameUI.getTips().showText(GTextEnum.SevenDayGift_tips, new  Vector3(), 1200);
            return;
        }

        // The lock restarts and the popup save flag is cleared only inside the buyOnce callback.
        curActivity1Tool.buyOnce(curOpConfig.id, () =>
        {
            GetRewardLog(curOpConfig.productId);
            buyPassData.reStart();
            HGameC.playerSave.setBool(ConstData.SEVEN_DAY_GIFT_WIN_POP, false);
        });
    }

    void SetGrey(UIElement_sevenDayRewardItem element, bool isGray = true)
    {
        GGameUtils.SetGray(element.gameObject, isGray);
    }

    /**
     * 1.当前时间=自己的参与时间  可领取(第几天用于埋点使用)
     * 当前时间<参与时间 不可领取（可理解为次日）
     * 2.当前时间>参与时间，看领没领过，领过就正常，没领过就置灰显示
     */
    void SetGreyByDate(UIElement_sevenDayRewardItem element, int dayIndex, OperationsActivity1Tool activity1Tool, GOperationsActivity1Config opConfig)
    {
        bool hasReward = Singleton<SevenDayGiftControl>.Instance.CheckHasReward(dayIndex);

        bool isToday = Singleton<SevenDayGiftControl>.Instance.CheckIsToday(dayIndex);

        bool isLast = Singleton<SevenDayGiftControl>.Instance.CheckLastTime(dayIndex);

        if (opConfig.shopCurrencyType == 2)
        {
            FbEventLog.Instance.log_view_content(opConfig.productId);
        }

        if (hasReward)
        {
            // The local hasReward shadows the field, so this.hasReward is needed to raise the
            // panel-wide flag. If several cells report today, the last one visited is the one
            // recorded.
            this.hasReward = true;
            if (isToday)
            {
                curActivity1Tool = activity1Tool;
                curOpConfig = opConfig;
                this.dayIndex = dayIndex;
            }

            ShowEffect(element, isToday);
        }
        else
        {
            ShowEffect(element, false);
        }

        // The selection image is hidden only when the cell is both claimable and the last one.
        element.Image_select.setActive(!hasReward || !isLast);
    }
    
    void ShowEffect(UIElement_sevenDayRewardItem element,bool isShow)
    {
        element.effectRoot.setActive(isShow);
    }

    void CoolDown(int index)
    {
        // A non-positive end time closes the panel, but the rest of this method still runs on that
        // tick.
        long time = Singleton<SevenDayGiftControl>.Instance.GetEndTime();
        if (time <= 0)
        {
            Close();
        }

        hasReward = Singleton<SevenDayGiftControl>.Instance.HasReward();
        if (hasReward)
        {
            int curDay = Singleton<SevenDayGiftControl>.Instance.GetRewardDay();
            if (curRewardDay != curDay)
            {
                curRewardDay = curDay;
                showOrRefresh();
            }
        }

        // isAutoRefresh is set after the item popup closes, and forces one refresh once a reward
        // is claimable.
        if (hasReward && isAutoRefresh)
        {
            isAutoRefresh = false;
            showOrRefresh();
        }

        _model.Image_red.setActive(hasReward);
        _model.Text_coolDown.setString(TimeUtils.getDayOrTimeStringByMillis2(time, false, true));
    }

    void OnAwesomeItemClose()
    {
        // Releases the claim lock and marks the claimed day's sub-function. dayIndex must already
        // be set by SetGreyByDate, because -1 would be out of range.
        buyPassData.setOver();
        isAutoRefresh = true;
        curActivity1Tool = null;
        Singleton<SevenDayGiftControl>.Instance.UpdateLocalFuncIdSet(config.subFunctionIds[dayIndex]);
        if (!Singleton<SevenDayGiftControl>.Instance.IsOpen())
        {
            Close();
            return;
        }
        showOrRefresh();
    }
    
    void OnChargeResult()
    {
       buyPassData.setOver();
    }

    void Close()
    {
        hide();
        // Resetting firstEnter makes the next onEnter log an opening again.
        firstEnter = true;
    }
    
    void RefreshButtonState()
    {
        // Grey and red-dot state follow hasReward as last computed by CoolDown or SetGreyByDate.
        _model.Image_red.setActive(hasReward);
        GGameUtils.setGrayButton(_model.Button_get, !hasReward, true);
    }

    protected override void onRefreshLanguage()
    {
        _model.Text_title.setString(GTextEnum.SevenDayGift_title);
        _model.Text_get.setString(GTextEnum.SevenDayGift_get);
    }

    void OnDaily()
    {
        showOrRefresh();
    }
    
    protected override void onExit()
    {
        base.onExit();
    }

    protected override void dispose()
    {
        base.dispose();
        funcIds.clear();
    }
    
    void OpenLog()
    {
        // The logged day is dayIndex + 1, so 0 is logged while no today cell has been found.
        EventTracker.Instance().Add("open_day", dayIndex + 1).LogEvent("sevenDayGiftPackage_open");
    }
    
    void GetRewardLog(int id)
    {
        EventTracker.Instance().Add("open_day", dayIndex + 1).Add("coinshop_id", id).LogEvent("sevenDayGiftPackage_reward");
    }
}
