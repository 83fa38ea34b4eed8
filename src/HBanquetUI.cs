/*
 * Runs the dinner-party event screen: a posed NPC filmed by an off-screen camera into a texture,
 * three tabs of tasks paid for with the event currency, a score bar whose thresholds grant
 * rewards, and the grand-prize and shop buttons. onEnter loads the camera room, then the NPC body,
 * and on a later tick picks the tab and builds the task buttons and the grand-prize flow.
 * Completing a task goes to the server, then through any building changes, a scripted action, the
 * reward popup and any pending score gift before the next task is loaded. While _isInTask is set,
 * most button handlers return early, so a running task sequence cannot be interrupted from this
 * screen.
 */
using DG.Tweening;
using ShineEngine;
using src.game.view.tool;
using System;
using System.Collections.Generic;
using PeltaLor.Analysis;
using PeltaLor.utils;
using src.hotfix.logUtils;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using TriPeaks.Global;

// ReSharper disable once CheckNamespace
public class HBanquetUI : HGameUIBase
{
    #region LogicField

    /// <summary>
    /// Typed model from createModel, so the rest of the class can reach its widgets directly.
    /// </summary>
    private UIModel_banquetUI _model;
    /// <summary>
    /// ActivityId keys the activity-level lookups: activity config and end time, help tips, and
    /// first-open and grand-popup tracking. activeId keys the dinner-party data, configs, shops and
    /// server calls.
    /// </summary>
    private const int ActivityId = 476;
    private const int FunctionId = 677;
    /// <summary>
    /// Set from FunctionId in init. Every dinner-party data lookup, shop call and server request
    /// uses it.
    /// </summary>
    private int activeId;

    /// <summary>
    /// The two indices below are returned by AddResourceByCurrencyType. The currency index is later
    /// used to toggle the activity-shop red dot on that entry.
    /// </summary>
    private ResourceColumnShowTool _resourceColumnShowTool;
    private int _resourceColumnCoinIndex;
    private int _resourceColumnCurrencyIndex;

    #endregion

    #region SliderGift

    /// <summary>
    /// Last bar value shown, from 0 to 1. onEnter sets it to -1 to mark that nothing is shown yet,
    /// so the first RefreshScore sets the bar directly instead of tweening.
    /// </summary>
    private float _currentSlide;

    #endregion

    #region 模型

    /// <summary>
    /// 当前任务中
    /// </summary>
    private bool _isInTask;

    /// <summary>
    /// Index of a score threshold that is reached but not yet claimed, or -1. RefreshScore sets it,
    /// and onEnter and TryGetScoreGift use it to claim automatically.
    /// </summary>
    private int _needGiftIndex;
    /// <summary>
    /// NPC shown in the camera room. LoadBody creates it only once, and dispose destroys it.
    /// </summary>
    private NpcDinnerPartyMakeupEntity _npcEntity;

    /// <summary>
    /// 模型机位
    /// </summary>
    private GameObject _modelCameraRoom;

    /// <summary>
    /// Camera inside the room prefab. It renders into _renderTexture, which the hero RawImage
    /// displays.
    /// </summary>
    private Camera _modelCamera;
    private RenderTexture _renderTexture;

    private UnityEngine.Video.VideoPlayer _videoPlayer;

    /// <summary>
    /// Set while a rotate button is held, so repeated long-press calls don't restart rotation until
    /// LongPressUp clears it.
    /// </summary>
    private bool _isStart;
    /// <summary>
    /// Running camera tween from MoveCamera. Its OnKill clears this field.
    /// </summary>
    private Sequence _cameraSequence;

    private const string ModelRoomPath = "activityRes/dinnerRes/dinnerParty1.prefab";
    private const string DefaultTaskIcon = "uiTexture/banquet/banquet_ui_icon_02.png";
    /// <summary>
    /// Used as the camera's local z position in SetCamera.
    /// </summary>
    private const float DefaultNpcCameraSize = -10f;
    #endregion

    #region 任务页签

    /// <summary>
    /// 当前页签
    /// </summary>
    private int _currentTab;

    /// <summary>
    /// Its tab callback is OnTabClick. Tab indexes and task types map both ways through the two
    /// arrays below: tab 0 is type 3, tab 1 is type 2 and tab 2 is type 1, while type 0 also maps
    /// to tab 0.
    /// </summary>
    private readonly GUITabLogicTool _uiTabLogicTool = new GUITabLogicTool();

    //新场景->任务行为
    private readonly int[] _tabToTaskType = { 3, 2, 1 };

    //任务行为->新场景
    private readonly int[] _taskTypeToTab = { 0, 2, 1, 0 };

    /// <summary>
    /// Task types to show, refreshed on each enter. CheckDisplayTaskTypeToTab reads it, and the tab
    /// choice in onEnter falls back to its smallest type.
    /// </summary>
    private IntList _displayTaskTypelist;
    
    #endregion

    /// <summary>
    /// Layout of the tab row, read on enter so hidden tabs can cancel its spacing.
    /// </summary>
    private HorizontalLayoutGroup _togglePageLayout;

    /// <summary>
    /// Looked up again on every read and never cached here, so each access reflects the current
    /// player data.
    /// </summary>
    DinnerPartyData Data => hme.dinnerParty.getHPartData().dinnerPartyDOMap.get(activeId);

    GDinnerPartyMainConfig MainConfig => GDinnerPartyMainConfig.getG(activeId);

    /// <summary>
    /// Collects the configs of every accepted task with a positive id, in the order getKeys yields
    /// them. It is empty when there is no data. An entry is null when getG finds no config, and
    /// LoadTask skips such entries.
    /// </summary>
    SList<GDinnerPartyTaskConfig> CurrentTaskConfigs
    {
        get
        {
            SList<GDinnerPartyTaskConfig> taskConfigs = new SList<GDinnerPartyTaskConfig>();
            if (Data?.acceptTasks == null)
                return taskConfigs;

            foreach (int taskId in Data.acceptTasks.getKeys())
            {
                if (taskId <= 0)
                    continue;

                taskConfigs.add(GDinnerPartyTaskConfig.getG(taskId));
            }

            return taskConfigs;
        }
    }

    /// <summary>
    /// Returns the first accepted task, in getKeys order, that has a positive id and an existing
    /// config. Null means nothing is accepted, which LoadNextTask treats as every task being done.
    /// </summary>
    private GDinnerPartyTaskConfig CurrentTaskConfig
    {
        get
        {
            if (Data?.acceptTasks == null)
                return null;

            foreach (int taskId in Data.acceptTasks.getKeys())
            {
                if (taskId <= 0)
                    continue;

                GDinnerPartyTaskConfig taskConfigG = GDinnerPartyTaskConfig.getG(taskId);

                if (taskConfigG != null)
                {
                    return taskConfigG;
                }
            }

            return null;
        }
    }

    private ActivityGiftShowTool activityGiftShowTool;
    private EnterLevelBtnViewTool _enterLevelBtnViewTool;

    /// <summary>
    /// Stores the model in _model and also returns it to the base class.
    /// </summary>
    protected override UIModel createModel()
    {
        return _model = new UIModel_banquetUI();
    }

