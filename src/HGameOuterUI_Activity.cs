/*
 * Manages the activity-related parts of the outer game UI. It flies reward icons along DOTween
 * paths, either to an item in the left activity list (with a "+N" popup and a parabolic hop) or to
 * the bottom skin node. It also decides when to auto-open the battle pass, the limit gift or
 * card-pack rewards, and it schedules activity end story actions. Most popups are queued through
 * hme.hscene.addSwitchAction with a condition delegate, and they re-check their guards when they
 * run. Keep-int keys persist across sessions: a Check*EndAction method stores an activity's
 * function id while it runs, and PlayActivityEndAction1 zeroes that key when the story actually
 * plays.
 */
using System;
using System.Linq;
using DG.Tweening;
using ShineEngine;
using src.game.config.cardCollect;
using src.game.config.jewelMerge;
using src.game.config.common;
using src.game.view.tool;
using TriPeaks.Common.Utils.Activity;
using TriPeaks.Common.Utils.Activity.ActivityCalendar;
using TriPeaks.Global;
using src.core.time.data;
using src.core.time;
using hotfix.BattlePass;
using UnityEngine;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;
using TriPeaks;

/// <summary>
/// 活动扩展
/// </summary>
public partial class HGameOuterUI : HGameUIBase
{
    /// <summary>
    ///     一键显隐界面ui
    /// </summary>
    public void showUI(bool show)
    {
        // The toggle only applies when the UI is both initialized and shown; otherwise the call is
        // dropped and nothing is remembered for later.
        if (inited && isShow)
        {
            _model.setActive(show);
        }
    }

    private void OnTaskComplete()
    {
        // Event-group and activity post-task checks run before the red point refresh and the
        // hotfix trigger check, in this fixed order.
        hme.funEventGroup.checkEventPreAction();
        hme.hactivity.checkActivityActionAfterTask();
        RefreshTaskRedPoint();
        HGameC.resourceInfo.CheckHotFixTrigger();
    }

    /// <summary>
    /// 用多个iconName飞收集
    /// </summary>
    /// <param name="start">起点(世界坐标)</param>
    /// <param name="end">终点(世界坐标)</param>
    /// <param name="parent">父节点</param>
    /// <param name="num">每次飞行几个</param>
    /// <param name="iconPaths">飞行的图标</param>
    /// <param name="scale">缩放</param>
    /// <param name="callback">结束时回调</param>
    /// <param name="duration">飞行时长</param>
    /// <param name="interval">每个icon间隔时间</param>
    /// <param name="delay">延迟多长时间开始</param>
    /// <param name="name">节点名</param>
    private void FlyIconByIcons(Vector3 start, Vector3 end, Transform parent, int num, SList<string> iconPaths,
        Vector3 scale, Action callback = null, float duration = 0.5f, float interval = 0.05f, float delay = 0.01f, string name = "icon")
    {
        // With no icons, no objects are created and the callback runs synchronously, so callers'
        // chains still continue.
        if (iconPaths == null || iconPaths.Count == 0)
        {
            callback?.Invoke();
            return;
        }

        // The num argument is replaced by the icon count, so exactly one GameObject is spawned per
        // icon path whatever the caller passed.
        num = iconPaths.Count;
        for (var i = 0; i < num; i++)
        {
            var obj = new GameObject(name);
            obj.transform.SetParent(parent);
            var imgLoader = obj.AddComponent<ShineEngine.ImageLoader>();
            imgLoader.load(iconPaths.get(i));
            var trans = obj.transform;
            // Each icon spawns at a random offset around start and stays inactive until its timer
            // fires, so the staggered icons don't all appear at once.
            trans.position = start + RewardFlyAnimUtil.RandomPosition(0.5f, 0.5f);
            trans.localScale = scale;
            obj.SetActive(false);

            // Each icon fires after (i * interval + delay) seconds converted to ms; with interval
            // 0.05 and delay 0.01, icon 2 fires at (0.1 + 0.01) * 1000 = 110 ms.
            setTimeOut(() =>
            {
                obj.SetActive(true);

                
                // The path is read at fire time from the jittered spawn point, then passes through
                // a second random offset before reaching end, which bends the Catmull-Rom curve
                // (10 path resolution) differently for each icon.
                var start1 = trans.position;
                var end1 = start1 + RewardFlyAnimUtil.RandomPosition(1f, 1.5f);
                var path = new[] { start1, end1, end };
                obj.transform
                	.DOPath(path, duration, PathType.CatmullRom, PathMode.Full3D, 10)
                	.SetEase(Ease.InCubic).OnComplete(() =>
                	{
                		// Each arrival vibrates once and destroys its own icon object, so nothing
                		// is left to clean up.
                		VibrationControl.play(VibrationType.up);
                		UnityEngine.Object.Destroy(obj);
                	});
            }, (int)(i * interval * 1000 + delay * 1000));
        }

        // The final callback is timed rather than tied to tween completion: (num * interval +
        // duration) * 1000 ms. With 3 icons, interval 0.05 and duration 0.5, the last icon starts
        // at 110 ms and lands at 610 ms, and the callback fires at 650 ms.
        setTimeOut(() => { callback?.Invoke(); }, (int)(((num) * interval + duration) * 1000));
    }

