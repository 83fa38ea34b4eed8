/*
 * Runs a bingo activity screen with two panels. On the choose panel the player buys one or two
 * cards; on the play panel each spin draws a numbered ball. RequestSpin sends a spin request, and
 * the server's ball number comes back as a player event. That event starts a callback chain:
 * ShowBall, CheckBall, ShowReward, CheckLink, CheckCardComplete, then SpinComplete, which requests
 * the next spin while auto-spin is on. Each completed line queues a card type; ShowStageCard fills
 * a row of stage slots with these, and a full row plays a gift box, grants a reward and starts the
 * next stage. The flags _isSpinning, _isContinue and _isSpineRolling gate buttons, escape and
 * timings, while WaitingCallback and ExecuteCallback count pending animations so a shared callback
 * fires once.
 */
using System;
using System.Linq;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using Framework.Tools;
using GamePlus.Analysis;
using ShineEngine;
using Spine;
using Spine.Unity;
using Tripeaks.Utils;
using UnityEngine;
using UnityEngine.UI;
using src.game.view.tool;
using UIModelBase = ShineEngine.UIModel;

/// <summary>
/// Screen controller; all widgets are reached through _model, and activity state is read from Data
/// and Config, both keyed by efq.
/// </summary>
public class HBingoUI : HGameUIBase
{
    /// <summary>
    /// Generated view model, created and stored by createModel; every widget access goes through
    /// it.
    /// </summary>
    private UIModel_bingoUI _model;
    /// <summary>
    /// Activity id used for the timer, help tips, grand-prize flags, start-dialog save key and
    /// tutorial flags, while efq keys the bingo config and data.
    /// </summary>
    private const int ActivityId = 520;
    /// <summary>
    /// Ball tray layout: slot s sits at x = -BallWidth * s - BallBaseX, so slot 0 is at -50 and
    /// slot 1 at -212, with y fixed at BallBaseY.
    /// </summary>
    private const float BallBaseX = 50f;
    private const float BallBaseY = 32f;
    private const float BallWidth = 162f;
    /// <summary>
    /// Side length of the card grid; cell (2,2) is the free centre star, and the anti-diagonal test
    /// uses x + y == 4, i.e. LinkNum - 1.
    /// </summary>
    private const int LinkNum = 5;
    /// <summary>
    /// The tray holds at most ListFullNum - 1 = 6 balls; once 6 are present, ShowBall slides them
    /// and drops the oldest before adding a new one.
    /// </summary>
    private const int ListFullNum = 7;
    /// <summary>
    /// Currency ids: CurrencyCoin pays for coin-priced cards and is shown as the reward item, and
    /// CurrencyWell drives the spin-cost label colour and the shop red point.
    /// </summary>
    private const int CurrencyCoin = 1;
    private const int CurrencyWell = 45;
    /// <summary>
    /// Values of shopCurrencyType on a card purchase config: 1 is priced through the coin shop
    /// config, 2 through the platform price of the product id.
    /// </summary>
    private const int OperationActivity1CurrencyTypeTool = 1;
    private const int OperationActivity1CurrencyTypeCash = 2;
    /// <summary>
    /// Player event ids subscribed in init.
    /// </summary>
    private const int PlayerEventRefreshCurrency = 7;
    private const int OperationsActivity1PackOpen = 631;
    private const int PlayerEventRefreshDaily = 438;
    private const int PlayerEventRefreshOperationActivity = 450;
    private const int PlayerEventBingoLotteryMachineResult = 735;
    private const int PlayerEventBingoRefreshCard = 736;
    /// <summary>
    /// True from an accepted spin request until SpinComplete; while set, shop, help and level
    /// buttons and escape are ignored, and a new tap does not spin.
    /// </summary>
    private bool _isSpinning;
    /// <summary>
    /// Auto-spin mode, entered by long press; SpinComplete keeps requesting spins while it is set,
    /// and a tap or long press clears it through StopContinue.
    /// </summary>
    private bool _isContinue;
    /// <summary>
    /// True while the machine spine is in its rolling phase; ShowBall uses it to choose the short
    /// or long delays and to skip the start animation.
    /// </summary>
    private bool _isSpineRolling;
    private int _goldToShow;
    /// <summary>
    /// One-based stage number, derived in InitStage from the completed-line count and advanced by
    /// ReloadNewStage.
    /// </summary>
    private int _currentStage;
    /// <summary>
    /// Cost taken in the last accepted RequestSpin, only logged with the spin result.
    /// </summary>
    private int _currentCost;
    /// <summary>
    /// The looping rolling track; wind-down code hooks AfterSpineRolling to its Complete and clears
    /// the field, so the current loop finishes before idle and the hook is added only once.
    /// </summary>
    private TrackEntry _rollingSpineTrackEntry;
    /// <summary>
    /// Hold time in milliseconds for a long press on Spin, also reused as the delay before the tray
    /// shifts on a first spin.
    /// </summary>
    private const int LongClickInterval = 1000;
    private ResourceColumnShowTool _resourceColumnShowTool;
    /// <summary>
    /// Indices returned by AddResourceByCurrencyType, used later to target an entry such as the red
    /// point on the well currency.
    /// </summary>
    private int _resourceColumnCoinIndex;
    private int _resourceColumnCurrencyIndex;
    private ActivityGiftShowTool _activityGiftShowTool;
    private EnterLevelBtnViewTool _enterLevelBtnViewTool;
    private const string StopSpinText = "STOP";
    private const string StartSpinText = "SPIN";
    /// <summary>
    /// Config of the last card purchase, set by ChooseCard and read by OnBingoRefreshCard to log
    /// the payment type and cost.
    /// </summary>
    private GOperationsActivity1Config _buyCardOpConfig;
    /// <summary>
    /// Handle of the pending long-press timer; a value above 0 means a press is still pending, and
    /// it is reset to 0 when the long press fires.
    /// </summary>
    private int _spinButtonClickTimeout;
    /// <summary>
    /// Reward id captured in RequestSpin for the current stage, shown and logged by CheckStageGift
    /// when the stage row fills.
    /// </summary>
    private int _stageRewardId;
    /// <summary>
    /// Pending-call counts per callback delegate, created on first use; keys are delegate
    /// instances, so each closure is counted separately.
    /// </summary>
    private SMap<Action, int> _waitingCallbackCount;
    /// <summary>
    /// Set when the tutorial starts; while true, spin steps fire guide events, and it is cleared on
    /// enter, exit, going offline or lacking currency.
    /// </summary>
    private bool isGuide;

    public HPlayer hme = HGameC.player;
    /// <summary>
    /// Balls in the tray, oldest first; the oldest sits at slot 0 (x = -50) and newer ones extend
    /// further left.
    /// </summary>
    private readonly SList<BingoBall> _balls = new SList<BingoBall>();
    /// <summary>
    /// Cards on the play panel keyed by their child index under _model.card.
    /// </summary>
    private readonly IntObjectMap<BingoCard> _cards = new IntObjectMap<BingoCard>();
    /// <summary>
    /// Stage-row slots keyed by child index under _model.stageCards.
    /// </summary>
    private readonly IntObjectMap<BingoStageCard> _stageCards = new IntObjectMap<BingoStageCard>();
    /// <summary>
    /// Queue of card types for completed lines not yet placed in the stage row; LinkAnim appends
    /// and ShowStageCard removes from the front.
    /// </summary>
    private readonly IntList _cardCompleteToShow = new IntList();
    /// <summary>
    /// Cells hit by the latest ball, filled by CheckBall and consumed and cleared by CheckLink.
    /// </summary>
    private readonly SList<BingoCardNum> _newGetNums = new SList<BingoCardNum>();
    
    /// <summary>
    /// Builds the view model and keeps it in _model so the rest of the class can use typed widgets.
    /// </summary>
    protected override UIModelBase createModel()
    {
        return _model = new UIModel_bingoUI();
    }

	private GBingoMainConfig Config => GBingoMainConfig.getG(efq);

	private BingoPart Part => hme.bingo;

    /// <summary>
    /// The null-conditional chain yields null when the part data or its function map is absent.
    /// </summary>
    private BingoData Data => Part.getHPartData()?.functionDataMap?.get(efq);

