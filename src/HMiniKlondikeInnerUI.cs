/*
 * Runs a Klondike solitaire mini-game screen on top of a KlondikeManager that owns the board and
 * reports back through callbacks for score changes, finish, all cards face up, stuck states and
 * operations. On enter it checks the activity can still be joined, clears cached state on the
 * activity's first open, starts the countdown, then either rebuilds a saved game or hands off to
 * the join view. Score callbacks drive a delayed counting animation and can end the game. A
 * finished game goes through OnGamePass, which sends a delayed level-end request. The end event is
 * handled in OnMiniGameEnd, which clears the saved state and shows victory or defeat, restarts, or
 * revives. Prop buttons use up a bag item only when the manager reports that the action succeeded.
 */
using System;
using System.Linq;
using DG.Tweening;
using hotfix;
using Klondike;
using ShineEngine;
using Spine.Unity;
using TriPeaks.Global;
using UnityEngine;
using UnityEngine.UI;

public class HMiniKlondikeInnerUI : HGameUIBase
{
    /// <summary>
    /// Taken once from HGameC.player when the UI object is built; most player-side calls in this
    /// class go through it.
    /// </summary>
    public HPlayer hme = HGameC.player;

    private UIModel_miniKlondikeInnerUI _model;

    private int _activityId;

    private int _functionId;
    /// <summary>
    /// onEnter reads the function id from here before any other setup.
    /// </summary>
    private int _showIntParam => efq;

    private KlondikeManager _manager;

    /// <summary>
    /// Set when OnAllFront starts auto-complete and cleared on finish or on reaching the victory
    /// score; it blocks a second auto-complete and decides whether the looping spine animation
    /// starts.
    /// </summary>
    private bool _isAutoCompleting;

    /// <summary>
    /// Reset in LoadGame and set in OnGamePass, so the pass flow runs at most once per game even
    /// when both the score callback and the finish callback reach it.
    /// </summary>
    private bool _isCompleted;

    // 规则介绍
    private SList<KlondikeInfo> _infos;

    /// <summary>
    /// Index of the help page on screen, always kept in range by ShowInfo.
    /// </summary>
    private int _currentShowInfo;

    /// <summary>
    /// Page n of the help scroll sits at scroll position n × 1600, e.g. page 2 at 3200.
    /// </summary>
    private const float InfoScrollItemWidth = 1600f;

    private const float ScrollPageTime = 0.5f;

    private class KlondikeInfo
    {
        public string Image;

        public string Text;
    }

    /// <summary>
    /// The score currently on screen. It trails _manager.Score while a count-up tween runs, and the
    /// next tween starts from it.
    /// </summary>
    private int _showScore;

    /// <summary>
    /// Kept so each new score animation can kill the one still running.
    /// </summary>
    private Tweener _scoreScrollTweener;

    /// <summary>
    /// Ids of pending delayed score animations, so that a drop in score can cancel them before they
    /// apply an older total.
    /// </summary>
    private readonly IntSet _scoreTimeoutSet = new IntSet();

    private ThreeClearPropBtnItemView _magicBtnItem;

    private ThreeClearPropBtnItemView _shuffleBtnItem;

    private ThreeClearPropBtnItemView _undoBtnItem;

    private ThreeClearPropBtnItemView _hintBtnItem;

    // 施法计数
    private int _magicOperateCount;

    /// <summary>
    /// Throttles prop clicks: a click before 300 ms have passed since the last accepted one is
    /// ignored.
    /// </summary>
    private readonly TimePassData _propTimePassData = TimePassData.createForOver(300);

    protected override UIModel createModel()
    {
        // Keeps the typed model so the rest of the class can reach its widgets directly.
        return _model = new UIModel_miniKlondikeInnerUI();
    }

    /// <summary>
    /// RealLevel selects all configs (rules, map data, level gift), while CurrentLevel is only
    /// shown in the level label. Both are read fresh on every access.
    /// </summary>
    private int RealLevel => hme.miniGame.getRealLevel(_functionId);

    private int CurrentLevel => hme.miniGame.getCurLevel(_functionId);

    /// <summary>
    /// Looked up again on every access, so it follows RealLevel whenever that changes.
    /// </summary>
    private GMiniGameKlondikeConfig Config => GMiniGameKlondikeConfig.getG(RealLevel);

    private MiniGameData Data => hme.miniGame.GetMiniGameData(_functionId);

