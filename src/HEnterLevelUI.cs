/*
 * Runs the panel shown before a level starts. On each enter it either hands off to a multi-core
 * sub-panel or builds the main panel from the current map-level config: item slots, bet rate, play
 * button, cost display and side widgets. Control runs onEnter → RefreshUI → RefreshMainUI, which
 * calls showUIByActivityType, initEnterRate/refreshBet and changePlayBtnByBet in order. Those
 * calls keep the visible button, cost text and lvCost consistent with mainRate, the ticket count
 * and the ticket-discount buff countdown. Play clicks pass a shared throttle into
 * enterButtonCommon, which opens the shop or calls showLoad. Its scene-load callback, entryScene,
 * gathers the selected items and enters the level. The setTimeOut and setInterval keys are kept in
 * fields and cleared on exit or dispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using hotfix;
using ShineEngine;
using src.game.view.tool;
using TriPeaks.Global;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 进入关卡界面
/// </summary>
public class HEnterLevelUI:HGameUIBase
{
	/** model logic */
	private UIModel_enterLevelUI _model;

	/// <summary>
	/// Captured once from HGameC.player; every player-state read and write in this class goes
	/// through it.
	/// </summary>
	public HPlayer hme = HGameC.player;

	/// <summary>
	/// Starting value only: init replaces it with the child count of root_item, and slot loops
	/// index levelItems only where levelItems.Length &gt; i.
	/// </summary>
	private int GRID_NUM = 4;

	/// <summary>
	/// 750 ms throttle shared by the play paths and the ad button; entry paths check isOver and
	/// restart it once they pass.
	/// </summary>
	private TimePassData _passData = TimePassData.createForOver(750);

	/// <summary>
	/// One tool per slot, rebuilt on every main refresh. onItemClick, OnBagChange and
	/// onRefreshItemData index it by the same position used for levelItems.
	/// </summary>
	private SList<EnterLvItemShowTool> enterLvItemShowTools;
	
	private GMapLevelConfig _mapConfig;

	/// <summary>
	/// Stays -1 until RefreshMainUI reads the current activity type; any value &lt;= 0 takes the
	/// main-line ad path in showUIByActivityType.
	/// </summary>
	private int _activityType = -1;

	/// <summary>
	/// While true, both entry paths return at once. RefreshMainUI sets it when a slot's item
	/// unlocks exactly at the current level outside a guide map.
	/// </summary>
	public bool isInUnLock = true;

	private int mainLineLevel;

	/// <summary>
	/// Discounted entry cost: the origin value times getDiscount(2), truncated by the int cast.
	/// With origin 100 and factor 0.75 it is 75. A difference between the two fields marks a
	/// discount in the cost display.
	/// </summary>
	private int _enterCostCoin;
	private int _enterCostCoinOrigin;

	private int[] levelItems;
	/// <summary>
	/// -1 means no ticket-buff countdown is running; RefreshMainUI starts a new interval only in
	/// that state, so repeat refreshes never stack two.
	/// </summary>
	private int _buffIntervalIndex = -1;

	private int _enterConstStar;

	/// <summary>
	/// False for ConstData.CloseDelay after each RefreshUI, and onClose does nothing while it is
	/// false.
	/// </summary>
	private bool allowClose;
	private int  _levelType;

	private int rewardItemId;

	/// <summary>
	/// Position in availableAdItems of the next icon shown on the ad button; SetRandomProp wraps it
	/// back to 0.
	/// </summary>
	private int randomPresetIndex = 0;

	/// <summary>
	/// Endless fade loop on the ad-item icon. It is killed before a new one is built and in
	/// dispose.
	/// </summary>
	private Sequence fadeSequence;

	private SList<ItemData> adRewardItems;

	private float _firstPassAnimationScale = 2f;
	private float _intervalFirstPassAnimationScale = 1.5f;

	/// <summary>
	/// Item id → weight, filled from GGlobal.presetAdWeights in init. The first entry for an id
	/// wins, and ids with no entry get weight 10 in GetAdReward.
	/// </summary>
	private IntIntMap propWeights;

	private int adType;

	/// <summary>
	/// Remaining milliseconds of the ticket-discount buff. It is -1 for map types the buff does not
	/// cover, and while it is above 0 every entry counts as ticket-only.
	/// </summary>
	private int _buffTicketDiscountLastTime;

	/// <summary>
	/// Set when entry at a rate sends the player to the shop. checkEnterRate clears it on the next
	/// refresh and drops the rate to 1 if hme.store.enterLevelBuy is still false.
	/// </summary>
	private bool rateOpenShop = false;

	private bool _normalHide;

	/// <summary>
	/// Count of bag item 101, re-read on each main refresh and on bag changes; forced to 0 on
	/// useType 11 maps.
	/// </summary>
	private int _ticketNum;

	/// <summary>
	/// Last play button shown. Cost text is only rewritten while it is adPlay or goldPlay, so it
	/// must be set before any cost refresh that relies on it.
	/// </summary>
	private playButtonState _playButtonState;

	/// <summary>
	/// 600 ms throttle on the bet button, restarted at each main refresh so a bet click right after
	/// opening is ignored.
	/// </summary>
	private TimePassData _betPassData = TimePassData.createForOver(600);

	private EnterLevelBetShowTool _betShowTool;

	/// <summary>
	/// Saved by showLoad and read after loading in entryScene to decide playIncentiveAd.
	/// </summary>
	private bool enterCostMoney;

	/// <summary>
	/// When true, a ticket covers only rate 1, and the free label shows the tickets left instead of
	/// "xN".
	/// </summary>
	private bool _isSingleTicketSwitch;

	private ActivityInfoListView _infoListView;

	/// <summary>
	/// Taken from the first show argument, else 0. On useType 1 maps a positive value replaces the
	/// normal rate logic through JumpChangeBet.
	/// </summary>
	private int _jumpBet;

	/// <summary>
	/// Above 0 the multi-core sub-panel replaces the main root. 0 means the main panel.
	/// </summary>
	private int _multiCoreFunctionId;

	private TimePassData _multiCorePassData = TimePassData.createForOver(600);

	private MultiCoreEnterLevel _multiCore;

	/// <summary>
	/// Timeout key that re-enables the mask click; -1 when none is pending.
	/// </summary>
	private int _siyecaoTag = -1;

	/// <summary>
	/// Spine animation names for the streak display: fail, fail-to-win, win and win-to-fail, in
	/// that order.
	/// </summary>
	private string winistSpine_fail = "idle1";
	private string winistSpine_failToWin = "idle2";
	private string winistSpine_win = "idle3";
	private string winistSpine_winToFail = "idle4";

	/// <summary>
	/// Picks the level items allowed as ad rewards. Each of _mapConfig's items is kept only if its
	/// limitGameLevel is at most the level of the config looked up from mainLineLevel's real level,
	/// which can differ from _mapConfig.
	/// </summary>
	private void initAvailableAdItems()
	{
		int realLevel = hme.hrole.getRealMapLevelLevel(mainLineLevel);
		GMapLevelConfig mapConfig0 = GMapLevelConfig.getG(hme.hrole.getNewAbnTestType(), realLevel);
		availableAdItems = new IntList(_mapConfig.levelItems.Length);
		for (int i = 0; i < _mapConfig.levelItems.Length; i++)
		{
			if (GItemConfig.getG(_mapConfig.levelItems[i]).limitGameLevel <= mapConfig0.level)
			{
				availableAdItems.add(_mapConfig.levelItems[i]);
			}
		}
	}

	/** 可用的道具 */
	private IntList availableAdItems;

	private Animator _animator;

	/// <summary>
	/// True while buff type 1 still has time left; it raises the bet cap from 3 to 4 and changes
	/// the rate-3 icon.
	/// </summary>
	private bool _isBuff4Effective;

	/// <summary>
	/// False for the first second after showSiyecaoGuide, so the guide mask cannot be dismissed by
	/// the same tap that opened the panel.
	/// </summary>
	private bool _siyecaoClickable;

	/// <summary>
	/// Positions recorded once in init. RefreshBuff4Active always offsets from these, so repeated
	/// toggles never add up.
	/// </summary>
	private Vector3 _originBetPos;

	private Vector3 _originBetRootPos;

	private Text _txtMultiplierBubble;

	private CanvasGroup _multiplierBubbleCanvasGroup;

	private bool _isMultiplierTips;

	/// <summary>
	/// Timeout keys of the bubble state machine; -1 means no timer is pending.
	/// </summary>
	private int _multiplierBubbleFirstShowTimeKey = -1;

	private int _multiplierBubbleShowTimeKey = -1;

	private MultiplierBubbleStatus _multiplierBubbleStatus = MultiplierBubbleStatus.None;

	/// <summary>
	/// States of the multiplier bubble. None: not started. FirstShowWait: first timer pending.
	/// Show: visible with a hide timer. Hide: hidden until the next show. PutUp: frozen because
	/// tips no longer apply. Awake: left PutUp while tips were off.
	/// </summary>
	private enum MultiplierBubbleStatus
	{
		None,
		FirstShowWait,
		Show,
		Hide,
		PutUp,
		Awake
	}

	private enum playButtonState
	{
		play,
		adPlay,
		goldPlay
	}

	/// <summary>
	/// Proxies hme.hrole.mainEnterRate. Every assignment dispatches event 746, so setting it also
	/// notifies other listeners.
	/// </summary>
	private int mainRate
	{
		get { return GetMainEnterRate(); }
		set { SetMainEnterRate(value); }
	}

	public HEnterLevelUI()
	{
	}

	protected override UIModel createModel()
	{
		return _model = new UIModel_enterLevelUI();
	}

	/// <summary>
	/// Runs once per panel instance. It wires click handlers, registers player events and builds
	/// helpers that later refreshes reuse.
	/// </summary>
	protected override void init()
	{
		base.init();
		_infoListView = new ActivityInfoListView(_model.activityInfoListView, this);

		// RemoveAllListeners clears whatever is already on the Unity onClick before the click
		// handler is assigned.
		_model.Button_close.button.onClick.RemoveAllListeners();
		_model.Button_close.click = onCloseClick;
		_model.siyecao_coverMask.click = onMaskClick;
		_model.root_Button_play.click = onNormalPlayClick;
		_model.root_Button_play_gold.button.onClick.RemoveAllListeners();
		_model.root_Button_play_gold.click = onPlayGoldClick;
		_model.root_Button_adplay.click = AdButtonClick;
		_model.root_Button_adplay2.click = onNormalPlayClick;
		_model.Button_bet.button.onClick.RemoveAllListeners();
		_model.Button_bet.click = onBetClick;
		_model.root_Button_play_clover.click = onPlayCloverClick;
		_model.Button_help.click = OnClickButtonHelp;
		_model.Button_prePropHelp.click = OnClickButtonPrePropHelp;
		_model.Button_multiCore.click = OnClickMultiCore;
		_model.buff4.click = OnBuff4Click;

		// Player events: 70 bag change, 402 touch, 429 item buff refresh, 78 language refresh.
		registPlayerEventListener(70, OnBagChange);
		registPlayerEventListener(402, OnTouched);
		registPlayerEventListener(429, OnRefreshItemBuff);
		registPlayerEventListener(78, onRefreshLanguage);

		GRID_NUM = _model.root_item.transform.childCount;

		adRewardItems = new SList<ItemData>(1);
		propWeights = new IntIntMap();
		// Duplicate ids in the global table are skipped, so only the first weight per item counts.
		foreach (var item in GGlobal.presetAdWeights)
		{
			if (!propWeights.contains(item[0]))
			{
				propWeights.addValue(item[0], item[1]);
			}
		}

		rateOpenShop = false;

		UIElement_enterLevelBet2 uIElement_EnterLevelBet = new UIElement_enterLevelBet2();
		uIElement_EnterLevelBet.init(_model.enterLevelBet.gameObject);
		_betShowTool = new EnterLevelBetShowTool(uIElement_EnterLevelBet);

		_txtMultiplierBubble = _model.wordMultiplier.gameObject.GetComponentInChildren<Text>();

		_multiCore = new MultiCoreEnterLevel();
		_multiCore.Init(_model.EnterLevelMultiCore, showGoldTicketUI, onGoldClick, onCloseClick, OnRefreshActivityBet);
		_animator = _model.animator.gameObject.GetComponent<Animator>();

		// Bet button and bet root positions before any buff offset, kept as anchors for
		// RefreshBuff4Active.
		_originBetPos = _model.Button_bet.transform.localPosition;
		_originBetRootPos = _model.enterLevelBet.transform.localPosition;
	}

	/// <summary>
	/// Reads the jump bet from the first show argument as an int. Any exception during the refresh
	/// is logged, and if the scene is 3 the game switches to scene 2.
	/// </summary>
	protected override void onEnter()
	{
		base.onEnter();
		if (_showArgs != null && _showArgs.Length > 0)
		{
			_jumpBet = (int)_showArgs[0];
		}
		else
		{
			_jumpBet = 0;
		}

		GUIControl.setTouchEnabled(true, 30000);
		try
		{
			_multiCoreFunctionId = hme.multiCore.GetCurrFuncId();
			// The multi-core toggle appears only when the player has multi-core content and the
			// state machine is not in state 2.
			bool isMultiCore = hme.multiCore.HasMultiCore() && Singleton<GameStateMachine>.Instance.CurrentState != 2;
			_model.Button_multiCore.setActive(isMultiCore);
			RefreshUI();
		}
		catch (System.Exception exception)
		{
			Ctrl.errorLog("进关报错：" + exception);
			if (HGameC.scene.isSceneID(3))
			{
				((SceneControl)HGameC.scene).applyEnterScene(2);
			}
		}
	}

    /// <summary>
    /// Shows exactly one of the multi-core panel or the main root, then blocks closing for
    /// ConstData.CloseDelay. The info list opens now and plays its open animation 800 ms later.
    /// </summary>
    private void RefreshUI()
    {
	    _model.EnterLevelMultiCore.setActive((_multiCoreFunctionId > 0));
	    _model.root.setActive((_multiCoreFunctionId <= 0));
	    if (_multiCoreFunctionId > 0)
	    {
		    _multiCore.RefreshUI(_multiCoreFunctionId);
	    }
	    else
	    {
		    RefreshMainUI();
	    }

	    allowClose = false;
	    setTimeOut(() => { allowClose = true; }, ConstData.CloseDelay);

	    _infoListView?.OnEnter(true, false,_model.Text_mutilpleWin.transform,ActivityInfoListGetComponent);
	    setTimeOut(()=> { _infoListView?.PlayOpenAnim(); },800);
    }

    /// <summary>
    /// Order matters here. _mapConfig, costs and levelItems must be set before the slots, ad items
    /// and rate are built. RefreshBuff4 runs before initEnterRate so refreshBet sees
    /// _isBuff4Effective, and showUIByActivityType runs after the rate is settled.
    /// </summary>
    private void RefreshMainUI()
    {
		TriPeaks.UI.PlayerUtil.isAdEnterLv = false;
		_normalHide = false;
		_ticketNum = hme.hbag.getAllStuffNum(101);

		// Automatic play: one second after opening, the gold entry path runs as if tapped.
		if (BaseSetting.useAutoPlayMainLevel)
		{
			setTimeOut(() =>
			{
				enterButtonClickByGold();
			}, 1000);
		}

		_betPassData.reStart();

		// lvCost is reset here; changePlayBtnByBet or RefreshOneBtnCost write the real cost later
		// in the refresh.
		hme.hrole.lvCost = 0;
		_isSingleTicketSwitch = hme.hrole.IsSingleTicketSwitch();

		mainLineLevel = HGameC.player.hrole.getNormalLeveLevel();
		var realLevel = hme.hrole.getCurRealLevelLevel2();
		_mapConfig = GMapLevelConfig.getG(hme.hrole.getNewAbnTestType(), realLevel);
		//延后关卡
		if (_mapConfig.useType == 11)
		{
			//需求：需去除弃卡购买券的功能
			//延后关的弃卡券购买券只是开局预先购买，需求是取消弃卡券购买。
			_ticketNum = 0;
		}

		_enterCostCoinOrigin = _mapConfig.enterCostCoin;
		_enterCostCoin = (int)(_enterCostCoinOrigin * hme.hrole.getDiscount(2));
		_levelType = _mapConfig.difficultyType;
		levelItems = _mapConfig.levelItems;
		Singleton<CharaterControl>.Instance.ChangeAllCharacterState(false);

		//判断是否解锁
		isInUnLock = false;
		// Stops at the first slot whose item unlocks at the current level outside a guide map. It
		// then disables building and UI touch and blocks entry through isInUnLock.
		for (int i = 0; i < GRID_NUM; i++)
		{
			if (levelItems.Length > i
				&& (GItemConfig.getG(levelItems[i])).limitGameLevel == hme.hrole.getCurLevelLevel2() //解锁关卡等于道具可用关卡
				&& !HGameC.tutorial.IsGuideMapHaveId(hme.hrole.getCurLevelLevel2()))//解锁关卡不是引导关卡
			{
				GGameC.touch.SetBuildingAndUITouchEnable(false);
				isInUnLock = true;
				break;
			}
		}

		_betShowTool.SetImageMaterialNormal();

		HotfixGameInnerBg();

		// Old slot tools are disposed before initPrePropItems replaces the list.
		clearPrePropItems();
		initPrePropItems();
		initAvailableAdItems();

		_buffTicketDiscountLastTime = -1;

		// The ticket-discount countdown applies only to these map use types. For the others the
		// value stays -1, and cost logic treats the buff as absent.
		switch (_mapConfig.useType)
		{
			case 1:
			case 8:
			case 9:
			case 11:
			case 17:
				_buffTicketDiscountLastTime = hme.hrole.getBuffDiscountLastTime(1);
				if (_buffTicketDiscountLastTime > 0 && _buffIntervalIndex == -1)
				{
					_buffIntervalIndex = setInterval(onBuffDiscountInterval, 1000);
				}

				break;
		}

		// Reward visuals reset to the static image; SetRewardImageActive and RefreshReward then
		// decide what actually shows.
		_model.Image_reward.setActive(true);
		_model.spine_reward.setActive(false);

		_model.betEffectRoot.setActive(false);

		showSiyecaoGuide();

		onRefreshItemData(true);

		_activityType = hme.hrole.getCurActivityType();

		//behind
		onRefreshLanguage();
		InitMultiplier();
		RefreshBuff4();

		//front
		initEnterRate();

		RefreshNewWinst();

		showUIByActivityType();

		SetRewardImageActive();
		RefreshReward();

		setTimeOut(() =>
		{
			GameC.guide.triggerEvent(1028, "HEnterLevelUI");
		}, 350);

		// The double-gold tip is visible only while haveDoubleGold holds for this map.
		bool isHaveDoubleGoldBuff = hme.hrole.haveDoubleGold(_mapConfig);
		_model.buffTips.setActive(isHaveDoubleGoldBuff);

		SetLvAdBuffUi();
		ClearEnterMainLevelFree();

		RefreshRightBorderSize();
	}

    /// <summary>
    /// For non-activity entries that have a winning-card config, returns item id → slot transform
    /// for the info list; otherwise null. Dictionary.Add throws if two slots hold the same item id.
    /// </summary>
    private object ActivityInfoListGetComponent(bool isActivity, int afId)
    {
	    if (!isActivity && GWinningCardMainConfig.getG(afId) != null)
	    {
		    var trans  = new Dictionary<int, Transform>();
		    if (enterLvItemShowTools != null)
		    {
			    for (int i = 0; i < enterLvItemShowTools.Count; i++)
			    {
				    trans.Add(enterLvItemShowTools[i].getItem().id,enterLvItemShowTools[i].GetModel().transform);
			    }
		    }
		    return trans;
	    }
	    return null;
    }

	/// <summary>
	/// Counts the buff down once per second and clamps at 0. From 2500 it ticks to 1500, then 500,
	/// then 0. At 0 the interval is cleared and the buttons are rebuilt, so the free label gives
	/// way to the normal cost.
	/// </summary>
	private void onBuffDiscountInterval(int delay)
	{
		if (_buffTicketDiscountLastTime <= 0)
		{
			return;
		}

		_buffTicketDiscountLastTime -= 1000;
		if (_buffTicketDiscountLastTime < 0)
		{
			_buffTicketDiscountLastTime = 0;
		}

		refreshBuffText();

		if (_buffTicketDiscountLastTime <= 0)
		{
			clearInterval(_buffIntervalIndex);
			_buffIntervalIndex = -1;
			showUIByActivityType();
		}
	}

	/// <summary>
	/// Writes the remaining time only when the cost panel belongs to the ad or gold button.
	/// </summary>
	private void refreshBuffText()
	{
		if (_playButtonState == playButtonState.adPlay || _playButtonState == playButtonState.goldPlay)
		{
			var timeStr = TimeUtils.getTimeStringByMillis(_buffTicketDiscountLastTime, false, true);
			RefreshFreeText(timeStr);
		}
	}

	#region ShowUIButton

	/// <summary>
	/// Hides every cost root and play button, then rebuilds them. Activity ids &lt;= 0, the listed
	/// ids and the current newTower activity take the main-line ad path. Type 11 gets the plain
	/// play button, and any other type leaves all play buttons hidden.
	/// </summary>
	private void showUIByActivityType()
	{
		_model.consumeRoot.cloverRoot.setActive(false);
		_model.consumeRoot.Text_clover_free.setActive(false);

		HideAllRoot();
		HideAllPlayButton();

		if (_activityType <= 0
			|| _activityType == 200
			|| _activityType == 201
			|| _activityType == hme.newTower.getActiveActivityID()
			|| _activityType == 411
			|| _activityType == 438
			|| _activityType == 473)
		{
			setMainlineAdPlay();
		}
		else if (_activityType == 11) //星星关
		{
			ShowPlayButton();
		}
	}

	#endregion

	#region EnterLvPrePropItems

	/// <summary>
	/// Slot i is found by the name "enterTaskBranchLevelItem" plus i. The index is copied to a
	/// local so each click lambda captures its own slot rather than the loop variable.
	/// </summary>
	private void initPrePropItems()
	{
		enterLvItemShowTools = new SList<EnterLvItemShowTool>(1);
		for (int i = 0; i < GRID_NUM; i++)
		{
			int index  = i;
			UIElement_enterTaskBranchLevelItem element = new UIElement_enterTaskBranchLevelItem();
			GameObject gameObjectItem = _model.root_item.transform.Find(
				"enterTaskBranchLevelItem" + i).gameObject;
			if (null == gameObjectItem)
				continue;
			element.init(gameObjectItem);
			element.enterLevelItem.getPointer().onClick = () =>
			{
				onItemClick(index);
			};
			EnterLvItemShowTool itemShowTool = new EnterLvItemShowTool(element, _mapConfig);
			enterLvItemShowTools.add(itemShowTool);
		}
	}

	/// <summary>
	/// Ignores slots beyond levelItems and items locked for mainLineLevel. If the player lacks the
	/// item and has no item buff, bought pre-prop or winning-card buff for it, the buy panel opens;
	/// otherwise the saved selection flag toggles.
	/// </summary>
	private void onItemClick(int index)
	{
		if (levelItems == null || levelItems.Length <= index)
		{
			return;
		}

		GItemConfig itemConfig = GItemConfig.getG(levelItems[index]);
		if (mainLineLevel < itemConfig.limitGameLevel)
		{
			return;
		}

		int id = levelItems[index];
		if (!hme.hrole.hasEnoughItem(id, _mapConfig.useType) && !hme.hrole.hasItemBuff(id)
			&& !hme.store.hasBuyPreProp(id) && !hme.winningCard.HasBuffByItemId(id))
		{
			openBuyPreProp(itemConfig.id);
		}
		else
		{
			bool canSelect = HGameC.playerSave.getBool(ConstData.ITEM_SELECT_STATE + id);

			//处于新手期
			if (BaseSetting.needNewHand && HGameC.tutorial.isGuideMapStage(mainLineLevel, HTutorialManager.LevelComStage.StageOne)
				                            && (HGameC.player.hrole.isLevelType(1)))
			{
				canSelect = !canSelect;
				if (mainLineLevel == itemConfig.limitGameLevel)
				{
					if (canSelect)
					{
						HGameC.playerSave.setBool(ConstData.ITEM_SELECT_STATE + id, canSelect);
						enterLvItemShowTools[index].SelectPresetProp(canSelect);
					}

					GameC.guide.triggerEvent(1090);
				}
				else
				{
					HGameC.playerSave.setBool(ConstData.ITEM_SELECT_STATE + id, canSelect);
					enterLvItemShowTools[index].SelectPresetProp(canSelect);
				}

				return;
			}
			else
			{
				canSelect = !canSelect;
				HGameC.playerSave.setBool(ConstData.ITEM_SELECT_STATE + id, canSelect);
				enterLvItemShowTools[index].onItemClick(canSelect);
				// Selected without owning the item or an item buff, so the selection relies on a
				// purchase: checkBuyPreProp runs and the bag-change event is sent for this id.
				if (!hme.hrole.hasEnoughItem(id, _mapConfig.useType) && !hme.hrole.hasItemBuff(id))
				{
					hme.store.checkBuyPreProp(id, true);
					hme.dispatch(7, 1);
					me.dispatch(70, id);
				}
			}
		}

		GameC.guide.triggerEvent(1028, "useItem");
	}

	private void clearPrePropItems()
	{
		if (enterLvItemShowTools != null)
		{
			foreach (EnterLvItemShowTool item in enterLvItemShowTools)
			{
				item.dispose();
			}
		}
	}

	/// <summary>
	/// Opens the buy panel only when the current level has reached the item's limit, excluding the
	/// unlock level outside guide maps. With limit 10: at level 10 (not a guide map) nothing opens;
	/// at level 12 it opens.
	/// </summary>
	private void openBuyPreProp(int itemId)
	{
		GItemConfig itemConfig = GItemConfig.getG(itemId);
		int  curlevel = (int)hme.hrole.getCurLevelLevel2();
		bool flag1 = itemConfig.limitGameLevel == curlevel && !HGameC.tutorial.IsGuideMapHaveId(curlevel);
		if (curlevel >= itemConfig.limitGameLevel && !flag1)
		{
			TriPeaks.UI.PlayerUtil.presetPropClicked = true;
			HGameUI.buyPresetProp.Open(true, itemId, _mapConfig.useType);//开局道具
			GameC.guide.triggerEvent(1097);
		}
	}

	private void clearSiyecaoTag()
	{
		if (_siyecaoTag != -1)
		{
			clearTimeOut(_siyecaoTag);
			_siyecaoTag = -1;
		}
	}

	/// <summary>
	/// One-time guide. The flag is saved before the mask is shown, so later visits never show it
	/// again, and a new timer always replaces any pending one.
	/// </summary>
	private void showSiyecaoGuide()
	{
		_model.siyecao.setActive(false);
		_siyecaoClickable = false;
		clearSiyecaoTag();
		_siyecaoTag = setTimeOut(() => { _siyecaoClickable = true; }, 1000);
		//展示暗遮罩和引导新手新手指引
		if (hme.hrole.haveDoubleClover(_mapConfig) && !HGameC.playerSave.getBool(ConstData.DOUBLE_SIYECAO_GUIDE))
		{
			HGameC.playerSave.setBool(ConstData.DOUBLE_SIYECAO_GUIDE, true);
			_model.siyecao.setActive(true);
			_model.siyecao_coverMask.setActive(true);
			_model.siyecao_tips.setActive(true);
		}
		else
		{
			_model.siyecao_coverMask.setActive(false);
			_model.siyecao_tips.setActive(false);
		}
	}

	private void onMaskClick()
	{
		if (!_siyecaoClickable)
		{
			return;
		}

		_model.siyecao_coverMask.setActive(false);
	}

	#endregion

	#region UI右侧显示

	private void HideAllRoot()
	{
		_model.consumeRoot.freeRoot.setActive(false);
		_model.consumeRoot.goldTicketRoot.setActive(false);
		_model.consumeRoot.goldRoot.setActive(false);
	}

	/// <summary>
	/// Switches the cost area to the free layout; the label text is set separately through
	/// RefreshFreeText.
	/// </summary>
	public void SetFreeState()
	{
		HideAllRoot();
		_model.consumeRoot.freeRoot.setActive(true);
	}

	public void RefreshFreeText(string text)
	{
		_model.consumeRoot.Text_free.setString(text);
	}

	/// <summary>
	/// 设置金币券状态
	/// </summary>
	public void SetGoldTickerState(int goldNumber, int tickerNumber, int normalGoldNumber = 0)
	{
		// Shows the coins still to pay and the tickets used. The struck normal price appears only
		// when normalGoldNumber is positive.
		HideAllRoot();
		_model.consumeRoot.goldTicketRoot.setActive(true);
		_model.consumeRoot.Text_goldTicket_num.setString("x" + goldNumber);
		_model.consumeRoot.Text_ticket_num.setString("x" + tickerNumber);
		if (normalGoldNumber > 0)
		{
			_model.consumeRoot.normalGold.setActive(true);
			_model.consumeRoot.Text_normalGold_num.setString(normalGoldNumber + "");
		}
		else
		{
			_model.consumeRoot.normalGold.setActive(false);
		}
	}

	/// <summary>
	/// showOriginal controls both visibility and text of the original price, so a hidden original
	/// keeps its old string.
	/// </summary>
	public void SetGoldState(string number, bool showOriginal, string originalNumber)
	{
		HideAllRoot();
		_model.consumeRoot.goldRoot.setActive(true);
		_model.consumeRoot.Text_gold_num.setString("x" + number);
		_model.consumeRoot.Text_num_original.setActive(showOriginal);
		if (showOriginal)
		{
			_model.consumeRoot.Text_num_original.setString(originalNumber);
		}
	}

	/// <summary>
	/// Stores the current main-line level under GuideEnterLevelFree and shows the cost as free.
	/// ClearEnterMainLevelFree, run on each main refresh, empties that key again.
	/// </summary>
	public void SetEnterMainLevelFree()
	{
		hme.hsystem.saveKeepStringOffLine("GuideEnterLevelFree", mainLineLevel + "");
		SetGoldState(GTextEnum.Free, false, "");
	}

	public void ClearEnterMainLevelFree()
	{
		var strFree = hme.hsystem.getKeepString("GuideEnterLevelFree");
		if (!string.IsNullOrEmpty(strFree))
		{
			hme.hsystem.saveKeepStringOffLine("GuideEnterLevelFree", "");
		}
	}

	#endregion

	#region ShowPlayButton

	private void showAd2Btn()
	{
		HideAllPlayButton();
		ShowAdsPlayButton();
	}

	/// <summary>
	/// A single gold button when entry costs coins, otherwise a plain play button.
	/// </summary>
	private void showOneBtn()
	{
		HideAllPlayButton();

		if (_enterCostCoin > 0)
		{
			ShowGoldPlayButton();
		}
		else
		{
			ShowPlayButton();
		}
	}

	private void ShowPlayButton()
	{
		_playButtonState = playButtonState.play;
		_model.root_Button_play.setActive(true);
	}

	private void ShowGoldPlayButton()
	{
		_playButtonState = playButtonState.goldPlay;
		_model.root_Button_play_gold.setActive(true);

		// Runs after _playButtonState is set, because refreshBuffText only writes text for the ad
		// or gold state.
		if (_buffTicketDiscountLastTime > 0)
		{
			refreshBuffText();
		}
	}

	private void ShowAdsPlayButton()
	{
		_playButtonState = playButtonState.adPlay;
		_model.root_Button_adplay.setActive(true);
		_model.root_Button_adplay2.setActive(true);
	}

	private void ShowCloverPlayButton()
	{
		_model.root_Button_play_clover.setActive(true);
	}

	#endregion

	#region  Reward

	private void SetRewardImageActive()
	{
		// The reward image shows only for use types 1, 13 and 11, although RefreshReward fills it
		// only for 1 and 13.
		bool isActive = _mapConfig.useType == 1 || _mapConfig.useType == 13 || _mapConfig.useType == 11;
		_model.Image_reward.setActive(isActive);
	}

	/// <summary>
	/// Chooses the reward visual by mainRate: rates 1–3 have their own assets and any other rate
	/// uses the fourth. In spine mode, the intro clip plays once and its Complete handler then
	/// loops the matching idle clip.
	/// </summary>
	private void RefreshReward()
	{
		if (_mapConfig.useType != 1 && _mapConfig.useType != 13)
		{
			return;
		}

		string icon = "";

		if (GGlobal.enterLevel_reward_isSpine)
		{
			// The skeleton is re-initialized before each new clip so the previous rate's animation
			// does not carry over.
			_model.spine_reward.skeleton.Initialize(true);
			_model.Image_reward.setActive(false);
			_model.spine_reward.setActive(true);
			switch (mainRate)
			{
				case 1:
					_model.spine_reward.skeleton.AnimationState.SetAnimation(0, GGlobal.enterLevel_reward_spineName_1, false)
						.Complete += (t) =>
					{
						_model.spine_reward.skeleton.AnimationState.SetAnimation(0,
							GGlobal.enterLevel_reward_spineName_idle, true);
					};
					break;
				case 2:
					_model.spine_reward.skeleton.AnimationState.SetAnimation(0, GGlobal.enterLevel_reward_spineName_2, false)
						.Complete += (t) =>
					{
						_model.spine_reward.skeleton.AnimationState.SetAnimation(0,
							GGlobal.enterLevel_reward_spineName_idle2, true);
					};
					break;
				case 3:
					_model.spine_reward.skeleton.AnimationState.SetAnimation(0, GGlobal.enterLevel_reward_spineName_3, false)
						.Complete += (t) =>
					{
						_model.spine_reward.skeleton.AnimationState.SetAnimation(0,
							GGlobal.enterLevel_reward_spineName_idle3, true);
					};
					break;
				default:
					_model.spine_reward.skeleton.AnimationState.SetAnimation(0, GGlobal.enterLevel_reward_spineName_4, false)
						.Complete += (t) =>
					{
						_model.spine_reward.skeleton.AnimationState.SetAnimation(0,
							GGlobal.enterLevel_reward_spineName_idle4, true);
					};
					break;
			}
		}
		else
		{
			_model.Image_reward.setActive(true);
			_model.spine_reward.setActive(false);
			switch (mainRate)
			{
				case 1:
					icon = GGlobal.enterLevel_coinAndClover1;
					break;
				case 2:
					icon = GGlobal.enterLevel_coinAndClover2;
					break;
				case 3:
					icon = GGlobal.enterLevel_coinAndClover3;
					break;
				default:
					icon = GGlobal.enterLevel_coinAndClover4;
					break;
			}

			_model.Image_reward.load(icon);
		}
	}

	#endregion

	/// <summary>
	/// Compares the streak saved per function id with the current one. Saved 0 and now 3 plays
	/// fail-to-win; 2 and 5 win-to-win; 5 and 0 win-to-fail; 0 and 0 stays failed; equal positive
	/// values pop the number after 500 ms. The current value is then saved.
	/// </summary>
	private void RefreshNewWinst()
	{
		_model.multipleWinRoot.setActive(false);
		if (!hme.hsystem.checkOnline(false))
		{
			return;
		}

		if (_mapConfig.useType != 1)
		{
			return;
		}

		var item = LevelWinningActivityTipsUtil.GetWinningActivityItem();
		if (!item.active)
		{
			// An inactive item resets the saved streak to 0, so a later activation animates from
			// failed.
			HGameC.playerSave.setStringNum(string.Format("Winist_{0}",item.functionId),0);
			return;
		}
		_model.multipleWinRoot.setActive(true);

		_model.mutilpleWinActivityBox.setActive(false);
		if (item.functionId == 921)
		{
			_model.mutilpleWinActivityBox.setActive(true);
			_model.mutilpleWinActivityBoxImageKey.load(hme.collectExchange.getItemIcon(921));
		}

		var local = HGameC.playerSave.getStringNum(string.Format("Winist_{0}", item.functionId));
		if (local <= 0 && item.winningStreakNum > local)
		{
			SetWinistState(0, local);
			PlayFailToWinWinistAnim(item);
		}
		else if (item.winningStreakNum > local && local > 0)
		{
			SetWinistState(1, local);
			PlayWinToWinWinistAnim(item);
		}
		else if (item.winningStreakNum < local)
		{
			SetWinistState(1, local);
			PlayWinToFailWinstAnim(item);
		}
		else if (local <= 0 && item.winningStreakNum <= 0)
		{
			SetWinistState(0, 0);
		}
		else
		{
			SetWinistState(1,item.winningStreakNum);
			_model.Text_mutilpleWin.transform.localScale = Vector3.zero;
			setTimeOut(() =>
			{
				PlayWinistAnim();
			},500);
		}
		
		HGameC.playerSave.setStringNum(string.Format("Winist_{0}",item.functionId),item.winningStreakNum);
	}

	/// <summary>
	/// Ad type is 3 in scene 2, else 4. Any exception while checking ad availability counts as no
	/// ad, and so does a level below the placement's activeLv. The two-button layout appears only
	/// at rate 1; every other case uses the single-button cost.
	/// </summary>
	private void setMainlineAdPlay()
	{
		adType = HGameC.scene.isSceneID(2) ? 3 : 4;
		bool useAd = false; //当前界面广告是否可用(服务器配置级别)
		try
		{
			useAd = HGameC.playerUtil.AdAvalible(adType);
		}
		catch (System.Exception exception)
		{
			Ctrl.errorLog("进关广告报错：" + exception);
		}

		AdPlacementData placement = HGameC.playerUtil.GetAdPlacementData(adType);
		if (useAd && mainLineLevel < placement.activeLv)
		{
			useAd = false;
		}

		// Cost priority under the ad layout: rate-based levels defer to changePlayBtnByBet,
		// tickets or an active buff show the ticket layout, otherwise coins are shown with the
		// original price when discounted.
		if (useAd && mainRate == 1)
		{
			showAd2Btn();

			if (hme.hrole.levelUseEnterRate(_mapConfig.useType))
			{
				changePlayBtnByBet();
			}
			else if (_ticketNum > 0 || _buffTicketDiscountLastTime > 0)
			{
				SetUseTicket();
			}
			else
			{
				var isDiscount = _enterCostCoin != _enterCostCoinOrigin;
				SetGoldState(_enterCostCoin.ToString(), isDiscount, _enterCostCoinOrigin.ToString());
				showGoldTicketUI(4);
			}
		}
		else
		{
			RefreshOneBtnCost();
		}

		if (!useAd)
		{
			return;
		}

		// The rest runs only with an ad: the entrance is logged, the reward item is drawn and the
		// icon fade loop starts.
		GamePlus.manager.SdkMnager.AdsSup.LogEntrance(adType);

		rewardItemId = GetAdReward();
		if (rewardItemId != -1)
		{
			GItemConfig itemConfig = GItemConfig.getG(rewardItemId);
			_model.root_Button_adplay_canPlay_item_img.load(itemConfig.icon);
		}

		SetPropChange();
	}

	/// <summary>
	/// Same cost priority as the ad path, but only when entry costs coins. Only the plain coin
	/// branch writes lvCost here.
	/// </summary>
	private void RefreshOneBtnCost()
	{
		showOneBtn();

		if (_enterCostCoin > 0)
		{
			if (hme.hrole.levelUseEnterRate(_mapConfig.useType))
			{
				changePlayBtnByBet();
			}
			else if (_ticketNum > 0 || _buffTicketDiscountLastTime > 0)
			{
				SetUseTicket();
			}
			else
			{
				hme.hrole.lvCost = _enterCostCoin;
				var isDiscount = _enterCostCoin != _enterCostCoinOrigin;
				SetGoldState(_enterCostCoin.ToString(), isDiscount, _enterCostCoinOrigin.ToString());
				showGoldTicketUI(4);
			}
		}
	}

	/// <summary>
	/// Without the buff, the label shows tickets left under the single-ticket switch, otherwise "x"
	/// plus the tickets consumed: mainRate on rate-based levels, else 1. At rate 3 it reads "x3".
	/// With the buff, the countdown replaces the label.
	/// </summary>
	private void SetUseTicket()
	{
		SetFreeState();
		if (_buffTicketDiscountLastTime <= 0)
		{
			if (_isSingleTicketSwitch)
			{
				RefreshFreeText("— " + _ticketNum + " left");
			}
			else
			{
				int showNum;
				if (hme.hrole.levelUseEnterRate(_mapConfig.useType))
				{
					showNum = mainRate;
				}
				else
				{
					showNum = 1;
				}

				RefreshFreeText("x" + showNum);
			}
		}
		else
		{
			refreshBuffText();
		}

		showGoldTicketUI(7);
	}

	private void HideAllPlayButton()
	{
		_model.root_Button_play.setActive(false);
		_model.root_Button_adplay.setActive(false);
		_model.root_Button_adplay2.setActive(false);
		_model.root_Button_play_gold.setActive(false);
		_model.root_Button_play_clover.setActive(false);
	}

	/// <summary>
	/// One cycle fades the icon out over 1 s, swaps it in the completion callback, then fades in
	/// over 1 s, looping forever. Killing the old sequence first keeps two loops from driving the
	/// same image.
	/// </summary>
	private void SetPropChange()
	{
		fadeSequence?.Kill(false);
		fadeSequence = DOTween.Sequence();
		//淡出之后换图
		Tween tween0 = _model.root_Button_adplay_canPlay_item_img.image.DOFade(0f, 1f).OnComplete(SetRandomProp);
		//淡入
		Tween tween1 = _model.root_Button_adplay_canPlay_item_img.image.DOFade(1f, 1f);
		fadeSequence.Insert(0f, tween0);
		fadeSequence.Append(tween1);
		fadeSequence.SetLoops(-1);
	}

	/// <summary>
	/// Steps through availableAdItems in order and wraps at the end. With an empty list it only
	/// logs the index.
	/// </summary>
	private void SetRandomProp()
	{
		if (randomPresetIndex >= availableAdItems.Count)
		{
			randomPresetIndex = 0;
		}

		if (availableAdItems.Count > randomPresetIndex)
		{
			GItemConfig itemConfig = GItemConfig.getG(availableAdItems[randomPresetIndex]);
			_model.root_Button_adplay_canPlay_item_img.load(itemConfig.icon);
			randomPresetIndex++;
		}
		else
		{
			Debug.LogError("randomPresetIndex:" + randomPresetIndex);
		}
	}

	/// <summary>
	/// The throttle is checked but not restarted here. The ad type is 4 in scene 3, else 3. The ad
	/// plays only when entry is affordable; otherwise the shop opens, and for rate-based levels
	/// rateOpenShop is set.
	/// </summary>
	private void AdButtonClick()
	{
		if (!_passData.isOver())
			return;
		//播放Ad类型
		var playAdType = HGameC.scene.isSceneID(3) ? 4 : 3;
		//获取是否有广告
		var haveAd = HGameC.playerUtil.AdAvalible(playAdType);
		if (!haveAd) return;
		bool haveEnoughMoney;
		if (hme.hrole.levelUseEnterRate(_mapConfig.useType))
		{
			// Rate-based levels count as affordable with at least mainRate tickets, an active buff
			// or enough coins for lvCost.
			if (_ticketNum >= mainRate || _buffTicketDiscountLastTime > 0)
			{
				haveEnoughMoney = true;
			}
			else if (hme.store.hasEnoughMoney(hme.hrole.lvCost))
			{
				haveEnoughMoney = true;
			}
			else
			{
				haveEnoughMoney = false;
				onGoldClick();
				hme.store.enterLevelBuy = false;
				rateOpenShop = true;
			}
		}
		else
		{
			if (_ticketNum > 0 || _buffTicketDiscountLastTime > 0)
			{
				haveEnoughMoney = true;
			}
			else if (hme.store.hasEnoughMoney(_enterCostCoin))
			{
				haveEnoughMoney = true;
			}
			else
			{
				haveEnoughMoney = false;
				onGoldClick();
			}
		}

		if (!haveEnoughMoney) return;
		GamePlus.manager.SdkMnager.AdsSup.ShowAd(playAdType, (result) =>
		{
			Debug.LogWarning("关卡道具广告播放结果 " + result);
			if (result)
			{
				AdFinishEnterLv();
			}
		}, null);
	}

	/// <summary>
	/// Hides the panel without the close cleanup of onClose and shows the single drawn item.
	/// Closing that view continues in AfterAdRewardClose.
	/// </summary>
	private void AdFinishEnterLv()
	{
		if (hme.hrole.GetPreEnterLevelFunctionId() == 549)
		{
			Tripeaks.Utils.WinManager.Instance.CloseOther();
		}
		base.hide();
		adRewardItems.clear();
		ItemData item = new ItemData();
		item.id = rewardItemId;
		item.num = 1;
		adRewardItems.add(item);
		//天降好运界面
		HGameUI.awesomeItem.Open(false, adRewardItems, new Action(AfterAdRewardClose));
	}

	/// <summary>
	/// Grants the drawn item as a free prop for this entry and logs the reward. The club panel is
	/// offered first if its open count is within the global limit, there is no active subscription
	/// and function 82 is open; entry then goes through onNormalPlayClick.
	/// </summary>
	private void AfterAdRewardClose()
	{
		DIntData awesomeItem = new DIntData();
		awesomeItem.key = rewardItemId;
		awesomeItem.value = 1;
		DIntData[] presetItems = { awesomeItem };
		HGameC.player.hrole.SetFreeProp(presetItems);
		hme.hbag.synItemRemoveTimes(rewardItemId, 1);
		GamePlus.manager.SdkMnager.AdsSup.LogReward(rewardItemId, 1, default(Game.src.game.logUtils.GAdsSupUtils.AdRewardType));
		TriPeaks.UI.PlayerUtil.isAdEnterLv = true;

		var vipDayOpenNum = PlayerPrefs.GetInt(ConstData.OpenVipNum);
		bool isSubActive = HGameC.player.subscribe.isSubActive();
		bool isClubOpen = HGameC.player.hfunc.isFunctionOpen(82);
		if (vipDayOpenNum <= GGlobal.vipDayOpenNum && !isSubActive && isClubOpen)
		{
			HGameC.playerUtil.DoOpenClubUi(true,onNormalPlayClick);
		}
		else
		{
			onNormalPlayClick();
		}
	}

	/// <summary>
	/// Builds weighted keys from availableAdItems. Items A with weight 30 and B with no entry (10)
	/// are drawn 30 to 10. An empty list returns -1.
	/// </summary>
	private int GetAdReward()
	{
		DIntData[] weights = new DIntData[availableAdItems.Count];
		int defaultWeight = 10;
		int index = 0;
		foreach (int itemId in availableAdItems)
		{
			int weight = propWeights.contains(itemId) ? propWeights[itemId] : defaultWeight;
			weights[index] = new DIntData();
			weights[index].key = itemId;
			weights[index].value = weight;
			index++;
		}

		int rewardId = -1;
		if (weights.Length > 0 && weights[0] != null)
		{
			rewardId = GGameUtils.randomKey(weights);
		}

		return rewardId;
	}

	#region ProPropItems

	private void OnTouched(object obj)
	{
		if ((bool)obj && inited)
		{
			GameC.guide.triggerEvent(1137);
		}
	}

	/// <summary>
	/// Ignored in multi-core mode. A change to one of this level's items refreshes only that slot,
	/// at the first matching position. The slot is auto-selected when the bag count equals the prop
	/// cost or a pre-prop was bought. Any other item re-reads tickets and rebuilds the buttons and
	/// all slots.
	/// </summary>
	private void OnBagChange(object obj)
	{
		if (_multiCoreFunctionId > 0)
		{
			return;
		}
		int id = (int)obj;
		if (levelItems.Contains(id))
		{
			int pos = Array.IndexOf(levelItems, id);
			int bagCount = hme.hbag.getBagNumByItemId(id);
			ItemData sellItem = hme.hbag.createItem(id, bagCount);
			int cost = hme.hrole.getPropCostNum(_mapConfig.useType);
			if (bagCount == cost || hme.store.hasBuyPreProp(id))
			{
				HGameC.playerSave.setBool(ConstData.ITEM_SELECT_STATE + id, true);
			}

			enterLvItemShowTools[pos].itemData(sellItem);
		}
		else
		{
			_ticketNum = hme.hbag.getAllStuffNum(101);
			showUIByActivityType();
			onRefreshItemData();
		}
	}

	private void onRefreshLanguage()
	{
		_model.root_Button_play_Text.setString(GTextEnum.Play);
		_model.Text_adplay_title.setString(GTextEnum.Play);
		_model.Text_adplay2_title.setString(GTextEnum.Play);
		_model.root_Button_play_gold_Text.setString(GTextEnum.Play);
		_model.root_Button_play_clover_Text.setString(GTextEnum.Play);
		_model.bg_title_Text_level.setString(hme.hrole.getLevelLevelName(_mapConfig));
		_model.siyecao_tips_Text.setString(GTextEnum.Siyecao_double_tip);
	}

	private void OnRefreshItemBuff()
	{
		onRefreshItemData();
	}

	/// <summary>
	/// Convert.ToInt32 gives 0 for a null string, so an unset counter counts as no plays. The
	/// change animation runs only when requested and the counter is 0, only for slots whose item
	/// has an active buff. Slots beyond levelItems get null data.
	/// </summary>
	private void onRefreshItemData(bool needChangeAnim = false)
	{
		int changeAnimTimes = Convert.ToInt32(HGameC.player.hsystem.getKeepString(ConstData.PRE_PROP_ANIM_TIMES));
		needChangeAnim = needChangeAnim && changeAnimTimes == 0;
		bool hasItemChange = false;
		for (int i = 0; i < GRID_NUM; i++)
		{
			ItemData itemData = null;
			if (levelItems.Length > i)
			{
				int itemTypeId = levelItems[i];
				int bagCount = hme.hbag.getBagNumByItemId(itemTypeId);
				itemData = hme.hbag.createItem(itemTypeId, bagCount);
			}

			var isChange = needChangeAnim && itemData != null && hme.hrole.hasItemBuff(itemData.id);
			EnterLvItemShowTool tool = enterLvItemShowTools[i];
			tool.SetNeedChangeAnim(isChange);
			tool.itemData(itemData);
			if (isChange)
			{
				hasItemChange = true;
				tool.PlayChangeAnim();
			}
		}

		// Bumping the saved counter after any animation keeps later refreshes from playing it
		// again.
		if (hasItemChange)
		{
			HGameC.player.hsystem.saveKeepStringOffLine(ConstData.PRE_PROP_ANIM_TIMES, (++changeAnimTimes).ToString());
		}
	}

	/// <summary>
	/// 重置道具状态
	/// </summary>
	private void ResetPreItemSelectState()
	{
		if (_mapConfig == null)
		{
			return;
		}

		// Clears the saved selection of every item in the current config; runs on close and after
		// entering the level.
		for (int index = 0; index < _mapConfig.levelItems.Length; index++)
		{
			int itemTypeId = _mapConfig.levelItems[index];
			HGameC.playerSave.setBool(ConstData.ITEM_SELECT_STATE + itemTypeId, false);
		}
	}

	#endregion

	public override void Open(bool isSub = false, params object[] args)
	{
		// Clears pending pre-enter state in both hrole and multiCore before the base open triggers
		// the enter refresh.
		hme.hrole.clearPreEnterLevel();
		hme.multiCore.ClearPreEnterLevel();
		base.Open(isSub, args);
	}

	public override bool escHide()
	{
		onClose();
		return true;
	}

	#region Close
	/// <summary>
	/// Close from the close button or mask; clearFreeProp runs again after onClose, which already
	/// calls it.
	/// </summary>
	public void onCloseClick()
	{
		onClose();
		hme.hrole.clearFreeProp();
	}
	public override void OnMaskClick()
	{
		onCloseClick();
	}

	/// <summary>
	/// Ignored until allowClose. It resets selections and bought pre-props and hides the panel. If
	/// the state machine is in state 2, it leaves to the hall through the multi-core or game-inner
	/// path, depending on _multiCoreFunctionId.
	/// </summary>
	private void onClose()
	{
		if (!allowClose)
			return;
		
		_infoListView?.PlayCloseMoveAnim();

		ResetPreItemSelectState();
		hme.store.clearBuyPreProps();
		_normalHide = true;
		allowClose = false;
		TriPeaks.UI.PlayerUtil.enter_level_position = 0;

		HGameC.player.hrole.ClickRetry = false;

		base.hide();
		hme.hrole.clearFreeProp();

		if (Singleton<GameStateMachine>.Instance.CurrentState == 2)
		{
			if (_multiCoreFunctionId > 0)
			{
				Tripeaks.Utils.WinManager.Instance.CloseAll();
				hme.multiCore.BackToHall();
			}
			else
			{
				HGameUI.gameInner.backtWallParent();
				HGameC.scene.FromGameToHall(null, 7);
			}
		}
	}

	#endregion

	protected override void preHide()
	{
		base.preHide();
	}

	#region ClickButton

	private void onNormalPlayClick()
	{
		enterButtonClickByGold();
		GameC.guide.triggerEvent(1092);
	}

	/// <summary>
	/// Gates run in order: unlock block, throttle (restarted only after it passes), online check
	/// for activity 11, then for useType 17 online plus at least one hand card.
	/// </summary>
	private void enterButtonClickByGold()
	{
		if (isInUnLock)
		{
			return;
		}

		if (!_passData.isOver())
		{
			return;
		}

		_passData.reStart();
		if (_activityType == 11 && !HGameC.player.hsystem.checkOnline(true))
		{
			return;
		}

		if (_mapConfig.useType == 17)
		{
			if (!HGameC.player.hsystem.checkOnline(true))
			{
				return;
			}

			if (hme.boardGame.GetHandCardNum(hme.boardGame.CurFunctionId) <= 0)
			{
				return;
			}
		}

		enterButtonCommon();
	}

	/// <summary>
	/// Rate-based levels: a ticket-only entry loads with the discount flag when the buff is active
	/// or lvCost is affordable, and other entries load charging coins. Otherwise tickets or buff
	/// load without charging, enough coins load charging, and only an online player is sent to the
	/// shop.
	/// </summary>
	private void enterButtonCommon()
	{
		_normalHide = true;

		if (hme.hrole.levelUseEnterRate(_mapConfig.useType))
		{
			if (CheckOnlyUseTicket())
			{
				if (_buffTicketDiscountLastTime > 0)
				{
					showLoad(true, true);
				}
				else if (hme.store.hasEnoughMoney(hme.hrole.lvCost))
				{
					showLoad(true, true);
				}
				else
				{
					onGoldClick();
					hme.store.enterLevelBuy = false;
					rateOpenShop = true;
				}
			}
			else
			{
				if (hme.store.hasEnoughMoney(hme.hrole.lvCost))
				{
					showLoad(true);
				}
				else
				{
					onGoldClick();
					hme.store.enterLevelBuy = false;
					rateOpenShop = true;
				}
			}
		}
		else
		{
			if (_ticketNum > 0 || _buffTicketDiscountLastTime > 0)
			{
				showLoad(false,true);
			}
			else if (hme.store.hasEnoughMoney(_enterCostCoin))
			{
				showLoad(true);
			}
			else if (hme.hsystem.checkOnline(true))
			{
				onGoldClick();
			}
		}
	}

	/// <summary>
	/// Star-cost entry. On useType 14 maps before the first challenge level, the panel closes when
	/// no star cost is set and currency 10 does not cover the challenge's starCost.
	/// </summary>
	private void enterButtonClickByClover()
	{
		if (isInUnLock)
		{
			return;
		}

		if (!_passData.isOver())
		{
			return;
		}

		_passData.reStart();

		if (_mapConfig.useType == 14 && !hme.constellChallenge.GetFirstChallengeLevel())
		{
			GConstellChallengeConfig constellChallengeConfig = GConstellChallengeConfig.getG(hme.constellChallenge.ChallengeId);
			if (_enterConstStar == 0 && !((Player)me).role.hasCurrency(10, constellChallengeConfig.starCost))
			{
				onClose();
				return;
			}
		}

		enterCloverButtonCommon();
	}

	/// <summary>
	/// Loads without a coin charge when currency 10 covers _enterConstStar, else opens the star
	/// detail panel if online.
	/// </summary>
	private void enterCloverButtonCommon()
	{
		_normalHide = true;
		if (((Player)me).role.hasCurrency(10, _enterConstStar))
		{
			showLoad(false);
		}
		else
		{
			if (hme.hsystem.checkOnline(true))
			{
				HGameUI.starDetail.Open(false);
			}
		}
	}

	/// <summary>
	/// Saves the cost flags, closes all windows and clears switch actions, then loads scene 2 with
	/// entryScene as the callback.
	/// </summary>
	private void showLoad(bool costMoney, bool isRewardGoldDiscount = false)
	{
		HGameC.playerUtil.preActivityType = 0;
		HGameC.playerSave.setBool(ConstData.levelRewardGoldDiscount, isRewardGoldDiscount);
		enterCostMoney = costMoney;
		HGameUI.gameOuter.IsShowEnterLevelScreen = true;
		Tripeaks.Utils.WinManager.Instance.CloseAll();
		hme.activityTask.ClearAddNum();
		HGameC.tutorial.func_ShowOrHideUIByName("", false);
		HGameC.player.hscene.clearSwitchActions();
		HGameUI.loadScene.showLoad(2, entryScene, 5, 800);
	}

	/// <summary>
	/// Collects items to enter with. Selected and owned items count only when CheckFreePreItems
	/// returns 0. Unowned items count through an item buff or winning-card buff once unlocked.
	/// Bought pre-props are added by a separate check after those branches.
	/// </summary>
	private void entryScene()
	{
		hme.miniGame.HideMiniGame();
		HGameUI.gameOuter.IsShowEnterLevelScreen = false;

		IntList itemIds = new IntList();
		for (int i = 0; i < levelItems.Length; i++)
		{
			int itemId = levelItems[i];
			GItemConfig itemConfig = GItemConfig.getG(itemId);
			bool canSelect = HGameC.playerSave.getBool(ConstData.ITEM_SELECT_STATE + itemId);
			if (hme.hrole.hasEnoughItem(itemId, _mapConfig.useType) && canSelect)
			{
				//预设道具不能使用弃卡券券
				if (HGameC.player.hrole.CheckFreePreItems(itemId) == 0)
				{
					itemIds.add(itemId);
				}
			}
			else if (HGameC.player.hrole.hasItemBuff(itemId) && hme.hrole.getNormalLeveLevel() >= itemConfig.limitGameLevel)
			{
				itemIds.add(itemId);
			}
			else if (HGameC.player.winningCard.HasBuffByItemId(itemId) && hme.hrole.getNormalLeveLevel() >= itemConfig.limitGameLevel)
			{
				itemIds.add(itemId);
			}

			if (hme.store.hasBuyPreProp(itemId))
			{
				itemIds.add(itemId);
			}
		}

		// Rate-based levels enter at mainRate, all others at rate 1.
		if (hme.hrole.levelUseEnterRate(_mapConfig.useType))
		{
			hme.hrole.enterLevel(itemIds, mainRate);
		}
		else
		{
			hme.hrole.enterLevel(itemIds, 1);
		}
		// Updates the consecutive x1 counter before the selections are cleared.
		OnEnterLevelScene();
		ResetPreItemSelectState();
		if (hme.hrole.ClickRetry)
		{
			hme.hrole.ClickRetry = false;
		}
		// The incentive ad is flagged only when entry charged coins on a use type 1 or 11 map.
		hme.advertise.playIncentiveAd = (enterCostMoney && (_mapConfig.useType == 1 || _mapConfig.useType == 11));
	}

	/// <summary>
	/// Pre-checks the throttle without restarting it; enterButtonClickByGold performs the restart.
	/// </summary>
	private void onPlayGoldClick()
	{
		if (!_passData.isOver())
			return;
		PlaySoundByID(225);
		HGameC.player.hrole.ClickRetry = false;
		enterButtonClickByGold();
		GameC.guide.triggerEvent(1091);
	}

	private void onPlayCloverClick()
	{
		if (!_passData.isOver())
			return;
		PlaySoundByID(225);
		HGameC.player.hrole.ClickRetry = false;
		enterButtonClickByClover();
	}

	private void OnClickButtonHelp()
	{
		HGameUI.enterLevelIntroduction.show(_mapConfig.useType);
	}
	private void OnClickButtonPrePropHelp()
	{
		HGameUI.prePropHelp.show(_mapConfig.levelItems);
	}

    #endregion

	public void buyShopSuccess()
	{
		retrySuccessByGold();
	}

	/// <summary>
	/// Clears the ad reward item to 0 before retrying entry through the gold path.
	/// </summary>
	private void retrySuccessByGold()
	{
		HGameC.player.hrole.ClickRetry = false;
		GamePlus.Analysis.EventTracker.Instance().Add("btn_name", "retry")
			.LogEvent("button_click_retry");

		//分享到快速进入下一关不支持道具
		rewardItemId = 0;
		enterButtonClickByGold();
	}

	#region Bet

	/// <summary>
	/// Settles the rate first; the help button, bet lock view and bet display appear only for
	/// levels that use entry rates.
	/// </summary>
	private void initEnterRate()
	{
		checkEnterRate();

		if (levelUseEnterRate(_mapConfig.useType))
		{
			_model.Button_help.setActive(true);
			_betShowTool.SetMainLevelBetLock();
			refreshBet(false);
		}
		else
		{
			_model.Button_help.setActive(false);
		}
	}

	/// <summary>
	/// Local list of rate-based use types used by initEnterRate; other paths ask
	/// hme.hrole.levelUseEnterRate instead.
	/// </summary>
	private bool levelUseEnterRate(int useType)
	{
		switch (useType)
		{
			case 1:
			case 8:
			case 11:
			case 12:
			case 13:
				return true;
		}

		return false;
	}

	/// <summary>
	/// Icon per rate: 1 and 2 show "add", 3 shows "max" unless the buff allows 4, and 4 shows
	/// "max". It then updates the bubble, slots and reward, and re-picks the button layout with the
	/// same ad rule as setMainlineAdPlay, without touching the cost text.
	/// </summary>
	private void refreshBet(bool isClickBet)
	{
		string icon;
		string itemPrompt;

		var rate = mainRate;

		switch (rate)
		{
			case 2:
				icon = ConstData.PATH_LEVEL_BUTTON_ADD;
				itemPrompt = GTextEnum.EnterLevelBet2Prompt;
				break;
			case 3:
				icon = _isBuff4Effective ? ConstData.PATH_LEVEL_BUTTON_ADD : ConstData.PATH_LEVEL_BUTTON_MAX;
				itemPrompt = GTextEnum.EnterLevelBet3Prompt;
				break;
			case 4:
				icon = ConstData.PATH_LEVEL_BUTTON_MAX;
				itemPrompt = GTextEnum.EnterLevelBet4Prompt;
				break;
			default:
				icon = ConstData.PATH_LEVEL_BUTTON_ADD;
				itemPrompt = GTextEnum.EnterLevelBet1Prompt;
				break;
		}

		//按钮
		_model.Button_bet.gameObject.GetComponent<ImageLoader>().load(icon);
		//货币显示更改
		_betShowTool.RefreshBet(mainRate, isClickBet);
		//显示倍率提示
		_model.Text_level2.setString(itemPrompt);
		// Pops the prompt to 1.2 in 0.25 s, then back to 1 in another 0.25 s.
		_model.Text_level2.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.25f).onComplete += () =>
		{
			_model.Text_level2.transform.DOScale(new Vector3(1f, 1f, 1f), 0.25f);
		};

		//吸引人动画是否出现
		_model.Button_bet_effect.setActive(mainRate >= 2);

		//倍率活动信息
		OnRefreshActivityBet(mainRate);

		//碰到次数产生倍率提示气泡
		_isMultiplierTips = CheckMultiplierTips();
		// Tips apply: a refresh on open starts the bubble cycle, while a bet click only wakes it.
		// When tips do not apply, the bubble is frozen.
		_model.btnBetSpine.gameObject.SetActive(_isMultiplierTips);
		if (_isMultiplierTips)
		{
			//刚打开出现气泡视为后隐藏
			if (!isClickBet)
			{
				OnMultiplierBubbleTipsFirstShow();
			}
			else
			{
				OnMultiplierBubbleTipsAwake();
			}
		}
		else
		{
			OnMultiplierBubbleTipsPutUp();
		}


		foreach (var item in enterLvItemShowTools)
		{
			item.onRefreshBet(isClickBet);
		}

		RefreshReward();

		//倍率切换按钮倍率
		bool useAd = HGameC.playerUtil.AdAvalible(adType);
		AdPlacementData placement = HGameC.playerUtil.GetAdPlacementData(adType);
		if (useAd && mainLineLevel < placement.activeLv)
		{
			useAd = false;
		}

		if (useAd && mainRate == 1)
		{
			showAd2Btn();
		}
		else
		{
			showOneBtn();
		}
	}

    private void OnRefreshActivityBet(int rate)
    {
	    _infoListView.RefreshBet(rate);
    }

    private void InitMultiplier()
	{
		_model.wordMultiplier.gameObject.SetActive(false);
		_multiplierBubbleStatus = MultiplierBubbleStatus.None;
	}

	/// <summary>
	/// Cancels both timers and restarts the cycle. Activity text is used when the end time's
	/// getNextTime is non-negative and the start time's is negative; otherwise the normal text. The
	/// bubble appears after 500 ms.
	/// </summary>
	private void OnMultiplierBubbleTipsFirstShow()
	{
		_model.wordMultiplier.gameObject.SetActive(false);

		_multiplierBubbleStatus = MultiplierBubbleStatus.FirstShowWait;

		clearTimeOut(_multiplierBubbleFirstShowTimeKey);
		_multiplierBubbleFirstShowTimeKey = -1;
		clearTimeOut(_multiplierBubbleShowTimeKey);
		_multiplierBubbleShowTimeKey = -1;

		var startTime = new TimeExpression(GGlobal.enterLevelMultiplierBubbleStartTime);
		var endTime = new TimeExpression(GGlobal.enterLevelMultiplierBubbleEndTime);

		var nextStartTime = startTime.getNextTime();
		var nextEndTime = endTime.getNextTime();

		var isInActivity = false;

		if (nextEndTime < 0)
		{
			isInActivity = false;
		}
		else
		{
			if (nextStartTime < 0)
			{
				isInActivity = true;
			}
			else
			{
				isInActivity = false;
			}
		}

		if (isInActivity)
		{
			_txtMultiplierBubble.text =
				LanguageConfig.getText(GGlobal.enterLevelMultiplierBubbleActivity);
		}
		else
		{
			_txtMultiplierBubble.text =
				LanguageConfig.getText(GGlobal.enterLevelMultiplierBubbleNormal);
		}

		_multiplierBubbleFirstShowTimeKey =
			setTimeOut(OnMultiplierBubbleTipsShow, 500);
	}

	/// <summary>
	/// Coming from PutUp, the state becomes Awake; if tips are still off it stops there with the
	/// bubble hidden. Otherwise it shows the bubble and schedules the hide after ShowCd seconds.
	/// </summary>
	private void OnMultiplierBubbleTipsShow()
	{
		_multiplierBubbleFirstShowTimeKey = -1;

		if (_multiplierBubbleStatus == MultiplierBubbleStatus.PutUp)
		{
			//提示已经被收起
			_multiplierBubbleStatus = MultiplierBubbleStatus.Awake;
			if (!_isMultiplierTips)
			{
				//图标被收起
				return;
			}
		}

		//恢复显示
		_multiplierBubbleStatus = MultiplierBubbleStatus.Show;
		_model.wordMultiplier.gameObject.SetActive(true);

		//倒计时关闭
		_multiplierBubbleShowTimeKey =
			setTimeOut(OnMultiplierBubbleTipsHide, GGlobal.enterLevelMultiplierBubbleShowCd * 1000);
	}

	/// <summary>
	/// Hides the bubble and schedules the next show after HideCd seconds. With ShowCd 3 and HideCd
	/// 10, the bubble is visible 3 s, hidden 10 s, and repeats.
	/// </summary>
	private void OnMultiplierBubbleTipsHide()
	{
		_multiplierBubbleStatus = MultiplierBubbleStatus.Hide;

		_multiplierBubbleShowTimeKey = -1;

		_model.wordMultiplier.gameObject.SetActive(false);

		//之后的提示等待下一次展示
		_multiplierBubbleFirstShowTimeKey =
			setTimeOut(OnMultiplierBubbleTipsShow, GGlobal.enterLevelMultiplierBubbleHideCd * 1000);
	}

	/// <summary>
	/// None starts the full first-show sequence, FirstShowWait and Awake show at once, and Show,
	/// Hide and PutUp are left as they are.
	/// </summary>
	private void OnMultiplierBubbleTipsAwake()
	{
		switch (_multiplierBubbleStatus)
		{
			case MultiplierBubbleStatus.None:
				OnMultiplierBubbleTipsFirstShow();
				break;
			case MultiplierBubbleStatus.FirstShowWait:
			case MultiplierBubbleStatus.Awake:
				OnMultiplierBubbleTipsShow();
				break;
		}
	}

	/// <summary>
	/// Cancels a pending first show, or hides a visible bubble and reschedules its return after
	/// HideCd. Awake is kept, every other state becomes PutUp.
	/// </summary>
	private void OnMultiplierBubbleTipsPutUp()
	{
		switch (_multiplierBubbleStatus)
		{
			case MultiplierBubbleStatus.None:
				//什么都不干
				return;
			case MultiplierBubbleStatus.FirstShowWait:
				//停掉第1次展示
				if (_multiplierBubbleFirstShowTimeKey != -1)
				{
					clearTimeOut(_multiplierBubbleFirstShowTimeKey);
					_multiplierBubbleFirstShowTimeKey = -1;
				}

				break;
			case MultiplierBubbleStatus.Show:
				//停掉收起倒计时
				if (_multiplierBubbleShowTimeKey != -1)
				{
					clearTimeOut(_multiplierBubbleShowTimeKey);
					_multiplierBubbleShowTimeKey = -1;
					_model.wordMultiplier.gameObject.SetActive(false);
					_multiplierBubbleFirstShowTimeKey =
						setTimeOut(OnMultiplierBubbleTipsShow, GGlobal.enterLevelMultiplierBubbleHideCd * 1000);
				}

				break;
			case MultiplierBubbleStatus.Hide:
				break;
		}

		//把气泡定格住
		if (_multiplierBubbleStatus != MultiplierBubbleStatus.Awake)
		{
			_multiplierBubbleStatus = MultiplierBubbleStatus.PutUp;
		}
	}

	/// <summary>
	/// Tips apply only on useType 1 maps at rate 1, above the level where rate 3 opens, after
	/// enough consecutive x1 entries. With a threshold of 3, the third x1 entry in a row turns tips
	/// on for the next visit.
	/// </summary>
	private bool CheckMultiplierTips()
	{
		if (_mapConfig == null)
		{
			return false;
		}

		if (_mapConfig.useType != 1)
		{
			return false;
		}

		if (mainRate != 1)
		{
			return false;
		}

		if (mainLineLevel <= GGlobal.enterRate3Open)
		{
			return false;
		}

		return HGameC.playerSave.getStringNum(ConstData.EnterLevelContinueX1Count) >= GGlobal.enterLevelMultiplierContinueX1Count;
	}

	/// <summary>
	/// Main-line only: an entry at rate 1 adds one to the consecutive counter, any other rate
	/// resets it to "0".
	/// </summary>
	private void OnEnterLevelScene()
	{
		//仅在主线关
		if (_mapConfig.useType != 1)
		{
			return;
		}

		//上次是1倍
		if (mainRate == 1)
		{
			HGameC.playerSave.addStringValue(ConstData.EnterLevelContinueX1Count, 1);
		}
		else
		{
			HGameC.playerSave.setString(ConstData.EnterLevelContinueX1Count, "0");
		}
	}

	/// <summary>
	/// Clamps the requested rate to what is open. A request of 3 below the rate-3 level becomes 2,
	/// a request above 3 becomes 4, and 1 or 0 pass through. The 4x support check in checkEnterRate
	/// is skipped on this path.
	/// </summary>
	private void JumpChangeBet()
	{
		if (_jumpBet > 1)
		{
			if (mainLineLevel < GGlobal.enterRate2Open)
			{
				//2倍没开启
				mainRate = 1;
			}
			else if (_jumpBet > 2 && mainLineLevel < GGlobal.enterRate3Open)
			{
				//3倍没开启
				mainRate = 2;
			}
			else if (_jumpBet > 3)
			{
				mainRate = 4;
			}
			else
			{
				mainRate = _jumpBet;
			}
		}
		else
		{
			mainRate = _jumpBet;
		}
	}

	/// <summary>
	/// Order: the jump bet wins, then a return from the shop without a purchase drops to rate 1,
	/// then useType 11 keeps the stored rate. Otherwise CheckResetBet runs before the unlock-level
	/// and 4x checks.
	/// </summary>
	private void checkEnterRate()
	{
		if (_mapConfig.useType == 1 && _jumpBet > 0)
		{
			JumpChangeBet();
			return;
		}

		//对商店购买后，返回时下降一档
		if (rateOpenShop)
		{
			rateOpenShop = false;
			if (!hme.store.enterLevelBuy)
			{
				mainRate = 1;
				return;
			}
		}

		if (_mapConfig.useType == 11)
		{
			return;
		}

		hme.hrole.CheckResetBet();

		// On the first visit to each unlock level the rate is forced and a guide event fires; the
		// saved flag keeps this to once.
		if (mainLineLevel == GGlobal.enterRate2Open)
		{
			if (!HGameC.playerSave.getBool(ConstData.BET_2_OPEN))
			{
				mainRate = 1;
				HGameC.playerSave.setBool(ConstData.BET_2_OPEN, true);
				GameC.guide.triggerEvent(1150, 2);
			}
		}
		else if (mainLineLevel == GGlobal.enterRate3Open)
		{
			if (!HGameC.playerSave.getBool(ConstData.BET_3_OPEN))
			{
				mainRate = 2;
				HGameC.playerSave.setBool(ConstData.BET_3_OPEN, true);
				GameC.guide.triggerEvent(1150, 3);
			}
		}

		// 如果当前关卡不支持 4倍
		if (!hme.hrole.CheckMapLevelUseTypeX4Rate(_mapConfig.useType) && mainRate == 4)
		{
			mainRate = 3;
		}
	}

	/// <summary>
	/// 引导掉用特定显示
	/// </summary>
	public void TutorShowLockUI(int index)
	{
		// No effect before init has created the bet tool.
		if (_betShowTool != null)
		{
			_betShowTool.ShowLockShow(index);
		}
	}

	/// <summary>
	/// 改变倍率(用于特殊情况)
	/// </summary>
	public void ChangeBet(int bet)
	{
		// Same refresh sequence as a bet click, without the throttle, sound or cap.
		mainRate = bet;
		refreshBet(true);
		changePlayBtnByBet();
		hme.store.clearBuyPreProps();
		onRefreshItemData();
		if (mainRate != 1 && !GGlobal.enterLevel_reward_isSpine)
		{
			// Switching the effect off and on again restarts it on every change to a rate above 1.
			_model.betEffectRoot.setActive(false);
			_model.betEffectRoot.setActive(true);
		}
	}

	private int GetMinBet()
	{
		return 1;
	}

	/// <summary>
	/// Cycles the rate: below the rate-2 level nothing changes, below the rate-3 level 1→2→1, else
	/// 1→2→3→1, or up to 4 with the buff. The throttle restarts even when the click is ignored.
	/// </summary>
	private void onBetClick()
	{
		if (!_betPassData.isOver())
			return;
		_betPassData.reStart();
		var bet = mainRate;
		if (mainLineLevel < GGlobal.enterRate2Open)
			return;

		if (mainLineLevel < GGlobal.enterRate3Open)
		{
			bet++;
			if (bet > 2)
			{
				bet = 1;
			}
		}
		else
		{
			bet++;
			var betMax = _isBuff4Effective ? 4 : 3;
			if (bet > betMax)
			{
				bet = 1;
			}
		}

		if (bet == 1)
		{
			PlaySoundByID(160);
		}
		else if (bet == 2)
		{
			PlaySoundByID(161);
		}
		else
		{
			PlaySoundByID(162);
		}

		mainRate = bet;
		refreshBet(true);

		changePlayBtnByBet();
		hme.store.clearBuyPreProps();
		onRefreshItemData();
		if (mainRate != 1 && !GGlobal.enterLevel_reward_isSpine)
		{
			_model.betEffectRoot.setActive(false);
			_model.betEffectRoot.setActive(true);
		}

		GameC.guide.triggerEvent(1190);
	}

	/// <summary>
	/// Ticket-only entry sets lvCost to 0. With some tickets the shortfall is paid in coins: cost
	/// 100 at rate 3 with two tickets and no single switch gives 100 in coins. Under the single
	/// switch, one ticket covers one rate.
	/// </summary>
	private void changePlayBtnByBet()
	{
		var rate = mainRate;
		if (CheckOnlyUseTicket())
		{
			hme.hrole.lvCost = 0;

			if (_playButtonState == playButtonState.adPlay || _playButtonState == playButtonState.goldPlay)
			{
				SetUseTicket();
			}
		}
		else
		{
			int ticketTotalPrice,ticketNum,normalMoney;
			if (_ticketNum > 0)
			{
				// The full price shown beside the split is the unticketed total, 100 × 3 = 300 in
				// the example.
				ticketTotalPrice = _enterCostCoin * rate;
				ticketNum = _isSingleTicketSwitch ? 1 : _ticketNum;
				normalMoney = _enterCostCoin * (rate - ticketNum);
				hme.hrole.lvCost = normalMoney;
				if (_playButtonState == playButtonState.adPlay || _playButtonState == playButtonState.goldPlay)
				{
					SetGoldTickerState(normalMoney,ticketNum, ticketTotalPrice);
				}

				showGoldTicketUI(8);
			}
			else
			{
				// Without tickets the cost is per-rate cost times rate, then scaled by the buff
				// discount: 100 × 3 = 300, at 0.8 becomes 240. The original price uses the
				// undiscounted origin cost.
				var enterCostCoin = _enterCostCoin * rate;
				var isDiscount = _enterCostCoin != _enterCostCoinOrigin;
				var originalPrice = _enterCostCoinOrigin * rate;
				if (_isBuff4Effective)
				{
					float discountRate = hme.buffActivity.GetDiscount(rate);
					enterCostCoin = (int)(enterCostCoin * discountRate);
					isDiscount = originalPrice != enterCostCoin;
				}
				hme.hrole.lvCost = enterCostCoin;
				if (_playButtonState == playButtonState.adPlay || _playButtonState == playButtonState.goldPlay)
				{
					SetGoldState(enterCostCoin.ToString(), isDiscount, originalPrice.ToString());
				}

				showGoldTicketUI(4);
			}
		}
	}

	/// <summary>
	/// 检查是否使用门票
	/// </summary>
	private bool CheckOnlyUseTicket()
	{
		// An active buff always makes entry ticket-only, whatever the rate.
		if (_buffTicketDiscountLastTime > 0)
		{
			return true;
		}

		int rate = mainRate;
		//如果是单人券开关开启，并且当前倍率倍率大于1，并且背包券小于当前倍率
		//如果是单人券开关关闭，并且背包券小于当前倍率
		bool total;
		// Single switch: ticket-only only at rate 1 with at least one ticket. Otherwise the
		// tickets must cover the rate: two tickets at rate 3 is not enough.
		if (_isSingleTicketSwitch)
		{
			total = rate == 1 && !(_ticketNum < rate);
		}
		else
		{
			total = _ticketNum >= rate;
		}

		return total;
	}

	private void showGoldTicketUI(int columnType)
	{
		HGameUI.commonColumn.ChangeToDataById(columnType);
	}
	#endregion
	/// <summary>
	/// The ad button shows only when ad type 10 is available on use type 1 or 11 maps. The shake
	/// plays whenever the ad is available, and the click handler is reassigned on each refresh.
	/// </summary>
	private void SetLvAdBuffUi()
	{
		var isAdAvaliable = HGameC.playerUtil.AdAvalible(10);
		bool isHardLv = _mapConfig.useType == 1 || _mapConfig.useType == 11;
		_model.watchAd.setActive(isAdAvaliable & isHardLv);
		if (isAdAvaliable)
		{
			_model.watchAd.transform.GetComponent<Animator>().Play("shake", 0, 0);
		}
		_model.watchAd.click = () =>
		{
			HGameUI.watchAd.Open2(true,false);
		};
	}

	/// <summary>
	/// The shop opens stacked when a floating window is already open.
	/// </summary>
	private void onGoldClick()
	{
		_normalHide = false;
		bool isInstackOpen  = Tripeaks.Utils.WinManager.Instance.HaveFloatWindow();
		HGameUI.shop.Open(isInstackOpen, 1);
	}

	/// <summary>
	/// Stops the fade loop, timers and helper objects built in init; called once when the panel is
	/// destroyed.
	/// </summary>
	protected override void dispose()
	{
		base.dispose();
		fadeSequence?.Kill(false);

		clearSiyecaoTag();

		_betShowTool.Dispose();
		_betShowTool = null;

		_infoListView?.Dispose();
		_infoListView = null;

		propWeights.clear();
		propWeights = null;
		adRewardItems.clear();
		adRewardItems = null;

		_multiCore?.Dispose();
		_multiCore = null;

		_animator = null;
		ClearBuffTag();
	}

	/// <summary>
	/// Runs on each exit: restores characters, disposes slot tools and stops the buff countdown so
	/// the next enter starts a fresh one.
	/// </summary>
	protected override void onExit()
	{
		base.onExit();
		_betShowTool.SetImageMaterialNone();

		_infoListView?.OnExit(false);

		_multiCore?.OnExit();

		clearPrePropItems();
		Singleton<CharaterControl>.Instance.ChangeAllCharacterState(true);
		if (this._buffIntervalIndex > -1)
		{
			clearInterval(this._buffIntervalIndex);
			this._buffIntervalIndex = -1;
		}
	}

	private int GetMainEnterRate()
	{
		return (int)hme.hrole.mainEnterRate;
	}

	private void SetMainEnterRate(int rate)
	{
		hme.hrole.mainEnterRate = rate;
		hme.dispatch(746, null);
	}

	protected override void onResize()
	{
		base.onResize();
	}

	/// <summary>
	/// Triggers delayed hotfix checks for background bundles this level may use. On useType 1 maps
	/// at or beyond randomMainLineBg this covers every qualifying random background; other map
	/// types check only the other background and the map's own.
	/// </summary>
	private void HotfixGameInnerBg()
	{
		if (_mapConfig.useType == 1 && _mapConfig.level >= GGlobal.randomMainLineBg)
		{
			var dictionary = GMapActivityBackgroundConfig.getGDic();
			var configList = new SList<GMapActivityBackgroundConfig>();
			foreach (var bgConfig in dictionary)
			{
				if (HGameC.card.RefreshMapBackGroundConfig(bgConfig))
				{
					configList.add(bgConfig);
				}
			}

			configList.forEach((config) =>
			{
				if (config.bgResource > 0)
				{
					var mapLevelBgConfig = GMapLevelBgConfig.getG(config.bgResource);
					if (mapLevelBgConfig != null && mapLevelBgConfig.bundleHotfixInfoID > 0)
					{
						GameC.resourceInfo.checkDelayHotfix(mapLevelBgConfig.bundleHotfixInfoID);
					}
				}
			});
		}

		int otherBgId = HGameC.card.GetOtherBackGroundId(_mapConfig);
		if (otherBgId > 0)
		{
			var mapLevelBgConfig = GMapLevelBgConfig.getG(otherBgId);
			if (mapLevelBgConfig != null && mapLevelBgConfig.bundleHotfixInfoID > 0)
			{
				GameC.resourceInfo.checkDelayHotfix(mapLevelBgConfig.bundleHotfixInfoID);
			}
		}

		if (_mapConfig.bgResource > 0)
		{
			var mapLevelBgConfig = GMapLevelBgConfig.getG(_mapConfig.bgResource);
			if (mapLevelBgConfig != null && mapLevelBgConfig.bundleHotfixInfoID > 0)
			{
				GameC.resourceInfo.checkDelayHotfix(mapLevelBgConfig.bundleHotfixInfoID);
			}
		}
	}
	
	#region 新加动画

	/// <summary>
	/// Touch stays disabled from the 500 ms delay until the clip completes, then the streak returns
	/// to the failed state.
	/// </summary>
	private void PlayWinToFailWinstAnim(LevelWinningActivityItem item,Action cb = null)
	{
		GUIControl.setTouchEnabled(false, 30000);
		setTimeOut(() =>
		{
			_model.mutilpleWinBg.setActive(false);
			_model.mulitpleSpine.skeleton.AnimationState.SetAnimation(0, winistSpine_winToFail, false).Complete += (t) =>
			{
				SetWinistState(0, 0);
				if (cb != null) cb();
				GUIControl.setTouchEnabled(true, 30000);
			}; 
		},500);
	}

	/// <summary>
	/// Negative streaks display as 0; state 1 shows the number over the win background, any other
	/// state hides it.
	/// </summary>
	private void SetWinistState(int state, int streak)
	{
		if (streak < 0)
		{
			streak = 0;
		}
		if (state == 1)
		{
			_model.mutilpleWinBg.setActive(true);
			_model.mulitpleSpine.skeleton.AnimationState.SetAnimation(0, winistSpine_win, false);
			_model.Text_mutilpleWin.setString(streak.ToString());
		}
		else
		{
			_model.mulitpleSpine.skeleton.AnimationState.SetAnimation(0, winistSpine_fail, false);
			_model.mutilpleWinBg.setActive(false);
		}
	}

	/// <summary>
	/// Updates the number after 500 ms and pops it, re-enabling touch when the pop ends.
	/// </summary>
	private void PlayWinToWinWinistAnim(LevelWinningActivityItem item, Action cb = null)
	{
		GUIControl.setTouchEnabled(false, 30000);
		setTimeOut(() =>
		{
			_model.Text_mutilpleWin.setString(item.winningStreakNum.ToString());
			PlayWinistAnim(() =>
			{
				GUIControl.setTouchEnabled(true, 30000);
				if (cb != null) cb();
			});
		}, 500);
	}
	//放大字体
	private void PlayWinistAnim(Action cb = null)
	{
		_model.Text_mutilpleWin.transform.localScale = Vector3.zero;
		_model.Text_mutilpleWin.transform.DOScale(1.2f, 0.3f).onComplete = () =>
		{
			_model.Text_mutilpleWin.transform.DOScale(1f, 0.3f).onComplete = () =>
			{
				if (cb != null) cb();
			};
		};
	}

	/// <summary>
	/// After 500 ms the fail-to-win clip plays; on completion the win state and number are shown
	/// and popped.
	/// </summary>
	private void PlayFailToWinWinistAnim(LevelWinningActivityItem item, Action cb = null)
	{
		GUIControl.setTouchEnabled(false, 30000);
		setTimeOut(() =>
		{
			_model.mulitpleSpine.skeleton.AnimationState.SetAnimation(0, winistSpine_failToWin, false).Complete += (t) =>
			{
				SetWinistState(1, item.winningStreakNum);
				PlayWinistAnim();
				if (cb != null) cb();
				GUIControl.setTouchEnabled(true, 30000);
			}; 
		}, 500);
	}

	#endregion

	#region 多核

	/// <summary>
	/// Toggles between the first multi-core function and the main panel (0). The guide event fires
	/// even when the throttle then blocks the click.
	/// </summary>
	private void OnClickMultiCore()
	{
		GameC.guide.triggerEvent(1028, "onClickMultiCoreSwitch");

		if (!_multiCorePassData.isOver())
		{
			return;
		}

		_multiCorePassData.reStart();

		var firstFuncId = hme.multiCore.GetFirstMultiCore();
		if (_multiCoreFunctionId == 0 && firstFuncId > 0)
		{
			_multiCoreFunctionId = firstFuncId;
		}
		else
		{
			_multiCoreFunctionId = 0;
		}
		hme.multiCore.ChangeFunction(_multiCoreFunctionId);
		hme.dispatch(791, null);
		ChangePlayModelUI();

		GamePlus.Analysis.EventTracker.Instance().
			Add("game_begin_type", _multiCoreFunctionId > 0 ? 2 : 1).
			LogEventThinkData("game_multicore");
	}

	/// <summary>
	/// Shrinks the panel in 0.3 s, rebuilds it, then grows it back in 0.3 s. Touch and the Animator
	/// stay off until the grow finishes.
	/// </summary>
	private void ChangePlayModelUI()
	{
		GUIControl.setTouchEnabled(false, 30000);
		_infoListView?.OnExit(true);

		_animator.enabled = false;
		_model.animator.transform.DOScale(Vector3.zero, 0.3f).onComplete += () =>
		{
			RefreshUI();
			_model.animator.transform.DOScale(Vector3.one, 0.3f).onComplete += () =>
			{
				_animator.enabled = true;
				GUIControl.setTouchEnabled(true, 30000);
			};
		};
	}
	#endregion

	#region Buff

	/// <summary>
	/// Counts down a local copy of the buff time. From 2500 ms it shows 1500, then 500, and ends on
	/// the third tick, when the value drops below 0. The buff is then switched off and the side
	/// panel is resized.
	/// </summary>
	private void RefreshBuff4()
	{
		_isBuff4Effective = HGameC.player.buffActivity.GetBuffLastTimeByType(1) > 0;
		RefreshBuff4Active();

		long buff4Time = HGameC.player.buffActivity.GetBuffLastTimeByType(1);
		_model.Text_countDown.setString(TimeUtils.getDayOrTimeStringByMillis(buff4Time, false, true));
		ClearBuffTag();
		_buffTag = TimeDriver.instance.setInterval((delay) =>
		{
			buff4Time -= 1000;
			if (buff4Time < 0)
			{
				ClearBuffTag();
				_isBuff4Effective = false;
				RefreshBuff4Active();
				RefreshRightBorderSize();
			}
			else
			{
				_model.Text_countDown.setString(TimeUtils.getDayOrTimeStringByMillis(buff4Time, false, true));
			}
		}, 1000);
	}

	/// <summary>
	/// Without the buff, the bet controls shift from their recorded origins and the cap drops to 3;
	/// with it they return to the origins and the cap is 4.
	/// </summary>
	private void RefreshBuff4Active()
	{
		var maxBet = 3;

		if (_isBuff4Effective)
		{
			_model.Button_bet.transform.localPosition = _originBetPos;
			_model.enterLevelBet.transform.localPosition = _originBetRootPos;
			_model.buff4.setActive(true);
			maxBet = 4;
		}
		else
		{
			_model.Button_bet.transform.localPosition = _originBetPos + new Vector3(-30f, -10f);
			_model.enterLevelBet.transform.localPosition = _originBetRootPos + new Vector3(50f, 0f);
			_model.buff4.setActive(false);
		}

		_betShowTool.SetMaxBet(maxBet);
	}

	private int _buffTag = -1;
	private void ClearBuffTag()
	{
		if (_buffTag > 0)
		{
			TimeDriver.instance.clearInterval(_buffTag);
			_buffTag = -1;
		}
	}

	/// <summary>
	/// If the buff window is already stacked, this panel closes through the global instance instead
	/// of opening it again.
	/// </summary>
	private void OnBuff4Click()
	{
		if (Tripeaks.Utils.WinManager.Instance.IsInstack(HGameUI.buff4.id))
		{
			HGameUI.enterLevel.onCloseClick();
			return;
		}

		HGameUI.buff4.Open(false,990);
	}

	#endregion

	/// <summary>
	/// The side panel height depends on the visible blocks: one gives 86 + 170 = 256, two give 426,
	/// and none collapse it to 0.
	/// </summary>
	private void RefreshRightBorderSize()
	{
		int visibleBlocks = 0;
		if (_model.buff4.gameObject.activeSelf)
		{
			visibleBlocks++;
		}

		if (_model.multipleWinRoot.gameObject.activeSelf)
		{
			visibleBlocks++;
		}

		if (visibleBlocks == 0)
		{
			_model.Image_bg_right.transform.sizeDelta = new Vector2(200, 0);
			return;
		}
		var width = 86 + (visibleBlocks * 170);
		_model.Image_bg_right.transform.sizeDelta = new Vector2(200, width);
	}

	/// <summary>
	/// Chooses the currency column with the same rule as changePlayBtnByBet: 7 for ticket-only
	/// (only with the ad or gold button), 8 for partial tickets, 4 for coins.
	/// </summary>
	public override bool ShowOwnColumn()
	{
		if (CheckOnlyUseTicket())
		{
			if (_playButtonState == playButtonState.adPlay || _playButtonState == playButtonState.goldPlay)
			{
				showGoldTicketUI(7);
			}
		}
		else if (_ticketNum > 0)
		{
			showGoldTicketUI(8);
		}
		else
		{
			showGoldTicketUI(4);
		}

		return true;
	}
}
