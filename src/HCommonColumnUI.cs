/*
 * Runs the top currency column: up to five slots (prosperity, coin, star, item and one other
 * currency) that slide in and out and resize as screens open and close, plus the number and fly
 * effects drawn on them. UI show and hide events pass a column config's rows to ChangeToData. Each
 * row is [type, clickable flag, currency or sub type]. ChangeToData compares them with
 * currShowData, refreshes values through RushItemByData and animates slots through ShowItemAnim.
 * Coin, star and other-currency counts check delay timers, so a number shown early by an animation
 * is not overwritten until its timer is over. Prosperity keeps a baseline in the _prev fields, and
 * ShowProsperityEffect animates the bar and flying icons from that baseline to the current value.
 */
using DG.Tweening;
using Facebook.Unity;
using ShineEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using TriPeaks.Config;
using TriPeaks.Global;
using Tripeaks;
using Tripeaks.Framework.Utility;
using Tripeaks.Utils;
using UnityEngine;
using UnityEngine.UI;

public class HCommonColumnUI : HGameUIBase
{
	/// <summary>
	/// Values match the first entry of each show data row, as switched on in RushItemByData.
	/// </summary>
	public enum ShowType
	{
		Prosperity = 1,
		Coin,
		Star,
		Item,
		Currency
	}

	/// <summary>
	/// Wraps one slot of the column: its slide animation and its width, which collapses to zero to
	/// hide the slot. ToInit must run before any other method, since it finds the anim child and
	/// records the size, duration and position the others restore.
	/// </summary>
	public class ShowItemAnim
	{
		public ShowType stype;

		public RectTransform root;

		private DoTweenAnchoredPosition anim;

		/// <summary>
		/// Width and height at init; expanding restores this size.
		/// </summary>
		private Vector2 initSize;

		/// <summary>
		/// Working size the width tween writes through; its height stays at the init height.
		/// </summary>
		private Vector2 changeSize;

		private Tweener tweener;

		private float initTime;

		/// <summary>
		/// Local position at init; AdjustCommonColumn moves later slots onto earlier slots'
		/// origins.
		/// </summary>
		public Vector3 originPos;

		public void ToInit()
		{
			// The slot root needs a child named anim with a DoTweenAnchoredPosition, or this
			// throws.
			anim = root.transform.Find("anim").GetComponent<DoTweenAnchoredPosition>();
			anim.SetTransToStart();
			initSize = root.sizeDelta;
			changeSize.y = initSize.y;
			initTime = anim.duration;
			originPos = root.transform.localPosition;
		}

		/// <summary>
		/// Slides the slot in. A negative showTime, the default, restores the duration read at
		/// init, so a custom time from one call does not carry over to the next.
		/// </summary>
		public void PlayDown(float showTime = -1f)
		{
			if (showTime < 0f)
			{
				anim.duration = initTime;
			}
			else
			{
				anim.duration = showTime;
			}
			anim.Play(false, true);
		}

		public void PlayUp()
		{
			anim.Play(false, false);
		}

		/// <summary>
		/// Collapses (isMax false) or expands (isMax true) the slot width. Animated, it tweens the
		/// width to initSize.x in 0.3 s or to 0 in 0.4 s, ignoring time scale, and rebuilds the
		/// parent layout on every step so the other slots follow. Not animated, it snaps to the
		/// init size or to zero width at the init height.
		/// </summary>
		public void SetSize(bool isAnim, bool isMax)
		{
			// Killing the earlier tween lets the latest call win when a slot is toggled quickly.
			if (tweener != null)
			{
				tweener.Kill();
			}
			if (isAnim)
			{
				// Starting from the current width lets a reversed half-finished tween continue
				// from where it stopped.
				changeSize = root.sizeDelta;
				tweener = DOTween.To(() => changeSize.x, delegate(float x)
				{
					changeSize.x = x;
					root.sizeDelta = changeSize;
					LayoutRebuilder.ForceRebuildLayoutImmediate(root.transform.parent as RectTransform);
				}, isMax ? initSize.x : 0f, isMax ? 0.3f : 0.4f).SetEase(Ease.InOutCubic).SetAutoKill(state: true)
					.SetUpdate(isIndependentUpdate: true);
			}
			else
			{
				changeSize.x = 0f;
				root.sizeDelta = (isMax ? initSize : changeSize);
                LayoutRebuilder.ForceRebuildLayoutImmediate(root.transform.parent as RectTransform);
			}
		}
	}

	private UIModel_commonColumnUI _model;

	public HPlayer hme = HGameC.player;

	/// <summary>
	/// Slots in ShowType order, built by Resigen; AdjustCommonColumn relies on that order.
	/// </summary>
	private List<ShowItemAnim> showItemList = new List<ShowItemAnim>();

	/// <summary>
	/// Rows currently shown, each [ShowType, clickable flag, currency or item sub type]; null when
	/// nothing has been laid out since onEnter.
	/// </summary>
	private int[][] currShowData;

	/// <summary>
	/// Restarted on each layout change; the gold, star and currency click handlers ignore taps
	/// until it is over.
	/// </summary>
	public TimePassData movePassData = TimePassData.createForOver(1);

	private int stopRushUIID = -1;

	private bool _chapterIDCustomStatus = false;

	/// <summary>
	/// Total prosperity gained since the baseline, set by RefreshProsperity and used as the fly
	/// icon count.
	/// </summary>
	private long _deltaProsperity;

	private bool _isProsperityLevelUp;

	/// <summary>
	/// Set by UpdateProsperity so the next ShowProsperityEffect runs even with no gain; cleared by
	/// TriggerProsperityLevelUp.
	/// </summary>
	private bool _isCheckProsperityLevelUp;

	/// <summary>
	/// True while a prosperity fly is playing; the queued action in ShowProsperityEffect is given
	/// its negation as a condition.
	/// </summary>
	private bool _isFlyingProsperity = false;

	private const float ProsperityUpDuration = 1f;

	private const float ProsperityFlyDuration = 0.8f;

	private const float ProsperityFlyInterval = 0.05f;

	private const float ProsperityFlyDelay = 0.01f;

	private const int ProsperityFlyMax = 5;

	private const float ProsperityBarFullWidth = 255f;

	/// <summary>
	/// Baseline values, -1 until the first UpdateProsperity or RefreshProsperity. _prevProsperity
	/// is progress within the level and _prevAccProsperity the total.
	/// </summary>
	private long _prevProsperity = -1L;

	private long _prevAccProsperity = -1L;

	private int _prevProsperityLv = -1;

	/// <summary>
	/// Building the next prosperity fly starts from, or -1 to start from the column's root.
	/// </summary>
	private int _unlockBuildItemId = -1;

	/// <summary>
	/// Stars spent by the current OnUseStar call.
	/// </summary>
	private int _inCostStar = 0;

	private const int inShowCostStar = 1;

	private List<GameObject> _effectStar = null;

	/// <summary>
	/// Star effect instances pooled per effect path, so each prefab is loaded once.
	/// </summary>
	private Dictionary<string, List<GameObject>> _effectStarDic = new Dictionary<string, List<GameObject>>();

	/// <summary>
	/// Frame callback ids of stars in flight; when the last one lands, StarBoomMove starts.
	/// </summary>
	private List<int> _starTimeId = new List<int>();

	private Vector3 _initPos;

	private Vector3 _midPos;

	private Vector3 _endPos;

	private int _starTimeTag;