    /// <summary>
    /// One-time setup: button handlers, resource column, helper tools and player event listeners.
    /// </summary>
    protected override void init()
    {
        base.init();
        // efq has to be set here, before the resource column is built with it and before any
        // Config or Data access.
        efq = 843;
        _model.Button_close.click = hide;
        _model.Button_help.click = () =>
        {
            // Buttons that open other screens ignore clicks while a spin or auto-spin is running;
            // the same guard repeats in the handlers below.
            if (_isContinue || _isSpinning) return;
            HGameUI.activityImageHelp.ShowTips(GTextEnum.Help_title, "", ActivityId, true);
        };
        _model.Button_grand.click = OnClickGrand;
        _model.bingoChooseItem.Button_choose.click = () => ChooseCard(1);
        _model.bingoChooseItem2.Button_choose.click = () => ChooseCard(2);
			_resourceColumnShowTool = new ResourceColumnShowTool(_model.commonResourceColumn.gameObject);
			_resourceColumnCoinIndex = _resourceColumnShowTool.AddResourceByCurrencyType(1);
			_resourceColumnCurrencyIndex = _resourceColumnShowTool.AddResourceByCurrencyType(45, () =>
			{
				if (_isContinue || _isSpinning) return;
				HActivityShopUI.ClickShopButton(efq);
			}, efq);
        _activityGiftShowTool = new ActivityGiftShowTool(_model.btnGiftShow);
        _model.debrisExchangeShopBtn.Button.click = () =>
        {
            if (_isContinue || _isSpinning) return;
            HDebrisExchangeShopUI.ClickShopButton(efq);
        };
        _model.btnActivityShop.btnActivityShop.click = () =>
        {
            if (_isContinue || _isSpinning) return;
            HActivityShopUI.ClickShopButton(efq);
        };
        _enterLevelBtnViewTool = new EnterLevelBtnViewTool(_model.enterLevelBtnView, OnButtonEnterLevelClick);
        registPlayerEventListener(PlayerEventRefreshCurrency, OnRefreshCurrency);
        registPlayerEventListener(OperationsActivity1PackOpen, OnActivityPackOpen);
        registPlayerEventListener(PlayerEventRefreshDaily, OnDaily);
        registPlayerEventListener(PlayerEventRefreshOperationActivity, OnRefreshOperationActivity);
        registPlayerEventListener(PlayerEventBingoLotteryMachineResult, OnBingoLotteryMachineResult);
        registPlayerEventListener(PlayerEventBingoRefreshCard, OnBingoRefreshCard);
    }
    
    protected override void onEnter()
    {
        base.onEnter();
        isGuide = false;

        // Offline players are sent out at once, before any panel or data is touched.
        if (!hme.hsystem.checkOnline(true))
        {
            hide();
            return;
        }

        MatchUtil.bgMatch(_model.Image_bg.transform);
        _enterLevelBtnViewTool.RefreshLevel();

        _activityGiftShowTool.initData(efq, GTextEnum.PuzzleGiftShowTitle);
        HDebrisExchangeShopUI.CheckShopButton(efq, _model.debrisExchangeShopBtn, true, () =>
        {
            HActivityShopUI.CheckShopButton(efq, _model.btnActivityShop, true);
        });
        initTime(ActivityId, _model.timeRoot.transform);
        // Flags are reset on every entry, since a previous visit may have closed mid-spin.
        _isSpinning = false;
        _isContinue = false;
        _isSpineRolling = false;
        _goldToShow = 0;

        InitStage();
        // Existing cards load the play panel directly, passing false so gold markers appear
        // without their intro animation; otherwise the purchase panel is shown.
        if (Data.cardList.Count > 0)
            LoadPlay(false);
        else
            LoadChoose();

        // May open the grand-prize popup and chains the start dialog and tutorial after it.
        LoadGrandPrize();

        // Counts left from a previous visit are dropped, so callbacks registered now are not held
        // back by old counts.
        _waitingCallbackCount?.clear();

        GMainC.audio.playSoundByID(370, true);
        EventTracker.Instance().LogEvent("bingo_open");
    }

    /// <summary>
    /// Ball objects are destroyed here because LoadPlay and ShowBall instantiate them under
    /// mask_list; card cells are cleared separately by LoadCard.
    /// </summary>
    protected override void onExit()
    {
        base.onExit();
        isGuide = false;
        _activityGiftShowTool.ClearGiftTime();

        foreach (var ball in _balls)
            Destroy(ball.Element.gameObject);
        _balls.clear();

        GMainC.audio.playSoundByID(1, true);
    }

    protected override void dispose()
    {
        base.dispose();
        _resourceColumnShowTool?.Dispose();
        _resourceColumnShowTool = null;
        _enterLevelBtnViewTool?.Dispose();
        _enterLevelBtnViewTool = null;
    }

	/// <summary>
	/// While a spin or auto-spin runs, returns true without calling the base, so the base escape
	/// handling is skipped.
	/// </summary>
	public override bool escHide()
	{
		if (_isContinue || _isSpinning)
		{
			return true;
		}

		return base.escHide();
	}

	#region 刷新界面

	/// <summary>
	/// One-second throttle on card purchases; ChooseCard restarts it on each accepted click.
	/// </summary>
	private readonly TimePassData _buyCardTimePassData = TimePassData.createForOver(1000);
	
    /// <summary>
    /// Only well-currency changes matter: the shop red point is refreshed and the spin-cost label
    /// turns red when the balance is below the current stage cost.
    /// </summary>
    private void OnRefreshCurrency(object args)
    {
	    if ((int)args == CurrencyWell)
	    {
		    var showRedPoint = HActivityShopUI.CheckRedPoint(efq);
		    _resourceColumnShowTool.SetRedPointActive(_resourceColumnCurrencyIndex, showRedPoint);
		    
			// 心球资源不够，变红
		    var stage = Part.GetCurrentStage(efq);
			var cost = GBingoMainConfig.getStageCost(efq, stage);
			_model.Text_spinCost.text.color = HGameC.player.hrole.hasCurrency(CurrencyWell, cost) ? Color.white : Color.red;
	    }
    }

    private void OnButtonEnterLevelClick()
    {
	    if (_isContinue || _isSpinning) return;
	    
	    GMainC.audio.playSoundByID(24, true);
	    hme.hrole.enterMainLevel();
    }

    private void OnRefreshOperationActivity(object obj)
    {
        _activityGiftShowTool.RefreshGift();
    }

    private void OnDaily()
    {
        _activityGiftShowTool.RefreshGift();
    }

    private void OnActivityPackOpen()
    {
        _activityGiftShowTool.RefreshGift();
    }

    #endregion

    #region 切换选卡和玩牌

    /// <summary>
    /// Slides choose down off screen and play up into place: play starts at y = -1500, choose moves
    /// to -1500 in 0.3 s, is hidden, then play moves to 0.
    /// </summary>
    private void SwitchPlay()
    {
        _model.choose.setActive(true);
        _model.play.setActive(true);
        _model.play.transform.anchoredPosition = new Vector2
        {
            x = _model.choose.transform.anchoredPosition.x,
            y = -1500
        };
        _model.choose.transform.DOAnchorPosY(-1500, 0.3f).onComplete = () =>
        {
            _model.choose.setActive(false);
            _model.play.transform.DOAnchorPosY(0, 0.3f);
        };
    }

    /// <summary>
    /// Reverse of SwitchPlay; the flags are only cleared after the choose panel has arrived, so
    /// buttons stay blocked during the transition.
    /// </summary>
    private void SwitchChoose()
    {
        _model.play.setActive(true);
        _model.choose.setActive(true);
        _model.choose.transform.anchoredPosition = new Vector2
        {
            x = _model.play.transform.anchoredPosition.x,
            y = -1500
        };
        _model.play.transform.DOAnchorPosY(-1500, 0.3f).onComplete = () =>
        {
            _model.play.setActive(false);
            _model.choose.transform.DOAnchorPosY(0, 0.3f).OnComplete(() =>
            {
                _isSpinning = false;
                _isContinue = false;
                _isSpineRolling = false;

                // With exactly one completed line, a guide event is fired again.
                if (Data.completeList.Count == 1)
                {
                    GameC.guide.triggerEvent(1266); // 重新触发 checkbox
                }
            });
        };
    }

    #endregion

    #region 加载选卡面板

    /// <summary>
    /// Shows the choose panel immediately at y = 0 without animation and stops the rolling machine
    /// sound started in ShowBall.
    /// </summary>
    private void LoadChoose()
    {
        _model.play.setActive(false);
        _model.choose.setActive(true);

        LoadChooseCard(0, _model.bingoChooseItem);
        LoadChooseCard(1, _model.bingoChooseItem2);
        _model.choose.transform.anchoredPosition = new Vector2
        {
            x = _model.play.transform.anchoredPosition.x,
            y = 0
        };
        GMainC.audio.stopSoundByID(367);
    }

    /// <summary>
    /// Fills one purchase option from Config.cardCost[index]: entry 0 is the purchase config id,
    /// and the following entries are card type ids whose gold amounts add up to the shown maximum
    /// reward.
    /// </summary>
    private void LoadChooseCard(int index, UIElement_bingoChooseItem element)
    {
        element.setActive(false);
        // The option stays hidden when the config has no row for this index or the id is not
        // positive.
        if (index >= Config.cardCost.Length) return;
        var id = Config.cardCost[index][0];
        if (id <= 0) return;

        element.setActive(true);
        var operationActivityConfig = hme.operationsActivity1.GetSingleConfig(id);
        var tagId = operationActivityConfig.productId;
        
        // Cash-priced options show the platform price; others show the coin shop cost, and a cost
        // of 0 is shown as free without an icon.
        if (operationActivityConfig.shopCurrencyType == OperationActivity1CurrencyTypeCash)
        {
            element.Image_cost.setActive(true);
            element.Image_cost.load(GGlobal.dollar_Icon);
            element.Text_cost.setString($"{OsUtil.Price(tagId)}");
        }
        else
        {
            var shopGold = GCoinShopConfig.getG(tagId).costCurrency[1];
            if (shopGold > 0)
            {
                element.Image_cost.setActive(true);
                element.Image_cost.load(GGlobal.gold_Icon);
                element.Text_cost.setString($"x{shopGold}");
            }
            else
            {
                element.Image_cost.setActive(false);
                element.Text_cost.setString(GTextEnum.Bingo_free);
            }
        }
			
        // Example: a row {id, 1, 2} gives max = getCardGoldNum(efq, 1) + getCardGoldNum(efq, 2).
        var max = 0;
        for (var i = 1; i < Config.cardCost[index].Length; i++)
        {
            var typeId = Config.cardCost[index][i];
            max += Part.getCardGoldNum(efq, typeId);
        }
        element.Text_max.setString(GTextEnum.Bingo_reward);
        element.Text_title.setString(index == 0 ? GTextEnum.Bingo_card1 : GTextEnum.Bingo_card2);
        element.Text_reward.setString(max.ToCurrency() ?? "");
        element.Button_choose.setTextString(GTextEnum.Bingo_choose);
    }

