/*
 * Return-reward letter. onEnter resets and staggers the intro animation, puts the role name in the
 * title and builds the item list from the reward config linked to the player's returnRewardID.
 * init binds each scroll-view grid to an ItemCommonShowTool, and welcomBackRewardAction maps
 * visible grids to items. Collecting is throttled, sends a receive request and clears
 * hasReturnReward locally. The return-reward hide event resets the reward data and closes the
 * view.
 */
using System;
using DG.Tweening;
using GuideData;
using MessageCenter;
using ShineEngine;
using src.game.view.tool;
using UnityEngine;
using GamePlus.Analysis;
using UnityEngine.UI;

/// <summary>
/// 欢迎回来
/// </summary>
public class HWelcomBackUI:HGameUIBase
{
    public HPlayer hme=HGameC.player;
    private SList<ItemCommonShowTool> _itemCommonShowTools = new SList<ItemCommonShowTool>();
    /// <summary>
    /// 最后一次点击领取时间
    /// </summary>
    private TimePassData _timePassData = TimePassData.createForOver(1000);


    private UIModel_welcomBackUI _model;
    
    
    private SList<ItemData> showItems;
        
    

    protected override UIModel createModel()
    {
        return _model=new UIModel_welcomBackUI();
    }
    
    protected override void registLogics()
    {
        base.registLogics();
        //回归超时
        registPlayerEventListener(WorldEventType.AwesomeItem_ReturnReward_Hide, OnAwesomeItemHide);
    }

    protected override void init()
    {
        base.init();
        _model.sScrollView_item.scrollView.setScrollPosChangeAction(onScrollItemPosChange);
        _model.Button_collect.click = ClickGet;
        // Rebuilt so that tools line up with scroll-view grids by index, which
        // welcomBackRewardAction relies on.
        _itemCommonShowTools.clear();
        _model.sScrollView_item.gridForEach(grid =>
        {
            var item = new ItemCommonShowTool(grid.itemCommon2, CommonTextPosition.DOWN, false, true, true);
            _itemCommonShowTools.add(item);
        });
        // Called from init rather than onEnter, so it logs when the view is initialised, not on
        // every showing.
        OpenLog();
    }

    protected override void dispose()
    {
        base.dispose();
    }

    protected override void onEnter()
    {
        base.onEnter();
        
        _model.leftSpine.setActive(false);
        _model.rightSpine.setActive(false);

        // Content starts invisible and fades in at the end of the intro sequence.
        var canvasGroup = _model.Content.transform.GetComponent<CanvasGroup>();
        canvasGroup.alpha = 0;
        
        var width = Screen.width;
        width = width / 2;
        // Starts the left spine off-screen: a Screen.width of 1080 makes width 540 and x −640.
        Vector3 pos = new Vector3(-100-width, -82, 0);
        _model.leftSpine.transform.localPosition = pos;
        
        // Timeline from entry: at 1000 the right spine opens, at 1800 the left spine moves to
        // spineTagert over 0.8, and at 3000 the content fades in over 0.5.
        setTimeOut(()=>
        {
            setTimeOut( ()=>
            {
                _model.leftSpine.setActive(true);
                _model.leftSpine.transform.DOMove(_model.spineTagert.transform.position, 0.8f);
            }, 800);
            
            setTimeOut(delegate
            {
                canvasGroup.DOFade(1, 0.5f);
            }, 2000);
            
            _model.rightSpine.setActive(true);
            _model.rightSpine.skeleton.AnimationState.SetAnimation(0,"open",false);
        }, 1000);
        
        _model.Text_title.setString(GTextEnum.WelcomeBack_Addressee+" "+hme.hrole.name);
        _model.Text_word.setString(GTextEnum.WelcomeBack_Message);
        _model.Text_st.setString(GTextEnum.WelcomeBack_Addresser);
        _model.Text_receive.setString(GTextEnum.WelcomeBack_Receive);
        if (showItems == null)
        {
            showItems = new SList<ItemData>();
        }
        showItems.clear();
        // returnRewardID selects a welcome-back config whose rewardID selects the reward; a
        // missing reward leaves showItems empty.
        var config = RewardConfig.get(GWelcomeBackConfig.getG(hme.hsystem.getHPartData().returnReward.returnRewardID).rewardID);
        if (config != null)
        {
            foreach (var v in config.items)
            {
                showItems.add(me.bag.createItem(v.key, v.value));
            }
        }
        _model.sScrollView_item.setDataAction(welcomBackRewardAction);
        _model.sScrollView_item.setDataList(showItems);
        // The list shifts further left as the count grows from one to three; any other count keeps
        // the current position.
        switch (showItems.Count)
        {
            case 1:
                _model.sScrollView_item.transform.localPosition = new Vector3(395, -225.02f, 0);
                break;
            case 2:
                _model.sScrollView_item.transform.localPosition = new Vector3(293, -225.02f, 0);
                break;
            case 3:
                _model.sScrollView_item.transform.localPosition = new Vector3(201, -225.02f, 0);
                break;
        }
        
        // Only lists longer than three scroll, so arrow2 is shown at the start and
        // onScrollItemPosChange takes over from there.
        if (showItems.Count <= 3)
        {
            _model.Image_arrow1.setActive(false);
            _model.Image_arrow2.setActive(false);
        }
        else
        {
            _model.Image_arrow1.setActive(false);
            _model.Image_arrow2.setActive(true);
        }
    }