	private int _starIndex;

	private GameObject _effectStarEliminate;

	private long _dynamicGold;

	/// <summary>
	/// Gold value last written to the coin text, after the pre-prop deduction; the count tween
	/// starts from here.
	/// </summary>
	private long _originGold;

	private Tweener _goldTweener;

	/// <summary>
	/// Pending timeout that starts the delayed gold tween, or -1 when none is set.
	/// </summary>
	private int _dynamicTimeOutIndex = -1;

	private Animator _goldAnim;

	private GameObject _goldEffect;

	private int _addNumTimeIndex = -1;

	private Tweener _addNumTweener;

	/// <summary>
	/// Other-currency value last written, used as the start of RefreshCurrencyNumber's tween.
	/// </summary>
	private long _currencyCount;

	/// <summary>
	/// While this is not over, RefreshCurrency leaves the other-currency text alone, so a running
	/// count animation is not overwritten.
	/// </summary>
	public DelayRefreshNumData delayRefreshOtherCurrency = DelayRefreshNumData.createForOver(30000);

	protected override UIModel createModel()
	{
		return _model = new UIModel_commonColumnUI();
	}

	/// <summary>
	/// Adds the slots in ShowType order; ChangeToData and AdjustCommonColumn index this list
	/// assuming that order.
	/// </summary>
	private void Resigen()
	{
		showItemList.Add(new ShowItemAnim
		{
			stype = ShowType.Prosperity,
			root = _model.Node_prosperity.transform
		});
		showItemList.Add(new ShowItemAnim
		{
			stype = ShowType.Coin,
			root = _model.Node_gold.transform
		});
		showItemList.Add(new ShowItemAnim
		{
			stype = ShowType.Star,
			root = _model.Node_star.transform
		});
		showItemList.Add(new ShowItemAnim
		{
			stype = ShowType.Item,
			root = _model.Node_item.transform
		});
		showItemList.Add(new ShowItemAnim
		{
			stype = ShowType.Currency,
			root = _model.Node_currency.transform
		});
	}

	/// <summary>
	/// Registers the player event listeners, builds the slots and lets each record its start size
	/// and position, then binds the slot buttons.
	/// </summary>
	protected override void init()
	{
		base.init();
		registPlayerEventListener(7, RefreshCurrency);
		registPlayerEventListener(11, RedPointCallback);
		registPlayerEventListener(413, OnUIShow);
		registPlayerEventListener(414, OnUIHide);
		registPlayerEventListener(609, UpdateProsperity);
		registPlayerEventListener(519, RefreshProsperity);
		registPlayerEventListener(416,OnUnlockBuildingItem);
		Resigen();
		for (int i = 0; i < showItemList.Count; i++)
		{
			showItemList[i].ToInit();
		}
		_model.Node_gold_Button_gold.click = OnGoldClick;
		_model.Node_star_Image.click = OnStarClick;
		_model.Button_prosperity.click = OnProsperityClick;
		_model.Button_item.click = OnItemClick;
		_model.Button_currency.click = OnCurrencyClick;
		setHideOverType(HideOverType.STOP);
	}

	protected override void dispose()
	{
		base.dispose();
		showItemList.Clear();
		currShowData = null;
		_goldAnim = null;
		_goldEffect = null;
		ClearAddNumberAnimator();
		_effectStarDic.Clear();
		if (_effectStar != null)
		{
			for (int i = 0; i < _effectStar.Count; i++)
			{
				_effectStar[i] = null;
			}
		}
		_effectStar = null;
	}

	protected override void onEnter()
	{
		base.onEnter();
		_model.Node_gold_Image_gold.load(ConstData.PATH_GOLD);
		_model.Node_star_Image_star.load(GGlobal.star_icon);
		_model.Image_prosperity.load(GGlobal.prosperityIconWithLevel);
		// Clearing currShowData makes the next ChangeToData take the first-layout branch, which
		// sizes slots without animating them.
		currShowData = null;
	}

	/// <summary>
	/// Returns null for a type that has no slot.
	/// </summary>
	private ShowItemAnim GetAnimItem(int type)
	{
		for (int i = 0; i < showItemList.Count; i++)
		{
			if ((int)showItemList[i].stype == type)
			{
				return showItemList[i];
			}
		}
		return null;
	}

	/// <summary>
	/// A columnSet of 1 or less means the screen leaves the column as it is.
	/// </summary>
	private bool IsIgnoreId(int uiId)
	{
		return uiId <= 1;
	}

	/// <summary>
	/// Moves the column from currShowData to willShowData. Null or empty input slides every shown
	/// slot up but keeps its width. From an empty column, each slot is sized at once, shown or
	/// collapsed, and shown slots slide down. Otherwise, if both sets list the same types in the
	/// same order, only values refresh. If not, each slot is refreshed when kept, collapsed and
	/// slid up when dropped, and refreshed, expanded and slid down when added.
	/// </summary>
	private void ChangeToData(int[][] willShowData, bool isReRush = true, float showTime = -1f)
	{
		movePassData.reStart();
		if (willShowData == null || willShowData.Length == 0)
		{
			if (currShowData == null)
			{
				return;
			}
			for (int j = 0; j < currShowData.Length; j++)
			{
				// Every type in currShowData needs a slot, since GetAnimItem returns null for any
				// other type.
				GetAnimItem(currShowData[j][0]).PlayUp();
			}
		}
		else if (currShowData == null || currShowData.Length == 0)
		{
			for (int i = 0; i < showItemList.Count; i++)
			{
				int dataIndex = ShowDataContain(willShowData, (int)showItemList[i].stype);
				if (dataIndex < 0)
				{
					showItemList[i].SetSize(isAnim: false, isMax: false);
				}
				else
				{
					int[] data = willShowData[dataIndex];
					RushItemByData(data, isReRush);
					showItemList[i].SetSize(isAnim: false, isMax: true);
					showItemList[i].PlayDown(showTime);
					AdjustCommonColumn(i, willShowData);
				}
			}
		}
		else
		{
			// Layouts match only when the types agree position by position; [Coin, Star] against
			// [Star, Coin] counts as a change.
			bool sameLayout = willShowData.Length == currShowData.Length;
			if (sameLayout)
			{
				for (int k = 0; k < willShowData.Length; k++)
				{
					if (willShowData[k][0] != currShowData[k][0])
					{
						sameLayout = false;
						break;
					}
				}
			}
			if (sameLayout)
			{
				for (int l = 0; l < willShowData.Length; l++)
				{
					RushItemByData(willShowData[l], isReRush);
				}
			}
			else
			{
				for (int m = 0; m < showItemList.Count; m++)
				{
					int[] showData = GetShowData((int)showItemList[m].stype);
					int dataIndex = ShowDataContain(willShowData, (int)showItemList[m].stype);
					bool inNewSet = dataIndex >= 0;
					if (showData != null && inNewSet)
					{
						RushItemByData(willShowData[dataIndex], isReRush);
					}
					else if (showData != null && !inNewSet)
					{
						showItemList[m].SetSize(isAnim: true, isMax: false);
						showItemList[m].PlayUp();
					}
					else if (showData == null && inNewSet)
					{
						RushItemByData(willShowData[dataIndex], isReRush);
						showItemList[m].SetSize(isAnim: true, isMax: true);
						showItemList[m].PlayDown(showTime);
					}
					// Runs for every slot, so positions are recomputed even for slots whose state
					// did not change.
					AdjustCommonColumn(m, willShowData);
				}
			}
		}
		// Keeps the array by reference, not a copy.
		currShowData = willShowData;
	}

