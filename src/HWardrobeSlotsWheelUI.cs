/*
 * Drives a prize-wheel panel. onEnter reads a function ID from the show arguments, loads that
 * function's slot data and configs, then builds the wheel cells, the milestone gift bar and a
 * countdown to the activity end. A spin goes through onStartClick, which checks the connection,
 * the two click gates and the currency, then asks hme.fruitSlots to start the lottery. The reply
 * arrives as a player event carrying a list of results; each result is animated in turn by a
 * DOTween sequence that walks a highlight around the cells, and once all have played, the wheel
 * and gift bar are rebuilt and the rewards are shown. The gates passData and slotPassData are
 * shared by the button handlers, so most clicks are ignored while a spin or reward display is
 * still running.
 */
using System;
using System.Linq;
using DG.Tweening;
using Framework;
using Framework.Tools;
using GamePlus.Analysis;
using GamePlus.framework;
using GamePlus.framework.events.analytics.game.param;
using GamePlus.utils;
using ShineEngine;
using src.game.view.tool;
using UnityEngine;
using UnityEngine.UI;

public class HWardrobeSlotsWheelUI : HGameUIBase
{
    private UIModel_wardrobeSlotsWheelUI _model;
    public HPlayer hme = HGameC.player;

    /// <summary>
    /// Short gate for button handlers: each handler returns early unless isOver() is true, and the
    /// handlers that act call reStart() so a quick second tap is dropped.
    /// </summary>
    public TimePassData passData = TimePassData.createForOver(1500);
    /// <summary>
    /// Long gate that spans a whole spin: onStartClick restarts it, each animated result restarts
    /// it again, and it is set over when all results have played and again when the reward popup
    /// hides.
    /// </summary>
    public TimePassData slotPassData = TimePassData.createForOver(11000);
    /// <summary>
    /// Kept parallel to _elementList: entry i shows the reward item for wheel cell i, and both
    /// lists are rebuilt together in initWheel.
    /// </summary>
    private ShineEngine.SList<src.game.view.tool.ItemCommonShowTool> _itemCommonShowTools = new();

    /// <summary>
    /// Full size of the progress bar image, captured once in init before any width is changed; its
    /// x is the width that a count of maxGiftTimes fills.
    /// </summary>
    private Vector2 _processAllSize;
    /// <summary>
    /// Local x of the bar's centre, used to place the milestone gifts along the bar.
    /// </summary>
    private float _giftX0;

    private int _functionID;

    private FruitSlotOneData _oneData;
    private SList<GFruitSlotsRewardConfig> _slotsRewards;
    private GFruitSlotsInfoConfig _fruitSlotsInfoConfig;
    private SList<UIElement_fruitSlotsWheelItem> _elementList;
    /// <summary>
    /// Handle from setInterval for the countdown; -1 means no interval is running.
    /// </summary>
    private int _timeIndex;
    /// <summary>
    /// Remaining time to the activity end in milliseconds, counted down by the interval.
    /// </summary>
    private long _currentTime;

    protected override UIModel createModel()
    {
        return _model = new UIModel_wardrobeSlotsWheelUI();
    }

    protected override void registLogics()
    {
        base.registLogics();
    }

    protected override void init()
    {
        base.init();

        // Lottery results, lottery requests raised elsewhere, and milestone claim replies all
        // reach this panel through these player events.
        registPlayerEventListener(GameEvent.FRUIT_SLOTS_COMPLETE_LOTTERY, onCompleteLottery);
        registPlayerEventListener(GameEvent.FRUIT_SLOTS_LOTTER_CLICK, onLotteryClick);
        registPlayerEventListener(GameEvent.WARDROBE_WHEEL_TIMES_REWARD, OnWardrobeWheelTimesReward);

        // Read here, before addPointsProgress resizes the slider, so the value is the full bar
        // rather than the current fill.
        _processAllSize = _model.Slider_Img.transform.sizeDelta;
        _giftX0 = _model.ScrollProgress.transform.localPosition.x;

        _model.middle_Button_info.click = onInfoClick;
        _model.Button_close.click = onCloseClick;
        _model.tips_close.click = onTipsClose;
        _model.detail_close.click = onDetailClose;

        // The template stays hidden; initPoints clones it and activates each clone.
        _model.gift_temp.setActive(false);

        // Both buttons share one handler; the flag picks the single or the multiple spin.
        _model.middle_Button_start.click = () => onStartClick(false);
        _model.middle_Button_start10.click = () => onStartClick(true);
    }