    protected override void init()
    {
        base.init();

        // Closing does not leave at once; OnClickClose only shows the exit confirm panel.
        _model.Button_close.click = OnClickClose;

        _model.Button_info.click = () =>
        {
            _model.info.setActive(true);
            ShowInfo(0, false);
        };
        // Every help page grid gets its own close button, and each one hides the whole help panel.
        _model.Scroll_info.gridForEach(grid =>
        {
            grid.Button_close.click = () => { _model.info.setActive(false); };
        });
        _model.Button_info_left.click = () => { ShowInfo(_currentShowInfo - 1, true); };
        _model.Button_info_right.click = () => { ShowInfo(_currentShowInfo + 1, true); };

        // Makes the stock's Image0 child clickable so a tap recycles the waste back into the
        // stock. The null check makes a tap do nothing while no game exists.
        var bu = EngineCore.GameObjectUtil.GetOrAddComponent<Button>(_model.stock.transform.Find("Image0").gameObject);
        // Clearing first keeps repeated init calls from stacking duplicate recycle listeners.
        bu.onClick.RemoveAllListeners();
        bu.onClick.AddListener(delegate { _manager?.RecycleCards(); });

        _model.Button_continue.click = OnButtonContinueClick;

        _model.Button_exit.click = OnButtonExitClick;

        _model.Button_gift.click = OnButtonGiftClick;
        _model.Button_end.click = OnGameFail;

        //道具按钮
        _magicBtnItem = new ThreeClearPropBtnItemView(_model.Button_magic);
        _magicBtnItem.RegisterListen(OnPropItemClick);
        _shuffleBtnItem = new ThreeClearPropBtnItemView(_model.Button_shuffle);
        _shuffleBtnItem.RegisterListen(OnPropItemClick);
        _undoBtnItem = new ThreeClearPropBtnItemView(_model.Button_undo);
        _undoBtnItem.RegisterListen(OnPropItemClick);
        _hintBtnItem = new ThreeClearPropBtnItemView(_model.Button_hint);
        _hintBtnItem.RegisterListen(OnPropItemClick);

        // Touch, bag-change, mini-game-end and UI-close events from the player side are routed to
        // the handlers below.
        registPlayerEventListener(402, OnTouch);
        registPlayerEventListener(70, OnMainBagItemChange);
        registPlayerEventListener(729, OnMiniGameEnd);
        registPlayerEventListener(414, WhenUIClose);
    }


    protected override void onEnter()
    {
        base.onEnter();

        // Everything after this depends on the function id, so it has to be set first.
        _functionId = _showIntParam;

        _activityId = GActivityConfig.getIDByFunctionID(_functionId);
        //判断活动结束
        if (!hme.hactivity.checkCanJoinActivityForG(_activityId))
        {
            HGameUI.getTips().showText(GTextEnum.Activity_end, Vector3.zero, 1200);
            hme.miniGame.QuitMiniGame(hme.miniGame.HideMiniGame);
            return;
        }

        // On the activity's first open, the cached mini-game data and the saved board are wiped so
        // nothing from an earlier run gets restored. The activity is then marked as opened.
        if (hme.hactivity.CheckIsFirstOpen(_activityId))
        {
            hme.miniGame.ResetCache(_functionId);
            MiniKlondikeRestoreControl.Instance.ClearMemento();
            hme.hactivity.SetIsFirstOpen(_activityId);
        }

        // The timer goes first because it may already show the activity-end alert. Loading then
        // either restores the board or opens the join view, and the prop buttons are bound and
        // refreshed after that.
        InitTime();
        StartLoad();
        RefreshGiftRedPoint();
        InitPropItem();
        RefreshPropItem();

        // Only single touch is allowed during play; onExit turns multi-touch back on.
        Input.multiTouchEnabled = false;
    }


    protected override void onExit()
    {
        base.onExit();

        // Auto play is stopped before disposal. The field is then nulled so the null-checked
        // callers do nothing afterwards.
        _manager?.StopAuto();

        _manager?.Dispose();
        _manager = null;

        Input.multiTouchEnabled = true;

        GGameC.touch.SetBuildingAndUITouchEnable(true);
        HGameC.playerUtil.hotfix();
    }

    /// <summary>
    /// Syncs the score label, the target label and the progress bar to the manager's score, then
    /// resets the overlays and loads the help pages. Bar example: a victoryScore of 1000 and a
    /// score of 250 give a quarter of the track width; 1500 is capped at the full width.
    /// </summary>
    private void InitUi()
    {
        _showScore = _manager.Score;
        _model.Text_score.setString($"{_showScore}");
        _model.Text_aimScore.setString($"{_showScore}/{Config.victoryScore}");
        var width = _model.Image_sliderScore.transform.sizeDelta.x * Math.Min((float)_showScore / Config.victoryScore, 1.0f);
        _model.sliderScore.transform.sizeDelta = new Vector2(width, _model.sliderScore.transform.sizeDelta.y);
        _model.info.setActive(false);
        _model.Spine_auto.setActive(false);
        LoadInfo();
        // Produces the level prefix text followed by " N:".
        _model.Text_level.setText(GTextEnum.ThreeClear_level + (" " + CurrentLevel + ":"));
        _model.Button_exit.setTextString(GTextEnum.ThreeClear_exit);
        _model.Button_continue.setTextString(GTextEnum.ThreeClear_continue);
        _model.Button_end.setTextString(GTextEnum.Minigame_common_endround);
        GGameC.touch.SetBuildingAndUITouchEnable(true);
    }