    /// <summary>
    /// 从左侧活动列表飞一个ui资源过去
    /// </summary>
    /// <param name="afId"></param>
    /// <param name="iconPath"></param>
    private void FlyIconToLeftList(int afId, int count, string iconPath, Action callback = null)
    {
        // Every early exit in this method still invokes the callback, so any reward chain waiting
        // on it keeps going even when nothing is animated.
        if (!isShow)
        {
            callback?.Invoke();
            return;
        }

        if (_model == null || _model.transform == null)
        {
            callback?.Invoke();
            return;
        }

        var start = _model.center.transform.localPosition;
        UIElement_activityItem element = null;
        // The list element is looked up only when the move controller exists, its inner default
        // position for HMoveItemActivity is non-zero, and gameOuterActivity is present; in every
        // other case element stays null and the method bails out below.
        if (hMoveCtrl != null && hMoveCtrl.getInnerDefaultPos<HMoveItemActivity>() != Vector3.zero)
            if (gameOuterActivity is not null)
                element = gameOuterActivity.GetActivityTransform(afId);

        if (element is not null)
        {
            start = element.Image_icon.transform.position;
        }
        else{
	        callback?.Invoke();
	        return;
        }

        // A hidden list item gets no animation, only the callback.
        if (!element.gameObject.activeSelf)
        {
            callback?.Invoke();
            return;
        }

        

        var end = start;
        ShowLeftSource(element, iconPath, count, () =>
        {
            // The target is computed only after the popup finishes: x becomes 0 and y keeps the
            // popup's current local y, so the hop arcs sideways at the same baseline.
            end = new Vector3(0, element.img_deltaScore.transform.localPosition.y);
            ShowLeftSourceJumpAnim(element, end, () =>
            {
                // After the hop, the popup is hidden and the icon pulses to 1.2 and back to 1 with
                // its effect shown; the effect is turned off only when the shrink tween ends.
                element.img_deltaScore.setActive(false);
                element.iconEffect.setActive(true);
                element.iconParent.transform.DOScale(Vector3.one * 1.2f, 0.3f).onComplete = () =>
                {
                    element.iconParent.transform.DOScale(Vector3.one, 0.3f).onComplete = () =>
                    {
                        element.iconEffect.setActive(false);
                    };
                };
                // The callback runs as soon as the pulse starts, not after the pulse finishes.
                callback?.Invoke();
            });
        });
    }

    /// <summary>
    /// 左边金币飞起来只动一次
    /// </summary>
    private void ShowLeftSourceJumpAnim(UIElement_activityItem element, Vector3 endPos, Action cb = null)
    {
        // A 0-to-1 tween over 0.3 s repositions the popup on every update through Parabola with a
        // height of 20.
        var startPos = element.img_deltaScore.transform.localPosition;
        DOTween.To((value) =>
        {
            element.img_deltaScore.transform.localPosition = Parabola(startPos, endPos, 20, value);
        }, 0, 1F, 0.3F).onComplete = () => { cb?.Invoke(); };
    }


    /// <summary>
    /// 抛物线计算
    /// </summary>
    /// <param name="start">起始点</param>
    /// <param name="end">终点</param>
    /// <param name="height">抛物线高度</param>
    /// <param name="t">当前值01</param>
    private static Vector3 Parabola(Vector3 start, Vector3 end, float height, float t)
    {
        // 4h(x - x²) is 0 at both ends and peaks at h when x is 0.5; with height 20 and t = 0.5
        // this gives 4 * 20 * 0.25 = 20.
        float Func(float x) => 4 * (-height * x * x + height * x);

        var mid = Vector3.Lerp(start, end, t);
        // x and z are interpolated linearly, while y is the linear y plus the arc. For example,
        // with start and end y both 66 and t = 0.25, y = 66 + 80 * (0.25 - 0.0625) = 81.
        return new Vector3(mid.x, Func(t) + Mathf.Lerp(start.y, end.y, t), mid.z);
    }

