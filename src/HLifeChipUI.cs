/*
 * Shows the card-collection main screen for function 715, tied to activity 488. onEnter checks
 * online state and the activity's remaining time. It then builds one ShowChipItem per current
 * topic, laid out on up to three curved rows, and plays the book spine before revealing the grid
 * and the top and bottom tweens. A tap sets _isSkip and seeks the spine to its end, so ShowGrid
 * snaps items and tweens to their end state instead of playing them. The grand-prize section shows
 * the final reward amount and overall progress, and may open the reward popup depending on
 * popupType and the stored open records.
 */
using System;
using System.Collections.Generic;
using GameMain;
using HotCour;
using ShineEngine;
using Spine.Unity;
using src.common;
using src.common.view;
using src.game.view.tool;
using Tripeaks.Framework.Utility;
using TriPeaks.Global;
using TriPeaks.Utils;
using UnityEngine;

public class HLifeChipUI:HGameUIBase
{
	public HPlayer hme=HGameC.player;
	private UIModel_lifeChipUI _model;
	/// <summary>
	/// Activity id used for the end time, the help tips and the open records; it differs from
	/// _functionId.
	/// </summary>
	private const int ActivityId = 488;
	
	private LifeChipPos _posComponent;
	private DoTweenAnchoredPosition _upTween;
	private DoTweenAnchoredPosition _downTween;
	private readonly List<ShowChipItem> _showList = new List<ShowChipItem>();
	private Spine.TrackEntry _bookSpineTrackEntry = null;
	private bool _isSkip;
	private bool _timeOver;

	/// <summary>
	/// Looked up again from _functionId on every access.
	/// </summary>
	private GCardCollectMainConfig mainConfig => GCardCollectMainConfig.getG(_functionId);

	protected override UIModel createModel()
	{
		return _model = new UIModel_lifeChipUI();
	}

	protected override void init()
	{
		base.init();
		// Fixed here, before any handler or InitItemList reads it.
		_functionId = 715;
		_model.Button_close.click = OnClickClose;
		_model.Button_detail.click = OnClickDetail;
		_model.getpackBtn.click = OnClickQuickGet;
		_model.Button_reward.click = OnGrandClick;
		_showList.Clear();
		_upTween = _model.top.transform.GetComponent<DoTweenAnchoredPosition>();
		_downTween = _model.bottom.transform.GetComponent<DoTweenAnchoredPosition>();
		
		_enterLevelBtnViewTool = new(_model.enterLevelBtnView, OnClickEnterLevel);
		
		registPlayerEventListener(EventType.OnUiHideClick,OnUiHide);
		// Any finger tap goes to SkipSplash.
		registPlayerEventListener(EventType.OnFingerTap,SkipSplash);
	}

	private void InitItemList()
	{
		// The LifeChipPos component must hold a layout for this exact topic count; otherwise no
		// items are created.
		_posComponent = _model.grid.transform.GetComponent<LifeChipPos>();
		var currTopicIds = mainConfig.currTopicIds;
		var config = _posComponent.GetConfigByLength(currTopicIds.Length);
		if (config == null)
		{
			Ctrl.localLogError("currTopicIds 数量配置 在 预制体配置中找不到" + currTopicIds.Length);
			return;
		}

		// Topics fill line0 first, then line1, then line2; with line0Count 3 and line1Count 2,
		// index 4 is slot 1 of line1.
		for (int i = 0; i < currTopicIds.Length; i++)
		{
			// Each topic gets a fresh copy of the template item; onExit destroys these copies
			// again.
			var obj = UnityEngine.Object.Instantiate(_model.item.gameObject);
			var container = new ShowChipItem();
			_showList.Add(container);
			if (i+1<=config.line0Count)
			{
				container.Init(obj,currTopicIds[i],_functionId,_model.line0.transform ,GetPos(i,config.line0Count,_posComponent.line0,config.dis),_posComponent.delay0);
			}
			else if (i + 1 <= config.line0Count + config.line1Count)
			{
				container.Init(obj,currTopicIds[i],_functionId,_model.line1.transform,GetPos(i-config.line0Count,config.line1Count,_posComponent.line1,config.dis ),_posComponent.delay1);
			}
			else
			{
				container.Init(obj,currTopicIds[i],_functionId,_model.line2.transform,GetPos(i- config.line0Count - config.line1Count,config.line2Count,_posComponent.line2,config.dis ),_posComponent.delay2);
			}
			
		}
	}
	
