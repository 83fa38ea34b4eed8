/*
 * Runs a prize wheel with eight slots. On entry it picks a wheel id, either from an int show
 * argument or from an IntList it steps through, loads that wheel's config and fills the slots. The
 * spin button either sends a SpinLotteryRequest or starts a purchase. The SPIN_RESULT event
 * reaches OnResult, which stores the hit slot and reward row and calls StartRotate; that method
 * tweens the wheel and then opens a reward popup. In list mode, hiding the popup leads to
 * SwitchSpin, which advances to the next id and slides the wheel out and back in with new rewards.
 * Three busy flags and the _passData timer make spin and close presses show a tip or do nothing
 * while a request, purchase or animation is pending.
 */
using System;
using DG.Tweening;
using GamePlus.Analysis;
using GamePlus.bean;
using hot.window;
using hotfix;
using hotfix.GameNotify;
using ScratchCard;
using ShineEngine;
using src.game.view.tool;
using Tripeaks.Utils;
using TriPeaks.UI;
using UnityEngine;
using UnityEngine.UI;

public class HLuckSpinCloverUI : HGameUIBase
{
    /// <summary>
    /// Seconds that SwitchSpinOld takes to fade the free nodes out and the paid nodes in.
    /// </summary>
    private const float SwitchRmbSpinFadeTime = 1.8f;
    /// <summary>
    /// Seconds each slot takes in SwitchSpinOld to scale to zero before its content is swapped.
    /// </summary>
    private const float SwitchRmbSpinScaleMinTime = 0.75f;
    /// <summary>
    /// HideAnim multiplies the close clip length by this factor to get the delay before hide(). For
    /// example, a 1 s clip gives an 800 ms delay.
    /// </summary>
    private const float SwitchRmbSpinMoveTime = 0.8f;
    private UIModel_luckSpinCloverUI _model;
    /// <summary>
    /// Player object that supplies luckSpin data, activity checks, role and system state for every
    /// method here.
    /// </summary>
    public HPlayer hme = HGameC.player;
    /// <summary>
    /// Duration handed to DOTween in StartRotate, so it is measured in seconds.
    /// </summary>
    private float m_rotationTime = GGlobal.spinTime;
    /// <summary>
    /// True from StartRotate until the reward flow ends (OnFinishReward, OnAwesomeItemViewHide, the
    /// super-chance switch or onExit). While it is true, BtnStart and BtnClose show a running tip
    /// and return.
    /// </summary>
    private bool m_isRunning;
    /// <summary>
    /// Set after a lottery request is sent or a purchase succeeds. It is cleared after
    /// GGlobal.spinWaitTime seconds, or earlier by StartRotate once the result arrives.
    /// </summary>
    private bool m_isWaiting;
    /// <summary>
    /// Set only when the purchase callback reports success while the view is shown. It is cleared
    /// by the wait timer, by StartRotate or by onExit.
    /// </summary>
    private bool m_isPurchasing;
    /// <summary>
    /// Debounce timer. BtnStart and BtnClose do nothing until isOver() is true, and each accepted
    /// press restarts it.
    /// </summary>
    private ShineEngine.TimePassData _passData = TimePassData.createForOver(500);
    /// <summary>
    /// Id of the wheel currently shown. It stays -1 until onEnter takes it from the show arguments
    /// or from spinFuncIds, and SwitchSpin replaces it.
    /// </summary>
    private int _functionID = -1;
    /// <summary>
    /// Recomputed from PlayerUtil.EventType each time _functionID changes in onEnter or SwitchSpin.
    /// </summary>
    private string activityScope = "";
    /// <summary>
    /// One show tool per wheel slot, in the same order as spinItems, so index i drives slot i.
    /// </summary>
    private SList<ItemCommonShowTool> _itemCommonShowTools = new SList<ItemCommonShowTool>();
    /// <summary>
    /// Item id (key) and count (value) per slot, rebuilt from the current config's rewardItems by
    /// RefreshUi and SwitchSpin.
    /// </summary>
    private DIntData[] allReward;
    /// <summary>
    /// Easing curve read once in init from the ShineAnimationCure on the wheel root and applied to
    /// the spin tween.
    /// </summary>
    private AnimationCurve curve;
    /// <summary>
    /// The eight slots. Slot i is hit when the wheel stops at i * 360 / allReward.Length degrees.
    /// </summary>
    private UIElement_luckSpinItem[] spinItems;
    private GLuckSpinConfig spinConfig;
    /// <summary>
    /// Position in spinFuncIds while stepping through a list of wheel ids. A value of -1 means no
    /// list is in progress; onExit and OnFinishReward reset it to -1.
    /// </summary>
    private int spinFuncIdIndex = -1;
    private IntList spinFuncIds;
    /// <summary>
    /// Resting rotation of 90 degrees about z. The wheel returns to it whenever slot content is
    /// reloaded.
    /// </summary>
    private readonly Quaternion DefaultAngle = Quaternion.Euler(Vector3.forward * 90);
    /// <summary>
    /// Slot index from the latest SPIN_RESULT. It starts at -1 and is set back to -1 in dispose.
    /// </summary>
    private int _hitPrizeIndex = -1;
    /// <summary>
    /// Set by RefreshSpinButton when the clover count is below the spin cost and no free ad uses
    /// remain.
    /// </summary>
    private bool CloverNumLack = false;
    private bool _isSpin;
    /// <summary>
    /// Id the view was opened with. SwitchSpin changes _functionID but not this field, so
    /// IsSuperRewardChange, InitSuperRewardChange, OnAwesomeItemViewHide and OnActivityReset keep
    /// reading the opening wheel's config.
    /// </summary>
    private int _hasChangefunctionID = -1;
    /// <summary>
    /// Mirrors whether ShowFreeAd found any free ad uses at the last RefreshSpinButton call.
    /// </summary>
    private bool isFreeAd = false;
    /// <summary>
    /// Backgrounds and button root for the free skin; rmbNodes are the paid counterparts. The two
    /// sets are toggled in opposition.
    /// </summary>
    private UIObject[] freeNodes;
    private UIObject[] rmbNodes;
    private Animator _animator;
    /// <summary>
    /// Config rewardItems row chosen by OnResult. Index 1 is passed as the item id and index 2 as
    /// the count when the reward item is created.
    /// </summary>
    private int[] _resultData;

    /// <summary>
    /// Icon drawn in a grand prize slot when the grand prize row's item id is 0 or less.
    /// </summary>
    private const string SuperRewardChangeIconPath =
        "uiTexture/luckSpin/luckSpin_ui_icon_03.png";

    /// <summary>
    /// Scrolling notice strip. It is configured in init, started in onEnter when the wheel has a
    /// grand prize slot, stopped in onExit and fed the player's own win in OnResult.
    /// </summary>
    private NotifyVerticalPresenter _notifyVerticalPresenter;

    protected override UIModel createModel()
    {
        // Keeps the model in _model so the other methods can reach its named elements.
        return this._model = new UIModel_luckSpinCloverUI();
    }

