/*
 * Drives the entry panel for a multi-core level, and the owner passes in its callbacks through
 * Init before calling RefreshUI. RefreshUI loads the level config, works out the discounted entry
 * cost and the buff countdown, and then shows one of three cost displays: free by ticket, gold
 * plus tickets, or gold only. The bet rate lives in hme.multiCore for each function id, behind the
 * mainRate property. Changing the rate redraws the bet button, reward art, cost display and the
 * multiplier bubble, whose timers run a small state machine. Play enters the level through a
 * loading screen, and Dispose clears every TimeDriver timer.
 */
using DG.Tweening;
using ShineEngine;
using src.game.view.tool;
using TriPeaks.Global;
using Tripeaks.Utils;
using UnityEngine;
using UnityEngine.UI;

public class MultiCoreEnterLevel
{
	public HPlayer hme = HGameC.player;
	private UIElement_EnterLevelMultiCore _model;
	/// <summary>
	/// -1 means no countdown interval is running; it stops RefreshBuffTicketDiscount from starting
	/// a second one.
	/// </summary>
	private int _buffIntervalIndex = -1;
	private int _functionId;
	
	private GMultiCoreLevelConfig _levelConfig;
	private int mainLineLevel;
	
	private int _enterCostCoin;
	private int _enterCostCoinOrigin;
	/// <summary>
	/// Remaining buff discount time in milliseconds; any value above zero makes entry free by
	/// ticket.
	/// </summary>
	private int _buffTicketDiscountLastTime;
	
	private bool _isSingleTicketSwitch;
	private int _ticketNum;

	private EnterLevelBetShowTool _betShowTool;

	private System.Action<int> showGoldTicketUI;
	private System.Action onGoldClick;
	private System.Action onCloseClick;
	private System.Action<int> onActivityRefreshBet;
	
	/// <summary>
	/// Click gates: a click is ignored until isOver, then reStart begins a new wait of 750 ms for
	/// play or 600 ms for bet.
	/// </summary>
	private TimePassData _passData = TimePassData.createForOver(750);
	private TimePassData _betPassData = TimePassData.createForOver(600);
	
	/// <summary>
	/// Existing onClick listeners on the play and bet buttons are removed before click is assigned.
	/// </summary>
	public void Init(UIElement_EnterLevelMultiCore model, System.Action<int> showGoldTicketUI, System.Action onGoldClick, System.Action onCloseClick, System.Action<int> onRefreshBet)
	{
		_model = model;
		this.showGoldTicketUI = showGoldTicketUI;
		this.onGoldClick = onGoldClick;
		this.onCloseClick = onCloseClick;
		this.onActivityRefreshBet = onRefreshBet;
		
		_model.Button_close.click = OnClickClose;
		_model.Button_play.button.onClick.RemoveAllListeners();
		_model.Button_play.click = OnClickPlay;
		
		_model.Button_bet.button.onClick.RemoveAllListeners();
		_model.Button_bet.click = OnBetClick;
		
		var enterLevelBet2 = new UIElement_enterLevelBet2();
		enterLevelBet2.init(_model.enterLevelBet.gameObject);
		_betShowTool = new EnterLevelBetShowTool(enterLevelBet2);
		
		// Cached once here; OnMultiplierBubbleTipsFirstShow writes the bubble text into it.
		_txtMultiplierBubble = _model.wordMultiplier.gameObject.GetComponentInChildren<Text>();
	}

