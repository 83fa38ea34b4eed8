/*
 * Runs the gift-pack window, where each gift pack on offer gets its own tab on the left and its
 * own panel logic on the right. At registration every panel logic is added, and init maps function
 * ids to those logics. Each entry into the window, daily reset or refresh event calls
 * refreshViewData. That method turns the player's gift-pack function list into giftPackDataList
 * (with countdowns), sorts it and rebuilds the tabs so that tab child i, list entry i and the
 * logic added i-th line up. A one-second interval then counts the timers down and rebuilds the
 * whole view when one of them runs out.
 */
using System;
using ShineEngine;
using TriPeaks.Global;
using Tripeaks.Framework.Utility;
using Tripeaks.Utils;
using UnityEngine;
using UnityEngine.UI;

public class HGiftPackGroupUI : HGameUIBase
{
    /// <summary>
    /// Function ids matched against the gift-pack function list. FreeAdNoOfflineTimeFunctionId is
    /// only used in onEnter, where it is turned back into "no preselected tab".
    /// </summary>
    private const int FreeAdFunctionId = 747;
    private const int FreeAdNoOfflineTimeFunctionId = 471;
    private const int GrowthFundFunctionId = 250;
    private const int SummerBundleFunctionId = 79;
    private const int WorldBundleFunctionId = 77;
    private const int WelcomeBackFunctionId = 690;
    /// <summary>
    /// Player event id that init binds to RefreshGrowthFundState, so the growth-fund tab hides its
    /// timer without a full rebuild.
    /// </summary>
    private const int RefreshGrowthFundEventId = 404;

    public HPlayer hme = HGameC.player;
    private UIModel_giftPackGroupUI _model;
    /// <summary>
    /// Each panel logic is created once per window instance and registered in registLogics. Its id
    /// is what getLogic matches against HUILogicConfig.id when init builds funcLogicMap.
    /// </summary>
    private HGiftPackGroupGiftPackage1UILogic giftPackage1 = HGiftPackGroupGiftPackage1UILogic.create();
    private HGiftPackGroupGiftPackage2UILogic giftPackage2 = HGiftPackGroupGiftPackage2UILogic.create();
    private HGiftPackGroupGiftPackage3UILogic giftPackage3 = HGiftPackGroupGiftPackage3UILogic.create();
    private HGiftPackGroupGrowthFundUILogic growthFund = HGiftPackGroupGrowthFundUILogic.create();
    private HGiftPackGroupGiftPackage4UILogic giftPackage4 = HGiftPackGroupGiftPackage4UILogic.create();
    private HGiftPackGroupGiftBagUILogic giftBag = HGiftPackGroupGiftBagUILogic.create();
    private HGiftPackGroupFailBundleUILogic failBundle = HGiftPackGroupFailBundleUILogic.create();
    private HGiftPackGroupAutoBundleUILogic autoBundle = HGiftPackGroupAutoBundleUILogic.create();
    private HGiftPackGroupGiftPackage4SummerUILogic summerBundle = HGiftPackGroupGiftPackage4SummerUILogic.create();
    private HGiftPackGroupGiftPackage4WorldUILogic worldBundle = HGiftPackGroupGiftPackage4WorldUILogic.create();
    private HGiftPackGroupWelcomeBackUILogic welcomeBack = HGiftPackGroupWelcomeBackUILogic.create();
    private HGiftPackGroupFreeAdUILogic freeAd = HGiftPackGroupFreeAdUILogic.create();

    public HGiftPackGroupAutoBundleUILogic getAutoBundle()
    {
        return autoBundle;
    }

    protected override ShineEngine.UIModel createModel()
    {
        // The model is kept so getModel can hand it to the panel logics; the welcome-back logic,
        // for one, parents its model object under this model's welcomeBack node.
        return _model = new UIModel_giftPackGroupUI();
    }

    public UIModel_giftPackGroupUI getModel()
    {
        return _model;
    }

