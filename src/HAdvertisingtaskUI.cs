/*
 * Shows the daily ad-task reward track, lets the player claim the next reward by watching an ad,
 * and offers buy-all, battle-pass and free-ad shortcuts. onEnter closes the panel if the event is
 * off. Otherwise it plays the entrance tween and starts a once-a-second title countdown.
 * refreshData then builds one TaskUIData per configured ad task and hands them to the reward list,
 * whose bind callback OnDataAction draws each item from the shared step and schedules its
 * staggered pop-in timers. Player events either refresh the panel or hide it, and onExit cancels
 * the timers and the countdown.
 */
using System;
using DG.Tweening;
using UnityEngine.UI;
using ShineEngine;
using UnityEngine;
using EngineCore;
using hotfix.BattlePass;
using GamePlus.Analysis;
using GamePlus.utils;
using src.hotfix.component.Tripeaks.Utils;

public class HAdvertisingtaskUI : HGameUIBase
{
	public HPlayer hme = HGameC.player;
	/// <summary>
	/// Created by createModel and used by every other method, so createModel must run before init.
	/// </summary>
	private UIModel_advertisingtaskUI _model;

	/// <summary>
	/// SetPig fills this with each reward-list child's position in panel-local space, in child
	/// order.
	/// </summary>
	private Vector3[] pigPos=new Vector3[10];
	private float stepLen=320;

	/// <summary>
	/// Handle from TimeDriver.setInterval in InitUi; onExit passes it to clearInterval.
	/// </summary>
	private int intervalIndex = -1;
	/// <summary>
	/// Stays -1 until the current-step item is bound, which sets it to 1. Each later item that gets
	/// a pop-in timer then increments it, so it multiplies delayTime to stagger those items.
	/// </summary>
	private int indexPos = -1;

	/// <summary>
	/// Set when the reward popup hides after a watched ad. SetPig reads it to choose between the
	/// fly move and an instant idle placement, then clears it.
	/// </summary>
	private bool afterReward;
	/// <summary>
	/// True from PlayTween until its sequence completes; OnDataAction only schedules pop-in
	/// animations while it is true.
	/// </summary>
	private bool isTween = true;
	
	/// <summary>
	/// Ids returned by setTimeOut for pending item animations; ClearTimer cancels the positive
	/// ones.
	/// </summary>
	private SList<int> tweenIds = new SList<int>();
	
	/// <summary>
	/// Milliseconds per stagger slot, for example the third animated item waits 3 × 120 = 360 ms.
	/// </summary>
	int delayTime = 120;

	/// <summary>
	/// Current task progress from AdTaskProcess. Items whose index is below it show a check, and
	/// the item equal to it holds the pig.
	/// </summary>
	private int step;
	private PrerogativeGiftData freeData;

	protected override UIModel createModel()
	{
		return _model = new UIModel_advertisingtaskUI();
	} 
	
	protected override void registLogics()
	{
		base.registLogics();
	}

    SList<TaskUIData> taskDatas;
    SList<AdTaskData> adTaskDatas;
    private bool isDouble;//是否双倍

    /// <summary>
    /// One throttle shared by both get-all buttons. Each handler runs only when isOver() is true
    /// and then restarts it, so a press on either blocks both for the period.
    /// </summary>
    private TimePassData _clickTimePassData = TimePassData.createForOver(100);

    private bool isLineAdapted; //轨道是否铺满