	public void RefreshUI(int functionId)
	{
		_functionId = functionId;
		
		// Drives the title and the multiplier-bubble level gate, while the config below comes from
		// getCurRealLevelLevel2.
		mainLineLevel = hme.multiCore.getNormalLeveLevel();

		_ticketNum = hme.hbag.getAllStuffNum(101);

		//重置状态
		_betPassData.reStart();
		
		int normalLevel = hme.multiCore.getCurRealLevelLevel2();
		_levelConfig = GMultiCoreLevelConfig.getG(_functionId, normalLevel);

		//这里切换level之后要重新计算
		_enterCostCoinOrigin = _levelConfig.enterCostCoin;
		// The cast truncates: an original cost of 99 with a discount of 0.85 gives 84.15, shown as
		// 84.
		_enterCostCoin = (int)(_enterCostCoinOrigin * hme.hrole.getDiscount(2));
		
		// Chooses between the two ticket rules in CheckOnlyUseTicket and ChangePlayBtnByBet.
		_isSingleTicketSwitch = hme.hrole.IsSingleTicketSwitch();
		
		RefreshLevelTitle();
		
		// Must run before RefreshOneBtnCost, because CheckOnlyUseTicket reads the buff time this
		// sets.
		RefreshBuffTicketDiscount();
		
		InitEnterRate();
		
		InitMultiplier();
			
		RefreshOneBtnCost();
	}

	private void RefreshLevelTitle()
	{
		string levelTitle = string.Format(GTextEnum.Level_title, mainLineLevel);
		_model.Text_level.setString(levelTitle);
	}

	private void InitEnterRate()
	{
		// A stored rate of 0 becomes 1; writing goes through SetMainEnterRate, so it is saved and
		// event 746 is dispatched.
		if (mainRate == 0)
		{
			mainRate = 1;
		}
		
		//Tool
		_betShowTool.SetBetLock(true, true);
		
		//showReward
		RefreshBet(false);
	}
		
	private void RefreshReward()
	{
		if (GGlobal.enterLevel_reward_isSpine)
		{
			_model.spine_reward.skeleton.Initialize(true);
			_model.Image_reward.setActive(false);
			_model.spine_reward.setActive(true);
			// Rates 1 and 2 have their own animations and any other rate uses the third; each
			// plays once and then loops its matching idle on Complete.
			switch (mainRate)
			{
				case 1:
					_model.spine_reward.skeleton.AnimationState.SetAnimation(0, GGlobal.enterLevel_reward_spineName_1, false)
						.Complete += t =>
					{
						_model.spine_reward.skeleton.AnimationState.SetAnimation(0, GGlobal.enterLevel_reward_spineName_idle, true);
					};
					break;
				case 2:
					_model.spine_reward.skeleton.AnimationState.SetAnimation(0, GGlobal.enterLevel_reward_spineName_2, false)
						.Complete += t =>
					{
						_model.spine_reward.skeleton.AnimationState.SetAnimation(0, GGlobal.enterLevel_reward_spineName_idle2, true);
					};
					break;
				default:
					_model.spine_reward.skeleton.AnimationState.SetAnimation(0, GGlobal.enterLevel_reward_spineName_3, false)
						.Complete += t =>
					{
						_model.spine_reward.skeleton.AnimationState.SetAnimation(0, GGlobal.enterLevel_reward_spineName_idle3, true);
					};
					break;
			}
		}
		else
		{
			_model.Image_reward.setActive(true);
			_model.spine_reward.setActive(false);
			string path;
			switch (mainRate)
			{
				case 1:
					path = GGlobal.enterLevel_coinAndClover1;
					break;
				case 2:
					path = GGlobal.enterLevel_coinAndClover2;
					break;
				default:
					path = GGlobal.enterLevel_coinAndClover3;
					break;
			}
				
			_model.Image_reward.load(path);
		}
	}

	private void RefreshOneBtnCost()
	{
		// At zero cost the cost display is left as it was.
		if (_enterCostCoin > 0)
		{
			ChangePlayBtnByBet();
		}
	}
	#region play btn

