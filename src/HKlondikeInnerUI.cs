/*
 * Runs the client screen for one Klondike solitaire round. init wires the buttons once, and each
 * onEnter restores or creates a KlondikeManager. The screen then reacts to the manager's callbacks
 * for score changes, all cards face up, no movable card, no useful move and game end. The shown
 * score is the manager score, plus any bonus, scaled by the player's real rate and rounded with
 * ChinaRound, then rolled into Text_score by one shared tween. Props come from the bag when owned,
 * otherwise from the shop or an ad, and _needAutoUseProp makes a prop that arrives by event 599
 * get used at once. A one-second interval shows idle hints, touches from event 402 reset it, and
 * onExit stops the manager and turns multi-touch back on.
 */
using System;
using System.Linq;
using DG.Tweening;
using EngineCore;
using GamePlus.Analysis;
using GamePlus.manager;
using hg.SpriteSheet;
using hg.UI.Extension.SpriteSheet;
using hg.UI.Spine;
using Klondike;
using ShineEngine;
using Spine.Unity;
using src.common.util;
using src.game.view.tool;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 纸牌接龙(客户端)
/// </summary>
public class HKlondikeInnerUI : HGameUIBase
{
	/// <summary>
	/// Player captured when this UI object is constructed; used for bag counts, currency, time in
	/// seconds and the cardSolitaire module.
	/// </summary>
	public HPlayer hme = HGameC.player;

	private UIModel_klondikeInnerUI _model;

	/// <summary>
	/// Card game state and logic. It is created or restored in onEnter, set to null by FinishGame,
	/// and disposed but not cleared by onExit, so it can still hold the previous manager when
	/// onEnter runs again.
	/// </summary>
	private KlondikeManager _manager;
	// 正在自动完成
	private bool _isAutoCompleting;

	/// <summary>
	/// 说明
	/// </summary>
	private SList<KlondikeInfo> _infos;

	/// <summary>
	/// Index of the help page on screen, kept inside 0..Count-1 by ShowInfo.
	/// </summary>
	private int _currentShowInfo;

	/// <summary>
	/// Scroll distance of one help page: page i sits at i * 1600, so page 2 is at 3200.
	/// </summary>
	private const float InfoScrollItemWidth = 1600;

	/// <summary>
	/// Seconds the animated page change takes.
	/// </summary>
	private const float ScrollPageTime = 0.5f;

	/// <summary>
	/// The four props. RefreshProp and OnClickProp map each one to its item id and shop id in
	/// GGlobal.
	/// </summary>
	private enum PropType
	{
		Magic,
		Shuffle,
		Undo,
		Hint,
	}

	/// <summary>
	/// 收到道具后自动使用
	/// </summary>
	private bool _needAutoUseProp;

	/// <summary>
	/// Handle returned by setInterval for the idle-hint timer; -1 means none, and onEnter clears
	/// any live one before starting a new one.
	/// </summary>
	private int _autoHintInterval = -1;
	/// <summary>
	/// Time in seconds of the last touch, or a forced later time. The idle check measures from it.
	/// </summary>
	private long _lastTouchTime;
	/// <summary>
	/// Time in seconds when the hint arrow appeared; long.MaxValue means no arrow, which keeps t -
	/// _lastShowArrow negative so the hide check never fires.
	/// </summary>
	private long _lastShowArrow;

	// 分数
	private int _showScore;

	/// <summary>
	/// Bonus points added after auto-complete, reset to 0 on entry. Every shown total adds it to
	/// the manager score before scaling.
	/// </summary>
	private int _extraScore;

	/// <summary>
	/// The score roll that is running now. Each new roll kills it first, so only one tween writes
	/// Text_score at a time.
	/// </summary>
	private Tweener _scoreScrollTweener;

	/// <summary>
	/// The first quit-panel row shows the points still reachable; the list holds the reward rows,
	/// three of them.
	/// </summary>
	private UIElement_klondikeQuitItem _scoreQuitElement;
	private SList<UIElement_klondikeQuitItem> _quitElements;

	private ResourceColumnShowTool _resourceColumnShowTool;

	/// <summary>
	/// Keeps a typed reference to the model the base class creates, for use in every handler.
	/// </summary>
	protected override UIModel createModel()
	{
		return _model = new UIModel_klondikeInnerUI();
	}

	/// <summary>
	/// One-time wiring of clicks, quit rows, the resource column and player events; per-round state
	/// is set in onEnter.
	/// </summary>
	protected override void init()
	{
		base.init();
		_model.Button_close.click = OnClickClose;
		_model.Button_quit_close.click = () => { _model.quit.setActive(false); };
		_model.Button_quit_quit.click = () =>
		{
			// Confirming quit ends the game with the unscaled manager score.
			hme.cardSolitaire.FinishGame(_manager.Score);
		};

		_model.Button_info.click = () =>
		{
			_model.info.setActive(true);
			ShowInfo(0, false);
		};

		// Every help page's close button hides the whole help panel.
		_model.Scroll_info.gridForEach(grid => grid.Button_close.click = () => { _model.info.setActive(false); });
		_model.Button_info_left.click = () => { ShowInfo(_currentShowInfo - 1, true); };
		_model.Button_info_right.click = () => { ShowInfo(_currentShowInfo + 1, true); };
		// The stock's Image0 child gets a Button, added if missing. Its listeners are removed
		// first so repeated wiring does not stack calls, and the click recycles cards only when a
		// manager exists.
		var stock = _model.stock.transform.Find("Image0").gameObject.GetOrAddComponent<Button>();
		stock.onClick.RemoveAllListeners();
		stock.onClick.AddListener(() => { _manager?.RecycleCards(); });

		_model.Button_buy_close.click = () =>
		{
			_model.buy.setActive(false);
			_model.gold.setActive(false);
		};
		_model.Button_magic.Button.click = () => { OnClickProp(PropType.Magic); };
		_model.Button_shuffle.Button.click = () => { OnClickProp(PropType.Shuffle); };
		_model.Button_help.Button.click = () => { OnClickProp(PropType.Hint); };
		_model.Button_back.Button.click = () => { OnClickProp(PropType.Undo); };

		_scoreQuitElement = _model.klondikeItem;
		_quitElements = new SList<UIElement_klondikeQuitItem>();
		_quitElements.add(_model.klondikeItem1);
		_quitElements.add(_model.klondikeItem2);
		_quitElements.add(_model.klondikeItem3);

		_resourceColumnShowTool = new ResourceColumnShowTool(_model.commonResourceColumn.gameObject);
		// Column for currency type 1; its button opens the shop only when the player system
		// reports being online.
		_resourceColumnShowTool.AddResourceByCurrencyType(
			1, () =>
			{
				if (!hme.hsystem.checkOnline()) return;
				HGameUI.shop.Open(Tripeaks.Utils.WinManager.Instance.HaveFloatWindow(), 1);
			});
		// Event 402 feeds OnTouch and event 599 feeds ReceiveProp.
		registPlayerEventListener(402, OnTouch);
		registPlayerEventListener(599, ReceiveProp);
	}