    protected override void registLogics()
    {
        // The logics must be registered here, before init runs, because init looks them up through
        // getLogics() to fill funcLogicMap.
        base.registLogics();
        addLogic(giftPackage1);
        addLogic(giftPackage2);
        addLogic(giftPackage3);
        addLogic(growthFund);
        addLogic(giftPackage4);
        addLogic(giftBag);
        addLogic(failBundle);
        addLogic(autoBundle);
        addLogic(summerBundle);
        addLogic(worldBundle);
        addLogic(welcomeBack);
        addLogic(freeAd);
    }

    protected override void init()
    {
        base.init();
        registPlayerEventListener(PlayerEventKeyWord.ROLE_RefreshCurrency, RefreshCurrency);
        registPlayerEventListener(PlayerEventKeyWord.OperationsActivity1_close_GiftPackGroup, onRefreshGiftPackGroup);
        registPlayerEventListener(PlayerEventKeyWord.REFRESH_ZONE_DAILY, OnZoneDaily);
        registPlayerEventListener(RefreshGrowthFundEventId, RefreshGrowthFundState);
        // The close button, and the background via PointerBehaviour, both go through Close, so the
        // outer activity scroll is refreshed whichever is used.
        _model.Button_close.click = Close;
        _model.Button_gold.click = OnGoldClick;
        _model.Button_star.click = OnStarClick;
        _model.bg_click.gameObject.AddComponent<PointerBehaviour>().onClick = Close;
        // For each config, every activity's function id and every listed function id map to the
        // logic whose id equals config.id. A later put on the same key replaces the earlier one,
        // and getLogic returns null when no logic has that id.
        foreach (HUILogicConfig config in HUILogicConfig.getHDic())
        {
            if (config != null)
            {
                for (int j = 0; j < config.activityIDs.Length; j++)
                {
                    funcLogicMap.put(GActivityConfig.getG(config.activityIDs[j]).functionID, getLogic(config.id));
                }

                for (int j = 0; j < config.functionIDs.Length; j++)
                {
                    funcLogicMap.put(config.functionIDs[j], getLogic(config.id));
                }
            }
        }

        // Both masks are enabled in onEnter and disabled 300 ms after the enter animation
        // finishes.
        _scrollViewMask = _model.ScrollView.gameObject.GetComponentInParent<RectMask2D>();
        _groupRootMask = _model.giftPackGroupRoot.gameObject.GetComponentInParent<RectMask2D>();
    }

    private void OnZoneDaily()
    {
        // A daily reset rebuilds with no preselected id, so the first sorted tab becomes the
        // selected one.
        refreshViewData();
    }

    protected override void dispose()
    {
        base.dispose();
        _uiTabLogicTool.dispose();
        _scrollViewMask = null;
        _groupRootMask = null;
    }

    protected override void onEnter()
    {
        base.onEnter();
        // Resetting freeAdFun makes the first refresh after entry read the free-ad id from the
        // current list again, instead of re-adding one remembered from an earlier visit.
        freeAdFun = 0;
        // Stays true until onEnterAniComplete; makeArgsFunc passes it to each tab's logic, so
        // panels opened during the enter animation get true as their second show argument.
        _delayShowPackageEff = true;
        InitScrollViewAndPackGroupPos();
        int fID = -1;

        if (_showArgs != null && _showArgs.Length > 0)
        {
            // The first show argument, if any, is the function id whose tab should open; the
            // no-offline-time free-ad id is mapped to -1 so the first tab opens instead.
            fID = (int)_showArgs[0];
            if (fID == FreeAdNoOfflineTimeFunctionId)
            {
                fID = -1;
            }
        }

        refreshViewData(fID);
        RefreshCoinText();
        RefreshStarText();
        // Any running interval is cleared before a new one starts, so repeated entries do not
        // stack tick handlers.
        ClearTime();
        m_timeIndex = setInterval(RefreshTime, 1000);
        HGameC.playerUtil.RefDailyInfo(ConstData.OpenGiftPackNum);
    }

    /// <summary>
    /// Once set to the free-ad id, refreshViewData puts that id back into the list whenever the
    /// server list no longer contains it, and selects its tab.
    /// </summary>
    private int freeAdFun = 0;
    private int m_timeIndex = 0;

