/*
 * Runs a slot-machine activity screen. The player spends ticket currency at a chosen bet to spin
 * three reels, and each spin adds points toward a vertical progress bar of milestone gift chests
 * and a subsection rank list. OnClickSpin checks the ticket balance, locks touch and sends the
 * bet. OnReceiveSpin picks the target rows, and ShowSpinResult starts the three Wheel instances
 * one after another; their per-frame callbacks count _spinScrollingCount down until ScrollFinish
 * runs once. ScrollFinish flies the reward and score icons, and FlyScore's closing timeout
 * restores touch and the idle animation. onEnter rebuilds this state on every open, and onExit
 * clears timers, tweens and gift elements.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DG.Tweening;
using FenvoVan;
using FenvoVan.Config.Activity;
using FenvoVan.Config.Base;
using FenvoVan.Config.Bpx;
using FenvoVan.Config.Rank;
using FenvoVan.Config.Spx;
using FenvoVan.Config.Spx.Game;
using FenvoVan.Config.Spx.Player;
using FenvoVan.ConfigHub.Api;
using FenvoVan.ConfigHub.Spx.Game;
using FenvoVan.Config.Dan;
using GamePlus.utils;
using ShineEngine;
using Spine;
using EngineCore;
using EngineCore.Tools;
using Tripeaks;
using Tripeaks.Card;
using Tripeaks.CommonInterface.ScriptableObject;
using Tripeaks.Framework.Utility;
using UnityEngine;
using UnityEngine.UI;
using Random = System.Random;
using Spine.Unity;
using TriPeaks.Global;

/// <summary>
/// init wires buttons, the rank manager and player-event listeners, while onEnter and onExit do the
/// setup and teardown for each open and close.
/// </summary>
public class HSlotUI:HGameUIBase
{
	/// <summary> 壳子模组 </summary>
	private UIModel_slotUI _model;



	/// <summary> 当前活动id </summary>
	private const int ActivityId = 46;
	/// <summary> 通行证令牌id </summary>
	private const int TicketId = 22;

	/// <summary> 活动配置 </summary>
	private GActivityConfig _activityConfig;
	/// <summary> 当次行为来源分数 </summary>
	private long _sourceScore;
	
	/// <summary>
	/// Cached player; ticket, points and join state are read from it live rather than stored here.
	/// </summary>
	private readonly HPlayer hme = HGameC.player;
	/// <summary>
	/// Debounce for the spin button: OnClickSpin ignores taps until 1000 ms after the last reStart.
	/// </summary>
	private readonly TimePassData _passData = TimePassData.createForOver(1000);
	/// <summary> 时间是否已经结束 </summary>
	private bool _isActivityTimesUp = false;
	/// <summary>
	/// Set when the reels start in ShowSpinResult and cleared in FlyScore's closing timeout;
	/// onEnter resets it.
	/// </summary>
	private bool _isSpinExecuting = false;

	/// <summary>
	/// ShowItem uses the smaller size for rows whose role has portraitID 0, and curPlayerSize for
	/// the player's own row.
	/// </summary>
	public Vector2 avatarSize = new Vector2(252, 252);
	public Vector2 avatarFbSize = new Vector2(176, 176);
	private Vector2 curPlayerSize;
	private Vector3 _ButtonJoinActivityScale;
	private Vector3 _ButtonDiceScale;

	#region ButtonMain

	/// <summary>
	/// Components are written on a 0–255 scale and divided by 255 to reach Unity's 0–1 colour
	/// range.
	/// </summary>
	private readonly Color NORMAL_BET_COLOR = new Color(84, 173, 141, 255) / 255;
	private readonly Color PRESS_BET_COLOR = new Color(190, 21, 76, 255) / 255;
	const string NORMAL_BUTTON_PATH = "uiTexture/common/common_effect_bth_spin.png";
	const string PRESS_BUTTON_PATH = "activityRes/slotRes/slot/bth_spin_02.png";
	const string PRESS_BET_PATH = "activityRes/slotRes/slot/bth_bet_02.png";
	/// <summary>
	/// Bet multipliers in cycle order; _betsText must keep the same length and order so BetText
	/// stays in step with Bet.
	/// </summary>
	private readonly int[] _bets = {1, 2, 3, 5, 10};
	private int _betIndex;
	private int Bet => _bets[_betIndex];
	private string[] _betsText = {GTextEnum.Bet_tip_1,GTextEnum.Bet_tip_2,GTextEnum.Bet_tip_3,GTextEnum.Bet_tip_5,GTextEnum.Bet_tip_10};
	private string BetText => _betsText[_betIndex];
	private StringBuilder _textBetSB = new StringBuilder();
	/// <summary>
	/// Reels still moving: each StartScroll adds one and each reel stop subtracts one, so
	/// ScrollFinish fires when it returns to zero.
	/// </summary>
	private int _spinScrollingCount = 0;
	/// <summary>
	/// Last shown ticket balance; OnReceiveSpin subtracts the spin cost from this copy instead of
	/// re-reading currency.
	/// </summary>
	private long _currentTicket = 0;

	
	/// <summary>
	/// Wheel: 转盘
	/// </summary>

	private const float WHEEL_ITEM_HEIGHT = 250f;
	/// <summary>
	/// Each row is WHEEL_ITEM_HEIGHT tall, and GetItemPosition adds WHEEL_OFFSET, so item index 2
	/// sits at scroll position -200.
	/// </summary>
	private const float WHEEL_OFFSET = 50f;

	/// <summary>
	/// Speeds are negative, so Position grows while spinning. SpeedUp ends once |speed| passes
	/// 5000, about 0.1 s at -50000. Uniform then lasts SPIN_TIME, and SpeedDown adds
	/// SPIN_SPEED_DOWN_TURN full extra turns before settling.
	/// </summary>
	private const float SPIN_MAX_SPEED = -5000;
	private const float SPIN_ACCELERATION = -50000;
	private const float SPIN_ACCELERATION_DELTA = 300f;
	private const int SPIN_SPEED_DOWN_TURN = 1;
	private const float SPIN_TIME = 0.1f;
	
	/// <summary>
	/// Created in RushWheel; all three share one padded item list.
	/// </summary>
	private Wheel _left = null;
	private Wheel _middle = null;
	private Wheel _right = null;

	const bool IS_SHOW_BLUR = true;
	/// <summary>
	/// Shader property ids for the blur offsets that Wheel.Update scales with reel speed.
	/// </summary>
	private static readonly int BlurOffsetX = Shader.PropertyToID("_BlurOffsetX");
	private static readonly int BlurOffsetY = Shader.PropertyToID("_BlurOffsetY");
	const string LEFT_MATERIAL = "mat/SlotLeftBlur.mat";
	const string MIDDLE_MATERIAL = "mat/SlotMiddleBlur.mat";
	const string RIGHT_MATERIAL = "mat/SlotRightBlur.mat";
	/// <summary>
	/// Reward of the spin in progress; null means no win, so ScrollFinish flies only score.
	/// </summary>
	private ItemData _showingReward = null;
	// 特效
	SkeletonGraphic spinAnim;

	/// <summary>
	/// Ten score icons leave FLY_SCORE_INTERVAL apart, and each takes FLY_SCORE_TIME, so the last
	/// lands about 9*0.03+0.8 = 1.07 s after the first.
	/// </summary>
	private const float FLY_REWARD_TIME = 1f;
	private const float FLY_SCORE_INTERVAL = 0.03f;
	private const float FLY_SCORE_TIME = 0.8f;
	private const int FLY_SCORE_MAX_COUNT = 10;

	private ActivityAdTicketManager _adTicketManager;

	private SubsectionRank.ISubsectionRankManager<UIElement_commonRankItem> _subsectionRankManager;

	/// <summary>
	/// Set in init; keys the slot, rank, level-grade, shop and drop config lookups.
	/// </summary>
	private int funID;
	private GActivityTiggerSlotsConfig tiggerSlotsConfig;

	/// <summary>
	/// 自己显示的分数
	/// </summary>
	long _selfShowScore = -1;
	#endregion
	#region 活动相关（进度条、累分奖励）
	//礼物显示动画配置
	private const int ShowGiftEffect = 200;
	/// <summary>
	/// Times in ms. Chest i fades in uiOpenCloseAnimationTime + ShowGiftEffect + i*ShowGiftInterval
	/// after the chests are built; ShowGiftDelay offsets the first chest's tail effect and the
	/// timer move in onActivityEnd.
	/// </summary>
	private const int ShowGiftDelay = 100;
	private const int ShowGiftInterval = 150;
	private const int ShowGiftFadeTime = 150;
	/// <summary> 活动时间 </summary>
	private long _currentTime;
	/// <summary>
	/// setInterval handle for the countdown; -1 when none is running.
	/// </summary>
	int _timeIndex;
	/// <summary>
	/// _curSlotValue is the spin cost currently shown, as a float so it can be tweened;
	/// _endSlotValue is the value that tween heads for.
	/// </summary>
	private float _curSlotValue = 0f;
	private int _endSlotValue = 0;
	Tweener _slotTweener;
	Tweener _textBetweener;
	/// <summary>
	/// Filled when the chests are first built in RefreshIntegral and handed to the join-activity
	/// display.
	/// </summary>
	List<Vector3> _giftPos = null;
	List<string> _giftIcon = null;
	List<int> _rewardIds = null;
	private SList<GiftItemData> _giftItemDatas = new SList<GiftItemData>();
	#endregion

	protected override ShineEngine.UIModel createModel()
	{
		return _model=new UIModel_slotUI();
	}
	/// <summary>
	/// One-time wiring. The listener ids map as follows: 60 refreshes the rank page, 616 marks a
	/// chest as received, and 558 refreshes currency after an item popup closes.
	/// </summary>
	protected override void init()
	{
		base.init();
		funID = 258;
		tiggerSlotsConfig = GActivityTiggerSlotsConfig.getG(funID);
		//关闭按钮
		_model.Button_close.click = () =>
		{
			GamePlusLog.Instance.GpLogActivityRejectClick(ActivityId, funID);
			hide();
		};
		//帮助按钮
		_model.Button_help.click = () =>
		{
			HGameUI.activityImageHelp.ShowTips(GTextEnum.Slot_help_title, "", ActivityId, true);
		};
		//黄金商店按钮
		_model.Button_shop.click = () =>
		{
			// Shop fallback order: the activity's own shop, then the general shop if funID is
			// listed, otherwise the main level.
			if (HActivityShopUI.HasActivityShop(funID))
			{
				HActivityShopUI.ClickShopButton(funID, () => { OnRefreshCurrency(TicketId); });
			}
			else if (GGlobal.openShopFunctionId.Contains(funID))
			{
				HGameUI.shop.Open();
			}
			else
			{
				hme.hrole.enterMainLevel(null);
			}
		};
		//金币按钮
		_model.Button_gold.click = () =>
		{
			HGameUI.shop.Open();
		};
		_adTicketManager = new ActivityAdTicketManager(21, _model.Button_adTicket);
		_adTicketManager.Init();

		// Editor scales are kept so RefreshJoinActivity and PlayJoinActivityAnim can restore them
		// after scale tweens.
		_ButtonJoinActivityScale = _model.Button_joinActivity.transform.localScale;
		_ButtonDiceScale = _model.Button_dice.transform.localScale;

		_model.Button_Bet1.click = ()=> { OnClickBet(); };
		_model.Button_dice.closeVibration();
		_model.Button_dice.click = OnClickSpin;
		_model.Button_joinActivity.click = OnClickJoinActivity;

		SubsectionRank.SubsectionRankUtil util;
		// 兼容1.3.5
		if (GSubsectionRankConfig.getG(funID).needDanGrading)
		{
			util = new SubsectionRank.LevelRankUtil();
		}
		else
		{
			util = new SubsectionRank.CommonRankUtil();
		}

		// Finds this funID's manager type in the global table; a missing entry gives 0 and falls
		// to the default manager.
		int rankMaName = (int)GGlobal.subsectionRankManagerType.Where(funType => funType.key == funID).Select(funType => funType.value).FirstOrDefault();
		switch (rankMaName)
		{
			case 1:
				_subsectionRankManager = new SubsectionRank.SubsectionRankNoScrollManager<UIElement_commonRankItem>(util, funID);
				break;
			case 2:
				_subsectionRankManager =new SubsectionRank.SubsectionRankNoAnimManager<UIElement_commonRankItem>(util, funID);
				break;
			default:
				_subsectionRankManager = new SubsectionRank.SubsectionRankManager<UIElement_commonRankItem>(util, funID);
				break;
		}
		_subsectionRankManager.SetShowItemCallback(ShowItem);
		registPlayerEventListener(60, _subsectionRankManager.OnFuncRefreshSubsectionPageShow);

		_model.Button_level.click = () =>
		{
			HGameUI.activityImageHelp4.ShowTips(GTextEnum.LevelRank_helpTitle, GTextEnum.LevelRank_helpContent, ActivityId, true);
		};
		
		registPlayerEventListener(616, OnSlotReceiveReward);
		registPlayerEventListener(558, OnAwesomeItemClose);

		_model.btnActivityShop.btnActivityShop.click = () =>
		{
			HActivityShopUI.ClickShopButton(funID, () => { OnRefreshCurrency(TicketId); });
		};
	}

	/// <summary>
	/// Swaps the playing UI for the ended panel and shows the over text in the timer label.
	/// </summary>
	protected override void onActivityEnd()
	{
		_model.Effect_score_keep.setActive(false);
		_model.IntegralRoot.setActive(false);
		_model.activityEndRoot.setActive(true);
		_model.Button_adTicket.setActive(false);
		_model.Text_time.setText(GTextEnum.Text_over);
		_model.txtActivityEnd.setText(GTextEnum.Rank_over_desc);
		//活动结束倒计时文本显示0后才把倒计时下移
		setTimeOut(() =>
		{
			// The move waits for the open animation plus ShowGiftDelay, so the zeroed countdown
			// stays visible in place first.
			_model.timeRoot.transform.SetParent(_model.activityRoot.parent.transform);
		}, GGlobal.uiOpenCloseAnimationTime + ShowGiftDelay);
	}
	
	private void onActivityPlaying()
	{
		_model.IntegralRoot.setActive(true);
		
		_model.activityRoot.gameObject.SetActive(true);
		_model.activityEndRoot.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Per-open setup. The loading cover is shown at once and faded out at the end, so the rebuild
	/// below happens behind it.
	/// </summary>
	protected override void onEnter()
	{
		base.onEnter();
		_model.Image_loading.rawImage.color = new Color(1, 1, 1, 1);
		_model.Image_loading.setActive(true);
		_model.Effect_score.setActive(false);
		// When offline, the screen closes before any spin or bet state is reset.
		if (!hme.hsystem.checkOnline())
		{
			hide();
			return;
		}
		_spinScrollingCount = 0;
		_isSpinExecuting = false;
		_isActivityTimesUp = false;
		
		RefreshIntegral();

		// 设置全屏
		var baseWidth = TriPeaks.Global.ConstData.BASE_WIDTH;
		var baseHeight = TriPeaks.Global.ConstData.BASE_HEIGHT;
		var scale = baseWidth / baseHeight;
		int realWidth = ShineEngine.BaseSetting.Real_Width;
		int realHeight = ShineEngine.BaseSetting.Real_Height;
		// Cover fit. If the screen is relatively wider than the base aspect, width fills and
		// height becomes width/scale; otherwise height fills. One axis overflows, and the screen
		// is always covered.
		if (1f * realWidth / realHeight >= scale)
		{
			_model.Image_bg.transform.sizeDelta = new Vector2(realWidth, realWidth / scale);
			_model.Image_loading.transform.sizeDelta = new Vector2(realWidth, realWidth / scale);
		}
		else
		{
			_model.Image_bg.transform.sizeDelta = new Vector2(realHeight * scale, realHeight);
			_model.Image_loading.transform.sizeDelta = new Vector2(realHeight * scale, realHeight);
		}
		
		_betsText = new[]
		{
			GTextEnum.Bet_tip_1, GTextEnum.Bet_tip_2, GTextEnum.Bet_tip_3, GTextEnum.Bet_tip_5, GTextEnum.Bet_tip_10
		};

		HActivityShopUI.CheckShopButton(funID, _model.btnActivityShop, true);
		bool hasActivityShop = HActivityShopUI.HasActivityShop(funID);
		_model.commonResourceColumnItem2.Image_add.setActive(hasActivityShop);
		_model.commonResourceColumnItem2.Text_num.transform.localPosition = new Vector3(hasActivityShop ? 0 : 13, _model.commonResourceColumnItem2.Text_num.transform.localPosition.y);
			
		_activityConfig = GActivityConfig.getG(ActivityId);

		// 重置拉霸特效
		spinAnim = _model.spin_spine.transform.GetComponent<SkeletonGraphic>();
		spinAnim.timeScale = 1;
		spinAnim.AnimationState.ClearTrack(0);
		spinAnim.AnimationState.SetAnimation(0, "idle", true);
		
		// Currency labels come first. RushSpin's FindPerfectBet then reads the current balance,
		// and RushWheel builds fresh reels.
		OnRefreshCurrency(1);
		OnRefreshCurrency(TicketId);
		RushSpin();
		RushWheel();

		_model.coin_effect.setActive(false);
		//活动结束倒计时设置到小rank页面
		_model.timeRoot.transform.SetParent(_model.bottom2.transform);
		// The ad manager and join state are refreshed before InitTime, which may switch straight
		// to the ended panel.
		_adTicketManager.OnEnter();
		RefreshJoinActivity();
		// 活动倒计时
		InitTime();
		//自己的信息
		bool isFb = "facebook".Equals(me.role.getPartData().platform);
		curPlayerSize = isFb ? avatarFbSize : avatarSize;
		
		_selfShowScore = -1;
		GSubsectionRankConfig rankConfig = GSubsectionRankConfig.getG(funID);
		_subsectionRankManager.InitUi(_model.rank.rank_sScrollView, _model.rank.self, _model.rank.Text_rank);
		_subsectionRankManager.OnEnter(false, rankConfig.needDanGrading, true, 300, GGlobal.uiOpenCloseAnimationTime);
		_model.Image_levelBg.setActive(false);
		_model.Button_level.setActive(false);
		if (rankConfig.needDanGrading)
		{
			LoadLevelReward(hme.hfunc.getCurDanGrading(funID));
		}
		
		_model.LevelRankUpHint.setActive(false);
		//第一次打开显示引导
		if (hme.hactivity.CheckIsFirstOpen(ActivityId))
		{
			HGameC.tutorial.ShowDialog(700, true, () =>
			{
				HGameC.tutorial.func_ShowOrHideUIByName("");
				if (rankConfig.needDanGrading)
				{
					ShowLevelRankUp(hme.hfunc.getCurDanGrading(funID), hme.hfunc.getLastDanGrading(funID));
				}
				if (!_activityConfig.needJoin)
				{
					OnClickJoinActivity();
				}
			});
		}
		hme.hactivity.SetIsFirstOpen(ActivityId);
		// Fades the loading cover over 0.5 s, then deactivates it so it no longer blocks input.
		_model.Image_loading.rawImage
			.DOFade(0, 0.5f)
			.SetEase(Ease.InOutSine)
			.onComplete = () =>
			{
				_model.Image_loading.gameObject.SetActive(false);
			};
		GMainC.audio.playSoundByID(113, true);
	}

	/// <summary>
	/// Teardown: the countdown, the rank and ad managers, bet tweens, chest objects and join lists,
	/// plus restoring the main background sound.
	/// </summary>
	protected override void onExit()
	{
		base.onExit();
		ClearTime();
		_subsectionRankManager.OnExit();
		_adTicketManager.OnExit();
		// 播放背景音乐
		GMainC.audio.playSoundByID(1, true);
		CheckSpinBetAni();
		DestroyGifts();
		ClearJoinActive();
	}

	/// <summary>
	/// Without a config the timer is left as is. When the player can no longer join, or the end
	/// time has passed, the screen goes straight to the ended state.
	/// </summary>
	private void InitTime()
	{
		GActivityConfig config = GActivityConfig.getG(ActivityId);
		if (config == null)
		{
			return;
		}
		
		if (!hme.hactivity.checkCanJoinActivityForG(ActivityId))
		{
			_isActivityTimesUp = true;
			onActivityEnd();
			return;
		}
		// Remaining ms until the config's next end time, from the player's clock.
		long nextTime = config.endTimeT.getNextTime();
		_currentTime = nextTime - HGameC.player.getTimeMillis();
		if (_currentTime <= 0)
		{
			_isActivityTimesUp = true;
			onActivityEnd();
			return;
		}
		
		onActivityPlaying();

		// Clears any earlier interval so reopening does not stack countdowns.
		ClearTime();

		var timeStr = TimeUtils.getDayOrTimeStringByMillis2(_currentTime);
		_model.Text_time.setString(timeStr);
		//倒计时，间隔为1s
		_timeIndex = setInterval((time) =>
		{
			_currentTime = _currentTime - 1000;
			if (_currentTime <= 0)
			{
				_currentTime = 0;
				ClearTime();
				_isActivityTimesUp = true;
				onActivityEnd();
				return;
			}
			var leftTimeStr = TimeUtils.getDayOrTimeStringByMillis2(_currentTime);
			_model.Text_time.setString(leftTimeStr);
		}, 1000);
	}

	/// <summary>
	/// Only positive handles are cleared; the field is always left at -1.
	/// </summary>
	private void ClearTime()
	{
		if (_timeIndex > 0)
		{
			clearInterval(_timeIndex);
		}

		_timeIndex = -1;
	}

	/// <summary>
	/// Builds a Vector2 within ±deltaX and ±deltaY; converted to Vector3, its z is 0.
	/// </summary>
	private Vector3 RandomPosition(float deltaX, float deltaY)
	{
		return new Vector2(MathUtils.randomRangeF(-deltaX, deltaX), MathUtils.randomRangeF(-deltaY, deltaY));
	}

	/// <summary>
	/// 货币变化
	/// </summary>
	private void OnRefreshCurrency(object args)
	{
		switch ((int)args)
		{
			case 1:
				_model.Text_gold.setString(NumberUtil.SimplifyNumberLength(me.role.getCurrency(1)));
				break;
			case TicketId:
				SetTicketText(me.role.getCurrency(TicketId));
				// 检查是否有红点
				_model.commonResourceColumnItem2.Image_red.setActive(HActivityShopUI.CheckRedPoint(funID));
				break;
		}
	}

	/// <summary>
	/// The cost colour compares live currency, not the passed value, with base token × Bet.
	/// </summary>
	private void SetTicketText(long ticket)
	{
		_currentTicket = ticket;
		//客户端显示的通行证余额
		_model.Text_ticket.setString(ticket.SimplifyNumberLength(3));
		_model.Text_dice_ticket.text.color =
			me.role.getCurrency(TicketId) < tiggerSlotsConfig.tiggerSlotBaseToken * Bet ? Color.red : Color.white;
	}

	/// <summary>
	/// 切换到宝箱活动（拉霸活动的ui入口）
	/// </summary>
	private void TransferTicket()
	{
		hide();
	}

	/// <summary>
	/// Valid indices are taken as given; the default -1 steps to the next bet and wraps, e.g. index
	/// 4 (x10) goes back to 0 (x1).
	/// </summary>
	private void OnClickBet(int bet = -1)
	{
		if (bet >= 0 && bet < _bets.Length)
		{
			_betIndex = bet;
		}
		else
		{
			_betIndex++;
			if (_betIndex >= _bets.Length)
			{
				_betIndex = 0;
			}
		}

		RushSpin(true);
	}

	/// <summary>
	/// Touch is disabled here and is re-enabled in FlyScore's closing timeout.
	/// </summary>
	private void OnClickSpin()
	{
		//防止连点
		if (!_passData.isOver())
		{
			return;
		}
		_passData.reStart();
		// Cost is tiggerSlotBaseToken × Bet; when short, the general shop opens if funID is
		// listed, otherwise CurrencyTip chooses a route.
		if (hme.role.getCurrency(TicketId) < tiggerSlotsConfig.tiggerSlotBaseToken * Bet) 
		{
			// 如果配了商城需要提示到商城
			if (GGlobal.openShopFunctionId.Contains(funID))
			{
				HGameUI.shop.Open();
			}
			else
			{
				CurrencyTip();
			}
			return;
		}

		if (!hme.hsystem.checkOnline())
		{
			return;
		}

		// The button shows its pressed image until FlyScore restores the normal one.
		_model.Button_dice.gameObject.GetComponent<ShineEngine.ImageLoader>().load(PRESS_BUTTON_PATH);
		GGameC.touch.SetBuildingAndUITouchEnable(false);
		VibrationControl.play(VibrationType.Medium);

		hme.tiggerSlots.StartSpin(Bet);
	}

	/// <summary>
	/// With isAni false the bet may drop to an affordable one and the cost label jumps; with isAni
	/// true the bet stays, a bet-sized sound plays and the label tweens.
	/// </summary>
	private void RushSpin(bool isAni = false)
	{
		if (!isAni)
		{
			// 每次吐分都看看好不够Bet，要是不够往下调一档
			_betIndex = FindPerfectBet(_betIndex);
		}
		_model.Button_dice.gameObject.GetComponent<ShineEngine.ImageLoader>().load(NORMAL_BUTTON_PATH);
		_model.Text_Bet1.setString($"X{Bet}\nBet");
		_model.Text_bet.setString(BetText);
		if (isAni)
		{
			switch (Bet)
			{
				case 1:
					PlaySoundByID(160);
					break;
				case 2:
					PlaySoundByID(161);
					break;
				default:
					PlaySoundByID(162);
					break;
			}
			// Tween target; SpinBetAni animates _curSlotValue toward it.
			_endSlotValue = tiggerSlotsConfig.tiggerSlotBaseToken * Bet;
			SpinBetAni();
		}
		else
		{
			// Sets the shown cost directly, rounded to a whole number.
			_curSlotValue = tiggerSlotsConfig.tiggerSlotBaseToken * Bet;
			_textBetSB.Clear();
			_textBetSB.Append(Math.Round(_curSlotValue, 0));
			RefreshSlotInfo();
		}
	}

	/// <summary>
	/// Walks down from betIndex to the highest affordable bet, stopping at index 0 even if
	/// unaffordable. With base 10 and 25 tickets from index 3 (cost 50): 30 &gt; 25 at index 2,
	/// then 20 ≤ 25 returns index 1 (bet 2).
	/// </summary>
	private int FindPerfectBet(int betIndex)
	{
		//一个Base要花费多少门票
		if (me.role.getCurrency(TicketId) >= tiggerSlotsConfig.tiggerSlotBaseToken * _bets[betIndex])
		{
			return betIndex;
		}

		if (betIndex == 0)
		{
			return betIndex;
		}
		betIndex--;
		return FindPerfectBet(betIndex);
	}

	/// <summary>
	/// Cost turns red when live tickets are below _curSlotValue.
	/// </summary>
	private void RefreshSlotInfo()
	{
		_model.Text_dice_ticket.setString(_textBetSB.ToString());
		_model.Text_dice_ticket.text.color =
			me.role.getCurrency(TicketId) < _curSlotValue ? Color.red : Color.white;
	}

	/// <summary>
	/// Builds each reel from the slot random config, skipping the ticket item. It pads two copies
	/// at each end so the scroll can wrap past either edge.
	/// </summary>
	private void RushWheel()
	{
		// 每个轮子随机三个结果物品
		SList<ItemData> list = new SList<ItemData>();
		// Only entries of length 3 are used, with arg[1] as item id and arg[2] as count.
		foreach (int[] arg in RandomItemConfig.get(tiggerSlotsConfig.tiggerSlotRandId).args)
		{
			// 屏蔽通行证资源的显示
			if (arg.Length == 3 && arg[1] != tiggerSlotsConfig.tiggerSlotTokenItemId)
			{
				list.add(hme.bag.createItem(arg[1], arg[2]));
			}
		}

		// Padding reads list[Count-2] and list[3], so fewer than three items leaves the reels
		// unbuilt.
		if (list.Count < 3)
		{
			Debug.LogError("老虎机奖励列表数量少于3");
			return;
		}

		// 列表前面添加两个
		list.unshift(list[list.Count-1]);
		list.unshift(list[list.Count-2]);
		// 列表后面添加两个
		list.add(list[2]);
		list.add(list[3]);

		// All three reels share the same list instance, so one index refers to the same item on
		// each.
		_left = new Wheel(list, _model.wheel_left);
		_middle = new Wheel(list, _model.wheel_middle);
		_right = new Wheel(list, _model.wheel_right);
		
		_model.wheel_left.setDataAction(
			(itemIndex, dataIndex) => { ShowWheelItem(itemIndex, dataIndex, _model.wheel_left, _left.List, LEFT_MATERIAL); });
		_model.wheel_left.setDataList(_left.List);
		// -200 equals GetItemPosition(2), the first original item.
		_model.wheel_left.scrollView.setScrollPosion(-200);

		_model.wheel_middle.setDataAction(
			(itemIndex, dataIndex) => { ShowWheelItem(itemIndex, dataIndex, _model.wheel_middle, _middle.List, MIDDLE_MATERIAL); });
		_model.wheel_middle.setDataList(_middle.List);
		_model.wheel_middle.scrollView.setScrollPosion(-200);

		_model.wheel_right.setDataAction(
			(itemIndex, dataIndex) => { ShowWheelItem(itemIndex, dataIndex, _model.wheel_right, _right.List, RIGHT_MATERIAL); });
		_model.wheel_right.setDataList(_right.List);
		_model.wheel_right.scrollView.setScrollPosion(-200);
	}

	/// <summary>
	/// Fills one reel cell with the item's icon and makes sure it carries a blur material with zero
	/// offsets.
	/// </summary>
	private void ShowWheelItem(int itemIndex, int dataIndex, UIGridContainer<UIElement_itemSlot> view, SList<ItemData> list, string material = null)
	{
		UIElement_itemSlot element = view.getGrid(itemIndex);
		GItemConfig config = GItemConfig.getG(list[dataIndex].id);
		//滚轮上的图片小于原来的背景图，所以隐藏掉
		element.bg_white1.gameObject.SetActive(false);
		// Action types 125 and 128 show an icon from another config, keyed by useActions[0][1].
		if (IsActionType(config, 125))
		{
			// 目前只会在滚轮上显示信物兑换真实货币
			GBuildingItemConfig buildingConfig = GBuildingItemConfig.getG(config.useActions[0][1]);
			element.prop_Image_item.load(buildingConfig.icon);
		}
		else if (IsActionType(config, 128)) // 显示载体图
		{
			GWardrobeItemConfig buildingConfig = GWardrobeItemConfig.GetGToB(config.useActions[0][1],HGameC.player.hrole.IsUseNewRole());
			element.prop_Image_item.load(buildingConfig.show);
		}
		else
		{
			// The double-gold item uses its big icon.
			var iconPath = config.id == GGlobal.itemDoubleGold ? config.iconBig : config.icon;
			element.prop_Image_item.load(iconPath);
		}

		// 如果当前材质是默认材质，则替换成模糊材质
		if (material != null && element.prop_Image_item.image.material.name == "Default UI Material")
			LoadControl.loadOne(material, () =>
			{
				// Runs after the asynchronous load. The offsets start at zero so an idle cell is
				// sharp, and unloadOne is called after the material is assigned.
				Material mat = LoadControl.getResource(material) as Material;
				if (mat != null)
				{
					mat.SetFloat(BlurOffsetX, 0.0f);
					mat.SetFloat(BlurOffsetY, 0.0f);
					element.prop_Image_item.image.material = mat;
				}

				LoadControl.unloadOne(material);
			});
		else if (element.prop_Image_item.image.material.name != "Default UI Material")
		{
			// A recycled cell already has a blur material; resetting it keeps a stopped reel from
			// staying blurred.
			Material mat = element.prop_Image_item.image.material;
			mat.SetFloat(BlurOffsetX, 0.0f);
			mat.SetFloat(BlurOffsetY, 0.0f);
		}
	}

	/// <summary>
	/// A null config counts as not matching.
	/// </summary>
	private static bool IsActionType(GItemConfig itemConfig, int type)
	{
		return itemConfig != null && itemConfig.isActionType(type);
	}

	/// <summary>
	/// Maps a list index to a scroll position: index 2 gives -200, index 3 gives -450. Indices
	/// below 1 only log an error and still return a value.
	/// </summary>
	private static float GetItemPosition(int index)
	{
		if (index < SPIN_SPEED_DOWN_TURN)
		{
			Debug.LogError("index不能小于1，在列表最前填充最后两项的复制");
		}

		return -WHEEL_ITEM_HEIGHT * (index - 1) + WHEEL_OFFSET;
	}

	
	/// <summary>
	/// Sets the spin result. The ticket label drops by the spin cost, and the bet is rechecked
	/// without animation, so it may fall to an affordable one.
	/// </summary>
	public void OnReceiveSpin(ItemData reward)
	{
		hme.tiggerSlots.isBundleShown = false;
		SetTicketText(_currentTicket - tiggerSlotsConfig.tiggerSlotBaseToken * Bet);
		RushSpin(false);

		// 刷新特效
		spinAnim.AnimationState.ClearTrack(0);
		spinAnim.AnimationState.SetAnimation(0, "chouxuanzhong", true);

		GMainC.audio.playSoundByID(114, true);
		//非"谢谢惠顾"时，记录当次奖励并显示该奖励
		if (reward.id != tiggerSlotsConfig.tiggerSlotTokenItemId)
		{
			// The token item id marks a losing spin, which uses random non-winning rows.
			_showingReward = reward;
			ShowSpinResult(reward.id);
		}
		else //随机选择三个物品，停止转动
		{
			_showingReward = null;
			ShowSpinResult(-1);
		}
	}

	/// <summary>
	/// Starts one reel. Any running update for this reel is cleared first, and the reel counter
	/// goes up by one.
	/// </summary>
	private void StartScroll(Wheel wheel, int index, float acceleration)
	{
		// Stop returns the reel's previous update id, or -1 when none is pending.
		var removeUpdate = wheel.Stop();
		if (removeUpdate > 0) { clearUpdate(removeUpdate); }

		_spinScrollingCount++;

		// Per-frame callback; Wheel.Update returns its own update id once the reel has settled.
		int update = setUpdate(()=> {
			int effect;
			effect = wheel.Update(index, Time.deltaTime);
			//计数-1，减到0说明3个物品都停止
			if (effect > 0)
			{
				clearUpdate(effect);
				_spinScrollingCount--;
				if (_spinScrollingCount == 0)
				{
					//3个物品都停止了，则执行一次
					ScrollFinish();
				}
			}
		});

		// Start runs after setUpdate so the reel knows its own update id to hand back when it
		// stops.
		wheel.Start(update, acceleration);
	}

	/// <summary>
	/// Searching from 2 skips the two leading copies and returns the first original position, or -1
	/// when absent.
	/// </summary>
	private static int GetItemIndex(SList<ItemData> list, int id)
	{
		for (int i = 2; i < list.Count; i++)
		{
			if (list[i].id == id)
			{
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// Chooses a row index per reel, then starts the three reels 0, 250 and 500 ms apart.
	/// </summary>
	private void ShowSpinResult(int itemId)
	{
		_isSpinExecuting = true;

		//随机选三个item的序号
		int left = 1;
		int middle = 1;
		int right = 1;
		if (itemId <= 0)
		{
			// The ids start equal, so the loop runs at least once; it rerolls only while all three
			// match, so two matching reels are allowed.
			int leftId = 0;
			int middleId = 0;
			int rightId = 0;
			//如果没赢，一定要保证3个不一样
			while (leftId == middleId && middleId == rightId)
			{
				left = MathUtils.randomRange2(2, _left.Count + 1);
				middle = MathUtils.randomRange2(2, _middle.Count + 1);
				right = MathUtils.randomRange2(2, _right.Count + 1);
				leftId = _left.List[left].id;
				middleId = _middle.List[middle].id;
				rightId = _right.List[right].id;
			}

		}
		else
		{
			// On a win every reel gets the same index, since the lists are identical. An id that
			// is not found gives -1, and GetItemPosition logs for it.
			left = GetItemIndex(_left.List, itemId);
			middle = GetItemIndex(_middle.List,  itemId);
			right = GetItemIndex(_right.List,  itemId);
		}

		//通过并发方式设置三个物品依次开始滚动
		StartScroll(_left, left, SPIN_ACCELERATION + MathUtils.randomRangeF(-300, 300));
		// Each reel's acceleration varies by up to ±300, so their stopping times differ slightly.
		setTimeOut(() =>
		{
			StartScroll(_middle, middle, SPIN_ACCELERATION + MathUtils.randomRangeF(-300, 300));
		}, 250);
		
		setTimeOut(() =>
		{
			StartScroll(_right, right, SPIN_ACCELERATION + MathUtils.randomRangeF(-300, 300));
		}, 500);

	}

	/// <summary>
	/// Runs once after all three reels stop. A win flies the item and then score; a loss flies
	/// score only and returns the effect to idle when the miss animation completes.
	/// </summary>
	private void ScrollFinish()
	{
		// 强制刷新一下声音开关以刷新播放状态
		if (GMainC.audio.soundSwitch)
		{
			GMainC.audio.soundSwitch = false;
			GMainC.audio.soundSwitch = true;
		}

		if (_showingReward != null)
		{
			//获得奖励
			FlyReward(_showingReward);
			// 刷新特效
			spinAnim.AnimationState.ClearTrack(0);
			spinAnim.AnimationState.SetAnimation(0, "zhongjiang", true);
			GMainC.audio.playSoundByID(115, true);
			_model.coin_effect.setActive(true);
		}
		else
		{
			//加积分（没钱了可以拿积分）
			FlyScore(Bet * tiggerSlotsConfig.tiggerSlotBasePoints);
			// 刷新特效
			spinAnim.AnimationState.ClearTrack(0);
			spinAnim.AnimationState.SetAnimation(0, "meizhongjiang", false).Complete += entry =>
			{
				spinAnim.AnimationState.ClearTrack(0);
				spinAnim.AnimationState.SetAnimation(0, "idle", true);
			};
			GMainC.audio.playSoundByID(116, true);
		}
	}

	/// <summary>
	/// 获得tiggerSlots奖励
	/// </summary>
	/// <param name="reward"></param>
	private void FlyReward(ItemData reward)
	{
		// A gold reward is parented to the gold label and anything else to the player's own rank
		// row, so DOLocalMove toward zero lands on that target.
		GameObject rewardFly = new GameObject("reward_fly");
		if (GItemConfig.getG(reward.id).isTargetCurrency(1))
		{
			rewardFly.transform.SetParent(_model.Text_gold.transform);	
		}
		else
		{
			rewardFly.transform.SetParent(_model.rank.self.transform);
		}
		ImageLoader image = rewardFly.AddComponent<ImageLoader>();
		image.setAutoNativeSize(true);
		image.load(ItemConfig.get(reward.id).icon);
		Transform transform = rewardFly.transform;
		// Starts at the rewardFly anchor, jittered ±0.2 in world units, and ends within ±10 local
		// units of the target.
		transform.position = _model.rewardFly.transform.position + RandomPosition(0.2f, 0.2f);
		transform.localScale = Vector3.one;
		transform.DOLocalMove(Vector3.zero + RandomPosition(10, 10), FLY_REWARD_TIME, false)
			.SetEase(Ease.InQuart)
			.OnComplete(() =>
			{
				VibrationControl.play(VibrationType.Medium);
				GameObject.Destroy(rewardFly);
				// After the item lands, a win awards three times the base points for the bet.
				FlyScore(Bet * tiggerSlotsConfig.tiggerSlotBasePoints * 3);
				//刷新gold等数据
				OnRefreshCurrency(TicketId);
				OnRefreshCurrency(1);
			});

		// The quantity label only appears for counts above one.
		if (reward.num <= 1)
		{
			return;
		}
		//数量大于1，才显示文字
		GameObject rewardNumFly = new GameObject("reward_num_fly");
		rewardNumFly.transform.SetParent(rewardFly.transform);
		rewardNumFly.transform.localPosition = Vector3.down * 100;
		rewardNumFly.transform.localScale = Vector3.one;
		Text text = rewardNumFly.AddComponent<Text>();
		
		var fontSource = "fonts/sfont/ERASBD.ttf";
		//ui要使用自定义字体才行
		LoadControl.loadOne(fontSource, () =>
		{
			Font font = LoadControl.getResource(fontSource) as Font;
			if (font != null)
			{
				if (text != null)
				{
					text.font = font;
				}
			}
		});
		text.fontSize = 72;
		text.color = new Color(1, 1, 1, 1);
		text.alignment = TextAnchor.MiddleCenter;
		text.text = $"x{reward.num}";

		Outline outline = rewardNumFly.AddComponent<Outline>();
		outline.effectColor = new Color(83, 47, 15, 255) / 255;
		outline.effectDistance = new Vector2(2, -2);

		rewardNumFly.GetOrAddComponent<RectTransform>().sizeDelta = new Vector2(500, 200);
	}

	/// <summary>
	/// The number of icons is fixed at FLY_SCORE_MAX_COUNT. The bar and label are refreshed from
	/// player data through RefreshIntegral(count).
	/// </summary>
	private void FlyScore(long num)
	{
		int count = FLY_SCORE_MAX_COUNT;
		//设置分数飞多次。
		for (int j = 0; j < count; j++)
		{
			GameObject score = new GameObject("score_fly");
			score.transform.SetParent(_model.transform);
			score.AddComponent<Image>().sprite = _model.rank.self.Image_score.image.sprite;
			Transform trans = score.transform;
			trans.position = _model.scoreFly.transform.position + RandomPosition(0.2f, 0.2f);
			trans.localScale = Vector3.one * 0.5f;
			int index = j;
			// Icon j leaves after j*30+1 ms; the +1 keeps the first delay above zero.
			setTimeOut(() =>
			{
				trans.DOMove(_model.Effect_score.transform.position, FLY_SCORE_TIME, false)
					.SetEase(Ease.InQuart)
					.OnComplete(() =>
					{
						VibrationControl.play(VibrationType.Medium);
						if (index % 1 == 0)
						{ GMainC.audio.playSoundByID(112, true); }
						GameObject.Destroy(score);
					});
			}, (int)(j * FLY_SCORE_INTERVAL * 1000) + 1);
		}

		//刷新积分条
		RefreshIntegral(count);

		//FLY_SCORE_TIME，设置老虎机状态
		setTimeOut(() =>
		{
			// Fires (10*0.03+0.8)*1000 = 1100 ms after the call, after the last icon lands. It
			// refreshes the rank list, restores the button image and touch, and clears
			// _isSpinExecuting.
			_subsectionRankManager.ShowList();
			_model.Button_dice.gameObject.GetComponent<ShineEngine.ImageLoader>().load(NORMAL_BUTTON_PATH);
			GGameC.touch.SetBuildingAndUITouchEnable(true);
			_isSpinExecuting = false;
			// 赢得分数后，重置活动特效
			spinAnim.AnimationState.ClearTrack(0);
			spinAnim.AnimationState.SetAnimation(0, "idle", true);
			_model.coin_effect.setActive(false);
		}, (int)((count * FLY_SCORE_INTERVAL + FLY_SCORE_TIME) * 1000));
	}
	
	#region Show rank

	/// <summary>
	/// 显示具体排名子项
	/// </summary>
	private void ShowItem(int index, SubsectionRank.SubsectionRankUtil.RankShowData data)
	{
		// A negative index means the player's own fixed row rather than a scroll cell.
		UIElement_commonRankItem element  =  index >= 0 ? _model.rank.rank_sScrollView.getGrid(index) : _model.rank.self;
		element.setActive(false);
		if (data == null)
		{
			return;
		}

		// Numbers below -1 leave the row hidden; -1 and 0 show "--".
		if (data.number < -1) { return; }
		
		element.setActive(true);
		element.effect.setActive(data.isSelf);
		element.rankTxt.setString(data.number > 0 ? $"{data.number}" : "--");
		element.rankTxt.transform.localPosition = new Vector2(0, data.number > 3 ? 0 : 12);
		element.score.transform.localScale = Vector3.one;
		if (data.isSelf)
		{
			long newShowScore = data.count;
			// The own score counts up from the last shown value over 0.5 s with a slight scale
			// pop, but only when it has grown and a previous value exists.
			if (_selfShowScore >= 0 && _selfShowScore < newShowScore)
			{
				long lastScore = _selfShowScore;
				element.score.transform.localScale = Vector3.one * 1.15f;
				DOTween.To(() => lastScore, score =>
				{
					element.Text_score.setString($"{score}");
				}, newShowScore, 0.5f).OnComplete(() =>
				{
					element.score.transform.localScale = Vector3.one;
				});
			}
			else
			{
				element.Text_score.setString($"{data.count}");
			}

			// Non-positive scores do not replace the stored value, so the next real score still
			// animates.
			if (newShowScore > 0)
			{
				_selfShowScore = newShowScore;
			}
		}
		else
		{
			element.Text_score.setString($"{data.count}");
		}

		// Roles with portraitID 0 use the smaller size; rows without a role load data.avatar and
		// take that size once loading finishes.
		var otherHeadSize = data.role != null && data.role.portraitID == 0 ? avatarFbSize : avatarSize;
		if (data.isSelf) { otherHeadSize = curPlayerSize; }

		element.playerImg.transform.sizeDelta = avatarSize;
		if (data.role != null)
		{
			HGameC.playerUtil.SetHeadImg(element.playerImg.imageLoader, data.role, otherHeadSize);
			element.border.load(GRoleSkinConfig.getG(2, data.role.frameID).iconPath);
		}
		else
		{
			element.playerImg.imageLoader.load(data.avatar);
			element.playerImg.imageLoader.setOverFunc(() =>
			{
				element.playerImg.transform.sizeDelta = otherHeadSize;
			});
			element.border.load(GRoleSkinConfig.getG(2, 12).iconPath);
		}

		// Config strings that are empty or whitespace hide the background and gift, or keep the
		// default frame.
		if (!string.IsNullOrWhiteSpace(data.rankingBg))
		{
			element.ranking_bg.load(data.rankingBg);
			element.ranking_bg.setActive(true);
		}
		else
		{
			element.ranking_bg.setActive(false);
		}

		if (!string.IsNullOrWhiteSpace(data.rankingBorder))
		{
			element.border.load(data.rankingBorder);
		}

		if (!string.IsNullOrWhiteSpace(data.rankingGift))
		{
			element.gift.load(data.rankingGift);
			element.gift.setActive(true);
		}
		else
		{
			element.gift.setActive(false);
		}

		// The head is only clickable when the row has rank rewards to preview.
		if (data.rankingReward != null && data.rankingReward.Count > 0)
		{
			element.head.click = () =>
			{
				HGameUI.itemTips.showTips(this,data.rankingReward, element.head.gameObject, true);
			};	
		}
		else
		{
			element.head.click = null;
		}

		element.bg1.setActive(false);
		element.bg2.setActive(false);
		element.bg3.setActive(false);
		element.bg4.setActive(false);
		element.Text_name1.setActive(false);
		element.Text_name2.setActive(false);
		element.Text_name3.setActive(false);
		element.Text_name4.setActive(false);
		// The crown shows for rank 1 and also for unranked rows (number ≤ 1).
		element.first.setActive(data.number <= 1);

		string name = data.nickname;
		// Names longer than 10 characters become 8 characters plus "...", e.g. 12 characters
		// become 8+"...".
		if (name != null && name.Length > 10)
		{
			name = name.Substring(0, 8) + "...";
		}

		switch (data.number)
		{
			case 1:
				element.bg1.setActive(true);
				element.Text_name1.setActive(true);
				element.Text_name1.setText(name);
				break;
			case 2:
				element.bg2.setActive(true);
				element.Text_name2.setActive(true);
				element.Text_name2.setText(name);
				break;
			case 3:
				element.bg3.setActive(true);
				element.Text_name3.setActive(true);
				element.Text_name3.setText(name);
				break;
			default:
				element.bg4.setActive(true);
				element.Text_name4.setActive(true);
				element.Text_name4.setText(name);
				break;
		}
	}
	#endregion
	#region 段位

	/// <summary>
	/// Shows the grade icon, reward preview and promotion and demotion rules. The next and previous
	/// level lookups decide the max-grade and lowest-grade wording.
	/// </summary>
	private void LoadLevelReward(int level)
	{
		GDanGradingFunctionInfoConfig funcConfig;
		try
		{
			GDanGradingInfoConfig config = GDanGradingInfoConfig.getG(level);
			funcConfig = GDanGradingFunctionInfoConfig.getG(funID, level);
			_model.Image_level.load(config.path);
			_model.Button_levelReward.click = () =>
			{
				HGameUI.itemTips.showTips(this,RewardConfig.get(funcConfig.rewardId).items, _model.Button_levelReward.gameObject);
			};
			// No config for level+1 means the current grade is the top one.
			if (GDanGradingFunctionInfoConfig.getG(funID, level + 1) == null)
			{
				//当前是最高段位
				_model.levelRankUp.setActive(true);
				_model.Text_levelReward.setString(GTextEnum.LevelRank_maxLevelUp);
				int[] promoteCondition = funcConfig.promoteCondition;
				_model.Text_levelRankUp1.setString(
					string.Format(GTextEnum.LevelRank_maxLevelUp1, promoteCondition[0], promoteCondition[1]));
				_model.Text_levelRankUp2.setString(GTextEnum.LevelRank_maxLevelUp2);
			}
			else
			{
				//当前是普通
				_model.levelRankUp.setActive(true);
				_model.Text_levelReward.setString(GTextEnum.LevelRank_levelReward);
				int[] promoteCondition = funcConfig.promoteCondition;
				_model.Text_levelRankUp1.setString(
					string.Format(GTextEnum.LevelRank_levelUp1, promoteCondition[0], promoteCondition[1]));
				_model.Text_levelRankUp2.setString(GTextEnum.LevelRank_levelUp2);
			}

			// No config for level-1 means there is no lower grade, so the demotion panel is
			// hidden.
			if (GDanGradingFunctionInfoConfig.getG(funID, level - 1) == null)
			{
				//当前是初始段位
				_model.levelRankDown.setActive(false);
			}
			else
			{
				//当前是段位保护
				_model.levelRankDown.setActive(true);
				int[] demotionCondition = funcConfig.demotionCondition;
				_model.Text_levelRankDown1.setString(
					string.Format(GTextEnum.LevelRank_levelDown1, demotionCondition[0], demotionCondition[1]));
				_model.Text_levelRankDown2.setString(GTextEnum.LevelRank_levelDown2);
			}

			_model.Image_levelBg.setActive(true);
			_model.Button_level.setActive(true);
		}
		catch (Exception e)
		{
			// On any config failure the level UI stays hidden, as onEnter left it.
			Ctrl.errorLog(e);
			return;
		}
	}

	/// <summary>
	/// Animates the grade hint. A drop (current &lt; last) or non-positive grades show nothing,
	/// equal grades play the keep animation, and a rise swaps the last icon for the current one.
	/// </summary>
	private void ShowLevelRankUp(int current, int last)
	{
		_model.LevelRankUpHint.setActive(false);
		if (current < last)
		{
			return;
		}
		if (last <= 0 || current <= 0)
		{
			return;
		}

		GDanGradingInfoConfig curConfig = GDanGradingInfoConfig.getG(current);
		if (curConfig == null)
		{
			return;
		}
		GDanGradingInfoConfig lastConfig = GDanGradingInfoConfig.getG(last);
		if (lastConfig == null)
		{
			return;
		}
		_model.LevelRankUpHint.setActive(true);
		_model.Text_levelRankUpContent.setString(GTextEnum.LevelRank_hint);
		_model.Text_levelRankUpContent.setActive(false);
		_model.Text_continue.setString(GTextEnum.Click_to_continue);
		_model.Text_continue.setActive(false);
		
		_model.Image_levelRankUp.load(lastConfig.bigPath);
		_model.Image_levelRankUpMask.click = () =>
		{
			_model.LevelRankUpHint.setActive(false);
		};
		// Touch stays off until the continue text appears, 1 s after the icon finishes scaling.
		GGameC.touch.SetBuildingAndUITouchEnable(false);
		if (current == last)
		{
			//降级或保级
			_model.Text_levelRankUpTitle.setString(GTextEnum.LevelRank_saveHint);
			_model.Text_levelRankUpTitle.transform.localScale = Vector3.zero;
			_model.Text_levelRankUpTitle.transform.DOScale(Vector3.one, 1f)
				.SetEase(Ease.OutBack);
			_model.Image_levelRankUp.transform.localScale = Vector3.zero;
			_model.Image_levelRankUp.transform
				.DOScale(Vector3.one * 1.5f, 1f)
				.SetEase(Ease.OutBack)
				.OnComplete(() =>
				{
					setTimeOut(() =>
					{
						_model.Text_levelRankUpContent.setActive(true);
					}, 500);
					setTimeOut(() =>
					{
						_model.Text_continue.setActive(true);
						GGameC.touch.SetBuildingAndUITouchEnable(true);
					}, 1000);
				});
		}
		else
		{
			_model.Text_levelRankUpTitle.setString(GTextEnum.LevelRank_upHint);
			_model.Text_levelRankUpTitle.transform.localScale = Vector3.zero;
			
			// For a rise, the last grade icon stays for 1 s, shrinks over 0.5 s, then the current
			// icon grows in.
			setTimeOut(() =>
			{
				_model.Image_levelRankUp.transform
					.DOScale(Vector3.zero, 0.5f)
					.SetEase(Ease.InQuart)
					.OnComplete(() =>
					{
						_model.Text_levelRankUpTitle.transform.DOScale(Vector3.one,
								1f)
							.SetEase(Ease.OutBack);
						_model.Image_levelRankUp.load(curConfig.bigPath);
						_model.Image_levelRankUp.transform.DOScale(Vector3.one * 1.5f,
								1f)
							.SetEase(Ease.OutBack)
							.OnComplete(() =>
							{
								setTimeOut(() =>
								{
									_model.Text_levelRankUpContent.setActive(true);
								}, 500);
								setTimeOut(() =>
								{
									_model.Text_continue.setActive(true);
									GGameC.touch.SetBuildingAndUITouchEnable(true);
								}, 1000);
							});
					});
			}, 1000);
		}
	}
	
	#endregion

	/// <summary>
	/// Kills running bet tweens so their callbacks do not touch labels after exit.
	/// </summary>
	private void CheckSpinBetAni()
	{
		if(_slotTweener != null && _slotTweener.IsPlaying())
			_slotTweener.Kill();
		if(_textBetweener!=null && _textBetweener.IsPlaying())
			_textBetweener.Kill();
	}
	
	/// <summary>
	/// Pops the bet text to 2× and back (0.3 s each) while the cost label tweens to _endSlotValue
	/// over 0.3 s.
	/// </summary>
	private void SpinBetAni()
	{
		_model.Text_bet.transform.localScale = Vector3.one;
		_textBetweener = _model.Text_bet.transform.DOScale(Vector3.one * 2f, 0.3f)
			.OnComplete(() =>
			{
				_textBetweener = null;
				_textBetweener = _model.Text_bet.transform.DOScale(Vector3.one, 0.3f)
					.OnComplete(()=> {
						_textBetweener = null;
					});
			});
		// Each step rebuilds the label, rounded to whole numbers; completion snaps _curSlotValue
		// to the exact target.
		_slotTweener = DOTween.To(() => _curSlotValue, x =>
			{
				_textBetSB.Clear();
				_curSlotValue = x;
				_textBetSB.Append(Math.Round(_curSlotValue, 0));
				RefreshSlotInfo();
			}, _endSlotValue, 0.3f)
			.OnComplete(() =>
				{
					_textBetSB.Clear();
					_textBetSB.Append(_endSlotValue);
					_slotTweener = null;
					_curSlotValue = _endSlotValue;
				});
	}
	#region 积分条、累分奖励相关
	/// <summary>
	/// Updates the points label and bar. On the first call after build it creates the chest
	/// elements; later calls only refresh their claimed and claimable state.
	/// </summary>
	private void RefreshIntegral(int flyScoreCount = 0)
	{
		long currentIntegral = hme.tiggerSlots.getHPartData().accPoints;
		_model.Text_Integral.setString(currentIntegral.ToString());
		SList<int> scoreRewards = GActivityTiggerSlotsConfig.scoreSectionTool.needScoreDic.get(funID);
		int rewardLength = scoreRewards.Count;//总共几个累分奖励
		
		// Bar length in local units, including its x scale; each reward spans an equal share.
		float sliderWidth = _model.Img_progress.image.rectTransform.sizeDelta.x * _model.Img_progress.gameObject.transform.localScale.x;//进度条的长度
		float oneWidth = sliderWidth / rewardLength;//单个奖励进度的长度
		RefreshProgress(sliderWidth, oneWidth, rewardLength, flyScoreCount, () =>
		{
			// Chests are built only when none exist; DestroyGifts in onExit empties the list so
			// the next open rebuilds them.
			if (_giftItemDatas.Count <= 0)
			{
				bool hasJoin = hme.hfunc.hasJoinFuncByAcId(ActivityId);
				_giftPos = new List<Vector3>();
				_giftIcon = new List<string>();
				_rewardIds = new List<int>();
				for (int i = 0; i < rewardLength; i++)
				{
					int integral = scoreRewards.get(i);//要领取当前奖励需要的积分数
					int rewardId = hme.tiggerSlots.GetRewardByIndex(funID, i);
					//开始创建累分奖励
					GiftItemData item = new GiftItemData();
					item.index = i;
					item.integral = integral;
					item.rewardId = rewardId;
					item.isReward = hme.tiggerSlots.getHPartData().pointsRewarded.contains(i);
					// A chest is claimable once accumulated points reach its threshold and it has
					// not been claimed.
					item.canReward = !item.isReward && hme.tiggerSlots.getHPartData().accPoints >= item.integral;
					item.maxReward = i >= rewardLength - 1;
					_rewardIds.Add(rewardId);
					// Chest i sits at the end of its share of the bar, lowered by 11.
					float slotY = oneWidth * (i + 1) - 11;
					UIElement_klondikeScoreGift element =
						CreateGiftElement(slotY, i, integral, item.maxReward, item.isReward, item.canReward);
					item.element = element;
					//先保证他们是隐藏的
					element.eff.setActive(false);
					element.Effect_tail.setActive(false);
					_giftPos.Add(element.Image.transform.position);
					_giftIcon.Add(GGlobal.cardSolitaireGroupRewardClose);
					// Before joining, chests are hidden; ShowIntegralGift reveals them after the
					// join display.
					if (!hasJoin)
					{
						element.Button.setActive(false);
						element.Image_board.setActive(false);
					}
					else
					{
						element.Image.image.color = new Color(1, 1, 1, 0);
						element.Image.transform.localScale = Vector3.one * 0.1f;
						bool isShowEff = element.eff.gameObject.activeSelf;
						// Only the first chest plays the tail effect, along a path built from
						// three control points.
						if (i == 0)
						{
							//设置时间的原因是使得物体的lossyScale更新正确
							setTimeOut(() =>
							{
								ShineEngine.UIObject effectTail = element.Effect_tail;
								effectTail.setActive(true);
								Vector3[] path = TriPeaks.Card.CardUtility.CalculateQuadraticParameter(
									new Vector2(-500, 200), Vector3.zero,
									new Vector2(-100, -100)
								);
								effectTail.transform.DOLocalPath(path, 0.2f, PathType.Linear, PathMode.Full3D, FLY_SCORE_MAX_COUNT);
								
							}, GGlobal.uiOpenCloseAnimationTime - ShowGiftDelay);
						}
						// Chests fade and scale in one after another; the effect active state read
						// earlier is restored once each finishes.
						setTimeOut(() =>
						{
							element.Image.image.DOFade(1, 0.15f);
							element.Image.transform.DOScale(1, 0.15f).SetEase(Ease.OutBack).OnComplete(() =>
							{
								element.eff.setActive(isShowEff);
							});
						}, GGlobal.uiOpenCloseAnimationTime + ShowGiftEffect + i * ShowGiftInterval);
					}

					_giftItemDatas.add(item);
				}
			}
			else
			{
				// Refresh path: claimed and claimable state are re-read from player data for each
				// existing chest.
				for (int i = 0; i < _giftItemDatas.Count; i++)
				{
					var giftItem = _giftItemDatas[i];
					giftItem.isReward = hme.tiggerSlots.getHPartData().pointsRewarded.contains(i);
					giftItem.canReward = !giftItem.isReward && hme.tiggerSlots.getHPartData().accPoints >= giftItem.integral;
					RefreshGiftElementIcon(giftItem.element, giftItem.maxReward, giftItem.isReward, giftItem.canReward);
				}
			}
		});
	}
	
	/// <summary>
	/// Turns points into a bar height. It finds the first threshold at or above the clamped points
	/// and interpolates within that segment, then calls back when the bar is set.
	/// </summary>
	private void RefreshProgress(float progressWidth, float oneWidth, int rewardLength, int flyScoreCount,
		Action callBack)
	{
		SList<int> rewardsDic = GActivityTiggerSlotsConfig.scoreSectionTool.needScoreDic.get(funID);
		int maxAccPoints = rewardsDic.get(rewardLength - 1);
		// Points are clamped to the last threshold, so the bar never passes full.
		int accPoints = MathUtils.clamp((int)hme.tiggerSlots.getHPartData().accPoints, 0, maxAccPoints);

		int rewardIndex = rewardLength;
		for (int i = 0; i < rewardLength; i++)
		{
			int score = rewardsDic.get(i);
			if (accPoints <= score)
			{
				rewardIndex = i;
				break;
			}
		}

		float percent;
		if (rewardIndex == rewardLength)
		{
			percent = 1;
		}
		else
		{
			float defaultWidth = oneWidth * rewardIndex;
			int lastScore = 0;
			int currentScore = rewardsDic.get(rewardIndex);
			if (rewardIndex != 0)
			{
				lastScore = rewardsDic.get(rewardIndex - 1);
			}

			// Example with thresholds 100, 300, 600, length 600 and share 200: 200 points gives
			// index 1 and base 200, plus 200/200*100 = 100, so 300 px, or 50%.
			float deltaWidth = oneWidth / (currentScore - lastScore) * (accPoints - lastScore);
			float progressWidth_pixel = MathUtils.clamp(defaultWidth + deltaWidth, 0, progressWidth);
			percent = progressWidth_pixel / progressWidth;
		}
		
		float maskWidth = progressWidth * percent;
		// After score flies, the bar grows 800 ms later over (count-1)*0.03 s, moving the glow
		// with its tip, and the callback runs when it ends.
		if (flyScoreCount > 0)
		{
			setTimeOut(() =>
			{
				float time = (flyScoreCount - 1) * FLY_SCORE_INTERVAL;
				_model.Effect_score.setActive(true);
				_model.Effect_score_keep.setActive(false);
				float value = _model.slider_groupScore.transform.sizeDelta.y;
				DOTween.To(() => value, x => value = x, maskWidth, time)
					.OnUpdate(() =>
					{
						_model.slider_groupScore.transform.sizeDelta =
							new Vector2(70, value);
						_model.Effect_score.transform.anchoredPosition = new Vector2(0, value);
					})
					.onComplete = () =>
					{
						_model.Effect_score.setActive(false);
						_model.Effect_score_keep.setActive(true);
						_model.Effect_score_keep.transform.anchoredPosition = new Vector2(0, maskWidth);
						callBack?.Invoke();
					};
			}, 800);
		}
		else
		{
			_model.slider_groupScore.transform.sizeDelta = new Vector2(70, maskWidth);
			_model.Effect_score.transform.anchoredPosition = new Vector2(0, maskWidth);
			_model.Effect_score_keep.transform.anchoredPosition = new Vector2(0, maskWidth);
			callBack?.Invoke();
			// Near empty or full, both glow effects are hidden.
			if (percent <= GGlobal.progressFlashMin || percent >= GGlobal.progressFlashMax)
			{
				_model.Effect_score.setActive(false);
				_model.Effect_score_keep.setActive(false);
			}
		}
	}

	/// <summary>
	/// Destroys the chest objects and empties the list so RefreshIntegral rebuilds them.
	/// </summary>
	private void DestroyGifts()
	{
		int len = _giftItemDatas.Count;
		for (int i = 0; i < len; i++)
		{
			GameObject.Destroy(_giftItemDatas[i].element.gameObject);
		}
		_giftItemDatas.clear();
	}
	
	/// <summary>
	/// 生成一个进度不同的礼物按钮
	/// </summary>
	/// <param name="y"></param>
	/// <param name="index"></param>
	/// <param name="integral"></param>
	/// <param name="maxGift"></param>
	/// <param name="isReward"></param>
	/// <param name="canReward"></param>
	/// <returns></returns>
	private UIElement_klondikeScoreGift CreateGiftElement(float y, int index, int integral, bool maxGift,
		bool isReward, bool canReward)
	{
		// Clones the template chest under giftRoot at x 135 and the given height.
		GameObject go = GameObject.Instantiate(_model.klondikeScoreGift.gameObject, _model.giftRoot.transform,
			false);
		go.SetActive(true);
		go.GetComponent<RectTransform>().anchoredPosition = new Vector2(135, y);//宝箱位置
		UIElement_klondikeScoreGift element = new UIElement_klondikeScoreGift();
		element.init(go);
		element.Text_number.setString(integral.ToString());
		RefreshGiftElementIcon(element, maxGift, isReward, canReward);
		element.Button.click = () => { OnClickGiftItem(index); };
		return element;
	}

	/// <summary>
	/// The shake animator and glow run only while claimable; claimed chests show the open icon.
	/// </summary>
	private void RefreshGiftElementIcon(UIElement_klondikeScoreGift element, bool maxGift, bool isReward,
		bool canReward)
	{
		Animator anim = element.Button.transform.GetComponent<Animator>();
		anim.enabled = false;
		element.libao.setActive(false);
		element.eff.setActive(canReward);
		if (canReward)
		{
			anim.enabled = true;
		}

		element.Image.load(isReward ? GGlobal.cardSolitaireGroupRewardOpen : GGlobal.cardSolitaireGroupRewardClose);
		element.Image_board.load(GGlobal.monoplyBoardPath);
	}

	/// <summary>
	/// Separate 500 ms debounce for chest taps.
	/// </summary>
	private ShineEngine.TimePassData _clickTimePassData = ShineEngine.TimePassData.createForOver(500);
	
	/// <summary>
	/// Claims a claimable chest if the activity is still open; otherwise it previews the chest's
	/// reward items.
	/// </summary>
	private void OnClickGiftItem(int index)
	{
		//防止连点
		if (!_clickTimePassData.isOver())
		{
			return;
		}
		_clickTimePassData.reStart();
		if (!hme.hsystem.checkOnline())
		{
			return;
		}
		GiftItemData item = _giftItemDatas.get(index);
		if (!item.isReward && item.canReward)
		{
			if (!hme.hactivity.checkCanJoinActivityForG(ActivityId, false))
			{
				HGameUI.getTips().showText(GTextEnum.Rank_over_desc, Vector3.zero, 1200);
				return;
			}
			hme.tiggerSlots.receiveGift(item.index);//领取宝箱奖励
		}
		else
		{
			SList<ItemData> rewards = new SList<ItemData>();
			RewardConfig rewardConfig = RewardConfig.get(item.rewardId);
			for (int i = 0, d = rewardConfig.items.Length; i < d; i++)
			{
				DIntData itemInfo = rewardConfig.items[i];
				ItemData itemData = new ItemData();
				itemData.id = itemInfo.key;
				itemData.num = itemInfo.value;
				rewards.add(itemData);
			}

			HGameUI.itemTips.showTips(this,rewards, item.element.Button.gameObject, true, true);
		}
	}
	
	/// <summary>
	/// Event 616 carries the chest index; that chest is marked claimed and currencies are
	/// refreshed.
	/// </summary>
	private void OnSlotReceiveReward(object param)
	{
		int index = (int) param;
		var item = _giftItemDatas.get(index);
		item.isReward = true;
		item.canReward = false;
		RefreshGiftElementIcon(item.element, false, item.isReward, item.canReward);
		OnRefreshCurrency(1);
		OnRefreshCurrency(TicketId);
	}

	private void OnAwesomeItemClose(object data)
	{
		OnRefreshCurrency(1);
		OnRefreshCurrency(TicketId);
	}
	
	/// <summary>
	/// Per-chest state, indexed the same as the score thresholds.
	/// </summary>
	private class GiftItemData
	{
		public int index;
		public int integral; //显示在进度条上面的数字（积分）
		public int rewardId; //配置中的奖励id
		public bool isReward;
		public bool canReward;
		public bool maxReward;
		public UIElement_klondikeScoreGift element;
	}

	#endregion

	/// <summary>
	/// Joins if the config requires it, then plays the join display. More than three rewards uses
	/// the icon display, otherwise the item display.
	/// </summary>
	private void OnClickJoinActivity()
	{

		if (!hme.hsystem.checkOnline())
		{
			return;
		}

		if (_activityConfig.needJoin)
		{
			hme.hfunc.joinFunc(ActivityId);
		}
		HGameC.redPoint.refreshOne(77);

		// _rewardIds is filled when the chests are first built in RefreshIntegral.
		if (_rewardIds.Count > 3)
		{
			HGameUI.joinActivityDisplay.show(_giftPos, _giftIcon, new Action(ShowIntegralGift), new Action(PlayJoinActivityAnim));
		}
		else
		{
			HGameUI.joinActivityDisplayItem.show(_giftPos, _rewardIds, new Action(ShowIntegralGift), new Action(PlayJoinActivityAnim));
		}
	}
	
	/// <summary>
	/// Shows either the join button or the spin button and restores their saved scales.
	/// </summary>
	private void RefreshJoinActivity()
	{
		bool isJoin = hme.hfunc.hasJoinFuncByAcId(ActivityId);
		if (!isJoin)
		{
			_model.Text_joinActivity.setString(GTextEnum.Join_activity);
		}
		_model.Button_joinActivity.setActive(!isJoin);
		_model.Button_dice.setActive(isJoin);
		
		_model.Button_joinActivity.transform.localScale = _ButtonJoinActivityScale;
		_model.Button_dice.transform.localScale = _ButtonDiceScale;
	}

	private void ShowIntegralGift()
	{
		_giftItemDatas.forEach(giftItem =>
		{
			giftItem.element.Button.setActive(true);
			giftItem.element.Image_board.setActive(true);
		});
	}

	/// <summary>
	/// Global touch is off while the join button shrinks (0.3 s) and the spin button grows back
	/// (0.3 s).
	/// </summary>
	private void PlayJoinActivityAnim()
	{
		_giftPos = null;
		_giftIcon = null;
		GUIControl.setTouchEnabled(false);
		_model.Button_dice.transform.localScale = Vector3.zero;
		_model.Button_dice.setActive(true);
		_model.Button_joinActivity.transform.DOScale(0, 0.3f)
			.onComplete = () =>
		{
			_model.Button_joinActivity.setActive(false);
			_model.Button_dice.transform.DOScale(_ButtonDiceScale, 0.3f)
				.onComplete = () =>
				{
					GUIControl.setTouchEnabled(true);
				};
		};
	}
	
	private void ClearJoinActive()
	{
		_giftIcon?.Clear();
		_giftIcon?.Clear();
		_rewardIds?.Clear();
	}

	#region 活动商店

	private void OnActivityShopButtonClick()
	{
		HGameUI.activityShop.addHideOverCall(() =>
		{
			hme.dreamFlorist.OpenFloristRequest(funID);
		});
		HActivityShopUI.ClickShopButton(funID, null);
	}
	#endregion

	/// <summary>
	/// Route when tickets run short: the main level if the activity has a level drop config, else
	/// the activity shop, else a tip.
	/// </summary>
	private void CurrencyTip()
	{
		if (GLevelDropItemConfig.getG(funID) != null)
		{
			hme.hrole.enterMainLevel(null);
		}
		else if (HActivityShopUI.HasActivityShop(funID))
		{
			HActivityShopUI.ClickShopButton(funID, () => { OnRefreshCurrency(TicketId); });
		}
		else
		{
			HGameUI.getTips().showText(GTextEnum.Drop_not_enought_activity, Vector3.zero, 1200);
		}
	}

	/// <summary>
	/// 单个滚轮
	/// </summary>
	private class Wheel
	{
		/// <summary>
		/// Motion state for one reel: speed and acceleration are per second, Time counts the
		/// uniform phase, and Distance is what is left until the target row.
		/// </summary>
		private float Speed { get; set; }
		private float Acceleration { get; set; }
		private float Time { get; set; }
		private float Distance { get; set; }
		/// <summary>
		/// The padded list; Count excludes the four padding entries.
		/// </summary>
		public SList<ItemData> List { get; }
		/// <summary> 去掉首尾填充项后的物品数量 </summary>
		public int Count => List.Count - 4;
		private SpinState State { get; set; }
		private float Position { get; set; }
		private UISScrollView<UIElement_itemSlot> View { get; }
		private int _update = -1;

		public Wheel(SList<ItemData> list, UISScrollView<UIElement_itemSlot> view)
		{
			Speed = 0f;
			Acceleration = 0f;
			Time = 0f;
			State = SpinState.Stop;
			List = list;
			View = view;
		}

		private void Reset()
		{
			Speed = 0f;
			Acceleration = 0f;
			Time = 0f;
			State = SpinState.Stop;
		}

		/// <summary>
		/// Continues from the view's current scroll position so a reel starts from where it
		/// stopped.
		/// </summary>
		public void Start(int update, float acceleration)
		{
			_update = update;
			Acceleration = acceleration;
			Position = View.scrollView.getScrollPosion;
			State = SpinState.SpeedUp;
		}

		/// <summary>
		/// Resets motion and hands back the stored update id once, leaving -1 so a second Stop
		/// returns -1.
		/// </summary>
		public int Stop()
		{
			Reset();
			int update = _update;
			_update = -1;
			return update;
		}

		private void ScrollWheel(float position)
		{
			View.scrollView.setScrollPosion(position);
		}

		/// <summary>
		/// 每帧更新，停止时返回需要移除的update序号，否则返回-1
		/// </summary>
		public int Update(int index, float deltaTime)
		{
			// The blur is driven through the first cell's material.
			Material material = View.getGrid(0).prop_Image_item.image.material;
			switch (State)
			{
				case SpinState.SpeedUp:
					// Once |speed| passes the max, it is fixed at SPIN_MAX_SPEED and the reel goes
					// uniform.
					Speed += Acceleration * deltaTime;
					if (Math.Abs(Speed) > Math.Abs(SPIN_MAX_SPEED))
					{
						Speed = SPIN_MAX_SPEED;
						Acceleration = 0f;
						State = SpinState.Uniform;
					}
					break;
				case SpinState.Uniform:
					Time += deltaTime;
					if (Time > SPIN_TIME)
					{
						// Distance to the target is pushed onto the far side in the direction of
						// travel (one lap of Count rows) and then an extra SPIN_SPEED_DOWN_TURN
						// laps are added. For example, with 5 items a lap is 1250.
						Distance = Position - GetItemPosition(index) - deltaTime * Speed;
						if (Speed > 0 && Distance < 0)
						{
							Distance += WHEEL_ITEM_HEIGHT * Count;
						}
						else if (Speed < 0 && Distance > 0)
						{
							Distance -= WHEEL_ITEM_HEIGHT * Count;
						}

						int direction = Speed > 0 ? 1 : -1;
						Distance += direction * WHEEL_ITEM_HEIGHT * Count * SPIN_SPEED_DOWN_TURN;
						AdaptAcceleration();
						State = SpinState.SpeedDown;
					}
					break;
				case SpinState.SpeedDown:
					Speed += Acceleration * deltaTime;
					Distance -= deltaTime * Speed;
					AdaptAcceleration();
					// Within 1 unit of the target, or nearly stopped, the reel snaps to the exact
					// row, clears the blur and returns its update id.
					if (Math.Abs(Distance) <= 1f || Math.Abs(Speed) <= 1f)
					{
						ScrollWheel(GetItemPosition(index));
						if (material.name != "Default UI Material")
						{
							material.SetFloat(BlurOffsetX, 0f);
							material.SetFloat(BlurOffsetY, 0f);
						}
						return Stop();
					}
					break;
				case SpinState.Stop:
					return Stop();
			}

			// Position wraps within one lap (-250*Count to 0); the padding rows keep the view
			// filled across the wrap.
			Position -= deltaTime * Speed;
			if (Position < -WHEEL_ITEM_HEIGHT * Count)
			{
				Position += WHEEL_ITEM_HEIGHT * Count;
			}
			if (Position > 0)
			{
				Position -= WHEEL_ITEM_HEIGHT * Count;
			}
			ScrollWheel(Position);
			// 根据速度设置模糊程度
			if (material.name != "Default UI Material")
			{
				// Blur follows the speed ratio: at max speed the offsets are 2 on x and 10 on y,
				// and they fall to 0 as the reel stops.
				material.SetFloat(BlurOffsetX, 2f * (Speed / SPIN_MAX_SPEED));
				material.SetFloat(BlurOffsetY, 10f * (Speed / SPIN_MAX_SPEED));
			}
			return -1;
		}

		/// <summary>
		/// Sets a constant deceleration that brings the reel to rest exactly over the remaining
		/// distance, |v²/(2d)|. For example, v = -5000 and d = -1000 give 12500. Speed is flipped
		/// if it points away from the target.
		/// </summary>
		private void AdaptAcceleration()
		{
			int direction = Speed > 0 ? -1 : 1;
			Acceleration = direction * Math.Abs(Speed * Speed / Distance / 2f);
			if (Speed * Distance < 0)
			{
				Speed = -Speed;
			}
		}
	}

	/// <summary>
	/// Reel phases in order: SpeedUp, Uniform, SpeedDown, then Stop, which makes the next Update
	/// return the update id.
	/// </summary>
	private enum SpinState
	{
		Stop = 0,
		SpeedUp = 1,
		Uniform = 2,
		SpeedDown = 3,
	}
}
