/*
 * Runs the main screen of a banquet activity. It shows a countdown and a score bar split into
 * tiers with rewards to claim. Three tabs frame an NPC that an offscreen room camera renders into
 * a RawImage, and DinnerPartyMergeView drives a merge-game panel that slides over the screen. On
 * entry the room loads, then the NPC, and one frame later the tab for the current task is chosen,
 * the task is shown and the first-open or grand-reward popup flow runs. Finishing a task sets
 * _isInTask, which blocks most buttons, then places or removes buildings, plays a scripted action
 * and loads the next task.
 */
using System;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using GamePlus.Analysis;
using ShineEngine;
using Spine;
using src.game.view.tool;
using TriPeaks.Global;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

/// <summary>
/// 宴会 - 主流程
/// </summary>
public class HDinnerPartyMergeUI : HGameUIBase
{
    /// <summary>
    /// Tab toggle helper; init connects it to OnTabClick, and setTabAndOn is how the code selects a
    /// tab from outside a user click.
    /// </summary>
    private readonly GUITabLogicTool _uiTabLogicTool = new GUITabLogicTool();
    
    /// <summary>
    /// The model is stored in _model as well as returned, so every other method reads this same
    /// instance.
    /// </summary>
    protected override UIModel createModel() {
        return _model = new UIModel_dinnerPartyMergeUI();
    }
    public bool IsOperationEnable
    {
        // Mirrors the task state: false from InTask until OutTask clears the flag.
        get { return !_isInTask; }
    }

    /** 玩家  */
    public HPlayer hme = HGameC.player;

    public HDinnerPartyMergeUI()
    {
        
    }

    /// <summary>
    /// 其他宴会玩法UI
    /// </summary>
    private DinnerPartyMergeView margeView;
    #region 初始化
    /** 模块数据 */
    private UIModel_dinnerPartyMergeUI _model;

    /// <summary>
    /// 宴会
    /// </summary>
    private const int ActivityId = 514;
    /// <summary>
    /// 功能开放id
    /// </summary>
    private const int FunctionId = 790;

    /// <summary>
    /// 货币显示器工具
    /// </summary>
    private ResourceColumnShowTool _resourceColumnShowTool;
    /// <summary>
    /// 金币栏位索引
    /// </summary>
    private int _resourceColumnCoinIndex;
    /// <summary>
    /// 货币栏位索引
    /// </summary>
    private int _resourceColumnCurrencyIndex;

    /// <summary>
    /// 当前总进度
    /// </summary>
    private float _currentSlide;
    
    /// <summary>
    /// 是否正在任务中
    /// </summary>
    private bool _isInTask;
    /// <summary>
    /// 需要领取的奖励的所在档次。没有则为-1
    /// </summary>
    private int _needGiftIndex;

    protected override void init()
    {
        base.init();
        // Part, Data, MainConfig and all shop and reward lookups are keyed by efq, so it must be
        // set before any of them are used.
        efq = FunctionId;
        // 其他宴会玩法
        margeView = new DinnerPartyMergeView();
        // The panel gets this screen and CloseMargeView, so its own close control can slide it
        // back down.
        margeView.init(_model.dinnerPartyMerge, this, CloseMargeView);
        // 主界面
        _model.btnClose.click = () =>
        {
            // Back works one layer at a time. It is ignored during a task, closes the merge panel
            // if that is showing, and only otherwise leaves the room.
            if (_isInTask)
            {
                return;
            }
            if (margeView != null && margeView.IsShow)
            {
                CloseMargeView();
                return;
            }
            DinnerPartyMergeRoomControl.Instance.QuitRoom(null);
            
        };
        // 领取目标奖励
        _model.slider_gift.click = () =>
        {
            ReceiveGift();
        };
        _model.btnGift.click = OnGrandClick;
        _model.btnHelp.click = () =>
        {
            // Each button handler here restarts the panel's idle hint timer first, even when the
            // press is then ignored because a task is running.
            margeView?.ClearAutoHint();
            margeView?.SetAutoHintTimeout();
            if (_isInTask)
            {
                return;
            }
            HGameUI.activityImageHelp.ShowTips(GTextEnum.Help_title
                , "", ActivityId, true);
        };
        // Holding an arrow rotates the NPC. A plain click or the end of a drag stops the rotation;
        // the drag-end overload drops its position argument.
        _model.btnLeft.longPress = LongPressLeft;
        _model.btnLeft.click = LongPressUp;
        _model.btnLeft.getDrag().onDragEnd = LongPressUp;
        _model.btnRight.longPress = LongPressRight;
        _model.btnRight.click = LongPressUp;
        _model.btnRight.getDrag().onDragEnd = LongPressUp;
        
        _uiTabLogicTool.init(_model.togglePage, OnTabClick);
        
        // 设定货币显示器
        _resourceColumnShowTool = new ResourceColumnShowTool(_model.commonResourceColumn.gameObject);
        // 金币
        _resourceColumnCoinIndex = _resourceColumnShowTool.AddResourceByCurrencyType(
            1, () =>
            {
                margeView?.ClearAutoHint();
                margeView?.SetAutoHintTimeout();
                if (_isInTask) {
                    return;
                }
                // The column registered with currency type 1 opens the role's shop when tapped,
                // unless a task is running.
                hme.hrole.openShop();
            }
        );
        // 宴会独立
        _resourceColumnCurrencyIndex = _resourceColumnShowTool.AddResourceByCurrencyType(
            40, () =>
            {
                margeView?.ClearAutoHint();
                margeView?.SetAutoHintTimeout();
                if (_isInTask) {
                    return;
                }
                // The currency 40 column only reacts when the activity has a shop. The hide
                // callback is queued before the shop opens, so closing the shop triggers OpenSack
                // for this activity.
                if (HActivityShopUI.HasActivityShop(efq))
                {
                    HGameUI.activityShop.addHideOverCall(() =>
                    {
                        Part.OpenSack(efq);
                    });
                    HActivityShopUI.ClickShopButton(efq);
                }
            }
        );
        
        // The handlers are registered through the base class. RefreshCurrency reloads the task
        // when currency 40 changes; the other three only refresh the gift button.
        registPlayerEventListener(7, RefreshCurrency);
        registPlayerEventListener(450, OnEvtRefreshOperationActivity);
        registPlayerEventListener(438, OnEvtDaily);
        registPlayerEventListener(631, OnActivityPackOpen);
        
        // 活动礼包
        _activityGiftShowTool = new ActivityGiftShowTool(_model.btnGiftShow);
        // 碎片兑换商店
        _model.debrisExchangeShopBtn.Button.click = () =>
        {
            margeView?.ClearAutoHint();
            margeView?.SetAutoHintTimeout();
            // Opens the debris exchange shop for this activity; unlike the currency buttons, this
            // one is not blocked during a task.
            HDebrisExchangeShopUI.ClickShopButton(efq);
        };
        // 活动商店
        _model.btnActivityShop.btnActivityShop.click = () =>
        {
            margeView?.ClearAutoHint();
            margeView?.SetAutoHintTimeout();
            // As with the currency column, the hide callback is added before the shop opens, so
            // closing it opens the sack.
            HGameUI.activityShop.addHideOverCall(() =>
            {
                Part.OpenSack(efq);
            });
            HActivityShopUI.ClickShopButton(efq);
        };
        // The enter-level button's play action goes through OnBtnPlayClick, which refuses while a
        // task runs.
        _enterLevelBtnViewTool = new EnterLevelBtnViewTool(_model.enterLevelBtnView, OnBtnPlayClick);
    }

    protected override void dispose()
    {
        base.dispose();
        // The NPC is destroyed before the room that holds it. The room is destroyed immediately,
        // and the temporary render texture from SetCameraRender is returned with ReleaseTemporary.
        margeView?.dispose();
        // 各种销毁
        _npcEntity?.Destroy();
        _npcEntity = null;
        UnityEngine.Object.DestroyImmediate(_modelCameraRoom);
        RenderTexture.ReleaseTemporary(_renderTexture);
        _renderTexture = null;
        _resourceColumnShowTool?.Dispose();
        _resourceColumnShowTool = null;
        _enterLevelBtnViewTool?.Dispose();
        _enterLevelBtnViewTool = null;
    }
    #endregion