    private void refreshViewData(int fID = -1)
    {
        // Only the first pass (freeAdFun <= 0) records the free-ad id; later passes re-add it, and
        // point fID at it, when it is missing.
        IntList functionIDs = hme.operationsActivity1.getGiftPackGroupFunctionList();
        if (freeAdFun <= 0)
        {
            for (int i = 0; i < functionIDs.Count; i++)
            {
                if (functionIDs[i] == FreeAdFunctionId)
                {
                    freeAdFun = functionIDs[i];
                }
            }
        }
        else
        {
            bool hasAdGift = false;
            for (int i = 0; i < functionIDs.Count; i++)
            {
                if (functionIDs[i] == FreeAdFunctionId)
                {
                    hasAdGift = true;
                    break;
                }
            }

            if (!hasAdGift)
            {
                functionIDs.add(freeAdFun);
                fID = freeAdFun;
            }
        }

        // The local new-tag state is saved from the full id list, including a re-added free-ad id,
        // before any entry is dropped by sortTime.
        hme.operationsActivity1.saveLocalNewTag(functionIDs);

        // An empty function list closes the window at once, before any tab is built.
        if (functionIDs.Count == 0)
        {
            Close();

            return;
        }

        sortTime(functionIDs);
        // The height comes from the number of entries left after sortTime filters them. For
        // example, 4 entries with a 120-unit cell height give a content height of 480.
        float GroupTotalHeight = giftPackDataList.Count * (_model.label_left.transform.GetComponent<GridLayoutGroup>().cellSize.y);

        _model.scroll_Content.transform.sizeDelta = new Vector2(_model.scroll_Content.transform.sizeDelta.x, GroupTotalHeight);

        // sortTime can drop every entry (welcome-back with no reward id, expired show intervals,
        // missing activity configs), so emptiness is checked again after filtering.
        if (giftPackDataList.Count == 0)
        {
            Close();
            return;
        }

        // The tab tool is rebuilt with exactly giftPackDataList.length() tabs, so child i of
        // label_left, list entry i and the i-th logic added below all refer to the same pack.
        _uiTabLogicTool.dispose();
        _uiTabLogicTool.init(_model.label_left, onToggleClick, makeArgsFunc, true, giftPackDataList.length());

        for (int i = 0; i < giftPackDataList.length(); i++)
        {
            int functionId = giftPackDataList.get(i).functionId;
            initTabUI(giftPackDataList.get(i), _model.label_left.transform.GetChild(i));
            _uiTabLogicTool.addLogic(funcLogicMap.get(functionId));
        }

        // If fID is -1 or not in the list, index stays 0 and the tab with the shortest timer,
        // after sorting, opens.
        int index = 0;
        if (fID != -1)
        {
            for (int j = 0; j < giftPackDataList.Count; j++)
            {
                if (giftPackDataList[j].functionId == fID)
                {
                    index = j;
                    break;
                }
            }
        }

        _uiTabLogicTool.setTabAndOn(index, makeArgsFunc(index));

        // refreshTab runs after setTabAndOn to fix the highlight and title. RefreshGrowthFundState
        // runs last because initTabUI has just switched the growth-fund time labels back on.
        refreshTab(index);
        RefreshGrowthFundState();
    }

