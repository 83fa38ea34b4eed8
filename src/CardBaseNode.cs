/*
 * Runs one card's node in the card scene. It builds its child transforms from the object that
 * HGameC.card.getCardObj() returns, sends pointer clicks to the scene by the card's position
 * (desktop, hand, spare or slot), and plays DOTween and Spine animations for flips, moves between
 * areas and effects under the card. Move tweens are collected in _curTweenerList, and
 * stopAllTweener completes them before the next move starts. spareEndPos is a target that many
 * moves write and later tweens read. Covering cards are kept in _nodeData.upNodes, and edits to
 * that set flip the card and record undo state through HGameC.cardRestore. doInit must run before
 * the other methods, and dispose reverses it.
 */
using System;
using DG.Tweening;
using DG.Tweening.Plugins.Options;
using EngineCore;
using hotfix;
using HotfixCommon;
using ShineEngine;
using Spine;
using Spine.Unity;
using Tripeaks.Utils;
using TriPeaks;
using TriPeaks.Card;
using TriPeaks.Card.Node;
using TriPeaks.Card.Scene;
using TriPeaks.EnumDeclare;
using TriPeaks.Global;
using UnityEngine;
using UnityEngine.UI;
using AnimationState = Spine.AnimationState;
using AudioListener = UnityEngine.AudioListener;
using GameObject = UnityEngine.GameObject;
using Graphic = UnityEngine.UI.Graphic;
using Image = UnityEngine.UI.Image;
using RenderMode = UnityEngine.RenderMode;
using Random = System.Random;
using Sequence = DG.Tweening.Sequence;
using Text = UnityEngine.UI.Text;
using Tweener = DG.Tweening.Tweener;

/// <summary>
/// 卡牌基类
/// </summary>
public class CardBaseNode : BaseNode
{
	/// <summary>
	/// 是否允许点击
	/// </summary>
	public bool CanClick { get; set; } = true;

	/// <summary>
	/// 是否允许添加bubble 
	/// Bubble上限值为2，但有部分卡牌不允许添加
	/// </summary>
	public bool CanAddBubble { get; set; } = true;

	/// <summary>
	/// Holds -1 while no streak-to-spare move is running. MoveFromStreakToSpare stores the start
	/// time in milliseconds, and continueMoveFromStreakToSpare uses the elapsed time to size its
	/// catch-up tween.
	/// </summary>
	private long _spareMoveLastTime = -1;
	/// <summary>
	/// The shadow helper is started with _animTransform in doInit, receives a matching call from
	/// each move (spare/hand, desktop to hand, start and extra moves) and is disposed in dispose.
	/// </summary>
	private CardBaseNodeShadow _cardBaseNodeShadow = new CardBaseNodeShadow();
	/// <summary>
	/// Assigned in doInit by casting the NodeData passed in. Its upNodes, position, buffID and
	/// startAnimPath drive most branches below.
	/// </summary>
	protected CardNodeData _nodeData;
	/// <summary>
	/// removeCoveredCard sets this to false on the card that was just removed when the uncovered
	/// card is a PalindromeBall and is still face down.
	/// </summary>
	public bool canUndo = true;
	/// <summary>
	/// When false, showTooltip records the request but shows nothing. backTooltip sets it back to
	/// true and shows the tooltip again if one was requested in the meantime.
	/// </summary>
	public bool canShowHint = true;
	/// <summary>
	/// 这张卡牌的背图
	/// </summary>
	protected Transform _cardBackTransform;
	/// <summary>
	/// 卡牌场景上旋转的节点(适用于桌牌来回移动)
	/// </summary>
	public Transform _rotateTransform;
	/// <summary>
	/// 点击节点
	/// </summary>
	protected Transform _clickTransform;
	/// <summary>
	/// 动画节点
	/// </summary>
	protected Transform _animTransform;
	/// <summary>
	/// 动画节点-背面动画
	/// </summary>
	protected Transform _animBackTransform;
	/// <summary>
	/// 动画节点-翻转功能节点
	/// </summary>
	protected Transform _animRootTransform;
	/// <summary>
	///  动画节点-正面动画
	/// </summary>
	protected Transform _animFrontTransform;
	/// <summary> 
	/// 遮挡黑色蒙版
	/// </summary>
	protected Transform _blackMaskTransform;
	/// <summary>
	/// 正面骨骼动画
	/// </summary>
	protected SkeletonGraphic _frontSkele;
	/// <summary>
	/// 背面骨骼动画
	/// </summary>
	protected SkeletonGraphic _backSkele;
	/// <summary>
	/// 卡面动画的Animator
	/// </summary>
	private Animator _animAnimator;
	/// <summary>
	/// 卡牌背面图片加载器
	/// </summary>
	protected ImageLoader _cardBackImageLoader;
	/// <summary>
	/// 卡牌方法家
	/// </summary>
	private Action _inMedAction, _completeAction;
	/// <summary>
	/// 是否正面
	/// </summary>
	protected bool _isFront;

	/// <summary>
	/// Set the first time the front is shown, by turnBackToFrontPrepare or turnSpareToHand, so that
	/// doInitCardFront runs only once for this node.
	/// </summary>
	protected bool _initFront = false; //是否已经初始化正面
	/// <summary>
	/// Every tween started by a move is added here, so stopAllTweener can complete all of them.
	/// doInit creates the list, so any method that adds to it needs doInit to have run first.
	/// </summary>
	protected SList<Tweener> _curTweenerList;
	/// <summary>
	/// Set while stopAllTweener completes tweens and while restoreToHand runs. When a completed
	/// tween calls back into turnSpareToHandMedian, this flag makes it jump straight to the
	/// finished state instead of starting the second stage.
	/// </summary>
	private bool _forceStopTweener = false;
	protected Transform _toolTipTrans;
	/// <summary>
	/// The listener handle returned by addListener for mouse cards. It stays -1 for other cards,
	/// and dispose passes it to removeListener in both cases.
	/// </summary>
	private int mouseIndex = -1;
	/// <summary>
	/// Each use is null-checked. A non-null value blocks deep and wild elimination, and dispose
	/// disposes it.
	/// </summary>
	protected CardPropData _cardPropData;

	/// <summary>
	/// Backing field of spareEndPos. The extra-move completion in moveCloseToMain writes it
	/// directly.
	/// </summary>
	private Vector3 _spareEndPos;
	/// <summary>
	/// 桌牌到手牌路径
	/// </summary>
	private Vector3[] deskToHandArray;
	/// <summary>
	///   手牌到桌牌路径
	/// </summary>
	private Vector3[] handToDeskArray;
	public bool IsJustBeEliminate
	{
		set { _isJustBeEliminate = value; }
		get { return _isJustBeEliminate; }
	}

	private bool _isJustBeEliminate;

	/// 备牌堆起始动画移动缩放
	private bool _streakToSpareMoving = false;
	/// 手牌到备牌
	private bool _handToSpareMoving = false;
	/// 备牌堆中的新卡牌
	private bool _addSpareMoving = false;
	/// 手牌到槽牌
	private bool _handToSlotMoving = false;
	/// <summary>
	/// 上一张牌正在执行奖励动画
	/// </summary>
	private bool _preCardRewarding = false;

	/// <summary>
	/// True from turnHandToSpare until turnHandToSpareFinished, and cleared again by the start-path
	/// completion. Clicks, moveCloseToMain and moveFarAwayFromMain do nothing while it is set.
	/// </summary>
	public bool HandToSpareMoving {
		get { return _handToSpareMoving; }
	}

	/// <summary>
	/// Write-only from outside. While it is true, moveFarAwayFromMain still updates spareEndPos but
	/// starts no tween.
	/// </summary>
	public bool PreCardRewarding
	{
		set { _preCardRewarding = value; }
	}

	/// <summary>
	/// 显示为hint提示
	/// </summary>
	private bool showHint = false;
	/// <summary>
	/// 正在进行桌牌、手牌的来回动画
	/// </summary>
	public bool isMoving { get; set; } = false;
	/// <summary>
	/// 桌面牌最终位置.
	/// 撤销等操作的时候 最好不要直接新建 NodeData，而是使用真实的node的NodeData,比如recordData，CardScene.dealData()
	/// </summary>
	private Vector3 deskFinalPos;
	/// <summary>
	/// 点击动画
	/// </summary>
	private AlphaImage _clickImage;

	/// <summary>
	/// The face this card should end on. turnBackToFrontFinished hides the back when it is true,
	/// and turnFrontToBackFinished sets front visibility from it.
	/// </summary>
	private bool showFront = false;
	/// <summary>
	/// True from turnBackToFrontPrepare until turnBackToFrontFinished. Both click entry points
	/// return early while a flip to the front is in progress.
	/// </summary>
	private bool isTurnBackToFront = false;
	public bool FirstAddBuff => firstAddBuff;
	/// <summary>
	/// Computed in turnBackToFrontPrepare. It means the card's buff still has to be applied once
	/// the front is visible. The buff is applied either in the flip's OnComplete or by
	/// restoreCheckBuff, which then clears the flag.
	/// </summary>
	protected bool firstAddBuff;
	/// <summary>
	/// Euler angles of the card's rest rotation on the desktop. Moves use z below 180 or at least
	/// 180 to choose spin targets, and restoreToHand resets it to zero.
	/// </summary>
	protected Vector3 _localRotation;
	private bool _muteSound;

	public bool MuteSound
	{
		get { return _muteSound; }
		set { _muteSound = value; }
	}

	/// <summary>
	/// 傻猫（有土拨鼠）
	/// </summary>
	GameObject catObj;
	/// <summary>
	/// 是否生成火焰球
	/// </summary>
	public bool FireBall=false;
	/// <summary>
	/// On a card whose nodeType is not Mirror, this makes turnBackToFront flip with zero duration.
	/// It also makes LoadMirrorCardBgRoot attach a background.
	/// </summary>
	public bool IsMirror = false;
	private GameObject _mirrorCardBgRoot;
	private GameObject _jellyTuoweiObj;
	/// <summary>
	/// Scale applied to _animTransform while the mirror background is shown. With 0.9, a card 200
	/// wide draws 180 wide.
	/// </summary>
	protected float _mirrorScale = 0.9f;
	/// <summary>
	/// Non-null while an extra-move sequence plays. moveCloseToMain chains its move onto this
	/// sequence's completion instead of stopping tweens, and ClearExtraAnim resets it to null.
	/// </summary>
	private Sequence _extraMoveSeq;

	/// <summary>
	/// Created by moveDesktopToHandStart only for the last desktop card in a level whose useType is
	/// 1. dispose destroys it.
	/// </summary>
	private GameObject _endEff1Obj;

	public int UpLevel = 0;

	private DG.Tweening.Core.TweenerCore<Vector3, DG.Tweening.Plugins.Core.PathCore.Path, PathOptions> tweenerCore;
	/// <summary>
	/// Mouse step count as configured, replaced when event 510 carries this card's id.
	/// </summary>
	private int _mouseInitStep;
	/// <summary>
	/// Remaining steps before the mouse runs. doOnStep counts it down, doOnStepBack counts it up,
	/// and refreshMouse shows it and starts the run-away when it reaches 0.
	/// </summary>
	private int _mouseLastStep;
	private Text _mouseText;
	/// <summary>
	/// Set by openSeeUnder and cleared by closeSeeUnder. While it is set, refreshCardBack and
	/// refreshCardFront force the back or front visible.
	/// </summary>
	protected bool _needSeeUnder;

	#region ---------------------------------doinit----------------------------------
	#region 初始化

	public override void doInit(NodeData nodeData)
	{
		// Runs before anything else because instanceID and the scene references read below come
		// from the base node.
		base.doInit(nodeData);
		MuteSound = false;
		// A NodeData that is not a CardNodeData throws InvalidCastException here.
		_nodeData = (CardNodeData) nodeData;
		this._rooTransform = HGameC.card.getCardObj().GetComponent<RectTransform>();
		// Names the root after the instance id, so instance 42 appears as "42" in the hierarchy.
		this._rooTransform.name = instanceID.ToString();
		// Only positive indexes are applied. An index of 0 leaves the object where the parent
		// placed it.
		if (_nodeData.siblingIndex > 0)
		{
			this._rooTransform.SetSiblingIndex(_nodeData.siblingIndex);
		}

		// Each doInit adds a new PointerBehaviour, and dispose destroys it, so each init must be
		// paired with a dispose.
		this._rooTransform.gameObject.AddComponent<PointerBehaviour>().onClick = onPointerClick;
		// Child names form a fixed path: rotate, then clickImg, then anim with Root, back, front
		// and effect. A missing name returns null and the following calls throw.
		_rotateTransform = _rooTransform.Find("rotate");
		_clickTransform = _rotateTransform.Find("clickImg");
		_animTransform = _clickTransform.Find("anim");
		_clickImage = _clickTransform.GetComponent<AlphaImage>();
		_animRootTransform = _animTransform.Find("Root");
		_animBackTransform = _animTransform.Find("back");
		_animFrontTransform = _animTransform.Find("front");
		_buffTransform = _animTransform.Find("effect");
		_animAnimator = _clickTransform.GetComponent<Animator>();
		_blackMaskTransform = _animRootTransform.Find("blackMask");
		// All optional animation layers start hidden. turnBackToFrontFinished turns them on again
		// for mouse cards.
		_animBackTransform.gameObject.SetActive(false);
		_animFrontTransform.gameObject.SetActive(false);
		_backSkele = _animBackTransform.Find("skeleton").GetComponent<SkeletonGraphic>();
		_backSkele.gameObject.SetActive(false);
		_frontSkele = _animFrontTransform.Find("skeleton").GetComponent<SkeletonGraphic>();
		_frontSkele.gameObject.SetActive(false);
		var _frontSkele2 = _animFrontTransform.Find("skeleton2");
		_frontSkele2.gameObject.SetActive(false);
		_animFrontTransform.Find("mouseTxt").gameObject.SetActive(false);
		var _headLoader = _animFrontTransform.Find("imageLoader");
		_headLoader.gameObject.SetActive(false);
		var _headLoader2 = _animFrontTransform.Find("imageLoader2");
		_headLoader2.gameObject.SetActive(false);

		// Must come after _animTransform is resolved, because the shadow attaches to it.
		_cardBaseNodeShadow.doInit(this, _animTransform);

		// Subclasses that return false from needCardBack get no back object. _cardBackTransform
		// and _cardBackImageLoader then stay null, and every back-related method skips its work.
		if (needCardBack)
		{
			_cardBackTransform = LoadControl.getAsset(CardResource.BACK_NODE_PREFABS_PATH_S).transform;
			_cardBackTransform.SetParent(_animRootTransform);
			_cardBackTransform.localPosition = Vector3.zero;
			_cardBackTransform.localRotation = Quaternion.identity;
			// The back is mirrored on X because _animTransform is turned 180 degrees around Y
			// below. The two reversals cancel, so the back image reads the right way round.
			_cardBackTransform.localScale = new Vector3(-1, 1, 1);

			_cardBackImageLoader = _cardBackTransform.GetComponent<ImageLoader>();
		}
		// Starts face down. Flip tweens rotate _animTransform to 0 degrees on Y to show the front
		// and to 180 to show the back.
		_animTransform.localRotation = Quaternion.Euler(0, 180, 0);
		// With cardFlyType 0, desktop cards (position 0) in scene type 1 that are not activity
		// balloons tilt over 0.1 s to 70 degrees on X and to +90 degrees on Z right of the hand
		// center or -90 left of it. Every other case copies the stored rotation directly.
		if (_scene.getGMapLevelConfig().cardFlyType == 0)
		{
			if (_scene.getGMapLevelConfig().cardSceneType == 1 && (int)nodeData.position == 0 && !_nodeData.IsActivityBalloon)
			{
				_rotateTransform.DOLocalRotate(new UnityEngine.Vector3(70, 0.0f, nodeData.localPosition.x > CardResource.HAND_CARD_CENTER_VECTOR3.x ? 90 : -90), 0.1f);
			}
			else
			{
				_rotateTransform.localRotation = _nodeData.localRotation;
			}
		}
		else
		{
			_rotateTransform.localRotation = _nodeData.localRotation;
		}

		// Cached for the rotation targets in later moves. restoreToHand is the only method that
		// resets it.
		_localRotation = nodeData.localRotation.eulerAngles;
		_curTweenerList = new SList<Tweener>();
		_inited = true;
		// The front is hidden and the back shown before any flip, so turnBackToFront always starts
		// face down.
		setFrontActive(false);
		setBackActive(true);
		deskFinalPos = nodeData.localPosition;

		// The spare target is the last point of the start path. For a 3-point path that is element
		// 2. A null or empty path falls back to the current position.
		if (_nodeData.startAnimPath.PositionArray == null)
		{
			spareEndPos = transform.localPosition;
		}
		else
		{
			int length = _nodeData.startAnimPath.PositionArray.Length;
			if (length > 0)
			{
				spareEndPos = _nodeData.startAnimPath.PositionArray[length - 1];
			}
			else
			{
				spareEndPos = transform.localPosition;
			}
		}

		if (_nodeData.position == CardNodePosition.Spare)
		{
			// Spare cards get a click area wider by twice SUB_CARD_SPACE_F, so gaps between fanned
			// cards still register. dispose restores the standard size.
			_clickTransform.GetComponent<RectTransform>().sizeDelta = CardResource.NODE_RECT_SIZE_VECTOR2 + new Vector2(2 * CardResource.SUB_CARD_SPACE_F, 0);
		}

		// 老鼠弹框
		if (_nodeData.underCardType == NodeUnderCardType.Mouse)
		{
			_mouseText = _animFrontTransform.Find("mouseTxt").GetComponent<Text>();
			_mouseInitStep = _scene.getGMapLevelConfig().mouseInitStep;
			_mouseLastStep = _mouseInitStep;
			// The returned index is kept for removeListener in dispose. It stays -1 for non-mouse
			// cards. Only events whose key matches this card update _mouseInitStep, the running
			// count _mouseLastStep and its display.
			mouseIndex = HGameC.player.addListener(510, (obj) =>
			{
				// The payload must be a DIntData whose key equals this card's instance id.
				// Anything else is ignored.
				var param = obj as DIntData;
				if (param == null) return;
				if (nodeData.instanceID != param.key) return;
				_mouseInitStep = param.value;
				_mouseLastStep = param.value;
				if (_mouseText != null) _mouseText.text = "" + param.value;
			});
		}
	}

