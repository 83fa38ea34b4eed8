/*
 * Runs the end-of-level result screen for both regular map levels and multi-core levels. On enter
 * it reads the win flag and the level config, builds two reward lists (large base rewards such as
 * gold and clover, and smaller collected items laid out in one or two rows), and animates them in.
 * For a won regular level whose useType is not 11, 14 or 17, a staged sequence runs before the
 * panel appears: the top hand card pulses, then spare cards turn into gold one per timer tick.
 * Entry and exit are sequenced with StepTool steps, setTimeOut timers and DOTween sequences, and
 * the jump button can snap the entry to its end state. Buttons return to the hall or the game
 * scene, or pass through a close-state choice of portal offer, escape view or plain completion;
 * onExit kills pending sequences and resets per-show state.
 */
using System;
using System.Collections.Generic;
using Tripeaks.Framework.Utility;
using UnityEngine;
using UnityEngine.UI;
using PeltaLor.Analysis;
using System.Linq;
using UnityEngine.Video;
using DG.Tweening;
using ShineEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using TriPeaks.Global;
using TriPeaks.Card;
using TriPeaks.UI;
using TriPeaks.Currency;
using Spine;
using hotfix;

public class HEndGameUI : HGameUIBase
{
	/// <summary>
	/// Player reference read once from HGameC.player when the instance is built; every player-side
	/// query in this class goes through it.
	/// </summary>
	public HPlayer hme = HGameC.player;
	private UIModel_endGameUI _model;
	/// <summary>
	/// Cooldown for onPigClick: a click is ignored until isOver() reports true, and reStart() then
	/// begins a new wait.
	/// </summary>
	private TimePassData _passData = TimePassData.createForOver(1000);
	/// <summary>
	/// Cooldown for OnMaskClick, used the same way as _passData but with the shorter value passed
	/// to createForOver.
	/// </summary>
	private TimePassData _passData1 = TimePassData.createForOver(300);

	/// <summary>
	/// One entry in either reward list. Base entries are built by addOnRewardToBase and set only
	/// currencyType, icon and count; collect entries are built by addOneReward and set functionID
	/// and firstWinPointsRate instead, so their currencyType stays 0.
	/// </summary>
	private class RewardItem
	{
		public int functionID;
		public int currencyType;
		public string icon;
		public int count;
		/// <summary>
		/// Multiplier of 1 means no first-pass bonus. A value above 1 means count already includes
		/// the bonus, and GetFirstWiDoubleBeforeNum divides it back out to show the pre-bonus
		/// number first.
		/// </summary>
		public float firstWinPointsRate;
	}

	/// <summary>
	/// Win flag, read from show argument 0 in both parse paths; most branches choose win or loss
	/// visuals and rewards from it.
	/// </summary>
	private bool _result;
	/// <summary>
	/// Number of stages counted for a useType 14 level: read from show argument 1, or set to the
	/// full reward length when the level is already passed.
	/// </summary>
	private int _dailyChallengeStage;
	private GMapLevelConfig _mapLevelConfig;
	private bool _isReceiving;
	/// <summary>
	/// Large rewards drawn in baseItemRoot. Index 0 is gold and index 1 is clover whenever addGold
	/// and addClover run in that order, which PlayCloverAnim and RefreshBaseRewardList depend on.
	/// </summary>
	private SList<RewardItem> _baseRewardDataList;
	/// <summary>
	/// Smaller collected items drawn in the items and items1 rows; RefreshRewardList decides the
	/// row split.
	/// </summary>
	private SList<RewardItem> _rewardDataList;
	private int maxCount = 10;
	private List<UIElement_endGameReward2Item> _baseRewardElementList;
	private List<UIElement_endGameReward1Item> _collectElementList;
	private List<UIElement_endGameReward1Item> _collectElementList1;
	/// <summary>
	/// Row sizes set by RefreshRewardList; PlayCollectAnim reads them to map a data index to an
	/// element in the first or second row.
	/// </summary>
	private int _row1Count;
	private int _row2Count;
	/// <summary>
	/// Mask alpha as authored in the prefab, captured in init so OpenMaskImage can fade from 0 back
	/// up to it.
	/// </summary>
	private float _maskImageAlpha;

	private bool _hasFirstWinPointsRate = false;
	/// <summary>
	/// Level success coin; _totalMon is that coin plus the rate-applied gold of every spare card,
	/// and it is what a won level shows as gold.
	/// </summary>
	private long _nowMoney;
	private long _totalMon;
	/// <summary>
	/// Spare cards passed in show argument 2. Set to null when conversion ends or is cut short,
	/// which also makes later OnMaskClick calls return at once.
	/// </summary>
	private CardBaseNode[] _spareNodes;
	private bool _isFirstPass;
	/// <summary>
	/// True on a loss; controls Image_x on every reward element. EndGameComplete clears it.
	/// </summary>
	private bool _showItemX;
	/// <summary>
	/// When true, a won level first shows collect counts with the first-pass bonus removed and then
	/// jumps to the full count.
	/// </summary>
	private bool _rewardListShowDoubleBefore = false;

	/// <summary>
	/// Durations in seconds for DOTween; wherever they feed setTimeOut they are multiplied by 1000.
	/// </summary>
	private float _maskDuration = 0.5f;
	private float _rootMoveDownDuration = 0.3f;
	private float _rewardRootDownDuration = 0.3f;
	private float _itemScaleDelay = 0.2f;
	private float _itemScaleExpandDuration = 0.5f;
	private float _itemScaleShrinkDuration = 0.2f;
	private float _spineMoveDuration = 0.5f;
	private float _rootExitDuration = 1f;
	private float _itemExitDuration = 0.5f;
	private float _goldAndStarFlyDuration = 1.5f;

	/// <summary>
	/// Reward root and button area positions from the prefab. HideAllUI moves both to x 2000, and
	/// entry or skip restores these values.
	/// </summary>
	private Vector2 _startRewardRootPos;
	private Vector2 _startButtonRootPos;
	/// <summary>
	/// Off-screen targets: main root exits upward to this y, and the NPC enters from and exits to
	/// this x.
	/// </summary>
	private float _rootStartPositionY = 1500f;
	private float _spineStartPositionX = -1700f;

	private ActivityInfoListView _infoListView;

	private bool _isMultiCore;
	private int _multiCoreFunctionId;
	private GMultiCoreLevelConfig _multiCoreLevelConfig;

	/// <summary>
	/// Staged gold totals for PlaySubGoldTween, filled by InitSubGoldReward; the tween counts up to
	/// the last value and clears the list when it completes.
	/// </summary>
	private SList<long> _subGoldRewards = new SList<long>();
	/// <summary>
	/// Resting scale of the gold count text; PlaySubGoldTween pulses around it and restores it at
	/// the end.
	/// </summary>
	private UnityEngine.Vector3 _textStartScale = new UnityEngine.Vector3(1.2f, 1.2f, 1.2f);

	/// <summary>
	/// Set by addGold or addClover when their amount is positive; they decide whether the exit
	/// waits for the gold and star fly.
	/// </summary>
	private bool hasGoldFly = false;
	private bool hasStarFly = false;

	private float _doubleRootDownDuration = 0.3f;
	/// <summary>
	/// NPC resting x, read in init before any animation moves it; entry slides to it and skip snaps
	/// to it.
	/// </summary>
	private float _spineEndPositionX;

	/// <summary>
	/// Only Step1_MainUIDown lets the jump button force the entry to its end.
	/// </summary>
	private AnimationStepType _animationStepType;
	private StepTool _stepTool;

	/// <summary>
	/// Timer index for completing entry step 2; ForcedEndEnterAnimation clears it so the step is
	/// not completed twice.
	/// </summary>
	private int _curAnimationTimeOutIndex;
	private Sequence _failedToGoldAnimationSequence;
	private int _rewardRootTimeOutIndex;
	private Sequence _rewardRootSequence;
	private Sequence _doubleRootSequence;

	private enum AnimationStepType : int
	{
		None = 0,
		OpenMaskImage = 1,
		Step1_MainUIDown = 2,
		AnimationOver = 3,
	}

	/// <summary>
	/// Decided at the end of onEnter; OnClickButtonClose reads it to choose between the portal
	/// offer, the escape view and finishing the level.
	/// </summary>
	private CloseState _closeState;

	private enum CloseState : int
	{
		None = 0,
		TriggerAddCardNumPortal = 1,
		Escape = 2,
		CloseComplete = 3,
	}

	/// <summary>
	/// Window of spare cards to convert, from show arguments 3 and 4; _spareStartIndex advances
	/// once per interval tick until it equals _spareEndIndex.
	/// </summary>
	private int _spareStartIndex;
	private int _spareEndIndex;
	private int _spareIndex;
	private int _spareAllCount;
	/// <summary>
	/// Running sum of converted spare gold, shown on the floating text as "+N".
	/// </summary>
	private int _spareCoin;
	/// <summary>
	/// Guards AfterSpareEnd so CheckSpareEnd is reached only once per show.
	/// </summary>
	private bool _isSpareEnd;
	private int _spareMoveTag;
	/// <summary>
	/// Ticks run so far; OnMaskClick compares it with the card count to decide whether skipping is
	/// still worthwhile.
	/// </summary>
	private int _flyedGold;

	/// <summary>
	/// Floating "+N" text above the spare area, created on the first conversion and destroyed in
	/// PlayGoldShowAnim.
	/// </summary>
	private GameObject _goldTextObj = null;
	/// <summary>
	/// Big-ticket gold folded into the useType 1 gold entry; PlaySubGoldTween subtracts it to show
	/// the ticket gold as a separate last step.
	/// </summary>
	private ObscuredInt step2GameTicketGold;

	/// <summary>
	/// Pig offer state. The two flags are reset by flyPig, and OnClickButtonReceive passes them to
	/// logGameOver along with the level.
	/// </summary>
	private GameObject flyPigObj;
	private bool isTriggerFlyPig;
	private bool buyFlyPigSuccess;

	EscapeEndGame escapeEndView;

	/// <summary>
	/// Show argument 1 in the multi-core path. When true, the back button reads Ok and routes to
	/// the close handler instead of hiding.
	/// </summary>
	private bool _isCompleteOver;

	/// <summary>
	/// Looked up on every access, so callers use ?. in case no inner UI exists.
	/// </summary>
	private HGameInnerUI getGameInnerUI
	{
		get { return HGameC.card.GetGameInnerUI(); }
	}

	/// <summary>
	/// Keeps a typed reference to the model in _model for the rest of the class.
	/// </summary>
	protected override UIModel createModel()
	{
		return _model = new UIModel_endGameUI();
	}

	protected override void registLogics()
	{
		base.registLogics();
	}

	/// <summary>
	/// Wires the buttons and captures prefab layout values. The captures must run before HideAllUI
	/// first moves the roots off-screen.
	/// </summary>
	protected override void init()
	{
		base.init();

		_infoListView = new ActivityInfoListView(this._model.activityInfoListView, this);
		_model.Button_back.click = OnClickButtonBack;
		_model.Button_portalBack.click = OnCardPortalButtonBack;
		_model.Button_receive.click = OnClickButtonReceive;
		_model.Button_jump.click = OnClickButtonJump;
		_model.Button_Close.click = OnClickButtonClose;

		// Purchase results reach OnServerPurchased through this player event listener.
		registPlayerEventListener(404, OnServerPurchased);

		_maskImageAlpha = _model.Image_mask.image.color.a;

		InitBaseRewardElementList();
		InitCollectElementList();

		// Read here, before any show moves the roots, so these stay the authored resting
		// positions.
		_startRewardRootPos = _model.rewardRoot.transform.localPosition;
		_startButtonRootPos = _model.buttonArea.transform.localPosition;

		_spineEndPositionX = _model.spine_npc.transform.anchoredPosition.x;
	}

	/// <summary>
	/// Disposes the element wrappers built in init, one list at a time; all three lists must have
	/// been built.
	/// </summary>
	protected override void dispose()
	{
		base.dispose();
		for (int i = 0; i < _baseRewardElementList.Count; i++) {
			_baseRewardElementList[i].doDispose();
		}
		_baseRewardElementList = null;
		for (int i = 0; i < _collectElementList.Count; i++) {
			_collectElementList[i].doDispose();
		}
		_collectElementList = null;
		for (int i = 0; i < _collectElementList1.Count; i++) {
			_collectElementList1[i].doDispose();
		}
		_collectElementList1 = null;

		// Drops any staged gold totals left from an interrupted tween.
		_subGoldRewards.clear();

		flyPigObj = null;

		_infoListView?.Dispose();
		_infoListView = null;

		escapeEndView = null;
	}

	/// <summary>
	/// Chooses the mode first: a current multi-core function id above 0 means multi-core, otherwise
	/// the regular level config is loaded. The level configs and _isFirstPass must be set before
	/// parsing, because reward building reads them.
	/// </summary>
	protected override void onEnter()
	{
		base.onEnter();
		HGameC.tutorial.func_ShowOrHideUIByName("", false);
		_model.Button_firstWinDouble.setActive(false);

		// Touch is turned back on here because the exit animations disable it and re-enable it
		// only on a timer.
		GUIControl.setTouchEnabled(true, 30000);
		int funcId = hme.multiCore.GetCurrFuncId();
		_isMultiCore = funcId > 0;
		if (_isMultiCore)
		{
			_multiCoreFunctionId = funcId;
			int curLevelLevel2 = hme.multiCore.getCurLevelLevel2();
			int realMapLevelLevel = hme.multiCore.getRealMapLevelLevel(curLevelLevel2);
			_multiCoreLevelConfig = GMultiCoreLevelConfig.getG(funcId, realMapLevelLevel);
			_isFirstPass = hme.multiCore.IsFirstPassByEnd(curLevelLevel2);
		} else
		{
			int curLevelLevel2 = hme.hrole.getCurLevelLevel2();
			int realMapLevelLevel = hme.hrole.getRealMapLevelLevel(curLevelLevel2);
			_mapLevelConfig = GMapLevelConfig.getG(hme.hrole.getNewAbnTestType(), realMapLevelLevel);
			_isFirstPass = hme.hrole.IsFirstPass(curLevelLevel2);
		}

		// Everything is hidden before parsing, since parsing can start the spare sequence or the
		// entry animation at once.
		HideAllUI();
		_isReceiving = false;
		if (_isMultiCore)
		{
			ParseShowArgsMultiCore();
		}
		else
		{
			ParseShowArgs();
		}

		// On a win outside playback and multi-core, records the collection analytics event.
		if (_result)
		{
			HGameC.playerUtil.LastLevelSuccessed = true;
			if (!HGameC.cardRecord.IsPlayBack && !_isMultiCore)
			{
				this.logCollectExchange();
			}
		}

		// isExit false sends the "prefail" variant of the card pack event; EndGameComplete sends
		// the exit variant.
		this.LogCardPack(false);
		this.LogKey(false);

		_model.root.setActive(true);
		_model.addCardPortalRoot.setActive(false);
		// Close-state priority: multi-core always finishes directly, then the escape view (only
		// for useType 1 with the escape check true), then the add-card portal offer, then plain
		// completion.
		if (_isMultiCore)
		{
			_closeState = CloseState.CloseComplete;
			return;
		}

		if (_mapLevelConfig.useType == 1 && HGameUI.escape.EscapeOpenAndFail())
		{
			_closeState = CloseState.Escape;
			return;
		}

		if (hme.hrole.HasAddCardNumPortal)
		{
			_closeState = CloseState.TriggerAddCardNumPortal;
			return;
		}

		_closeState = CloseState.CloseComplete;
	}