    /// <summary>
    /// Rebuilds giftPackDataList from the ids, giving each one a flag for whether it has a timer,
    /// the remaining milliseconds (-1 when it has none) and the display text. Each function type
    /// gets its remaining time from its own source, and some entries are left out.
    /// </summary>
    private void sortTime(IntList functionIDs)
    {
        giftPackDataList.clear();

        for (int i = 0; i < functionIDs.length(); i++)
        {
            FunctionConfig functionConfig = FunctionConfig.get(functionIDs.get(i));

            switch (functionConfig.id)
            {
                case FreeAdFunctionId:
                {
                    PrerogativeGiftData prerogativeGiftData = PrerogativeGiftControl.Instance.GetPrerogativeGiftData(functionConfig.id);

                    // An entry whose close time has already passed is still listed, just without a
                    // timer.
                    if (prerogativeGiftData.config.showTime <= 0)
                    {
                        //现在策划表配置是0不限时
                        giftPackDataList.add(new GiftPackData(functionConfig.id, false, -1, ""));
                        break;
                    }

                    long timeNow = TimeUtil.GetLocalTms();
                    long pTime = prerogativeGiftData.closeTime - timeNow;
                    if (pTime <= 0)
                    {
                        giftPackDataList.add(new GiftPackData(functionConfig.id, false, -1, ""));
                        break;
                    }

                    giftPackDataList.add(new GiftPackData(functionConfig.id, true, pTime, TimeUtils.getDayOrTimeStringByMillis2(pTime, false, true)));
                    break;
                }
                case GrowthFundFunctionId:
                {
                    // Remaining time is the growth-fund event end time minus local time in
                    // milliseconds.
                    long cTime = hme.funEventGroup.getEventEndTime(GrowthFundFunctionId) - TimeUtil.GetLocalTms();
                    giftPackDataList.add(new GiftPackData(functionConfig.id, true, cTime, TimeUtils.getDayOrTimeStringByMillis2(cTime, false, true)));
                    break;
                }
                case SummerBundleFunctionId:
                {
                    giftPackDataList.add(new GiftPackData(functionConfig.id, false, -1, ""));
                    break;
                }
                case WorldBundleFunctionId:
                {
                    // The bundle countdown value is multiplied by 1000 before local milliseconds
                    // are subtracted from it.
                    long worldBundleCountDown = BundleUtil.Instance.NextCountDown() * 1000 - TimeUtil.GetLocalTms();
                    giftPackDataList.add(new GiftPackData(functionConfig.id, true, worldBundleCountDown,
                        TimeUtils.getDayOrTimeStringByMillis2(worldBundleCountDown, false, true)));
                    break;
                }
                case WelcomeBackFunctionId:
                {
                    ReturnRewardData data = hme.hsystem.getHPartData().returnReward;

                    if (data.returnRewardID == 0)
                    {
                        // With no return-reward id the welcome-back pack gets no entry and
                        // therefore no tab.
                        continue;
                    }

                    // Example: giftLastTime 3600 becomes 3,600,000 ms; if giftStartTime was
                    // 1,000,000 ms ago, timeRemain is 2,600,000 ms.
                    long lastTime = GWelcomeBackConfig.getG(data.returnRewardID).giftLastTime * 1000;
                    long showStartTime = data.giftStartTime;
                    long now = DateControl.getTimeMillis();
                    long timeRemain = showStartTime + lastTime - now;
                    giftPackDataList.add(new GiftPackData(functionConfig.id, true, timeRemain, TimeUtils.getDayOrTimeStringByMillis2(timeRemain, false, true)));
                    break;
                }
                default:
                {
                    // Function-event data takes precedence over activity config; an event time of
                    // -1 means no timer, and the tab shows the Forever text.
                    if (hme.funEventGroup.getFunData(functionConfig.id) != null)
                    {
                        long leftTime = hme.funEventGroup.getEventLastTime(functionConfig.id);
                        if (leftTime == -1)
                        {
                            giftPackDataList.add(new GiftPackData(functionConfig.id, false, -1, GTextEnum.Forever));
                        }
                        else
                        {
                            giftPackDataList.add(new GiftPackData(functionConfig.id, true, leftTime, TimeUtils.getDayOrTimeStringByMillis2(leftTime, false, true)));
                        }

                        break;
                    }

                    int functionId = GActivityConfig.getIDByFunctionID(functionConfig.id);
                    // An id with an activity but no config for it is dropped. An id with no
                    // activity at all is listed without a timer.
                    if (functionId > 0)
                    {
                        GActivityConfig config = GActivityConfig.getG(functionId);
                        if (config != null)
                        {
                            OperationShowIntervalItem showItem = hme.hfunc.getOperationsActivity1Tool(functionConfig.id).CheckOperationShowInterval(config);
                            // With a show interval, the entry appears only while CountDownTime is
                            // positive. Without one, the time left is measured to the next end
                            // time of the activity.
                            if (showItem.IsHasShowInterval)
                            {
                                if (showItem.CountDownTime > 0)
                                {
                                    giftPackDataList.add(new GiftPackData(functionConfig.id, true, showItem.CountDownTime, TimeUtils.getDayOrTimeStringByMillis2(showItem.CountDownTime, false, true)));
                                }
                            }
                            else
                            {
                                long left = config.endTimeT.getNextTime() - DateControl.getTimeMillis();
                                giftPackDataList.add(new GiftPackData(functionConfig.id, true, left, TimeUtils.getDayOrTimeStringByMillis2(left, false, true)));
                            }
                        }
                    }
                    else
                    {
                        giftPackDataList.add(new GiftPackData(functionConfig.id, false, -1, ""));
                    }

                    break;
                }
            }
        }

        // Timed entries come first, ordered by remaining time; e.g. timers of 5000, none and 2000
        // ms sort as 2000, 5000, untimed.
        giftPackDataList.sort((A, B) =>
        {
            if (A.haveTime && !B.haveTime)
            {
                return -1;
            }
            else if (!A.haveTime && B.haveTime)
            {
                return 1;
            }
            else if (A.haveTime && B.haveTime)
            {
                return A.countDownTime.CompareTo(B.countDownTime);
            }

            return 0;
        });
    }