	/// <summary>
	/// 测试环境初始化
	/// </summary>
	/// <param name="InNodeData"></param>
	public virtual void initTester(CardNodeData InNodeData)
	{
		// Test setup runs only the base init and the mouse counter. No transforms are looked up,
		// so the transform-based methods need doInit instead.
		base.doInit(InNodeData);
		_nodeData = InNodeData;
		_inited = true;
		if ((int)_nodeData.underCardType == (int)NodeUnderCardType.Mouse)
		{
			_mouseInitStep = _cardTestCase.Config.mouseInitStep;
			_mouseLastStep = _mouseInitStep;
		}
	}

	/// <summary>
	/// 设置结束位置，为了Link
	/// </summary>
	/// <param name="fromNode"></param>
	public void setFinalPos(CardBaseNode fromNode)
	{
		// Snaps to the other card's deskFinalPos, which was last set by doInit or
		// changeDeskToHandAim.
		this.transform.localPosition = fromNode.deskFinalPos;
	}


	#endregion
	#endregion

	#region  setActive
	/// <summary>
	/// 设置正面显示隐藏
	/// </summary>
	/// <param name="active"></param>
	protected virtual void setFrontActive(bool active)
	{
	}

	/// <summary>
	/// 播放阿拉丁+-,变色问号特效
	/// </summary>
	/// <param name="numText"></param>
	/// <param name="path"></param>
	public void PlayMoveTip(string numText, string path = "")
	{
		// Creates a new tip each call, places it under topTrans at the card's position plus
		// desktopYOffset, and destroys it at the end of the second tween. An empty path keeps
		// whatever image the loader already has.
		var tip = LoadControl.getAsset(CardResource.CARD_TASK_TIP_PATH_S);
		var trans = tip.transform.Find("move");
		var loader = trans.Find("moveTipLoader").GetComponent<ImageLoader>();
		var group = trans.GetComponent<CanvasGroup>();
		var text = trans.Find("moveTipTxt").GetComponent<UnityEngine.UI.Text>();
		if (!string.IsNullOrEmpty(path))
			loader.load(path);
		text.text = numText;
		GGameUtils.setCusParent(tip.transform, _scene.topTrans);
		tip.transform.localPosition = transform.localPosition + new Vector3(0, _scene.desktopYOffset);
		var sequence = DOTween.Sequence();
		// The squash steps are 0.8x1.5, then 1.2x0.8, then 1, each over 0.2 s. They run alongside
		// a 0.6 s rise of 100, after which the tip fades over 1 s while rising to 151.
		sequence.Append(trans.DOScale(new Vector3(0.8f, 1.5f, 1), 0.2f));
		sequence.Append(trans.DOScale(new Vector3(1.2f, 0.8f, 1), 0.2f));
		sequence.Append(trans.DOScale(Vector3.one, 0.2f));
		var tweener = trans.DOLocalMove(new Vector3(0, 100), 0.6f);
		tweener.onComplete = () =>
		{
			group.DOFade(0, 1);
			var tweener2 = trans.DOLocalMove(new Vector3(0, 151), 1);
			tweener2.onComplete = () => { GameObject.Destroy(tip); };
		};
	}

	/// <summary>
	/// 设置背面显示隐藏
	/// </summary>
	/// <param name="active"></param>
	public void setBackActive(bool active)
	{
		// Acts only when the visibility really changes. This means the question-mark effect plays
		// only when a visible back is hidden on a random card, not on repeated calls.
		if (null != _cardBackTransform &&
		 	(
		 		(active == true && _cardBackTransform.gameObject.activeSelf == false) ||
		 		(active == false && _cardBackTransform.gameObject.activeSelf == true))
		   )
		{
			_cardBackTransform.gameObject.SetActive(active);

			// 卡牌翻盖变背面且随机产生
			if(!active && _nodeData.isRandomCard ){
					// The effect is parented to cardShowRoot at the card's position and destroys
					// itself when its chest_02 animation completes.
					var wenhao = LoadControl.getAsset(CardResource.PROP_WENHAO_PATH_S);

					GGameUtils.setCusParent(wenhao.transform, _scene.cardShowRoot);
					wenhao.transform.localPosition = transform.localPosition + new Vector3(0, _scene.desktopYOffset);
					wenhao.transform.Find("Anim").GetComponent<SkeletonAnimation>().state.SetAnimation(0, "chest_02", false).Complete += (entry) =>
					{
						GameObject.Destroy(wenhao);
					};
			}
		}
	}
	#endregion

	/// <summary>
	/// Read once in doInit. Overriding it to false removes the back for the node's whole life.
	/// </summary>
	protected virtual bool needCardBack{get{return true;}}


	/// <summary>
	/// 获取卡牌的当前旋转
	/// </summary>
	/// <returns></returns>
	public Vector3 getCardRotation()
	{
		return _rotateTransform.localRotation.eulerAngles;
	}

	/// <summary>
	/// 设置备牌起点位置（动画起始位置）
	/// </summary>
	public void setSpareStartAnimPos()
	{
		// Needs startAnimPath and its PositionArray to be non-null. It also sets _addSpareMoving,
		// which makes moveCloseToMain only store its target until playStartAnim clears the flag.
		if (_nodeData.startAnimPath.PositionArray.Length != 0)
			this.transform.localPosition = _nodeData.startAnimPath.PositionArray[0];

		_addSpareMoving = true;
	}

	/// <summary>
	/// 释放内存
	/// </summary>
	public override void dispose()
	{
		base.dispose();
		// Tweens are completed, not killed, so their completion callbacks such as
		// turnSpareToHandFinished run now, before the rest of the teardown.
		stopAllTweener();
		if (_cardPropData != null)
		{
			_cardPropData.dispose();
		}

		if (null != _cardBackTransform)
		{
			GameObject.Destroy(_cardBackTransform.gameObject);
		}

		if (null != _blackMaskTransform)
		{
			_blackMaskTransform.localPosition = Vector3.zero;
		}

		setBlackMaskActive(false);

		_cardBaseNodeShadow.dispose();

		// Undoes the wider spare click area set in doInit.
		_clickTransform.GetComponent<RectTransform>().sizeDelta = CardResource.NODE_RECT_SIZE_VECTOR2;

		// 取消拖拽
		var pointerBehaviour = _rooTransform.gameObject.GetComponent<PointerBehaviour>();
		if (pointerBehaviour != null)
		{
			GameObject.Destroy(pointerBehaviour);
		}

		// Removes the sorting Canvas added by moveDesktopToBlackHole or moveFromDeskToLocker, if
		// one is still present.
		Canvas canvas = transform.gameObject.GetComponent<Canvas>();
		if (canvas != null)
		{
			GameObject.Destroy(canvas);
		}

		// 销毁泥球
		if (_jellyTuoweiObj != null)
		{
			GameObject.Destroy(_jellyTuoweiObj);
		}

		if (_animAnimator != null)
		{
			// Leaves the animator heading back to its idle state.
			_animAnimator.SetTrigger(CardResource.NODE_ANIM_TRIGGER_NAME_STRINGS[(int)NodeAnimTrigger.toIdle]);
		}

		// Puts the mouse animation layers back under _animTransform and removes any CanvasGroups
		// left by the fade.
		disposeAnimState();
		_mouseText = null;
		_inited = false;
		// Called even when mouseIndex is still -1 for cards that never registered.
		HGameC.player.removeListener(510, mouseIndex);
		// Saves restore data after teardown, with _inited already false.
		recordRestoreInfo(true);
		if(_endEff1Obj != null)
			GameObject.Destroy(_endEff1Obj);
	}


	#region undo

	/// <summary>
	/// Writes the playback record first and then the restore record. turnFrontToBack calls this
	/// before it starts rotating.
	/// </summary>
	public virtual void recordInfo()
	{
		recordPlaybackInfo();
		recordRestoreInfo();
	}

	public virtual void recordPlaybackInfo()
	{
		HGameC.cardRecord.UpdateCardNode(this);
	}
	
	
	/// <summary>
	/// With save true the node is written through UpdateCardNode, which recordInfo and dispose use.
	/// With save false RefreshCardNode is used, which the cover edits in removeCoveredCard and
	/// backCoveredCard use.
	/// </summary>
	public virtual void recordRestoreInfo(bool save=true,bool isEliminate=false)
	{
		if (save)
		{
			HGameC.cardRestore.UpdateCardNode(this,isEliminate);
		}
		else
		{
			HGameC.cardRestore.RefreshCardNode(this,isEliminate);
		}
	}

	#endregion

	/// <summary>
	/// 设置遮挡黑色面激活
	/// </summary>
	/// <param name="isActive"></param>
	public void setBlackMaskActive(bool isActive)
	{
		if (null != _blackMaskTransform)
		{
			_blackMaskTransform.gameObject.SetActive(isActive);
		}
	}

	/// <summary>
	/// 设置开头位置
	/// </summary>
	public void setFlyStarPos()
	{
		// Null-safe for the node data and the path, but a null PositionArray still throws.
		if (_nodeData?.startAnimPath != null && _nodeData.startAnimPath.PositionArray.Length != 0)
			this.transform.localPosition = _nodeData.startAnimPath.PositionArray[0];
	}


	public void onStep()
	{
		// Only an uncovered card advances its step counter.
		if (this._nodeData.upNodes.Count == 0)
			this.doOnStep();
	}

	protected virtual void doOnStep()
	{
		// Counts down through refreshMouse, which stores the new value before the check below.
		// Going from 4 to 3 switches both skeletons to their idle2 pair, and reaching 0 makes the
		// mouse run.
		if (NodeUnderCardType.Mouse == this._nodeData.underCardType && this._mouseLastStep > 0)
		{
			refreshMouse(_mouseLastStep - 1);
			if (_mouseLastStep == 3)
			{
				playAnimation("idle2_b", "idle2_a");
			}
		}
	}

	public virtual void doOnStepTester(int visibleIndex)
	{
		if (NodeUnderCardType.Mouse == this._nodeData.underCardType && this._mouseLastStep > 0)
		{
			// The test path decrements directly. At 0 it adds a spare card when none are left and
			// removes one otherwise.
			_mouseLastStep--;
			if (_mouseLastStep == 0)
			{
				if (_cardTestCase.getSpareCardCount() == 0)
				{
					_cardTestCase.mouseAddSpare();
				}
				else
				{
					_cardTestCase.mouseRemoveSpare();
				}
			}
		}
	}


	public void onStepBack()
	{
		if (this._nodeData.upNodes.Count == 0)
			doOnStepBack();
	}

	protected virtual void doOnStepBack()
	{
		// Mirrors doOnStep. Going from 3 back to 4 restores the idle pair, and a counter already
		// at 0 is not raised.
		if (NodeUnderCardType.Mouse == this._nodeData.underCardType && this._mouseLastStep > 0)
		{
			refreshMouse(_mouseLastStep + 1);
			if (_mouseLastStep == 4)
			{
				playAnimation("idle_b", "idle_a");
			}
		}
	}

	#region 点击
	public void doPointerClick()
	{
		// 如果正在翻转动画中，不触发点击事件
		if(isTurnBackToFront) return;
		// 点击事件触发不可点击
		if(!CanClick) return;
		
		// Any face-up card is recorded as the touched card before the scene checks, so even a
		// rejected click updates TouchCard.
		if (isFront())
		{
			_scene.TouchCard = this;
		}

		#region already locked or eliminating 
		// Gates run in order: scene lock, spare moves, buff lock, then covering cards. Only a
		// click that passes all of them reaches operateClick and the dispatch by position.
		if (!_scene.canCardClick())
		{
			return;
		}

		if (_handToSpareMoving || _streakToSpareMoving)
		{
			return;
		}

		if (beBuffLocked())
		{
			buffLockPerform();
			return;
		}

		if (!isTop())
		{
			// The guide fires once for each locked locker directly above the card, so two locked
			// lockers trigger it twice.
			_nodeData.upNodes.forEach((upInstanceID) =>
			{
				CardLockerNode node = _scene.getCardNode(upInstanceID) as CardLockerNode;
				if (node != null && node.isLocked())
				{
					_scene.CardSceneGuide.clickNotMatchGuide(2, 6);
				}
			});
			return;
		}

		// 进入->点击事件
		_scene.operateClick();
		#endregion
		// Hand clicks reach an empty handler, so a hand card does nothing after the gates.
		switch (_nodeData.position)
		{
			case CardNodePosition.Destop:
				onPointerDesktopClick();
				break;
			case CardNodePosition.Hand:
				onPointerHandClick();
				break;
			case CardNodePosition.Spare:
				onPointerSpareClick();
				break;
			case CardNodePosition.Slot:
				onPointerSlotClick();
				break;
		}
	}

	/// <summary>
	/// The click is recorded with this card's id only after the same two guards pass.
	/// doPointerClick then checks them again and runs the rest.
	/// </summary>
	public void onPointerClick()
	{
		// 如果正在翻转动画中，不触发点击事件
		if(isTurnBackToFront) return;
		// 点击事件触发不可点击
		if(!CanClick) return;
		
		HGameC.cardRecord.RecordCommand(CardRecordCommandType.CardClick, new int[] { instanceID });
		doPointerClick();
	}

	private void onPointerDesktopClick()
	{
		// A Mirror card copies the top hand card instead of being eliminated.
		if (nodeData.type == NodeType.Mirror) // 镜像牌拷贝顶层牌
		{
			_scene.MirrorCardCopyTopHandCard(instanceID);
		}
		else
		{
			_scene.eliminateDesktopCard(instanceID);
		}
	}

	private void onPointerHandClick()
	{
	}

	private void onPointerSpareClick()
	{
		_scene.eliminateSpareCard(instanceID);
	}

	private void onPointerSlotClick()
	{
		// Ignored for the period started by turnHandToSlot.
		if (_handToSlotMoving)
		{
			return;
		}

		_scene.eliminateSlotCard();
	}

	#endregion
	public CardNodeData nodeData => _nodeData;

	/// <summary>
	/// 转换成KuangBaseNode：显示模式
	/// </summary>
	public virtual void switchShow()
	{
	}

	/// <summary>
	/// 转换成KuangBaseNode：隐藏模式
	/// </summary>
	public virtual void switchHide()
	{
	}
	/// <summary>
	/// 是否正面
	/// </summary>
	/// <returns>如果是正面则返回true，否则返回false。</returns>
	public bool isFront()
	{
		return _isFront;
	}
	/// <summary>
	/// 是否初始化正面
	/// </summary>
	/// <returns></returns>
	public bool initFront()
	{
		return _initFront;
	}


	protected virtual void buffLockPerform()
	{
		// An arrow plus/minus card on top of the hand gets its own dialog. Any other top card
		// shows the generic not-match guide for this card.
		var topNode = _scene.getTopHandNode();
		switch (topNode)
		{
			case CardArrowPlusMinusNode plusMinusNode:
				_scene.CardSceneGuide.triggerDialog(ConstData.ARROW_CARD_PROMPT);
				break;
			default:
				_scene.CardSceneGuide.clickNotMatchGuide(this, null, true);
				break;
		}
	}

	/// <summary>
	/// 获取桌牌所有下面节点的LOCK状态
	/// </summary>
	/// <returns></returns>
	public bool isUpLocker()
	{
		// Searches all covering cards at every depth and returns false as soon as any one is a
		// Locker. A card with no covers returns true. For example, if A is covered by B and B is
		// covered by a Locker, B returns false, so A returns false.
		bool upLocker = true;
		this._nodeData.upNodes.forEach((InInstanceID) =>
		{
			if (upLocker)
			{
				CardBaseNode node = this._scene.getCardNode((int)InInstanceID);
				if (node.nodeType == TriPeaks.EnumDeclare.NodeType.Locker)
				{
					upLocker = false;
					return;
				}

				upLocker = node.isUpLocker();
			}
		});
		return upLocker;
	}
	
	
	public void FindUpNodeAndRefresh()
	{
		// Climbs the cover graph to every uncovered card above this one and moves each to the last
		// sibling so it draws on top. A card reachable by two routes is moved twice, which leaves
		// it in the same place.
		if (this._nodeData.upNodes.Count == 0)
		{
			this.transform.SetAsLastSibling();
		}
		else
		{
			this._nodeData.upNodes.forEach((tempInstanceId)=>
			{
				_scene.getCardNode(tempInstanceId).FindUpNodeAndRefresh();
			});
		}
	}
	
	
	/// <summary>
	/// 获取桌面牌是否上方有指定牌
	/// </summary>
	/// <returns></returns>
	public bool isUpByNodeType(NodeType[] nodeTypes)
	{
		// True if any covering card, at any depth, has one of the given types. Once a match is
		// found, the remaining covers are skipped.
		bool upLocker = false;
		this._nodeData.upNodes.forEach((InInstanceID) =>
		{
			if (!upLocker)
			{
				CardBaseNode node = this._scene.getCardNode((int)InInstanceID);
				bool isResule = false;
				for (int i = 0; i < nodeTypes.Length; i++)
				{
					if (node.nodeType == nodeTypes[i])
					{
						isResule = true;
						break;
					}
				}

				if (isResule)
				{
					upLocker = true;
					return;
				}

				upLocker = node.isUpByNodeType(nodeTypes);
			}
		});
		return upLocker;
	}


	/// <summary>
	/// 内部测试用：获取桌牌所有下面节点的LOCK状态
	/// </summary>
	/// <returns></returns>
	public bool isUpLockerTester()
	{
		// Applies the same Locker test to the test case's nodes. Here every up node is visited,
		// and each visit assigns upLocker.
		bool upLocker = true;
		this._nodeData.upNodes.forEach((InInstanceID) =>
		{
			CardBaseNode node = this._cardTestCase.getCardNode((int)InInstanceID);
			if (node.nodeType == TriPeaks.EnumDeclare.NodeType.Locker)
			{
				upLocker = false;
				return;
			}

			upLocker = node.isUpLockerTester();
		});
		return upLocker;
	}

	/// <summary>
	/// 获得是不是顶层牌(加上CatchCard的判定)
	/// </summary>
	/// <returns></returns>
	public bool isTop()
	{
		// Besides having no covering card, the card must not have active buff status 3. isTopOnly
		// drops that second check.
		return _nodeData.upNodes.Count == 0 && !hasActivationBuffStatus(3);
	}

