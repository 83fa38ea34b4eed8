/*
 * Runs the adventure overlay drawn over the outer game UI. It loads the adventure prefab under the
 * parent model's adv node and wires its buttons once. On each entry it resets the panels and
 * rebuilds the task list, phase bar, score slider and energy package icon from the player's saved
 * adventure data. Between full refreshes, the cached fields _curScore, _curPhaseScore and
 * _curPhaseIndex carry the running totals, so the positive-delta refresh calls add onto what the
 * last full refresh computed. The usual order is EnterAdventure, then AdventureMoveInner, then
 * TryDailyOpenEnergyPackage. That method either queues the daily package popup, whose hide
 * callback runs EnterAdventureFinish, or calls EnterAdventureFinish directly. Most public members
 * use _model directly, so they expect EnterAdventure's load to have finished.
 */
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using FenvoVan.Analysis;
using GamePlus.Analysis;
using ShineEngine;
using src.game.view.tool;
using System;
using FenvoVan;
using Spine;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;
using Button = UnityEngine.UI.Button;
using Image = UnityEngine.UI.Image;
using Object = UnityEngine.Object;
using Vector2 = UnityEngine.Vector2;

public class HGameOuterAdventure
{
    /// <summary>
    /// Reads HGameC.player on every access, so it always follows the current player object rather
    /// than a copy taken at construction.
    /// </summary>
    private HPlayer hme => HGameC.player;
    private readonly HGameOuterUI _parentUi;
    private readonly UIModel_gameOuterUI _parentModel;
    /// <summary>
    /// Null until the prefab load finishes. LoadModel also treats a model whose transform has been
    /// destroyed as missing and loads it again.
    /// </summary>
    private UIElement_adventure _model;
    /// <summary>
    /// Rebuilt from scratch by RefreshTaskList. Its positions match the scroll view's data indexes,
    /// which ShowCollectItem relies on when it maps a grid back to a task.
    /// </summary>
    private SList<AdventureTaskBean> _taskList;
    private const float FlyItemDuration = 0.5f;
    /// <summary>
    /// With this many tasks or fewer, CheckTaskScroll locks scrolling and hides the list
    /// background. For example, 4 tasks lock the list and 5 unlock it.
    /// </summary>
    private const int ScrollNum = 4;
    private int _grandRewardId;
    /// <summary>
    /// Stays true while a daily package popup is queued, so TryDailyOpenEnergyPackage won't queue a
    /// second one and manual package clicks are ignored. EnterAdventure resets it, and so does the
    /// switch action's condition delegate.
    /// </summary>
    private bool _isTryingOpenPackage;
    /// <summary>
    /// Assigned only when the function id maps to an activity. For other functions it keeps the
    /// value from the previous entry, and EnterAdventureFinish reads it.
    /// </summary>
    private bool _isFirstOpen;
    /// <summary>
    /// Set by Init once the model exists. RefreshPackage, OnActivityPackOpen and OnBuyResult check
    /// it so that they do nothing before the first load.
    /// </summary>
    public bool IsReady;

    private readonly int[] _packageActivityId = { 450, 451, 452 };
    
    /// <summary>
    /// Only stores the parent UI and model. The adventure prefab itself is loaded lazily on the
    /// first EnterAdventure.
    /// </summary>
    public HGameOuterAdventure(HGameOuterUI ui, UIModel_gameOuterUI model)
    {
        _parentUi = ui;
        _parentModel = model;
    }

    public void Dispose()
    {
    }

    /// <summary>
    /// If the model already exists, the callback runs at once and Init is not repeated, so button
    /// handlers are wired once per model instance. Otherwise the asset is loaded asynchronously,
    /// the model is built and attached, and Init invokes the callback.
    /// </summary>
    private void LoadModel(Action callback = null)
    {
        // Checking the transform as well as the wrapper catches a model whose GameObject Unity has
        // destroyed while the wrapper object remained.
        if (_model == null || _model.transform == null)
        {
            string url = "activityRes/adventureRes/adventure.prefab";
            LoadControl.loadOne(url, () =>
            {
                GameObject gameObject = LoadControl.getAsset(url);
                _model = new UIElement_adventure();
                _model.init(gameObject);
                // Parenting under the adv node places the overlay inside the parent UI. The resets
                // that follow clear any position, offsets, scale or rotation left from the prefab.
                _model.transform.SetParent(_parentModel.adv.transform);
                _model.transform.anchoredPosition3D = Vector3.zero;
                // Zero offsets make the rect exactly match its anchors, so a stretch-anchored
                // prefab fills the adv node.
                _model.transform.offsetMin = Vector2.zero;
                _model.transform.offsetMax = Vector2.zero;
                _model.transform.localScale = Vector3.one;
                _model.transform.rotation = Quaternion.Euler(0, 0, 0);
                // The loader entry is released as soon as the model has been built from the asset.
                LoadControl.unloadOne(url);
                // Init runs only on this first-load path. That is where IsReady becomes true and
                // where the caller's callback is finally invoked.
                Init(callback);
            });
        }
        else callback?.Invoke();
    }

    private void Init(Action callback = null)
    {
        IsReady = true;
        _model.adv_btnEnergy.click = OpenEnergyShop;
        _model.adv_btnBack.click = QuitAdventure;
        _model.adv_btnScore.click = OnAdventureScoreClick;
        _model.adv_imgScoreBg.click = OnAdventureScoreBgClick;
        // The grand prize image and the phase panel share one handler, so tapping either opens the
        // grand prize panel.
        _model.adv_grandPrize.click = OnAdventureGrandClick;
        _model.adv_phase.click = OnAdventureGrandClick;
        _model.adv_btnGrandShowClose.click = OnAdventureGrandCloseClick;
        _model.energyPackage.click = OnAdventureEnergyPackageClick;
        
        _model.Button_energyTask.click = OnAdventureEnergyTaskClick;
        _model.Button_searchBox.click = OnAdventureSearchBoxClick;
        // The scroll view calls TaskScrollDataAction for each grid it fills, passing an
        // AdventureTaskBean from _taskList.
        _model.adv_scrollTask.setDataAction(TaskScrollDataAction);
        
        _parentUi.AdventureMoveCtrl();
        
        // The callback runs before the debris shop handler below is assigned. Both steps are
        // synchronous, so the handler is still in place before any click can arrive.
        callback?.Invoke();

        _model.debrisExchangeShopBtn.Button.click=()=>
        {
           // The adventure id is read at click time, so the shop always opens for whichever
           // adventure is current, not the one active at Init.
           var adventureId= Singleton<AdventureControl>.Instance.CurrentAdventureId;
           HDebrisExchangeShopUI.ClickShopButton(adventureId);
        };
    }

    /// <summary>
    /// Any touch closes the aim marker with its path dots and the task board if they are showing,
    /// so these popups disappear when the player taps elsewhere.
    /// </summary>
    public void OnTouch()
    {
        if (_model.adv_aim.gameObject.activeSelf) HideAdventurePreItemPath();
        if (_model.adv_task.gameObject.activeSelf) _model.adv_task.setActive(false);
    }

    public void EnterAdventure(int funcId, Action callback = null)
    {
        // First-open bookkeeping is done only when the function id maps to an activity id greater
        // than 0. On a first open, the open time and the first-open flag for activity 411 are
        // recorded right away.
        if (GActivityConfig.getIDByFunctionID(funcId) > 0)
        {
            _isFirstOpen = hme.hactivity.CheckIsFirstOpen(411);
            if (_isFirstOpen)
            {
                hme.hactivity.SetIsOpen(411, hme.getTimeMillis());
                hme.hactivity.SetIsFirstOpen(411);
            }
        }

        FbEventLog.Instance.Log_fb_event(10, "", "");
        HGameC.playerUtil.EnterFunction(funcId);
        // Everything that follows touches the model, so it runs inside the load callback. On the
        // first entry that is asynchronous; on later entries it runs immediately.
        LoadModel(() =>
        {
            GAdventureMainConfig advConfig = GAdventureMainConfig.getG(funcId);
            // The energy icon is the item bound to the adventure's currency, loaded into both the
            // header and the building cost bubble.
            GItemConfig energyXXIIItemConfig = GItemConfig.getG(CurrencyConfig.get(advConfig.currencyId).bindItemID);
            // Every transient panel is hidden on entry so that nothing left open on a previous
            // visit shows up again.
            _model.adv_task.setActive(false);
            _model.adv_buildingItem.setActive(false);
            _model.adv_imgPath.setActive(false);
            _model.adv_aim.setActive(false);
            _model.adv_imgEnergy.load(energyXXIIItemConfig.icon);
            _model.adv_scoreChild.setActive(false);
            // 0 marks the score panel as collapsed, which matches hiding adv_scoreChild just
            // above. OnAdventureScoreClick will then expand it.
            _scoreChildStatus = 0;
            _model.adv_imgScoreBg.setActive(false);
            _model.adv_ScoreBoxGift.setActive(false);
            _model.adv_PhaseReward.setActive(false);
            _model.adv_ScoreBoxGiftMask.setActive(false);
            _model.adv_GrandShowWindow.setActive(false);
            _model.energyPackage.setActive(false);
            _model.adv_imgBuildingEnergy.load(energyXXIIItemConfig.icon);
            _model.adv_imgScoreIcon.load(advConfig.adventureScoreOuterIcon);
            _model.Effect_clear.setActive(false);
            _model.Effect_tail.setActive(false);

            // The search box shows only when autoFindUnlock is configured (> 0) and that task id
            // is in this function's completeTaskSet. For example, with autoFindUnlock 7, the
            // button appears only once task 7 is complete.
            bool showSearchBox = advConfig.autoFindUnlock > 0 &&
                                 hme.adventure.getHPartData().funcDataMap.contains(funcId) &&
                                 hme.adventure.getHPartData().funcDataMap.get(funcId).completeTaskSet
                                     .contains(advConfig.autoFindUnlock);
            _model.Button_searchBox.setActive(showSearchBox);
            RefreshEnergyPackRedPoint();
            RefreshEnergyTaskRedPoint();
            // x = 150 is the collapsed-panel position. ShowScoreChild slides the button to 700 and
            // HideScoreChild slides it back to 150.
            _model.Button_searchBox.transform.localPosition =
                new Vector3(150, _model.Button_searchBox.transform.localPosition.y);

            // The first item of the layer reward must be the currency checked by
            // isTargetCurrency(1). Its amount is shown with digit-group separators. Any other case
            // only logs an error and leaves the coin text unchanged.
            int rewardId = hme.adventure.GetLayerReward(advConfig);
            if (rewardId > 0)
            {
                _grandRewardId = rewardId;
                RewardConfig rewardConfig = RewardConfig.get(rewardId);

                // This reads items[0] directly, so the reward config is expected to have at least
                // one item.
                if (GItemConfig.getG(rewardConfig.items[0].key).isTargetCurrency(1))
                {
                    string rewardStr = Tripeaks.Framework.Utility.NumberUtil.AddNumberSeparator(rewardConfig.items[0].value);
                    _model.adv_txtCoin.setString(rewardStr);
                }
                else
                {
                    Ctrl.errorLog("@策划，忘记奖励第一个是金币的约定了吗, reward id " + rewardId);
                }
            }
            else
            {
                Ctrl.errorLog("@策划，没有配置探险副本大奖, reward id " + rewardId);
            }

            // Passing 0 to the phase and score refreshes forces a full recompute from saved data
            // instead of adding onto cached totals.
            HideAdventurePreItemPath();
            RefreshAdventurePhase(0);
            RefreshAdventureScore(0);
            RefreshTaskList();

            // The package icon is refreshed first. Then the pending-popup guard is cleared and the
            // saved bool 411023 is set, which allows TryDailyOpenEnergyPackage to consider one
            // popup for this entry.
            CheckEnergyPackage();
            _isTryingOpenPackage = false;
            HGameC.playerSave.setBool(411023, true);
            // Manual package clicks stay disabled until AdventureMoveInner runs
            // TryDailyOpenEnergyPackage, which sets this back to true.
            Singleton<AdventureControl>.Instance.IsCanClickPackage = false;
            HDebrisExchangeShopUI.CheckShopButton(Singleton<AdventureControl>.Instance.CurrentAdventureId, _model.debrisExchangeShopBtn);

            callback?.Invoke();
        });
    }
    #region 副本入口