    /// <summary>
    /// Besides wiring buttons and events, this caches the progress lines' Y positions and half the
    /// panel width, which OnScrollPosChange needs.
    /// </summary>
    protected override void init()
    {
	    base.init();
        _model.btn_close.click = hide;
        _model.btn_watch.click = OnWatch;
        _model.btn_all.click = OnBuyAll;
        _model.btn_bpVip.click = OnBtnBPVip;
		_model.btn_bpGetAll.click = OnBtnBPGetAllVip;
        _model.btn_freeAdAll.click = OnBtnGetAllFreeAd;
        _model.btn_freeAdGo.click = OnBtnGoFreeAd;

		_model.txt_title.setString(GTextEnum.AdTaskTitle);
        _model.btn_all.setTextString(GTextEnum.Buy_all);

		taskDatas = new SList<TaskUIData>();
		registPlayerEventListener(PlayerEventKey.REFRESH_FUNCTION, onRefreshFunction);
        registPlayerEventListener(PlayerEventKey.SYSTEM_DAILY, NoArgsRefreshData);
        registPlayerEventListener(PlayerEventKey.REMOTE_CONFIG_CHANGE, RemoteConfigChange);
		registPlayerEventListener(PlayerEventKey.UPDATE_ALL_PIGGY_SUCCESS, OnBuyAllSuccess);
		registPlayerEventListener(PlayerEventKey.ACTIVITY_UPDATE_SHOW, onActivityClose);
		registPlayerEventListener(PlayerEventKey.ZONE_DAILY, OnZoneDaily);

        _model.rewards.scrollView.setScrollPosChangeAction(OnScrollPosChange);
        _model.rewards.setDataAction(OnDataAction);
        processPosY = _model.line.transform.localPosition.y;
        process2PosY = _model.line_2.transform.localPosition.y;
        processOffset = _model.transform.sizeDelta.x / 2;
    }

    protected override void dispose()
    {
	    base.dispose();
    }

    /// <summary>
    /// freeData is read before InitUi because RefreshBattlePassShow checks it. PlayTween runs
    /// before InitUi so isTween is already true when refreshData binds items, letting them animate
    /// in.
    /// </summary>
    protected override void onEnter()
    {
	    base.onEnter();
	    if (!hme.advertise.isAdTaskEventOpen())
	    {
		    hide();
		    return;
	    }

	    isWatchBtnAvalible = true;
        freeData = PrerogativeGiftControl.Instance.GetOpenGift(747);
        PlayTween();
        InitUi();
        EventTracker.Instance().LogEvent("taskAd_in");
        FbEventLog.Instance.log_view_content(GGlobal.adPigBuyAllProductId);
    }

    private void InitUi()
    {
	    SetTime();
	    // Refreshes the countdown text every 1000 ms; the interval argument is ignored.
	    intervalIndex = TimeDriver.instance.setInterval(i => {
		    SetTime();
	    }, 1000);
	    refreshData();
	    SetBtnStatus();
        // Puts the double badge right of the centred title with zero duration; a 400-wide title
        // gives x = 200 + 100 = 300.
        var length = _model.txt_title.text.preferredWidth/2;
		_model.Image_double.transform.DOLocalMove(new Vector3(length+100,430),0f);
        // Runs after SetBtnStatus, so on entry its visibility choices override the buy-all
        // visibility set there.
        RefreshBattlePassShow();
    }