    /// <summary>
    /// Buys option num (1 maps to cardCost row 0, 2 to row 1); the cards arrive later through
    /// OnBingoRefreshCard.
    /// </summary>
    private void ChooseCard(int num)
    {
        if (!hme.hsystem.checkOnline(true))
            return;

        // Clicks within a second of the last accepted purchase are dropped.
        if (!_buyCardTimePassData.isOver())
            return;
        _buyCardTimePassData.reStart();
        
        var id = num == 1 ? Config.cardCost[0][0] : Config.cardCost[1][0];
        _buyCardOpConfig = hme.operationsActivity1.GetSingleConfig(id);
        if (_buyCardOpConfig.shopCurrencyType == OperationActivity1CurrencyTypeTool) // 金币购买
        {
            var shopGold = GCoinShopConfig.getG(_buyCardOpConfig.productId).costCurrency[1];
            // Only coin-priced, non-free options are checked against the coin balance; cash
            // options go straight to buyOnce.
            if (shopGold > 0 && !hme.hrole.hasCurrency(CurrencyCoin, shopGold))
            {
                HGameUI.getTips().showText(GTextEnum.Bingo_nofund, new Vector3());
                return;
            }
        }
        hme.hfunc.getOperationsActivity1Tool(id).buyOnce(_buyCardOpConfig.id);
    }

    #endregion

    #region 加载玩牌面板

    /// <summary>
    ///     服务器推送选的牌
    /// </summary>
    private void OnBingoRefreshCard(object args)
    {
        // The event payload is used only for its count in the log; the cards themselves are read
        // from Data by LoadPlay.
        if (!(args is SList<BingoCardData> chooseCards))
            return;
        // Passing true makes gold markers play their intro animation on freshly bought cards.
        LoadPlay(true);
        SwitchPlay();
        
        int paymentType;
        float cost;
        // paymentType is 0 for a free coin-shop option, 1 for a paid coin option and 2 for cash;
        // bingo_type is 0 for one card and 1 otherwise.
        if (_buyCardOpConfig.shopCurrencyType == OperationActivity1CurrencyTypeTool)
        {
            cost = GCoinShopConfig.getG(_buyCardOpConfig.productId).costCurrency[1];
            paymentType = cost > 0 ? 1 : 0;
        }
        else
        {
            paymentType = 2;
            cost = OsUtil.Price(_buyCardOpConfig.productId);
        }
        
        EventTracker.Instance()
            .Add("bingo_type", chooseCards.Count == 1 ? 0 : 1)
            .Add("bingo_cost_type", paymentType)
            .Add("bingo_cost", cost)
            .LogEvent("bingo_choice");
    }

    /// <summary>
    /// Rebuilds the play panel from Data: spin cost, ball tray, Spin button pointer handlers and
    /// cards. ischoose controls the gold marker animation.
    /// </summary>
    private void LoadPlay(bool ischoose)
    {
        _isSpinning = false;
        _isContinue = false;
        _isSpineRolling = false;

        _model.choose.setActive(false);
        _model.play.setActive(true);
        _model.play.transform.anchoredPosition = new Vector2
        {
            x = _model.play.transform.anchoredPosition.x,
            y = 0
        };

        // The ball and number items are templates cloned with Instantiate, so the originals stay
        // hidden.
        _model.bingoBallItem.setActive(false);
        _model.bingoNumItem.setActive(false);
        _model.Spine_roll.skeleton.AnimationState.SetAnimation(0, "idle", false);
        _rollingSpineTrackEntry = null;
        _model.Text_spin.setString(StartSpinText);
        _model.Text_autoHint.setString(GTextEnum.Bingo_auto);
        _model.Text_autoHint.setActive(true);

        var stage = Part.GetCurrentStage(efq);
        var cost = GBingoMainConfig.getStageCost(efq, stage);
        // A negative cost is treated as missing config: the error is logged and the method returns
        // before the tray, handlers and cards are built.
        if (cost < 0)
        {
            Ctrl.errorLog("bingo 活动，没有配置消耗,funcId:", efq, ", currStage:", stage);
            return;
        }

        var currConfig = GCurrencyConfig.getG(CurrencyWell);
        var itemConfig = GItemConfig.getG(currConfig.bindItemID);
        _model.Image_spinCost.load(itemConfig.icon);
        _model.Text_spinCost.setString($"x{cost}");
        _model.Text_spinCost.text.color = HGameC.player.hrole.hasCurrency(CurrencyWell, cost) ? Color.white : Color.red;

        // Old ball objects are destroyed before the tray is rebuilt so no duplicates remain under
        // mask_list.
        foreach (var ball in _balls)
        {
            if (ball.Element?.transform != null)
            {
                Destroy(ball.Element.gameObject);
            }
        }

        _balls.clear();
        var balls = new SList<BingoBall>();
        var i = 0;
        // Takes up to 6 of the most recent drawn numbers, newest first, reading numberList from
        // its end.
        for (; i < ListFullNum - 1; i++)
        {
            if (Data.numberList.Count <= i) break;
            var num = Data.numberList[Data.numberList.Count - 1 - i];
            var ball = new BingoBall
            {
                Num = num
            };
            var obj = Instantiate(_model.bingoBallItem.gameObject, _model.mask_list.transform);
            var element = new UIElement_bingoBallItem();
            element.init(obj);
            element.Text_num.setString($"{num}");
            // Icon choice: every cardNumberRandom range holding num overrides the icon, so the
            // last matching range with a matching icon index wins; ballIcons[0] is the fallback.
            var icon = Config.ballIcons[0];
            for (var j = 0; j < Config.cardNumberRandom.Length; j++)
            {
                var role = Config.cardNumberRandom[j];
                if (role.key <= num && num <= role.value && Config.ballIcons.Length > j)
                {
                    icon = Config.ballIcons[j];
                }
            }
            element.Image_bg.load(icon);
            // Divides by the mask_list scale so the ball keeps its template size under the scaled
            // parent.
            var realScale = element.transform.localScale.x / _model.mask_list.transform.localScale.x;
            element.transform.localScale = Vector3.one * realScale;
            element.setActive(true);
            ball.Element = element;
            balls.add(ball);
        }
        // Adds balls oldest first. Example with 3 numbers (i = 3): j = 2, the oldest, gets x =
        // -50; j = 1 gets -212; j = 0, the newest, gets -374.
        for (var j = i - 1; j >= 0; j--)
        {
            var ball = balls[j];
            ball.Element.transform.anchoredPosition = new Vector2
            {
                x = (-BallWidth) * (i - 1 - j) - BallBaseX,
                y = BallBaseY
            };
            _balls.add(ball);
        }

        // Handlers are reassigned on every load, which replaces those from any earlier load.
        var ePointer = _model.Button_spin.getPointer();
        // Pressing starts a LongClickInterval timer; if it fires outside a tutorial and with no
        // alert open, the handle is zeroed and the long-press path runs.
        ePointer.onDown = () =>
        {
            if (_spinButtonClickTimeout > 0)
			{
				clearTimeOut(_spinButtonClickTimeout);
			}
			
            _spinButtonClickTimeout = setTimeOut(() =>
            {
	            if (!HGameC.tutorial.IsGuide && !HGameUI.alert2.isShow)
	            {
		            _spinButtonClickTimeout = 0;
		            OnLongClickSpin();
	            }
            }, LongClickInterval);
        };

        // A click only counts as a tap while the long-press timer is still pending, so releasing
        // after a long press does not also spin.
        ePointer.onClick = () =>
        {
	        if (_spinButtonClickTimeout > 0)
	        {
		        clearTimeOut(_spinButtonClickTimeout);
		        OnClickSpin();
	        }
        };

        ePointer.onUp = () =>
        {
            // The clear is deferred through callLater, so handlers run in the same frame still see
            // the pending handle.
            TimeDriver.instance.callLater(() =>{
           		if (_spinButtonClickTimeout > 0)
				{
					clearTimeOut(_spinButtonClickTimeout);
				}
            });   
        };

        // Every card slot is hidden first; only the first Data.cardList.Count slots are loaded and
        // shown.
        _cards.clear();
        var length = _model.card.transform.childCount;
        for (var j = 0; j < length; j++)
        {
            var card = _model.card.transform.GetChild(j);
            card.gameObject.SetActive(false);

            if (j >= Data.cardList.Count) break;

            var element = new UIElement_bingoCardItem();
            element.init(card.gameObject);
            element.setActive(true);
				
            _cards.put(j, LoadCard(j, element, Data.cardList[j], ischoose));
        }
    }
    

    #endregion

    #region 加载阶段刷新面板