    // 在 adv move 的出入关动画播完后，开始显示一些有的没的东西
    public void EnterAdventureFinish()
    {
        // On a first open, popup types 1 and 2 both show the grand prize. On later visits only
        // type 2 shows, and only if activity 411 has not been opened on the same day, in which
        // case the open time is stamped. Type 0 (no config) never shows it.
        int grandRewardType = GetGrandRewardPopupType();
        if (_isFirstOpen)
        {
            if (grandRewardType == 1 || grandRewardType == 2)
            {
                OnAdventureGrandClick();
            }
        }
        else
        {
            if (grandRewardType == 2 && !hme.hactivity.GetIsOpenInSameDay(411))
            {
                OnAdventureGrandClick();
                hme.hactivity.SetIsOpen(411, hme.getTimeMillis());
            }
        }
    }

    /// <summary>
    /// This unboxes obj as int, so it expects the guide id as a boxed int. Finishing guide 426031
    /// reruns the entry popups that may have been held back while the guide ran.
    /// </summary>
    public void OnGuideComplete(object obj)
    {
        if ((int) obj == 426031) EnterAdventureFinish();
    }

    /// <summary>
    /// Called when the move-in finishes. It starts the daily package check, which leads to
    /// EnterAdventureFinish either directly or when the package popup closes.
    /// </summary>
    public void AdventureMoveInner()
    {
        TryDailyOpenEnergyPackage();
    }


    /// <summary>
    /// The quit is queued on the adventure pipeline, so it runs after actions already queued there.
    /// If a building task action is playing at that moment, the quit does nothing.
    /// </summary>
    private void QuitAdventure()
    {
        Singleton<AdventureControl>.Instance.Pipeline.AddCallbackAction(() =>
        {
            if (!Singleton<BuildingTaskActionController>.Instance.isInTaskAction)
            {
                Singleton<AdventureControl>.Instance.QuitAdventure();
                if (HGameUI.debrisExchangeShop.isShow)
                {
                    // Panels opened from inside the adventure are closed together with it so that
                    // none stays over the outer UI.
                    HGameUI.debrisExchangeShop.hide();
                }
                if (HGameUI.grandPrize.isShow)
                    HGameUI.grandPrize.hide();
            }
        },()=>true);
    }
    

    public void OnExit()
    {
        // With -1, RefreshEnergyPackageTime stops counting down a package after the player leaves.
        _currentPackage = -1;
    }

    private int GetGrandRewardPopupType()
    {
        var activityGrandRewardConfig =
            GActivityGrandRewardConfig.getG(Singleton<AdventureControl>.Instance.CurrentAdventureId);
        // With no grand reward config, 0 is returned, and EnterAdventureFinish shows no popup.
        if (activityGrandRewardConfig != null) return activityGrandRewardConfig.popupType;
        return 0;
    }

    /// <summary>
    /// The parent move control is paused while the grand prize panel is open and resumed from its
    /// hide callback, so the two always come in pairs. Clicks outside an adventure are ignored.
    /// </summary>
    private void OnAdventureGrandClick()
    {
        if (!Singleton<AdventureControl>.Instance.IsInAdventure) return;
        HGameUI.gameOuter.MoveCtrlPause(true);
        HGameUI.grandPrize.setHideOverCall(() =>
        {
            HGameUI.gameOuter.MoveCtrlPause(false);
        });
        HGameUI.grandPrize.show();
    }

    private void OnAdventureGrandCloseClick()
    {
        _model.adv_GrandShowWindow.setActive(false);
    }

    #endregion

    #region 任务

    /// <summary>
    /// The list is replaced on every call. If there is no current data, it returns before
    /// setDataList, so the scroll keeps whatever it showed before.
    /// </summary>
    public void RefreshTaskList()
    {
        _taskList = new SList<AdventureTaskBean>();

        AdventureFunOneData data = Singleton<AdventureControl>.Instance.CurrentData;
        if (data == null)
        {
            return;
        }

        IntList acceptTaskList = data.acceptTaskList;
        IntIntMap adventureItemMap = data.adventureItemMap;

        // Only the first aim of each accepted task is read. Tasks whose config is missing, whose
        // aim array is empty or whose aim type is not 1, 2 or 3 produce no entry.
        foreach (int taskId in acceptTaskList)
        {
            GAdventureTaskConfig taskConfig = GAdventureTaskConfig.getG(taskId);
            if (taskConfig == null)
            {
                Ctrl.errorLog("探险副本任务不存在 id:" + taskId);
                continue;
            }

            var aims = taskConfig.aim;
            if (aims.Length < 1) continue;

            var aim = aims[0];
            if (aim.Length < 1) continue;

            switch (aim[0])
            {
                // 收集道具
                case 2:
                {
                    // A collect aim must have the form {2, itemId, count}. Any other length leaves
                    // the switch without adding the task.
                    if (aim.Length != 3) break;
                    int itemId = aim[1];
                    int itemNum = aim[2];

                    // Progress comes from adventureItemMap, and an item never collected counts as
                    // 0. For example, aim {2, 5001, 10} with 5001 → 4 in the map gives a 4/10
                    // entry.
                    int current = 0;
                    if (adventureItemMap.contains(itemId))
                    {
                        current = adventureItemMap.get(itemId);
                    }

                    AdventureTaskBean taskBean = new AdventureTaskBean(taskConfig, current, itemNum);
                    _taskList.add(taskBean);
                }
                    break;
                // 清除障碍物
                case 1:
                // 达到探险值
                case 3:
                {
                    // Aim types 1 and 3 carry no count, so this constructor sets Current and Aim
                    // to -1, and the progress widgets are hidden for them.
                    AdventureTaskBean taskBean = new AdventureTaskBean(taskConfig);
                    _taskList.add(taskBean);
                }
                    break;
            }
        }

        _model.adv_scrollTask.setDataList(_taskList);
        // The scroll lock depends on the new list length, so it is checked after the data is set.
        CheckTaskScroll();
    }

    /// <summary>
    /// Grids are reused, so every visible field, including the click handler, is set again for each
    /// bean. Only beans with Aim &gt; 0 show count text and a progress bar.
    /// </summary>
    private void TaskScrollDataAction(UIElement_adventureTaskItem element, object data)
    {
        AdventureTaskBean taskBean = (AdventureTaskBean) data;
        if (taskBean == null) return;

        element.Button.click = () => OnClickTaskIcon(taskBean, element);

        element.Image_icon.setActive(true);
        element.Image_icon.load(taskBean.TaskConfig.icon);

        if (taskBean.Aim > 0)
        {
            // The clamp writes back into the bean, so the task board opened from this grid shows
            // the clamped value too.
            if (taskBean.Current > taskBean.Aim)
                taskBean.Current = taskBean.Aim; //  暂时处理

            element.Text.setActive(true);
            element.Image_text_bg.setActive(true);
            string text = string.Format("{0}/{1}", taskBean.Current, taskBean.Aim);
            element.Text.setString(text);
            element.progress.setActive(true);
            var maxWidth = element.progress_slider_Img.transform.sizeDelta.x;
            // The bar width is Current / Aim of the full background width. For example, 4/10 on a
            // 200-wide background gives a width of 80.
            float width = taskBean.Current * maxWidth / taskBean.Aim;
            element.progress_slider.transform.sizeDelta =
                new Vector2(width, element.progress_slider.transform.sizeDelta.y);
        }
        else
        {
            element.Text.setActive(false);
            element.progress.setActive(false);
            element.Image_text_bg.setActive(false);
        }



        // The red dot and phase badge of a task item are always hidden here.
        element.red.setActive(false);
        element.Image_phase.setActive(false);
    }