    protected override void init()
    {
        // Runs once. It wires event handlers and buttons and builds the slot arrays that every
        // later refresh indexes.
        base.init();
        // OnResult receives the SPIN_RESULT payload as an object array holding the hit slot and a
        // bool.
        this.registPlayerEventListener(HEventType.SPIN_RESULT,OnResult);
        this.registPlayerEventListener(HEventType.STOP_PAID_ACTIVITY,OnActivityReset);
        this.registPlayerEventListener(HEventType.REFRESH_PREROGATIVE_LAST_TIMES, OnRefreshPrerogativeLastTimes);

        this._model.normalBtnSpin.closeVibration();
        this._model.normalBtnSpin.click = new Action(BtnStart);
        this._model.costBtnSpin.closeVibration();
        this._model.costBtnSpin.click = new Action(BtnStart);
        this._model.Button_close.click = new Action(BtnClose);

        this.curve = this._model.root.transform.GetComponent<ShineAnimationCure>().curve;
        this._model.root.transform.localRotation = Quaternion.Euler(Vector3.zero);

        this.spinItems = new[]
        {
            this._model.luckSpinItem0,
            this._model.luckSpinItem1,
            this._model.luckSpinItem2,
            this._model.luckSpinItem3,
            this._model.luckSpinItem4,
            this._model.luckSpinItem5,
            this._model.luckSpinItem6,
            this._model.luckSpinItem7,
        };
        // Clearing before adding keeps _itemCommonShowTools index-aligned with spinItems.
        _itemCommonShowTools.clear();
        foreach (var spinItem in spinItems)
        {
            _itemCommonShowTools.add(new ItemCommonShowTool(spinItem.itemCommon2, CommonTextPosition.UP, false, true));
        }

        freeNodes = new[] { _model.Image_bg_free, _model.Image_bg2_free, _model.Image_bg3_free, _model.normalBtnRoot };
        rmbNodes = new[] { _model.Image_bg_rmb, _model.Image_bg2_rmb, _model.Image_bg3_rmb, _model.costBtnRoot };
        // Shows either the plain or the 2x clover image, depending on whether the player can join
        // activity 413.
        if (hme.hactivity.checkCanJoinActivityForG(413, false))
        {
            _model.Image_clover.setActive(false);
            _model.Image_clover2x.setActive(true);
        }
        else
        {
            _model.Image_clover.setActive(true);
            _model.Image_clover2x.setActive(false);
        }

        this._animator = this._model.animator.gameObject.GetComponent<Animator>();
        _model.btnScreen.click = OnBtnScreenClick;
        // The presenter gets its timing values and the grand prize text template from GGlobal and
        // GTextEnum.
        var notifyView = new NotifyVerticalView(this._model.notifyVerticalView);
        this._notifyVerticalPresenter = new NotifyVerticalPresenter(notifyView);
        this._notifyVerticalPresenter.SetNotifyParameter(GGlobal.notify_luckspin_open,
            GGlobal.notify_luckspin_robot_interval, GGlobal.notify_luckspin_robot_showWait,
            GGlobal.notify_luckspin_moveSpeed, GTextEnum.Notify_luckSpin_superReward);
    }

    protected override void dispose()
    {
        base.dispose();
        _hitPrizeIndex = -1;
        // The notice presenter is disposed here, after the base teardown.
        _notifyVerticalPresenter.Dispose();
    }

    protected override void onEnter()
    {
        base.onEnter();
        // Restarting the debounce timer on entry means a press that arrives right after opening is
        // ignored until the timer runs out.
        _passData.reStart();
        SetLuckSpinStatus(LuckSpinStatus.None);
        // Fires guide event 1159 only when the player can afford a spin and the one-shot enter
        // trigger is still set, then consumes that trigger.
        if (hme.luckSpin.getHPartData().starAccNum >= hme.luckSpin.spinStarCost() && hme.luckSpin.GetCloverSpinEnterTrigger())
        {
            GameC.guide.triggerEvent(1159);
            hme.luckSpin.SetCloverSpinEnterTrigger();
        }

        _model.normalBtnRoot.gameObject.SetActive(true);
        _model.costBtnRoot.gameObject.SetActive(false);
        _model.effect_spin.setActive(false);
        // Touch is turned off on the next frame and turned back on after 1000 by the timeout
        // below, which covers the opening animation.
        TimeDriver.instance.callLater(() => { GGameC.touch.SetBuildingAndUITouchEnable(false); });
        this.setTimeOut(() =>
        {
            SetLuckSpinStatus(LuckSpinStatus.None);
            GGameC.touch.SetBuildingAndUITouchEnable(true);
        }, 1000);

        if (this._showArgs.Length >= 1 && this._showArgs[0] is int functionID)
        {
            // An int show argument selects a single wheel by id.
            _functionID = functionID; //限时转盘的functionID
        }

        //从付费转盘切换到其他转盘
        if (this.spinFuncIdIndex >= 0 && !CloverNumLack)
        {
            // While a list is in progress and clovers are not short, the next id in the list is
            // used. Running past the end resets the index to -1 and closes the view.
            spinFuncIdIndex++;
            if (spinFuncIdIndex < spinFuncIds.length())
            {
                _functionID = spinFuncIds[spinFuncIdIndex];
            }
            else
            {
                spinFuncIdIndex = -1;
                this.HideAnim();
                return;
            }
        }
        //从免费转盘切换到付费
        else if (this._showArgs.Length >= 1  && this._showArgs[0] is IntList)
        {
            // An IntList show argument starts stepping through the listed ids at index 0.
            this.spinFuncIds= this._showArgs[0] as  IntList;
            spinFuncIdIndex = 0;
            if (spinFuncIds != null)
            {
                _functionID = spinFuncIds[spinFuncIdIndex];
            }
        }
        // Runs before the config lookup, so the button state and CloverNumLack are current even if
        // the view closes below.
        RefreshSpinButton();
        this.spinConfig = GLuckSpinConfig.getG(this._functionID);
        // An id with no GLuckSpinConfig closes the view at once.
        if (this.spinConfig == null)
        {
            this.HideAnim();
            return;
        }
        HGameUI.curtainBg.show();
        // Captures the opening id. Later switches change only _functionID.
        _hasChangefunctionID = _functionID;
        hme.luckSpin.initOtherSpin(_functionID);
        this.m_isRunning = false;
        OnRunning(m_isRunning);
        activityScope = PlayerUtil.EventType(_functionID);
        // RefreshUi can itself close the view if today's spin count has reached the maximum.
        RefreshUi();
        _isSpin = false;
        // This can set _hasSuperRewardChange and switch straight to the next wheel. In that case
        // the open animation is skipped and the normal state is played instead.
        this.InitSuperRewardChange();
        if (_hasSuperRewardChange)
        {
            _animator.Play("luckSpinCloverUI_normal");
        }
        else
        {
            _animator.Play("luckSpinCloverUI_open");
        }

        // A prizeIndex of -1 means the wheel has no grand prize slot, so the notice strip is not
        // started.
        if (spinConfig.prizeIndex >= 0)
        {
            _notifyVerticalPresenter.Start(GTextEnum.Notify_luckSpin_superReward);
        }

        PlaySoundByID(197);
    }

    private int UserFreeAdCount()
    {
        return 0;
    }
    /// <summary>
    /// Handles REFRESH_PREROGATIVE_LAST_TIMES, which BtnStart also dispatches when free ad uses run
    /// out.
    /// </summary>
    void OnRefreshPrerogativeLastTimes()
    {
        RefreshSpinButton();
    }


    /// <summary>
    /// 广告免费次数
    /// </summary>
    /// <returns></returns>
    private int ShowFreeAd()
    {
        // Shows the ad badge and returns the remaining free ad count for this wheel, or 0 and
        // hides the badge. For example, a count of 3 is formatted into RemoveAd_times.
        int freeAdCount = hme.luckSpin.GetFreeAdCount(_functionID);
        if (freeAdCount > 0)
        {
            _model.freeAd.setActive(true);
            _model.freeAdText.setString(string.Format(GTextEnum.RemoveAd_times, freeAdCount.ToString()));
            return freeAdCount;
        }
        else
        {
            _model.freeAd.setActive(false);
            return 0;
        }
    }

    protected override void onExit()
    {
        base.onExit();
        this.PlaySoundByID(1);
        // Ends any list in progress, so the next onEnter starts from its show arguments.
        spinFuncIdIndex = -1;
        HGameUI.gameOuter.UpdateCloverSpin();
        // Touch is turned back on after 1000 unless the reward popup is still showing.
        TimeDriver.instance.setTimeOut(() =>
        {
            if (!HGameUI.awesomeItem.isShow)
            {
                GGameC.touch.SetBuildingAndUITouchEnable(true);
            }
        }, 1000);
        // Leaves the animator at rest so the next onEnter can play open or normal from a known
        // state.
        this._animator.Play("luckSpinCloverUI_normal");
        this._notifyVerticalPresenter.Stop();
        // All busy flags are cleared so a reopened view accepts presses.
        this.m_isRunning = false;
        this.m_isPurchasing = false;
        this.m_isWaiting = false;
    }