    /// <summary>
    /// Fills both the blue and white variants of a tab. The new tag shows only when the pack is
    /// flagged new and its first-viewed flag is not yet set.
    /// </summary>
    private void initTabUI(GiftPackData giftPackData, Transform tabTrans)
    {
        FunctionConfig config = FunctionConfig.get(giftPackData.functionId);

        if (giftPackData.haveTime)
        {
            tabTrans.Find("blue/time").gameObject.SetActive(true);
            tabTrans.Find("white/time").gameObject.SetActive(true);
            tabTrans.Find("blue/time/Text_time").GetComponent<Text>().text = giftPackData.textTime;
            tabTrans.Find("white/time/Text_time").GetComponent<Text>().text = giftPackData.textTime;
        }
        else
        {
            tabTrans.Find("blue/time").gameObject.SetActive(false);
            tabTrans.Find("white/time").gameObject.SetActive(false);
        }

        tabTrans.Find("blue/Text_name").GetComponent<Text>().text = config.showName;
        tabTrans.Find("white/Text_name").GetComponent<Text>().text = config.showName;

        bool showTag = !HGameC.playerSave.getBool(ConstData.GIFT_PACK_NEW_SHOW + giftPackData.functionId.ToString()) && HGameC.playerSave.getBool(ConstData.GIFT_PACK_NEW + giftPackData.functionId.ToString());
        tabTrans.Find("blue/Image_tag").gameObject.SetActive(showTag);
    }

    /// <summary>
    /// One tab's data. countDownTime is in milliseconds and RefreshTime decreases it in place;
    /// untimed entries hold -1.
    /// </summary>
    public class GiftPackData
    {
        public int functionId;
        public bool haveTime;
        public long countDownTime;
        public string textTime;

        public GiftPackData(int functionId, bool haveTime, long countDownTime, string textTime)
        {
            this.functionId = functionId;
            this.haveTime = haveTime;
            this.countDownTime = countDownTime;
            this.textTime = textTime;
        }
    }

    /// <summary>
    /// Index i corresponds to child i of label_left and to the i-th logic added to the tab tool.
    /// </summary>
    private SList<GiftPackData> giftPackDataList = new SList<GiftPackData>();

    /// <summary>
    /// Function id to panel logic, filled once in init; refreshViewData uses it to attach a logic
    /// to each tab.
    /// </summary>
    private IntObjectMap<UILogicBase> funcLogicMap = new IntObjectMap<UILogicBase>();

    /// <summary>
    /// The registered logic whose id is the given HUILogicConfig id, or null.
    /// </summary>
    private UILogicBase getLogic(int id)
    {
        SList<UILogicBase> logics = getLogics();
        for (int i = 0; i < logics.size(); i++)
        {
            if (logics.get(i).id == id)
            {
                return logics.get(i);
            }
        }

        return null;
    }