    /// <summary>
    /// Wires every handler once. Handlers that start navigation, popups or shops return while
    /// _isInTask is set.
    /// </summary>
    protected override void init()
    {
        base.init();

        activeId = FunctionId;

        // Closing quits the whole room rather than only hiding this UI.
        _model.btnClose.click = () =>
        {
            if (_isInTask)
                return;

            DinnerPartyRoomControl.Instance.QuitRoom();
        };

        // Clicking the bar's gift claims the next reward, or shows its contents when the threshold
        // is not reached yet.
        _model.slider_gift.click = ReceiveGift;

        _model.btnGift.click = OnGrandClick;

        _model.btnTaskClose.click = () =>
        {
            if (_isInTask)
                return;

            _model.taskBoard.setActive(false);
        };

        _model.btnTaskClose_Free.click = () =>
        {
            if (_isInTask)
                return;

            _model.taskBoard_Free.setActive(false);
        };

        _model.btnHelp.click = () =>
        {
            if (_isInTask)
                return;

            HGameUI.activityImageHelp.ShowTips(GTextEnum.GuessColor_Imghelp_title, "", ActivityId);
        };

        // A long press starts rotating. A plain click or the end of a drag both stop it, so
        // rotation does not outlive the touch.
        _model.btnLeft.longPress = LongPressLeft;
        _model.btnLeft.click = LongPressUp;
        _model.btnLeft.getDrag().onDragEnd = LongPressUp;

        _model.btnRight.longPress = LongPressRight;
        _model.btnRight.click = LongPressUp;
        _model.btnRight.getDrag().onDragEnd = LongPressUp;

        _uiTabLogicTool.init(_model.togglePage, OnTabClick);

        //资源关联
        _resourceColumnShowTool = new ResourceColumnShowTool(_model.commonResourceColumn.gameObject);
        // The gold entry opens the shop. The event-currency entry opens the activity shop when one
        // exists, and otherwise sends the player to the main level to earn more.
        _resourceColumnCoinIndex = _resourceColumnShowTool.AddResourceByCurrencyType(CurrencyType.gold,
            () =>
            {
                if (_isInTask)
                    return;

                hme.hrole.openShop();
            });

        _resourceColumnCurrencyIndex = _resourceColumnShowTool.AddResourceByCurrencyType(CurrencyType.banquet,
            () =>
            {
                if (_isInTask)
                    return;

                if (HActivityShopUI.HasActivityShop(activeId))
                {
                    HActivityShopUI.ClickShopButton(activeId);
                }
                else
                {
                    hme.hrole.enterMainLevel();
                }
            }, activeId);

        // The red dot is set once here and again whenever the event currency changes in
        // RefreshCurrency.
        bool isShowActivityShopRedPoint = HActivityShopUI.CheckRedPoint(activeId);
        _resourceColumnShowTool.SetRedPointActive(_resourceColumnCurrencyIndex, isShowActivityShopRedPoint);

        //注册事件
        registPlayerEventListener(PlayerEventKey.CURRENCY, RefreshCurrency);
        // This and the next two events only refresh the gift-pack button.
        registPlayerEventListener(PlayerEventKey.RefreshOperationActivity, OnEvtRefreshOperationActivity);
        registPlayerEventListener(PlayerEventKey.WeeklyReset, OnEvtDaily);
        registPlayerEventListener(PlayerEventKey.Activity_Pack_Open, OnActivityPackOpen);
        // The gift-pack helper is bound to its button here and filled with data on every enter.
        activityGiftShowTool = new ActivityGiftShowTool(_model.btnGiftShow);
        _model.debrisExchangeShopBtn.Button.click = () =>
        {
            //碎片兑换活动商店
            HDebrisExchangeShopUI.ClickShopButton(activeId);
        };
        _model.btnActivityShop.btnActivityShop.click = () => HActivityShopUI.ClickShopButton(activeId);
        // The play button calls OnBtnPlayClick, which also respects _isInTask.
        _enterLevelBtnViewTool = new EnterLevelBtnViewTool(_model.enterLevelBtnView, OnBtnPlayClick);
    }

    /// <summary>
    /// Releases what the visits built: the scene-tips registration, the NPC, the camera room with
    /// its temporary render texture, and the helper tools.
    /// </summary>
    protected override void dispose()
    {
        base.dispose();
        HGameUI.sceneTips.UnRegisterTips(typeof(DinnerPartyTipsComponent));

        _npcEntity?.Destroy();
        _npcEntity = null;
        // DestroyImmediate removes the room at once rather than at the end of the frame.
        Object.DestroyImmediate(_modelCameraRoom);
        // The texture came from GetTemporary in SetCameraRender, so it is handed back to the
        // temporary pool.
        RenderTexture.ReleaseTemporary(_renderTexture);
        _renderTexture = null;

        _resourceColumnShowTool?.Dispose();
        _resourceColumnShowTool = null;

        _togglePageLayout = null;
        _enterLevelBtnViewTool?.Dispose();
        _enterLevelBtnViewTool = null;
    }

    /// <summary>
    /// Resets the screen, then starts the load chain: camera room, then NPC body, then, on a later
    /// tick, tab choice, tasks, gift button and grand prize. The steps written after the chain
    /// start run right away, before any of the chain finishes.
    /// </summary>
    protected override void onEnter()
    {
        base.onEnter();
        // InitTime may quit the room straight away when the activity has already ended.
        InitTime();

        _model.togglePage.setActive(true);
        _model.togglePage.transform.localScale = Vector3.one;
        _model.toggleSkin.setActive(false);

        // Clears any task flag left from an earlier visit so the buttons respond again.
        _isInTask = false;

        _togglePageLayout = _model.togglePage.transform.GetComponent<HorizontalLayoutGroup>();
        //刷新任务类型
        _displayTaskTypelist = hme.dinnerParty.refreshDisplayTaskType();
        // Lock icons and toggle visibility are set before loading, so the row is right on first
        // show.
        RefreshTabLock(true);
        // -1 means no tab yet. SetCameraRender then places no camera, and OnTabClick treats no tab
        // as already current.
        _currentTab = -1;
        LoadModelCameraRoom(() =>
        {
            LoadBody(() =>
            {
                // Deferred a tick after the body finishes loading. The UI may have closed in the
                // meantime, which the transform check below catches.
                TimeDriver.instance.callLater(() =>
                {
                    int tab = 0;
                    // The accepted task decides the tab. For example, a task of type 1 opens tab
                    // 2.
                    if (CurrentTaskConfig != null)
                    {
                        tab = _taskTypeToTab[CurrentTaskConfig.taskType];
                    }

                    // Kept at -1 until the chosen tab is switched on, so any OnTabClick reached
                    // from that switch sees no current tab.
                    _currentTab = -1;
                    // A null transform means the UI was torn down during loading, so the room is
                    // left.
                    if (_model.transform == null)
                    {
                        DinnerPartyRoomControl.Instance.QuitRoom();
                        return;
                    }

                    // When there is no accepted task and the check fails, the tab of the smallest
                    // displayed type is chosen. For example, displayed types {3, 2} sort to 2,
                    // which gives tab 1. If no types are displayed, no tab is switched on here.
                    if (!CheckDisplayTaskTypeToTab(tab) && CurrentTaskConfig == null)
                    {
                        if (_displayTaskTypelist != null && _displayTaskTypelist.Count > 0)
                        {
                            List<int> typeList = _displayTaskTypelist.toNatureList();
                            typeList.Sort((x, y) => x.CompareTo(y));
                            _uiTabLogicTool.setTabAndOn(_taskTypeToTab[typeList[0]]);
                        }
                    }
                    else
                    {
                        _uiTabLogicTool.setTabAndOn(tab);
                    }

                    // The task list, the camera and LoadNextTask all read this tab.
                    _currentTab = tab;
                    LoadTask();
                    _model.btnGift.setActive(true);
                    LoadGrandPrize();
                });
            });
        });

        // The task template, buy and confirm buttons start hidden. LoadTask clones the template.
        _model.btnTask.setActive(false);
        _model.btnBuy.setActive(false);
        _model.btnConfirm.setActive(false);

        _model.taskBoard.setActive(false);
        _model.video.setActive(false);
        _model.taskBoard_Free.setActive(false);

        // Both are reset to -1: no gift is pending and no bar value is shown, so the RefreshScore
        // below snaps the bar without tweening.
        _needGiftIndex = -1;
        _currentSlide = -1;

        RefreshScore();

        // RefreshScore sets _needGiftIndex synchronously, so a reward already reached is claimed
        // on entry.
        if (_needGiftIndex >= 0)
        {
            ReceiveGift();
        }

        _enterLevelBtnViewTool.RefreshLevel();
        // The callback only logs the gift-pack opening to the two analytics events.
        activityGiftShowTool.initData(activeId,
            GTextEnum.BanquetGiftShowTitle,
            () =>
            {
                EventTracker.Instance().Add("open_type", 0).LogEvent("dinnerparty_giftpack_open");
                EventTracker.Instance().Add("open_type", 0).LogEventThinkData("dinnerparty_giftpack_open");
            });
        
        // Only single touch is allowed while this UI is open. onExit turns multi-touch back on.
        Input.multiTouchEnabled = false;
    }

    /// <summary>
    /// Compares the activity's next end time with the current time. A non-positive remainder ends
    /// the activity at once. Otherwise a countdown under node_time calls onActivityEnd when it runs
    /// out. A missing config leaves the timer unset.
    /// </summary>
    private void InitTime()
    {
        GActivityConfig gActivityConfig = GActivityConfig.getG(ActivityId);
        if (gActivityConfig == null)
        {
            return;
        }

        long countDown = gActivityConfig.endTimeT.getNextTime() - hme.getTimeMillis();
        if (countDown <= 0)
        {
            onActivityEnd();
            return;
        }

        onActivityPlaying();
        initTime(_model.node_time.transform, countDown, onActivityEnd);
    }

    private void onActivityPlaying()
    {
    }

    /// <summary>
    /// Ending the activity leaves the room.
    /// </summary>
    protected override void onActivityEnd()
    {
        DinnerPartyRoomControl.Instance.QuitRoom();
    }