	/// <summary>
	/// Resets per-show state and kills the entry sequences so a later show does not inherit tweens
	/// or timers from this one.
	/// </summary>
	protected override void onExit()
	{
		base.onExit();
		this._infoListView?.PlayCloseMoveAnim();
		this._infoListView?.OnExit(false);
		_result = false;
		_dailyChallengeStage = 0;
		_mapLevelConfig = null;
		// Assumes onEnter built both lists, which every parse path does through InitUI or
		// InitMultiCoreUI.
		_baseRewardDataList.clear();
		_baseRewardDataList = null;
		_rewardDataList.clear();
		_rewardDataList = null;
		_hasFirstWinPointsRate = false;
		_spareNodes = null;
		_isCompleteOver = false;
		hasGoldFly = false;
		hasStarFly = false;
		_multiCoreLevelConfig = null;

		_animationStepType = AnimationStepType.None;
		if (_stepTool != null)
		{
			_stepTool = null;
		}
		// Killing the sequences stops their callbacks from touching UI after the screen has
		// closed.
		if (_failedToGoldAnimationSequence != null)
		{
			_failedToGoldAnimationSequence.Kill();
			_failedToGoldAnimationSequence = null;
		}
		if (_rewardRootSequence != null)
		{
			_rewardRootSequence.Kill();
			_rewardRootSequence = null;
		}
		if (_doubleRootSequence != null)
		{
			_doubleRootSequence.Kill();
			_doubleRootSequence = null;
		}


		if (_beforeBoardShowStep != null)
        {
			_beforeBoardShowStep = null;
		}

		// Removes the effect that PlayHandAnim attached to the top hand card.
		if (_endEff2Obj != null)
        {
			GameObject.Destroy(_endEff2Obj);
        }
	}

	/// <summary>
	/// Show argument layout for regular levels: [0] win flag. On a loss nothing else is read. For
	/// useType 14, [1] is the stage count. Otherwise [1] spare count, [2] spare card nodes, [3]
	/// start index, [4] end index.
	/// </summary>
	private void ParseShowArgs()
	{
		this._result = (bool)((object[])_showArgs)[0];
		this._showItemX = !this._result;
		_subGoldRewards.clear();
		// A loss shows the panel at once; there are no spare cards to convert.
		if (!_result)
		{
			InitUI();
			RefreshUI();
			return;
		}

		// Column data 2 is shown while the spare sequence runs; RefreshUI switches to 9 once the
		// panel appears.
		HGameUI.commonColumn.ChangeToDataById(2);
		_isSpareEnd = false;
		if (_mapLevelConfig.useType == 14)
		{
			_dailyChallengeStage = (int)((object[])_showArgs)[1];
			InitUI();
			AfterSpareEnd();
		}
		else
		{
			// The node count, not _spareAllCount, is published as spareNum; SpareAnimationEnd
			// compares its own counter with _spareAllCount.
			_spareAllCount = (int)((object[])_showArgs)[1];
			_spareNodes = (CardBaseNode[])((object[])_showArgs)[2];
			HGameC.card.spareNum = _spareNodes.Length;
			_spareStartIndex = (int)((object[])_showArgs)[3];
			_spareEndIndex = (int)((object[])_showArgs)[4];
			InitUI();
			// useType 11 and 17 skip the hand and spare sequence and go straight to AfterSpareEnd.
			if (_mapLevelConfig.useType != 14
				&& _mapLevelConfig.useType != 11
				&& _mapLevelConfig.useType != 17)
			{
				BeforeBoardShowAnim();
			}
            else
            {
				AfterSpareEnd();
			}
		}
	}

	/// <summary>
	/// Spare gold totals are computed only on a win and not for useTypes 14, 11 and 4. This must
	/// run before InitRewardItemList, because the gold entries for useTypes 1, 13 and 17 read
	/// _totalMon.
	/// </summary>
	private void InitUI()
	{
		if (_result && _mapLevelConfig.useType != 14
			&& _mapLevelConfig.useType != 11
			&& _mapLevelConfig.useType != 4)
        {
			InitHandAddMoney();
		}
		InitRewardItemList();
	}

	/// <summary>
	/// Shows the panel: column data 9, result sounds, static fills, then the entry animation. On a
	/// won useType 1 level the pig offer starts only after the entry animation's last step.
	/// </summary>
	private void RefreshUI()
	{
		HGameUI.commonColumn.ChangeToDataById(9);
		if (this._result)
		{
			GMainC.audio.playSoundByID(62, true);
			GMainC.audio.playSoundByID(130, true);
		} else
		{
			GMainC.audio.playSoundByID(63, true);
		}
		this.RefreshState();
		this.RefreshTextTitle();
		this.RefreshRewardList();
		this.RefreshDoubleTag();
		this.RefreshBoySpine();
		this.EnterAnimation(()=>
		{
			void PlayEndAnim()
			{
				if (_result && _mapLevelConfig.useType == 1)
				{
					flyPig();
				}
			}
			PlayEndAnim();
		});
		// The activity info list enters alongside the panel; it opens later from the reward
		// count-up callbacks.
		this._infoListView?.OnEnter(false, this._result, this._model.transform);
	}

	private void HideAllUI()
	{
		_model.Image_mask.setActive(false);
		_model.mainRoot.setActive(false);
		_model.texiao_shibai.setActive(false);
		_model.effect_yanhua.setActive(false);
		// x 2000 parks the roots off-screen while keeping their authored y; EnterAnimationStep1
		// puts them back.
		_model.rewardRoot.transform.localPosition = new Vector3(2000f, _startRewardRootPos.y);
		_model.buttonArea.transform.localPosition = new Vector3(2000f, _startButtonRootPos.y);
		_model.Image_giftMask.setActive(false);
		_model.Image_Double.setActive(false);
		_model.Button_Close.setActive(false);
		_model.escapeEndGame.setActive(false);
		this.SetButtonJumpActive(false);
		_model.activityInfoListView.setActive(false);
		_model.activityBox.setActive(false);
		_model.Image_success.setActive(false);
		_model.Image_fail.setActive(false);
		_model.spine_npc.setActive(false);
	}

	/// <summary>
	/// Buttons and the failure effect follow the win flag: back and close on a loss, receive on a
	/// win.
	/// </summary>
	private void RefreshState()
	{
		this._model.Button_back.setActive(!this._result);
		this._model.Button_receive.setActive(this._result);
		this._model.Button_Close.setActive(!this._result);
		_model.texiao_shibai.setActive(!this._result);
	}

	/// <summary>
	/// Wraps each child already in the prefab rows, so row capacity equals the prefab child count;
	/// data beyond that has no element.
	/// </summary>
	private void InitCollectElementList()
	{
		_collectElementList = new List<UIElement_endGameReward1Item>();
		for (int i = 0; i < _model.items.transform.childCount; ++ i)
		{
			Transform child = _model.items.transform.GetChild(i);
			var item = new UIElement_endGameReward1Item();
			item.init(child.gameObject);
			_collectElementList.Add(item);
		}
		_collectElementList1 = new List<UIElement_endGameReward1Item>();
		for (int i = 0; i < _model.items1.transform.childCount; ++ i)
		{
			Transform child = _model.items1.transform.GetChild(i);
			var item = new UIElement_endGameReward1Item();
			item.init(child.gameObject);
			_collectElementList1.Add(item);
		}
	}

	/// <summary>
	/// Element i shows data item dataIndex + i when i &lt; count and that index exists. With 7
	/// rewards the rows are 3 and 4, so this call shows items 0–2 and RefreshCollectList1(3, 4)
	/// shows items 3–6.
	/// </summary>
	private void RefreshCollectList(int dataIndex, int count)
	{
		for (int i = 0; i < _collectElementList.Count; ++ i)
		{
			var collectItem = _collectElementList[i];
			if (count <= i)
			{
				collectItem.setActive(false);
			}
			else if (_rewardDataList.Count <= i + dataIndex)
			{
				collectItem.setActive(false);
			}
			else
			{
				collectItem.setActive(true);
				var rewardItem = _rewardDataList.get(dataIndex + i);
				RefreshCollectItem(collectItem, rewardItem);
			}
		}
	}

	/// <summary>
	/// Second-row counterpart of RefreshCollectList; dataIndex is the first-row size.
	/// </summary>
	private void RefreshCollectList1(int dataIndex, int count)
	{
		for (int i = 0; i < _collectElementList1.Count; ++i)
		{
			var collectItem = _collectElementList1[i];
			if (count <= i)
			{
				collectItem.setActive(false);
			}
			else if (_rewardDataList.Count <= i + dataIndex)
			{
				collectItem.setActive(false);
			}
			else
			{
				collectItem.setActive(true);
				var rewardItem = _rewardDataList.get(dataIndex + i);
				RefreshCollectItem(collectItem, rewardItem);
			}
		}
	}

	/// <summary>
	/// On a win the text starts at x0 and PlayCollectAnim counts it up later; on a loss the final
	/// count is written here.
	/// </summary>
	private void RefreshCollectItem(UIElement_endGameReward1Item collectItem, RewardItem rewardItem)
	{
		ShineEngine.GViewUtils.SetImageItem(collectItem.Image_icon.imageLoader, 160f);
		collectItem.Image_icon.load(rewardItem.icon);
		if (this._result)
		{
			collectItem.Text.setString(string.Format("x0"));
			collectItem.doubleEff.setActive(false);
		}
		else
		{
			int rewardNum = 0;
			if (rewardItem.firstWinPointsRate > 1 && _result && _rewardListShowDoubleBefore)
			{
				// 以奖励加倍之后反推出加倍前的数量
				rewardNum = this.GetFirstWiDoubleBeforeNum(rewardItem);
			}
			else
			{
				rewardNum = rewardItem.count;
			}
			// Gold (currency 1) may show up to 6 digits before SimplifyNumberLength shortens it;
			// other items get 3.
			int digits = (rewardItem.currencyType == 1) ? 6 : 3;
			string countText = TriPeaks.Framework.Utility.NumberUtil.SimplifyNumberLength(rewardNum, digits);
			collectItem.Text.setString(string.Format("x{0}", countText));

			// The double effect marks items whose count includes a first-pass multiplier.
			if (_isFirstPass && rewardItem.firstWinPointsRate > 1)
			{
				collectItem.doubleEff.setActive(true);
			}
			else
			{
				collectItem.doubleEff.setActive(false);
			}
		}
		collectItem.Image_x.setActive(this._showItemX);
	}

	/// <summary>
	/// Same wrapping as the collect rows, over baseItemRoot's children.
	/// </summary>
	private void InitBaseRewardElementList()
	{
		_baseRewardElementList = new List<UIElement_endGameReward2Item>();
		for (int i = 0; i < _model.baseItemRoot.transform.childCount; ++ i)
		{
			Transform child = _model.baseItemRoot.transform.GetChild(i);
			var item = new UIElement_endGameReward2Item();
			item.init(child.gameObject);
			_baseRewardElementList.Add(item);
		}
	}

	/// <summary>
	/// 刷新基础奖励列表
	/// </summary>
	private void RefreshBaseRewardList()
	{
		// Fills each base slot from _baseRewardDataList. When slot 0 is gold and staged totals
		// exist, the gold count-up drives the rest of the reveal: on completion it opens the info
		// list, plays the clover, then the collect count-up.
		for (int i = 0; i < _baseRewardElementList.Count; ++ i)
		{
			var failTip2Item = _baseRewardElementList[i];
			if (i < _baseRewardDataList.Count)
			{
				failTip2Item.setActive(true);
				var rewardItem = _baseRewardDataList[i];
				ShineEngine.GViewUtils.SetImageItem(failTip2Item.Image_icon.imageLoader, 160f);
				failTip2Item.Image_icon.load(rewardItem.icon);
				// Staged totals exist only after InitHandAddMoney, so a loss or a skipped useType
				// falls to the plain text path below.
				if (i == 0 && rewardItem.currencyType == 1 && _subGoldRewards.Count > 0)
				{
					PlaySubGoldTween(rewardItem, failTip2Item, () => {
						_infoListView?.PlayOpenAnim();
						var cloverTime = PlayCloverAnim();
						PlayCollectAnim(cloverTime, PlayCollectAnimEnd);
					});
				} else
				{
					int digits = (rewardItem.currencyType == 1) ? 6 : 3;
					// Clover (currency 10) on a win shows x0 here; PlayCloverAnim counts it up.
					if (rewardItem.currencyType == 10 && _result)
					{
						failTip2Item.Text.setString(string.Format("x0"));
					}
					else
					{
						string countText = TriPeaks.Framework.Utility.NumberUtil.SimplifyNumberLength(rewardItem.count, digits);
						failTip2Item.Text.setString(string.Format("x{0}", countText));
					}

					// Plain gold still opens the info list, 1.5 s later.
					if (rewardItem.currencyType == 1)
					{
						setTimeOut(() => {
							this._infoListView?.PlayOpenAnim();
						}, 1500);
					}
				}
				failTip2Item.Image_x.setActive(this._showItemX);
			} else
			{
				failTip2Item.setActive(false);
				// Each unused slot also calls PlayCollectAnim with a 0.1 s delay.
				PlayCollectAnim(0.1f, PlayCollectAnimEnd);
			}
		}
	}