    protected override void dispose()
    {
        base.dispose();
    }

    protected override void onEnter()
    {
        base.onEnter();

        // The function ID is required, so the panel closes itself when opened without arguments.
        if (_showArgs.Length == 0)
        {
            hide();
            return;
        }

        _functionID = (int) _showArgs[0];
        // Any second argument marks a direct open, logged as open_type 0; an open with only the ID
        // logs 1.
        var isDirectOpen = _showArgs.Length > 1;
        _oneData = hme.fruitSlots.getFruitSlotOneData(_functionID);
        _fruitSlotsInfoConfig = GFruitSlotsInfoConfig.getG(_functionID);
        hme.fruitSlots.enterFunSlotUI(_functionID);

        // Both popups and the mask are hidden before building, so a reopened panel does not show a
        // stale popup.
        onDetailClose();
        onTipsClose();

        initWheel();
        initPoints();
        initTime();
        
        //eventlog
        EventTracker.Instance()
            .Add("open_type", isDirectOpen ? 0 : 1)
            .LogEvent("fruit_slot_open");
        EventTracker.Instance()
            .Add("open_type", isDirectOpen ? 0 : 1)
            .LogEventThinkData("fruit_slot_open");
    }

    private void initTime()
    {
        // Remaining time is the next end time of activity config 428 minus the current time; if
        // that is zero or less, the label shows "--" and no interval is started.
        var endTimeNext = GActivityConfig.getG(428).endTimeT.getNextTime();
        var timeMillis = DateControl.getTimeMillis();
        _currentTime = endTimeNext - timeMillis;
        
        if (_currentTime <= 0)
        {
            _model.Text_time.setString("--");
            return;
        }
        // Any earlier interval is cleared first, so repeated entries do not stack timers.
        clearTime();
        _model.Text_time.setString(TimeUtils.getDayOrTimeStringByMillis2(_currentTime, false, true));
        _timeIndex = setInterval(time =>
        {
            _currentTime -= 1000;
            // Once under one second the value is pinned to 0 and the interval stops, so the label
            // ends at zero instead of going negative.
            if (_currentTime < 1000)
            {
                _currentTime = 0;
                clearTime();
            }
            
            _model.Text_time.setString(TimeUtils.getDayOrTimeStringByMillis2(_currentTime, false, true));
        }, 1000);
    }

    private void clearTime()
    {
        // Only a positive handle is cleared; resetting to -1 afterwards makes a second call do
        // nothing.
        if (_timeIndex > 0)
        {
            clearInterval(_timeIndex);
        }

        _timeIndex = -1;       
    }

    private void initWheel()
    {
        LongObjectMap<GFruitSlotsRewardConfig> dic = GFruitSlotsRewardConfig.getGDic();
        _slotsRewards = new SList<GFruitSlotsRewardConfig>();
        // Only reward rows of this panel's function are kept; their order is set by the sort
        // below.
        foreach (var config in dic.Where(config => config.functionID == _fruitSlotsInfoConfig.functionID))
        {
            _slotsRewards.add(config);
        }

        _itemCommonShowTools.clear();
        
        //排序
        _slotsRewards.sort((A, B) => A.id - B.id);
        
        // Rebuilt on every call, including after each lottery and each milestone claim, so the
        // lists never keep cells from an earlier build.
        _elementList = new SList<UIElement_fruitSlotsWheelItem>(_slotsRewards.Count);
        for (var i = 0; i < _model.wheel.transform.childCount; i++)
        {
            var wheelItem = _model.wheel.transform.Find("fruitSlotsWheelItem" + i).gameObject;
            if (null != wheelItem)
            {
                UIElement_fruitSlotsWheelItem element = new UIElement_fruitSlotsWheelItem();
                element.init(wheelItem);
                _elementList.add(element);
                _itemCommonShowTools.add(new ItemCommonShowTool(element.itemCommon2, CommonTextPosition.UP, false, true, false));
            }
        }

        // With fewer reward rows than cells, the cells are created but left unfilled and the cost
        // and text labels below are not set.
        if (_model.wheel.transform.childCount > _slotsRewards.Count)
        {
            Ctrl.log("data error");
            return;
        }

        for (var i = 0; i < _model.wheel.transform.childCount; i++)
        {
            var index = i;
            initWheelItem(index);
        }

        _model.middle_Image_gold.load(_fruitSlotsInfoConfig.slotIcon);
        _model.middle_Image_gold10.load(_fruitSlotsInfoConfig.slotIcon);
        _model.middle_gold_Text_num.setString(_fruitSlotsInfoConfig.oneCost + "");
        // The multiple spin costs oneCost times multipleTimes, for example 100 and 10 give 1000.
        _model.middle_gold_Text_num10.setString(_fruitSlotsInfoConfig.oneCost * _fruitSlotsInfoConfig.multipleTimes + "");
        _model.middle_Button_start_Text.setString(GTextEnum.Fruit_spin_one);
        _model.middle_Button_start_Text10.setString(string.Format(GTextEnum.Fruit_spin_n, _fruitSlotsInfoConfig.multipleTimes));
        _model.middle_Button_start_tips10.setString(GTextEnum.WardrobeWheel5_tip);
        _model.middle_Text_lucky.setString(GTextEnum.WardrobeWheel5_title);
        _model.middle_Text_lucky_desc.setString(GTextEnum.WardrobeWheel5_desc);
    }