    /// <summary>
    /// Show arguments for a tab's logic: the function id first, then the delayed-effect flag, read
    /// as _showArgs[0] and _showArgs[1] by the welcome-back logic.
    /// </summary>
    private object[] makeArgsFunc(int index)
    {
        return new object[]
        {
            giftPackDataList[index].functionId, _delayShowPackageEff
        };
    }

    private GUITabLogicTool _uiTabLogicTool = new GUITabLogicTool();

    private void onToggleClick(int index)
    {
        if (!isShow)
        {
            return;
        }

        refreshTab(index);
    }

    /// <summary>
    /// Every tab's blue child is switched on, then the selected tab's blue child is switched off.
    /// The first time a pack is viewed, its first-viewed flag is saved and its new tag hidden.
    /// </summary>
    private void refreshTab(int index)
    {
        if (!isShow)
        {
            return;
        }

        for (int i = 0; i < _model.label_left.transform.childCount; i++)
        {
            _model.label_left.transform.GetChild(i).Find("blue").gameObject.SetActive(true);
        }

        _model.label_left.transform.GetChild(index).Find("blue").gameObject.SetActive(false);

        if (!HGameC.playerSave.getBool(ConstData.GIFT_PACK_NEW_SHOW + giftPackDataList[index].functionId.ToString()))
        {
            HGameC.playerSave.setBool(ConstData.GIFT_PACK_NEW_SHOW + giftPackDataList[index].functionId.ToString(), true);
            _model.label_left.transform.GetChild(index).Find("blue/Image_tag").gameObject.SetActive(false);
        }

        RefreshTitle(index);
    }

