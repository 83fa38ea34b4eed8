/*
 * Offers a revive after a forest adventure level fails, showing the rewards at stake, the clover
 * cost and a countdown. Continuing is free when the new-hand setting is on and the revive-page
 * keep-int is still zero. Otherwise it spends clovers through forestAdventure.Resurrection, or
 * opens the clover gift panel when clovers are short and gifts exist. The
 * FOREST_ADVENTURE_RESURRECTION event plays the character's die animation and hides the panel at
 * its end. Closing asks for confirmation, then logs the choice and withdraws from the level.
 */
using System;
using ShineEngine;
using Spine;
using Tripeaks.Utils;
using src.game.view.tool;
using UnityEngine;
using GamePlus.Analysis;

public class HForestAdventureResurrectionUI: HGameUIBase
{
	public HPlayer hme = HGameC.player;

	private UIModel_forestAdventureResurrectionUI _model;
	
	private ForestAdventureLevelData _levelData;

	private ShineEngine.SList<ItemData> _rewardItems;
	
	private int _resurrectionNum;
	
	private float _scrollRewardNormalPosX;
	
	private ResourceColumnShowTool _resourceColumnShowTool;
	
	private readonly TimePassData _passData = TimePassData.createForOver(500);

	private bool _firstFree;
	
	private Canvas _spineCanvas;

	protected override UIModel createModel()
	{
		return _model = new UIModel_forestAdventureResurrectionUI();
	}

	protected override void registLogics()
	{
		base.registLogics();
	}

	protected override void init()
	{
		base.init();
		_model.Button_close.click = OnClickBtnClose;
		_model.Button_help.click = OnClickBtnHelp;
		_model.Button_resurrection.click = OnClickResurrection;
		registPlayerEventListener(PlayerEventKeys.PURCHASED, OnServerPurchased);
		registPlayerEventListener(PlayerEventKeys.FOREST_ADVENTURE_RESURRECTION, OnForestAdventureResurrection);
		registPlayerEventListener(PlayerEventKeys.FOREST_ADVENTURE_GUIDE, OnForestAdventureGuide);
		
		_resourceColumnShowTool = new ResourceColumnShowTool(_model.commonResourceColumn.gameObject);
		_resourceColumnShowTool.AddResourceByCurrencyType(SharedConst.CURRENCY_TYPE_CLOVER, () => { });
		
		_model.scrollReward.setDataAction(OnRenderRewardItem);
		_model.scrollReward.gridForEach(grid =>
		{
			grid.Button.gridClick = OnClickRewardItem;
		});
		_scrollRewardNormalPosX = _model.scrollReward.transform.anchoredPosition.x;
		_spineCanvas = _model.Image_spine.gameObject.GetComponent<Canvas>();
	}

	protected override void dispose()
	{
		base.dispose();
		_levelData = null;
		_rewardItems = null;
		_resourceColumnShowTool.Dispose();
		_resourceColumnShowTool = null;
		_spineCanvas = null;
	}

	protected override void onEnter()
	{
		base.onEnter();

		// Needs an object[] of at least three elements (level data at [1], rewards at [2]);
		// otherwise the panel hides immediately.
		if ((_showArgs as object[]) == null || (_showArgs as object[]).Length < 3)
		{
			base.hide();
			return;
		}
		
		_levelData = ((object[]) _showArgs)[1] as ForestAdventureLevelData;
		_rewardItems = ((object[]) _showArgs)[2] as ShineEngine.SList<ItemData>;
		var levelCfg = GForestAdventureLevelConfig.getG(_levelData.configId);
		_resurrectionNum = levelCfg.resurrectionNum;
		// Must run before CheckGuide, which sets the keep-int to 1; in the reverse order the first
		// visit would not be free.
		_firstFree = BaseSetting.needNewHand && HGameC.player.system.getKeepInt(SharedConst.keepIntLastOpenRevivePageInForestAdventure) == 0;
		InitTime();
		RefreshUI();
		CheckGuide();
	}