	/// <summary>
	/// Does nothing; passed as the completion callback to PlayCollectAnim.
	/// </summary>
	private void PlayCollectAnimEnd()
	{
	}

	/// <summary>
	/// Multi-core version: slot 0 always starts the info list, clover and collect count-up without
	/// a staged gold tween, and gold shows its full, unshortened count.
	/// </summary>
	private void RefreshBaseRewardListMultiCore()
	{
		for (int i = 0; i < _baseRewardElementList.Count; ++ i)
		{
			var failTip2Item = _baseRewardElementList[i];
			if (i < _baseRewardDataList.Count)
			{
				failTip2Item.setActive(true);
				var rewardItem = _baseRewardDataList[i];
				ShineEngine.GViewUtils.SetImageItem(failTip2Item.Image_icon.imageLoader, 160f);
				failTip2Item.Image_icon.load(rewardItem.icon);
				if (i == 0)
				{
					_infoListView?.PlayOpenAnim();
					var cloverTime = PlayCloverAnim();
					PlayCollectAnim(cloverTime, PlayCollectAnimEnd);
				}
				if (i == 0 && rewardItem.currencyType == 1)
				{
					failTip2Item.Text.setString(string.Format("x" + rewardItem.count));
				}
				else
				{
					int digits = (rewardItem.currencyType == 1) ? 6 : 3;
					if (rewardItem.currencyType == 10 && _result)
					{
						failTip2Item.Text.setString(string.Format("x0"));
					}
					else
					{
						string countText = TriPeaks.Framework.Utility.NumberUtil.SimplifyNumberLength(rewardItem.count, digits);
						failTip2Item.Text.setString(string.Format("x{0}", countText));
					}

					if (rewardItem.currencyType == 1)
					{
						setTimeOut(() => {
							this._infoListView?.PlayOpenAnim();
						}, 1500);
					}
				}
				failTip2Item.Image_x.setActive(this._showItemX);
			}
			else
			{
				failTip2Item.setActive(false);
			}
		}
	}

	/// <summary>
	/// 播放四叶草动画
	/// </summary>
	private float PlayCloverAnim()
	{
		// Animates base slot 1 and returns seconds until its count-up ends. It returns 0.1 when
		// the count is 0 and -1 when slot 1 does not exist; PlayCollectAnim treats values ≤ 0 as
		// "no delay, no count-up". Example: count 20 → 0.05 × 20 = 1.0 s count-up, returns 1.65.
		if (_baseRewardElementList.Count > 1 && _baseRewardDataList.Count > 1)
		{
			var failTip2Item = _baseRewardElementList[1];
			var rewardItem = _baseRewardDataList[1];
			if (rewardItem.count == 0)
			{
				return 0.1f;
			}
			var seq = DOTween.Sequence();
			// The extra icon pops in from zero scale, overshoots to 0.7 and settles at 0.6 before
			// flying.
			failTip2Item.Image_other.transform.localScale = Vector3.zero;
			failTip2Item.Image_other.setActive(true);
			seq.AppendInterval(0.1f);
			seq.Append(failTip2Item.Image_other.transform.DOScale(0.7f, 0.1f));
			seq.Append(failTip2Item.Image_other.transform.DOScale(0.6f, 0.1f));
			seq.AppendInterval(0.1f);

			var startPos = failTip2Item.Image_other.transform.localPosition;
			var endPos = failTip2Item.Image_icon.transform.localPosition;
			// Control point offset (100, -90) from the start bends the flight into a curve through
			// CalculateQuadraticParameter.
			var midPos = startPos + new Vector3(100, -90);
			var path = CardUtility.CalculateQuadraticParameter(startPos, endPos, midPos);
			seq.Append(failTip2Item.Image_other.transform.DOLocalPath(
				path: path,
				duration: 0.15f,
				pathType: PathType.CatmullRom,
				pathMode: PathMode.Full3D
			));
			// On arrival the flying icon hides and the text and icon give a 0.2 s nudge.
			seq.AppendCallback(() =>
			{
				failTip2Item.Image_other.setActive(false);

				var twainSeq = DOTween.Sequence();
				var startX = failTip2Item.Text.transform.localPosition.x;
				twainSeq.Append(failTip2Item.Text.transform.DOLocalMoveX(startX + 100, 0.1f));
				twainSeq.Append(failTip2Item.Text.transform.DOLocalMoveX(startX, 0.1f));
				twainSeq.Insert(0f, failTip2Item.Image_icon.transform.DOScale(1.1f, 0.1f));
				twainSeq.Insert(0.1f, failTip2Item.Image_icon.transform.DOScale(1f, 0.1f));
			});

			// Count-up time grows with the amount, 0.05 s per unit, eased in.
			float time = (0.05f * rewardItem.count);
			long clover = 0;
			seq.Append(DOTween.To(() => clover, (_lnum) =>
			{
				clover = _lnum;
				var numString = TriPeaks.Framework.Utility.NumberUtil.SimplifyNumberLength(clover, 3);
				failTip2Item.Text.setString(string.Format("x{0}", numString));
			}, (long)rewardItem.count, time).SetEase(Ease.InQuad));
			// 0.65 s covers the pop-in and flight queued before the count-up.
			return time + 0.65f;
        }

		return -1;
	}

	/// <summary>
	/// 播放飞入领取区动画
	/// </summary>
	private void PlayCollectAnim(float cloverTime, Action cb = null)
	{
		// After cloverTime seconds, every collect element counts from 0 to its number over 0.5 s,
		// and cb runs 1 s later. A non-positive cloverTime skips the count-up and calls cb at
		// once.
		if (cloverTime > 0)
		{
			setTimeOut(() => {
				for (int i = 0; i < _rewardDataList.Count; ++ i)
				{
					UIElement_endGameReward1Item rewardItemElement = null;
					// With one row, index i uses the first row. With two rows, the first
					// _row1Count items use the first row and the rest use the second at i −
					// _row1Count.
					if (_row2Count == 0)
					{
						if (_collectElementList.Count > i)
						{
							rewardItemElement = _collectElementList[i];
						}
					} else
					{
						if (_row1Count > i && _collectElementList.Count > i)
						{
							rewardItemElement = _collectElementList[i];
						} else if (_collectElementList.Count > i - _row1Count)
						{
							rewardItemElement = _collectElementList1[i - _row1Count];
						}
					}

					if (rewardItemElement != null)
					{
						// Copied so the delayed closures below capture this iteration's index.
						int index = i;
						var rewardItem = _rewardDataList.get(index);
						ShineEngine.GViewUtils.SetImageItem(rewardItemElement.Image_icon.imageLoader, 160f);
						rewardItemElement.Image_icon.load(rewardItem.icon);
						int rewardNum = 0;
						// On a won first pass with a multiplier, the count-up target is the
						// pre-bonus number and the full count appears later.
						if (rewardItem.firstWinPointsRate > 1 && _result && _rewardListShowDoubleBefore)
						{
							// 以奖励加倍之后反推出加倍前的数量
							rewardNum = this.GetFirstWiDoubleBeforeNum(rewardItem);
						}
						else
						{
							rewardNum = rewardItem.count;
						}
						// For a multiplied item, the double effect replays at 500 ms and at 1000
						// ms the text jumps to the full count with a scale pulse to 2.
						if (_isFirstPass && rewardItem.firstWinPointsRate > 1)
						{
							setTimeOut(() => {
								// Turning it off first restarts the effect even if it is already
								// active.
								rewardItemElement.doubleEff.setActive(false);
								rewardItemElement.doubleEff.setActive(true);
							}, 500);
							setTimeOut(() => {
								string countText = TriPeaks.Framework.Utility.NumberUtil.SimplifyNumberLength(rewardItem.count, 3);
								rewardItemElement.Text.setString(string.Format("x{0}", countText));
								var seq = DOTween.Sequence();
								seq.Append(rewardItemElement.Text.transform.DOScale(2, 0.2f));
								seq.Insert(0.2f, rewardItemElement.Text.transform.DOScale(1, 0.2f));
							}, 1000);
						}
						long count = 0;
						DOTween.To(() => count, x => {
							count = x;
							string countText = TriPeaks.Framework.Utility.NumberUtil.SimplifyNumberLength(count, 3);
							rewardItemElement.Text.setString(string.Format("x{0}", countText));
						}, (long)rewardNum, 0.5f).SetEase(Ease.InQuad);
					}
				}
				// cb fires 1 s after the count-ups start, giving the 0.5 s tweens time to finish.
				setTimeOut(cb, 1000);
			}, (int)(cloverTime * 1000));
		} else
		{
			cb?.Invoke();
		}
	}

	/// <summary>
	/// Lays out the collect rows. Up to 5 items use one row 44 + 200 × n wide (3 → 644). More than
	/// 5 split n / 2 on the first row and the rest on the second; 7 → 3 and 4, both rows 44 + 200 ×
	/// 4 = 844 wide with the background twice as tall.
	/// </summary>
	private void RefreshRewardList()
	{
		if (_isMultiCore)
		{
			RefreshBaseRewardListMultiCore();
		} else
		{
			RefreshBaseRewardList();
		}
		if (_rewardDataList.Count > 0)
		{
			_model.items.setActive(true);
			if (_rewardDataList.Count <= 5)
			{
				_model.items1.setActive(false);
				_row1Count = _rewardDataList.Count;
				_row2Count = 0;
				RefreshCollectList(0, _rewardDataList.Count);
				var newSize = new Vector2(44 + 200 * _rewardDataList.Count, _model.items.transform.sizeDelta.y);
				_model.items.transform.sizeDelta = newSize;
				_model.reward_bg.transform.sizeDelta = newSize;
			}
			else
			{
				_model.items1.setActive(true);
				// Integer division leaves the odd item on the second row.
				_row1Count = _rewardDataList.Count / 2;
				_row2Count = _rewardDataList.Count - _row1Count;
				RefreshCollectList(0, _row1Count);
				RefreshCollectList1(_row1Count, _row2Count);
				var maxCount = _row1Count > _row2Count ? _row1Count : _row2Count;
				var newSize = new Vector2(44 + 200 * maxCount, _model.items.transform.sizeDelta.y);
				_model.items.transform.sizeDelta = newSize;
				_model.items1.transform.sizeDelta = newSize;
				_model.reward_bg.transform.sizeDelta = new Vector2(44 + 200 * maxCount, _model.items.transform.sizeDelta.y * 2);
			}
		}
		else
		{
			_model.items.setActive(false);
			_model.items1.setActive(false);
			_model.reward_bg.transform.sizeDelta = Vector2.zero;
		}
	}

	/// <summary>
	/// Shows "xN" only when the enter rate is above 1.
	/// </summary>
	private void RefreshDoubleTag()
	{
		var show = GetEnterRate() > 1;
		_model.Image_Double.setActive(show);
		if (show)
		{
			_model.Text_Double.setString(string.Format("x{0}", GetEnterRate()));
		}
	}

	/// <summary>
	/// Plays the one-shot win or loss animation on track 0, then loops the matching idle when it
	/// completes.
	/// </summary>
	private void RefreshBoySpine()
	{
        if (_result)
        {
			_model.npc.skeleton.AnimationState.SetAnimation(0, "kaixin", false).Complete += (Spine.TrackEntry t) =>
			{
				_model.npc.skeleton.AnimationState.SetAnimation(0, "kaixin_idle", true);
			};
		} else
        {
			_model.npc.skeleton.AnimationState.SetAnimation(0, "shangxin", false).Complete += (Spine.TrackEntry t) =>
			{
				_model.npc.skeleton.AnimationState.SetAnimation(0, "shangxin_idle", true);
			};
		}
	}

	/// <summary>
	/// Back reads Ok only for a multi-core level whose completion flag is set, matching
	/// OnClickButtonBack's routing.
	/// </summary>
	private void RefreshTextTitle()
	{
		_model.Text_Button_back.setString(_isMultiCore && _isCompleteOver ? GTextEnum.Ok : GTextEnum.Text_return);
		_model.Text_Button_receive.setString(GTextEnum.Receive);
		_model.Button_portalBack.setTextString(GTextEnum.Text_return);
	}

	private int GetFailedGold()
	{
		return GetLevelFailedCoin();
	}

	/// <summary>
	/// Regular levels detach the inner UI and go through the scene switch with hide as the
	/// callback; multi-core defers to its own hall return.
	/// </summary>
	private void BackToHall()
	{
		if (!_isMultiCore)
		{
			this.getGameInnerUI?.backtWallParent();
			HGameC.scene.FromGameToHall(this.hide, 7);
		} else
		{
			hme.multiCore.BackToHall();
		}
	}

	/// <summary>
	/// Sends the collection point analytics event with the current function, the points collected
	/// and the function total.
	/// </summary>
	private void logCollectExchange()
	{
		string getAllCollectNum = hme.collectExchange.getAllCollectNum().ToString();
		int currFunctionID = hme.collectExchange.getCurFunctionID();
		int functionNum = hme.collectExchange.getFunctionNum(currFunctionID);
		PeltaLor.Analysis.EventTracker.Instance()
			.Add("functionid", currFunctionID)
			.Add("GetPointNum", getAllCollectNum)
			.Add("Point_Total_Num", functionNum)
			.LogEvent("collection_get_point");
	}

	/// <summary>
	/// Logs the portal failure with 1 before taking the normal back path; EndGameComplete logs it
	/// with 0.
	/// </summary>
	private void OnCardPortalButtonBack()
	{
		AddCardNumPortalActivityManager.Instance.Log_addN_fail(1);
		this.OnClickButtonBack();
	}

	/// <summary>
	/// 返回大厅
	/// </summary>
	public void OnClickButtonBack()
	{
		// Regular levels hide, return to the game scene and record EndGameUI command 1. Multi-core
		// either finishes through the close handler when completion is set, or just hides.
		if (!_isMultiCore)
		{
			this.PlaySoundByID(226);
			hide();
			HGameC.card.GetCardSceneBase().backToGame();
			HGameC.cardRecord.RecordCommand(CardRecordCommandType.EndGameUI, 1);
		}
		else
		{
			if (_isCompleteOver)
			{
				this.OnClickButtonClose();
			}
			else
			{
				this.PlaySoundByID(226);
				hide();
			}
		}
	}