	/// <summary>
	/// 获得是不是顶层牌(只判定上面是否有卡牌)
	/// </summary>
	/// <returns></returns>
	public bool isTopOnly()
	{
		return _nodeData.upNodes.Count == 0;
	}

	/// <summary>
	/// 检测桌面最大层等级
	/// </summary>
	/// <param name="level"></param>
	/// <returns></returns>
	public int CheckUpLevel(int level = 0)
	{
		// Returns how many layers of cards lie above this one along the deepest chain. For
		// example, with A under B and B under C, A passes 1 to B, B passes 2 to C, C has no covers
		// and returns 2, so A gets 2. Ids of 0 in the set are skipped.
		IntSet upNodes = _nodeData.upNodes;
		if (upNodes.Count == 0)
		{
			return level;
		}
		int temp = 0;
		level++;
		int result = level;
		for (int i = 0; i < upNodes.getKeys().Length; i++)
		{
			var instanceID = upNodes.getKeys()[i];
			if (instanceID == 0)
			{
				continue;
			}

			temp = _scene.getCardNode(instanceID).CheckUpLevel(level);
			if (temp > result)
			{
				result = temp;
			}
		}

		return result;
	}

	/// <summary>
	/// 根据地址显示对应的卡背图
	/// </summary>
	/// <param name="path"></param>
	public void showCardBack(string path)
	{
		// Without a back object nothing happens. Otherwise the back is shown again only while the
		// card is face down, then the image is reloaded.
		if (null != _cardBackTransform)
		{
			if (!_isFront)
			{
				setBackActive(true);
			}
			refreshCardBack(path);
		}
	}

	/// <summary>
	/// 设置卡背图片
	/// </summary>
	public void refreshCardBack(string path)
	{
		this.doRefreshCardBack(path);
		
		// The random marker is switched on when the card is random, and nothing here switches it
		// off.
		if(null != this._cardBackImageLoader && _nodeData.isRandomCard)
		{
			var random = _cardBackTransform.Find("random").gameObject;
			random.SetActive(true);
		}
		
		// In see-under mode the back stays visible even after the new image loads.
		if (_needSeeUnder)
		{
			setBackActive(true);
		}
	}

	protected virtual void doRefreshCardBack(string path)
	{
		if (null != this._cardBackImageLoader)
		{
			// Auto native size is set before load so the loaded sprite keeps its own size.
			this._cardBackImageLoader.setAutoNativeSize(true);
			this._cardBackImageLoader.load(path);
		}
	}
	/// <summary>
	/// 设置卡面动画
	/// </summary>
	/// <param name="roleSkinFront">卡面皮肤配置</param>
	public void refreshCardFront(GRoleSkinConfig roleSkinFront)
	{
		doRefreshCardFront(roleSkinFront);
		
		if (_needSeeUnder)
		{
			setFrontActive(true);
		}
	}

	protected virtual void doRefreshCardFront(GRoleSkinConfig roleSkinFront)
	{
	}

	protected void stopAllTweener()
	{
		// Sequences are completed first, so a running desktop-to-hand sequence jumps to its end
		// and calls moveDesktopToHandEnd.
		clearSequence();
		if (_curTweenerList.length() == 0)
		{
			return;
		}

		// The loop reads length() on every pass, so tweens that completion callbacks append are
		// also visited before the list is cleared.
		_forceStopTweener = true;
		for (int i = 0; i < _curTweenerList.length(); i++)
		{
			if (null != _curTweenerList[i] &&
				_curTweenerList[i].active)
			{
				if (_curTweenerList[i].IsPlaying())
				{
					// Complete runs each tween's OnComplete. With the flag set,
					// turnSpareToHandMedian takes its short path instead of starting new tweens.
					_curTweenerList[i].Complete();
				}
			}
		}
		_curTweenerList.clear();
		_forceStopTweener = false;
	}

	/// <summary>
	/// 初始化卡面(方法为子类使用)
	/// </summary>
	protected virtual void doInitCardFront()
	{
	}

	/// <summary>
	/// 将背面翻转为正面准备
	/// </summary>
	private void turnBackToFrontPrepare(Action inMedAction = null, Action completeAction = null)
	{
		//功能：给引导事件派发用，把该牌放出去了
		GameC.guide.triggerEvent(1058, new object[] { instanceID });
		// These flags stay set until turnBackToFrontFinished. Clicks are blocked and isMoving is
		// true for the whole flip.
		isTurnBackToFront = true;
		showFront = true;
		setFrontActive(true);
		isMoving = true;

		// A muted flip resets MuteSound at once, so muting covers exactly one flip.
		if (!MuteSound) GMainC.audio.playSoundByID(35);
		MuteSound = false;

		_inMedAction = inMedAction;
		_completeAction = completeAction;
		_isFront = true;

		if (!_initFront)
		{
			_initFront = true;
			// For buff ID 10, neither the front init nor the mirror background runs, but
			// _initFront is still marked true.
			if (_nodeData.buffID != 10)
			{
				doInitCardFront();
				
				LoadMirrorCardBgRoot();
			}
		}

		// _initFront is always true at this point, so firstAddBuff depends only on buffID being
		// above 0 and IsExecuteMakeTrouble being false.
		firstAddBuff = _initFront && _baseNodeData.buffID > 0 && !IsExecuteMakeTrouble;
		// The collider is created on the first flip and resized each time. turnFrontToBack
		// destroys it again.
		BoxCollider2D _boxCollider = _rooTransform.gameObject.GetComponent<BoxCollider2D>();
		if (_boxCollider == null)
		{
			_boxCollider = this._rooTransform.gameObject.AddComponent<BoxCollider2D>();
		}

		_boxCollider.size = CardResource.NODE_RECT_SIZE_VECTOR2;
	}

	/// <summary>
	/// 将背面翻转为正面(restore undo 使用)
	/// </summary>
	/// <param name="inMedAction"></param>
	/// <param name="completeAction"></param>
	public virtual void restoreTurnBackToFront(Action inMedAction = null, Action completeAction = null)
	{
		// No tween runs here. The angle snaps, buffs come back from the restore record, and the
		// median step runs at once, so completeAction has already run when this returns.
		turnBackToFrontPrepare(inMedAction, completeAction);

		// 设置角度 
		_animTransform.localEulerAngles = Vector3.zero;

		restoreCheckBuff();
		turnBackToFrontMedian();
	}

	/// <summary>
	/// 将背面翻转为正面(动画无)
	/// </summary>
	/// <param name="inMedAction"></param>
	/// <param name="completeAction"></param>
	public virtual void TurnBackToFrontNoAni(Action inMedAction = null, Action completeAction = null)
	{
		// Same steps as restoreTurnBackToFront, so it also takes buff state from the restore
		// record.
		turnBackToFrontPrepare(inMedAction, completeAction);
			
		// 设置角度 
		_animTransform.localEulerAngles = Vector3.zero;

		restoreCheckBuff();
		turnBackToFrontMedian();
	}

	public virtual void restoreCheckBuff()
	{
		//非土拨鼠buff
		if (firstAddBuff && cardPosition == CardNodePosition.Destop)
		{
			var data = HGameC.cardRestore.GetRecordNodeData(instanceID);
			// For buff IDs 10 and 13 the buff comes back only if the restore record for this card
			// holds it. Other buff IDs are always re-added.
			if(_nodeData.buffID == 10 || _nodeData.buffID == 13)
			{
				if (data.HasBuff.ContainsKey(_nodeData.buffID))
					addBuff(_baseNodeData.buffID);
			}
			else 
			{
				addBuff(_baseNodeData.buffID); 
			}
			
			//buff回退特殊检查
			var buffData = getBuffData(_baseNodeData.buffID);
			// For buff IDs 4, 8 and 13, a restore entry marked IsChange copies its Round and
			// AllRound back onto the live buff data before the buff's visuals refresh.
			if (_baseNodeData.buffID == 4)
			{
				if (buffData != null && data?.HasBuff != null && data.HasBuff.ContainsKey(_baseNodeData.buffID))
				{
					var cardRestoreBuffData = data.HasBuff[_baseNodeData.buffID];
					if (cardRestoreBuffData.IsChange)
					{
						buffData.round = cardRestoreBuffData.Round;
						buffData.allRound = cardRestoreBuffData.AllRound;
						var curActive = checkBuffRoundCurIsActive(buffData, cardRestoreBuffData.Back);
						refreshFrozen(buffData, curActive, cardRestoreBuffData.Back);
					}
				}
			}else if (_baseNodeData.buffID == 8)
			{
				if (buffData != null && data?.HasBuff != null && data.HasBuff.ContainsKey(_baseNodeData.buffID))
				{
					var restoreBuffData = data.HasBuff[_baseNodeData.buffID];
					if (restoreBuffData.IsChange)
					{
						// Buff 8 counts as active only while Round is above 0. Its streak list is
						// rebuilt from the record as ints, then the buff's source is shown or its
						// status removed.
						buffData.activation = restoreBuffData.Round>0;
						buffData.round = restoreBuffData.Round;
						buffData.allRound = restoreBuffData.AllRound;
						this.streakList2 = this.streakList2 ?? new SList<int>();
						this.streakList2.clear();
						if (data.streakList2 != null)
						{
							for (int i = 0; i < data.streakList2.Count; i++)
							{
								this.streakList2.add((int)data.streakList2[i]);
							}
						}

						if (buffData.activation)
						{
							showBuffSource(buffData);
						}
						else
						{
							removeBuffStatus(buffData);
						}
					}
				}
			}else if(_baseNodeData.buffID == 13)
			{
				if (buffData != null && data?.HasBuff != null && data.HasBuff.ContainsKey(_baseNodeData.buffID))
				{
					var cardRestoreBuffData = data.HasBuff[_baseNodeData.buffID];
					if (cardRestoreBuffData.IsChange)
					{
						buffData.round = cardRestoreBuffData.Round;
						buffData.allRound = cardRestoreBuffData.AllRound;
						refreshMagic(buffData, cardRestoreBuffData.Back, false);
					}
				}
			}
		}

		firstAddBuff = false;
	}

	/// <summary>
	/// 将背面翻转为正面
	/// </summary>
	public virtual void turnBackToFront(Action inMedAction = null, Action completeAction = null)
	{
		turnBackToFrontPrepare(inMedAction, completeAction);

		// The flip to the front takes twice TURN_BACK_TO_FRONT_TIME_F, while turnFrontToBackRotate
		// takes it once. For example, 0.2 gives 0.4 s here.
		float time = CardResource.TURN_BACK_TO_FRONT_TIME_F * 2;
		// Mirrored cards, and a CardMirrorNode showing its mirror back, flip in zero time.
		if (nodeType != NodeType.Mirror && IsMirror)
		{
			time = 0;
		}
		else if (this is CardMirrorNode cmn)
		{
			if (cmn.IsMirrorBack)
			{
				time = 0;
			}
		}
		// 记录
		if (firstAddBuff && cardPosition == CardNodePosition.Destop)
		{
			HGameC.cardRestore.AddBuff(instanceID, _baseNodeData.buffID);
		}

		// 播放动画
		_animTransform.DOLocalRotate(new Vector3(0, 0, 0), time)
			.SetEase(Ease.InCubic).OnComplete(() =>
			{
				if (firstAddBuff && cardPosition == CardNodePosition.Destop)
				{
					this.addBuff(_baseNodeData.buffID);
				}

				firstAddBuff = false;

				turnBackToFrontMedian();
			});
	}

	/// <summary>
	/// 将背面翻转为正面中值调用
	/// </summary>
	protected virtual void turnBackToFrontMedian()
	{
		// The mid-flip action runs once and is cleared, so a later flip without an action does not
		// run it again.
		if (null != _inMedAction)
		{
			_inMedAction();
			_inMedAction = null;
		}

		turnBackToFrontFinished();
	}

	/// <summary>
	/// 将背面翻转为正面完成后调用
	/// </summary>
	protected void turnBackToFrontFinished()
	{
		// The completion action is consumed before the face and effect updates below, so it sees
		// the card still showing its back.
		isMoving = false;
		isTurnBackToFront = false;
		if(null != _completeAction)
		{
			_completeAction();
			_completeAction = null;
		}
		setBackActive(!showFront);

		// A card that is face up but still covered gets the black mask, except for buff ID 10.
		if (!isTopOnly() && _nodeData.buffID != 10)
		{
			setBlackMaskActive(true);
		}


		if (nodeData.underCardType == NodeUnderCardType.Cat)
		{
			if( catObj == null)
			{
				// The cat effect is loaded on the first flip, placed at the card's position under
				// trapTrans at 100x scale, and only re-shown on later flips.
				LoadControl.loadOne(CardResource.PATH_WORM_CAT, () => {
					catObj = LoadControl.getAsset(CardResource.PATH_WORM_CAT);
					catObj.transform.SetParent(_scene.trapTrans);
					catObj.transform.name = "cat_" + instanceID;
					catObj.transform.localPosition = transform.localPosition;
					catObj.transform.localScale = Vector3.one * 100;
					catObj.SetActive(true);
				});
			}
			else
			{
				catObj.SetActive(true);
			}
		}
		else if (nodeData.underCardType == NodeUnderCardType.Mouse)
		{
			// Mouse visuals appear only while steps remain. Each skeleton loads the Spine asset
			// asynchronously the first time, and later flips clear and re-initialize it, then loop
			// idle_b on the back and idle_a on the front.
			if (_mouseLastStep > 0) 
			{
				_animBackTransform.gameObject.SetActive(true);
				_animFrontTransform.gameObject.SetActive(true);
				_frontSkele.gameObject.SetActive(true);
				_backSkele.gameObject.SetActive(true);
				if(_backSkele.skeletonDataAsset == null){
					LoadControl.loadOne(ConstData.laoshupaiSpinePath, () => {
						_backSkele.skeletonDataAsset = LoadControl.getResource(ConstData.laoshupaiSpinePath) as SkeletonDataAsset;
						_backSkele.Initialize(false);
						_backSkele.transform.localPosition = new Vector3(0, 0, 0);
						_backSkele.AnimationState.SetAnimation(0, "idle_b", true);   
					});
				}else{
					_backSkele.Clear();
					_backSkele.skeletonDataAsset = LoadControl.getResource(ConstData.laoshupaiSpinePath) as SkeletonDataAsset;
					_backSkele.Initialize(false);
					_backSkele.transform.localPosition = new Vector3(0, 0, 0);
					_backSkele.AnimationState.SetAnimation(0, "idle_b", true);
				}

				if(_frontSkele.skeletonDataAsset == null){
					LoadControl.loadOne(ConstData.laoshupaiSpinePath, () => {
						_frontSkele.skeletonDataAsset = LoadControl.getResource(ConstData.laoshupaiSpinePath) as SkeletonDataAsset;
						_frontSkele.Initialize(false);
						_frontSkele.transform.localPosition = new Vector3(0, 0, 0);
						_frontSkele.AnimationState.SetAnimation(0, "idle_a", true);
					});
				}else{
					_frontSkele.Clear();
					_frontSkele.skeletonDataAsset = LoadControl.getResource(ConstData.laoshupaiSpinePath) as SkeletonDataAsset;
					_frontSkele.Initialize(false);
					_frontSkele.transform.localPosition = new Vector3(0, 0, 0);
					_frontSkele.AnimationState.SetAnimation(0, "idle_a", true);
				}
				// The counter text shows the remaining steps, for example "3".
				_mouseText.text = "" + _mouseLastStep;
				_mouseText.gameObject.SetActive(true);
			}
		}
		// The mirror background, when loaded, returns together with the 0.9 scale.
		SetMirrorCardBgRootActive(true);
	}


	/// <summary>
	/// 将正面翻转为背面
	/// </summary>
	public virtual void turnFrontToBack(Action inMedAction = null, Action completeAction = null)
	{
		
		// Mouse layers are hidden at once rather than after the rotation.
		if((int)nodeData.underCardType == (int)NodeUnderCardType.Mouse)
		{
			_animBackTransform.gameObject.SetActive(false);
			_animFrontTransform.gameObject.SetActive(false);
		}

		// 记录 如果不是土拨鼠卡
		if (!IsExecuteMakeTrouble && _baseNodeData.buffID > 0)
		{
			removeBuff(_baseNodeData.buffID);
		}

		showFront = false;
		// The back is shown immediately and the front is hidden only when the rotation finishes.
		// The back is parented under a node that the 180-degree turn carries away from the viewer.
		setBackActive(true);
		_inMedAction = inMedAction;
		_completeAction = completeAction;
		_isFront = false;
		// Destroying the collider here pairs with the one added in turnBackToFrontPrepare.
		UnityEngine.Object.Destroy(this._rooTransform.gameObject.GetComponent<BoxCollider2D>());

		SetMirrorCardBgRootActive(false);
		// State is recorded before the rotation starts.
		recordInfo();
		turnFrontToBackRotate();
	}

	/// <summary>
	/// 将正面翻转为背面旋转阶段
	/// </summary>
	protected virtual void turnFrontToBackRotate()
	{
		// 播放动画
		_animTransform.DOLocalRotate(new Vector3(0, 180.0f, 0), CardResource.TURN_BACK_TO_FRONT_TIME_F).SetEase(Ease.InCubic)
   			 .OnComplete(turnFrontToBackFinished);
	}

	/// <summary>
	/// 将正面翻转为背面旋转完成阶段
	/// </summary>
	protected virtual void turnFrontToBackFinished()
	{
		if(null != _completeAction)
		{
			_completeAction();
			_completeAction = null;
		}

		// showFront is false after turnFrontToBack, so this hides the front.
		setFrontActive(showFront);

		if(nodeData.underCardType == NodeUnderCardType.Cat)
		{
			if(catObj != null)
			{
				catObj.SetActive(false);
			}
		}
	}

	/// <summary>
	/// 回手牌
	/// </summary>
	public virtual void restoreToHand(Action inMedAction = null, Action completeAction = null)
	{
		// Snaps every transform to the hand center with no rotation and scale 1, then runs the
		// median step with the force flag set, so it goes straight to turnSpareToHandFinished.
		// Both actions run before this returns.
		_inMedAction = inMedAction;
		_completeAction = completeAction;
		spareEndPos = CardResource.HAND_CARD_CENTER_VECTOR3;
		_localRotation = Vector3.zero;
		_rotateTransform.localRotation = Quaternion.identity;
		this.transform.localPosition = CardResource.HAND_CARD_CENTER_VECTOR3;
		this.transform.localRotation = Quaternion.identity;
		this.transform.localScale = Vector3.one;
		_animTransform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
		// 强制停止动画移动
		_forceStopTweener = true;
		turnSpareToHandMedian();
		_forceStopTweener = false;
	}