    private void OnBtnScreenClick()
    {
        // A screen tap jumps the animator to its normal state and clears the status.
        _animator.Play("luckSpinCloverUI_normal");
        SetLuckSpinStatus(LuckSpinStatus.None);
    }

    //刷新数据
    private void RefreshUi()
    {
        // Rebuilds the slots for the current spinConfig. It closes the view when today's count is
        // used up, and it also restores the visuals changed by the switch animations.
        var data = hme.luckSpin.getLuckSpinOneData(_functionID);
        var temp = GLuckSpinConfig.getG(_hasChangefunctionID);

        int todayNum = data.todaySpinNum;
        if (todayNum >= spinConfig.maxTimes) //本日次数都用完了
        {
            HideAnim(); //为配合高频玩家再开看广告功能
            return;
        }

        int freeNum = spinConfig.freeTimes;
        bool isPay = spinConfig.rmbId > 0;

        // Slots already in prizeIndexSet show the grand prize row instead of their own. For
        // example, with prizeIndex 2 and prizeIndexSet {5}, slot 5 shows rewardItems[2], and every
        // other slot i shows rewardItems[i].
        allReward = new DIntData[spinConfig.rewardItems.Length];
        var prizeIndexList = data.prizeIndexSet;
        for (int tempIndex = 0; tempIndex < spinConfig.rewardItems.Length; tempIndex++)
        {
            allReward[tempIndex] = new DIntData();
            if (spinConfig.prizeIndex > -1 && spinConfig.prizeIndex < spinConfig.rewardItems.Length && prizeIndexList.contains(tempIndex))
            {
                allReward[tempIndex].key = spinConfig.rewardItems[spinConfig.prizeIndex][1];
                allReward[tempIndex].value = spinConfig.rewardItems[spinConfig.prizeIndex][2];
            }
            else
            {
                allReward[tempIndex].key = spinConfig.rewardItems[tempIndex][1];
                allReward[tempIndex].value = spinConfig.rewardItems[tempIndex][2];
            }
        }

        // Fewer rewards than slots is logged and the refresh stops here, leaving the slot visuals
        // unchanged.
        if (this.allReward.Length < this.spinItems.Length)
        {
            Ctrl.errorLog("luck spin item error " + _functionID);
            return;
        }

        var rmbConfig = GRmbShopConfig.getG(spinConfig.rmbId);

        if (isPay)
        {
            // The paid wheel shows the iosPrice of its shop config as the button price.
            this._model.cost_txt_prize.setString(rmbConfig.iosPrice.ToString() ?? "");
            FbEventLog.Instance.log_view_content(rmbConfig.id);
        }


        // Resets the wheel to its resting angle so the next spin starts from a known position.
        this._model.root.transform.localRotation = DefaultAngle;
        for (int tempIndex = 0; tempIndex < this.spinItems.Length; tempIndex++)
        {
            var item = this.spinItems[tempIndex];
            var reward = this.allReward[tempIndex];
            
            // A slot with an item id of 0 or less is shown as item 100001.
            if (reward.key <= 0)
            {
                reward.key = 100001;
            }
            this._itemCommonShowTools[tempIndex].itemData(((Player) this.me).bag.createItem(reward.key, reward.value));
            // The grand prize slot and every slot in prizeIndexSet get the red marker and the
            // looping "work" animation. All other slots get "normal".
            if (spinConfig.prizeIndex > -1)
            {
                if (tempIndex == spinConfig.prizeIndex || prizeIndexList.contains(tempIndex))
                {
                    // With isResetSuperReward, a grand prize row that has no item (id 0 or less)
                    // shows the fixed icon and hides the upper text. Otherwise the slot is redrawn
                    // with the grand prize item and count.
                    if (spinConfig.isResetSuperReward)
                    {
                        int itemId = spinConfig.rewardItems[spinConfig.prizeIndex][1];
                        if (spinConfig.rewardItems[spinConfig.prizeIndex][1] <= 0)
                        {
                            item.itemCommon2.prop_Image_item.load(SuperRewardChangeIconPath);
                            item.itemCommon2.upText.setActive(false);
                        }
                        else
                        {
                            int itemNum = spinConfig.rewardItems[spinConfig.prizeIndex][2];
                            new ItemCommonShowTool(item.itemCommon2,CommonTextPosition.UP,false,true).itemData(new ItemData()
                            {
                                id = itemId,
                                num = itemNum
                            });
                        }
                    }

                    item.Image_red.setActive(true);
                    RefreshSpine(item.SkeletonGraphic, true);
                }
                else
                {
                    item.Image_red.setActive(false);
                    RefreshSpine(item.SkeletonGraphic, false);
                }
            }
            else
            {
                item.Image_red.setActive(false);
                RefreshSpine(item.SkeletonGraphic, false);
            }
            item.Image_green.setActive(false);
            // Disables the pulse component and sets scale back to 1, undoing what SwitchSpinItem
            // and SwitchSuperItem start.
            DoTweenScale doTweenScale = item.transform.GetComponent<DoTweenScale>();
            if (doTweenScale != null)
            {
                doTweenScale.enabled = false;
            }
            item.transform.localScale = Vector3.one;
        }

        // Only the free skin is shown on a free wheel. Alpha is set back to 1 because the switch
        // animation fades these nodes.
        foreach (var uiObject in freeNodes)
        {
            uiObject.setActive(!isPay);
            if (!isPay)
            {
                Graphic graphic = uiObject.gameObject.GetComponent<Graphic>();
                if (graphic != null)
                {
                    graphic.color = new Color(1, 1, 1, 1);
                }
                else
                {
                    CanvasGroup canvasGroup = uiObject.gameObject.GetComponent<CanvasGroup>();
                    if (canvasGroup != null)
                    {
                        canvasGroup.alpha = 1;
                    }
                }
            }
        }

        // Same restore for the paid skin, which is shown only when the wheel has an rmbId.
        foreach (var uiObject in rmbNodes)
        {
            uiObject.setActive(isPay);
            if (isPay)
            {
                Graphic graphic = uiObject.gameObject.GetComponent<Graphic>();
                if (graphic != null)
                {
                    graphic.color = new Color(1, 1, 1, 1);
                }
                else
                {
                    CanvasGroup canvasGroup = uiObject.gameObject.GetComponent<CanvasGroup>();
                    if (canvasGroup != null)
                    {
                        canvasGroup.alpha = 1;
                    }
                }
            }
        }
    }

    private void RefreshSpine(UISkeletonGraphic skeletonGraphic, bool active)
    {
        // Re-initializes the skeleton before setting track 0, so the looping animation restarts
        // from its first frame.
        skeletonGraphic.setActive(active);
        skeletonGraphic.skeleton.Initialize(false);
        skeletonGraphic.skeleton.AnimationState.SetAnimation(0, active ? "work" : "normal", true);
    }

    //开始旋转
    private void StartRotate()
    {
        // Called only from OnResult, after _hitPrizeIndex and, unless a super chance is pending,
        // _resultData have been set. Starting the spin clears the purchase and wait flags.
        SetLuckSpinStatus(LuckSpinStatus.Rotate);
        GMainC.audio.playSoundByID(117, true);
        this.m_isRunning = true;
        this.m_isPurchasing = false;
        this.m_isWaiting = false;

        // Angle at which the hit slot faces the pointer. For example, slot 3 of 8 gives 3 * 360 /
        // 8 = 135 degrees.
        var targetAngle = this._hitPrizeIndex * 360f / this.allReward.Length;
        // The int overload of Random.Range excludes its maximum, so this adds 5 or 6 full turns.
        var addAngle = UnityEngine.Random.Range(5, 7);
        float lastAngle = _model.root.transform.localRotation.eulerAngles.z;
        // For example, 135 - 5 * 360 = -1665. Starting from about 90, the tween runs down to
        // -1665, which is 135 modulo 360.
        float nextAngle = targetAngle - addAngle * 360f;
        OnRunning(true);
        _model.effect_spin.setActive(true);
        float tempAngle = 0;
        // A plain float is tweened and applied in OnUpdate so the angle can pass through several
        // full turns. Tweening the rotation directly would take the shortest path.
        DOTween.To(() => lastAngle, x => tempAngle = x, nextAngle, m_rotationTime)
            .SetEase(curve).OnUpdate(() =>
            {
                _model.root.transform.localRotation = Quaternion.Euler(Vector3.forward * tempAngle);
            }).OnComplete(() =>
            {
                // Snaps to the exact target so easing rounding cannot leave the wheel between
                // slots.
                _model.root.transform.localRotation = Quaternion.Euler(Vector3.forward * targetAngle);
                OnRunning(false);
                spinItems[_hitPrizeIndex].Image_green.setActive(true);
                _model.effect_spin.setActive(false);
                // Waits 200 before building the reward list. When a super chance is pending, the
                // list stays empty because that prize is a switch to the paid wheel, not an item.
                this.setTimeOut(() =>
                {
                    var rList = new SList<ItemData>();
                    if (_hasSuperRewardChange == false)
                    {
                        rList.add(((Player) this.me).bag.createItem(_resultData[1], _resultData[2]));
                    }

                    OnReceiveCoin();

                    // In list mode the list-aware OpenReward runs 500 later. Otherwise the popup
                    // opens directly.
                    if (spinFuncIdIndex >= 0)
                    {
                        TimeDriver.instance.setTimeOut(() => { OpenReward(rList); }, 500);
                    }
                    else
                    {
                        OpenReward(true, rList);
                    }
                }, 200);
            });
    }

