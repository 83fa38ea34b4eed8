/*
 * Runs the bottom bar of the in-game card screen: the undo button, the end-game button, and the
 * more-cards buttons (plain, ad, clover-priced and gift pack), plus a pulsing gold-outline effect
 * on them. init binds the click handlers once, and onEnter resets every button flag and animator
 * each time the screen opens. The Set*Active methods compare the requested state with a stored
 * flag, so each appear or disappear animation plays only on a change, while Image.raycastTarget
 * decides whether a button takes clicks. The click handlers spend free uses, owned items or
 * currency, in that order, and onExit unhooks the gift-pack countdown and stops its tween.
 */
using System;
using Game.src.game.logUtils;
using GamePlus.manager;
using GamePlus.utils;
using TriPeaks;
using TriPeaks.Card;
using TriPeaks.Global;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Core.PathCore;
using DG.Tweening.Plugins.Options;
using hotfix;
using hotfix.view.tool;
using ShineEngine;
using src.game.view.tool;
using UnityEngine;
using UnityEngine.UI;
using Tripeaks.Utils;
using TriPeaks.EnumDeclare;
using TriPeaks.UI;
using GamePlus.Analysis;

public class HGameInnerBottomUILogic : HGameUILogicBase
{
	/// <summary>
	/// Generated UI model of the game-inner screen, fetched in init; every widget below is reached
	/// through it.
	/// </summary>
	private UIModel_gameInnerUI _model;

	/// <summary>
	/// Read once when the object is built; OnClickUndoBtn uses it for the currency check.
	/// </summary>
	public HPlayer player = HGameC.player;

	/// <summary>
	/// Level config of the current scene, read in onEnter or lazily in SetUndoActive; its useType
	/// values 14 and 15 change which buttons may appear.
	/// </summary>
	private GMapLevelConfig _levelConfig;

	private CardSceneBase _scene;

	private Animator undoAnimator;

	private Animator undoAdAnimator;

	/// <summary>
	/// Last price computed by CalcUndoCost; zero or less is shown as the Free text.
	/// </summary>
	private int undoCoast;

	/// <summary>
	/// Whether the undo button counts as shown. SetUndoActive animates only when this changes, and
	/// OnClickUndoBtn ignores clicks while it is false.
	/// </summary>
	private bool prevUndoState;

	/// <summary>
	/// Free undos granted by the kite activity at enter; they are spent before items or currency
	/// and make CalcUndoCost return zero.
	/// </summary>
	private int forceBackCount;

	/// <summary>
	/// While true, SetUndoActive refuses every request to show the undo button.
	/// </summary>
	private bool _streakLockUndo;

	private Text adCoolText;

	private Text adNumText;

	private UndoItemShowTool itemShowTool;

	/// <summary>
	/// Click throttle for undo, created with 150: a click passes only when isOver, reStart begins
	/// the wait, and setOver ends it at once after a free undo.
	/// </summary>
	private TimePassData _undoTimePassData = TimePassData.createForOver(150);

	/// <summary>
	/// Set by SetPlayUndoFree; the next undo click is free and clears it.
	/// </summary>
	private bool _isGuidePlayUndoFree;

	//结束游戏
	private Animator endGameAnimator;

	// 加五张
	private Animator moreCardAnimator;

	/// <summary>
	/// Each more-cards variant pairs an Animator for its appear and disappear states with an Image
	/// whose raycastTarget switches its clicks on and off.
	/// </summary>
	private Animator moreCardAdAnimator;

	private Animator moreCardCloverAnimator;

	private Animator moreCardGPAnimator;

	private Image endGameImg;

	private Image moreCardsImg;

	private Image moreCardsAdImg;

	private Image moreCardsCloverImg;

	private Image moreCardsGPImg;

	/// <summary>
	/// Endless rotation tween on the gift-pack progress bar; killed when the countdown ends, when
	/// it is restarted, and in onExit.
	/// </summary>
	private DG.Tweening.Tweener _gpTweener;

	// 结束游戏忙
	private bool endGameState;

	//加五张广告忙
	private bool moreCardAdBtnState;
	//加五张钻石忙
	private bool moreCardCloverBtnState;

	//礼包忙
    private bool moreCardGPBtnState;

	/// <summary>
	/// Local position captured in onEnter so backToWallParent can put the more-cards widget back
	/// after it has been reparented.
	/// </summary>
	private Vector3 moreCardsOriginPos;

	/// <summary>
	/// Wraps the plain more-cards widget and holds its shown flag, card count and price logic.
	/// </summary>
	private GameInnerMoreCardTool _moreCardTool;
	
	public GameInnerMoreCardTool MoreCardTool
	{
		get { return _moreCardTool; }
	}

	public static HGameInnerBottomUILogic create()
	{
		HGameInnerBottomUILogic v = new HGameInnerBottomUILogic();
		v.construct(33);
		return v;
	}

	/// <summary>
	/// Runs once: caches animators and images and binds clicks. The free and paid undo faces both
	/// go to OnClickUndoBtn, which itself picks the resource to spend.
	/// </summary>
	protected override void init()
	{
		base.init();

		_model = HGameC.card.GetGameInnerUI().getModel();

		undoAnimator = _model.BottomAll_UndoRoot_UndoAnim.gameObject.GetComponent<Animator>();
		undoAdAnimator = _model.BottomAll_AdUndo.gameObject.GetComponent<Animator>();
		_model.BottomAll_UndoRoot_UndoAnim_Fg_free_Button.click = OnClickUndoBtn;
		_model.BottomAll_UndoRoot_UndoAnim_Fg_undo_Button.click = OnClickUndoBtn;
		_model.BottomAll_AdUndo_root.click = PlayInvertAd;

		endGameAnimator = _model.BottomAll_EndGame.gameObject.GetComponent<Animator>();
		endGameImg = _model.BottomAll_EndGame_Button.gameObject.GetComponent<Image>();
		_model.BottomAll_EndGame_Button.click = OnClickEndGameBtn;

		// The plain more-cards button lives in the tool's UIElement rather than directly in
		// _model, so its animator and image are looked up there.
		_moreCardTool = new GameInnerMoreCardTool(_model.BottomAll_MoreCards);
		moreCardAnimator = _moreCardTool.UIElement.BottomAll_MoreCards_root.gameObject.GetComponent<Animator>();
		moreCardsImg = _moreCardTool.UIElement.BottomAll_MoreCards_root_btn.gameObject.GetComponent<Image>();

		moreCardAdAnimator = _model.BottomAll_AdMoreCards_root.gameObject.GetComponent<Animator>();
		moreCardCloverAnimator = _model.BottomAll_CloverMoreCards_root.gameObject.GetComponent<Animator>();
		moreCardsAdImg = _model.BottomAll_AdMoreCards_root_btn.gameObject.GetComponent<Image>();
		moreCardsCloverImg = _model.BottomAll_CloverMoreCards_root_btn.gameObject.GetComponent<Image>();

		_moreCardTool.UIElement.BottomAll_MoreCards_root_btn.click = OnClickMoreCardBtn;
		_model.BottomAll_AdMoreCards_root_btn.click = PlayAddCardAd;
		_model.BottomAll_CloverMoreCards_root_btn.click = OnClickMoreCardCloverBtn;

		moreCardGPAnimator = _model.BottomAll_GPMoreCards_root.gameObject.GetComponent<Animator>();
		moreCardsGPImg = _model.BottomAll_GPMoreCards_btn.gameObject.GetComponent<Image>();
		_model.BottomAll_GPMoreCards_btn.click = OnClickGPMoreCardBtn;

		// Shows the undo item texts; it is given the current item count in onEnter.
		itemShowTool = new UndoItemShowTool(_model.BottomAll_UndoRoot_UndoAnim_Fg_undo_text, _model.BottomAll_UndoRoot_UndoAnim_Fg_undo_freeTime);

	}