	protected override void onEnter()
	{
		base.onEnter();
		EventTracker.Instance().LogEvent("enter_klondike");
		// Destroys card objects left from an earlier round before the manager creates new ones.
		RemoveAllCards();
		// A pending restore builds a Normal manager and loads the saved state into it, score
		// included.
		if (KlondikeRestoreControl.Instance.IsRestoring)
		{
			_manager = new KlondikeManager(_model, KlondikeManager.KlondikeType.Normal,
				OnScoreChange, OnGameFinish, OnAllFront, OnNoMovableCard, OnNoUsefulMove,
				null, KlondikeUtil.SCORE_WASTE_TO_TABLEAU, KlondikeUtil.SCORE_TABLEAU_TO_FOUNDATION);
			// If loading fails, the manager is dropped so the fresh-game branch below builds a new
			// one.
			if (!KlondikeRestoreControl.Instance.RestoreManager(_manager, out var restoredScore))
			{
				_manager = null;
			}
			else
			{
				_manager.Score = restoredScore;
			}
		}
		// A surviving manager is rebound to this model. Resume tries to continue its round, and if
		// it returns false Init deals a new one.
		if (_manager != null)
		{
			_manager.UpdateUiModel(_model);
			if (!_manager.Resume())
			{
				_manager.Init();
			}
		}
		else
		{
			_manager = new KlondikeManager(_model, KlondikeManager.KlondikeType.Normal,
				OnScoreChange, OnGameFinish, OnAllFront, OnNoMovableCard, OnNoUsefulMove,
				null, KlondikeUtil.SCORE_WASTE_TO_TABLEAU, KlondikeUtil.SCORE_TABLEAU_TO_FOUNDATION);
			_manager.Init();
		}
		// 分数
		_extraScore = 0;
		// Example: a raw score of 120 at real rate 1.5 shows 180. _showScore starts there so the
		// first roll begins from the shown value.
		var rate = HGameC.player.cardSolitaire.GetRealRate();
		var score = (int)GGameUtils.ChinaRound(_manager.Score * rate);
		// The rolling start value is the scaled score shown.
		_showScore = score;
		_model.Text_score.setString($"{score}");
		_model.info.setActive(false);
		_model.quit.setActive(false);
		_model.scoreExtra.setActive(false);
		_model.Image_noMove.setActive(false);
		_model.Text_title.setString(GTextEnum.Klondike_exitinfo);
		_model.Button_quit_quit.setTextString(GTextEnum.Klondike_quit_quit);
		// 初始化说明
		_infos = new SList<KlondikeInfo>();
		// Help pages are the configs with afId 357 that are not activity entries, sorted by their
		// index field.
		foreach (var gActivityImageHelpConfig in GActivityImageHelpConfig.getGDic().Where(c => c.afId == 357 && !c.isActivity)
					 .OrderBy(c => c.index))
		{
			_infos.add(new KlondikeInfo() {Image = gActivityImageHelpConfig.path, Text = gActivityImageHelpConfig.text});
		}
		_model.Scroll_info.setDataAction(UpdateInfoList);
		_model.Scroll_info.setDataList(_infos);
		// Dragging is locked, so pages change only through the arrow buttons and ShowInfo.
		_model.Scroll_info.scrollView.lockScroll = true;
		RefreshProp();
		_model.buy.setActive(false);
		_model.gold.setActive(false);
		GMainC.audio.playSoundByID(118);
		// Saved flag (357, 3) is set on first entry, so the help panel opens by itself only once.
		if (HGameC.player.hsystem.getFuncSaveKeepIntInt(357,3) == 0)
		{
			HGameC.player.hsystem.setFuncSaveKeepIntInt(357,3,1);
			_model.info.setActive(true);
			ShowInfo(0, false);
		}
		GGameC.touch.SetBuildingAndUITouchEnable(true);
		_model.Spine_auto.setActive(false);
		_lastTouchTime = hme.getTimeSeconds();
		// No arrow is showing yet.
		_lastShowArrow = long.MaxValue;
		if (_autoHintInterval > 0)
		{
			clearInterval(_autoHintInterval);
		}
		// Runs every 1000 ms: it hides an arrow that has been up long enough and checks for idle
		// time.
		_autoHintInterval = setInterval((d) =>
		{
			// 检查箭头提示
			var t = hme.getTimeSeconds();
			// The arrow is hidden after cardSolitaireMagicArrowTime seconds and the marker is
			// reset.
			if (t - _lastShowArrow >= GGlobal.cardSolitaireMagicArrowTime)
			{
				_lastShowArrow = long.MaxValue;
				HGameC.tutorial.func_HideArrow();
			}
			// An interval of zero or less turns idle hints off.
			if (t - _lastTouchTime >= GGlobal.cardSolitaireAutoHintInterval && GGlobal.cardSolitaireAutoHintInterval > 0)
			{
				// Setting the touch time 2 s ahead delays the next check. With an interval of 10
				// and t = 100, the next hint can fire at t >= 112.
				_lastTouchTime = t + 2;
				// Hints only when no help, quit or buy panel is open and the manager is ready and
				// not auto-playing. If AutoHint returns false, tutorial highlight 201 is shown and
				// its time is kept for the arrow timeout.
				if (!_model.info.gameObject.activeSelf 
				    && !_model.quit.gameObject.activeSelf
				    && !_model.buy.gameObject.activeSelf
				    && _manager is {IsReady: true} 
				    && !_manager.IsAutoPlaying
				    && !_manager.AutoHint())
				{
					HGameC.tutorial.func_SetNewHighLight(201, "", false);
					_lastShowArrow = t;
				}
			}
		}, 1000);
		hme.cardSolitaire.getHPartData();
		var showRate = HGameC.player.cardSolitaire.GetShowRate();
		_model.Text_bet.setString($"x{showRate}");
		// Any show rate other than 2 or 3 uses the first bet image.
		switch (showRate)
		{
			case 2:
				_model.Button_bet.gameObject.GetComponent<ImageLoader>().load(GGlobal.path_bet_2);
				break;
			case 3:
				_model.Button_bet.gameObject.GetComponent<ImageLoader>().load(GGlobal.path_bet_3);
				break;
			default:
				_model.Button_bet.gameObject.GetComponent<ImageLoader>().load(GGlobal.path_bet_1);
				break;
		}
		// Multi-touch stays off during play; onExit turns it back on.
		Input.multiTouchEnabled = false;
	}