    private void CheckTaskScroll()
    {
        bool isLock = _taskList.length() <= ScrollNum;
        LockTaskScroll(isLock);
    }

    private void LockTaskScroll(bool isLock)
    {
        _model.adv_scrollTask.scrollView.lockScroll = isLock;
        _model.adv_bgTaskList.setActive(!isLock);
    }

    private void OnClickTaskIcon(AdventureTaskBean data, UIElement_adventureTaskItem element)
    {
        // Offline taps do nothing. Online taps play a sound, open the task board and focus the
        // camera on the task's building.
        if (!hme.hsystem.checkOnline()) return;
        GMainC.audio.playSoundByID(152);
        //点击之后，播放音乐
        ShowAdventureTaskBoard(element, data.TaskConfig, data.Current, data.Aim);
        Singleton<AdventureControl>.Instance.FocusTaskBuildingItem(data.TaskConfig);
    }

    /// <summary>
    /// Visible grids are searched for the first collect task whose item id matches. The collected
    /// object flies to that grid's progress bar, or to the scroll view when no visible grid
    /// matches, for example when the task is scrolled out of view.
    /// </summary>
    public void ShowCollectItem(GameObject obj, int itemId)
    {
        for (int i = 0; i < _model.adv_scrollTask.gridSize; i++)
        {
            // A grid's data index can fall outside _taskList after the list shrinks or when the
            // grid is empty, so out-of-range indexes are skipped.
            var gridDataIndex = _model.adv_scrollTask.getGridDataIndex(i);
            UIElement_adventureTaskItem element = _model.adv_scrollTask.getGrid(i);

            if (_taskList == null) continue;

            if (gridDataIndex < 0 || gridDataIndex >= _taskList.Count) continue;

            var aims = _taskList[gridDataIndex].TaskConfig.aim;
            if (aims.Length == 0) continue;
            if (aims[0].Length == 0) continue;
            // The same {2, itemId, count} shape that RefreshTaskList accepts is required before
            // the item id is compared.
            if (aims[0][0] != 2 || aims[0].Length != 3) continue;

            if (aims[0][1] != itemId) continue;
            FlyCollectItem(element, obj);
            return;
        }

        FlyCollectItem(null, obj);
    }

    private void FlyCollectItem(UIElement_adventureTaskItem element, GameObject obj)
    {
        var p = element != null
            ? element.progress.transform.position
            : _model.adv_scrollTask.transform.position;
        // Reparenting to the overlay keeps the flying object drawn over the UI. DOMove then tweens
        // its world position, and the object is destroyed when it arrives, so the caller hands
        // over ownership.
        obj.transform.SetParent(_model.transform);
        obj.transform.DOMove(p, FlyItemDuration)
            .SetEase(Ease.InQuart)
            .OnComplete(() => { Object.Destroy(obj); });
    }

    #endregion

    #region 副本货币

    public void RefreshCurrency()
    {
        // The adventure currency balance is shortened by SimplifyNumberLength with a length
        // argument of 3.
        var u = Tripeaks.Framework.Utility.NumberUtil.SimplifyNumberLength(
            hme.hrole.getCurrency(Singleton<AdventureControl>.Instance.CurrentAdventureMainConfig.currencyId), 3);
        _model.adv_txtEnergy.setString(u);
    }

    #endregion

    #region 副本倒计时

    /// <summary>
    /// A running function event supplies the end time. Otherwise it comes from the activity
    /// config's next end time. With neither, or once the time runs out, a timeout tip shows and the
    /// adventure quits unless a building task action is playing. In that case it simply retries on
    /// a later call.
    /// </summary>
    public void RefreshAdventureTime()
    {
        if (Singleton<AdventureControl>.Instance.CurrentAdventureMainConfig == null) return;
        int funcId = Singleton<AdventureControl>.Instance.CurrentAdventureMainConfig.id;
        long endTime;
        if (hme.funEventGroup.isEventOpen(funcId))
        {
            endTime = hme.funEventGroup.getEventEndTime(funcId);
        }
        else
        {
            var config = GActivityConfig.getG(GActivityConfig.getIDByFunctionID(funcId));
            if (config == null)
            {
                if (!Singleton<BuildingTaskActionController>.Instance.isInTaskAction)
                {
                    HGameUI.getTips().showText(GTextEnum.Adventure_timeout);

                    QuitAdventure();
                }

                // This return also skips RefreshEnergyPackageTime, so the package countdown pauses
                // along with the adventure countdown.
                return;
            }

            endTime = config.endTimeT.getNextTime();
        }

        long timeRemaining = endTime - HGameC.player.getTimeMillis();
        string time = "00:00:00";
        // The displayed time stays 00:00:00 at or below zero, even while the quit is deferred.
        if (timeRemaining <= 0)
        {
            if (!Singleton<BuildingTaskActionController>.Instance.isInTaskAction)
            {
                HGameUI.getTips().showText(GTextEnum.Adventure_timeout);

                QuitAdventure();
            }
        }
        else
            time = TimeUtils.getDayOrTimeStringByMillis2(timeRemaining);

        _model.adv_txtTime.setString(time);
        // The package countdown is updated whenever the adventure countdown is, so both tick at
        // the same rate.
        RefreshEnergyPackageTime();
    }

    #endregion

    #region 副本进度

    private void OpenEnergyShop()
    {
        // The click timer is restarted even when a task action then blocks opening the store, so a
        // blocked tap still starts the throttle window.
        if (!Singleton<AdventureControl>.Instance.ClickTimePassData.isOver()) return;
        Singleton<AdventureControl>.Instance.ClickTimePassData.reStart();
        if (Singleton<BuildingTaskActionController>.Instance.isInTaskAction) return;
        HGameUI.adventureEnergyStore.Open(false,1);
    }

    /// <summary>
    /// Shows the cost bubble over an item the player is about to clear. Nothing happens while a
    /// task action plays or the pipeline is running. Items with a BuildAdventureComponent show
    /// their own popup instead.
    /// </summary>
    public void ShowAdventureBuildingHint(AdventureItemEntity entity, int cost)
    {
        if (Singleton<BuildingTaskActionController>.Instance.isInTaskAction) return;
        if (Singleton<AdventureControl>.Instance.Pipeline.IsRunning) return;

        GameC.guide.triggerEvent(1163);
        BuildAdventureComponent bCom = entity.GetComponent<BuildAdventureComponent>();
        if (bCom != null)
        {
            bCom.SetPopItemActive();
            return;
        }

        entity.ShowHighLight();

        HGameUI.sceneTips.HideAllAdventurePop();
        ShowBuildingItemHint();
        _model.adv_txtBuildingEnergy.setText(string.Format("{0}", cost));
        DoTweenRotation doTween = _model.adv_buildingItem.transform.GetComponent<DoTweenRotation>();
        // If the player can afford the cost, the text is drawn in the brown (163, 69, 32) and the
        // rotation tween runs. Otherwise the text is red, and the bubble is straightened and kept
        // still.
        if (hme.role.hasCurrency(Singleton<AdventureControl>.Instance.CurrentAdventureMainConfig.currencyId, cost))
        {
            _model.adv_txtBuildingEnergy.text.color = new Color(163, 69, 32, 255) / 255;
            if (doTween != null) doTween.enabled = true;
        }
        else
        {
            _model.adv_txtBuildingEnergy.text.color = Color.red;
            _model.adv_buildingItem.transform.localRotation = Quaternion.identity;
            if (doTween != null) doTween.enabled = false;
        }

        GAdventureItemConfig config = GAdventureItemConfig.getG(entity.itemID);
        // The item's build type is a 1-based index into itemTypeIcon. For example, type 3 loads
        // itemTypeIcon[2] when the array has at least three entries.
        if (config.adventrueBuildItemType - 1 <
            Singleton<AdventureControl>.Instance.CurrentAdventureMainConfig.itemTypeIcon.Length)
        {
            string itemIcon = Singleton<AdventureControl>.Instance.CurrentAdventureMainConfig.itemTypeIcon[
                config.adventrueBuildItemType - 1];
            _model.adv_imgBuildingType.load(itemIcon);
        }


        // World position to screen through the scene camera, then screen to the overlay's local
        // space through the UI camera. The same conversion places the aim marker, the path dots
        // and the clear effect.
        Vector3 p = entity.Anchor.position;
        Vector2 screenPos = RectTransformUtility.WorldToScreenPoint(Singleton<CameraMoveControl>.Instance.mainCamera, p);
        Vector2 localPos;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(_model.transform, screenPos,
            ShineEngine.UIControl.getUICameraComponent(), out localPos);
        _model.adv_buildingItem.transform.localPosition = localPos;
        // Tapping the bubble background cancels the hint: it removes the highlight, hides the
        // bubble, aim and path dots, and restores the item popups.
        _model.adv_buildItemBg.click = () =>
        {
            entity.HideHighLight();
            HideBuildingItemHint();
            Singleton<AdventureControl>.Instance.AdventurePopItemShow();
            _model.adv_aim.setActive(false);
            HideAdventurePreItemPath();
        };

        // The first callback given to ClearBuildingItem hides the hint and path. The second one
        // breaks the pipeline and, inside a scene switch action, either opens the energy package
        // or enters the main level. The pipeline resumes when that popup closes, or when the level
        // panel closes while scene 2 is active.
        _model.adv_btnBuildingItem.click = () =>
        {
            Singleton<AdventureControl>.Instance.ClearBuildingItem(entity,
                HideBuildingItemHintPath,
                () =>
                {
                    // IsBreakingPipeline makes repeated triggers break the pipeline only once. It
                    // is cleared 1000 ms after the switch action starts.
                    if (Singleton<AdventureControl>.Instance.IsBreakingPipeline) return;
                    Singleton<AdventureControl>.Instance.IsBreakingPipeline = true;
                    Singleton<AdventureControl>.Instance.Pipeline.Break();
                    HGameC.player.hscene.addSwitchAction(() =>
                    {
                        TimeDriver.instance.setTimeOut(() =>
                        {
                            Singleton<AdventureControl>.Instance.IsBreakingPipeline = false;
                        }, 1000);
                        entity.HideHighLight();
                        if (TryNotEnoughOpenEnergyPackage())
                        {
                            HGameUI.activityGiftShow.setHideOverCall((() =>
                            {
                                Singleton<AdventureControl>.Instance.Pipeline.Resume();
                            }));
                        }
                        else
                        {
                            HGameC.player.hrole.enterMainLevel(null, () =>
                            {
                                HideBuildingItemHintPath();
                                HGameUI.enterLevel.setHideOverCall(() =>
                                {
                                    if (HGameC.scene.isSceneID(2))
                                        Singleton<AdventureControl>.Instance.Pipeline
                                            .Resume(); //如果出去了，pipeline其实不用阻塞住
                                });
                            });
                            HideAdventurePreItemPath();
                        }
                    }, () =>
                    {
                        return true;
                    }, false);
                });
        };
    }
    