	protected override void onExit()
	{
		base.onExit();
	}

	private void InitTime()
	{
		var disTime = DateControl.getNextDailyTime() - DateControl.getTimeMillis();
		initTime(_model.node_time.transform, disTime);
	}
	
	private void RefreshUI()
	{
		_model.Text_prompt.setString(GTextEnum.Choose_tips4);
		_model.Text_reward.setString(GTextEnum.Choose_tips5);
		_model.Button_resurrection.setTextString(_firstFree ? GTextEnum.SubsectionBundle_free : GTextEnum.Choose_continues);
		var disTime = DateControl.getNextDailyTime() - DateControl.getTimeMillis();
		initTime(_model.node_time.transform, disTime,() =>{});
		_model.Spine_littleDevil.skeleton.AnimationState.SetAnimation(0, "idle", true);

		_model.scrollReward.setDataList(_rewardItems);
		_model.scrollReward.scrollView.setScrollProgress(0);
		var scrollX = _scrollRewardNormalPosX;
		// Nine or more items need scrolling, and fewer fit, so the scroll is locked.
		_model.scrollReward.scrollView.lockScroll = _rewardItems.Count < 9;
		//計算道具少於9個的時候  讓道具往右邊平鋪
		if (_rewardItems.Count < 9)
		{
			var cellWidth = _model.scrollReward.scrollView.getGridWidth();
			// Unlike the awesome panel, this offset is added to the normal x. For example, 5 items
			// with a grid width of 120 and scale 1 add 4 × 60 = 240.
			scrollX += (9 - _rewardItems.Count) * (cellWidth / 2) * _model.scrollReward.transform.localScale.x;
		}
		_model.scrollReward.transform.anchoredPosition = new Vector2(scrollX, _model.scrollReward.transform.anchoredPosition.y);
		_model.Text_cost.setString("x" + _resurrectionNum);
		_model.Text_cost2.setString("x" + _resurrectionNum);
		RefreshCostColor();
	}
	
	//餘額足夠的狀況下  顏色是白 反之則是紅
	private void RefreshCostColor()
	{
		// A free revive always shows the affordable variant, whatever the clover balance.
		var textColorIsWhite = _firstFree || hme.hrole.hasCurrency(SharedConst.CURRENCY_TYPE_CLOVER, _resurrectionNum);
		_model.Text_cost.setActive(textColorIsWhite);
		_model.Text_cost2.setActive(!textColorIsWhite);
	}
	
	private void OnRenderRewardItem(int index, int dataIndex)
	{
		UIElement_forestAdventureRewardItem ui = _model.scrollReward.getGrid(index);
		ItemData tData = _rewardItems[dataIndex];
		// The tag image is shown here, while the awesome panel hides it on the same item element.
		ui.Image_tag.setActive(true);
		GItemConfig iconfig = GItemConfig.getG(tData.id);
		ui.Image_item.load(iconfig.icon);
		if (iconfig.isTargetCurrency(SharedConst.CURRENCY_TYPE_GOLD))
		{
			ui.Text_num.setString("x" + GGameUtils.FormatCoinShow(tData.num));
		}
		else
		{
			ui.Text_num.setString("x" + tData.num);
		}
	}

	private void OnClickResurrection()
	{
		if (!_passData.isOver())
			return;
		_passData.reStart();
		
		if (!hme.hsystem.checkOnline(true))
			return;

		// A free revive skips payment and dispatches the event whose handler finishes the revive.
		if (_firstFree)
		{
			hme.dispatch(PlayerEventKeys.FOREST_ADVENTURE_RESURRECTION, null);
			return;
		}
		
		if (hme.hrole.hasCurrency(SharedConst.CURRENCY_TYPE_CLOVER, _resurrectionNum))
		{
			hme.forestAdventure.Resurrection(instanceId, _levelData.levelId);
		}
		else if (_levelData.failGiftList != null && _levelData.failGiftList.Count > 0)
		{
			HGameUI.forestAdventureCloverGift.show(instanceId, _levelData);
		}
	}