	/// <summary>
	/// Opens the quit dialog with what leaving would give up; it does nothing while the manager is
	/// auto-playing.
	/// </summary>
	public void OnClickClose()
	{
		if (_manager.IsAutoPlaying)
		{
			return;
		}
		_model.quit.setActive(true);
		var showRate = HGameC.player.cardSolitaire.GetShowRate();
		var rate = HGameC.player.cardSolitaire.GetRealRate();
			
		var score = (int)GGameUtils.ChinaRound(_manager.Score * rate);
		// Example: a point cap of 1000, an extra of 200, rate 1 and a score of 700 give extra =
		// 500 points forfeited.
		var maxScore = (int)GGameUtils.ChinaRound((GGlobal.cardSolitairePointsMax 
												   + GGlobal.cardSolitairePointsMaxExtra) * rate);
		var extra = maxScore - score;
		_scoreQuitElement.Image_gold.load(GGlobal.cardSolitairePointsIcon);
		_scoreQuitElement.Text_quit_gold.setString($"{extra}");
		SList<DIntData> rewards = new SList<DIntData>();
		// Extra rewards come from the reward config that the player's enter-rate index selects,
		// and only while points are still left to gain.
		if (extra > 0 && GGlobal.cardSolitaireExtraRewards.Length > 0)
		{
			var index = hme.cardSolitaire.getEnterRate2Index();
			foreach (var item in RewardConfig.get(GGlobal.cardSolitaireExtraRewards[index]).items)
			{
				rewards.add(DIntData.create(item.key, item.value ));
			}
		}
		// 加上额外金币奖励
		if (GGlobal.cardSolitaireScoreChangeFlag)
		{
			int goldMin = hme.cardSolitaire.GetScoreGold((int)GGameUtils.ChinaRound(_manager.Score * showRate));
			int goldMax = hme.cardSolitaire.GetScoreGold((int)GGameUtils.ChinaRound((GGlobal.cardSolitairePointsMax + GGlobal.cardSolitairePointsMaxExtra) * showRate));
			int changeGold = goldMax - goldMin;
			if (changeGold > 0)
			{
				var bindGoldId = GCurrencyConfig.getG(1).bindItemID;
				bool flag = false;
				foreach (var item in rewards)
				{
					if (item.key == bindGoldId)
					{
						item.value += changeGold;
						flag = true;
					}
				}
				if (!flag)
				{
					rewards.add(DIntData.create(bindGoldId,changeGold));
				}
			}
		}

		foreach (var item in _quitElements)
		{
			item.setActive(false);
		}
		// Rewards beyond the number of rows are not shown.
		for (int i = 0; i < rewards.Count; i++)
		{
			if (_quitElements.Count > i)
			{
				UIElement_klondikeQuitItem item = _quitElements[i];
				item.setActive(true);
				DIntData reward =  rewards[i];
				GItemConfig gItemConfig = GItemConfig.getG(reward.key);
				item.Image_gold.load(gItemConfig.icon);
				item.Text_quit_gold.setString($"{reward.value}");
			}
		}
	}

	/// <summary>
	/// Fill callback for the help scroll list. The indicator child matching the page index is
	/// turned on in item_normal, and every child except that one is on in item_select.
	/// </summary>
	private void UpdateInfoList(int itemIndex, int dataIndex)
	{
		var info = _infos[dataIndex];
		var grid = _model.Scroll_info.getGrid(itemIndex);
		grid.Text_title.setString(GTextEnum.Klondike_info_title);
		grid.Image_item.imageLoader.load(info.Image);
		grid.Text_content.setString(info.Text);
		// 点击状态
		{
			var count = grid.item_normal.transform.childCount;
			for (int i = 0; i < count; i++)
			{
				grid.item_normal.transform.GetChild(i).gameObject.SetActive(i == dataIndex);
			}
		}
		{
			var count = grid.item_select.transform.childCount;
			for (int i = 0; i < count; i++)
			{
				grid.item_select.transform.GetChild(i).gameObject.SetActive(i != dataIndex);
			}
		}
	}