	/// <summary>
	/// 备牌回手牌
	/// </summary>
	/// <param name="inMedAction"></param>
	/// <param name="completeAction"></param>
	public virtual void turnSpareToHand(Action inMedAction = null, Action completeAction = null)
	{
		// Raycasts stay off until turnSpareToHandFinished, so the card cannot be clicked mid-move.
		setClickRayCast(false);
		stopAllTweener();
		setFrontActive(true);
		GMainC.audio.playSoundByID(35);
		if (!_initFront)
		{
			_initFront = true;

			doInitCardFront();
		}

		_inMedAction = inMedAction;
		_completeAction = completeAction;
		transform.SetAsLastSibling();
		spareEndPos = CardResource.HAND_CARD_CENTER_VECTOR3;
		// Each flight starts from the spare center pushed back 100 on z, whatever the card's
		// previous position.
		transform.localPosition = CardResource.SPARE_NODE_CENTER_VECTOR3 + new Vector3(0, 0, -100);
		// First stage, all lasting spare2HandStep1Time: slide to spare2HandPosX, scale to
		// spare2HandScale and rise to the flip height plus 50. Completing the slide starts the
		// second stage in turnSpareToHandMedian.
		Tweener step = transform.DOLocalMoveX(MonoSingleton<CardParams>.Instance.spare2HandPosX, MonoSingleton<CardParams>.Instance.spare2HandStep1Time).SetEase(Ease.Linear);
		step.OnComplete(turnSpareToHandMedian);
		Tweener scale = transform.DOScale(MonoSingleton<CardParams>.Instance.spare2HandScale, MonoSingleton<CardParams>.Instance.spare2HandStep1Time).SetEase(Ease.Linear);

		Tweener backMove = transform.DOLocalMoveY(CardResource.SPARE_NODE_FLIP_VECTOR3.y + 50, MonoSingleton<CardParams>.Instance.spare2HandStep1Time).SetEase(Ease.OutQuad);
		Tweener backRotate = transform.DOLocalRotate(new Vector3(0, 0, MonoSingleton<CardParams>.Instance.spare2HandRotateZ), MonoSingleton<CardParams>.Instance.spare2HandZRotate1Time).SetEase(Ease.OutQuad);

		// The flip runs in two halves. _animTransform turns to 90 degrees on Y, and at that
		// edge-on angle the second half turns it to 0 while the Z tilt straightens.
		Tweener turnBack = _animTransform.DOLocalRotate(new Vector3(0, 90, 0), MonoSingleton<CardParams>.Instance.spare2HandRotate1Time).SetEase(Ease.OutQuad);
		turnBack.OnComplete(() =>
		{
			Tweener zRotate = transform.DOLocalRotate(Vector3.zero, MonoSingleton<CardParams>.Instance.spare2HandZRotate2Time).SetEase(Ease.OutQuad);
			Tweener backTurnBack = _animTransform.DOLocalRotate(Vector3.zero, MonoSingleton<CardParams>.Instance.spare2HandRotate2Time).SetEase(Ease.OutQuad);

			_curTweenerList.add(zRotate);
			_curTweenerList.add(backTurnBack);
		});
		_curTweenerList.add(step);
		_curTweenerList.add(scale);
		_curTweenerList.add(backMove);
		_curTweenerList.add(backRotate);
		_curTweenerList.add(turnBack);
		_cardBaseNodeShadow.turnSpareToHand();
	}



	protected virtual void turnSpareToHandMedian()
	{
		if (_forceStopTweener)
		{
			_animTransform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
			turnSpareToHandFinished();
		}
		else
		{
			// Second stage: move to spareEndPos and scale back to 1. The scale tween's completion,
			// not the move's, calls turnSpareToHandFinished.
			Tweener step = transform.DOLocalMove(spareEndPos, MonoSingleton<CardParams>.Instance.spare2HandStep2Time).SetEase(Ease.OutSine);
			Tweener scale = transform.DOScale(1, MonoSingleton<CardParams>.Instance.spare2HandStep2Time).SetEase(Ease.Linear);
			scale.OnComplete(turnSpareToHandFinished);

			_curTweenerList.add(step);
			_curTweenerList.add(scale);
		}

		if (null != _inMedAction)
		{
			_inMedAction();
			_inMedAction = null;
		}
		
		// Runs on both paths, including the forced path from restoreToHand.
		_scene.checkHandStatus(false);
	}

	protected virtual void turnSpareToHandFinished()
	{
		
		setClickRayCast(true);
		if (null != _cardBackTransform)
		{
			_cardBackTransform.localPosition = Vector3.zero;
		}
		// The final values are set exactly, whether or not the tweens reached them.
		transform.localPosition = this.spareEndPos;
		transform.localScale = Vector3.one;
		transform.rotation = Quaternion.identity;

		GameC.guide.triggerEvent(1053, new object[] { instanceID });
		if (null != _completeAction)
		{
			_completeAction();
			_completeAction = null;
		}

		setBackActive(false);

		// Always reports 1 to the streak record, one card per hand arrival.
		_scene.UpdateStreakRecordSpareData(1);
	}

	/// <summary>
	/// 手牌备牌（或者槽牌，悲剧啊）
	/// </summary>
	public void turnHandToSpare(Action completeAction = null)
	{
		// Runs the spare-to-hand motion in reverse with the Step1 and Step2 timings swapped. The
		// second flip half ends at 180 degrees on Y, so the back faces out.
		setClickRayCast(true);
		stopAllTweener();

		_handToSpareMoving = true;
		spareEndPos = CardResource.SPARE_NODE_CENTER_VECTOR3;

		setBackActive(true);
		// Only the completion action is stored. Any earlier mid-flip action is left as it was.
		_completeAction = completeAction;

		Tweener backRotate = transform.DOLocalRotate(new Vector3(0, 0, MonoSingleton<CardParams>.Instance.spare2HandRotateZ), MonoSingleton<CardParams>.Instance.spare2HandZRotate2Time).SetEase(Ease.OutQuad);

		Tweener turnBack = _animTransform.DOLocalRotate(new Vector3(0, 90, 0), MonoSingleton<CardParams>.Instance.spare2HandRotate2Time).SetEase(Ease.OutQuad);
		turnBack.OnComplete(() =>
		{
			Tweener zRotate = transform.DOLocalRotate(Vector3.zero, MonoSingleton<CardParams>.Instance.spare2HandZRotate1Time).SetEase(Ease.OutQuad);
			Tweener backTurnBack = _animTransform.DOLocalRotateQuaternion(Quaternion.Euler(0, 180, 0), MonoSingleton<CardParams>.Instance.spare2HandRotate1Time).SetEase(Ease.OutQuad);

			_curTweenerList.add(zRotate);
			_curTweenerList.add(backTurnBack);
		});

		Tweener step = transform.DOLocalMoveX(MonoSingleton<CardParams>.Instance.spare2HandPosX, MonoSingleton<CardParams>.Instance.spare2HandStep2Time).SetEase(Ease.Linear);
		// Completing the horizontal slide starts the final move in turnHandToSpareFinished.
		step.OnComplete(turnHandToSpareFinished);
		Tweener scale = transform.DOScale(MonoSingleton<CardParams>.Instance.spare2HandScale, MonoSingleton<CardParams>.Instance.spare2HandStep2Time).SetEase(Ease.Linear);
		Tweener backMove = transform.DOLocalMoveY(CardResource.SPARE_NODE_FLIP_VECTOR3.y + 50, MonoSingleton<CardParams>.Instance.spare2HandStep2Time).SetEase(Ease.OutQuad);

		_curTweenerList.add(backRotate);
		_curTweenerList.add(turnBack);
		_curTweenerList.add(step);
		_curTweenerList.add(scale);
		_curTweenerList.add(backMove);
		_cardBaseNodeShadow.turnHandToSpare();
	}


	public virtual void turnHandToSpareFinished()
	{
		// The final move to the spare center is started but not waited on. _handToSpareMoving is
		// cleared and the front hidden right away.
		Tweener step = transform.DOLocalMove(spareEndPos, MonoSingleton<CardParams>.Instance.spare2HandStep1Time).SetEase(Ease.OutSine);
		Tweener scale = transform.DOScale(1, MonoSingleton<CardParams>.Instance.spare2HandStep1Time).SetEase(Ease.Linear);

		_curTweenerList.add(step);
		_curTweenerList.add(scale);
		if (null != _cardBackTransform)
		{
			_cardBackTransform.localPosition = Vector3.zero;
		}

		if (null != _completeAction)
		{
			_completeAction();
			_completeAction = null;
		}

		_handToSpareMoving = false;

		setFrontActive(false);
	}

	public void turnHandToSlot()
	{
		// Slot clicks are ignored until the timeout of 300 passed to TimeDriver fires.
		_handToSlotMoving = true;
		TimeDriver.instance.setTimeOut(() => { _handToSlotMoving = false; }, 300);
		stopAllTweener();
	}


	private void clearSequence()
	{
		// Completing runs each sequence's completion callback, such as moveDesktopToHandEnd or the
		// next spare-end stage, before the reference is dropped.
		if (moveDeskHandSequence != null)
		{
			moveDeskHandSequence.Complete();
			moveDeskHandSequence = null;
		}

		if (spareEndSequence != null)
		{
			spareEndSequence.Complete();
			spareEndSequence = null;
		}
	}
	private Sequence moveDeskHandSequence = null;
	/// <summary>
	/// 桌牌到手牌开始移动
	/// </summary>
	public virtual void moveDesktopToHandStart()
	{
		isMoving = true;
		stopAllTweener();

		var delayTime = 0f;
		// Only the last desktop card in a level with useType 1 gets the board mask and the
		// settlement effect, plus 0.1 s of delay that lengthens the flight.
		if (_scene.getGMapLevelConfig().useType == 1 && _scene.getAllLstDesktopCount() == 0)
		{
			HGameC.card.ShowBoardMaskAnim();
			_endEff1Obj= LoadControl.getAsset(CardResource.PATH_JIESUAN_CARD_EFF_1);
			GGameUtils.setCusParent(_endEff1Obj.transform, _rotateTransform);
			delayTime = 0.1f;
		}

		// The flight is computed, not taken from the path: only the first and last points of
		// deskToHandArray are used.
		Vector3 startPos = deskToHandArray[0];
		Vector3 endPos = deskToHandArray[deskToHandArray.Length - 1];
		float counter = 0.0f;
		// x moves at a constant vx. y first rises at speed |vx| and slows at ay1 to a peak at ty1,
		// then falls at ay2 so it lands on endPos.y at allTime. For example, start (300,0), end
		// (0,-600), allTime 0.6 and ty1 0.2 give vx -500, a rise of 50, d 650 and ay2 8125.
		float allTime = MonoSingleton<CardParams>.Instance.desk2HandAllTime + delayTime * 2;
		float vx = (endPos.x - startPos.x) / allTime;
		float vy = Mathf.Abs(vx);
		float ty1 = MonoSingleton<CardParams>.Instance.desk2HandStep1Time + delayTime;
		float ay1 = vy / ty1;
		// d is the drop from the peak to the end. The rise equals 0.5 times ay1 times ty1 squared,
		// because ay1 is vy divided by ty1.
		float d = 0.5f * ay1 * ty1 * ty1 + startPos.y - endPos.y;
		float ty2 = allTime - ty1;
		float ay2 = d * 2f / ty2 / ty2;


		moveDeskHandSequence = DOTween.Sequence();
		// The counter runs from 0 to 50 linearly, so now equals allTime times counter divided by
		// 50, which is elapsed seconds. For example, counter 25 with allTime 0.6 gives 0.3.
		moveDeskHandSequence.Append(DOTween.To(() => counter, x =>
		{
			counter = x;
			float now = allTime * counter / 50f;
			float tx = startPos.x + vx * now;
			float ty = startPos.y;
			if (now < ty1)
			{
				ty += vy * now - 0.5f * ay1 * now * now;
			}
			else
			{
				ty += vy * ty1 - 0.5f * ay1 * ty1 * ty1;
				ty -= 0.5f * ay2 * (now - ty1) * (now - ty1);
			}

			transform.localPosition = new Vector3(tx, ty);
		}, 50f, allTime).SetEase(Ease.Linear));
		moveDeskHandSequence.onComplete = moveDesktopToHandEnd;


		Vector3 rotateTo = default;
		// The spin direction follows which side of the hand center the card starts on. A rest
		// angle of 180 or more adds a turn. For example, if MOVE_DESKTOP_TO_HAND_ROTATE were 2, a
		// card on the right at z 30 would spin to 720 degrees.
		if (transform.localPosition.x>CardResource.HAND_CARD_CENTER_VECTOR3.x)
		{
			if (_localRotation.z < 180)
			{
				rotateTo = CardResource.MOVE_DESKTOP_TO_HAND_ROTATE * 360 * Vector3.forward;
			}
			else
			{
				rotateTo = (CardResource.MOVE_DESKTOP_TO_HAND_ROTATE + 1) * 360 * Vector3.forward;
			}
		}
		else
		{
			if (_localRotation.z < 180)
			{
				rotateTo = CardResource.MOVE_DESKTOP_TO_HAND_ROTATE * -360 * Vector3.forward;
			}
			else
			{
				rotateTo = (CardResource.MOVE_DESKTOP_TO_HAND_ROTATE - 1) * -360 * Vector3.forward;
			}
		}
		
		// 摇摆下去
		moveDeskHandSequence.Insert(0,_rotateTransform.DOLocalRotate(rotateTo, MonoSingleton<CardParams>.Instance.desk2HandAllTime, RotateMode.FastBeyond360));
		
		// The shadow receives the sequence and both phase lengths to follow the same arc.
		_cardBaseNodeShadow.moveDesktopToHandStart(moveDeskHandSequence, ty1,ty2);
	}

	/// <summary>
	/// 桌牌到手牌移动结束
	/// </summary>
	protected virtual void moveDesktopToHandEnd()
	{
		SetMirrorCardBgRootActive(false);
		isMoving = false;
		_scene.moveDesktopToHandEnd(instanceID);

		cardAnimPosition = CardNodePosition.Destop;
		VibrationControl.play(VibrationType.PeekGold);
		playIdle();
	}

	/// <summary>
	/// 移动桌面牌到黑洞之前做的事情
	/// </summary>
	public virtual void moveDesktopToBlackHoleBefore()
	{

	}

	/// <summary>
	/// 桌面牌到黑洞特效
	/// </summary>
	public virtual void moveDesktopToBlackHole()
	{
		// Restore state is saved before the card leaves the desktop.
		HGameC.cardRestore.RefreshSpareAndHand();
		recordRestoreInfo();
		Canvas transCanvas = transform.GetComponent<Canvas>();
		if (null == transCanvas)
		{
			transCanvas = this.transform.gameObject.AddComponent<Canvas>();
		}

		// The sorting order of 110 draws the card above siblings during the flight. It sits one
		// above the 109 used by moveFromDeskToLocker.
		transCanvas.overrideSorting = true;
		transCanvas.sortingOrder = 110;
		spareEndPos = CardResource.HAND_CARD_CENTER_VECTOR3;
		isMoving = true;
		stopAllTweener();

		// Reparented to the hand layer keeping its world position, then set to scale 1.
		UGUITools.SetCustomerParent(this.transform, _scene.handTrans, true);
		this.transform.localScale = Vector3.one;
		bool isArrowNode = this is CardArrowPlusMinusNode ? true : false;
		// The prop visual is hidden except on arrow plus/minus cards.
		if (_cardPropData != null && !isArrowNode)
		{
			_cardPropData.propGameObj.SetActive(false);
		}

		// The control point is half of (x, y-150) turned 90 degrees. For example, a card at
		// (200,350) gives (100,100), which turns to (-100,100). The curve then ends at (0,150).
		Vector2 endPos = new Vector2(transform.localPosition.x, transform.localPosition.y - 150f) * 0.5f;

		Vector3 firstPoint = Quaternion.Euler(0, 0, 90) * endPos;
		var path = CardUtility.CalculateQuadraticParameter(transform.localPosition, new Vector3(0, 150, 0), firstPoint);

		_curTweenerList.add(transform.DOLocalPath(path, CardResource.BLACKHOLE_DURATION_CARD_TIME_F, PathType.CatmullRom)
			.OnComplete(() =>
			{
				// After the flight the card snaps to the hand center, loses its temporary canvas
				// and dispatches event 667 before being hidden.
				transform.localPosition = spareEndPos;
				GameObject.DestroyImmediate(transCanvas);
				SetMirrorCardBgRootActive(false);
				HGameC.player.dispatch(667);
				isMoving = false;
				moveDesktopToBlackHoleEnd();
			}));

		_curTweenerList.add(transform.DOScale(0.6f, CardResource.BLACKHOLE_DURATION_CARD_TIME_F)
			.OnComplete(() => { transform.localScale = Vector3.one; }));

		// Two full turns, clockwise or counter-clockwise depending on the card's side of the hand
		// center.
		float rot = transform.localPosition.x < CardResource.HAND_CARD_CENTER_VECTOR3.x ? -360 : 360;
		_curTweenerList.add(_rotateTransform.DOLocalRotate(Vector3.forward * rot * 2,
			CardResource.BLACKHOLE_DURATION_CARD_TIME_F, RotateMode.FastBeyond360));
	}

	/// <summary>
	/// 桌面牌到黑洞结束后
	/// </summary>
	protected virtual void moveDesktopToBlackHoleEnd()
	{
		transform.gameObject.SetActive(false);
	}