    /// <summary>
    /// Builds the stage row from Data.completeList, which holds the card type of every completed
    /// line; every 5 entries make one stage.
    /// </summary>
    private void InitStage()
    {
        _model.stage.setActive(true);
        
        _stageCards.clear();
        _cardCompleteToShow.clear();

        var length = _model.stageCards.transform.childCount;
        var completeList = Data.completeList;
        var currParentNum = 5;
        // Example: 7 entries give _currentStage = 7 / 5 + 1 = 2 and completeNum = 2, so slots 0
        // and 1 show entries 5 and 6.
        _currentStage = completeList.Count / currParentNum + 1;
        var completeNum = completeList.Count % currParentNum;

        // Past the last configured stage, the counter shows infinity and the last icon is reused.
        if (_currentStage <= Config.scoreIcons.Length)
        {
            _model.Text_currentIndex.setString($"{_currentStage}");
            _model.Text_totalIndex.setString($"/{Config.scoreIcons.Length}");
            _model.Button_gift.transform.GetComponent<ImageLoader>().load(Config.scoreIcons[_currentStage - 1]);
        }
        else
        {
            _model.Text_currentIndex.setString("∞");
            _model.Text_totalIndex.setString("");
            _model.Button_gift.transform.GetComponent<ImageLoader>().load(Config.scoreIcons[Config.scoreIcons.Length - 1]);
        }

        _model.Text_stage.setString(GTextEnum.Bingo_stage);

        // Shows the rewards of the current stage; a reward id of 0 or less shows nothing.
        _model.Button_gift.click = () =>
        {
            if (_isContinue || _isSpinning) return;

            var rewardId = GetRewardByStage(_currentStage);
            if (rewardId <= 0) return;
            var rewardList = RewardConfig.get(rewardId).items;

            HGameUI.itemTips.showTips(this, rewardList, _model.Button_gift.gameObject, true, true);
        };

        for (var i = 0; i < length; i++)
        {
            var transform = _model.stageCards.transform.GetChild(i);
            var element = new UIElement_bingoStageCard();
            element.init(transform.gameObject);
            element.Image_card.setActive(false);
            element.Image_card2.setActive(false);
            element.Image_cover.setActive(false);
            element.Effect_get.setActive(false);
            element.Effect_streamer.setActive(false);
            var card = new BingoStageCard
            {
                Element = element,
                Type = 0,
                IsComplete = i < completeNum
            };
            _stageCards.put(i, card);
            if (!card.IsComplete) continue;
            
            var type = completeList[currParentNum * (_currentStage - 1) + i];
            card.Type = type;
            // Type 1 shows Image_card and any other type shows Image_card2; the same rule is used
            // in ShowStageCard.
            if (type == 1)
            {
                element.Image_card.setActive(true);
            }
            else
			{
				element.Image_card2.setActive(true);
			}
            element.Image_card.transform.localScale = Vector3.one;
            element.Image_card2.transform.localScale = Vector3.one;
            element.Image_cover.setActive(true);
            element.Image_cover.load(Config.scoreCardCoverIcons[i]);
            element.Effect_streamer.setActive(true);
        }
    }

    /// <summary>
    ///     Stage的奖励最后都可能是NextStageReward，方法用于动态返回奖励ID
    /// </summary>
    private int GetRewardByStage(int stage)
    {
        var cardStageDic = GBingoMainConfig.getCardStageDic(efq);
        if (cardStageDic == null) return 0;

        var stageSection = cardStageDic.get(stage);
        var currLevel = hme.hrole.getHPartData().levelLevel;
        if (stageSection == null)
        {
            return Data.nextStageRewardId;
        }

        return stageSection.get(currLevel);
    }

    #endregion

    #region 加载卡片

    /// <summary>
    /// Clears the cells of the previous card under layout and builds a 5x5 grid of BingoCardNum,
    /// indexed [X][Y], for this card.
    /// </summary>
    private BingoCard LoadCard(int index, UIElement_bingoCardItem element, BingoCardData data, bool isChoose)
    {
        Utility.ClearChild(element.layout.transform);

        var card = new BingoCard
        {
            Index = index,
            Type = data.type,
            IsComplete = data.isComplete,
            Element = element,
            Nums = new BingoCardNum[LinkNum][]
        };
        // A completed card gets no cells: its rows stay null, the grid is faded out and the bingo
        // spine loops idle.
        if (data.isComplete)
        {
            element.canvas.transform.GetComponent<CanvasGroup>().alpha = 0;
            element.Spine_bingo.setActive(true);
            element.Spine_bingo.skeleton.AnimationState.SetAnimation(0, "idle", true);
            return card;
        }

        // Position markers are children of element.pos in row-major order, j * 5 + k; missing
        // markers leave null, and those cells keep their layout position.
        var bingoPosArray = new Transform[LinkNum][];
        var posLength = element.pos.transform.childCount;
        for (var j = 0; j < LinkNum; j++)
        {
            bingoPosArray[j] = new Transform[LinkNum];
            for (var k = 0; k < LinkNum; k++)
            {
                if (j * LinkNum + k >= posLength) break;
                bingoPosArray[j][k] = element.pos.transform.GetChild(j * LinkNum + k);
            }
        }

        element.canvas.transform.GetComponent<CanvasGroup>().alpha = 1;
        element.Spine_bingo.setActive(false);
        for (var j = 0; j < LinkNum; j++)
        {
            card.Nums[j] = new BingoCardNum[LinkNum];
            for (var k = 0; k < LinkNum; k++)
            {
                var num = new BingoCardNum
                {
                    X = j,
                    Y = k,
                    ParentCard = card
                };
                card.Nums[j][k] = num;
                var obj = Instantiate(_model.bingoNumItem.gameObject, element.layout.transform);
                var numElement = new UIElement_bingoNumItem();
                numElement.init(obj);
                numElement.setActive(true);
                num.Element = numElement;

                if (bingoPosArray[j][k] != null)
                {
                    numElement.transform.position = bingoPosArray[j][k].position;
                }

                numElement.Image_bg.setActive(data.type == 1);
                numElement.Image_bg2.setActive(data.type == 2);
                numElement.Image_star.setActive(false);
                numElement.Effect_get.setActive(false);
                numElement.Effect_tail.setActive(false);
                numElement.Effect_link.setActive(false);
                // The centre cell is a free star: Num 0 and already hit, which FindStarNum relies
                // on and which lets lines through the centre complete with four hits.
                if (j == k && j == 2)
                {
                    num.Num = 0;
                    num.IsGet = true;
                    numElement.Image_hit.setActive(true);
                    numElement.Text_num.setActive(false);
                    numElement.Image_star.setActive(true);
                    numElement.Image_gold.setActive(false);
                    numElement.Image_gold2.setActive(false);
                    numElement.Image_goldBorder.setActive(false);
                    numElement.Image_goldBorder2.setActive(false);
                    continue;
                }

                SetCardNum(num, data.card[j][k], data.type, isChoose);
            }
        }

        return card;
    }

    /// <summary>
    /// Sets one cell from server data: a completed cell shows the hit mark in white, and an open
    /// cell shows its number in the card-type colour and an optional gold marker.
    /// </summary>
    private void SetCardNum(BingoCardNum num, BingoGridData data, int cardType, bool isChoose)
    {
        var numEle = num.Element;
        num.Num = data.number;

        numEle.Text_num.setActive(true);
        numEle.Text_num.setString($"{data.number}");
        numEle.Image_gold.setActive(false);
        numEle.Image_gold2.setActive(false);
        numEle.Image_goldBorder.setActive(false);
        numEle.Image_goldBorder2.setActive(false);
        if (data.isComplete)
        {
            num.IsGet = true;
            numEle.Image_hit.setActive(true);
            numEle.Text_num.text.color = Color.white;
            return;
        }

        num.IsGet = false;
        numEle.Image_hit.setActive(false);
        // Colour components are written on a 0 to 255 scale and divided by 255 to get Unity's 0 to
        // 1 range.
        numEle.Text_num.text.color = cardType == 1 ? new Color(38, 107, 173, 255) / 255 : new Color(173, 89, 7, 255) / 255;

        var goldNum = data.goldNum;
        num.GoldNum = goldNum;
        // Cells without gold stop here with both gold images hidden.
        if (goldNum <= 0) return;
        var endPos = new Vector2(27, -27);
        var delayTime = 0.5f;
        var apperTime = 0.5f;
        var waitTime = 0.5f;
        var shrinkTime = 0.3f;
        if (cardType == 1)
        {
            numEle.Image_gold.setActive(true);
            numEle.Image_goldBorder.setActive(true);
            // Intro for new cards: wait 0.5 s, scale from 0 to 2 in 0.5 s, hold 0.5 s, then shrink
            // to 1 while moving to (27, -27) in 0.3 s, 1.8 s in all. The image is drawn last
            // during the intro and moved to sibling index 5 afterward.
            if (isChoose)
            {
                numEle.Image_gold.transform.SetAsLastSibling();
                numEle.Image_gold.transform.localScale = Vector3.zero;
                numEle.Image_gold.transform.localPosition = Vector3.zero;
                var seq = DOTween.Sequence();
                seq.AppendInterval(delayTime);
                seq.Append(numEle.Image_gold.transform.DOScale(2, apperTime));
                seq.AppendInterval(waitTime);
                seq.Append(numEle.Image_gold.transform.DOScale(Vector3.one, shrinkTime));
                seq.Join(numEle.Image_gold.transform.DOLocalMove(endPos, shrinkTime));
                seq.onComplete = () => { numEle.Image_gold.transform.SetSiblingIndex(5); };
            }
            else
            {
                numEle.Image_gold.transform.localScale = Vector3.one;
                numEle.Image_gold.transform.localPosition = endPos;
            }
        }
        else
        {
            numEle.Image_gold2.setActive(true);
            numEle.Image_goldBorder2.setActive(true);
            if (isChoose)
            {
                numEle.Image_gold2.transform.SetAsLastSibling();
                numEle.Image_gold2.transform.localScale = Vector3.zero;
                numEle.Image_gold2.transform.localPosition = Vector3.zero;
                var seq = DOTween.Sequence();
                seq.AppendInterval(delayTime);
                seq.Append(numEle.Image_gold2.transform.DOScale(2, apperTime));
                seq.AppendInterval(waitTime);
                seq.Append(numEle.Image_gold2.transform.DOScale(Vector3.one, shrinkTime));
                seq.Join(numEle.Image_gold2.transform.DOLocalMove(endPos, shrinkTime));
                seq.onComplete = () => { numEle.Image_gold2.transform.SetSiblingIndex(5); };
            }
            else
            {
                numEle.Image_gold2.transform.localScale = Vector3.one;
                numEle.Image_gold2.transform.localPosition = endPos;
            }
        }
    }