	/// <summary>
	/// Clamps the page and hides the arrow at each end. With no pages, Count - 1 is -1, so the
	/// index becomes -1 and then 0, and both arrows hide.
	/// </summary>
	private void ShowInfo(int index, bool anim)
	{
		_model.Button_info_left.setActive(true);
		_model.Button_info_right.setActive(true);
		if (index >= _infos.Count - 1)
		{
			_model.Button_info_right.setActive(false);
			index = _infos.Count - 1;
		}
		if (index <= 0)
		{
			_model.Button_info_left.setActive(false);
			index = 0;
		}
		if (anim)
		{
			// The tween reads and writes a local copy of the position, starting from where the
			// view is now.
			var nowPosition = _model.Scroll_info.scrollView.getScrollPosion;
			var targetPosition = index * InfoScrollItemWidth;
			DOTween.To(() => nowPosition, (p) =>
			{
				nowPosition = p;
				_model.Scroll_info.scrollView.setScrollPosion(p);
			}, targetPosition, ScrollPageTime);
		}
		else
		{
			_model.Scroll_info.scrollView.setScrollPosion(index * InfoScrollItemWidth);
		}
		_currentShowInfo = index;
	}

	/// <summary>
	/// Destroys card objects by name: direct children of table, and grandchildren under each slot
	/// of stock, waste, foundation and tableau. Loops run backwards so the child indices still to
	/// be visited are not shifted.
	/// </summary>
	private void RemoveAllCards()
	{
		for (var i = _model.table.transform.childCount - 1; i >= 0; i--)
		{
			var child = _model.table.transform.GetChild(i);
			if (child.name == KlondikeUtil.CARD_PREFAB_ROOT_NAME)
			{
				UnityEngine.Object.Destroy(child.gameObject);
			}
		}
		var count = _model.stock.transform.childCount;
		for (int j = 0; j < count; j++)
		{
			var parent = _model.stock.transform.GetChild(j);
			for (var i = parent.childCount - 1; i >= 0; i--)
			{
				var child = parent.GetChild(i);
				if (child.name == KlondikeUtil.CARD_PREFAB_ROOT_NAME)
				{
					UnityEngine.Object.Destroy(child.gameObject);
				}
			}
		}
		count = _model.waste.transform.childCount;
		for (int j = 0; j < count; j++)
		{
			var parent = _model.waste.transform.GetChild(j);
			for (var i = parent.childCount - 1; i >= 0; i--)
			{
				var child = parent.GetChild(i);
				if (child.name == KlondikeUtil.CARD_PREFAB_ROOT_NAME)
				{
					UnityEngine.Object.Destroy(child.gameObject);
				}
			}
		}
		count = _model.foundation.transform.childCount;
		for (int j = 0; j < count; j++)
		{
			var parent = _model.foundation.transform.GetChild(j);
			for (var i = parent.childCount - 1; i >= 0; i--)
			{
				var child = parent.GetChild(i);
				if (child.name == KlondikeUtil.CARD_PREFAB_ROOT_NAME)
				{
					UnityEngine.Object.Destroy(child.gameObject);
				}
			}
		}
		count = _model.tableau.transform.childCount;
		for (int j = 0; j < count; j++)
		{
			var parent = _model.tableau.transform.GetChild(j);
			for (var i = parent.childCount - 1; i >= 0; i--)
			{
				var child = parent.GetChild(i);
				if (child.name == KlondikeUtil.CARD_PREFAB_ROOT_NAME)
				{
					UnityEngine.Object.Destroy(child.gameObject);
				}
			}
		}
	}

	/// <summary>
	/// Manager callback for a score change. The target total is worked out now, and the roll waits
	/// until the flying score pieces have landed.
	/// </summary>
	private void OnScoreChange(int delta)
	{
		if (!isShow)
		{
			return;
		}
		var endScore = (int)GGameUtils.ChinaRound((_manager.Score + _extraScore) * HGameC.player.cardSolitaire.GetRealRate());
		// Capping the count keeps the wait bounded however large delta is.
		var sum = Math.Min(delta, KlondikeUtil.FLY_SCORE_MAX_COUNT);
		setTimeOut(() =>
		{
			_model.Image_score.transform.DOScale(KlondikeUtil.SCORE_UP_SCALE, KlondikeUtil.SCORE_UP_SCALE_TIME / 2).onComplete = () => { _model.Image_score.transform.DOScale(1, KlondikeUtil.SCORE_UP_SCALE_TIME / 2); };;
			// 滚动
			_scoreScrollTweener?.Kill();
			_scoreScrollTweener = DOTween.To(() => _showScore, (score) =>
			{
				_showScore = score;
				_model.Text_score.setString($"{score}");
			}, endScore, KlondikeUtil.SCORE_UP_SCROLL_TIME * delta);
		}, delta > 0 ? (int) ((sum * KlondikeUtil.FLY_SCORE_INTERVAL + KlondikeUtil.FLY_SCORE_TIME) * 1000) : 1);
	}

	/// <summary>
	/// Called when every card is face up. It starts auto-complete once, locks touch and plays the
	/// auto animation; the _isAutoCompleting guard blocks repeat calls until OnGameFinish clears
	/// it.
	/// </summary>
	private void OnAllFront()
	{
		if (!isShow)
		{
			return;
		}
		if (_isAutoCompleting)
		{
			return;
		}
		_manager.AutoComplete();
		GMainC.audio.playSoundByID(119);
		_isAutoCompleting = true;
		GGameC.touch.SetBuildingAndUITouchEnable(false);
		_model.Spine_auto.setActive(true);
		var anim = _model.Spine_auto.transform.GetComponent<SkeletonAnimation>();
		anim.timeScale = 1;
		// The loop animation starts after the intro only if auto-complete is still running then.
		anim.state.SetAnimation(0, "kaishi", false).Complete += entry =>
		{
			if (_isAutoCompleting)
			{
				anim.state.SetAnimation(0, "xunhuan", true);
			}
		};
		// 显示额外分数
		if (GGlobal.cardSolitairePointsMaxExtra > 0)
		{
			_model.scoreExtra.setActive(true);
			var rate = HGameC.player.cardSolitaire.GetRealRate();
			var extraScore = (int)GGameUtils.ChinaRound(GGlobal.cardSolitairePointsMaxExtra * rate);
			_model.Text_extra.setString($"+{extraScore}");
			setTimeOut(() =>
			{
				// 展示位置
				_model.scoreExtra.transform.localPosition = KlondikeUtil.EXTRA_SCORE_POSITION;
				// 飞回
				_model.scoreExtra.transform.DOMove(_model.Image_score.transform.position,
					KlondikeUtil.EXTRA_SCORE_FLY_TIME).SetEase(Ease.InQuart).onComplete = () =>
				{
					_model.scoreExtra.setActive(false);
					// 漂浮
					_model.Image_score.transform.DOScale(KlondikeUtil.EXTRA_SCORE_SCALE, KlondikeUtil.EXTRA_SCORE_SCALE_TIME / 2).onComplete = () =>
					{
						_model.Image_score.transform.DOScale(1, KlondikeUtil.EXTRA_SCORE_SCALE_TIME / 2);
					};
					// 滚动
					_extraScore = GGlobal.cardSolitairePointsMaxExtra;
					_scoreScrollTweener?.Kill();
					var score = (int)GGameUtils.ChinaRound((_manager.Score + _extraScore) * rate);
					_scoreScrollTweener = DOTween.To(() => _showScore, (score) =>
					{
						_showScore = score;
						_model.Text_score.setString($"{score}");
					}, score, KlondikeUtil.EXTRA_SCORE_SCROLL_TIME);
				};
			}, (int) (KlondikeUtil.EXTRA_SCORE_HOLD_TIME * 1000));
		}
	}