	/// <summary>
	/// 手牌到桌面牌
	/// </summary>
	public virtual void moveHandToDesktopCard()
	{
		isMoving = true;
		stopAllTweener();
		// For activity balloons, the paths are rebuilt from the balloon's current position first.
		RefreshBalloonBackDeskPosition();
		var count = handToDeskArray.Length;
		// handToDeskArray runs from the desk position to the hand center, so reversing it makes a
		// path from the hand back to the desk.
		var reverse = new Vector3[count];
		int length = count;
		for (int i = 0, j = count - 1; i < length; ++i, --j)
		{
			reverse[i] = handToDeskArray[j];
		}

		_curTweenerList.add(transform.DOScale(nodeData.localScale, CardResource.MOVE_HAND_TO_DESKTOP_TIME_F));
		_curTweenerList.add(transform.DOLocalPath(reverse, CardResource.MOVE_HAND_TO_DESKTOP_TIME_F).OnComplete(
			moveHandToDesktopFinished));

		// Spins back to the rest angle plus or minus whole turns, choosing direction by which side
		// of center the desk position lies. For example, a left-side card at z 30 targets 390
		// degrees.
		if (handToDeskArray[0].x > CardResource.HAND_CARD_CENTER_VECTOR3.x)
		{
			if (_localRotation.z < 180)
			{
				_curTweenerList.add(_rotateTransform.DOLocalRotate(
					Vector3.forward * (_localRotation.z - 360), CardResource.MOVE_HAND_TO_DESKTOP_TIME_F,
					RotateMode.FastBeyond360));
			}
			else
			{
				_curTweenerList.add(_rotateTransform.DOLocalRotate(
					Vector3.forward * (_localRotation.z - 720),
					CardResource.MOVE_HAND_TO_DESKTOP_TIME_F,
					RotateMode.FastBeyond360));
			}
		}
		else
		{
			if (_localRotation.z < 180)
			{
				_curTweenerList.add(_rotateTransform.DOLocalRotate(
					Vector3.forward * (360 + _localRotation.z), CardResource.MOVE_HAND_TO_DESKTOP_TIME_F,
					RotateMode.FastBeyond360));
			}
			else
			{
				_curTweenerList.add(_rotateTransform.DOLocalRotate(
					Vector3.forward * _localRotation.z,
					CardResource.MOVE_HAND_TO_DESKTOP_TIME_F,
					RotateMode.FastBeyond360));
			}
		}
		
		_cardBaseNodeShadow.moveHandToDesktopCard();
		
		SetMirrorCardBgRootActive(true);
		// The position and parent change in the same frame as the tweens start, so the local path
		// plays in desktopTrans space.
		initPosition(CardNodePosition.Destop);
		setParent(_scene.desktopTrans, false);
		transform.SetSiblingIndex(_nodeData.siblingIndex);
		_scene.resetDeskLargeSiblingIndex(instanceID);
	}

	private void RefreshBalloonBackDeskPosition()
	{
		if (this._nodeData.IsActivityBalloon)
		{
			var position = _scene.GetBalloonPosition(this.instanceID);
			// A zero vector is treated as no balloon position. Otherwise the point is converted
			// into desktopTrans space, lowered by 33 and used as the new desk aim.
			if (!position.Equals(Vector3.zero))
			{
				var balloonPosition = this._scene.desktopTrans.InverseTransformVector(position);
				balloonPosition = new Vector3(balloonPosition.x, balloonPosition.y - 33, 0);
				this.changeDeskToHandAim(balloonPosition);
			}
		}
	}

	/// <summary>
	/// 手牌到桌面牌移动完成
	/// </summary>
	protected virtual void moveHandToDesktopFinished()
	{
		isMoving = false;
	}
	
	/// <summary>
	/// 播放动画
	/// </summary>
	/// <param name="backName"></param>
	/// <param name="frontName"></param>
	private void playAnimation(string backName, string frontName)
	{
		// Does nothing until both skeletons have their data loaded.
		if (_backSkele.skeletonDataAsset == null || _frontSkele.skeletonDataAsset == null) return;
		_backSkele.AnimationState.SetAnimation(0, backName, true);
		_frontSkele.AnimationState.SetAnimation(0, frontName, true);
	}

	/// <summary>
	/// 设置是否接受响应
	/// </summary>
	/// <param name="available"></param>
	public void setClickRayCast(bool available)
	{
		// Only the click image's raycast flag changes, so other graphics on the card are
		// unaffected.
		_clickImage.raycastTarget = available;
	}

	/// <summary>
	/// 设定桌牌的手牌 偏移
	/// </summary>
	public void initDeskToHandAim()
	{
		changeDeskToHandAim(_nodeData.localPosition);
	}

	public void changeDeskToHandAim()
	{
		changeDeskToHandAim(transform.localPosition);
	}
	/// <summary>
	///
	///不含旋转 不含翻面
	///由桌面位置和缩放比         到手牌位置和缩放比 ；
	///做两段插值，2/3段位置为桌面位置缩放参数， 1/3段位置到手牌位置
	///旋转在执行移动动画中进行
	/// </summary>
	private void changeDeskToHandAim(Vector3 curPos)
	{
		// The desk position is shifted by the desktop's x and by desktopHandDelta divided by
		// cardBottomScale, then multiplied by desktopScale over handScale to express it in
		// hand-layer units.
		var desk2HandStep1AimPos = new Vector3(_scene.desktopTrans.localPosition.x, (_scene.desktopHandDelta / CardResource.cardBottomScale)); //对齐桌牌手牌底边
		var desk2HandAimPos = curPos + desk2HandStep1AimPos;
		//手牌场景
		desk2HandAimPos = desk2HandAimPos * _scene.desktopScale / _scene.handScale;

		var hand2DeskAimPos = curPos;
		
		// Both curves peak toward a point 150 above the hand center.
		var handDestPoint = CardResource.HAND_CARD_CENTER_VECTOR3 + new Vector3(0, 150);
		// The control x lies 67.5% of the way toward the hand. The control y sits above the desk
		// aim by 560 minus 0.3 times the distance beyond 560. For example, a distance of 860 gives
		// 470.
		var deskToHandCenter2 = new Vector3(Mathf.Lerp(desk2HandAimPos.x, handDestPoint.x, 0.675f), desk2HandAimPos.y + (560f - (CardUtility.GetDistance(handDestPoint.y, desk2HandAimPos.y) - 560f) * 0.3f));
		deskToHandArray = CardUtility.CalculateQuadraticParameter(desk2HandAimPos, handDestPoint, deskToHandCenter2);
		// This curve starts at the unscaled desk position, because moveHandToDesktopCard plays it
		// in desktopTrans space.
		handToDeskArray = CardUtility.CalculateQuadraticParameter(hand2DeskAimPos, handDestPoint, deskToHandCenter2);

		// The hand center is appended to both arrays, so each path's last point is the card's hand
		// position.
		int length = deskToHandArray.Length;
		System.Array.Resize(ref deskToHandArray, length + 1);
		deskToHandArray[length] = CardResource.HAND_CARD_CENTER_VECTOR3;
		int length2 = handToDeskArray.Length;
		System.Array.Resize(ref handToDeskArray, length2 + 1);
		handToDeskArray[length2] = CardResource.HAND_CARD_CENTER_VECTOR3;
		deskFinalPos = curPos;
	}

	/// <summary>
	/// 桌牌水平方向移动动画
	/// </summary>
	/// <param name="delta"></param>
	/// <param name="callback"></param>
	public void moveHorizontal(float delta, System.Action callback)
	{
		// Not cleared by anyone except stopAllTweener. After the move the paths are rebuilt from
		// the new position before the callback runs.
		_curTweenerList.add(transform.DOLocalMoveX(transform.localPosition.x + delta, CardResource.MOVE_HORIZONTAL_DESKTOP_MOVE).OnComplete(() =>
		{
			changeDeskToHandAim();
			callback();
		}));
	}

	/// <summary>
	/// 桌牌竖直方向移动动画
	/// </summary>
	/// <param name="delta"></param>
	public virtual void moveVertical(float delta)
	{
		// Fixed 1 s duration, and the paths are rebuilt from the final position.
		_curTweenerList.add(transform.DOLocalMoveY(transform.localPosition.y + delta, 1).OnComplete(changeDeskToHandAim));
	}





	/// <summary>
	/// 挪到手牌面层
	/// </summary>
	public void changeHandParent()
	{
		// The world position is restored after reparenting, so the card does not jump when its
		// parent's space differs.
		var unityPos = transform.position;
		setParent(_scene.handTrans, true);
		transform.position = unityPos;
	}

	/// <summary>
	/// Depth-first search. The target is checked first, then each child's name, then that child's
	/// subtree, before the next sibling. A null target or no match returns null.
	/// </summary>
	public GameObject FindGOFromChild(GameObject target, string _targetName)
	{
		if (null == target)
		{
			return null;
		}

		GameObject result = null;

		if (target.name.Equals(_targetName))
		{
			return target;
		}

		for (var i = 0; i < target.transform.childCount; i++)
		{
			var child = target.transform.GetChild(i).gameObject;
			if (child.name.Equals(_targetName))
			{
				return child;
			}
			else if (child.transform.childCount > 0)
			{
				result = FindGOFromChild(child, _targetName);
				if (null != result)
				{
					return result;
				}
			}
		}

		return null;
	}

	public void resetNodeDataSiblingIndex()
	{
		_nodeData.siblingIndex = transform.GetSiblingIndex();
	}

	#region 备牌添加动画
	//新添加备牌，动画前相关处理
	public void addSpareNodeInit()
	{
		// First sibling, so a newly added spare card draws beneath the cards already shown.
		transform.SetAsFirstSibling();
		hideAnim();
	}

	/// <summary>
	/// 播放起始动画
	/// </summary>
	public void playStartAnim(float time = 0)
	{
		isMoving = true;
		_addSpareMoving = false;

		if (_nodeData.startAnimPath != null)
		{
			NodeAnimData animData = _nodeData.startAnimPath;
			// A time of 0 or below picks the per-area start time. Positions other than the three
			// listed use 1 s.
			if (time <= 0)
			{
				time = 1;
				switch (_nodeData.position)
				{
					case CardNodePosition.Destop:
						time = CardResource.DESKTOP_NODE_START_ANIM_TIME_F;
						break;
					case CardNodePosition.Spare:
						time = CardResource.SPARE_NODE_START_ANIM_TIME_F;
						break;
					case CardNodePosition.Hand:
						time = CardResource.HAND_NODE_START_ANIM_TIME_F;
						break;
				}
			}

			// Sound 36 plays even when the path is empty and the method then returns.
			int positionLength = animData.PositionArray == null ? 0 : animData.PositionArray.Length;
			int rotationLength = animData.RotationArray == null ? 0 : animData.RotationArray.Length;
			GMainC.audio.playSoundByID(36);
			if (positionLength == 0)
			{
				ShineEngine.Ctrl.log("no animData.PositionArray");
				return;
			}

			// When there are at least as many rotations as positions, the move time shrinks by the
			// ratio. For example, time 0.6 with 2 positions and 3 rotations gives 0.4. With more
			// positions than rotations the full time is used.
			float posTime = positionLength > rotationLength ? time : time * positionLength / rotationLength;

			if (_scene.getGMapLevelConfig().cardFlyType == 0)
			{
				playAnim2(posTime, animData, rotationLength);
			}
			else
			{
				playAnim(posTime, animData, rotationLength, time);
			}
		}
	}

	private void playAnim(float posTime, NodeAnimData animData, int maxLength, float time)
	{
		_cardBaseNodeShadow.closeShadow();

		// After the path, the card records its _originalPosition and eases over 0.5 s to
		// spareEndPos, which may have changed during the flight.
		Tweener curAnim2 = transform.DOLocalPath(animData.PositionArray, posTime)
			.OnComplete(() =>
			{
				_handToSpareMoving = false;
				this._originalPosition = transform.localPosition;
				isMoving = false;
				_curTweenerList.add(transform.DOLocalMove(spareEndPos, .5f));
			});
		_curTweenerList.add(curAnim2);

		// The rotation is applied only when the rotation array has exactly two entries, using the
		// second one as the target.
		if (maxLength == 2)
		{
			_rotateTransform.DOLocalRotateQuaternion(animData.RotationArray[1], time);
		}
	}
	
	private void playAnim2(float posTime, NodeAnimData animData, int maxLength)
	{
		if (nodeData.position == CardNodePosition.Destop)
		{
			// Desktop cards ignore the path. They fly from their current position to the midpoint
			// between (0,900) and their rest position in 40% of the time, then to the rest
			// position in 60%. For example, a rest position of (100,100) gives a midpoint of
			// (50,500).
			var pos1 = new Vector3(0, 900, 0);
			var pos2 = (nodeData.localPosition - pos1) / 2 + pos1;
			var seq = DOTween.Sequence();
			seq.Append(transform.DOLocalMove(pos2, posTime * 0.4f).SetEase(Ease.Linear));
			seq.Append(transform.DOLocalMove(nodeData.localPosition, posTime * 0.6f).SetEase(Ease.Linear));
			_cardBaseNodeShadow.playStartAnim(seq, posTime);
		}
		else
		{
			_cardBaseNodeShadow.closeShadow();
			Tweener curAnim2 = transform.DOLocalPath(animData.PositionArray, posTime)
				.OnComplete(() =>
				{
					_handToSpareMoving = false;
					this._originalPosition = transform.localPosition;
					isMoving = false;
					_curTweenerList.add(transform.DOLocalMove(spareEndPos, .5f));
				});

			_curTweenerList.add(curAnim2);
		}

		if (maxLength == 2)
		{
			var seq = DOTween.Sequence();
			// The tilt during the first 40% uses Z +45 right of the hand center and -45 left of
			// it, then settles on the second rotation.
			var _moveX = nodeData.localPosition.x > CardResource.HAND_CARD_CENTER_VECTOR3.x?45:-45;
			seq.Append(_rotateTransform.DOLocalRotate(new Vector3(55, 0 , _moveX), posTime*0.4f).SetEase(Ease.Linear));
			seq.Append(_rotateTransform.DOLocalRotate(animData.RotationArray[1].eulerAngles, posTime*0.6f).SetEase(Ease.Linear));
			seq.Play();
		}
	}

	#endregion

	#region 移动动画
	/// <summary>
	/// 手牌翻转震动 + - UP相关
	/// </summary>
	public void playFlipCardShakeLRAnim()
	{
		if (null != _animAnimator)
			_animAnimator.SetTrigger(CardResource.NODE_ANIM_TRIGGER_NAME_STRINGS[(int)NodeAnimTrigger.IsPlay]);
	}
	
	public void playLeftRightShake2Anim()
	{
		if (null != _animAnimator)
		{
			_animAnimator.SetTrigger(CardResource.NODE_ANIM_TRIGGER_NAME_STRINGS[(int)NodeAnimTrigger.LeftRightShake2]);
		}
	}

	/// <summary>
	/// 手牌连消
	/// </summary>
	public void playShakeBFAnim()
	{
		if (null != _animAnimator)
			_animAnimator.SetTrigger(CardResource.NODE_ANIM_TRIGGER_NAME_STRINGS[(int)NodeAnimTrigger.IsPlayBF]);
	}

	/// <summary>
	/// 备牌区播放点击动画
	/// </summary>
	public void playCardClickAnim()
	{
		// Auto-play skips the animation and its sound.
		if (BaseSetting.useAutoPlayMainLevel) return;
		GMainC.audio.playSoundByID(41);
		if (null != _animAnimator)
		{
			// Clicking during a running click animation sends it back to idle. Otherwise it starts
			// the animation and forces idle after a timeout of 450 if the animation is still
			// running.
			if (_animAnimator.GetCurrentAnimatorStateInfo(0).IsName("CardClick"))
			{
				_animAnimator.SetTrigger(CardResource.NODE_ANIM_TRIGGER_NAME_STRINGS[(int)NodeAnimTrigger.toIdle]);
			}
			else
			{
				_animAnimator.SetTrigger(CardResource.NODE_ANIM_TRIGGER_NAME_STRINGS[(int)NodeAnimTrigger.IsCardClick]);

				TimeDriver.instance.setTimeOut(() =>
				{
					if (_animAnimator.GetCurrentAnimatorStateInfo(0).IsName("CardClick"))
					{
						_animAnimator.SetTrigger(CardResource.NODE_ANIM_TRIGGER_NAME_STRINGS[(int)NodeAnimTrigger.toIdle]);
					}
				}, 450);
			}
		}
	}

	/// <summary>
	/// 播放快抖动或者慢抖动
	/// </summary>
	/// <param name="quick"></param>
	public void playCardQuickOrSlowShake(bool quick = false)
	{
		if (null != _animAnimator)
		{
			// Clears a pending idle trigger first. A set Animator trigger stays set until
			// consumed, so it could cut the shake short.
			_animAnimator.ResetTrigger(CardResource.NODE_ANIM_TRIGGER_NAME_STRINGS[(int)NodeAnimTrigger.toIdle]);
			_animAnimator.SetTrigger(quick ? CardResource.NODE_ANIM_TRIGGER_NAME_STRINGS[(int)NodeAnimTrigger.IsQuickShake] : CardResource.NODE_ANIM_TRIGGER_NAME_STRINGS[(int)NodeAnimTrigger.IsSlowShake]);
		}
	}

	/// <summary>
	/// 桌牌到萌龙槽牌
	/// </summary>
	/// <param name="endPos"></param>
	public void playHandToSlot(Vector3 endPos, System.Action callback)
	{
		// Parented to the slot card holder. It starts at x -274 for cardSceneType 3 and -224
		// otherwise, then moves to endPos at half scale with a 7-degree tilt. These tweens are not
		// added to _curTweenerList.
		transform.SetParent(HGameC.card.GetGameInnerUI().getModel().slot_slotCard.transform);
		transform.localScale = Vector3.one;
		transform.localRotation = Quaternion.identity;
		transform.localPosition = _scene.getGMapLevelConfig().cardSceneType == 3 ? new Vector3(-274, 0, 0) : new Vector3(-224,0,0);
		transform.DOLocalMove(endPos, CardResource.SLOT_CARD_MOVE_TIME).OnComplete(() => { callback(); });
		transform.DOScale(0.5f, CardResource.SLOT_CARD_MOVE_TIME);
		transform.DOLocalRotate(new Vector3(0, 0, 7), CardResource.SLOT_CARD_MOVE_TIME);
	}

	/// <summary>
	/// 桌牌到萌龙槽牌
	/// </summary>
	/// <param name="endPos"></param>
	public void handToSlotNoAni(Vector3 endPos)
	{
		// The same end state as playHandToSlot, applied at once.
		transform.SetParent(HGameC.card.GetGameInnerUI().getModel().slot_slotCard.transform);
		transform.localRotation = Quaternion.identity;
		transform.localPosition = endPos;
		transform.localScale = Vector3.one * 0.5f;
		transform.localEulerAngles = new Vector3(0, 0, 7);
	}