    /// <summary>
    /// First resets every button to the default (buy-all and watch shown, the rest hidden), then
    /// picks a layout. With a no-ad battle pass active, being BP VIP alone decides on the BP
    /// get-all button; a free-ad item without VIP gives free-ad get-all; having neither adds the
    /// VIP offer. Without it, a free-ad item gives free-ad get-all, else a visible freeData adds
    /// the go button.
    /// </summary>
    private void RefreshBattlePassShow()
    {
	    _model.btn_bpVip.setTextString(GTextEnum.BattlePass_getVip);
	    _model.btn_bpGetAll.setTextString(GTextEnum.BattlePass_allReceived);
	    _model.btn_bpVip.transform.parent.gameObject.SetActive(false);
	    _model.btn_bpGetAll.transform.parent.gameObject.SetActive(false);
	    _model.btn_all.transform.parent.gameObject.SetActive(true);
	    _model.btn_watch.transform.parent.gameObject.SetActive(true);
	    _model.btn_freeAdAll.transform.parent.gameObject.SetActive(false);
	    _model.btn_freeAdAll.setTextString(GTextEnum.BattlePass_allReceived);
	    _model.btn_freeAdGo.transform.parent.gameObject.SetActive(false);
	    _model.btn_freeAdGo.setTextString(GTextEnum.RemoveAd_privileges);
	    var hasFreeAdItem = PrerogativeGiftControl.Instance.GetPrerogative(PrerogativeGiftType.FreeAd) > 0;
	    var isBpVip = GGameC.playerUtil.IsBPVip();
	    
		if (BattlePassManager.Instance.CheckNoAdIsActive()||hme.battlePassPro.CheckNoAdIsActive())
        {
		    if (isBpVip && hasFreeAdItem)
		    {
			    _model.btn_bpGetAll.transform.parent.gameObject.SetActive(true);
			    _model.btn_all.transform.parent.gameObject.SetActive(false);
			    _model.btn_watch.transform.parent.gameObject.SetActive(false);
		    }
		    else if (!isBpVip && !hasFreeAdItem)
		    {
			    _model.btn_bpVip.transform.parent.gameObject.SetActive(true);
		    }
		    else if (isBpVip)
		    {
			    _model.btn_bpGetAll.transform.parent.gameObject.SetActive(true);
			    _model.btn_all.transform.parent.gameObject.SetActive(false);
			    _model.btn_watch.transform.parent.gameObject.SetActive(false);
		    }
		    else if (hasFreeAdItem)
		    {
			    _model.btn_freeAdAll.transform.parent.gameObject.SetActive(true);
			    _model.btn_all.transform.parent.gameObject.SetActive(false);
			    _model.btn_watch.transform.parent.gameObject.SetActive(false);
		    }
	    }
	    else
	    {
		    if (hasFreeAdItem)
		    {
			    _model.btn_freeAdAll.transform.parent.gameObject.SetActive(true);
			    _model.btn_all.transform.parent.gameObject.SetActive(false);
			    _model.btn_watch.transform.parent.gameObject.SetActive(false);
		    }
		    else if (freeData != null && freeData.state != PrerogativeGiftState.Hide)
		    {
			    _model.btn_freeAdGo.transform.parent.gameObject.SetActive(true);
		    }
	    }
    }
    private void SetTime()
    {
	    // Milliseconds left until the next daily task refresh, formatted into the small title; the
	    // local name shadows the method.
	    var SetTime = hme.diaryDailyTask.getHPartData().nextTaskRefreshTime - hme.getTimeMillis();
	    var timeS = TimeUtils.getTimeStringByMillis(SetTime);
	    var timeS1 = string.Format(GTextEnum.AdTaskSmallTitle, timeS);
        _model.txt_title_small.setString(timeS1);
    }

    private void NoArgsRefreshData()
    {
	    refreshData();
    }

    /// <summary>
    /// Rebuilds taskDatas as new objects, so isPlayed starts false and every item may animate
    /// again. CloseAni first disables and hides all grids.
    /// </summary>
    public void refreshData(bool isMove=true)
    {
	    isDouble = hme.advertise.PigDoubleReward();
	    adTaskDatas = hme.hsystem.getHPartData().globalConfig.adTaskDOS;
        taskDatas.clear();
        CloseAni();//关闭动画
        step = hme.advertise.AdTaskProcess();
        int i = 0;
        for (; i < adTaskDatas.Count; i++)
        {
            TaskUIData taskUIData = new TaskUIData();
            taskUIData.index= i;
            taskUIData.id = adTaskDatas[i].id;
            taskDatas.add(taskUIData);
        }
        // If every item fits at 319 px each, for example 4 × 319 = 1276 within a 1300 wide list,
        // the row is centred with a layout group and scrolling is locked.
        if (taskDatas.Count * 319 <= _model.rewards.transform.rect.width)
        {
	        var hlayoutGroup = _model.rewards.gameObject.GetOrAddComponent<HorizontalLayoutGroup>();
	        hlayoutGroup.childAlignment=TextAnchor.UpperCenter;
	        hlayoutGroup.childControlHeight = false;
	        hlayoutGroup.childControlWidth = false;
	        _model.rewards.scrollView.lockScroll = true;
        }
        // Both progress lines span the full grid width, one cell width per task.
        var lineWidth = _model.rewards.scrollView.getGridCoverWidth() * taskDatas.Count;
        _model.line.transform.sizeDelta = new Vector2(lineWidth, _model.line.transform.sizeDelta.y);
        _model.line_2.transform.sizeDelta = new Vector2(lineWidth, _model.line_2.transform.sizeDelta.y);
        // isMove resets the scroll and then moves toward the item before the current step over 0.5
        // s. Otherwise the data is only rebound and the scroll stays where it is.
        if (isMove)
        {
	        _model.rewards.setScrollProgress(0, false);
	        _model.rewards.setDataList(taskDatas);
	        _model.rewards.MoveTo(step - 1, 0.5f);
        }
        else
        {
	        _model.rewards.setDataList(taskDatas);
        }
    }