    private void OpenReward(bool isSub, SList<ItemData> rList)
    {
        // Clears the running flag and, outside list mode, resets the list index before the popup
        // appears.
        OnFinishReward();
        //判断是不是大奖
        if (spinConfig.prizeIndex > -1 && spinConfig.rewardItems[spinConfig.prizeIndex][1] == _resultData[1])
        {
            HGameUI.awesomeItemSimple.Open2(isSub, rList);
        }
        else
        {
            HGameUI.awesomeItem.Open2(isSub, rList);
        }

        _isSpin = true;
        
        // Analytics uses the count after spending plus the cost as the "before" value. For
        // example, 7 left with a cost of 3 is reported as 10.
        var partData = hme.luckSpin.getHPartData();
        var allTurnPlate = hme.luckSpin.getStarConfigNum();
        int cost_num = hme.luckSpin.spinStarCost();
        ((EventLog) EventTracker.Instance())
            .Add("from",spinConfig.rmbId<=0?"colver": $"{spinConfig.rmbId}")
            .Add("before_clover_num", partData.starAccNum + cost_num)
            .Add("cost_clover_num",cost_num)
            .Add("item_id", rList.Count>0?rList[0].id:-1)
            .Add("item_num", rList.Count>0?rList[0].num:-1)
            .LogEvent("cloverturntable_turn");

        // Paid wheels (rmbId above 0) report no clover change.
        var use_lq_num = spinConfig.rmbId <= 0 ? cost_num : 0;
        ((EventLog) EventTracker.Instance())
            .Add("turn_scene", spinConfig.rmbId <= 0 ? "colver" : $"{spinConfig.rmbId}")
            .Add("num_change", use_lq_num)
            .Add("remain_clover_num_before", partData.starAccNum + use_lq_num )
            .Add("item_id", rList.Count>0?rList[0].id:-1)
            .Add("item_num", rList.Count>0?rList[0].num:-1)
            .LogEventThinkData("clover_turntable_result");
    }

    private void OpenReward(SList<ItemData> rList)
    {
        // List-mode reward. It decides whether hiding the popup should lead to the next wheel or
        // close the view.
        SetLuckSpinStatus(LuckSpinStatus.OpenReward);
        // True when another id remains after the current one.
        if (spinFuncIdIndex + 1 < spinFuncIds.length())
        {
            // A grand prize hit lights the fireworks. With a super chance, the flow switches
            // straight to the next wheel as a free spin and shows no popup. Otherwise the popup
            // waits 1000 so the fireworks play first.
            if (_cacheSpinRewardIndex == spinConfig.prizeIndex) //晚点再播放宝箱界面
            {
                SetEffYanHuaActive(true);
                if (IsSuperRewardChange())
                {
                    m_isRunning = false;
                    SwitchSpin(true);
                }
                else
                {
                    //播放超级大奖动画
                    setTimeOut(() =>
                    {
                        HGameUI.awesomeItem.setHideOverCall(OnAwesomeItemViewHide);
                        HGameUI.awesomeItem.show(rList);
                    }, 1000);
                }
            }
            else
            {
                // Ordinary hit: the popup opens now, and hiding it runs OnAwesomeItemViewHide,
                // which switches wheels.
                HGameUI.awesomeItem.setHideOverCall(OnAwesomeItemViewHide);
                HGameUI.awesomeItem.show(rList);
            }
        }
        else
        {
            // On the last id, hiding the popup closes the view and ends the list.
            HGameUI.awesomeItem.setHideOverCall(() =>
            {
                HideAnim();
                OnFinishReward();
            });
            HGameUI.awesomeItem.show(rList);
        }

        _isSpin = true;
        
        var partData = hme.luckSpin.getHPartData();
        var allTurnPlate = hme.luckSpin.getStarConfigNum();
        int cost_num = hme.luckSpin.spinStarCost();
        ((EventLog) EventTracker.Instance())
            .Add("from",spinConfig.rmbId<=0?"colver": $"{spinConfig.rmbId}")
            .Add("before_clover_num", partData.starAccNum + cost_num)
            .Add("cost_clover_num",cost_num)
            .Add("item_id", rList.Count>0?rList[0].id:-1)
            .Add("item_num", rList.Count>0?rList[0].num:-1)
            .LogEvent("cloverturntable_turn");

        var use_lq_num = spinConfig.rmbId <= 0 ? cost_num : 0;
        ((EventLog) EventTracker.Instance())
            .Add("turn_scene", spinConfig.rmbId <= 0 ? "colver" : $"{spinConfig.rmbId}")
            .Add("num_change", use_lq_num)
            .Add("remain_clover_num_before", partData.starAccNum + use_lq_num )
            .Add("item_id", rList.Count>0?rList[0].id:-1)
            .Add("item_num", rList.Count>0?rList[0].num:-1)
            .LogEventThinkData("clover_turntable_result");
    }

    private void OnFinishReward()
    {
        // Clears the running flag. It sets the list index back to -1 when no list is in progress
        // or the current id is the last one.
        m_isRunning = false;
        if (spinFuncIdIndex < 0 || spinFuncIdIndex + 1 >= spinFuncIds.length())
        {
            spinFuncIdIndex = -1;
        }
    }

    private void OnReceiveCoin()
    {
    }