    /// <summary>
    /// icon飞到左边活动列表
    /// </summary>
    /// <param name="icon">icon名</param>
    /// <param name="num">数值</param>
    /// <param name="cb">回调</param>
    private void ShowLeftSource(UIElement_activityItem element, string icon, int num, Action cb = null)
    {
        // A null element completes immediately through the callback.
        if (element is null)
        {
            cb?.Invoke();
            return;
        }

        if (element.gameObject.activeSelf)
        {
            // The "+N" text is written only for a positive count; zero or a negative count leaves
            // whatever text the popup already had.
            if (num > 0) element.txt_deltaScore.setString("+" + num);
            element.img_score.load(icon);
            // The popup is reset to anchored position (140, 66) at zero scale before it is
            // activated, so each showing grows from nothing at the same spot.
            element.img_deltaScore.transform.anchoredPosition = new Vector2(140, 66);
            element.img_deltaScore.transform.localScale = Vector3.zero;
            element.img_deltaScore.setActive(true);
            // The timeline is a 0.5 s delay, a 0.3 s grow to 1.2, a 0.2 s settle to 1 and a 0.6 s
            // hold, so cb fires about 1.6 s after the call.
            var seq = DOTween.Sequence();
            seq.SetDelay(0.5F);
            seq.Append(element.img_deltaScore.transform.DOScale(Vector3.one * 1.2f, 0.3f));
            seq.Append(element.img_deltaScore.transform.DOScale(Vector3.one, 0.2f));
            seq.AppendInterval(0.6f);
            seq.onComplete = () => { cb?.Invoke(); };
        }
        else
        {
            cb?.Invoke();
        }
    }

    /// <param name="type">功能type</param>
    public void FlyIconToFunction(int type, SList<string> iconPaths, Vector3 scale, Action callback)
    {
        // Unlike FlyIconToLeftList, the early exits here do not invoke the callback.
        if (!isShow)
        {
            return;
        }

        if (_model == null || _model.transform == null)
        {
            return;
        }

        var start = _model.center.transform.position;
        RectTransform parent = _model.transform;


        RectTransform trans = null;
        // Only type 91 has a target node; any other type returns here without calling back.
        if (type == 91)
        {
                trans = _model.bottomGroup_Node_skin.transform;
        }

        if (trans == null) return;

        // The flight ends 0.5 world units above the skin node.
        var end = _model.bottomGroup_Node_skin.transform.position + new Vector3(0, 0.5f);

        // The flag is raised before queuing and is cleared only in the fly completion callback;
        // the condition delegate given to addSwitchAction reads it.
        _isFlyingFunctionToFunction = true;
        hme.hscene.addSwitchAction(() =>
        {
            // Once the switch action runs, the flight waits another 900 ms, then uses the global
            // outer fly duration and interval with a 0.01 s start delay.
            setTimeOut(() =>
            {
                FlyIconByIcons(start, end, parent, 1, iconPaths, scale,
                    () =>
                    {
                        callback?.Invoke();
                        _isFlyingFunctionToFunction = false;
                    }, GGlobal.gameOuterFlyDuration, GGlobal.gameOuterFlyInterval, 0.01f, "fb_fly");
            }, 900);
        }, () => !_isFlyingFunctionToFunction, false);
    }

    /// <summary>
    /// 通过实体位置得到UI坐标
    /// </summary>
    public Vector3 GetLocalPosByEntityPos(Vector3 entityPos)
    {
        // The scene entity position is projected to the screen with the main camera, then
        // converted into the fly center's local rect space using the UI camera. The Vector2 result
        // becomes a Vector3 with z = 0.
        var scrp = RectTransformUtility.WorldToScreenPoint(CameraMoveControl.Instance.mainCamera, entityPos);
        RectTransformUtility.ScreenPointToLocalPointInRectangle(GetFlyCenter().transform, scrp, UIControl.getUICameraComponent(),
            out var s);
        return s;
    }

    /// <summary>
    /// 传世界坐标转成界面坐标
    /// </summary>
    public Vector3 GetLocalPosByWorldPos(Vector3 worldPos)
    {
        // Unlike GetLocalPosByEntityPos, no camera projection happens here; the point is expected
        // to already be in the UI's world space.
        return GetFlyCenter().transform.InverseTransformPoint(worldPos);
    }