	/// <summary>
	/// Sets lvCost, which EnterButtonCommon checks later. Example with cost 80, rate 3 and 2
	/// tickets in multi-ticket mode: 2 &lt; 3 so not ticket-only, real = 80 × (3 − 2) = 80,
	/// crossed-out normal = 240. In single-ticket mode at rate 2 the ticket count is 1, so real =
	/// 80 and normal = 160.
	/// </summary>
	private void ChangePlayBtnByBet()
	{
		int rate = mainRate;
		if (CheckOnlyUseTicket())
		{
			hme.multiCore.lvCost = 0;
			
			SetUseTicket();
		}
		else
		{
			if (_ticketNum > 0)
			{
				int normalNumber = _enterCostCoin * rate;
				int ticketNumber = _isSingleTicketSwitch ? 1 : _ticketNum;
				int realNumber = _enterCostCoin * (rate - ticketNumber);
				
				hme.multiCore.lvCost = realNumber;
					SetGoldTickerState(realNumber, ticketNumber, normalNumber);
				
				showGoldTicketUI?.Invoke(8);
			}
			else
			{
				int realNumber = _enterCostCoin * rate;
				hme.multiCore.lvCost = realNumber;
				// The original price is shown only when a discount changed the cost; for example,
				// origin 100 discounted to 80 at rate 2 shows 160 against 200.
				bool showOriginal = _enterCostCoin != _enterCostCoinOrigin;
				int original = _enterCostCoinOrigin * rate;
				
				SetGoldState(realNumber.ToString(), showOriginal, original.ToString());
				
				showGoldTicketUI?.Invoke(4);
			}
		}
	}
	
	private void SetUseTicket()
	{
		SetFreeState();
		
		// A running buff countdown takes the label; otherwise single-ticket mode shows tickets
		// left and multi-ticket mode shows "x" plus the rate.
		if (_buffTicketDiscountLastTime <= 0)
		{
			if (_isSingleTicketSwitch)
			{
				RefreshFreeText("— " + _ticketNum + " left");
			}
			else
			{
				int rate = mainRate;
				RefreshFreeText("x" + rate);
			}
		}
		else
		{
			refreshBuffText();
		}
		
		
		showGoldTicketUI?.Invoke(7);
	}

	private void refreshBuffText()
	{
		string timeString = TimeUtils.getTimeStringByMillis(_buffTicketDiscountLastTime, false);
		RefreshFreeText(timeString);
	}
	
	/// <summary>
	/// An active buff always means ticket-only. In single-ticket mode, only rate 1 with at least
	/// one ticket qualifies. Otherwise tickets must cover the rate, so rate 3 needs 3 tickets.
	/// </summary>
	private bool CheckOnlyUseTicket()
	{
		//有buff 金优惠券
		if (_buffTicketDiscountLastTime > 0)
		{
			return true;
		}

		//有金优惠券
		bool onlyUseTicket;
		int rate = mainRate;
		if (_isSingleTicketSwitch)
		{
			onlyUseTicket = rate == 1 && !(_ticketNum < rate);
		}
		else
		{
			onlyUseTicket = _ticketNum >= rate;		
		}

		return onlyUseTicket;
	}
		
	private void HideAllRoot()
	{
		_model.consumeRoot.freeRoot.setActive(false);
		_model.consumeRoot.goldTicketRoot.setActive(false);
		_model.consumeRoot.goldRoot.setActive(false);
	}

	private void SetFreeState()
	{
		HideAllRoot();
		_model.consumeRoot.freeRoot.setActive(true);
	}

	private void RefreshFreeText(string text)
	{
		_model.consumeRoot.Text_free.setString(text);
	}

	private void SetGoldTickerState(int goldNumber, int tickerNumber, int normalGoldNumber = 0)
	{
		HideAllRoot();
		
		_model.consumeRoot.goldTicketRoot.setActive(true);
		
		_model.consumeRoot.Text_goldTicket_num.setString("x" + goldNumber);
		_model.consumeRoot.Text_ticket_num.setString("x" + tickerNumber.ToString());

		// A value of 0 or below hides the crossed-out normal price.
		if (normalGoldNumber > 0)
		{
			_model.consumeRoot.normalGold.setActive(true);
			
			_model.consumeRoot.Text_normalGold_num.setString(normalGoldNumber.ToString());
		}
		else
		{
			_model.consumeRoot.normalGold.setActive(false);
		}
	}
	