	private void OnClickRewardItem(int gridIndex)
	{
		// Cells are reused, so the grid slot is mapped to its data index before the item is looked
		// up.
		var dataIndex = _model.scrollReward.getGridDataIndex(gridIndex);
		var tData = _rewardItems.get(dataIndex);
		HGameC.tutorial.ShowItemInfo(tData.config.explain);
	}
	
	private void OnServerPurchased(object data)
	{
		if (GRmbShopConfig.getG(((ChargeResultData) data).goodId).type == SharedConst.BUY_DOUBLE_GIFT)
		{
			// A bought gift may have added clovers, so the affordability display is refreshed.
			RefreshCostColor();
		}
	}
	
	private void OnForestAdventureResurrection()
	{
		// revive_result 0 marks a continue and 1 marks a withdrawal in the close path; the cost is
		// logged as 0 when the revive is free.
		EventTracker.Instance().Add("level_num", _levelData.levelId).Add("revive_result", 0).Add("revive_cost", _firstFree ? 0 : _resurrectionNum).LogEventThinkData("choose_revive");
		hme.forestAdventure.IsResurrection = true;
		GUIControl.setTouchEnabled(false);
		// The animation is non-looping, so Complete fires once; it re-enables touch, which stays
		// disabled until then.
		_model.Spine_littleDevil.skeleton.AnimationState.SetAnimation(0, "die", false)
		              .Complete += (TrackEntry _) =>
		{
			GUIControl.setTouchEnabled(true);
			GameC.guide.triggerEvent(GuideTriggerEventType.ForestAdventureResurrection);
			base.hide();
		};
	}

	private void OnForestAdventureGuide(object obj)
	{
		// The event payload must be a boxed bool. While the guide is active, the spine canvas
		// stops overriding sorting; otherwise it takes the tutorial's sorting order.
		var isGuide = (bool)obj;
		if (_spineCanvas != null)
		{
			_spineCanvas.overrideSorting = !isGuide;
			if (!isGuide)
			{
				_spineCanvas.sortingOrder = HGameC.tutorial.GetSortingOrder();
			}
		}
	}

	private void OnClickBtnHelp()
	{
		HGameUI.activityImageHelp.ShowTips(GTextEnum.BattlePass_helpTitle, "", instanceId, false, "");
	}

	private void OnClickBtnClose()
	{
		// Only confirming logs, withdraws, closes the other windows and hides; cancelling just
		// dismisses the alert.
		HGameUI.alert2.showAlertEx("", GTextEnum.Choose_tips2,
			GTextEnum.Ok, GTextEnum.Cancel, () =>
		{
			EventTracker.Instance().Add("level_num", _levelData.levelId).Add("revive_result", 1).Add("revive_cost", _resurrectionNum).LogEventThinkData("choose_revive");
			hme.forestAdventure.LogChooseEnd(_rewardItems, 0, _levelData.levelId);
			hme.forestAdventure.VoluntaryWithdrawal(instanceId);
			WinManager.Instance.CloseOther();
			base.hide();
		},() =>
		{
			HGameUI.alert2.hide();
		});
	}
	
	private void CheckGuide()
	{
		// Only the first opening triggers the guide, since the keep-int is set to 1 right after.
		if (HGameC.player.system.getKeepInt(SharedConst.keepIntLastOpenRevivePageInForestAdventure) == 0)
		{
			GameC.guide.triggerEvent(GuideTriggerEventType.ForestAdventureResurrectionGuide, "OnForestAdventureResurrectionTrigger");
			hme.system.saveKeepInt(SharedConst.keepIntLastOpenRevivePageInForestAdventure, 1);
		}
	}
	
	public override bool escHide()
	{
		return false;
	}
}