    /// <summary>
    /// 指定位置飞一个道具
    /// </summary>
    /// <param name="fromLocal">开始位置</param>
    /// <param name="toLocal">结束位置</param>
    /// <param name="item">道具</param>
    /// <param name="callback">回调</param>
    public void FlyAddGold(Vector3 fromLocal, Vector3 toLocal, ItemData item, Action callback = null)
    {
        var tran = GetFlyCenter();
        // A clone of the shared common item element is parented under the fly center, wrapped in a
        // new UIElement_itemCommon2 and filled with the item, with its text placed above.
        var itemGo = UnityEngine.Object.Instantiate(HGameUI.gameOuter.GetItemCommon2Element().gameObject, tran.transform, false);
        var itemTr = itemGo.transform;
        itemTr.localPosition = fromLocal;
        var itemCom = new UIElement_itemCommon2();
        itemCom.init(itemGo);
        itemCom.setActive(true);
        new ItemCommonShowTool(itemCom, CommonTextPosition.UP, false, true, false).itemData(item);
        // GetFlyItemTailEffect returns a fresh instance on each call; parenting it to the flying
        // item makes it follow the item and share the item's lifetime.
        var effect = HGameUI.gameOuter.GetFlyItemTailEffect();
        effect.SetActive(true);
        effect.transform.SetParent(itemTr);
        effect.transform.localPosition = Vector3.zero;
        effect.transform.localScale = Vector3.one;
        // The flight is run by RewardFlyAnimUtil relative to the outer model transform, and the
        // callback is passed through to it.
        RewardFlyAnimUtil.FlyObject(HGameUI.gameOuter.getSModel().transform, itemTr.gameObject, toLocal, callback);
    }

    /// <summary>
    /// 检查是否要显示限时礼包
    /// </summary>
    /// <param name="uiID"></param>
    private void CheckShowLimitGift(int uiID)
    {
        // The gift is skipped when offline, when it is already showing, when a float window
        // exists, or when any window is stacked.
        if (!HGameC.player.hsystem.checkOnline()) return;
        if (HGameUI.limitGift.isShow || Tripeaks.Utils.WinManager.Instance.HaveFloatWindow() ||
            Tripeaks.Utils.WinManager.Instance.getStackWindCount() > 0)
            return;

        var functionId = 0;
        if (HGameC.ui.getUIByID(uiID) is HGameUIBase uib)
        {
            functionId = uib.GetFunctionId();
        }

        // A UI that is missing or reports function id 0 has no associated gift.
        if (functionId == 0) return;
        // The first visit to a function only records a per-function flag and returns, so the gift
        // is considered from the second visit on. The key is the prefix constant followed by the
        // id, e.g. function 12 gives the prefix plus "12".
        if (!HGameC.playerSave.getBool($"{ConstData.LimitGiftFunctionId}{functionId}"))
        {
            HGameC.playerSave.setBool($"{ConstData.LimitGiftFunctionId}{functionId}", true);
            return;
        }

        // The first activity config with a matching functionID is used, and the open is queued
        // only when CheckOpen passes; its condition also requires the gift to be hidden and move
        // state 2.
        var actConfig = GActivityConfig.getGList().FirstOrDefault(m => m.functionID == functionId);
        if (actConfig is not null && HGameUI.limitGift.CheckOpen(actConfig.id))
            hme.hscene.addSwitchAction(() =>
            {
                HGameUI.limitGift.Open( false, uiID);
            }, () => !HGameUI.limitGift.isShow && hMoveCtrl.getCurState() == 2, true);
    }

    public UIObject GetFlyCenter()
    {
        return _model.center;
    }

    public GameObject GetFlyItemTailEffect()
    {
        // Each call makes a new copy of the tail effect, and the caller owns it.
        return UnityEngine.Object.Instantiate(_model.Effect_tail.gameObject);
    }

    /// <summary>
    /// 初始设置振动开关
    /// </summary>
    private void InitVibrate()
    {
        // On the very first run, vibration defaults to on; later runs keep whatever the player
        // stored.
        if (!HGameC.playerSave.getBool(ConstData.InitVibrate))
        {
            HGameC.playerSave.setBool(ConstData.InitVibrate, true);
            HGameC.playerSave.setBool(ConstData.vibrateSwich, true);
        }

        // The stored switch is applied to VibrationControl on every call, not only on the first
        // run.
        VibrationControl.enable(HGameC.playerSave.getBool(ConstData.vibrateSwich));
    }

    #region 礼包事件刷新

    private void OnRefreshOperationActivity(object obj)
    {
        _adventure.RefreshPackage();
    }

    #endregion

    #region 战令搬出来刷新

    /// <summary>
    /// 战令主界面刷新
    /// </summary>
    private void RefreshBattlePass()
    {
        // Refreshes both battle pass outer views and the activity list's progress display
        // together.
        _battlePassGameOuterView.RefreshBattlePass();
        _battlePassProGameOuterView.RefreshBattlePass();
        gameOuterActivity.refreshBPEventProcess();
    }

    #endregion