    #endregion

    #region 点击Spin

    /// <summary>
    ///     点击Spin
    /// </summary>
    private void OnClickSpin()
    {
        // Fires a guide event while the tutorial is active.
        if (isGuide)
        {
            GameC.guide.triggerEvent(1264);
        }
        
    	//播放中
        if (_isContinue)
        {
            StopContinue();
            return;
        }

        // Returns if either a spin is in flight or the machine is still rolling.
        if ((!_isSpinning && !_isSpineRolling) == false)
        {
            return;
        }

        // _isSpinning is only set when the request was actually sent.
        if (RequestSpin(true)) _isSpinning = true;
    }

    /// <summary>
    /// Sends one spin request. isFirst is true for a player-started spin and false for an auto-spin
    /// follow-up from SpinComplete. Returns true only when Part.lotteryNumber was called; the
    /// result arrives as OnBingoLotteryMachineResult.
    /// </summary>
    private bool RequestSpin(bool isFirst)
    {
        if (Data.cardList.isEmpty() || !hme.hsystem.checkOnline(true))
        {
            if (!hme.hsystem.checkOnline(true))
            {
                isGuide = false;
            }
            
            // A refused first request just returns false; a refused follow-up also ends auto-spin,
            // winds down the machine and restores the Spin labels.
            if (isFirst)
                return false;
            _isContinue = false;
            if (_rollingSpineTrackEntry != null)
            {
                _rollingSpineTrackEntry.Complete += AfterSpineRolling;
                _rollingSpineTrackEntry = null;
            }
            else
            {
                _model.Spine_roll.skeleton.AnimationState.SetAnimation(0, "idle", false);
                GMainC.audio.stopSoundByID(367);
                _isSpineRolling = false;
            }

            _model.Text_spin.setString(StartSpinText);
            _model.Text_autoHint.setString(GTextEnum.Bingo_auto);
            _model.Text_autoHint.setActive(true);
            return false;
        }

        var stage = Part.GetCurrentStage(efq);
        _currentCost = GBingoMainConfig.getStageCost(efq, stage);
        if (_currentCost < 0)
        {
            Ctrl.errorLog("bingo 活动，没有配置消耗,funcId:", efq, ", currStage:", stage);
            return false;
        }

        // Lacking the spin currency on a first request sends the player to a source of it through
        // CurrencyTip; on a follow-up it stops auto-spin as above.
        if (!hme.hrole.hasCurrency(Config.scoreCurrency, _currentCost))
        {
            if (isFirst)
            {
                isGuide = false;
                CurrencyTip();
            }
            else
            {
                _isContinue = false;
                if (_rollingSpineTrackEntry != null)
                {
                    _rollingSpineTrackEntry.Complete += AfterSpineRolling;
                    _rollingSpineTrackEntry = null;
                }
                else
                {
                    _model.Spine_roll.skeleton.AnimationState.SetAnimation(0, "idle", false);
                    GMainC.audio.stopSoundByID(367);
                    _isSpineRolling = false;
                }
                _model.Text_spin.setString(StartSpinText);
                _model.Text_autoHint.setString(GTextEnum.Bingo_auto);
                _model.Text_autoHint.setActive(true);
            }

            return false;
        }

        // The stage reward is fixed now, so CheckStageGift shows the reward of the stage this spin
        // belongs to.
        _stageRewardId = GetRewardByStage(_currentStage);

        hme.hrole.delayRefreshCoin.reStart();
        Part.lotteryNumber(efq);
        return true;
    }

    #endregion

    #region 长按Spin

    /// <summary>
    /// A long press toggles auto-spin: it stops a running one, or starts one only when nothing is
    /// spinning or rolling.
    /// </summary>
    private void OnLongClickSpin()
    {
		//播放中
        if (_isContinue)
        {
            StopContinue();
            return;
        }
        
        if ((!_isSpinning && !_isSpineRolling) == false) return;

        StartContinue();
    }

    /// <summary>
    /// Leaves auto-spin. With a rolling loop in progress, the loop finishes and AfterSpineRolling
    /// idles the machine; otherwise it idles at once.
    /// </summary>
    private void StopContinue()
    {
		//播放中
        if (!_isContinue) return;
        _isContinue = false;
        if (_rollingSpineTrackEntry != null)
        {
            _rollingSpineTrackEntry.Complete += AfterSpineRolling;
            _rollingSpineTrackEntry = null;
        }
        else
        {
            _model.Spine_roll.skeleton.AnimationState.SetAnimation(0, "idle", false);
            GMainC.audio.stopSoundByID(367);
            _isSpineRolling = false;
        }

        _model.Text_spin.setString(StartSpinText);
        _model.Text_autoHint.setString(GTextEnum.Bingo_auto);
        _model.Text_autoHint.setActive(true);
    }

    /// <summary>
    /// Returns the machine to idle, stops its loop sound and unhooks itself so it runs once per
    /// track entry.
    /// </summary>
    private void AfterSpineRolling(TrackEntry t)
    {
        _model.Spine_roll.skeleton.AnimationState.SetAnimation(0, "idle", false);
        GMainC.audio.stopSoundByID(367);
        _isSpineRolling = false;
        t.Complete -= AfterSpineRolling;
    }

    /// <summary>
    /// Enters auto-spin only when the first request is accepted, then shows the stop label and
    /// hides the auto hint.
    /// </summary>
    private void StartContinue()
    {
        if (_isContinue) return;
        if (RequestSpin(true))
        {
            _isSpinning = true;
            _isContinue = true;
            _model.Text_spin.setString(StopSpinText);
            _model.Text_autoHint.setString(GTextEnum.Bingo_stop);
            _model.Text_autoHint.setActive(false);
        }
    }

    #endregion

    #region 开始转动摇奖机

    /// <summary>
    /// Handles the drawn number. The chain order matters: CheckBall fills _newGetNums and
    /// _goldToShow, ShowReward and CheckLink consume them, and CheckLink marks cards complete
    /// before CheckCardComplete checks.
    /// </summary>
    private void OnBingoLotteryMachineResult(object
		args)
    {
        int number;
        if (args is int res) number = res;
        else return;
        EventTracker.Instance()
		.Add("residue_num", hme.hrole.getCurrency(CurrencyWell))
		.Add("spine_num", _currentCost)
		.Add("spine_level", _currentStage)
            .LogEvent("bingo_spine");
        ShowBall(number, ball =>
        {
            CheckBall(ball, () =>
            {
                ShowReward(() =>
                {
                    CheckLink(() =>
                    {
                        CheckCardComplete(SpinComplete);
                    });
                });
            });
        });
    }

    /// <summary>
    /// Ends one spin. While auto-spin is on and the screen is shown, it requests the next spin; a
    /// refused request ends auto-spin inside RequestSpin.
    /// </summary>
    private void SpinComplete()
    {
        if (isGuide)
        {
            GameC.guide.triggerEvent(1265);
        }
        
        _isSpinning = false;

        if (!_isContinue || !isShow) return;
        if (!RequestSpin(false)) return;

        _isSpinning = true;
    }

    #endregion

    #region 检查是否都完成

    /// <summary>
    /// Runs cb first, then returns to the choose panel when every card on the play panel is
    /// complete.
    /// </summary>
    private void CheckCardComplete(Action cb)
    {
        if (!isShow) return;

        cb?.Invoke();
        if (_cards.Any(card => !card.IsComplete))
            return;
        LoadChoose();
        SwitchChoose();
    }