	private void AdjustCommonColumn(int i, int[][] willShowData)
	{
		// Slot 0 keeps its own position.
		if (i > 0)
		{
			int skipped = 0;
			for (int j = 0; j < i; j++)
			{
				int dataIndex = ShowDataContain(willShowData, (int)showItemList[j].stype);
				if (!showItemList[j].root.gameObject.activeSelf || dataIndex == -1)
				{
					skipped++;
				}
			}
			// Entry i moves to the originPos of the slot skipped places earlier, where skipped counts the
			// inactive or unshown entries before it. For example, showing only Coin and Star puts
			// Coin at Prosperity's origin and Star at Coin's origin. This relies on showItemList
			// being in ShowType order.
			showItemList[i].root.localPosition = showItemList[i - skipped].originPos;
		}
	}

	/// <summary>
	/// Looks up the opened UI's columnSet and applies it unless IsIgnoreId rules it out.
	/// </summary>
	private void OnUIShow(object InId)
	{
		HUIConfig hUIConfig = HUIConfig.getH((int)InId);
		if (!IsIgnoreId(hUIConfig.columnSet))
		{
			int inId = hUIConfig.columnSet;
			ChangeToDataById(inId);
		}
	}

	/// <summary>
	/// Unknown config ids leave the column unchanged.
	/// </summary>
	public void ChangeToDataById(int InId)
	{
		GCommonColumnConfig g = GCommonColumnConfig.getG(InId);
		if (g != null)
		{
			ChangeToData(g.showCoins);
		}
	}

	/// <summary>
	/// The column named by a currency, showing that currency (as screens call it with a currency alone).
	/// </summary>
	public void ChangeToCurrency(int currencyType, int clickable = 0)
	{
		ChangeToCurrency(currencyType, clickable, currencyType);
	}

	/// <summary>
	/// Sets the Currency row (type 5) of a column config to the given clickable flag and currency,
	/// then applies the whole config. The values are written into the config's own row, so later
	/// uses of that column id see them too. If the config has no Currency row, or that row has
	/// fewer than three entries, nothing changes.
	/// </summary>
	public void ChangeToCurrency(int columnType, int clickable, int currencyType)
	{
		GCommonColumnConfig g = GCommonColumnConfig.getG(columnType);
		if (g == null)
		{
			return;
		}
		for (int i = 0; i < g.showCoins.Length; i++)
		{
			if (g.showCoins[i][0] == 5)
			{
				int[] showCoin = g.showCoins[i];
				if (showCoin.Length <= 2)
				{
					break;
				}
				showCoin[1] = clickable;
				showCoin[2] = currencyType;
				ChangeToData(g.showCoins);
				break;
			}
		}
	}

	/// <summary>
	/// When a UI with its own column set hides, the column for whatever is now active is restored
	/// through RushCurrStackGold. UI id 109 is passed over.
	/// </summary>
	private void OnUIHide(object InId)
	{
		int uiId = (int)InId;
		HUIConfig hUIConfig = HUIConfig.getH(uiId);
		if (IsIgnoreId(hUIConfig.columnSet))
		{
			return;
		}
		if (109 == uiId)
		{
			return;
		}
		RushCurrStackGold();
	}

	/// <summary>
	/// Chooses the column for the current mode. Adventure uses config 2, and LteFb and NewTown use
	/// config 6. With no window open, gameInner uses config 4 while shown, otherwise gameOuter's
	/// columnSet applies. With a window open, its columnSet applies unless that UI shows its own
	/// column. A missing config empties the column.
	/// </summary>
	private void RushCurrStackGold()
	{
		if (AdventureControl.Instance.IsInAdventure)
		{
			HGameUI.commonColumn.ChangeToDataById(2);
		}
		else if (LteFbControl.Instance.IsInLteFb)
		{
			HGameUI.commonColumn.ChangeToDataById(6);
		}
		else if (NewTownControl.Instance.IsInNewTown)
		{
			HGameUI.commonColumn.ChangeToDataById(6);
		}
		else
		{
			if (WinManager.Instance.CurrentWin == null)
			{
				if (HGameUI.gameInner.isShow)
				{
					HGameUI.commonColumn.ChangeToDataById(4);
					return;
				}
				GCommonColumnConfig gCommonColumnConfig = GCommonColumnConfig.getG(HUIConfig.getH(HGameUI.gameOuter.id).columnSet);
				ChangeToData(gCommonColumnConfig.showCoins);
				return;
			}
			int stackID = GetStackID();
			if (stackID > 0)
			{
				HGameUIBase hGameUIBase = HGameC.ui.getUIByID(stackID) as HGameUIBase;
				if (hGameUIBase?.ShowOwnColumn() == true)
				{
					return;
				}
				GCommonColumnConfig gCommonColumnConfig2 = GCommonColumnConfig.getG(HUIConfig.getH(stackID).columnSet);
                if (gCommonColumnConfig2 == null)
                {
                    ChangeToData(null);
                    return;
                }
				ChangeToData(gCommonColumnConfig2.showCoins);
			}
			else
			{
				ChangeToData(null);
			}
		}
	}

	/// <summary>
	/// -1 means no window is current.
	/// </summary>
	private int GetStackID()
	{
		if (WinManager.Instance.CurrentWin != null)
		{
			return WinManager.Instance.CurrentWin.winId;
		}
		return -1;
	}

	/// <summary>
	/// Row of the given type in currShowData, or null.
	/// </summary>
	private int[] GetShowData(int type)
	{
		if (currShowData == null)
		{
			return null;
		}
		for (int i = 0; i < currShowData.Length; i++)
		{
			if (currShowData[i][0] == type)
			{
				return currShowData[i];
			}
		}
		return null;
	}