	/// <summary>
	/// Multi-core sets the receiving flag and exits with the fly animation. In playback only the
	/// exit runs, with no logging or saving.
	/// </summary>
	private void OnClickButtonReceive()
	{
		if (this._isMultiCore)
		{
			this._isReceiving = true;
			this.DoExitAnimation();
			HGameC.playerUtil.ThinkDataUpdateProperty("multi_core_level_num");
		}
		else
		{
			if (HGameC.cardRecord.IsPlayBack)
			{
				// 播放返回的动画
				DoExitAnimation();
			}
			else
			{
				// 确认返回大厅
				this._isReceiving = true;
				// On a win the pig is removed and the game-over log carries whether the pig
				// appeared and whether it was bought.
				if (this._result)
				{
					FlyPigController.Instance.disposePig(flyPigObj);
					hme.hrole.logGameOver(true, hme.hrole.getCurLevelLevel2(), isTriggerFlyPig, buyFlyPigSuccess);
					HGameC.playerUtil.ThinkDataUpdateProperty("level_id");
				}
				// Recording command 2 and saving operation data happen before the exit animation
				// starts.
				HGameC.cardRecord.RecordCommand(CardRecordCommandType.EndGameUI, 2);
				HGameC.cardRecord.SaveOperationData(hme.hrole.getCurLevelLevel2());
				DoExitAnimation();
			}
		}
	}

	/// <summary>
	/// Exit with gold and star fly; the hall transition starts when FlyGoldAndStar calls back.
	/// </summary>
	private void DoExitAnimation()
	{
		this.SuccessExitAnimation(() => {
			HGameUI.commonColumn.ChangeToDataById(2);
			this.BackToHall();
		});
	}

	/// <summary>
	/// Public exit without the fly: slide out, then hide and return to the hall.
	/// </summary>
	public void DoExitAnimationPlayback()
	{
		this.ExitAnimation(() => {
			this.hide();
			this.BackToHall();
		});
	}

	/// <summary>
	/// Source of the bet multiplier: the multi-core module or the regular role data.
	/// </summary>
	private int GetEnterRate()
	{
		if (this._isMultiCore)
		{
			return hme.multiCore.GetEnterRate();
		}
		else
		{
			return hme.hrole.getHPartData().enterRate;
		}
	}

	/// <summary>
	/// Failed-level coin, keyed by the multi-core config id or the map level number.
	/// </summary>
	private int GetLevelFailedCoin()
	{
		if (this._isMultiCore)
		{
			return hme.multiCore.GetLevelFailedCoin(this._multiCoreLevelConfig.id, true);
		}
		else
		{
			return hme.hrole.GetLevelFailedCoin(this._mapLevelConfig.level, true);
		}
	}

	/// <summary>
	/// 飞金币和星星
	/// </summary>
	/// <param name="callBack"></param>
	private void FlyGoldAndStar(Action callBack = null)
	{
		// Gold flies from the gold slot's icon, converted to outer-UI local space; stars fly
		// separately. The callback runs after the 1.5 s fly duration when anything flew, otherwise
		// immediately.
		if (hasGoldFly)
        {
			var fromPos = GetFlyStartPosition();
			Vector3 to = HGameUI.gameOuter.GetLocalPosByWorldPos(fromPos);
			HGameUI.commonColumn.FlyCoinReward(to, null, 0);
		}

		if (hasStarFly)
        {
			StarFly();
        }

		if (hasGoldFly || hasStarFly)
        {
			setTimeOut(() => {
				callBack?.Invoke();
			}, (int)(_goldAndStarFlyDuration * 1000));
        } else
        {
			callBack?.Invoke();
        }
	}

	/// <summary>
	/// 根据奖励类型获取数组中的索引
	/// </summary>
	/// <param name="currencyType"></param>
	/// <returns></returns>
	private int GetBaseRewardIndexByType(int currencyType)
    {
		// Index of the first base reward with the currency type, or -1.
		for (int i = 0; i < _baseRewardDataList.Count; i++)
		{
			if (_baseRewardDataList[i].currencyType == currencyType)
            {
				return i;
            }
		}
		return -1;
    }

	private Vector3 GetFlyStartPosition()
    {
		// Falls back to the model's position when there is no gold slot.
		var goldIndex = GetBaseRewardIndexByType(1);
		if (goldIndex >= 0 && goldIndex < _baseRewardElementList.Count)
        {
			return _baseRewardElementList[goldIndex].Image_icon.transform.position;
        }

		return _model.transform.position;
	}

	/// <summary>
	/// Flies the star effect from the clover slot, or the model position, to the star button. On
	/// arrival the delayed star refresh is released and the star text is set to the current
	/// currency 10 amount.
	/// </summary>
	private void StarFly()
    {
		Vector3 fromPos;

		var starIndex = GetBaseRewardIndexByType(10);
		if (starIndex >= 0 && starIndex < _baseRewardElementList.Count)
		{
			fromPos = _baseRewardElementList[starIndex].Image_icon.transform.position;
		}
		else
		{
			fromPos = _model.transform.position;
		}

		Vector3 toPos = HGameUI.commonColumn.GetStarButtonWorldPos();

		Vector3[] path = new Vector3[2];
		path[0] = fromPos;
		path[1] = toPos;

		// The effect asset is loaded before use; the fly starts in the load callback.
		ShineEngine.LoadControl.loadOne(GGlobal.star_effectPath, ()=>
		{
			GameObject star = ShineEngine.LoadControl.getAsset(GGlobal.star_effectPath);
			StartFlyStar(star, path, () => {
				hme.hrole.delayRefreshStar.setOver();
				HGameUI.commonColumn.RefreshStarText(hme.hrole.getCurrency(10));
			});
		}, -1);
	}

	void StartFlyStar(GameObject starObj, Vector3[] path, Action callBack)
    {
		// Inactive while reparented and placed at the path start, then shown; the object is
		// destroyed at the end of the path.
		starObj.SetActive(false);
		starObj.transform.SetParent(_model.transform);
		starObj.transform.position = path[0];
		starObj.SetActive(true);
		starObj.transform.DOPath(path, CardResource.SUCCESS_GOLD_FLY_TIME, PathType.CatmullRom, PathMode.Full3D).SetEase(Ease.InCubic).onComplete = ()=> {
			VibrationControl.play(VibrationType.Win);
			// 销毁生成的icon
			GameObject.Destroy(starObj);
			callBack?.Invoke();
		};
	}

	/// <summary>
	/// Entry as StepTool steps: step 1 fades the mask (losses only), step 2 drops the main UI, step
	/// 3 hides the jump button and runs the callback. Each step advances through completeStep with
	/// its id.
	/// </summary>
	private void EnterAnimation(Action callBack = null)
	{
		this._animationStepType = AnimationStepType.None;

		this.SetButtonJumpActive(true);

		_stepTool = new StepTool();
		// Wins have no mask step, so step 2 runs first.
		if (!_result)
		{
			_stepTool.addStep(1, OpenMaskImage);
		}
		_stepTool.addNext(2, EnterAnimationStep1);
		_stepTool.addNext(3, () => {
			this.SetButtonJumpActive(false);
			callBack?.Invoke();
		});
		_stepTool.checkStep();
	}

	/// <summary>
	/// Completes the given step early and clears its pending timer so the timer cannot complete it
	/// again.
	/// </summary>
	private void ForcedEndEnterAnimation(int animationStepType)
	{
		this._animationStepType = AnimationStepType.None;

		this._stepTool.completeStep(animationStepType);
		this.clearTimeOut(this._curAnimationTimeOutIndex);
	}

	/// <summary>
	/// Starts the mask fully transparent and fades to the prefab alpha over _maskDuration, then
	/// completes step 1.
	/// </summary>
	private void OpenMaskImage()
	{
		_model.Image_mask.image.color = new Color(0f, 0f, 0f, 0f);
		_model.Image_mask.setActive(true);
		_model.Image_mask.image.DOFade(_maskImageAlpha, _maskDuration).onComplete = ()=>
		{
			_stepTool.completeStep(1);
		};
	}

	/// <summary>
	/// Marks the step skippable, shows the main root, and schedules the reward root to reappear at
	/// 570 ms with a scale pop of 1.07, 0.95, 1 over 0.15 + 0.09 + 0.06 = 0.3 s. Step 2 completes
	/// after _rootMoveDownDuration, before the pop starts.
	/// </summary>
	private void EnterAnimationStep1()
	{
		_animationStepType = AnimationStepType.Step1_MainUIDown;
		_model.mainRoot.transform.anchoredPosition = Vector2.zero;
		_model.mainRoot.setActive(true);
		AdapterRewardRoot();
		_rewardRootTimeOutIndex = setTimeOut(() =>
		{
			_model.rewardRoot.transform.localPosition = _startRewardRootPos;
			_model.buttonArea.transform.localPosition = _startButtonRootPos;

			_model.rewardRoot.transform.localScale = Vector3.zero * 0.8f;
			_rewardRootSequence = DOTween.Sequence();
			_rewardRootSequence.Append(_model.rewardRoot.transform.DOScale(Vector3.one * 1.07f, _rewardRootDownDuration * 0.5f));
			_rewardRootSequence.Append(_model.rewardRoot.transform.DOScale(Vector3.one * 0.95f, _rewardRootDownDuration * 0.3f));
			_rewardRootSequence.Append(_model.rewardRoot.transform.DOScale(Vector3.one * 1f, _rewardRootDownDuration * 0.2f));
		}, 570);
		// The NPC enters in parallel with the reward root.
		EnterAnimationStep3();
		_curAnimationTimeOutIndex = setTimeOut(() => {
			_stepTool.completeStep(2);
		}, (int)(_rootMoveDownDuration * 1000));
	}

	/// <summary>
	/// Waits 20 ms, forces a layout rebuild so the sizes set in RefreshRewardList apply, scales
	/// base items to 0.9 and shows the success or fail image.
	/// </summary>
	private void AdapterRewardRoot()
    {
		setTimeOut(() =>
		{
			LayoutRebuilder.ForceRebuildLayoutImmediate(_model.rewardRoot.transform);
			_model.baseItemRoot.transform.GetComponent<RectTransform>().localScale = new Vector3(0.9f, 0.9f);
			if (_result)
			{
				_model.Image_success.setActive(true);
			} else
			{
				_model.Image_fail.setActive(true);
			}
		}, 20);
    }

	/// <summary>
	/// Snaps every step-1 element to its final state: reward root at scale 1 and its start
	/// position, double sequence killed, NPC at its resting x. Then completes step 2.
	/// </summary>
	private void ForcedEndEnterAnimationStep1()
	{
		clearTimeOut(_rewardRootTimeOutIndex);
		_rewardRootSequence.Kill();
		_model.rewardRoot.transform.localScale = Vector3.one;
		_model.rewardRoot.transform.localPosition = _startRewardRootPos;
		_model.buttonArea.transform.localPosition = _startButtonRootPos;
		if (_doubleRootSequence != null)
        {
			_doubleRootSequence.Kill();
        }

		_model.spine_npc.transform.DOKill();
		_model.spine_npc.transform.anchoredPosition = new Vector2(_spineEndPositionX, _model.spine_npc.transform.anchoredPosition.y);

		ForcedEndEnterAnimation(2);
	}

	/// <summary>
	/// On a loss the NPC slides in from the left over 0.5 s; on a win it appears directly in place.
	/// </summary>
	private void EnterAnimationStep3()
	{
		if (!_result)
		{
			_model.spine_npc.transform.anchoredPosition = new Vector2(_spineStartPositionX, _model.spine_npc.transform.anchoredPosition.y);
			_model.spine_npc.setActive(true);
			_model.spine_npc.transform.DOAnchorPosX(_spineEndPositionX, _spineMoveDuration);
		} else
        {
			_model.spine_npc.transform.anchoredPosition = new Vector2(_spineEndPositionX, _model.spine_npc.transform.anchoredPosition.y);
			_model.spine_npc.setActive(true);
		}
	}

	/// <summary>
	/// Disables touch, starts the fly, and slides the main root up and the NPC out after the fly
	/// time. Touch returns one second after that. With a fly: slide at 1.5 s, touch at 2.5 s;
	/// without: slide at 1 ms, touch at about 1 s.
	/// </summary>
	private void SuccessExitAnimation(Action flyGoldCallBack = null)
	{
		GUIControl.setTouchEnabled(false, 30000);

		float allTime = 0;
		if (hasGoldFly || hasStarFly)
        {
			allTime += _goldAndStarFlyDuration;
		}
		FlyGoldAndStar(flyGoldCallBack);
		// A minimum of 1 ms keeps the timer delay above zero.
		if (allTime == 0)
		{
			allTime = 0.001f;
		}
		setTimeOut(() => {
			_model.texiao_shibai.setActive(false);
			_model.effect_yanhua.setActive(false);
			_model.mainRoot.transform.DOAnchorPosY(_rootStartPositionY, _rootExitDuration);
			_model.spine_npc.transform.DOAnchorPosX(_spineStartPositionX, _rootExitDuration).onComplete += () => {
				_model.spine_npc.setActive(false);
			};
		}, (int)(allTime * 1000));

		// Adds one second, the root exit duration, before touch comes back.
		allTime ++;
		setTimeOut(() => {
			GMainC.audio.stopSound();
			GUIControl.setTouchEnabled(true, 30000);
		}, (int)(allTime * 1000));
	}

	/// <summary>
	/// Touch off, main root slides up after 1 ms, then at 501 ms touch returns and the callback
	/// runs. The callback does not wait for the full 1 s slide.
	/// </summary>
	private void ExitAnimation(Action callBack = null)
	{
		GUIControl.setTouchEnabled(false, 30000);
		float allTime = 0;

		if (allTime == 0)
		{
			allTime = 0.001f;
		}
		setTimeOut(() => {
			_model.texiao_shibai.setActive(false);
			_model.effect_yanhua.setActive(false);
			_model.mainRoot.transform.DOAnchorPosY(_rootStartPositionY, _rootExitDuration);
		}, (int)(allTime * 1000));

		allTime += 0.5f;
		setTimeOut(() => {
			GMainC.audio.stopSound();
			GUIControl.setTouchEnabled(true, 30000);
			callBack?.Invoke();
		}, (int)(allTime * 1000));
	}