    private void SwitchSpin(bool isFree = false)
    {
        // Advances to the next id in spinFuncIds and reloads. It expects another id to remain,
        // since the index is used without a length check.
        SetLuckSpinStatus(LuckSpinStatus.Switch);
        spinFuncIdIndex++;
        _functionID = spinFuncIds[spinFuncIdIndex];
        spinConfig = GLuckSpinConfig.getG(_functionID);
        if (this.spinConfig == null)
        {
            this.HideAnim();
            return;
        }

        hme.luckSpin.initOtherSpin(_functionID);
        TestLog($"转换到付费转盘，付费functionId {_functionID}");
        this.activityScope = PlayerUtil.EventType(_functionID);
        var data = hme.luckSpin.getLuckSpinOneData(_functionID);
        int todayNum = data.todaySpinNum;
        // A wheel with no spins left today closes the view instead of being shown.
        if (todayNum >= spinConfig.maxTimes) //本日次数都用完了
        {
            HideAnim();
            return;
        }

        // A free next wheel is refreshed in place by RefreshUi, without the slide animation.
        if (!(spinConfig.rmbId > 0))
        {
            SetLuckSpinStatus(LuckSpinStatus.None);
            RefreshUi();
            return;
        }

        // For a free paid spin the button reads FREE and the price line is shown. Otherwise the
        // button reads SPIN and the line is hidden.
        if (isFree)
        {
            _model.costTxtSpin.setString("FREE");
            _model.cost_text_line.setActive(true);
        }

        else
        {
            _model.costTxtSpin.setString("SPIN");
            _model.cost_text_line.setActive(false);
        }

        _model.cost_txt_prize.setString($"{OsUtil.Price(spinConfig.rmbId)}");

        // Touch stays off from the next frame until the slide-in completes.
        TimeDriver.instance.callLater(() => { GGameC.touch.SetBuildingAndUITouchEnable(false); });
        // Same allReward build as RefreshUi, for the newly selected config.
        this.allReward = new DIntData[this.spinConfig.rewardItems.Length];
        var prizeList = data.prizeIndexSet;
        for (int tempIndex = 0; tempIndex < this.spinConfig.rewardItems.Length; tempIndex++)
        {
            this.allReward[tempIndex] = new DIntData();
            if (spinConfig.prizeIndex > -1 && spinConfig.prizeIndex < this.spinConfig.rewardItems.Length && prizeList.contains(tempIndex))
            {
                this.allReward[tempIndex].key = this.spinConfig.rewardItems[this.spinConfig.prizeIndex][1];
                this.allReward[tempIndex].value = this.spinConfig.rewardItems[this.spinConfig.prizeIndex][2];
            }
            else
            {
                this.allReward[tempIndex].key = this.spinConfig.rewardItems[tempIndex][1];
                this.allReward[tempIndex].value = this.spinConfig.rewardItems[tempIndex][2];
            }
        }

        // Fewer rewards than slots is logged and the slide is skipped. Touch stays off from the
        // callLater above in that case.
        if (this.allReward.Length < this.spinItems.Length)
        {
            Ctrl.errorLog("luck spin item error " + _functionID);
            return;
        }

        // Slides the panel up by Real_Height over 0.4 s, swaps the content while it is off screen,
        // jumps it to -Real_Height and slides it back to 0 over 0.4 s. The whole switch takes
        // about 0.8 s.
        _model.all.transform.DOLocalMoveY(BaseSetting.Real_Height,0.4f).OnComplete(() =>
        {
            _model.root.transform.localRotation = DefaultAngle;
            SetRmbUi(isFree, data);
            
            _model.all.transform.localPosition = new Vector3(0,-BaseSetting.Real_Height);
            _model.all.transform.DOLocalMoveY(0,0.4f).OnComplete(() =>
            {
                GGameC.touch.SetBuildingAndUITouchEnable(true);
                SetLuckSpinStatus(LuckSpinStatus.None);
            });
        });
    }

    private void SetRmbUi(bool isFree, LuckSpinOneData data)
    {
        // Same slot drawing as RefreshUi, but it also hides the buff badge on items drawn with the
        // fixed icon, and it does not reset scale or the pulse component.
        for (int tempIndex = 0; tempIndex < spinItems.Length; tempIndex++)
        {
            var item = this.spinItems[tempIndex];
            var prizeIndexList = data.prizeIndexSet;
            var reward = this.allReward[tempIndex];
            var index = tempIndex;
            this._itemCommonShowTools[index].itemData(((Player) this.me).bag.createItem(reward.key, reward.value));
            if (spinConfig.prizeIndex > -1)
            {
                if (index == spinConfig.prizeIndex || prizeIndexList.contains(index))
                {
                    if (spinConfig.isResetSuperReward)
                    {
                        int itemId = spinConfig.rewardItems[spinConfig.prizeIndex][1];
                        if (spinConfig.rewardItems[spinConfig.prizeIndex][1] <= 0)
                        {
                            item.itemCommon2.prop_Image_item.load(SuperRewardChangeIconPath);
                            item.itemCommon2.upText.setActive(false);
                            item.itemCommon2.buff.setActive(false);
                        }
                        else
                        {
                            int itemNum = spinConfig.rewardItems[spinConfig.prizeIndex][2];
                            new ItemCommonShowTool(item.itemCommon2,CommonTextPosition.UP,false,true).itemData(new ItemData()
                            {
                                id = itemId,
                                num = itemNum
                            });
                        }
                    }

                    item.Image_red.setActive(true);
                    RefreshSpine(item.SkeletonGraphic, true);
                }
                else
                {
                    item.Image_red.setActive(false);
                    RefreshSpine(item.SkeletonGraphic, false);
                }
            }
            else
            {
                item.Image_red.setActive(false);
                RefreshSpine(item.SkeletonGraphic, false);
            }
            item.Image_green.setActive(false);
        }

        // The paid wheel shows only the paid skin, at full alpha.
        foreach (var uiObject in freeNodes)
        {
            uiObject.setActive(false);

        }
        foreach (var uiObject in rmbNodes)
        {
            uiObject.setActive(true);
            Graphic graphic = uiObject.gameObject.GetComponent<Graphic>();
            if (graphic != null)
            {
                graphic.color = new Color(1, 1, 1, 1);
            }
            else
            {
                CanvasGroup canvasGroup = uiObject.gameObject.GetComponent<CanvasGroup>();
                if (canvasGroup != null)
                {
                    canvasGroup.alpha = 1;
                }
            }
        }
    }
    
       
    private void SwitchSpinOld(bool isFree = false)
    {
        // Follows the same steps as SwitchSpin up to the reward build. It then shrinks each slot
        // over SwitchRmbSpinScaleMinTime and cross-fades the skins over SwitchRmbSpinFadeTime,
        // instead of sliding the panel.
        SetLuckSpinStatus(LuckSpinStatus.Switch);
        spinFuncIdIndex++;
        _functionID = spinFuncIds[spinFuncIdIndex];
        spinConfig = GLuckSpinConfig.getG(_functionID);
        if (this.spinConfig == null)
        {
            this.HideAnim();
            return;
        }

        hme.luckSpin.initOtherSpin(_functionID);
        TestLog($"转换到付费转盘，付费functionId {_functionID}");
        this.activityScope = PlayerUtil.EventType(_functionID);
        var data = hme.luckSpin.getLuckSpinOneData(_functionID);
        int todayNum = data.todaySpinNum;
        if (todayNum >= spinConfig.maxTimes) //本日次数都用完了
        {
            HideAnim();
            return;
        }

        if (!(spinConfig.rmbId > 0))
        {
            SetLuckSpinStatus(LuckSpinStatus.None);
            RefreshUi();
            return;
        }

        if (isFree)
        {
            _model.costTxtSpin.setString("FREE");
            _model.cost_text_line.setActive(true);
        }

        else
        {
            _model.costTxtSpin.setString("SPIN");
            _model.cost_text_line.setActive(false);
        }

        _model.cost_txt_prize.setString($"{OsUtil.Price(spinConfig.rmbId)}");

        TimeDriver.instance.callLater(() => { GGameC.touch.SetBuildingAndUITouchEnable(false); });
        this.allReward = new DIntData[this.spinConfig.rewardItems.Length];
        var prizeList = data.prizeIndexSet;
        for (int tempIndex = 0; tempIndex < this.spinConfig.rewardItems.Length; tempIndex++)
        {
            this.allReward[tempIndex] = new DIntData();
            if (spinConfig.prizeIndex > -1 && spinConfig.prizeIndex < this.spinConfig.rewardItems.Length && prizeList.contains(tempIndex))
            {
                this.allReward[tempIndex].key = this.spinConfig.rewardItems[this.spinConfig.prizeIndex][1];
                this.allReward[tempIndex].value = this.spinConfig.rewardItems[this.spinConfig.prizeIndex][2];
            }
            else
            {
                this.allReward[tempIndex].key = this.spinConfig.rewardItems[tempIndex][1];
                this.allReward[tempIndex].value = this.spinConfig.rewardItems[tempIndex][2];
            }
        }

        if (this.allReward.Length < this.spinItems.Length)
        {
            Ctrl.errorLog("luck spin item error " + _functionID);
            return;
        }

        for (int tempIndex = 0; tempIndex < spinItems.Length; tempIndex++)
        {
            // Each slot shrinks and is redrawn in its own completion callback. Slot 0's callback
            // resets the wheel rotation.
            this.SwitchSpinItem(tempIndex,data, SwitchRmbSpinScaleMinTime);
        }
        

        // Touch and status are restored after 2000, which is longer than the 1.8 s fade.
        this.setTimeOut(() =>
        {
            GGameC.touch.SetBuildingAndUITouchEnable(true);
            SetLuckSpinStatus(LuckSpinStatus.None);
        }, 2000);

         // Free nodes with a Graphic fade out but stay active. Nodes with a CanvasGroup fade out
         // and are then deactivated.
         foreach (var uiObject in freeNodes)
         {
             Graphic graphic = uiObject.gameObject.GetComponent<Graphic>();
             if (graphic != null)
             {
                 graphic.DOFade(0, SwitchRmbSpinFadeTime).SetEase(Ease.Linear);
             }
             else
             {
                 CanvasGroup canvasGroup = uiObject.gameObject.GetComponent<CanvasGroup>();
                 if (canvasGroup != null)
                 {
                     canvasGroup.alpha = 1;
                     canvasGroup.DOFade(0, SwitchRmbSpinFadeTime).SetEase(Ease.Linear).OnComplete(() =>
                     {
                         canvasGroup.gameObject.SetActive(false);
                     });
                 }
             }
         }

         // Paid nodes are activated fully transparent and faded in to full opacity.
         foreach (var uiObject in rmbNodes)
         {
             uiObject.setActive(true);
             Graphic graphic = uiObject.gameObject.GetComponent<Graphic>();
             if (graphic != null)
             {
                 graphic.color = new Color(1, 1, 1, 0);
                 graphic.DOFade(1, SwitchRmbSpinFadeTime).SetEase(Ease.Linear);
             }
             else
             {
                 CanvasGroup canvasGroup = uiObject.gameObject.GetComponent<CanvasGroup>();
                 if (canvasGroup != null)
                 {
                     canvasGroup.alpha = 0;
                     canvasGroup.DOFade(1, SwitchRmbSpinFadeTime).SetEase(Ease.Linear).OnComplete(() =>
                     {
                         if (isFree)
                         {
                             
                         }
                     });
                 }
             }
         }
    }