    void ClickGet()
    {
        if (!_timePassData.isOver())
        {
            return;
        }
        
        // Offline or no reward left: the view closes without sending a request.
        if (!hme.hsystem.checkOnline(true))
        {
            hide();
            return;
        }
        
        if (!HGameC.player.hsystem.hasReturnReward())
        {
            hide();
            return;
        }
        
        ReceiveReturnRewardRequest.create().send();
        // Cleared right after sending, so a later tap fails hasReturnReward and closes the view.
        hme.hsystem.getHPartData().returnReward.hasReturnReward = false;
        _timePassData.reStart();
    }
    
    void welcomBackRewardAction(int gridIndex, int dataIndex)
    {
        if (showItems == null)
        {
            return;
        } 
        // gridIndex picks the tool bound to that grid in init; dataIndex picks the item from
        // showItems.
        ItemCommonShowTool itemCommonShowTool = _itemCommonShowTools[gridIndex];
        itemCommonShowTool.itemData(showItems[dataIndex]);
    }

    void onScrollItemPosChange(float position)
    {
        // Zero or below counts as the top and getScrollDistance or more as the bottom; arrow1
        // shows unless at the top, arrow2 unless at the bottom.
        if (showItems != null && showItems.Count > 3)
        {
            if (position <= 0)
            {
                //在顶部
                _model.Image_arrow1.setActive(false);
                _model.Image_arrow2.setActive(true);

            }
            else if (position >= _model.sScrollView_item.scrollView.getScrollDistance())
            {
                //在底部
                _model.Image_arrow1.setActive(true);
                _model.Image_arrow2.setActive(false);
            }
            else
            {
                _model.Image_arrow1.setActive(true);
                _model.Image_arrow2.setActive(true);
            }
        }
        else
        {
            _model.Image_arrow1.setActive(false);
            _model.Image_arrow2.setActive(false);
        }
    }
    
    void OnAwesomeItemHide()
    {
        // Acts only while shown, so a hidden view leaves the reward data untouched.
        if (isShow)
        {
            ReturnRewardData data = hme.hsystem.getHPartData().returnReward;
            data.hasReturnReward = false;
            data.giftStartTime = -1;
            data.returnTime = DateControl.getTimeMillis();
            hide();
        }
    }

    protected override void onExit()
    {
        base.onExit();
    }
    
    private void OpenLog()
    {
        // Whole days between the last logout and now, sent as leave_days.
        var days = TimeUtils.getDisBetweenDay(hme.hsystem.getHPartData().logoutDate, DateControl.getTimeMillis());
        EventTracker.Instance().Add("leave_days", days).LogEvent("welcomeback_open");
    }
}