	private void SetButtonJumpActive(bool active)
	{
		this._model.Button_jump.setActive(active);
	}

	/// <summary>
	/// Skipping works only during step 2 of the entry.
	/// </summary>
	private void OnClickButtonJump()
	{
		if (this._animationStepType == AnimationStepType.Step1_MainUIDown)
		{
			this.ForcedEndEnterAnimationStep1();
		}
	}

	/// <summary>
	/// None and Escape both fall to EscapeEnd.
	/// </summary>
	public void OnClickButtonClose()
	{
		if (this._closeState == CloseState.CloseComplete)
		{
			this.EndGameComplete();
		}
		else if (this._closeState == CloseState.TriggerAddCardNumPortal)
		{
			this.TriggerAddCardNumPortal();
		}
		else
		{
			this.EscapeEnd();
		}
	}

	/// <summary>
	/// Switches the state first so the next close finishes the level, then replaces the result
	/// panel with the portal panel showing the failure add count and the current add count.
	/// </summary>
	private void TriggerAddCardNumPortal()
	{
		this._closeState = CloseState.CloseComplete;
		this._model.root.setActive(false);
		this._model.addCardPortalRoot.setActive(true);
		var addNum = AddCardNumPortalActivityManager.Instance.GetFailedAddNum();
		var curAddNum = AddCardNumPortalActivityManager.Instance.GetCurrentAddNum();
		_model.Text_addCardNum.setText("+" + addNum);
		_model.Text_curAddCardNum.setText("+" + curAddNum);
	}

	/// <summary>
	/// Finishes a lost level. Regular levels record command 3, log, save operation data, clear the
	/// restore memento, report the failure, and clear the board before exiting and hiding.
	/// Multi-core reports the failure and calls onLevelFail after hiding.
	/// </summary>
	private void EndGameComplete()
	{
		_showItemX = false;
		this.PlaySoundByID(226);

		if (!_isMultiCore)
		{
			HGameC.cardRecord.RecordCommand(CardRecordCommandType.EndGameUI, 3);
			HGameC.card.GetCardSceneBase().GameOverLogStreakRecord();

			this.LogCardPack(true);
			this.LogKey(true);
			HGameC.cardRecord.SaveOperationData(this._mapLevelConfig.level);
			HGameC.cardRestore.ClearMemento();
			hme.hrole.SendFailLevel();
			_model.Image_mask.image.DOFade(0, _maskDuration);
			this.getGameInnerUI?.allMoveOut();
			HGameC.card.GetCardSceneBase().handDisappear();
			HGameC.card.GetCardSceneBase().spareDisappear();
			HGameUI.commonColumn.ChangeToDataById(2);
			this.ExitAnimation(() => {
				HGameC.card.FailEndAnim();
				this.hide();
			});
		} else
		{
			hme.multiCore.SendFailLevel();
			this.ExitAnimation(() => {
				this.hide();
				hme.multiCore.onLevelFail(false);
			});
		}

		// Clearing the fly flags and lists makes any later exit path skip the fly.
		this.hasGoldFly = false;
		this.hasStarFly = false;
		_rewardDataList.clear();
		this._baseRewardDataList.clear();
		_model.Button_Close.setActive(false);

		if (!_isMultiCore && HGameC.player.hrole.HasAddCardNumPortal)
		{
			AddCardNumPortalActivityManager.Instance.Log_addN_fail(0);
		}
	}

	/// <summary>
	/// Computes won-level gold: the level success coin, plus for each spare card index the
	/// rate-applied GetSpareGold. useType 17 adds no spare gold.
	/// </summary>
	private void InitHandAddMoney()
	{
		_spareCoin = 0;
		_spareIndex = 0;

		this._nowMoney = HGameC.player.hrole.getLevelSuccessCoin(this._mapLevelConfig);
		_totalMon = this._nowMoney;
		if (_mapLevelConfig.useType != 17 && _spareNodes != null)
		{
			for (int i = 0; i < _spareNodes.Length; ++ i)
			{
				this._totalMon += GetSpareGold((short)_spareNodes[i].nodeType, i);
			}
		}

		InitSubGoldReward();
	}

	/// <summary>
	/// Builds the staged totals without the enter rate: [spare sum, spare sum + success coin /
	/// rate]. Example: rate 2, coin 400, spares worth 30 and 40 → [70, 270]. A zero part adds no
	/// entry.
	/// </summary>
	private void InitSubGoldReward()
    {
		int enterRate = HGameC.player.hrole.getHPartData().enterRate;
		long spare = 0;
		long gold;

		if (_mapLevelConfig.useType != 17 && _spareNodes != null)
        {
			for (int i = 0; i < _spareNodes.Length; ++i)
			{
				spare += GetSpareGold((short)_spareNodes[i].nodeType, i, false);
			}
			if (spare > 0)
            {
				_subGoldRewards.add(spare);
			}
		}

		// Integer division removes the bet multiplier; the multiplied total is shown as the last
		// step of PlaySubGoldTween.
		gold = this._nowMoney / enterRate;

		if (gold > 0)
        {
			if (_subGoldRewards.Count > 0)
			{
				gold += _subGoldRewards.get(_subGoldRewards.Count - 1);
			}
			_subGoldRewards.add(gold);
		}
    }

	/// <summary>
	/// Step 2 of the staged sequence. It shows a window mask whose click calls OnMaskClick, then
	/// converts one spare card per tick of endCard2GoldTimeSpace seconds. With no spare cards it
	/// ends at once.
	/// </summary>
	private void HandAddMoney()
	{
		HGameUI.windowMask.show(new object[] { new Action(OnMaskClick) });

		if (_spareAllCount == 0)
		{
			AfterSpareEnd();
			return;
		}

		_flyedGold = 0;

		this._spareMoveTag = this.setInterval(spareCardsMove, (int)(MonoSingleton<CardParams>.Instance.endCard2GoldTimeSpace * 1000));
		_model.effect_yanhua.setActive(true);
	}

	/// <summary>
	/// Hides the board's spare area and the mask every time it is called, but reaches CheckSpareEnd
	/// only on the first call, whether it comes from the last card's timer or a mask skip.
	/// </summary>
	private void AfterSpareEnd()
    {
		if (HGameC.card.GetCardSceneBase() != null && HGameC.card.GetCardSceneBase().spareTrans != null)
        {
			HGameC.card.GetCardSceneBase().spareTrans.gameObject.SetActive(false);
		}

		HGameUI.windowMask.hide();
		if (_isSpareEnd)
		{
			return;
		}
		this._isSpareEnd = true;

		CheckSpareEnd();
	}

	/// <summary>
	/// Each tick converts the card at _spareStartIndex: plays its end animation, then shows its
	/// gold. The interval stops when the window ends or when the nodes are gone after a skip.
	/// </summary>
	private void spareCardsMove(int delay)
	{
		_flyedGold++;
		if (_spareNodes != null && _spareStartIndex < _spareNodes.Length)
		{
			CardBaseNode cardBaseNode = this._spareNodes[this._spareStartIndex];

			var type = cardBaseNode.nodeType;
			var spareGold = GetSpareGold((short)type, _spareStartIndex);
			// The last card in the window triggers the final grow-and-fade of the floating text.
			var isLastOne = _spareStartIndex == _spareEndIndex - 1;
			cardBaseNode.playSpareEndAnim2(() => {
				SpareAddCoinAnim(cardBaseNode.transform, spareGold, isLastOne);
			});
			SpareAnimationEnd();

			_spareStartIndex++;
			if (_spareStartIndex == _spareEndIndex)
			{
				_spareNodes = null;
				this.clearInterval(_spareMoveTag);
			}
		} else
        {
			_spareNodes = null;
			this.clearInterval(_spareMoveTag);
		}
	}

	/// <summary>
	/// Adds to the running sum and shows it on one floating "+N" text, created on the first card
	/// above the spare area. The last card makes it grow to 1.2 and fade over 1 s; other cards get
	/// a short pulse.
	/// </summary>
	private void SpareAddCoinAnim(Transform goldTrans, int spareGold, bool isLastOne)
	{
		_spareCoin += spareGold;
		if (_goldTextObj == null)
		{
			_goldTextObj = ShineEngine.LoadControl.getAsset(CardResource.PATH_GOLD_TEXT);
			_goldTextObj.transform.SetParent(goldTrans.parent);
			_goldTextObj.transform.localScale = Vector3.one * 0.9f;
			_goldTextObj.transform.localPosition = new Vector3(0, HGameC.card.GetCardSceneBase().spareDelta + 40);
			_goldTextObj.transform.localRotation = Quaternion.identity;
		}
		_goldTextObj.transform.Find("Text_num").GetComponent<Text>().text = "+" + _spareCoin;

		var seq = DOTween.Sequence();
		if (isLastOne)
		{
			seq.Append(_goldTextObj.transform.DOScale(1.2f, 0.2f));
			seq.Append(_goldTextObj.GetComponent<CanvasGroup>().DOFade(0f, 1f));
		}
		else
		{
			seq.Append(_goldTextObj.transform.DOScale(1.1f, 0.1f));
			seq.Append(_goldTextObj.transform.DOScale(1f, 0.1f));
		}
	}

	/// <summary>
	/// When the counter reaches _spareAllCount, the sequence ends 1.2 s later.
	/// </summary>
	private void SpareAnimationEnd()
	{
		_spareIndex++;
		if (_spareIndex == _spareAllCount)
		{
			setTimeOut(AfterSpareEnd, 1200);
		}
	}

	/// <summary>
	/// Per-card gold: handRewardStep[0] + handRewardStep[1] × index, capped at handRewardStep[2].
	/// Types other than 1 are multiplied by handWildGold, and the enter rate applies when isRate is
	/// true. Example: steps {10, 5, 30}, index 3 → 25; index 5 → 35 capped to 30.
	/// </summary>
	private int GetSpareGold(int type, int InSpareIndex, bool isRate = true)
	{
		int handWinStartAdd = _mapLevelConfig.handRewardStep[0] + _mapLevelConfig.handRewardStep[1] * InSpareIndex;
		if (handWinStartAdd > _mapLevelConfig.handRewardStep[2])
		{
			handWinStartAdd = _mapLevelConfig.handRewardStep[2];
		}
		if (type != 1)
		{
			handWinStartAdd = GGlobal.handWildGold * handWinStartAdd;
		}
		if (isRate)
        {
			handWinStartAdd *= hme.hrole.getHPartData().enterRate;
		}
		return handWinStartAdd;
	}

	/// <summary>
	/// Skipping the spare conversion needs nodes still present, the cooldown over, at least 4 spare
	/// cards in total and at least 4 not yet flown. With 6 cards and 3 flown, 3 remain, so the
	/// click is ignored.
	/// </summary>
	private void OnMaskClick()
	{
		if (_spareNodes == null)
		{
			return;
		}
		if (!this._passData1.isOver())
		{
			return;
		}
		if (_spareNodes.Length < 4)
		{
			return;
		}
		if (_spareNodes.Length - _flyedGold < 4)
		{
			return;
		}
		// Stops the ticks and ends the sequence; cards not yet flown do not play their animation.
		this._passData1.reStart();
		this.clearInterval(this._spareMoveTag);
		AfterSpareEnd();
	}

	/// <summary>
	/// 是否有firstWinPointsRate大于1
	/// </summary>
	private void RefreshButtonFirstWinDoubleState()
	{
		// Sets both flags when any collect item has a multiplier above 1.
		var hasFirstWinPointsRate = false;
		_rewardDataList.forEach((item) => {
			if (item.firstWinPointsRate > 1)
			{
				hasFirstWinPointsRate = true;
			}
		});
		
		_hasFirstWinPointsRate = hasFirstWinPointsRate;
		this._rewardListShowDoubleBefore = this._hasFirstWinPointsRate;
	}

	/// <summary>
	/// Removes the first-pass multiplier, keeping ignoreNum units unmultiplied. Example: count 25,
	/// rate 2 → ceil(12.5) = 13; with ignoreNum 5 → ceil(20 / 2) + 5 = 15.
	/// </summary>
	private int GetFirstWiDoubleBeforeNum(RewardItem rewardItem)
	{
		int rewardNum = rewardItem.count;
		var ignoreNum = hme.collectExchange.getIgnoreDoubleNum(rewardItem.functionID);
		if (ignoreNum == 0)
			rewardNum = (int)Math.Ceiling(rewardNum / rewardItem.firstWinPointsRate);
		else
			rewardNum = (int)Math.Ceiling((rewardNum - ignoreNum) / rewardItem.firstWinPointsRate) + ignoreNum;
		return rewardNum;
	}