    private void OnZoneDaily()
    {
	    hide();
    }

    public void RemoteConfigChange()
    {
        refreshData();
        SetBtnStatus();
    }
    
    public void onActivityClose(object obj)
    {
        // Payloads that are not int are ignored, and only the two ad-related activity ids trigger
        // a refresh.
        if (obj is int id)
        {
            if (id == (int)ActivityTypeEnum.AdventureAdDaily || id == (int)ActivityTypeEnum.AdTaskEvent)
            {
                refreshData();
                SetBtnStatus();
            }
        }
    }

    protected override void onExit()
    {
        base.onExit();
        // Cancels pending item animations and the title countdown, since both would otherwise fire
        // after the panel closes.
        ClearTimer();
        TimeDriver.instance.clearInterval(intervalIndex);
    }

    private void SetPigAnim(string anim)
    {
        _model.anim_pig.skeleton.AnimationState.SetAnimation(0, anim, true);
    }

    private void SetLine(Transform pigTrans)
    {
	    
    }

    private void SetPig( int step)
    {
        // Positions are recomputed on each call so they follow the current scroll.
        for (int i = 0; i < _model.rewards.transform.childCount; i++)
        {
	        RectTransform item = (RectTransform)(_model.rewards.transform.GetChild(i));
	        pigPos[i] = _model.transform.InverseTransformPoint(item.position);
        }
	    // The pig sits 50 units above the item at step.
	    var pigPos1 = pigPos[step] + Vector3.up * 50;
	    if (afterReward)
	    {
		    SetPigAnim("fly");
		    _model.anim_pig.transform.DOLocalMove(pigPos1, 1f).OnComplete(() =>
		    {
			    SetPigAnim("idle");
		    });
		    afterReward = false;
	    }
	    else
	    {
		    SetPigAnim("idle");
		    _model.anim_pig.transform.localPosition = pigPos1;
	    }
    }

    private void SetBtnStatus()
    {
	    // AdTaskCoolDown is compared with the current time, so a positive difference means the ad
	    // is still cooling down. The button is greyed and counts down, then on expiry it is
	    // restored, logs the ad entrance and shows the claim text.
	    if (hme.advertise.AdTaskCoolDown() - DateControl.getCurrentTimeMillis() > 0)
	    {
		    CowntDown countDown = new CowntDown();
		    var countDownText = _model.btn_watch.getText();
		    GGameUtils.turnGray(_model.btn_watch.gameObject);
		    var countDownTime = hme.advertise.AdTaskCoolDown()/1000;
		    countDown.SetTimeIntervel(countDownText, countDownTime, () =>
		    {
			    GamePlus.manager.SdkMnager.AdsSup.LogEntrance((int)GAdEntrance.KlondikeDouble);
			    GGameUtils.removeMaterial(_model.btn_watch.gameObject);
			    _model.btn_watch.setTextString(GTextEnum.Text_claim);
		    });
	    }
	    else
	    {
		    GGameUtils.removeMaterial(_model.btn_watch.gameObject);
		    GamePlus.manager.SdkMnager.AdsSup.LogEntrance((int)GAdEntrance.KlondikeDouble);
		    _model.btn_watch.setTextString(GTextEnum.Text_claim);
	    }
	    // Buy-all visibility is recomputed here from AdPiggyBuyAll, independent of
	    // RefreshBattlePassShow.
	    _model.btn_all.transform.parent.gameObject.SetActive(hme.advertise.AdPiggyBuyAll());
	    _model.Image_double.setActive(isDouble);
    }