    #region 界面开关
    protected override void onEnter()
    {
        base.onEnter();
        // 设置计时
        InitTime();
        // 设置tab可见
        _model.togglePage.setActive(true);
        // During a task the tab bar is hidden by scaling it to zero, so entry restores scale one
        // as well as activating it.
        _model.togglePage.transform.localScale = Vector3.one;
        _isInTask = false;
        RefreshTabLock(true);
        // -1 matches no tab, so the first selection is not skipped by the equality check in
        // OnTabClick.
        _currentTab = -1;
        _model.progress_groupScore.setActive(true);

        // 加载资源
        LoadModelCameraRoom(() =>
        {
            // Each stage starts only after the previous one calls back. If the room asset or NPC
            // is missing, the chain stops and no tab or task is shown.
            LoadBody(() =>
            {
                // Deferred one frame. If the view's transform is gone by then, the room is left
                // instead of building the tab.
                TimeDriver.instance.callLater(() =>
                {
                    int tab = 0;
                    if (CurrentTaskConfig != null)
                    {
                        // The task type maps to a tab through _taskTypeToTab. Type 1 gives tab 2
                        // and type 3 gives tab 0; with no task, tab 0 is kept.
                        tab = _taskTypeToTab[CurrentTaskConfig.taskType];
                    }
                    // Reset again so that OnTabClick, if reached through setTabAndOn, does not
                    // treat the tab as already current; the value is assigned explicitly
                    // afterwards as well.
                    _currentTab = -1;
                    if ((UnityEngine.Object)this._model.transform == (UnityEngine.Object)null) {
                        DinnerPartyMergeRoomControl.Instance.QuitRoom(null);
                        return;
                    }
                    _uiTabLogicTool.setTabAndOn(tab);
                    _currentTab = tab;
                    
                    LoadTask();
                    _model.btnGift.setActive(true);
                    // Runs last. On a first open it puts the screen into the task state for the
                    // entry action, and it is what opens the merge panel.
                    LoadGrandPrize();
                });
            });
        });
        
        _model.video.setActive(false);
        _model.groupScoreIcon.load(MainConfig.scoreIcon);

        // Both are reset before RefreshScore. With _currentSlide at -1, the first refresh sets the
        // bar directly instead of tweening from an old value.
        _needGiftIndex = -1;
        _currentSlide = -1;
        RefreshScore();
        // 如果有奖励可领取则直接领取
        if (_needGiftIndex >= 0)
        {
            // ReceiveGift only sends the claim; the box animation and the popup follow later in
            // OnGainReward.
            ReceiveGift();
        }
        _enterLevelBtnViewTool.RefreshLevel();
        _activityGiftShowTool.initData(efq, GTextEnum.BanquetGiftShowTitle, () =>
        {
            margeView?.ClearAutoHint();
            margeView?.SetAutoHintTimeout();
        });
        
        ((EventLog)EventTracker.Instance()).LogEvent("dinnermerge_open");
        // Multi-touch stays off while this screen is open; onExit turns it back on.
        Input.multiTouchEnabled = false;
    }
    /// <summary>
    /// 初始化计时器
    /// </summary>
    private void InitTime()
    {
        // Without an activity config no countdown is started and the screen stays open.
        GActivityConfig config = GActivityConfig.getG(ActivityId);
        if (config == null)
        {
            return;
        }
        // The remaining time is the next end time of the activity schedule minus the player's
        // clock in milliseconds. A delay of zero or less quits the room at once instead of
        // starting the countdown.
        long delay = config.endTimeT.getNextTime() - HGameC.player.getTimeMillis();
        if (delay <= 0)
        {
            // 已结束
            onActivityEnd();
        }
        else
        {
            OnActivityPlaying();
            initTime(_model.node_time.transform, delay, onActivityEnd);
        }
    }
    /// <summary>
    /// 加载并设置礼物图标
    /// </summary>
    private void InitGiftIcon(int index)
    {
        // The tier index picks from scoreIcons. An index past the array, or a slider without an
        // ImageLoader, leaves the current icon as it is.
        ImageLoader imageLoader = _model.slider_gift.transform.GetComponent<ImageLoader>();
        if (imageLoader != null) {
            string icon = string.Empty;
            GDinnerPartyMergeMainConfig mainConfig = MainConfig;
            if (index < mainConfig.scoreIcons.Length) {
                icon = mainConfig.scoreIcons[index];
                imageLoader.load(icon);
            }
        }
    }
    /// <summary>
    /// 活动进行中
    /// </summary>
    private void OnActivityPlaying() { }
    protected override void onActivityEnd()
    {
        // Reached from the countdown and from InitTime when the activity has already ended; either
        // way the room is left.
        DinnerPartyMergeRoomControl.Instance.QuitRoom(null);
    }
    #endregion

    #region 切页
    /// <summary>
    /// tab全都改成解锁状态
    /// </summary>
    private void RefreshTabLock(bool isFirst)
    {
    }
    /// <summary>
    /// 强制切换当前的tab页，无检查条件直接切换，只是设置tab显示，内容会保持交互状态
    /// </summary>
    /// <param name="index"></param>
    /// <param name="callback"></param>
    public void ChangeTab(int index, Action callback)
    {
        // The index argument is a task type, not a tab, because it goes through _taskTypeToTab: 1
        // selects tab 2. Toggles become interactable up to the smaller of the child count and the
        // three mapped tabs.
        int toggleCount = _model.togglePage.transform.childCount;
        if (toggleCount > _tabToTaskType.Length)
        {
            toggleCount = _tabToTaskType.Length;
        }
        // 设置tab可见
        for (int i = 0; i < toggleCount; i++)
        {
            UIObject view = new UIElement_banquetItem2();
            view.init(_model.togglePage.transform.GetChild(i).gameObject);
            view.transform.GetComponent<Toggle>().interactable = true;
        }
        _uiTabLogicTool.setTabAndOn(_taskTypeToTab[index]);
        // Called directly with isForce true, so LoadTask is skipped. The callback runs
        // synchronously afterwards.
        OnTabClick(_taskTypeToTab[index], true);
        if (callback != null)
        {
            callback();
        }
    }
    private void OnTabClick(int index)
    {
        // User clicks are not forced, so they reload the task display unless a task is running.
        OnTabClick(index, false);
    }
    private void OnTabClick(int index, bool isForce)
    {
        // Selecting the tab already shown returns before any camera, background or model work.
        if (_currentTab == index)
        {
            return;
        }
        switch (index)
        {
            case 0:
                _model.hero.setActive(true);
                _model.background.setActive(true);
                _model.background.load(MainConfig.background1);
                _model.btnLeft.setActive(false);
                _model.btnRight.setActive(false);
                ResetModel();
                // Moving between tabs 0 and 1 tweens the camera. Arriving from -1 or from tab 2
                // snaps it, so the first selection on entry jumps straight to cameraSize1 and
                // cameraY1.
                if (_currentTab == 0 || _currentTab == 1)
                {
                    MoveCamera(MainConfig.cameraSize1, 0, MainConfig.cameraY1);
                }
                else
                {
                    SetCamera(MainConfig.cameraSize1, 0, MainConfig.cameraY1);
                }
                break;
            case 1:
                _model.hero.setActive(true);
                _model.background.setActive(true);
                _model.background.load(MainConfig.background2);
                _model.btnLeft.setActive(false);
                _model.btnRight.setActive(false);
                ResetModel();
                if (_currentTab == 0 || _currentTab == 1)
                {
                    MoveCamera(MainConfig.cameraSize2, 0, MainConfig.cameraY2);
                }
                else
                {
                    SetCamera(MainConfig.cameraSize2, 0, MainConfig.cameraY2);
                }
                break;
            case 2:
                _model.hero.setActive(true);
                _model.background.setActive(false);
                _model.btnLeft.setActive(false);
                _model.btnRight.setActive(false);
                ResetModel();
                // Tab 2 has no background image. Its framing comes from the current task's
                // cameraPos or the main config fallback, and the NPC image may be hidden.
                SetBuildNpcCamera();
                break;
        }
        _currentTab = index;

        // Forced changes and changes during a task keep the current task display as it is.
        if (!isForce && !_isInTask)
        {
            LoadTask();
        }
    }
    private void RefreshCurrency(object args)
    {
        // 不活跃直接结束
        if (!isShow || !inited) {
            return;
        }
        if (args == null) {
            return;
        }
        // Only currency 40 is handled. The task display reloads, and that column's red dot follows
        // the activity shop's red point check.
        if ((int) args == 40)
        {
            LoadTask();
            bool checkRedPoint = HActivityShopUI.CheckRedPoint(efq);
            _resourceColumnShowTool.SetRedPointActive(_resourceColumnCurrencyIndex, checkRedPoint);
        }
    }
    /// <summary>
    /// 进贤人/进关
    /// </summary>
    private void OnBtnPlayClick()
    {
        if (_isInTask)
        {
            return;
        }
        // Leaving for a level is blocked while a task sequence runs.
        hme.hrole.enterMainLevel();
    }
    #endregion

    #region 目标奖励
    /// <summary>
    /// 通过相对档次获取可领取的奖励id。
    /// 不返回小于0的值
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    private int GetRewardByIndex(int index)
    {
        // Both tables are keyed by efq. needScoreDic lists the tier thresholds in tier order.
        // sectionToolDic maps each threshold to a SectionTool that picks a reward id by the
        // player's levelLevel; tier 1 with threshold 250 uses the tool stored under 250.
        IntObjectMap<SectionTool<int>> tool = GDinnerPartyMergeMainConfig.sectionToolDic.get(efq);
        SList<int> list = GDinnerPartyMergeMainConfig.needScoreDic.get(efq);
        // An index past the last tier gives -1, so callers that check for positive ids treat it as
        // no reward.
        if (index >= list.Count)
        {
            return -1;
        }
        int need = list.get(index);
        SectionTool<int> sectionTool = tool.get(need);
        return sectionTool.get(hme.hrole.getHPartData().levelLevel);
    }
    /// <summary>
    /// 刷新积分
    /// </summary>
    private void RefreshScore()
    {
        _needGiftIndex = -1;
        SList<int> list = GDinnerPartyMergeMainConfig.needScoreDic.get(efq);
        
        // 第一个未领取的奖励
        int index = 0;
        // Finds the first tier that is either not reached or reached but not claimed. With
        // thresholds {100, 250, 500}, score 180 and tier 0 claimed, tier 0 passes and tier 1 stops
        // the loop because 180 < 250, so index is 1.
        for (; index < list.Count; index++)
        {
            if (Data.score < list[index] || !Data.gainScoreRewardIndexSet.contains(index))
            {
                break;
            }
        }
        // When every tier is reached and claimed, the bar stays on the last tier, shown as
        // claimed.
        if (index >= list.Count)
        {
            index = list.Count - 1;
        }
        
        SList<int> rewardList = GDinnerPartyMergeMainConfig.needScoreDic.get(efq);
        int need = rewardList.get(index);
        InitGiftIcon(index);
        
        // Progress is measured from the previous threshold. In the example pre is 100, have is 80
        // and needTotal is 150, so the text reads 80/150, the tier label reads 2 and /3, and the
        // target fill is 0.533.
        int pre = 0;
        if (index > 0)
        {
            pre = rewardList.get(index - 1);
        }
        int have = Data.score - pre;
        int needTotal = need - pre;
        
        _model.groupScoreText.setString(have + "/" + needTotal);
        _model.Text_currentIndex.setString((index + 1).ToString());
        _model.Text_totalIndex.setString("/" + rewardList.Count);
        float target = (float)have / needTotal;
        // Marks the tier for onEnter and TryGetScoreGift to claim. When all tiers are claimed, the
        // clamped last tier is already in the set and nothing is marked.
        if (have >= needTotal && !Data.gainScoreRewardIndexSet.contains(index))
        {
            _needGiftIndex = index;
        }
        target = Mathf.Clamp(target, 0f, 1f);
        // A tween runs only when the bar already has a value and the new fill is higher. First
        // display, a drop after moving to a new tier and equal values all go straight to
        // AfterSlider. The handle shows only during the 0.5 s tween.
        if (_currentSlide > -0.5f && target > _currentSlide)
        {
            _model.slider_groupScore.transform.Find("handle").gameObject.SetActive(true);
            DG.Tweening.DOTween.To(() => _currentSlide
                , (value) =>
                {
                    _model.slider_groupScore.value = value;
                }
                , target, 0.5f)
                .OnComplete(() =>
                {
                    AfterSlider(index, needTotal, have);
                });
        }
        else
        {
            AfterSlider(index, needTotal, have);
        }
    }