	/// <summary>
	/// Index of the row of the given type, or -1 when it is absent or allData is null.
	/// </summary>
	private int ShowDataContain(int[][] allData, int type)
	{
		if (allData == null)
		{
			return -1;
		}
		for (int i = 0; i < allData.Length; i++)
		{
			if (allData[i][0] == type)
			{
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// With isReRush false the shown values stay as they are; types outside 1 to 5 are ignored.
	/// </summary>
	private void RushItemByData(int[] data, bool isReRush)
	{
		if (!isReRush)
		{
			return;
		}
		switch (data[0])
		{
		case 1:
			RushProsperity();
			break;
		case 2:
			RushCoin(data);
			break;
		case 3:
			// The star slot reuses the currency refresh with currency 10.
			RefreshCurrency(10);
			break;
		case 4:
			RushItem(data);
			break;
		case 5:
			RushOtherCurrency(data);
			break;
		}
	}

	/// <summary>
	/// The icon comes from the first item config with type 1, a matching secondType and an empty
	/// enableTime; with no match the previous icon stays. The count is the bag total for the sub
	/// type.
	/// </summary>
	private void RushItem(int[] data)
	{
		if (data != null)
		{
			int subType = data[2];
			foreach (GItemConfig value in GItemConfig.getGDic().getValues())
			{
				if (value != null && value.type == 1 && value.secondType == subType && value.enableTime.Equals(string.Empty))
				{
					_model.item_icon.load(value.icon);
					break;
				}
			}
			int allStuffNum = hme.hbag.getAllStuffNum(subType);
			_model.item_num.setString(NumberUtil.SimplifyNumberLength2(allStuffNum));
		}
	}

	/// <summary>
	/// Handles a currency change event whose argument is the currency type; nothing happens while
	/// hidden or before init.
	/// </summary>
	private void RefreshCurrency(object args)
	{
		if (!isShow || !inited)
		{
			return;
		}
		if (args != null)
		{
			int currencyType = (int)args;
			switch (currencyType)
			{
			// Coin: once the delay is over the text jumps to the value; before that the gain is
			// held back. A running tween is restarted toward the new value, and a loss is shown at
			// once. A gain waits out the delay's remaining time before TickDynamicGold tweens it.
			case 1:
				if (hme.hrole.delayRefreshCoin.isOver())
				{
					if (_goldTweener != null)
					{
						_goldTweener.Kill();
					}
					RefreshCoinText(hme.role.getCurrency(1));
				}
				else
				{
					// With 1500 coins on the role and 1200 on screen, this is 1500 - 1200 = 300.
					_dynamicGold = hme.role.getCurrency(1) - _originGold;
					if (_dynamicTimeOutIndex >= 0)
					{
						clearTimeOut(_dynamicTimeOutIndex);
					}
					if (_goldTweener != null)
					{
						_goldTweener.Kill();
						_goldTweener = null;
						AddDynamicGold();
					}
					else if (_dynamicGold < 0)
					{
						AddDynamicGold();
					}
					else
					{
						_dynamicTimeOutIndex = setTimeOut(TickDynamicGold, (int)hme.hrole.delayRefreshCoin.getLastTime());
					}
				}
				break;
			// Star text updates only once delayRefreshStar is over, so the count FlyStar shows
			// early is kept.
			case 10:
				if (hme.hrole.delayRefreshStar.isOver())
				{
					RefreshStarText(hme.hrole.getCurrency(10));
				}
				break;
			// Any other type refreshes the Currency slot from its own row's currency, not from the
			// event's type.
			default:
				if (delayRefreshOtherCurrency.isOver())
				{
					int[] showData = GetShowData(5);
					if (showData != null && showData.Length > 2)
					{
						RefreshCurrencyText(showData[2]);
					}
				}
				break;
			}
			// Red points refresh whether or not the delay timers are over.
			switch (currencyType)
			{
			case 60:
				HGameC.redPoint.refreshOne(121);
				break;
			case 61:
				HGameC.redPoint.refreshOne(122);
				break;
			}
		}
	}

	/// <summary>
	/// Only 1 counts as clickable in a row's second entry.
	/// </summary>
	private bool IsCanClick(int click)
	{
		return click == 1;
	}

	/// <summary>
	/// Ignored during the new-town guide, the lottery, or while slots are moving. In the game
	/// screen with no window open the tap goes to gameInner; otherwise it opens the shop.
	/// </summary>
	private void OnGoldClick()
	{
		if (HGameUI.gameOuter.IsGuidingNewTown)
		{
			return;
		}
		if (NewTownControl.Instance.IsLottery)
		{
			return;
		}
		if (!movePassData.isOver())
		{
			return;
		}
		int[] showData = GetShowData(2);
		if (showData != null && IsCanClick(showData[1]))
		{
			if (HGameUI.gameInner.isShow)
			{
				if (WinManager.Instance.CurrentWin == null)
				{
					HGameUI.gameInner.OnGoldClick();
					return;
				}
			}
			hme.hrole.openShop();
		}
	}

	private void OnStarClick()
	{
		if (HGameUI.gameOuter.IsGuidingNewTown)
		{
			return;
		}
		if (NewTownControl.Instance.IsLottery)
		{
			return;
		}
		if (!movePassData.isOver())
		{
			return;
		}
		int[] showData = GetShowData(3);
		if (showData != null && IsCanClick(showData[1]))
		{
			HGameUI.starDetail.Open(false);
		}
	}

	private void OnProsperityClick()
	{
		HGameUI.prosperity.Open(false);
	}

	private void OnItemClick()
	{
	}

	/// <summary>
	/// Routes by the Currency row's currency. 10 opens star details, 59 and 60 open their exchange
	/// screens when those screens allow clicks, and any other currency calls enterMainLevel.
	/// </summary>
	private void OnCurrencyClick()
	{
		if (!movePassData.isOver())
		{
			return;
		}
		int[] showData = GetShowData(5);
		if (showData != null && IsCanClick(showData[1]))
		{
			switch (showData[2])
			{
			case 10:
				HGameUI.starDetail.Open(false);
				break;
			case 59:
				if (HGameUI.fish.IsCanClick())
				{
					HGameUI.fishExchange.show();
				}
				break;
			case 60:
				if (HGameUI.monopolyNew.IsCanClick())
				{
					HGameUI.monopolyExchange.show();
				}
				break;
			default:
				hme.hrole.enterMainLevel();
				break;
			}
		}
	}

	/// <summary>
	/// Red point type 52 redraws the prosperity slot.
	/// </summary>
	private void RedPointCallback(object obj)
	{
		if (obj != null)
		{
			int redPointType = (int)obj;
			if (52 == redPointType)
			{
				RushProsperity();
			}
		}
	}

	protected override void onExit()
	{
		base.onExit();
	}

	public override bool escHide()
	{
		return false;
	}
	
	/// <summary>
	/// Remembers the unlocked building so the next prosperity fly starts from it;
	/// ShowProsperityEffect resets it to -1.
	/// </summary>
	private void OnUnlockBuildingItem(object datas)
    {
		if (datas != null)
		{
			_unlockBuildItemId = (int)datas;
		}
    }

	/// <summary>
	/// Redraws the prosperity slot from current data without animation. The bar width is 255 times
	/// the progress over the next level's exp, capped at 255: 60 of 120 gives 127.5. With no config
	/// for the next level the bar is full and the text shows the max label. The scale pulse shows
	/// only when the stored baseline has already reached the next level's exp.
	/// </summary>
	private void RushProsperity()
	{
		if (!hme.func.isFunctionOpen(259))
		{
			_model.Node_prosperity.setActive(false);
			return;
		}
		_model.Node_prosperity.setActive(true);
		_model.red_prosperity.setActive(HGameC.player.building.UnreceivedProsperityLevelGift() > 0);
		BuildingPartData hPartData = hme.building.getHPartData();
		long currentProsperity = hme.building.GetCurrentProsperity();
		int curProsperityLv = hPartData.curProsperityLv;
		long prosperity = hme.building.GetProsperity();
		long levelProsperity = hme.building.GetLevelProsperity();
		_model.Text_prosperity_level.setString(string.Format("{0}", curProsperityLv));
		Vector2 sizeDelta = _model.Image_prosperity_bar.transform.sizeDelta;
		GProsperityConfig g = GProsperityConfig.getG(HGameC.player.hrole.getNewAbnTestType(), curProsperityLv + 1);
		HideProsperityFullEffect();
		if (g != null)
		{
			float barWidth = 255f * (float)currentProsperity / (float)g.exp;
			barWidth = (float)Math.Min(barWidth, 255.0);
			_model.Image_prosperity_bar.transform.sizeDelta = new Vector2(barWidth, sizeDelta.y);
			_model.Text_prosperity_num.setString($"{prosperity}/{levelProsperity}");
			if (_prevProsperity >= g.exp)
			{
				ShowProsperityFullEffect();
			}
		}
		else
		{
			_model.Image_prosperity_bar.transform.sizeDelta = new Vector2(255f, sizeDelta.y);
			_model.Text_prosperity_num.setString(GTextEnum.ProsperityLevelMax);
		}
	}

	/// <summary>
	/// Stops the icon's scale tween and resets its scale, so no enlarged size is left behind.
	/// </summary>
	private void HideProsperityFullEffect()
	{
		DoTweenScale component = ((Component)_model.Image_prosperity.transform).GetComponent<DoTweenScale>();
		if (component != null)
		{
			((Behaviour)component).enabled = false;
		}
		_model.Image_prosperity.transform.localScale = Vector3.one;
	}

	private void ShowProsperityFullEffect()
	{
		DoTweenScale component = ((Component)_model.Image_prosperity.transform).GetComponent<DoTweenScale>();
		if (component != null)
		{
			((Behaviour)component).enabled = true;
		}
	}

	/// <summary>
	/// Draws the slot the same way as RushProsperity, then makes the current values the new
	/// baseline and clears the delta. A later ShowProsperityEffect therefore animates only gains
	/// after this point. _isCheckProsperityLevelUp lets that call run once even with no gain.
	/// </summary>
	private void UpdateProsperity()
	{
		BuildingPartData hPartData = hme.building.getHPartData();
		long accProsperity = hme.building.GetProsperity();
		long currentProsperity = hme.building.GetCurrentProsperity();
		int curProsperityLv = hPartData.curProsperityLv;
		long prosperity = hme.building.GetProsperity();
		long levelProsperity = hme.building.GetLevelProsperity();
		_model.Text_prosperity_level.setString($"{curProsperityLv}");
		Vector2 sizeDelta = _model.Image_prosperity_bar.transform.sizeDelta;
		GProsperityConfig g = GProsperityConfig.getG(HGameC.player.hrole.getNewAbnTestType(), curProsperityLv + 1);
		HideProsperityFullEffect();
		if (g != null)
		{
			float barWidth = 255f * (float)currentProsperity / (float)g.exp;
			barWidth = (float)Math.Min(barWidth, 255.0);
			_model.Image_prosperity_bar.transform.sizeDelta = new Vector2(barWidth, sizeDelta.y);
			_model.Text_prosperity_num.setString($"{prosperity}/{levelProsperity}");
			if (_prevProsperity >= g.exp)
			{
				ShowProsperityFullEffect();
			}
		}
		else
		{
			_model.Image_prosperity_bar.transform.sizeDelta = new Vector2(255f, sizeDelta.y);
			_model.Text_prosperity_num.setString(GTextEnum.ProsperityLevelMax);
		}
		_prevProsperityLv = curProsperityLv;
		_prevProsperity = currentProsperity;
		_prevAccProsperity = accProsperity;
		_deltaProsperity = 0L;
		_isCheckProsperityLevelUp = true;
	}

	/// <summary>
	/// Records the gain against the baseline without drawing. With a baseline and a changed total,
	/// the delta is total minus baseline: 340 - 300 = 40. Without a baseline, or with no change,
	/// the current values become the baseline.
	/// </summary>
	private void RefreshProsperity()
	{
		BuildingPartData hPartData = hme.building.getHPartData();
		long price = hme.building.GetProsperity();
		long currentProsperity = hme.building.GetCurrentProsperity();
		int curProsperityLv = hPartData.curProsperityLv;
		if (_prevProsperityLv >= 0 && price != _prevAccProsperity)
		{
			_deltaProsperity = price - _prevAccProsperity;
		}
		else
		{
			_prevProsperityLv = curProsperityLv;
			_prevProsperity = currentProsperity;
			_prevAccProsperity = price;
		}
	}

	/// <summary>
	/// Plays the pending prosperity gain. The conditions are checked now and again inside the
	/// queued action, since they may change before it runs. The action is queued with
	/// !_isFlyingProsperity as its condition and sets that flag while it plays.
	/// </summary>
	public void ShowProsperityEffect()
	{
		if (!hme.func.isFunctionOpen(259))
		{
			return;
		}
		if (BuildingTaskActionController.Instance.isInTask)
		{
			return;
		}
		if (!isShow)
		{
			return;
		}
		if (HGameC.tutorial.hasDialog())
		{
			return;
		}
		if (AdventureControl.Instance.IsInAdventure)
		{
			return;
		}
		if (_deltaProsperity <= 0 && !_isCheckProsperityLevelUp)
		{
			return;
		}
		// Taken now and capped at 5 later, so a delta of 40 flies 5 icons.
		int iconCount = (int)_deltaProsperity;
		hme.hscene.addSwitchAction(delegate
		{
			try
			{
				if (_deltaProsperity <= 0 && !_isCheckProsperityLevelUp)
				{
					_isFlyingProsperity = false;
				}
				else if (BuildingTaskActionController.Instance.isInTask || !isShow || HGameC.tutorial.hasDialog() || AdventureControl.Instance.IsInAdventure)
				{
					_isFlyingProsperity = false;
				}
				else
				{
					_isFlyingProsperity = true;
					// The flag clears after 1000 ms, separately from how long the bar and icon
					// animations take.
					setTimeOut(delegate
					{
						_isFlyingProsperity = false;
					}, 1000);
					BuildingPartData hPartData = hme.building.getHPartData();
					long price = hme.building.GetProsperity();
					long currentProsperity = hme.building.GetCurrentProsperity();
					int curProsperityLv = hPartData.curProsperityLv;
					// Same level: one 1 s scroll from the old progress to the new.
					if (curProsperityLv == _prevProsperityLv)
					{
						_model.Text_prosperity_level.setString($"{curProsperityLv}");
						ScrollProsperityBar(_prevProsperity, currentProsperity, curProsperityLv, 1f);
					}
					else
					{
						// Level changed: 0.5 s up to the old level's cap under the old level
						// number, then 0.5 s from 0 to the new progress under the new number.
						_model.Text_prosperity_level.setString($"{_prevProsperityLv}");
						GProsperityConfig g = GProsperityConfig.getG(HGameC.player.hrole.getNewAbnTestType(), _prevProsperityLv + 1);
						long oldLevelCap = _prevProsperity;
						if (g != null)
						{
							// Without a config for the old level, oldLevelCap stays at _prevProsperity,
							// so the first half does not move.
							oldLevelCap = g.exp;
						}
						else
						{
							Ctrl.errorLog($"找不到{_prevProsperityLv + 1}级繁荣度的配置文件");
						}
						ScrollProsperityBar(_prevProsperity, oldLevelCap, _prevProsperityLv, 0.5f, delegate
						{
							_model.Text_prosperity_level.setString($"{curProsperityLv}");
							ScrollProsperityBar(0L, currentProsperity, curProsperityLv, 0.5f, delegate
							{
								if (_isProsperityLevelUp)
								{
									hme.hscene.addSwitchAction(delegate
									{
										HGameUI.prosperity.Open(true);
									}, () => !HGameUI.prosperity.isShow);
								}
								_isProsperityLevelUp = false;
							});
						});
					}
					// Icons start at the unlocked building while it still exists, otherwise at the
					// column's root.
					if (_unlockBuildItemId > 0 && Singleton<BuildNewControl>.Instance.GetBuildEntityById(_unlockBuildItemId) != null)
					{
						FlyProsperityIcon(_unlockBuildItemId, iconCount);
					}
					else
					{
						FlyProsperityIcon(_model.root.transform.position, iconCount);
					}
					// Moving the baseline to the current values keeps the same gain from playing
					// twice.
					_deltaProsperity = 0L;
					_unlockBuildItemId = -1;
					_prevProsperityLv = curProsperityLv;
					_prevProsperity = currentProsperity;
					_prevAccProsperity = price;
					long levelProsperity = hme.building.GetLevelProsperity();
					// Pulses when the total has reached the level's target; a target of 0 or less
					// never pulses.
					if (price >= levelProsperity && levelProsperity > 0)
					{
						ShowProsperityFullEffect();
					}
					else
					{
						HideProsperityFullEffect();
					}
					TriggerProsperityLevelUp(price, levelProsperity, curProsperityLv);
				}
			}
			catch (Exception e)
			{
				// Any failure clears the flag so later effects are not held back.
				Ctrl.log(e);
				_isFlyingProsperity = false;
			}
		}, () => !_isFlyingProsperity);
	}

	/// <summary>
	/// Tweens a value from start to end over time seconds against the exp of level + 1, setting the
	/// bar width (capped at 255) and the text on each step, then calls callback. The text adds
	/// basePro, the prosperity of the level below the player's current level. With no config the
	/// bar fills, the text shows the max label and callback runs at once.
	/// </summary>
	private void ScrollProsperityBar(long start, long end, long level, float time, Action callback = null)
	{
		Vector2 size = _model.Image_prosperity_bar.transform.sizeDelta;
		GProsperityConfig config = GProsperityConfig.getG(HGameC.player.hrole.getNewAbnTestType(), (int)level + 1);
		int curProsperityLv = hme.building.getHPartData().curProsperityLv;
		long basePro = 0L;
		if (curProsperityLv > 0)
		{
			basePro = hme.building.GetLevelProsperity(curProsperityLv - 1);
		}
		if (config != null)
		{
			DOTween.To(() => start, delegate(long prosperity)
			{
				float barWidth = 255f * (float)prosperity / (float)config.exp;
				barWidth = (float)Math.Min(barWidth, 255.0);
				_model.Image_prosperity_bar.transform.sizeDelta = new Vector2(barWidth, size.y);
				_model.Text_prosperity_num.setString($"{basePro + prosperity}/{basePro + config.exp}");
			}, end, time).onComplete = delegate
			{
				callback?.Invoke();
			};
		}
		else
		{
			_model.Image_prosperity_bar.transform.sizeDelta = new Vector2(255f, size.y);
			_model.Text_prosperity_num.setString(GTextEnum.ProsperityLevelMax);
			callback?.Invoke();
		}
	}

	/// <summary>
	/// Projects the building's world position through the main camera into a point in the column's
	/// rectangle. Without the building or a main camera only callback runs.
	/// </summary>
	private void FlyProsperityIcon(int buildItemId, int iconCount, Action callback = null)
	{
		BuildItemEntity buildEntityById = Singleton<BuildNewControl>.Instance.GetBuildEntityById(buildItemId);
		if (buildEntityById == null)
		{
			callback?.Invoke();
		}
		else if (Singleton<CameraMoveControl>.Instance.mainCamera == null)
		{
			callback?.Invoke();
		}
		else
		{
			Vector3 worldToScreenPoint = Singleton<CameraMoveControl>.Instance.mainCamera.WorldToScreenPoint(buildEntityById.transform.position);
			Vector3 result;
			RectTransformUtility.ScreenPointToWorldPointInRectangle(_model.transform , worldToScreenPoint, UIControl.getUICameraComponent(), out result);
			FlyProsperityIcon(result, iconCount, callback);
		}
	}

	/// <summary>
	/// Caps the icons at 5 and, after 500 ms, flies them from a random offset around from to the
	/// prosperity icon.
	/// </summary>
	private void FlyProsperityIcon(Vector3 from, int iconCount, Action callback = null)
	{
		if (iconCount > 5)
		{
			iconCount = 5;
		}
		setTimeOut(delegate
		{
			Vector3 from2 = from + RewardFlyAnimUtil.RandomPosition();
			RectTransform transform = _model.Image_prosperity.transform;
			Vector3 position = transform.position;
			RewardFlyAnimUtil.FlyIcon(from2, position, transform, iconCount, GGlobal.prosperityIcon, Vector3.one, callback,
				0.8f, 0.05f, 0.01f, "prosperity_fly");
		}, 500);
	}

	/// <summary>
	/// Fires guide event 1146 only when the total exceeds a non-negative level target. The action
	/// is queued with the condition that the prosperity screen is closed and no tutorial is
	/// running. The check flag clears either way.
	/// </summary>
	private void TriggerProsperityLevelUp(long pro, long levelPro, int level)
	{
		_isCheckProsperityLevelUp = false;
		if (pro <= levelPro || levelPro < 0)
		{
			return;
		}
		hme.hscene.addSwitchAction(delegate
		{
			if (!BuildingTaskActionController.Instance.isInTask && isShow && !HGameC.tutorial.hasDialog() && !AdventureControl.Instance.IsInAdventure)
			{
				GameC.guide.triggerEvent(1146);
			}
		}, () => !HGameUI.prosperity.isShow && !HGameC.tutorial.isTutorial(), false);
	}

	public bool IsPrevProsperityLv()
	{
		// True once a baseline exists, the function is open and no adventure is running.
		return _prevProsperityLv >= 0 && hme.func.isFunctionOpen(259) && !AdventureControl.Instance.IsInAdventure;
	}

	public Vector3 GetProsperityPos()
	{
		// Icon position in the column's local space, with z dropped.
		Vector3 localPosition = _model.transform.InverseTransformPoint(_model.Image_prosperity.transform.position);
		return new Vector3(localPosition.x, localPosition.y, 0f);
	}

	public void RefreshStarText(long star)
	{
		// Negative counts show as 0.
		if (star < 0)
		{
			star = 0L;
		}
		_model.Node_star_Text_num.setString( NumberUtil.SimplifyNumberLength2(star) );
	}

	public Vector3 GetStarPos()
	{
		return _model.transform.InverseTransformPoint(_model.Node_star_Image_star.transform.position);
	}

	public Vector3 GetStarButtonWorldPos()
	{
		return _model.Node_star_Image.transform.parent.position;
	}

	/// <summary>
	/// Flies stars from the star slot to InEndPos, then shows the spend effect and dispatches event
	/// 435 when done. 435 is also dispatched at once when nothing is spent or the pool is empty.
	/// The first call for an effect path adds an empty pool and loads the prefab. A call made while
	/// that load is pending finds the pool empty and dispatches 435 at once.
	/// </summary>
	public void OnUseStar(Vector3 InEndPos, int InCostStar)
	{
		if (InCostStar == 0)
		{
			hme.dispatch(435, null);
			return;
		}
		_inCostStar = InCostStar;
		string starEffectPath = GGlobal.star_effectPath;
		if (_effectStarDic.ContainsKey(starEffectPath))
		{
			_effectStar = _effectStarDic[starEffectPath];
			if (_effectStar.Count == 0)
			{
				hme.dispatch(435, null);
				return;
			}
			FillCloneStar();
			FlyStar(InEndPos);
		}
		else
		{
			_effectStar = new List<GameObject>();
			_effectStarDic.Add(starEffectPath, _effectStar);
			LoadControl.loadOne(starEffectPath, delegate
			{
				_effectStar.Add(LoadControl.getAsset(starEffectPath));
                _effectStar[0].transform.SetParent(_model.transform);
				_effectStar[0].SetActive(value: false);
				FillCloneStar();
				FlyStar(InEndPos);
			});
		}
	}

	/// <summary>
	/// Shows the lowered star count at once and restarts delayRefreshStar so the currency event
	/// does not redraw it yet. The curve's middle point is 500 left of the start and 200 below the
	/// midpoint of the two heights: from (0, 300) to (200, -100) it is (-500, -100).
	/// </summary>
	private void FlyStar(Vector3 InEndPos)
	{
		int star = (int)hme.hrole.getCurrency(10);
		SetStarNum(star - _inCostStar);
		hme.hrole.delayRefreshStar.reStart();
		Vector3 starPos = GetStarPos();
		_initPos = new Vector3(starPos.x, starPos.y, 0f);
		_endPos = InEndPos;
		_midPos = new Vector3(_initPos.x - 500f, (_initPos.y + _endPos.y) / 2f - 200f, 0f);
		for (int i = _inCostStar; i < _effectStar.Count; i++)
		{
			_effectStar[i].SetActive(value: false);
		}
		_starIndex = 0;
		// Launches stars every 200 ms.
		_starTimeTag = setInterval(StarTimeCallBack, 200);
	}

	/// <summary>
	/// Places the next star at the start point and flies it. The interval clears after the first
	/// star, so one star flies whatever the spend.
	/// </summary>
	private void StarTimeCallBack(int delay)
	{
		_effectStar[_starIndex].transform.localPosition = _initPos;
		_effectStar[_starIndex].SetActive(value: true);
		_effectStar[_starIndex].transform.localScale = Vector3.one;
		ParticleUtil.MatchUILayer(_effectStar[_starIndex].transform, _config.layer);
		Fly(_starIndex);
		_starIndex++;
		if (_starIndex == 1)
		{
			clearInterval(_starTimeTag);
		}
	}

	/// <summary>
	/// Each frame moves the star along a quadratic Bezier from _initPos through _midPos to _endPos.
	/// After 0.6 the elapsed time is also scaled by 1.005 each frame, so the star speeds up near
	/// the end. Past 1 the star hides and vibrates, with a sound for star 0. The oldest frame id is
	/// then removed, and when none remain StarBoomMove starts.
	/// </summary>
	private void Fly(int indexId)
	{
		float time = 0f;
		_starTimeId.Add(setFrame(delegate
		{
			time += Time.deltaTime;
			if (time > 0.6f)
			{
				time *= 1.005f;
			}
			if (time <= 1f)
			{
				_effectStar[indexId].transform.localPosition = (1f - time) * (1f - time) * _initPos + 2f * time * (1f - time) * _midPos + time * time * _endPos;
			}
			else
			{
				if (indexId == 0)
				{
					PlaySoundByID(217);
				}
				_effectStar[indexId].SetActive(value: false);
				clearFrame(_starTimeId[0]);
				_starTimeId.RemoveAt(0);
				VibrationControl.play(VibrationType.light);
				if (_starTimeId.Count == 0)
				{
					StarBoomMove(_endPos, _inCostStar);
				}
			}
		}));
	}

	/// <summary>
	/// Shows the spend effect at InEndPos offset by (55, -8) with the text -InCostStar, then hides
	/// it after 1200 ms and dispatches 435. The prefab loads on first use and is reused afterwards.
	/// </summary>
	private void StarBoomMove(Vector3 InEndPos, int InCostStar)
	{
		if (null == _effectStarEliminate)
		{
			LoadControl.loadOne(ConstData.PATH_EFF_STAR_ELIMINATE, delegate
			{
				_effectStarEliminate = LoadControl.getAsset(ConstData.PATH_EFF_STAR_ELIMINATE);
                _effectStarEliminate.transform.SetParent(_model.transform);
				_effectStarEliminate.transform.localPosition = InEndPos + new Vector3(55f, -8f);
				_effectStarEliminate.transform.localScale = new Vector3(1.2f, 1.2f);
				_effectStarEliminate.transform.Find("star/Image_star").GetComponent<ImageLoader>().load(ConstData.STAR_ICON);
				_effectStarEliminate.transform.Find("star/Text_num").GetComponent<Text>().text = "-" + InCostStar;
				SpineUtils.SetLayer(_effectStarEliminate.transform, _config.layer);
				setTimeOut(delegate
				{
					if (null != _effectStarEliminate)
					{
						_effectStarEliminate.gameObject.SetActive(value: false);
					}
					hme.dispatch(435, null);
				}, 1200);
			});
		}
		else
		{
			_effectStarEliminate.transform.localPosition = InEndPos + new Vector3(55f, -8f);
			_effectStarEliminate.transform.localScale = new Vector3(1.2f, 1.2f);
			_effectStarEliminate.gameObject.SetActive(value: false);
			_effectStarEliminate.gameObject.SetActive(value: true);
			_effectStarEliminate.transform.Find("star/Image_star").GetComponent<ImageLoader>().load(ConstData.STAR_ICON);
			_effectStarEliminate.transform.Find("star/Text_num").GetComponent<Text>().text = "-" + InCostStar;
			SpineUtils.SetLayer(_effectStarEliminate.transform, _config.layer);
			setTimeOut(delegate
			{
				if (null != _effectStarEliminate)
				{
					_effectStarEliminate.gameObject.SetActive(value: false);
				}
				hme.dispatch(435, null);
			}, 1200);
		}
	}

	private void SetStarNum(int star = 0)
	{
		RefreshStarText(star);
	}

	private void FillCloneStar()
	{
		if (_effectStar.Count < 1)
		{
			int missingCount = 1 - _effectStar.Count;
			for (int i = 0; i < missingCount; i++)
			{
				GameObject gameObject = UnityEngine.Object.Instantiate(_effectStar[0]);
                gameObject.transform.SetParent(_model.transform);
				gameObject.SetActive(value: false);
				gameObject.name = "start1";
				_effectStar.Add(gameObject);
			}
		}
	}

	public Vector3 GetGoldMoveEndPos()
	{
		return _model.Node_gold.transform.localPosition;
	}

	/// <summary>
	/// Tweens the coin text from _originGold over 0.5 s to endGoldCount, or to the role's coin when
	/// endGoldCount is 0, then marks delayRefreshCoin over. Nothing happens while hidden, before
	/// init, or when the role's coin equals the shown value, even if endGoldCount differs.
	/// </summary>
	public void AddDynamicGold(long endGoldCount = 0L)
	{
		if (!inited)
		{
			return;
		}
		if (!isShow)
		{
			return;
		}
		if (hme.role.getCurrency(1) == _originGold)
		{
			return;
		}
		long targetGold = ((endGoldCount == 0) ? hme.role.getCurrency(1) : endGoldCount);
		if (_goldTweener != null)
		{
			_goldTweener.Kill();
			_goldTweener = null;
		}
		_goldTweener = DOTween.To(() => _originGold, delegate(long x)
		{
			// Each step goes through RefreshCoinText, which subtracts the pre-prop cost and stores
			// the result in _originGold.
			RefreshCoinText(x);
		}, targetGold, 0.5f).OnComplete(delegate
		{
			_goldTweener = null;
			hme.hrole.delayRefreshCoin.setOver();
		});
	}

	/// <summary>
	/// Runs from the timeout set in RefreshCurrency; resetting the index first marks that no
	/// timeout is pending.
	/// </summary>
	private void TickDynamicGold()
	{
		_dynamicTimeOutIndex = -1;
		AddDynamicGold();
	}

	/// <summary>
	/// Shows coin minus the pre-prop purchase cost, floored at 0: 1000 with 150 pending shows 850.
	/// The shown value becomes _originGold.
	/// </summary>
	public void RefreshCoinText(long coin)
	{
		coin -= hme.store.buyPrePropCost();
		if (coin < 0)
		{
			coin = 0L;
		}
		_originGold = coin;
		_model.Node_gold_Button_gold_Text_num.setString( NumberUtil.SimplifyNumberLength2(coin));
	}

	private void RushCoin(int[] data)
	{
		if (data != null)
		{
			// The add icon shows only when the row is clickable.
			_model.Node_gold_Image_add.setActive(IsCanClick(data[1]));
			RefreshCurrency(1);
		}
	}

	/// <summary>
	/// Caches the Animator and replays its New State from the start.
	/// </summary>
	public void PlayGoldScaleAnim()
	{
		if (_goldAnim == null)
		{
			_goldAnim = _model.Node_gold_Image_gold.transform.GetComponent<Animator>();
		}
		_goldAnim.PlayInFixedTime("New State", 0, 0f);
	}

	public Vector3 GetGoldLocalPos()
	{
		Vector3 localPosition = _model.transform.InverseTransformPoint(_model.Node_gold_Image_gold.transform.position);
		return new Vector3(localPosition.x, localPosition.y, 0f);
	}

	public Vector3 GetGoldPos()
	{
		return _model.Node_gold.transform.localPosition;
	}

	public Vector3 GetGoldWorldPos()
	{
		return _model.Node_gold.transform.position;
	}

	/// <summary>
	/// Loads the glow under the gold icon on first use; each call shows it for 1000 ms.
	/// </summary>
	public void PlayGoldEffect()
	{
		if (_goldEffect == null)
		{
			LoadControl.loadOne(GGlobal.gold_lighter, delegate
			{
				_goldEffect = LoadControl.getAsset(GGlobal.gold_lighter);
				GGameUtils.setCusParent(_goldEffect.transform, _model.Node_gold_Image_gold.transform);
				_goldEffect.SetActive(value: true);
				setTimeOut(delegate
				{
					_goldEffect.SetActive(value: false);
				}, 1000);
			});
		}
		else
		{
			_goldEffect.gameObject.SetActive(value: true);
			setTimeOut(delegate
			{
				_goldEffect.SetActive(value: false);
			}, 1000);
		}
	}

	/// <summary>
	/// Flies coin art to the gold slot, offset by (55, -75). The first callback may run more than
	/// once: isAddDynamicGold makes the count tween start only on its first run, while the scale
	/// pulse plays on every run. The second callback plays the glow and then callback.
	/// </summary>
	public void FlyCoinReward(Vector3 fromLocal, Action callback = null, long endGoldCount = 0L)
	{
		Vector3 to = GetGoldPos() + new Vector3(55f, -75f);
		bool isAddDynamicGold = false;
		RewardFlyAnimUtil.FlyCoinReward(fromLocal, to, _model.Spine_coin.gameObject, _model.root.transform, delegate
		{
			if (!isAddDynamicGold)
			{
				AddDynamicGold(endGoldCount);
				isAddDynamicGold = true;
			}
			PlayGoldScaleAnim();
		}, delegate
		{
			PlayGoldEffect();
			callback?.Invoke();
		});
	}

	/// <summary>
	/// Fades +coinNum in over 0.5 s, and 3000 ms after the start fades it out over 0.5 s and hides
	/// it. Any earlier tip is cleared first.
	/// </summary>
	public void ShowGoldAddTips(int coinNum)
	{
		ClearAddNumberAnimator();
		_model.addNum.setString($"+{coinNum}");
		float alpha = 0f;
		Color numColor = _model.addNum.text.color;
		_model.addNum.setActive(true);
		_addNumTweener = DOTween.To(() => alpha, delegate(float x)
		{
			alpha = x;
		}, 1f, 0.5f).OnUpdate(delegate
		{
			numColor.a = alpha;
			_model.addNum.text.color = numColor;
		});
		_addNumTimeIndex = TimeDriver.instance.setTimeOut(delegate
		{
			alpha = 1f;
			_addNumTweener = DOTween.To(() => alpha, delegate(float x)
			{
				alpha = x;
			}, 0f, 0.5f).OnUpdate(delegate
			{
				numColor.a = alpha;
				_model.addNum.text.color = numColor;
			}).OnComplete(delegate
			{
				_model.addNum.setActive(false);
			});
		}, 3000);
	}

	private void ClearAddNumberAnimator()
	{
		// Kills only a tween that is still playing; the pending fade-out timeout is cleared, and
		// the text is hidden either way.
		if (_addNumTweener != null && _addNumTweener.IsPlaying())
		{
			_addNumTweener.Kill();
		}
		if (_addNumTimeIndex > 0)
		{
			TimeDriver.instance.clearTimeOut(_addNumTimeIndex);
			_addNumTimeIndex = -1;
		}
		_model.addNum.setActive(false);
	}

	public void FakeCoinText(long coin)
	{
		// The given value also becomes _originGold, the start of the next gold tween.
		RefreshCoinText(coin);
	}

	/// <summary>
	/// Call before a currency animation so RefreshCurrency leaves the text alone until
	/// RefreshCurrencyNumber ends.
	/// </summary>
	public void DelayRefreshCurrency()
	{
		delayRefreshOtherCurrency.reStart();
	}

	private void RushOtherCurrency(int[] data)
	{
		if (data != null)
		{
			// The currency comes from the row's third entry, and it must have a GCurrencyConfig
			// entry for the icon.
			int currencyType = data[2];
			_model.currency_icon.load(GCurrencyConfig.getG(currencyType).icon);
			RefreshCurrencyText(currencyType);
		}
	}

	private void RefreshCurrencyText(int currencyType)
	{
		long currency = hme.hrole.getCurrency(currencyType);
		// Stored as the start of the next RefreshCurrencyNumber tween.
		_currencyCount = currency;
		_model.currency_num.setString(NumberUtil.SimplifyNumberLength2(currency));
	}

	public Vector3 GetCurrencyPos()
	{
		return _model.Node_currency.transform.position;
	}

	/// <summary>
	/// Tweens the Currency slot's text from _currencyCount to the role's current value for its
	/// currency over duration seconds. When it ends, it stores that value and marks
	/// delayRefreshOtherCurrency over. Nothing happens without a Currency row of at least three
	/// entries.
	/// </summary>
	public void RefreshCurrencyNumber(float duration = 0.5f)
	{
		int[] showData = GetShowData(5);
		if (showData != null && showData.Length > 2)
		{
			long startValue = _currencyCount;
			long endValue = hme.hrole.getCurrency(showData[2]);
			Tweener tweener = DOTween.To(() => startValue, delegate(long x)
			{
				_model.currency_num.setString(NumberUtil.SimplifyNumberLength2(x));
			}, endValue, duration);
			tweener.onComplete = (TweenCallback)Delegate.Combine(tweener.onComplete, (TweenCallback)delegate
			{
				_currencyCount = endValue;
				tweener = null;
				delayRefreshOtherCurrency.setOver();
			});
		}
	}
}