    public void CheckOpenBattlePass(bool countIn)
    {
        if (!HGameC.player.hsystem.checkOnline()) return;
        if (!hme.hscene.isMainHall()) return;
        var flag = false;
        var funId = BattlePassManager.Instance.GetFunctionId();
        if (funId <= 0) return;
        var nowStage = BattlePassManager.Instance.GetCurrentStageId(funId);
        var nowBox = BattlePassManager.Instance.GetCanReceiveSpecialRewardNum(funId);
        var nowStar = BattlePassManager.Instance.GetCurrentTotalStarNum(funId);
        var endStage = BattlePassManager.Instance.GetStageEndStarNum(funId);
        // There are three triggers, checked in order: the stage rose, claimable special boxes
        // rose, or the star total crossed the stage end count (prev < end <= now). With prev 8,
        // end 10 and now 11 it triggers; with prev 10 it does not. A negative previous value
        // disables that comparison.
        if (_prevBattlePassStage >= 0 && nowStage > _prevBattlePassStage)
        {
            flag = true;
        }
        else if (_prevBattlePassSpecialBox >= 0 && nowBox > _prevBattlePassSpecialBox)
        {
            flag = true;
        }
        else if (_prevBattlePassStarNum >= 0 && _prevBattlePassStarNum < endStage && endStage <= nowStar)
        {
            flag = true;
        }

        // With no trigger, the snapshot fields are left unchanged, since they are only written
        // inside the queued action.
        if (!flag)
            return;
        // When countIn is true, the outer UI's canPop gate must also pass.
        if (countIn && !HGameUI.gameOuter.canPop())
            return;

        hme.hscene.addSwitchAction(() =>
        {
            // Guards and values are re-read when the action runs, because state may have changed
            // while it was queued; the fresh values overwrite the captured locals.
            if (!HGameC.player.hsystem.checkOnline()) return;
            if (!hme.hscene.isMainHall()) return;
            if (Tripeaks.Utils.WinManager.Instance.HaveFloatWindow()) return;
            funId = BattlePassManager.Instance.GetFunctionId();
            nowStage = BattlePassManager.Instance.GetCurrentStageId(funId);
            nowBox = BattlePassManager.Instance.GetCanReceiveSpecialRewardNum(funId);
            nowStar = BattlePassManager.Instance.GetCurrentTotalStarNum(funId);
            endStage = BattlePassManager.Instance.GetStageEndStarNum(funId);
            if (_prevBattlePassStage >= 0 && nowStage > _prevBattlePassStage)
            {
                BattlePassManager.Instance.Open2(false, funId);
            }
            else if (_prevBattlePassSpecialBox >= 0 && nowBox > _prevBattlePassSpecialBox)
            {
                BattlePassManager.Instance.Open2(false, funId);
            }
            else if (_prevBattlePassStarNum >= 0 && _prevBattlePassStarNum < endStage && endStage <= nowStar)
            {
                BattlePassManager.Instance.Open2(false, funId);
            }

            // The snapshot is updated whether or not the pass opened, so the same increase won't
            // reopen it later.
            _prevBattlePassStage = nowStage;
            _prevBattlePassSpecialBox = nowBox;
            _prevBattlePassStarNum = nowStar;
        },
            () =>
                !((UILogicBase)BattlePassManager.Instance.GetUIBase(funId)).isShow &&
                !Tripeaks.Utils.WinManager.Instance.HaveFloatWindow(), false);
    }

    public void FixAutoOpenBattlePass()
    {
        // Resets the stage and special-box baselines to the current values without opening
        // anything; the star baseline is left as it was.
        var funId = BattlePassManager.Instance.GetFunctionId();
        if (funId <= 0) return;
        _prevBattlePassStage = BattlePassManager.Instance.GetCurrentStageId(funId);
        _prevBattlePassSpecialBox = BattlePassManager.Instance.GetCanReceiveSpecialRewardNum(funId);
    }

    #region 滚动条动画

    public bool IsMoveStateInner()
    {
        // A hidden outer UI reports true; a shown one reports true only in move state 2.
        if (!isShow)
            return true;
        return hMoveCtrl.getCurState() == 2;
    }

    #endregion

    #region 战令引导

    private void ShowBattlePassGuide()
    {
    }

    #endregion

    #region 特殊游戏引导展示