	public void playSlotToHand(Vector3 endPos, System.Action callback)
	{
		// Returns to full scale and no tilt. The callback runs when the move completes.
		transform.DOLocalMove(endPos, CardResource.SLOT_CARD_MOVE_TIME).OnComplete(() =>{ callback(); });
		transform.DOScale(1, CardResource.SLOT_CARD_MOVE_TIME);
		transform.DOLocalRotate(Vector3.zero, CardResource.SLOT_CARD_MOVE_TIME);
	}


	/// <summary>
	/// 播放待机动画
	/// </summary>
	public void playIdle()
	{
		if (null != _animAnimator)
		{
			// Both shake triggers are reset, so a pending shake cannot fire after the card goes
			// idle.
			_animAnimator.ResetTrigger(CardResource.NODE_ANIM_TRIGGER_NAME_STRINGS[(int)NodeAnimTrigger.IsQuickShake]);
			_animAnimator.ResetTrigger(CardResource.NODE_ANIM_TRIGGER_NAME_STRINGS[(int)NodeAnimTrigger.IsSlowShake]);
			_animAnimator.SetTrigger(CardResource.NODE_ANIM_TRIGGER_NAME_STRINGS[(int)NodeAnimTrigger.toIdle]);
		}
	}

	/// <summary>
	/// 播放道具自定义的Animation 并且 即将不显示
	/// </summary>
	/// <param name="inSpineAnimClipIndex"></param>
	/// <param name="inIsLoop"></param>
	protected TrackEntry playSpineAnim(int inSpineAnimClipIndex = -1, bool inIsLoop = false)
	{
		// Returns null when the card has no prop, so callers must check before subscribing to the
		// entry.
		if (null == _cardPropData)
		{
			return null;
		}

		return _cardPropData.playSpineAnim(inSpineAnimClipIndex, inIsLoop);
	}

	/// <summary>
	/// 播放道具自定义的Animation 结束
	/// </summary>
	/// <param name="entry"></param>
	protected virtual void playSpineAnimOver(TrackEntry entry)
	{
		// Unsubscribing makes the handler run once per subscription. Overrides need to call this
		// base method to keep that.
		entry.Complete -= playSpineAnimOver;
	}

	/// <summary>
	/// 播放道具自定义的Animation 结束 1
	/// </summary>
	/// <param name="entry"></param>
	protected virtual void playSpineAnimOver2(TrackEntry entry)
	{
		entry.Complete -= playSpineAnimOver2;
	}
	#endregion

	#region 备牌区最后一张spare的特效
	Sequence spareEndSequence = null;

	/// <summary>
	/// 播放备牌结束动画（使用瞬移过度牌，单张卡牌）
	/// </summary>
	public virtual void playSpareEndAnim2(System.Action callback)
	{
		// Stage one lasts endStep1Time: move by (40,200), rotate to (40,30,0) and squash to scale
		// (0.4,0.3).
		if(transform == null)
			return;

		hideTooltip();
		spareEndSequence = DOTween.Sequence();
		spareEndSequence.Append(transform.DOLocalMove(transform.localPosition + new Vector3(40, 200), MonoSingleton<CardParams>.Instance.endStep1Time));
		spareEndSequence.Insert(0, transform.DORotate(new Vector3(40, 30), MonoSingleton<CardParams>.Instance.endStep1Time));
		spareEndSequence.Insert(0, transform.DOScale(new Vector3(0.4f, 0.3f), MonoSingleton<CardParams>.Instance.endStep1Time));
		// Stage two shrinks the card away and creates a gold text with an empty number just above
		// and left of it. The text fades in and follows a curve to (0, spareDelta), then is
		// destroyed and the callback runs.
		spareEndSequence.OnComplete(() =>
		{
			transform.DOScale(0, 0.2f);
			GMainC.audio.playSoundByID(74);
			VibrationControl.play(VibrationType.NotePeek4);
			var goldTextObj = LoadControl.getAsset(CardResource.PATH_GOLD_TEXT);
			goldTextObj.transform.SetParent(transform.parent);

			goldTextObj.transform.localScale = Vector3.one*0.9f;
			goldTextObj.transform.localPosition = transform.localPosition + new Vector3(-20,40);
			goldTextObj.transform.localRotation = Quaternion.identity;
			goldTextObj.transform.Find("Text_num").GetComponent<Text>().text = "";
			CanvasGroup alpha = goldTextObj.GetComponent<CanvasGroup>();
			alpha.alpha = 0;
			var array = CardUtility.CalculateQuadraticParameter(goldTextObj.transform.localPosition,new Vector3(0,_scene.spareDelta), new Vector3(0,goldTextObj.transform.localPosition.y,0));
			// spareEndSequence is replaced inside its own completion, so clearSequence completes
			// whichever stage is current.
			spareEndSequence = DOTween.Sequence();
			spareEndSequence.Append(alpha.DOFade(1, MonoSingleton<CardParams>.Instance.endStep2GoldAppearTime));
			spareEndSequence.Append(goldTextObj.transform.DOLocalPath(array, MonoSingleton<CardParams>.Instance.endStep2GoldMoveTime).SetEase(Ease.Linear));
			spareEndSequence.OnComplete(() =>
			{
				GameObject.Destroy(goldTextObj);
				callback?.Invoke();
			});
		});
	}

	/// <summary>
	/// 坠落移动
	/// </summary>
	public void fallMovement(Action callback = null)
	{
		// Falls to y minus the larger of Screen.height and BASE_HEIGHT, so the card clears the
		// screen even on short displays.
		var t1 = transform.DOLocalMoveY(-(Screen.height < ConstData.BASE_HEIGHT ? ConstData.BASE_HEIGHT : Screen.height), 0.8f);
		t1.SetEase(Ease.InCubic);
		// Appended with +=, so any completion handler already on the tween is kept.
		t1.onComplete += () =>
		{
			if (null != callback)
			{
				callback();
			}
		};

		_curTweenerList.add(t1);
	}
	#endregion

	#region 牌的协同移动

	/// <summary>
	/// 是否是收备牌移动的首张
	/// </summary>
	/// <param name="from">比较的卡牌</param>
	/// <returns>是否是首张</returns>
	public virtual bool matchClear(CardBaseNode from)
	{
		return false;
	}

	/// <summary>
	/// 是否是第一张备牌移动（取决数字是否相同）
	/// </summary>
	/// <param name="from">比较的卡牌</param>
	/// <returns>是否是首张</returns>
	public virtual bool isFirstNumMatch(CardBaseNode from)
	{
		return true;
	}

	/// <summary>
	/// 移除上方卡牌
	/// </summary>
	/// <param name="insID">上卡牌对象</param>
	public void removeCoveredCard(int insID)
	{
		// Removing an id that is not in the set still runs the checks below.
		_nodeData.upNodes.remove(insID);
		if (_nodeData.upNodes.Count == 0)
		{
			setBlackMaskActive(false);
			// Only an initialized, face-down card flips, and only when its last cover is gone.
			if (_inited && !_isFront)
			{
				if (nodeType == NodeType.PalindromeBall && isTopOnly())
				{
					var node = _scene.getCardNode(insID);
					if (node != null)
						node.canUndo = false;
				}

				// During the random-card tutorial stop, the card is handed to the tutorial and the
				// method returns without flipping and without recording restore info.
				if (HGameC.tutorial.GetIsStopRandomCard() && _nodeData.isRandomCard)
				{
					HGameC.tutorial.SetStopRandomCardObj(this);
					GameC.guide.triggerEvent(1125);
					return;
				}
				
				turnBackToFront();
			}
		}

		// Restore data is refreshed after each cover removal that reaches this point.
		recordRestoreInfo(false);
	}

	public virtual void CheckNoUpperCard()
	{
		if (_nodeData.upNodes.Count == 0)
		{
			OnNoUpperCard();
		}
	}

	protected virtual void OnNoUpperCard()
	{
	}

	/// <summary>
	/// 增加覆盖牌的数量
	/// </summary>
	/// <param name="insID">增加卡牌的实例</param>
	public void backCoveredCard(int insID)
	{
		// The count is read before the new id is added, so 0 here means the card was uncovered
		// until now. Such a card flips face down unless initNeedShow is set. Cards with
		// initNeedShow stay face up under the black mask, except for buff ID 10.
		if (_nodeData.upNodes.Count == 0 && !_nodeData.initNeedShow)
		{
			turnFrontToBack();
		}
		else if (nodeData.initNeedShow && _nodeData.buffID != 10)
		{
			setBlackMaskActive(true);
		}

		_nodeData.upNodes.add(insID);
		recordRestoreInfo(false);
	}


	/// <summary>
	/// 移动到主牌堆
	/// </summary>
	/// <param name="index">展示的序列，从左至右</param>
	/// <param name="num">表示要显示几层备牌，转连击和 nCard</param>
	/// <param name="overCall">是否播放完成</param>
	public void moveCloseToMain(int num, int index, Action overCall = null, bool firstMove= false)
	{
		// 在折叠状态
		if (_scene.IsHandCardFold)
		{
			// In fold mode only the first maxList spare positions move. One slot is reserved
			// unless this is the first move, which reserves it only when the spare list exceeds
			// the fold limit and the hand holds one card. For example, with a limit of 3 on a
			// later move, indexes 0 and 1 move and index 2 stays.
			int maxList = _scene.HandCardMaxFoldNum;
			if (!firstMove)
			{
				maxList--;
			}
			else
			{
				if (_scene.SpareList.Count > _scene.HandCardMaxFoldNum)
				{
					// 备牌区没有卡牌了 需要展示最大折叠数量的牌
					if (_scene.GetHandListCount() == 1)
					{
						maxList--;
					}
				}
			}
			if (index >= maxList)
			{
				return;
			}
		}

		// Each index shifts the target left by SUB_CARD_SPACE_F. For example, if the spacing were
		// 30, index 2 would target 60 left of the spare center.
		var offset = new Vector3(CardResource.SUB_CARD_SPACE_F * index, 0);
		spareEndPos = CardResource.SPARE_NODE_CENTER_VECTOR3 - offset;
		// During a streak, hand-to-spare or add-spare move, only the target is stored, and the
		// running move or the next start path picks it up.
		if (_streakToSpareMoving)
		{
			continueMoveFromStreakToSpare();
			return;
		}

		if (_handToSpareMoving)
		{
			return;
		}

		if (_addSpareMoving)
		{
			return;
		}

		if (_extraMoveSeq != null)
		{
			// DOTween's OnComplete replaces the previous completion callback, so if this is called
			// again before the extra move ends, only the last call's move and overCall run.
			_extraMoveSeq.OnComplete(() =>
			{
				// The index is looked up again because the spare list may have shifted during the
				// extra move. Only a non-negative index replaces the target; otherwise the target
				// computed above stands.
				index = _scene.GetSpareIndexByInstanceId(instanceID);
				if (index >= 0)
				{
					var _offset = new Vector3(CardResource.SUB_CARD_SPACE_F * index, 0); 
					_spareEndPos = CardResource.SPARE_NODE_CENTER_VECTOR3 - _offset;
				}

				var tweener = transform.DOLocalMove(spareEndPos, CardResource.MOVE_ON_SUB_TIME_F);
				tweener.OnComplete(() =>
				{
					if(null != overCall)
					{
						overCall();
					}

					ClearExtraAnim();
				});
			});
		}
		else
		{
			// Any tween in progress is completed before the card slides to its new slot.
			stopAllTweener();
		
			// 添加动画结束移动
			_curTweenerList.add(transform.DOLocalMove(spareEndPos, CardResource.MOVE_ON_SUB_TIME_F).OnComplete(() =>
			{
				if(null != overCall)
				{
					overCall();
				}

				ClearExtraAnim();
			}));
		}
	}

	public void moveCloseToMain(int index, Action overCall = null, bool firstMove = false)
	{
		// Passes 1 as the layer count.
		moveCloseToMain(1, index, overCall, firstMove);
	}

	/// <summary>
	/// 额外牌移动其
	/// </summary>
	public void extraMoveToSpare(float duration = 0)
	{
		// A duration of 0 or below uses EXTRA_MOVE_TIME.
		if (duration <= 0) duration = CardResource.EXTRA_MOVE_TIME;
		setShadowEnable(true);
		setBackActive(true);
		// The control point at y 800 above the target's x makes the card arc high before dropping
		// into the spare slot while spinning one full turn.
		var path = CardUtility.CalculateQuadraticParameter(localPosition, spareEndPos, new Vector3(spareEndPos.x, 800));
		_extraMoveSeq = DOTween.Sequence();
		_extraMoveSeq.Append(transform.DOLocalPath(path, duration));
		_extraMoveSeq.Insert(0, transform.DOLocalRotate(Vector3.forward * 360, duration, RotateMode.FastBeyond360));
		_cardBaseNodeShadow.extraMoveToSpare();
	}
	
	/// <summary>
	/// 额外牌移动2(增加缩放 + 转圈)
	/// 备牌相同点击随机动画2
	/// </summary>
	/// <param name="randomPos"></param>
	public void ExtraMoveToSpareNew(int randomPos)
	{
		float startTime = MonoSingleton<CardParams>.Instance.extraCard1Time;
		setShadowEnable(true);
		setBackActive(true);
		// Starts tiny and upside down, then grows to extraCard1Scale on the first leg and back to
		// 1 on the second.
		transform.localScale = Vector3.one * (0.3f);
		transform.localRotation = Quaternion.Euler(0, 0, 180);
		// 随机动画
		Vector3 pos = localPosition + new Vector3(-200, 300, 0);
		// randomPos is an int, so randomPos / 2 truncates. For example, 100 gives a midpoint of
		// (-600,-100), and 101 gives (-599,-100).
		Vector3 centerPos = new Vector3(-700 + randomPos, -150 + randomPos / 2, 0);
		// 角度随机360度倍数
		var array =
			CardUtility.CalculateQuadraticParameter(localPosition, centerPos, pos);
		Vector3 pos2 = new Vector3(centerPos.x, spareEndPos.y, 0);
		var array2 = CardUtility.CalculateQuadraticParameter(centerPos, spareEndPos, pos2);
		// 旋转角度
		Vector3 rot1 = new Vector3(0, 0, 360 + UnityEngine.Random.Range(0, MonoSingleton<CardParams>.Instance.extraCard1RotateRandom));

		_extraMoveSeq = DOTween.Sequence();
		_extraMoveSeq.Append(transform.DOLocalPath(array, startTime).SetEase(MonoSingleton<CardParams>.Instance.extraCard1Ease));
		_extraMoveSeq.Insert(0, transform.DOScale(MonoSingleton<CardParams>.Instance.extraCard1Scale, MonoSingleton<CardParams>.Instance.extraCard1ScaleTime));
		_extraMoveSeq.Insert(0, transform.DORotate(rot1, startTime, RotateMode.FastBeyond360));
		_extraMoveSeq.Insert(startTime, transform.DORotate(new Vector3(0, 0, 360), MonoSingleton<CardParams>.Instance.extraCard2RotateTime));
		_extraMoveSeq.Insert(startTime, transform.DOLocalPath(array2, MonoSingleton<CardParams>.Instance.extraCard2Time).SetEase(MonoSingleton<CardParams>.Instance.extraCard2Ease));
		_extraMoveSeq.Insert(startTime, transform.DOScale(1, MonoSingleton<CardParams>.Instance.extraCard2Time));
	}
	/// <summary>
	/// 清除额外移牌
	/// 通过是否为空判断移动状态
	/// </summary>
	public void ClearExtraAnim()
	{
		// moveCloseToMain uses a non-null sequence to mean an extra move is in progress, so this
		// must run once that move is done.
		_extraMoveSeq = null;
	}

	/// <summary>
	/// 移动到远离主牌堆
	/// </summary>
	/// <param name="num"></param>
	public void moveFarAwayFromMain(int num)
	{
		// 在折叠状态
		if (_scene.IsHandCardFold)
		{
			// In fold mode one slot is reserved while the hand has cards, and positions beyond the
			// limit do not move. For example, with a limit of 3 and a non-empty hand, num 3 is
			// skipped and num 2 moves.
			int maxList = _scene.HandCardMaxFoldNum;
			if (_scene.GetHandListCount() > 0)
			{
				maxList--;
			}
			if (num > maxList)
			{
				return;
			}
		}
		// Only x is tweened below, so the card keeps its current y.
		var offset = new Vector3(CardResource.SUB_CARD_SPACE_F * num, 0);
		spareEndPos = CardResource.SPARE_NODE_CENTER_VECTOR3 - offset;

		// While the previous card's reward plays, the new target is stored but nothing moves.
		if(_preCardRewarding == true)
		{
			return;
		}
		if (_streakToSpareMoving)
		{
			continueMoveFromStreakToSpare();
			return;
		}

		if (_handToSpareMoving)
		{
			return;
		}

		stopAllTweener();

		// 添加动画结束移动
		_curTweenerList.add(transform.DOLocalMoveX(spareEndPos.x, CardResource.MOVE_ON_SUB_TIME_F));
	}

	#endregion
	#region 备牌堆起始动画相关


	public Vector3 spareEndPos
	{
		set { _spareEndPos = value; }
		get { return _spareEndPos; }
	}

	/// <summary>
	/// 开始备牌区域移动
	/// </summary>
	public void startSpareMoving()
	{
		// Resetting the time to -1 makes continueMoveFromStreakToSpare a no-op until
		// MoveFromStreakToSpare actually starts.
		_streakToSpareMoving = true;
		_spareMoveLastTime = -1;
	}

	/// <summary>
	/// 备牌区域移动
	/// </summary>
	public void MoveFromStreakToSpare()
	{
		_spareMoveLastTime = DateControl.getTimeMillis();

		// Reparented to the spare layer keeping its world position, then placed at its stored
		// sibling index.
		setParent(_scene.spareTrans, true);
		transform.SetSiblingIndex(_nodeData.siblingIndex);

		// The card starts above its target by NUM_CARD_REWARD_POS_Y plus spareDelta. On a pad, the
		// gap also grows by the screen width scaled to the base aspect ratio minus the base
		// height.
		float offset = CardResource.NUM_CARD_REWARD_POS_Y + _scene.spareDelta;
		//小ipad高度不一样 , 备牌初始位置调整
		if (MatchUtil.IsPad())
			offset += UnityEngine.Screen.width * 1f * ConstData.BASE_HEIGHT / ConstData.BASE_WIDTH - ConstData.BASE_HEIGHT;
		this.transform.localPosition = spareEndPos + new Vector3(0, offset);

		Tweener t1 = transform.DOLocalMove(spareEndPos, MonoSingleton<CardParams>.Instance.streak2SpareTime2).
			SetEase(MonoSingleton<CardParams>.Instance.streak2Spare2Ease).
			OnComplete(moveFromStreakToSpareComplete);
		_curTweenerList.add(t1);
	}