	/// <summary>
	/// Binds one reward element. A check shows for claimed items, a glow and the pig for the
	/// current one, and the double badge for the current and later items when isDouble.
	/// </summary>
	private void OnDataAction(UIElement_adsRewardItem element, object data)
	{
		TaskUIData taskData = (TaskUIData) data;
		var config = adTaskDatas.get(taskData.index);
		element.setActive(true);
		element.check.setActive(taskData.index < step);
		// The Animator and tips position are reset on every bind, so an element animates only when
		// the block below enables it.
		element.transform.GetComponent<Animator>().enabled = false;
		element.tipsRoot.transform.anchoredPosition=new Vector2(0,0);
		int num = hme.advertise.GetAdTaskItemNum(config);
		element.num.setString("x" + num);
		var itemConfig = GItemConfig.getG(config.rewardId);
		element.Image_item.load(((ItemConfig)itemConfig).icon);
		element.image_guang.setActive(taskData.index == step);
		
		element.button.gridClick=(index =>
		{
			HGameC.tutorial.ShowItemInfo(((ItemConfig) itemConfig).explain);
		});
		
		//双倍
        var doubleReward = isDouble && taskData.index >= step;
        element.Image_double.setActive(doubleReward);
		
		if (taskData.index == step)
		{
			indexPos = 1;
			element.pig.setActive(true);
			// The pig slides in from one item width to the left over 0.6 s, but only on the first
			// bind after a refresh.
			if (!taskData.isPlayed)
			{
				element.pig.transform.anchoredPosition = new Vector2(-element.transform.rect.width, 0);
				element.pig.transform.DOAnchorPosX(0, 0.6f);
				element.pig.skeleton.AnimationState.SetAnimation(0, "idle", true);
				SetLine(element.pig.transform);
			}
		}
		else
		{
			element.pig.setActive(false);
		}

		// Only items from step onward, bound after the current item and during the entrance tween,
		// get a pop-in. With step 2, item 2 waits 120 ms and item 3 waits 240 ms, each starting
		// with its tips raised by 400.
		if (!taskData.isPlayed && indexPos > 0 && taskData.index >= step && isTween)
		{
			element.tipsRoot.transform.anchoredPosition=new Vector2(0,400);
			int tween = setTimeOut(() => { element.transform.GetComponent<Animator>().enabled = true; },
				delayTime * indexPos);
			indexPos++;
			taskData.isPlayed = true;
			tweenIds.add(tween);
		}
	}

    private bool isWatchBtnAvalible=true;

    private float processPosY;
    private float process2PosY;
    private float processOffset;
    private void OnScrollPosChange(float position)
    {
        // The lines follow the scroll offset, shifted left by half the panel width; position 200
        // in a 1080 wide panel gives x = -740.
        var posx = -position - processOffset;
        _model.line.transform.localPosition = new Vector3(posx, processPosY);
        _model.line_2.transform.localPosition = new Vector3(posx, process2PosY);
    }