    private void ShowSubGameGuide()
    {
        // The guide applies only when the lobby entry is open and the first-enter guide is still
        // pending for the current sub-game function.
        if (!hme.subGame.IsLobbyEntryOpen()) return;
        var functionId = hme.subGame.CheckSubGameFuncId();
        if (!hme.subGame.CheckIsFirstEnterGuide(functionId)) return;
        // After 800 ms the task, visibility, tutorial and float-window conditions are checked
        // again before the guide spine is shown.
        setTimeOut(() =>
        {
            if (Singleton<BuildingTaskActionController>.Instance.isInTask) return;
            if (!isShow) return;
            if (HGameC.tutorial.isTutorial()) return;
            if (Tripeaks.Utils.WinManager.Instance.HaveFloatWindow()) return;
            _model.Node_campaign.spine_guide.setActive(true);
        }, 800);
    }

    #endregion

    #region 设置引导

    private void ShowSettingGuide()
    {
        // Once keep int 626031 is positive, the setting guide is never scheduled; this method does
        // not write that key itself.
        if (hme.hsystem.getKeepInt(626031) > 0) return;
        // After 2 s, every blocking condition is re-checked before guide event 1028 fires with
        // "openSetting".
        setTimeOut(() =>
        {
            if (Singleton<BuildingTaskActionController>.Instance.isInTask) return;
            if (!isShow) return;
            if (hMoveCtrl.getCurState() != 2) return;
            if (HGameUI.loadScene.isShow) return;
            if (Tripeaks.Utils.WinManager.Instance.HaveFloatWindow()) return;
            if (DecorateControl.Instance.IsEditMode) return;
            if (!hme.hscene.isMainHall()) return;
            GameC.guide.triggerEvent(1028, new object[] { "openSetting" });
        }, 2000);
    }

    #endregion

    private void OnSimpleTap()
    {
        DecorateControl.Instance.StopAllEffect();
    }

    #region 切换人物

    /// <summary>
    /// 切换人物    显隐
    /// </summary>
    private void ChangeCharacter()
    {
        // The retry flag is cleared first and set again only when a change is blocked, which lets
        // OnBuildingTaskActionFinish retry later.
        _needChangeCharacter = false;
        // Outside scene 2 the change is simply dropped, and no retry is scheduled.
        if (!HGameC.scene.isSceneID(2)) return;
        if (!CharaterControl.Instance.CanChangeCharacter())
        {
            _needChangeCharacter = true;
            return;
        }

        if (BuildingTaskActionController.Instance.isInTask)
        {
            _needChangeCharacter = true;
            return;
        }


        // Loads the adventure hero while in adventure, otherwise the normal hero.
        if (AdventureControl.Instance.IsInAdventure)
            CharaterControl.Instance.LoadAdventureHero();
        else
            CharaterControl.Instance.LoadHero();
    }


    private void OnBuildingTaskActionFinish()
    {
        if (_needChangeCharacter) ChangeCharacter();
    }


    #endregion

    #region 活动定时执行剧情

    /// <summary>
    /// 播放活动结束效果
    /// </summary>
    /// <param name="actionId"></param>
    /// <param name="saveKey"></param>
    /// <param name="callback"></param>
    private void PlayActivityEndAction(int actionId, int saveKey, Action callback = null)
    {
        // A non-positive action id means there is no story, so only the callback runs.
        if (actionId <= 0)
        {
            callback?.Invoke();
            return;
        }

        // In game state 9, the elevator quit plays first and the story continues from its
        // completion callback.
        if (GameStateMachine.Instance.CurrentState == 9)
        {
            SubMapControl.Instance.ShowElevatorQuit(_ => { PlayActivityEndAction1(actionId, saveKey, callback); });
        }
        else
        {
            PlayActivityEndAction1(actionId, saveKey, callback);
        }
    }

    private void PlayActivityEndAction1(int actionId, int saveKey, Action callback = null)
    {
        // The story plays only when saveKey is non-zero, and the key is zeroed before playing, so
        // it runs once. Input is locked, the task flag is set, move state 3 is entered and event
        // 517 is dispatched before execution.
        hme.hscene.addSwitchAction(() =>
        {
            if (hme.system.getKeepInt(saveKey) == 0)
                return;
            hme.system.saveKeepInt(saveKey, 0);
            BuildingInputSystem.Instance.ForbidInput(true);
            BuildingTaskActionController.Instance.isInTask = true;
            HGameUI.gameOuter.changeMoveState(3);
            hme.dispatch(517);
            BuildingTaskActionController.Instance.Excute(actionId, null, true);
        }, () =>
        {
            // This delegate returns false while the state machine is changing, is not in state 1,
            // or the action is still running. Once finished, it unlocks input, restores move state
            // 2, dispatches 518 and invokes the callback before returning true.
            if (GameStateMachine.Instance.IsChangingState || GameStateMachine.Instance.CurrentState != 1)
                return false;
            if (BuildingTaskActionController.Instance.isInTaskActionID(actionId))
                return false;
            BuildingTaskActionController.Instance.isInTask = false;
            BuildingInputSystem.Instance.ForbidInput(false);
            HGameUI.gameOuter.changeMoveState(2);
            hme.dispatch(518);
            callback?.Invoke();
            return true;
        }, true);
    }