	/// <summary>
	/// Samples the row curve around t = 0.6 in steps of 0.2 per slot, centred on the row's middle,
	/// with even counts shifted by 0.1. For all = 3, indices 0, 1 and 2 give t 0.4, 0.6 and 0.8, so
	/// x is -0.2·dis, 0 and 0.2·dis. For all = 2, t is 0.5 and 0.7. Y is the curve value times 100.
	/// </summary>
	private Vector3 GetPos(int index,int all,AnimationCurve cure,float dis)
	{
		bool isOu = all % 2 == 0;
		int haelf = all / 2;
		float temp;
		if (isOu)
		{
			temp = 0.6f + (index - haelf) * 0.2f+0.1f;
		}
		else
		{
			temp = 0.6f + (index - haelf) * 0.2f;
		}
		float newY = cure.Evaluate(temp) * 100;
		return new Vector3((temp - 0.6f) * dis, newY, 0);
	}

	private void InitTime()
	{
		// With no activity config the timer is left unset and the screen carries on.
		var activityConfig = GActivityConfig.getG(ActivityId);
		if (activityConfig == null)
		{
			return;
		}

		var curTime = DateControl.getTimeMillis();
		// Remaining milliseconds until the activity's next end time.
		var endTime = activityConfig.endTimeT.getNextTime() - curTime;
		if (endTime <= 0)
		{
			// onEnter reads this flag right after InitTime to stop building the screen.
			_timeOver = true;
			hide();
			return;
		}
		initTime(_model.node_time.transform, endTime);
	}
	
	protected override void onEnter()
	{
		base.onEnter();
		if (!hme.hsystem.checkOnline())
		{
			hide();
			return;
		}

		_isSkip = false;
		_timeOver = false;
		InitTime();
		// When expired, the final reward is still requested, but no items, animation or prize
		// section are built.
		if (_timeOver)
		{
			hme.cardCollect.receivedCardCollectFinalReward(_functionId);
			return;
		}
		// Items are built and reset to their start pose before the grid is hidden, so ShowGrid
		// reveals them from that pose.
		InitItemList();
		_upTween.SetTransToStart();
		_downTween.SetTransToStart();
		ShowListToInit();
		_model.grid.setActive(false);
		PlaySpine(ShowGrid);
		
		LoadGrandPrize();
		
		// Requested on each normal entry, after the prize section and any popup have been handled.
		hme.cardCollect.receivedCardCollectFinalReward(_functionId);
	}

	private void ShowListToInit()
	{
		foreach (var item in _showList)
		{
			item.ToInit();
		}
	}

	private void PlaySpine(Action callback)
	{
		// With no animation state the grid is shown at once.
		if (_model.spine.skeleton.AnimationState == null)
		{
			callback?.Invoke();
			return;
		}
		_bookSpineTrackEntry = _model.spine.skeleton.AnimationState.SetAnimation(0, "fanshu_1", false);
		// Clearing the entry stops SkipSplash from seeking a finished track; the grid is then
		// revealed.
		_bookSpineTrackEntry.Complete += (trackEntry) =>
		{
			_bookSpineTrackEntry = null;
			callback?.Invoke();
		};
	}

	private void ShowGrid()
	{
		_model.grid.setActive(true);
		foreach (var item in _showList)
		{
			// _isSkip, set by a tap during the spine, decides between playing the reveal and
			// jumping to its end.
			if (!_isSkip)
			{
				item.Play();
			}
			else
			{
				item.Complete();
			}
		}

		if (!_isSkip)
		{
			_upTween.Play();
			_downTween.Play();
		}
		else
		{
			_upTween.SetTransToEnd();
			_downTween.SetTransToEnd();
		}
		
		_enterLevelBtnViewTool.RefreshLevel();
	}

	private void OnClickClose()
	{
		hide();
	}

	private void OnClickDetail()
	{
		HGameUI.activityImageHelp.ShowTips(GTextEnum.Help_title, "", ActivityId);
	}