    /// <summary>
    /// 滑动结束后续操作
    /// </summary>
    /// <param name="index"></param>
    /// <param name="need"></param>
    /// <param name="have"></param>
    private void AfterSlider(int index, int need, int have)
    {
        // The final fill is set directly, so it is right even when the tween was skipped. It is
        // also kept in _currentSlide for the next comparison.
        float v = have / (float) need;
        v = Mathf.Clamp(v, 0, 1);
        _currentSlide = v;
        _model.slider_groupScore.value = v;
        _model.slider_groupScore.transform.Find("handle").gameObject.SetActive(false);

        // One gift state is shown. A claimed tier shows the opened gift. Otherwise the closed gift
        // shows, animated with its effect when the threshold is met, or held still with its
        // rotation reset when it is not.
        _model.slider_gift.setActive(false);
        _model.slider_giftOpen.setActive(false);
        _model.slider_effGift.setActive(false);
        if (Data.gainScoreRewardIndexSet.contains(index))
        {
            _model.slider_giftOpen.setActive(true);
        }
        else
        {
            _model.slider_gift.setActive(true);
            if (have >= need)
            {
                _model.slider_effGift.setActive(true);
                _model.slider_gift.transform.GetComponent<Animator>().enabled = true;
            }
            else
            {
                _model.slider_gift.transform.GetComponent<Animator>().enabled = false;
                _model.slider_gift.transform.rotation = Quaternion.identity;
            }
        }
    }
    /// <summary>
    /// 获取可领取的奖励物品列表
    /// </summary>
    /// <returns></returns>
    private SList<ItemData> GetGiftReward()
    {
        // Uses the same first-unclaimed search as RefreshScore, but returns null instead of
        // clamping when every tier is done. It also returns null when the reward id is not
        // positive.
        SList<ItemData> result = null;
        SList<int> list = GDinnerPartyMergeMainConfig.needScoreDic.get(efq);
        int index = 0;
        // 第一个未领取的奖励
        for (; index < list.Count; index++)
        {
            if (Data.score < list[index] || !Data.gainScoreRewardIndexSet.contains(index))
            {
                break;
            }
        }
        if (index >= list.Count)
        {
            return result;
        }
        int rewardId = GetRewardByIndex(index);
        if (rewardId <= 0)
        {
            return result;
        }
        result = RewardConfig.get(rewardId).getShowItems();
        return result;
    }
    /// <summary>
    /// 领取奖励
    /// </summary>
    /// <returns></returns>
    private bool ReceiveGift(Action callback = null)
    {
        margeView?.ClearAutoHint();
        margeView?.SetAutoHintTimeout();
        if (_isInTask)
        {
            return false;
        }
        // Returns true only when the claim request was accepted for sending. Every earlier return
        // leaves _receiveGiftCallback unchanged.
        SList<int> list = GDinnerPartyMergeMainConfig.needScoreDic.get(efq);
        int index = 0;
        // 第一个未领取的奖励
        for (; index < list.Count; index++)
        {
            if (Data.score < list[index] || !Data.gainScoreRewardIndexSet.contains(index))
            {
                break;
            }
        }
        if (index >= list.Count)
        {
            return false;
        }
        int rewardId = GetRewardByIndex(index);
        if (rewardId <= 0)
        {
            return false;
        }
        SList<ItemData> items = RewardConfig.get(rewardId).getShowItems();
        
        SList<int> rewardList = GDinnerPartyMergeMainConfig.needScoreDic.get(efq);
        int need = rewardList.get(index);
        int pre = 0;
        if (index > 0)
        {
            pre = rewardList.get(index - 1);
        }
        int have = Data.score - pre;
        int needTotal = need - pre;
        // A tier not yet reached shows its reward items as a tip anchored at the gift icon instead
        // of claiming.
        if (have < needTotal)
        {
            HGameUI.itemTips.showTips(this, items, _model.slider_gift.gameObject);
            return false;
        }
        // Connectivity is checked before sending; when it fails nothing is claimed and no tip is
        // shown.
        if (!hme.hsystem.checkOnline(true))
        {
            return false;
        }
        // A refused request falls back to the same item tip as an unreached tier.
        if (!Part.GetScoreReward(efq, index))
        {
            HGameUI.itemTips.showTips(this, items, _model.slider_gift.gameObject);
            return false;
        }

        // Kept for OnGainReward, which hands it to the reward popup as its hide callback.
        _receiveGiftCallback = callback;
        return true;
    }
    
    /// <summary>
    /// 领取完成回调
    /// </summary>
    /// <param name="index">相对档次</param>
    /// <param name="rewardId">奖励id</param>
    public void OnGainReward(int index, int rewardId)
    {
        // Zero or negative ids skip the animation, the score refresh and the event log.
        if (rewardId <= 0)
        {
            return;
        }
        // The box sequence is registered as the over function before the tier's spine is loaded.
        // The box scales from zero to 2 over 0.3 s while the spine moves from the gift icon to the
        // centre. Then the open animation plays, and its Complete event shows the reward popup.
        _model.Spine_box.setOverFunc(() =>
        {
            _model.boxMask.setActive(true);
            _model.box.setActive(true);
            _model.Spine_box.setActive(true);
            _model.Effect_box.setActive(false);
            _model.box.transform.localScale = Vector3.zero;
            _model.Spine_box.transform.position = _model.slider_gift.transform.position;
            Spine.Unity.SkeletonGraphic animation = _model.Spine_box.skeletonGraphic;
            // The tier index selects the idle, open and skeleton assets from three parallel arrays
            // in the main config, so those arrays need an entry for every tier.
            animation.AnimationState.SetAnimation(0, MainConfig.scoreSpineIdle[index], false);
            _model.Spine_box.transform.DOLocalMove(Vector3.zero, 0.3f);
            _model.box.transform.DOScale(2, 0.3f).OnComplete(() =>
            {
                _model.Effect_box.setActive(true);
                animation.AnimationState.SetAnimation(0, MainConfig.scoreSpineOpen[index], false).Complete += (t1) =>
                {
                    _model.box.setActive(false);
                    _model.boxMask.setActive(false);
                    // 播飘窗和动效
                    SList<ItemData> items = RewardConfig.get(rewardId).getShowItems();
                    GMainC.audio.playSoundByID(330);
                    // 不能飘窗后领完，所以先设置跳转UI，飘完窗之后在回调UI
                    HGameUI.awesomeItem.setHideOverCall(_receiveGiftCallback);
                    HGameUI.awesomeItem.show(items);
                };
            });
        });
        
        _model.Spine_box.load(MainConfig.scoreSpine[index]);

        // The score bar refreshes right away rather than after the box animation, so it already
        // moves on to the next tier behind the box.
        RefreshScore();
        ((EventLog)EventTracker.Instance()).Add("reward_id", rewardId).LogEvent("dinnermerge_reward");
    }

    public void TryGetScoreGift(Action callback)
    {
        // The callback runs immediately when no tier is marked claimable or ReceiveGift returns
        // false. On success it travels through _receiveGiftCallback to the reward popup's hide
        // callback.
        if (_needGiftIndex >= 0)
        {
            bool result = ReceiveGift(callback);
            if (!result && callback != null)
            {
                callback();
            }
        }
        else if (callback != null)
        {
            callback();
        }
    }
    #endregion

