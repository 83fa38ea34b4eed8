/*
 * Main screen of the box-collect activity: four box slots, the collected count against
 * BoxTypeCount, a world progress bar between two milestone rewards, and a countdown to the
 * activity end. onEnter hides the screen when offline; otherwise it calls OnOpenUI, caches the
 * data and config, redraws, runs the guide trigger once and clears the new-box red point. Later
 * updates come from three player events: slot changes, global count changes that redraw the world
 * area and its red dot, and box openings that play an animation before showing rewards. The world
 * area is blanked on every RefreshUI and filled only by the global count event.
 */
using System;
using System.Collections.Generic;
using Firebase.Analytics;
using GamePlus.Analysis;
using hotfix;
using ShineEngine;
using Spine;
using Spine.Unity;
using Tripeaks.Framework.Utility;
using TriPeaks.Global;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class HBoxCollectUI : HGameUIBase
{
    public HPlayer hme = HGameC.player;

    private UIModel_boxCollectUI _model;
    private int _activityId;
    private List<BoxCollectItemView> _itemViews;
    private Color _grayColor = new Color(0.8f, 0.8f, 0.8f);

    private BoxCollectData _boxCollectData;
    private GBoxCollectMainConfig _boxCollectMainConfig;

    protected override UIModel createModel()
    {
        return _model = new UIModel_boxCollectUI();
    }

    protected override void registLogics()
    {
        base.registLogics();
    }

    protected override void init()
    {
        base.init();
        registPlayerEventListener(EventType.BoxCollect_RefreshBoxPosition, OnRefreshBoxCollectSlotPos);
        registPlayerEventListener(EventType.BoxCollect_RefreshGlobalCollectNum, OnRefreshBoxCollectGlobalNum);
        registPlayerEventListener(EventType.BoxCollect_OpenBoxCollect, OnOpenBoxCollect);

        _model.Button_close.click = hide;
        _model.Button_help.click = OnClickBtnHelp;
        _model.Button_buy.click = OnClickBtnBuy;
        _model.Button_seeMore.getPointer().onClick = OnClickBtnSeeMore;
        _model.Button_seeMore2.getPointer().onClick = OnClickBtnSeeMore;
        // Fixed at four views in the order of boxCollectItem1 to boxCollectItem4; view i always
        // shows boxList[i].
        _itemViews = new List<BoxCollectItemView>(4);
        _itemViews.Add(new BoxCollectItemView(_model.boxCollectItem1));
        _itemViews.Add(new BoxCollectItemView(_model.boxCollectItem2));
        _itemViews.Add(new BoxCollectItemView(_model.boxCollectItem3));
        _itemViews.Add(new BoxCollectItemView(_model.boxCollectItem4));
    }

    protected override void dispose()
    {
        base.dispose();
        if (_itemViews != null)
        {
            for (var i = 0; i < _itemViews.Count; i++)
            {
                _itemViews[i].Dispose();
            }
        }

        // Set to null even when it was already null, so code running after dispose finds no views.
        _itemViews = null;
    }

    protected override void onEnter()
    {
        base.onEnter();
        // When offline the screen closes at once and nothing else in onEnter runs.
        if (!hme.hsystem.checkOnline(true))
        {
            hide();
            return;
        }

        // The activity ID is used by InitTime to find the end time of the activity.
        _activityId = GActivityConfig.getIDByFunctionID(_funcID);
        // OnOpenUI is called before the data is read from funcMap.
        hme.boxCollect.OnOpenUI(_funcID);
        _boxCollectData = hme.boxCollect.getHPartData().funcMap.get(_funcID);
        _boxCollectMainConfig = GBoxCollectMainConfig.getG(_funcID);
        RefreshUI();

        CheckGuide();
        // The new-box flag is cleared before the red point is refreshed, so the refresh reads the
        // cleared flag.
        HGameC.playerSave.setBool(ConstData.BOX_COLLECT_NEW_BOX, false);
        GameC.redPoint.refreshOne((int) RedPointType.BoxCollect);
    }

    protected override void onExit()
    {
        base.onExit();
    }

    protected override void onRefreshLanguage()
    {
        base.onRefreshLanguage();

        _model.Text_title.setString(GTextEnum.Newchest_collect_desc_1);
        _model.Text_prompt1.setString(GTextEnum.Newchest_collect_desc_12);
        _model.Text_worldTitle.setString(GTextEnum.Newchest_collect_desc_15);
        _model.Text_seeMore.setString(GTextEnum.Newchest_collect_desc_16);
    }

    private void RefreshUI()
    {
        InitTime();
        RefreshBoxSlotPosition();
        RefreshProgress();
        // The red dot and opening animation are hidden on every redraw; the red dot comes back
        // only through OnRefreshBoxCollectGlobalNum.
        _model.Image_red.setActive(false);
        _model.spine.setActive(false);
    }

    private void RefreshProgress()
    {
        if (_boxCollectData == null || _boxCollectMainConfig == null)
        {
            return;
        }

        var count = _boxCollectData.collectBoxIds.size();
        _model.Text_collectProgress.setString($"{count}/{hme.boxCollect.BoxTypeCount}");
        // The 1f makes this a float division: 3 of 6 boxes gives a fill of 0.5.
        _model.slider_collection.image.fillAmount = count * 1f / hme.boxCollect.BoxTypeCount;

        // The world area starts empty here and RefreshGlobalProgress fills it when the global
        // count event arrives.
        _model.Text_worldProgress.setString("");
        _model.slider_world.image.fillAmount = 0f;
        _model.item1.setActive(false);
        _model.item2.setActive(false);
    }

    private void RefreshBoxSlotPosition()
    {
        if (_boxCollectData == null)
        {
            return;
        }

        for (var i = 0; i < _itemViews.Count; i++)
        {
            // Slots beyond the end of boxList receive null.
            if (_boxCollectData.boxList.size() > i)
            {
                _itemViews[i].SetData(_funcID, i, _boxCollectData.boxList[i]);
            }
            else
            {
                _itemViews[i].SetData(_funcID, i, null);
            }
        }
    }

    private void InitTime()
    {
        GActivityConfig config = GActivityConfig.getG(_activityId);

        if (config == null)
            return;
        long serverTime = DateControl.getTimeMillis();
        // Time left until the next end time; zero or less shows the end alert at once instead of
        // starting a countdown.
        long time = config.endTimeT.getNextTime() - serverTime;
        if (time <= 0)
        {
            TimeEnd();
        }
        else
        {
            initTime(_model.node_time.transform, time, TimeEnd, null);
        }
    }

    private void TimeEnd()
    {
        // Confirming the alert closes this screen.
        HGameUI.alert2.showAlert1(string.Empty, GTextEnum.Activity_end, GTextEnum.Ok, hide, null);
    }

    private void OnClickBtnSeeMore()
    {
        HGameUI.boxCollectDisplay.Open2(true, _funcID);
    }

    private void OnClickBtnHelp()
    {
        HGameUI.activityImageHelp.ShowTips(GTextEnum.BattlePass_helpTitle, "", _funcID, false, "");
    }

    //刷新箱子位置
    private void OnRefreshBoxCollectSlotPos()
    {
        // The data is fetched again from funcMap before redrawing, and the new reference is also
        // cached for the other handlers.
        _boxCollectData = hme.boxCollect.getHPartData().funcMap.get(_funcID);
        RefreshBoxSlotPosition();
    }

    //刷新世界进度
    private void OnRefreshBoxCollectGlobalNum(object obj)
    {
        RefreshGlobalProgress();
        bool redFlag = false;
        // The null checks sit in the loop condition, so with no data or config nothing is checked
        // and the dot stays off; the loop stops at the first milestone that is reached but not yet
        // claimed.
        for (int i = 0; _boxCollectData != null && _boxCollectMainConfig != null && i < _boxCollectMainConfig.globalReward.Length; i++)
        {
            var value = _boxCollectMainConfig.globalReward[i].key;
            redFlag = !_boxCollectData.gotGlobalRewardSet.contains(value) &&
                      (hme.boxCollect.BoxCollectGlobalNum >= value);
            if (redFlag)
            {
                break;
            }
        }

        _model.Image_red.setActive(redFlag);
        var colCount = 0;
        if (_boxCollectData != null)
        {
            colCount = _boxCollectData.collectBoxIds.size();
        }

        // The tracking event records the player's collected box count and the current global
        // count.
        EventTracker.Instance().Add("activated_kabao_num", colCount).Add("activated_server_num",
            hme.boxCollect.BoxCollectGlobalNum).LogEventThinkData("open_kabao_ui");
    }

    private void RefreshGlobalProgress()
    {
        if (_boxCollectData == null || _boxCollectMainConfig == null)
        {
            return;
        }

        float progress = 0;
        // The bar covers a window of two milestones, each taking half of it; curEle ends as the
        // last reached index. With keys 100, 300, 600 and a count of 150, milestone 0 gives 0.5,
        // then 0.5 × 50 / 200 adds 0.125, so the fill is 0.625, with milestones 0 and 1 shown.
        float stage = 0.5f;
        int curEle = 0;
        for (int i = 0; i < _boxCollectMainConfig.globalReward.Length; i++)
        {
            if (hme.boxCollect.BoxCollectGlobalNum >= _boxCollectMainConfig.globalReward[i].key)
            {
                progress = stage;
                curEle = i;
            }
            else
            {
                if (i > 0)
                {
                    progress += stage * (hme.boxCollect.BoxCollectGlobalNum -
                                         _boxCollectMainConfig.globalReward[i - 1].key) /
                                (_boxCollectMainConfig.globalReward[i].key -
                                 _boxCollectMainConfig.globalReward[i - 1].key);
                }
                else
                {
                    // Below the first key the fill is part of the first half, for example 50 of
                    // 100 gives 0.25, and milestones 0 and 1 are shown.
                    progress = stage * hme.boxCollect.BoxCollectGlobalNum / _boxCollectMainConfig.globalReward[i].key;
                }

                break;
            }
        }

        var ele2 = curEle + 1;
        // When the last reached milestone is the final one, the window shifts back by one and the
        // bar is shown full; a count of 700 with 3 keys shows milestones 1 and 2 at fill 1.
        if (ele2 >= _boxCollectMainConfig.globalReward.Length)
        {
            curEle--;
            ele2--;
            progress = 1;
        }

        _model.slider_world.image.fillAmount = progress;
        _model.Text_worldProgress.setString(hme.boxCollect.BoxCollectGlobalNum.ToString());
        _model.item1.setActive(true);
        _model.item2.setActive(true);

        // Left icon: gray with a check when claimed, lit when reached but not claimed, plain
        // otherwise.
        var rewardItems = RewardConfig.get(_boxCollectMainConfig.globalReward[curEle].value).getShowItems();
        if (rewardItems != null && rewardItems.size() > 0)
        {
            _model.Image_reward.load(GItemConfig.getG(rewardItems[0].id).icon);
            _model.Text_reward.setString("x" + NumberUtil.SimplifyNumberLength(rewardItems[0].num));
            var keyNum = _boxCollectMainConfig.globalReward[curEle].key;
            if (_boxCollectData.gotGlobalRewardSet.contains(keyNum))
            {
                _model.Image_reward.image.color = _grayColor;
                _model.Image_check.setActive(true);
                _model.Image_light.setActive(false);
            }
            else
            {
                _model.Image_reward.image.color = Color.white;
                _model.Image_check.setActive(false);
                _model.Image_light.setActive(hme.boxCollect.BoxCollectGlobalNum >= keyNum);
            }
        }

        // The right icon uses the same rules for the milestone after curEle.
        var rewardItems2 = RewardConfig.get(_boxCollectMainConfig.globalReward[ele2].value).getShowItems();
        if (rewardItems2 != null && rewardItems2.size() > 0)
        {
            _model.Image_reward_1.load(GItemConfig.getG(rewardItems2[0].id).icon);
            _model.Text_reward_1.setString("x" + NumberUtil.SimplifyNumberLength(rewardItems2[0].num));
            var keyNum = _boxCollectMainConfig.globalReward[ele2].key;
            if (_boxCollectData.gotGlobalRewardSet.contains(keyNum))
            {
                _model.Image_reward_1.image.color = _grayColor;
                _model.Image_check_1.setActive(true);
                _model.Image_light_1.setActive(false);
            }
            else
            {
                _model.Image_reward_1.image.color = Color.white;
                _model.Image_check_1.setActive(false);
                _model.Image_light_1.setActive(hme.boxCollect.BoxCollectGlobalNum >= keyNum);
            }
        }
    }

    private void CheckGuide()
    {
        // The saved keep value acts as a one-time flag: 0 fires the guide event and is then saved
        // as 1, so the guide fires only once.
        int value = HGameC.player.system.getKeepInt(973002);
        if (value == 0)
        {
            GameC.guide.triggerEvent(GuideEventType.BoxCollect, "OnBoxCollectTrigger");
            HGameC.player.system.saveKeepInt(973002, 1);
        }
    }

    private void OnOpenBoxCollect(object obj)
    {
        // The list is copied before the 2500 ms delay so that the delayed callback uses its own
        // copy.
        var list = ((SList<ItemData>)obj).clone();
        GBoxCollectBoxConfig config = GBoxCollectBoxConfig.getG(_funcID, hme.boxCollect.BoxId);
        if (config != null)
        {
            _model.spine.setActive(true);
            _model.box.skeleton.Skeleton.SetSkin(config.spineName);
            _model.box.skeleton.AnimationState.SetAnimation(0, "kai", false);
            _model.light.skeleton.AnimationState.SetAnimation(0, "kai", false);
            setTimeOut(() =>
            {
                _model.spine.setActive(false);
                OpenBoxReward(list);
            }, 2500);
        }
        else
        {
            OpenBoxReward(list);
        }
    }

    private void OpenBoxReward(SList<ItemData> list)
    {
        if (list != null && list.size() > 0)
        {
            // No hide callback is added here, so the main screen stays open after the rewards are
            // shown.
            HGameUI.awesomeItem.show(list);
        }
    }
    
    /// <summary>
    /// Logs the click, then opens the incentive popup for the same function ID.
    /// </summary>
    private void OnClickBtnBuy()
    {
        EventTracker.Instance().LogEventThinkData("click_motivation_icon");
        HGameUI.boxCollectIncentive.show(_funcID);
    }
}