    private void initWheelItem(int index)
    {
        UIElement_fruitSlotsWheelItem element = _elementList[index];
        GFruitSlotsRewardConfig rewardConfig = _slotsRewards[index];
        // Label 1 gives the red label with the rare text; any other label value on a rare reward
        // gives the purple label with the big reward text.
        if (rewardConfig.isRare)
        {
            element.rare.setActive(true);
            element.Image_label.setActive(true);
            element.Image_label.load(rewardConfig.label == 1 ? GGlobal.label_red : GGlobal.label_purple);
            element.Text_rare.setString(rewardConfig.label == 1 ? GTextEnum.Text_rare : GTextEnum.WardrobeWheel_bigReward);
        }
        else
        {
            element.rare.setActive(false);
            element.Image_label.setActive(false);
        }

        GItemConfig itemConfig = GItemConfig.getG(rewardConfig.reward.key);
        _itemCommonShowTools[index].itemData(me.bag.createItem(rewardConfig.reward.key, rewardConfig.reward.value));

        element.owned_Text.setString(GTextEnum.Fruit_owned);

        bool has = false;

        // Ownership is judged by the first use action only: a building item checks the player's
        // buildings, a wardrobe item checks the wardrobe, and any other type, or no action at all,
        // counts as not owned.
        if (itemConfig.useActions.Length > 0)
        {
            switch (itemConfig.useActions[0][0])
            {
                case ItemUseActionType.OpenBuildBuy:
                    has = hme.building.hasBuildItem(itemConfig.useActions[0][1]); //建筑
                    break;
                case ItemUseActionType.ExchangePlayerWardrobeItem:
                    has = hme.wardrobe.hasWardrobeItem(itemConfig.useActions[0][1]); //衣服
                    break;
            }
        }

        element.owned.setActive(has);

        // Assigned rather than added, so rebuilding the wheel replaces the handler; only rare
        // rewards with label 2 open the detail view, matching the magnifier shown below.
        element.normal.click = () =>
        {
            if (rewardConfig.isRare && rewardConfig.label == 2)
            {
                onDetailClick(itemConfig, element.transform.localPosition);
            }
        };

        element.Image_find.setActive(rewardConfig.isRare && rewardConfig.label == 2);
    }

    private void onDetailClick(GItemConfig itemConfig, Vector3 elementPos)
    {
        // These gates belong to HGameUI.fruitSlots rather than to this panel, and they are only
        // read here, not restarted.
        if (!HGameUI.fruitSlots.passData.isOver())
        {
            return;
        }

        if (!HGameUI.fruitSlots.slotPassData.isOver())
        {
            return;
        }

        _model.detail.setActive(true);
        _model.mask.setActive(true);
        // The image loader is sized from the detail frame's width before the large icon is loaded
        // into it.
        GViewUtils.SetImageItem(_model.detail_cloth.imageLoader, _model.detail_cloth.transform.GetComponent<RectTransform>().sizeDelta.x);
        _model.detail_cloth.load(itemConfig.iconBig);
    }