    #endregion

    #region 卡牌收集

    /// <summary>
    /// 检查开包
    /// </summary>
    public void CheckCardCollectOpenPack()
    {
        // A cheap pre-check avoids queuing when the list is empty; the same check repeats at run
        // time.
        if (hme.cardCollect.OpenPackListToShow == null || hme.cardCollect.OpenPackListToShow.Count <= 0)
            return;
        hme.hscene.addSwitchAction(() =>
        {
            if (hme.cardCollect.OpenPackListToShow == null || hme.cardCollect.OpenPackListToShow.Count <= 0)
                return;
            if (DinnerPartyMergeRoomControl.Instance.IsInDinnerPartyMergeRoomBuild) return;
            // Each run shows only the first pending pack and removes it; nothing is shown while
            // the dinner-party merge room build is active.
            HGameUI.lifeChipReward.show(hme.cardCollect.OpenPackListToShow[0]);
            hme.cardCollect.OpenPackListToShow.remove(0);
        }, () => !HGameUI.lifeChipReward.isShow, true);
    }

    /// <summary>
    /// 检查卡牌线程期间的活动结束剧情
    /// </summary>
    public void CheckCardCollectEndAction()
    {
        if (!hme.hsystem.checkOnline()) return;
        if (!hme.system.inited()) return;
        int cardCollectFunId;
        // While the activity can be joined, its functionID is stored under 488001 as the
        // pending-end marker, and nothing else happens.
        if (hme.hactivity.checkCanJoinActivityForG(ConstActivity.cardCollect))
        {
            // 开启活动，记录 是否清空剧情
            var activityConfig = GActivityConfig.getG(ConstActivity.cardCollect);
            hme.system.saveKeepInt(488001, activityConfig.functionID);
            return;
        }

        // 活动结束判断是否要播放剧情
        cardCollectFunId = hme.system.getKeepInt(488001);
        if (cardCollectFunId != 0)
        {
            // Without an achievement, the marker is cleared and no story or tutorial plays.
            if (!hme.cardCollect.HasAchievement())
            {
                //检查是否可能多存档切换
                hme.system.saveKeepInt(488001, 0);
                return;
            }
            
            // A missing config returns early and leaves the marker in place.
            var machineConfig = GCardCollectMainConfig.getG(cardCollectFunId);
            if (machineConfig is null)
                return;
            if (machineConfig.endActionId > 0)
            {
                // The end story clears key 488001 when it plays, then chains into the end tutorial
                // through its callback.
                PlayActivityEndAction(machineConfig.endActionId, 488001, CheckCardCollectEndTutorial);
            }
            else
            {
                CheckCardCollectEndTutorial();
            }
        }
        else
        {
            // 当前功能集为0时，可能显示清零的成就
            if (hme.cardCollect.HasAchievement())
            {
                CheckCardCollectEndTutorial();
            }
        }
    }

    private void CheckCardCollectEndTutorial()
    {
        // The tutorial fires once: key 488002 is checked before queuing and again at run time,
        // then set to 1 after event 1220 is triggered.
        if (hme.system.getKeepInt(488002) == 1) return;
        hme.hscene.addSwitchAction(() =>
        {
            if (hme.system.getKeepInt(488002) == 1) return;
            GameC.guide.triggerEvent(1220);
            hme.system.saveKeepInt(488002, 1);
        }, () => { return true; }, false);
    }

    #endregion

    #region 宝石融合

    public void CheckJewelMergeEndAction()
    {
        if (!hme.hsystem.checkOnline()) return;
        if (!hme.system.inited()) return;

        try
        {
            // The marker is stored only while the activity is joinable and not fully complete; if
            // it is joinable but complete, the code falls through and uses the stored marker.
            if (hme.hactivity.checkCanJoinActivityForG(ConstActivity.jewelMerge))
            {
                GActivityConfig activityConfig = GActivityConfig.getG(ConstActivity.jewelMerge);
                if (!hme.jewelMerge.allComplete(activityConfig.functionID))
                {
                    hme.system.saveKeepInt(496001, activityConfig.functionID);
                    return;
                }
            }

            int jewelMergeFunId = hme.system.getKeepInt(496001);
            if (jewelMergeFunId != 0)
            {
                GJewelMergeMainConfig config = GJewelMergeMainConfig.getG(jewelMergeFunId);
                if (config == null) return;
                // Full completion plays completeActionId; otherwise endActionId plays. Neither
                // passes a callback.
                if (hme.jewelMerge.allComplete(jewelMergeFunId))
                {
                    if (config.completeActionId > 0)
                        PlayActivityEndAction(config.completeActionId, 496001, null);
                }
                else
                {
                    if (config.endActionId > 0)
                        PlayActivityEndAction(config.endActionId, 496001, null);
                }
            }
        }
        catch (Exception e)
        {
            // Any exception from the checks is logged and swallowed, so callers continue.
            Ctrl.localLogError(e);
        }
    }