    #region 加载NPC
    /// <summary>
    /// 加载场景
    /// </summary>
    private void LoadModelCameraRoom(Action callback)
    {
        // An existing room is reused, and only its render target and framing are rebuilt. A
        // missing asset ends the load without calling back; a failed instantiation leaves the room
        // and logs an error.
        if (_modelCameraRoom != null)
        {
            SetCameraRender();
            callback?.Invoke();
            return;
        }
        LoadControl.loadOne(ModelRoomPath, () =>
        {
            object asset = LoadControl.getResource(ModelRoomPath);
            if (asset == null)
            {
                return;
            }
            _modelCameraRoom = UnityEngine.Object.Instantiate(asset as UnityEngine.Object) as GameObject;
            if (_modelCameraRoom == null)
            {
                DinnerPartyMergeRoomControl.Instance.QuitRoom(null);
                Ctrl.localLogError(ModelRoomPath + "未实例化成功");
                return;
            }
            // The room sits 1000 units along x from the origin; what its camera sees reaches the
            // UI only through the render texture.
            _modelCameraRoom.transform.position = Vector3.right * 1000;
            SetCameraRender();
            callback?.Invoke();
        });
    }
    /// <summary>
    /// 设置人物渲染
    /// </summary>
    private void SetCameraRender()
    {
        // The room must contain a child named Camera. Each call swaps in a new texture, so the
        // render size follows the hero RawImage's current rect.
        _modelCamera = _modelCameraRoom.transform.Find("Camera").GetComponent<Camera>();
        if (_renderTexture != null)
        {
            RenderTexture.ReleaseTemporary(_renderTexture);
        }
        Rect rect = _model.hero.transform.rect;
        // The texture matches the hero RawImage size in pixels. It comes from GetTemporary; an
        // earlier one is released above, and the last one in dispose.
        _renderTexture = RenderTexture.GetTemporary((int) rect.width, (int) rect.height, 1, RenderTextureFormat.ARGB32, RenderTextureReadWrite.Default);
        _modelCamera.targetTexture = _renderTexture;
        _model.hero.rawImage.texture = _renderTexture;
        // Frames the camera for the current tab. Tabs 0 and 1 tween to their size and height
        // through MoveCamera, tab 2 uses SetBuildNpcCamera, and -1, before the first tab is
        // chosen, leaves the camera alone.
        if (MainConfig != null)
        {
            switch (_currentTab)
            {
                case 0:
                    if (_currentTab == 0 || _currentTab == 1)
                    {
                        MoveCamera(MainConfig.cameraSize1, 0, MainConfig.cameraY1);
                    }
                    else
                    {
                        SetCamera(MainConfig.cameraSize1, 0, MainConfig.cameraY1);
                    }
                    break;
                case 1:
                    if (_currentTab == 0 || _currentTab == 1)
                    {
                        MoveCamera(MainConfig.cameraSize2, 0, MainConfig.cameraY2);
                    }
                    else
                    {
                        SetCamera(MainConfig.cameraSize2, 0, MainConfig.cameraY2);
                    }
                    break;
                case 2:
                    SetBuildNpcCamera();
                    break;
            }
        }
    }
    /// <summary>
    /// 读取NPC
    /// </summary>
    /// <param name="cb"></param>
    private void LoadBody(Action cb = null)
    {
        // Without the room nothing happens and cb is never called, so the onEnter chain stops
        // here. An NPC that already exists calls back at once.
        if (_modelCameraRoom == null)
        {
            return;
        }
        if (_npcEntity != null)
        {
            cb?.Invoke();
            return;
        }
        _npcEntity = new NpcDinnerPartyMakeupEntity(MainConfig.npcId, _modelCameraRoom.transform, true);
        if (_npcEntity != null)
        {
            // cb runs when the NPC's assets finish loading. ShowBody is registered as the show
            // handler before LoadAsset starts that load.
            _npcEntity.assetLoadComplete += cb;
        }
        else
        {
            cb?.Invoke();
        }
        
        _npcEntity?.TryShowModel(ShowBody);
        _npcEntity?.LoadAsset();
    }
    /// <summary>
    /// 描述人物
    /// </summary>
    /// <param name="npcId"></param>
    /// <param name="heroObj"></param>
    private void ShowBody(int npcId, GameObject heroObj)
    {
        if (_npcEntity == null)
        {
            return;
        }
        // The model is turned 180° about y and scaled tenfold at the room's origin, then the saved
        // outfit is applied.
        heroObj.SetActive(true);
        heroObj.transform.rotation = Quaternion.Euler(0, 180, 0);
        heroObj.transform.localScale = Vector3.one * 10 ;
        _npcEntity.transform.localPosition = Vector3.zero;
        ShowWardrobe0();
    }
    /// <summary>
    /// 设置皮肤
    /// </summary>
    private void ShowWardrobe0()
    {
        // The combine callback is set before LoadSkin, so ShowMakeup0 applies the first makeup
        // load once the outfit combines. onExit clears this callback.
        Singleton<NpcSkinManager>.Instance.SetCombineCallback(ShowMakeup0);
        // Each piece of the saved wardrobe suite is applied by its value; without a saved map,
        // LoadSkin runs with the NPC's current pieces.
        IntIntMap map = Data.currentEquipMap?.get(NpcConfig.WARDROBE_SUITE);
        map?.forEach(ApplyWardrobe0);
        _npcEntity.LoadSkin();
    }
    /// <summary>
    /// 初始化
    /// </summary>
    private void ShowMakeup0()
    {
        // Makeup is skipped when nothing is saved for the main config's NPC.
        _npcEntity.initSkin();
        MakeupData data = Data.makeupMap.get(MainConfig.npcId);
        if (data == null)
        {
            return;
        }
        _npcEntity.LoadMakeup0(data.makeupGroupMap);
    }
    /// <summary>
    /// 设置皮肤
    /// </summary>
    private void ShowWardrobe()
    {
        // Runs after a costume change in OnWardrobe. Its combine callback refreshes the body
        // texture from the saved makeup instead of doing the first makeup load.
        Singleton<NpcSkinManager>.Instance.SetCombineCallback(ShowMakeup);
        IntIntMap map = Data.currentEquipMap?.get(NpcConfig.WARDROBE_SUITE);
        map?.forEach(ApplyWardrobe);
        _npcEntity.LoadSkin();
    }
    /// <summary>
    /// 初始化
    /// </summary>
    private void ShowMakeup()
    {
        _npcEntity.initSkin();
        MakeupData data = Data.makeupMap.get(MainConfig.npcId);
        if (data == null)
        {
            return;
        }
        _npcEntity.refreshBodyTexture(data.makeupGroupMap);
    }
    /// <summary>
    /// 设置单件服装
    /// </summary>
    private void ApplyWardrobe0(int key, int value)
    {
        _npcEntity.SetWardrobeId(value, true);
    }
    /// <summary>
    /// 设置单件服装
    /// </summary>
    private void ApplyWardrobe(int key, int value)
    {
        _npcEntity.SetWardrobeId(value, true);
    }
    
    private void LongPressUp(Vector2 pos)
    {
        LongPressUp();
    }
    private void LongPressUp()
    {
        // Releases are ignored while the merge panel is open. Otherwise rotation stops and a new
        // long press may start.
        if (margeView.IsShow)
        {
            return;
        }
        _npcEntity?.StopRotateLerp();
        _npcEntity?.StopRotateLerp();
        _isStart = false;
    }
    private void LongPressRight()
    {
        // _isStart stops a second long press from restarting rotation until LongPressUp or
        // ResetModel clears it. Right turns with -1 and left with 1.
        if (_isStart)
        {
            return;
        }
        _npcEntity?.StopRotateLerp();
        _isStart = true;
        _npcEntity?.RotateLerp(-1);
    }
    private void LongPressLeft()
    {
        if (_isStart)
        {
            return;
        }
        _npcEntity?.StopRotateLerp();
        _isStart = true;
        // 按钮按下时，让NPC顺时针转动，让对应的部分给玩家可见
        _npcEntity?.RotateLerp(1);
    }
    private void ResetModel()
    {
        // Stops rotation, clears the press flag and restores the NPC's default facing. It runs on
        // tab changes, on entering a task and when the merge panel opens.
        _npcEntity?.StopRotateLerp();
        _isStart = false;
        _npcEntity?.ResetHeroRotation();
    }

    /// <summary>
    /// 摄像机移动
    /// </summary>
    /// <param name="size"></param>
    /// <param name="posX"></param>
    /// <param name="posY"></param>
    private void MoveCamera(float size, float posX, float posY)
    {
        // Size, x and y tween together over moveCameraDuration with InQuad easing, after any
        // running camera tween is stopped. Building and UI touch stay off until the tween
        // completes.
        if (_modelCamera == null)
        {
            return;
        }
        ClearCameraTweener();
        _cameraSequence = DOTween.Sequence();
        _cameraSequence.Join(_modelCamera.DOOrthoSize(size, MainConfig.moveCameraDuration).SetEase(Ease.InQuad));
        _cameraSequence.Join(_modelCamera.transform.DOLocalMoveX(posX, MainConfig.moveCameraDuration).SetEase(Ease.InQuad));
        _cameraSequence.Join(_modelCamera.transform.DOLocalMoveY(posY, MainConfig.moveCameraDuration).SetEase(Ease.InQuad));
        // 运镜时禁止触摸
        GGameC.touch.SetBuildingAndUITouchEnable(false);
        _cameraSequence.OnComplete(() =>
            {
                GGameC.touch.SetBuildingAndUITouchEnable(true);
            })
            .OnKill(() =>
            {
                // Killing the sequence clears the field, so ClearCameraTweener never checks a
                // finished tween.
                _cameraSequence = null;
            });
    }

    /// <summary>
    /// 立即移动相机到目标位置
    /// </summary>
    /// <param name="size"></param>
    /// <param name="x"></param>
    /// <param name="y"></param>
    private void SetCamera(float size, float x, float y)
    {
        if (_modelCamera == null)
        {
            return;
        }
        ClearCameraTweener();
        _modelCamera.orthographicSize = size;
        // z is always set to -10 here, whatever it was before.
        _modelCamera.transform.localPosition = new Vector3(x, y, -10);
    }
    private void ClearCameraTweener()
    {
        // Only a sequence that is still playing is killed; Kill(false) stops it without jumping to
        // the end values.
        if (_cameraSequence != null && _cameraSequence.IsPlaying())
        {
            _cameraSequence.Kill(false);
        }
    }
    /// <summary>
    /// 地图建筑的npc屏幕位置
    /// </summary>
    private void SetBuildNpcCamera()
    {
        // The task's cameraPos is {x, y} or {x, y, size}: {2, 3} uses cameraSize3 and {2, 3, 5}
        // uses size 5. Without a usable task entry the main cameraPos3 is used, and with neither
        // the NPC image is hidden.
        if (CurrentTaskConfig != null && CurrentTaskConfig.cameraPos.Length >= 2)
        {
            float size = MainConfig.cameraSize3;
            if (CurrentTaskConfig.cameraPos.Length >= 3)
            {
                size = CurrentTaskConfig.cameraPos[2];
            }
            SetCamera(size, CurrentTaskConfig.cameraPos[0], CurrentTaskConfig.cameraPos[1]);
        }
        else if (MainConfig.cameraPos3.Length >= 2)
        {
            SetCamera(MainConfig.cameraSize3, MainConfig.cameraPos3[0], MainConfig.cameraPos3[1]);
        }
        else
        {
            _model.hero.setActive(false);
        }
    }
    #endregion
    #region 化妆