	/// <summary>
	/// End of round. When hidden, it only unlocks touch. Otherwise, once the closing animation
	/// ends, it reports the unscaled score and unlocks touch, and with no animation state it does
	/// that at once.
	/// </summary>
	private void OnGameFinish()
	{
		_isAutoCompleting = false;
		if (!isShow)
		{
			GGameC.touch.SetBuildingAndUITouchEnable(true);
			return;
		}
		var skeletonAnimation = _model.Spine_auto.transform.GetComponent<SkeletonAnimation>();
		if (skeletonAnimation != null && skeletonAnimation.state != null)
		{
			skeletonAnimation.state.SetAnimation(0, "jieshu", false).Complete +=
				entry =>
				{
					_model.Spine_auto.setActive(false);
					hme.cardSolitaire.FinishGame(_manager.Score);
					GGameC.touch.SetBuildingAndUITouchEnable(true);
				};
		}
		else
		{
			hme.cardSolitaire.FinishGame(_manager.Score);
			GGameC.touch.SetBuildingAndUITouchEnable(true);
		}
	}

	/// <summary>
	/// Opens the magic stick dialog when no card can move. It offers Use if one is owned, otherwise
	/// buy and ad options.
	/// </summary>
	private void OnNoMovableCard()
	{
		_model.Text_buy_title.setString(GTextEnum.Klondike_buy_magic_title);
		_model.Text_buy_word.setString(GTextEnum.Klondike_buy_magic_word);
		// 有魔法棒直接使用
		var num = hme.hbag.getItemNum(GGlobal.cardSolitaireMagicStickProp);
		if (num > 0)
		{
			_model.Image_buy_ad.setActive(false);
			_model.Button_buy_ad.setActive(false);
			_model.Image_buy_gold.setActive(false);
			_model.Button_buy_gold.setActive(false);
			_model.Image_buy_use.setActive(true);
			_model.Button_buy_use.setActive(true);
			_model.Image_buy.load(GGlobal.cardSolitaireMagicStickIcon);
			_model.Image_buy_use.load(GGlobal.cardSolitaireMagicStickIcon);
			_model.Text_buy_use_num.setText($"x{num}");
			_model.Text_buy_use.setText(GTextEnum.Use_it);
			_model.Button_buy_use.click = () =>
			{
				// The stick is taken from the bag only when the manager applied it.
				if (_manager.MagicStick())
				{
					hme.hbag.UserItemOffline(GGlobal.cardSolitaireMagicStickProp, true);
					RefreshProp();
					_model.buy.setActive(false);
					_model.gold.setActive(false);
				}
			};
			// -1 matches neither currency key, so the currency panel stays hidden.
			OpenBuyWindow(-1);
		}
		else
		{
			_model.Image_buy_ad.setActive(true);
			_model.Button_buy_ad.setActive(true);
			// 非免广告玩家可看广告
			_model.buy_ad.setActive(HGameC.player.cardSolitaire.GetShowRate() == 1);
			_model.Image_buy_gold.setActive(true);
			_model.Button_buy_gold.setActive(true);
			_model.Image_buy_use.setActive(false);
			_model.Button_buy_use.setActive(false);
			_model.Image_buy.load(GGlobal.cardSolitaireMagicStickIcon);
			_model.Image_buy_ad.load(GGlobal.cardSolitaireMagicStickIcon);
			_model.Image_buy_gold.load(GGlobal.cardSolitaireMagicStickIcon);
			var shopConfig = GCoinShopConfig.getG(GGlobal.cardSolitaireMagicStickShopId);
			var numVal = RewardConfig.get(hme.cardSolitaire.shopRewardId(shopConfig.layerRewardID)).items[0].value;
			_model.Text_buy_gold_num.setText($"x{numVal}");
			var cost = hme.cardSolitaire.currencyCost(shopConfig.layerCost);
			// Cost key 10 shows the star icon; any other key shows gold.
			if (cost.key == 10)
			{
				_model.Image_button_gold.setActive(false);
				_model.Image_button_star.setActive(true);
			}
			else
			{
				_model.Image_button_gold.setActive(true);
				_model.Image_button_star.setActive(false);
			}
			// Cost scales with the show rate: 50 at x2 displays 100.
			var costVal = cost.value * HGameC.player.cardSolitaire.GetShowRate();
			_model.Text_buy_gold.setText($"{costVal}");
			_model.Text_buy_ad_num.setText($"x1");
			_model.Text_buy_ad.setText(GTextEnum.Free);
			_model.Button_buy_gold.click = () =>
			{
				BuyProp(GGlobal.cardSolitaireMagicStickShopId);
			};
			_model.Button_buy_ad.click = () =>
			{
				PlayAd(12, GGlobal.cardSolitaireMagicStickProp);
			};
			OpenBuyWindow(cost.key);
		}
	}