	/// <summary>
	/// Runs on every entry: captures the widget position, fetches scene and level config, resets
	/// undo and all animators, clears the button flags, then feeds the item count and resets the
	/// outline effect.
	/// </summary>
	protected override void onEnter()
	{
		base.onEnter();

		_model.BottomAll.setActive(true);

		moreCardsOriginPos = _model.BottomAll_MoreCards.transform.localPosition;

		// Set here before the button setup below; UndoAnim returns without effect while
		// _levelConfig is still null.
		_scene = HGameC.card.GetCardSceneBase();
		_levelConfig = _scene.getGMapLevelConfig();

		_moreCardTool.OnEnter();

		initUndo();

		// The shared state parameter is set back to 0 on every animator, so no appear or disappear
		// value left over from a previous game remains.
		endGameAnimator.SetInteger(CardResource.UI_ANIM_PARAM_NAME_S, 0);

		moreCardAnimator.SetInteger(CardResource.UI_ANIM_PARAM_NAME_S, 0);
		moreCardAdAnimator.SetInteger(CardResource.UI_ANIM_PARAM_NAME_S, 0);
		
		moreCardCloverAnimator.SetInteger(CardResource.UI_ANIM_PARAM_NAME_S, 0);

		moreCardGPAnimator.SetInteger(CardResource.UI_ANIM_PARAM_NAME_S, 0);
		
		InitEndGameAndMoreCard();

		// InitEndGameAndMoreCard has just cleared endGameState, so this call sees no change and
		// plays no animation.
		SetEndGameActive(false);

		// Builds an ItemData holding the owned count of the revert item, for the undo face texts.
		int itemType = ConstData.item_revert;
		int ownerItemNum = hme.hbag.getContainer().getItemNum(itemType);
		ItemData itemData = hme.hbag.createItem(itemType, ownerItemNum);
		itemShowTool.itemData(itemData);

		// Fills the pulse and outline lists and starts with the effect switched off.
		InitNoCardEffect();
	}

	/// <summary>
	/// Resets undo state for a new game; prevUndoState false means the first SetUndoActive(true)
	/// will animate the button in.
	/// </summary>
	void initUndo()
	{
		_isGuidePlayUndoFree = false;
		
		_streakLockUndo = false;

		forceBackCount = KiteFlyActivityManager.Instance.GetKiteActivityFreeCount(120);
        
		prevUndoState = false;
        
		undoAnimator.SetInteger(CardResource.UI_ANIM_PARAM_NAME_S, 0);
	}

	/// <summary>
	/// Grants one more free undo and redraws the face, which then shows the free face with the new
	/// count.
	/// </summary>
	public void addOneForceBackCount()
	{
		// For example, a count of 1 becomes 2 and the face reads x2 with cost Free.
		forceBackCount++;
		showFreeBtn();
	}

	/// <summary>
	/// Picks the undo face. The guide case returns before CalcUndoCost, so the Free text set by
	/// SetPlayUndoFree stays. With free uses left, the free face shows the count; otherwise owned
	/// items decide. The price text is then recomputed.
	/// </summary>
	public void showFreeBtn()
	{
		if (_isGuidePlayUndoFree)
		{
			showUndoBtn();
			return;
		}
		else if (forceBackCount > 0)
		{
			showForceFreeBtn();
		}
		else
		{
			showUndoBtn();
		}

		CalcUndoCost();
		SetUndoText(undoCoast);
	}
	
	/// <summary>
	/// Adds the local positions of four nested transforms, from the free face up to BottomAll; this
	/// equals a position in BottomAll's parent space only while none of those levels is scaled or
	/// rotated.
	/// </summary>
	public Vector3 getUndoPos()
	{
		return _model.BottomAll_UndoRoot_UndoAnim_Fg_free.transform.localPosition + _model.BottomAll_UndoRoot_UndoAnim.transform.localPosition + _model.BottomAll_UndoRoot.transform.localPosition + _model.BottomAll.transform.localPosition;
	}
	
	/// <summary>
	/// Marks the button shown and plays its appear animation, then shows the free face with the
	/// free-use count.
	/// </summary>
	public void showForceFreeBtn()
	{
		prevUndoState = true;
		UndoAnim(true);
		_model.BottomAll_UndoRoot_UndoAnim_Fg_undo.setActive(false);
		_model.BottomAll_UndoRoot_UndoAnim_Fg_free.setActive(true);
		_model.BottomAll_UndoRoot_UndoAnim_Fg_free_Count.setString("x" + forceBackCount.ToString());
	}

	/// <summary>
	/// Compares the owned count of items {120, 1} with enterRate: for example, owning 3 against an
	/// enterRate of 2 shows the free face as x3, while owning 1 shows the paid face.
	/// </summary>
	private void showUndoBtn()
	{
		int itemCount = hme.hbag.getAllToolPropNum(new int[] { 120, 1 });
		if (itemCount >= hme.hrole.getHPartData().enterRate)
		{
			_model.BottomAll_UndoRoot_UndoAnim_Fg_free.setActive(true);
			_model.BottomAll_UndoRoot_UndoAnim_Fg_undo.setActive(false);
			_model.BottomAll_UndoRoot_UndoAnim_Fg_free_Count.setString("x" + itemCount.ToString());
		}
		else
		{
			_model.BottomAll_UndoRoot_UndoAnim_Fg_free.setActive(false);
			_model.BottomAll_UndoRoot_UndoAnim_Fg_undo.setActive(true);
		}
	}

	/// <summary>
	/// No-op before the level config is known; otherwise resets the parameter to 0 and then writes
	/// the appear or disappear value.
	/// </summary>
	private void UndoAnim(bool isActive)
	{
		if (_levelConfig == null || undoAnimator == null)
		{
			return;
		}

		undoAnimator.SetInteger(CardResource.UI_ANIM_PARAM_NAME_S, 0);
		undoAnimator.SetInteger(CardResource.UI_ANIM_PARAM_NAME_S, isActive ? CardResource.UI_ANIM_APPEAR_PLAY_KEY_I : CardResource.UI_ANIM_DISAPPEAR_PLAY_KEY_I);
	}

	/// <summary>
	/// Makes the next undo free: the cost text becomes Free, and showFreeBtn keeps it because its
	/// guide branch skips CalcUndoCost.
	/// </summary>
	public void SetPlayUndoFree()
	{
		_isGuidePlayUndoFree = true;
		
		undoCoast = 0;
		SetUndoText(undoCoast);
	}

