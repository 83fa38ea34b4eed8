/*
 * Runs the in-activity screen of a jigsaw puzzle: it picks a picture, shows its locked and
 * unlocked pieces in a recycled scroll list, lets the player unlock pieces with currency and drag
 * them onto the board, and drives a score bar with tiered rewards. The board itself lives in the
 * JigsawManager singleton. Init hands it callbacks that fill and trim pieceItemsList, which
 * RefreshDataAction binds to grids. The shared state is _pictureId, isEnteredFinishedPic and the
 * two picture lists. These must be set before RefreshUI rebuilds everything, and
 * DisposeJigsawManagerAndList must run before _pictureId changes. Finishing a board sets off a
 * timed chain of fades, a light effect, a reward box and an optional slide to the next picture.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;
using ShineEngine;
using System;
using Spine.Unity;
using GamePlus.Analysis;
using Spine.Unity.AttachmentTools;
using src.game.view.tool;
using src.hotfix.logUtils;
using Tripeaks.Framework.Utility;
using Model;
using TriPeaks.UI;
using TriPeaks.Global;

public class HThePuzzleInnerUI : HGameUIBase
{
	private UIModel_thePuzzleInnerUI _model;
    /// <summary>
    /// Data behind the scroll view: grid data indices index into this list. RefreshUI replaces it,
    /// DisposeJigsawManagerAndList sets it to null, and a piece placed on the board is removed from
    /// it by coordinate.
    /// </summary>
    public SList<JigsawPieceItem> pieceItemsList;
    /// <summary>
    /// The picture on screen. Left and right navigation move it by exactly one, so neighbouring
    /// pictures must have consecutive ids in mapLists for the arrows to show.
    /// </summary>
    private int _pictureId;                             // 图片ID
    /// <summary>
    /// Set only by OnClickReplayBtn. While true, RefreshDataAction hides the star effect on every
    /// bound grid.
    /// </summary>
    private bool isEnteredReplay;                       // 是否是重玩
    /// <summary>
    /// When true, Init shows the completed image and never starts a JigsawManager board, and
    /// DisposeJigsawManagerAndList skips disposing the manager to match.
    /// </summary>
    private bool isEnteredFinishedPic;                  // 是否是已完成图片
    /// <summary>
    /// Duration in seconds of both tweens in a left or right picture slide, so the outgoing clone
    /// and the incoming root move in step.
    /// </summary>
    private float moveLeftRightTime = 0.8f;
   
    public UIPuzzleSScrollView<UIElement_thePuzzleItem> uiPuzzleSScrollView;
    /// <summary>
    /// Set by FinishPiece when the board reports every piece placed, and cleared by RefreshUI for
    /// each new picture.
    /// </summary>
    public bool isFinished = false;                         //是否完成所有碎片
    /// <summary>
    /// Captured once in init, before any slide tween moves puzzleMove; every slide tweens the root
    /// back to this x.
    /// </summary>
    private Vector3 _thePuzzleRootNormalPosition;

    public HPlayer hme = HGameC.player;
    /// <summary>
    /// Together with GroupScoreOffset this places reward icons along the bar: slot i of n sits at
    /// (i+1)/n*(580-73)+73, so the last slot is always at 580.
    /// </summary>
    private readonly int GroupScoreFullLength = 580;         // Group进度条宽度
    private readonly int GroupScoreOffset = 73;              // 前后距离
    private readonly float GroupPictureFullLength = 330;     // Group奖励图片的宽度

    ActivityGiftShowTool activityGiftShowTool;
    bool _initGiftBox = false;
    bool isGuide = false;
    /// <summary>
    /// Handle returned by setTimeOut for the automatic advance to the next picture; 0 means nothing
    /// is scheduled, which ClearTime relies on.
    /// </summary>
    private int nextTimeIndex = 0;                  //下一步倒计时
    
    /// <summary>
    /// Index of the progress reward the player last tried to claim. OnRefreshReward uses this
    /// field, not the event's index, to pick the reward and animation.
    /// </summary>
    private int _index = -1;
    /// <summary>
    /// Reward id of the last score section, recomputed on every enter by RefreshGrandReward and
    /// shown by OnGrandClick.
    /// </summary>
    private int _grandRewardId;
    /// <summary>
    /// One element per score threshold, created only on the first enter and refreshed by
    /// InitProgress on every enter.
    /// </summary>
    private UIElement_puzzleScoreGift[] rewardprogressObjs; //奖励进度条各个奖励
    /// <summary>
    /// Pictures the player may navigate to, sorted ascending: those for which CheckItemFinish holds
    /// or that are unlocked out of order. The arrow checks and the entry picture come from this
    /// list.
    /// </summary>
    private SList<int> mapLists;
    /// <summary>
    /// Every picture configured for needTopUi, sorted ascending. Its positions give the "n/total"
    /// label and the tracked stage id.
    /// </summary>
    private SList<int> allMapList;
    /// <summary>
    /// Function id passed to every config lookup, puzzleGame call and shop check in this screen;
    /// init fixes it at 540.
    /// </summary>
    private int needTopUi;


    protected override UIModel createModel()
	{
		// Keeps the created model in _model so the handlers below can reach the generated UI
		// elements.
		return _model=new UIModel_thePuzzleInnerUI();
	}

	public UIModel_thePuzzleInnerUI getModel()
	{
		return _model;
	}

	protected override void registLogics()
	{
		base.registLogics();
	}

	/// <summary>
	/// Wires the buttons, the recycled scroll view, the player event listeners and the shop entries
	/// once. Per-visit state is set up later by onEnter.
	/// </summary>
	protected override void init()
	{
		base.init();
		
		needTopUi = 540;

		_model.Node_PuzzleGrand.click = OnGrandClick;
		_model.rightHelpBtn.click = OnClickHelp;
		_model.leftBtn.click = MoveToUpMap;
        _model.rightBtn.click = MoveToNextMap;
        _model.gift.click = GiftBtn;

		
		//--组件--//
		uiPuzzleSScrollView = new UIPuzzleSScrollView<UIElement_thePuzzleItem>();
		// Factory the scroll view uses to build its reusable grid elements.
		uiPuzzleSScrollView.setCreateFunc(() => { return new UIElement_thePuzzleItem(); });
		uiPuzzleSScrollView.name = "sScrollView_puzzleItem";
		uiPuzzleSScrollView.init(_model.sscrollview.gameObject);
		_model.btn_close.click = OnClickCloseBtn;

		// The scroll view calls RefreshDataAction(gridIndex, dataIndex) whenever a grid must show
		// a list entry.
		uiPuzzleSScrollView.setDataAction(RefreshDataAction);
		_model.btn_mask.getDrag().onDragEnd = (Vector2 v) => { };
		_model.btn_mask.click = OnClickMask;
		_model.btn_prompt.click = OnClickPromptBtn;
        _model.btn_continued.click = OnClickBtnContinued;
		// The handlers capture the grid index i, not a data index, because grids are reused as the
		// list scrolls. Each handler converts to the current data index when the event fires.
		uiPuzzleSScrollView.gridForEach((UIElement_thePuzzleItem grid) => { int i = uiPuzzleSScrollView.getGridIndex(grid);
			grid.btn.click = () => { OnUnlockPiece(i); };
			grid.img_Icon.getDrag().onGridDrag = OnBeginDragPiece;
			grid.parent.setDragObject(grid.img_Icon, uiPuzzleSScrollView.getGridIndex(grid));
		});
		registPlayerEventListener(PlayerEventKey.ACTIVITY_PACK_OPEN, OnActivityPackOpen);
		registPlayerEventListener(PlayerEventKey.DAILY, OnDaily);
		registPlayerEventListener(PlayerEventKey.REFRESH_OPERATION_ACTIVITY, OnRefreshOperationActivity);
		registPlayerEventListener(PlayerEventKey.REFRESH_REWARD, OnRefreshReward);
		registPlayerEventListener(PlayerEventKey.REFRESH_DEBRIS, OnRefreshUnlockDebris);

		// Closes the tutorial dialog, arrow and highlight that CheckFirstOpen opened. isGuide
		// limits this to a visit where the guide was actually shown, and it is cleared so a second
		// data refresh does nothing.
		registPlayerEventListener(PlayerEventKey.UPDATE_DATA_FINISH, () => {
			if (isGuide) {
				isGuide = false;
				HGameC.tutorial.func_HideNewDialog();
				HGameC.tutorial.func_HideArrow();
				HGameC.tutorial.func_ShowOrHideUIByName("",false);
			}
		});
		registPlayerEventListener(PlayerEventKey.REFRESH_PUZZLE_BLOCK, OnRefreshPicture);

		// Read before any slide runs, because MoveToUpMap and MoveToNextMap move puzzleMove
		// offscreen and tween it back to this x.
		_thePuzzleRootNormalPosition = _model.puzzleMove.transform.anchoredPosition;
		
		// Makes the first onEnter build the progress reward objects; later enters only refresh
		// them.
		_initGiftBox = true;
		activityGiftShowTool = new ActivityGiftShowTool(_model.btnGiftShow);


		_model.debrisExchangeShopBtn.Button.click = () => { HDebrisExchangeShopUI.ClickShopButton(needTopUi); };
		_model.btnActivityShop.btnActivityShop.click = () => {  HActivityShopUI.ClickShopButton(needTopUi); };
	}

    #region EventCallback

	/// <summary>
	/// Unlocks a locked piece when its grid is clicked. Nothing happens offline or while a piece is
	/// being dragged. Unlocked pieces ignore the click, and if currency falls short an alert offers
	/// to go play the main level. The piece's visible unlock is applied by OnRefreshUnlockDebris
	/// when the REFRESH_DEBRIS event names this picture and piece.
	/// </summary>
	private void OnUnlockPiece(int i)
	{
        if (!hme.hsystem.checkOnline()) {
			return;
		}
        if (Singleton<JigsawManager>.Instance.isDraging()) {
            return;
        }

        // Converts the clicked grid's position to the entry it shows now; with grids reused, the
        // grid index alone would pick the wrong piece.
        int dataIndex = uiPuzzleSScrollView.scrollView.getGridDataIndex(i);
        JigsawPieceItem item = pieceItemsList[dataIndex];
        UIElement_thePuzzleItem puzzlePiece = uiPuzzleSScrollView.getGrid(i);
        if (!item.isunLocked)  //只有在未解锁状态下才能解锁
        {
            if (hme.puzzleGame.CheckNeedCurrency(needTopUi, item._pictureid, item._id))
            {
                PlaySoundByID(SoundConfig.puzzle_consumedNotesInUnlock);
				hme.puzzleGame.RequestUnlockPiece(needTopUi,item._pictureid, item._id);
            }
            else
            {
               HGameUI.alert2.showAlert1(GTextEnum.PuzzleGameNotEnoughTitle, GTextEnum.PuzzleGameNoCoin,
                GTextEnum.PuzzleGameNotEnoughButton, () => { 
					// The played record is sent before leaving for the main level, matching the
					// close and share paths.
					SendPlayedRecord();
					hme.hrole.enterMainLevel(null, null); 
				},
                () => {	}, GTextEnum.Cancel, false);
            }
        }
	}

	/// <summary>
	/// Starts dragging an unlocked piece onto the board. The scroll list, the close button and the
	/// list's raycast are locked while the board piece is active. Both the placed and the cancelled
	/// callbacks must restore all three, or the screen stays frozen.
	/// </summary>
	private void OnBeginDragPiece(int gridIndex, PointerEventData eventData)
	{
		if (!hme.hsystem.checkOnline()) {
			return;
		}
		if (Singleton<JigsawManager>.Instance.isDraging()) {
			return;
		}
		int dataIndex = uiPuzzleSScrollView.getGridDataIndex(gridIndex);
        JigsawPieceItem item = pieceItemsList[dataIndex];
        UIElement_thePuzzleItem puzzlePiece = uiPuzzleSScrollView.getGrid(gridIndex);
        if (item.isunLocked)  //只有在解锁状态下才能移动
        {
            uiPuzzleSScrollView.scrollView.lockScroll = true;
            _model.btn_close.gameObject.GetComponent<Button>().interactable = false;
            _model.sscrollview.gameObject.GetComponent<EmptyRaycast>().raycastTarget = false;
            
            // The grid is hidden at once so the piece seems to leave the list; only the cancel
            // callback shows it again.
            puzzlePiece.gameObject.SetActive(false);
            Singleton<JigsawManager>.Instance.GetPieceFromUnUseList(item.Coordinate).ActivePiece(puzzlePiece.btn.transform, (int pieceId, RectTransform tran) =>
            {
                _model.sscrollview.gameObject.GetComponent<EmptyRaycast>().raycastTarget = true;
                uiPuzzleSScrollView.scrollView.lockScroll = false;
                _model.btn_close.gameObject.GetComponent<Button>().interactable = true;
                // Placed: the entry is dropped from the list by coordinate, the single placed id
                // is reported through PlayPiece, and the score fly effect starts from the piece's
                // final transform.
                RemoveItemFromList(item.Coordinate);
                IntList pieceList = new IntList();
                pieceList.add(pieceId);
				hme.puzzleGame.PlayPiece(needTopUi,_pictureId, pieceList);
                FlyScore(tran);
                UpdatePiceurePercent(_pictureId);
			}, () => {
                _model.sscrollview.gameObject.GetComponent<EmptyRaycast>().raycastTarget = true;
                uiPuzzleSScrollView.scrollView.lockScroll = false;
                puzzlePiece.gameObject.SetActive(true);
                _model.btn_close.gameObject.GetComponent<Button>().interactable = true;
            }, () =>
            {
            });
        }
    }
    protected override void dispose()
	{
		base.dispose();
        
    }
    /// <summary>
    /// Each visit rebuilds the picture lists and picks the entry picture. If every picture is
    /// complete it opens the lowest id; otherwise it opens the highest reachable id, for example 3
    /// when mapLists is {1,2,3}. Both branches index mapLists, so it must hold at least one
    /// picture.
    /// </summary>
    protected override void onEnter()
    {
		base.onEnter();

		HGameUI.commonColumn.ChangeToCurrency(10,1, HPlayerV4.CURRENCY_PUZZLE_PIECE);

		SetPuzzleList();
		if (CheckAllFinish())
		{
			_pictureId = mapLists[0];	//若全完成了，打开第一幅图
			isEnteredFinishedPic = true;
		}
		else
		{
			_pictureId = mapLists[mapLists.Count-1];	//若没有全完成，找到未完成的进入第一幅
			// The highest reachable picture may itself be complete (for example one unlocked out
			// of order), so the finished flag is computed rather than assumed false.
			isEnteredFinishedPic = CheckItemFinish(_pictureId);
		}

		// If the activity has already ended, InitTime shows an alert whose confirm hides this
		// screen; the rest of onEnter still runs.
		InitTime();
		
		_model.btn_share.transform.Find("Text").GetComponent<Text>().text = GTextEnum.PuzzleGameShare;
		_model.btn_play.transform.Find("Text").GetComponent<Text>().text = GTextEnum.PuzzleGameRestart;
        RefreshUI();
        
        OpenAnim();
        RefreshGrandReward();
        CheckFirstOpen();
        // Progress objects are instantiated once per screen instance; InitProgress below re-reads
        // scores and claimed state every visit.
        if (_initGiftBox)
		{
			_initGiftBox = false;
			InstantiateProgressObjs(); //实例化奖励进度条各个奖励
        }
		InitProgress(); //刷新进度条进度奖励
		activityGiftShowTool.initData (needTopUi, GTextEnum.PuzzleGiftShowTitle);

		//检测碎片兑换商城和活动商城入口
		HDebrisExchangeShopUI.CheckShopButton(needTopUi, _model.debrisExchangeShopBtn, true, () =>
		{
			HActivityShopUI.CheckShopButton(needTopUi, _model.btnActivityShop, true);
		});
	}

	/// <summary>
	/// Starts the item list offscreen to the right and the board offscreen to the left, then slides
	/// both to x 0 over 0.3 seconds.
	/// </summary>
	private void OpenAnim()
	{
		_model.moveItem.transform.anchoredPosition = new Vector2(1178, 0);
		_model.movePuzzle.transform.anchoredPosition = new Vector2(-1519, 0);
		_model.movePuzzle.transform.DOAnchorPosX(0, 0.3f);
		_model.moveItem.transform.DOAnchorPosX(0, 0.3f);
	}
	
	private bool CheckAllFinish()	//检查若全完成了，打开第一幅图 
	{
		bool allFinish = hme.puzzleGame.allComplete(needTopUi);
		return allFinish;
	}
	/// <summary>
	/// Decides what pops up on entry. On the first ever open, popup types 1 and 2 show the grand
	/// reward first and start the tutorial when it hides; other types start the tutorial at once.
	/// The open time and first-open flag are then stored. Later opens show the grand reward only
	/// for type 2 and only once per day; otherwise a fully finished activity opens the exchange
	/// shop.
	/// </summary>
	private void CheckFirstOpen()
	{
		int popupType = GetGrandRewardPopupType();
		if (hme.hactivity.CheckIsFirstOpen(ActivityType.PUZZLE))
		{
			if(popupType == 1 || popupType == 2)
			{
				OnGrandClick();
				HGameUI.activityGrandRewardShow.setHideOverCall(() => {
					isGuide = true;
					HGameC.tutorial.func_SetNewHighLight(TipTypeConfig.jigsaw_open_plot,"",false);
					HGameC.tutorial.ShowDialog(IntString.puzzle_start,false,null,false,0.5f);
				});
			}
			else
			{
				isGuide = true;
				HGameC.tutorial.func_SetNewHighLight(TipTypeConfig.jigsaw_open_plot,"",false);
				HGameC.tutorial.ShowDialog(IntString.puzzle_start,false,null,false,0.5f);
			}

			hme.hactivity.SetIsOpen(ActivityType.PUZZLE, hme.getTimeMillis());
			hme.hactivity.SetIsFirstOpen(ActivityType.PUZZLE);
		}
		else
		{
			if (popupType == 2 
				&& !hme.hactivity.GetIsOpenInSameDay(ActivityType.PUZZLE))
			{
				OnGrandClick();
				hme.hactivity.SetIsOpen(ActivityType.PUZZLE, hme.getTimeMillis()); // 记录最晚打开活动时间
			}
			else
			{
				if (CheckAllFinish())
				{
					HDebrisExchangeShopUI.ClickShopButton(needTopUi);
				}
			}
		}
	}
	
	/// <summary>
	/// A missing config counts as popup type 0, which never triggers the grand reward popup.
	/// </summary>
	private int GetGrandRewardPopupType()
	{
		GActivityGrandRewardConfig config = GActivityGrandRewardConfig.getG(needTopUi);
		return config != null ? config.popupType : 0;
	}

    /// <summary>
    /// Public step that orders the list with unlocked pieces first, scrolls to the start and
    /// removes the mask Init raised over the board, which makes the list usable.
    /// </summary>
    public void AfterInited()
    {
        SortListByOrder();
        uiPuzzleSScrollView.scrollView.touchEnable = true;
        uiPuzzleSScrollView.scrollView.setScrollProgress(0, false);
        _model.btn_mask.setActive(false);
    }

    /// <summary>
    /// Tears down the board and both timers before the base exit so no scheduled callback runs
    /// against a disposed screen.
    /// </summary>
    protected override void onExit()
	{
		DisposeJigsawManagerAndList();
		ClearTime();
		activityGiftShowTool.ClearGiftTime ();
		base.onExit();
	}

	/// <summary>
	/// Rebuilds the screen for the current _pictureId, so _pictureId and isEnteredFinishedPic must
	/// already be set. It starts a fresh piece list, hides the end-of-picture buttons and effects,
	/// resets the finished and commit flags, updates the arrows and then calls Init.
	/// </summary>
	private void RefreshUI()
	{
		pieceItemsList = new SList<JigsawPieceItem>();
		_model.btn_share.gameObject.SetActive(false);
		_model.btn_play.gameObject.SetActive(false);
		_model.btn_continued.setActive(false);
        _model.btn_continued.setTextString(GTextEnum.PuzzleGameContinueButton);
        _model.btn_mask.setActive(false);
		_model.eff_finishLight.setActive(false);
        isFinished = false;
		hme.puzzleGame._isCommit = false;

        CheckLeftRight();
		Init(_pictureId, false);
	}
	
	/// <summary>
	/// Sends the played record only when leaving an unfinished board; finished pictures and
	/// completed boards skip it.
	/// </summary>
	private void DisposeAndSend()
	{
		//如果没有完成这个拼图，并没有继续游玩（回到奖励界面等等）发送记录
		if (!Singleton<JigsawManager>.Instance.isFinished && !isEnteredFinishedPic)
		{
			SendPlayedRecord();
		}
	}

	/// <summary>
	/// Restores the input locks a drag may have left on, in case the screen is left mid-drag. The
	/// manager is disposed only when Init started a board, which it does only for unfinished
	/// pictures.
	/// </summary>
	private void DisposeJigsawManagerAndList()
	{
		_model.sscrollview.gameObject.GetComponent<EmptyRaycast>().raycastTarget = true;
		uiPuzzleSScrollView.scrollView.lockScroll = false;
		_model.btn_close.gameObject.GetComponent<Button>().interactable = true;
        if (!isEnteredFinishedPic)
        {
            Singleton<JigsawManager>.Instance.Dispose();
        }
		pieceItemsList = null;
	}

	/// <summary>
	/// Toggles the hint: a visible full image is hidden together with the mask, and a hidden one is
	/// shown at 30% alpha over the board with the mask on.
	/// </summary>
	private void OnClickPromptBtn()
	{
        EventTracker.Instance().LogEventThinkData("puzzle_open");
        if (!hme.hsystem.checkOnline()) {
			return;
		}
		if (Singleton<JigsawManager>.Instance.isDraging()) {
			return;
		}
		GameObject img_puzzle = _model.img_puzzle.gameObject;
        if (img_puzzle.transform.GetComponent<RawImage>().enabled.Equals(true))
        {
            img_puzzle.transform.GetComponent<RawImage>().enabled = false;
			img_puzzle.transform.GetComponent<RawImage> ().color = Color.white;
            _model.btn_mask.setActive(false);
        }
        else
        {
            img_puzzle.transform.GetComponent<RawImage>().enabled = true;
			img_puzzle.transform.GetComponent<RawImage> ().color = new Color (1, 1, 1, 0.3f);
            _model.btn_mask.setActive(true);
        }
	}

	/// <summary>
	/// While the mask covers the board, clicks on it explain how to play instead of reaching the
	/// pieces.
	/// </summary>
	private void OnClickMask()
	{
		if (!hme.hsystem.checkOnline()) {
			return;
		}
		HGameUI.getTips().showText(GTextEnum.PuzzleGamePrompt);
	}

	/// <summary>
	/// Offline, the screen closes at once without sending a record. During a drag the click is
	/// ignored. If the player moved between pictures this visit, processScrollPos is reset to -1
	/// before closing.
	/// </summary>
	public void OnClickCloseBtn()
	{
		if (!hme.hsystem.checkOnline()) {
            hide();
			return;
		}
		if (Singleton<JigsawManager>.Instance.isDraging()) {
			return;
		}
		if (hme.puzzleGame.isContinued)
        {
            hme.puzzleGame.processScrollPos = -1;
        }
		DisposeAndSend();
		hide();
	}

    private void OnClickBtnContinued()
    {
        MoveToNextMap();
    }

    /// <summary>
    /// Slides to the previous picture. A clone of the current root plays the outgoing half while
    /// the real root is rebuilt for _pictureId - 1 and slides in from the left. Touch is disabled
    /// for the whole slide and turned back on when the incoming tween completes and the clone is
    /// destroyed.
    /// </summary>
    private void MoveToUpMap()
    {
        // Cancels any pending auto-advance first, so a timer from the old picture cannot fire
        // during or after this slide.
        ClearTime();
        if (!CheckLeftBtn())
        {
            return;
        }
        GUIControl.setTouchEnabled(false);

		hme.puzzleGame.isContinued = true;

		//复制节点
		GameObject copyDebrisRoot = GameObject.Instantiate(_model.puzzleMove.gameObject, _model.puzzleMove.transform.parent);
		Transform imgPuzzle = copyDebrisRoot.transform.Find("puzzleCenter/thePuzzleRoot/movePuzzle/thePuzzle/RawImage_puzzle");
		if (imgPuzzle != null)
		{
			Transform firstpiecePosTransform = imgPuzzle.Find("firstpiecePos");
		
			if (firstpiecePosTransform != null)
            {
                // The clone's piece images are reloaded from their own object names, so the placed
                // pieces still show while the clone slides away.
                ImageLoader[] imgList = firstpiecePosTransform.GetComponentsInChildren<ImageLoader>();
                if (imgList != null)
                {
                    for (int i = 0; i < imgList.Length; i++)
                    {
                        string name = imgList[i].transform.gameObject.name;
                        // Only the last three characters are read as "x_y", so each coordinate is
                        // a single digit; a name ending in "2_3" gives x 2 and y 3.
                        string[] array = name.Substring(name.Length - 3).Split('_');
                        int xIndex = int.Parse(array[0]);
                        int yIndex = int.Parse(array[1]);
                        string url = string.Format(JigSawUtil.JIGSAW_PIECE_PATH, JigSawUtil.GetJigsawPiecePrefix(needTopUi, _pictureId), GPuzzleGamePictureConfig.getG(needTopUi, _pictureId).size, xIndex, yIndex);
                        imgList[i].load(url);
                    }
                }
            }

			bool isFinsh = CheckItemFinish(_pictureId);
			RawImage rawIamge = imgPuzzle.GetComponent<RawImage>();
            // A finished picture's clone shows the full image; an unfinished one keeps only its
            // placed pieces visible.
            if (isFinsh)
            {
                GPuzzleGamePictureConfig config = GPuzzleGamePictureConfig.getG(needTopUi, _pictureId);
                rawIamge.enabled = true;
                rawIamge.GetComponent<RawImageLoader>().load(config.icon);
            }
            else
			{
				rawIamge.enabled = false;
			}
		}

		// Puts the real root 2000 units to the left before rebuilding, so it can slide in while
		// the clone leaves to the right.
		_model.puzzleMove.transform.anchoredPosition = new Vector2(-2000,_model.puzzleMove.transform.anchoredPosition.y);
        hme.puzzleGame.BtnContinuedActive = false;

		// Must run before _pictureId changes: it disposes the board of the picture being left and
		// clears its piece list.
		DisposeJigsawManagerAndList();
		_pictureId -= 1;
		// The previous picture is shown as finished only if it is already complete. Otherwise Init
		// starts a playable board for it.
		isEnteredFinishedPic = CheckItemFinish(_pictureId);
        RefreshUI();
		
		copyDebrisRoot.GetComponent<RectTransform>().DOAnchorPosX(2000, moveLeftRightTime);
		_model.puzzleMove.transform.DOAnchorPosX(_thePuzzleRootNormalPosition.x, moveLeftRightTime).onComplete += () =>
		{
			_model.btn_continued.setActive(false);
			GameObject.Destroy(copyDebrisRoot);
			GUIControl.setTouchEnabled(true);
		};
		
	}

	/// <summary>
	/// Mirror of MoveToUpMap: the clone leaves to the left and the real root, rebuilt for
	/// _pictureId + 1, enters from 2000 units to the right. Unlike MoveToUpMap, the clone's piece
	/// images are not reloaded.
	/// </summary>
	private void MoveToNextMap()
	{
		ClearTime();
		if (!CheckRightBtn())
		{
			return;
		}
        GUIControl.setTouchEnabled(false);

        hme.puzzleGame.isContinued = true;
        //复制节点
        GameObject copyDebrisRoot = GameObject.Instantiate(_model.puzzleMove.gameObject, _model.puzzleMove.transform.parent);
		_model.puzzleMove.transform.anchoredPosition = new Vector2(2000, _model.puzzleMove.transform.anchoredPosition.y);

        hme.puzzleGame.BtnContinuedActive = false;

        DisposeJigsawManagerAndList();
		_pictureId += 1;
		isEnteredFinishedPic = CheckItemFinish(_pictureId);
        RefreshUI();

		
        copyDebrisRoot.GetComponent<RectTransform>().DOAnchorPosX(-2000,moveLeftRightTime);
		_model.puzzleMove.transform.DOAnchorPosX(_thePuzzleRootNormalPosition.x, moveLeftRightTime).onComplete += () =>
		{
			_model.btn_continued.setActive(false);
            GameObject.Destroy(copyDebrisRoot);
            GUIControl.setTouchEnabled(true);

        };
	}

	/// <summary>
	/// Cancels the scheduled auto-advance, if any, and resets the handle so a second call does
	/// nothing.
	/// </summary>
	private void ClearTime()
	{
		if (nextTimeIndex > 0)
		{
			clearTimeOut(nextTimeIndex);
			nextTimeIndex = 0;
		}
	}

	private void OnClickBtnPuzzle()
	{
		SendPlayedRecord();
		hme.hrole.enterMainLevel(null, null);
	}

	/// <summary>
	/// Shares the current picture's texture. The texture is cast to Texture2D, so the loaded image
	/// must be one. Offline, the screen simply closes.
	/// </summary>
	private void OnClickShareImage()
	{
        if (!hme.hsystem.checkOnline()) {
            hide();
            return;
        }
        SendPlayedRecord();

        Texture2D img = (Texture2D)_model.img_puzzle.image.texture;
        HGameC.playerUtil.Share(PlayerUtil.SHARE_PUZZLE, img, (bool result) => {
            if (result)
            {
                HGameUI.getTips().showText(GTextEnum.PuzzleGameShareMsgSuccess);
                _model.btn_share.gameObject.SetActive(true);
            }
            else
            {
                HGameUI.getTips().showText(GTextEnum.PuzzleGameShareMsgFail);
            }
        });
    }

	/// <summary>
	/// Restarts the current picture from scratch. The board is disposed and the list cleared before
	/// Init runs in replay mode, and isEnteredReplay makes bound grids hide their star effect.
	/// </summary>
	private void OnClickReplayBtn()
	{
		if (!hme.hsystem.checkOnline()) {
            hide();
			return;
		}
		SendPlayedRecord();

        Singleton<JigsawManager>.Instance.Dispose();
		pieceItemsList.clear();
        isEnteredReplay = true;
        Init(_pictureId, true);
        _model.btn_play.gameObject.SetActive(false);
		_model.btn_share.gameObject.SetActive(false);
	}

	/// <summary>
	/// Event arguments are [player id, picture id, piece id]. Only entries of the picture on screen
	/// are unlocked, but PUZZLE_PIECE_CHANGE is dispatched for every event so piece counts
	/// elsewhere stay current.
	/// </summary>
	private void OnRefreshUnlockDebris(object args)
	{
		object[] t = (object[])args;
		int playerid = (int)t[0];
		int pictureId = (int)t[1];
		int pieceId = (int)t[2];
		if (pictureId == _pictureId)
		{
			foreach (JigsawPieceItem item in pieceItemsList)
			{
				if (item._id == pieceId && item._pictureid == pictureId)
				{
					item.UnlockPieceItem(pieceId);
				}
			}
		}
		hme.dispatch(GameEvent.PUZZLE_PIECE_CHANGE, FunctionType.PUZZLE);
	}
	
	/// <summary>
	/// Event arguments are [id, picture id]. It logs the picture's box reward, with stage_id as the
	/// 1-based position in allMapList; for example, picture 102 in {101,102,103} logs stage 2.
	/// </summary>
	private void OnRefreshPicture(object objs)
	{
		object[] t = (object[]) objs;
		int id = (int)t[0];
		int pictureId = (int)t[1];
		
		int rewardId = GPuzzleGamePictureConfig.getG(needTopUi, pictureId).rewardId;
		int stage_id = (allMapList.indexOf(pictureId) + 1);
		EventTracker.Instance().Add("box_stage_id", stage_id).Add("reward_id", rewardId).Add("reward_array",ItemLogUtils.GetItemArrayByReward(rewardId)).Add("remain_chip", hme.hrole.getCurrency(HPlayerV4.CURRENCY_PUZZLE_PIECE)).LogEventThinkData("puzzle_box_reward");

		FbEventLog.Instance.Log_fb_event(FbEventConfig.GETpuzzle_reward,"","");

	}

	#endregion


	#region curr

	/// <summary>
	/// Reverses what the finish sequence did to the previous picture. The prompt button and
	/// activity image faded to alpha 0 get white color back, the line image faded in
	/// PlayFinishLight gets it too, and the hidden prompt and outline are reactivated.
	/// </summary>
	public void RemakeFadedPicture()
	{
		_model.img_line.imageLoader.image.color = Color.white;
		_model.img_puzzle.imageLoader.image.color = Color.white;
		_model.btn_prompt.button.transform.Find("Image_bg").GetComponent<Image>().color = Color.white;
		_model.btn_prompt.button.transform.Find("Image_icon").GetComponent<Image>().color = Color.white;
        _model.sscrollview.transform.parent.Find("Image_activity").GetComponent<Image>().color = Color.white;
		_model.img_line.image.color = Color.white;
		
		

		_model.sscrollview.transform.parent.Find("Image_activity").gameObject.SetActive(true);
		_model.btn_prompt.setActive(true);
		_model.img_line.setActive(true);

    }
	/// <summary>
	/// Builds one picture. It sets the "n/total" label (for example "3/5" for the third of five
	/// pictures), loads the full image and the outline, and sets the gift icons. A finished picture
	/// then only gets its finished layout. An unfinished one gets a fresh JigsawManager board,
	/// whose callbacks fill and trim pieceItemsList.
	/// </summary>
	public void Init(int pictureId, bool isReplay)
	{
		int tempId = allMapList.indexOf(pictureId) + 1;
		_model.gift_Text.setString(string.Format("{0}/{1}", tempId, allMapList.Count));

		RemakeFadedPicture();//恢复褪色图片

		//初始化图片和所有碎片
		GPuzzleGamePictureConfig PictureConfig = GPuzzleGamePictureConfig.getG(needTopUi, pictureId);
		_model.img_puzzle.load(PictureConfig.icon);	// 图片
		// The full image is hidden for playable boards and bg_white takes its size. This runs on
		// load completion and again below when a texture is already present, so both the
		// loaded-now and loaded-later cases are handled.
		_model.img_puzzle.setOverFunc(() =>
		{
			_model.bg_white.transform.sizeDelta = _model.img_puzzle.transform.sizeDelta;
			if (!isEnteredFinishedPic)
			{
				_model.img_puzzle.transform.GetComponent<RawImage>().enabled = false;
			}
			
		});
		
        if (_model.img_puzzle.image.texture != null)
		{
			_model.bg_white.transform.sizeDelta = _model.img_puzzle.transform.sizeDelta;
			if (!isEnteredFinishedPic)
			{
				_model.img_puzzle.transform.GetComponent<RawImage>().enabled = false;
			}
		}

		string url = string.Format(JigSawUtil.JIGSAW_OUTLINE_PATH, PictureConfig.size);
        _model.img_line.load(string.Format(url));	// 轮廓

		_model.btn_prompt.click = OnClickPromptBtn;		// 提示图片

		_model.giftImg.setActive(!isEnteredFinishedPic);
		_model.giftFinishImg.setActive(isEnteredFinishedPic);

		UpdatePiceurePercent(pictureId);
		
		
		if (isEnteredFinishedPic)	//判断是否是已完成的图
		{
			FinishedPicAnim();
		}
		else
		{
			_model.puzzlle_item.transform.localScale = Vector3.one;
            _model.puzzlle_item.setActive(true);
            LayoutRebuilder.ForceRebuildLayoutImmediate(_model.puzzleCenter.transform);
            // The mask stays over the board until AfterInited removes it, so clicks meanwhile get
            // only the prompt tip from OnClickMask.
            _model.btn_mask.setActive(true);
            Singleton<JigsawManager>.Instance.Init(needTopUi, pictureId,
				_model.firstpiecePos.transform,_model.table.transform,
                _model.pieceEffectPos.transform, _model.img_puzzle.transform.sizeDelta,
				(int i) =>
				{
					JigsawPieceItem item = new JigsawPieceItem();
					item._id = i;
					item._pictureid = pictureId;
					GPuzzleGameDebrisConfig debrisConfig = GPuzzleGameDebrisConfig.getG(pictureId,i);
					int xIndex = debrisConfig.position[0];
					int yIndex = debrisConfig.position[1];
					item.Coordinate = new JigsawCoordinate(xIndex, yIndex);
					item.isunLocked = GetIsUnlocked(pictureId,i);
					AddItemIntoList(item);
				}, (int i) =>
				{
					GPuzzleGameDebrisConfig debrisConfig = GPuzzleGameDebrisConfig.getG(pictureId,i);
					RemoveItemFromList(new JigsawCoordinate(debrisConfig.position[0], debrisConfig.position[1]));
                }, ()=> {
					FinishPiece();
                }, isReplay
				);            
			
		}
	}


	private void UpdatePiceurePercent(int pictureId)
	{
	}
	
	/// <summary>
	/// Layout for a picture that is already finished: no piece list, no outline, no prompt. The
	/// continue button shows whatever BtnContinuedActive was last set to.
	/// </summary>
	public void FinishedPicAnim()
	{            
		_model.puzzlle_item.setActive(false);
		_model.img_line.setActive(false);
		_model.btn_prompt.setActive(false);
		_model.btn_play.setActive(false);
		_model.btn_continued.setActive(hme.puzzleGame.BtnContinuedActive);
	}
	
	/// <summary>
	/// Linear search of the unlocked piece ids stored for this picture; a picture with no stored
	/// list counts as fully locked.
	/// </summary>
	private bool GetIsUnlocked(int pictureId, int id) {
        IntObjectMap<IntList> dicList = hme.puzzleGame.getHPartData().funcDataMap.get(needTopUi).unlockDebrisInfoMap;
        if(dicList.get(pictureId) != null) {
            foreach(int t in dicList.get(pictureId)) {
                if(id == t) {
                    return true;
                }
            }
       }
       return false;
	}
	
	private void SendPlayedRecord()
	{
	}
	
	/// <summary>
	/// Entry point of the finish chain. After 2000 ms, ShowFinishAnim fades the prompt and shrinks
	/// the list, then PlayFinishLight runs. When the light ends, ShowMaskBoxAnim starts after 1000
	/// ms, and on reward hide it moves on. The close button stays disabled through most of this
	/// chain, and finishMask stays up until the reward popup hides.
	/// </summary>
	private void FinishPiece()
	{
		isFinished = true;
        _model.finishMask.setActive(true);
        _model.btn_close.gameObject.GetComponent<Button>().interactable = false;

        SendPlayedRecord();
		setTimeOut(() => { ShowFinishAnim(); }, 2000);
    }
	
	private void ShowFinishAnim()
	{
			// Both prompt images fade to alpha 0 over one second; RemakeFadedPicture restores
			// their color when a picture is rebuilt.
			DOTweenModuleUI.DOFade(
				_model.btn_prompt.button.transform.Find("Image_bg").GetComponent<Image>(), 0.0f, 1);
			DOTweenModuleUI.DOFade(
				_model.btn_prompt.button.transform.Find("Image_icon").GetComponent<Image>(), 0.0f, 1);

			HidePuzzleItemList(PlayFinishLight);
	}

	/// <summary>
	/// Runs when the flying box lands. It lets the player close again and hides the placed pieces
	/// and prompt.
	/// </summary>
	private void GiftOpenAnim()
	{
		 _model.btn_close.gameObject.GetComponent<Button>().interactable = true;
		ShowFinishTextLogic();
	}
	
	/// <summary>
	/// Moves obj from a world-space start to a local-space end. Over 0.5 seconds it scales to 1.5
	/// and moves, and finishAction runs only once the move completes.
	/// </summary>
	private void CreaterFlyIcon(GameObject obj,Vector3 startPos,Vector3 endPos,Action finishAction)
	{
		obj.transform.position = startPos;
		obj.transform.gameObject.SetActive(true);
		obj.transform.DOScale(1.5f,0.5f);
		obj.transform.DOLocalMove(endPos,0.5f).onComplete = () =>
		{
			finishAction?.Invoke();
		};
	}
	
	/// <summary>
	/// Removes the prompt's click as well as hiding it, so the hint cannot be toggled over the
	/// finished image, and hides every placed piece under firstpiecePos.
	/// </summary>
	public void ShowFinishTextLogic()
	{
		_model.btn_prompt.click = null;
		SetBtnContinuedActive();
		_model.btn_prompt.setActive(false);
		for (int i = 0; i < _model.firstpiecePos.transform.childCount; i++)
			_model.firstpiecePos.transform.GetChild(i).gameObject.SetActive(false);
	}

	/// <summary>
	/// The continue button is allowed unless the highest finished picture equals the highest
	/// configured one. The map list is rebuilt first so a newly finished picture becomes reachable
	/// and the arrows update.
	/// </summary>
	private void SetBtnContinuedActive()
	{
		int maxPictureId = hme.puzzleGame.GetFinishedMaxPictureId(needTopUi);
		int configPictureId = hme.puzzleGame.GetFunctionMaxPictureId(needTopUi);
		bool isMax = maxPictureId == configPictureId;
		SetPuzzleList();
        CheckLeftRight();
        hme.puzzleGame.BtnContinuedActive = !isMax;
    }

	/// <summary>
	/// Plays the reward box for a finished picture. A full-screen dark mask is made, the box spine
	/// loads asynchronously, the box flies from the gift icon to (0, -100) and opens, and the
	/// reward popup is shown. When the popup hides it advances to the next picture if one is
	/// reachable, otherwise it refreshes the gift icons; the box and mask are then destroyed.
	/// </summary>
	private void ShowMaskBoxAnim(int pictureId)
	{
		int reward = GPuzzleGamePictureConfig.getG(needTopUi,pictureId).rewardId;
		GameObject mask = new GameObject();
		mask.AddComponent<Image>().color = new Color(0f, 0f, 0f, 0.7f);
		mask.transform.SetParent(_model.transform);
		RectTransform rt = mask.transform as RectTransform;
		if (rt != null) rt.sizeDelta = new Vector2(1, 1);
		// A 1x1 rect scaled by the real screen width and height covers the whole screen; the image
		// color gives it 70% black.
		mask.transform.localScale = new Vector3(BaseSetting.Real_Width,BaseSetting.Real_Height, 1);
		mask.transform.localPosition = new Vector3(0, 0, 0);
		mask.SetActive(false);
		
		LoadControl.loadOne(GPuzzleGameMainConfig.getG(needTopUi).innerRewardSpine,()=>
		{
			GameObject go = new GameObject();
			SkeletonGraphic skeletonGraphic = go.AddComponent<SkeletonGraphic>();
			Transform transform = skeletonGraphic.transform;
			transform.SetParent(_model.transform);
			transform.localScale =new Vector3(1f, 1f, 1f);
			skeletonGraphic.gameObject.SetActive(true);
			skeletonGraphic.skeletonDataAsset = LoadControl.getResource(GPuzzleGameMainConfig.getG(needTopUi).innerRewardSpine) as SkeletonDataAsset;
			skeletonGraphic.Initialize(false);
			mask.SetActive(true);
			skeletonGraphic.gameObject.SetActive(true);
			
			CreaterFlyIcon(go,_model.giftImg.transform.position,new Vector3(0,-100,0),
				() =>
				{					
					GiftOpenAnim();
					skeletonGraphic.AnimationState.SetAnimation (0, GPuzzleGameMainConfig.getG(needTopUi).innerRewardSpineAnimation, false).Complete += delegate 
					{
						skeletonGraphic.gameObject.SetActive(false);
						mask.SetActive(false);
						// The box and the mask are destroyed only after the reward popup hides.
						// The gift icons are refreshed here only when no next picture exists.
						HGameUI.awesomeItem.setHideOverCall(()=>
						{
							if (CheckRightBtn())
							{
								MoveToNextMap();
							}
							else
							{
                                bool isPicFinished = CheckItemFinish(_pictureId);	
								_model.giftImg.setActive(!isPicFinished);
								_model.giftFinishImg.setActive(isPicFinished);
							}
                            _model.finishMask.setActive(false);
							GameObject.Destroy(go);
							GameObject.Destroy(mask);
						});
						HGameUI.awesomeItem.show(new object[] {RewardConfig.get(reward).getShowItems()});
					};
				});
		});
	}

    /// <summary>
    /// Same box, mask and reward popup as ShowMaskBoxAnim, but the box appears directly at (0,
    /// -100) at 1.5 scale without flying. Closing the popup only destroys the objects and never
    /// changes picture.
    /// </summary>
    public void PlayPleasureBoxAnim(int pictureId)
    {
        int reward = GPuzzleGamePictureConfig.getG(needTopUi, pictureId).rewardId;
        GameObject mask = new GameObject();
        mask.AddComponent<Image>().color = new Color(0f, 0f, 0f, 0.7f);
        mask.transform.SetParent(_model.transform);
        RectTransform rt = mask.transform as RectTransform;
		if (rt != null) rt.sizeDelta = new Vector2(1, 1);
        mask.transform.localScale = new Vector3(BaseSetting.Real_Width, BaseSetting.Real_Height, 1);
        mask.transform.localPosition = new Vector3(0, 0, 0);
        mask.SetActive(false);
        LoadControl.loadOne(GPuzzleGameMainConfig.getG(needTopUi).innerRewardSpine, () =>
         {
             GameObject go = new GameObject();
             SkeletonGraphic skeletonGraphic = go.AddComponent<SkeletonGraphic>();
             Transform transform = skeletonGraphic.transform;
             transform.SetParent(_model.transform);
             transform.localScale = new Vector3(1.5f, 1.5f, 1f);
             transform.localPosition = new Vector3(0, -100f, 0);
             skeletonGraphic.gameObject.SetActive(true);
             skeletonGraphic.skeletonDataAsset = LoadControl.getResource(GPuzzleGameMainConfig.getG(needTopUi).innerRewardSpine) as SkeletonDataAsset;
             skeletonGraphic.Initialize(false);
             mask.SetActive(true);
             skeletonGraphic.gameObject.SetActive(true);

             skeletonGraphic.AnimationState.SetAnimation(0, GPuzzleGameMainConfig.getG(needTopUi).innerRewardSpineAnimation, false).Complete += delegate
              {
                  skeletonGraphic.gameObject.SetActive(false);
                  mask.SetActive(false);
                  HGameUI.awesomeItem.setHideOverCall(() =>
                     {
                         GameObject.Destroy(go);
                         GameObject.Destroy(mask);
                     });
                  HGameUI.awesomeItem.show(new object[] { RewardConfig.get(reward).getShowItems() });
              };
         });
    }
	
	/// <summary>
	/// Reveals the full image and fades the placed pieces and outline over 0.5 seconds, then plays
	/// the light effect. When the light ends, the lists and right arrow are refreshed and the
	/// reward box starts after one more second.
	/// </summary>
	private void PlayFinishLight()
	{
        _model.img_puzzle.transform.GetComponent<RawImage>().enabled = true;
        for (int i = 0; i < _model.firstpiecePos.transform.childCount; i++)
		{
			_model.firstpiecePos.transform.GetChild(i).GetComponent<Image>().DOFade(0, 0.5f);
		}
		_model.img_line.imageLoader.image.DOFade(0, 0.5f).OnComplete(() =>
		{
            _model.btn_close.gameObject.GetComponent<Button>().interactable = true;
            _model.img_line.setActive(false);
            // The scale tween lasts the streamer effect's own m_duration, so its OnComplete fires
            // as the light ends; close is disabled for that span.
            float duration = _model.eff_finishLight.transform.GetComponent<UI_StreamerEffect>().m_duration;
			_model.eff_finishLight.gameObject.SetActive(true);
			_model.eff_finishLight.transform.DOScale(Vector3.one, duration).OnStart(()=>
			{
                _model.btn_close.gameObject.GetComponent<Button>().interactable = false;
            }).OnComplete(() =>
            {	
				_model.eff_finishLight.gameObject.SetActive(false);

				SetPuzzleList();
                CheckRightBtn();
                setTimeOut(() => { ShowMaskBoxAnim(_pictureId); },1000);
            });
		});
	}
	
	/// <summary>
	/// Shrinks the piece list to zero width over 0.5 seconds. The layout is rebuilt on every tween
	/// update so the board beside it re-centres smoothly, and fun runs once the shrink completes.
	/// </summary>
	private void HidePuzzleItemList(Action fun)
	{
		_model.sscrollview.transform.parent.Find("Image_activity").GetComponent<Image>().DOFade(0, 0.5f);
		_model.puzzlle_item.transform.DOScaleX(0, 0.5f).OnComplete(() => { 
			fun?.Invoke();
		}).onUpdate = () => {
            LayoutRebuilder.ForceRebuildLayoutImmediate(_model.puzzleCenter.transform);
        };
	}

	/// <summary>
	/// Schedules an automatic move to the next picture after three seconds when one is reachable.
	/// The handle is kept so ClearTime can cancel it.
	/// </summary>
	private void TimeNextPicture()
	{
		if (CheckRightBtn())
		{
			nextTimeIndex = setTimeOut(() => { MoveToNextMap(); }, 3000);
		}
	}

	/// <summary>
	/// Remaining time is the activity's next end time minus now. If it is zero or less, an alert
	/// closes the screen on confirm; otherwise the countdown in Node_time calls hide when it runs
	/// out.
	/// </summary>
	private void InitTime()
	{
		GActivityConfig activityConfig = GActivityConfig.getG(ActivityType.PUZZLE);
		if (activityConfig == null)
		{
			return;
		}
		long now = DateControl.getTimeMillis();
		long remainTime = activityConfig.endTimeT.getNextTime() - now;
		if (remainTime <= 0)
		{
			HGameUI.alert2.showAlert1(string.Empty, GTextEnum.Activity_end, GTextEnum.Ok, hide, null, "", false);
			return;
		}
		initTime(_model.Node_time.transform, remainTime, hide, null);
	}
	
	/// <summary>
	/// Binds one list entry to one reused grid. It loads the piece image for the entry's
	/// coordinate, sizes it on load, resets colors and visibility that an earlier fade may have
	/// changed, and installs the entry's fadeAnim. That fadeAnim animates this grid when the piece
	/// is unlocked.
	/// </summary>
	private void RefreshDataAction(int itemindex, int dataindex)
	{
		if (pieceItemsList == null)
		{
			return;
		}
		if (uiPuzzleSScrollView == null)
		{
				return;
		}
		JigsawPieceItem item = pieceItemsList[dataindex];
		UIElement_thePuzzleItem piece = uiPuzzleSScrollView.getGrid(itemindex);
		if (item == null)
		{
			return;
		}
		if (piece == null)
		{
			return;
		}
		GPuzzleGameDebrisConfig debrisConfig = GPuzzleGameDebrisConfig.getG(item._pictureid,item._id);
		
		// The piece image is found by picture prefix, board size and the entry's x and y
		// coordinate.
		string url = string.Format(JigSawUtil.JIGSAW_PIECE_PATH, JigSawUtil.GetJigsawPiecePrefix(needTopUi, item._pictureid), GPuzzleGamePictureConfig.getG(needTopUi, item._pictureid).size, item.Coordinate.x, item.Coordinate.y);
		piece.img_Icon.load(url);
		piece.img_Icon.setOverFunc(() =>
		{
			// Scales the sprite so its shorter side equals JIGSAW_LIST_VALUE and keeps the aspect
			// ratio. With a value of 100, a 150x100 sprite becomes 150x100 and an 80x160 sprite
			// becomes 100x200.
			float itemWidth = JigSawUtil.JIGSAW_LIST_VALUE;
			piece.img_Icon.image.SetNativeSize();//拼图图片配置大小
			Rect pieceRect = piece.img_Icon.image.sprite.rect;
			float imageWidthAndHeight = pieceRect.width / pieceRect.height;
			Vector2 sizeDelta;
			if (pieceRect.width >= pieceRect.height)
			{
				float imageWidth = itemWidth * imageWidthAndHeight;
				sizeDelta = new Vector2(imageWidth, itemWidth);
			}
			else
			{
				float imageHeight = (itemWidth / imageWidthAndHeight);
				sizeDelta = new Vector2(itemWidth, imageHeight);
			}
			piece.img_Icon.image.rectTransform.sizeDelta = sizeDelta;
		});
        // The grid may have shown another piece before, so the lock, the cost image and the cost
        // text are made visible and opaque again first.
        piece.img_Icon.setActive(true);
        piece.img_piece.setActive(true);
		piece.img_lock.image.color = Color.white;
		piece.img_piece.transform.Find("Image").GetComponent<Image>().color = Color.white;
		piece.img_piece.transform.Find("Text").GetComponent<Text>().color = Color.white;

		if (item.isunLocked)
		{
			GGameUtils.setGrayImage(piece.img_Icon.image, false);
		}
		else
		{
			GGameUtils.setGrayImage(piece.img_Icon.image, true);
		}

		// The closure captures this grid and entry; it acts only when called with this entry's id
		// and the entry is already marked unlocked. During the fade the mask blocks input and
		// dragging is off. Dragging comes back with the star once the lock has faded, and the mask
		// handler returns after 0.2 seconds.
		item.fadeAnim = (int i) =>
		{
			if (i.Equals(item._id)) {
				if (item.isunLocked) {
					GGameUtils.setGrayImage(piece.img_Icon.image, false);
                    _model.btn_mask.setActive(true);
                    _model.btn_mask.click = () => { };
					piece.img_Icon.transform.GetComponent<DragBehaviour>().enabled = false;
					Sequence mySequence = DOTween.Sequence();
					Tweener tw = piece.img_lock.image.DOFade( 0.0f,0.3f).OnStart(() => {
						piece.img_Icon.transform.GetComponent<DragBehaviour>().enabled = false;
					}).OnComplete(() =>
					{
						// Checked again at completion so the lock is hidden and dragging enabled
						// only while the entry is still unlocked.
						if (i.Equals(item._id) && item.isunLocked)
						{
							piece.img_lock.setActive(false);
							piece.eff_Star.setActive(true);
							piece.img_Icon.transform.GetComponent<DragBehaviour>().enabled = true;
						}
					});
					tw.OnKill(()=> {
						tw = null;
					});
					mySequence.Append(tw);
					piece.img_piece.transform.Find("Image").GetComponent<Image>().DOFade(0.0f, 0.2f).OnComplete(() =>
					{
                        _model.btn_mask.setActive(false);
                        _model.btn_mask.click = OnClickMask;
                    });
					piece.img_piece.transform.Find("Text").GetComponent<Text>().DOFade(0.0f, 0.2f).OnComplete(() => {});
				}
        }
	};

		
		// The star shows only for unlocked pieces outside replay. Locked pieces instead show their
		// unlock cost from the debris config.
		piece.eff_Star.setActive(true);
		if (item.isunLocked)
		{
			piece.img_lock.setActive(false);
			piece.img_piece.setActive(false);
		}
		else
		{
			piece.eff_Star.setActive(false);
			piece.img_piece.transform.Find("Text").GetComponent<Text>().text = string.Format(debrisConfig.unlockNeedCurrency.ToString());
		}

		if (isEnteredReplay)
		{
			piece.eff_Star.setActive(false);
		}
	}

	/// <summary>
	/// Resets the scroll data while keeping the scroll position, so removing or re-sorting entries
	/// does not jump the list back to the top.
	/// </summary>
	public void RefreshList()
	{
		float position = uiPuzzleSScrollView.scrollView.getScrollPosion;
		uiPuzzleSScrollView.setDataList<JigsawPieceItem>(pieceItemsList);
		uiPuzzleSScrollView.scrollView.setScrollPosion(position);
	}

    public void AddItemIntoList(JigsawPieceItem item) {
        pieceItemsList.add(item);
    }

	/// <summary>
	/// Orders by id ascending, then moves unlocked entries ahead of locked ones and keeps id order
	/// within each group. For example, ids 1 locked, 2 unlocked and 3 locked end up as 2, 1, 3.
	/// </summary>
	public void SortListByOrder()
	{
		pieceItemsList.sort((a, b) => {
			return a._id < b._id ? -1 : 1;
		});
		SList<JigsawPieceItem> unLockedList = new SList<JigsawPieceItem>();
		SList<JigsawPieceItem> notUnLock = new SList<JigsawPieceItem>();
		for (int i = 0; i < this.pieceItemsList.Count; i++)
		{
			JigsawPieceItem item = this.pieceItemsList[i];
			if (item.isunLocked.Equals(true))
			{
				unLockedList.add(item);
			}
			else
			{
				notUnLock.add(item);
			}
		}
		unLockedList.addAll(notUnLock);
		this.pieceItemsList = unLockedList;

		RefreshList();
		
	}

    /// <summary>
    /// Removes the first entry at the given coordinate. Its fadeAnim is cleared so the closure over
    /// its old grid is dropped, and the loop breaks at once because the list changed under the
    /// foreach.
    /// </summary>
    public void RemoveItemFromList(JigsawCoordinate coordinate) {
        foreach(JigsawPieceItem item in pieceItemsList) {
            if(item != null && item.Coordinate == coordinate) {
                item.fadeAnim = null;
                pieceItemsList.removeObj(item);
                break;
            }
        }
		RefreshList();
    }

	private void OnGrandClick()
	{
		HGameUI.activityGrandRewardShow.RewardShow(needTopUi, _grandRewardId);
	}
	
	/// 刷新拼图奖励
	private void RefreshGrandReward()
	{
		_grandRewardId = GetGrandReward(needTopUi);
		RewardConfig reward = RewardConfig.get(_grandRewardId);
		if (reward.items.Length > 0)
		{
			if (GItemConfig.getG(reward.items[0].key).isTargetCurrency(1))
			{
				NumberUtil.SimplifyNumberLength((long)reward.items[0].value);
			}
			else
			{
				Ctrl.errorLog("@策划，忘记奖励第一个是金币的约定了吗, reward id " + _grandRewardId);
			}
		}
		else
		{
			Ctrl.errorLog("@策划，没有拼图大奖, reward id " + _grandRewardId);
		}
	}

	/// 获取拼图大奖
	public int GetGrandReward(int functionId)
	{
		SList<int> needScoreList = GPuzzleGameMainConfig.scoreSectionTool.needScoreDic.get(functionId);
		return GetRewardByIndex(functionId,needScoreList.Count-1);
	}

	/// <summary>
	/// Rewards depend on both the threshold index and the player's level, so the same slot can give
	/// different rewards at different levels.
	/// </summary>
	private int GetRewardByIndex(int functionId,int index)
	{
		int playerLevel = hme.hrole.getHPartData().levelLevel;
		return GPuzzleGameMainConfig.scoreSectionTool.GetRewardIDByIndex(functionId, index, playerLevel);
	}
	
	/// <summary>
	/// This handler, OnDaily and OnActivityPackOpen all refresh the gift display when offers may
	/// have changed.
	/// </summary>
	private void OnRefreshOperationActivity(object obj)
	{
		activityGiftShowTool.RefreshGift();
	}

	private void OnDaily()
	{
		activityGiftShowTool.RefreshGift();
	}

	private void OnActivityPackOpen()
	{
		activityGiftShowTool.RefreshGift();
	}
	
	private void OnClickHelp()
	{
		HGameUI.activityImageHelp.ShowTips(GTextEnum.PuzzleGameHelpTitle,"",ActivityType.PUZZLE,true);
	}

	/// <summary>
	/// 实例化进度条奖励对象
	/// </summary>
	private void InstantiateProgressObjs()
	{
		SList<int> needScoreList = GPuzzleGameMainConfig.scoreSectionTool.needScoreDic.get(needTopUi);
		rewardprogressObjs = new UIElement_puzzleScoreGift[needScoreList.Count];
		int endPositionNumber = needScoreList.get(needScoreList.Count-1);
		for (int i = 0; i < needScoreList.Count; i++)
		{
			int value = needScoreList.get(i);
			GameObject boxKey = GameObject.Instantiate(_model.reward_process.gameObject, _model.reward_process.gameObject.transform.parent);
			boxKey.name = ((float)value/endPositionNumber).ToString();
			boxKey.SetActive(true);
			int interval = (i+1);
			Vector3 temp = new Vector3((float)interval / (float)needScoreList.Count * (GroupScoreFullLength - GroupScoreOffset) + GroupScoreOffset, _model.reward_process.gameObject.transform.localPosition.y);
			boxKey.gameObject.GetComponent<RectTransform>().anchoredPosition = temp;
			UIElement_puzzleScoreGift progressObj = new UIElement_puzzleScoreGift();
			progressObj.name = "puzzleScoreGift";
			progressObj.init(boxKey); //实例化进度条的对象
			rewardprogressObjs[i] = progressObj;

			float scale = 1;
			ChangeTheScale(progressObj, scale);
		}
	}

    /// <summary>
    /// Multiplies the current scales of the three parts by scale, so a scale of 1 leaves them
    /// unchanged; the gift's y is always pinned at 36.
    /// </summary>
    private void ChangeTheScale(UIElement_puzzleScoreGift gift, float scale)
    {
		Vector3 temp = gift.libao.transform.localScale;
		Vector3 temp2 = gift.Image.transform.localScale;
		Vector3 temp3 = gift.eff.gameObject.transform.localScale;

		Vector2 tempVe = gift.libao.transform.anchoredPosition;
		gift.libao.transform.localScale = new Vector3(temp.x * scale, temp.y * scale, temp.z * scale);
		gift.Image.transform.localScale = new Vector3(temp2.x * scale, temp2.y * scale, temp2.z * scale);
		gift.eff.gameObject.transform.localScale = new Vector3(temp3.x * scale, temp3.y * scale, temp3.z * scale);
		gift.libao.transform.anchoredPosition = new Vector2(tempVe.x, 36f);
	}
	
	/// <summary>
	/// 刷新最终进度条
	/// </summary>
	public void InitProgress()
	{
		int currentScore = hme.puzzleGame.getHPartData().funcDataMap.get(needTopUi).totalScore;
		_model.score.setString(currentScore.ToString());
		SList<int> needScoreList = GPuzzleGameMainConfig.scoreSectionTool.needScoreDic.get(needTopUi);
		if (_model.progress_groupScore.transform == null)
		{
			return;
		}

		// -1 marks that no score has been shown yet; seeding it with the current score skips the
		// fill animation on the first view.
		if (hme.puzzleGame.beforeTotalScore == -1)
		{
			hme.puzzleGame.beforeTotalScore = currentScore;
		}
		int beforeScore = hme.puzzleGame.beforeTotalScore;
		_model.slider_groupScore.slider.handleRect.gameObject.SetActive(true);
		if (Mathf.Abs(currentScore - beforeScore) > 0)
		{
			float startPercent = GetPercent (beforeScore);
			float endPercent = GetPercent (currentScore);
			_model.slider_groupScore.slider.value = Mathf.Clamp(startPercent, 0, 1);
			_model.slider_groupScore.slider.DOValue (Mathf.Clamp (endPercent, 0f, 1f), 1.5f).SetEase(Ease.Linear).OnComplete(() => {
				_model.slider_groupScore.slider.value = Mathf.Clamp(endPercent, 0, 1);
				// 记录长度
				hme.puzzleGame.beforeTotalScore = currentScore;
				
				float progress = _model.slider_groupScore.slider.value;
				if(progress >= GGlobal.progressFlashMin || progress <= GGlobal.progressFlashMax)
				{
					_model.slider_groupScore.slider.handleRect.gameObject.SetActive(false);
				}
			});
		}
		else
		{
			float value = GetPercent(currentScore);
			_model.slider_groupScore.slider.value = Mathf.Clamp (value, 0, 1);
			// 记录长度
			hme.puzzleGame.beforeTotalScore = currentScore;
			
			float progress = _model.slider_groupScore.slider.value;
			if(progress >= GGlobal.progressFlashMin || progress <= GGlobal.progressFlashMax)
			{
				_model.slider_groupScore.slider.handleRect.gameObject.SetActive(false);
			}
		}

		int playerLevel = hme.hrole.getHPartData().levelLevel;
		IntObjectMap<SectionTool<int>> sectionToolDic = GPuzzleGameMainConfig.scoreSectionTool.sectionToolDic.get(needTopUi);
		
		//刷新奖励
		for (int i = 0; i < rewardprogressObjs.Length; i++)
		{
			UIElement_puzzleScoreGift ScoreGift = rewardprogressObjs[i];
			ScoreGift.eff.setActive(false);
			int score = needScoreList.get(i);
			SectionTool<int> sectionTool = sectionToolDic.get(score);
			int reward = sectionTool.get(playerLevel); ;
			ScoreGift.Button.transform.GetComponent<Animator>().enabled = false;
			ScoreGift.Image.load(hme.puzzleGame.IsContainIndex(needTopUi,i) ? GPuzzleGameMainConfig.getG(needTopUi).finalRewardOpenIcon : GPuzzleGameMainConfig.getG(needTopUi).finalRewardCloseIcon);

			ScoreGift.Image.setActive(true);
			if (i == rewardprogressObjs.Length - 1)
			{
				if (currentScore >= score)
				{
					if (!hme.puzzleGame.IsContainIndex(needTopUi,i))
					{
						ScoreGift.Image.setActive(false);
						ScoreGift.eff.setActive(true);
						LoadControl.loadOne(GPuzzleGameMainConfig.getG(needTopUi).finalRewardSmallSpine, () =>
						{
							ScoreGift.libao.setActive(true);
							ScoreGift.libao.skeleton.skeletonDataAsset = LoadControl.getResource(GPuzzleGameMainConfig.getG(needTopUi).finalRewardSmallSpine) as SkeletonDataAsset;
							ScoreGift.libao.skeleton.Initialize(true);
							ScoreGift.libao.skeleton.AnimationState.SetAnimation(0, GPuzzleGameMainConfig.getG(needTopUi).finalRewardSmallSpineAnimation, true).Complete += delegate 
							{
							};
						});
					}
					else
					{
						ScoreGift.libao.setActive(false);
					}
				}
				else 
				{
					ScoreGift.Image.setActive(false);
					ScoreGift.eff.setActive(false);
					LoadControl.loadOne(GPuzzleGameMainConfig.getG(needTopUi).finalRewardSmallSpine, () =>
					{
						ScoreGift.libao.setActive(true);
						ScoreGift.libao.skeleton.skeletonDataAsset = LoadControl.getResource(GPuzzleGameMainConfig.getG(needTopUi).finalRewardSmallSpine) as SkeletonDataAsset;
						ScoreGift.libao.skeleton.Initialize(true);
						ScoreGift.libao.skeleton.AnimationState.SetAnimation(0, GPuzzleGameMainConfig.getG(needTopUi).finalRewardSmallSpineAnimation, true).Complete += delegate 
						{
						};
					});

				}
				
			}
			else
			{
				ScoreGift.libao.setActive(false);
				if (currentScore>=score && !hme.puzzleGame.IsContainIndex(needTopUi,i))
				{
					ScoreGift.eff.setActive(true);
				}

				ScoreGift.Image.load(hme.puzzleGame.IsContainIndex(needTopUi,i) ? GPuzzleGameMainConfig.getG(needTopUi).rewardOpenIcon : GPuzzleGameMainConfig.getG(needTopUi).rewardCloseIcon);
			}
			// A per-iteration copy, so each click handler claims its own slot and not the loop's
			// final value.
			int index = i;
			ScoreGift.Text_number.setString(NumberUtil.SimplifyNumberLength(score, 3)?? "");
			// A reached but unclaimed slot claims the reward. A claimed or not yet reached slot
			// only shows its reward contents as tips.
			ScoreGift.Button.click = () =>
			{
				if (currentScore >= score)
				{
					if (hme.puzzleGame.IsContainIndex(needTopUi,index))
					{
						HGameUI.itemTips.showTips(this,RewardConfig.get(reward).getShowItems(),ScoreGift.Button.gameObject,false,true);
					}
					else
					{
						if (!hme.hsystem.checkOnline()) {
							return;
						}
						OnClickReward(index);
					}
				}
				else 
				{
					HGameUI.itemTips.showTips(this,RewardConfig.get(reward).getShowItems(),ScoreGift.Button.gameObject,false,true);
				}
			};
		}
	}


	/// <summary>
	/// 点击奖励的回调
	/// </summary>
	private void OnClickReward(int index)
	{
		if (!hme.hsystem.checkOnline()) {
			return;
		}
		_index = index;
		HGameUI.awesomeItem.setShowOverCall(() => {
		});
		
		HGameUI.awesomeItem.setHideOverCall(() => { });

		hme.puzzleGame.RequestReward( needTopUi, index );
	}
	
	/// <summary>
	/// Maps a score to a bar fraction where every threshold gets an equal 1/n of the bar, matching
	/// the slot positions. Scores below the first threshold scale linearly to 1/n, and scores
	/// between thresholds interpolate within their slot. For {100, 250, 500}: 50 gives 0.167, 175
	/// gives 1/3 + 75/150 * 1/3 = 0.5, and 600 gives 1.
	/// </summary>
	float GetPercent(int score)
	{
		SList<int> needScoreList = GPuzzleGameMainConfig.scoreSectionTool.needScoreDic.get(needTopUi);
		for (int i=0;i<needScoreList.Count;i++)
        {
			int end = i + 1;
			if (score < needScoreList.get(i))
            {
				return (float)score / needScoreList.get(i) * (end) / needScoreList.Count;
			}
			else if (score >= needScoreList.get(i) && end < needScoreList.Count && score < needScoreList.get(end))
			{
				return (float)end / needScoreList.Count + (float)(score - needScoreList.get(i)) / (needScoreList.get(i + 1) - needScoreList.get(i)) * (1.0f / needScoreList.Count);
			}
			else if (score >= needScoreList.get(needScoreList.Count-1))
            {
				return 1;
            }
        }
		return score;
	}
	
	/// <summary>
	/// Event arguments carry the success flag at [1] and an index at [2]. The bar is always
	/// refreshed. On success, a mask and spine play, with the final reward animation only when
	/// _index is the last slot, and then the reward popup and a tracking event with a 1-based
	/// progress id follow.
	/// </summary>
	private void OnRefreshReward(object objs)
	{
		object[] eventParams = (object[]) objs;
		 bool success = (bool) eventParams[1];
		 int index = (int) eventParams[2];
		 InitProgress();
		 if (success.Equals(true))
		 {
		 	int rewardId = GetRewardByIndex(needTopUi,_index);
		 	GameObject mask = new GameObject();
		 	mask.AddComponent<Image>().color = new Color(0f, 0f, 0f, 0.7f);
		 	mask.transform.parent = _model.transform;
		 	RectTransform rt = mask.transform as RectTransform;
		 	if (rt != null) rt.sizeDelta = new Vector2(1, 1);
		 	mask.transform.localScale = new Vector3(BaseSetting.Real_Width,BaseSetting.Real_Height, 1);
		 	mask.transform.localPosition = new Vector3(0, 0, 0);
		 	mask.SetActive(false);
			int temp = GPuzzleGameMainConfig.scoreSectionTool.needScoreDic.get(needTopUi).Count;
			if (_index != temp - 1)
			{
				LoadControl.loadOne(GPuzzleGameMainConfig.getG(needTopUi).rewardSpine, () =>
				 {
		 			GameObject go = new GameObject();
		 			SkeletonGraphic skeletonGraphic = go.AddComponent<SkeletonGraphic>();
		 			Transform transform = skeletonGraphic.transform;
		 			transform.parent = _model.transform;
		 			transform.localScale = new Vector3(1.5f, 1.5f, 1f);
		 			transform.localPosition = new Vector3(0, -100f, 0);
		 			skeletonGraphic.gameObject.SetActive(true);
		 			skeletonGraphic.skeletonDataAsset = LoadControl.getResource(GPuzzleGameMainConfig.getG(needTopUi).rewardSpine) as SkeletonDataAsset;
		 			skeletonGraphic.Initialize(false);
		 			mask.SetActive(true);
		 			skeletonGraphic.gameObject.SetActive(true);
					skeletonGraphic.AnimationState.SetAnimation (0, GPuzzleGameMainConfig.getG(needTopUi).rewardSpineAnimation, false).Complete += delegate 
					{
						skeletonGraphic.gameObject.SetActive(false);
						mask.SetActive(false);
						GameObject.Destroy(go);
						GameObject.Destroy(mask);
						HGameUI.awesomeItem.show(new object[] {RewardConfig.get(rewardId).getShowItems()});
					};
				});
			}
			else
			{
				LoadControl.loadOne(GPuzzleGameMainConfig.getG(needTopUi).finalRewardSpine, () =>
				{
					GameObject go = new GameObject();
					SkeletonGraphic skeletonGraphic = go.AddComponent<SkeletonGraphic>();
					Transform transform = skeletonGraphic.transform;
					transform.parent = _model.transform;
					transform.localScale = new Vector3(1.5f, 1.5f, 1f);
					transform.localPosition = new Vector3(0, -100f, 0);
					skeletonGraphic.gameObject.SetActive(true);
					skeletonGraphic.skeletonDataAsset = LoadControl.getResource(GPuzzleGameMainConfig.getG(needTopUi).finalRewardSpine) as SkeletonDataAsset;
					skeletonGraphic.Initialize(false);
					mask.SetActive(true);
					skeletonGraphic.gameObject.SetActive(true);
					skeletonGraphic.AnimationState.SetAnimation (0, GPuzzleGameMainConfig.getG(needTopUi).finalRewardSpineAnimation, false).Complete += delegate
					{
						skeletonGraphic.gameObject.SetActive(false);
						mask.SetActive(false);
						GameObject.Destroy(go);
						GameObject.Destroy(mask);
						HGameUI.awesomeItem.show(new object[] {RewardConfig.get(rewardId).getShowItems()});
					};
				});
			}
			

			EventTracker.Instance().Add("progress_id", _index + 1).Add("reward_id", rewardId).Add("reward_array",ItemLogUtils.GetItemArrayByReward(rewardId)).LogEventThinkData("puzzle_progress_reward");
			
		 }


		
	}
	
	/// <summary>
	/// 设置地图列表
	/// </summary>
	public void SetPuzzleList()
	{
		InitMapList();
	}

	/// <summary>
	/// Reuses the two lists after the first call so other references to them stay valid. Only
	/// pictures configured for needTopUi are kept; a picture joins mapLists when CheckItemFinish
	/// holds for it or it is unlocked out of order. Both lists end sorted by picture id ascending.
	/// </summary>
	private void InitMapList()
	{
		if (allMapList == null)
		{
			allMapList = new SList<int>();
			mapLists = new SList<int>();
		}
		else
		{
			allMapList.clear();
			mapLists.clear();
		}

		foreach (GPuzzleGamePictureConfig value in GPuzzleGamePictureConfig.getGDic())
		{
			if (value?.id == needTopUi)
			{
				if (!hme.puzzleGame.IsNotContainDebris(needTopUi, 0, value.pictureId) || hme.puzzleGame.IsDiscreteUnLockPicture (needTopUi,value.pictureId))
				{
					mapLists.add(value.pictureId);
				}
				allMapList.add(value.pictureId);
			}
		}
		mapLists.sort((int v1, int v2) => {
            return v1 <= v2 ? -1 : 1;
        });
		allMapList.sort((int v1, int v2) => {
			return v1 <= v2 ? -1 : 1;
		});
	}
	

	/// <summary>
	/// 控制左右按钮显示
	/// </summary>
	/// <returns></returns>
	private bool CheckLeftBtn()
	{
		if (mapLists == null || mapLists.Count <= 1)
		{
			_model.leftBtn.setActive(false);
			_model.rightBtn.setActive(false);
		}
		else
		{
			int tempPictureId = _pictureId - 1;
			int pictureIndex = mapLists.indexOf(tempPictureId);
			if (pictureIndex >= 0)
			{
				_model.leftBtn.setActive(true);
				return true;
			}
			_model.leftBtn.setActive(false);
		}

		return false;
	}
	
	/// <summary>
	/// Right-hand counterpart of CheckLeftBtn, testing _pictureId + 1. MoveToNextMap, the
	/// auto-advance and the reward box all use its result to decide whether a next picture exists.
	/// </summary>
	private bool CheckRightBtn()
	{
		if (mapLists == null || mapLists.Count <= 1)
		{
			_model.leftBtn.setActive(false);
			_model.rightBtn.setActive(false);
		}
		else
		{
			int tempPictureId = _pictureId + 1;
			int pictureIndex = mapLists.indexOf(tempPictureId);
			if (pictureIndex >= 0)
			{
				_model.rightBtn.setActive(true);
				return true;
			}

			_model.rightBtn.setActive(false);
		}
		
		return false;
		
	}
	
	private void CheckLeftRight()
	{
		CheckRightBtn();
		CheckLeftBtn();
	}

	/// <summary>
	/// A picture counts as finished when IsNotContainDebris is false for it with argument 0;
	/// InitMapList uses the same test.
	/// </summary>
	public bool CheckItemFinish(int pictureId)
	{
		return !hme.puzzleGame.IsNotContainDebris(needTopUi,0, pictureId);
	}

	/// <summary>
	/// 得到图片完成度
	/// </summary>
	/// <param name="pictureId"></param>
	/// <returns></returns>
	private float GetPicturePercent(int pictureId)
	{
		IntObjectMap<IntList> puzzleSuccessDebrisDic = hme.puzzleGame.getHPartData().funcDataMap.get(needTopUi).puzzleSuccessDebrisIdMap;
		float per = 0;
		if (puzzleSuccessDebrisDic.get(pictureId) != null)
		{
			per = (float) puzzleSuccessDebrisDic.get(pictureId).Count /
			      ((float) (GPuzzleGamePictureConfig.getG(needTopUi, pictureId).size)
			       * ((float) GPuzzleGamePictureConfig.getG(needTopUi, pictureId).size));
		}

		if (hme.puzzleGame.getHPartData().funcDataMap.get(needTopUi).puzzleFinishPictureIdSet.contains(pictureId))
		{
			per = 1;
		}
		else
		{
			per = Mathf.Clamp(per, 0, 1);
		}

		return per;
	}

	/// <summary>
	/// 创建飞行特效
	/// </summary>
	/// <param name="item"></param>
	public void FlyScore(RectTransform item)
	{
		_model.flyMask.setActive(true);
		setTimeOut(() =>
		{
			PlayFlyingEffect(item,() =>
			{
				_model.flyMask.setActive(false);	
			});
		}, 1000);

	}
	/// <summary>
	/// 飞行特效
	/// </summary>
	/// <param name="pice"></param>
	/// <param name="cb"></param>
	private void PlayFlyingEffect(RectTransform pice, Action cb = null)
	{
		_model.puzzle_end_effect.setActive(true);
		Vector3 a = pice.position;
		_model.puzzle_end_effect.transform.position = new Vector3(a.x, a.y);
		Vector3 b = _model.puzzle_end_effect.transform.parent.
			InverseTransformPoint(_model.progress_groupScore.transform.Find("Image_score").position);

		_model.puzzle_end_effect.transform.DOLocalMove(b, 0.7f).OnComplete(() =>
		{
			_model.puzzle_end_effect.setActive(false);
			InitProgress();
			cb?.Invoke();
		});
	}
	
	/// <summary>
	/// Shows the contents of the current picture's completion reward, anchored to the gift button.
	/// </summary>
	private void GiftBtn()
	{
		GPuzzleGamePictureConfig pictureConfig = GPuzzleGamePictureConfig.getG(needTopUi,_pictureId);
		HGameUI.itemTips.showTips(this, RewardConfig.get(pictureConfig.rewardId).getShowItems(),_model.gift.gameObject,true,false);
	}

	/// <summary>
	/// Switches the shared top column to show the puzzle piece currency and returns true to keep
	/// that column for this screen.
	/// </summary>
	public override bool ShowOwnColumn()
	{
		HGameUI.commonColumn.ChangeToCurrency(10,1, HPlayerV4.CURRENCY_PUZZLE_PIECE);
		return true;
	}
	#endregion
}