    /// <summary>
    /// 是否化妆
    /// </summary>
    /// <param name="args"></param>
    /// <param name="callback"></param>
    public void OnMakeUp(object args, Action callback)
    {
        // Without an NPC the callback runs at once, so the caller's sequence still continues.
        if (_npcEntity != null)
        {
            _npcEntity.onMakeUp(args, callback);
        }
        else
        {
            callback();
        }
    }
    #endregion

    #region 服装
    /// <summary>
    /// 修改服装
    /// </summary>
    /// <param name="wardrobeId"></param>
    /// <param name="callback"></param>
    public void OnChangeSkin(int wardrobeId, Action callback)
    {
        // The callback runs synchronously, right after the skin load is started, not when it
        // finishes.
        if (_npcEntity != null)
        {
            _npcEntity.SetWardrobeId(wardrobeId);
            _npcEntity.LoadSkin();
        }
        callback();
    }
    /// <summary>
    /// 换装(服装)
    /// </summary>
    /// <param name="args"></param>
    /// <param name="str"></param>
    /// <param name="callback"></param>
    public void OnWardrobe(int[] args, int[] args2, string str, Action callback)
    {
        // args[0] is the total delay in milliseconds, 0 when empty. The outfit swap runs at half
        // of it and the callback at the end: 2000 swaps at 1000 and finishes at 2000.
        int delay = 0;
        if (args.Length > 0)
        {
            delay = args[0];
        }
        void cb()
        {
            object asset = LoadControl.getResource(str);
            if (asset != null)
            {
                if (asset is GameObject gameObj)
                {
                    gameObj = UnityEngine.Object.Instantiate(gameObj);
                    Transform transform = gameObj.transform;
                    gameObj.SetActive(true);
                    transform.SetParent(_npcEntity.transform);
                    // args2 holds a position in thousandths, so {500, -250, 0} places the effect
                    // at (0.5, -0.25, 0) under the NPC. With fewer than three values its position
                    // is not set.
                    if (args2.Length > 2)
                    {
                        transform.localPosition = new Vector3(args2[0] / 1000f, args2[1] / 1000f, args2[2] / 1000f);
                    }
                    transform.localScale = Vector3.one;
                    transform.rotation = Quaternion.identity;
                    
                    // The effect copy is destroyed after the full delay, and the loaded asset is
                    // unloaded after the callback runs.
                    setTimeOut(() =>
                    {
                        UnityEngine.Object.Destroy(gameObj.gameObject);
                    }, delay);
                }
            }

            setTimeOut(ShowWardrobe, delay / 2);
            setTimeOut(() =>
            {
                callback?.Invoke();
                LoadControl.unloadOne(str);
            }, delay);
        }

        // With no effect path, the same swap and callback timing runs without loading anything.
        if (!string.IsNullOrEmpty(str))
        {
            LoadControl.loadOne(str, cb);
        }
        else
        {
            setTimeOut(ShowWardrobe, delay / 2);
            setTimeOut(() =>
            {
                callback?.Invoke();
            }, delay);
        }
    }
    #endregion

    #region NPC动作
    /// <summary>
    /// 播放角色动作Id（不会改变角色状态）
    /// </summary>
    private void LoadAnimation()
    {
        if (_npcEntity == null)
        {
            return;
        }
        // Uses the current task's npcAnimation, or completeAnimation when there is no task. An id
        // of zero or less, a missing animation component, or an id absent from the animation
        // config skips playback. The clip loops.
        int animationId = CurrentTaskConfig?.npcAnimation ?? MainConfig.completeAnimation;
        if (animationId <= 0)
        {
            return;
        }
        NpcAnimation skAnimation = _npcEntity.GetNpcAnimation();
        if (skAnimation == null)
        {
            return;
        }
        GNPCCharaterAnimConfig animConfig = GNPCCharaterAnimConfig.getG(animationId, HGameC.player.hrole.IsUseNewRole());
        if (animConfig == null)
        {
            return;
        }
        skAnimation.Play(animationId, true);
    }
    /// <summary>
    /// 直接播放NPC动作
    /// </summary>
    /// <param name="animId">动作id，对应NPC表动作</param>
    /// <param name="time">开始时间，毫秒数</param>
    public void PlayAnimation(int animId, int time)
    {
        // Plays animId looped from time milliseconds in, then returns to LoadAnimation's choice
        // after the clip length plus that offset. animTime 2.5 with time 500 schedules the return
        // at 3000 ms; a negative time starts at 0.
        NpcAnimation animation = _npcEntity.GetNpcAnimation();
        if (animation == null)
        {
            return;
        }
        GNPCCharaterAnimConfig animConfig = GNPCCharaterAnimConfig.getG(animId, HGameC.player.hrole.IsUseNewRole());
        if (animConfig == null)
        {
            return;
        }
        int startTime = 0;
        if (time > 0)
        {
            startTime = time;
        }
        animation.Play(animId, true, startTime);
        setTimeOut(LoadAnimation, (int)(animConfig.animTime * 1000 + startTime));
    }
    #endregion

    #region 任务
    /// <summary>
    /// 展示当前任务
    /// </summary>
    private void LoadTask()
    {
        if (_model.transform == null)
        {
            return;
        }
        // 读配置
        GDinnerPartyMergeTaskConfig task = CurrentTaskConfig;
        
        // With no current task, both the task marker and the score bar are hidden.
        if (task == null)
        {
            _model.dinnerPartyMergeTaskItem.setActive(false);
            _model.progress_groupScore.setActive(false);
            return;
        }


        // Building tasks, type 1, are shown in the scene by LoadBuildTask. Every other type uses
        // the floating task item, placed by task.position and showing task.icon or
        // DefaultTaskIcon.
        if (task.taskType == 1)
        {
            // 地图建筑进度尝试隔一帧展示
            TimeDriver.instance.callLater(() =>
            {
                LoadBuildTask(task);
            });
        }
        else
        {
            UIElement_dinnerPartyMergeTaskItem view = _model.dinnerPartyMergeTaskItem;
            view.setActive(true);
            Vector3 position = Vector3.zero;
            if (task.position != null && task.position.Length >= 2)
            {
                position = new Vector3(task.position[0], task.position[1]);
            }
            view.transform.localPosition = position;
            string icon = DefaultTaskIcon;
            if (!string.IsNullOrEmpty(task.icon))
            {
                icon = task.icon;
            }
            view.Image.load(icon);
            view.Image_red.setActive(false);
            // The click reads the current task when pressed, not the task captured when the marker
            // was set up.
            view.Button.click = () =>
            {
                ShowMerge(CurrentTaskConfig, CurrentTaskNeed, CurrentTaskData);
            };
        
            // The NPC's looping animation is chosen again from the new task.
            LoadAnimation();
            // 隐藏地图建筑NPC
            if (_currentTab == 2)
            {
                // On tab 2 the camera is reframed from the new task's cameraPos.
                SetBuildNpcCamera();
            }
        }
    }
    /// <summary>
    /// 开始切地图建筑任务
    /// </summary>
    /// <param name="task"></param>
    private void LoadBuildTask(GDinnerPartyMergeTaskConfig task)
    {
        // Tips are cleared first. The building view is only shown when the current tab holds this
        // task's type, which for type 1 is tab 2.
        HideTasks();
        if (task.taskType != _tabToTaskType[_currentTab])
        {
            return;
        }
        int buildingId = 0;
        bool isNew = false;
        // A building listed in args is new and loads hidden (Visible = !isNew) until it is placed.
        // Otherwise the id comes from completeActions entries {5, id}, the last match across all
        // steps winning, and that building stays visible.
        if (task.args.Length > 0)
        {
            buildingId = task.args[0];
            isNew = true;
        }
        else if (task.completeActions.Length > 0)
        {
            foreach (int[][] actions in task.completeActions)
            {
                foreach (int[] data in actions)
                {
                    if (data.Length > 1 && data[0] == 5)
                    {
                        buildingId = data[1];
                    }
                }
            }
        }
        // A scene tip registered against the task item tracks the building, and the scene camera
        // moves to the building's anchor.
        if (buildingId > 0)
        {
            HGameUI.sceneTips.show();
            HGameUI.sceneTips.RegisterTips(typeof(DinnerPartyTipsComponent), _model.dinnerPartyMergeTaskItem.gameObject);
            DinnerPartyMergeRoomControl.Instance.LoadTaskBuild(buildingId, (itemEntity) =>
            {
                if (itemEntity.transform == null)
                {
                    return;
                }
                itemEntity.Visible = !isNew;
                HGameUI.sceneTips.RefreshComponent<DinnerPartyTipsComponent>(itemEntity, task);
                CameraMoveControl.Instance.MoveToSceneTargetPosition(itemEntity.Anchor.position);
            });
        }
    }
    private void HideTasks()
    {
        HGameUI.sceneTips.HideDinnerPartyTips();
        _model.dinnerPartyMergeTaskItem.setActive(false);

    }
    /// <summary>
    /// 加载连续任务的下一个图
    /// </summary>
    /// <param name="task"></param>
    private void LoadTaskBuilding(GDinnerPartyMergeTaskConfig task, int index)
    {
        // Same selection as LoadBuildTask but for one step index, without clearing or showing
        // scene tips.
        if (task.taskType != _tabToTaskType[_currentTab])
        {
            return;
        }
        int buildingId = 0;
        bool isNew = false;
        if (task.args.Length > index)
        {
            buildingId = task.args[index];
            isNew = true;
        }
        else if (task.completeActions.Length > index)
        {
            foreach (int[] data in task.completeActions[index])
            {
                if (data.Length > 1 && data[0] == 5)
                {
                    buildingId = data[1];
                }
            }
        }
        if (buildingId > 0)
        {
            DinnerPartyMergeRoomControl.Instance.LoadTaskBuild(buildingId, (itemEntity) =>
            {
                if (itemEntity.transform == null)
                {
                    return;
                }
                itemEntity.Visible = !isNew;
                CameraMoveControl.Instance.MoveToSceneTargetPosition(itemEntity.Anchor.position);
            });
        }
    }