    private void initPoints()
    {
        _model.Text_spin.setString(string.Format(GTextEnum.WardrobeWheelTimes, _oneData.slotTimes));
        // Old gift clones are removed first because this runs again after each lottery and each
        // claim.
        Utility.ClearChild(_model.gift.transform);

        // The last milestone threshold is treated as the full bar length.
        var maxGiftTimes = _fruitSlotsInfoConfig.accumulate1Num[^1];
        for (var i = 0; i < _fruitSlotsInfoConfig.accumulate1Num.Length; i++)
        {
            var giftIndex = i;
            var oneGift = Instantiate(_model.gift_temp.gameObject);
            oneGift.SetActive(true);
            oneGift.transform.SetParent(_model.gift.transform);
            oneGift.transform.localScale = Vector3.one;
            
            var imageLoader = oneGift.transform.Find("gift").GetComponent<ImageLoader>();
            imageLoader.setOverFunc(() =>
            {
                imageLoader.image.SetNativeSize();
            });
            // Claimed gifts use the open icon set; when the global icon array has no entry for
            // this index, entry 0 is used.
            if (_oneData.slotTimesReceiveSet.contains(giftIndex))
            {
                if (GGlobal.lastWinGiftIconOpen.Length > i)
                {
                    imageLoader.load(GGlobal.lastWinGiftIconOpen[i]);
                }
                else
                {
                    imageLoader.load(GGlobal.lastWinGiftIconOpen[0]);
                }
            }
            else
            {
                if (GGlobal.lastWinGiftIcon.Length > i)
                {
                    imageLoader.load(GGlobal.lastWinGiftIcon[i]);
                }
                else
                {
                    imageLoader.load(GGlobal.lastWinGiftIcon[0]);
                }
            }
            
            // A gift sits at its threshold's share of the bar, measured from the left end: with a
            // 600 wide bar, a last threshold of 50 and a threshold of 10, progress is 120 and x is
            // _giftX0 - 300 + 120 = _giftX0 - 180, while the last gift lands at _giftX0 + 300.
            var progress = _processAllSize.x / maxGiftTimes * _fruitSlotsInfoConfig.accumulate1Num[giftIndex];
            var x = _giftX0 - _processAllSize.x / 2 + progress;
            oneGift.transform.localPosition = new Vector3(x, 0);
            
            // Only a gift that is reached and not yet claimed pulses and shows its effect.
            if (!_oneData.slotTimesReceiveSet.contains(giftIndex) && _oneData.slotTimes >= _fruitSlotsInfoConfig.accumulate1Num[giftIndex])
            {
                oneGift.transform.Find("gift").GetComponent<DoTweenScale>().enabled = true;
                oneGift.transform.Find("eff").gameObject.SetActive(true);
            }
            else
            {
                oneGift.transform.Find("gift").GetComponent<DoTweenScale>().enabled = false;
                oneGift.transform.Find("eff").gameObject.SetActive(false);
            }

            oneGift.transform.Find("Text").GetComponent<Text>().text = _fruitSlotsInfoConfig.accumulate1Num[giftIndex].ToString();
            
            // Tap order: a claimed gift does nothing, a reached gift sends the claim request whose
            // reply raises WARDROBE_WHEEL_TIMES_REWARD, and an unreached gift previews its
            // rewards.
            oneGift.AddComponent<PointerBehaviour>().onClick = () =>
            {
                if (_oneData.slotTimesReceiveSet.contains(giftIndex))
                {
                    return;
                }

                if (_oneData.slotTimes >= _fruitSlotsInfoConfig.accumulate1Num[giftIndex])
                {
                    FruitSlotsGetSlotTimesRewardRequest.create(_functionID, giftIndex).send();
                    return;
                }

                int rewardID = _fruitSlotsInfoConfig.accumulate1RewardID[giftIndex];

                // The final milestone opens the large tips popup; earlier ones use the shared item
                // tips anchored to the gift.
                if (giftIndex == _fruitSlotsInfoConfig.accumulate1Num.Length - 1)
                {
                    reviewFinalReward(RewardConfig.get(rewardID).getShowItems());
                }
                else
                {
                    HGameUI.itemTips.showTips(this, RewardConfig.get(rewardID).getShowItems(), oneGift);
                }
            };
        }

        addPointsProgress();
    }

