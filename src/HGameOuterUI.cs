/*
 * Runs the main outer game screen. init creates the sub-controllers for activities, adventure,
 * limited-time and new-town views, then wires the buttons and subscribes to many numbered player
 * events. Entry runs as a coroutine over several frames and then shows one mode: DLC, adventure,
 * Lte, new town, a dinner party room or the plain main view. The screen also shows the progress of
 * a delayed resource download, polled every 100 ms. It fills a fixed grid of buff slots from
 * discount, item and ad-block buffs, restarting a one-second tick. Timer and interval ids are kept
 * in int fields that start at -1.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using ShineEngine;
using UnityEngine;
using TaskCoroutine;

public partial class HGameOuterUI : HGameUIBase
{
	/// <summary>
	/// Assigned in createModel and handed to every sub-controller in init, so all of them read and
	/// write the same widget tree.
	/// </summary>
	private UIModel_gameOuterUI _model;
	private Transform topCanvasTrans;
	private int gameLevel;
	private UnityEngine.UI.Text bundleCountDownTxt;
	private Transform goldTrans;
	private Transform levelTrans;
	private Transform headTrans;
	private HGameOuterActivity gameOuterActivity;
	public HGameOuterOtherActivity _otherActivity;
	private HGameOuterAdventure _adventure;
	private HGameOuterLte _lte;
	private HGameOuterNewTown _newTown;
	public const string LEVEL_PLAY_NORMAL_ICON = "uiTexture/newUI/mainUI/Maininterface_ui_play_01.png";
	private hotfix.BattlePassGameOuterView _battlePassGameOuterView;
	private hotfix.BattlePassProGameOuterView _battlePassProGameOuterView;
	private src.game.view.tool.ResourceColumnShowTool _lteResourceColumnShowTool;
	private ResourceInfoControl.PreLoadData _preLoadData;
	/// <summary>
	/// These values equal the literal type numbers that refreshBuffDiscount passes to
	/// BuffDiscount.create and checks in its switch (3 double clover, 2 double gold, 1 no-ad, 4
	/// purchased discount).
	/// </summary>
	private const int doubleCloverBuff = 3;
	private const int doubleCoinBuff = 2;
	private const int adsBuff = 1;
	private const int otherBuff = 4;
	private int winPopCount;
	private bool needCheckUIClose;
	public bool IsShowEnterLevelScreen;
	private bool _isWaitingMoveInnerComplete;
	private bool _isShowArrow;
	private hotfix.ScreenClickEffTool _clickEffTool;
	private HMoveCtrl hMoveCtrl;
	public bool isOpenOutCot;
	private bool _moveOuter;
	private int _moveOuterTimeOut;
	private long _deltaCloverSpin;
	private bool _isFlyingClover;
	private const float CloverSpinUpDuration = 0.6f;
	private const float CloverSpinFlyDuration = 1f;
	private const float CloverSpinFlyInterval = 0.05f;
	private const float CloverSpinFlyDelay = 0.01f;
	private const int CloverSpinFlyMax = 5;
	private const float CloverSpinBarFullWidth = 140f;
	private GameObject buildingLoadEff;
	private Spine.Unity.SkeletonAnimation loadingArrowAnim;
	private bool isBuildingLoadEffInit;
	private long playAudioTime;
	public bool IsGuidingLte;
	private bool _isGuidingNewTown;
	public bool IsNeedGuideEnterNewTown;
	private bool _canClickNewTown;
	private bool _isFlyingFunctionToFunction;
	private bool _needChangeCharacter;
	private const string EffectTransformName = "effect";
	private const float EffectHeight = 10f;

	/// <summary>
	/// Read from HGameC.player when the instance is constructed, not on each entry.
	/// </summary>
	public HPlayer hme = HGameC.player;
	private int _intervalIndex = -1;
	private int appearTag = -1;
	private int waitAppearTag = -1;
	private int tickCheckTag = -1;
	private List<int> curUI = new List<int>();
	private TimePassData _needWaitTimePassData = TimePassData.createForOver(30000);
	public TimePassData levelPassData = TimePassData.createForOver(1000);
	private int battlePassTimerID = -1;
	private int m_activityFuncTickIndex = -1;
	private int m_activityOtherFuncTickIndex = -1;
	private UIElement_buffItem _tempElement = new UIElement_buffItem();
	private int _gameOuterStayTimeOut = -1;
	private int _adventureStayTimeOut = -1;
	private int onHotfixIndex = -1;
	private SList<BuffBase> _buffList = new SList<BuffBase>();
	private int _buffTickIndex = -1;
	private int _dlcRefreshTimeOut = -1;
	private int communityRewardTimeID = -1;
	private SSet<int> m_cacheFunction = new SSet<int>();
	private int activityOpenTag = -1;
	/// <summary>
	/// The -1 sentinels on the clover-spin and battle-pass caches mark that no value has been
	/// recorded yet.
	/// </summary>
	private long _prevCloverSpin = -1L;
	private long _prevCloverSpinCost = -1L;
	private int dlcTickIndex = -1;
	private readonly IntBooleanMap _isFlyingIcon = new IntBooleanMap();
	private int _prevBattlePassStage = -1;
	private int _prevBattlePassSpecialBox = -1;
	private long _prevBattlePassStarNum = -1L;

	public UIModel_gameOuterUI getModel()
	{
		return _model;
	}

	protected override void registLogics()
	{
	}

	/// <summary>
	/// The sub-controllers must exist before initRegistEventListener runs, because several
	/// registrations create delegates straight from their instance methods, and a delegate bound to
	/// a null instance fails at construction.
	/// </summary>
	protected override void init()
	{
		base.init();
		_otherActivity = new HGameOuterOtherActivity(this, _model);
		gameOuterActivity = new HGameOuterActivity(this, _model);
		_adventure = new HGameOuterAdventure(this, _model);
		_lte = new HGameOuterLte(this, _model);
		_newTown = new HGameOuterNewTown(this, _model);
		initClick();
		initUi();
		initRegistEventListener();
		setHideOverType((UIBase.HideOverType)1);
	}

	/// <summary>
	/// Each assignment replaces any handler already on the button, so calling this again does not
	/// stack clicks.
	/// </summary>
	private void initClick()
	{
		_model.Level_root_Button_play.click = OnPlayClick;
		_model.Button_open.click = OnTaskClick;
		_model.Button_email.click = onEmailClick;
		_model.bottomGroup_Node_favor.Button.click = OnInteractiveClick;
		_model.bottomGroup_Node_skin.Button.click = OnBtnChangeSkin;
		_model.bottomGroup_Node_dlc.Button.click = OnDlcClick;
		_model.Node_campaign.Button.click = OnCampaignClick;
		_model.bottomGroup_Node_decorate.Button.click = onDecorateClick;
		_model.Node_community.Button.click = OnCommunityClick;
		_model.dlc_btnBack.click = QuitDlc;
		_model.dlc_btnHeart.click = BtnBuyHeart;
		_model.Node_quickTask.click = BtnTaskShotCut;
		_model.spin_btnSpin.click = OnCloverSpinClick;
		_model.Button_lte.click = OnClickLte;
		_model.Button_newTown.click = OnClickNewTown;
		_model.Button_lteBp.click = OnClickLteBp;
	}

	/// <summary>
	/// GameObject.Find only finds active objects, so TopCanvas must be active in the scene or
	/// .transform throws. The hot-fix panel starts hidden and is shown only by onDelayHotfixStart.
	/// </summary>
	private void initUi()
	{
		topCanvasTrans = GameObject.Find("TopCanvas").transform;
		_model.npc_unlock_close.click = CloseNpcUnlock;
		_battlePassGameOuterView = new hotfix.BattlePassGameOuterView(_model.battlePass);
		_battlePassProGameOuterView = new hotfix.BattlePassProGameOuterView(_model.battlePassPro);
		((UIObject)_model.hotBtn).transform.parent.gameObject.SetActive(false);
		_model.hotBtn.click = clickHotFixBtn;
	}

	/// <summary>
	/// Subscribes handlers to player events by numeric id. Several ids share one handler, such as
	/// 81, 82 and 84 for mail, and 413 and 640 for a UI opening.
	/// </summary>
	private void initRegistEventListener()
	{
		registPlayerEventListener(7, new Action<object>(RefreshCurrency));
		registPlayerEventListener(401, new Action<object>(UnlockSkin));
		registPlayerEventListener(11, new Action<object>(RedPointCallback));
		registPlayerEventListener(412, new Action<object>(OnGameLevelRefresh));
		registPlayerEventListener(792, new Action(OnRefreshMultiCoreLevel));
		registPlayerEventListener(404, new Action<object>(OnServerPurchased));
		registPlayerEventListener(427, new Action<object>(OnRefreshBundle));
		registPlayerEventListener(626, new Action(OnGameOuterUIMoveOuter));
		registPlayerEventListener(413, new Action<object>(WhenUIOpen));
		registPlayerEventListener(640, new Action<object>(WhenUIOpen));
		registPlayerEventListener(414, new Action<object>(WhenUIClose));
		registPlayerEventListener(78, new Action(onRefreshLanguage));
		registPlayerEventListener(479, new Action(OnZoneDaily));
		registPlayerEventListener(101, new Action<object>(CompleteAchievement));
		registPlayerEventListener(12, new Action(refreshFBStatus));
		registPlayerEventListener(13, new Action(RushMainUI));
		registPlayerEventListener(443, new Action(NetRecoonectSuccess));
		registPlayerEventListener(442, new Action(SubStatusChange));
		registPlayerEventListener(449, new Action<object>(onChangeCurrencyBuff));
		registPlayerEventListener(451, new Action<object>(OnAnnouce));
		registPlayerEventListener(84, new Action(onMailChanged));
		registPlayerEventListener(82, new Action(onMailChanged));
		registPlayerEventListener(81, new Action(onMailChanged));
		registPlayerEventListener(477, new Action(onRefreshNoAdTime));
		registPlayerEventListener(429, new Action(onRefreshItemBuff));
		registPlayerEventListener(509, new Action<object>(onRefreshBuffDiscount));
		registPlayerEventListener(60, new Action<object>(onFuncRefreshSubsectionPageShow));
		registPlayerEventListener(61, new Action<object>(OnFuncRefreshRank));
		registPlayerEventListener(40, new Action<object>(onActivityOpen));
		registPlayerEventListener(41, new Action<object>(onActivityClose));
		registPlayerEventListener(757, new Action<object>(onActivityClose));
		registPlayerEventListener(486, new Action<object>(onRefreshActivity));
		// These lambdas read gameOuterActivity each time the event fires. The method-group
		// registrations further down bind to the instance once, at registration.
		registPlayerEventListener(483, new Action<object>(obj => gameOuterActivity.onOpenFunEvent(obj)));
		registPlayerEventListener(484, new Action<object>(obj => gameOuterActivity.onRefreshFunEvent(obj)));
		registPlayerEventListener(485, new Action<object>(obj => gameOuterActivity.onRefreshFunEvent(obj)));
		registPlayerEventListener(513, new Action<object>(obj => gameOuterActivity.onRefreshTimeLimitReward(obj)));
		registPlayerEventListener(770, new Action<object>(obj => gameOuterActivity.onRefreshActivity(obj)));
		registPlayerEventListener(773, new Action<object>(obj => gameOuterActivity.RemoveOneLeftBtnByFunctionId(obj)));
		registPlayerEventListener(38, new Action<object>(obj => gameOuterActivity.onRefreshFunction(obj)));
		registPlayerEventListener(39, new Action<object>(obj => gameOuterActivity.onRefreshFunction(obj)));
		registPlayerEventListener(402, new Action<object>(OnTouched));
		registPlayerEventListener(544, new Action(OnProsperityMoveInner));
		registPlayerEventListener(545, new Action(OnQuickTaskInner));
		registPlayerEventListener(578, new Action(HarvestIconStatus));
		registPlayerEventListener(625, new Action(OnLoadScreenHideOver));
		registPlayerEventListener(585, new Action<object>(OnRefreshBuildingPreSaleActivityItem));
		registPlayerEventListener(586, new Action<object>(OnRefreshBuildingPreSaleActivityItem));
		registPlayerEventListener(587, new Action<object>(OnRefreshBuildingPreSaleActivityItem));
		registPlayerEventListener(665, new Action<object>(OnRefreshBuildingPreSaleActivityItem));
		registPlayerEventListener(403, new Action(OnTaskComplete));
		registPlayerEventListener(588, new Action<object>(gameOuterActivity.onOpenActivityReturnEncore));
		registPlayerEventListener(555, new Action(gameOuterActivity.refreshTreasureProcess));
		registPlayerEventListener(596, new Action(gameOuterActivity.refreshKlondike));
		registPlayerEventListener(450, new Action<object>(OnRefreshOperationActivity));
		registPlayerEventListener(631, new Action(_adventure.OnActivityPackOpen));
		registPlayerEventListener(637, new Action(RefreshBattlePass));
		registPlayerEventListener(650, new Action(OnSimpleTap));
		registPlayerEventListener(674, new Action<object>(OnGuideComplete));
		registPlayerEventListener(16, new Action(onDelayHotfixStart));
		registPlayerEventListener(17, new Action<object>(onDelayHotfixEnd));
		registPlayerEventListener(791, new Action(OnChangeMultiCore));
		HGameC.tutorial.RegistPlayerEventListener();
		registPlayerEventListener(574, new Action(OnPersonalAdventureFurnitureLevelUp));
		registPlayerEventListener(575, new Action(OnPersonalAdventureReceiveAward));
		registPlayerEventListener(572, new Action(OnPersonalAdventureUnlockRoom));
		registPlayerEventListener(573, new Action(OnPersonalAdventureUnlockFurniture));
		registPlayerEventListener(679, new Action<object>(OnReceiveLteRoomReward));
		registPlayerEventListener(680, new Action<object>(OnReceiveFunctionBuildingReward));
		registPlayerEventListener(577, new Action(OnFunctionBuildingRefresh));
		registPlayerEventListener(570, new Action(OnFunctionBuildingMerge));
		registPlayerEventListener(629, new Action(OnFunctionBuildingRefresh));
		registPlayerEventListener(701, new Action(RushCommunityReward));
		registPlayerEventListener(676, new Action(resetWinPopType));
		registPlayerEventListener(707, new Action(OnBuildingTaskActionFinish));
		registPlayerEventListener(712, new Action<object>(obj => { }));
		registPlayerEventListener(717, new Action(OnRefreshPrerogativeGift));
		registPlayerEventListener(718, new Action(OnRefreshPrerogativeGift));
		registPlayerEventListener(741, new Action(OnRefreshPeriodicGift));
		registPlayerEventListener(742, new Action(OnRefreshPeriodicGift));
		registPlayerEventListener(638, new Action(OnBattlePassBuyVip));
		registPlayerEventListener(755, new Action(OnBattlePassBuyVip));
		registPlayerEventListener(762, new Action(RefreshRightGroup));
		registPlayerEventListener(764, new Action<object>(OnNewTownUnlockRoom));
		registPlayerEventListener(765, new Action<object>(OnNewTownGotReward));
	}

	/// <summary>
	/// Only the common column switch happens at once. base.onEnter and the rest of entry run inside
	/// NextEnter when the task first steps.
	/// </summary>
	protected override void onEnter()
	{
		HGameUI.commonColumn.ChangeToDataById(3);
		TaskManager.CreateTask(NextEnter(), (TaskCoroutine.Task.FinishedHandler)null);
	}

	/// <summary>
	/// Each yield return null ends the frame, so entry is spread over several frames. Anything that
	/// reads state set after a yield may see the earlier state if it runs in between.
	/// </summary>
	private IEnumerator NextEnter()
	{
		base.onEnter();
		yield return null;
		// In auto-play mode, every open window is closed 1.5 s after entry.
		if (BaseSetting.useAutoPlayMainLevel)
		{
			setTimeOut(() =>
			{
				Tripeaks.Utils.WinManager.Instance.CloseAll();
			}, 1500);
		}
		// Resets the win popup counter on every entry.
		winPopCount = 0;
		hme.hsystem.checkCMD(true);
		OnPlayClickToOut();
		ClearCurUi();
		GamePlus.manager.SdkMnager.BuglySup.SetPlayerId();
		onEnterRefreshRed();
		RefreshCurrency(null);
		onChangeCurrencyBuff(10);
		hme.hrole.preEnterLevel(-1);
		initLevelPart();
		refreshBtnPlayActivityIcon();
		RefreshTaskRedPoint();
		onRefreshLanguage();
		setUIItemActive(false);
		InitVibrate();
		((UILogicBase)HGameUI.trophyTips).show();
		hme.npcInteractive.checkUnlockNpc();
		yield return null;
		hme.hactivity.checkActivityAction();
		yield return null;
		hme.funEventGroup.checkEventAction();
		gameOuterActivity.AdapterScroll();
		_model.activity_effect.setActive(false);
		yield return null;
		RefScrollActivity();
		yield return null;
		// Both activity panels refresh their timers once a second. The interval ids are kept so
		// the intervals can be cleared.
		m_activityFuncTickIndex = setInterval(new Action<int>(gameOuterActivity.onRefreshAFTime), 1000);
		m_activityOtherFuncTickIndex = setInterval(new Action<int>(_otherActivity.onRefreshAFTime), 1000);
		HGameC.playerUtil.InitFailBundle();
		StartPlayAppear();
		hme.dlc.RefreshAllTicket();
		refreshBuffDiscount();
		// The branches are checked in this order and only the first match applies, so a player
		// flagged as in both DLC and adventure enters DLC.
		if (Singleton<DlcControl>.Instance.isInDlc)
		{
			EnterDLC(Singleton<DlcControl>.Instance.currentDlcBuildConfig.id);
		}
		else if (Singleton<AdventureControl>.Instance.IsInAdventure)
		{
			EnterAdventure(Singleton<AdventureControl>.Instance.CurrentAdventureId);
		}
		else if (Singleton<LteFbControl>.Instance.IsInLteFb)
		{
			EnterLteFb();
		}
		else if (Singleton<NewTownControl>.Instance.IsInNewTown)
		{
			EnterNewTown();
		}
		else if (Singleton<DinnerPartyRoomControl>.Instance.IsInDinnerPartyRoomBuild)
		{
			// Both dinner-party building modes use move state 3.
			changeMoveState(3);
		}
		else if (Singleton<DinnerPartyMergeRoomControl>.Instance.IsInDinnerPartyMergeRoomBuild)
		{
			changeMoveState(3);
		}
		else
		{
			((UIObject)_model.Button_open).setActive(true);
			_model.dlc.setActive(false);
			_model.adv.setActive(false);
			_model.lte.setActive(false);
		}
		RefreshDlcFreeTrailState();
		_model.clearBuildingAnim.setActive(false);
		_model.changeBuildingAnim.setActive(false);
		HGameC.playerUtil.showIntersAd();
		_isWaitingMoveInnerComplete = false;
		_canClickNewTown = true;
		RefreshBattlePass();
		HGameUI.login.ClearRefreshAttrInterval();
		// Called here as well as from event 16, so a download already queued before entry still
		// gets its progress panel.
		onDelayHotfixStart();
		HGameC.playerUtil.fromInGame = false;
	}

	/// <summary>
	/// Does nothing when the resource system reports no preload data. The -1 guard keeps repeated
	/// starts from adding a second 100 ms interval.
	/// </summary>
	private void onDelayHotfixStart()
	{
		_preLoadData = GameC.resourceInfo.getPreLoadData();
		if (_preLoadData != null)
		{
			if (onHotfixIndex == -1)
			{
				onHotfixIndex = setInterval(new Action<int>(onHotfixIntervel), 100);
			}
			((UIObject)_model.hotBtn).transform.parent.gameObject.SetActive(true);
			// Draws the bar at once rather than waiting for the first interval tick.
			onHotfixIntervel(0);
			// Logs the name of each queued resource when the download starts.
			_preLoadData.loadQueue.forEach(new Action<ResourceSaveData>((ResourceSaveData resourceSaveData) =>
			{
				Ctrl.localLog("============= start download =============" + resourceSaveData.name);
			}));
		}
	}

	/// <summary>
	/// The multiply by 1f forces float division. Example: 30 loaded of 120 gives 0.25, shown as
	/// "25%", and a bar width of 0.25 × 127 = 31.75. It stops updating once _preLoadData is set to
	/// null.
	/// </summary>
	private void onHotfixIntervel(int delay)
	{
		if (_preLoadData != null)
		{
			float progress = _preLoadData.currentLoadSize * 1f / _preLoadData.needLoadSize;
			int percent = (int)(progress * 100f);
			_model.hotProgress.text.text = percent.ToString() + "%";
			Vector2 sizeDelta = ((UIObject)_model.hotSlider).transform.sizeDelta;
			sizeDelta.x = progress * 127f;
			((UIObject)_model.hotSlider).transform.sizeDelta = sizeDelta;
		}
	}

	/// <summary>
	/// Hides the panel when there is no download or the loaded size has reached the needed size. A
	/// click during a download does nothing.
	/// </summary>
	private void clickHotFixBtn()
	{
		if (_preLoadData == null)
		{
			((UIObject)_model.hotBtn).transform.parent.gameObject.SetActive(false);
			return;
		}
		if (_preLoadData.currentLoadSize == _preLoadData.needLoadSize)
		{
			((UIObject)_model.hotBtn).transform.parent.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// The event payload must be a boxed int hotfix id, or the cast throws. The bar is set to 100%
	/// and 127 wide, and _preLoadData is cleared so polling stops. The panel hides one second
	/// later.
	/// </summary>
	private void onDelayHotfixEnd(object obj)
	{
		int hotfixId = (int)obj;
		((UIObject)_model.hotProgress).text.text = "100%";
		Vector2 sizeDelta = ((UIObject)_model.hotSlider).transform.sizeDelta;
		sizeDelta.x = 127f;
		((UIObject)_model.hotSlider).transform.sizeDelta = sizeDelta;
		_preLoadData = null;
		setTimeOut(() =>
		{
			((UIObject)_model.hotBtn).transform.parent.gameObject.SetActive(false);
		}, 1000);
		// Activities, events, level text, character and DLC are refreshed because the finished
		// download may have brought in their resources.
		hme.hactivity.checkActivityAction();
		hme.funEventGroup.checkEventAction();
		RefreshLevelText();
		Singleton<CharaterControl>.Instance.onDelayHotfixEnd(hotfixId, new Action(ChangeCharacter));
		Singleton<DlcControl>.Instance.onDelayHotfixEnd(hotfixId);
		// When the view is null, the ?. yields a null int?, the comparison is false and no refresh
		// runs.
		if (hotfixId == _battlePassProGameOuterView?.GetBundleHotfixInfoID())
		{
			_battlePassProGameOuterView.RefreshBattlePass();
		}
	}

	/// <summary>
	/// Forces isShow to false when the global snow flag is off, when the saved outer-effect switch
	/// is set, or while in personal adventure.
	/// </summary>
	public void ShowSnow(bool isShow)
	{
		if (!GGlobal.isShowSnowEffect)
		{
			isShow = false;
		}
		if (HGameC.playerSave.getBool(TriPeaks.Global.ConstData.gameOuterEffectSwitch))
		{
			isShow = false;
		}
		if (Singleton<PersonalAdventureControl>.Instance.IsInPersonalAdventure)
		{
			isShow = false;
		}
	}

	public void refreshBuffIcon()
	{
		refreshBuffDiscount();
	}

	/// <summary>
	/// Sets a slot's tap tip by buff kind. Discount buffs of types 3, 2 and 1 are created with null
	/// data, so their slots get no click at all.
	/// </summary>
	private void initBuffBtnClick(UIElement_buffItem element, BuffBase bdBase)
	{
		if (bdBase is BuffDiscount)
		{
			BuffDiscount bd = (BuffDiscount)(object)bdBase;
			if (((BuffBase)bd).buffData == null)
			{
				element.button.click = null;
				return;
			}
			GBuffDiscountConfigConfig buffDiscountConfigConfig = GBuffDiscountConfigConfig.getG(((BuffBase)bd).buffData.buffType);
			element.button.click = () =>
			{
				// discount is stored in thousandths of the price paid. Example: 800 gives 0.8,
				// then 80, so the tip shows 100 − 80 = 20 off.
				HGameUI.getTips().showText(string.Format(buffDiscountConfigConfig.clickTips, new object[1] { 100 - (int)((decimal)(((double)((BuffBase)bd).buffData.discount * 1.0) / 1000.0) * 100m) }), default(Vector3), 1200);
			};
		}
		else
		{
			BuffItem bi = (BuffItem)(object)bdBase;
			GBuffDiscountConfigConfig buffDiscountConfig = GBuffDiscountConfigConfig.getG(bi.itemID);
			// Item buffs that have a discount config show a remaining-time tip. Others show only
			// the item name.
			if (buffDiscountConfig != null)
			{
				element.button.click = () =>
				{
					// The remaining time is computed at tap time, so it stays current. Once
					// expired it is an empty string in the message.
					long now = DateControl.getTimeMillis();
					long deltaTime = bi.endTime - now;
					string result = string.Empty;
					if (deltaTime > 0)
					{
						result = TimeUtils.getDayOrTimeStringByMillis2(deltaTime, false, true);
					}
					string msg = BaseC.logic.replaceText(21, buffDiscountConfig.clickTips, new object[1] { result });
					HGameUI.getTips().showText(msg, default(Vector3), 1200);
				};
				return;
			}
			GItemConfig itemConfig = GItemConfig.getG(bi.itemID);
			element.button.click = () =>
			{
				HGameUI.getTips().showText(((ItemConfig)itemConfig).name, default(Vector3), 1200);
			};
		}
	}

	/// <summary>
	/// Rebuilds the buff list from scratch on each call. It adds double clover and double gold when
	/// the current map level config allows them, and no-ad while now is before the ad-block end. It
	/// adds purchased discounts that still have uses or have not yet expired, and item buffs whose
	/// end time is still ahead.
	/// </summary>
	private void refreshBuffDiscount()
	{
		_buffList.clear();
		// Uses the gameLevel field, so the double buffs shown depend on the level last stored
		// there.
		int mapLevel = hme.hrole.getRealMapLevelLevel(gameLevel);
		GMapLevelConfig gMapLevelConfig = GMapLevelConfig.getG(hme.hrole.getNewAbnTestType(), mapLevel);
		if (hme.hrole.haveDoubleClover(gMapLevelConfig))
		{
			_buffList.add((BuffBase)BuffDiscount.create(3, null));
		}
		if (hme.hrole.haveDoubleGold(gMapLevelConfig))
		{
			_buffList.add((BuffBase)BuffDiscount.create(2, null));
		}
		long adBlockEndTime = hme.advertise.AdBlockTime(false);
		long timeMillis = DateControl.getTimeMillis();
		if (timeMillis < adBlockEndTime)
		{
			_buffList.add((BuffBase)BuffDiscount.create(1, null));
		}
		hme.hrole.getHPartData().buffDiscountMap.forEachValue(new Action<SList<BuffDiscountOneData>>((SList<BuffDiscountOneData> v) =>
		{
			for (int i = 0; i < v.Count; i++)
			{
				BuffDiscountOneData buffDiscountOneData = v.get(i);
				// A count-based discount needs lastTimes > 0. A time-limited one needs endTime
				// after now. Anything else is dropped.
				if (!buffDiscountOneData.isLimitTime && buffDiscountOneData.lastTimes > 0)
				{
					_buffList.add((BuffBase)BuffDiscount.create(4, buffDiscountOneData));
				}
				else if (buffDiscountOneData.isLimitTime && buffDiscountOneData.endTime > timeMillis)
				{
					_buffList.add((BuffBase)BuffDiscount.create(4, buffDiscountOneData));
				}
			}
		}));
		hme.hrole.getHPartData().itemBuffDic.forEach(new Action<int, long>((int k, long v) =>
		{
			// Item buffs are checked against the player's clock, while ad-block and discount
			// expiry use DateControl.
			if (v > ((Player)me).getTimeMillis())
			{
				_buffList.add((BuffBase)BuffItem.create(k, v));
			}
		}));
		// Item buffs sort by end time, soonest first. Discounts sort by type ascending, and type-4
		// discounts then by getTime. A mixed item/discount pair, and two items with equal end
		// times, both compare as 1.
		_buffList.sort(new Comparison<BuffBase>((BuffBase v1, BuffBase v2) =>
		{
			int result = 1;
			if (v1 is BuffItem && v2 is BuffItem)
			{
				BuffItem buffItem = (BuffItem)(object)v1;
				BuffItem buffItem2 = (BuffItem)(object)v2;
				result = ((buffItem.endTime > buffItem2.endTime) ? 1 : ((buffItem.endTime < buffItem2.endTime) ? (-1) : 1));
			}
			else if (v1 is BuffDiscount && v2 is BuffDiscount)
			{
				BuffDiscount buffDiscount = (BuffDiscount)(object)v1;
				BuffDiscount buffDiscount2 = (BuffDiscount)(object)v2;
				result = buffDiscount.type - buffDiscount2.type;
				if (result == 0 && buffDiscount.type == 4)
				{
					if (((BuffBase)buffDiscount).buffData.getTime > ((BuffBase)buffDiscount2).buffData.getTime)
					{
						result = 1;
					}
					else if (((BuffBase)buffDiscount).buffData.getTime < ((BuffBase)buffDiscount2).buffData.getTime)
					{
						result = -1;
					}
				}
			}
			return result;
		}));
		// Slots are the children of node h1 followed by those of h2. Each group's children must be
		// named item0, item1 and so on, or Find returns null and .gameObject throws.
		int childCount = ((Component)((Transform)_model.Node_drawers_nodeGroup.transform).Find("h1")).transform.childCount;
		int childCount2 = ((Component)((Transform)_model.Node_drawers_nodeGroup.transform).Find("h2")).transform.childCount;
		int slotIndex = 0;
		// Example: with 4 children under h1 and 3 under h2, slots 0–3 map to h1 item0–item3, and
		// slot 5 maps to h2 item1 (5 − 4). Slot n shows _buffList entry n, and slots past the list
		// end are hidden.
		while (slotIndex < childCount + childCount2)
		{
			// A new wrapper is bound to the existing GameObject for each slot on each refresh.
			UIElement_buffItem uIElement_buffItem = new UIElement_buffItem();
			if (slotIndex < childCount)
			{
				GameObject itemObject = ((Component)((Transform)_model.Node_drawers_nodeGroup.transform).Find("h1").Find("item" + slotIndex)).gameObject;
				((UIObject)uIElement_buffItem).init(itemObject);
			}
			else
			{
				Transform h2Node = ((Transform)_model.Node_drawers_nodeGroup.transform).Find("h2");
				int h2Index = slotIndex - childCount;
				GameObject itemObject = ((Component)h2Node.Find("item" + h2Index)).gameObject;
				((UIObject)uIElement_buffItem).init(itemObject);
			}
			if (slotIndex < _buffList.length())
			{
				((UIObject)uIElement_buffItem).gameObject.SetActive(true);
				BuffBase buffBase = _buffList.get(slotIndex);
				int offPercent = 0;
				bool showRed = false;
				bool showInfinite = false;
				string iconPath = "";
				// −1 means no sale badge. Only a type-4 discount whose buffType is not 1 sets a
				// real value.
				decimal paidShare = -1m;
				long remainingMillis = 0L;
				int buffCount = 0;
				if (buffBase is BuffDiscount)
				{
					BuffDiscount buffDiscount = (BuffDiscount)(object)buffBase;
					switch (buffDiscount.type)
					{
					case 3:
						iconPath = ItemConfig.get(GGlobal.itemDoubleClover).icon;
						// The double buffs show a remaining count, never a time, because
						// remainingMillis stays 0 for them.
						buffCount = hme.hrole.getCurrencyBuffCount(10);
						break;
					case 2:
						iconPath = ItemConfig.get(GGlobal.itemDoubleGold).icon;
						buffCount = hme.hrole.getCurrencyBuffCount(1);
						break;
					case 1:
						remainingMillis = adBlockEndTime - timeMillis;
						iconPath = "uiTexture/gameOuter/main_ui_icon_noad.png";
						break;
					case 4:
						iconPath = GBuffDiscountConfigConfig.getG(((BuffBase)buffDiscount).buffData.buffType).icon;
						// buffCount takes lastTimes. When that is not positive, the slot shows the
						// time left until endTime instead.
						if ((buffCount = ((BuffBase)buffDiscount).buffData.lastTimes) <= 0)
						{
							remainingMillis = ((BuffBase)buffDiscount).buffData.endTime - timeMillis;
						}
						// buffType 1 shows the infinite mark and no sale percentage.
						if (((BuffBase)buffDiscount).buffData.buffType == 1)
						{
							showInfinite = true;
						}
						else
						{
							paidShare = (decimal)(((double)((BuffBase)buffDiscount).buffData.discount * 1.0) / 1000.0);
						}
						break;
					}
				}
				else
				{
					BuffItem buffItem = (BuffItem)(object)buffBase;
					GBuffDiscountConfigConfig g = GBuffDiscountConfigConfig.getG(buffItem.itemID);
					if (g != null)
					{
						iconPath = g.icon;
					}
					else
					{
						iconPath = ItemConfig.get(buffItem.itemID).icon;
					}
					remainingMillis = buffItem.endTime - ((Player)me).getTimeMillis();
				}
				initBuffBtnClick(uIElement_buffItem, buffBase);
				((UIObject)uIElement_buffItem.sale).setActive(paidShare != -1m);
				if (paidShare != -1m)
				{
					UIText text_sale = uIElement_buffItem.Text_sale;
					// paidShare is the share still paid. Example: 0.75 gives 75, so the badge
					// reads 25.
					offPercent = 100 - (int)(paidShare * 100m);
					text_sale.setString(offPercent.ToString() ?? "");
				}
				((Component)((UIObject)uIElement_buffItem.button).transform).GetComponent<ImageLoader>().load(iconPath);
				((UIObject)uIElement_buffItem.infinite).setActive(showInfinite);
				((UIObject)uIElement_buffItem.Image_red).setActive(showRed);
				// A positive remaining time shows the clock widgets. Otherwise the count widgets
				// show buffCount.
				if (remainingMillis > 0)
				{
					((UIObject)uIElement_buffItem.time_image).setActive(true);
					((UIObject)uIElement_buffItem.time_text).setActive(true);
					((UIObject)uIElement_buffItem.times_image).setActive(false);
					((UIObject)uIElement_buffItem.times_text).setActive(false);
					uIElement_buffItem.time_text.setString(TimeUtils.getDayOrTimeStringByMillis2(remainingMillis, false, true));
				}
				else
				{
					((UIObject)uIElement_buffItem.time_image).setActive(false);
					((UIObject)uIElement_buffItem.time_text).setActive(false);
					((UIObject)uIElement_buffItem.times_image).setActive(true);
					((UIObject)uIElement_buffItem.times_text).setActive(true);
					uIElement_buffItem.times_text.setString(buffCount.ToString() ?? "");
				}
			}
			else
			{
				((UIObject)uIElement_buffItem).gameObject.SetActive(false);
			}
			slotIndex++;
		}
		// clearBuffTick runs before a new interval id is stored, and a tick starts only when at
		// least one buff is listed.
		clearBuffTick();
		if (_buffList.length() > 0)
		{
			_buffTickIndex = setInterval(new Action<int>(buffTimeTick), 1000);
		}
	}

	private void onRefreshBuffDiscount(object args)
	{
		refreshBuffDiscount();
	}

	/// <summary>
	/// Clears the pending stay timeout only when a positive id is stored, then marks it as none.
	/// </summary>
	private void ClearGameOuterStayTimeOut()
	{
		if (_gameOuterStayTimeOut > 0)
		{
			clearTimeOut(_gameOuterStayTimeOut);
			_gameOuterStayTimeOut = -1;
		}
	}

	private void ClearAdventureStayTimeOut()
	{
		if (_adventureStayTimeOut > 0)
		{
			clearTimeOut(_adventureStayTimeOut);
			_adventureStayTimeOut = -1;
		}
	}

	/// <summary>
	/// The model is stored in _model as it is returned, so getModel and init use the same instance
	/// the base class was given.
	/// </summary>
	protected override UIModel createModel()
	{
		return _model = new UIModel_gameOuterUI();
	}
}