    /// <summary>
    /// Adds one to the saved challenge counter, deals a fresh (non-restored) game and refreshes the
    /// UI. The ReChallenge end case also calls it.
    /// </summary>
    public void StartGame()
    {
        HGameC.playerSave.addStringValue(ConstData.MINI_GAME_CHALLENGE_TIMES, 1);
        LoadGame(false);
        InitUi();
    }

    /// <summary>
    /// Deletes the old card objects and resets the per-game flags. When restoring, it builds a
    /// manager and asks the restore control to fill it with the saved board and score. A failed
    /// restore drops the manager so a fresh deal follows. A restored score already at the victory
    /// score goes straight to the pass flow without resuming the board.
    /// </summary>
    private void LoadGame(bool isRestore)
    {
        _model.mainView.setActive(true);
        RemoveAllCards();
        _model.exitConfirmPanel.setActive(false);
        _isCompleted = false;
        if (isRestore)
        {
            _manager = new KlondikeManager(_model, KlondikeManager.KlondikeType.MiniGame, OnScoreChange, OnGameFinish, OnAllFront, OnNoMovableCard, OnNoUsefulMove, OnOperate, Config.wasteToTableauScore, Config.tableauToFoundationScore);
            var score = -1;
            if (!MiniKlondikeRestoreControl.Instance.RestoreManager(_manager, out score))
            {
                _manager = null;
            }
            else
            {
                _manager.Score = score;
                if (score >= Config.victoryScore)
                {
                    _isAutoCompleting = false;
                    _manager.StopAuto();
                    OnGamePass();
                    return;
                }
            }

            // Every restore attempt that does not end in a pass shows the exit confirm panel, so
            // the player chooses to continue or exit.
            _model.exitConfirmPanel.setActive(true);
        }

        // Map data can stay null when the level has no map config; it is passed to Init as is.
        int[][] data = null;
        var config = GMiniGameKlondikeMapConfig.getG(RealLevel);
        if (config is not null)
        {
            data = config.dataList;
        }

        // A restored manager is rebound to the current model and resumed. If Resume returns false,
        // it is dealt again from the map data instead.
        if (_manager is not null)
        {
            _manager.UpdateUiModel(_model);
            if (!_manager.Resume())
            {
                _manager.Init(data);
            }
        }
        else
        {
            _manager = new KlondikeManager(_model, KlondikeManager.KlondikeType.MiniGame, OnScoreChange, OnGameFinish, OnAllFront, OnNoMovableCard, OnNoUsefulMove, OnOperate, Config.wasteToTableauScore, Config.tableauToFoundationScore);
            _manager.Init(data);
        }

        // A new or restored game always starts with the magic counter at zero and the magic
        // animation off.
        _magicOperateCount = 0;
        _model.Image_magic.transform.GetComponent<Animator>().enabled = false;
    }

    /// <summary>
    /// Remaining time is the activity's next end time minus now, in milliseconds. If it is already
    /// zero or less, an alert whose OK button quits is shown and no countdown starts. Otherwise the
    /// countdown ticks the label and shows the same alert when it runs out.
    /// </summary>
    private void InitTime()
    {
        var config = GActivityConfig.getG(_activityId);
        if (config is null) return;
        var currentTime = DateControl.getTimeMillis();
        var time = config.endTimeT.getNextTime() - currentTime;

        if (time <= 0)
        {
            HGameUI.alert2.showAlert1(string.Empty, GTextEnum.Activity_end, GTextEnum.Ok, HideAll);
            return;
        }

        // Fills the label right away instead of leaving it blank until the first tick.
        OnActivityTimeTick(time);
        initTime(time, () => { HGameUI.alert2.showAlert1(string.Empty, GTextEnum.Activity_end, GTextEnum.Ok, HideAll); }, OnActivityTimeTick);
    }

    private void HideAll()
    {
        hme.miniGame.QuitMiniGame(hme.miniGame.HideMiniGame);
    }

    private void OnActivityTimeTick(long currentTime)
    {
        var time = TimeUtils.getDayOrTimeStringByMillis2(currentTime);
        _model.Text_giftTime.setText(time);
    }

    /// <summary>
    /// With saved state for this activity, the board is restored. Otherwise the main view stays
    /// hidden and the join view handles starting a level.
    /// </summary>
    private void StartLoad()
    {
        if (MiniKlondikeRestoreControl.Instance.CheckCanRestore(_activityId))
        {
            LoadGame(true);
            InitUi();
        }
        else
        {
            OpenJoinView();
        }
    }

    private void OnButtonContinueClick()
    {
        // Only the confirm panel is hidden; the board is left as it is.
        Ctrl.localLog("恢复游戏");
        _model.exitConfirmPanel.setActive(false);
    }