	private void SetGoldState(string number, bool showOriginal, string originalNumber)
	{
		HideAllRoot();
		
		_model.consumeRoot.goldRoot.setActive(true);
		_model.consumeRoot.Text_gold_num.setString("x"+number);
		_model.consumeRoot.Text_num_original.setActive(showOriginal);

		if (showOriginal)
		{
			_model.consumeRoot.Text_num_original.setString(originalNumber);
		}
	}

	#region BuffTicket

	private void RefreshBuffTicketDiscount()
	{
		_buffTicketDiscountLastTime = hme.hrole.getBuffDiscountLastTime(1);
		// An interval starts only when a buff is active and none is already running.
		if (_buffTicketDiscountLastTime > 0 && _buffIntervalIndex == -1)
		{
			_buffIntervalIndex = TimeDriver.instance.setInterval(OnBuffDiscountInterval, 1000);
		}
	}
	
	/// <summary>
	/// Each tick takes 1000 ms off, clamps at 0 and updates the label; at zero it stops the
	/// interval and recomputes the cost, so the display can leave the free state.
	/// </summary>
	private void OnBuffDiscountInterval(int delay)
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

		//刷新text
		RefreshBuffText();

		if (_buffTicketDiscountLastTime <= 0)
		{
			TimeDriver.instance.clearInterval(_buffIntervalIndex);
			_buffIntervalIndex = -1;
			RefreshOneBtnCost();
		}
	}
	
	
	private void RefreshBuffText()
	{
		string timeString = TimeUtils.getTimeStringByMillis(_buffTicketDiscountLastTime, false);
		RefreshFreeText(timeString);
	}
	#endregion BuffTicket
	
	#endregion play btn
	#region enterRate

	private int GetMainEnterRate()
	{
		return hme.multiCore.GetEnterRate(_functionId);
	}

	private void SetMainEnterRate(int rate)
	{
		hme.multiCore.SetEnterRate(_functionId, rate);
		hme.dispatch(746, null);
	}
	
	/// <summary>
	/// Every read queries hme.multiCore and every write saves and dispatches, so nothing is cached
	/// locally.
	/// </summary>
	private int mainRate { get => GetMainEnterRate() ; set=>SetMainEnterRate(value); }
		
	/// <summary>
	/// Cycles the rate 1 → 2 → 3 → 1 and plays the sound for the new rate; at rate 3 the increment
	/// gives 4, which wraps to 1.
	/// </summary>
	private void OnBetClick()
	{
		if (!_betPassData.isOver())
		{
			return;
		}
		
		_betPassData.reStart();
        
        int rate = mainRate;
        rate++;
        
        if (rate > 3)
        {
	        rate = 1;
        }
        if (rate==1)
        {
	        GMainC.audio.playSoundByID(160, true);
        }
        else if (rate == 2)
        {
	        GMainC.audio.playSoundByID(161, true);
        }
        else
        {
	        GMainC.audio.playSoundByID(162, true);
        }

        mainRate = rate;
        
        RefreshBet(true);
        
		//changePlayBtn
        ChangePlayBtnByBet();
        
        //Bet2/Bet3动画
        if (mainRate != 1 && !GGlobal.enterLevel_reward_isSpine)
        {
	        _model.betEffectRoot.setActive(false);
	        _model.betEffectRoot.setActive(true);
        }
	}

	
	#endregion enterRate
	private void RefreshBet(bool isClickBet)
	{
		//Bet button
		string path;
		string hintText;
		// Rate chooses the bet icon and hint, and unknown rates fall back to the rate-1 look.
		switch (mainRate)
		{
			case 1:
				path = ConstData.PATH_LEVEL_BUTTON_ADD;
				hintText = GTextEnum.EnterLevelBet1Prompt;
				break;
			case 2:
				path = ConstData.PATH_LEVEL_BUTTON_ADD;
				hintText = GTextEnum.EnterLevelBet2Prompt;
				break;
			case 3:
				path = ConstData.PATH_LEVEL_BUTTON_MAX;
				hintText = GTextEnum.EnterLevelBet3Prompt;
				break;
			case 4:
				path = ConstData.PATH_LEVEL_BUTTON_MAX;
				hintText = GTextEnum.EnterLevelBet4Prompt;
				break;
			default:
				path = ConstData.PATH_LEVEL_BUTTON_ADD;
				hintText = GTextEnum.EnterLevelBet1Prompt;
				break;
		}
		_model.Button_bet.gameObject.GetComponent<ImageLoader>().load(path);

		_betShowTool.RefreshBet(mainRate, isClickBet);

		_model.Text_level2.setString(hintText);
		// Pulses the hint to 1.2× over 0.25 s, then back to 1× over 0.25 s.
		_model.Text_level2.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.25f).onComplete += () =>
		{
			_model.Text_level2.transform.DOScale(new Vector3(1f, 1f, 1f), 0.25f);
		};
		_model.Button_bet_effect.setActive(mainRate >= 2);

		onActivityRefreshBet?.Invoke(mainRate);
		
		//MultiplierBubbleTips
		_isMultiplierTips = CheckMultiplierTips();
		_model.btnBetSpine.gameObject.SetActive(_isMultiplierTips);
		// A bet click wakes the bubble, the first refresh schedules its first showing, and when
		// tips don't apply it is put up.
		if (_isMultiplierTips)
		{
			if (isClickBet)
			{
				OnMultiplierBubbleTipsAwake();
			}
			else
			{
				OnMultiplierBubbleTipsFirstShow();
			}
		}
		else
		{
			OnMultiplierBubbleTipsPutUp();
		}

		//showReward
		RefreshReward();
	}
	
	private void OnClickPlay()
	{
		if (!_passData.isOver())
		{
			return;
		}
		
		//cd
		_passData.reStart();
		
		GMainC.audio.playSoundByID(225, true);
		EnterButtonClickByGold();
	}
	
	private void EnterButtonClickByGold()
	{
		EnterButtonCommon();
	}

	private void EnterButtonCommon()
	{
		//判断金币够不够 如果够就直接点击 不够push金币ui
		int rate = mainRate;
		// With an active buff the level is entered with no gold check. Other ticket-only entries
		// and all gold entries check lvCost; when gold is short, onGoldClick runs and
		// enterLevelBuy is cleared.
		if (CheckOnlyUseTicket())
		{
			if (_buffTicketDiscountLastTime > 0)
			{
				showLoad(true, true);
			}
			else
			{
				//check gold
				if (hme.store.hasEnoughMoney(hme.multiCore.lvCost))
				{
					showLoad(true, true);
				}
				else
				{
					//goldPush
					onGoldClick?.Invoke();
					
					hme.store.enterLevelBuy = false;
				}
			}

		}
		else
		{
			//check gold
			if (hme.store.hasEnoughMoney(hme.multiCore.lvCost))
			{
				showLoad(true);
			}
			else
			{
				//goldPush
				onGoldClick?.Invoke();
				
				hme.store.enterLevelBuy = false;
			}
		}
	}
	
	private void showLoad(bool costMoney, bool isRewardGoldDiscount = false)
	{
		// The flag is saved before loading so it is stored by the time entryScene runs.
		HGameC.playerSave.setBool(ConstData.multiCoreLevelRewardGoldDiscount, isRewardGoldDiscount);

		WinManager.Instance.CloseAll();
			
		HGameUI.loadScene.showLoad(2, entryScene, 5, 800);
	}

	//进入scene
	private void entryScene()
	{
		// Runs as the loading-screen callback: it enters the level at the current rate and then
		// updates the streak of x1 entries.
		hme.miniGame.HideMiniGame();
		HGameUI.gameOuter.IsShowEnterLevelScreen = false;
		hme.multiCore.EnterMultiCoreLevel(mainRate);
		OnEnterLevelScene();
	}	
	#region multiplier
	
	private UnityEngine.UI.Text _txtMultiplierBubble;
	private bool _isMultiplierTips;
	private MultiplierBubbleStatus _multiplierBubbleStatus;
	
	private int _multiplierBubbleFirstShowTimeKey = -1;
	private int _multiplierBubbleShowTimeKey = -1;
	
	/// <summary>
	/// States of the multiplier bubble; FirstShowWait waits for the first 500 ms timer, and PutUp
	/// and Awake mark suppression and its later wake-up.
	/// </summary>
	private enum MultiplierBubbleStatus{None, FirstShowWait, Show, Hide, PutUp, Awake}

	private void InitMultiplier()
	{
		_model.wordMultiplier.gameObject.SetActive(false);
		_multiplierBubbleStatus = MultiplierBubbleStatus.None;
	}
	
	/// <summary>
	/// Cancels both pending timers and then sets the text: it picks the activity text only when the
	/// end expression has a non-negative next time and the start expression a negative one. The
	/// bubble shows 500 ms later.
	/// </summary>
	private void OnMultiplierBubbleTipsFirstShow()
	{
		_model.wordMultiplier.gameObject.SetActive(false);
		_multiplierBubbleStatus = MultiplierBubbleStatus.FirstShowWait;
		if (_multiplierBubbleFirstShowTimeKey != -1)
		{
			TimeDriver.instance.clearTimeOut(_multiplierBubbleFirstShowTimeKey);
		}
		_multiplierBubbleFirstShowTimeKey = -1;
		if (_multiplierBubbleShowTimeKey != -1)
		{
			TimeDriver.instance.clearTimeOut(_multiplierBubbleShowTimeKey);
			_multiplierBubbleShowTimeKey = -1;
		}
		
		//text
		var start = new TimeExpression(GGlobal.enterLevelMultiplierBubbleStartTime);
		var end = new TimeExpression(GGlobal.enterLevelMultiplierBubbleEndTime);
		long startTime = start.getNextTime();
		bool isMultiEvent;
		if (end.getNextTime() < 0)
		{
			isMultiEvent = false;
		}
		else
		{
			if (startTime < 0)
			{
				isMultiEvent = true;
			}
			else
			{
				isMultiEvent = false;
			}
		}
		if (isMultiEvent)
		{
			_txtMultiplierBubble.text = LanguageConfig.getText(GGlobal.enterLevelMultiplierBubbleActivity);
		}
		else
		{
			_txtMultiplierBubble.text = LanguageConfig.getText(GGlobal.enterLevelMultiplierBubbleNormal);
		}

		_multiplierBubbleFirstShowTimeKey = TimeDriver.instance.setTimeOut(OnMultiplierBubbleTipsShow, 500);
	}
	
	/// <summary>
	/// Does nothing if the panel is no longer shown. A put-up bubble becomes Awake and is shown
	/// only if tips still apply; once shown, it hides after ShowCd seconds.
	/// </summary>
	private void OnMultiplierBubbleTipsShow()
	{
		//check gate
		if (!HGameUI.enterLevel.isShow)
		{
			return;
		}
		_multiplierBubbleFirstShowTimeKey = -1;
		
		if (_multiplierBubbleStatus == MultiplierBubbleStatus.PutUp)
		{
			_multiplierBubbleStatus = MultiplierBubbleStatus.Awake;
			if (!_isMultiplierTips)
			{
				return;
			}
		}
		_multiplierBubbleStatus = MultiplierBubbleStatus.Show;
		
		_model.wordMultiplier.gameObject.SetActive(true);
		_multiplierBubbleShowTimeKey = TimeDriver.instance.setTimeOut(OnMultiplierBubbleTipsHide, GGlobal.enterLevelMultiplierBubbleShowCd * 1000);
	}
	
	/// <summary>
	/// Schedules the next show after HideCd seconds, so the bubble keeps cycling until PutUp
	/// cancels a timer.
	/// </summary>
	private void OnMultiplierBubbleTipsHide()
	{
		_multiplierBubbleStatus = MultiplierBubbleStatus.Hide;
		_multiplierBubbleShowTimeKey = -1;
		_model.wordMultiplier.gameObject.SetActive(false);
		_multiplierBubbleFirstShowTimeKey = TimeDriver.instance.setTimeOut(OnMultiplierBubbleTipsShow, GGlobal.enterLevelMultiplierBubbleHideCd * 1000);
	}
	
	/// <summary>
	/// Show, Hide and PutUp are left alone, because a timer is already pending or the bubble is
	/// suppressed.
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
			case MultiplierBubbleStatus.Show:
			case MultiplierBubbleStatus.Hide:
			case MultiplierBubbleStatus.PutUp:
			default:
				break;
		}
	}
	
	/// <summary>
	/// Cancels the pending first show or the hide timer; a visible bubble is hidden and rescheduled
	/// after HideCd seconds. The status becomes PutUp unless it is Awake.
	/// </summary>
	private void OnMultiplierBubbleTipsPutUp()
	{
		switch (_multiplierBubbleStatus)
		{
			case MultiplierBubbleStatus.None:
				return;
			case MultiplierBubbleStatus.FirstShowWait:
				if (_multiplierBubbleFirstShowTimeKey != -1)
				{
					TimeDriver.instance.clearTimeOut(_multiplierBubbleFirstShowTimeKey);
					_multiplierBubbleFirstShowTimeKey = -1;
				}
				break;
			case MultiplierBubbleStatus.Show:
				if (_multiplierBubbleShowTimeKey != -1)
				{
					TimeDriver.instance.clearTimeOut(_multiplierBubbleShowTimeKey);
					_multiplierBubbleShowTimeKey = -1;
					
					_model.wordMultiplier.gameObject.SetActive(false);
					_multiplierBubbleFirstShowTimeKey = TimeDriver.instance.setTimeOut(OnMultiplierBubbleTipsShow, GGlobal.enterLevelMultiplierBubbleHideCd * 1000);
				}
				break;
			case MultiplierBubbleStatus.Hide:
				break;
			default:
				break;
		}

		if (_multiplierBubbleStatus != MultiplierBubbleStatus.Awake)
		{
			_multiplierBubbleStatus = MultiplierBubbleStatus.PutUp;
		}
	}

	/// <summary>
	/// Tips apply only at rate 1, above level enterRate3Open, once the x1 streak reaches its
	/// threshold.
	/// </summary>
	private bool CheckMultiplierTips()
	{
		//rate1
		bool isMultiplierGoldOpen = mainRate == 1;
		//open
		isMultiplierGoldOpen = isMultiplierGoldOpen && mainLineLevel > GGlobal.enterRate3Open;
		//rate
		bool isReachX1LimitToShow = HGameC.playerSave.getStringNum(ConstData.EnterLevelContinueX1Count) >= GGlobal.enterLevelMultiplierContinueX1Count;

		return isMultiplierGoldOpen && isReachX1LimitToShow;
	}
	
	private void OnEnterLevelScene()
	{
		// The saved streak counts consecutive x1 entries: it goes up by 1 at rate 1 and resets to
		// "0" at any other rate.
		if (mainRate == 1)
		{
			HGameC.playerSave.addStringValue(ConstData.EnterLevelContinueX1Count, 1);
		}
		else
		{
			HGameC.playerSave.setString(ConstData.EnterLevelContinueX1Count, "0");
		}
	}
	#endregion multiplier	

	private void OnClickClose()
	{
		onCloseClick?.Invoke();
	}

	public void OnExit()
	{
	}

	/// <summary>
	/// Clears the interval and both timeouts; the keys may be -1 when nothing is pending.
	/// </summary>
	public void Dispose()
	{
		TimeDriver.instance.clearInterval(_buffIntervalIndex);
		TimeDriver.instance.clearTimeOut(_multiplierBubbleFirstShowTimeKey);
		TimeDriver.instance.clearTimeOut(_multiplierBubbleShowTimeKey);
	}
}