	/// <summary>
	/// Banner that starts one banner-height above and drops to y = -75 in 0.5 s with a bounce.
	/// After 800 ms it rises back out and hides.
	/// </summary>
	public void OnNoUsefulMove()
	{
		_model.Image_noMove.setActive(true);
		_model.Text_noMove.setString(GTextEnum.Klondike_noUsefulMove);
		var trans = _model.Image_noMove.transform;
		trans.anchoredPosition = new Vector2(0, trans.sizeDelta.y);
		trans.DOAnchorPos(new Vector2(0, -75), 0.5f).SetEase(Ease.OutBounce).OnComplete(() =>
		{
			setTimeOut(() =>
			{
				trans.DOAnchorPos(new Vector2(0, trans.sizeDelta.y), 0.5f).SetEase(Ease.InBack).OnComplete(() =>
				{
					_model.Image_noMove.setActive(false);
				});
			}, 800);
		});;
	}

	/// <summary>
	/// Public entry that passes auto-play to the manager only while shown.
	/// </summary>
	public void AutoPlay()
	{
		if (isShow)
		{
			_manager?.AutoPlay();
		}
	}
	
	/// <summary>
	/// Only the first received item is checked. AutoUseProp then uses it only if a purchase or ad
	/// asked for it.
	/// </summary>
	public void ReceiveProp(object args)
	{
		if (!isShow)
		{
			return;
		}
		if (args is not SList<ItemData> list)
		{
			return;
		}
		var item = list[0];
		if (item.id == GGlobal.cardSolitaireMagicStickProp
		    || item.id == GGlobal.cardSolitaireShuffleProp
		    || item.id == GGlobal.cardSolitaireRevoke
		    || item.id ==  GGlobal.cardSolitaireHint)
		{
			AutoUseProp(item.id);
		}
	}
	
	/// <summary>
	/// Clears the saved memento so the next entry starts fresh, then stops, disposes and drops the
	/// manager and hides the screen.
	/// </summary>
	public void FinishGame()
	{
		// 清除存档
		KlondikeRestoreControl.Instance.ClearMemento();
		_manager?.StopAuto();
		_manager?.Dispose();
		_manager = null;
		if (isShow)
		{
			hide();
		}
	}

	/// <summary>
	/// When the event argument is false, plays the pointer effect at the touch point, hides any
	/// showing arrow and restarts the idle timer.
	/// </summary>
	private void OnTouch(object args)
	{
		if (!(bool) args)
		{
			{
				var pos = STouchControl.mousePosition;
				var newPos = ConvertPosition(pos);
				_model.Spine_pointer.setActive(true);
				var transform = _model.Spine_pointer.transform;
				transform.localPosition = newPos;
				var anim = _model.Spine_pointer.skeleton;
				_model.Spine_pointer.skeleton.timeScale = 1;
				anim.AnimationState.ClearTrack(0);
				anim.AnimationState.SetAnimation(0, "idle", false).Complete += entry =>
				{
					_model.Spine_pointer.setActive(false); 
				};
			}
			// 刷新箭头提示
			if (_lastShowArrow < long.MaxValue)
			{
				HGameC.tutorial.func_HideArrow();
			}
			_lastTouchTime = hme.getTimeSeconds();
		}
	}

	/// <summary>
	/// Moves a screen point to centre-origin coordinates and scales it by the UI ratios; on a
	/// 1080-wide screen, x = 540 becomes 0.
	/// </summary>
	Vector2 ConvertPosition(Vector2 position)
	{
		{
			var x = position.x - Screen.width / 2f;
			var y = position.y - Screen.height / 2f;
			x *= KlondikeUtil.WIDTH_RADIO;
			y *= KlondikeUtil.HEIGHT_RADIO;
			return  new Vector2(x, y);
		}
	}

	/// <summary>
	/// Shows the buy dialog and the balance for key 1 or 10; any other key hides the balance panel.
	/// </summary>
	private void OpenBuyWindow(int shopCostKey)
	{
		_model.buy.setActive(true);
		_model.gold.setActive(true);
		if (shopCostKey == 1)
		{
			_model.Image_gold_gold.setActive(true);
			_model.Image_gold_star.setActive(false);
			_model.Text_gold.setString($"{hme.role.getCurrency(1)}");
		}
		else if (shopCostKey == 10)
		{
			_model.Image_gold_gold.setActive(false);
			_model.Image_gold_star.setActive(true);
			_model.Text_gold.setString($"{hme.role.getCurrency(10)}");
		}
		else
		{
			_model.gold.setActive(false);
		}
	}

	/// <summary>
	/// Checks the scaled cost against the balance. On success it arms auto-use so the prop that
	/// arrives is applied. Lacking key 1 opens the shop, lacking key 10 shows a tip, and other keys
	/// do nothing.
	/// </summary>
	private void BuyProp(int shopId)
	{
		var shopConfig = GCoinShopConfig.getG(shopId);
		var cost = hme.cardSolitaire.currencyCost(shopConfig.layerCost);
		var costVal = cost.value * HGameC.player.cardSolitaire.GetShowRate();
		if (hme.hrole.hasCurrency(cost.key, costVal))
		{
			_needAutoUseProp = true;
			hme.cardSolitaire.BuyProp(shopId);
			_model.buy.setActive(false);
			_model.gold.setActive(false);
		}
		else
		{
			if (cost.key == 1)
			{
				HGameUI.shop.Open();
			}
			else if (cost.key == 10)
			{
				HGameUI.getTips().showText(GTextEnum.NotStars_title, Vector3.zero, 1200);
			}
		}
	}
	