	/// <summary>
	/// 初始化奖励列表数据
	/// </summary>
	private void InitRewardItemList()
	{
		// Rebuilds both lists from scratch each show and chooses rewards by useType. Activity
		// checks use the player's current state, so the result depends on what the player holds
		// when the screen opens.
		_rewardDataList = new SList<RewardItem>();
		_baseRewardDataList = new SList<RewardItem>();
		step2GameTicketGold = 0;
		int abnTestType = HGameC.player.hrole.getAbnTestType();
		int coin = _mapLevelConfig.GetWinCoin(abnTestType);
		switch (_mapLevelConfig.useType)
		{
			case 1:
				// A win shows _totalMon with spare gold included; a loss shows the level success
				// coin.
				long totalCoin = _result ? this._totalMon : HGameC.player.hrole.getLevelSuccessCoin(this._mapLevelConfig);
				// Ticket gold joins the same gold entry, so the base gold count includes it.
				step2GameTicketGold = Singleton<GameBigTicketControl>.Instance.getGoldReward();
				totalCoin += step2GameTicketGold;
				// Gold must be added before clover so they land at base indices 0 and 1; addTicket
				// goes to the collect list.
				this.addGold(totalCoin);
				this.addTicket();
				this.addClover();

                #region 钻石掉落
                // Added only when that personal adventure room check passes and something was
                // collected for function 526.
                if (hme.personalAdventure.CheckFirstRoomOpen(526))
                {
					var collectCount = hme.collectExchange.getFunctionNum(526);
					if (collectCount > 0)
                    {
						string icon = HGameC.player.collectExchange.getItemIcon(526);
						this.addOneRewardByFunctionId(526, icon, collectCount);
					}
				}
                #endregion

                if (hme.hrole.rewardStreakRankPoints > 0)
				{
					var itemConfig = GItemConfig.getG(GGlobal.streakRankItemId);
					this.addOneReward(itemConfig.icon, hme.hrole.rewardStreakRankPoints);
				}

				if (Singleton<GameBigTicketControl>.Instance.isRewardTicket())
				{
					this.addOneReward(Singleton<GameBigTicketControl>.Instance.getIcon(), Singleton<GameBigTicketControl>.Instance.GameTicket.num);
				}
				// Card pack drop: a key and value both above 0 mean an item id and its amount.
				var idNum = HGameC.card.GetCardSceneBase().GetCardPackItemIdNum();
				if (idNum != null && idNum.key > 0 && idNum.value > 0)
				{
					var itemConfig = GItemConfig.getG(idNum.key);
					this.addOneReward(itemConfig.icon, idNum.value);
				}

				// A saved box index above 0 shows one of that box's item.
				var activityBoxIndex = HGameC.playerSave.getStringNum(ConstData.BOX_COLLECT_LEVEL_WINST_ID);
				if (activityBoxIndex > 0)
                {
					var boxConfig = GBoxCollectBoxConfig.getG(972, activityBoxIndex);
					if (boxConfig != null)
                    {
						var itemConfig = GItemConfig.getG(boxConfig.itemId);
						this.addOneReward(itemConfig.icon, 1);
					}
				}
				if (Singleton<GameBigTicketControl>.Instance.IsRewardActivityBoxKey())
                {
					this.addOneReward(Singleton<GameBigTicketControl>.Instance.getIcon(), Singleton<GameBigTicketControl>.Instance.GameTicket.num);
					hme.activityBox.GameBigTicketId = Singleton<GameBigTicketControl>.Instance.GameTicket.id;
				}
				// Streak feed adds one icon for every reward whose threshold the current streak
				// value reaches.
				if (hme.hrole.IsTriggerStreakFeed)
				{
					var config = GActivityStreakFeedConfig.getG(605);
					for (var i = 0; i < config.reward.Length; ++ i)
					{
						var rewardData = config.reward[i];
						if (hme.hrole.rewardStreakFeed >= rewardData.key)
						{
							var itemConfig = GItemConfig.getG(rewardData.value);
							this.addOneRewardByFunctionId(605, itemConfig.icon, 1);
						}
					}
				}
				if (hme.collectExchange.isEventOpen())
				{
					var collectCount = hme.collectExchange.getFunctionNum(hme.collectExchange.getCurFunctionID());
					if (collectCount > 0)
					{
						this.addOneReward(hme.collectExchange.getCollectItemConfig().icon, collectCount);
					}
				}

				if (hme.pveSubmitProp.isEventOpen())
				{
					var collectCount = hme.collectExchange.getFunctionNum(hme.pveSubmitProp.getCurFunctionID());
					if (collectCount > 0)
					{
						var itemId = GPveSubmitPropConfig.getG(hme.pveSubmitProp.getCurFunctionID()).commitItem.key;
						this.addOneRewardByFunctionId(hme.pveSubmitProp.getCurFunctionID(), ItemConfig.get(itemId).icon, collectCount);
					}
				}

				// For each level drop config: id 996 or an open fun event is counted by function
				// id; otherwise it is counted only if its activity can be joined, and activity 536
				// adds the ticket count. Empty icons are skipped.
				GLevelDropItemConfig.getGDic().forEachValue((config) => {
					if (config.id == 996 || hme.funEventGroup.isEventOpen(config.id))
					{
						int collectCount = hme.collectExchange.getFunctionNum(config.id);
						if (collectCount > 0)
						{
							string icon = hme.collectExchange.getItemIcon(config.id);
							if (!string.IsNullOrEmpty(icon))
							{
								this.addOneRewardByFunctionId(config.id, icon, collectCount);
							}
						}
					} else
					{
						// An activity id of 0 means no activity maps to this function, so the
						// entry is skipped.
						int activityId = GActivityConfig.getIDByFunctionID(config.id);
						if (activityId != 0 && hme.hactivity.checkCanJoinActivityForHasJoin(activityId, false, false, _result))
						{
							int collectCount = hme.collectExchange.getFunctionNum(config.id);
							if (activityId == 536 && Singleton<GameBigTicketControl>.Instance.IsRewardMainLevelCollect())
							{
								collectCount += Singleton<GameBigTicketControl>.Instance.GameTicket.num;
							}
							if (collectCount > 0)
							{
								string icon = hme.collectExchange.getItemIcon(config.id);
								if (!string.IsNullOrEmpty(icon))
								{
									this.addOnRewardByActivityId(activityId, icon, collectCount);
								}
							}
						}
					}
				});

				// Extra drop functions from global config follow the same joinable-activity rule.
				foreach(int funcId in GGlobal.levelDropItem2FuncIds)
                {
					var activityId = GActivityConfig.getIDByFunctionID(funcId);
					if (hme.hactivity.checkCanJoinActivityForHasJoin(activityId, false, false, _result))
					{
						int collectCount = hme.collectExchange.getFunctionNum(funcId);
						if (collectCount > 0)
						{
							string icon = hme.collectExchange.getItemIcon(funcId);
							if (!string.IsNullOrEmpty(icon))
							{
								this.addOnRewardByActivityId(activityId, icon, collectCount);
							}
						}
					}
				}

				// Shows the last-win count only while that feature has rewards left.
				var activityId2 = 412;
				if (hme.hactivity.checkCanJoinActivityForHasJoin(activityId2, false, false, true))
                {
					if (!hme.lastWin.isAllFinished())
                    {
						var lastWinTimes = hme.lastWin.calcLastWinTimes();
						if (lastWinTimes > 0)
						{
							this.addOneReward(GGlobal.lastWinIcon2, lastWinTimes);
						}
					}
                }

				// On a loss the win count is raised by one before the item is chosen.
				var activity425 = 425;
				if (hme.hactivity.checkCanJoinActivityForG(activity425, false, false, true, true))
				{
					var winTimes = hme.phasedAward.getLastWinAddHandWinTimes();
					if (!_result)
                    {
						winTimes++;
					}

					if (winTimes > 0)
                    {
						var itemId = hme.phasedAward.getLastWinAddHandWinItemId(winTimes);
						var itemConfig = ItemConfig.get(itemId);
						this.addOneReward(itemConfig.icon, 1);
					}
				}

				var activity445 = 445;
				if (hme.hactivity.checkCanJoinActivityForHasJoin(activity445, false, false, true))
				{
					var functionId = 541;
					// Score for function 541 uses the streak count minus one on a win.
					WinningStreakRankData data = hme.winningStreakRank.getHPartData().funcDataMap[functionId];

					if (data != null)
					{
						var originWinningStreakNum = data.winningStreakNum;
						if (_result)
                        {
							originWinningStreakNum -= 1;
                        }
						var itemNum = hme.winningStreakRank.GetSuccessScore(functionId, hme.hrole.getHPartData().enterRate,
						originWinningStreakNum);
						if (itemNum > 0)
						{
							this.addOnRewardByActivityId(activity445, hme.winningStreakRank.GetScoreIcon(functionId), itemNum);
						}
					}
				}

				// Same streak-score rule, using the main enter rate and the icon of function 541.
				var mainLevelActivityId = 29;
				if (hme.hactivity.checkCanJoinActivityForHasJoin(mainLevelActivityId, false, false, true))
				{
					var functionId = GActivityConfig.getG(mainLevelActivityId).functionID;
					BuildingGroupSkinData data = hme.buildingGroupSkin.getBuildingGroupSkinData(functionId);

					if (data != null)
					{
						var originWinningStreakNum = data.winningStreakNum;
						if (_result)
                        {
							originWinningStreakNum -= 1;
						}
						var itemNum = hme.buildingGroupSkin.GetSuccessScore(functionId, hme.hrole.mainEnterRate,
						originWinningStreakNum);
						if (itemNum > 0)
						{
							this.addOnRewardByActivityId(mainLevelActivityId, hme.winningStreakRank.GetScoreIcon(541), itemNum);
						}
					}
				}

				// Joinable activities 561 and 562 each add one entry when the icon exists; 562
				// also requires its open level and uses its level reward amount.
				var activity561 = 561;
				if (hme.hactivity.checkCanJoinActivityForG(activity561))
				{
					var icon = hme.collectExchange.getItemIcon(997);
					if (!string.IsNullOrEmpty(icon))
					{
						this.addOnRewardByActivityId(activity561, icon, 1);
					}
				}

				var activity562 = 562;
				if (hme.hactivity.checkCanJoinActivityForG(activity562))
                {
					var config = GActivityConfig.getG(activity562);
					if (hme.hrole.getCurLevelLevel2() >= config.openLevel)
                    {
						var icon = hme.collectExchange.getItemIcon(1003);
						if (!string.IsNullOrEmpty(icon))
                        {
							var mainConfig = GMonopolyNewMainConfig.getG(1003);
							if (mainConfig != null)
                            {
								this.addOnRewardByActivityId(activity562, icon, mainConfig.levelReward);
							}
						}
					}
				}

				// First-pass bonus indexed by main enter rate − 1, so rate 1 reads element 0.
				if (_isFirstPass && hme.hactivity.checkCanJoinActivityForHasJoin(437, false, true, false))
                {
					addOneReward(ConstData.PathFirstPass, GGlobal.limitTimePassLevelAddScore[hme.hrole.mainEnterRate - 1]);
                }

				// On a loss the saved pig pot gold is shown when above 0.
				if (!_result)
				{
					var savedGold = hme.pigSavingPot.GetSaveGold(945);
					if (savedGold > 0)
					{
						var config = GPigSavingPotMainConfig.getG(945);
						this.addOneReward(config.endGameIcon, savedGold);
					}
				}

				break;
			// useType 11: clover plus tower score multiplied by the enter rate and shown as
			// battle-pass score.
			case 11:
				this.addClover();
				var activityConfig = GActivityConfig.getG(HGameC.player.newTower.getActiveActivityID());
				var towerIndex = hme.newTower.GetTowerIndexSouce(_result);
				if (towerIndex > 0)
                {
					towerIndex *= hme.hrole.getHPartData().enterRate;
					this.addActivityBattlePassScore(activityConfig.functionID, towerIndex);
				}
				break;
			// useType 14 sums reward ids for stages from cacheStartStage up to
			// _dailyChallengeStage (all stages when passed). Example: start 1, stage 3 → stages 1
			// and 2. The challenge's own item goes to the base list, everything else to the
			// collect list, with amounts merged per item id.
			case 14:
				var activityConfigDaily = GConstellChallengeConfig.getG(hme.constellChallenge.constellIdFromLv(_mapLevelConfig.level));
				if (activityConfigDaily != null)
				{
					List<int> rewardsItemList = new List<int>();
					int startStage = hme.constellChallenge.cacheStartStage;
					if (hme.constellChallenge.GetPassState(_mapLevelConfig.level))
					{
						_dailyChallengeStage = activityConfigDaily.levelReward.Length;
					}
					for (int i = startStage; i < activityConfigDaily.levelReward.Length; i++)
					{
						if (_dailyChallengeStage > i)
                        {
							int[] items = activityConfigDaily.levelReward[i];
							for (int j = 0; j < items.Length; j++)
							{
								rewardsItemList.Add(items[j]);
							}
						}
					}
					IntIntMap baseItems = new IntIntMap();
					IntIntMap collectItems = new IntIntMap();
					for (int idx = 0; idx < rewardsItemList.Count; idx++)
					{
						var rewardConfig = RewardConfig.get(rewardsItemList[idx]);
						for (int i = 0; i < rewardConfig.items.Length; i++)
						{
							var item = rewardConfig.items[i];

							// Merging by item id shows one entry per item however many stages gave
							// it.
							if (item.key == activityConfigDaily.itemId)
							{
								if (!baseItems.contains(item.key))
								{
									baseItems.put(item.key, item.value);
								}
								else
								{
									baseItems.addValue(item.key, item.value);
								}
							}
							else
							{
								if (!collectItems.contains(item.key))
								{
									collectItems.put(item.key, item.value);
								}
								else
								{
									collectItems.addValue(item.key, item.value);
								}
							}
						}

					}
					baseItems.forEach((itemId, itemNum) => {
						var itemConfig = ItemConfig.get(itemId);
						this.addOnRewardToBase(0, itemConfig.icon, itemNum);
					});
					collectItems.forEach((itemId, itemNum) => {
						var itemConfig = ItemConfig.get(itemId);
						this.addOneReward(itemConfig.icon, itemNum);
					});
				}
				break;
			// useType 8 rewards only inside the DLC check.
			case 8:
				if (Singleton<DlcControl>.Instance.isInDlc)
                {
					var gold = coin * hme.hrole.levelSuccessRandom * hme.hrole.getHPartData().enterRate;
					this.addGold((long)gold);
					this.addClover();
				}
				break;
			// useType 10: points per pass × bet plus step points, shown as one ticket entry.
			case 10:
				long gold1 = GGlobal.monoplyPassLvPoints * hme.monoply.bet + hme.monoply.getHPartData().stepPoints;
				this.addOneReward(GGlobal.monoplyTicketSrc, (int)gold1);
				break;
			// useTypes 8 and 12 use win coin × success random × enter rate.
			case 12:
				var rewardGold = coin * hme.hrole.levelSuccessRandom * hme.hrole.getHPartData().enterRate;
				this.addGold((long)rewardGold);
				this.addOneReward(GCurrencyConfig.getG(29).icon, (int)hme.hrole.rewardStreakClover);
				break;
			// useType 13 puts its streak currency in the collect list but still sets the star fly
			// when it is positive.
			case 13:
			{
				var personalAdventureGold = _result ? this._totalMon : HGameC.player.hrole.getLevelSuccessCoin(this._mapLevelConfig);
				this.addGold(personalAdventureGold);
				var config = GPersonalAdventureFunctionConfig.getG(Singleton<PersonalAdventureControl>.Instance.functionID);
				this.addOneReward(CurrencyConfig.get(config.currencyType).icon, (int)hme.hrole.rewardStreakClover);
				if ((int)hme.hrole.rewardStreakClover > 0)
					hasStarFly = true;
				break;
			}
			// useTypes 15, 18 and 20 list the role's reward items by item icon and count.
			case 15:
				var rewardItemsFirework = hme.hrole.getAllRewardItems(3);
				for (int i = 0; i < rewardItemsFirework.Count; ++i)
				{
					this.addOneReward(GItemConfig.getG(rewardItemsFirework[i].id).icon, rewardItemsFirework[i].num);
				}
				break;
			case 18:
				var rewardNightmare = hme.hrole.getNightmareAllRewardItems();
				for (int i = 0; i < rewardNightmare.Count; ++i)
				{
					this.addOneReward(GItemConfig.getG(rewardNightmare[i].id).icon, rewardNightmare[i].num);
				}
				break;
			case 20:
				var rewardNightmare2 = hme.hrole.getNightmareAllRewardItems();
				for (int i = 0; i < rewardNightmare2.Count; ++i)
				{
					this.addOneReward(GItemConfig.getG(rewardNightmare2[i].id).icon, rewardNightmare2[i].num);
				}
                break;
			// useType 17 shows gold only; InitHandAddMoney adds no spare gold for it.
			case 17:
				var dropItemGold = _result ? this._totalMon : HGameC.player.hrole.getLevelSuccessCoin(this._mapLevelConfig);
				this.addGold(dropItemGold);
				break;
			default:
				break;
		}
		this.RefreshButtonFirstWinDoubleState();
	}