    /// <summary>
    /// 尝试切换建筑
    /// </summary>
    private void BuildTask(GDinnerPartyMergeTaskConfig config, int index, Action callback)
    {
        bool isBuildTask = false;
        // 放置建筑
        if (config.args.Length > index)
        {
            int buildingId = config.args[index];
            // The callback goes to only one building call, so it runs once. Placement gets it
            // when there is one, otherwise the first removal does, and the direct call below
            // runs only when neither applies.
            DinnerPartyMergeRoomControl.Instance.LoadBuildItem(buildingId, !isBuildTask ? callback : null);
            isBuildTask = true;
        }
        // 完成隐藏建筑
        if (config.completeActions.Length > index)
        {
            // Only entries whose first value is 5 remove a building, and the second value is the
            // building id.
            foreach (int[] data in config.completeActions[index])
            {
                if (data[0] == 5)
                {
                    DinnerPartyMergeRoomControl.Instance.RemoveBuildItem(data[1], !isBuildTask ? callback : null);
                    isBuildTask = true;
                }
            }
        }
        if (!isBuildTask && callback != null)
        {
            callback();
        }
    }

    /// <summary>
    /// 当前完成后续操作
    /// </summary>
    private void AfterTask(GDinnerPartyMergeTaskConfig config, int index, Action callback)
    {
        // 播放动作
        PlayAction(config, index, () =>
        {
            // 退出任务状态
            OutTask();
            // 加载下一个任务
            LoadNextTask(callback);
        });
    }
    /// <summary>
    /// 播放动作
    /// </summary>
    /// <param name="config"></param>
    /// <param name="index"></param>
    /// <param name="callback"></param>
    private void PlayAction(GDinnerPartyMergeTaskConfig config, int index, Action callback)
    {
        // The step index picks the action id. Makeup parameters are saved before the action
        // executes. Without an action for the step, the callback runs immediately.
        if (config.taskActionId != null && config.taskActionId.Length > index)
        {
            int actionId = config.taskActionId[index];
            saveMakeupParams(actionId);
            BuildingTaskActionController.Instance.Excute(actionId, (i) =>
            {
                callback?.Invoke();
            });
        }
        else
        {
            callback?.Invoke();
        }
    }

    /// <summary>
    /// 尝试替换主流程界面，并加载下一主流程任务
    /// </summary>
    private void LoadNextTask(Action callback = null)
    {
        // With no further task, only the callback runs. If the next task belongs to another tab,
        // the tab switches and LoadTask waits for moveCameraDuration in milliseconds. In both
        // branches the callback itself runs right away.
        if (CurrentTaskConfig == null)
        {
            callback?.Invoke();
        }
        else
        {
            RefreshTabLock(false);
            if (CurrentTaskConfig.taskType != _tabToTaskType[_currentTab])
            {
                _uiTabLogicTool.setTabAndOn(_taskTypeToTab[CurrentTaskConfig.taskType]);
                setTimeOut(LoadTask, (int)(MainConfig.moveCameraDuration * 1000));
                
            }
            else
            {
                LoadTask();
            }
            callback?.Invoke();
        }
    }
    #endregion

    #region 大奖
    /// <summary>
    /// 全部任务完成后
    /// </summary>
    public void AllComplete()
    {
        // The completion video plays first when one is configured. The quit and grand-reward flow
        // follows when the clip ends, or at once if loading or playback throws.
        if (!string.IsNullOrEmpty(MainConfig.completeVideo))
        {
            LoadVideo(MainConfig.completeVideo, QuitAndAction);
        }
        else
        {
            QuitAndAction();
        }
    }
    private void QuitAndAction()
    {
        // Captured before leaving the room and used in QuitRoom's callback. That callback runs
        // completeAction when it is positive, then shows the grand reward.
        GDinnerPartyMergeMainConfig mainConfig = MainConfig;
        DinnerPartyMergeRoomControl.Instance.QuitRoom(() =>
        {
            if (mainConfig == null)
            {
                return;
            }
            // 完成后续动作
            if (mainConfig.completeAction > 0)
            {
                BuildingTaskActionController.Instance.Excute(mainConfig.completeAction, (i) =>
                {
                    // 发大奖
                    ShowGrandReward();
                });
            }
            else
            {
                // 发大奖
                ShowGrandReward();
            }
        });
    }
    /// <summary>
    /// 发放大奖
    /// </summary>
    private void ShowGrandReward()
    {
        // The reward id comes from Part.getLayerReward; no id or no reward config shows nothing.
        int rewardId = Part.getLayerReward(efq);
        if (rewardId <= 0)
        {
            return;
        }
        RewardConfig config = RewardConfig.get(rewardId);
        if (config == null)
        {
            return;
        }
        // 飘窗 加一个最终奖励界面
        HGameUI.awesomeItem.show(config.getShowItems());
    }
    #endregion

    #region 任务中方法
    /// <summary>
    /// 任务操作中不可切tab ，不可选任务，显示场景
    /// </summary>
    private void InTask()
    {
        // The tab bar is hidden by scale zero rather than deactivated, matching the restore in
        // OutTask and onEnter.
        _isInTask = true;
        ResetModel();
        _model.btnLeft.setActive(false);
        _model.btnRight.setActive(false);
        _model.togglePage.transform.localScale = Vector3.zero;
        _activityGiftShowTool.HideBtnGiftShow();
        _model.btnGift.setActive(false);
        _model.btnHelp.setActive(false);
        // 碎片兑换商店
        _model.debrisExchangeShopBtn.setActive(false);
        _model.dinnerPartyMergeTaskItem.setActive(false);
        HGameUI.sceneTips.HideDinnerPartyTips();
        _model.btnActivityShop.setActive(false);
    }
    /// <summary>
    /// 任务结束，可切banquetTaskUI,可选任务，显示ui
    /// </summary>
    private void OutTask()
    {
        // The flag clears before the transform check, so operations unlock even when the view has
        // already been torn down. The task marker is not restored here; LoadTask shows it for the
        // next task.
        _isInTask = false;
        // 发飘窗，强引导会退出
        if ((UnityEngine.Object)this._model.transform == (UnityEngine.Object)null) {
            return;
        }
        _model.togglePage.setActive(true);
        _model.togglePage.transform.localScale = Vector3.one;
        _activityGiftShowTool.RefreshGift();
        _model.btnGift.setActive(true);
        _model.btnHelp.setActive(true);
        // 碎片兑换商店
        HDebrisExchangeShopUI.CheckShopButton(efq, _model.debrisExchangeShopBtn, false);
        HActivityShopUI.CheckShopButton(efq, _model.btnActivityShop, false);
    }
    /// <summary>
    /// 保存数据给后续动作用（待优化）
    /// </summary>
    private void saveMakeupParams(int actionId)
    {
        // Walks steps 1 to 99 of the action until one is missing. The last Wardrobe16 step whose
        // first parameter array has at least three values wins, joined with underscores: {3, 12,
        // 7} becomes 3_12_7. Nothing is saved when no step matches.
        string str = string.Empty;
        for (int i = 1; i < 100; i++)
        {
            GBuildingTaskActionConfig config = GBuildingTaskActionConfig.getG(actionId, i);
            if (config == null)
            {
                break;
            }
            if (config.actionType == BuildTaskActionType.Wardrobe16 && config.actionParams.Length > 0 && config.actionParams[0].Length > 2)
            {
                str = string.Empty;
                for (int j = 0; j < config.actionParams[0].Length; j++)
                {
                    str += config.actionParams[0][j].ToString();
                    if (j < config.actionParams[0].Length - 1)
                    {
                        str += "_";
                    }
                }
            }
        }
        if (!str.isEmpty())
        {
            hme.hsystem.saveKeepStringOffLine(ConstData.MAKEUP_PARAM, str);
        }
    }
    /// <summary>
    /// 播放视频
    /// </summary>
    private void LoadVideo(string videoPath, Action callback)
    {
        // A load that throws falls back to calling the callback, so the completion flow still
        // continues.
        try
        {
            LoadControl.loadOne(videoPath, () =>
            {
                VideoClip video = LoadControl.getResource(videoPath) as VideoClip;
                if (video != null)
                {
                    PlayVideo(video, callback);
                }
                else
                {
                    callback?.Invoke();
                }
            });
        }
        catch
        {
            callback?.Invoke();
        }
    }
    /// <summary>
    /// 具体播放
    /// </summary>
    private void PlayVideo(VideoClip video, System.Action callback)
    {
        try
        {
            _videoPlayer = _model.videoplay.transform.GetComponent<VideoPlayer>();
            RawImage tpv = _model.videotex.transform.GetComponent<RawImage>();
            // Fits the base aspect ratio inside the real screen. If f is 0.5625 and the screen is
            // 1080×2400, 0.45 < f, so the height becomes 1080 / 0.5625 = 1920 and the video is
            // 1080×1920.
            float f = ConstData.BASE_WIDTH / ConstData.BASE_HEIGHT;
            int realWidth = BaseSetting.Real_Width;
            int realHeight = BaseSetting.Real_Height;
            if ((float) realWidth / realHeight >= f)
            {
                realWidth = (int) (realHeight * f);
            }
            else
            {
                realHeight = (int) (realWidth / f);
            }

            _model.videotex.transform.sizeDelta = new Vector2(realWidth, realHeight);
            // A new texture is created for each playback and released in PlayerOver.
            RenderTexture tex = new RenderTexture(realWidth, realHeight, 0, RenderTextureFormat.ARGB32);
            _videoPlayer.targetTexture = tex;
            tpv.texture = tex;
            if (video == null)
            {
                Debug.Log("没有加载到视频");
                callback?.Invoke();
                return;
            }
            _videoPlayer.clip = video;
            _videoPlayer.playbackSpeed = 1;
            // The video's audio goes to the player's AudioSource, and background music pauses on
            // prepare, only when the music switch is on.
            if (MainC.audio.musicSwitch)
            {
                _videoPlayer.SetTargetAudioSource(0, _videoPlayer.GetComponent<AudioSource>());
            }

            _videoPlayer.prepareCompleted += (source) =>
            {
                if (MainC.audio.musicSwitch)
                {
                    GMainC.audio.pauseMusic(true, false);
                }
            };
            _model.video.setActive(true);
            _videoPlayer.gameObject.SetActive(true);
            _videoPlayer.Play();
            // When the clip ends, cleanup runs before control passes to the callback.
            _videoPlayer.loopPointReached += (source) =>
            {
                PlayerOver();
                callback?.Invoke();
            };
        }
        catch
        {
            callback?.Invoke();
        }
    }
    private void PlayerOver()
    {
        // The texture is detached from the player, then released and destroyed; clearing
        // _videoPlayer makes a second call skip this block.
        if (_videoPlayer != null)
        {
            RenderTexture videoTex = _videoPlayer.targetTexture;
            _videoPlayer.Stop();
            _videoPlayer.targetTexture = null;
            _model.video.setActive(false);
            if (videoTex != null)
            {
                videoTex.Release();
                UnityEngine.Object.Destroy(videoTex);
            }
            _videoPlayer = null;
        }

        // Resumes the music paused when playback was prepared, under the same switch check.
        if (MainC.audio.musicSwitch)
        {
            GMainC.audio.pauseMusic(false, false);
        }
    }
    #endregion