    private void SwitchSuperItem(int tempIndex,LuckSpinOneData data, float duration)
    {
        // Shrinks one slot to zero over duration and redraws it with the current allReward and
        // config when the shrink completes.
        var item = this.spinItems[tempIndex];
        var prizeIndexList =data.prizeIndexSet;
        var reward = this.allReward[tempIndex];
        var index = tempIndex;
        item.transform.DOScale(Vector3.zero, duration).SetEase(Ease.Linear).OnComplete(() =>
        {
            // The rotation is reset only when the redrawn slot is slot 0.
            if (index == 0)
            {
                _model.root.transform.localRotation = DefaultAngle;
            }

            // Uses the reward captured before the tween, so allReward must already hold the new
            // config's values when this is called.
            this._itemCommonShowTools[index].itemData(((Player) this.me).bag.createItem(reward.key, reward.value));
            if (spinConfig.prizeIndex > -1)
            {
                if (index == spinConfig.prizeIndex || prizeIndexList.contains(index))
                {
                    if (spinConfig.isResetSuperReward)
                    {
                        int itemId = spinConfig.rewardItems[spinConfig.prizeIndex][1];
                        if (spinConfig.rewardItems[spinConfig.prizeIndex][1] <= 0)
                        {
                            item.itemCommon2.prop_Image_item.load(SuperRewardChangeIconPath);
                            item.itemCommon2.upText.setActive(false);
                            item.itemCommon2.buff.setActive(false);
                        }
                        else
                        {
                            int itemNum = spinConfig.rewardItems[spinConfig.prizeIndex][2];
                            new ItemCommonShowTool(item.itemCommon2,CommonTextPosition.UP,false,true).itemData(new ItemData()
                            {
                                id = itemId,
                                num = itemNum
                            });
                        }
                    }

                    item.Image_red.setActive(true);
                    RefreshSpine(item.SkeletonGraphic, true);
                }
                else
                {
                    item.Image_red.setActive(false);
                    RefreshSpine(item.SkeletonGraphic, false);
                }
            }
            else
            {
                item.Image_red.setActive(false);
                RefreshSpine(item.SkeletonGraphic, false);
            }

            item.Image_green.setActive(false);
            // The pulse component is re-enabled and played. RefreshUi later disables it and sets
            // the scale back to 1.
            DoTweenScale doTweenScale = item.transform.GetComponent<DoTweenScale>();
            if (doTweenScale != null)
            {
                doTweenScale.enabled = true;
                doTweenScale.Play(true, true);
            }
        });
    }
    
    private void SwitchSpinItem(int tempIndex,LuckSpinOneData data, float duration)
    {
        // Per-slot step of SwitchSpinOld, with the same redraw as SwitchSuperItem.
        var item = this.spinItems[tempIndex];
        var prizeIndexList = data.prizeIndexSet;
        var reward = this.allReward[tempIndex];
        var index = tempIndex;
        item.transform.DOScale(Vector3.zero, duration).SetEase(Ease.Linear).OnComplete(() =>
        {
            // Called for every slot in turn, so this rotation reset runs once per switch.
            if (index == 0)
            {
                _model.root.transform.localRotation = DefaultAngle;
            }

            this._itemCommonShowTools[index].itemData(((Player) this.me).bag.createItem(reward.key, reward.value));
            if (spinConfig.prizeIndex > -1)
            {
                if (index == spinConfig.prizeIndex || prizeIndexList.contains(index))
                {
                    if (spinConfig.isResetSuperReward)
                    {
                        int itemId = spinConfig.rewardItems[spinConfig.prizeIndex][1];
                        if (spinConfig.rewardItems[spinConfig.prizeIndex][1] <= 0)
                        {
                            item.itemCommon2.prop_Image_item.load(SuperRewardChangeIconPath);
                            item.itemCommon2.upText.setActive(false);
                            item.itemCommon2.buff.setActive(false);
                        }
                        else
                        {
                            int itemNum = spinConfig.rewardItems[spinConfig.prizeIndex][2];
                            new ItemCommonShowTool(item.itemCommon2,CommonTextPosition.UP,false,true).itemData(new ItemData()
                            {
                                id = itemId,
                                num = itemNum
                            });
                        }
                    }

                    item.Image_red.setActive(true);
                    RefreshSpine(item.SkeletonGraphic, true);
                }
                else
                {
                    item.Image_red.setActive(false);
                    RefreshSpine(item.SkeletonGraphic, false);
                }
            }
            else
            {
                item.Image_red.setActive(false);
                RefreshSpine(item.SkeletonGraphic, false);
            }

            item.Image_green.setActive(false);
            DoTweenScale doTweenScale = item.transform.GetComponent<DoTweenScale>();
            if (doTweenScale != null)
            {
                doTweenScale.enabled = true;
                doTweenScale.Play(true, true);
            }
        });
    }