	/// <summary>
	/// 移动到备牌区域完成
	/// </summary>
	private void moveFromStreakToSpareComplete()
	{
		// Resets both markers, so later spare moves tween normally again.
		_spareMoveLastTime = -1;
		_streakToSpareMoving = false;
	}

	/// <summary>
	/// 继续备牌区域移动
	/// </summary>
	private void continueMoveFromStreakToSpare()
	{
		// 表示备牌移动开始
		if (_spareMoveLastTime == -1)
		{
			return;
		}

		stopAllTweener();

		// The difference in milliseconds is converted to a tween duration in seconds. Any value
		// above 0.5 becomes 0.5 and a negative value becomes 0.1. For example, 120 ms elapsed
		// gives 0.12.
		float spareMoveTime = (DateControl.getTimeMillis() - _spareMoveLastTime) / 1000f;
		// Caps the catch-up tween at 0.5 s.
		if (spareMoveTime > 0.5f)
		{
			spareMoveTime = 0.5f;
		}
		else if (spareMoveTime < 0)
		{
			spareMoveTime = 0.1f;
		}

		// Joker cards keep DOTween's default ease. Other cards move linearly.
		if (this is CardJokerNode)
		{
			Tweener t1 = transform.DOLocalMove(spareEndPos, spareMoveTime);
			t1.OnComplete(moveFromStreakToSpareComplete);
			_curTweenerList.add(t1);
		}
		else
		{
			Tweener t1 = transform.DOLocalMove(spareEndPos, spareMoveTime).SetEase(Ease.Linear);
			t1.OnComplete(moveFromStreakToSpareComplete);
			_curTweenerList.add(t1);
		}
	}

	#endregion
	/// <summary>
	/// 从主牌堆移动到备牌
	/// </summary>
	/// <param name="endPos"></param>
	public void moveBackToStreak(Vector3 endPos)
	{
		// Hides the tooltip without clearing the hint request.
		unableTooltip();
		if (tweenerCore != null && !tweenerCore.IsComplete())
		{
			tweenerCore.Kill();
		}

		// A 20-point cubic Bezier from the card through (0,300) and the origin to endPos.
		var path = CardUtility.CalculateThirdOrderBezierRewardPath(20, new[]
		{
			transform.localPosition,
			new Vector3(0, 300, 0),
			Vector3.zero,
			endPos,
		});
		// The scale reaches zero 0.1 s before the path ends.
		_curTweenerList.add(transform.DOScale(Vector3.zero, CardResource.MOVE_REWARD_TIME_F - 0.1f));
		var tweener = transform.DOLocalPath(path, CardResource.MOVE_REWARD_TIME_F);
		tweener.OnComplete(() =>
		{
			// dispose runs inside this tween's completion and then the object is destroyed at
			// once, so nothing may use this node after the move ends.
			dispose();

			GameObject.DestroyImmediate(this.transform.gameObject);
			tweenerCore = null;
		});
		_curTweenerList.add(tweener);
	}

	/// <summary>
	/// 检测桌面鼠标是否消除
	/// </summary>
	private void checkEliminateMouse()
	{
		if (NodeUnderCardType.Mouse == this._nodeData.underCardType && this._mouseLastStep > 0)
		{
			// Convert.ToInt32 returns 0 for a null string, so the first time the kept value is
			// absent the success guide fires and the stored count becomes "1".
			if (HGameC.tutorial.IsNowTutorLevel(1500))
			{
				var eliminateIndex = Convert.ToInt32(HGameC.player.hsystem.getKeepString(ConstData.GUIDE_ELIMINATE_MOUSE_SUCCESS));
				if (eliminateIndex == 0)
				{
					GameC.guide.triggerEvent(1144, true);
					HGameC.player.hsystem.saveKeepStringOffLine(ConstData.GUIDE_ELIMINATE_MOUSE_SUCCESS, (++eliminateIndex).ToString());
				}
			}

			//功能，老鼠被带走，清除老鼠的保存操作
			var _util = _scene.getCardCardDataUtil();
			// Drops the saved operation for this mouse (type 3, args 84 and 0) from the scene's
			// operation data.
			GameLevelOperationData opData = new GameLevelOperationData();
			opData.type = 3;
			opData.args = new int[] { 84, 0 };
			_util.clearOperateData(opData, false);

			_scene.clearOperate();
			_scene.setEnableCardClick(false);

			// Both animation layers move to topTrans at the same on-screen positions, so they draw
			// above other cards while the aida animations play.
			var _stopCanvas = (RectTransform)_scene.topTrans;
			Vector3 _backLocalPos = GameObjectUtil.TransLocalToOtherLocalPos(
				_animBackTransform.localPosition, _animBackTransform, _stopCanvas);
			Vector3 _frontLocalPos = GameObjectUtil.TransLocalToOtherLocalPos(
				_animFrontTransform.localPosition, _animFrontTransform, _stopCanvas);

			GGameUtils.setCusParent(_animBackTransform, _stopCanvas);
			GGameUtils.setCusParent(_animFrontTransform, _stopCanvas);
			_animBackTransform.localPosition = _backLocalPos;
			_animFrontTransform.localPosition = _frontLocalPos;
			_scene.ExtraCardEffectNum++;
			if (_backSkele != null && _backSkele.AnimationState != null)
			{
				// The back skeleton's completion triggers the card reward. Without a back
				// animation state the reward is given at once.
				_backSkele.AnimationState.SetAnimation(0, "aida_b", false).Complete += onMouseOver;

			}
			else
			{
				onMouseOver();
			}

			if (_frontSkele != null && _frontSkele.AnimationState != null)
			{
				_frontSkele.AnimationState.SetAnimation(0, "aida_a", false);
			}
		}
	}

	/// <summary>
	/// 测试环境检测桌面鼠标是否消除
	/// </summary>
	public bool checkEliminateMouseTester()
	{
		return NodeUnderCardType.Mouse == this._nodeData.underCardType && this._mouseLastStep > 0;
	}

	/// <summary>
	/// 鼠标和按钮相关
	/// </summary>
	/// <param name="tValue"></param>
	private void refreshMouse(int tValue)
	{
		// The counter and its text are updated before the zero check, so callers see the new
		// value.
		_mouseLastStep = tValue;
		_mouseText.text = "" + tValue;
		if (tValue == 0)
		{
			if (HGameC.tutorial.IsNowTutorLevel(1500))
			{
				// The failure guide fires once, following the same kept-string scheme as the
				// success guide.
				var eliminateIndex = Convert.ToInt32(HGameC.player.hsystem.getKeepString(ConstData.GUIDE_ELIMINATE_MOUSE_FAIL));
				if (eliminateIndex == 0)
				{
					GameC.guide.triggerEvent(1144, false);
					HGameC.player.hsystem.saveKeepStringOffLine(ConstData.GUIDE_ELIMINATE_MOUSE_FAIL, (++eliminateIndex).ToString());
				}
			}


			var _stopCanvas = (RectTransform)_scene.topTrans;
			var _frontLocalPos = GameObjectUtil.TransLocalToOtherLocalPos(
				_animFrontTransform.localPosition, _animFrontTransform, _stopCanvas);

			// The back layer hides, and the front layer moves to topTrans and runs left by a full
			// screen width over 4 s before returning under _animTransform hidden.
			_animBackTransform.gameObject.SetActive(false);
			GGameUtils.setCusParent(_animFrontTransform, _stopCanvas);
			_animFrontTransform.localPosition = _frontLocalPos;
			_frontSkele.AnimationState.SetAnimation(0, "run", true);
			_mouseText.gameObject.SetActive(false);

			_animFrontTransform.DOLocalMoveX(_frontLocalPos.x - Screen.width, 4).OnComplete(() =>
				{
					GGameUtils.setCusParent(_animFrontTransform, _animTransform);
					_animFrontTransform.gameObject.SetActive(false);
				});
			_scene.clearOperate();
			// With no spare cards left, the mouse adds mouseRewardNum cards instead of stealing.
			if (_scene.getSpareCardCount() == 0)
			{
				
				_scene.ExtraCardEffectNum++;
				_scene.StartCoroutine(_scene.addMoreCardToSpareFromDesk(_animFrontTransform.localPosition, _scene.getGMapLevelConfig().mouseRewardNum, ConstData.SpareGenFunc.Mouse));
			}
			else
			{
				_scene.setEnableCardClick(false);

				// Otherwise a mouse panel scales, rotates and fades in over 0.45 s. It then takes
				// mouseStealNum cards, and after a timeout of 2200 it fades out, is destroyed,
				// re-enables clicks and checks the spare pile.
				LoadControl.loadOne(CardResource.MOUSE_SHOW_PREFABS_PATH_S, () =>
				{
					var mouseObj = LoadControl.getAsset(CardResource.MOUSE_SHOW_PREFABS_PATH_S);

					var showPos = mouseObj.transform.localPosition;
					GGameUtils.setCusParent(mouseObj.transform, _scene.topTrans);
					mouseObj.transform.localPosition = showPos;
					mouseObj.transform.localScale = Vector3.zero;
					mouseObj.transform.DOScale(Vector3.one, 0.45f);
					mouseObj.transform.localRotation = new Quaternion(0, 0, -180, 1);
					mouseObj.transform.DORotate(Vector3.zero, 0.45f);
					var cg = mouseObj.transform.GetComponent<CanvasGroup>();
					cg.alpha = 0;

					cg.DOFade(1, 0.45f).OnComplete(() =>
					{
						var array = (RectTransform)mouseObj.transform.Find("mid");
						var stopY = mouseObj.transform.Find("mid2").transform.localPosition.y;

						_scene.removeCardByMouse(_scene.getGMapLevelConfig().mouseStealNum, array, stopY);
						TimeDriver.instance.setTimeOut(() =>
						{
							mouseObj.transform.DOScale(Vector3.zero, 0.45f);
							cg.DOFade(0, 0.45f).OnComplete(() =>
							{
								GameObject.Destroy(mouseObj);
								_scene.setEnableCardClick(true);
								_scene.checkSpareMoreCard(true);
							});
						}, 2200);
					});
				});
			}
		}
	}

	private void onMouseOver(TrackEntry trackEntry)
	{
		// Unsubscribing keeps the reward from firing twice if the entry completes again.
		trackEntry.Complete -= onMouseOver; //disable callback
		doMouseOver();
	}

	private void onMouseOver()
	{
		doMouseOver();
	}

	private void doMouseOver()
	{
		// Cards come from the back layer's position, which still lies in topTrans space at this
		// point.
		_scene.StartCoroutine(_scene.addMoreCardToSpareFromDesk(_animBackTransform.localPosition, _scene.getGMapLevelConfig().mouseRewardNum, ConstData.SpareGenFunc.Mouse));
		_scene.clearOperate();
		_scene.setEnableCardClick(true);

		// The CanvasGroups exist only for this 0.5 s fade, and disposeAnimState removes them.
		CanvasGroup bgroupAlpha = _animBackTransform.gameObject.AddComponent<CanvasGroup>();
		CanvasGroup fgroupAlpha = _animFrontTransform.gameObject.AddComponent<CanvasGroup>();
		DOTween.To(() => bgroupAlpha.alpha, x =>
		{
			bgroupAlpha.alpha = x;
			fgroupAlpha.alpha = x;
		}, 0, 0.5f).onComplete = () =>
		{
			disposeAnimState();
		};
	}

	private void disposeAnimState()
	{
		// Hides both layers, returns them under _animTransform with the back first so it draws
		// behind, and removes fade CanvasGroups so a later show starts opaque.
		_animFrontTransform.gameObject.SetActive(false);
		_animBackTransform.gameObject.SetActive(false);
		GGameUtils.setCusParent(_animBackTransform, _animTransform);
		GGameUtils.setCusParent(_animFrontTransform, _animTransform);
		_animBackTransform.SetAsFirstSibling();
		var bg = _animBackTransform.gameObject.GetComponent<CanvasGroup>();
		if (bg != null)
		{
			GameObject.Destroy(bg);
		}

		var fg = _animFrontTransform.gameObject.GetComponent<CanvasGroup>();
		if (fg != null)
		{
			GameObject.Destroy(fg);
		}
	}

	/// <summary>
	/// 消除1次,包含时钟的回溯，冰冻的解除，饼干的变成碗
	/// </summary>
	public void eliminateOnce()
	{
		#region "回溯"
		// Only one blocking buff is cleared per elimination, checked in the order 1, 7, 2. For
		// example, a card with buffs 1 and 7 loses buff 1 now and buff 7 on the next hit. Each
		// clears its own saved operation.
		if (hasBuff(1))
		{
			this.removeBuff(1);
			CardCardDataUtil util = _scene.getCardCardDataUtil();
			GameLevelOperationData opData = new GameLevelOperationData();
			opData.type = 3;
			opData.args = new int[] { 71, 0 };
			util.clearOperateData(opData, false);
			return;
		}
		#endregion

		#region "解除冰冻"
		// 解除冰冻buff
		if (hasBuff(7))
		{
			this.removeBuff(7);
			CardCardDataUtil util = _scene.getCardCardDataUtil();
			GameLevelOperationData opData = new GameLevelOperationData();
			opData.type = 3;
			opData.args = new int[] { 80, 0 };
			util.clearOperateData(opData, false);
			return;
		}
		#endregion

		#region "Catch解除"
		if (hasBuff(2))
		{
			removeCatchNode();
			removeBuff(2);
			_scene.afterCatchMoveOut();
			CardCardDataUtil util = _scene.getCardCardDataUtil();
			GameLevelOperationData opData = new GameLevelOperationData();
			opData.type = 3;
			opData.args = new int[] { 73, 0 };
			util.clearOperateData(opData, false);
			return;
		}
		#endregion

		#region "点击牌是魔法效果" 

		// 减少魔法轮次
		if (hasBuff(13))
		{
			NodeBuffData data = getBuffData(13);
			data.activation = false;
			this.removeBuff(13);
			_scene.removeMagic(this, data);
		}

		#endregion

		ClearCollectDesk();
		this.doEliminateOnce();
	}

	protected virtual void doEliminateOnce()
	{
		// The base elimination step only checks for a mouse under the card.
		checkEliminateMouse();
	}

	public virtual void deepEliminate()
	{
		eliminateOnce();
	}

	public virtual bool canBeDeepEliminate()
	{
		// Only cards with no prop and no buff lock count.
		return _cardPropData == null && !beBuffLocked();
	}

	public bool canBeBlackHoleKill()
	{
		// Blocked by active buff status 3 or 12. Subclasses can add further limits through
		// CheckBeBlackHoleKill.
		return !hasActivationBuffStatus(3) &&
		 	   !hasActivationBuffStatus(12) &&
		        CheckBeBlackHoleKill();
	}

	protected virtual bool CheckBeBlackHoleKill()
	{
		return true;
	}
	
	public virtual bool canBeRocketKill()
	{
		// Blocked by any of active buff statuses 4, 5, 12 or 13.
		return !hasActivationBuffStatus(4) &&
		       !hasActivationBuffStatus(5) && 
		       !hasActivationBuffStatus(12) && 
		       !hasActivationBuffStatus(13);
	}

	public virtual bool canBeTennisKill()
	{
		return false;
	}

	public virtual bool canBeWildKill()
	{
		// Needs no prop, no buff lock, no running move and an uncovered card with no active status
		// 3.
		return _cardPropData == null && !beBuffLocked() && !isMoving &&isTop();
	}

	public virtual bool canBeArrowPlusMinusChange()
	{
		return false;
	}

	public bool canRemove()
	{
		// Blocked by active buff status 1, 2 or 7, and by subclasses through canRemove2.
		return canRemove2() && !hasActivationBuffStatus(1) && !hasActivationBuffStatus(2) && !hasActivationBuffStatus(7);
	}

	protected virtual bool canRemove2()
	{
		return true;
	}

	private GameObject createGameObjectToEffect(string path)
	{
		GameObject gameObject = LoadControl.getAsset(path);
		Transform trans = gameObject.transform;
		trans.SetParent(transform);
		trans.localPosition = Vector3.zero;
		trans.localRotation = Quaternion.identity;

		// Children and root are each scaled by 10, so a child ends up 100 times its prefab size
		// relative to this card.
		for (int i = 0; i < trans.childCount; ++i)
		{
			trans.GetChild(i).localScale = trans.GetChild(i).localScale * 10;
		}

		trans.localScale = trans.localScale * 10;
		return gameObject;
	}

	/// <summary>
	/// 牌必须重合到一半以上，然后刀光砍过去，最后显示盛开动画，然后显示下面的牌
	/// </summary>
	/// <param name="coverNode">上方卡牌</param>

	public void clearCoverNodeAnim(CardBaseNode coverNode)
	{
		// A node that is not initialized is left alone.
		if(!_inited)
		{
			return;
		}

		effKnifeLight(null);
		TimeDriver.instance.setTimeOut(()=>{
			// Sound 50 is delayed by 267 so it lines up with the knife light.
			GMainC.audio.playSoundByID(50);
		},267);

		Vector3 coverPos = coverNode.transform.localPosition;
		// The card flies away from the covering card's side. If the cover sits left of this card,
		// the card goes up 360 and then 1200 further left.
		bool isLeft = coverPos.x < this.transform.localPosition.x;
		float rotationZ = isLeft ? 720 : -720;
		Vector3 endPos = new Vector3(coverPos.x, coverPos.y + 360);

		Vector3 endPos2 = coverPos + (isLeft ? new Vector3(-1200, 360) : new Vector3(1200, 360));
		transform.localRotation = Quaternion.Euler(new Vector3(60, 0, 0));
		this.transform.DOLocalPath(GGameUtils.cmakeCurve(coverPos, endPos, endPos2, endPos2, 10), CardResource.MOVE_HAND_TO_DESKTOP_TIME_F).SetEase(Ease.InCubic);
		// Four times 720 degrees, which is eight turns. dispose runs when the spin ends, not when
		// the path ends.
		transform.DOLocalRotate(new Vector3(60, 0, rotationZ * 4), CardResource.ROTATE_HAND_TO_DESKTOP_TIME_F * 2, RotateMode.FastBeyond360).OnComplete(()=>{
			dispose();
		}).SetEase(Ease.InCubic);
	}