    /// <summary>
    /// Shared hide path: bubble out, item popups back, aim and path dots removed.
    /// </summary>
    private void HideBuildingItemHintPath()
    {
        HideBuildingItemHint();
        Singleton<AdventureControl>.Instance.AdventurePopItemShow();
        _model.adv_aim.setActive(false);
        HideAdventurePreItemPath();
    }

    /// <summary>
    /// 1 means a show was last requested and 2 means a hide. The 100 ms delayed callbacks check it,
    /// so only the latest request acts. For example, a show followed by a hide within 100 ms leaves
    /// the bubble hidden.
    /// </summary>
    private int showState;

    private void ShowBuildingItemHint()
    {
        showState = 1;
        TimeDriver.instance.setTimeOut(() =>
        {
            if (showState != 1) return;
            GameObject _gameObject = _model.adv_buildingItem.gameObject;
            // A bubble that is already visible is not scaled in again, so moving between items
            // doesn't restart the pop.
            if (_gameObject.activeSelf) return;
            Transform _transform = _gameObject.transform;
            _gameObject.SetActive(true);
            _transform.localScale = Vector3.zero;
            _transform.DOScale(Vector3.one, 0.4f);
        }, 100);
    }

    private void HideBuildingItemHint()
    {
        showState = 2;
        TimeDriver.instance.setTimeOut(() =>
        {
            if (showState != 2) return;
            GameObject _gameObject = _model.adv_buildingItem.gameObject;
            if (!_gameObject.activeSelf) return;
            // The bubble is deactivated only after the 0.4 s shrink completes, so it animates out
            // instead of vanishing.
            _gameObject.transform.DOScale(Vector3.zero, 0.4f).OnComplete(() => _gameObject.SetActive(false));
        }, 100);
    }

    #endregion

    #region 提示气泡

    /// <summary>
    /// Path dots created by ShowAdventurePreItemPath. The next call and HideAdventurePreItemPath
    /// destroy them.
    /// </summary>
    private SList<GameObject> _adventurePathObject;
    /// <summary>
    /// A dot is placed roughly every 100 local units. The path takes 0.1 s per dot, capped at 1 s.
    /// </summary>
    private const float PathPointDistance = 100f;
    private const float PathPointMoveTime = 0.1f;
    private const float PathPointMoveTimeMax = 1f;

    /// <summary>
    /// Places the aim marker on the item's anchor in overlay space. Tapping its background clears
    /// the marker, the building hint and the path dots together.
    /// </summary>
    public void ShowAdventureAimHint(AdventureItemEntity entity)
    {
        if (Singleton<BuildingTaskActionController>.Instance.isInTaskAction) return;

        _model.adv_aim.setActive(true);
        Vector3 p = entity.Anchor.position;
        Vector2 screenPos = RectTransformUtility.WorldToScreenPoint(Singleton<CameraMoveControl>.Instance.mainCamera, p);
        Vector2 localPos;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(_model.transform, screenPos,
            ShineEngine.UIControl.getUICameraComponent(), out localPos);
        _model.adv_aim.transform.localPosition = localPos;
        _model.adv_bgAim.click = () =>
        {
            _model.adv_aim.setActive(false);
            HideBuildingItemHint();
            HideAdventurePreItemPath();
        };
    }

    /// <summary>
    /// The board sits at a fixed world offset (1.2, -2.3) from the tapped grid. Its go button
    /// closes it and focuses the task's building. Guide events 1161 and 1162 fire on opening the
    /// board and on pressing go.
    /// </summary>
    private void ShowAdventureTaskBoard(UIElement_adventureTaskItem element, GAdventureTaskConfig config, int current,
        int aim)
    {
        if (Singleton<BuildingTaskActionController>.Instance.isInTaskAction) return;

        _model.adv_task.setActive(true);
        _model.adv_task.transform.position = element.transform.position + new Vector3(1.2f, -2.3f, 0);
        _model.adv_txtTask.setString(config.describe);
        _model.adv_imgTask.load(config.icon);
        if (aim > 0)
        {
            _model.adv_txtTaskNum.setActive(true);
            _model.adv_txtTaskNum.setString(string.Format("{0}/{1}", current, aim));
        }
        else
            _model.adv_txtTaskNum.setActive(false);

        _model.adv_bgTaskBoard.setActive(false);
        _model.adv_bgTaskBoard.click = () => { _model.adv_task.setActive(false); };
        _model.adv_btnTask.click = () =>
        {
            GameC.guide.triggerEvent(1162);
            _model.adv_task.setActive(false);
            Singleton<AdventureControl>.Instance.FocusTaskBuildingItem(config);
        };
        GameC.guide.triggerEvent(1161);
    }

    /// <summary>
    /// 生成预建造的道具的移动路径
    /// </summary>
    /// <param name="start">起始位置</param>
    /// <param name="end">结束位置</param>
    public void ShowAdventurePreItemPath(Vector3 start, Vector3 end,Action callback=null)
    {
        // Dots from an earlier path are destroyed first, so only one path is ever on screen.
        if (_adventurePathObject != null)
            foreach (var obj in _adventurePathObject)
                Object.Destroy(obj);
        _adventurePathObject = new SList<GameObject>();
        //开始位置转为相对坐标
        Vector2 screenStartPos =
            RectTransformUtility.WorldToScreenPoint(Singleton<CameraMoveControl>.Instance.mainCamera, start);
        Vector2 localStartPos;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(_model.adv_aim.transform, screenStartPos,
            ShineEngine.UIControl.getUICameraComponent(), out localStartPos);
        //结束位置转为相对坐标
        Vector2 screenEndPos =
            RectTransformUtility.WorldToScreenPoint(Singleton<CameraMoveControl>.Instance.mainCamera, end);
        Vector2 localEndPos;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(_model.adv_aim.transform, screenEndPos,
            ShineEngine.UIControl.getUICameraComponent(), out localEndPos);
        //计算距离
        float distance = Vector3.Distance(localStartPos, localEndPos);
        //减少过近的移动距离
        if (distance < 200)
        {
            GGameC.touch.SetBuildingAndUITouchEnable(true);
            callback?.Invoke(); 
            return;
        }

        //生成几个点
        int count = (int) (distance / PathPointDistance);
        float moveTime = count * PathPointMoveTime;
        if (moveTime > PathPointMoveTimeMax) moveTime = PathPointMoveTimeMax;
        
        //移动相机，跟随建筑
        if (!Singleton<CameraMoveControl>.Instance.MoveToSceneTargetPositionAdventure(
            end, out Vector3 firstPosition, out Vector3 lastPosition, null,moveTime)) //当被移除之后，就直接吸过去吧
        {
            Singleton<CameraMoveControl>.Instance.MoveToSceneTargetPosition(end, null);
            GGameC.touch.SetBuildingAndUITouchEnable(true);
            callback?.Invoke();
            return;
        }

        Vector2 interval = localEndPos - localStartPos;
        Vector2 localPos = localStartPos;
        // count + 1 dots run from start to end inclusive and are revealed one by one. Dot i
        // appears after (moveTime / count) × i × 1000 + 1 ms; for count 4 and 0.4 s that is 1,
        // 101, 201, 301 and 401 ms. The null check covers dots destroyed before their timeout.
        for (int i = 0; i < count + 1; i++)
        {
            GameObject obj =
                Object.Instantiate(_model.adv_imgPath.gameObject, _model.adv_aim.transform, true);
            obj.transform.localPosition = localPos;
            obj.SetActive(false);
            _adventurePathObject.add(obj);
            TimeDriver.instance.setTimeOut(() =>
            {
                if (obj != null && obj.transform != null)
                {
                    obj.SetActive(true);
                }
            }, (int) ((moveTime / count) * i * 1000f) + 1);

            localPos += interval / count;
        }

        // The camera's first and last positions are converted to overlay space. The aim container
        // is then shifted by their difference over the same time, so the dots stay over the scene
        // while the camera pans.
        Vector2 screenFirst = RectTransformUtility.WorldToScreenPoint(
            Singleton<CameraMoveControl>.Instance.mainCamera,
            firstPosition);
        RectTransformUtility.ScreenPointToLocalPointInRectangle(_model.transform,
            screenFirst,
            ShineEngine.UIControl.getUICameraComponent(), out Vector2 localFirst);
        Vector2 screenLast = RectTransformUtility.WorldToScreenPoint(
            Singleton<CameraMoveControl>.Instance.mainCamera,
            lastPosition);
        RectTransformUtility.ScreenPointToLocalPointInRectangle(_model.transform,
            screenLast,
            ShineEngine.UIControl.getUICameraComponent(), out Vector2 localLast);
        _model.adv_aim.transform.DOLocalMove((Vector2) _model.adv_aim.transform.localPosition + localFirst - localLast,
                moveTime)
            .SetEase(Ease.Linear)
            .OnComplete(() =>
            {
                GGameC.touch.SetBuildingAndUITouchEnable(true);
                callback?.Invoke();
            });
    }