	private void OnClickQuickGet()
	{
		HGameUI.shop.Open(false);
	}

	private void OnClickEnterLevel()
	{
		hme.hrole.enterMainLevel(null, null);
	}

	private void OnUiHide(object arg)
	{
		// Reacts only when the lifeChipCard UI closes, since card views there can change topic
		// counts and red dots.
		if (arg is not int ui)
		{
			return;
		}

		if (ui != HGameUI.lifeChipCard.id)
		{
			return;
		}
		
		if (_showList == null)
		{
			return;
		}

		foreach (var item in _showList)
		{
			item.RushUi();
		}
		
		LoadCardSlider();
	}

	protected override void onExit()
	{
		base.onExit();
		// Destroying and clearing the items keeps the next InitItemList from adding duplicates.
		foreach (var item in _showList)
		{
			item.Destroy();
		}
		_showList.Clear();
	}

    public void SkipSplash()
    {
	    // The tap listener stays registered while the screen is hidden, so this guard ignores
	    // those taps.
	    if (!isShow)
	    {
		    return;
	    }
	    _isSkip = true;
	    if (_bookSpineTrackEntry != null)
	    {
		    // Seeking to AnimationEnd lets the Complete handler fire, which runs ShowGrid with
		    // _isSkip already set.
		    _bookSpineTrackEntry.TrackTime = _bookSpineTrackEntry.AnimationEnd;
	    }
    }

    #region 奖励相关

    private void LoadGrandText()
    {
	    // The shown amount is the first reward item whose config is target currency 1; if none is
	    // found the text is left as is and an error is logged.
	    var rewardConfig = RewardConfig.get(hme.cardCollect.getLayerReward(mainConfig));
	    if(rewardConfig == null)
		    return;
	    int value = 0;
	    foreach (var config in rewardConfig.items)
	    {
		    var itemConfig = GItemConfig.getG(config.key);
		    if (itemConfig!=null && itemConfig.isTargetCurrency(1))
		    {
			    value = config.value;
			    break;
		    }
	    }
	    
	    if (value>0)
	    {
		    _model.Text_reward.setString(NumberUtil.SimplifyNumberLength(value));
	    }
	    else
	    {
		    Ctrl.localLogError("卡片收集最终大奖配置错误");
	    }
	    LoadCardSlider();
    }
    private void LoadCardSlider()
    {
	    _model.slider.setActive(false);
	    // The slider is shown only when CountCardNumber returns true. Its fill width is the
	    // clamped ratio times the background width, so 30/120 fills a quarter.
	    var res = hme.cardCollect.CountCardNumber(_functionId, out var allNumber, out var currNumber);
	    if (res)
	    {
		    _model.slider.setActive(true);
		    _model.Text_slider.setString($"{currNumber}/{allNumber}");
		    var process = MathUtils.clamp((float)currNumber / allNumber, 0, 1f);
		    _model.Mask_slider.transform.sizeDelta = new Vector2(process * _model.Image_slider.transform.sizeDelta.x,
			    _model.Mask_slider.transform.sizeDelta.y);
	    }
    }

    private void LoadGrandPrize()
    {
	    LoadGrandText();
	    
	    var type = GetGrandRewardPopupType();
	    
	    // On the first opening, popupType 1 or 2 opens the grand reward popup. The start dialog is
	    // shown and the first-open flag is set, and nothing further is checked.
	    if (hme.hactivity.CheckIsFirstOpen(ActivityId))
	    {
		    if (type == 1 || type == 2)
		    {
			    OnGrandClick();
			    hme.hactivity.SetIsOpen(ActivityId, hme.getTimeMillis());
		    }

		    if (mainConfig != null && mainConfig.startDialogId > 0)
		    {
			    HGameUI.novice.showDialog(mainConfig.startDialogId);
		    }
		    hme.hactivity.SetIsFirstOpen(ActivityId);
		    return;
	    }

	    // On later openings, types 2 and 4 open the popup once per day, and type 3 opens it once
	    // while the second-open check still passes.
	    if (type == 2 || type == 4)
	    {
		    if (!hme.hactivity.GetIsOpenInSameDay(ActivityId))
		    {
			    OnGrandClick();
			    hme.hactivity.SetIsOpen(ActivityId, hme.getTimeMillis());
			    return;
		    }
	    }
	    else if (type == 3 && hme.hactivity.CheckIsSecondOpen(ActivityId))
	    {
		    OnGrandClick();
		    hme.hactivity.SetIsSecondOpen(ActivityId);
	    }
    }
    private int GetGrandRewardPopupType()
    {
	    var activityGrandRewardConfig = GActivityGrandRewardConfig.getG(_functionId);
	    // A missing config yields type 0, which never opens the popup automatically.
	    return activityGrandRewardConfig?.popupType ?? 0;
    }