    /// <summary>
    /// Each tick takes 1000 ms off every entry whose time is not negative, which skips untimed
    /// entries at -1. The first entry to reach 0 or less triggers a full rebuild and ends the tick.
    /// </summary>
    private void RefreshTime(int delay)
    {
        if (giftPackDataList.length() == 0)
        {
            return;
        }

        for (int i = _model.label_left.transform.childCount - 1; i >= 0; i--)
        {
            if (giftPackDataList.Count > i)
            {
                GiftPackData children = giftPackDataList.get(i);

                if (children != null && children.countDownTime >= 0)
                {
                    children.countDownTime -= 1000;
                    if (children.countDownTime <= 0)
                    {
                        refreshViewData();
                        return;
                    }

                    // The text only updates below two days: 100,000,000 ms divides to 1 and is
                    // shown, while 172,800,000 ms divides to 2 and keeps its earlier text.
                    if (children.countDownTime / (1000 * 60 * 60 * 24) < 2)
                    {
                        _model.label_left.transform.GetChild(i).Find("blue/time/Text_time").GetComponent<Text>().text = TimeUtils.getDayOrTimeStringByMillis2(children.countDownTime, false, true);
                        _model.label_left.transform.GetChild(i).Find("white/time/Text_time").GetComponent<Text>().text = TimeUtils.getDayOrTimeStringByMillis2(children.countDownTime, false, true);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Closes the window and shows the free-ad tip. Once the tip hides, it shows the reward items
    /// of the free-ad shop good, and after those, reopens the group if any gift-pack ids remain.
    /// </summary>
    private void OnRefreshPrerogativeGift(object obj)
    {
        Close();
        HGameUI.freeAdTip.Open(false, FreeAdFunctionId);
        HGameUI.freeAdTip.setHideOverCall(() =>
        {
            GPrerogativeGiftConfig gPrerogativeGiftConfig = GPrerogativeGiftConfig.getG(FreeAdFunctionId);
            if (gPrerogativeGiftConfig != null)
            {
                int rewardId = GRmbShopConfig.getG(gPrerogativeGiftConfig.goodId).rewardID;
                SList<ItemData> items = RewardConfig.get(rewardId).getShowItems().clone();
                HGameUI.awesomeItem.Open2(true, items);

                if (hme.operationsActivity1.getGiftPackGroupFunctionList().Count > 0)
                {
                    HGameUI.awesomeItem.setHideOverCall(() => { HGameUI.giftPackGroup.Open(false); });
                }
            }
        });
    }

    private void onRefreshGiftPackGroup(object obj)
    {
        // The event payload, when present, is the function id of the tab to select.
        int fID = -1;
        if (obj != null)
        {
            fID = (int)obj;
        }

        refreshViewData(fID);
    }

    public void RefreshCurrency(object args)
    {
        // A null payload refreshes both counters; otherwise only the counter for the given
        // currency type is refreshed.
        if (args == null)
        {
            RefreshCoinText();
            RefreshStarText();
        }
        else
        {
            int CurrencyType = (int)args;
            if (CurrencyType == (int)ECurrencyType.Gold)
            {
                RefreshCoinText();
            }
            else if (CurrencyType == (int)ECurrencyType.Star)
            {
                RefreshStarText();
            }
        }
    }

    private void RefreshCoinText()
    {
        _model.Button_gold_text.setString(NumberUtil.SimplifyNumberLength(((Player)hme).role.getCurrency((int)ECurrencyType.Gold)));
    }

    private void RefreshStarText()
    {
        _model.Button_star_text.setString(NumberUtil.SimplifyNumberLength(((Player)hme).role.getCurrency((int)ECurrencyType.Star)));
    }

    private void RefreshGrowthFundState()
    {
        // Once the growth fund is bought its countdown no longer applies, so both time labels on
        // its tab are hidden.
        if (!hme.store.getHPartData().isBuyGrowth)
        {
            return;
        }

        for (int i = 0; i < giftPackDataList.length(); i++)
        {
            if (giftPackDataList[i].functionId == GrowthFundFunctionId)
            {
                _model.label_left.transform.GetChild(i).Find("blue/time").transform.gameObject.SetActive(false);
                _model.label_left.transform.GetChild(i).Find("white/time").transform.gameObject.SetActive(false);
                break;
            }
        }
    }

    private RectMask2D _scrollViewMask;
    private RectMask2D _groupRootMask;
    private bool _delayShowPackageEff;

    public void OnGoldClick()
    {
        // The shop opens only if it is not already among the open windows, and in floating mode
        // when a floating window exists.
        if (!WinManager.Instance.isInWins(HGameUI.shop.id))
        {
            bool isFloat = WinManager.Instance.HaveFloatWindow();
            HGameUI.shop.Open(isFloat, (int)ECurrencyType.Gold);
        }
    }

    private void OnStarClick()
    {
        HGameUI.starDetail.Open(false);
    }

    private void ClearTime()
    {
        if (m_timeIndex > 0)
        {
            clearInterval(m_timeIndex);
        }

        // Set to -1 so a later ClearTime does nothing until setInterval assigns a new index.
        m_timeIndex = -1;
    }

    protected override void onExit()
    {
        base.onExit();
        // Hides the tab logics and stops the countdown interval, so no tick runs while the window
        // is closed.
        _uiTabLogicTool.hide();
        hme.prerogative.SetGiftPurchaseJump(0);
        ClearTime();
    }

    private void InitScrollViewAndPackGroupPos()
    {
        _scrollViewMask.enabled = true;
        _groupRootMask.enabled = true;
    }

    /// <summary>
    /// From here on, tab arguments carry false for the delayed effect. The masks stay on for
    /// another 300 ms before being turned off.
    /// </summary>
    protected override void onEnterAniComplete()
    {
        base.onEnterAniComplete();
        _delayShowPackageEff = false;
        setTimeOut(() =>
        {
            _scrollViewMask.enabled = false;
            _groupRootMask.enabled = false;
        }, 300);
    }

    private void RefreshTitle(int index)
    {
        FunctionConfig functionConfig = FunctionConfig.get(giftPackDataList[index].functionId);
        _model.Text_tltle.setString(functionConfig.showName);
    }

    private void Close()
    {
        // After hiding, the outer game view refreshes its activity scroll.
        hide();
        HGameUI.gameOuter.RefScrollActivity();
    }
}