    /// <summary>
    /// The destroyed dots stay in the list, and the next ShowAdventurePreItemPath replaces it.
    /// </summary>
    public void HideAdventurePreItemPath()
    {
        if (_adventurePathObject != null)
            foreach (var obj in _adventurePathObject)
                Object.Destroy(obj);
        _model.adv_aim.setActive(false);
    }

    #endregion

    #region 体力商店

    /// <summary>
    /// Opens the energy store without the second argument that OpenEnergyShop passes.
    /// </summary>
    private void OnAdventureEnergyTaskClick()
    {
        HGameUI.adventureEnergyStore.Open(false);
    }

    #endregion

    #region 副本地块收集

    /// <summary>
    /// Full width of the phase bar. A ratio of 1 fills all 315 units.
    /// </summary>
    private const float PhaseSliderWidth = 315f;
    /// <summary>
    /// Running collected-score total from the last phase refresh. Positive deltas add to it without
    /// re-reading item configs.
    /// </summary>
    private int _curPhaseScore;
    /// <summary>
    /// Phase index found by the last full refresh. Positive-delta refreshes keep using it even if
    /// the score passes that phase's target.
    /// </summary>
    private int _curPhaseIndex;

    /// <summary>
    /// 刷新副本阶段东西
    /// </summary>
    /// <param name="delta"></param>
    public void RefreshAdventurePhase(int delta)
    {
        _model.adv_phase.setActive(false);
        _model.adv_phaseItemTips.setActive(false);

        AdventureFunOneData data = Singleton<AdventureControl>.Instance.CurrentData;
        if (data == null)
        {
            return;
        }

        GAdventureMainConfig functionConfig = Singleton<AdventureControl>.Instance.CurrentAdventureMainConfig;
        int[] phaseScore = functionConfig.phasedNeedScores;

        // 更新右边大奖
        _model.adv_imgGrand.load(functionConfig.grandPrizeImage);
        _model.adv_imgGrandPrize.load(functionConfig.grandPrizeIcon);
        _model.adv_txtGrandPhase.setString($"{phaseScore.Length}");
        _model.adv_txtGrandTitle.setString(GTextEnum.Adventure_prize);

        // The phase score, icon and reward arrays are read by the same index and must be the same
        // length.
        if (phaseScore.Length != functionConfig.phasedIcons.Length
            || functionConfig.phasedIcons.Length != functionConfig.phasedRewardIDs.Length)
        {
            Debug.LogError("阶段奖励数量不一致");
            _model.adv_phase.setActive(false);
            return;
        }

        if (delta <= 0)
        {
            // 刷新阶段
            int index = data.taskRewardIndexSet.isEmpty() ? 0 : data.taskRewardIndexSet.Max() + 1;
            string phaseIcon;
            if (index >= phaseScore.Length)
            {
                // All phases are done, so the last phase is shown full. For example, scores [100,
                // 250, 450] give a last segment of 200 and a bar of 200/200.
                int secIndex = phaseScore.Length - 1;
                int aimScore = phaseScore[secIndex] - (secIndex > 0 ? phaseScore[secIndex - 1] : 0);
                phaseIcon = functionConfig.phasedIcons[secIndex];
                if (secIndex < functionConfig.phasedShowItemIDs.Length && functionConfig.phasedShowItemIDs[secIndex] > 0)
                {
                    ShowPhaseItem(functionConfig.phasedShowItemIDs[secIndex]);
                }
                else
                {
                    _model.adv_btnPhaseBox.setActive(false);
                    _model.adv_imgPhaseBoxOpen.setActive(true);
                    _model.adv_itemPhaseBox.setActive(false);
                }

                RefreshAdventurePhaseScoreSlider(aimScore, aimScore, aimScore);
            }
            else
            {
                // 计算获得的积分
                int collectedScore = 0;
                IntSet collectedItemIds = data.collectionItemSet;
                foreach (int c in collectedItemIds)
                {
                    if (c <= 0) continue;
                    GAdventureItemConfig itemConfig = GAdventureItemConfig.getG(c);
                    if (itemConfig == null || itemConfig.clearScore <= 0) continue;
                    collectedScore += itemConfig.clearScore;
                }

                // The bar shows progress inside the current phase. For example, scores [100, 250,
                // 450] at index 1 with 180 collected display 80/150.
                int prev = index > 0 ? phaseScore[index - 1] : 0;
                int next = phaseScore[index];
                // 获取阶段的奖励可能是个物品，也可能是个将要打开的ui界面
                phaseIcon = functionConfig.phasedIcons[index];
                //从表里读物品图标和ID。
                int reward = functionConfig.phasedRewardIDs[index];
                // If a show item is configured, the item is displayed. Otherwise a closed box
                // opens the reward tips when tapped.
                if (index < functionConfig.phasedShowItemIDs.Length && functionConfig.phasedShowItemIDs[index] > 0)
                {
                    // 展示宝箱中的道具
                    ShowPhaseItem(functionConfig.phasedShowItemIDs[index]);
                }
                else
                {
                    _model.adv_btnPhaseBox.setActive(true);
                    _model.adv_imgPhaseBoxOpen.setActive(false);
                    _model.adv_itemPhaseBox.setActive(false);
                    // 普通副本
                    _model.adv_btnPhaseBox.click = () =>
                    {
                        SList<ItemData> items = RewardConfig.get(reward).getShowItems();
                        HGameUI.itemTips.showTips(_parentUi, items, _model.adv_btnPhaseBox.gameObject);
                    };
                }

                // Equal first and second arguments make the slider update instantly, without
                // animation.
                RefreshAdventurePhaseScoreSlider(collectedScore - prev, collectedScore - prev, next - prev);
                _curPhaseScore = collectedScore;
            }

            _model.adv_imgPhaseIcon.load(phaseIcon);
            _model.adv_txtPhase.setString(index < phaseScore.Length
                ? string.Format(GTextEnum.Adventure_stageNum, index + 1, phaseScore.Length)
                : GTextEnum.Text_finished);
            _curPhaseIndex = index;
        }
        else if (_curPhaseIndex < phaseScore.Length) // 收集东西
        {
            // 没到时间，也非完成状态，积分可以增加
            int prev = _curPhaseScore + delta;
            int next = _curPhaseIndex > 0 ? phaseScore[_curPhaseIndex - 1] : 0;
            int end = phaseScore[_curPhaseIndex];
            // 获取阶段的奖励可能是个物品，也可能是个将要打开的ui界面
            string phaseIcon = functionConfig.phasedIcons[_curPhaseIndex];
            int reward = functionConfig.phasedRewardIDs[_curPhaseIndex];
            // Unlike the full refresh, this branch always shows the box button and does not check
            // phasedShowItemIDs.
            _model.adv_btnPhaseBox.setActive(true);
            _model.adv_imgPhaseBoxOpen.setActive(false);
            _model.adv_btnPhaseBox.click = () =>
            {
                SList<ItemData> items = RewardConfig.get(reward).getShowItems();
                HGameUI.itemTips.showTips(_parentUi, items, _model.adv_btnPhaseBox.gameObject);
            };

            RefreshAdventurePhaseScoreSlider(_curPhaseScore - next, prev - next, end - next);
            _model.adv_imgPhaseIcon.load(phaseIcon);
            _model.adv_txtPhase.setString(_curPhaseIndex < phaseScore.Length
                ? string.Format(GTextEnum.Adventure_stageNum, _curPhaseIndex + 1, phaseScore.Length)
                : GTextEnum.Text_finished);
            _curPhaseScore = prev;
        }

        _model.adv_phase.setActive(true);
    }

    /// <summary>
    /// A new show tool is created on each call and stored in _phaseItemTool. ShowPhaseReward checks
    /// whether its model is active to choose between the item animation and the chest animation.
    /// </summary>
    private void ShowPhaseItem(int itemId)
    {
        _model.adv_btnPhaseBox.setActive(false);
        _model.adv_imgPhaseBoxOpen.setActive(false);
        _model.adv_itemPhaseBox.setActive(true);
        _phaseItemTool = new ItemCommonShowTool(_model.adv_itemPhaseBox, CommonTextPosition.UP, false, true, true);
        ItemData item = hme.hbag.createItem(itemId, 1);
        _phaseItemTool.itemData(item);
        _model.adv_itemPhaseBox.prop.click = () =>
        {
            _model.adv_phaseItemTips.setActive(true);
            _model.adv_phaseItemTipsBg.click = () => { _model.adv_phaseItemTips.setActive(false); };
            _model.adv_txtphaseItemTips.setString(BaseC.logic.replaceText(20, item.config.explain));
        };
    }

    ItemCommonShowTool _phaseItemTool;