	/// <summary>
	/// Uses a prop that has just arrived. The flag is cleared before the manager call, so one
	/// purchase gives at most one automatic use, and the item is taken only if the action
	/// succeeded.
	/// </summary>
	private void AutoUseProp(int itemId)
	{
		if (!_needAutoUseProp)
		{
			return;
		}
		if (!isShow)
		{
			return;
		}
		var num = hme.hbag.getItemNum(itemId);
		if (num <= 0)
		{
			return;
		}
		_needAutoUseProp = false;
		if (itemId == GGlobal.cardSolitaireMagicStickProp && _manager.MagicStick()
			|| itemId == GGlobal.cardSolitaireShuffleProp && _manager.Shuffle()
			|| itemId == GGlobal.cardSolitaireRevoke && _manager.Undo()
			|| itemId == GGlobal.cardSolitaireHint && _manager.Hint())
		{
			hme.hbag.UserItemOffline(itemId, true);
		}
		RefreshProp();
	}
	
	/// <summary>
	/// Ad route. A successful ad arms auto-use and tries it at once; if no ad is available, a tip
	/// tells whether the play limit was reached.
	/// </summary>
	private void PlayAd(int adId, int itemId)
	{
		if (HGameC.playerUtil.AdAvalible(adId, false))
		{
			SdkMnager.AdsSup.ShowAd(adId, (result) =>
				{
					if (result)
					{
						_needAutoUseProp = true;
						_model.buy.setActive(false);
						_model.gold.setActive(false);
						AutoUseProp(itemId);
					}
				}, null); 
		}
		else
		{
			if (hme.advertise.isReachMaxPlay(adId))
			{
				HGameUI.getTips().showText(GTextEnum.Klondike_buy_ad_max, Vector3.zero, 1200);
			}
			else
			{
				HGameUI.getTips().showText(GTextEnum.Klondike_buy_no_ad, Vector3.zero, 1200);
			}
		}
	}
	
	/// <summary>
	/// Shows either the owned count or the scaled price for one prop button.
	/// </summary>
	private void RefreshProp(UIElement_klondikePropItem element, PropType type)
	{
		int itemId = 0;
		int shopId = 0;
		switch (type)
		{
			case PropType.Magic:
				itemId = GGlobal.cardSolitaireMagicStickProp;
				shopId = GGlobal.cardSolitaireMagicStickShopId;
				break;
			case PropType.Shuffle:
				itemId = GGlobal.cardSolitaireShuffleProp;
				shopId = GGlobal.cardSolitaireShuffleShopId;
				break;
			case PropType.Undo:
				itemId = GGlobal.cardSolitaireRevoke;
				shopId = GGlobal.cardSolitaireRevokeShopId;
				break;
			case PropType.Hint:
				itemId = GGlobal.cardSolitaireHint;
				shopId = GGlobal.cardSolitaireHintShopId;
				break;
		}
		// Props with no configured item or shop id are skipped, and the button keeps its state.
		if (itemId <= 0 || shopId <= 0)
		{
			return;
		}
		var num = hme.hbag.getItemNum(itemId);
		if (num > 0)
		{
			element.own.setActive(true);
			element.buy.setActive(false);
			element.Text_own.setText($"{num}");
		}
		else
		{
			element.own.setActive(false);
			element.buy.setActive(true);
			var shopConfig = GCoinShopConfig.getG(shopId);
			var cost = hme.cardSolitaire.currencyCost(shopConfig.layerCost);
			if (cost.key == 10)
			{
				element.Image_gold.setActive(false);
				element.Image_star.setActive(true);
			}
			else
			{
				element.Image_gold.setActive(true);
				element.Image_star.setActive(false);
			}
			var costVal = cost.value * HGameC.player.cardSolitaire.GetShowRate();
			element.Text_buy.setText($"{costVal}");
		}
	}
	
	/// <summary>
	/// Refreshes all four prop buttons; called on entry and after every use.
	/// </summary>
	private void RefreshProp()
	{
		RefreshProp(_model.Button_magic, PropType.Magic);
		RefreshProp(_model.Button_shuffle, PropType.Shuffle);
		RefreshProp(_model.Button_help, PropType.Hint);
		RefreshProp(_model.Button_back, PropType.Undo);
	}

	/// <summary>
	/// Ignored unless the manager accepts input. An owned prop is used and taken only on success;
	/// otherwise a purchase is tried.
	/// </summary>
	private void OnClickProp(PropType type)
	{
		if (_manager is not {CanOperate: true})
		{
			return;
		}
		int itemId = 0;
		int shopId = 0;
		switch (type)
		{
			case PropType.Magic:
				itemId = GGlobal.cardSolitaireMagicStickProp;
				shopId = GGlobal.cardSolitaireMagicStickShopId;
				break;
			case PropType.Shuffle:
				itemId = GGlobal.cardSolitaireShuffleProp;
				shopId = GGlobal.cardSolitaireShuffleShopId;
				break;
			case PropType.Undo:
				itemId = GGlobal.cardSolitaireRevoke;
				shopId = GGlobal.cardSolitaireRevokeShopId;
				break;
			case PropType.Hint:
				itemId = GGlobal.cardSolitaireHint;
				shopId = GGlobal.cardSolitaireHintShopId;
				break;
		}
		if (itemId <= 0 || shopId <= 0)
		{
			return;
		}
		var num = hme.hbag.getItemNum(itemId);
		if (num > 0)
		{
			if (UseProp(type))
			{
				hme.hbag.UserItemOffline(itemId, true);
				RefreshProp();
			}
		}
		else
		{
			BuyProp(shopId);
		}
	}
	
	/// <summary>
	/// Forwards to the matching manager action and returns its success; false with no manager.
	/// </summary>
	private bool UseProp(PropType type)
	{
		if (_manager == null)
		{
			return false;
		}
		switch (type)
		{
			case PropType.Magic:
				return _manager.MagicStick();
			case PropType.Shuffle:
				return _manager.Shuffle();
			case PropType.Undo:
				return _manager.Undo();
			case PropType.Hint:
				return _manager.Hint();
		}
		
		return false;
	}