    private void OnGrandClick()
    {
	    var grandRewardId = hme.cardCollect.getLayerReward(mainConfig);
	    HGameUI.activityGrandRewardShow.RewardShow(_functionId, grandRewardId);
    }

    #endregion

    #region 玩法切换

    private int _functionId;
    private EnterLevelBtnViewTool _enterLevelBtnViewTool;

    #endregion

    protected override void dispose()
    {
	    base.dispose();
	    _enterLevelBtnViewTool?.Dispose();
	    _enterLevelBtnViewTool = null;
    }

    /// <summary>
    /// Holds one topic tile: it places the tile, runs its delayed alpha and position tweens, shows
    /// progress and the red dot, and opens the card UI for its topic when clicked.
    /// </summary>
    private class ShowChipItem
    {
	    private UIElement_liftChipItem _model;
	    private int _funcId;
	    private int _topicId;
	    private DoTweenAlphaGroup _alphaTween;
	    private DoTweenAnchoredPosition _posTween;
	    public void Init(GameObject obj,int topicId,int funcId,Transform parent,Vector3 pos,float delayShow)
	    {
		    _funcId = funcId;
		    _topicId = topicId;
		    _model = new UIElement_liftChipItem();
		    _model.init(obj);
		    
		    GGameUtils.setCustomParent(obj.transform,parent);
		    obj.transform.localPosition = pos;
		    _alphaTween = _model.btn.transform.GetComponent<DoTweenAlphaGroup>();
		    _posTween = _model.btn.transform.GetComponent<DoTweenAnchoredPosition>();
		    // Both tweens share the row's delay, so rows appear one after another.
		    _posTween.delayTime = delayShow;
		    _alphaTween.delayTime = delayShow;
		    ToInit();
		    _model.btn.click= OnClickItem;
	    }

	    public void ToInit()
	    {
		    _alphaTween.SetTransToStart();
		    _posTween.SetTransToStart();
	    }

	    public void Play()
	    {
		    _model.setActive(true);
		    RushUi();
		    _alphaTween.Play();
		    _posTween.Play();
	    }

	    public void Complete()
	    {
		    _model.setActive(true);
		    RushUi();
		    _alphaTween.SetTransToEnd();
		    _posTween.SetTransToEnd();
	    }

	    public void RushUi()
	    {
		    var topicConfig = GCardCollectTopicConfig.getG(_topicId);
		    _model.icon.load(topicConfig.topicIcon);
		    _model.itemname.setString(topicConfig.topicName);
		    var cardList = GCardCollectCardConfig.getCardsByTopicId(_topicId);
		    var currCount = HGameC.player.cardCollect.topicCardCollected(_funcId,_topicId);
		    // Fraction of the topic's cards collected, e.g. 4 of 10 gives 0.4.
		    _model.Slider.SetManualValue((float)currCount / cardList.Count);
		    _model.currCount.setString($"{currCount}/{cardList.Count}");
		    // The red dot shows when the topic has new cards or a claimable topic reward.
		    var isRed = HGameC.player.cardCollect.topicCardNew(_funcId,_topicId).Count>0 || HGameC.player.cardCollect.canReceivedCardCollectTopicReward(_funcId, _topicId);
		    _model.red.setActive(isRed);
	    }

	    void OnClickItem()
	    {
		    HGameUI.lifeChipCard.show(_topicId,_funcId);
	    }

	    public void Destroy()
	    {
		    // Destroys the cloned GameObject made in InitItemList and then disposes the element.
		    GameObject.Destroy(_model.gameObject);
		    _model.doDispose();
	    }
    }

}