    private void addPointsProgress()
    {
        float currentProcess;
        float lastProcess;
        var maxGiftTimes = _fruitSlotsInfoConfig.accumulate1Num[^1];

        // Counts beyond the last threshold are clamped, so the bar never grows wider than its full
        // size.
        var realTimes = _oneData.slotTimes > maxGiftTimes ? maxGiftTimes : _oneData.slotTimes;
        currentProcess = realTimes * _processAllSize.x / maxGiftTimes;
        // A positive value from hme.lastWin is the number of points just added; the bar then
        // animates from the old width to the new one.
        var lastTimes = hme.lastWin.getPointsAddProcess();
        if (lastTimes > 0)
        {
            // Example: full width 600, last threshold 50, 30 spins, 10 just added: the bar starts
            // at 240 and grows to 360.
            lastProcess = (realTimes - lastTimes) * _processAllSize.x / maxGiftTimes;
        }
        else
        {
            lastProcess = realTimes * _processAllSize.x / maxGiftTimes;
        }

        var curSliderWidth = lastProcess;
        if (lastTimes > 0)
        {
            // The tween writes each step straight into the slider size over one second; the static
            // set below is skipped by the return.
            DOTween.To(() => curSliderWidth,
                x =>
                {
                    curSliderWidth = x;
                    _model.Slider_Img.transform.sizeDelta = new Vector2(curSliderWidth, _model.Slider_Img.transform.sizeDelta.y);
                }, currentProcess, 1);
            return;
        }

        _model.Slider_Img.transform.sizeDelta = new Vector2(currentProcess, _model.Slider_Img.transform.sizeDelta.y);
    }

    private void reviewFinalReward(SList<ItemData> rewards)
    {
        // Unlike the other gated handlers, this also returns on an empty list, and it restarts
        // only the short gate.
        if (!passData.isOver())
        {
            return;
        }

        if (!slotPassData.isOver())
        {
            return;
        }

        if (rewards.Count <= 0)
        {
            return;
        }

        passData.reStart();

        _model.tips.setActive(true);
        _model.mask.setActive(true);
        GViewUtils.SetImageItem(_model.tips_cloth.imageLoader, _model.tips_cloth.transform.GetComponent<RectTransform>().sizeDelta.x);
        // The first reward is shown large; the others fill the child slots starting from the
        // second reward.
        _model.tips_cloth.load(GItemConfig.getG(rewards[0].id).iconBig);

        for (var i = 0; i < _model.tips_items.transform.childCount; i++)
        {
            var child = _model.tips_items.transform.GetChild(i);

            // Child i shows reward i + 1; with 3 rewards and 4 children, children 0 and 1 show
            // rewards 1 and 2 and children 2 and 3 are hidden.
            if (rewards.Count > i + 1)
            {
                child.gameObject.SetActive(true);
                child.Find("Text_name").GetComponent<Text>().text = "x" + rewards[i + 1].num;
                var imageLoader = child.GetComponent<ImageLoader>();
                GViewUtils.SetImageItem(imageLoader, 160);
                imageLoader.load(GItemConfig.getG(rewards[i + 1].id).iconBig);
            }
            else
            {
                child.gameObject.SetActive(false);
            }
        }
    }

    private void onDetailClose()
    {
        _model.detail.setActive(false);
        // Both popups share one mask, so closing either popup hides the mask as well.
        _model.mask.setActive(false);
    }

    private void onTipsClose()
    {
        _model.tips.setActive(false);
        _model.mask.setActive(false);
    }

    private void onInfoClick()
    {
        if (!passData.isOver())
        {
            return;
        }

        if (!slotPassData.isOver())
        {
            return;
        }

        passData.reStart();
        HGameUI.activityImageHelp3.Open2(true);
    }

    private void onCloseClick()
    {
        if (!passData.isOver())
        {
            return;
        }

        if (!slotPassData.isOver())
        {
            return;
        }

        passData.reStart();

        hide();
    }