    /// <summary>
    /// 刷新阶段进度
    /// </summary>
    /// <param name="prev">已经收集的分数</param>
    /// <param name="now">当前分数</param>
    /// <param name="next">下一个阶段需要的分数</param>
    private void RefreshAdventurePhaseScoreSlider(int prev, int now, int next)
    {
        if (prev == now)
        {
            _model.adv_txtPhaseSlider.setString(string.Format("{0}/{1}", now, next));
            Vector2 rectSize = _model.adv_sliderPhase.transform.sizeDelta;
            float ratio = Math.Min((now + 0.0f) / next, 1);
            _model.adv_sliderPhase.transform.sizeDelta = new Vector2(ratio * PhaseSliderWidth, rectSize.y);
            return;
        }

        DOTween.To(() => prev, value =>
        {
            _model.adv_txtPhaseSlider.setString(string.Format("{0}/{1}", value, next));
            Vector2 rectSize = _model.adv_sliderPhase.transform.sizeDelta;
            float ratio = Math.Min((value + 0.0f) / next, 1);
            _model.adv_sliderPhase.transform.sizeDelta = new Vector2(ratio * PhaseSliderWidth, rectSize.y);
        }, now, 0.5f);
    }

    /// <summary>
    /// With a phase show item visible, the effect starts at the box and the item copy grows into
    /// place. Otherwise a chest spine flies in from (200, 450) and plays its open animation. Both
    /// paths end by hiding the effect and mask and opening the reward panel.
    /// </summary>
    public void ShowPhaseReward(SList<ItemData> reward)
    {
        GMainC.audio.playSoundByID(155);
        _model.adv_PhaseReward.setActive(true);
        _model.adv_ScoreBoxGiftMask.setActive(true);
        _model.adv_effPhase.setActive(false);
        // The mask shown here blocks input until the animation hands over to the reward panel.
        if (_phaseItemTool?.getModel() != null && _phaseItemTool.getModel().gameObject.activeSelf)
        {
            //道具原地变大
            _model.adv_spinePhase.setActive(false);
            _model.adv_itemPhase.setActive(true);
            ItemCommonShowTool itemCommonShowTool =
                new ItemCommonShowTool(_model.adv_itemPhase, CommonTextPosition.UP, false, true, false);
            itemCommonShowTool.itemData(_phaseItemTool.getItem());
            _model.adv_itemPhase.transform.localScale = Vector3.zero;
            //光效移动过来
            _model.adv_PhaseReward.transform.position = _model.adv_itemPhaseBox.transform.position;
            _model.adv_PhaseReward.transform.DOLocalMove(Vector3.zero, 0.5f);
            _model.adv_itemPhase.transform.DOScale(Vector3.one, 0.3f).OnComplete(() =>
            {
                //道具显出
                _model.adv_effPhase.setActive(true);
                // The item path has no spine completion to wait for, so a 1 s timeout holds the
                // effect before the reward panel opens.
                TimeDriver.instance.setTimeOut(() =>
                {
                    _model.adv_PhaseReward.setActive(false);
                    _model.adv_ScoreBoxGiftMask.setActive(false);
                    HGameUI.awesomeItem.Open(true, reward);
                }, 1000);
            });
        }
        else
        {
            _model.adv_spinePhase.setActive(true);
            _model.adv_itemPhase.setActive(false);
            _model.adv_spinePhase.transform.localScale = Vector3.zero;
            SkeletonGraphic animation = _model.adv_spinePhase.skeleton;
            animation.AnimationState.SetAnimation(0, "cai_idle", false);
            _model.adv_PhaseReward.transform.localPosition = new Vector3(200f, 450f);
            _model.adv_PhaseReward.transform.DOLocalMove(Vector3.zero, 0.5f);
            _model.adv_spinePhase.transform.DOScale(Vector3.one * 0.01f, 0.3f).OnComplete(() =>
            {
                //宝箱打开
                _model.adv_effPhase.setActive(true);
                // The reward panel opens from the spine's Complete event, so it waits for the open
                // animation to finish.
                TrackEntry spine = animation.AnimationState.SetAnimation(0, "cai_open", false);
                spine.Complete += delegate(TrackEntry t1)
                {
                    _model.adv_PhaseReward.setActive(false);
                    _model.adv_ScoreBoxGiftMask.setActive(false);
                    HGameUI.awesomeItem.Open(true, reward);
                };
            });
        }
    }

    #endregion

    #region 引导接口

    /// <summary>
    /// Guide access points: the nodes a guide highlights and the side mask it toggles.
    /// </summary>
    public ShineEngine.UIObject GetAdventurePhaseNode()
    {
        return _model.adv_phase;
    }

    public ShineEngine.UIObject GetAdventureBoxScoreNode()
    {
        return _model.adv_score;
    }

    public void ShowUiMask()
    {
        _model.Mask_side.setActive(true);
    }

    public void HideUiMask()
    {
        _model.Mask_side.setActive(false);
    }

    #endregion

    #region 副本积分 

    /// <summary>
    /// Closed and opened gift textures for score thresholds not yet reached and already reached.
    /// </summary>
    private const string CloseBoxPath = "uiTexture/gift/gift_10.png";
    private const string OpenBoxPath = "uiTexture/gift/gift_10_01.png";
    /// <summary>
    /// Full width of one score segment bar. A reached threshold fills all 100 units.
    /// </summary>
    private const float ScoreSliderLength = 100f;
    /// <summary>
    /// Cached score. A full refresh reloads it from the score currency, and positive deltas add to
    /// it.
    /// </summary>
    private long _curScore;
    /// <summary>
    /// Gift buttons of the current slider, rebuilt by each slider refresh. ShowScoreChild and
    /// HideScoreChild fade them.
    /// </summary>
    private SList<UIButton> _giftList;

    /// <summary>
    /// There are three cases. Once the cached score reaches the last threshold, deltas just add on.
    /// A delta ≤ 0 reloads the score from the score currency. A positive delta adds through the
    /// slider. Afterwards, the box counter shows collected versus total type-3 items of this
    /// adventure.
    /// </summary>
    public void RefreshAdventureScore(int delta)
    {
        AdventureFunOneData data = Singleton<AdventureControl>.Instance.CurrentData;
        if (data == null)
        {
            return;
        }

        // 更新积分
        GAdventureMainConfig funcConfig = Singleton<AdventureControl>.Instance.CurrentAdventureMainConfig;

        if (funcConfig.needScore.Length != funcConfig.scoreRewardIDs.Length)
        {
            Debug.LogError("积分奖励数量不一致");
            return;
        }

        int len = funcConfig.needScore.Length;
        int lastAimScore = funcConfig.needScore[len - 1];

        // The completion check uses the cached score from earlier calls, not a fresh read of the
        // currency.
        long tmpCurScore = _curScore;
        // 完成副本：继续收集显示满进度
        if (tmpCurScore >= lastAimScore)
        {
            _curScore = tmpCurScore + delta;
            RefreshAdventureScoreSlider(0);
        }
        // 刷新积分（没完成副本）
        else if (delta <= 0)
        {
            _curScore = hme.role.getCurrency(funcConfig.adventureScoreCurrencyId);
            RefreshAdventureScoreSlider(0);
        }
        else // 收集道具，非完成状态
        {
            // In this branch the score is unchanged here. RefreshAdventureScoreSlider adds the
            // delta to it.
            _curScore = tmpCurScore;
            RefreshAdventureScoreSlider(delta);
        }

        // 刷新副本内物件信息
        IEnumerable<GAdventureItemConfig> boxes =
            GAdventureItemConfig.getGDic().Where(c =>
                c.functionId == Singleton<AdventureControl>.Instance.CurrentAdventureId &&
                c.adventrueBuildItemType == 3);
        // Every box item of this adventure counts toward the total. Those in collectionItemSet
        // also count as collected.
        int cnt = 0;
        int collectCnt = 0;
        foreach (GAdventureItemConfig box in boxes)
        {
            cnt++;
            if (data.collectionItemSet.contains(box.id)) collectCnt++;
        }

        _model.adv_txtScore.setString(string.Format(GTextEnum.AdventureBoxScoreHint, collectCnt, cnt));
    }