	/// <summary>
	/// A positive amount enables the gold fly; the entry is added even when the amount is 0.
	/// </summary>
	private void addGold(long gold)
    {
		if (gold > 0)
        {
			hasGoldFly = true;
		}
		this.addOnRewardToBase(1, GGlobal.gold_Icon, (int)gold);
	}

	/// <summary>
	/// Returns the level entry tickets when the game-end ticket return is on and tickets were
	/// spent.
	/// </summary>
	private void addTicket()
	{
		if (HGameC.player.hrole.IsEndGameReturnTicket() && HGameC.player.hrole.EnterLevelUseTicker > 0)
		{
			var itemConfig = GItemConfig.getG(GGlobal.endGameReturnTicketItemId);
			this.addOneReward(itemConfig.icon, HGameC.player.hrole.EnterLevelUseTicker);
		}
	}

	/// <summary>
	/// Streak clover plus ticket clover; when both are 0 the level's success stars × enter rate is
	/// used instead. Example: 3 stars at rate 2 → 6.
	/// </summary>
	private void addClover() 
	{
		int cloverCount = (int)hme.hrole.rewardStreakClover;
		cloverCount += Singleton<GameBigTicketControl>.Instance.getCloverReward();
		if (cloverCount == 0)
        {
			cloverCount = _mapLevelConfig.successStar * hme.hrole.getHPartData().enterRate;
		}
		this.addClover(cloverCount);
	}

	private void addClover(int cloverCount)
	{
		if (cloverCount > 0)
        {
			hasStarFly = true;
		}
		this.addOnRewardToBase(10, GGlobal.clover_Icon, cloverCount);
	}

	/// <summary>
	/// Silently skipped without a battle-pass config. On a win the score is also added to
	/// battle-pass data before being shown in the base list.
	/// </summary>
	private void addActivityBattlePassScore(int functionId, int score)
	{
		var currencyConfig = GActivityBattlePassMainConfig.getG(functionId);
		if (currencyConfig == null)
        {
			return;
        }
		var config = GCurrencyConfig.getG(currencyConfig.scoreCurrency);
		if (_result)
        {
			hme.activityBattlePass.AddBattlePassSource(functionId, score);
		}
		this.addOnRewardToBase(currencyConfig.scoreCurrency, config.icon, score);
	}

	/// <summary>
	/// Base entries keep functionID 0 and a multiplier of 0.
	/// </summary>
	private void addOnRewardToBase(int currencyType, string icon, int count) {
		var rewardItem = new RewardItem();
		rewardItem.currencyType = currencyType;
		rewardItem.icon = icon;
		rewardItem.count = count;
		this._baseRewardDataList.add(rewardItem);
	}

	/// <summary>
	/// Plain collect entry: functionID 0 and no first-pass multiplier.
	/// </summary>
	private void addOneReward(string icon, int count)
    {
		this.addOneReward(0, icon, count, 1f);
	}

	/// <summary>
	/// Resolves the function id from the activity config so the first-pass multiplier can be looked
	/// up.
	/// </summary>
	private void addOnRewardByActivityId(int activityId, string icon, int count)
    {
		var activityConfig = GActivityConfig.getG(activityId);
		this.addOneRewardByFunctionId(activityConfig.functionID, icon, count);
	}

	private void addOneRewardByFunctionId(int functionId, string icon, int count) {
		var firstWinPointsRate = this.getFirstWinPointsRate(functionId);
		this.addOneReward(functionId, icon, count, firstWinPointsRate);
	}

	private void addOneReward(int functionID, string icon, int count, float firstWinPointsRate) {
		var rewardItem = new RewardItem();
		rewardItem.functionID = functionID;
		rewardItem.icon = icon;
		rewardItem.count = count;
		rewardItem.firstWinPointsRate = firstWinPointsRate;
		this._rewardDataList.add(rewardItem);
	}

	/// <summary>
	/// Multiplier applies only on a first pass, when the drop config exists and its rate is above
	/// 1; otherwise it is 1.
	/// </summary>
	private float getFirstWinPointsRate(int functionId)
	{
		if (!this._isFirstPass)
		{
			return 1;
		}
		var config = GLevelDropItemConfig.getG(functionId);
		if (config == null || config.firstWinPointsRate <= 1)
		{
			return 1;
		}
		return config.firstWinPointsRate;
	}

	/// 飞猪领取金币
	private void flyPig()
	{
		// Flags reset on every call so logging reflects this show only; offline players get no
		// pig.
		isTriggerFlyPig = false;
		buyFlyPigSuccess = false;
		if (!hme.hsystem.checkOnline(false))
			return;

		if (FlyPigController.Instance.isTriggerPigShop())
		{
			isTriggerFlyPig = true;

			int pigId = GetPigRmbId(out var activity1Tool);
			if(pigId > 0)
            {
				FbEventLog.Instance.log_view_content(pigId);
			}

			// The pig is created asynchronously under the model; its click handler and flight are
			// set up once it exists.
			FlyPigController.Instance.creatPig((pigObj)=> {
				flyPigObj = pigObj;
				pigObj.transform.GetComponent<PointerBehaviour>().onClick = onPigClick;
				FlyPigController.Instance.flyPig(flyPigObj);
				FlyPigController.Instance.setPigAnimation(flyPigObj, FlyPigController.FlyPigType.ShopClover);
			}, _model.transform);
		}
	}

	/// <summary>
	/// Pausing and stopping UI sound happen on every click, even during the cooldown.
	/// </summary>
	private void onPigClick()
	{
		FlyPigController.Instance.pausePig(flyPigObj);
		GMainC.audio.stopUISound();

		if (!_passData.isOver())
			return;
		_passData.reStart();

		int pigId = GetPigRmbId(out var activity1Tool);
		if (pigId > 0)
        {
			activity1Tool.buyOnce(pigId, null);
		}
	}

	/// <summary>
	/// Chooses the pig offer activity by enter rate (2, 3 and 4 have their own ids, anything else
	/// uses the default) and takes its first shown offer. Returns -1 with no offer, no config, or
	/// the purchase limit reached; a limit of -1 means unlimited.
	/// </summary>
	private int GetPigRmbId(out OperationsActivity1Tool activity1Tool)
    {
		int activityId;
		var enterRate = hme.hrole.getHPartData().enterRate;
		switch (enterRate)
		{
			case 2:
				activityId = 497;
				break;
			case 3:
				activityId = 498;
				break;
			case 4:
				activityId = 542;
				break;
			default:
				activityId = 496;
				break;
		}
		
		activity1Tool = HGameC.player.hfunc.getOperationsActivity1Tool(activityId);
		var showIds = activity1Tool.GetActivityData().showIDList;
		if(showIds.Count == 0)
			return -1;

		var pigId = showIds[0];
		var config = GOperationsActivity1Config.getG(pigId);
		if (config == null)
			return -1;
		var activity1ChildToolData = activity1Tool.getDataDic().get(pigId);
		if (activity1ChildToolData != null)
		{
			if (activity1ChildToolData.buyTimes >= config.limitTimes && config.limitTimes != -1)
				return -1;
		}

		return pigId;
	}

	/// <summary>
	/// Counts every purchase on this screen, and marks the pig as bought when the goods type is 27.
	/// </summary>
	void OnServerPurchased(object datas)
	{
		PlayerUtil.levelChargeNum++;
		if (GRmbShopConfig.getG(((ChargeResultData)datas).goodId).type == 27)
			buyFlyPigSuccess = true;
	}

	/// <summary>
	/// Staged gold count-up for slot 0: 1.2 s pause, count to the last staged total with a grow to
	/// 1.5, shrink back, then for rates above 1 a rate effect and a jump to the full count.
	/// Clicking the window mask completes the sequence at once.
	/// </summary>
	private void PlaySubGoldTween(RewardItem rewardItem, UIElement_endGameReward2Item failTip2Item, Action cb = null)
	{
		var coinRate = GetEnterRate();
		if (_subGoldRewards.Count == 0)
		{
			failTip2Item.Text.setString(string.Format("x{0}", rewardItem.count));
			return;
		}
		failTip2Item.Text.setString(string.Empty);

		// At rate 1 the last stage is replaced by the entry's count, so the first count-up already
		// reaches the final number.
		if (coinRate == 1)
        {
			_subGoldRewards.remove(_subGoldRewards.Count - 1);
			_subGoldRewards.add(rewardItem.count);
        }

		long subCoin = 0;
		var intersNum = (rewardItem.currencyType == 1) ? 6 : 3;
		var endScale = Vector3.one * 1.5f;
		var targetTran = failTip2Item.Text.transform;
		var seq = DOTween.Sequence();
		// Completing the sequence jumps every tween to its end and runs OnComplete, which restores
		// the final state.
		HGameUI.windowMask.show(new object[] { new Action(() => {
			seq.Complete();
		}) });

		seq.AppendInterval(1.2f);
		long goldNum1 = _subGoldRewards.get(_subGoldRewards.Count - 1);
		seq.Append(DOTween.To(() => subCoin, (val) =>
		{
			subCoin = val;
			var countText = TriPeaks.Framework.Utility.NumberUtil.SimplifyNumberLength(subCoin, intersNum);
			failTip2Item.Text.setString(string.Format("x{0}", countText));
		}, goldNum1, 0.8f).SetEase(Ease.InQuad));
		seq.Join(DOTween.To(() => targetTran.localScale, x => targetTran.localScale = x, endScale, 0.8f).SetEase(Ease.InQuad));
		seq.AppendCallback(() => {
			Ctrl.localLog("结算金币分段： " + subCoin);
		});
		seq.Append(DOTween.To(() => targetTran.localScale, x => targetTran.localScale = x, _textStartScale, 0.3f).SetEase(Ease.OutQuad));

		// For rates above 1 the text hides for 0.7 s while the matching effect plays; rates other
		// than 2 and 3 use the rate-4 effect.
		if (coinRate > 1)
        {
			seq.AppendCallback(() => {
				// Moves the effects' parent to the slot's height so the effect lines up with the
				// gold row.
				var fatherTran1 = _model.eff_jiesuan_2.gameObject.transform.parent;
				fatherTran1.position = new Vector3(fatherTran1.position.x, failTip2Item.transform.position.y, fatherTran1.position.z);
				failTip2Item.Text.setActive(false);
				if (coinRate == 2)
				{
					_model.eff_jiesuan_2.setActive(false);
					_model.eff_jiesuan_2.setActive(true);

				} else if(coinRate == 3)
                {
					_model.eff_jiesuan_3.setActive(false);
					_model.eff_jiesuan_3.setActive(true);
				} else
                {
					_model.eff_jiesuan_4.setActive(false);
					_model.eff_jiesuan_4.setActive(true);
				}
			});
			seq.AppendInterval(0.7f);
			seq.AppendCallback(() => {
				failTip2Item.Text.setActive(true);
			});

			// With ticket gold, the text first jumps to count − ticket gold, the ticket icon flies
			// in, then a 0.2 s count finishes the total. Example: 1000 with 200 ticket gold shows
			// 800, then 1000.
			if (step2GameTicketGold > 0)
            {
				int stepGold = rewardItem.count - step2GameTicketGold;
				failTip2Item.Image_other.transform.localScale = Vector3.zero;
				failTip2Item.Image_other.setActive(true);
				seq.Append(DOTween.To(() => subCoin, (val) =>
				{
					subCoin = val;
					var countText = TriPeaks.Framework.Utility.NumberUtil.SimplifyNumberLength(subCoin, intersNum);
					failTip2Item.Text.setString(string.Format("x{0}", countText));
				}, (long)stepGold, 0f).SetEase(Ease.InQuad));
				
				seq.Append(DOTween.To(() => failTip2Item.Text.transform.localScale, x => failTip2Item.Text.transform.localScale = x, _textStartScale * 1.2f, 0.1f));
				seq.Append(DOTween.To(() => failTip2Item.Text.transform.localScale, x => failTip2Item.Text.transform.localScale = x, _textStartScale, 0.1f));
				seq.AppendInterval(0.1f);
				seq.Append(failTip2Item.Image_other.transform.DOScale(0.6f, 0.1f));
				seq.Append(failTip2Item.Image_other.transform.DOScale(0.5f, 0.1f));

				seq.AppendInterval(0.1f);
				var startPos = failTip2Item.Image_other.transform.localPosition;
				var endPos = failTip2Item.Image_icon.transform.localPosition;
				var midPos = startPos + new Vector3(100, -90);
				var path = CardUtility.CalculateQuadraticParameter(startPos, endPos, midPos);
				seq.Append(failTip2Item.Image_other.transform.DOLocalPath(
					path: path,
					duration: 0.15f,
					pathType: PathType.CatmullRom,
					pathMode: PathMode.Full3D
				));
				seq.AppendCallback(() => {
					failTip2Item.Text.setActive(true);
					failTip2Item.Image_other.setActive(false);

					var twainSeq = DOTween.Sequence();
					var startX = failTip2Item.Text.transform.localPosition.x;
					twainSeq.Append(failTip2Item.Text.transform.DOLocalMoveX(startX + 100, 0.1f));
					twainSeq.Append(failTip2Item.Text.transform.DOLocalMoveX(startX, 0.1f));
					twainSeq.Insert(0f, failTip2Item.Image_icon.transform.DOScale(1.1f, 0.1f));
					twainSeq.Insert(0.1f, failTip2Item.Image_icon.transform.DOScale(1f, 0.1f));
				});
				seq.Append(DOTween.To(() => subCoin, (val) =>
				{
					subCoin = val;
					var countText = TriPeaks.Framework.Utility.NumberUtil.SimplifyNumberLength(subCoin, intersNum);
					failTip2Item.Text.setString(string.Format("x{0}", countText));
				}, (long)rewardItem.count, 0.2f).SetEase(Ease.InQuad));
			}
            else
            {
				// Without ticket gold the text jumps straight to the full count and pulses.
				seq.Append(DOTween.To(() => subCoin, (val) =>
				{
					subCoin = val;

					var countText = TriPeaks.Framework.Utility.NumberUtil.SimplifyNumberLength(subCoin, intersNum);
					failTip2Item.Text.setString(string.Format("x{0}", countText));
				}, (long)rewardItem.count, 0f).SetEase(Ease.InQuad));
				seq.Append(DOTween.To(() => failTip2Item.Text.transform.localScale, x => failTip2Item.Text.transform.localScale = x, _textStartScale * 1.2f, 0.2f));
				seq.Append(DOTween.To(() => failTip2Item.Text.transform.localScale, x => failTip2Item.Text.transform.localScale = x, _textStartScale, 0.2f));
			}
		}

		// Final state whether played or completed early: staged list cleared, scale and text
		// restored, mask hidden, then the follow-up reveal.
		seq.OnComplete(() => {
			this._subGoldRewards.clear();
			targetTran.localScale = _textStartScale;
			failTip2Item.Text.setActive(true);
			failTip2Item.Image_other.setActive(false);
			var countText = TriPeaks.Framework.Utility.NumberUtil.SimplifyNumberLength(rewardItem.count, intersNum);
			failTip2Item.Text.setString(string.Format("x{0}", countText));
			HGameUI.windowMask.hide();
			cb?.Invoke();
		});
	}