    public void onStartClick(bool isMultiple)
    {
        // The short gate is restarted before the currency checks, so a tap that fails for lack of
        // money still blocks the next tap until the gate is over again.
        if (!hme.hsystem.checkOnline())
        {
            return;
        }

        if (!passData.isOver())
        {
            return;
        }

        if (!slotPassData.isOver())
        {
            return;
        }

        passData.reStart();

        var cost = isMultiple ? _fruitSlotsInfoConfig.oneCost * _fruitSlotsInfoConfig.multipleTimes : _fruitSlotsInfoConfig.oneCost;

        switch (_fruitSlotsInfoConfig.shopCurrencyType)
        {
            case CurrencyType.Coin:
                // Coin is checked against the role's balance and a shortfall opens the shop;
                // SlotCoin is checked against the slot data's own amount and shows a tip instead.
                if (!me.role.hasCurrency(CurrencyType.Coin, cost))
                {
                    HGameUI.shop.Open();
                    return;
                }

                break;
            case CurrencyType.SlotCoin:
                if (hme.fruitSlots.getFruitSlotOneData(_fruitSlotsInfoConfig.functionID).slotAmount < cost)
                {
                    HGameUI.getTips().showText(GTextEnum.Fruit_not_enough_gold);
                    return;
                }

                break;
            case 4:
                if (!me.role.hasCurrency(10, cost))
                {
                    HGameUI.getTips().showText(GTextEnum.NotStars_title);
                    return;
                }

                break;
        }

        // A multiple spin is refused when the config does not allow it, after the currency check
        // has already passed.
        if (!_fruitSlotsInfoConfig.openMultiple & isMultiple)
        {
            return;
        }
        
        // Both spin buttons stop taking touches while the panel is shown; the completion callback
        // of the last animated result turns them back on.
        if (isShow)
        {
            _model.middle_Button_start.button.image.raycastTarget = false;
            _model.middle_Button_start10.button.image.raycastTarget = false;
        }


        switch (_fruitSlotsInfoConfig.shopCurrencyType)
        {
            case CurrencyType.Coin:
                // For Coin spins the column shows the balance after the cost straight away; the
                // other currency types leave it untouched.
                HGameUI.commonColumn.FakeCoinText(hme.role.getCurrency(CurrencyType.Coin) - cost);
                break;
            case CurrencyType.SlotCoin:
                break;
            case 4:
                break;
        }

        hme.hrole.delayRefreshCoin.reStart();
        hme.fruitSlots.startLottery(_fruitSlotsInfoConfig.functionID, isMultiple);
        // The long gate starts just after the request, so other gated buttons stay blocked until
        // the result event finishes animating.
        slotPassData.reStart();
    }

    private void OnWardrobeWheelTimesReward(object obj)
    {
        // The event carries the claimed gift index; data and views are rebuilt before the gift's
        // items are logged and shown.
        var giftIndex = (int) obj;
        _oneData = hme.fruitSlots.getFruitSlotOneData(_functionID);
        initWheel();
        initPoints();

        var rewards = RewardConfig.get(_fruitSlotsInfoConfig.accumulate1RewardID[giftIndex]).getShowItems();
        GamePlusLog.Instance.LogReward(rewards, "wardrobeSlot_reward");
        HGameUI.awesomeItem.show(rewards);
    }

    /// <summary>
    /// Position in finishList of the result currently animating; reset each time a new result list
    /// arrives.
    /// </summary>
    private int finishCount = 0;
    private SList<DIntData> finishList;

    private void onCompleteLottery(object obj)
    {
        finishCount = 0;
        // The event payload is a list of result pairs, whose key is a result id and whose value is
        // passed on as the repeat flag and read by showReward.
        finishList = (SList<DIntData>)obj;
        checkAllFinished();
    }

    /// <summary>
    /// Plays results one at a time: each animation's callback bumps finishCount and calls back in,
    /// so an N item list runs N animations before the final branch; an empty list goes straight to
    /// the refresh and reward display.
    /// </summary>
    private void checkAllFinished()
    {
        if(finishCount >= finishList.Count)
        { //全部完事了
            _oneData = hme.fruitSlots.getFruitSlotOneData(_functionID);
            initWheel();
            initPoints();
            slotPassData.setOver();
            
            showReward(finishList);
        }
        else
        {
            var data = finishList[finishCount];
            // The long gate is restarted for each result, which keeps other clicks blocked across
            // a multiple spin longer than one gate period.
            slotPassData.reStart();
            onCompleteLottery(data.key, data.value == 1, () =>
            {
                finishCount++;
                checkAllFinished();
            });
        }
    }