    #endregion

    #region 年夜饭

    public void CheckDinnerPartyMergeEndAction()
    {
        if (!hme.hsystem.checkOnline()) return;
        if (!hme.system.inited()) return;

        try
        {
            if (hme.hactivity.checkCanJoinActivityForG(ConstActivity.dinnerPartyMerge))
            {
                var activityConfig = GActivityConfig.getG(ConstActivity.dinnerPartyMerge);
                // The marker is saved only while the activity is joinable and incomplete.
                if (!hme.dinnerPartyMerge.allComplete(activityConfig.functionID))
                {
                    hme.system.saveKeepInt(514001, activityConfig.functionID);
                    return;
                }
            }

            var dinnerPartyMergeFunId = hme.system.getKeepInt(514001);
            if (dinnerPartyMergeFunId != 0)
            {
                var config = GDinnerPartyMergeMainConfig.getG(dinnerPartyMergeFunId);
                if (config == null) return;
                // The end story plays only when the activity is incomplete and has an end action;
                // in every other case the marker stays stored.
                if (!hme.dinnerPartyMerge.allComplete(dinnerPartyMergeFunId) && config.endActionId > 0)
                    PlayActivityEndAction(config.endActionId, 514001, null);
            }
        }
        catch (Exception e)
        {
            Ctrl.localLogError(e);
        }
    }

    #endregion

    #region 礼包等活动秒时间

    /// <summary>
    /// 活动时间刷新
    /// </summary>
    /// <param name="tran"></param>
    /// <param name="time"></param>
    /// <param name="fun"></param>
    public void ActivityTaskTime(Transform tran, long time, Action fun)
    {
        // Forwards to initTime with null as the final argument.
        initTime(tran, time, fun, null);
    }

    #endregion

    #region 萌娘噩梦

    public void EnterFirstNightmare()
    {
        // Hides the spin button, quick task node and scene tips; QuitFirstNightmare shows them
        // again.
        _model.spin_btnSpin.setActive(false);
        _model.Node_quickTask.setActive(false);
        HGameUI.sceneTips.hide();
    }

    public void QuitFirstNightmare()
    {
        _model.spin_btnSpin.setActive(true);
        _model.Node_quickTask.setActive(true);
        HGameUI.sceneTips.show();
    }

    #endregion

    #region 变身四叶草

    private void OnRefreshPrerogativeGift()
    {
        // Refreshes the clover spin animation and the fruit slot free-ad icon together.
        CheckCloverSpinAnim();
        RefreshFruitSlotFreeAdIcon();
    }

    #endregion

    #region 刷新周期绑定礼包

    private void OnRefreshPeriodicGift()
    {
        _otherActivity.RefreshPeriodicGift();
    }

    #endregion



    /// <summary>
    /// 战令购买超值玩法
    /// </summary>
    private void OnBattlePassBuyVip()
    {
        // Refreshes the right-hand activity group and the LteFb room list.
        gameOuterActivity.refreshRightGroup();
        LteFbControl.Instance.RefreshRoomList();
    }

    private void OnChangeMultiCore()
    {
        RefreshLevelText();
    }

    private void RefreshSubGameEnter()
    {
        // This only runs when the campaign node is active. It swaps in the second image loaded
        // with the function's draw icon, refreshes red point 112 while the first-enter guide is
        // pending, and shows the delayed-hotfix prompt when the bundle check returns false.
        if (_model.Node_campaign.gameObject.activeSelf)
        {
            _model.Node_campaign.Image_item.setActive(false);
            _model.Node_campaign.Image_item2.setActive(true);
            int functionId = hme.subGame.CheckSubGameFuncId();
            var funConfig = GFunctionConfig.getG(functionId);
            _model.Node_campaign.Image_item2.load(funConfig.drawIcon);
            if (hme.subGame.CheckIsFirstEnterGuide(functionId))
            {
                GameC.redPoint.refreshOne(112);
            }

            int bundle = hme.hfunc.getBundleHotfixInfoID(functionId);
            if (!GameC.resourceInfo.checkDelayHotfix(bundle))
            {
                DelayHotfixTool.showPromptText(bundle);
            }
        }
    }
}
