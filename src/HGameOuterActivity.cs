/*
 * Builds and maintains the two columns of activity icons in the outer lobby and keeps them up to
 * date. The left column lists `ActivityClass` entries collected from activity and function
 * configs; `refreshLeftGroup` rebuilds it fully, and the `onRefresh*` event handlers add or remove
 * single entries through `onRefreshLeftBtn`, followed by a sort. The right column is rebuilt the
 * same way by `refreshRightGroup`, with `onRefreshActivityRightBtn` deciding membership. Each list
 * is handed to its scroll with `setDataList`, and the bind callbacks registered in the constructor
 * draw every cell: icon, countdown text, red dot, progress bar and click handler.
 * `onRefreshAFTime` is the per-second tick; it subtracts 1000 ms from each visible countdown and
 * removes expired entries. The right side also drives the harvest entry, the battle-pass button
 * and the new-town entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using GamePlus.Analysis;
using hotfix.BattlePass;
using ShineEngine;
using SLGMessage;
using Spine.Unity;
using Tripeaks.Framework.Utility;
using Tripeaks.Utils;
using TriPeaks.Global;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

public class HGameOuterActivity
{
    /// <summary>
    /// One icon entry, shared by a list, the scroll cell bound to it and the timers. `afId` holds
    /// an activity id when `isActivity` is true and a function id otherwise. `functionId` is set by
    /// `addOneLeftBtn`/`addOneRightBtn` to the activity's configured function id when that is
    /// positive, and to `afId` otherwise. `countDownTime` is in milliseconds; values of zero or
    /// below mean there is no running countdown, and several paths write -1 to mean finished or no
    /// timer.
    /// </summary>
    public class ActivityClass
    {
        public int afId;
        public bool isActivity;
        public int functionId;
        private long _countDownTime;

        /// <summary>
        /// The timers and the bind callbacks overwrite this value in place. Every holder of the
        /// entry, whether list, grid cell or click closure, therefore sees the same current value.
        /// </summary>
        public long countDownTime
        {
            get { return _countDownTime; }
            set { _countDownTime = value; }
        }

        public ActivityClass(int afId, bool isActivity, int functionId, long countDownTime)
        {
            this.afId = afId;
            this.isActivity = isActivity;
            this.functionId = functionId;
            this.countDownTime = countDownTime;
        }
    }

    /// <summary>
    /// The field initializer runs once when the object is created, so a later reassignment of
    /// `HGameC.player` is not picked up here.
    /// </summary>
    public HPlayer hme = HGameC.player;

    protected UIModel_gameOuterUI _model;
    private readonly HGameOuterUI _parentUi; // 外大厅

    /// <summary>
    /// Data source of the left scroll. Grid cells read entries back by data index, so the list must
    /// be passed to `setDataList` again after it is changed for the cells to match.
    /// </summary>
    private SList<ActivityClass> _leftGroupList = new SList<ActivityClass>(); // 左列表的活动
    /// <summary>
    /// Data source of the right scroll. `addOneRightBtn` keeps out any id/kind pair that is already
    /// in the left list.
    /// </summary>
    private SList<ActivityClass> _rightGroupList = new SList<ActivityClass>(); // 右列表的活动

    /// <summary>
    /// Number of left rows that fit on screen. `AdapterScroll` recomputes it from the screen
    /// height, and `LeftGroupMoveToTarget` and `ShowHideRightScrollView` read it.
    /// </summary>
    private int scrollNum = defaultScrollNumDefalut; // 左列表显示的数量
    private const int defaultScrollNumDefalut = 3; // 左列表显示的默认数量
    /// <summary>
    /// Reused buffer for the analytics payload: the `functionId`s of both lists, left entries
    /// first.
    /// </summary>
    private List<int> allOpenFunc = new List<int>(); // 所有开启的内容
    /// <summary>
    /// Pixel height of one row. It is used both for the screen-height adaptation and for sizing the
    /// right column's background.
    /// </summary>
    private const float oneHeight = 142; // 一个内容的高度
    private Vector2 _startLeftScrollSizeDelta;
    /// <summary>
    /// While this is true, `LogIconShow` rebuilds its id list but sends no event, so a full rebuild
    /// does not log once per added entry. Only the first-run branch of `RefScrollActivity` sets it
    /// back to false.
    /// </summary>
    private bool isRefAll;
    /// <summary>
    /// Remaining milliseconds before the next new-town reward, or -1 when none is pending.
    /// `RefreshNewTownTime` counts it down.
    /// </summary>
    private long _newTownCooldown;
    private long _newTownHighRewardCooldown;

    /// <summary>
    /// Registers the cell bind callbacks for both scrolls and hides both columns and their
    /// backgrounds. They stay hidden until a list with entries is bound and `ShowHide*ScrollView`
    /// turns them on.
    /// </summary>
    public HGameOuterActivity(HGameOuterUI parentUi, UIModel_gameOuterUI model)
    {
        _parentUi = parentUi;
        _model = model;

        _model.activityScroll.setDataAction(activityScrollLeftDataAction);
        _model.activityScrollRight.setDataAction(ActivityScrollRightDataAction);

        _model.Activity_Left_Image.setActive(false);
        _model.Activity_Right_Image.setActive(false);
        _model.activityScroll.setActive(false);
        _model.activityScrollRight.setActive(false);

        // Captures the left scroll's size as laid out in the prefab, before `AdapterScroll` runs.
        _startLeftScrollSizeDelta = _model.activityScroll.transform.sizeDelta;
    }

    /// <summary>
    /// Adds one visible left row for every full 142 px that the screen is taller than the standard
    /// height. Example: with 300 px extra, floor(300/142) = 2, so `scrollNum` = 5. If the grid
    /// holds only 4 cells, `scrollNum` is capped at 4 and `f` becomes 1. A shorter screen makes `f`
    /// negative, which lowers `scrollNum` below 3 and leaves the right column unchanged.
    /// </summary>
    public void AdapterScroll()
    {
        var f = (int)Math.Floor((ImageMatch.realHeight - ImageMatch.standatdHeight) / oneHeight);
        // Reset before adding, so repeated calls do not keep adding rows.
        scrollNum = defaultScrollNumDefalut; // 重置数量
        scrollNum += f;
        var count = _model.activityScroll.gridSize;
        if (scrollNum > count)
        {
            f = count - defaultScrollNumDefalut;
            scrollNum = count;
        }

        // Only extra height grows the right column. It moves down by half the added height and
        // grows by the full amount, so its top edge stays in place. Example: f = 2 gives deltaLen
        // 284 and a 142 px downward shift.
        if (f > 0)
        {
            var deltaLen = f * oneHeight;
            var dis = deltaLen / 2;
            var pos = _model.activityScrollRight.transform.localPosition;

            pos += Vector3.down * dis;
            _model.activityScrollRight.transform.localPosition = pos;
            var rightSizeDelta = _model.activityScrollRight.transform.sizeDelta;
            var newDeltaLen = rightSizeDelta.y + deltaLen;
            _model.activityScrollRight.transform.sizeDelta = new Vector2(
                rightSizeDelta.x,
                rightSizeDelta.y + deltaLen);
            // Puts the right background 20 px above the column's new top edge, computed as the
            // centre `pos.y` plus half of the new height.
            _model.Activity_Right_Image.transform.localPosition = new Vector3(
                _model.Activity_Right_Image.transform.localPosition.x,
                pos.y + newDeltaLen / 2 + 20
            );
        }

        // 放在正确位置
        _model.effectMask.gameObject.transform.position = _model.Activity_Left.transform.position;
    }

    /// <summary>
    /// Rebuilds both columns from config. The first time on a saved profile, it also schedules one
    /// combined icon-show event after 2000 ms, once the rebuild has settled.
    /// </summary>
    public void RefScrollActivity()
    {
        isRefAll = true;
        refreshLeftGroup();
        refreshRightGroup();
        // The flag is stored in the player save, so this branch runs once per profile, not once
        // per session.
        if (!HGameC.playerSave.getBool(ConstData.activity_icon_show))
        {
            HGameC.playerSave.setBool(ConstData.activity_icon_show, true);
            HGameUI.gameOuter.uiSetTimeOut(() =>
            {
                isRefAll = false;
                LogIconShow();
            }, 2000);
        }
    }

    /// <summary>
    /// Per-second tick. Every countdown routine it calls subtracts a fixed 1000 ms per call, so the
    /// displayed times are correct only when this is called once a second.
    /// </summary>
    public void onRefreshAFTime(int delay)
    {
        RefreshTimeLeft();
        RefreshTimeRight();
        // An adventure that is in progress and not quitting has its own timer, refreshed on the
        // parent UI.
        if (Singleton<AdventureControl>.Instance.IsInAdventure && !Singleton<AdventureControl>.Instance.IsQuitting)
        {
            HGameUI.gameOuter.RefreshAdventureTime();
        }

        hme.hactivity.checkNoticeAcitvityTick();
    }

    /// <summary>
    /// Collects the function ids of every entry in both columns and, unless a full rebuild is
    /// running, logs them as one JSON array with a local timestamp. Example: left [454, 12] and
    /// right [249] give the payload "[454,12,249]". `addOneLeftBtn` and `SortRightGroupList` call
    /// this, so every change to the lists can produce an event.
    /// </summary>
    private void LogIconShow()
    {
        allOpenFunc.Clear();
        foreach (ActivityClass ac in _leftGroupList)
        {
            allOpenFunc.Add(ac.functionId);
        }

        foreach (ActivityClass ac in _rightGroupList)
        {
            allOpenFunc.Add(ac.functionId);
        }

        // The id list is still rebuilt when logging is suppressed, so it always reflects the
        // current lists.
        if (isRefAll)
            return;
        // MiniJSON turns the `List<int>` into a plain JSON number array.
        string d = UnityEngine.Purchasing.MiniJSON.Json.Serialize(allOpenFunc);
        string local = TimeUtil.GetLocalTms2().ToString() ?? "";
        GamePlus.Analysis.EventTracker.Instance().Add("functionid", d).Add("ts", local)
            .LogEvent("activity_icon_show"); //活动Icon外显
        HGameC.playerUtil.ActivityIconShow(d);
    }

    /// <summary>
    /// Logs a click with the entry's resolved function id and reports it to the player utilities.
    /// Id 412 also logs a second, separate event.
    /// </summary>
    private void LogIconClick(int afid, int functionId)
    {
        string local = TimeUtil.GetLocalTms2().ToString() ?? "";
        GamePlus.Analysis.EventTracker.Instance().Add("functionid", functionId).Add("ts", local)
            .LogEvent("activity_icon_click");

        //活动Icon点击
        HGameC.playerUtil.ActivityIconClick(functionId);
        if (afid == 412)
        {
            EventTracker.Instance().LogEvent("streakchallenge_enter");
        }
    }

    /// <summary>
    /// Rewrites the fixed, language-dependent texts of the cells on screen without rebinding them.
    /// Countdown strings are not rewritten here; the next timer tick redraws them.
    /// </summary>
    public void refreshLanguage()
    {
        refreshLanguageRight();
        refreshLanguageLeft();
    }

    /// <summary>
    /// Only function-type entries are checked. The parent UI re-evaluates each one's status, which
    /// can lead back to add or remove calls on this list.
    /// </summary>
    public void CheckLeftEvent()
    {
        _leftGroupList.forEach(v =>
        {
            if (!v.isActivity)
            {
                HGameUI.gameOuter.CheckEventFuncStatus(v.afId);
            }
        });
    }

    /// <summary>
    /// Walks the bound grid cells from last to first and re-sets only the texts that do not come
    /// from a countdown: unlock soon, over, free and finished. Its branches mirror those of
    /// `refreshLeftCountDownTime`, so a change to one set of status rules has to be repeated here.
    /// </summary>
    private void refreshLanguageLeft()
    {
        if (_leftGroupList.length() == 0)
            return;
        for (int i = _model.activityScroll.scrollView.gridList.Length - 1; i >= 0; i--)
        {
            ActivityClass data = (ActivityClass)_model.activityScroll.getGridData(i);
            UIElement_activityItem item = _model.activityScroll.getGrid(i);
            // Grid cells that have no data bound are skipped.
            if (data == null)
                continue;
            if (data.isActivity)
            {
                if (hme.hactivity.isActivityOpenNotice(data.afId))
                {
                    item.Text_countDown.setString(GTextEnum.Text_unlockSoon);
                }
                else
                {
                    // The "over" text can still be replaced just below, when the countdown is
                    // positive and the id is 12 or 57.
                    if (!hme.hactivity.checkCanJoinActivityForG(data.afId))
                    {
                        item.Text_countDown.setString(GTextEnum.Text_over);
                    }

                    if (data.countDownTime > 0L)
                    {
                        if (data.afId == 12 && hme.dailyChallenge.RestFreeTimes() > 0)
                        {
                            item.Text_countDown.setString(GTextEnum.Free);
                        }
                        else if (data.afId == 57)
                        {
                            refreshCardSolitaireText(item, data);
                        }
                    }
                }
            }
            else
            {
                // Among function entries, only those without fun-event data are rewritten. Entries
                // with data show a countdown, which the timer draws.
                int mainId = GFunctionConfig.getFunRevertMainID(data.afId);

                if (hme.funEventGroup.getFunData(data.afId) == null)
                {
                    if (mainId == 225)
                    {
                        BuildingGroupSkinPostData buildingGroupSkinPostData =
                            hme.buildingGroupSkin.getHPartData().buildingGroupSkinPostMap.get(data.afId);
                        if (buildingGroupSkinPostData != null)
                        {
                            int adsLayerType = hme.advertise.noAdsLayerType();

                            // Time left = start + `secondLastTime` × 1000 − now. Example: start
                            // 1,000,000, `secondLastTime` 600 and now 1,500,000 give 100,000 ms,
                            // so the text is left alone. A result of zero or less shows finished.
                            long time = buildingGroupSkinPostData.startTime - hme.getTimeMillis() +
                                        GBuildingGroupSkinConfig.getConfigByRelationFunctionID(
                                                data.afId, adsLayerType).secondLastTime *
                                        1000;

                            if (time <= 0)
                            {
                                item.Text_countDown.setString(GTextEnum.Text_finished);
                            }
                        }
                    }
                    else if (mainId == 491)
                    {
                        SetPhasedAwardLevel(item, mainId);
                    }
                    else
                    {
                        long closeEventTime = hme.funEventGroup.getCloseEventTime(data.afId);
                        // Ids 256, 258 and 361 always read as finished here, the same as in
                        // `refreshLeftCountDownTime`.
                        if (data.afId == 256)
                        {
                            item.Text_countDown.setString(GTextEnum.Text_finished);
                        }
                        else if (data.afId == 258)
                        {
                            item.Text_countDown.setString(GTextEnum.Text_finished);
                        }
                        else if (data.afId == 361)
                        {
                            item.Text_countDown.setString(GTextEnum.Text_finished);
                        }
                        else if (closeEventTime == -1)
                        {
                            refreshPreUnlockFunEventText(data, item);
                        }
                        else
                        {
                            item.Text_countDown.setString(GTextEnum.Text_finished);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Refreshes the red dots of the left column. Activity 47 redraws the dot of every bound cell
    /// in place, without a rebind. Any other id rebinds the whole list through `setDataList`, which
    /// reruns every bind step and not only the red dot. An id that has no entry is ignored. During
    /// an adventure the task list is refreshed instead.
    /// </summary>
    public void RefreshLeftRedPoint(int afId = -1, bool isActivity = true)
    {
        // `&` on two bools evaluates both sides but gives the same result as `&&`.
        if ((afId == 47 & isActivity))
        {
            if (Singleton<AdventureControl>.Instance.IsInAdventure)
            {
                HGameUI.gameOuter.RefreshTaskList();
                return;
            }

            for (int i = _model.activityScroll.scrollView.gridList.Length - 1; i >= 0; i--)
            {
                ActivityClass data = (ActivityClass)_model.activityScroll.getGridData(i);
                UIElement_activityItem item = _model.activityScroll.getGrid(i);
                refreshLeftRed(item, data);
            }

            return;
        }

        ActivityClass activityClass = getLeftActivityByType(afId, isActivity);
        // With the default -1 the lookup finds nothing, but the check lets it through, so a call
        // with no arguments always rebinds.
        if (afId != -1 && activityClass == null)
        {
            return;
        }

        if (Singleton<AdventureControl>.Instance.IsInAdventure)
        {
            HGameUI.gameOuter.RefreshTaskList();
            return;
        }

        _model.activityScroll.setDataList(_leftGroupList);
    }

    /// <summary>
    /// Removes a left entry once `IsLastDayAllReward` reports its rewards for the last day as all
    /// claimed. The boxed object must be an int; any other type makes the cast throw. Id 524 is
    /// tied to the left activity entry 437. Other ids are looked up as function entries with the
    /// same id.
    /// </summary>
    public void onRefreshTimeLimitReward(object obj)
    {
        int activityId = (int)obj;
        if (Singleton<AdventureControl>.Instance.IsInAdventure)
        {
            return;
        }

        if (activityId == 524)
        {
            ActivityClass ac6 = getLeftActivityByType(437, true);
            if (ac6 != null)
            {
                if (HGameUI.activityLimitedTimeEntry.IsLastDayAllReward(activityId))
                {
                    removeOneLeftBtn(_leftGroupList.indexOf(ac6));
                }
            }
        }
        else
        {
            ActivityClass ac2 = getLeftActivityByType(activityId, false);
            if (ac2 != null)
            {
                if (HGameUI.activityLimitedTimeEntry.IsLastDayAllReward(activityId))
                {
                    removeOneLeftBtn(_leftGroupList.indexOf(ac2));
                }
            }
        }
    }

    // 移除Left的Btn
    public void RemoveOneLeftBtnByFunctionId(object obj)
    {
        int functionId = (int)obj;
        if (Singleton<AdventureControl>.Instance.IsInAdventure)
        {
            return;
        }

        ActivityClass ac = getLeftActivityByFunctionId(functionId);
        if (ac != null)
        {
            removeOneLeftBtn(_leftGroupList.indexOf(ac));
        }
    }

    // 显示左列表
    public void setLeftScrollActive(bool isActive)
    {
        _model.Activity_Left.setActive(isActive);
    }

    /// <summary>
    /// Bind callback of the left scroll, run for each cell whenever the data list is set. It first
    /// turns off every optional widget, and each refresh step then turns on only what applies. The
    /// steps that follow share the `countDownTime` and `treasure_item` fields, so their order
    /// matters: `refreshLeftIcon` may write debug text that `refreshLeftCountDownTime` then
    /// replaces, and the last progress step to run sets the slider width.
    /// </summary>
    private void activityScrollLeftDataAction(UIElement_activityItem element, object data)
    {
        ActivityClass activityClass = (ActivityClass)data;
        // While the DLC scene is active, cells stay invisible but are still bound.
        element.setActive(!Singleton<DlcControl>.Instance.isInDlc);
        element.iconEffect.setActive(false);
        element.freeIcon.setActive(false);
        element.treasure_item.setActive(false);
        // Slide-in for a newly opened activity. Touch (for up to 30000 ms) and building input are
        // blocked, the cell is put 160 px to the right, and after 500 ms it slides back to x = 0
        // over 1 s.
        if (activityClass.isActivity && activityClass.afId == hme.hactivity.LeftAnimActivityId)
        {
            GUIControl.setTouchEnabled(false, 30000);
            Singleton<BuildingInputSystem>.Instance.ForbidInput(true);
            element.transform.localPosition = new Vector3(160, element.transform.localPosition.y);
            HGameUI.gameOuter.uiSetTimeOut(
                () =>
                {
                    element.transform.DOLocalMoveX(0, 1).OnComplete(() =>
                    {
                        // 1s过后才点击
                        GActivityConfig gActivityConfig = GActivityConfig.getG(activityClass.afId);
                        string ActionKey = ConstData.ACTIVITY_START_ACTION + gActivityConfig.id.ToString();
                        bool not_new_user = HGameC.playerSave.getBool(ActionKey);
                        // Input is given back only when the activity has no start action, or when
                        // its save key has not been set. Otherwise touch stays blocked once the
                        // slide ends.
                        if (gActivityConfig.startActionID <= 0 || !not_new_user)
                        {
                            HGameUI.gameOuter.uiSetTimeOut(() => { GUIControl.setTouchEnabled(true, 30000); }, 500);
                            Singleton<BuildingInputSystem>.Instance.ForbidInput(false);
                        }

                        // Cleared so that later rebinds of this cell do not replay the animation.
                        hme.hactivity.LeftAnimActivityId = 0;
                    });
                }, 500);
        }
        else if (!activityClass.isActivity && activityClass.afId == hme.funEventGroup.LeftAnimFuncId)
        {
            GUIControl.setTouchEnabled(false, 30000);
            Singleton<BuildingInputSystem>.Instance.ForbidInput(true);
            element.transform.localPosition = new Vector3(160, element.transform.localPosition.y);
            HGameUI.gameOuter.uiSetTimeOut(
                () =>
                {
                    element.transform.DOLocalMoveX(0, 1).OnComplete(() =>
                    {
                        // 1s过后才点击
                        HGameUI.gameOuter.uiSetTimeOut(() => { GUIControl.setTouchEnabled(true, 30000); }, 500);
                        Singleton<BuildingInputSystem>.Instance.ForbidInput(false);
                        hme.funEventGroup.LeftAnimFuncId = 0;
                    });
                }, 500);
        }

        // Looked up once per bind and passed both to the click handler and to the countdown.
        // Activity entries always get null.
        FunEventGroupItemData funEventGroupItemData = null;
        if (!activityClass.isActivity)
        {
            funEventGroupItemData = hme.funEventGroup.getFunData(activityClass.afId);
        }

        initLeftBtnClick(activityClass, element, funEventGroupItemData);
        refreshLeftRank(activityClass, element);
        refreshLeftIcon(activityClass, element);
        refreshTreasureProcess(activityClass, element);
        refreshLeftCountDownTime(activityClass, element, funEventGroupItemData);
        refreshLeftRed(element, activityClass);
        refreshEffect(element, activityClass);
        RefreshBuildItemPreSaleProgress(element, activityClass, funEventGroupItemData != null);
        refreshBPEventProcess(activityClass, element);
    }


    /// <summary>
    /// Replaces the click delegate on every bind. The closure captures `funEventGroupItemData` as
    /// it was at bind time, so a click uses that value until the next rebind. Function entries with
    /// a UI mapping open it when they match one of four cases; otherwise a recorded close time
    /// leads to a reward or timeout popup. Unmapped functions go to the adventure or the
    /// anniversary path. Activities go to a notice window, a mini game, their UI, or a direct scene
    /// entry.
    /// </summary>
    private void initLeftBtnClick(ActivityClass activityClass, UIElement_activityItem element,
        FunEventGroupItemData funEventGroupItemData)
    {
        element.Button.click = delegate()
        {
            //活动Icon点击_主页活动区域
            LogIconClick(activityClass.afId, activityClass.functionId);
            if (!activityClass.isActivity)
            {
                // Close time of the event, or -1 when none is recorded. It decides the fallback
                // after the four direct-open cases.
                long time5 = hme.funEventGroup.getCloseEventTime(activityClass.afId);
                if (UIConfig.functionIDToUIIDdic.contains(activityClass.afId))
                {
                    if (funEventGroupItemData != null)
                    {
                        GameUIBase ui = HGameC.ui.getUIByID(UIConfig.functionIDToUIIDdic.get(activityClass.afId));
                        Tripeaks.Utils.WinManager.Instance.OpenWin(ui, false, -1, activityClass.afId);
                        return;
                    }
                    else if (GFunctionConfig.getG(530).relationIDsSet.contains(activityClass.afId))
                    {
                        GameUIBase ui = HGameC.ui.getUIByID(UIConfig.functionIDToUIIDdic.get(activityClass.afId));
                        Tripeaks.Utils.WinManager.Instance.OpenWin(ui, false, -1, activityClass.afId);
                        return;
                    }
                    else if (hme.activityReturnEncore.CheckContains(activityClass.afId))
                    {
                        GameUIBase ui = HGameC.ui.getUIByID(UIConfig.functionIDToUIIDdic.get(activityClass.afId));
                        Tripeaks.Utils.WinManager.Instance.OpenWin(ui, false, -1, activityClass.afId);
                        return;
                    }
                    else if (GFunctionConfig.getFunRevertMainID(activityClass.afId) == 225 ||
                             activityClass.afId == 491)
                    {
                        GameUIBase ui = HGameC.ui.getUIByID(UIConfig.functionIDToUIIDdic.get(activityClass.afId));
                        Tripeaks.Utils.WinManager.Instance.OpenWin(ui, false, -1, activityClass.afId);
                        return;
                    }
                    else if (time5 != -1)
                    {
                        //倒计时为正常事件才走弹窗弹出
                        if (time5 > hme.getTimeMillis())
                        {
                            //走倒计时结束奖励
                            if (GFunctionConfig.getFunRevertMainID(activityClass.afId) == 96)
                            {
                                // A close time still in the future with main type 96 shows the
                                // reward popup with the pair {199, afId} and an empty item list.
                                // The close event is removed when the popup is hidden.
                                int[] arg = new[] {199, activityClass.afId};
                                HGameUI.awesomeItem.setHideOverCall(() => {
                                    hme.funEventGroup.removeCloseEvent(activityClass.afId);
                                });
                                HGameUI.awesomeItem.show(new SList<ItemData>(), arg);
                            }
                            else
                            {
                                onLeftClickFinishedFunction(activityClass.afId);
                            }
                        }
                        else
                        {
                            onLeftClickFinishedFunction(activityClass.afId);
                        }
                    }
                }
                else
                {
                    // Functions without a UI mapping are handled only for main types 794 and 846;
                    // any other type does nothing on click.
                    if (GFunctionConfig.getFunRevertMainID(activityClass.afId) == 794)
                    {
                        Singleton<AdventureControl>.Instance.OnClickFuncEventIcon(activityClass.afId);
                    }
                    else if (GFunctionConfig.getFunRevertMainID(activityClass.afId) == 846)
                    {
                        if (!hme.hsystem.checkOnline(true))
                        {
                            return;
                        }

                        // The anniversary path stops quietly if it has no main config or no event
                        // data. Otherwise it prompts through the delayed-hotfix tool with the
                        // function's bundle id.
                        var mainCfg = GActivityAnniversaryMainConfig.getG(activityClass.afId);
                        if (mainCfg == null) return;
                        if (funEventGroupItemData == null) return;
                        var func = GFunctionConfig.getG(activityClass.afId);
                        if (func != null)
                        {
                            DelayHotfixTool.DelayHotfixPrompt(func.bundleHotfixInfoID);
                        }
                    }
                }
            }
            else
            {
                // During the pre-open notice period, the click opens a notice window instead of
                // the activity. Id 562 has a notice window of its own.
                if (hme.hactivity.isActivityOpenNotice(activityClass.afId))
                {
                    if (activityClass.afId == 562)
                    {
                        HGameUI.monopolyNotice.Open(false, activityClass.afId);
                        return;
                    }

                    HGameUI.activityNotice.Open(false, activityClass.afId);

                    return;
                }

                GActivityConfig gActivityConfig = GActivityConfig.getG(activityClass.afId);

                if (UIConfig.activityIDToUIIDdic.contains(activityClass.afId))
                {
                    // Activity 50 with no time left shows the finished popup for its function id
                    // instead of opening its UI.
                    if (activityClass.countDownTime <= 0L && activityClass.afId == 50) //活动没结束的情况下弹奖励已领取
                    {
                        onLeftClickFinishedFunction(gActivityConfig.functionID);
                        return;
                    }

                    // `CheckLeftBtnOtherCond` returns true to stop the click, which happens when
                    // one of its network-gated ids fails the online check.
                    if (CheckLeftBtnOtherCond(activityClass.afId))
                    {
                        return;
                    }


                    // Mini games skip the window system and are entered directly with argument 0,
                    // after an online check.
                    if (hme.miniGame.CheckIsMiniGameById(activityClass.afId))
                    {
                        if (!hme.hsystem.checkOnline(true))
                        {
                            return;
                        }

                        hme.miniGame.EnterMiniGame(activityClass.afId, 0);
                    }
                    else
                    {
                        openUI(activityClass);
                    }
                }
                else if (activityClass.afId == 411)
                {
                    if (!hme.hsystem.checkOnline(true))
                    {
                        return;
                    }

                    var functionId = GActivityConfig.getG(411).functionID;
                    Singleton<AdventureControl>.Instance.EnterAdventure(functionId);
                }
                else if (activityClass.afId == 476)
                {
                    if (!hme.hsystem.checkOnline(true))
                    {
                        return;
                    }

                    Singleton<DinnerPartyRoomControl>.Instance.EnterRoom();
                }
                else if (activityClass.afId == 514)
                {
                    if (!hme.hsystem.checkOnline(true))
                    {
                        return;
                    }

                    Singleton<DinnerPartyMergeRoomControl>.Instance.EnterRoom();
                }
            }
        };
    }

    /// <summary>
    /// Returns true, meaning "stop", only for ids 444, 516 and 546 when `checkOnline(true)` fails.
    /// All other ids always return false.
    /// </summary>
    private bool CheckLeftBtnOtherCond(int acId)
    {
        if (acId == 444 || acId == 516 || acId == 546)
        {
            if (!hme.hsystem.checkOnline(true))
            {
                return true;
            }
        }

        return false;
    }

    // 活动结束打开弹窗
    private void onLeftClickFinishedFunction(int afId)
    {
        refreshLeftGroup();
        // 任务寻宝根据活动取对应任务宝箱
        if (GActivityTreasureHuntConfig.getG(afId) != null)
        {
            SList<ItemData> datas = hme.treasureHunt2.notGainReward(-1);
            if (datas.Count > 0)
            {
                HGameUI.awesomeItem.Open(true, datas, false, 234);
                HGameUI.awesomeItem.setHideOverCall(() => { hme.funEventGroup.removeCloseEvent(afId); });
            }
            else
            {
                HGameUI.alert2.showAlert1("", GTextEnum.FunEvent_timeout, GTextEnum.Okay,
                    () => { hme.funEventGroup.removeCloseEvent(afId); });
            }
        }
        else
        {
            HGameUI.alert2.showAlert1("", GTextEnum.FunEvent_timeout, GTextEnum.Okay,
                () => { hme.funEventGroup.removeCloseEvent(afId); });
        }
    }

    // 打开活动UI
    private void openUI(ActivityClass activityClass)
    {
        GameUIBase ui;
        // Function id handed to `OpenWin` and used for the luck-spin check below.
        int undefiledID;

        if (activityClass.isActivity)
        {
            if (hme.subsectionRank.isSubsectionActivity(activityClass.afId) || activityClass.afId == 49 ||
                activityClass.afId == 52 || activityClass.afId == 480 || activityClass.afId == 484 ||
                activityClass.afId == 489)
            {
                if (!hme.hsystem.checkOnline(true))
                {
                    return;
                }
            }

            ui = HGameC.ui.getUIByID(UIConfig.activityIDToUIIDdic.get(activityClass.afId));
            undefiledID = GActivityConfig.getG(activityClass.afId).functionID;
        }
        else
        {
            ui = HGameC.ui.getUIByID(UIConfig.functionIDToUIIDdic.get(activityClass.afId));
            undefiledID = activityClass.afId;
        }

        var mainId = GFunctionConfig.getFunRevertMainID(undefiledID);

        // For luck-spin main types 86 and 223: if the configured prize index is already in the
        // player's won set, the click shows that prize as a single-item popup, built from columns
        // 1 and 2 of its `rewardItems` row, instead of opening the window.
        if (mainId == 86 || mainId == 223)
        {
            var lPostdata = hme.luckSpin.getHPartData().functionDataMap.get(undefiledID);
            if (lPostdata != null)
            {
                var lCof = GLuckSpinConfig.getG(undefiledID);
                // A `prizeIndex` of -1 or lower means no fixed prize is configured, so the window
                // opens normally.
                if (lCof.prizeIndex > -1)
                {
                    if (lPostdata.prizeIndexSet.contains(lCof.prizeIndex))
                    {
                        var ll = new SList<ItemData>();

                        ll.add(hme.bag.createItem(lCof.rewardItems[lCof.prizeIndex][1],
                            lCof.rewardItems[lCof.prizeIndex][2]));
                        HGameUI.awesomeItemSimple.show(ll);

                        return;
                    }
                }
            }
        }

        Tripeaks.Utils.WinManager.Instance.OpenWin(ui, false, -1, undefiledID);
    }

    // 显示排名信息
    private void refreshLeftRank(ActivityClass activityClass, UIElement_activityItem element)
    {
        element.img_deltaScore.setActive(false);

        if (activityClass.isActivity)
        {
            element.Text_rankScoreUp.setActive(false);
            element.Image_rankScoreUp.setActive(false);
            if (hme.subsectionRank.isSubsectionActivity(activityClass.afId)) //分段赛模式
            {
                element.rank.setActive(true);
                GActivityConfig activityConfig = GActivityConfig.getG(activityClass.afId);
                PlayerSubsectionRankTool temp = hme.func.getSubsectionRankTool(activityConfig.functionID);
                long value = temp.getRankData().value;
                int rank = temp.getRank();
                // Rank improvement stored per function id. It is read here, before the badge is
                // decided, and only drives the animation below.
                int ndelta = hme.subsectionRank.deltaRankMap.get(activityConfig.functionID);
                if (value > 0 && rank > 0)
                {
                    element.Text_rank.setActive(true);
                    element.Image_rank.setActive(true);
                    element.Text_rank.setString(string.Format("{0}", rank));
                }
                else
                {
                    element.Text_rank.setActive(false);
                    element.Image_rank.setActive(false);
                }

                if (hme.subsectionRank.isOnlySubSectionActivityAndWinning(activityClass.afId))
                {
                    // Plays once per rank improvement. The number tweens from rank plus delta (the
                    // old rank) down to rank over 0.5 s. Example: rank 2 with delta 3 counts 5 to 2.
                    // Resetting the delta to 0 when the scale ends stops it replaying on the next
                    // rebind.
                    if (ndelta != 0 && ndelta > 0)
                    {
                        int current = rank + ndelta;
                        DOTween.To(() => current, val => { element.Text_rank.setText(string.Format("{0}", val)); },
                            rank, 0.5f);
                        // The scale sequence lasts 1 s: it grows to 1.3 and then shrinks to 0.8,
                        // while the number tween takes 0.5 s. The completion callback pins the
                        // scale at (0.8, 0.8, 1).
                        var seq = DOTween.Sequence();
                        var scaleBig = element.rank.transform.DOScale(1.3f, 0.5f);
                        var scaleSmall = element.rank.transform.DOScale(0.8f, 0.5f).OnComplete(() =>
                        {
                            element.rank.transform.localScale = new Vector3(0.8f, 0.8f, 1);
                            hme.subsectionRank.deltaRankMap.put(activityConfig.functionID, 0);
                        });
                        seq.Append(scaleBig);
                        seq.Append(scaleSmall);
                    }
                }
            }
            else
            {
                element.rank.setActive(false);
            }

            int functionId = GActivityConfig.getG(activityClass.afId).functionID;

            if (hme.emigratedCompetition.CheckIsShowGameOuterLeftActivity(functionId))
            {
                int rank = hme.emigratedCompetition.getRank(functionId);
                element.rank.setActive(false);
                if (rank > 0)
                {
                    element.rank.setActive(true);
                    element.Text_rank.setActive(true);
                    element.Image_rank.setActive(true);
                    element.Text_rank.setString(string.Format("{0}", rank));
                }
            }

            if (activityClass.afId == 472)
            {
                int rank = hme.newPveCommitProps.getRank();
                element.rank.setActive(false);
                if (rank > 0)
                {
                    element.rank.setActive(true);
                    element.Text_rank.setActive(true);
                    element.Image_rank.setActive(true);
                    element.Text_rank.setString(string.Format("{0}", rank));
                }
            }
        }
        else
        {
            element.rank.setActive(false);
        }
    }

    /// <summary>
    /// Computes `countDownTime` and writes the countdown text. There are three paths. Entries with
    /// event data use the event's time left, with a special case for gift packs. Functions without
    /// data use a per-type rule. Activities use their end time, or an earlier reset time, with
    /// special cases for 441, 556 and 557. At the end, only a positive countdown is formatted; the
    /// other branches have already written their own text.
    /// </summary>
    private void refreshLeftCountDownTime(ActivityClass activityClass, UIElement_activityItem element,
        FunEventGroupItemData funEventGroupItemData)
    {
        if (activityClass.isActivity)
        {
            if (hme.hactivity.isActivityOpenNotice(activityClass.afId))
            {
                GActivityConfig configG = GActivityConfig.getG(activityClass.afId);
                element.Text_countDown.setString(GTextEnum.Text_unlockSoon);
                // In the notice state the countdown runs to the start time, not the end.
                // `RefreshTimeLeft` removes the entry when it reaches zero.
                activityClass.countDownTime = configG.startTimeT.getNextTime() - DateControl.getTimeMillis();
                return;
            }

            // When the activity cannot be joined, "over" is shown and the stored countdown keeps
            // its previous value.
            if (!hme.hactivity.checkCanJoinActivityForG(activityClass.afId))
            {
                element.Text_countDown.setString(GTextEnum.Text_over);
                return;
            }
        }

        int mainId = GFunctionConfig.getFunRevertMainID(activityClass.afId);

        if (funEventGroupItemData != null)
        {
            activityClass.countDownTime = hme.funEventGroup.getEventLastTime(activityClass.afId, -1);

            if (GFunctionConfig.getG(530).relationIDsSet.contains(activityClass.afId))
            {
                // 礼包比较特殊
                GiftPackNewTemplateFunOneData funOneData =
                    hme.giftPackNewTemplate.getHPartData().funOneDataMap[activityClass.afId];
                if (funOneData != null && funOneData.endCharge)
                {
                    // Gift packs after purchase (`endCharge`) stop the countdown once 3 or more
                    // rewards are received. Otherwise the deadline is the next daily boundary
                    // after start + 2 days, as `TimeUtils.getNextDailyTime` defines it, and the
                    // countdown is that deadline minus now.
                    if (funOneData.receiveSet.Count >= 3)
                    {
                        activityClass.countDownTime = -1;
                    }
                    else
                    {
                        long time = funOneData.startTime + TimeUtils.dayTime * 2;
                        time = TimeUtils.getNextDailyTime(time);
                        activityClass.countDownTime = time - DateControl.getTimeMillis();
                    }
                }
            }
        }
        else if (!activityClass.isActivity)
        {
            if (GFunctionConfig.getG(530).relationIDsSet.contains(activityClass.afId))
            {
                GiftPackNewTemplateFunOneData funOneData =
                    hme.giftPackNewTemplate.getHPartData().funOneDataMap[activityClass.afId];
                if (funOneData != null && funOneData.endCharge)
                {
                    if (funOneData.receiveSet.Count >= 3)
                    {
                        activityClass.countDownTime = -1;
                    }
                    else
                    {
                        long time = funOneData.startTime + TimeUtils.dayTime * 2;
                        time = TimeUtils.getNextDailyTime(time);
                        activityClass.countDownTime = time - DateControl.getTimeMillis();
                    }
                }
            }
            else if (hme.activityReturnEncore.CheckContains(activityClass.afId))
            {
                // Return-encore entries count down to their stored end time and draw the text
                // right away.
                activityClass.countDownTime =
                    hme.activityReturnEncore.GetEndTime(activityClass.afId) - hme.getTimeMillis();
                element.Text_countDown.setString(
                    TimeUtils.getDayOrTimeStringByMillis(activityClass.countDownTime, false, true));
            }
            else if (mainId == 225)
            {
                BuildingGroupSkinPostData buildingGroupSkinPostData =
                    hme.buildingGroupSkin.getHPartData().buildingGroupSkinPostMap.get(activityClass.afId);
                if (buildingGroupSkinPostData != null)
                {
                    int adsLayerType = hme.advertise.noAdsLayerType();
                    // The same formula as in `refreshLanguageLeft`: start + `secondLastTime` ×
                    // 1000 − now.
                    long time = buildingGroupSkinPostData.startTime - hme.getTimeMillis() +
                                GBuildingGroupSkinConfig.getConfigByRelationFunctionID(activityClass.afId,
                                        adsLayerType)
                                    .secondLastTime * 1000;
                    if (time <= 0)
                    {
                        activityClass.countDownTime = -1;
                        element.Text_countDown.setString(GTextEnum.Text_finished);
                    }
                    else
                    {
                        activityClass.countDownTime = time;
                        element.Text_countDown.setString(
                            TimeUtils.getDayOrTimeStringByMillis(activityClass.countDownTime, false, true));
                    }
                }
            }
            else if (mainId == 491)
            {
                // Phased-award entries keep their existing countdown. Only the text and the red
                // dot change.
                SetPhasedAwardLevel(element, mainId);
            }
            else
            {
                long closeEventTime = hme.funEventGroup.getCloseEventTime(activityClass.afId);
                if (activityClass.afId == 256)
                {
                    activityClass.countDownTime = -1;
                    element.Text_countDown.setString(GTextEnum.Text_finished);
                }
                else if (activityClass.afId == 258)
                {
                    activityClass.countDownTime = -1;
                    element.Text_countDown.setString(GTextEnum.Text_finished);
                }
                else if (activityClass.afId == 361)
                {
                    activityClass.countDownTime = -1;
                    element.Text_countDown.setString(GTextEnum.Text_finished);
                }
                else if (closeEventTime == -1)
                {
                    //显示提示信息
                    refreshPreUnlockFunEventText(activityClass, element);
                }
                else
                {
                    activityClass.countDownTime = -1;
                    element.Text_countDown.setString(GTextEnum.Text_finished);
                }
            }
        }
        else
        {
            GActivityConfig activityConfig = GActivityConfig.getG(activityClass.afId);
            // Counts down to the end time, unless the next reset comes earlier and is positive.
            // Example: end in 5 days and reset in 1 day gives a 1-day countdown. Ids 437 and 471
            // always use the end time.
            long nextTime = activityConfig.endTimeT.getNextTime();
            if (activityClass.afId != 437 &&
                activityClass.afId != 471)
            {
                long ntime = activityConfig.resetTimeT.getNextTime();
                if (ntime > 0 && ntime < nextTime)
                {
                    nextTime = ntime;
                }
            }

            switch (activityClass.afId)
            {
                // Activity 441 follows the gift-pack deadline. A `nextTime` of 0 makes the
                // countdown negative, so no time text is drawn.
                case 441: // 礼包跟随活动时间 不用相对时间
                {
                    int functionId = GActivityConfig.getG(441).functionID;
                    GiftPackNewTemplateFunOneData funOneData =
                        hme.giftPackNewTemplate.getHPartData().funOneDataMap[functionId];
                    if (funOneData != null && funOneData.endCharge) //充值成功之后
                    {
                        if (funOneData.receiveSet.Count >= 3)
                        {
                            nextTime = 0;
                        }
                        else
                        {
                            nextTime =
                                funOneData.startTime +
                                TimeUtils
                                    .dayTime *
                                2;
                            nextTime =
                                TimeUtils
                                    .getNextDailyTime(
                                        nextTime);
                        }
                    }
                }
                    break;
                case 556:
                    // While a reward is pending, `nextTime` -1 makes the countdown negative, and
                    // the cell shows the battle result name set here.
                    if (hme.pk.IsWaitReward())
                    {
                        nextTime = -1;
                        element.Text_countDown.setString(hme.pk.GetBattleResName());
                    }
                    else
                    {
                        nextTime = hme.pk.GetActivityShowTime();
                    }

                    break;
                case 557:
                    // Now is added so that the shared subtraction below leaves exactly the buff's
                    // remaining time.
                    nextTime = hme.buffActivity.GetBuffLastTimeByFunctionId(GActivityConfig.getG(557).functionID) +
                               DateControl.getTimeMillis();
                    break;
            }

            activityClass.countDownTime =
                nextTime -
                DateControl
                    .getTimeMillis();
        }

        // Only positive countdowns reach the formatting switch.
        element.Text_countDown.setActive(true);
        if (activityClass.countDownTime > 0L)
        {
            switch (activityClass.afId)
            {
                // Activity 12 shows Free instead of a time while free attempts remain.
                case 12:
                    if (hme.dailyChallenge.RestFreeTimes() > 0)
                    {
                        element.Text_countDown.setString(GTextEnum.Free);
                    }
                    else
                    {
                        element.Text_countDown.setString(TimeUtil.getDayOrTimeStringByMillis3(
                            activityClass.countDownTime, false, true));
                    }

                    break;
                case 57:
                    refreshCardSolitaireText(element, activityClass);
                    break;
                default:
                    element.Text_countDown.setString(TimeUtil.getDayOrTimeStringByMillis3(
                        activityClass.countDownTime, false, true));
                    break;
            }
        }
    }

    /// <summary>
    /// Marks the entry as having no countdown and writes its pre-unlock hint. For a function of
    /// main type 794, it finds the first event-item config whose `functionArgs[0]` is this id. In
    /// that config's `unlockArgs` it takes the first row whose first value is 2, and formats the
    /// row's second value, named as the required player level, into the preview text. Example: rows
    /// [[1,5],[2,30]] give 30. Any other case shows unlock soon.
    /// </summary>
    private void refreshPreUnlockFunEventText(ActivityClass activityClass, UIElement_activityItem item)
    {
        activityClass.countDownTime = -1;
        int funcId = activityClass.afId;
        if (!activityClass.isActivity && GFunctionConfig.getFunRevertMainID(funcId) == 794)
        {
            GFunEventItemConfig gFunEventItemConfig =
                GFunEventItemConfig.getGDic().FirstOrDefault(c => c.functionArgs[0] == funcId);
            if (gFunEventItemConfig != null)
            {
                int[] args =
                    gFunEventItemConfig.unlockArgs.FirstOrDefault(a => a[0] == 2);
                if (args != null && args.Length > 1)
                {
                    int playerLevelReq = args[1];
                    item.Text_countDown.setString(string.Format(GTextEnum.EventPreview_descriptive2, playerLevelReq));
                    return;
                }
            }
        }

        item.Text_countDown.setString(GTextEnum.Text_unlockSoon);
    }

    /// <summary>
    /// Activity 57's text is Free when a daily free entry remains and at least one configured free
    /// rate is positive. Otherwise it shows the countdown, or "over" when the activity can no
    /// longer be joined.
    /// </summary>
    private void refreshCardSolitaireText(UIElement_activityItem element, ActivityClass activityClass)
    {
        if (hme.hactivity.checkCanJoinActivityForG(activityClass.afId))
        {
            if (hme.cardSolitaire.getHPartData().dayFreeEnterNum > 0 &&
                GGlobal.cardSolitaireRateFree.Any(rate => rate.value > 0)) //每天极低进入概率
            {
                element.Text_countDown.setString(GTextEnum.Free);
            }
            else
            {
                element.Text_countDown.setString(
                    TimeUtils.getDayOrTimeStringByMillis2(activityClass.countDownTime, false, true));
            }
        }
        else
        {
            element.Text_countDown.setString(GTextEnum.Text_over);
        }
    }

    /// <summary>
    /// Pre-sale progress bar. Width = clamp(curScore / key of the last `scoreReward` tier, 0, 1) ×
    /// the full bar width. Example: score 150, last key 600 and a 400 px bar give 100 px. Without
    /// player data for the function, the bar is hidden.
    /// </summary>
    private void RefreshBuildItemPreSaleProgress(UIElement_activityItem item, ActivityClass activityClass,
        bool hasFunEventGroupItemData)
    {
        if (IsBuildItemPreSale(activityClass, hasFunEventGroupItemData))
        {
            int functionId;
            if (activityClass.isActivity)
            {
                functionId = GActivityConfig.getG(activityClass.afId).functionID;
            }
            else
            {
                functionId = activityClass.afId;
            }

            BuildItemPreSaleFunOneData funOneData = hme.buildItemPreSale.getHPartData().funcDataMap.get(functionId);
            if (funOneData == null)
            {
                item.treasure_item.setActive(false);
            }
            else
            {
                item.treasure_item.setActive(true);
                GActivityBuildingItemPreSaleConfig config = GActivityBuildingItemPreSaleConfig.getG(functionId);
                DIntData scoreReward = config.scoreReward[config.scoreReward.Length - 1];
                float factor = Mathf.Clamp((float)funOneData.curScore / scoreReward.key, 0f, 1f);
                float with = factor * item.treasure_item_slider1_Img.transform.sizeDelta.x;
                item.treasure_item_slider1.transform.sizeDelta =
                    new Vector2(with, item.treasure_item_slider1.transform.sizeDelta.y);
                item.treasure_item.setActive(true);
            }
        }
    }

    /// <summary>
    /// True for activity 60, for any return-encore function, and, only when event data exists, for
    /// the listed pre-sale function ids. Any other activity returns false.
    /// </summary>
    private bool IsBuildItemPreSale(ActivityClass activityClass, bool hasFunEventGroupItemData)
    {
        if (activityClass.isActivity)
        {
            return activityClass.afId == 60;
        }

        if (hme.activityReturnEncore.CheckContains(activityClass.afId))
        {
            return true;
        }

        if (!hasFunEventGroupItemData)
        {
            return false;
        }

        return activityClass.afId == 454 ||
               activityClass.afId == 457 ||
               activityClass.afId == 458 ||
               activityClass.afId == 459 ||
               activityClass.afId == 461 ||
               activityClass.afId == 462 ||
               activityClass.afId == 463 ||
               activityClass.afId == 464 ||
               activityClass.afId == 465 ||
               activityClass.afId == 547;
    }

    /// <summary>
    /// With a red point, shows the dot and the claim text. Otherwise hides the dot and shows the
    /// phased-award status text.
    /// </summary>
    private void SetPhasedAwardLevel(UIElement_activityItem element, int funcType)
    {
        if (!hme.phasedAward.HasRedPoint(funcType))
        {
            element.red.setActive(false);
            element.Text_countDown.setString(hme.phasedAward.IconText(funcType));
        }
        else
        {
            element.red.setActive(true);
            element.Text_countDown.setString(GTextEnum.Text_claim);
        }
    }

    /// <summary>
    /// Sets the red dot of a left cell. The first treasure-hunt activity and the first
    /// treasure-hunt event use red points 53 and 105 and stop there. For every other entry the dot
    /// is cleared, activities are mapped to their function id, and the function's main type picks
    /// the source. After the switch, main type 96 and the dream-florist, excavate and battle-pass
    /// configs replace that result, so later checks win.
    /// </summary>
    private void refreshLeftRed(UIElement_activityItem element, ActivityClass activityClass)
    {
        if (null == element || null == activityClass)
        {
            return;
        }

        int afId = activityClass.afId;
        if (activityClass.isActivity)
        {
            int treasureHuntActivityId = HGameC.player.treasureHunt2.GetFirstActivityID();
            if (activityClass.afId == treasureHuntActivityId)
            {
                element.red.setActive(HGameC.redPoint.has(53));
                return;
            }
        }
        else
        {
            int treasureHuntFuncEventId = HGameC.player.treasureHunt2.GetFirstEventFuncID();
            if (activityClass.afId == treasureHuntFuncEventId)
            {
                element.red.setActive(HGameC.redPoint.has(105));
                return;
            }
        }

        // Clearing first means any main type without a case, or an unknown function, ends with the
        // dot off.
        element.red.setActive(false);

        if (activityClass.isActivity)
        {
            afId = GActivityConfig.getG(activityClass.afId).functionID;
        }

        // An id without a function config keeps the dot off.
        if (null == GFunctionConfig.getG(afId))
        {
            return;
        }

        var mainId = GFunctionConfig.getFunRevertMainID(afId);

        switch (mainId)
        {
            case 95:
            case 221:
                // Function 516 shares a main type with the fruit slots but never shows their dot.
                if (afId != 516)
                {
                    element.red.setActive(hme.fruitSlots.hasRed(afId));
                }
                else
                {
                    element.red.setActive(false);
                }

                break;
            case 86:
            case 223:
                element.red.setActive(hme.luckSpin.hasRed(afId));
                break;
            case 229:
                element.red.setActive(HGameC.redPoint.has(65));
                break;
            case 230:
                element.red.setActive(HGameC.redPoint.has(66));
                break;
            case 225:
            case 226:
            case 227:
                element.red.setActive(hme.buildingGroupSkin.hasRed(afId));
                break;
            case 524:
                element.red.setActive(HGameC.redPoint.has(67));
                break;
            case 427:
                element.red.setActive(HGameC.redPoint.has(55));
                break;
            case 454:
            case 457:
            case 458:
            case 459:
            case 461:
            case 462:
            case 463:
            case 464:
            case 465:
            case 547:
                element.red.setActive(hme.buildItemPreSale.HasRedPoint(afId));
                break;
            case 252:
                element.red.setActive(HGameC.redPoint.has(69));
                break;
            case 258:
                element.red.setActive(HGameC.redPoint.has(77));
                break;
            case 540:
                element.red.setActive(HGameC.redPoint.has(70));
                break;
            case 549:
                element.red.setActive(HGameC.redPoint.has(71));
                break;
            case 541:
                element.red.setActive(HGameC.redPoint.has(74));
                break;
            case 379:
                element.red.setActive(HGameC.redPoint.has(75));
                break;
            case 380:
                element.red.setActive(HGameC.redPoint.has(76));
                break;
            case 220:
                element.red.setActive(HGameC.redPoint.has(78));
                break;
            case 361:
                element.red.setActive(HGameC.redPoint.has(79));
                break;
            case 539:
                element.red.setActive(HGameC.redPoint.has(80));
                break;
            case 665:
                element.red.setActive(HGameC.redPoint.has(81));
                break;
            case 674:
                element.red.setActive(HGameC.redPoint.has(83));
                break;
            case 426:
                element.red.setActive(HGameC.redPoint.has(88));
                break;
            case 794:
                // Main type 794 needs both the global red point and the adventure's own check.
                element.red.setActive(HGameC.redPoint.has(102) &&
                                      hme.adventure.HasRedPoint(afId));
                break;
            // Main type 666 leaves the dot off, as cleared above.
            case 666:
                break;
            case 704:
                element.red.setActive(HGameC.redPoint.has(92));
                break;
            case 715:
                element.red.setActive(HGameC.redPoint.has(93));
                break;
            case 719:
                element.red.setActive(HGameC.redPoint.has(94));
                break;
            case 770:
                element.red.setActive(HGameC.redPoint.has(100));
                break;
            case 726:
                element.red.setActive(HGameC.redPoint.has(95));
                break;
            case 790:
                element.red.setActive(HGameC.redPoint.has(101));
                break;
            case 792:
                element.red.setActive(HGameC.redPoint.has(103));
                break;
            case 843:
                element.red.setActive(HGameC.redPoint.has(104));
                break;
            case 941:
                element.red.setActive(HGameC.redPoint.has(111));
                break;
            case 944:
                element.red.setActive(HGameC.redPoint.has(113));
                break;
            case 972:
                element.red.setActive(HGameC.redPoint.has(117));
                break;
            case 979:
                element.red.setActive(HGameC.redPoint.has(118));
                break;
            case 989:
                element.red.setActive(HGameC.redPoint.has(119));
                break;
            case 997:
                element.red.setActive(hme.fishing.HasRedPoint());
                break;
            case 1003:
                element.red.setActive(HGameC.redPoint.has(121));
                break;
            default:

                element.red.setActive(false);
                break;
        }

        // Main type 96 uses a saved per-function flag instead of the switch result.
        if (mainId == 96)
        {
            bool hasEvent = HGameC.playerSave.getBool("funeventgroup_open_" + afId.ToString());
            element.red.setActive(hasEvent);
        }
        // 梦境花店2.0 小游戏
        if (GDreamFloristMainConfig.getGDic().contains(afId))
        {
            element.red.setActive(HGameC.redPoint.has(99));
        }
        // 借卡发奖励 小游戏
        else if (GExcavateRewardMainConfig.getGDic().contains(afId))
        {
            element.red.setActive(HGameC.redPoint.has(107));
        }
        else if (GBattlePassMainConfig.getGDic().contains(afId) && !activityClass.isActivity)
        {
            element.red.setActive(HGameC.redPoint.has(106));
        }
        else if (GBattlePassNewMainConfig.getGDic().contains(afId) && !activityClass.isActivity)
        {
            element.red.setActive(HGameC.redPoint.has(110));
        }
    }

    /// <summary>
    /// Full rebuild of the left list. It does nothing inside DLC and refreshes the task list during
    /// an adventure. Otherwise it clears the list, scans every activity config and then every
    /// function config, adds the return-encore entries, and sorts. The sort is what binds the
    /// scroll and resizes the column.
    /// </summary>
    public void refreshLeftGroup()
    {
        if (Singleton<DlcControl>.Instance.isInDlc)
        {
            return;
        }

        if (Singleton<AdventureControl>.Instance.IsInAdventure)
        {
            HGameUI.gameOuter.RefreshTaskList();
            return;
        }

        _leftGroupList.clear();
        // The parent's other-activity group is reset in step with this list.
        _parentUi._otherActivity.InitAll();

        // gActivity
        GActivityConfig[] env = GActivityConfig.getGDic().getValues();
        foreach (GActivityConfig gActivityConfig in env)
        {
            if (gActivityConfig == null)
            {
                continue;
            }

            GFunctionConfig g = GFunctionConfig.getG(gActivityConfig.functionID);

            // Cached activities are skipped and not added in this pass.
            bool isCache = hme.hactivity.isCacheActivity(gActivityConfig.id);

            if (!isCache)
            {
                // 判断是否右侧的活动
                if (g == null || !g.showInRight)
                {
                    if (gActivityConfig.showInLobby)
                    {
                        if (hme.hactivity.isActivityOpenNotice(gActivityConfig.id))
                        {
                            // Notice entries are added only once. The bind callback then replaces
                            // their countdown with the time to the start.
                            if (getLeftActivityByType(gActivityConfig.id, true) == null)
                            {
                                long time2 = gActivityConfig.endTimeT.getNextTime();
                                addOneLeftBtn(true, gActivityConfig.id, time2);
                            }
                        }
                        else
                        {
                            bool isOpen = hme.hactivity.checkCanJoinActivityForG(gActivityConfig.id);
                            onRefreshActivityLeftBtn(isOpen, gActivityConfig.id);
                        }
                    }
                }
            }
        }


        // gFunction
        GFunctionConfig[] gFunctionConfigs = GFunctionConfig.getGDic().getValues();
        foreach (GFunctionConfig gFunctionConfig in gFunctionConfigs)
        {
            if (gFunctionConfig != null)
            {
                if (!hme.funEventGroup.isCacheEvent(gFunctionConfig.id))
                {
                    if (gFunctionConfig.showInLobby)
                    {
                        // A function counts as open if it is unlocked or if its event is set to
                        // show in the lobby.
                        bool isOpen = hme.hfunc.isFunctionOpen(gFunctionConfig.id) ||
                                      hme.funEventGroup.isEventShowLobby(gFunctionConfig.id);
                        onRefreshFunctionLeftBtn(isOpen, gFunctionConfig.id);
                    }
                }
            }
        }

        onActivityReturnFactory();

        SortLeftGroupList();
    }

    /// <summary>
    /// Returns 0 when the player is below the open level or fails the join conditions. It returns 1
    /// when the function is a rank activity but there is no ranking to show. It returns 2 when the
    /// player has a positive score and rank and the activity is visible. A match in the normal rank
    /// configs returns 2 directly or breaks out with 1, and the subsection configs are still
    /// scanned afterwards and can raise the result to 2.
    /// </summary>
    private int checkRankCanJoin(GActivityConfig gActivityConfig)
    {
        if (hme.hrole.getHPartData().levelLevel < gActivityConfig.openLevel)
        {
            return 0;
        }

        int result = 0;
        if (hme.role.checkRoleConditions(gActivityConfig.joinConditions, false))
        {
            NormalRankInfoConfig[] rankConfigs = NormalRankInfoConfig.getDic().getValues();
            for (int i = 0; i < rankConfigs.Length; i++)
            {
                if (rankConfigs[i] != null && rankConfigs[i].id == gActivityConfig.functionID)
                {
                    result = 1;
                    PlayerRankTool rankTool = hme.func.getRankTool(gActivityConfig.functionID);
                    if (rankTool == null || rankTool.getRankData() == null)
                    {
                        break;
                    }

                    long value = rankTool.getRankData().value;
                    int rank = rankTool.getRank();

                    if (value <= 0 || rank <= 0)
                    {
                        break;
                    }

                    var aveCfg = hme.hactivity.getActivity(gActivityConfig.id);
                    // 看不到
                    if (aveCfg == null || !aveCfg.isCanSee)
                    {
                        break;
                    }

                    return 2;
                }
            }

            GSubsectionRankConfig[] subsectionConfigs = GSubsectionRankConfig.getGDic().getValues();
            for (int i = 0; i < subsectionConfigs.Length; i++)
            {
                if (subsectionConfigs[i] != null && subsectionConfigs[i].id == gActivityConfig.functionID)
                {
                    result = 1;
                    PlayerSubsectionRankTool rankTool =
                        hme.func.getSubsectionRankTool(gActivityConfig.functionID);
                    if (rankTool == null || rankTool.getRankData() == null)
                    {
                        break;
                    }

                    long value = rankTool.getRankData().value;
                    int rank = rankTool.getRank();

                    if (value <= 0 || rank <= 0)
                    {
                        break;
                    }

                    var aveCfg = hme.hactivity.getActivity(gActivityConfig.id);
                    // 看不到
                    if (aveCfg == null || !aveCfg.isCanSee)
                    {
                        break;
                    }

                    result = 2;
                    break;
                }
            }
        }

        return result;
    }

    /// <summary>
    /// Adds or refreshes, as a function entry, each return-encore record whose activity maps to
    /// function 529 and whose end time is still in the future. The map key is used as the entry id,
    /// and its countdown comes from the encore end time.
    /// </summary>
    public void onActivityReturnFactory()
    {
        hme.activityReturnEncore.getHPartData().returnEncoreDOMap.forEach((k, v) =>
        {
            int functionId = GActivityConfig.getG(v.activityId).functionID;

            bool isOpen = false;
            if (functionId == 529)
            {
                isOpen = (v.endTime > hme.getTimeMillis());
            }

            if (isOpen)
            {
                onRefreshFunctionLeftBtn(isOpen, k, true);
            }
        });
    }

    /// <summary>
    /// Orders the left list by the function's `sortIndex`, ascending. Ties are broken by shorter
    /// countdown first and then by the higher function id. Example: equal sortIndex with countdowns
    /// 5000 and 9000 puts 5000 first. After sorting, the list is bound to the scroll and the column
    /// is resized.
    /// </summary>
    private void SortLeftGroupList()
    {
        _leftGroupList.sort((aClass, bClass) =>
        {
            int afId1 = aClass.isActivity ? GActivityConfig.getG(aClass.afId).functionID : aClass.afId;
            int afId2 = bClass.isActivity ? GActivityConfig.getG(bClass.afId).functionID : bClass.afId;

            int result = GFunctionConfig.getG(afId1).sortIndex - GFunctionConfig.getG(afId2).sortIndex;
            if (result == 0)
            {
                if (aClass.countDownTime < bClass.countDownTime)
                {
                    result = -1;
                }
                else if (aClass.countDownTime > bClass.countDownTime)
                {
                    result = 1;
                }
                else
                {
                    result = afId1 > afId2 ? -1 : 1;
                }
            }

            return result;
        });
        _model.activityScroll.setDataList(_leftGroupList);
        CheckLeftActivityScroll();
    }

    // 添加左侧事件
    private ActivityClass addOneLeftBtn(bool isActivity, int afID, long endTime = -1)
    {
        int afId = afID;

        if (isActivity)
        {
            GActivityConfig gActivityConfig = GActivityConfig.getG(afID);
            if (gActivityConfig.functionID > 0)
            {
                afId = gActivityConfig.functionID;
            }
        }

        ActivityClass activityClass = new ActivityClass(afID, isActivity, afId, endTime);
        _leftGroupList.add(activityClass);
        LogIconShow();
        return activityClass;
    }

    private void CheckLeftActivityScroll()
    {
        ShowHideLeftScrollView(_leftGroupList.length());
    }

    // 刷新左侧活动icon
    private void refreshLeftIcon(ActivityClass activityClass, UIElement_activityItem element)
    {
        string icon = "";
        int functionId = activityClass.afId;

        if (activityClass.isActivity)
        {
            GActivityConfig gActivityConfig = GActivityConfig.getG(activityClass.afId);
            if (gActivityConfig == null)
            {
                return;
            }

            functionId = GActivityConfig.getG(activityClass.afId).functionID;
        }

        GFunctionConfig gFunctionConfig = GFunctionConfig.getG(functionId);
        if (gFunctionConfig != null)
        {
            icon = gFunctionConfig.drawIcon;
        }

        if (!StringUtils.isNullOrEmpty(icon))
        {
            element.Image_icon.setActive(true);
            element.Image_icon.load(icon);
        }
        else
        {
            element.Image_icon.setActive(false);
            activityClass.countDownTime = -1;
            element.Text_countDown.setString((activityClass.isActivity ? "acID," : "funID,") +
                                             activityClass.afId.ToString());
        }
    }

    // 刷新左侧活动任务寻宝进度条
    private void refreshTreasureProcess(ActivityClass activityClass, UIElement_activityItem element)
    {
        if (activityClass == null || element == null)
        {
            return;
        }

        int afId = 0;

        if (activityClass.isActivity)
        {
            afId = GActivityConfig.getG(activityClass.afId).functionID;
        }
        else
        {
            afId = activityClass.afId;
        }

        // 判断是任务宝箱
        GActivityTreasureHuntConfig config = GActivityTreasureHuntConfig.getG(afId);
        TreasureHuntData funOneData = hme.treasureHunt2.getHPartData().huntData.get(afId);
        if (config == null || funOneData == null)
        {
            return;
        }

        // 已开启的宝箱数
        int opened = 0;

        // 当前积分才能领取的积分
        int conditionFuns = 0;

        // 本坎的积分
        int awardFuns = 0;

        // The A/B test type of the player picks which progress-point array is used.
        int awardType = hme.hrole.getAbnTestType();
        int pBet = hme.treasureHunt2.getAdTypeValue(afId, config.pointsBet);
        int[] pointsArry = hme.treasureHunt2.getAdTypeValue(afId, config.GetProgressPoints(awardType));
        int canOpenMoney = funOneData.taskProcess * pBet;
        for (int i = 0; i < pointsArry.Length; i++)
        {
            int funPre = conditionFuns;
            conditionFuns = conditionFuns + pointsArry[i];

            if (conditionFuns < canOpenMoney)
            {
                opened = opened + 1;
            }
            else
            {
                awardFuns = canOpenMoney - funPre;
                break;
            }
        }

        // When every chest is already passed, the last chest's size is used so the index stays in
        // range.
        int chestOrder = pointsArry.Length > opened ? pointsArry[opened] : pointsArry[pointsArry.Length - 1];
        float width = opened * element.treasure_item_slider1_Img.transform.sizeDelta.x / pointsArry.Length;
        if (awardFuns == chestOrder) //可以开启宝箱
        {
            width = (opened + 1) * element.treasure_item_slider1_Img.transform.sizeDelta.x / pointsArry.Length;
        }

        element.treasure_item_slider1.transform.sizeDelta =
            new Vector2(width, element.treasure_item_slider1.transform.sizeDelta.y);
        element.treasure_item.setActive(true);
    }

    /// <summary>
    /// Refreshes the treasure slider of every bound cell in place, without rebinding. Cells with no
    /// data are skipped inside the overload.
    /// </summary>
    public void refreshTreasureProcess()
    {
        for (int i = _model.activityScroll.scrollView.gridList.Length - 1; i >= 0; i--)
        {
            ActivityClass data = (ActivityClass)_model.activityScroll.getGridData(i);
            UIElement_activityItem item = _model.activityScroll.getGrid(i);
            refreshTreasureProcess(data, item);
        }
    }

    /// <summary>
    /// Refreshes the battle-pass slider of every bound cell in place, without rebinding.
    /// </summary>
    public void refreshBPEventProcess()
    {
        for (int i = _model.activityScroll.scrollView.gridList.Length - 1; i >= 0; i--)
        {
            ActivityClass data = (ActivityClass)_model.activityScroll.getGridData(i);
            UIElement_activityItem item = _model.activityScroll.getGrid(i);
            refreshBPEventProcess(data, item);
        }
    }


    /// <summary>
    /// Function entries that have a battle-pass main config get a slider of progress fraction ×
    /// full width. Example: 0.4 × 400 px gives 160 px. Activity entries return at once.
    /// </summary>
    private void refreshBPEventProcess(ActivityClass activityClass, UIElement_activityItem element)
    {
        if (activityClass == null || element == null)
        {
            return;
        }

        int afId = 0;

        if (activityClass.isActivity)
        {
            return;
        }
        else
        {
            afId = activityClass.afId;
        }

        // 判断是通行证
        GBattlePassMainConfig config = GBattlePassMainConfig.getG(afId);
        if (config == null)
        {
            return;
        }

        float width = Singleton<BattlePassManager>.Instance.GetCurProgress(afId) *
                      element.treasure_item_slider1_Img.transform.sizeDelta.x;

        element.treasure_item_slider1.transform.sizeDelta =
            new Vector2(width, element.treasure_item_slider1.transform.sizeDelta.y);
        element.treasure_item.setActive(true);
    }

    /// <summary>
    /// Updates the text of only the first bound cell that holds activity 57, then stops.
    /// </summary>
    public void refreshKlondike()
    {
        for (int i = _model.activityScroll.scrollView.gridList.Length - 1; i >= 0; i--)
        {
            ActivityClass data = (ActivityClass)_model.activityScroll.getGridData(i);
            if (data != null && data.afId == 57 && data.isActivity)
            {
                UIElement_activityItem item = _model.activityScroll.getGrid(i);
                refreshCardSolitaireText(item, data);
                return;
            }
        }
    }

    // 锁定左列表
    private void lockLeftActivityScroll(bool isLock)
    {
        _model.activityScroll.scrollView.lockScroll = isLock;
        _model.Activity_Left_Image.setActive(isLock);
    }

    // 显示隐藏按钮栏
    private void ShowHideLeftScrollView(int length)
    {
        int scrollNum = 4;
        lockLeftActivityScroll(length <= scrollNum);
        _model.activityScroll.setActive(length > 0);
        _model.Activity_Left_Image.setActive(length > 0);
        if (length > 0)
        {
            Vector2 size = _model.Activity_Left_Image.transform.sizeDelta;
            int height = 60;
            if (length > scrollNum)
            {
                height = 95 + scrollNum * 160;
            }
            else
            {
                height += length * 160;
            }

            _model.Activity_Left_Image.transform.sizeDelta = new Vector2(
                size.x,
                height);
        }
    }

    // 移除一个左侧活动
    private void removeOneLeftBtn(int index)
    {
        if (index > _leftGroupList.length() - 1)
        {
            return;
        }

        _leftGroupList.remove(index);
        _model.activityScroll.setDataList(_leftGroupList);
        ShowHideLeftScrollView(_leftGroupList.length());
    }

    // 打开活动
    public void onActivityOpen(object obj)
    {
        if (obj is int activityId)
        {
            if (activityId == 38) // 商城
            {
                GameC.redPoint.refreshOne(44); // 重算红点
            }

            if (activityId == 464)
            {
                hme.operationsActivity1.ClearSmallAmountGiftPack();
                refreshRightGroup();
            }

            hme.hactivity.onActivityOpen(activityId);
        }
    }

    // 刷新活动
    public void onRefreshActivity(object obj)
    {
        if (obj is int activityId)
        {
            if (activityId == -1)
            {
                return;
            }

            GActivityConfig config = GActivityConfig.getG(activityId);
            if (config == null)
            {
                return;
            }

            GFunctionConfig gFunctionConfig = GFunctionConfig.getG(config.functionID);
            bool isOpen = hme.hactivity.checkCanJoinActivityForG(activityId);
            if (gFunctionConfig != null && gFunctionConfig.showInRight)
            {
                onRefreshActivityRightBtn(isOpen, true, activityId);
                SortRightGroupList();
            }
            else
            {
                onRefreshActivityLeftBtn(isOpen, activityId);
                SortLeftGroupList();
            }
        }
    }

    // 函数事件开启
    public void onOpenFunEvent(object obj)
    {
        if (obj is int funId)
        {
            GFunctionConfig config = GFunctionConfig.getG(funId);
            if (config == null)
            {
                onRefreshActivity(obj);
                return;
            }

            bool isOpen = hme.funEventGroup.isEventShowLobby(funId);

            onRefreshFunctionLeftBtn(isOpen, funId);
            SortLeftGroupList();
        }
    }

    // 函数事件刷新
    public void onRefreshFunEvent(object obj)
    {
        if (obj is int funId)
        {
            GFunctionConfig gFunctionConfig = GFunctionConfig.getG(funId);
            if (gFunctionConfig == null)
            {
                onRefreshActivity(obj);
                return;
            }

            bool isOpen = hme.funEventGroup.isEventShowLobby(funId);
            if (gFunctionConfig.showInRight)
            {
                onRefreshActivityRightBtn(isOpen, false, funId);
                SortRightGroupList();
            }
            else
            {
                onRefreshFunctionLeftBtn(isOpen, funId);
                SortLeftGroupList();
            }
        }
    }

    // 方法刷新
    public void onRefreshFunction(object obj)
    {
        if (obj is int functionId)
        {
            GFunctionConfig gFunctionConfig = GFunctionConfig.getG(functionId);

            bool isOpen = hme.hfunc.isFunctionOpen(functionId);
            if (functionId == 88 && hme.func.isFunctionOpen(88))
            {
                HGameUI.gameOuter.SetHarvest();
                return;
            }

            if (isOpen)
            {
                switch (functionId)
                {
                    case 606: // 基建
                        _model.bottomGroup_Node_decorate.setActive(true);
                        break;
                    case 698: // 小区
                        _model.Node_community.setActive(true);
                        break;
                }
            }

            if (gFunctionConfig.showInRight)
            {
                onRefreshActivityRightBtn(isOpen, false, functionId);
            }
            else
            {
                onRefreshFunctionLeftBtn(isOpen, functionId);
            }
        }
    }

    //重置活动重新找下一步
    public void onOpenActivityReturnEncore(object obj)
    {
        refreshLeftGroup();
    }

    // 活动或任务显示隐藏左侧活动
    //@param returnEncore 休眠回流的特定处理
    public void onRefreshActivityLeftBtn(bool isOpen, bool isActivity, int afID, bool returnEncore = false)
    {
        if (isActivity)
        {
            onRefreshActivityLeftBtn(isOpen, afID);
        }
        else
        {
            onRefreshFunctionLeftBtn(isOpen, afID, returnEncore);
        }
    }

    // 排行榜活动
    private void onRefreshActivityLeftBtn(bool isOpen, int afID)
    {
        GActivityConfig config = GActivityConfig.getG(afID);

        if (!config.showInLobby)
        {
            return;
        }

        long time = config.endTimeT.getNextTime();
        if (!isOpen)
        {
            int rankLevel = 0;
            try
            {
                // Any exception from the rank check is logged, and the activity is then treated as
                // not rank-eligible (0).
                rankLevel = checkRankCanJoin(config);
            }
            catch (Exception)
            {
                Ctrl.localLog("checkRankCanJoin error");
            }

            if (rankLevel > 0 && config.id != 484 &&
                !GPvpMultipleRankConfig.isFunctionById(config.functionID))
            {
                if (rankLevel == 1)
                {
                    return;
                }

                // Cant-see time: the point after which the ranking is no longer shown. It is
                // stored as the entry's countdown.
                time = config.cantSeeTimeT.getNextTime();
                ActivityClass ac = getLeftActivityByType(afID, true);
                if (time >= 0)
                {
                    if (!GameC.resourceInfo.checkDelayHotfix(config.bundleHotfixInfoID, false))
                    {
                        return;
                    }

                    if (ac == null)
                    {
                        ac = addOneLeftBtn(true, afID, time);
                    }

                    hme.funEventGroup.SetActivityStatus(afID, time, ac.isActivity);
                }

                return;
            }
        }

        if (hme.newTower.CheckNewTowerActivity(config.id))
        {
            time = hme.hactivity.getDynamicActivityLastTime(config.functionID);
        }
        else
        {
            if (hme.treasureHunt2.finishAllReward(config.functionID))
            {
                return;
            }


            if (config.id == 50)
            {
                if (hme.golf.IsFinished(132))
                {
                    return;
                }
            }
            else if (config.id == 441) // 休眠回流特殊处理
            {
                int functionId = GActivityConfig.getG(441).functionID;

                GiftPackNewTemplateFunOneData funOneData =
                    hme.giftPackNewTemplate.getHPartData().funOneDataMap[functionId];
                if (funOneData != null && funOneData.endCharge) //充值成功之后
                {
                    if (funOneData.receiveSet.Count >= 3)
                    {
                        isOpen = false;
                    }
                    else
                    {
                        time =
                            funOneData.startTime +
                            TimeUtils
                                .dayTime *
                            2;
                        time =
                            TimeUtils.getNextDailyTime(
                                time);
                        // Marked closed once now has passed the deadline of start + 2 days rounded
                        // to the next daily time.
                        if (hme.getTimeMillis() -
                            time > 0)
                        {
                            isOpen = false; //活动过期了
                        }
                    }
                }
            }
            else if (config.id == 540)
            {
                int functionId = GActivityConfig.getG(540).functionID;
                if (!hme.forestAdventure.IsOpen(functionId))
                {
                    return;
                }
            }
        }

        // Goes through the shared add/remove rule, which treats a negative time as closed.
        onRefreshLeftBtn(isOpen, true, afID, time);
    }

    /// <summary>
    /// The hotfix bundle check applies only when opening, so closing always goes through. For
    /// return-encore entries the time is their remaining time; otherwise it is the event end time,
    /// with -1 as the default.
    /// </summary>
    public void onRefreshFunctionLeftBtn(bool isOpen, int afID, bool returnEncore = false)
    {
        GFunctionConfig config = GFunctionConfig.getG(afID);
        if (!config.showInLobby)
        {
            return;
        }

        if (isOpen)
        {
            if (!GameC.resourceInfo.checkDelayHotfix(config.bundleHotfixInfoID, false))
            {
                return;
            }
        }

        long time = returnEncore
            ? hme.activityReturnEncore.GetEndTime(afID) - hme.getTimeMillis()
            : hme.funEventGroup.getEventEndTime(afID, -1);
        onRefreshLeftBtn(isOpen, false, afID, time);
    }

    // 刷新左侧活动icon
    private void onRefreshLeftBtn(bool isOpen, bool isActivity, int afID, long endTime)
    {
        ActivityClass activityClass = getLeftActivityByType(afID, isActivity);
        // Example: `isOpen` true with `endTime` -1 takes the closing path.
        if (isOpen && endTime >= 0)
        {
            if (activityClass == null)
            {
                activityClass = addOneLeftBtn(isActivity, afID, endTime);
            }
            else
            {
                _model.activityScroll.setDataList(_leftGroupList);
            }

            hme.funEventGroup.SetActivityStatus(afID, endTime, activityClass.isActivity);
        }
        else
        {
            if (isActivity)
            {
                GActivityConfig activityConfig = GActivityConfig.getG(afID);
                //跨服赛 报名持续到报名结束
                if (GPvpMultipleRankConfig.isFunctionById(activityConfig.functionID))
                {
                    endTime = activityConfig.cantSeeTimeT.getNextTime();

                    bool isSelectBackGroundActivity =
                        hme.pvpMultipleRank.CheckIsSelectRank(activityConfig.functionID);

                    if (endTime >= 0 && isSelectBackGroundActivity)
                    {
                        if (activityClass == null)
                        {
                            activityClass = addOneLeftBtn(true, afID, endTime);
                        }

                        hme.funEventGroup.SetActivityStatus(afID, endTime, activityClass.isActivity);
                        return;
                    }
                }
            }

            if (afID != 45 && afID != 46 && afID != 52 &&
                activityClass != null)
            {
                removeOneLeftBtn(_leftGroupList.indexOf(activityClass));
            }
        }
    }

    /// <summary>
    /// Linear search on the resolved function id; the first match wins.
    /// </summary>
    private ActivityClass getLeftActivityByFunctionId(int functionId)
    {
        for (int i = 0; i < _leftGroupList.Count; i++)
        {
            if (_leftGroupList[i].functionId == functionId)
            {
                return _leftGroupList[i];
            }
        }

        return null;
    }

    /// <summary>
    /// Matches on both kind and id, so the same number used as an activity id and as a function id
    /// gives two separate entries.
    /// </summary>
    private ActivityClass getLeftActivityByType(int afId, bool isActivity)
    {
        for (int i = 0; i < _leftGroupList.Count; i++)
        {
            if (_leftGroupList[i].isActivity == isActivity)
            {
                if (_leftGroupList[i].afId == afId)
                {
                    return _leftGroupList[i];
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Same match as `getLeftActivityByType`, but returns the list index, or -1.
    /// </summary>
    private int getLeftActivityIndexByType(int afId, bool isActivity)
    {
        for (int i = 0; i < _leftGroupList.Count; i++)
        {
            if (_leftGroupList[i].isActivity == isActivity)
            {
                if (_leftGroupList[i].afId == afId)
                {
                    return i;
                }
            }
        }

        return -1;
    }

    // 刷新左侧活动倒计时
    private void RefreshTimeLeft()
    {
        if (_leftGroupList.length() == 0)
            return;
        for (int i = _model.activityScroll.scrollView.gridList.Length - 1; i >= 0; i--)
        {
            ActivityClass ac = (ActivityClass)_model.activityScroll.getGridData(i);
            UIElement_activityItem item = _model.activityScroll.getGrid(i);
            if (ac == null)
            {
                continue;
            }

            if (ac.afId == 491)
            {
                SetPhasedAwardLevel(item, ac.afId);
            }
            else if (ac.countDownTime >= 0)
            {
                // A countdown of exactly 0 also enters here and drops to -1000, so its finished
                // handling runs on this tick.
                ac.countDownTime -= 1000;

                if (ac.isActivity)
                {
                    if (hme.hactivity.isActivityOpenNotice(ac.afId))
                    {
                        if (ac.countDownTime > 0)
                        {
                            continue;
                        }
                        else
                        {
                            removeOneLeftBtn(_leftGroupList.indexOf(ac));
                            continue;
                        }
                    }

                    // Removes the entry when its cant-see window is configured and the activity is
                    // no longer visible.
                    if (checkCantSeeActivity(ac.afId, _leftGroupList.indexOf(ac)))
                    {
                        continue;
                    }
                }

                if (ac.countDownTime <= 0)
                {
                    int treasureHuntActivityId = HGameC.player.treasureHunt2.GetFirstActivityID();
                    int mainId = GFunctionConfig.getFunRevertMainID(ac.afId);
                    // A building-skin entry is removed and its shop window opened automatically
                    // when its time runs out.
                    if (mainId == 225) // 基建皮肤活动
                    {
                        removeOneLeftBtn(_leftGroupList.indexOf(ac));
                        // 自动打开商店界面
                        GameUIBase ui = HGameC.ui.getUIByID(UIConfig.functionIDToUIIDdic.get(ac.afId));
                        Tripeaks.Utils.WinManager.Instance.OpenWin(ui, false, -1, ac.afId);
                        continue;
                    }

                    if (ac.isActivity)
                    {
                        switch (ac.afId)
                        {
                            case 12:
                            case 57:
                            case 60:
                            case 484:
                                removeOneLeftBtn(_leftGroupList.indexOf(ac));
                                continue;
                            case 45:
                            case 46:
                            case 51:
                            case 52:
                                // These ids are not removed here; the parent rebuilds the whole
                                // group instead.
                                HGameUI.gameOuter.refreshActivityGroup();
                                continue;
                            case 556:
                            case 557:
                                HGameUI.gameOuter.refreshActivityGroup();
                                continue;
                            default:
                                GActivityConfig gActivityConfig = GActivityConfig.getG(ac.afId);
                                ActivityData activityData = hme.hactivity.getActivity(ac.afId);
                                // An activity still in its visible period after the end shows
                                // finished, and its click handler is left unchanged.
                                if (gActivityConfig.cantSeeTimeT.getNextTime() != -1 && activityData != null &&
                                    activityData.isCanSee)
                                {
                                    item.Text_countDown.setString(GTextEnum.Text_finished);
                                }
                                else if (hme.subsectionRank.isSubsectionActivity(ac.afId) ||
                                         ac.afId == treasureHuntActivityId)
                                {
                                    removeOneLeftBtn(_leftGroupList.indexOf(ac));
                                }
                                else
                                {
                                    item.Text_countDown.setString(GTextEnum.Text_finished);
                                    // The click is replaced with the finished popup. The next
                                    // rebind restores the normal handler.
                                    item.Button.click = () => { onLeftClickFinishedFunction(ac.afId); };
                                }

                                continue;
                        }
                    }

                    // Function entries of main type 457 are removed when they expire. Other
                    // expired functions stay and show finished.
                    if (!ac.isActivity && mainId == 457)
                    {
                        removeOneLeftBtn(_leftGroupList.indexOf(ac));
                    }
                    else
                    {
                        item.Text_countDown.setString(GTextEnum.Text_finished);
                        item.Button.click = () => { onLeftClickFinishedFunction(ac.afId); };
                    }
                }
                else if ((ac.afId != 12 || hme.dailyChallenge.RestFreeTimes() <= 0) &&
                         (ac.afId != 57 ||
                          hme.cardSolitaire.getHPartData().dayFreeEnterNum <= 0)
                         && (int)(ac.countDownTime / TimeUtils.dayTime) < 2)
                {
                    item.Text_countDown
                        .setString(TimeUtil.getDayOrTimeStringByMillis3(ac.countDownTime, false,
                            true));
                }
            }
            else if (ac.isActivity && !hme.newTower.CheckNewTowerActivity(ac.afId))
            {
                if (ac.afId == 411)
                {
                    removeOneLeftBtn(_leftGroupList.indexOf(ac));
                }
                else
                {
                    checkCantSeeActivity(ac.afId, _leftGroupList.indexOf(ac));
                }
            }
        }
    }

    // 是否看不到活动
    private bool checkCantSeeActivity(int activityId, int i)
    {
        GActivityConfig gActivityConfig = GActivityConfig.getG(activityId);
        ActivityData activityData = hme.hactivity.getActivity(activityId);
        if (activityData != null && activityData.isRunning)
        {
            return false;
        }

        if (gActivityConfig.cantSeeTimeT.getNextTime() != -1)
        {
            if (activityData == null || !activityData.isCanSee)
            {
                removeOneLeftBtn(i);
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Returns a world point next to the left scroll. `GetWorldCorners` fills bottom-left,
    /// top-left, top-right and bottom-right in that order. If the entry lies before the first bound
    /// cell's data index, meaning it is scrolled above the view, the result is 1 unit right of and
    /// 0.5 above the top-left corner; otherwise it is 1 unit right of and 0.5 below the bottom-left
    /// corner. With no cells, the top-left corner is used.
    /// </summary>
    public Vector3 GetActivityPos(int afId)
    {
        Vector3[] v = new Vector3[4];
        _model.activityScroll.transform.GetWorldCorners(v);

        bool isDown = true;
        if (_model.activityScroll.gridSize > 0)
        {
            isDown = false;
            UIElement_activityItem item = _model.activityScroll.getGrid(0);
            int index = _model.activityScroll.getGridDataIndexByGrid(item);
            var list = _leftGroupList.getArr();
            for (int i = 0; i < index; i++)
            {
                if (list[i].afId == afId)
                {
                    isDown = true;
                    break;
                }
            }
        }

        Vector3 ret;
        if (isDown)
        {
            ret = v[1];
            ret.x += 1;
            ret.y += 0.5f;
        }
        else
        {
            ret = v[0];
            ret.x += 1;
            ret.y += -0.5f;
        }

        return ret;
    }

    /// <summary>
    /// Returns the bound cell whose data has this `afId`, ignoring the kind, or null when that
    /// entry is not currently bound to a cell.
    /// </summary>
    public UIElement_activityItem GetActivityTransform(int afId)
    {
        UIElement_activityItem ret = null;
        for (int i = 0; i < _model.activityScroll.gridSize; i++)
        {
            UIElement_activityItem item = _model.activityScroll.getGrid(i);
            int index = _model.activityScroll.getGridDataIndexByGrid(item);
            // The data index is range-checked because a cell can report an index outside the
            // current list.
            if (_leftGroupList.Count > index && index >= 0)
            {
                if (_leftGroupList[index].afId == afId)
                {
                    ret = item;
                    break;
                }
            }
        }

        return ret;
    }

    /// <summary>
    /// Turns the cell effect on once pre-sale progress reaches the last reward tier. Example: last
    /// key 600 and score 600 turn it on. Activities other than 60 return right after the effect is
    /// cleared. Functions qualify when the id is 454 or the main type is 457.
    /// </summary>
    private void refreshEffect(UIElement_activityItem item, ActivityClass activityClass)
    {
        item.effect.setActive(false);
        int functionId = activityClass.afId;
        if (activityClass.isActivity)
        {
            if (activityClass.afId != 60)
            {
                return;
            }

            functionId = GActivityConfig.getG(activityClass.afId).functionID;
        }

        if ((functionId == 454 ||
             GFunctionConfig.getFunRevertMainID(functionId) == 457))
        {
            GActivityBuildingItemPreSaleConfig config =
                GActivityBuildingItemPreSaleConfig.getG(functionId);
            BuildItemPreSaleFunOneData funOneData =
                hme.buildItemPreSale.getHPartData().funcDataMap.get(functionId);
            DIntData scoreReward = config.scoreReward[config.scoreReward.Length - 1];
            if (funOneData != null && funOneData.curScore >= scoreReward.key)
            {
                item.effect.setActive(true);
            }
        }
    }

    /// <summary>
    /// Puts the entry back into the left list: an existing entry of the same kind and id is
    /// dropped, and a new one is added with the activity's next end time, or -1 for functions. The
    /// list is then sorted and rebound, so the entry's final position comes from the sort and not
    /// from the order of insertion.
    /// </summary>
    public void firstAddToLeftGroup(int functionId, bool isActivity)
    {
        ActivityClass activityClass = getLeftActivityByType(functionId, isActivity);
        if (activityClass != null)
        {
            int index = _leftGroupList.indexOf(activityClass);
            if (index > _leftGroupList.length() - 1)
            {
                return;
            }

            _leftGroupList.remove(index);
        }

        long time = -1;
        if (isActivity)
        {
            time = GActivityConfig.getG(functionId).endTimeT.getNextTime();
        }

        addOneLeftBtn(isActivity, functionId, time);
        SortLeftGroupList();
    }

    /// <summary>
    /// Scrolls the left list so the entry comes into view. Nothing happens when every entry fits.
    /// The progress is index/count, or 1 when the index is past count − `scrollNum`. Example: count
    /// 10 and `scrollNum` 3 give 0.4 for index 4 and 1 for index 8. The value passed to the scroll
    /// view is negated.
    /// </summary>
    public void LeftGroupMoveToTarget(int functionId, bool isActivity)
    {
        if (_leftGroupList.Count <= scrollNum)
        {
            return;
        }

        int index = getLeftActivityIndexByType(functionId, isActivity);
        if (index != -1)
        {
            float factor;
            if (index > _leftGroupList.Count - scrollNum)
            {
                factor = 1;
            }
            else
            {
                factor = (float)index / _leftGroupList.Count;
            }

            _model.activityScroll.scrollView.setScrollProgress(-factor, false);
        }
    }

    public void setRightDataList()
    {
        _model.activityScrollRight.setDataList(_rightGroupList);
    }

    /// <summary>
    /// The harvest and new-town texts are refreshed even when the right list is empty.
    /// </summary>
    private void refreshLanguageRight()
    {
        RefreshLteFbText();
        RefreshNewTownText();
        if (_rightGroupList.length() == 0)
            return;
        for (int i = _model.activityScrollRight.scrollView.gridList.Length - 1; i >= 0; i--)
        {
            ActivityClass data = (ActivityClass)_model.activityScrollRight.getGridData(i);
            UIElement_activityItemRight item = _model.activityScrollRight.getGrid(i);
            if (data == null)
                continue;
            // Function entries without a countdown show the function's name, which is reloaded for
            // the new language.
            if (data.countDownTime <= 0 && !data.isActivity)
            {
                item.activityItem.Text_countDown.setString(FunctionConfig.get(data.afId).showName);
            }
        }
    }

    /// <summary>
    /// Right-column tick. Harvest and new-town timers are updated first. Function 249 redraws its
    /// ad-task state each tick. Positive countdowns lose 1000 ms and are removed at zero, and their
    /// text is redrawn only when under 2 days. Entries with no countdown are left unchanged.
    /// </summary>
    private void RefreshTimeRight()
    {
        RefreshLteFbTime();
        RefreshNewTownTime();
        if (_rightGroupList.length() == 0)
            return;
        for (int i = _model.activityScrollRight.scrollView.gridList.Length - 1; i >= 0; i--)
        {
            ActivityClass data = (ActivityClass)_model.activityScrollRight.getGridData(i);
            UIElement_activityItemRight item = _model.activityScrollRight.getGrid(i);
            if (data == null)
                continue;
            if (!RefreshTaskAdTime(data, item, i))
            {
                if (data.countDownTime > 0)
                {
                    data.countDownTime -= 1000;

                    if (data.countDownTime <= 0)
                    {
                        removeOneRightBtn(_rightGroupList.indexOf(data));
                    }
                    else if ((int)(data.countDownTime / TimeUtils.dayTime) < 2)
                    {
                        string time = TimeUtils.getDayOrTimeStringByMillis2(data.countDownTime, false,
                            true);
                        item.activityItem.Text_countDown.setString(time);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns true, after redrawing the ad-task state, only for function 249. For every other
    /// entry it returns false and the normal countdown runs.
    /// </summary>
    private bool RefreshTaskAdTime(ActivityClass ac, UIElement_activityItemRight element, int index)
    {
        if (ac.isActivity)
        {
            return false;
        }

        if (!ac.isActivity && ac.afId != 249) // 广告升级
        {
            return false;
        }

        SetTaskAds(element);

        return true;
    }

    // 显示右列表
    public void setRightScrollActive(bool isActive)
    {
        _model.Activity_Right.setActive(isActive);
    }

    /// <summary>
    /// Bind callback of the right scroll. Entry 378 hides its countdown container. An activity
    /// opens its UI with the function id when clicked, and when `needCloseTime` is false it shows a
    /// countdown to the end time. A function drops its countdown, opens its UI only when unlocked
    /// (the shop goes through `openShop`), and shows its name, except 249, which shows the ad-task
    /// state. Any positive countdown then replaces the text, and the red dot is set last.
    /// </summary>
    private void ActivityScrollRightDataAction(UIElement_activityItemRight element, object data)
    {
        ActivityClass rightBtnBean = (ActivityClass)data;
        element.activityItem.Text_countDown.transform.parent.gameObject.SetActive(
            !(rightBtnBean.afId == 378));
        element.activityItem.freeIcon.setActive(false);
        if (rightBtnBean.isActivity)
        {
            GActivityConfig gActivity = GActivityConfig.getG(rightBtnBean.afId);
            element.activityItem.Button.click = () =>
            {
                LogIconClick(rightBtnBean.afId, rightBtnBean.functionId);
                if (UIConfig.activityIDToUIIDdic.contains(rightBtnBean.afId))
                {
                    GameUIBase ui = HGameC.ui.getUIByID(UIConfig.activityIDToUIIDdic.get(rightBtnBean.afId));
                    Tripeaks.Utils.WinManager.Instance.OpenWin(ui, false, -1, gActivity.functionID);
                }
            };
            element.activityItem.Text_countDown.setActive(!gActivity.needCloseTime);
            if (!gActivity.needCloseTime)
            {
                rightBtnBean.countDownTime = gActivity.endTimeT.getNextTime() - DateControl.getTimeMillis();
            }

            refreshActivityIconRight(rightBtnBean, element);
        }
        else
        {
            element.activityItem.Text_countDown.setActive(true);
            element.activityItem.Button.click = () =>
            {
                LogIconClick(rightBtnBean.afId, rightBtnBean.functionId);
                if (UIConfig.functionIDToUIIDdic.contains(rightBtnBean.afId))
                {
                    if (hme.hfunc.isFunctionOpen(rightBtnBean.afId))
                    {
                        GameUIBase ui = HGameC.ui.getUIByID(UIConfig.functionIDToUIIDdic.get(rightBtnBean.afId));
                        // The shop UI is opened through `openShop`, which is also what the other
                        // shop entry uses.
                        if (ui.id == HGameUI.shop.id) // 左右是一模一样的 所以这么处理
                        {
                            hme.hrole.openShop();
                        }
                        else
                        {
                            Tripeaks.Utils.WinManager.Instance.OpenWin(ui, false, -1, rightBtnBean.afId);
                        }
                    }
                }
            };
            rightBtnBean.countDownTime = -1;
            if (hme.hfunc.isFunctionOpen(rightBtnBean.afId))
            {
                if (rightBtnBean.afId == 249) //广告升级
                {
                    SetTaskAds(element);
                }
                else
                {
                    element.activityItem.Text_countDown
                        .setString(FunctionConfig.get(rightBtnBean.afId).showName);
                }
            }

            refreshActivityIconRight(rightBtnBean, element);
        }

        if (rightBtnBean.countDownTime > 0)
        {
            element.activityItem.Text_countDown
                .setString(TimeUtils.getDayOrTimeStringByMillis2(rightBtnBean.countDownTime, false,
                    true));
        }

        RefreshRightRed(rightBtnBean, element);
    }

    /// <summary>
    /// Red dots and badges of a right cell. The piggy-bank full marks are cleared first. Function
    /// 249 reflects advertising state, 471 a new-content flag, 464/577 the small-amount gift pack,
    /// and activity 538 whether pot 945 is full. Every other entry hides the dot.
    /// </summary>
    private void RefreshRightRed(ActivityClass rightBtnBean, UIElement_activityItemRight element)
    {
        element.activityItem.Image_pigSavingPotFull.setActive(false);
        element.activityItem.Effect_pigSavingPotFull.setActive(false);
        if (rightBtnBean.afId == 249) //广告升级
        {
            element.activityItem.red.setActive(hme.advertise.HasRedPoint());
            element.activityItem.freeIcon.setActive(hme.advertise.HasRedPoint());
        }
        else if (rightBtnBean.afId == 471)
        {
            bool has = hme.operationsActivity1.CheckNew();
            element.activityItem.red.setActive(has);
            element.activityItem.new_icon.setActive(has);
        }
        else if (rightBtnBean.afId == 464 || rightBtnBean.afId == 577)
        {
            RefreshSmallAmountGiftPackRedPoint(rightBtnBean, element);
        }
        else if (rightBtnBean.isActivity && rightBtnBean.afId == 538)
        {
            bool isRed = hme.pigSavingPot.IsFull(945);
            element.activityItem.Image_pigSavingPotFull.setActive(isRed);
            element.activityItem.Effect_pigSavingPotFull.setActive(isRed);
        }
        else
        {
            element.activityItem.red.setActive(false);
        }
    }

    private void RefreshSmallAmountGiftPackRedPoint(ActivityClass rightBtnBean, UIElement_activityItemRight element)
    {
        bool has = HGameC.player.operationsActivity1.CheckSmallAmountGiftPackRedPoint();
        element.activityItem.red.setActive(has);
        element.activityItem.new_icon.setActive(has);
    }

    /// <summary>
    /// Rebuilds the right list from every config whose function shows on the right, then sorts it
    /// and refreshes the harvest and new-town entries. Functions 577 and 945 are always treated as
    /// closed. Function 249 also needs its ad-task event to be open.
    /// </summary>
    public void refreshRightGroup()
    {
        _rightGroupList.clear();

        GActivityConfig[] env = GActivityConfig.getGDic().getValues();
        foreach (GActivityConfig gActivityConfig in env)
        {
            if (gActivityConfig != null)
            {
                GFunctionConfig gFunctionConfig = GFunctionConfig.getG(gActivityConfig.functionID);
                if (gFunctionConfig != null && gFunctionConfig.showInRight)
                {
                    bool isOpen = hme.hactivity.checkCanJoinActivityForG(gActivityConfig.id);
                    onRefreshActivityRightBtn(isOpen, true, gActivityConfig.id);
                }
            }
        }

        foreach (GFunctionConfig gFunctionConfig in GFunctionConfig.getGDic().getValues())
        {
            if (gFunctionConfig != null && gFunctionConfig.showInRight)
            {
                bool isOpen;
                switch (gFunctionConfig.id)
                {
                    case 249: //广告升级
                        isOpen = (hme.hfunc.isFunctionOpen(gFunctionConfig.id) ||
                                  hme.funEventGroup.isEventShowLobby(gFunctionConfig.id)) &&
                                 hme.advertise.isAdTaskEventOpen();
                        break;
                    case 577:
                        isOpen = false;
                        break;
                    case 945:
                        isOpen = false;
                        break;
                    default:
                        isOpen = hme.hfunc.isFunctionOpen(gFunctionConfig.id) ||
                                 hme.funEventGroup.isEventShowLobby(gFunctionConfig.id);
                        break;
                }

                onRefreshActivityRightBtn(isOpen, false, gFunctionConfig.id);
            }
        }

        SortRightGroupList();
        RefreshLteFbEntry();
        RefreshNewTownEntry();
    }

    /// <summary>
    /// Remaining harvest cooldown in milliseconds. It is -1 once the harvest is ready, and
    /// `RefreshLteFbTime` counts it down.
    /// </summary>
    private long lteCoolDown = 0L;

    /// <summary>
    /// Harvest entry, shown only when function 88 is open. A cooldown timestamp in the future
    /// starts the local countdown. A timestamp already passed shows the claim text and the idle
    /// animation. A cooldown of zero or less shows the claim text with the idle2 animation. The
    /// battle-pass button is then shown according to the config priority below.
    /// </summary>
    private void RefreshLteFbEntry()
    {
        if (!hme.func.isFunctionOpen(88))
        {
            return;
        }

        long cooldown = hme.building.HarvestCoolDown();
        if (cooldown > 0)
        {
            if (cooldown > DateControl.getTimeMillis())
            {
                lteCoolDown = cooldown - DateControl.getTimeMillis();
            }
            else
            {
                _model.Text_lte.setString(hme.building.GetHarvestClaimStr2());
                _model.Text_lte.text.color = Color.white;
                _model.Spine_lteEnter.skeleton.AnimationState.SetAnimation(0, "idle", true);
                lteCoolDown = -1L;
            }
        }
        else
        {
            _model.Text_lte.setString(hme.building.GetHarvestClaimStr2());
            _model.Spine_lteEnter.skeleton.AnimationState.SetAnimation(0, "idle2", true);
        }

        _model.Button_lteBp.setActive(false);

        #region BP按钮
        //1.先判断厨房派对奖牌和基础通行证奖牌谁的配置优先级高
        int treasureHuntVipFunctionId = hme.battlePassNewSeason.GetFunctionId(true);//获取最高优先级的厨房派对奖牌
        int treasureHuntDefaultVipFunctionId = hme.battlePassNewSeason.GetFunctionId(false);
        int treasureHuntVipLv = hme.battlePassNewSeason.getVipLevel(treasureHuntVipFunctionId);
        int treasureHuntDefaultVipLv = hme.battlePassNewSeason.getVipLevel(treasureHuntDefaultVipFunctionId);

        var vipCfg = treasureHuntVipFunctionId > 0 ? GBattlePassNewMainConfig.getG(treasureHuntVipFunctionId) : null;
        var defaultCfg = treasureHuntDefaultVipFunctionId >0 ? GBattlePassNewMainConfig.getG(treasureHuntDefaultVipFunctionId) :  null;

        bool haveVipConfig = treasureHuntVipFunctionId > 0 && vipCfg != null && (vipCfg.vip1harvestNum > 0 || vipCfg.vip2harvestNum > 0);
        bool haveDefaultConfig = treasureHuntDefaultVipFunctionId > 0 && defaultCfg != null&& (defaultCfg.vip1harvestNum > 0 || defaultCfg.vip2harvestNum > 0);
        if (haveVipConfig)
        {
            if(!haveDefaultConfig)
            {
                ShowBpButton(vipCfg, treasureHuntVipLv);
                return;
            }
            if (treasureHuntVipLv <= 0 && treasureHuntDefaultVipLv > 0)
            {
                ShowBpButton(defaultCfg, treasureHuntDefaultVipLv);
            }
            else
            {
                ShowBpButton(vipCfg, treasureHuntVipLv);
            }
        }
        else if (haveDefaultConfig)
        {
            ShowBpButton(defaultCfg, treasureHuntDefaultVipLv);
        }

        #endregion
    }

    /// <summary>
    /// Harvest tick. When the cooldown reaches zero it switches to the claim text in white. While
    /// it runs, the text is red with the claim string if the harvest is at its maximum, and
    /// otherwise shows the remaining time.
    /// </summary>
    private void RefreshLteFbTime()
    {
        if (!hme.func.isFunctionOpen(88))
        {
            return;
        }

        if (lteCoolDown > 0)
        {
            lteCoolDown -= 1000;
            if (lteCoolDown <= 0)
            {
                _model.Text_lte.setString(hme.building.GetHarvestClaimStr2());
                _model.Text_lte.text.color = Color.white;
                _model.Spine_lteEnter.skeleton.AnimationState.SetAnimation(0, "idle", true);
            }
            else
            {
                if (hme.building.isReachHarvestMax())
                {
                    _model.Text_lte.setString(hme.building.GetHarvestClaimStr2());
                    _model.Text_lte.text.color = Color.red;
                    _model.Spine_lteEnter.skeleton.AnimationState.SetAnimation(0, "idle2", true);
                }
                else
                {
                    _model.Text_lte.setString(TimeUtil.getDayOrTimeStringByMillis3(lteCoolDown, false, true));
                    _model.Spine_lteEnter.skeleton.AnimationState.SetAnimation(0, "idle2", true);
                }
            }
        }
    }

    /// <summary>
    /// Redraws the same harvest states as the tick, without counting down, for use after a language
    /// change.
    /// </summary>
    private void RefreshLteFbText()
    {
        if (!hme.func.isFunctionOpen(88))
        {
            return;
        }

        if (lteCoolDown <= 0)
        {
            _model.Text_lte.setString(hme.building.GetHarvestClaimStr2());
            _model.Text_lte.text.color = Color.white;
            _model.Spine_lteEnter.skeleton.AnimationState.SetAnimation(0, "idle", true);
        }
        else
        {
            if (hme.building.isReachHarvestMax())
            {
                _model.Text_lte.setString(hme.building.GetHarvestClaimStr2());
                _model.Text_lte.text.color = Color.red;
                _model.Spine_lteEnter.skeleton.AnimationState.SetAnimation(0, "idle2", true);
            }
            else
            {
                _model.Text_lte.setString(TimeUtil.getDayOrTimeStringByMillis3(lteCoolDown, false, true));
                _model.Spine_lteEnter.skeleton.AnimationState.SetAnimation(0, "idle2", true);
            }
        }
    }

    /// <summary>
    /// 显示BP入口
    /// </summary>
    /// <param name="config"></param>
    /// <param name="level"></param>
    private void ShowBpButton(GBattlePassNewMainConfig config, int level)
    {
        _model.Button_lteBp.setActive(true);
        var imgLoader = _model.Button_lteBp.transform.GetComponent<ImageLoader>();
        switch (level)
        {
            case 1: imgLoader.load(config.vip1IconPath); break;

            case 2: imgLoader.load(config.vip2IconPath); break;

            default: imgLoader.load(config.noVipIconPath); break;
        }

        //动态解锁
        GGameUtils.setGrayButton(_model.Button_lteBp, false, level < 2);
    }

    /// <summary>
    /// New-town entry, shown when function 946 is open. It resets every widget, and a claimable
    /// final lottery shows only reward 3. Otherwise reward type 2 is shown if ready, then type 1 if
    /// ready; if neither is ready, the type with the shorter cooldown is shown and counted down.
    /// Example: 30000 vs 90000 ms picks type 1; a tie picks type 2. Exceptions are logged and stop
    /// the refresh.
    /// </summary>
    public void RefreshNewTownEntry()
    {
        int funcId = 946;
        if (!hme.func.isFunctionOpen(funcId))
        {
            return;
        }

        try
        {
            NewTownPart part = hme.newTown;

            _newTownCooldown = -1;
            _newTownHighRewardCooldown = -1;
            _model.Image_newTownBuild.setActive(HGameC.redPoint.has(115));
            _model.Image_newTownCooldown.setActive(false);
            _model.newTown_reward1.setActive(false);
            _model.newTown_reward2.setActive(false);
            _model.newTown_reward3.setActive(false);
            _model.newTown_reward3Stage.setActive(false);

            // 终极奖励是否可领取
            if (part.CheckNewTownLottery(funcId) == true)
            {
                _model.newTown_reward3.setActive(true);
                return;
            }

            // These values are treated as remaining milliseconds: zero or less means ready, and
            // the shorter one feeds `_newTownCooldown`.
            long delayTimestamp1 = part.GetNewTownGetRewardCooldown(funcId, 1);
            long delayTimestamp2 = part.GetNewTownGetRewardCooldown(funcId, 2);
            if (delayTimestamp2 <= 0)
            {
                _model.newTown_reward2.setActive(true);
                ShowNewTownReward3Stage(funcId, 2);
                ShowNewTownCooldownReward(funcId, 2);
            }
            else if (delayTimestamp1 <= 0)
            {
                _model.newTown_reward1.setActive(true);
                ShowNewTownReward3Stage(funcId, 1);
                ShowNewTownCooldownReward(funcId, 1);
            }
            else
            {
                if (delayTimestamp2 <= delayTimestamp1)
                {
                    _newTownCooldown = delayTimestamp2;
                    _model.newTown_reward2.setActive(true);
                    ShowNewTownReward3Stage(funcId, 2);
                    ShowNewTownCooldownReward(funcId, 2);
                }
                else
                {
                    _newTownCooldown = delayTimestamp1;
                    _model.newTown_reward1.setActive(true);
                    ShowNewTownReward3Stage(funcId, 1);
                    ShowNewTownCooldownReward(funcId, 1);
                }
            }
        }
        catch (Exception ex)
        {
            Ctrl.errorLog(ex);
        }
    }

    /// <summary>
    /// Shows the stage pips of the staged reward. The config's `reward3` key names the reward type
    /// that collects stages and its value is the total number of stages. Only that type draws pips,
    /// showing collected ones among the first `total` children. Example: total 5, collected 2 and 6
    /// children turn on children 0 and 1 and hide the rest.
    /// </summary>
    public void ShowNewTownReward3Stage(int funcId, int rewardType)
    {
        var data = hme.newTown.getHPartData().functionDataMap[funcId];
        var vo = GNewTownMainConfig.getG(funcId).reward3;
        if (vo == null || vo.key <= 0 || vo.value <= 0)
        {
            return;
        }

        int reward3Index = vo.key;
        int total = vo.value;
        if (rewardType != reward3Index)
        {
            return;
        }

        var count = 0;
        var rewardData = data.rewardMap.get(reward3Index);
        if (rewardData != null)
        {
            count = rewardData.num;
        }

        _model.newTown_reward3Stage.setActive(true);
        var trame = _model.Layout_newTownReward3Stage.transform;
        int childCount = trame.childCount;
        for (int i = 0; i < childCount; i++)
        {
            var child = trame.GetChild(i);
            if (i < total)
            {
                child.gameObject.SetActive(i < count);
            }
            else
            {
                child.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// While a cooldown is pending, shows its remaining time. When the reward is ready, shows the
    /// currency amount of that reward type.
    /// </summary>
    private void ShowNewTownCooldownReward(int funcId, int rewardType)
    {
        _model.Image_newTownCooldown.setActive(true);
        if (_newTownCooldown > 0)
        {
            _model.Layout_newTownReward.setActive(false);
            _model.Text_newTownCooldown.setActive(true);
            _model.Text_newTownCooldown.setString(TimeUtils.getDayOrTimeStringByMillis2(_newTownCooldown, false, true));
        }
        else
        {
            _model.Layout_newTownReward.setActive(true);
            _model.Text_newTownCooldown.setActive(false);
            var vo = hme.newTown.GetNewTownRewardCurrencyNum(funcId, rewardType);
            _model.Text_newTownRewardCurrency.setText($"{vo.value}");
        }
    }

    private void RefreshNewTownText()
    {
        int funcId = 946;
        if (!hme.func.isFunctionOpen(funcId))
        {
            return;
        }
    }

    /// <summary>
    /// New-town tick. When either cooldown reaches zero, the entry is rebuilt completely.
    /// </summary>
    private void RefreshNewTownTime()
    {
        int funcId = 946;
        if (!hme.func.isFunctionOpen(funcId))
        {
            return;
        }

        if (_newTownCooldown > 0)
        {
            _newTownCooldown -= 1000;
            if (_newTownCooldown <= 0)
            {
                RefreshNewTownEntry();
            }
            else
            {
                _model.Text_newTownCooldown.setString(TimeUtils.getDayOrTimeStringByMillis2(_newTownCooldown, false, true));
            }
        }

        if (_newTownHighRewardCooldown > 0)
        {
            _newTownHighRewardCooldown -= 1000;
            if (_newTownHighRewardCooldown <= 0)
            {
                RefreshNewTownEntry();
            }
        }
    }

    /// <summary>
    /// Orders the right list by `sortIndex`, then by shorter countdown. Equal countdowns return 1
    /// in either order. The list is then bound, logged and resized.
    /// </summary>
    private void SortRightGroupList()
    {
        _rightGroupList.sort((v1, v2) =>
        {
            int functionId1 = v1.isActivity ? GActivityConfig.getG(v1.afId).functionID : v1.afId;
            int functionId2 = v2.isActivity ? GActivityConfig.getG(v2.afId).functionID : v2.afId;

            int result = GFunctionConfig.getG(functionId1).sortIndex - GFunctionConfig.getG(functionId2).sortIndex;
            if (result == 0)
            {
                if (v1.countDownTime < v2.countDownTime)
                {
                    result = -1;
                }
                else
                {
                    result = 1;
                }
            }

            return result;
        });
        _model.activityScrollRight.setDataList(_rightGroupList);
        LogIconShow();
        CheckRightActivityScroll();
    }

    /// <summary>
    /// Ad-task state. The cooldown is the stored end minus now. It is shown, with an extra second
    /// subtracted, only while it is positive and the player has no free-ad privilege. Otherwise the
    /// red dot, the free icon and the claim text are shown. The countdown branch does not turn the
    /// dot off; `RefreshRightRed` does that on the next bind.
    /// </summary>
    private void SetTaskAds(UIElement_activityItemRight element)
    {
        long cd = hme.advertise.AdTaskCoolDown() - DateControl.getCurrentTimeMillis();
        long prerogative = Singleton<PrerogativeGiftControl>.Instance.GetPrerogative(PrerogativeGiftType.FreeAd);
        bool show = prerogative > 0;
        if (cd > 0 && !show)
        {
            cd -= 1000;
            element.activityItem.Text_countDown.setString(TimeUtils.getDayOrTimeStringByMillis2(cd, false, true));
        }
        else
        {
            element.activityItem.red.setActive(true);
            element.activityItem.freeIcon.setActive(true);
            element.activityItem.Text_countDown.setString(GTextEnum.Text_claim);
        }
    }

    // 右侧活动或玩法
    private void onRefreshActivityRightBtn(bool isOpen, bool isActivity, int afID)
    {
        long time;
        if (isActivity)
        {
            time = GActivityConfig.getG(afID).endTimeT.getNextTime();
        }
        else
        {
            time = hme.funEventGroup.getEventEndTime(afID, -1);
        }

        ActivityClass activityClass = getRightBtnBeanByType(afID, isActivity);
        if (isOpen)
        {
            if (activityClass == null)
            {
                activityClass = addOneRightBtn(isActivity, afID);
            }

            hme.funEventGroup.SetActivityStatus(afID, time, activityClass.isActivity);
        }
        else
        {
            if (activityClass != null)
            {
                removeOneRightBtn(_rightGroupList.indexOf(activityClass));
            }
        }
    }

    // 锁定右列表
    private void lockRightActivityScroll(bool isLock)
    {
        _model.activityScrollRight.scrollView.lockScroll = isLock;
    }

    // 显示隐藏按钮栏
    private void ShowHideRightScrollView(int length)
    {
        lockRightActivityScroll(length <= scrollNum);
        _model.activityScrollRight.setActive(length > 0);
        _model.Activity_Right_Image.setActive(length > 0);
        if (length > 0)
        {
            Vector2 size = _model.Activity_Right_Image.transform.sizeDelta;
            int height = 40;
            if (length > scrollNum)
            {
                height = (int)(75 + scrollNum * 142);
            }
            else
            {
                height += length * 142;
            }

            _model.Activity_Right_Image.transform.sizeDelta = new Vector2(
                size.x,
                height);
        }
    }

    // 移除一个右侧活动
    private void removeOneRightBtn(int index)
    {
        if (index > _rightGroupList.length() - 1)
        {
            return;
        }

        _rightGroupList.remove(index);
        _model.activityScrollRight.setDataList(_rightGroupList);
        ShowHideRightScrollView(_rightGroupList.length());
    }

    // 添加右侧活动
    private ActivityClass addOneRightBtn(bool isActivity, int afID)
    {
        int afId = afID;

        if (isActivity)
        {
            GActivityConfig gActivityConfig = GActivityConfig.getG(afID);
            if (gActivityConfig.functionID > 0)
            {
                afId = gActivityConfig.functionID;
            }
        }

        // 已在左侧的不再加入右侧
        ActivityClass activityClass = new ActivityClass(afID, isActivity, afId, -1);
        if (getLeftActivityByType(afID, isActivity) == null)
        {
            _rightGroupList.add(activityClass);
        }

        return activityClass;
    }

    private void CheckRightActivityScroll()
    {
        ShowHideRightScrollView(_rightGroupList.length());
    }

    // 根据type获取活动
    private ActivityClass getRightBtnBeanByType(int afId, bool isActivity)
    {
        for (int i = 0; i < _rightGroupList.Count; i++)
        {
            ActivityClass ac = _rightGroupList[i];
            if (ac.isActivity == isActivity)
            {
                if (ac.afId == afId)
                {
                    return ac;
                }
            }
        }

        return null;
    }

    // 刷新右侧活动icon
    private void refreshActivityIconRight(ActivityClass activityClass, UIElement_activityItemRight element)
    {
        string icon = "";
        int functionId = activityClass.afId;

        if (activityClass.isActivity)
        {
            functionId = GActivityConfig.getG(activityClass.afId).functionID;
        }

        GFunctionConfig gFunctionConfig = GFunctionConfig.getMaster(functionId);
        if (gFunctionConfig != null)
        {
            icon = gFunctionConfig.drawIcon;
        }

        bool show = hme.advertise.PigDoubleReward();
        element.activityItem.Image_double.setActive(show && functionId == 249);
        element.activityItem.Text_percent.setActive(false);
        element.activityItem.Image_percent.setActive(false);
        if (functionId == 249 && hme.advertise.AdPiggyBuyAll() && gFunctionConfig != null)
        {
            icon = gFunctionConfig.backGroundTex;
        }

        if (!StringUtils.isNullOrEmpty(icon))
        {
            element.activityItem.Image_icon.setActive(true);
            element.activityItem.Image_icon.load(icon);
        }
        else
        {
            element.activityItem.Image_icon.setActive(false);
            activityClass.countDownTime = -1;
            element.activityItem.Text_countDown.setString((activityClass.isActivity ? "acID" : "funID,") +
                                                          activityClass.afId.ToString());
        }
    }

    /// <summary>
    /// Only the two lists are cleared here. Data already bound to the scrolls is not reset by this
    /// call.
    /// </summary>
    public void dispose()
    {
        _leftGroupList.clear();
        _rightGroupList.clear();
    }
}