    private void showReward(SList<DIntData> resultList)
    {
        SList<ItemData> rewards = new SList<ItemData>();
        foreach (var intData in resultList)
        {
            GFruitSlotsRewardConfig slotsRewardConfig = GFruitSlotsRewardConfig.getG(_fruitSlotsInfoConfig.functionID, intData.key);
            // Value 1 with repeatToStar set gives the repeatToStar conversion. A value above 1
            // is used as an item id with count 1, and that entry is then zeroed in the same list
            // passed to awesomeItem.show. Anything else gives the configured reward.
            if (intData.value == 1 && slotsRewardConfig.repeatToStar.value > 0)
            {
                rewards.add(BaseC.logic.createItem(slotsRewardConfig.repeatToStar.key, slotsRewardConfig.repeatToStar.value));
            }
            else if(intData.value > 1)
            {//多次随机
                rewards.add(BaseC.logic.createItem(intData.value, 1));
                intData.value = 0;
            }
            else
            {
                rewards.add(BaseC.logic.createItem(slotsRewardConfig.reward));
            }
        }

        // Both gates are released when the reward popup hides, which is what lets the player spin
        // again.
        HGameUI.awesomeItem.setHideOverCall(() =>
        {
            passData.setOver();
            slotPassData.setOver();
        });
        
        // The popup is given an open-UI action that targets the fruit slots UI code along with the
        // raw result list.
        int[] useActions = {ItemUseActionType.OpenUI, UICode.FRUIT_SLOTS_CODE};
        //eventlog
        GamePlusLog.Instance.LogReward(rewards, "wardrobeSlot_reward");
        HGameUI.awesomeItem.show(rewards, useActions, ItemUseActionType.OpenUI, resultList);
    }


    private void onCompleteLottery(int resultId, bool isRepeat, Action callBack)
    {
        // The seven trailing slow steps below are subtracted here so the highlight stops on the
        // intended cell.
        const int mockBeginSlot = 7;

        var itemCount = _elementList.Count;

        var sequence = DOTween.Sequence();
        var moveIndex = 0;
        // The final cell is (resultId - 1) mod itemCount: with 12 cells and resultId 3, the loop
        // runs 20 steps ending at cell 7, then seven more steps land on cell 2. If the loop count
        // is zero or less, the walk starts from cell 0 and ends on cell 7 mod itemCount.
        for (var i = 0; i < itemCount * 2 - mockBeginSlot + resultId; i++)
        {
            moveIndex = i % itemCount;
            elementAnimation(moveIndex, sequence, 0.04f);
        }

        // The highlight slows down over the last seven steps, with fade times growing from 0.04 to
        // 0.35.
        for (var i = 0; i < 3; i++)
        {
            moveIndex = (moveIndex + 1) % itemCount;
            elementAnimation(moveIndex, sequence, 0.12f);
        }

        moveIndex = (moveIndex + 1) % itemCount;
        elementAnimation(moveIndex, sequence, 0.2f);

        moveIndex = (moveIndex + 1) % itemCount;
        elementAnimation(moveIndex, sequence, 0.2f);

        moveIndex = (moveIndex + 1) % itemCount;
        elementAnimation(moveIndex, sequence, 0.25f);

        moveIndex = (moveIndex + 1) % itemCount;
        elementAnimation(moveIndex, sequence, 0.35f);

        var element = _elementList[moveIndex];
            
        //定格动画
        var t1 = element.eff.image.DOFade(1, 0.2f);
        var t2 = element.eff.image.DOFade(0, 0.2f);
        var t3 = element.eff.image.DOFade(1, 0.2f);
        var t4 = element.eff.image.DOFade(0, 0.2f);
        var t5 = element.eff.image.DOFade(1, 0.2f);
        var t6 = element.eff.image.DOFade(0, 0.2f);
        sequence.Append(t1);
        sequence.Append(t2);
        sequence.Append(t3);
        sequence.Append(t4);
        sequence.Append(t5);
        sequence.Append(t6);
        // The callback runs before the buttons are re-enabled; for the last result it refreshes
        // the panel and opens the rewards.
        sequence.OnComplete(() =>
        {
            callBack();
            _model.middle_Button_start.button.image.raycastTarget = true;
            _model.middle_Button_start10.button.image.raycastTarget = true;
        });
    }

    /// <summary>
    /// One step is a fade in and a fade out of the cell's effect image, each lasting timeScale,
    /// appended so steps play strictly in order.
    /// </summary>
    private void elementAnimation(int index, Sequence sequence, float timeScale)
    {
        UIElement_fruitSlotsWheelItem element = _elementList[index];
        var t1 = element.eff.image.DOFade(1, timeScale);
        var t2 = element.eff.image.DOFade(0, timeScale);
        sequence.Append(t1);
        sequence.Append(t2);
    }

    private void onLotteryClick(object arg)
    {
        // Requests raised as events pass through the same checks as a button tap.
        var isMultiple = (bool)arg;
        onStartClick(isMultiple);
    }

    protected override void onExit()
    {
        base.onExit();
        // The countdown interval is cleared when leaving so it does not keep running after the
        // panel closes.
        clearTime();
    }
}