	/// <summary>
	/// Uses an owned magic stick, or fills the buy dialog the same way OnNoMovableCard does, with
	/// ad 12.
	/// </summary>
	private void OnClickMagic()
	{
		if (hme.hbag.getItemNum(GGlobal.cardSolitaireMagicStickProp) > 0)
		{
			if (_manager != null && _manager.MagicStick())
			{
				hme.hbag.UserItemOffline(GGlobal.cardSolitaireMagicStickProp, true);
				RefreshProp();
			}
		}
		else
		{
			_model.Image_buy_ad.setActive(true);
			_model.Button_buy_ad.setActive(true);
			// 非免广告玩家可看广告
			_model.buy_ad.setActive(HGameC.player.cardSolitaire.GetShowRate() == 1);
			_model.Image_buy_gold.setActive(true);
			_model.Button_buy_gold.setActive(true);
			_model.Image_buy_use.setActive(false);
			_model.Button_buy_use.setActive(false);
			_model.Image_buy.load(GGlobal.cardSolitaireMagicStickIcon);
			_model.Image_buy_ad.load(GGlobal.cardSolitaireMagicStickIcon);
			_model.Image_buy_gold.load(GGlobal.cardSolitaireMagicStickIcon);
			_model.Text_buy_title.setString(GTextEnum.Klondike_buy_magic_title);
			_model.Text_buy_word.setString(GTextEnum.Klondike_buy_magic_word);
			var shopConfig = GCoinShopConfig.getG(GGlobal.cardSolitaireMagicStickShopId);
			var num = RewardConfig.get(hme.cardSolitaire.shopRewardId(shopConfig.layerRewardID)).items[0].value;
			_model.Text_buy_gold_num.setText($"x{num}");
			var cost = hme.cardSolitaire.currencyCost(shopConfig.layerCost);
			if (cost.key == 10)
			{
				_model.Image_button_gold.setActive(false);
				_model.Image_button_star.setActive(true);
			}
			else
			{
				_model.Image_button_gold.setActive(true);
				_model.Image_button_star.setActive(false);
			}
			var costVal = cost.value * HGameC.player.cardSolitaire.GetShowRate();
			_model.Text_buy_gold.setText($"{costVal}");
			_model.Text_buy_ad_num.setText($"x1");
			_model.Text_buy_ad.setText(GTextEnum.Free);
			_model.Button_buy_gold.click = () =>
			{
				BuyProp(GGlobal.cardSolitaireMagicStickShopId);
			};
			_model.Button_buy_ad.click = () =>
			{
				PlayAd(12, GGlobal.cardSolitaireMagicStickProp);
			};
			OpenBuyWindow(cost.key);
		}
	}

	/// <summary>
	/// Same as OnClickMagic for shuffle, with its own icon, texts and shop id, and ad 13.
	/// </summary>
	private void OnClickShuffle()
	{
		if (hme.hbag.getItemNum(GGlobal.cardSolitaireShuffleProp) > 0)
		{
			if (_manager != null && _manager.Shuffle())
			{
				hme.hbag.UserItemOffline(GGlobal.cardSolitaireShuffleProp, true);
				RefreshProp();
			}
		}
		else
		{
			_model.Image_buy_ad.setActive(true);
			_model.Button_buy_ad.setActive(true);
			// 非免广告玩家可看广告
			_model.buy_ad.setActive(HGameC.player.cardSolitaire.GetShowRate() == 1);
			_model.Image_buy_gold.setActive(true);
			_model.Button_buy_gold.setActive(true);
			_model.Image_buy_use.setActive(false);
			_model.Button_buy_use.setActive(false);
			_model.Image_buy.load(GGlobal.cardSolitaireShuffleIcon);
			_model.Image_buy_ad.load(GGlobal.cardSolitaireShuffleIcon);
			_model.Image_buy_gold.load(GGlobal.cardSolitaireShuffleIcon);
			_model.Text_buy_title.setString(GTextEnum.Klondike_buy_shuffle_title);
			_model.Text_buy_word.setString(GTextEnum.Klondike_buy_shuffle_word);
			var shopConfig = GCoinShopConfig.getG(GGlobal.cardSolitaireShuffleShopId);
			var num = RewardConfig.get(hme.cardSolitaire.shopRewardId(shopConfig.layerRewardID)).items[0].value;
			_model.Text_buy_gold_num.setText($"x{num}");
			var cost = hme.cardSolitaire.currencyCost(shopConfig.layerCost);
			if (cost.key == 10)
			{
				_model.Image_button_gold.setActive(false);
				_model.Image_button_star.setActive(true);
			}
			else
			{
				_model.Image_button_gold.setActive(true);
				_model.Image_button_star.setActive(false);
			}
			var costVal = cost.value * HGameC.player.cardSolitaire.GetShowRate();
			_model.Text_buy_gold.setText($"{costVal}");
			_model.Text_buy_ad_num.setText($"x1");
			_model.Text_buy_ad.setText(GTextEnum.Free);
			_model.Button_buy_gold.click = () =>
			{
				BuyProp(GGlobal.cardSolitaireShuffleShopId);
			};
			_model.Button_buy_ad.click = () =>
			{
				PlayAd(13, GGlobal.cardSolitaireShuffleProp);
			};
			OpenBuyWindow(cost.key);
		}
	}

	/// <summary>
	/// Hides the hint arrow and stops and disposes the manager. The reference stays until onEnter
	/// replaces it.
	/// </summary>
	protected override void onExit()
	{
		base.onExit();
		HGameC.tutorial.func_HideArrow();
		_manager?.StopAuto();
		_manager?.Dispose();
		GMainC.audio.playSoundByID(1);
		Input.multiTouchEnabled = true;
		HGameC.playerUtil.hotfix();
	}

	/// <summary>
	/// Releases the resource column made in init.
	/// </summary>
	protected override void dispose()
	{
		base.dispose();
		_resourceColumnShowTool.Dispose();
		_resourceColumnShowTool = null;
	}

	/// <summary>
	/// One help page: image path and text from the help config.
	/// </summary>
	private class KlondikeInfo
	{
		public string Image;
		public string Text;
	}
}