    //开始转动
    private void BtnStart()
    {
        // Checks run in this order: guide event, online check, debounce, online click cooldown,
        // busy flags, config. Each check can end the press with no request sent.
        GameC.guide.triggerEvent(1148);

        if (!hme.hsystem.checkOnline(true))
        {
            return;
        }

        if (!this._passData.isOver())
        {
            return;
        }

        // The timer restarts only on a press that passed the debounce, so the window counts from
        // the last accepted press.
        _passData.reStart();
        if (!checkBtnClickCDOnLine())
        {
            return;
        }

        if (this.m_isRunning)
        {
            HGameUI.getTips().showText(GTextEnum.LuckSpin_running, default(Vector3), 1200);
            return;
        }

        if (this.m_isPurchasing)
        {
            HGameUI.getTips().showText(GTextEnum.LuckSpin_purchasing, default(Vector3), 1200);
            return;
        }

        if (this.m_isWaiting)
        {
            HGameUI.getTips().showText(GTextEnum.LuckSpin_waiting, default(Vector3), 1200);
            return;
        }


        var tempConfig = GLuckSpinConfig.getG(this._functionID);
        if (tempConfig == null)
        {
            return;
        }


        // A pending super chance spins the paid wheel without purchase or clover checks. It skips
        // CheckComplete and the vibration.
        if (_hasSuperRewardChange)
        {
            TestLog($"抽取免费的付费转盘");
            SpinLotteryRequest.create(_functionID).send();
            this.m_isWaiting = true;
            this.setTimeOut(() =>
            {
                this.m_isWaiting = false;
            }, (int) (GGlobal.spinWaitTime * 1000));
            return;
        }

        // When the grand prize slot is already in prizeIndexSet, no further spin is allowed on
        // this wheel.
        if (CheckComplete())
        {
            HGameUI.getTips().showText(GTextEnum.LuckSpinCompleteTips, default(Vector3), 1200);
            return;
        }

        //开始转盘
        hme.hrole.delayRefreshCoin.reStart(); //延迟刷货币
        // Paid wheel: the busy flags are set only after a successful purchase while the view is
        // shown. The result then arrives through SPIN_RESULT.
        if (tempConfig.rmbId > 0)
        {
            this.m_isPurchasing = false;
            this.m_isWaiting = false;
            HGameC.purchase.Purchase(tempConfig.rmbId, result =>
            {
                if (result.Result && this.isShow)
                {
                    this.m_isPurchasing = true;
                    this.m_isWaiting = true;
                    TimeDriver.instance.setTimeOut(() =>
                    {
                        this.m_isPurchasing = false;
                        this.m_isWaiting = false;
                    }, (int) (GGlobal.spinWaitTime * 1000));
                }
            }, _functionID, 23, "", -1, -1, $"{_functionID}");
        }
        else
        {
            // The tip shows the shortfall. For example, a cost of 5 with 2 clovers shows 3.
            if (CloverNumLack)
            {
                HGameUI.getTips().showText(string.Format(GTextEnum.CloverSpin_noClover, hme.luckSpin.spinStarCost() - hme.luckSpin.getHPartData().starAccNum), default(Vector3), 1200);
                return;
            }

            // Free ad uses were available at the last refresh but are now 0. The button is
            // refreshed, the event is broadcast, and an expiry alert is shown instead of spinning.
            if (isFreeAd && hme.luckSpin.GetFreeAdCount(_functionID) <= 0)
            {
                RefreshSpinButton();
                hme.dispatch(HEventType.REFRESH_PREROGATIVE_LAST_TIMES, null);
                HGameUI.alert2.showAlert1("", GTextEnum.RemoveAd_expired, GTextEnum.Okay, () => { }, null);
                return;
            }

            GameC.redPoint.refreshOne(RedPointType.RefreshSpin);
            // Free spin request. The wait flag blocks further presses until the result starts the
            // spin or spinWaitTime runs out.
            SpinLotteryRequest.create(_functionID).send();
            this.m_isWaiting = true;
            this.setTimeOut(() =>
            {
                this.m_isWaiting = false;
            }, (int) (GGlobal.spinWaitTime * 1000));
        }

        // Reached only after a purchase is started or a free request is sent.
        VibrationControl.play(VibrationType.OnlyFeedback);
    }


    //有大奖的情况下 再次转到大奖，替换另一个转盘转
    private bool CheckComplete()
    {
        // Returns true when this wheel's grand prize slot is already in prizeIndexSet. A
        // prizeIndex of -1 always gives false.
        var tempConfig = GLuckSpinConfig.getG(_functionID);
        var data = hme.luckSpin.getLuckSpinOneData(_functionID);
        if (tempConfig.prizeIndex > -1 && data.prizeIndexSet.contains(tempConfig.prizeIndex))
        {
            return true;
        }

        return false;
    }

    public override void OnMaskClick()
    {
        // Clicking the mask goes through the same gates as the close button.
        this.BtnClose();
    }

    //关闭
    private void BtnClose()
    {
        // Close uses the same debounce and busy-flag gates as BtnStart.
        if (!this._passData.isOver())
        {
            return;
        }

        _passData.reStart();


        if (this.m_isRunning)
        {
            HGameUI.getTips().showText(GTextEnum.LuckSpin_running, default(Vector3), 1200);
            return;
        }

        if (this.m_isPurchasing)
        {
            HGameUI.getTips().showText(GTextEnum.LuckSpin_purchasing, default(Vector3), 1200);
            return;
        }

        if (this.m_isWaiting)
        {
            HGameUI.getTips().showText(GTextEnum.LuckSpin_waiting, default(Vector3), 1200);
            return;
        }

        // With a pending super chance, closing needs confirmation. The cancel action does nothing.
        if (_hasSuperRewardChange)
        {
            HGameUI.alert2.showAlert1(string.Empty, GTextEnum.CloverSpin_closeSpin, GTextEnum.Ok, () =>
            {
                HideAnim();
            }, () =>
            {
                
            }, GTextEnum.Cancel,false);
            return;
        }
        
        // A free wheel that the player cannot afford closes without a prompt.
        if (CloverNumLack && spinConfig.rmbId <= 0)
        {
            HideAnim();
            return;
        }

        HGameUI.alert2.showAlert1(string.Empty, GTextEnum.CloverSpin_closeSpin, GTextEnum.Ok, () =>
        {
            HideAnim();
        }, () =>
        {
            
        }, GTextEnum.Cancel,false);
    }


    private void HideAnim()
    {
        // Hides the curtain now. The view itself hides only after the scaled close clip length.
        HGameUI.curtainBg.hideCurtain();
        this._animator.Play("luckSpinCloverUI_close");
        // Play switches state only on the next animator update. Updating by 0 makes the close
        // state current, so the length read below is that clip's length.
        this._animator.Update(0f);
        var bb = this._animator.GetCurrentAnimatorStateInfo(0).length * 1000;
        // For example, a 1.5 s clip gives 1500 * 0.8 = 1200 ms before hide().
        this.setTimeOut(() => { this.hide(); }, (int)(bb * SwitchRmbSpinMoveTime));
    }

    //结束拿到结果
    private void OnResult(object obj)
    {
        // The payload holds the hit slot index at [0] and a bool at [1].
        object[] arr = (object[]) obj;
        _hitPrizeIndex = (int)arr[0];
        var isPayType = (bool)arr[1];//为若想要付费转盘权益下，免费转盘返回奖励
        _cacheSpinRewardIndex = _hitPrizeIndex;
        // The range check guards only this reset of the green marker. StartRotate indexes
        // spinItems with the same value unchecked.
        if (_hitPrizeIndex >= 0 && _hitPrizeIndex < spinItems.Length)
        {
            this.spinItems[_hitPrizeIndex].Image_green.setActive(false);
        }

        // A grand prize hit posts the player's own notice. With a super chance pending,
        // _resultData keeps its previous value, and StartRotate then builds an empty reward list.
        if (_cacheSpinRewardIndex == (spinConfig.prizeIndex))
        {
            TestLog($"抽中了大奖机会");
            _notifyVerticalPresenter.InsetOwnNotify(new NotifyVerticalParameter(){Content = string.Format(GTextEnum.Notify_luckSpin_superReward,GameC.player.role.name)});
            if (IsSuperRewardChange())
            {
                _hasSuperRewardChange = true;
            }
            else
            {
                _hasSuperRewardChange = false;
                var data = GLuckSpinConfig.getG(_functionID);
                // When the flag is set and the wheel has a grand prize, the reward row is the
                // grand prize row whatever slot was hit. For example, hit 4 with prizeIndex 2
                // gives rewardItems[2].
                if (data.prizeIndex > -1 && isPayType)
                {
                    _resultData = data.rewardItems[data.prizeIndex];
                }
                else
                {
                    _resultData = data.rewardItems[_hitPrizeIndex];
                }
            }
        }
        else
        {
            _hasSuperRewardChange = false;
            var data = GLuckSpinConfig.getG(_functionID);
            if (data.prizeIndex > -1 && isPayType)
            {
                _resultData = data.rewardItems[data.prizeIndex];
            }
            else
            {
                _resultData = data.rewardItems[_hitPrizeIndex];
            }
           
        }
        // StartRotate runs last, after _hitPrizeIndex and _resultData are in place.
        this.StartRotate();
    }

    void OnRunning(bool isRun)
    {
        // Shows one of two marquee objects: _01 while idle and _02 while spinning.
        this._model.paomadeng_01.setActive(!isRun);
        this._model.paomadeng_02.setActive(isRun);
    }