	/// <summary>
	/// Guards: the scene must allow undo, the throttle must be over and the button must be shown.
	/// Then the order is guide-free, item buff, activity free uses, owned items, and last buying
	/// the shortfall with currency.
	/// </summary>
	private void OnClickUndoBtn()
	{
		if (!HGameC.card.GetCardSceneBase().canUndo())
		{
			return;
		}
		
		if (!_undoTimePassData.isOver())
		{
			return;
		}
		if (prevUndoState)
		{
			// Starts the throttle; each free branch below ends it with setOver right after the
			// back move.
			_undoTimePassData.reStart();

			if (_isGuidePlayUndoFree)
			{
				//从引导页传入的 使用 剩余免费使用次数为1点击撤回
				_isGuidePlayUndoFree = false;
				
				GGameC.player.dispatch(411, 1);
				_undoTimePassData.setOver();
				HGameC.card.GetCardSceneBase().onClickBackBtn();

				showFreeBtn();
			}
			else if (hme.hrole.hasItemBuff(ConstData.item_revert))
			{
				//使用撤销剩余次数
				GGameC.player.dispatch(411, 1);
				_undoTimePassData.setOver();
				HGameC.card.GetCardSceneBase().onClickBackBtn();
			}
			else if (this.forceBackCount > 0)
			{
				//消耗触发活动给予撤销
				forceBackCount--;
				GGameC.player.dispatch(411, 1);
				_undoTimePassData.setOver();
				HGameC.card.GetCardSceneBase().onClickBackBtn();

				showFreeBtn();
			}
			else
			{
				// Caches the add-five show count tagged UseRevert before any item is spent.
				HGameC.card.GetGameInnerBase().GetMoreCardTool().CacheAddFiveShowItemNum(AddFiveActionType.UseRevert);

				//消耗道具 撤销一次
				int ownerItemNum = hme.hbag.getAllToolPropNum(new int[] { 120, 1 });
				// Enough owned items: they are used through UserItemOffline with getPropCostNum.
				if (ownerItemNum >= hme.hrole.getPropCostNum())
				{
					GGameC.player.dispatch(411, 1);
					hme.hbag.UserItemOffline(new int[] { 120, 1 }, true, hme.hrole.getPropCostNum());
				}
				else
				{
					// Shortfall example: cost 3 and owning 1 gives 2; if numBet has at least 3
					// entries, betShopIDs[1] is used. A shortfall outside 1 to 3 keeps shopIDs[0].
					int notEnoughNum = hme.hrole.getPropCostNum() - ownerItemNum;

					GCoinShopPropConfig buyPrpgConfig = GCoinShopPropConfig.getG(GGlobal.betUndoItemId);
					int buyShopId = buyPrpgConfig.shopIDs[0];
					if (buyPrpgConfig.numBet.Length >= 3)
					{
						if (notEnoughNum >= 1 && notEnoughNum <= 3)
						{
							buyShopId = buyPrpgConfig.betShopIDs[notEnoughNum - 1];
						}
					}

					GCoinShopConfig buyCoinConfig = GCoinShopConfig.getG(buyShopId);

					// The price is recomputed here so that it reflects the current buy count.
					CalcUndoCost();
					int cost = undoCoast;
					if (player.hrole.hasCurrency(1, cost))
					{
						hme.hrole.delayRefreshCoin.reStart();

						GGameC.player.dispatch(411, 1);

						GamePlus.utils.GamePlusLog.Instance.GpLogGoldSpend("gold_buy_additional", cost,
							TriPeaks.UI.PlayerUtil.GetItemConfigByProductId(buyCoinConfig.id).id.ToString(), "Undo");

						// The owned partial items are removed first, then the shortfall is bought
						// and used as notEnoughNum of the bet item.
						if (ownerItemNum > 0)
						{
							hme.hbag.RemoveItemOffline(new int[] { 120, 1 }, ownerItemNum);
						}

						// The current purchase count of the revert item is passed to the store
						// purchase.
						int buyTimes = _scene.GetGamePropPart().getBuyPropTimes(ConstData.item_revert);
						hme.store.buyShopItemOffLine(4, buyCoinConfig.id, buyTimes);

						hme.hbag.UserItemOffline(GGlobal.betUndoItemId, true, notEnoughNum);

						HGameUI.gameInner.AddDynamicGold(null);

						hme.hrole.AddDynamicGameCost(cost);
					}
					else
					{
						// Without enough currency the prompt shows only when online; offline the
						// click does nothing.
						if (hme.hsystem.checkOnline())
						{
							HGameUI.gameInner.NotEnoughGoldInner();
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Applies the back move on the scene, optionally raises the buy counter for itemId
	/// (CalcUndoCost reads this counter when itemId is the revert item), then redraws the face.
	/// </summary>
	public void OnUndoAvailable(int itemId, bool needAddCount)
	{
		_scene.onClickBackBtn();
		if (needAddCount)
		{
			_scene.GetGamePropPart().addBuyPropTimes(itemId);
		}
		showFreeBtn();
	}

	/// <summary>
	/// Free uses left make the price zero. Otherwise the base price from getUndoCost for this level
	/// and buy count is multiplied by the number still to buy and by getPropPriceBet: for example,
	/// base 50, 2 to buy and bet 1 give 100. With nothing to buy the price is 0.
	/// </summary>
	void CalcUndoCost()
	{
		if (forceBackCount > 0)
		{
			undoCoast = 0;
			return;
		}
		
		int remainedNum = hme.hrole.needBuyCount1(new int[2] { 120, 1 });
		if (remainedNum > 0)
		{
			int undoBuyTimes = _scene.GetGamePropPart().getBuyPropTimes(ConstData.item_revert);
			undoCoast = hme.store.getUndoCost(_levelConfig, undoBuyTimes);
			undoCoast = undoCoast * remainedNum * hme.hrole.getPropPriceBet();
		}
		else
		{
			undoCoast = 0;
		}
	}

	void SetUndoText(int cost)
	{
		if (cost <= 0)
		{
			_model.BottomAll_UndoRoot_UndoAnim_Fg_undo_text_CoastText.setString(GTextEnum.Free);
		}
		else
		{
			_model.BottomAll_UndoRoot_UndoAnim_Fg_undo_text_CoastText.setString(cost.ToString());
		}
	}

	/// <summary>
	/// Locking hides undo. Unlocking asks SetUndoActive(true), which the other guards may still
	/// refuse.
	/// </summary>
	public void SetStreakUndoActiveLock(bool needLockUndo)
	{
		_streakLockUndo = needLockUndo;
		SetUndoActive(!needLockUndo);
	}

	/// <summary>
	/// Fetches the scene and level config lazily, so it works before onEnter. The streak lock and
	/// moving cards block only showing, while a normal level below 3 blocks both showing and
	/// hiding. After that, only a real change animates.
	/// </summary>
	public void SetUndoActive(bool InActive)
	{
		if (_scene == null)
		{
			_scene = HGameC.card.GetCardSceneBase();
		}

		if (_levelConfig == null)
		{
			_levelConfig = _scene.getGMapLevelConfig();
		}

		if (_streakLockUndo && InActive)
		{
			return;
		}
		if (_scene.ConnectCardsMoving && InActive)
		{
			return;
		}
		if (hme.hrole.getNormalLeveLevel() < 3)
		{
			return;
		}

		if (prevUndoState != InActive)
		{
			UndoAnim(InActive);
			prevUndoState = InActive;
			if (InActive)
			{
				// showFreeBtn runs only when the button appears, so the face and price are current
				// at that moment.
				showFreeBtn();
			}
		}
	}

	public bool MoreCardBtnState
	{
		// False while the tool has not been created yet.
		get { return _moreCardTool?.MoreCardBtnState ?? false; }
	}

	/// <summary>
	/// Moves the more-cards widget back under BottomAll at the position captured in onEnter; no-op
	/// without a model.
	/// </summary>
	public void backToWallParent()
	{
		if (_model == null || null == _model.BottomAll_MoreCards.transform)
		{
			return;
		}

		GGameUtils.setCusParent(_model.BottomAll_MoreCards.transform, _model.BottomAll.transform);
		_model.BottomAll_MoreCards.transform.localPosition = moreCardsOriginPos;
	}
	

	/// <summary>
	/// Clears every busy flag and switches off all raycasts, so nothing takes clicks until a
	/// Set*Active(true).
	/// </summary>
	private void InitEndGameAndMoreCard()
	{
		endGameState = false;
		moreCardAdBtnState = false;
		moreCardGPBtnState = false;
		moreCardCloverBtnState = false;

		moreCardsImg.raycastTarget = false;
		moreCardsAdImg.raycastTarget = false;
		moreCardsGPImg.raycastTarget = false;
		moreCardsCloverImg.raycastTarget = false;

		endGameImg.raycastTarget = false;
		
		_moreCardTool.InitMoreCard();
		showMoreCardBtn();
	}
	
	public void showMoreCardBtn()
	{
		_moreCardTool.showMoreCardBtn();
	}

	/// <summary>
	/// Logging stays on for the more-cards show.
	/// </summary>
	public void SetEndGameAndMoreCardActive(bool InActive)
	{
		SetEndGameActive(InActive);
		SetMoreCardActive(InActive, true);
	}

	/// <summary>
	/// Ignored before init. Showing is refused when useType is 15, while hiding is always allowed;
	/// the animation and raycastTarget follow only a real change.
	/// </summary>
	public void SetEndGameActive(bool InActive)
	{
		if (!inited)
		{
			return;
		}

		if (InActive)
		{
			if (_levelConfig.useType == 15)
			{
				return;
			}
		}
		if (InActive != endGameState)
		{
			endGameAnim(InActive);
			endGameImg.raycastTarget = InActive;
			endGameState = InActive;
		}
	}

	void endGameAnim(bool InActive)
	{
		if (InActive)
		{
			endGameAnimator.SetInteger(CardResource.UI_ANIM_PARAM_NAME_S, CardResource.UI_ANIM_APPEAR_PLAY_KEY_I);
		}
		else
		{
			endGameAnimator.SetInteger(CardResource.UI_ANIM_PARAM_NAME_S, CardResource.UI_ANIM_DISAPPEAR_PLAY_KEY_I);
		}
	}

	/// <summary>
	/// Also shows or hides the ad-undo object directly and switches the shared outline effect. The
	/// show is logged only when needLog is set.
	/// </summary>
	private void moreCardAnim(bool InActive, bool needLog = true)
	{
		_model.BottomAll_AdUndo.gameObject.SetActive(InActive);
		
		if (InActive)
		{
			moreCardAnimator.SetInteger(CardResource.UI_ANIM_PARAM_NAME_S, CardResource.UI_ANIM_APPEAR_PLAY_KEY_I);
			SetNoCardEffect(true);
			if (needLog)
			{
                _moreCardTool.addFiveShowLog();
            }
		}
		else
		{
			moreCardAnimator.SetInteger(CardResource.UI_ANIM_PARAM_NAME_S, CardResource.UI_ANIM_DISAPPEAR_PLAY_KEY_I);
			SetNoCardEffect(false);
		}
	}
	
	/// <summary>
	/// Like moreCardAnim; the outline effect is shared, so hiding any one variant turns it off for
	/// all of them.
	/// </summary>
	private void moreCardAdAnim(bool InActive)
	{
		if (InActive)
		{
			moreCardAdAnimator.SetInteger(CardResource.UI_ANIM_PARAM_NAME_S, CardResource.UI_ANIM_APPEAR_PLAY_KEY_I);
			SetNoCardEffect(true);
		}
		else
		{
			moreCardAdAnimator.SetInteger(CardResource.UI_ANIM_PARAM_NAME_S, CardResource.UI_ANIM_DISAPPEAR_PLAY_KEY_I);
			SetNoCardEffect(false);
		}
	}
	
	private void moreCardGPAnim(bool InActive)
	{
		if (InActive)
		{
			moreCardGPAnimator.SetInteger(CardResource.UI_ANIM_PARAM_NAME_S, CardResource.UI_ANIM_APPEAR_PLAY_KEY_I);
			SetNoCardEffect(true);
		}
		else
		{
			moreCardGPAnimator.SetInteger(CardResource.UI_ANIM_PARAM_NAME_S, CardResource.UI_ANIM_DISAPPEAR_PLAY_KEY_I);
			SetNoCardEffect(false);
		}
	}
	
	private void moreCardCloverAnim(bool InActive)
	{
		if (InActive)
		{
			moreCardCloverAnimator.SetInteger(CardResource.UI_ANIM_PARAM_NAME_S, CardResource.UI_ANIM_APPEAR_PLAY_KEY_I);
			SetNoCardEffect(true);
		}
		else
		{
			moreCardCloverAnimator.SetInteger(CardResource.UI_ANIM_PARAM_NAME_S, CardResource.UI_ANIM_DISAPPEAR_PLAY_KEY_I);
			SetNoCardEffect(false);
		}
	}
	
	/// <summary>
	/// With the wild activity on, the background is set at once and clicks come back. Otherwise a
	/// temporary wild image flies from the prop card to the more-cards button over 0.8, and the
	/// same steps then run in OnComplete before the image is destroyed.
	/// </summary>
	public void addWildToAdd5()
	{
		if (_scene.IsAdd5WildActivity)
		{
			_moreCardTool.SetBgIsWild(true);
			_scene.allclickEnable(true, true);
			return;
		}
		
		//add5 添加wild 的动画
		GameObject wildImage = new GameObject();
		GGameUtils.setCusParent(wildImage.transform,_model.transform);
		wildImage.transform.position = _model.propCard_wild.transform.position;
		ImageLoader loader = wildImage.AddComponent<ImageLoader>();
		loader.setOverFunc(() =>
		{
			wildImage.GetComponent<Image>().SetNativeSize();
		});
		wildImage.GetComponent<ImageLoader>().load(GGlobal.card_wild);
		
		Vector3 startPos = wildImage.transform.position;
		Vector3 endPos = _model.BottomAll_MoreCards.transform.position;
		// Control point is the midpoint raised by 10 in y: start (0,0,0) and end (100,0,0) give
		// (50,10,0).
		Vector3 middlePos = endPos / 2 + startPos / 2 + new Vector3(0 ,10);

		Vector3[] pathPoints = CardUtility.CalculateQuadraticParameter(startPos,endPos, middlePos);
		wildImage.transform.DOPath(pathPoints,0.8f).OnComplete(() =>
		{
			_moreCardTool.SetBgIsWild(true);
			_scene.allclickEnable(true, true);
			if (wildImage != null)
			{
				GameObject.Destroy(wildImage);
			}
		});
	}

	//==========UI的金边类型特效========

	private bool _isNoCardEffectEnable;

	/// <summary>
	/// 是否已经开启动态效果
	/// </summary>
	private bool _isNoCardEffect;

	/// <summary>
	/// Current state of the effect; pending pulse timers stop when they see it false.
	/// </summary>
	public bool IsNoCardEffect => _isNoCardEffect;

	/// <summary>
	/// 加牌缩放比例
	/// </summary>
	private const float NoCardScale = 0.1f;

	/// <summary>
	/// 加牌按钮放大时间
	/// </summary>
	private const float NoCardScaleUpDuration = 0.2f;

	/// <summary>
	/// 加牌按钮缩小时间
	/// </summary>
	private const float NoCardScaleDownDuration = 0.2f;

	/// <summary>
	/// 加牌按钮放大缩小总时长
	/// </summary>
	private const float NoCardScaleDuration = 1f;

	/// <summary>
	/// 无牌金边材质
	/// </summary>
	private const string NoCardMaterialName = "mat/NoCardOutline.mat";

	/// <summary>
	/// Maps each pulsing transform to its pending timeout id, so restarting a pulse cancels the
	/// older timer.
	/// </summary>
	private readonly SMap<Transform, int> _noCardTimerMap =new SMap<Transform, int>();
	
	/// <summary>
	/// Transforms in _scaleList pulse in size, while the objects in _outlineList get the outline
	/// material and component.
	/// </summary>
	private readonly SList<UIObject> _scaleList = new SList<UIObject>();
	private readonly SList<UIObject> _outlineList = new SList<UIObject>();
	/// <summary>
	/// 初始化无牌动效
	/// </summary>
	private void InitNoCardEffect()
	{
		_scaleList.add(_moreCardTool.UIElement.BottomAll_MoreCards_root);
		_scaleList.add(_model.BottomAll_AdMoreCards_root);
		_scaleList.add(_model.BottomAll_GPMoreCards_root);
		_scaleList.add(_model.BottomAll_AdUndo_root);
		_scaleList.add(_model.BottomAll_UndoRoot_UndoAnim_Fg_free_Button);
		_scaleList.add(_model.BottomAll_UndoRoot_UndoAnim_Fg_undo_Button);
		_scaleList.add(_model.propCard_wild.PropCard);
		_outlineList.add(_moreCardTool.UIElement.BottomAll_MoreCards_root_bg5);
		_outlineList.add(_moreCardTool.UIElement.BottomAll_MoreCards_root_wild);
		_outlineList.add(_model.BottomAll_AdMoreCards_root_btn_bg5);
		_outlineList.add(_model.BottomAll_CloverMoreCards_root_btn_bg5);
		
		_outlineList.add(_model.BottomAll_GPMoreCards_bg5);
		_outlineList.add(_model.BottomAll_AdUndo_root);
		_outlineList.add(_model.BottomAll_UndoRoot_UndoAnim_Fg_free_Button);
		_outlineList.add(_model.BottomAll_UndoRoot_UndoAnim_Fg_undo_Button);
		_outlineList.add(_model.propCard_wild.PropCard);
		
		_isNoCardEffectEnable = true;
		// The switch-off branch runs even when the effect is already off, so every outline and
		// material starts cleared.
		SetNoCardEffect(false);
	}

	/// <summary>
	/// Any exception is caught and logged with a fixed message so the calling animation code goes
	/// on; _isNoCardEffect then keeps its old value.
	/// </summary>
	public void SetNoCardEffect(bool isActive)
	{
		try
		{
			SetNoCardEffect1(isActive);
		}
		catch (Exception)
		{
			Ctrl.localLog("SetNoCardEffect error");
		}
	}
	
	
	/// <summary>
	/// 设置无牌效果
	/// </summary>
	/// <param name="isActive">true是激活无牌效果，false是没有无牌效果</param>
	public void SetNoCardEffect1(bool isActive)
	{
		if (!_isNoCardEffectEnable)
		{
			return;
		}

		//激活动态效果，但是效果未激活
		if (isActive && !_isNoCardEffect)
		{
			//停止浮动提示动画
			HGameUI.gameInner.hideWildCloverTipAnim();
			// 遍历改变效果的控件
			foreach (UIObject target in _scaleList)
			{
				//开始放大缩小动画
				this.MoreCardEffectScaleUp(target.transform);
			}

			//加载并改变材质
			LoadControl.loadOne(NoCardMaterialName, () =>
			{
				// 遍历对控件添加描边
				foreach (UIObject outlineObj in _outlineList)
				{
					//释放原有描边
					//金边命名为NoCardOutline
					if (outlineObj.gameObject != null)
					{
						//改变图片材质
						Image img = outlineObj.gameObject.GetComponent<Image>();
						if (img != null)
						{
							img.material = LoadControl.getResource(NoCardMaterialName) as Material;
						}

						// Existing NoCardOutline components are destroyed before one is added, so
						// repeated activation does not stack them.
						foreach (NoCardOutline noCardOutline in outlineObj.gameObject.GetComponents<NoCardOutline>())
						{
							GameObject.Destroy(noCardOutline);
						}
						outlineObj.gameObject.AddComponent<NoCardOutline>().Refresh(8f, 5f);
					}
				}
				//当资源使用结束的时候，卸载资源
				LoadControl.unloadOne(NoCardMaterialName);
			});
		}
		//停止动态效果
		else if (!isActive)
		{
			//开启浮动提示动画
			HGameUI.gameInner.rewardLogic.checkCloverAnim();
			//遍历描边对象
			foreach (UIObject outlineObj in _outlineList)
			{
				//删除原有描边
				//金边命名为NoCardOutline
				if (outlineObj.gameObject != null)
				{
					//改变图片材质
					Image img = outlineObj.gameObject.GetComponent<Image>();
					if (img != null)
					{
						img.material = null;
					}
					foreach (NoCardOutline noCardOutline in outlineObj.gameObject.GetComponents<NoCardOutline>())
					{
						GameObject.Destroy(noCardOutline);
					}
				}
			}
		}

		_isNoCardEffect = isActive;
	}
	
	
	/// <summary>
	/// 无牌按钮放大动画
	/// </summary>
	/// <param name="transform"></param>
	private void MoreCardEffectScaleUp(Transform transform)
	{
		if (transform == null)
		{
			return;
		}
		int timeOutId;
		if (_noCardTimerMap.tryGetValue(transform,out timeOutId))
		{
			clearTimeOut(timeOutId);
		}
		timeOutId = setTimeOut(() =>
		{
			if (!_isNoCardEffect)
			{
				return;
			}
			if (transform == null)
			{
				return;
			}
			Vector3 localScale = transform.localScale;
			transform.DOScale(new Vector3(localScale.x + NoCardScale, localScale.y + NoCardScale, localScale.z), NoCardScaleUpDuration).onComplete = () =>
			{
				this.MoreCardEffectScaleDown(transform);
			};
		}, 1000);
		// Only a positive id is stored, so a failed schedule leaves no entry to cancel.
		if (timeOutId > 0)
		{
			_noCardTimerMap.put(transform,timeOutId);
		}
	}

	/// <summary>
	/// 无牌按钮缩小动画
	/// </summary>
	/// <param name="transform"></param>
	private void MoreCardEffectScaleDown(Transform transform)
	{
		//缩小
		Vector3 localScale = transform.localScale;
		transform.DOScale(new Vector3(localScale.x - NoCardScale, localScale.y - NoCardScale, localScale.z), NoCardScaleDownDuration).onComplete = () =>
		{
			this.MoreCardEffectScaleUp(transform);
		};
	}
	//==========UI的金边类型特效========

	public void SetMoreCardActive(bool InActive, bool needLog = true)
	{
		// As SetEndGameActive: a restored level sets both before the screen's first show has made them.
		if (!inited)
		{
			return;
		}

		moreCardsImg.raycastTarget = InActive;
		if (InActive != _moreCardTool.MoreCardBtnState)
		{
			_moreCardTool.MoreCardBtnState = InActive;
			
			moreCardAnim(InActive, needLog);
		}
		
		_moreCardTool.SetMoreCardActive(InActive);
		
		if (InActive)
		{
			showMoreCardBtn();
			GamePlusLog.Instance.setIsShowAddCards(true);
		}
		
		int itemCount = hme.hbag.getAllToolPropNum(new int[] { 111, 1 });
		
		if (InActive && _levelConfig.useType == 14 && itemCount <= 0)
		{
			// 如果显示加5张牌按钮，而且难度等级为钻石挑战
			SetMoreCardCloverActive(true);
		}
		else
		{
			SetMoreCardCloverActive(false);
		}

		bool rewardAvailable = HGameC.playerUtil.AdAvalible(2,true);

		if (InActive & rewardAvailable && _levelConfig.useType != 14)
		{
			// 不为钻石挑战 => 加牌按钮是可用状态（内有广告cd且广告是否关闭判断）
			SetMoreCardAdActive(true);

		}
		else
		{
			SetMoreCardAdActive(false);
		}
		
		//礼包开启
		bool giftPackAvailable = _scene.CheckHasGiftPack();
		if (InActive & giftPackAvailable)
		{
			_scene.GiftPackCDStart();
			SetMoreCardGPActive(true);
		}
       else
       {
           SetMoreCardGPActive(false);
        }
	}

	/// <summary>
	/// Showing is refused for useType 15; SetDropItem runs on every call.
	/// </summary>
	private void SetMoreCardAdActive(bool InActive)
	{

		if (InActive && _levelConfig.useType == 15)
		{
			return;
		}

		moreCardsAdImg.raycastTarget = InActive;
		if (InActive != moreCardAdBtnState)
		{
			moreCardAdAnim(InActive);
			moreCardAdBtnState = InActive;
		}
		
		// 设置获取加牌道具用的动化 ping
		_moreCardTool.SetDropItem();
	}

	/// <summary>
	/// When shown with the countdown running: shows the drop-item icon if any, re-subscribes the
	/// countdown handlers (removing them first so repeated calls do not double them), zeroes the
	/// fill and restarts the spin tween.
	/// </summary>
	private void SetMoreCardGPActive(bool InActive)
	{
		moreCardsGPImg.raycastTarget = InActive;
		if (InActive != moreCardGPBtnState)
		{
			moreCardGPAnim(InActive);
			moreCardGPBtnState = InActive;
		}
		if (InActive && !_scene.GetIsGiftPackCountDownEnd())
		{
			int addCardItemId = _scene.CheckMoreCardFiveDropItem();
			if (addCardItemId > 0)
			{
				_model.GiftPackMoreCards.eff_dropItem.setActive(true);
				_model.GiftPackMoreCards.Image_dropItem.setActive(true);

				string itemPath = HGameC.player.collectExchange.getItemIcon(addCardItemId);

				ShineEngine.GViewUtils.SetImageItem(_model.GiftPackMoreCards.Image_dropItem.imageLoader, _model.GiftPackMoreCards.Image_dropItem.image.rectTransform.sizeDelta.y, true);
				_model.GiftPackMoreCards.Image_dropItem.load(itemPath);

			}
			else
			{
				_model.GiftPackMoreCards.eff_dropItem.setActive(false);
				_model.GiftPackMoreCards.Image_dropItem.setActive(false);
			}
			
			_scene.RemoveGiftPackCountDown(OnGiftPackCountDown);
			_scene.GiftPackCountDownEndHandler -= OnGiftPackCountDownEnd;
			_scene.RegisterGiftPackCountDown(OnGiftPackCountDown);
			_scene.GiftPackCountDownEndHandler += OnGiftPackCountDownEnd;
				
			_model.BottomAll_GPMoreCards_progressBar.image.fillAmount = 0f;
			if (_gpTweener != null && _gpTweener.IsPlaying())
			{
				_gpTweener.Kill();
			}

			// The tween's getter and setter share these locals through closures; curRotate is
			// reused for each frame's angles.
			float curRotateZ = 0f;
			Vector3 curRotate = Vector3.zero;
			// The tween turns the bar 0 to 360 degrees each second and restarts forever (-1
			// loops). It runs until it is killed here, when the pack countdown ends, or in onExit.
			_gpTweener = DG.Tweening.DOTween.To(() => curRotateZ, (x) =>
				{
					curRotateZ = x;
					curRotate.z = x;
					_model.BottomAll_GPMoreCards_progressBar.transform.localEulerAngles = curRotate;
				}, 360f, 1f)
				.SetEase(Ease.Linear)
				.SetLoops(-1, LoopType.Restart);
			
		}
		
		// The add count text is updated whenever the portal is active, shown or not.
		if (hme.hrole.HasAddCardNumPortal)
		{
			int num = hme.hrole.AddCardNumPortalCardNum;
			_model.GiftPackMoreCards.Text_addNum.setText("+" +num.ToString());
		}
	}

	private void OnGiftPackCountDown(int obj)
	{
		_model.BottomAll_GPMoreCards_TxtCD.setString(obj.ToString());
	}

	/// <summary>
	/// SetMoreCardGPActive(false) skips the tween block, so the tween is killed here.
	/// </summary>
	private void OnGiftPackCountDownEnd()
	{
		SetMoreCardGPActive(false);
		if (_gpTweener != null && _gpTweener.IsPlaying())
		{
			_gpTweener.Kill();
		}
	}

	/// <summary>
	/// The price comes from costCurrency[1] of the challenge's addCardShopId config; without a
	/// challenge config the old text stays.
	/// </summary>
	private void SetMoreCardCloverActive(bool InActive)
	{
		moreCardsCloverImg.raycastTarget = InActive;
		if (InActive != moreCardCloverBtnState)
		{
			moreCardCloverAnim(InActive);
			moreCardCloverBtnState = InActive;
		}

		if (InActive)
		{
			GConstellChallengeConfig constellChallengeConfig = GConstellChallengeConfig.getG(hme.constellChallenge.GetChallengeId());
			if (constellChallengeConfig != null)
			{
				GCoinShopConfig cloverShopConfig = GCoinShopConfig.getG(constellChallengeConfig.addCardShopId);

				//显示价钱
				_model.BottomAll_CloverMoreCards_root_Coast_Coast.setString(cloverShopConfig.costCurrency[1].ToString());
			}
		}
	}

	public void OnClickMoreCardBtnForTest()
	{
		OnClickMoreCardBtn();
	}
	
	/// <summary>
	/// Returns on an empty desk or while a spare-card reward runs. The tutorial path uses the prop
	/// directly at no cost. Otherwise owned items are spent, or the shortfall is bought as in
	/// OnClickUndoBtn, priced by the tool's getAddCardCost.
	/// </summary>
	private void OnClickMoreCardBtn()
	{
		if (_scene.isDeskTopEmpty())
		{
			return;
		}
		
		if (HGameUI.gameInner.rewardLogic.isRewardingSpareCard)
		{
			return;
		}
		
		if (HGameC.tutorial.GetJumpPropAddMore())
		{
			GGameC.player.dispatch(411, 1);
			_scene.genCardProp(TriPeaks.Global.ConstData.item_add_card).onUseInner1();
			GameC.guide.triggerEvent(1009);
			return;
		}

		GameC.guide.triggerEvent(1009);
		
		HGameC.card.GetGameInnerBase().GetMoreCardTool().CacheAddFiveShowItemNum(AddFiveActionType.UseAdd5);
		
		int ownerItemNum = hme.hbag.getAllToolPropNum(new int[] { 111, 1 });
		if (ownerItemNum >= hme.hrole.getPropCostNum())
		{
			_scene.UseMoreCardFiveAddDropItem();
			GGameC.player.dispatch(411, 1);
			Singleton<AddCardNumPortalActivityManager>.Instance.Log_addN_trigger(false, false);
			hme.hbag.UserItemOffline(new int[] { 111, 1 }, true, hme.hrole.getPropCostNum());
			HGameC.cardRecord.RecordCommand(hotfix.CardRecordCommandType.GameInnerUI, new int[2] { 2, 1 });
		}
		else
		{
			int notEnoughNum = hme.hrole.getPropCostNum() - ownerItemNum;

			GCoinShopPropConfig buyPrpgConfig = GCoinShopPropConfig.getG(GGlobal.betAddCardItemId);
			int buyShopId = buyPrpgConfig.shopIDs[0];
			if (buyPrpgConfig.numBet.Length >= 3)
			{
				if (notEnoughNum >= 1 && notEnoughNum <= 3)
				{
					buyShopId = buyPrpgConfig.betShopIDs[notEnoughNum - 1];
				}
			}

			GCoinShopConfig buyCoinConfig = GCoinShopConfig.getG(buyShopId);

			int cost = _moreCardTool.getAddCardCost();
			if (hme.hrole.hasCurrency(1, cost))
			{
				_scene.UseMoreCardFiveAddDropItem();
				// The purchase event is logged only for useType 14 levels, with a 1-based level
				// number.
				if (_levelConfig.useType == 14)
				{
					EventTracker.Instance().Add("cost_currency", 1.ToString() + "," + cost.ToString())
						.Add("level_num", _scene.CurLayer + 1).LogEvent("daily_game_add_five_card_buy");
				}
				hme.hrole.delayRefreshCoin.reStart();

				if (ownerItemNum > 0)
				{
					hme.hbag.RemoveItemOffline(new int[] { 111, 1 }, ownerItemNum);
				}

				int buyTimes = _scene.GetGamePropPart().getBuyPropTimes(ConstData.item_add_card);
				hme.store.buyShopItemOffLine(3, buyCoinConfig.id, buyTimes);

				GamePlusLog.Instance.GpLogGoldSpend("gold_buy_additional", cost,
					TriPeaks.UI.PlayerUtil.GetItemConfigByProductId(buyCoinConfig.id).id.ToString(), "addCard");
				Singleton<AddCardNumPortalActivityManager>.Instance.Log_addN_trigger(true, false);
				hme.hbag.UserItemOffline(GGlobal.betAddCardItemId, true, notEnoughNum);
				HGameC.cardRecord.RecordCommand(hotfix.CardRecordCommandType.GameInnerUI, new int[3] { 2, 3, cost });
				
				hme.hrole.AddDynamicGameCost(cost);
			}
			else
			{
				if (hme.hsystem.checkOnline())
				{
					HGameC.cardRecord.RecordCommand(hotfix.CardRecordCommandType.GameInnerUI, new int[2] { 2, 2 });
					Singleton<AddCardNumPortalActivityManager>.Instance.Log_addN_trigger(false, true);
					HGameUI.gameInner.NotEnoughGoldInner();
				}
			}
		}
	}

	/// <summary>
	/// costCurrency[0] is passed as the currency and [1] as the amount. A successful buy uses the
	/// first reward item of the shop entry once; otherwise a tip is shown.
	/// </summary>
	private void OnClickMoreCardCloverBtn()
	{
		if (HGameUI.gameInner.rewardLogic.isRewardingSpareCard)
		{
			return;
		}
		
		GConstellChallengeConfig constellChallengeConfig = GConstellChallengeConfig.getG(hme.constellChallenge.GetChallengeId());
		if (constellChallengeConfig == null)
		{
			return;
		}
		GCoinShopConfig cloverShopConfig = GCoinShopConfig.getG(constellChallengeConfig.addCardShopId);
		if (hme.hrole.hasCurrency(cloverShopConfig.costCurrency[0], cloverShopConfig.costCurrency[1]))
		{
			EventTracker.Instance().Add("cost_currency", cloverShopConfig.costCurrency[0].ToString() + "," + cloverShopConfig.costCurrency[1].ToString())
				.Add("level_num", _scene.CurLayer + 1).LogEvent("daily_game_add_five_card_buy");
			hme.store.buyShopItemOffLine(3, cloverShopConfig.id, 1);
			//获得礼包里的道具列表
			SList<ItemData> rewardItemList = RewardConfig.get(cloverShopConfig.rewardID).getShowItems();
			hme.hbag.UserItemOffline(rewardItemList[0].id, true, 1);
		}
		else
		{
			HGameUI.getTips().showText(GTextEnum.DailyChallenge_no_clover);
		}
	}

	/// <summary>
	/// After the countdown has ended, a tip replaces the details window.
	/// </summary>
	private void OnClickGPMoreCardBtn()
	{
		if (HGameUI.gameInner.rewardLogic.isRewardingSpareCard)
		{
			return;
		}
		
		if (_scene.GetIsGiftPackCountDownEnd())
		{
			HGameUI.getTips().showText(GTextEnum.GameInner_GiftPackEnd);
			return;
		}
		
		EventTracker.Instance().LogEvent("add_five_package_click");
		EventTracker.Instance().LogEventThinkData("add_five_package_click");
		
		HGameUI.gameInnerGiftPackDetails.show();
	}

	/// <summary>
	/// Tags for the add-five logs; in this class only UseAdd5, UseAdd3 and UseRevert are passed.
	/// </summary>
	public enum AddFiveActionType
	{
		UseAdd5 = 1,
		UseAdd3 = 2,
		UseWild = 3,
		UseRevert = 4,
		Quit = 5,
		EliminateDesk = 6,
		Shop = 7,
		EliminateDeskAll = 8,
		GiftPack = 9,
		ClickCard = 10,
		ReachingFeverClickCard = 11
	}
	public void HideUndoAndMoreCard()
	{
		SetUndoActive(false);
		//遮罩底层的加五张和撤回
		SetEndGameAndMoreCardActive(false);
	}

	/// <summary>
	/// Clicks stop and the bar hides before the cards are added. The buy counter then rises, which
	/// raises later prices through getBuyPropTimes. The gold animation plays only when paid, and
	/// UseAdd5 is logged unless a gift pack was used.
	/// </summary>
	public void OnMoreCardAvailable(bool notFree)
	{
		moreCardsImg.raycastTarget = false;

		//遮罩字底层的加五张和撤回
		HideUndoAndMoreCard();

		int addCardNum = _moreCardTool.GetAddCardNum();
		_scene.onClickMoreCardBtn(addCardNum);

		_scene.GetGamePropPart().addBuyPropTimes(ConstData.item_add_card);

		_moreCardTool.OnMoreCardAvailable(notFree);

		if (notFree)
        {
			HGameUI.gameInner.AddDynamicGold();
		}

		if (!_scene.IsUseGiftPack())
		{
			_moreCardTool.addFiveActionLog(AddFiveActionType.UseAdd5);
		}
	}

	private void OnClickEndGameBtn()
	{
		HGameC.cardRecord.RecordCommand(hotfix.CardRecordCommandType.GameInnerUI, new int[1] { 5 });

		DoClickEndGameBtn();
	}

	/// <summary>
	/// The raycast goes off first so the button stops taking clicks, and the undo and end-game
	/// buttons hide before gameOver.
	/// </summary>
	public void DoClickEndGameBtn()
	{
		endGameImg.raycastTarget = false;
		SetUndoActive(false);
		SetEndGameActive(false);
		_scene.gameOver(EndState.EndWholeGame_Return_V19_4);
	}

	public void refreshAddMoreFree(bool isFree)
	{
		_moreCardTool.RefreshAddMoreFree(isFree);
	}

    /// <summary>
    /// Drives the ad-undo animator; called from DisAppearUI.
    /// </summary>
    private void FreeCardAnim(bool InActive)
    {
		if (InActive)
        {
			undoAdAnimator.SetInteger(CardResource.UI_ANIM_PARAM_NAME_S, CardResource.UI_ANIM_APPEAR_PLAY_KEY_I);
		}
		else
        {
			undoAdAnimator.SetInteger(CardResource.UI_ANIM_PARAM_NAME_S, CardResource.UI_ANIM_DISAPPEAR_PLAY_KEY_I);
		}
	}

	/// <summary>
	/// The ad result can arrive after leaving the scene, so it is ignored unless isSceneID(3) still
	/// holds; a failed result does nothing.
	/// </summary>
	public void PlayAddCardAd()
	{
		GamePlus.manager.SdkMnager.AdsSup.ShowAd(AdType_UI.V17_17_ADD_CARD_REWARD, (result) =>
		{
			Debug.LogWarning("加牌广告播放结果 " + result.ToString());
			
			if (!HGameC.scene.isSceneID(3))
			{
				Debug.LogWarning("加牌广告播放结果有问题，已经不在game场景中 " + result.ToString());
				return;
			}
			if (result)
			{
				AdAddCard();
			}
		});
	}

    /// <summary>
    /// Order: record, use prop 137, log the reward, hide the bar, add GGlobal.addSpareCountAd spare
    /// cards, return to play, close windows, open VIP club, then log UseAdd3.
    /// </summary>
    public void AdAddCard()
    {
        HGameC.cardRecord.RecordCommand(hotfix.CardRecordCommandType.GameInnerUI, new int[1] { 4 });
        _scene.GetGamePropPart().useOneProp(137);
        GamePlus.manager.SdkMnager.AdsSup.LogReward(ConstData.item_add_card_ad, 1);
        GamePlusLog.Instance.GpLogPropUse(ConstData.item_add_card_ad, true, 1);
        HideUndoAndMoreCard();
        _scene.addMoreCardToSpare(GGlobal.addSpareCountAd, true);
        _scene.backToGame();
        WinManager.Instance.CloseAll();
        HGameC.playerUtil.OpenVipClub();
        _moreCardTool.addFiveActionLog(AddFiveActionType.UseAdd3);
    }

    private void PlayInvertAd()
    {
    }
    private void InvertCard() 
    {
	    GamePlus.manager.SdkMnager.AdsSup.LogReward(110024, 1);
        GGameC.player.dispatch(411, 1);
        _undoTimePassData.setOver();

        HGameC.card.GetCardSceneBase().onClickBackBtn();
    }
    /// <summary>
    /// Sends the appear value again to every button whose flag is set, without changing the flags;
    /// moreCardAnim here logs the show again and starts the outline effect.
    /// </summary>
    public void CheckBtnState()
    {
        if (prevUndoState)
        {
			UndoAnim(true);
        }
		if (endGameState)
        {
			endGameAnim(true);
		}
		if (_moreCardTool.MoreCardBtnState)
        {
			moreCardAnim(true);
		}
		if (moreCardAdBtnState)
        {
			moreCardAdAnim(true);
		}
		if (moreCardCloverBtnState)
        {
			moreCardCloverAnim(true);
		}
		if (moreCardGPBtnState)
        {
			moreCardGPAnim(true);
		}
    }

    /// <summary>
    /// Plays the undo hide animation without touching prevUndoState, then hides the more-cards
    /// group and the ad-undo animation.
    /// </summary>
    public void DisAppearUI()
    {
	    UndoAnim(false);
		SetMoreCardActive(false, true);
		FreeCardAnim(false);
    }

    /// <summary>
    /// Unhooks the countdown handlers and kills the spin tween, so neither runs after the screen
    /// closes.
    /// </summary>
    protected override void onExit()
    {
        base.onExit();
        _scene.RemoveGiftPackCountDown(OnGiftPackCountDown);

        _scene.GiftPackCountDownEndHandler -= OnGiftPackCountDownEnd;

        if (_gpTweener != null && _gpTweener.IsPlaying())
        {
            _gpTweener.Kill();
        }
        
        _moreCardTool.onExit();
    }

    protected override void onResize()
    {
        base.onResize();
    }

    /// <summary>
    /// itemShowTool is disposed only if init created it.
    /// </summary>
    protected override void dispose()
    {
		base.dispose();
        
        if (itemShowTool != null)
        {
	        itemShowTool.dispose();
        }
    }
}