    /// <summary>
    /// Guards run in order: cooldown (showing the remaining time), event open, then ad loaded. The
    /// button stays locked while the ad plays and unlocks in the callback whether or not the ad
    /// completed.
    /// </summary>
    private void OnWatch() 
	{
        if(!isWatchBtnAvalible)return;
		var dt = hme.advertise.AdTaskCoolDown() - DateControl.getCurrentTimeMillis();
		
		if (dt > 0)
		{
			Ctrl.log("小猪广告,倒计时未结束");
			var time = Tripeaks.Framework.Utility.TimeUtil.GetCoolTimeStr(dt/1000);
			var text = string.Format(GTextEnum.Piggy_time_tips, time);
			HGameUI.getTips().showText(text);
			return;
		}

		if (!hme.advertise.isAdTaskEventOpen())
		{
			Ctrl.log("小猪广告,未开启");
			HGameUI.getTips().showText(GTextEnum.Jump_lock_tip);
			return;
		}

		if (!GamePlus.manager.SdkMnager.AdsSup.AdLoaded((int)GAdEntrance.KlondikeDouble))
		{
			Ctrl.log("小猪广告,没有可看的广告");
			HGameUI.getTips().showText(GTextEnum.Klondike_buy_no_ad);
			return;
		}

		isWatchBtnAvalible = false;
		// The reward is read before the ad is shown, so the popup and logs use the reward current
		// at click time.
		var reward = hme.advertise.AdTaskRewardId();
		GamePlus.manager.SdkMnager.AdsSup.ShowAd((int)GAdEntrance.KlondikeDouble, (b) =>
		{
			if (b)
			{
				Action callback = HGameC.playerUtil.OpenVipClub;
				var itemDataList = new SList<ItemData>();
				itemDataList.add(reward);
				GamePlusLog.Instance.LogReward(itemDataList, "adPigTask");
				HGameUI.awesomeItem.Open(true, itemDataList, callback);
				// afterReward is set only once the reward popup hides, not when the ad finishes.
				HGameUI.awesomeItem.setHideOverCall(() =>
				{
					HGameUI.gameOuter.RefreshRightGroup();
					afterReward = true;
				});
				HGameC.playerSave.setBool((int) PlayerBoolKey.WATCHED_PIGGY_AD, true);
				EventTracker.Instance().Add("rewardID", reward.id).Add("num", reward.num)
					.LogEvent("taskAd_reward");
				GamePlus.manager.SdkMnager.AdsSup.LogReward(reward.id, reward.num, Game.src.game.logUtils.GAdsSupUtils.AdRewardType.AdPigTask);
			}

			isWatchBtnAvalible = true;
		});
	}

    private void OnBuyAll()
    {
		if (!hme.advertise.isAdTaskEventOpen())
		{
			return;
		}
        
        HGameC.purchase.Purchase(GGlobal.adPigBuyAllProductId, null, 0, 0, "",-1,-1, $"{efq}");
    }

    private void OnBtnBPVip()
    {
	    if (!hme.advertise.isAdTaskEventOpen())
	    {
		    return;
	    }
	    
	    // Prefers the pro battle pass shop when its function has data and the pass is bought.
	    // Otherwise it uses the manager's function, and when there is none it re-runs the button
	    // layout.
	    int functionId = hme.battlePassPro.GetFunctionId();
	    if (functionId > 0 && hme.battlePassPro.HasData(functionId) && hme.battlePassPro.HasBuyPass(functionId))
	    {
		    HGameUI.battlePassProShop.Open(false, functionId);
	    }
	    else
	    {
		    functionId = BattlePassManager.Instance.GetFunctionId(true, true);
		    if (functionId > 0)
		    {
			    BattlePassManager.Instance.OpenShop(false, functionId);
		    }
		    else
		    {
			    RefreshBattlePassShow();
		    }
	    }
    }
    
    private void OnBtnBPGetAllVip()
    {
	    if (!hme.hsystem.checkOnline())
	    {
		    return;
	    }

	    if (!_clickTimePassData.isOver())
	    {
		    return;
	    }

	    _clickTimePassData.reStart();
	    hme.advertise.GetAllPigReward();
    }

    private void OnBtnGoFreeAd()
    {
        if (freeData != null && freeData.state != PrerogativeGiftState.Hide)
        {
            hme.prerogative.SetGiftPurchaseJump(2);
            HGameUI.giftPackGroup.Open(false, GiftType.Piggy);
            hide();
        }
    }

    private void OnBtnGetAllFreeAd()
    {
	    if (!hme.hsystem.checkOnline())
	    {
		    return;
	    }

	    if (!_clickTimePassData.isOver())
	    {
		    return;
	    }

	    _clickTimePassData.reStart();
	    // The privilege is rechecked at click time. If it has run out, the buttons are re-laid
	    // out, battle-pass promotion views are told to refresh, and an expiry alert is shown.
	    var prerogative = PrerogativeGiftControl.Instance.GetPrerogative(PrerogativeGiftType.FreeAd);
	    if (prerogative <= 0)
        {
            RefreshBattlePassShow();
            hme.dispatch(PlayerEventKey.REFRESH_BP_PROPAGANDA, null);
            HGameUI.alert2.showAlert1("", GTextEnum.RemoveAd_expired,GTextEnum.Okay,()=>{},null);
        }
	    else
	    {
		    hme.advertise.GetAllPigRewardFreeAd();
	    }
    }
    