    /// <summary>
    /// Advances to the next stage: updates the counter and icon, empties every stage slot,
    /// refreshes the cost label, then shows queued stage cards.
    /// </summary>
    private void ReloadNewStage(Action cb)
    {
        if (!isShow) return;

        _currentStage += 1;
        if (_currentStage <= Config.scoreIcons.Length)
        {
            _model.Text_currentIndex.setString($"{_currentStage}");
            _model.Text_totalIndex.setString($"/{Config.scoreIcons.Length}");
            _model.Button_gift.transform.GetComponent<ImageLoader>().load(Config.scoreIcons[_currentStage - 1]);
        }
        else
        {
            _model.Text_currentIndex.setString("∞");
            _model.Text_totalIndex.setString("");
            _model.Button_gift.transform.GetComponent<ImageLoader>().load(Config.scoreIcons[Config.scoreIcons.Length - 1]);
        }

        foreach (var card in _stageCards)
        {
            var element = card.Element;
            element.Image_card.setActive(false);
            element.Image_card2.setActive(false);
            element.Image_cover.setActive(false);
            element.Effect_get.setActive(false);
            element.Effect_streamer.setActive(false);
            card.Type = 0;
            card.IsComplete = false;
        }

        var stage = Part.GetCurrentStage(efq);
        var cost = GBingoMainConfig.getStageCost(efq, stage);
        if (cost < 0)
        {
            Ctrl.errorLog("bingo 活动，没有配置消耗,funcId:", efq, ", currStage:", stage);
            return;
        }

        var currConfig = GCurrencyConfig.getG(CurrencyWell);
        var itemConfig = GItemConfig.getG(currConfig.bindItemID);
        _model.Image_spinCost.load(itemConfig.icon);
        _model.Text_spinCost.setString($"x{cost}");
        _model.Text_spinCost.text.color = HGameC.player.hrole.hasCurrency(CurrencyWell, cost) ? Color.white : Color.red;
		
        // For configured stages, the grand reward popup is shown first and ShowStageCard waits for
        // it to close.
        if (_currentStage <= Config.scoreIcons.Length)
        {
            HGameUI.activityGrandRewardShow.addHideOverCall(() =>
            {
                ShowStageCard(cb);
            });
            HGameUI.activityGrandRewardShow.RewardShow(efq);
        }
        else
        {
            ShowStageCard(cb);
        }
    }

    #endregion

    #region 检查并发放阶段奖励

    /// <summary>
    /// When the stage row still has an empty slot, showing continues with the next queued card.
    /// When it is full, the gift box plays and the reward is granted.
    /// </summary>
    private void CheckStageGift(Action cb)
    {
        if (!isShow) return;
        if (_stageCards.Any(c => !c.IsComplete))
        {
            ShowStageCard(cb);
            return;
        }

        // Clamps the box index to the last spine. Example: with 3 spines, stage 2 uses index 1 and
        // stage 5 uses index 2.
        var index = _currentStage >= Config.scoreSpine.Length ? Config.scoreSpine.Length - 1 : (_currentStage - 1);
        // The over-function is set before load so it runs once the box spine has loaded. The box
        // flies from the gift button to the centre, scales to 2, opens, and after the reward popup
        // closes ReloadNewStage continues with cb.
        _model.Spine_box.setOverFunc(() =>
        {
            _model.boxMask.setActive(true);
            _model.box.setActive(true);
            _model.Spine_box.setActive(true);
            _model.Effect_box.setActive(false);
            _model.box.transform.localScale = Vector3.zero;
            _model.Spine_box.transform.position = _model.Button_gift.transform.position;
            var animation = _model.Spine_box.skeletonGraphic;
            animation.AnimationState.SetAnimation(0, Config.scoreSpineIdle[index], false);
            _model.Spine_box.transform.DOLocalMove(Vector3.zero, 0.3f);

            _model.box.transform.DOScale(2, 0.3f).OnComplete(() =>
            {
                _model.Effect_box.setActive(true);
                animation.AnimationState.SetAnimation(0, Config.scoreSpineOpen[index], false).Complete += t1 =>
                {
                    _model.box.setActive(false);
                    _model.boxMask.setActive(false);
                    var rewards = RewardConfig.get(_stageRewardId).getShowItems();
                    HGameUI.awesomeItem.addHideOverCall(() =>
                    {
                        ReloadNewStage(cb);
                    });
                    HGameUI.awesomeItem.show(rewards);
                };
            });
        });
        _model.Spine_box.load(Config.scoreSpine[index]);
        EventTracker.Instance()
		.Add("reward_id", _stageRewardId)
            .LogEvent("bingo_gift");
    }

    #endregion

    #region 展示阶段刷新的牌面

    /// <summary>
    /// Removes one queued type and pops it into the first empty slot. CheckStageGift then either
    /// shows the next queued type or plays the gift, so the queue drains one card at a time and cb
    /// runs when it is empty.
    /// </summary>
    private void ShowStageCard(Action cb)
    {
        if (!isShow) return;
        if (_cardCompleteToShow.isEmpty())
        {
            cb?.Invoke();
            return;
        }

        var type = _cardCompleteToShow.remove(0);
        for (var i = 0; i < _stageCards.Count; i++)
        {
            var card = _stageCards[i];
            if (card.IsComplete) continue;
            card.IsComplete = true;
            card.Type = type;
            var element = card.Element;
            var obj = type == 1 ? (UIObject)element.Image_card : element.Image_card2;
            obj.setActive(true);
            obj.transform.localScale = Vector3.zero;
            obj.transform.DOScale(Vector3.one, 0.5f).SetEase(Ease.OutBack).OnComplete(() =>
            {
                element.Image_cover.setActive(true);
                element.Image_cover.load(Config.scoreCardCoverIcons[i]);
                element.Effect_streamer.setActive(true);
                element.Effect_get.setActive(true);
                CheckStageGift(cb);
            });
            break;
        }
    }

    #endregion

    #region 连线动画

    /// <summary>
    /// Marks the card complete and queues its type before animating, so CheckCardComplete sees it.
    /// Each of the 5 cells is registered for cb, so cb runs once after the last pulse ends.
    /// </summary>
    private void LinkAnim(SList<BingoCardNum> nums, Action cb)
    {
        if (!isShow)
        {
            return;
        }
        _cardCompleteToShow.add(nums[0].ParentCard.Type);
        nums[0].ParentCard.IsComplete = true;
        for (var i = 0; i < nums.Count; i++)
        {
            var num = nums[i];
            WaitingCallback(cb);
            // Staggered starts at 1, 101, 201, 301 and 401 ms; each pulse takes 0.4 s, so the last
            // ends near 801 ms.
            setTimeOut(() =>
            {
                num.Element.Effect_link.setActive(true);
                num.Element.transform.DOScale(1.1f, 0.2f).OnComplete(()=>{
                	num.Element.transform.DOScale(1f, 0.2f).OnComplete(()=>{
						ExecuteCallback(cb);
					});
                });
                GMainC.audio.playSoundByID(369, true);
            }, 100 * i + 1);
        }
    }

    #endregion

    #region 检查是否满足连线条件

    /// <summary>
    /// For each newly hit cell, checks its row nums[x], its column y, the main diagonal when x == y
    /// and the anti-diagonal when x + y == 4; only the first completed line per cell is animated.
    /// </summary>
    private void CheckLink(Action cb)
    {
        if (!isShow)
        {
            return;
        }

        var flag = false;
        // Shared by every line found in this pass and registered once per line, so
        // ShowStageCard(cb) runs once, after the last bingo animation.
        Action stageCheckCallback = ()=>
        {
            ShowStageCard(cb);
        };

        foreach (var num in _newGetNums)
        {
            var x = num.X;
            var y = num.Y;
            var card = num.ParentCard;
            var nums = card.Nums;

            var list = new SList<BingoCardNum>();
            
            // Per card: fades the grid out over 1 s, plays idle2 once, then loops idle and reports
            // one finished line to stageCheckCallback.
            Action animCallback = () =>
            {
                DOTweenModuleUI.DOFade(card.Element.canvas.transform.GetComponent<CanvasGroup>(), 0f, 1f);
                card.Element.Spine_bingo.setActive(true);
                card.Element.Spine_bingo.skeleton.AnimationState.SetAnimation(0, "idle2", false).Complete +=
                    t =>
                    {
                        card.Element.Spine_bingo.skeleton.AnimationState.SetAnimation(0, "idle", true);
                        ExecuteCallback(stageCheckCallback);
                    };
                GMainC.audio.playSoundByID(368, true);
            };

            if (nums[x].All(n => n.IsGet))
            {
                list.addArr(nums[x]);
                LinkAnim(list, animCallback);
                WaitingCallback(stageCheckCallback);
                flag = true;
                continue;
            }

            if (nums.All(n => n[y].IsGet))
            {
                for (var i = 0; i < LinkNum; i++)
                {
                    list.add(nums[i][y]);
                }

                LinkAnim(list, animCallback);
                WaitingCallback(stageCheckCallback);
                flag = true;
                continue;
            }

            if (x == y)
            {
                if (nums.Select((r, i) => r[i]).All(n => n.IsGet))
                {
                    for (var i = 0; i < LinkNum; i++)
                    {
                        list.add(nums[i][i]);
                    }

                    LinkAnim(list, animCallback);
                    WaitingCallback(stageCheckCallback);
                    flag = true;
                    continue;
                }
            }

            // Example: cell (1,3) checks (0,4), (1,3), (2,2), (3,1) and (4,0); the centre star
            // already counts as hit.
            if (x + y != 4) continue;
            if (nums.Select((r, i) => r[4 - i]).All(n => n.IsGet))
            {
                for (var i = 0; i < LinkNum; i++)
                {
                    list.add(nums[i][4 - i]);
                }

                LinkAnim(list, animCallback);
                WaitingCallback(stageCheckCallback);
                flag = true;
            }
        }

        _newGetNums.clear();
        // With no completed line, the chain continues at once.
        if (!flag)
            cb?.Invoke();
    }