    private void OnButtonExitClick()
    {
        hme.miniGame.QuitMiniGame(hide);
    }

    public void OnClickClose()
    {
        // Closing is ignored during auto play so the confirm panel cannot interrupt it.
        if (_manager.IsAutoPlaying)
        {
            return;
        }

        _model.exitConfirmPanel.setActive(true);
    }


    /// <summary>
    /// Builds the help pages from the image help config entries that match this afId and are not
    /// activity entries, ordered by index. Scrolling by hand is locked, so pages change only
    /// through the arrow buttons.
    /// </summary>
    private void LoadInfo()
    {
        _infos = new SList<KlondikeInfo>();
        foreach (var config in GActivityImageHelpConfig.getGDic().Where(c => c.afId == 357 && !c.isActivity).OrderBy(c => c.index))
        {
            _infos.add(new KlondikeInfo
            {
                Image = config.path,
                Text = config.text
            });
        }

        _model.Scroll_info.setDataAction(UpdateInfoList);
        _model.Scroll_info.setDataList(_infos);
        _model.Scroll_info.scrollView.lockScroll = true;

        // A saved per-function value of 0 means the help has not been shown yet. It is set to 1
        // and the first page opens automatically, once.
        var isNoticed = HGameC.player.hsystem.getFuncSaveKeepIntInt(_functionId, 3) == 0;
        if (isNoticed)
        {
            HGameC.player.hsystem.setFuncSaveKeepIntInt(_functionId, 3, 1);
            _model.info.setActive(true);
            ShowInfo(0, false);
        }
    }

    /// <summary>
    /// Fills one help page. It also sets its indicator children: under item_normal only the child
    /// at this page's index is on, and under item_select every other child is on. Example with 3
    /// pages, page 1: normal child 1 is on, and select children 0 and 2 are on.
    /// </summary>
    private void UpdateInfoList(int itemIndex, int dataIndex)
    {
        var data = _infos[dataIndex];
        var item = _model.Scroll_info.getGrid(itemIndex);
        item.Text_title.setString(GTextEnum.Klondike_info_title);
        item.Image_item.imageLoader.load(data.Image);
        item.Text_content.setString(data.Text);
        for (int i = 0; i < item.item_normal.transform.childCount; i++)
        {
            item.item_normal.transform.GetChild(i).gameObject.SetActive(i == dataIndex);
        }

        for (int i = 0; i < item.item_select.transform.childCount; i++)
        {
            item.item_select.transform.GetChild(i).gameObject.SetActive(i != dataIndex);
        }
    }

    /// <summary>
    /// Clamps the index into the page range, hides the arrow at either end, then jumps or tweens to
    /// index × 1600. Example with 3 pages: index 3 becomes 2 and the right arrow hides. With one
    /// page, both arrows hide.
    /// </summary>
    private void ShowInfo(int index, bool anim)
    {
        float nowPosition;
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
            nowPosition = _model.Scroll_info.scrollView.getScrollPosion;
            var to = index * InfoScrollItemWidth;
            // The tween runs on a local copy of the position and pushes each step into the scroll
            // view over ScrollPageTime seconds.
            DOTween.To(() => nowPosition, p =>
            {
                nowPosition = p;
                _model.Scroll_info.scrollView.setScrollPosion(p);
            }, to, ScrollPageTime);
        }
        else
        {
            _model.Scroll_info.scrollView.setScrollPosion(index * InfoScrollItemWidth);
        }