    private void OnBuyAllSuccess(object args)
    {
	    var datas = (SList<ItemData>) args;
	    // Rebinds without moving the scroll before the panel hides.
	    refreshData(false);
	    SetBtnStatus();
	    hide();
    }

    void onRefreshFunction(object obj)
	{
		if (obj is int i)
		{
			if (i == GFunctionType.ADVENTURE_AD)
			{
				hide();
			}
		}
	}

    /// <summary>
    /// Starts the top above and the bottom below by half the screen height, the progress bars one
    /// screen width to the left, and both groups transparent. Touch is disabled until the sequence
    /// completes.
    /// </summary>
    void PlayTween(Action callback=null)
    {
        ClearTimer();
        int halfHigh = Screen.height / 2;
        int width = Screen.width;
        var topCanvas = _model.top.transform.GetComponent<CanvasGroup>();
        var bottomCanvas = _model.bottom.transform.GetComponent<CanvasGroup>();
        topCanvas.alpha = 0;
        bottomCanvas.alpha = 0;
        _model.bottom.transform.localPosition = new Vector3(_model.bottom.transform.localPosition.x, -halfHigh, 0);
        _model.ScrollProgress1.transform.anchoredPosition = new Vector3(-width, _model.ScrollProgress1.transform.anchoredPosition.y, 0);
        _model.ScrollProgress2.transform.anchoredPosition = new Vector3(-width, _model.ScrollProgress2.transform.anchoredPosition.y, 0);
        _model.top.transform.localPosition = new Vector3(_model.top.transform.localPosition.x, halfHigh, 0);
        var sequence = DOTween.Sequence();
        GUIControl.setTouchEnabled(false,30000);
        isTween = true;
        // The two progress bars slide together over 0.3 s. Then the top and bottom move and fade
        // in together over another 0.3 s.
        sequence.Append(_model.ScrollProgress1.transform.DOAnchorPosX(0, 0.3f));
        sequence.Insert(0,_model.ScrollProgress2.transform.DOAnchorPosX(0, 0.3f));
        sequence.Append(_model.top.transform.DOLocalMoveY(0, 0.3f));
        sequence.Join(topCanvas.DOFade(1, 0.3f));
        sequence.Join(_model.bottom.transform.DOLocalMoveY(0, 0.3f));
        sequence.Join(bottomCanvas.DOFade(1, 0.3f));
        step = hme.advertise.AdTaskProcess();
        int num = _model.rewards.gridSize;
        // The final wait covers the staggered item pop-ins, for example gridSize 10 and step 4
        // gives 0.12 × 6 = 0.72 s.
        sequence.AppendInterval(delayTime/1000f * (num - step));
        sequence.OnComplete(()=>
        {
            callback?.Invoke();
            isTween = false;
            GUIControl.setTouchEnabled(true,30000);
        });
    }

    private int delayIndex = 0;
    /// <summary>
    /// Walks every grid slot up to gridSize, not only the bound items.
    /// </summary>
    void CloseAni()
    {
        delayIndex = 0;
        //关闭
        for (int i = 0; i <_model.rewards.gridSize; i++)
        {
            var child = _model.rewards.getGrid(i);
            child.transform.GetComponent<Animator>().enabled = false;
            child.setActive(false);
        }
    }
    
    void ClearTimer()
    {
        foreach (var t in tweenIds)
        {
            if (t > 0)
            {
                clearTimeOut(t);
            }
        }
        tweenIds.clear();
    }

    /// <summary>
    /// Per-refresh view state for one task; isPlayed keeps a rebound element from repeating its
    /// slide and pop-in.
    /// </summary>
    private class TaskUIData
    {
        public int id;
        public int index;
        public bool isPlayed;
    }
}