    /// <summary>
    /// Shows a window of three thresholds starting at the highest claimed score reward, clamped to
    /// length − 3. For example, needScore [10, 30, 60, 100, 150] with max claimed 3 gives index 2
    /// and intervals [30, 60, 100, 150].
    /// </summary>
    private void RefreshAdventureScoreSlider(int delta)
    {
        AdventureFunOneData data = Singleton<AdventureControl>.Instance.CurrentData;
        if (data == null)
        {
            return;
        }

        GAdventureMainConfig functionConfig = Singleton<AdventureControl>.Instance.CurrentAdventureMainConfig;
        if (functionConfig.needScore.Length != functionConfig.scoreRewardIDs.Length ||
            functionConfig.needScore.Length < 3)
        {
            Debug.LogError("积分奖励配置错误");
            return;
        }

        int index = 0;
        if (!data.scoreRewardIndexSet.isEmpty()) index = data.scoreRewardIndexSet.Max();
        // The clamp keeps the three-threshold window inside the array. That is why fewer than
        // three thresholds is treated as a config error above.
        index = Math.Min(index, functionConfig.needScore.Length - 3);

        int[] intervals = new int[4];
        int[] rewards = new int[4];
        // The delta is added before drawing, so a positive-delta call draws with the new score.
        _curScore += delta;
        for (int i = 0; i < 3; ++i)
        {
            intervals[i + 1] = functionConfig.needScore[index + i];
            rewards[i + 1] = functionConfig.scoreRewardIDs[index + i];
        }

        intervals[0] = 0;
        if (index > 0) intervals[0] = functionConfig.needScore[index - 1];

        _giftList = new SList<UIButton>();
        int childCount = _model.adv_sliderScore.transform.childCount;
        // Children are visited in reverse and child i uses intervals[childCount − i], so with
        // three children child 2 shows the first threshold and child 0 the third. _giftList
        // therefore holds the buttons in that same reverse order.
        for (int i = Math.Min(childCount - 1, 2); i >= 0; i--)
        {
            Transform trans = _model.adv_sliderScore.transform.GetChild(i);
            int index_0 = childCount - i;
            UIText aim = new UIText();
            aim.init(trans.Find("Text_score").gameObject);
            aim.setString(string.Format("{0}", intervals[index_0]));

            UIButton gift = new UIButton();
            gift.init(trans.Find("Button_gift").gameObject);
            _giftList.add(gift);

            UIImage bar = new UIImage();
            bar.init(trans.Find("Image_bar").gameObject);
            UIImage dot = new UIImage();
            dot.init(trans.Find("Image_dot").gameObject);
            // A reached threshold gets the open box, no tap action, its dot and a full bar. Any
            // other threshold gets a closed box that shows its reward when tapped.
            if (_curScore >= intervals[index_0])
            {
                gift.gameObject.GetComponent<ImageLoader>().load(OpenBoxPath);
                gift.click = null;
                dot.setActive(true);
                Vector2 rectSize = bar.transform.sizeDelta;
                bar.transform.sizeDelta = new Vector2(ScoreSliderLength, rectSize.y);
            }
            else
            {
                gift.gameObject.GetComponent<ImageLoader>().load(CloseBoxPath);
                gift.click = () =>
                {
                    SList<ItemData> items = RewardConfig.get(rewards[index_0]).getShowItems();
                    HGameUI.itemTips.showTips(_parentUi, items, gift.gameObject, isDown: false);
                };

                dot.setActive(false);
                // The bar fills by progress through its own segment. For example, a score of 45 in
                // the 30–60 segment gives 15/30 × 100 = 50.
                long length = _curScore - intervals[index_0 - 1];
                Vector2 rectSize = bar.transform.sizeDelta;
                if (length > 0)
                    bar.transform.sizeDelta =
                        new Vector2(length / (float) (intervals[index_0] - intervals[index_0 - 1]) * ScoreSliderLength,
                            rectSize.y);
                else
                    bar.transform.sizeDelta = new Vector2(0, rectSize.y);
            }
        }
    }

    /// <summary>
    /// If the score panel is neither open (1) nor opening (2), it is expanded first and the reward
    /// plays from the expand callback. While it is opening, the reward starts at once.
    /// </summary>
    public void ShowScoreReward(SList<ItemData> reward)
    {
        if (_scoreChildStatus != 1 && _scoreChildStatus != 2)
        {
            ShowScoreChild(() => { ShowScoreRewardSpine(reward); });
            return;
        }

        ShowScoreRewardSpine(reward);
    }

    /// <summary>
    /// The chest flies from (−808, −342) to the centre, swaps to its open animation after the
    /// scale-in, and opens the reward panel when that animation completes. The mask blocks input
    /// throughout.
    /// </summary>
    private void ShowScoreRewardSpine(SList<ItemData> reward)
    {
        _model.adv_ScoreBoxGift.setActive(true);
        _model.adv_ScoreBoxGiftMask.setActive(true);
        _model.adv_effBox.setActive(false);
        _model.adv_spineBox.setActive(true);
        _model.adv_spineBox.transform.localScale = Vector3.zero;
        SkeletonGraphic animation = _model.adv_spineBox.skeleton;
        animation.AnimationState.SetAnimation(0, "effect_box", false);
        _model.adv_ScoreBoxGift.transform.localPosition = new Vector3(-808f, -342f);
        _model.adv_ScoreBoxGift.transform.DOLocalMove(Vector3.zero, 0.5f);
        _model.adv_spineBox.transform.DOScale(Vector3.one * 0.01f, 0.3f).OnComplete(() =>
        {
            _model.adv_effBox.setActive(true);
            animation.AnimationState.SetAnimation(0, "effect_box2", false).Complete += delegate(TrackEntry t1)
            {
                _model.adv_ScoreBoxGift.setActive(false);
                _model.adv_ScoreBoxGiftMask.setActive(false);
                HGameUI.awesomeItem.Open(true, reward);
            };
        });
    }

    private GActivityConfig _packageConfig;

    /// <summary>
    /// Open (1) collapses the panel. Opening (2) and closing (3) ignore the tap, so animations
    /// never overlap. Collapsed (0) and the initial −1 expand it.
    /// </summary>
    private void OnAdventureScoreClick()
    {
        switch (_scoreChildStatus)
        {
            case 1:
                HideScoreChild();
                break;
            case 2:
            case 3:
                break;
            default:
                ShowScoreChild();
                break;
        }
    }

    /// <summary>
    /// −1 before the first entry, 0 collapsed, 1 expanded, 2 expanding, 3 collapsing.
    /// </summary>
    private int _scoreChildStatus = -1;

    /// <summary>
    /// The panel stretches from zero width over 0.3 s, and the gift icons start transparent. After
    /// the stretch, the icons fade in 100 ms apart (at 1, 101 and 201 ms for three gifts). The
    /// status becomes 1 and the callback runs when the last fade ends. The search box slides aside
    /// at the same time.
    /// </summary>
    private void ShowScoreChild(Action callback = null)
    {
        _scoreChildStatus = 2;
        _model.adv_scoreChild.setActive(true);
        RectTransform trans = _model.adv_scoreChild.transform;
        trans.localScale = new Vector3(0, 1);
        if (_giftList != null && _giftList.Count > 0)
        {
            foreach (var i in _giftList)
            {
                i.button.targetGraphic.color = new Color(1, 1, 1, 0);
            }
        }

        trans.DOScaleX(1, 0.3f).OnComplete(() =>
        {
            if (_giftList != null && _giftList.Count > 0)
            {
                for (int i = 0; i < _giftList.Count; i++)
                {
                    var index = i;
                    TimeDriver.instance.setTimeOut(() =>
                    {
                        _giftList[index].button.targetGraphic.DOFade(1, 0.1f)
                            .OnComplete(() =>
                            {
                                if (index == _giftList.Count - 1)
                                {
                                    _scoreChildStatus = 1;
                                    callback?.Invoke();
                                }
                            });
                    }, 100 * index + 1);
                }
            }
            else
            {
                _scoreChildStatus = 1;
                callback?.Invoke();
            }
        });
        _model.Button_searchBox.transform.DOLocalMoveX(700f, 0.3f);
    }

    /// <summary>
    /// Every gift fades out, and the first fade to finish starts the 0.5 s collapse and moves the
    /// search box back. The show flag keeps that from happening more than once. The status returns
    /// to 0 when the collapse completes.
    /// </summary>
    private void HideScoreChild(Action callback = null)
    {
        _scoreChildStatus = 3;
        RectTransform trans = _model.adv_scoreChild.transform;
        if (_giftList != null && _giftList.Count > 0)
        {
            bool show = false;
            foreach (var i in _giftList)
            {
                i.button.targetGraphic.DOFade(0, 0.1f).OnComplete((() =>
                {
                    if (!show)
                    {
                        show = true;
                        trans.DOScaleX(0, 0.5f).OnComplete(() =>
                        {
                            _scoreChildStatus = 0;
                            callback?.Invoke();
                        });
                        _model.Button_searchBox.transform.DOLocalMoveX(150f, 0.5f);
                    }
                }));
            }
        }
        else
        {
            trans.DOScaleX(0, 0.5f).OnComplete(() =>
            {
                _scoreChildStatus = 0;
                callback?.Invoke();
            });
            _model.Button_searchBox.transform.DOLocalMoveX(150f, 0.5f);
        }
    }

    private void OnAdventureScoreBgClick()
    {
    }

    #endregion

    #region 副本挖宝

    /// <summary>
    /// 自动挖宝
    /// </summary>
    private void OnAdventureSearchBoxClick()
    {
        Singleton<AdventureControl>.Instance.SearchBox();
    }

    #endregion

    #region 出副本挖宝

    public UIObject GetAdventureBoxRewardRoot()
    {
        return _model.adv_BoxReward;
    }

    public UIElement_itemCommon2 GetAdventureBoxRewardItem()
    {
        return _model.adv_itemCommon2;
    }

    #endregion

    #region 清建筑动画

    /// <summary>
    /// These return new copies of the template effects, which the caller then owns and must
    /// destroy.
    /// </summary>
    public GameObject GetBuildingClearEffect()
    {
        return Object.Instantiate(_model.Effect_clear.gameObject);
    }

    public GameObject GetItemTailEffect()
    {
        return Object.Instantiate(_model.Effect_tail.gameObject);
    }

    /// <summary>
    /// Unlike the getters above, this moves and returns the single shared clear effect, so
    /// consecutive calls reposition the same object.
    /// </summary>
    public UIObject ShowBuildingClearEffect(Vector3 pos)
    {
        Vector2 screenPos =
            RectTransformUtility.WorldToScreenPoint(Singleton<CameraMoveControl>.Instance.mainCamera, pos);
        RectTransformUtility.ScreenPointToLocalPointInRectangle(_model.transform, screenPos,
            ShineEngine.UIControl.getUICameraComponent(), out Vector2 localPos);
        _model.Effect_clear.setActive(true);
        _model.Effect_clear.transform.localPosition = localPos;
        return _model.Effect_clear;
    }

    #endregion

    #region 找宝箱

    /// <summary>
    /// 激活找宝箱功能
    /// </summary>
    public void ShowSearchBoxButton()
    {
        _model.Button_searchBox.setActive(true);
    }

    #endregion