        _currentShowInfo = index;
    }

    /// <summary>
    /// Destroys every card object found by its prefab root name. On the table these are direct
    /// children. In the stock, waste, foundation and tableau they are grandchildren under each
    /// slot. Children are walked from last to first within each parent.
    /// </summary>
    private void RemoveAllCards()
    {
        for (var i = _model.table.transform.childCount - 1; i >= 0; i--)
        {
            var child = _model.table.transform.GetChild(i);
            if (child.name == KlondikeUtil.CARD_PREFAB_ROOT_NAME)
            {
                Destroy(child.gameObject);
            }
        }

        var count = _model.stock.transform.childCount;
        for (var i = 0; i < count; i++)
        {
            var child = _model.stock.transform.GetChild(i);
            for (var j = child.childCount - 1; j >= 0; j--)
            {
                var grand = child.GetChild(j);
                if (grand.name == KlondikeUtil.CARD_PREFAB_ROOT_NAME)
                {
                    Destroy(grand.gameObject);
                }
            }
        }

        count = _model.waste.transform.childCount;
        for (var i = 0; i < count; i++)
        {
            var child = _model.waste.transform.GetChild(i);
            for (var j = child.childCount - 1; j >= 0; j--)
            {
                var grand = child.GetChild(j);
                if (grand.name == KlondikeUtil.CARD_PREFAB_ROOT_NAME)
                {
                    Destroy(grand.gameObject);
                }
            }
        }

        count = _model.foundation.transform.childCount;
        for (var i = 0; i < count; i++)
        {
            var child = _model.foundation.transform.GetChild(i);
            for (var j = child.childCount - 1; j >= 0; j--)
            {
                var grand = child.GetChild(j);
                if (grand.name == KlondikeUtil.CARD_PREFAB_ROOT_NAME)
                {
                    Destroy(grand.gameObject);
                }
            }
        }

        count = _model.tableau.transform.childCount;
        for (var i = 0; i < count; i++)
        {
            var child = _model.tableau.transform.GetChild(i);
            for (var j = child.childCount - 1; j >= 0; j--)
            {
                var grand = child.GetChild(j);
                if (grand.name == KlondikeUtil.CARD_PREFAB_ROOT_NAME)
                {
                    Destroy(grand.gameObject);
                }
            }
        }
    }

    /// <summary>
    /// Ignored while the UI is hidden. Reaching the victory score stops auto play and runs the pass
    /// flow, which guards itself against repeats.
    /// </summary>
    private void OnScoreChange(int delta)
    {
        if (!isShow)
        {
            return;
        }

        // Read once now, so a delayed animation still counts to the total from this change.
        var endScore = _manager.Score;

        if (endScore >= Config.victoryScore)
        {
            _isAutoCompleting = false;
            _manager?.StopAuto();
            OnGamePass();
        }

        // A gain waits FLY_SCORE_TIME seconds (converted to milliseconds, e.g. 0.5 becomes 500) so
        // the counter moves when the flying score lands. A loss cancels all pending gains and
        // updates at once.
        if (delta > 0)
        {
            var timeSet = 0;
            // timeSet is declared first so the callback can remove its own id from the pending set
            // when it fires.
            timeSet = setTimeOut(() =>
            {
                _scoreTimeoutSet.remove(timeSet);
                ScoreChangeAnim(endScore, delta);
            }, (int)(KlondikeUtil.FLY_SCORE_TIME * 1000));
            _scoreTimeoutSet.add(timeSet);
        }
        else
        {
            _scoreTimeoutSet.forEach(clearTimeOut);
            _scoreTimeoutSet.clear();
            ScoreChangeAnim(endScore, delta);
        }
    }

    /// <summary>
    /// Pulses the score icon up to SCORE_UP_SCALE and back, each half taking half of
    /// SCORE_UP_SCALE_TIME. The displayed number, target text and bar count from _showScore to
    /// endScore. The duration scales with delta, e.g. a delta of 10 takes 10 × SCORE_UP_SCROLL_TIME
    /// seconds.
    /// </summary>
    private void ScoreChangeAnim(int endScore, int delta)
    {
        _model.Image_score.transform.DOScale(KlondikeUtil.SCORE_UP_SCALE, KlondikeUtil.SCORE_UP_SCALE_TIME / 2).onComplete = delegate
        {
            _model.Image_score.transform.DOScale(1f, KlondikeUtil.SCORE_UP_SCALE_TIME / 2);
        };
        _scoreScrollTweener?.Kill();
        var aim = Config.victoryScore;
        _scoreScrollTweener = DOTween.To(() => _showScore, score =>
        {
            _showScore = score;
            _model.Text_score.setString($"{score}");
            _model.Text_aimScore.setString($"{score}/{aim}");
            var width = _model.Image_sliderScore.transform.sizeDelta.x * Math.Min((float)score / aim, 1.0f);
            _model.sliderScore.transform.sizeDelta = new Vector2(width, _model.sliderScore.transform.sizeDelta.y);
        }, endScore, KlondikeUtil.SCORE_UP_SCROLL_TIME * delta);
    }

    /// <summary>
    /// Runs when every card is face up. It starts the manager's auto-complete once, plays the
    /// sound, blocks touch and shows the auto spine. OnGameFinish turns touch back on.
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
        GMainC.audio.playSoundByID(119, true);
        _isAutoCompleting = true;
        GGameC.touch.SetBuildingAndUITouchEnable(false);
        _model.Spine_auto.setActive(true);
        var anim = _model.Spine_auto.transform.GetComponent<SkeletonAnimation>();
        anim.timeScale = 1;
        // After the one-shot intro ends, the loop starts only if auto-complete is still running,
        // so an animation finishing after the game ended does not restart it.
        anim.state.SetAnimation(0, "kaishi", false).Complete += delegate(Spine.TrackEntry entry)
        {
            if (_isAutoCompleting)
            {
                anim.state.SetAnimation(0, "xunhuan", true);
            }
        };
    }

    /// <summary>
    /// The manager reports the board solved: auto-complete state is cleared and touch re-enabled
    /// before the pass flow.
    /// </summary>
    private void OnGameFinish()
    {
        _isAutoCompleting = false;
        GGameC.touch.SetBuildingAndUITouchEnable(true);
        OnGamePass();
    }

    private void OnNoMovableCard()
    {
        ShowPreFail();
    }

    public void OnNoUsefulMove()
    {
        ShowPreFail();
    }

    /// <summary>
    /// Operations below miniKlondikeMagicScore are ignored entirely. A counted operation moves
    /// toward enabling the magic animation, and an uncounted one resets the counter and the image's
    /// scale and rotation.
    /// </summary>
    private void OnOperate(bool isCount)
    {
        if (_manager.Score < GGlobal.miniKlondikeMagicScore)
        {
            return;
        }

        if (isCount)
        {
            _magicOperateCount++;
            var animator = _model.Image_magic.transform.GetComponent<Animator>();
            if (_magicOperateCount >= GGlobal.miniKlondikeMagicOperation && !animator.enabled)
            {
                animator.enabled = true;
            }
        }
        else
        {
            _magicOperateCount = 0;
            _model.Image_magic.transform.GetComponent<Animator>().enabled = false;
            _model.Image_magic.transform.localScale = Vector3.one;
            _model.Image_magic.transform.localRotation = Quaternion.identity;
        }
    }

    private void ShowPreFail()
    {
        // OK leads to the retry panel through OnGameFail; the other choice just closes the alert
        // and play goes on.
        HGameUI.alert2.showAlert2(string.Empty, GTextEnum.Activity_klondike_tips, GTextEnum.Ok, OnGameFail, () => { });
    }

    public void AutoPlay()
    {
        if (isShow)
        {
            _manager?.AutoPlay();
        }
    }

    /// <summary>
    /// When the event argument is false, the pointer spine plays once at the touch point and hides
    /// itself when done. Clearing the track first restarts it on rapid taps.
    /// </summary>
    private void OnTouch(object args)
    {
        if (!(bool)args)
        {
            var touchPostion = STouchControl.mousePosition;
            var convertPosition = ConvertPosition(touchPostion);
            _model.Spine_pointer.setActive(true);
            _model.Spine_pointer.transform.localPosition = convertPosition;
            var skeletonGraphic = _model.Spine_pointer.skeleton;
            _model.Spine_pointer.skeleton.timeScale = 1;
            skeletonGraphic.AnimationState.ClearTrack(0);
            skeletonGraphic.AnimationState.SetAnimation(0, "idle", false).Complete += delegate(Spine.TrackEntry entry)
            {
                _model.Spine_pointer.setActive(false);
            };
        }
    }

    /// <summary>
    /// Moves the origin from the screen's bottom-left corner to its center, then scales by the util
    /// ratios. Example: on a 1080-wide screen, x = 540 becomes 0 before scaling.
    /// </summary>
    private Vector2 ConvertPosition(Vector2 position)
    {
        var x = position.x - Screen.width / 2f;
        var y = position.y - Screen.height / 2f;
        x = x * KlondikeUtil.WIDTH_RADIO;
        y = y * KlondikeUtil.HEIGHT_RADIO;
        return new Vector2(x, y);
    }

    private void InitPropItem()
    {
        // Slots 1, 2, 3 and 5 match the GetPropItemId slots that OnPropItemClick maps to magic
        // stick, shuffle, undo and hint.
        _magicBtnItem.SetData(_functionId, 1);
        _shuffleBtnItem.SetData(_functionId, 2);
        _undoBtnItem.SetData(_functionId, 3);
        _hintBtnItem.SetData(_functionId, 5);
    }

    private void RefreshPropItem()
    {
        _magicBtnItem.RefreshShow();
        _shuffleBtnItem.RefreshShow();
        _undoBtnItem.RefreshShow();
        _hintBtnItem.RefreshShow();
    }

    /// <summary>
    /// The throttle restarts before the other checks, so even a rejected click blocks the next 300
    /// ms. Clicks need a manager and a connection. With the item in the bag, the matching action
    /// runs, and one item is used and counted only if it returns true. Without the item, the shop
    /// opens for this use type.
    /// </summary>
    private void OnPropItemClick(int itemId, int useType)
    {
        if (!_propTimePassData.isOver())
        {
            return;
        }

        _propTimePassData.reStart();

        if (_manager is null)
        {
            return;
        }

        if (!hme.hsystem.checkOnline())
        {
            return;
        }

        var level = hme.miniGame.getCurLevel(_functionId);

        if (hme.hbag.getContainer().getItemNum(itemId) > 0)
        {
            // Read before the action runs, so a successful use logs the pre-action state, and a
            // failed use logs 2 instead.
            var state = _manager.GetPropState(itemId);

            if (GMiniGameMainConfig.GetPropItemId(_functionId, 1) == itemId)
            {
                //施法棒
                if (_manager.MagicStick())
                {
                    hme.hbag.UserItemOffline(itemId, true, 1);
                    _manager.AddPropUseCount(itemId);
                    hme.threeClear.Log_sheep_prop_used(level, itemId, state, _functionId);
                }
                else
                {
                    hme.threeClear.Log_sheep_prop_used(level, itemId, 2, _functionId);
                }
            }
            else if (GMiniGameMainConfig.GetPropItemId(_functionId, 2) == itemId)
            {
                //洗牌
                if (_manager.Shuffle())
                {
                    hme.hbag.UserItemOffline(itemId, true, 1);
                    _manager.AddPropUseCount(itemId);
                    hme.threeClear.Log_sheep_prop_used(level, itemId, state, _functionId);
                }
                else
                {
                    hme.threeClear.Log_sheep_prop_used(level, itemId, 2, _functionId);
                }
            }
            else if (GMiniGameMainConfig.GetPropItemId(_functionId, 5) == itemId)
            {
                //提示
                if (_manager.Hint())
                {
                    hme.hbag.UserItemOffline(itemId, true, 1);
                    _manager.AddPropUseCount(itemId);
                    hme.threeClear.Log_sheep_prop_used(level, itemId, state, _functionId);
                }
                else
                {
                    hme.threeClear.Log_sheep_prop_used(level, itemId, 2, _functionId);
                }
            }
            else if (GMiniGameMainConfig.GetPropItemId(_functionId, 3) == itemId)
            {
                //回退
                if (_manager.Undo())
                {
                    hme.hbag.UserItemOffline(itemId, true, 1);
                    _manager.AddPropUseCount(itemId);
                    hme.threeClear.Log_sheep_prop_used(level, itemId, state, _functionId);
                }
                else
                {
                    hme.threeClear.Log_sheep_prop_used(level, itemId, 2, _functionId);
                }
            }
        }
        else
        {
            OpenShopPanel(useType);
        }
    }

    private void OnButtonGiftClick()
    {
        // The gift button opens the same shop with use type 4.
        OpenShopPanel(4);
    }

    private void OpenShopPanel(int useType)
    {
        // Refreshes the gift red point after the shop closes, since purchases can change it.
        HGameUI.miniGamePropShop.addHideOverCall(RefreshGiftRedPoint);
        HGameUI.miniGamePropShop.show(_functionId, useType);
    }

    private void RefreshGiftRedPoint()
    {
        _model.Image_red.setActive(hme.miniGame.HasGiftRedPoint(_functionId));
    }

    private void OpenJoinView()
    {
        _model.mainView.setActive(false);
        hme.miniGame.CheckEnergy(_functionId);
        HGameUI.miniGameJoin.show(_functionId);
    }

    private void OnMainBagItemChange(object args)
    {
        // Prop buttons refresh only when the changed item is one of the four prop items.
        var itemId = (int)args;
        if (GMiniGameMainConfig.GetPropItemId(_functionId, 1) == itemId ||
            GMiniGameMainConfig.GetPropItemId(_functionId, 2) == itemId ||
            GMiniGameMainConfig.GetPropItemId(_functionId, 5) == itemId ||
            GMiniGameMainConfig.GetPropItemId(_functionId, 3) == itemId)
        {
            RefreshPropItem();
        }
    }

    /// <summary>
    /// Handles the result of a level end or a defeat choice; touch is turned back on first. Both
    /// win cases and the fail and retry cases clear the saved board and the manager. A first win
    /// takes its reward from the level gift's firstPassReward, and a repeat win has reward 0.
    /// </summary>
    private void OnMiniGameEnd(object obj)
    {
        GGameC.touch.SetBuildingAndUITouchEnable(true);
        var param = (MiniGameUtil.EndMiniGameParam)obj;
        var type = param.EndType;
        switch (type)
        {
            case MiniGameUtil.EndType.FirsWin:
                MiniKlondikeRestoreControl.Instance.ClearMemento();
                _manager.Clear();
                var curConfig = GMiniGameLevelGiftConfig.getG(_functionId, RealLevel);
                OpenVictoryPanel(Data.currLevel, curConfig.firstPassReward);
                break;
            case MiniGameUtil.EndType.NotFirstWin:
                MiniKlondikeRestoreControl.Instance.ClearMemento();
                _manager.Clear();
                OpenVictoryPanel(Data.currLevel, 0);
                break;
            case MiniGameUtil.EndType.Fail:
                MiniKlondikeRestoreControl.Instance.ClearMemento();
                _manager.Clear();
                HGameUI.miniGameDefeat.OpenDefeatPane(Data.currLevel);
                break;
            case MiniGameUtil.EndType.ReChallenge:
                MiniKlondikeRestoreControl.Instance.ClearMemento();
                _manager.Clear();
                HGameUI.getTips().showText(GTextEnum.ThreeClear_resurrection, Vector3.zero, 1200);
                StartGame();
                break;
            // Revive keeps the current board and saved state. For defeat type 1, which
            // OpenRetryPanel sets, it blocks touch and fires miniKlondikeReviveMagicCount forced
            // magic sticks 1000 ms apart. Example with a count of 3: they fire at 1, 1001 and 2001
            // ms, and touch comes back at 3000 ms.
            case MiniGameUtil.EndType.Revive:
                HGameUI.miniGameDefeat.hide();
                if (param.DefeatType == 1)
                {
                    GGameC.touch.SetBuildingAndUITouchEnable(false);
                    _model.exitConfirmPanel.setActive(false);
                    //魔法棒复活
                    var timeSpan = 1000;
                    for (int i = 0; i < GGlobal.miniKlondikeReviveMagicCount; i++)
                    {
                        setTimeOut(() => _manager.MagicStick(true), i * timeSpan + 1);
                    }

                    setTimeOut(() => GGameC.touch.SetBuildingAndUITouchEnable(true), GGlobal.miniKlondikeReviveMagicCount * timeSpan);
                }

                break;
        }
    }

    /// <summary>
    /// Shared by the end-round button and the stuck alert: both go to the retry panel.
    /// </summary>
    private void OnGameFail()
    {
        OpenRetryPanel();
    }

    /// <summary>
    /// Without a connection the mini-game quits, and this check runs even for a game already marked
    /// completed. Otherwise it runs once per game: touch is blocked, the activity is checked again,
    /// and the level-end request goes out 1.7 s later.
    /// </summary>
    private void OnGamePass()
    {
        if (!hme.hsystem.checkOnline())
        {
            hme.miniGame.QuitMiniGame(hide);
            return;
        }

        if (_isCompleted)
        {
            return;
        }

        _isCompleted = true;
        GGameC.touch.SetBuildingAndUITouchEnable(false);
        var activityId = GActivityConfig.getIDByFunctionID(_functionId);
        //结束时活动结束
        if (!hme.hactivity.checkCanJoinActivityForG(activityId))
        {
            HGameUI.getTips().showText(GTextEnum.Activity_end, Vector3.zero, 1200);
            hme.miniGame.QuitMiniGame(hme.miniGame.HideMiniGame);
            return;
        }

        setTimeOut(() => { hme.miniGame.LevelEndRequest(_functionId, 0); }, 1700);
    }

    /// <summary>
    /// Public entry to the pass flow with all of its guards.
    /// </summary>
    public void GamePassDirectly()
    {
        OnGamePass();
    }

    /// <summary>
    /// Public entry showing the same stuck alert as ShowPreFail.
    /// </summary>
    public void GameFailDirectly()
    {
        HGameUI.alert2.showAlert2(string.Empty, GTextEnum.Activity_klondike_tips, GTextEnum.Ok, OnGameFail, () => { });
    }

    private void OpenVictoryPanel(int level, int rewardId)
    {
        // When the victory panel closes, the board is hidden and the join view opens for the next
        // level.
        HGameUI.miniGameVictory.addHideOverCall(() =>
        {
            _model.mainView.setActive(false);
            HGameUI.miniGameJoin.show(_functionId);
        });
        var param = new MiniGameUtil.VictoryViewParam();
        param.Type = 1;
        param.FunctionId = _functionId;
        param.Level = level;
        param.RewardId = rewardId;
        HGameUI.miniGameVictory.show(param);
    }

    /// <summary>
    /// The description is filled with the id returned by FindLastBackNode. DefeatType 1 is the
    /// value the Revive case checks before firing magic sticks.
    /// </summary>
    private void OpenRetryPanel()
    {
        var desc = GTextEnum.ThreeClear_resurrectionDes;

        var curLevel = hme.miniGame.getCurLevel(_functionId);
        var lastBackId = hme.miniGame.FindLastBackNode(_functionId);

        var param = new MiniGameUtil.DefeatViewParam
        {
            FunctionId = _functionId,
            Level = curLevel,
            DefeatType = 1,
            DefeatDesc = string.Format(desc, lastBackId.ToString()),
            Title = GTextEnum.Activity_knife_fail
        };
        HGameUI.miniGameDefeat.show(param);
    }

    /// <summary>
    /// Acts only when the join view closes. Without a connection the mini-game quits; if the
    /// activity's end time has passed, it quits through HideAll.
    /// </summary>
    private void WhenUIClose(object arg)
    {
        var id = (int)arg;
        if (id == HGameUI.miniGameJoin.id)
        {
            //判断网络
            if (!hme.hsystem.checkOnline())
            {
                hme.miniGame.QuitMiniGame(hide);
                return;
            }

            //判断活动结束
            var config = GActivityConfig.getG(_activityId);
            if (config is not null)
            {
                var currentTime = DateControl.getTimeMillis();
                if (config.endTimeT.getNextTime() - currentTime <= 0)
                {
                    HideAll();
                    return;
                }
            }
        }
    }

    public int GetScore()
    {
        // Reports 0 when no game exists, e.g. after onExit.
        if (_manager == null)
        {
            return 0;
        }

        return _manager.Score;
    }
}