	/// <summary>
	/// Losses only: logs the card pack held (or "0,0"), the daily pass count, streak, bet and play
	/// number.
	/// </summary>
	private void LogCardPack(bool isExit)
	{
		if (!_result)
		{
			var scene = HGameC.card.GetCardSceneBase();
			DIntData idNum = null;
			if (scene != null)
			{
				idNum = scene.GetCardPackItemIdNum();
			}
			var numStr = "0,0";
			if (idNum != null)
			{
				if (idNum.key > 0 && idNum.value > 0)
				{
					numStr = idNum.key + "," + idNum.value;
				}
			}
			// The exit variant of the event name is used when leaving through EndGameComplete.
			string funcName = "game_fail_have_cardpack";
			if (!isExit)
			{
				funcName = "prefail_have_cardpack";
			}
			PeltaLor.Analysis.EventTracker.Instance()
				.Add("cardpack_item", numStr)
				.Add("daily_pass_count", HGameC.playerSave.getStringNum(ConstData.TODAY_CUMULATIVE_LEVEL_SUC_TIMES))
				.Add("con_suc_count", HGameC.player.hrole.getHPartData().nowLastWinTimes)
				.Add("gold_add5_bet", CardConditionUtil.Instance.GoldAdd5Bet)
				.Add("is_level_bet1", HGameC.player.hrole.getHPartData().enterRate == 1 ? 1 : 0)
				.Add("play_number", HGameC.playerSave.getString(ConstData.MainLinePlayNumber))
				.LogEvent(funcName);
		}
	}

	private void LogKey(bool isExit)
	{
	}

	/// 脱离结束界面
	private void EscapeEnd()
	{
		// Created on first use and reused; finishing goes to EndGameComplete and going back goes
		// to OnClickButtonBack.
		if (escapeEndView == null)
		{
			escapeEndView = new EscapeEndGame(_model.escapeEndGame);
		}

		escapeEndView.Init(EndGameComplete, OnClickButtonBack);
	}

	/// <summary>
	/// Public hook for the merge-key animation. When the screen is hidden the callback runs at
	/// once; otherwise three animations chain and the box panel hides before the callback.
	/// </summary>
	public void ShowActivityBoxMergeKey(Action cb)
	{
		if (!this.isShow)
		{
			cb?.Invoke();
			return;
		}
		_model.activityBox.setActive(true);
		_model.Anchor_spineBox.setActive(false);
		_model.Anchor_spineMergeKey.setActive(true);
		_model.Effect_mergeKey.setActive(false);

		// Each Complete handler starts the next animation, so order depends on the previous one
		// finishing.
		_model.Spine_mergeKey.skeleton.AnimationState.SetAnimation(0, "idle_chuxian", false).Complete += (TrackEntry a) => {
			_model.Spine_mergeKey.skeleton.AnimationState.SetAnimation(0, "idle_yaoshi", false).Complete += (TrackEntry c) => {
				_model.Effect_mergeKey.setActive(true);
				_model.Spine_mergeKey.skeleton.AnimationState.SetAnimation(0, "idle_yanwu2", false).Complete += (TrackEntry _) => {
					_model.activityBox.setActive(false);

					cb?.Invoke();
				};
			};
		};
	}

	/// <summary>
	/// Same pattern with the config's idle and open animations.
	/// </summary>
	public void ShowActivityBoxOpenBox(GActivityBoxItemConfig config, Action cb)
	{
		if (!this.isShow)
		{
			cb?.Invoke();
			return;
		}
		_model.activityBox.setActive(true);
		_model.Anchor_spineBox.setActive(true);
		_model.Anchor_spineMergeKey.setActive(false);

		_model.Spine_box.skeleton.AnimationState.SetAnimation(0, config.idleAnimation, false).Complete += (TrackEntry a) => {
			_model.Spine_box.skeleton.AnimationState.SetAnimation(0, config.openAnimation, false).Complete += (TrackEntry _) => {
				_model.activityBox.setActive(false);
				cb?.Invoke();
			};
		};
	}

	#region 多核结束界面相关
	/// <summary>
	/// Multi-core show arguments: [0] win flag, [1] completion flag.
	/// </summary>
	private void ParseShowArgsMultiCore()
	{
		this._result = (bool)((object[])_showArgs)[0];
		this._showItemX = !this._result;
		_isCompleteOver = (bool)((object[])_showArgs)[1];
		InitMultiCoreUI();
		RefreshMultiCoreUI();
	}

	/// <summary>
	/// The star refresh is released at once, since multi-core has no separate star fly step before
	/// it.
	/// </summary>
	private void InitMultiCoreUI()
	{
		InitMultiCoreRewardItemList();
		hme.hrole.delayRefreshStar.setOver();
	}

	/// <summary>
	/// Like RefreshUI without the column switch, NPC animation or pig offer.
	/// </summary>
	private void RefreshMultiCoreUI()
	{
		if (this._result)
		{
			GMainC.audio.playSoundByID(62, true);
			GMainC.audio.playSoundByID(130, true);
		}
		else
		{
			GMainC.audio.playSoundByID(63, true);
		}
		this.RefreshState();
		this.RefreshTextTitle();
		this.RefreshRewardList();
		this.RefreshDoubleTag();
		this.EnterAnimation(() => {
		});
		this._infoListView?.OnEnter(false, this._result, this._model.transform);
	}

	/// <summary>
	/// Multi-core rewards: success coin on a win or failed coin on a loss as gold, win stars × rate
	/// as clover, treasure scores per joinable function, and level drops by open event or joinable
	/// activity.
	/// </summary>
	private void InitMultiCoreRewardItemList()
	{
		_rewardDataList = new SList<RewardItem>();
		_baseRewardDataList = new SList<RewardItem>();

		var enterRate = hme.multiCore.GetEnterRate(_multiCoreFunctionId);

		// No spare gold applies here; _totalMon equals the coin.
		_nowMoney = _result ? hme.multiCore.getLevelSuccessCoin(_multiCoreLevelConfig) : GetFailedGold();
		_totalMon = _nowMoney;
		addGold(_totalMon);

		var clover = _multiCoreLevelConfig.winStar * enterRate;
		addClover(clover);

		var functionIdList = HGameC.player.treasureHunt2.GetCurFunctionIds();
		for (var i = 0; i < functionIdList.Count; i++)
        {
			var functionId = functionIdList[i];
			if (hme.treasureHunt2.canJoin(functionId))
            {
				var itemNum = hme.treasureHunt2.getLevelTreasureScoreMulti(functionId, false);
				if (itemNum > 0)
                {
					this.addOneReward(GItemConfig.getG(GGlobal.itemIdTreasure).icon, itemNum);
				}
			}
		}

		GLevelDropItemConfig.getGDic().forEachValue((config) => {
			if (hme.funEventGroup.isEventOpen(config.id))
			{
				int collectCount = hme.collectExchange.getFunctionNum(config.id);
				if (collectCount > 0)
				{
					string icon = hme.collectExchange.getItemIcon(config.id);
					addOneRewardByFunctionId(config.id, icon, collectCount);
				}
			}
			else
			{
				int activityId = GActivityConfig.getIDByFunctionID(config.id);
				if (activityId != 0 && hme.hactivity.checkCanJoinActivityForHasJoin(activityId, false, false, _result))
				{
					int collectCount = hme.collectExchange.getFunctionNum(config.id);
					if (activityId == 536 && Singleton<GameBigTicketControl>.Instance.IsRewardMainLevelCollect())
					{
						collectCount += Singleton<GameBigTicketControl>.Instance.GameTicket.num;
					}
					if (collectCount > 0)
					{
						string icon = hme.collectExchange.getItemIcon(config.id);
						this.addOnRewardByActivityId(activityId, icon, collectCount);
					}
				}
			}
		});

		RefreshButtonFirstWinDoubleState();
	}
	#endregion

	#region 开局发牌后的动画处理
	/// <summary>
	/// Staged spare sequence; non-null only between BeforeBoardShowAnim and PlayGoldShowAnim, which
	/// CheckSpareEnd relies on.
	/// </summary>
	private StepTool _beforeBoardShowStep;

	private BeforeBoardShowStepType _beforeBoardShowStepType;

	/// <summary>
	/// Hand-card effect attached by PlayHandAnim; destroyed in onExit.
	/// </summary>
	private GameObject _endEff2Obj;

	private enum BeforeBoardShowStepType : int
	{
		None = 0,
		HandAnim = 1,
		SpareAnim = 2,
		GoldShow = 3,
		Done = 4,
	}

	/// <summary>
	/// Step 1 pulses the top hand card, step 2 converts spare cards, step 3 shows the panel. Step 2
	/// completes only through CheckSpareEnd once both the conversion and the hand disappearance are
	/// done.
	/// </summary>
	private void BeforeBoardShowAnim()
	{
		this._beforeBoardShowStepType = BeforeBoardShowStepType.None;

		_beforeBoardShowStep = new StepTool();
		_beforeBoardShowStep.addStep(1, PlayHandAnim);
		_beforeBoardShowStep.addNext(2, HandAddMoney);
		_beforeBoardShowStep.addNext(3, PlayGoldShowAnim);
		_beforeBoardShowStep.checkStep();
	}

	/// <summary>
	/// With a hand node: attach the effect, pulse 0.5 s then complete step 1 (starting the
	/// conversion). At 1.2 s the hand disappears, and after UI_DISAPPEAR_TIME the hand flag is set
	/// and checked.
	/// </summary>
	private void PlayHandAnim()
	{
		var node = HGameC.card.GetCardSceneBase().getTopHandNode();
		if (node != null)
		{
			_waitHandMoveEnd = false;
			var cache = LoadControl.getAsset(CardResource.PATH_JIESUAN_CARD_EFF_2);
			_endEff2Obj = cache;
			GGameUtils.setCusParent(cache.transform, node.transform);
			setTimeOut(()=>
            {
				HGameC.card.GetCardSceneBase().handDisappear();
				setTimeOut(()=>
				{
					_waitHandMoveEnd = true;
					CheckSpareEnd();
				}, (int)(CardResource.UI_DISAPPEAR_TIME * 1000)
				);
			}, 1200);

			var seq = DOTween.Sequence();
			seq.Append(node.transform.DOScale(1.1f, 0.2f));
			seq.Append(node.transform.DOScale(1f, 0.2f));
			seq.Append(node.transform.DOScale(1f, 0.1f));
			seq.OnComplete(() =>
			{
				_beforeBoardShowStep.completeStep(1);
			});
			return;
		}
		// No hand card means nothing to wait for.
		_waitHandMoveEnd = true;
		_beforeBoardShowStep.completeStep(1);
	}

	private bool _waitHandMoveEnd = false;

	/// <summary>
	/// Called from both the spare end and the hand timer, so step 2 completes whichever finishes
	/// last.
	/// </summary>
	private void CheckSpareEnd()
    {
		if (_isSpareEnd && _waitHandMoveEnd && _beforeBoardShowStep != null)
		{
			_beforeBoardShowStep.completeStep(2);
		}
	}

	/// <summary>
	/// Shows the panel, then discards the step tool so later CheckSpareEnd calls do nothing, and
	/// removes the floating gold text.
	/// </summary>
	private void PlayGoldShowAnim()
	{
		RefreshUI();
		_beforeBoardShowStep.clearStates();
		_beforeBoardShowStep = null;
		if (_goldTextObj != null)
		{
			GameObject.Destroy(_goldTextObj);
			_goldTextObj = null;
		}

		// The auto-play setting presses receive as soon as the panel is shown.
		if (BaseSetting.useAutoPlayMainLevel)
		{
			this.OnClickButtonReceive();
		}
	}
	#endregion

	/// <summary>
	/// Public check of the collect list by function id; base entries have functionID 0.
	/// </summary>
	public bool ContainReward(int function)
    {
		for (int i = 0; i < _rewardDataList.Count; i++)
        {
			if (_rewardDataList[i].functionID == function)
            {
				return true;
            }
        }
		return false;
    }
}