    #region 关闭
    protected override void onExit()
    {
        // Clearing the combine callback keeps a skin combine that finishes later from calling this
        // screen's makeup methods.
        base.onExit();
        margeView?.onExit();
        _activityGiftShowTool.ClearGiftTime();
        _uiTabLogicTool.hide();
        // 清空换装回调
        Singleton<NpcSkinManager>.Instance.ClearCombineCallback();
        // Restores the multi-touch that onEnter turned off.
        Input.multiTouchEnabled = true;
        if (HGameUI.debrisExchangeShop.isShow)
        {
            HGameUI.debrisExchangeShop.hide();
        }
    }
    
    public override bool escHide()
    {
        // Returns false to the base class's escape handling; leaving goes through the close
        // button's QuitRoom call.
        return false;
    }
    private void OnEvtRefreshOperationActivity(object obj)
    {
        // Each of these three player events only refreshes the activity gift button.
        _activityGiftShowTool.RefreshGift();
    }
    private void OnEvtDaily()
	{
        _activityGiftShowTool.RefreshGift();
	}
	private void OnActivityPackOpen()
	{
        _activityGiftShowTool.RefreshGift();
	}
    #endregion

    #region 大奖UI
    private void LoadGrandPrize()
    {
        // popupType is 0 without a grand reward config. A first open runs enterAction inside the
        // task state. Then types 1 and 2 show the grand reward and open the merge panel and shop
        // buttons once it hides; other types open the panel right away.
        int type = GetGrandRewardPopupType();

        bool isFirst = false;
        // 首次打开
        if (hme.hactivity.CheckIsFirstOpen(ActivityId))
        {
            // 首次打开执行入场动作
            InTask();
            isFirst = true;
            BuildingTaskActionController.Instance.Excute(MainConfig.enterAction, (i) =>
            {
                // 退出任务状态
                OutTask();
                // 加载下一个任务
                LoadNextTask();

                // 如果第一次打开活动有弹出大奖，则在大奖界面结束后再打开小游戏界面
                if(type == 1 || type == 2)
                {
                    ((UILogicBase)HGameUI.activityGrandRewardShow).setHideOverCall(() =>
                    {
                        OpenMargeView(true);

                        HDebrisExchangeShopUI.CheckShopButton(efq, _model.debrisExchangeShopBtn, true, () =>
                        {
                            HGameUI.activityShop.addHideOverCall(() =>
                            {
                                Part.OpenSack(efq);
                            });
                            HActivityShopUI.CheckShopButton(efq, _model.btnActivityShop, true);
                        });
                    });

                    OnGrandClick();

                    hme.hactivity.SetIsOpen(ActivityId, hme.getTimeMillis());
                }
                else
                {
                    OpenMargeView(true);
                    HDebrisExchangeShopUI.CheckShopButton(efq, _model.debrisExchangeShopBtn, true, () =>
                    {
                        HGameUI.activityShop.addHideOverCall(() =>
                        {
                            Part.OpenSack(efq);
                        });
                        HActivityShopUI.CheckShopButton(efq, _model.btnActivityShop, true);
                    });
                }
            });
            // Marked as opened immediately, before enterAction finishes.
            hme.hactivity.SetIsFirstOpen(ActivityId);
        }
        else if (type == 2 || type == 4)
        {
            // On later opens, types 2 and 4 show the grand reward once per day, and type 3 shows
            // it on the second open. In every other case of these branches the panel opens
            // directly; types 0 and 1 open neither here.
            if (!hme.hactivity.GetIsOpenInSameDay(ActivityId))
            {
                OnGrandClick();
                ((UILogicBase)HGameUI.activityGrandRewardShow).setHideOverCall(() =>
                {
                    OpenMargeView(true);
                });
                hme.hactivity.SetIsOpen(ActivityId, hme.getTimeMillis());
            }
            else
            {
                OpenMargeView(true);
            }
        }
        else if (type == 3)
        {
            if (hme.hactivity.CheckIsSecondOpen(ActivityId))
            {
                OnGrandClick();
                ((UILogicBase)HGameUI.activityGrandRewardShow).setHideOverCall(() =>
                {
                    OpenMargeView(true);
                });
                hme.hactivity.SetIsSecondOpen(ActivityId);
            }
            else
            {
                OpenMargeView(true);
            }
        }
        // Shop buttons are checked here only on later opens; the first open does it inside the
        // enterAction callback.
        if (!isFirst)
        {
            HDebrisExchangeShopUI.CheckShopButton(efq, _model.debrisExchangeShopBtn, true, () =>
            {
                HGameUI.activityShop.addHideOverCall(() =>
                {
                    Part.OpenSack(efq);
                });
                HActivityShopUI.CheckShopButton(efq, _model.btnActivityShop, true);
            });
        }
    }

    private int GetGrandRewardPopupType()
    {
        GActivityGrandRewardConfig grandConfig = GActivityGrandRewardConfig.getG(efq);
        if (grandConfig == null)
        {
            return 0;
        }

        return grandConfig.popupType;
    }
    
    private void OnGrandClick()
    {
        margeView?.ClearAutoHint();
        margeView?.SetAutoHintTimeout();
        if (_isInTask) {
            return;
        }
        // Shows the reward of the last threshold for the player's levelLevel, the same lookup
        // GetRewardByIndex makes for a single tier.
        IntObjectMap<SectionTool<int>> tool = GDinnerPartyMergeMainConfig.sectionToolDic.get(efq);
        SList<int> list = GDinnerPartyMergeMainConfig.needScoreDic.get(efq);
        int maxValue = list.get(list.Count - 1);
        SectionTool<int> sectionTool = tool.get(maxValue);
        int rewardId = sectionTool.get(hme.hrole.getHPartData().levelLevel);
        HGameUI.activityGrandRewardShow.RewardShow(efq, rewardId);
    }
    #endregion
    
    /// <summary>
    /// 创建界面所需的资源实例
    /// </summary>
    public UIModel_dinnerPartyMergeUI GetModel()
    {
        return _model;
    }

    /// <summary>
    /// 清理一个定时任务
    /// </summary>
    public void ClearTimeOut(int timeout)
    {
        // These two wrappers expose the base class timers, so other objects can schedule and
        // cancel work tied to this screen.
        clearTimeOut(timeout);
    }
    /// <summary>
    /// 设置一个定时任务
    /// </summary>
    public int SetTimeOut(Action func, int delay)
    {
        return setTimeOut(func, delay);
    }

    /// <summary>
    /// Merge results reach the panel only while this screen is shown. The same guard applies to the
    /// jewel take-out, sack, board refresh and conversion methods below.
    /// </summary>
    public void OnMerge(bool success, JewelMergeMergeData mergeData)
    {
        // 不活跃直接结束
        if (!isShow) {
            return;
        }
        margeView?.OnMerge(success, mergeData);
    }