    void TestLog(string message)
    {
        // Local log in red that includes the opening id for tracing switches.
        Ctrl.localLog($"<color=#ff0000>luckSpin-{message}; 免费functionId:{_hasChangefunctionID}</color>");
    }

    /// <summary>
    /// Key returned by setInterval in ShowResetChangeTime. ClearRewardChangeState passes it to
    /// clearInterval.
    /// </summary>
    private int _resetRewardChangeTimeKey;

    void InitSuperRewardChange()
    {
        // Recomputes the super chance on every entry, before deciding whether to switch wheels.
        _hasSuperRewardChange = false;

        var data = hme.luckSpin.getLuckSpinOneData(_functionID);
        var funcConfig = GLuckSpinConfig.getG(_hasChangefunctionID);
        TestLog($"界面打开");
        // The reset countdown appears only when the opening wheel is free and has
        // isResetSuperReward.
        if (funcConfig.rmbId <= 0 && funcConfig.isResetSuperReward)
        {
            // A super chance is pending when the opening wheel's grand prize has no item and that
            // grand prize slot is already in this wheel's prizeIndexSet.
            if (IsSuperRewardChange() && data.prizeIndexSet.contains(spinConfig.prizeIndex)) //是付费转盘对应与免费转盘返现机会
            {
                _hasSuperRewardChange = true;
            }

            _model.reset_root.setActive(true);
            _model.reset_txt_content.setActive(true);
            ShowResetChangeTime();
        }
        else
        {
            _model.reset_root.setActive(false);
            _model.reset_txt_content.setActive(false);
        }

        if (_hasSuperRewardChange)
        {
            TestLog($"打开界面有免费抽取付费转盘机会");
            // Switches to the next listed wheel at once and marks the spin free.
            SwitchSpin(true);
        }

        SetEffYanHuaActive(false);
    }

    /// <summary>
    /// Copy of the hit slot from OnResult. OpenReward and OnAwesomeItemViewHide compare it with
    /// prizeIndex.
    /// </summary>
    private int _cacheSpinRewardIndex;

    void ClearRewardChangeState()
    {
        this.clearInterval(_resetRewardChangeTimeKey);
    }

    /// <summary>
    /// While true, BtnStart sends a request with no purchase, BtnClose asks for confirmation,
    /// StartRotate grants no item, and onEnter skips the open animation.
    /// </summary>
    private bool _hasSuperRewardChange;

    void ShowResetChangeTime()
    {
        _model.reset_txt_content.setString(GTextEnum.LuckSpin_superRewrdCountDown_tip);
        long current = DateControl.getTimeMillis();
        // Remaining time is the next reset time of activity 454 minus now.
        long endTime =  GActivityConfig.getG(454).resetTimeT.getNextTime();
            
        var currentTime = endTime - current;
        _model.reset_txt_time.text.text =  TimeUtils.getDayOrTimeStringByMillis2(currentTime,false,true);
        
        // Counts down locally by 1000 per tick without reading the clock again, and clamps at 0.
        // For example, 2500 ms shows 1500, then 500, then 0.
        _resetRewardChangeTimeKey = setInterval((time) =>
        {
            currentTime-=1000;
            if (currentTime <= 0)
            {
                currentTime = 0;
                this.clearTime();

                _model.reset_txt_time.text.text =  TimeUtils.getDayOrTimeStringByMillis2(currentTime,false,true);
                return;
            }
                
            _model.reset_txt_time.text.text =  TimeUtils.getDayOrTimeStringByMillis2(currentTime,false,true);
        }, 1000);
    }

    /// <summary>
    /// Set through the spin lifecycle. Its only reader is OnActivityReset, which shows the expiry
    /// alert only in None.
    /// </summary>
    private LuckSpinStatus _luckSpinStatus;

    void SetLuckSpinStatus(LuckSpinStatus status)
    {
        _luckSpinStatus = status;
    }

    /// <summary>
    /// 转盘按钮获取是否显示广告
    /// </summary>
    void RefreshSpinButton()
    {
        // The button is grayed and CloverNumLack set only when clovers are below the cost and no
        // free ad use remains. For example, 2 of 5 with no ads grays it, while 2 of 5 with one ad
        // use does not.
        int freeUse = ShowFreeAd();
        if (freeUse > 0)
        {
            isFreeAd = true;
        }
        else
        {
            isFreeAd = false;
        }
        int have_num = hme.luckSpin.getHPartData().starAccNum;
        int need_num = hme.luckSpin.spinStarCost();
        if (have_num < need_num&&freeUse<=0)
        {
            GGameUtils.setGrayButton(_model.normalBtnSpin, true);
            CloverNumLack = true;
        }
        else
        {
            GGameUtils.setGrayButton(_model.normalBtnSpin, false);
            CloverNumLack = false;
        }
    }

    void OnAwesomeItemViewHide()
    {
        // Runs when the reward popup hides in list mode.
        RefreshSpinButton();
        var funcConfig = GLuckSpinConfig.getG(_hasChangefunctionID);
        // On a free opening wheel with isResetSuperReward, an ordinary hit redraws that slot over
        // 0.5 s and waits 1500 before switching wheels.
        if (funcConfig.rmbId <= 0 && funcConfig.isResetSuperReward)
        {
            if ( _cacheSpinRewardIndex != (spinConfig.prizeIndex))
            {
                SwitchSuperRewardChange(_cacheSpinRewardIndex);
                setTimeOut(() =>
                {
                    m_isRunning = false;
                    OnRunning(m_isRunning);
                    SwitchSpin();
                }, 1500);
                return;
            }
        }

        // Every other case switches wheels at once.
        m_isRunning = false;
        OnRunning(m_isRunning);
        SwitchSpin();
    }
    
    bool IsSuperRewardChange()
    {
        // Returns true only for a free opening wheel with isResetSuperReward whose prizeIndex is
        // within rewardItems and whose grand prize row has an item id of 0 or less. For example,
        // prizeIndex 3 with rewardItems[3][1] = 0 gives true.
        var funcConfig = GLuckSpinConfig.getG(_hasChangefunctionID);
        return funcConfig.rmbId <= 0 && funcConfig.isResetSuperReward && funcConfig.prizeIndex>=0 && funcConfig.prizeIndex< funcConfig.rewardItems.Length  && !(funcConfig.rewardItems[funcConfig.prizeIndex][1] > 0);
    }

    void SwitchSuperRewardChange(int index)
    {
        // Redraws the given slot of the current wheel with a 0.5 s shrink.
        LuckSpinOneData data = hme.luckSpin.getLuckSpinOneData(_functionID);
        float leftMoveTime = 0.5f;
        SwitchSuperItem(index,data, leftMoveTime);
    }

    void OnActivityReset(object obj)
    {
        // Reacts only when the payload is 454, the same activity whose reset time drives the
        // countdown.
        if ((int)obj == 454)
        {
            var funcConfig = GLuckSpinConfig.getG(_hasChangefunctionID);
            if (funcConfig.rmbId <= 0 && funcConfig.isResetSuperReward)
            {
                TestLog("四叶草转盘大奖重置了");
                // The expiry alert is shown only when no flag is busy and the status is None, so
                // it never interrupts a spin, reward or switch. Confirming closes the view.
                bool canShow = !m_isRunning && !m_isPurchasing && !m_isWaiting;
                if (_luckSpinStatus != LuckSpinStatus.None)
                {
                    canShow = false;
                }
                if (canShow)
                {
                    HGameUI.alert2.showAlert2(string.Empty, GTextEnum.LuckSpin_superRewrdExpire, GTextEnum.Ok, () =>
                    {
                        HideAnim();
                    }, null);
                }
            }
        }
    }

    /// <summary>
    /// Lifecycle stage: Rotate during the spin, OpenReward while rewards show, Switch while
    /// changing wheels, None otherwise.
    /// </summary>
    enum LuckSpinStatus
    {
        None,
        Rotate,
        OpenReward,
        Switch,
    }

    void SetEffYanHuaActive(bool active)
    {
        // Turned on for a grand prize hit in list mode and turned off by InitSuperRewardChange on
        // entry.
        _model.eff_yanhua.setActive(active);
    }
}