    #endregion

    #region 领取奖励

    /// <summary>
    /// Shows the gold collected by this spin as one coin item. The total is reset before showing,
    /// and cb runs when the popup closes.
    /// </summary>
    private void ShowReward(Action cb)
    {
        if (!isShow) return;
        if (_goldToShow > 0)
        {
            var list = new SList<ItemData>
            {
                hme.hbag.createItem(GCurrencyConfig.getG(CurrencyCoin).bindItemID, _goldToShow)
            };
            _goldToShow = 0;
            HGameUI.awesomeItem.addHideOverCall(cb);
            HGameUI.awesomeItem.show(list);
        }
        else
        {
            cb?.Invoke();
        }
    }
    #endregion

    #region 球

    /// <summary>
    /// For each incomplete card, marks the first open cell matching the ball, so at most one hit
    /// per card. IsGet and gold are updated immediately, and cb is registered per hit so it runs
    /// once after the last hit animation.
    /// </summary>
    private void CheckBall(BingoBall ball, Action cb)
    {
        if (!isShow) return;
        var flag = false;
        foreach (var card in _cards)
        {
            if (card.IsComplete) continue;
            foreach (var num in card.NotGetNums.Where(cardNum => ball.Num == cardNum.Num))
            {
                flag = true;
                num.IsGet = true;
                if (num.GoldNum > 0)
                {
                    _goldToShow += num.GoldNum;
                }

                _newGetNums.add(num);
                WaitingCallback(cb);
                var ele = num.Element;
                ele.Effect_tail.setActive(true);
                ele.Effect_tail.transform.position = ball.Element.transform.position;
                ele.transform.SetAsLastSibling();
                // The tail effect flies from the ball to the cell in 0.5 s, then the hit mark and
                // number pop in over 0.5 s and the gold markers are hidden.
                ele.Effect_tail.transform.DOLocalMove(Vector3.zero, 0.5f).SetEase(Ease.InQuad).OnComplete(() =>
                {
                    ele.Effect_tail.setActive(false);
                    ele.Effect_get.setActive(true);
                    ele.Image_hit.setActive(true);
                    ele.Image_hit.transform.localScale = Vector3.zero;
                    ele.Text_num.transform.localScale = Vector3.zero;
                    ele.Text_num.text.color = Color.white;
                    ele.Text_num.transform.DOScale(1, 0.5f).SetEase(Ease.OutBack);
                    ele.Image_hit.transform.DOScale(1, 0.5f).SetEase(Ease.OutBack).OnComplete(() =>
                    {
                        ele.Image_gold.setActive(false);
                        ele.Image_gold2.setActive(false);
                        ele.Image_goldBorder.setActive(false);
                        ele.Image_goldBorder2.setActive(false);
                        ExecuteCallback(cb);
                    });
                    GMainC.audio.playSoundByID(371, true);
                });
                break;
            }
        }

        // With no hit on any card, the chain continues at once.
        if (!flag)
            cb?.Invoke();
    }

    /// <summary>
    /// Animates one drawn ball and calls cb with it once it has landed in the tray.
    /// </summary>
    private void ShowBall(int num, Action<BingoBall> cb = null)
    {
        if (!isShow) return;

        // Only a first spin plays start before entering the rolling loop; later auto-spins reuse
        // the running loop.
        if (!_isSpineRolling) // 第一次转
        {
            _model.Spine_roll.skeleton.AnimationState.SetAnimation(0, "start", false).Complete += t =>
            {
                _rollingSpineTrackEntry = _model.Spine_roll.skeleton.AnimationState.SetAnimation(0, "xuanzhuan", true);
                GMainC.audio.playSoundByID(367, true);
            };
        }
        setTimeOut(() =>
        {
            // When the tray already holds 6 balls, all of them slide right by BallWidth; the
            // oldest is destroyed after its tween and removed from the list.
            if (_balls.Count >= ListFullNum - 1)
            {
                for (var i = 0; i < _balls.Count; i++)
                {
                    var index = i;
                    var ball = _balls[i];
                    var pos = ball.Element.transform.anchoredPosition.x; 
                    pos += BallWidth;
                    ball.Element.transform.DOAnchorPosX(pos, 0.5f)
                        .OnComplete(() =>
                        {
                            if (index == 0)
                            {
                                Destroy(ball.Element.gameObject);
                            }
                        });
                }

                _balls.shift();
            }
        }, _isSpineRolling ? 1 : LongClickInterval);//  有第一次转和第二次转之分，第二次直接开始。
        
        // The new ball starts at the machine and slides to slot _balls.Count. Example: with 5
        // balls after a shift, it goes to x = -162 * 5 - 50 = -860.
        setTimeOut(() =>
        {
            var ball = new BingoBall
            {
                Num = num
            };

            var obj = Instantiate(_model.bingoBallItem.gameObject, _model.mask_list.transform);
            var element = new UIElement_bingoBallItem();
            element.init(obj);
            element.Text_num.setString($"{num}");
            var icon = Config.ballIcons[0];
            for (var i = 0; i < Config.cardNumberRandom.Length; i++)
            {
                var role = Config.cardNumberRandom[i];
                if (role.key <= num && num <= role.value
                                    && Config.ballIcons.Length > i
                    )
                {
                    icon = Config.ballIcons[i];
                }
            }
            element.Image_bg.load(icon);
            element.setActive(true);
            ball.Element = element;
            var realScale = element.transform.localScale.x / _model.mask_list.transform.localScale.x;
            element.transform.localScale = Vector3.one * realScale;
            element.transform.position = _model.Spine_roll.transform.position;
            var nextX = element.transform.anchoredPosition.x;
            element.transform.anchoredPosition = new Vector2
            {
                x = nextX,
                y = BallBaseY
            };
            var der = (-BallWidth) * _balls.Count - BallBaseX;

            element.transform.DOAnchorPosX(der, 0.5f).SetEase(Ease.InQuad);
            // Spins the ball from (8 - count) * 135 degrees down to 0 as it rolls; with 5 balls it
            // starts at 405 degrees.
            DOTween.To(
                    () => { return (8 - _balls.Count) * 135; }, value => { element.ball.transform.rotation = Quaternion.Euler(0, 0, value); },
                    0, 0.5f)
                .SetEase(Ease.InQuad).OnComplete(() => { cb?.Invoke(ball); });
            _balls.add(ball);
        }, _isSpineRolling ? 500 : 1500);//  有第一次转和第二次转之分，第二次直接开始。

        // Set after the timers are scheduled, so the delays above use the value from before this
        // spin.
        _isSpineRolling = true;
        // After 1.5 s, a single spin winds the machine down; under auto-spin it keeps rolling for
        // the next ball.
        setTimeOut(() =>
        {
            if (!_isContinue)
            {
                if (_rollingSpineTrackEntry != null)
                {
                    _rollingSpineTrackEntry.Complete += AfterSpineRolling;
                    _rollingSpineTrackEntry = null;
                }
                else
                {
                    _model.Spine_roll.skeleton.AnimationState.SetAnimation(0, "idle", false);
                    GMainC.audio.stopSoundByID(367);
                    _isSpineRolling = false;
                }
            }
        }, 1500);
    }

    #endregion

    /// <summary>
    ///     回调函数登记，防止把它当成单例复用导致很多奇怪bug，
    ///     这是因为回调函数可能从上一局滞留了很久才播回来。
    /// </summary>
    private void WaitingCallback(Action cb)
    {
        // Each call raises the pending count of cb by one, so the matching number of
        // ExecuteCallback calls is needed before cb runs.
        if (cb == null) return;
        _waitingCallbackCount ??= new SMap<Action, int>();
        var count = _waitingCallbackCount.getOrDefault(cb);
        _waitingCallbackCount.put(cb, count + 1);
    }
    
    /// <summary>
    /// Deferred one tick through callLater. An unregistered cb runs directly; a registered one is
    /// decremented and only runs, and is removed, when its count reaches 0. Example: 3
    /// registrations give 3 to 2 to 1, then the third call runs it.
    /// </summary>
    private void ExecuteCallback(Action cb)
    {
        if (cb == null) return;
        
        TimeDriver.instance.callLater(() =>
		{
			if (_waitingCallbackCount == null || (!_waitingCallbackCount.contains(cb)))
            {
                cb();    
                return;
            }

            var count = _waitingCallbackCount.get(cb) - 1;
            if (count <= 0)
            {
                _waitingCallbackCount.remove(cb);
                cb();
            }
            else
            {
                _waitingCallbackCount.put(cb, count);
            }
		});
    }

    #region 卡的数据

    /// <summary>
    /// One ball in the tray: its number and its cloned view.
    /// </summary>
    private class BingoBall
    {
        public int Num;
        public UIElement_bingoBallItem Element;
    }

    /// <summary>
    /// One card cell: X is the row index and Y the column index in ParentCard.Nums. GoldNum is the
    /// gold granted when hit, and IsGet marks a hit.
    /// </summary>
    private class BingoCardNum
    {
        public int X;
        public int Y;
        public int Num;
        public int GoldNum;
        public bool IsGet;
        public BingoCard ParentCard;
        public UIElement_bingoNumItem Element;
    }