    public void OnTakeOutJewel(SList<IntIntData> takeOutJewelPosList, IntList takeOutJewelIdList)
    {
        // 不活跃直接结束
        if (!isShow) {
            return;
        }
        margeView?.OnTakeOutJewel(takeOutJewelPosList, takeOutJewelIdList);
    }


    public void OnOpenSack(IntList obtainJewelList, int obtainCurrencyNum, IntList conversionJewelList)
    {
        // 不活跃直接结束
        if (!isShow) {
            return;
        }
        margeView?.OnOpenSack(obtainJewelList, obtainCurrencyNum, conversionJewelList);
    }

    public void OpenSackAnim(Action callback)
    {
        // Shows the sack count from Part.OpenSackNum and pops the sack from scale 0 to 1 over 1 s
        // while idle loops. Then idle2 plays once, and the sack hides before the callback runs.
        _model.sack.setActive(true);
        _model.Text_sack.setString($"x{Part.OpenSackNum}");
        _model.Spine_sack.skeleton.AnimationState.SetAnimation(0, "idle", loop: true);
        _model.Spine_sack.transform.localScale = Vector3.zero;
        _model.Spine_sack.transform.DOScale(Vector3.one, 1).OnComplete(() =>
        {
            _model.Spine_sack.skeleton.AnimationState.SetAnimation(
                0, "idle2", loop: false).Complete += e =>
            {
                _model.sack.setActive(false);
                callback?.Invoke();
            };
        });
    }

    public void OnRefreshCheckerboard(int[][] checkerboard)
    {
        // 不活跃直接结束
        if (!isShow) {
            return;
        }
        margeView?.OnRefreshCheckerboard(checkerboard);
    }

    public void OnDinnerPartyMergeConversion(IntIntData targetXY)
    {
        // 不活跃直接结束
        if (!isShow) {
            return;
        }
        margeView?.OnDinnerPartyMergeConversion(targetXY);
    }

    public void OpenMargeView(bool initTable = true)
    {
        if (CurrentTaskConfig == null)
        {
            // 没有任务数据，直接发奖并退出
            Part.OpenSack(efq);
            return;
        }
        // The panel is entered and the NPC reset; the slide-in then calls the panel's
        // OpenAnimAfter when it is done.
        margeView?.onEnter(efq, initTable);
        ResetModel();
        OpenMargeViewAnim(margeView.OpenAnimAfter);
    }

    public void OpenMargeViewAnim(Action cb = null)
    {
        // IsShow is set before the slide starts, so the back button and long-press release treat
        // the panel as open at once. The background blur offsets go to 4 here and back to 0 on
        // close.
        margeView.IsShow = true;
        _model.dinnerPartyMerge.setActive(true);
        _model.dinnerPartyMerge.transform.DOAnchorPosY(0, 0.3f).onComplete = () =>
        {
            ResetModel();
            cb?.Invoke();
        };
        Material mt = _model.background.image.material;
        if (mt != null)
        {
            mt.SetFloat("_BlurOffsetX", 4);
            mt.SetFloat("_BlurOffsetY", 4);
        }
    }

    private void CloseMargeView()
    {
        CloseMargeView(null);
    }
    private void CloseMargeView(Action cb)
    {
        // The panel slides to y -1500 over 0.3 s, and cb runs after it is off screen;
        // OnCompleteTask starts its task sequence from there.
        margeView.IsShow = false;
        margeView.ClearAutoHint();
        _model.dinnerPartyMerge.transform.DOAnchorPosY(-1500, 0.3f).onComplete = () =>
        {
            cb?.Invoke();
        };
        Material mt = _model.background.image.material;
        if (mt != null)
        {
            mt.SetFloat("_BlurOffsetX", 0);
            mt.SetFloat("_BlurOffsetY", 0);
        }
    }

    public void RefreshColumnCurrency()
    {
        // Both methods act on the currency 40 column registered in init.
        _resourceColumnShowTool?.DelayRefresh(_resourceColumnCurrencyIndex);
    }
    public void RefreshColumnCurrencyNumberAnimation()
    {
        _resourceColumnShowTool?.RefreshNumberAnimation(_resourceColumnCurrencyIndex);
    }
    public Transform GetResourceColumnTran()
    {
        // Icon transform of the currency 40 column.
        return _resourceColumnShowTool.GetResourceIconTransform(_resourceColumnCurrencyIndex);
    }
    public void ShowMerge(GDinnerPartyMergeTaskConfig config, DIntData[] need, IntIntMap data)
    {
        // Opens the merge panel with a fresh table, as the task marker's click does.
        OpenMargeView(true);
    }
    public void OnCompleteTask(GDinnerPartyMergeTaskConfig config = null, int index = -1, Action callback = null)
    {
        // Defaults to the current task and its current step index. The screen enters the task
        // state and the panel slides away; only then do building changes for type 1 tasks and
        // AfterTask run. RefreshScore is called in the same callback without waiting for them.
        if (config == null)
        {
            config = CurrentTaskConfig;
        }
        if (config == null)
        {
            return;
        }
        if (index < 0)
        {
            index = Data.currTaskIndex;
        }
        ((EventLog)EventTracker.Instance()).Add("task_id", config.id).LogEvent("dinnermerge_task");
        GMainC.audio.playSoundByID(329);
        InTask();
        CloseMargeView(() =>
        {
            if (config.taskType == 1)
            {
                BuildTask(config, index, () =>
                {
                    AfterTask(config, index, callback);
                });
            }
            else
            {
                AfterTask(config, index, callback);
            }
            RefreshScore();
        });
    }

    public bool CheckCanMerge()
    {
        // False while the screen is hidden or before the panel exists; otherwise the panel
        // decides.
        return isShow && margeView != null && margeView.CheckCanMerge();
    }
    public void ShowCanMerge()
    {
        if (isShow && margeView != null)
        {
            margeView.ShowCanMerge();
        }
    }
    #region 模块  
    /// <summary>
    /// 场景路径
    /// </summary>
    private const string ModelRoomPath = "activityRes/dinnerRes/dinnerParty1.prefab";
    /// <summary>
    /// 默认任务图标
    /// </summary>
    private const string DefaultTaskIcon = "uiTexture/banquet/banquet_ui_icon_02.png";
    /// <summary>
    /// 默认的NPC相机size
    /// </summary>
    private const float DefaultNpcCameraSize = -10f;
    #endregion
    
    #region Npc
    /// <summary>
    /// Index into _tabToTaskType, -1 when no tab is chosen. Tab 0 holds task type 3, tab 1 type 2
    /// and tab 2 type 1; the reverse table sends type 1 to tab 2 and types 0 and 3 to tab 0.
    /// </summary>
    private int _currentTab;
    /// <summary>
    /// tabIndex对应的任务类型
    /// </summary>
    private readonly int[] _tabToTaskType = {3, 2, 1};
    /// <summary>
    /// 任务类型对应的tabIndex (相当于 _tabToTaskType 的逆映射)
    /// </summary>
    private readonly int[] _taskTypeToTab = {0, 2, 1, 0};
    /// <summary>
    /// 场景节点
    /// </summary>
    private GameObject _modelCameraRoom;
    /// <summary>
    /// 场景相机
    /// </summary>
    private Camera _modelCamera;
    /// <summary>
    /// 场景数据
    /// </summary>
    private RenderTexture _renderTexture;
    /// <summary>
    /// 宴会小NPC
    /// </summary>
    private NpcDinnerPartyMakeupEntity _npcEntity;
    /// <summary>
    /// 视频播放器
    /// </summary>
    private VideoPlayer _videoPlayer;
    /// <summary>
    /// 是否已经开始旋转
    /// </summary>
    private bool _isStart;
    /// <summary>
    /// NPC运镜动画
    /// </summary>
    private DG.Tweening.Sequence _cameraSequence;
    /// <summary>
    /// 当前任务
    /// </summary>
    private GDinnerPartyMergeTaskConfig CurrentTaskConfig
    {
        get
        {
            // Re-read from config on each access. There is no task when data is missing or
            // currTaskId is zero or less.
            if (Data == null || Data.currTaskId <= 0)
            {
                return null;
            }
            
            return GDinnerPartyMergeTaskConfig.getG(Data.currTaskId);
        }
    }
    /// <summary>
    /// 当前的任务需求数组
    /// </summary>
    private DIntData[] CurrentTaskNeed
    {
        get
        {
            // The need array for the current step; null when there is no task or the step index is
            // past taskNeed.
            if (CurrentTaskConfig == null || Data == null || Data.currTaskIndex >= CurrentTaskConfig.taskNeed.Length)
            {
                return null;
            }
            return CurrentTaskConfig.taskNeed[Data.currTaskIndex];
        }
    }
    /// <summary>
    /// 存储数据
    /// </summary>
    private IntIntMap CurrentTaskData => Data?.currTaskNeedMap;

    #endregion

    #region 小游戏

    private DinnerPartyMergePart Part => hme.dinnerPartyMerge;
    /// <summary>
    /// This activity's entry in dinnerPartyDOMap, looked up by efq on each access.
    /// </summary>
    private DinnerPartyMergeData Data => Part.getHPartData().dinnerPartyDOMap.get(efq);
    /// <summary>
    /// 宴会主表
    /// </summary>
    private GDinnerPartyMergeMainConfig MainConfig => GDinnerPartyMergeMainConfig.getG(efq);
    
    #endregion

    /// <summary>
    /// 活动礼包显示器
    /// </summary>
    private ActivityGiftShowTool _activityGiftShowTool;

    /// <summary>
    /// 上限快开按钮组件显示器
    /// </summary>
    private EnterLevelBtnViewTool _enterLevelBtnViewTool;
    /// <summary>
    /// 领取回调
    /// </summary>
    private Action _receiveGiftCallback;
}