    /// <summary>
    /// Updates the tab toggles. The lock icon follows the unlock state, a toggle is interactable
    /// only when its type is both unlocked and displayed, and hidden tabs are collapsed.
    /// </summary>
    private void RefreshTabLock(bool isFirst)
    {
        if (_model.transform == null)
            return;

        // Only as many children as there are mapped task types are handled. With four children,
        // only the first three are updated.
        int wordrobe = _model.togglePage.transform.childCount;
        if (wordrobe > _tabToTaskType.Length)
        {
            wordrobe = _tabToTaskType.Length;
        }

        for (int k = 0; k < wordrobe; ++k)
        {
            // A fresh wrapper is bound to each child on every call.
            UIElement_banquetItem2 component = new UIElement_banquetItem2();
            component.init(_model.togglePage.transform.GetChild(k).gameObject);

            //任务类型是否解锁
            bool taskTypeIsUnlock = hme.dinnerParty.IsTaskTypeUnlock(activeId, _tabToTaskType[k]);
            //逻辑上来说 这里判断是没有任何作用的
            if (isFirst)
            {
                //进入页签情况
                component.imgLock.setActive(!taskTypeIsUnlock);
            }
            else
            {
                //完成任务情况
                component.imgLock.setActive(!taskTypeIsUnlock);
            }

            // Interactable needs both conditions: a displayed but locked tab stays visible and
            // cannot be clicked.
            component.transform.GetComponent<Toggle>().interactable =
                taskTypeIsUnlock && CheckDisplayTaskTypeToTab(_tabToTaskType[k]);

            if (CheckDisplayTaskTypeToTab(_tabToTaskType[k]))
            {
                component.transform.localScale = Vector3.one;
                // A visible tab gets full scale and a width of 100.
                component.transform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 100);
            }
            else
            {
                // A hidden tab is scaled to zero and given a negative width equal to the layout
                // spacing, or 95 without a layout. With spacing 95, the width of -95 plus the 95
                // spacing adds nothing to the row.
                component.transform.localScale = Vector3.zero;
                var spacing =  _togglePageLayout != null ? _togglePageLayout.spacing : 95;
                component.transform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, -(spacing));
            }
        }
    }
    /// <summary>
    /// 对应的任务类型是否显示toggle
    /// </summary>
    private bool CheckDisplayTaskTypeToTab(int taskType)
    {
        // Tabs only show when more than one type is displayed. With a single displayed type, for
        // example {3}, this is false for every type and the whole row collapses.
        return _displayTaskTypelist != null && _displayTaskTypelist.Count > 1 &&
               _displayTaskTypelist.contains(taskType);
    }

    /// <summary>
    /// Public entry that switches by task type, not by tab index: index 1 turns on tab 2 through
    /// _taskTypeToTab. It makes every toggle interactable, forces OnTabClick past the lock check
    /// without reloading tasks, then runs the callback.
    /// </summary>
    public void ChangeTab(int index, Action callback)
    {
        int wordrobe = _model.togglePage.transform.childCount;
        if (wordrobe > _tabToTaskType.Length)
        {
            wordrobe = _tabToTaskType.Length;
        }

        for (int k = 0; k < wordrobe; ++k)
        {
            UIObject component = new UIElement_banquetItem2();
            component.init(_model.togglePage.transform.GetChild(k).gameObject);
            component.transform.GetComponent<Toggle>().interactable = true;
        }

        _uiTabLogicTool.setTabAndOn(_taskTypeToTab[index]);
        OnTabClick(_taskTypeToTab[index], true);
        callback?.Invoke();
    }

    /// <summary>
    /// Toggle callback. User clicks go through the lock check and rebuild the task list.
    /// </summary>
    private void OnTabClick(int index)
    {
        OnTabClick(index, false);
    }

    /// <summary>
    /// Does nothing for the current tab. Tabs 0 and 1 show their background and reset the NPC pose.
    /// Tab 2 hides the background and places the camera for the building task. Only non-forced
    /// switches rebuild the task list.
    /// </summary>
    private void OnTabClick(int index, bool isForce)
    {
        if (_currentTab == index)
        {
            return;
        }

        // A non-forced click is refused when its type is locked but displayed.
        if (!isForce && !hme.dinnerParty.IsTaskTypeUnlock(activeId, _tabToTaskType[index]) &&
            CheckDisplayTaskTypeToTab(_tabToTaskType[index]))
        {
            return;
        }

        switch (index)
        {
            case 0:
                _model.hero.setActive(true);
                _model.background.setActive(true);
                _model.background.load(MainConfig.background1);
                // The rotate buttons appear only on tab 0.
                _model.btnLeft.setActive(true);
                _model.btnRight.setActive(true);

                ResetModel();
                // The camera tweens only between tabs 0 and 1. Coming from tab 2, or from -1 on
                // entry, it jumps straight into place.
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
                // Tab 2 shows the NPC without a background.
                _model.background.setActive(false);

                _model.btnLeft.setActive(false);
                _model.btnRight.setActive(false);
                
                ResetModel();
                SetBuildNpcCamera();

                break;
        }

        // Set after the switch, so the camera choice above could still see the previous tab.
        _currentTab = index;
        if(isForce == false)
            LoadTask();
    }

    /// <summary>
    /// Currency event handler; args is the currency type as an int. Only the event currency
    /// rebuilds the task list, whose red dots depend on the balance, and updates the shop red dot.
    /// The event is ignored while the UI is hidden or not yet inited.
    /// </summary>
    private void RefreshCurrency(object args)
    {
        if (isShow == false || inited == false)
        {
            return;
        }

        if (args == null)
        {
            return;
        }

        int type = (int) args;
        if (type == CurrencyType.banquet)
        {
            LoadTask();
            
            bool isShowActivityShopRedPoint = HActivityShopUI.CheckRedPoint(activeId);
            _resourceColumnShowTool.SetRedPointActive(_resourceColumnCurrencyIndex, isShowActivityShopRedPoint);
        }
    }

    /// <summary>
    /// Going to the main level is blocked during a task sequence.
    /// </summary>
    private void OnBtnPlayClick()
    {
        if (_isInTask)
            return;
        hme.hrole.enterMainLevel();
    }

    /// <summary>
    /// Returns the reward for the threshold at index, picked by the player's level through that
    /// threshold's section table, or -1 when index is past the last threshold. For example, with
    /// thresholds [100, 300], index 1 looks up the section table for 300.
    /// </summary>
    private int GetRewardByIndex(int index)
    {
        IntObjectMap<SectionTool<int>> sectionToolMap = GDinnerPartyMainConfig.sectionToolDic.get(activeId);
        SList<int> needScoreList = GDinnerPartyMainConfig.needScoreDic.get(activeId);
        if (index >= needScoreList.size())
        {
            return -1;
        }

        int score = needScoreList.get(index);
        return sectionToolMap.get(score).get(hme.hrole.getHPartData().levelLevel);
    }

    /// <summary>
    /// Finds the first threshold that is not both reached and claimed, shows progress within its
    /// band, and stores it in _needGiftIndex if it is reached but unclaimed. With thresholds [100,
    /// 300, 600], score 350 and {0} claimed, the index stops at 1 with band 100..300. That gives
    /// have 250 against need2 200, so the bar clamps to 1 and _needGiftIndex becomes 1.
    /// </summary>
    private void RefreshScore()
    {
        _needGiftIndex = -1;

        SList<int> scoreList = GDinnerPartyMainConfig.needScoreDic.get(activeId);
        int index = 0;
        while (index < scoreList.size())
        {
            if (Data.score >= scoreList[index] && Data.gainScoreRewardIndexSet.contains(index))
            {
                index++;
            }
            else
            {
                break;
            }
        }

        // The clamp keeps the index valid when every threshold is reached and claimed, so the last
        // band is shown.
        if (index >= scoreList.size())
            index = scoreList.size() - 1;

        var needScoreList = GDinnerPartyMainConfig.needScoreDic.get(activeId);
        int need = needScoreList.get(index);
        int last = 0;
        if (index > 0)
            last = needScoreList.get(index - 1);
        // Progress is measured from the previous threshold, not from zero.
        int have = Data.score - last;
        int need2 = need - last;
        float nextSlide = (float) have / need2;

        if (have >= need2)
        {
            if (Data.gainScoreRewardIndexSet.contains(index) == false)
            {
                _needGiftIndex = index;
            }
        }

        nextSlide = Mathf.Clamp(nextSlide, 0, 1);
        // Tweens only when a previous value exists (not the -1 sentinel) and progress grew.
        // Otherwise the bar is set directly. The handle is visible only while the tween runs.
        if (_currentSlide > -0.5f && nextSlide > _currentSlide)
        {
            _model.slider_groupScore.transform.Find("handle").gameObject.SetActive(true);
            DOTween.To(() => _currentSlide,
                    value =>
                    {
                        _model.slider_groupScore.value = value;
                    }, nextSlide, 0.5f)
                .OnComplete(() =>
                {
                    // index, need2 and have are captured, so AfterSlider uses this call's values
                    // when the 0.5-second tween completes.
                    AfterSlider(index, need2, have);
                });
        }
        else
        {
            AfterSlider(index, need2, have);
        }
    }

    /// <summary>
    /// Settles the bar at have/need, clamped to 0..1, and stores that as _currentSlide. It then
    /// shows one gift state: the opened gift if claimed, otherwise the closed gift, animated with
    /// its glow when reached or still when not.
    /// </summary>
    private void AfterSlider(int index, int need, int have)
    {
        float slide = (float) have / need;
        slide = Mathf.Clamp(slide, 0, 1);
        _currentSlide = slide;
        _model.slider_groupScore.value = slide;

        _model.slider_groupScore.transform.Find("handle").gameObject.SetActive(false);
        _model.slider_gift.setActive(false);
        _model.slider_giftOpen.setActive(false);
        _model.slider_effGift.setActive(false);

        if (Data.gainScoreRewardIndexSet.contains(index))
        {
            _model.slider_giftOpen.setActive(true);
            return;
        }

        _model.slider_gift.setActive(true);
        if (have >= need)
        {
            _model.slider_effGift.setActive(true);
            _model.slider_gift.transform.GetComponent<Animator>().enabled = true;
        }
        else
        {
            _model.slider_gift.transform.GetComponent<Animator>().enabled = false;
            // Disabling the Animator leaves the gift in whatever pose it had, so the rotation is
            // reset.
            _model.slider_gift.transform.rotation = Quaternion.identity;
        }
    }

    /// <summary>
    /// Claims the first threshold that is not both reached and claimed. It returns when everything
    /// is claimed or the reward id is not positive. Below the threshold it only shows the reward
    /// items as a tip. Otherwise, once online, it asks the server: on success it plays a sound,
    /// shows the items, redraws the bar and logs the claim; on failure it shows the tip.
    /// </summary>
    private void ReceiveGift()
    {
        if (_isInTask)
            return;

        SList<int> scores = GDinnerPartyMainConfig.needScoreDic.get(activeId);
        int index = 0;
        while (index < scores.size())
        {
            if (Data.score >= scores[index] && Data.gainScoreRewardIndexSet.contains(index))
            {
                index++;
            }
            else
            {
                break;
            }
        }

        // Every threshold is reached and claimed, so there is nothing to do.
        if (index >= scores.size())
            return;

        int reward = GetRewardByIndex(index);
        if (reward <= 0)
            return;

        SList<ItemData> items = RewardConfig.get(reward).getShowItems();
        var needScoreList = GDinnerPartyMainConfig.needScoreDic.get(activeId);
        int need = needScoreList.get(index);
        int last = 0;
        if (index > 0)
            last = needScoreList.get(index - 1);
        int have = Data.score - last;
        int need2 = need - last;

        // Uses the same band math as RefreshScore. With thresholds [100, 300] and score 250, index
        // 1 gives have 150 of 200, so only the tip is shown.
        if (have < need2)
        {
            HGameUI.itemTips.showTips(this, items, _model.slider_gift.gameObject);
            return;
        }

        if (!hme.hsystem.checkOnline(true))
            return;

        hme.dinnerParty.GetScoreReward(activeId, index, (result) =>
        {
            if (result)
            {
                GMainC.audio.playSoundByID(330);
                HGameUI.awesomeItem.show(items);

                // RefreshScore now tweens, since _currentSlide holds a value, and moves the bar on
                // to the next band.
                RefreshScore();
                EventTracker.Instance().Add("score", scores[index])
                    .Add("reward_id", reward).LogEvent("dinnerparty_score_reward");
                EventTracker.Instance().Add("score", scores[index])
                    .Add("reward_id", reward).Add("reward_array", ItemLogUtils.GetItemArrayByReward(reward))
                    .LogEventThinkData("dinnerparty_score_reward");
                PeltaLorLog.Instance.LogRewardByRewardId(reward, "dinnerparty_reward");
            }
            else
            {
                HGameUI.itemTips.showTips(this, items, _model.slider_gift.gameObject);
            }
        });
    }

    /// <summary>
    /// Runs callback after any pending score gift is claimed. The reward popup is checked on a
    /// later tick. If it is showing, the callback waits for it to hide; otherwise the callback runs
    /// at once.
    /// </summary>
    private void TryGetScoreGift(Action callback)
    {
        if (_needGiftIndex >= 0)
        {
            ReceiveGift();
            TimeDriver.instance.callLater(() =>
            {
                if (HGameUI.awesomeItem.isShow)
                {
                    HGameUI.awesomeItem.addHideOverCall(callback);
                }
                else
                {
                    callback?.Invoke();
                }
            });
        }
        else
        {
            callback?.Invoke();
        }
    }

    /// <summary>
    /// 加载模型机位
    /// </summary>
    private void LoadModelCameraRoom(Action callback)
    {
        // The room is kept between visits. On re-entry only the render target and camera placement
        // are reapplied.
        if (_modelCameraRoom)
        {
            SetCameraRender();
            callback?.Invoke();
            return;
        }

        LoadControl.loadOne(ModelRoomPath, () =>
        {
            object asset = LoadControl.getResource(ModelRoomPath);
            // When the asset is missing, the callback never runs, so the body, tabs and tasks of
            // onEnter are not loaded.
            if (asset == null)
                return;

            _modelCameraRoom = Object.Instantiate(asset as Object) as GameObject;
            if (_modelCameraRoom == null)
            {
                DinnerPartyRoomControl.Instance.QuitRoom();
                Ctrl.localLogError($"{ModelRoomPath}未实例化成功");
                return;
            }

            // The room is placed 1000 units along x, away from the scene origin.
            _modelCameraRoom.transform.position = Vector3.right * 1000;
            SetCameraRender();
            callback?.Invoke();
        });
    }

    /// <summary>
    /// Points the room camera at a temporary texture sized to the hero RawImage and shows that
    /// texture there. It then places the camera for the current tab. With _currentTab at -1, as on
    /// entry, no placement happens.
    /// </summary>
    private void SetCameraRender()
    {
        _modelCamera = _modelCameraRoom.transform.Find("Camera").GetComponent<Camera>();
        var rect = _model.hero.transform.rect;
        // The texture matches the hero RawImage's rect size. The one taken on an earlier enter is
        // released first.
        RenderTexture.ReleaseTemporary(_renderTexture);
        _renderTexture = RenderTexture.GetTemporary((int)rect.width, (int)rect.height, 1,
            RenderTextureFormat.ARGB32, RenderTextureReadWrite.Default);
        _modelCamera.targetTexture = _renderTexture;
        _model.hero.rawImage.texture = _renderTexture;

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
    /// Creates the NPC once and loads it, with cb fired on assetLoadComplete. If the NPC already
    /// exists, cb runs at once. If there is no room, nothing happens and cb is never called.
    /// </summary>
    private void LoadBody(Action cb = null)
    {
        if (_modelCameraRoom == null)
            return;

        if (_npcEntity != null)
        {
            cb?.Invoke();
            return;
        }

        _npcEntity = new NpcDinnerPartyMakeupEntity(MainConfig.npcId, _modelCameraRoom.transform, true);

        if (_npcEntity != null)
            _npcEntity.assetLoadComplete += cb;
        else
        {
            cb?.Invoke();
        }

        _npcEntity?.TryShowModel(ShowBody);
        _npcEntity?.LoadAsset();
    }

    /// <summary>
    /// Rotates the loaded NPC 180 degrees about y, scales it by 10 and centres it in the room, then
    /// dresses it.
    /// </summary>
    private void ShowBody(int npcId, GameObject heroObj)
    {
        if (_npcEntity == null)
            return;

        heroObj.SetActive(true);
        heroObj.transform.rotation = Quaternion.Euler(0, 180, 0);
        heroObj.transform.localScale = Vector3.one * 10;
        _npcEntity.transform.localPosition = Vector3.zero;

        ShowWardrobe0();
    }

    /// <summary>
    /// Registers ShowMakeup0 as the skin-combine callback before LoadSkin, so makeup is applied
    /// after the pieces from equip map entry 1 are combined. With no such entry, only the base skin
    /// loads.
    /// </summary>
    private void ShowWardrobe0()
    {
        Singleton<NpcSkinManager>.Instance.SetCombineCallback(ShowMakeup0);

        IntIntMap wardrobeMap = Data.currentEquipMap?.get(1);
        if (wardrobeMap == null)
        {
            
        }
        else
        {
            wardrobeMap.forEach((key, value) => { _npcEntity.SetWardrobeId(value, true); });            
        }

        _npcEntity.LoadSkin();
    }

    /// <summary>
    /// Applies the saved makeup for the main NPC through LoadMakeup0. With no saved makeup, only
    /// initSkin runs.
    /// </summary>
    private void ShowMakeup0()
    {
        _npcEntity.initSkin();
        MakeupData makeupData = Data.makeupMap.get(MainConfig.npcId);
        if (makeupData == null)
            return;
        _npcEntity.LoadMakeup0(makeupData.makeupGroupMap);
    }

    /// <summary>
    /// Dresses the NPC the same way as ShowWardrobe0, but its combine callback is ShowMakeup, which
    /// refreshes the body texture instead. OnWardrobe calls this after wardrobe actions.
    /// </summary>
    private void ShowWardrobe()
    {
        Singleton<NpcSkinManager>.Instance.SetCombineCallback(ShowMakeup);

        IntIntMap wardrobeMap = Data.currentEquipMap?.get(1);
        if (wardrobeMap == null)
        {
            
        }
        else
        {
            wardrobeMap.forEach((key, value) => { _npcEntity.SetWardrobeId(value, true); });
        }

        _npcEntity.LoadSkin();
    }

    private void ShowMakeup()
    {
        _npcEntity.initSkin();
        MakeupData makeupData = Data.makeupMap.get(MainConfig.npcId);
        if (makeupData == null)
            return;
        _npcEntity.refreshBodyTexture(makeupData.makeupGroupMap);
    }

    private void LongPressUp(Vector2 pos)
    {
        LongPressUp();
    }

    /// <summary>
    /// Stops rotation and clears _isStart, so the next long press can start again.
    /// </summary>
    private void LongPressUp()
    {
        _npcEntity?.StopRotateLerp();
        _npcEntity?.StopRotateLerp();
        _isStart = false;
    }

    /// <summary>
    /// The right button rotates with direction -1; the left button uses +1.
    /// </summary>
    private void LongPressRight()
    {
        if (_isStart)
            return;
        _npcEntity?.StopRotateLerp();
        _isStart = true;
        _npcEntity?.RotateLerp(-1);
    }

    private void LongPressLeft()
    {
        if (_isStart)
            return;
        _npcEntity?.StopRotateLerp();
        _isStart = true;
        _npcEntity?.RotateLerp(1);
    }

    /// <summary>
    /// Stops rotation and restores the NPC's rotation. Tab changes and InTask call this first.
    /// </summary>
    private void ResetModel()
    {
        _npcEntity?.StopRotateLerp();
        _isStart = false;
        _npcEntity?.ResetHeroRotation();
    }

    /// <summary>
    /// Kills a playing tween, then tweens orthographic size and local x and y together over
    /// MainConfig.moveCameraDuration with an ease-in. Building and UI touch is off while it plays
    /// and turns back on when it completes. The z position is left as it is.
    /// </summary>
    private void MoveCamera(float size, float posX, float posY)
    {
        if (_modelCamera == null)
            return;

        ClearCameraTweener();

        _cameraSequence = DOTween.Sequence();
        _cameraSequence.Join(_modelCamera.DOOrthoSize(size, MainConfig.moveCameraDuration).SetEase(Ease.InQuad));
        _cameraSequence.Join(_modelCamera.transform.DOLocalMoveX(posX, MainConfig.moveCameraDuration).SetEase(Ease.InQuad));
        _cameraSequence.Join(_modelCamera.transform.DOLocalMoveY(posY, MainConfig.moveCameraDuration).SetEase(Ease.InQuad));

        GGameC.touch.SetBuildingAndUITouchEnable(false);
        _cameraSequence.OnComplete(() =>
        {
            GGameC.touch.SetBuildingAndUITouchEnable(true);
        }).OnKill(() =>
        {
            _cameraSequence = null;
        });
    }

    /// <summary>
    /// Kills any playing tween, then places the camera at once. z is always DefaultNpcCameraSize.
    /// </summary>
    private void SetCamera(float size, float x, float y)
    {
        if (_modelCamera == null)
            return;

        ClearCameraTweener();

        _modelCamera.orthographicSize = size;
        _modelCamera.transform.localPosition = new Vector3(x, y, DefaultNpcCameraSize);
    }

    private void ClearCameraTweener()
    {
        if (_cameraSequence != null && _cameraSequence.IsPlaying())
            _cameraSequence.Kill();
    }

    /// <summary>
    /// Uses the current task's cameraPos when it has x and y, with an optional third value as the
    /// size. Otherwise it uses MainConfig.cameraPos3 with cameraSize3. With neither, the NPC image
    /// is hidden. For example, cameraPos {0, 5, 8} gives size 8 at (0, 5), while {0, 5} keeps
    /// cameraSize3.
    /// </summary>
    private void SetBuildNpcCamera()
    {
        if (CurrentTaskConfig != null && CurrentTaskConfig.cameraPos.Length >= 2)
        {
            var camSize = MainConfig.cameraSize3;
            if (CurrentTaskConfig.cameraPos.Length >= 3)
            {
                camSize = CurrentTaskConfig.cameraPos[2];
            }
            SetCamera(camSize, CurrentTaskConfig.cameraPos[0], CurrentTaskConfig.cameraPos[1]);
            return;
        }
        
        
        if (MainConfig.cameraPos3.Length >= 2)
        {
            SetCamera(MainConfig.cameraSize3, MainConfig.cameraPos3[0], MainConfig.cameraPos3[1]);
        }
        else
        {
            _model.hero.setActive(false);
        }
    }

    /// <summary>
    /// Makeup changes from outside go to the NPC. Without an NPC, the callback still runs so the
    /// caller's sequence continues; callback must not be null here.
    /// </summary>
    public void OnMakeUp(object args, Action callback)
    {
        if (_npcEntity != null)
        {
            _npcEntity.onMakeUp(args, callback);
        }
        else
        {
            callback.Invoke();
        }
    }

    /// <summary>
    /// Swaps one wardrobe piece and reloads the skin. The callback runs right away, without waiting
    /// for the load; callback must not be null.
    /// </summary>
    public void OnChangeSkin(int wardrobeId, Action callback)
    {
        if (_npcEntity != null)
        {
            _npcEntity.SetWardrobeId(wardrobeId, true);
            _npcEntity.LoadSkin();
        }

        callback.Invoke();
    }

    /// <summary>
    /// args[0] is a delay in setTimeOut's units: re-dressing happens at half of it and the callback
    /// at the full delay. An optional effect prefab str is spawned under the NPC, offset by args2
    /// in thousandths when args2 has three values, and destroyed at the delay. With delay 1000 and
    /// args2 {0, 1500, 0}, the effect sits at (0, 1.5, 0), ShowWardrobe runs at 500, and the
    /// callback and removal happen at 1000.
    /// </summary>
    public void OnWardrobe(int[] args, int[] args2, string str, Action callback)
    {
        var delay = 0;
        if (args.Length != 0)
        {
            delay = args[0];
        }

        if (!string.IsNullOrEmpty(str))
        {
            LoadControl.loadOne(str, () =>
            {
                object asset = LoadControl.getResource(str);
                if (asset != null)
                {
                    if (asset is GameObject gameObj && gameObj != null)
                    {
                        gameObj = Object.Instantiate<GameObject>(gameObj);
                        var transform = gameObj.transform;
                        gameObj.SetActive(true);
                        transform.SetParent(_npcEntity.transform);
                        if (args2.Length > 2)
                        {
                            transform.localPosition = new Vector3(args2[0] / 1000f, args2[1] / 1000f, args2[2] / 1000f);
                        }

                        transform.localScale = Vector3.one;
                        transform.rotation = Quaternion.identity;

                        //2024.07.26 此处触发变身效果，调用会直接loadSurface导致异步加载wardrobe失败，直接延迟显示即可
                        setTimeOut(() =>
                        {
                            Object.Destroy(gameObj.gameObject);
                        }, delay);
                    }
                }

                // Runs whether or not the asset loaded, so the callback is still scheduled.
                setTimeOut(ShowWardrobe, (int)(delay / 2f));
                setTimeOut(() =>
                {
                    callback?.Invoke();
                    // The effect resource is unloaded once the callback has run.
                    LoadControl.unloadOne(str);
                }, delay);
            });
        }
        else
        {
            setTimeOut(ShowWardrobe, (int)(delay / 2f));
            setTimeOut(() =>
            {
                callback?.Invoke();
            }, delay);
        }
    }

    /// <summary>
    /// Plays the resting pose: the current task's npcAnimation if a task exists, else
    /// MainConfig.completeAnimation. A task with a non-positive value plays nothing, because ??
    /// only falls back when there is no task. It is also skipped when the animation config is
    /// missing for the current role mode.
    /// </summary>
    private void LoadAnimation()
    {
        if (_npcEntity == null)
            return;

        // 优先：任务表内置动作表现优先
        int animationId = CurrentTaskConfig?.npcAnimation ?? MainConfig.completeAnimation;
        if (animationId <= 0)
            return;

        NpcAnimation npcAnim = _npcEntity.GetNpcAnimation();
        if (npcAnim == null)
            return;

        if (GNPCCharaterAnimConfig.getG(animationId, HGameC.player.hrole.IsUseNewRole()) == null)
            return;

        npcAnim.Play(animationId);
    }

    /// <summary>
    /// Plays animId with a crossfade of time, where a non-positive time counts as 0. It returns to
    /// LoadAnimation after the clip length in ms plus the crossfade: animTime 2.5 with time 200
    /// switches back after 2700. Needs an existing NPC.
    /// </summary>
    public void PlayAnimation(int animId, int time)
    {
        NpcAnimation npcAnim = _npcEntity.GetNpcAnimation();
        if (npcAnim == null)
            return;

        GNPCCharaterAnimConfig npcCharaterAnim =
            GNPCCharaterAnimConfig.getG(animId, HGameC.player.hrole.IsUseNewRole());
        if (npcCharaterAnim == null)
            return;

        int fadeCrossfadeTime = 0;
        if (time > 0)
        {
            fadeCrossfadeTime = time;
        }

        npcAnim.Play(animId, true, fadeCrossfadeTime);
        setTimeOut(LoadAnimation, (int)(npcCharaterAnim.animTime * 1000 + fadeCrossfadeTime));
    }

    /// <summary>
    /// Rebuilds the task buttons for the current tab from the accepted tasks. A type-1 task gets no
    /// button: LoadBuildTask runs a tick later and this call returns. Other tasks clone btnTask at
    /// their configured position with their icon or DefaultTaskIcon, show a red dot when the
    /// balance covers costStar[0], and open ShowTask on click.
    /// </summary>
    private void LoadTask()
    {
        if (_model.transform == null)
            return;

        int count = _model.tasks.transform.childCount;
        for (int i = 0; i < count; i++)
        {
            // Destroy takes effect at the end of the frame, so old children still sit under tasks
            // during this call.
            Object.Destroy(_model.tasks.transform.GetChild(i).gameObject);
        }

        foreach (var task in CurrentTaskConfigs)
        {
            if (task == null)
                continue;

            // The first task of another type ends the rebuild, so neither LoadAnimation nor the
            // camera update below runs on that pass.
            if (task.taskType != _tabToTaskType[_currentTab])
            {
                //多余任务
                return;
            }

            if (task.taskType == 1)
            {
                //建筑说话
                TimeDriver.instance.callLater(() => { LoadBuildTask(task); });
                return;
            }

            GameObject taskClone = Object.Instantiate(_model.btnTask.gameObject, _model.tasks.transform);
            UIElement_banquetTaskItem taskComponentItem = new UIElement_banquetTaskItem();
            taskComponentItem.init(taskClone);
            taskComponentItem.setActive(true);

            Vector3 taskPos = Vector3.zero;
            if (task.position != null && task.position.Length >= 2)
            {
                taskPos = new Vector3(task.position[0], task.position[1]);
            }

            taskComponentItem.transform.localPosition = taskPos;

            string taskIcon = DefaultTaskIcon;
            if (string.IsNullOrEmpty(task.icon) == false)
            {
                taskIcon = task.icon;
            }

            taskComponentItem.Image.load(taskIcon);
            taskComponentItem.Image_red.setActive(hme.role.hasCurrency((int)CurrencyType.banquet,
                task.costStar[0]));
            taskComponentItem.Button.click = () => { ShowTask(task); };
        }

        LoadAnimation();
        // The tab 2 camera is reapplied because the current task may have changed.
        if (_currentTab == 2)
        {
            SetBuildNpcCamera();
        }
    }

    /// <summary>
    /// Shows the tip and camera target for a building task. It re-checks the tab and acceptance
    /// because it runs a tick after LoadTask. The build id comes from args[0], where the item is
    /// new and starts hidden. Otherwise it comes from the last completeActions entry starting with
    /// 5 across all groups, where the item stays visible. A non-positive id shows nothing.
    /// </summary>
    private void LoadBuildTask(GDinnerPartyTaskConfig task)
    {
        HideTasks();
        if (task.taskType != _tabToTaskType[_currentTab])
        {
            //多余任务
            return;
        }

        if (Data.acceptTasks.contains(task.id) == false)
        {
            return;
        }

        var buildId = 0;
        var isNew = false;

        // 优先：任务表内置buildId优先
        if (task.args.Length != 0)
        {
            buildId = task.args[0];
            isNew = true;
        }
        //其次移除旧的
        else if (task.completeActions.Length != 0)
        {
            foreach (int[][] completeAction in task.completeActions)
            foreach (int[] itemAction in completeAction)
            {
                if (itemAction.Length > 1 && itemAction[0] == 5)
                {
                    buildId = itemAction[1];
                }
            }
        }

        if (buildId > 0)
        {
            HGameUI.sceneTips.show();
            HGameUI.sceneTips.RegisterTips(typeof(DinnerPartyTipsComponent), _model.banquetTaskItem.gameObject);

            DinnerPartyRoomControl.Instance.LoadTaskBuild(buildId, (itemEntity) =>
            {
                // The build entity may have no transform by the time it loads, in which case
                // nothing is shown.
                if (itemEntity.transform == null)
                    return;

                itemEntity.Visible = !isNew;
                HGameUI.sceneTips.RefreshComponent<DinnerPartyTipsComponent>(new object[] {itemEntity, task});
                // The tip component receives the entity and the task, then the scene camera moves
                // to the build's anchor.
                Singleton<CameraMoveControl>.Instance.MoveToSceneTargetPosition(itemEntity.Anchor.position);
            });
        }
    }

    /// <summary>
    /// Opens the confirm board for a task; it is ignored during a task, while the UI is hidden, or
    /// for null. Tasks without rewards use the free board, and the others also list their first
    /// reward. The shown count is capped by the balance: holding 30 against a cost of 50 shows
    /// 30/50.
    /// </summary>
    public void ShowTask(GDinnerPartyTaskConfig config)
    {
        if (_isInTask)
            return;
        if (isShow == false)
            return;
        if (config == null)
            return;
        //免费任务
        if (config.reward == null || config.reward.Length == 0)
        {
            Ctrl.localLog($"晚宴活动 show free id:{config.id}");
            _model.taskBoard_Free.setActive(true);
            _model.txtTaskTitle_Free.setString(config.describe);
            _model.btnTaskCurrency_Free.setActive(false);
            _model.imgTaskCurrency_Free.load(GItemConfig.getG(GCurrencyConfig.getG((int)CurrencyType.banquet).bindItemID)
                .icon);
            long cost = hme.role.getCurrency((int)CurrencyType.banquet) >= config.costStar[0]
                ? config.costStar[0]
                : hme.role.getCurrency((int)CurrencyType.banquet);
            _model.txtTaskCurrency_Free.setString($"{cost}/{config.costStar[0]}");
            _model.btnTaskOk_Free.click = () => { CompleteTask(config); };
            return;
        }

        _model.taskBoard.setActive(true);
        _model.txtTaskTitle.setString(config.describe);
        _model.txtTaskReward.setString(GTextEnum.TaskInMapReward);
        bool hasReward = config.reward.Length != 0;
        _model.taskReward.setActive(hasReward);
        if (hasReward)
        {
            TaskRewardConfig(config.reward[0]);
        }

        _model.btnTaskCurrency.setActive(false);
        _model.imgTaskCurrency.load(GItemConfig.getG(GCurrencyConfig.getG((int)CurrencyType.banquet).bindItemID).icon);
        long cost2 = hme.role.getCurrency((int)CurrencyType.banquet) >= config.costStar[0]
            ? config.costStar[0]
            : hme.role.getCurrency((int)CurrencyType.banquet);
        _model.txtTaskCurrency.setString($"{cost2}/{config.costStar[0]}");
        _model.btnTaskOk.click = () => { CompleteTask(config); };
    }

    /// <summary>
    /// Hides the scene tips and clears the task buttons. Building tasks and the start of a task
    /// sequence call it.
    /// </summary>
    private void HideTasks()
    {
        HGameUI.sceneTips.HideDinnerPartyTips();

        if (_model.tasks.transform == null)
            return;

        int count = _model.tasks.transform.childCount;
        for (int i = 0; i < count; i++)
        {
            Object.Destroy(_model.tasks.transform.GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// Hides the four slots icon_1 to icon_4, then fills one slot per reward item in order with its
    /// icon and an x-count, so the reward must list at most four items.
    /// </summary>
    private void TaskRewardConfig(int rewardId)
    {
        DIntData[] rewards = RewardConfig.get(rewardId).items;
        SList<Transform> iconList = new SList<Transform>();

        for (int j = 0; j < 4; j++)
        {
            Transform trans = _model.taskReward.transform.Find("icon_" + (j + 1));
            trans.gameObject.SetActive(false);
            iconList.add(trans);
        }

        for (int i = 0; i < rewards.Length; i++)
        {
            Transform trans = iconList[i];
            trans.gameObject.SetActive(true);

            ImageLoader icon = trans.GetComponentInChildren<ImageLoader>();
            ItemConfig itemConfig = ItemConfig.get(rewards[i].key);
            icon.load(itemConfig.icon);

            UIText txtCurrencyCount = new UIText();
            txtCurrencyCount.init(trans.Find("Text").gameObject);

            txtCurrencyCount.setString("x" + rewards[i].value);
        }
    }

    /// <summary>
    /// Closes both boards first. When the balance is below costStar[0], it points the player at a
    /// way to earn currency. Otherwise, once online, it asks the server. On success it logs, plays
    /// a sound, clears the tasks, locks the UI, and runs the building step for type 1 before
    /// AfterTask; RefreshScore runs right away, before that chain ends. On failure nothing happens,
    /// and the UI stays unlocked.
    /// </summary>
    private void CompleteTask(GDinnerPartyTaskConfig config)
    {
        if (_isInTask)
            return;
        _model.taskBoard.setActive(false);
        _model.taskBoard_Free.setActive(false);
        if (hme.role.hasCurrency((int)CurrencyType.banquet, config.costStar[0]) == false)
        {
            CurrencyTip();
            return;
        }

        if (!hme.hsystem.checkOnline(true))
            return;

        hme.dinnerParty.CompleteTask(activeId, config.id, 0, (result) =>
        {
            if (result)
            {
                EventTracker.Instance().Add("task_id", config.id).Add("remain_token", hme.role.getCurrency((int)CurrencyType.banquet)).LogEvent("dinnerparty_task");
                EventTracker.Instance().Add("task_id", config.id).Add("remain_token", hme.role.getCurrency((int)CurrencyType.banquet)).LogEventThinkData("dinnerparty_task");
                GMainC.audio.playSoundByID(329);
                HideTasks();
                InTask();

                if (config.taskType == 1)
                {
                    BuildTask(config, () => { AfterTask(config); });
                }
                else
                {
                    AfterTask(config);
                }

                RefreshScore();
            }
        });
    }

    /// <summary>
    /// 建筑相关
    /// </summary>
    private void BuildTask(GDinnerPartyTaskConfig config, Action callback)
    {
        // Adds each build in args, then removes each entry of completeActions[0] that starts with
        // 5. Only the first load or remove receives the callback, so AfterTask starts once, when
        // that one finishes. With no build change, the callback runs immediately.
        var hasCallback = false;

        //增加
        if (config.args.Length != 0)
        {
            foreach (int build in config.args)
            {
                DinnerPartyRoomControl.Instance.LoadBuildItem(build, hasCallback ? null : callback);
                hasCallback = true;
            }
        }

        // 移除
        if (config.completeActions.Length != 0)
        {
            foreach (int[] itemAction in config.completeActions[0])
            {
                if (itemAction[0] == 5)
                {
                    DinnerPartyRoomControl.Instance.RemoveBuildItem(itemAction[1], hasCallback ? null : callback);
                    hasCallback = true;
                }
            }
        }

        // 没涉及建筑改变的情况下，维持正确的执行顺序
        if (hasCallback == false)
        {
            callback?.Invoke();
        }
    }

    /// <summary>
    /// Sequence after a task: scripted action, reward popup, UI unlock, claim of any score gift,
    /// then the next task.
    /// </summary>
    private void AfterTask(GDinnerPartyTaskConfig config)
    {
        PlayAction(config, () =>
        {
            ShowTaskReward(config, () =>
            {
                OutTask();
                TryGetScoreGift(LoadNextTask);
            });
        });
    }

    /// <summary>
    /// Runs the task's first scripted action, saving its makeup parameters first. The callback
    /// waits for the action to end.
    /// </summary>
    private void PlayAction(GDinnerPartyTaskConfig config, Action callback)
    {
        if (config.taskActionId != null && config.taskActionId.Length != 0)
        {
            int actionId = config.taskActionId[0];
            saveMakeupParams(actionId);
            Singleton<BuildingTaskActionController>.Instance.Excute(actionId, (i) => { callback?.Invoke(); },
                true
            );
        }
        else
        {
            callback?.Invoke();
        }
    }

    /// <summary>
    /// Shows the first reward and continues once the popup hides. Without rewards it continues at
    /// once.
    /// </summary>
    private void ShowTaskReward(GDinnerPartyTaskConfig config, Action callback)
    {
        if (config.reward.Length != 0)
        {
            RewardConfig reward = RewardConfig.get(config.reward[0]);
            HGameUI.awesomeItem.show(reward.getShowItems());
            HGameUI.awesomeItem.addHideOverCall(() => { callback?.Invoke(); });
        }
        else
        {
            callback?.Invoke();
        }
    }

    /// <summary>
    /// No accepted task means the party is finished. Otherwise the tab locks are refreshed. When
    /// the next task belongs to another tab, that tab is switched on and LoadTask waits for the
    /// camera move duration in ms, so 0.6 seconds gives 600.
    /// </summary>
    private void LoadNextTask()
    {
        if (CurrentTaskConfig == null)
        {
            AllComplete();
            return;
        }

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
    }

    /// <summary>
    /// Plays the completion video if one is configured, then leaves. A missing or failing video
    /// goes straight to leaving.
    /// </summary>
    private void AllComplete()
    {
        if (string.IsNullOrEmpty(MainConfig.completeVideo) == false)
        {
            LoadVideo(MainConfig.completeVideo, () => { QuitAndAction(); });
        }
        else
        {
            QuitAndAction();
        }
    }

    /// <summary>
    /// MainConfig is read before QuitRoom, and the callback uses that copy. After leaving, the
    /// completion action runs first when configured, then the grand reward.
    /// </summary>
    private void QuitAndAction()
    {
        GDinnerPartyMainConfig config = MainConfig;
        DinnerPartyRoomControl.Instance.QuitRoom(() =>
        {
            if (config == null)
                return;

            if (config.completeAction > 0)
            {
                //处理Action
                Singleton<BuildingTaskActionController>.Instance.Excute(config.completeAction, (i) => { ShowGrandReward(); }, true);
            }
            else
            {
                ShowGrandReward();
            }
        });
    }

    /// <summary>
    /// Shows the layer reward after leaving. IsQuitting on the room control is cleared on every
    /// path: no reward, no config, or when the popup hides, whose handler is added before the show.
    /// </summary>
    private void ShowGrandReward()
    {
        int reward = hme.dinnerParty.GetLayerReward(activeId);
        if (reward <= 0)
        {
            //展示完毕标记
            DinnerPartyRoomControl.Instance.IsQuitting = false;
            return;
        }

        RewardConfig gReward = RewardConfig.get(reward);
        if (gReward == null)
        {
            DinnerPartyRoomControl.Instance.IsQuitting = false;
            return;
        }

        HGameUI.awesomeItem.addHideOverCall(() =>
        {
            //展示完毕标记
            DinnerPartyRoomControl.Instance.IsQuitting = false;
        });
        HGameUI.awesomeItem.show(gReward.getShowItems());
    }

    /// <summary>
    /// Locks the screen for a task sequence. It sets the flag the button handlers check, resets the
    /// NPC, and hides the rotate buttons, tabs, gift, help and shop buttons. The tab row is scaled
    /// to zero rather than deactivated.
    /// </summary>
    private void InTask()
    {
        _isInTask = true;
        ResetModel();
        _model.btnLeft.setActive(false);
        _model.btnRight.setActive(false);
        _model.togglePage.transform.localScale = Vector3.zero;
        activityGiftShowTool.HideBtnGiftShow();
        _model.btnGift.setActive(false);
        _model.btnHelp.setActive(false);
        _model.debrisExchangeShopBtn.setActive(false);
        _model.btnActivityShop.setActive(false);
    }

    /// <summary>
    /// The flag clears before the transform check, so the handlers work again even if the UI is
    /// gone. The rotate buttons return only on tab 0, and the shop buttons come back only through
    /// their own checks.
    /// </summary>
    private void OutTask()
    {
        _isInTask = false;

        if (_model.transform == null)
            return;

        if (_currentTab == 0)
        {
            _model.btnLeft.setActive(true);
            _model.btnRight.setActive(true);
        }

        _model.togglePage.setActive(true);
        _model.togglePage.transform.localScale = Vector3.one;
        activityGiftShowTool.RefreshGift();
        _model.btnGift.setActive(true);
        _model.btnHelp.setActive(true);
        HDebrisExchangeShopUI.CheckShopButton(activeId, _model.debrisExchangeShopBtn);
        HActivityShopUI.CheckShopButton(activeId, _model.btnActivityShop);
    }

    /// <summary>
    /// Scans action steps 1 to 99 until one is missing. It keeps the first parameter row of the
    /// last makeup step that has more than two values, joined by underscores, so {3, 12, 7} becomes
    /// 3_12_7. The result is saved locally only when something was found.
    /// </summary>
    void saveMakeupParams(int actionId)
    {
        string saveInfo = string.Empty;

        for (int i = 1; i < 100; i++)
        {
            GBuildingTaskActionConfig config = GBuildingTaskActionConfig.getG(actionId, i);
            if (config == null)
                break;

            if (config.actionType == BuildingTaskAction.MakeUpAction && config.actionParams.Length > 0 &&
                config.actionParams[0].Length > 2)
            {
                saveInfo = string.Empty;

                for (int j = 0; j < config.actionParams[0].Length; j++)
                {
                    saveInfo += config.actionParams[0][j];
                    if (j < config.actionParams[0].Length - 1)
                    {
                        saveInfo += "_";
                    }
                }
            }
        }

        if (!saveInfo.isEmpty())
        {
            hme.hsystem.saveKeepStringOffLine(ConstData.MAKEUP_PARAM, saveInfo);
        }
    }

    /// <summary>
    /// Loads a clip and plays it. A missing asset, a wrong asset type or a thrown exception all
    /// call the callback, so the finishing flow still goes on.
    /// </summary>
    private void LoadVideo(string videoPath, Action callback)
    {
        try
        {
            LoadControl.loadOne(videoPath, () =>
            {
                object asset = LoadControl.getResource(videoPath);
                if (asset != null)
                {
                    var videoClip = asset as UnityEngine.Video.VideoClip;
                    if (videoClip != null)
                        PlayVideo(videoClip, callback);
                    else
                    {
                        callback?.Invoke();
                    }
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
    /// Fits the video to the base aspect ratio inside the real screen, draws it into a new
    /// RenderTexture and plays it. Music is paused once the clip is prepared when music is on. At
    /// the end, PlayerOver stops the player and restores the music before the callback runs.
    /// </summary>
    private void PlayVideo(UnityEngine.Video.VideoClip video, Action callback)
    {
        try
        {
            _videoPlayer = _model.videoplay.transform.GetComponent<UnityEngine.Video.VideoPlayer>();
            var rawImage = _model.videotex.transform.GetComponent<RawImage>();

            float scaleInGame = ConstData.BASE_WIDTH / ConstData.BASE_HEIGHT;
            int editorWidth = BaseSetting.Real_Width;
            int editorHeight = BaseSetting.Real_Height;
            // The side that is too long is cut down. If the base ratio were 0.5625 and the screen
            // 1080x2400, the width stays 1080 and the height becomes 1920.
            if ((editorWidth / (float)editorHeight) >= scaleInGame)
            {
                editorWidth = (int) (editorHeight * scaleInGame);
            }
            else
            {
                editorHeight = (int)(editorWidth / scaleInGame);
            }
            _model.videotex.transform.sizeDelta = new Vector2(editorWidth, editorHeight);

            RenderTexture renderTexture = new RenderTexture(editorWidth, editorHeight, 0, RenderTextureFormat.ARGB32);
            _videoPlayer.targetTexture = renderTexture;
            rawImage.texture = renderTexture;

            if (video == null)
            {
                Debug.Log("没有加载到视频");
                callback?.Invoke();
                return;
            }

            _videoPlayer.clip = video;
            _videoPlayer.playbackSpeed = 1f;

            if (MainC.audio.musicSwitch)
            { 
                // Video audio goes to the player's AudioSource only when music is on.
                _videoPlayer.SetTargetAudioSource(0, _videoPlayer.GetComponent<AudioSource>());
            }

            _videoPlayer.prepareCompleted += source =>
            {
                if (MainC.audio.musicSwitch)
                {
                    GMainC.audio.pauseMusic(true, false);
                }
            };
            
            _model.video.setActive(true);
            _videoPlayer.gameObject.SetActive(true);
            _videoPlayer.Play();
            _videoPlayer.loopPointReached += source =>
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

    /// <summary>
    /// Stops and drops the player, then resumes music if it is on.
    /// </summary>
    private void PlayerOver()
    {
        if (_videoPlayer != null)
        {
            _videoPlayer.Stop();
            _videoPlayer = null;
        }

        if (MainC.audio.musicSwitch)
        {
            GMainC.audio.pauseMusic(false, false);
        }
    }

    /// <summary>
    /// Escape never closes this screen; leaving goes through the room's quit.
    /// </summary>
    public override bool escHide()
    {
        return false;
    }

    /// <summary>
    /// Undoes per-visit state: gift timers, the tab tool, the skin-combine callback and single
    /// touch. It also hides the fragment exchange shop if it is open.
    /// </summary>
    protected override void onExit()
    {
        base.onExit();
        
        activityGiftShowTool.ClearGiftTime();
        _uiTabLogicTool.hide();
        Singleton<NpcSkinManager>.Instance.ClearCombineCallback();
        
        Input.multiTouchEnabled = true;
        if (HGameUI.debrisExchangeShop.isShow)
        {
            //碎片兑换活动商店
            HGameUI.debrisExchangeShop.hide();
        }
    }


    /// <summary>
    /// Player reference taken when the UI object is built; every data access here goes through it.
    /// </summary>
    public HPlayer hme = HGameC.player;

    private void OnEvtRefreshOperationActivity(object obj)
    {
        activityGiftShowTool.RefreshGift();
    }

    private void OnEvtDaily()
    {
        activityGiftShowTool.RefreshGift();
    }

    private void OnActivityPackOpen()
    {
        activityGiftShowTool.RefreshGift();
    }
    
    /// <summary>
    /// Runs after the tasks are loaded on entry. On the first open it locks the UI and plays the
    /// enter action, then unlocks, loads the next task and may show the grand prize; the first-open
    /// mark is set as soon as the action starts. Other popup types show the prize at most once per
    /// day, or on the second-open check.
    /// </summary>
    void LoadGrandPrize()
    {
        int popupType = GetGrandRewardPopupType();
        bool inTask = false;
        if (hme.hactivity.CheckIsFirstOpen(ActivityId))
        {
            HideTasks();
            InTask();
            inTask = true;
            Singleton<BuildingTaskActionController>.Instance.Excute(MainConfig.enterAction,
                (i) =>
                {
                    OutTask();
                    LoadNextTask();

                    if (popupType == ActivityGrandPopupType.FirstOpen ||
                        popupType == ActivityGrandPopupType.FirstOpen_ThirdOpen)
                    {
                        HGameUI.activityGrandRewardShow.setHideOverCall(() =>
                        {
                            // 当大奖弹窗存在且是本次打开并弹窗的第一个弹窗，那在大奖弹窗关闭后再检查商城与兑换接口
                            HDebrisExchangeShopUI.CheckShopButton(activeId, _model.debrisExchangeShopBtn, true, () => HActivityShopUI.CheckShopButton(activeId, _model.btnActivityShop, true));
                        });
                        OnGrandClick();
                        // 为了保证当大奖弹窗存在且是本次打开并弹窗的第一个弹窗，依然需要标记“是否为本次打开”
                        hme.hactivity.SetIsOpen(ActivityId, hme.getTimeMillis());
                    }
                    else
                    {
                        HDebrisExchangeShopUI.CheckShopButton(activeId, _model.debrisExchangeShopBtn, true, () => HActivityShopUI.CheckShopButton(activeId, _model.btnActivityShop, true));
                    }
                }, true);
            hme.hactivity.SetIsFirstOpen(ActivityId);
        }
        else if (popupType == ActivityGrandPopupType.FirstOpen_ThirdOpen ||
                 popupType == ActivityGrandPopupType.SecondOpen_LastLoginExpired)
        {
            //自第二天起当天打开活动，活动内仅展示一次大奖
            if (hme.hactivity.GetIsOpenInSameDay(ActivityId) == false)
            {
                //先设置打开状态避免重复刷新的时候反复弹窗
                OnGrandClick();
                hme.hactivity.SetIsOpen(ActivityId, hme.getTimeMillis());
            }
        }
        else if (popupType == ActivityGrandPopupType.ThirdOpen)
        {
            //第三次打开活动（某些条件下 可能是自第三天开始）
            //第三次打开时，活动内仅展示一次大奖
            //该处实际上代表第几次打开活动将展示大奖，但打开活动与展示大奖的时间可能并不统一
            //大奖的第几次与打开活动的第几次是两个内容
            if (hme.hactivity.CheckIsSecondOpen(ActivityId))
            {
                //先设置打开状态避免重复刷新的时候反复弹窗
                OnGrandClick();
                hme.hactivity.SetIsSecondOpen(ActivityId);
            }
        }
        
        // 未弹窗的情况依然接口检查
        if (inTask == false)
        {
            // inTask is true only on the first-open branch, whose callback already runs these shop
            // checks.
            HDebrisExchangeShopUI.CheckShopButton(activeId, _model.debrisExchangeShopBtn, true, () => HActivityShopUI.CheckShopButton(activeId, _model.btnActivityShop, true));
        }
    }

    /// <summary>
    /// Returns 0 when there is no grand-reward config for activeId.
    /// </summary>
    private int GetGrandRewardPopupType()
    {
        var data = GActivityGrandRewardConfig.getG(activeId);
        return data?.popupType ?? 0;
    }

    /// <summary>
    /// Shows the reward of the highest score threshold for the player's level. Blocked during a
    /// task.
    /// </summary>
    void OnGrandClick()
    {
        if (_isInTask)
            return;
        IntObjectMap<SectionTool<int>> sectionToolMap = GDinnerPartyMainConfig.sectionToolDic.get(activeId);
        SList<int> scoreList = GDinnerPartyMainConfig.needScoreDic.get(activeId);
        int biggestScore = scoreList.get(scoreList.size() - 1);
        int reward = sectionToolMap.get(biggestScore).get(hme.hrole.getHPartData().levelLevel);

        HGameUI.activityGrandRewardShow.RewardShow(activeId, reward);
    }

    /// <summary>
    /// Runs when the player is short of currency. It goes to the main level if the activity has
    /// level drops, else opens the activity shop if there is one, else shows a tip.
    /// </summary>
    void CurrencyTip()
    {
        if (GLevelDropItemConfig.getG(activeId) != null)
        {
            hme.hrole.enterMainLevel();
        }
        else if (HActivityShopUI.HasActivityShop(activeId)) //1.36更新如果有活动商店跳活动商店， 没有则保持原样
        {
            HActivityShopUI.ClickShopButton(activeId);
        }
        else
        {
            HGameUI.getTips().showText(GTextEnum.Drop_not_enought_activity);
        }
    }
}