    /// <summary>
    /// One play card: Type selects its colours and stage image, and IsComplete is set by LinkAnim
    /// or from data.
    /// </summary>
    private class BingoCard
    {
        public int Index;
        public int Type;
        public bool IsComplete;
        public BingoCardNum[][] Nums;
        public Transform[][] NumPosTransArray;
        public UIElement_bingoCardItem Element;

        /// <summary>
        /// Builds a new list on each read; null rows, as on completed cards, are skipped.
        /// </summary>
        public SList<BingoCardNum> NotGetNums
        {
            get
            {
                var list = new SList<BingoCardNum>();
                if (Nums == null) return list;
                foreach (var nums in Nums)
                {
                    if (nums == null) continue;
                    foreach (var num in nums)
                    {
                        if (!num.IsGet)
                            list.add(num);
                    }
                }

                return list;
            }
        }
    }

    /// <summary>
    /// One stage-row slot; Type records which card image it shows.
    /// </summary>
    private class BingoStageCard
    {
        public bool IsComplete;
        public int Type;
        public UIElement_bingoStageCard Element;
    }

    #endregion

    #region Tutorial
    
    /// <summary>
    /// Highlights the first hit cell of card 0 in row order; the centre star counts as hit, so it
    /// is found when no earlier cell is hit.
    /// </summary>
    public void BingoShowSpinResult()
    {
	    if (!isShow) return;
	    var num = FindGetNum();
	    if (num == null) return;
	    HGameC.tutorial.AddHighLightForTransform(num.Element.Image_bg.transform, true, false);
    }

    private BingoCardNum FindGetNum()
    {
	    if (_cards.Count <= 0 || _cards[0].Nums == null || _cards[0].Nums.Length == 0)
		    return null;
	    return _cards[0].Nums.SelectMany(numArr => numArr).FirstOrDefault(cardNum => cardNum.IsGet);
    }
    
    public void BingoShowGoldNum()
    {
	    if (!isShow) return;
	    var num = FindGoldNum();
	    if (num == null) return;
	    HGameC.tutorial.AddHighLightForTransform(num.Element.Image_bg.transform, true, false);
    }

    private BingoCardNum FindGoldNum()
    {
	    if (_cards.Count <= 0 || _cards[0].Nums == null || _cards[0].Nums.Length == 0)
		    return null;
	    return _cards[0].Nums.SelectMany(numArr => numArr).FirstOrDefault(cardNum => cardNum.GoldNum > 0);
    }

    public void BingoShowStarNum()
    {
	    var num = FindStarNum();
	    if (num == null) return;
	    HGameC.tutorial.AddHighLightForTransform(num.Element.Image_bg.transform, true, false);
    }

    /// <summary>
    /// The free centre cell is the only one given Num 0 by LoadCard.
    /// </summary>
    private BingoCardNum FindStarNum()
    {
	    if (_cards.Count <= 0 || _cards[0].Nums == null || _cards[0].Nums.Length == 0)
		    return null;
	    return _cards[0].Nums.SelectMany(numArr => numArr).FirstOrDefault(cardNum => cardNum.Num == 0);
    }

    /// <summary>
    /// Logs one key per completed step. Example: step 3 adds bingo_1, bingo_2 and bingo_3 with
    /// empty values.
    /// </summary>
    public void LogTutorial(int step)
    {
	    var eventLog = EventTracker.Instance();
	    for (var i = 1; i <= step; i++)
	    {
		    eventLog.Add($"bingo_{i.ToString()}", "");
	    }
	    eventLog.LogEvent("bingo_newbee");
    }

    #endregion

    #region 活动结束

    /// <summary>
    /// Cancels a pending long press and shows an end alert whose confirm closes the screen.
    /// </summary>
    protected override void onActivityEnd()
    {
        base.onActivityEnd();
        if (_spinButtonClickTimeout > 0) clearTimeOut(_spinButtonClickTimeout);
        _spinButtonClickTimeout = 0;
        HGameUI.alert2.showAlert1("", GTextEnum.Activity_end, GTextEnum.Okay, hide);
    }
    #endregion

    #region 活动开始界面

    /// <summary>
    /// Returns true when the start dialog or the tutorial was shown. The dialog is marked shown
    /// before the config and busy checks, so a skipped dialog is not retried until the saved time
    /// is outdated.
    /// </summary>
    private bool ShowStartDialog()
    {
        if (!CheckIsShowStartDialog())
        {
            return ShowTutorial();
        }
        SetIsShowStartDialog();
        if (Config == null || Config.startDialogId <= 0)
        {
            return ShowTutorial();
        }
        if (!isShow || _isSpinning)
        {
            return ShowTutorial();
        }
        HGameUI.novice.showDialog(Config.startDialogId, ()=>
        {
            ShowTutorial();
        });
        return true;
    }

    /// <summary>
    /// True when no time is saved yet, or when the saved time is earlier than the activity end
    /// time's next time and the activity can still be joined. An unparsable saved value gives
    /// false.
    /// </summary>
    private bool CheckIsShowStartDialog()
    {
        var key = $"activity_startDialog_{ActivityId}";
        var value = HGameC.playerSave.getString(key);
        if (string.IsNullOrEmpty(value)) return true;
        var time = GActivityConfig.getG(ActivityId).endTimeT.getNextTime();
        if (!long.TryParse(value, out var lastTime)) return false;
        
        if (!hme.hactivity.checkCanJoinActivityForG(ActivityId, false))
            return false;
        
        return lastTime < time;
    }

    /// <summary>
    /// Saves the end time's next time, which CheckIsShowStartDialog compares against.
    /// </summary>
    private void SetIsShowStartDialog()
    {
        var key = $"activity_startDialog_{ActivityId}";
        var time = GActivityConfig.getG(ActivityId).endTimeT.getNextTime();
        HGameC.playerSave.setString(key, time.ToString());
    }

    #endregion

    #region 开奖

    /// <summary>
    /// On first open, popup types 0, 1 and 2 show the grand prize with the start dialog queued
    /// after it closes; other types go straight to the dialog. On later opens, when no dialog or
    /// tutorial was shown, types 2 and 4 pop the prize once per day and type 3 on the second open.
    /// </summary>
    private void LoadGrandPrize() 
    {
        var config = GActivityGrandRewardConfig.getG(efq);
        var popupType = config?.popupType ?? 0;
        if (hme.hactivity.CheckIsFirstOpen(ActivityId))
        {
            if (config != null && (popupType == 1 || popupType == 2 || popupType == 0))
            {
                if (config.winType == 2)
                {
                    HGameUI.activityGrandRewardShow2.addHideOverCall(()=>{
                        ShowStartDialog();
                    });
                }
                else
                {
                    HGameUI.activityGrandRewardShow.addHideOverCall(()=>{
                        ShowStartDialog();
                    });
                }
                OnClickGrand();
                hme.hactivity.SetIsOpen(ActivityId, hme.getTimeMillis());
            }
            else
            {
                ShowStartDialog();
            }
            hme.hactivity.SetIsFirstOpen(ActivityId);
        }
        else
        {
            if (!ShowStartDialog())
            {
                if (popupType == 2 || popupType == 4)
                {
                    if (!hme.hactivity.GetIsOpenInSameDay(ActivityId))
                    {
                        OnClickGrand();
                        hme.hactivity.SetIsOpen(ActivityId, hme.getTimeMillis());
                    }
                }
                else if (popupType == 3 && hme.hactivity.CheckIsSecondOpen(ActivityId))
                {
                    OnClickGrand();
                    hme.hactivity.SetIsSecondOpen(ActivityId);
                }
            }
        }
    }
    
    /// <summary>
    /// 点击开奖按钮
    /// </summary>
    private void OnClickGrand()
    {
	    // Ignored only during auto-spin; a single spin does not block it.
	    if (_isContinue) return;
	    
        var showUI = HGameUI.activityGrandRewardShow;
        showUI.RewardShow(efq);
    }

    #endregion

    #region Tutorial
    /// <summary>
    /// Sends a player without spin currency to a source: the main level when a level drop config
    /// exists, otherwise the activity shop, otherwise a tip.
    /// </summary>
    private void CurrencyTip()
    {
	    if (GLevelDropItemConfig.getG(efq) != null)
	    {
		    hme.hrole.enterMainLevel();
		    return;
	    }
	    if (HActivityShopUI.HasActivityShop(efq))
	    {
		    HActivityShopUI.ClickShopButton(efq);
		    return;
	    }
	    HGameUI.getTips().showText(GTextEnum.Drop_not_enought_activity, new Vector3());
    }
    
    /// <summary>
    /// Starts the tutorial once per activity when the board is fresh and idle; isGuide makes the
    /// spin steps fire their guide events.
    /// </summary>
    private bool ShowTutorial()
    {
		if (hme.hactivity.CheckIsShowTutorial(ActivityId) 
            && CheckCanTutorial())
        {
            isGuide = true;
            GameC.guide.triggerEvent(1263);
            hme.hactivity.SetIsShowTutorial(ActivityId);
            return true;
        }
        return false;
    }
    
    /// <summary>
    /// Fresh means the screen is shown, nothing is spinning or rolling, and no line has been
    /// completed and no number drawn.
    /// </summary>
    private bool CheckCanTutorial()
    {
        return isShow && 
	        !_isSpinning && 
	        !_isSpineRolling && 
	        !_isContinue && 
	        Data.completeList.isEmpty() && 
	        Data.numberList.isEmpty(); 
    }
	#endregion
}