    #region 体力礼包

    /// <summary>
    /// Id of the package whose icon and countdown are showing, or −1 when none is.
    /// </summary>
    private int _currentPackage;
    /// <summary>
    /// End time in milliseconds of the shown package, used by RefreshEnergyPackageTime.
    /// </summary>
    private long _packageTime;

    /// <summary>
    /// 刷新副本内体力礼包和体力任务红点
    /// </summary>
    public void RefreshEnergyPackRedPoint()
    {
        if (!Singleton<AdventureControl>.Instance.IsInAdventure) return;
        _model.Image_energyRed.setActive(false);
        foreach (GActivityShopConfig c in GActivityShopConfig.getGDic().Where(c =>
                     c.mainFuncId == Singleton<AdventureControl>.Instance.CurrentAdventureId))
        {
            if (c.redPointMax != null && !hme.hrole.hasCurrency(c.redPointMax.key, c.redPointMax.value))
            {
                if (c.type == 1)
                {
                    if (!HGameC.playerUtil.AdAvalible(c.adPlacement)) continue;
                    _model.Image_energyRed.setActive(true);
                    return;
                }
                else
                {
                    var operationsActivity1Config = hme.operationsActivity1.GetSingleConfig(c.funcId);
                    if (operationsActivity1Config != null)
                    {
                        var info =
                            hme.hfunc.getOperationsActivity1Tool(c.funcId)
                                .GetActivityInfoById(operationsActivity1Config.id);
                        int maxNum = operationsActivity1Config.limitTimes;
                        int buyNum = info.buyTimes;
                        if (maxNum <= 0 || buyNum < maxNum)
                        {
                            _model.Image_energyRed.setActive(true);
                            return;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// 刷新副本内体力任务红点
    /// </summary>
    public void RefreshEnergyTaskRedPoint()
    {
        if (!Singleton<AdventureControl>.Instance.IsInAdventure) return;
        _model.Image_energyTaskRed.setActive(false);
        AdventureFunOneData data = hme.adventure.getHPartData().funcDataMap.get(Singleton<AdventureControl>.Instance.CurrentAdventureId);
        if (data == null) return;
        _model.Image_energyTaskRed.setActive(data.completeDailyTaskIDMap.Any(t => !t.hasGotReward));
    }

    private void OpenEnergyPackage(int packageFunctionId)
    {
        HGameUI.activityGiftShow.GiftShow(packageFunctionId, Singleton<AdventureControl>.Instance.CurrentAdventureId,
            GTextEnum.AdventureGiftShowTitle);
    }

    /// <summary>
    /// Only a shown package is counted down. When it expires, the icon is hidden and the id is
    /// reset, so later calls do nothing.
    /// </summary>
    private void RefreshEnergyPackageTime()
    {
        if (_currentPackage > 0)
        {
            long time = DateControl.getTimeMillis();
            long remain = _packageTime - time;
            if (remain > 0)
            {
                string timeText = TimeUtils.getDayOrTimeStringByMillis2(remain);
                _model.Text_energyPackage.setString(timeText);
            }
            else
            {
                _currentPackage = -1;
                _model.energyPackage.setActive(false);
            }
        }
    }

    /// <summary>
    /// Clicks are ignored until TryDailyOpenEnergyPackage enables them, and while an automatic
    /// popup is queued. Manual opens are logged with open_type 0.
    /// </summary>
    private void OnAdventureEnergyPackageClick()
    {
        if (!Singleton<AdventureControl>.Instance.IsCanClickPackage || _isTryingOpenPackage) return;
        int packageFunctionId;
        if (GetEnableEnergyPackage(out packageFunctionId) > 0)
        {
            OpenEnergyPackage(packageFunctionId);
            EventTracker.Instance().Add("open_type", 0).LogEvent("adventure_giftpack_open");
            EventTracker.Instance().Add("open_type", 0).LogEventThinkData("adventure_giftpack_open");
        }
    }

    /// <summary>
    /// Returns GetActivityPackage's result, and callers treat a value above 0 as an available
    /// package. A result of −2 also clears saved flag 411023 and is reported as −1.
    /// </summary>
    private int GetEnableEnergyPackage(out int packageFunctionId)
    {
        var enablePackage = hme.operationsActivity1.GetActivityPackage(Singleton<AdventureControl>.Instance.CurrentAdventureId, out packageFunctionId);
        if (enablePackage != -2)
        {
            return enablePackage;
        }
        if (HGameC.playerSave.getBool(411023))
        {
            HGameC.playerSave.setBool(411023, false);
        }
        return -1;
    }

    /// <summary>
    /// Both hooks rerun the package check, but only once the model is ready.
    /// </summary>
    public void RefreshPackage()
    {
        if (!IsReady) return;
        CheckEnergyPackage();
    }

    public void OnActivityPackOpen()
    {
        if (!IsReady) return;
        CheckEnergyPackage();
    }

    /// <summary>
    /// With a package available, the icon shows the time left until the activity's next end time.
    /// Otherwise the icon is hidden and the id reset.
    /// </summary>
    private void CheckEnergyPackage()
    {
        if (_model == null) return;
        int packageFunctionId;
        int packId = GetEnableEnergyPackage(out packageFunctionId);
        if (packId > 0)
        {
            long time = DateControl.getTimeMillis();
            GActivityConfig t = GActivityConfig.getG(packId);
            _packageTime = t.endTimeT.getNextTime();
            long remain = _packageTime - time;
            _currentPackage = packId;
            _model.energyPackage.setActive(true);
            string timeText = TimeUtils.getDayOrTimeStringByMillis2(remain);
            _model.Text_energyPackage.setString(timeText);
        }
        else
        {
            _currentPackage = -1;
            _model.energyPackage.setActive(false);
        }
    }

    public void OnBuyResult(object args)
    {
        if (!IsReady) return;
        var result = (ChargeResultData) args;
        if (result.compensate) return;
    }

    /// <summary>
    /// 每天进入副本，尝试自动弹出体力购买界面
    /// </summary>
    private void TryDailyOpenEnergyPackage()
    {
        Singleton<AdventureControl>.Instance.IsCanClickPackage = true;
        if (_isTryingOpenPackage) return;
        if (!HGameC.playerSave.getBool(411023)) return;

        var count = hme.system.getKeepInt(411021);
        int packageFunctionId;
        if (GetEnableEnergyPackage(out packageFunctionId) > 0)
        {
            _model.energyPackage.setActive(true);        
            
            // 活动已开启，且今日没有弹出
            if (count < Singleton<AdventureControl>.Instance.CurrentAdventureMainConfig.packageDayCount)
            {
                _isTryingOpenPackage = true;
                hme.hscene.addSwitchAction(() =>
                {
                    if (!Singleton<AdventureControl>.Instance.IsInAdventure) return;
                    //有任务播放中
                    if (Singleton<BuildingTaskActionController>.Instance.isInTaskAction) return;
                    //有引导播放中
                    if (HGameC.tutorial.IsGuide) return;
                    // When the popup closes it runs EnterAdventureFinish, so the grand prize popup
                    // waits until the player dismisses the package.
                    HGameUI.activityGiftShow.setHideOverCall((() =>
                    {
                        EnterAdventureFinish();
                    }));
                    OpenEnergyPackage(packageFunctionId);
                    EventTracker.Instance().Add("open_type", 1).LogEvent("adventure_giftpack_open");
                    EventTracker.Instance().Add("open_type", 1).LogEventThinkData("adventure_giftpack_open");
                    hme.system.saveKeepInt(411021, ++count);
                    HGameC.playerSave.setBool(411023, false);
                }, () =>
                {
                    _isTryingOpenPackage = false;
                    return true;
                }, false);
            }
        }
        else
        {
            _model.energyPackage.setActive(false);
            // With no package, the entry popups run immediately. If a package exists but the count
            // limit is reached, this method does not call them.
            EnterAdventureFinish();
        }
    }

    /// <summary>
    /// 自动弹出临时体力购买界面
    /// </summary>
    public bool TryNotEnoughOpenEnergyPackage()
    {
        if (Singleton<AdventureControl>.Instance.CurrentAdventureMainConfig.packageShowWhenNotEnough)
        {
            int notEnoughCnt = hme.system.getKeepInt(411022);
            if (notEnoughCnt <
                Singleton<AdventureControl>.Instance.CurrentAdventureMainConfig.packageShowCountNotEnough)
            {
                int packageFunctionId;
                //增加判断，如果没有开启体力宝箱的话，就直接跳过
                if (GetEnableEnergyPackage(out packageFunctionId) > 0)
                {
                    OpenEnergyPackage(packageFunctionId);
                    EventTracker.Instance().Add("open_type", 1).LogEvent("adventure_giftpack_open");
                    EventTracker.Instance().Add("open_type", 1).LogEventThinkData("adventure_giftpack_open");
                    hme.system.saveKeepInt(411022, ++notEnoughCnt);
                    return true;
                }
            }
        }

        return false;
    }

    #endregion

    #region 副本任务数据

    /// <summary>
    /// One row of the task scroll. Aim &gt; 0 marks a counted collect task. The single-argument
    /// constructor stores −1 for both numbers, which hides the count and progress.
    /// </summary>
    private class AdventureTaskBean
    {
        public GAdventureTaskConfig TaskConfig { get; set; }
        public int Current { get; set; }
        public int Aim { get; set; }

        public AdventureTaskBean(GAdventureTaskConfig taskConfig, int current, int aim)
        {
            TaskConfig = taskConfig;
            Current = current;
            Aim = aim;
        }

        public AdventureTaskBean(GAdventureTaskConfig taskConfig)
        {
            TaskConfig = taskConfig;
            Current = -1;
            Aim = -1;
        }
    }

    #endregion
}