	/// <summary>
	/// 刀光特效
	/// </summary>
	protected void effKnifeLight(Action callback)
	{
		// Loaded asynchronously. The loaded resource is released right after the instance is made,
		// and the instance destroys itself when its Spine animation completes, then calls the
		// callback.
		LoadControl.loadOne(CardResource.CARD_DAOGUANG,()=>{
				var knifeLightObj = LoadControl.getAsset(CardResource.CARD_DAOGUANG);
				knifeLightObj.transform.SetParent(transform, true);
				knifeLightObj.transform.localPosition = Vector3.zero;
				knifeLightObj.transform.localScale = Vector3.one * 2;
				SkeletonAnimation skeAni = knifeLightObj.GetComponent<SkeletonAnimation>();
				LoadControl.unloadOne(CardResource.CARD_DAOGUANG);

				skeAni.state.SetAnimation(0, CardResource.CARD_DAOGUANGNAME, false).Complete += entry =>
				{
					GameObject.DestroyImmediate(knifeLightObj);
					if(null != callback)
					{
						callback();
					}
				};
		},-1);
	}

	/// <summary>
	/// 隐藏动画状态
	/// </summary>
	public void hideAnim()
	{
		if (_cardPropData != null)
		{
			_cardPropData.hidePropAnim();
		}
	}

	public void hideAllAnim()
	{
		if (_cardPropData != null)
		{
			_cardPropData.hideAll();
		}
	}

	public void moveFromDeskToLocker(Vector3 aimPos, Action callback = null)
	{
		isMoving = true;
		stopAllTweener();
		// The subclass hook runs before the flight starts.
		moveFromDeskToLockerStart();
		
		Canvas transCanvas = transform.gameObject.GetComponent<Canvas>();
		if (null == transCanvas)
		{
			transCanvas = this.transform.gameObject.AddComponent<Canvas>();
		}

		transCanvas.overrideSorting = true;
		// The sorting order of 109 puts the card above siblings, one below the black-hole flight.
		transCanvas.sortingOrder = 109;

		_curTweenerList.add(transform.DOLocalMove(aimPos, 0.8f));
		float rot = transform.localPosition.x < CardResource.HAND_CARD_CENTER_VECTOR3.x ? -360 : 360;
		// Three turns toward the side of the hand center, minus the root transform's current
		// angles.
		_curTweenerList.add(_rotateTransform.DOLocalRotate(3 * rot * Vector3.forward - transform.localRotation.eulerAngles,
			0.8f, RotateMode.FastBeyond360));
		// When the card reaches half scale, it starts a 0.3 s shrink to zero while the end hook
		// and callback run at once.
		_curTweenerList.add(transform.DOScale(0.5f, 0.8f).OnComplete(() =>
		{
			transform.DOScale(0, 0.3f);
			moveFromDeskToLockerEnd();
			if (null != callback)
			{
				callback();
			}
		}));
	}

	/// <summary>
	/// 从桌面到关卡开始调这个
	/// </summary>
	protected virtual void moveFromDeskToLockerStart()
	{
	}

	/// <summary>
	/// 从桌面到关卡结束调这个
	/// </summary>
	protected virtual void moveFromDeskToLockerEnd()
	{
	}

	/// <summary>
	/// 添加点击mask
	/// </summary>
	private void addCardBorder()
	{
		// Builds an empty border root with four corner children at plus and minus half the card
		// size. The getNode methods create it lazily and rotate the corner positions themselves by
		// the node's rest rotation.
		GameObject borderObject = new GameObject();
		borderTrans = borderObject.transform;
		GGameUtils.setCusParent(borderTrans, transform);
		borderTrans.name = "border";
		borderTrans.localPosition = Vector3.zero;

		GameObject leftTopObject = new GameObject();
		leftTop = leftTopObject.transform;
		GGameUtils.setCusParent(leftTop, borderTrans);
		leftTop.name = "leftTop";
		leftTop.localPosition = new Vector3(-CardResource.CARD_SIZE_HALF_WIDTH, CardResource.CARD_SIZE_HALF_HEIGHT);

		GameObject rightTopObject = new GameObject();
		rightTop = rightTopObject.transform;
		GGameUtils.setCusParent(rightTop, borderTrans);
		rightTop.name = "rightTop";
		rightTop.localPosition = new Vector3(CardResource.CARD_SIZE_HALF_WIDTH, CardResource.CARD_SIZE_HALF_HEIGHT);

		GameObject leftBottomObject = new GameObject();
		leftBottom = leftBottomObject.transform;
		GGameUtils.setCusParent(leftBottom, borderTrans);
		leftBottom.name = "leftBottom";
		leftBottom.localPosition = new Vector3(-CardResource.CARD_SIZE_HALF_WIDTH, -CardResource.CARD_SIZE_HALF_HEIGHT);

		GameObject rightBottomObject = new GameObject();
		rightBottom = rightBottomObject.transform;
		GGameUtils.setCusParent(rightBottom, borderTrans);
		rightBottom.name = "rightBottom";
		rightBottom.localPosition = new Vector3(CardResource.CARD_SIZE_HALF_WIDTH, -CardResource.CARD_SIZE_HALF_HEIGHT);
	}

	Transform borderTrans, leftTop, leftBottom, rightTop, rightBottom;

	/// <summary>
	/// 获取屏幕坐标系下的边界值
	/// 桌牌的先不管了
	/// </summary>
	public Vector3 getNodeBottom()
	{
		if (null == borderTrans)
		{
			addCardBorder();
		}

		// Midpoint of the two rotated bottom corners. For an unrotated card this is the position
		// minus half the card height on y.
		return this.transform.localPosition + (nodeData.localRotation * leftBottom.localPosition + nodeData.localRotation * rightBottom.localPosition) / 2;
	}

	public float getNodeLeft()
	{
		if (null == borderTrans)
		{
			addCardBorder();
		}

		// The smaller x of the two rotated left corners, so a card turned 90 degrees reports its
		// rotated edge rather than its unrotated one.
		Vector3 left = transform.localPosition + nodeData.localRotation * leftTop.localPosition;
		Vector3 left2 = transform.localPosition + nodeData.localRotation * leftBottom.localPosition;
		return left.x > left2.x ? left2.x : left.x;
	}

	public float getNodeRight()
	{
		if (null == borderTrans)
		{
			addCardBorder();
		}

		Vector3 right = transform.localPosition + nodeData.localRotation * rightTop.localPosition;
		Vector3 right2 = transform.localPosition + nodeData.localRotation * rightBottom.localPosition;
		return right.x < right2.x ? right2.x : right.x;
	}


	/// <summary>
	/// 判断距离
	/// </summary>
	public float borderMagnitude(Vector3 mousePos)
	{
		// The mouse position is made relative to the card and the desktop's x offset, then turned
		// by the negative rest angle into the card's own axes.
		Vector3 mouse2Card = mousePos - this.transform.localPosition - new Vector3(_scene.desktopTrans.localPosition.x, 0);
		Vector3 csMouse2Card = Quaternion.AngleAxis(this._localRotation.z, Vector3.back) * mouse2Card;
		// The card rectangle is widened by 20 on each side. Inside it the distance from the center
		// is returned, for example 58.3 for an offset of (50,30). Outside it the result is -1.
		if (Mathf.Abs(csMouse2Card.x) < CardResource.CARD_SIZE_HALF_WIDTH + 20 &&
			Mathf.Abs(csMouse2Card.y) < CardResource.CARD_SIZE_HALF_HEIGHT + 20)
		{
			return csMouse2Card.magnitude;
		}
		else
		{
			return -1;
		}
	}

	/// <summary>
	/// 获取左侧
	/// </summary>
	/// <returns></returns>
	public float getNodeLeftTester()
	{
		var lt = (Vector3.left * CardResource.CARD_SIZE_HALF_WIDTH + Vector3.up * CardResource.CARD_SIZE_HALF_HEIGHT);
		var lb = (Vector3.left * CardResource.CARD_SIZE_HALF_WIDTH + Vector3.down * CardResource.CARD_SIZE_HALF_HEIGHT);
		// Same bounds as getNodeLeft, computed from the node data alone without creating child
		// objects.
		var left1 = nodeData.localPosition + nodeData.localRotation * lt;
		var left2 = nodeData.localPosition + nodeData.localRotation * lb;
		return left1.x > left2.x ? left2.x : left1.x;
	}

	/// <summary>
	/// 获取右侧
	/// </summary>
	/// <returns></returns>
	public float getNodeRightTester()
	{
		var rt = (Vector3.right * CardResource.CARD_SIZE_HALF_WIDTH + Vector3.up * CardResource.CARD_SIZE_HALF_HEIGHT);
		var rb = (Vector3.right * CardResource.CARD_SIZE_HALF_WIDTH + Vector3.down * CardResource.CARD_SIZE_HALF_HEIGHT);
		// Same bounds as getNodeRight, computed from the node data alone.
		var right1 = nodeData.localPosition + nodeData.localRotation * rt;
		var right2 = nodeData.localPosition + nodeData.localRotation * rb;
		return right1.x < right2.x ? right2.x : right1.x;
	}

	/// <summary>
	/// 获取所有牌和去除
	/// </summary>
	public virtual void ClearCollectDesk()
	{
	}


	/// <summary>
	/// 被万能牌消除
	/// </summary>
	public virtual void eliminateByWild()
	{
		// A wild elimination goes through the normal desktop elimination for this id.
		_scene.eliminateDesktopCard(instanceID);
	}

	public virtual void beforeCardMoveIn()
	{
	}

	public virtual void desktopMoveBottomTop()
	{
		// Eases back to the stored rest position over 1 s.
		transform.DOLocalMove(nodeData.localPosition, 1);
	}

	/// <summary>
	/// 回退重置移动后位置和碰撞组件
	/// </summary>
	public virtual void RestoreSetPosition()
	{
		transform.localPosition = nodeData.localPosition;
	}

	/// <summary>
	/// 回退前操作
	/// </summary>
	public virtual void RestoreBeforeMoveIn()
	{
	}

	public virtual bool bubbleAvailable()
	{
		// Blocked by any of buffs 1, 4, 5, 7 or 13, and by CanAddBubble.
		return !hasBuff(1) && !hasBuff(4) && !hasBuff(5) && !hasBuff(7) && !hasBuff(13) && CanAddBubble;
	}

	/// <summary>
	/// 刷新同级排序
	/// </summary>
	/// <param name="siblingIndex"></param>
	public virtual void refreshSiblingIndex(int siblingIndex)
	{
		setSiblingIndex(siblingIndex);
	}

	public virtual GGameLevelItemConfig getGuideConfig()
	{
		// Looks up the guide item by type parameter 2 and this card's node type as a short.
		return GGameLevelItemConfig.getG(GGameLevelItemConfig.getIDByTypeParam(
			2, (short) nodeType));
	}

	public virtual void openSeeUnder()
	{
		_needSeeUnder = true;
	}	
	public virtual void closeSeeUnder()
	{
		// Leaving see-under mode turns the root back to 180 degrees on Y, which shows the back
		// side again.
		_animRootTransform.localRotation = Quaternion.Euler(0, 180, 0);
		_needSeeUnder = false;
	}

	/// <summary>
	/// 通用提示动画
	/// </summary>
	private void genToolTipTrans()
	{
		if (_toolTipTrans == null)
		{
			// Created once. The scale is desktopScale times the root's x scale for last position 0
			// and handScale otherwise, times 0.778 on a pad. For example, 0.8 becomes 0.6224 on a
			// pad. Later calls keep that scale and only reset position and visibility.
			_toolTipTrans = LoadControl.getAsset(CardResource.CARD_TOOLTIPS_PREFABS_PATH_S).transform;
			GGameUtils.setCusParent(_toolTipTrans, _animRootTransform);
			_toolTipTrans.SetAsLastSibling();
			_toolTipTrans.name = "TooltipHighLight";
			var _scale = (int)getLastCardPosition() == 0
				? (_scene.desktopScale * transform.localScale.x)
				: _scene.handScale;

			//小iPad特殊处理
			if (MatchUtil.IsPad())
				_scale *= 0.778f;

			var parScaleMgr = _toolTipTrans.GetComponent<ParScaleMgr>();
			if (parScaleMgr == null)
				parScaleMgr = _toolTipTrans.gameObject.AddComponent<ParScaleMgr>();
			parScaleMgr.scale = Vector3.one * _scale;
		}

		_toolTipTrans.localPosition = Vector3.zero;
		_toolTipTrans.gameObject.SetActive(true);
	}
	public void showTooltip()
	{
		// The request is recorded before the canShowHint check, so backTooltip can honour it
		// later.
		showHint = true;
		if (!canShowHint)
		{
			return;
		}
		genToolTipTrans();
	}

	public void hideTooltip()
	{
		// Clears the request, which stops backTooltip from showing the tooltip again.
		showHint = false;
		unableTooltip();
	}

	private void unableTooltip()
	{
		if (_toolTipTrans == null)
		{
			return;
		}
		_toolTipTrans.gameObject.SetActive(false);
	}

	public void backTooltip()
	{
		canShowHint = true;
		if (showHint)
		{
			showTooltip();
		}
	}
	public override void addBuff(int buffID)
	{
		// Buff 12 is limited to one at a time through the scene's GenSpider flag. A second request
		// is dropped without calling the base.
		if (buffID == 12)
		{
			if (_scene.GenSpider)
			{
				return;
			}

			_scene.GenSpider = true;
		}
		// 血牌添加和删除时影子处理
		else if (buffID == 3)
		{
			// Buff 3 hides the card's shadow, and removeBuff shows it again.
			setShadowEnable(false);

		}

		base.addBuff(buffID);
	}

	public override void removeBuff(int buffID)
	{
		if (buffID == 12)
		{
			// Removing buff 12 frees the scene flag so another card can take it.
			_scene.GenSpider = false;
		}
		// 血牌添加和删除时影子处理
		else if (buffID == 3)
		{
			setShadowEnable(true);

		}

		base.removeBuff(buffID);
	}

	// 血牌添加和删除时影子处理
	public void setShadowEnable(bool enable)
	{
		_cardBaseNodeShadow.setShadowEnable(enable);
	}

	public void resetAnimRotation()
    {
		_animTransform.localRotation = Quaternion.identity;
    }
	public Transform GetAnimTransform()
	{
		return _animTransform;
	}
	
	public Transform GetAnimRootTransform()
	{
		return _animRootTransform;
	}
	
	public Transform GetBuffTransform()
	{
		return _buffTransform;
	}

	public void resetRotateRotation()
    {
		// DOKill stops tweens targeting the rotate transform before the rotation is set, so a
		// running spin cannot overwrite it.
		_rotateTransform.DOKill();
		_rotateTransform.localRotation = _nodeData.localRotation;
    }

	public void resetRotateToZero()
    {
		_rotateTransform.DOKill();
		_rotateTransform.localRotation = Quaternion.identity;
	}

	protected void LoadMirrorCardBgRoot()
	{
		// Loaded once, only for mirrored cards, and placed as the first child of _animTransform so
		// it draws behind the card face.
		if(IsMirror && _mirrorCardBgRoot == null)
		{
			_mirrorCardBgRoot = LoadControl.getAsset(CardResource.MIRROR_CARDBG_PATH_S);
			GGameUtils.setCusParent(_mirrorCardBgRoot.transform, _animTransform);
			_mirrorCardBgRoot.transform.SetAsFirstSibling();
		}
	}

	private void SetMirrorCardBgRootActive(bool active)
	{
		// Does nothing when no background was loaded, so the 0.9 scale only applies to mirrored
		// cards.
		if(_mirrorCardBgRoot != null)
		{
			_mirrorCardBgRoot.SetActive(active);
			_animTransform.transform.localScale = active ? Vector3.one *_mirrorScale : Vector3.one;
		}
	}

	/// <summary>
	/// 获取镜像牌的缩放大小
	/// </summary>
	/// <returns></returns>
	public float GetMirrorScale()
	{
		return _mirrorScale;
	}

	/// <summary>
	/// 收集玩家经过的步数,备牌+1，备牌-1
	/// </summary>
	/// <param name="isAdd"></param>
	/// <param name="isBack"></param>
	public virtual void arrowStep(bool isAdd, bool isBack)
	{
	}

	/// <summary>
	/// 弓箭消除记录步数继续动画
	/// </summary>
	public virtual void onBowAndArrowEliminate()
	{
	}

	/// <summary>
	/// 播放自身RGB相关的动画
	/// </summary>
	/// <param name="endValue"></param>
	/// <param name="duration"></param>
	public void SkeletonAnimDoColor(float endValue,float duration)
	{
		if (_cardPropData != null)
		{
			// Does nothing when the card has no prop.
			_cardPropData.SkeletonGraphicDoColor(endValue,duration);
		}
	}
	
	/// <summary>
	/// 设置gameobject透明度
	/// </summary>
	public void SetSkeletonGraphicAlpha(float alpha)
	{
		if (_cardPropData != null)
		{
			_cardPropData.SetSkeletonGraphicAlpha(alpha);		
		}
	}
	
	

	public Vector3[] GetHandToDeskArray()
	{
		return handToDeskArray;
	}

	public Vector3 GetLocalRotation()
	{
		return _localRotation;
	}
	
	public Transform GetRotateTransform()
	{
		return _rotateTransform;
	}

	public string GetCardPropDataName()
	{
		if (_cardPropData != null)
		{
			// Returns null when the card has no prop.
			return _cardPropData.propGameObj.name;
		}

		return null;
	}

	public HGameInnerUI GetGameInner()
	{
		return HGameC.card.GetGameInnerUI();
	}
	
	public HGameInnerUIBase GetGameInnerBase()
	{
		return HGameC.card.GetGameInnerBase();
	}

	/// <summary>
	/// Each value except None is cast to int to index CardResource.NODE_ANIM_TRIGGER_NAME_STRINGS,
	/// so the order here must match that array.
	/// </summary>
	private enum NodeAnimTrigger
	{
		None = -1,
		IsPlay = 0,
		IsPlayBF = 1,
		toIdle = 2,
		IsCardClick = 3,
		IsQuickShake = 4,
		IsSlowShake = 5,
		IsToSlot = 6,
		IsSlotToHand = 7,
		LeftRightShake2 = 8,
	}
}
