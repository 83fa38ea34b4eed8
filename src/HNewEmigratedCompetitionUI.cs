/*
 * Drives a competition activity screen that, on each entry, shows a join view, a next-turn view or
 * the main view, depending on whether the player has joined and on the reward checks. The main
 * view loads the current level's group config and timer and rebuilds ranking data. It then runs a
 * chain of animations: the route and bar slide-in, gift box reveals, player markers moving
 * forward, and fades of boxes already taken by other finishers. The chain ends in a box opening,
 * the rank view, or nothing. _viewState records the phase so that later player events (join
 * result, reward gained, reward popup closed) know which step comes next. One DOTween sequence,
 * _openSequence, is shared by several animations, and global touch is turned off for each
 * animation chain and back on at its end or in onExit.
 */
using DG.Tweening;
using UnityEngine;
using ShineEngine;
using GamePlus.utils;
using System.Collections.Generic;
using hotfix;
using src.game.view.tool;
using System;
using LitJson;
using Newtonsoft.Json.Linq;

/// <summary>
/// Base screen logic; HNewEmigratedCompetitionStarAddUI and HNewEmigratedCompetitionStarCostUI
/// inherit it without adding members.
/// </summary>
public class HNewEmigratedCompetitionUI : HGameUIBase
{
    /** 模型 */
    private UIModel_newEmigratedCompetitionUI _model;

    /** 活动Id */
    private int _activityId;

    /** 功能id*/
    private int _functionId;

    /** 主界面配置 */
    private GEmigratedCompetitionMainConfig _mainConfig;

    /** 分组配置 */
    private GEmigratedCompetitionGroupConfig _groupConfig;
    
    /** 玩家*/
    public HPlayer hme = HGameC.player;

    /** 点击事件频率控制*/
    private TimePassData _clickTimePassData = TimePassData.createForOver(100);

    /** 等级*/
    private int _curLv;

    /** 加入界面*/
    private NewEmigratedCompetitionJoinView _joinView;

    /** 排名界面*/
    private NewEmigratedCompetitionRankView _rankView;

    /** 路线工具 */
    private NewEmigratedCompetitionWay _wayTool;

    /** 玩家工具 */
    private NewEmigratedCompetitionPlayerTool _playerTool;

    /** 奖励晒出*/
    private ActivityGiftShowTool activityGiftShowTool;

    /** 当前阶段*/
    private EmigratedCompetitionViewState _viewState = EmigratedCompetitionViewState.None;

    /** 入场动画*/
    private Vector2 _topStartPos;
    /// <summary>
    /// Rest anchored positions recorded once in initAni; OpenAni parks the top and bottom bars at
    /// other y values and tweens them back to these.
    /// </summary>
    private Vector2 _bottomStartPos;
    /// <summary>
    /// Rest position of the end-tips panel; PlayEndTipsAni starts the panel 1000 units to the left
    /// of it and slides it back.
    /// </summary>
    private Vector2 _nexRootStartPos;
    /// <summary>
    /// One sequence shared by OpenAni, PlayBoxAni and PlayEndTipsAni; each OnKill handler resets
    /// this field to null.
    /// </summary>
    private Sequence _openSequence;
    /// <summary>
    /// Duration in seconds of the top/bottom slide in OpenAni.
    /// </summary>
    private float _openDuration = 0.3f;
    /// <summary>
    /// Local positions of the three gift buttons, restored by RefreshGiftPosition after PlayBoxAni
    /// has moved a button under maskRoot.
    /// </summary>
    private Vector2 _gift1StartPos;
    private Vector2 _gift2StartPos;
    private Vector2 _gift3StartPos;
    /// <summary>
    /// Original parent of the gift buttons, taken from Button_gift1's parent; RefreshGiftPosition
    /// puts all three buttons back under it.
    /// </summary>
    private RectTransform _giftRoot;

    /** 宝箱*/
    private IntObjectMap<NewEmigratedComBoxGiftItem> _boxGiftItemDic = new IntObjectMap<NewEmigratedComBoxGiftItem>();

    /// <summary>
    /// Keeps the typed model in _model so the rest of the class can reach its named widgets.
    /// </summary>
    protected override UIModel createModel()
    {
        return _model = new UIModel_newEmigratedCompetitionUI();
    }

    protected override void registLogics()
    {
        base.registLogics();
    }

    /// <summary>
    /// Uses the first show argument as the function id when it is an int, otherwise keeps the
    /// inherited functionId, then collects that function's UI resources and loads them.
    /// </summary>
    protected override void beforeExecuteShow()
    {
        if(_showArgs != null && _showArgs.Length >0 && _showArgs[0] is int)
        {
            functionId = (int)_showArgs[0];
        }
        _functionId = functionId;
        _resourceList = new IntList();
        _mainConfig = GEmigratedCompetitionMainConfig.getG(_functionId);
        // Fills _resourceList from the main config's useUI together with this UI's package and
        // make type, so those resources load with the screen.
        BaseGameUtils.getUIModelResources(_resourceList, _mainConfig.useUI, _config.packageName, _config.makeType);
        load();
    }

    /// <summary>
    /// Registers player event handlers, builds the helper views around model widgets, binds buttons
    /// and records animation rest positions.
    /// </summary>
    protected override void init()
    {
        base.init();
        registPlayerEventListener(648, OnEmigratedCompetitionJoin);
        registPlayerEventListener(649, OnEmigratedCompetitionGainReward);
        registPlayerEventListener(558, OnAwesomeItemClose);
        registPlayerEventListener(450, OnRefreshOperationActivity);
        registPlayerEventListener(40, OnActivityPackOpen);
        registPlayerEventListener(41, OnActivityClose);
        registPlayerEventListener(720, OnActivityGiftShowBuyClick);
        registPlayerEventListener(7, OnRefreshCurrency);


        _joinView = new NewEmigratedCompetitionJoinView();
        _joinView.Init(_model.joinView);
        _rankView = new NewEmigratedCompetitionRankView(_model.rankView);
        _wayTool = new NewEmigratedCompetitionWay(_model.way.transform);
        // The player tool receives the way tool, so the player markers and the route share one
        // helper.
        _playerTool = new NewEmigratedCompetitionPlayerTool(_model.playerPrefab, _wayTool);
        activityGiftShowTool = new ActivityGiftShowTool(_model.btnGiftShow);

        // Keys 1 to 3 are ranks; GetSpineBoxGiftItemByRank and every box animation look items up
        // by these keys.
        _boxGiftItemDic.put(1, new NewEmigratedComBoxGiftItem(_model.Button_gift1, new GameSkeletonGraphicTool(_model.spine_gift1.skeleton)));
        _boxGiftItemDic.put(2, new NewEmigratedComBoxGiftItem(_model.Button_gift2, new GameSkeletonGraphicTool(_model.spine_gift2.skeleton)));
        _boxGiftItemDic.put(3, new NewEmigratedComBoxGiftItem(_model.Button_gift3, new GameSkeletonGraphicTool(_model.spine_gift3.skeleton)));

        _model.btn_close.click = OnButtonCloseClick;
        _model.Button_help.click = OnClickHelp;
        _model.Button_start.click = OnButtonStartClick;
        _model.Button_gift1.click = OnButtonGift1Click;
        _model.Button_gift2.click = OnButtonGift2Click;
        _model.Button_gift3.click = OnButtonGift3Click;
        // Rest positions must be captured while the widgets are still at their layout positions,
        // because OpenAni, RefreshGiftPosition and PlayEndTipsAni all move widgets back to these
        // values.
        initAni();
    }

    /// <summary>
    /// Disposes the helpers created in init and each gift box's spine tool, and drops the
    /// references afterwards.
    /// </summary>
    protected override void dispose()
    {
        base.dispose();
        _joinView.Dispose();
        _joinView = null;
        _rankView.Dispose();
        _rankView = null;
        _wayTool.Dispose();
        _wayTool = null;
        _playerTool.Dispose();
        _playerTool = null;

        if(_boxGiftItemDic != null)
        {
            _boxGiftItemDic.forEachValue(delegate (NewEmigratedComBoxGiftItem boxGiftItem) 
            {
                boxGiftItem.SpineTool.Dispose();
                boxGiftItem.SpineTool = null;
            });
        }
    }

    protected override void onEnter()
    {
        base.onEnter();
        // When offline the screen closes at once, before any state or view is touched.
        if (!hme.hsystem.checkOnline(true))
        {
            hide();
            return;
        }
        PlaySoundByID(343);
        _rankView.Close();
        // beforeExecuteShow may have changed functionId from the show arguments, so the id,
        // activity id and config are read again on every entry.
        _functionId = functionId;
        _activityId = GActivityConfig.getIDByFunctionID(_functionId);
        _mainConfig = GEmigratedCompetitionMainConfig.getG(_functionId);
        if (_mainConfig == null)
        {
            Ctrl.errorLog("闯关竞赛没有该活动："+ _functionId);
            hide();
            return;
        }
        // Routing order: a player who has not joined gets the join view. When CheckIsReceiveReward
        // and CheckIsCanReceiveReward both pass, the player gets the next-turn view. Anything else
        // gets the main view.
        _viewState = EmigratedCompetitionViewState.None;
        if (!hme.emigratedCompetition.CheckIsJoinActivity(_functionId))
        {
            _viewState = EmigratedCompetitionViewState.JoinView;
            OpenJoinView();
            return;
        }
        if (hme.emigratedCompetition.CheckIsReceiveReward(_functionId) && hme.emigratedCompetition.CheckIsCanReceiveReward(_functionId))
        {
            _viewState = EmigratedCompetitionViewState.NextTurnView;
            OpenNextTurnView();
            return;
        }
        _viewState = EmigratedCompetitionViewState.MainView;
        // isInit false is passed on to the player tool, and isAnim true plays the route and bar
        // slide-in before the box sequence.
        OpenMainView(false, true);
    }

    /// <summary>
    /// Touch must be turned back on here, because leaving in the middle of an animation chain would
    /// otherwise leave building and UI touch disabled. The running tweens of the player tool, this
    /// screen and the rank view are stopped.
    /// </summary>
    protected override void onExit()
    {
        base.onExit();
        SetScreenClickActive(true);
        _playerTool.ClearTweener();
        ClearOpenTweener();
        _rankView.ClearOpenTweener();
    }

    protected override void onActivityEnd()
    {
        HGameUI.getTips().showText(GTextEnum.Activity_end);
        hide();
    }

    /// <summary>
    /// Toggles global building and UI touch. Each call that disables it in this class is matched by
    /// a call that enables it at the end of the same animation chain, and onExit enables it as
    /// well.
    /// </summary>
    private void SetScreenClickActive(bool active)
    {
        GGameC.touch.SetBuildingAndUITouchEnable(active);
    }

    /// <summary>
    /// Remaining time is the end time's next occurrence minus now, in milliseconds. For example, an
    /// end 90000 ms away passes 90000 to initTime for the countdown. Zero or less shows an alert
    /// that closes the screen, and a missing activity config shows no timer.
    /// </summary>
    private void InitTime(RectTransform transform)
    {
        GActivityConfig activityConfig = GActivityConfig.getG(_activityId);
        if (activityConfig == null)
            return;
        long now = DateControl.getTimeMillis();
        long leftTime = activityConfig.endTimeT.getNextTime() - now;
        if (leftTime <= 0)
        {
            HGameUI.alert2.showAlert1(string.Empty, GTextEnum.Activity_end, GTextEnum.Ok, delegate { hide(); });
            return;
        }
        initTime(transform, leftTime);
    }

    // button

    private void OnClickHelp()
    {
        HGameUI.activityImageHelp.ShowTips(GTextEnum.Help_title, "", _activityId, true, "");
    }

    private void OnButtonStartClick()
    {
        // The throttle was created with createForOver(100). A tap counts only once it reports
        // over, and reStart opens a new window. The same throttle also guards the join and
        // next-turn buttons.
        if (!_clickTimePassData.isOver()) return;
        _clickTimePassData.reStart();

        // Acts only in the settled MainView state, so taps during the join or reward phases do
        // nothing.
        if (_viewState != EmigratedCompetitionViewState.MainView)
            return;
        hme.emigratedCompetition.LogNewEmiComp_Start(_functionId);
        // Type 4 or 5 stores the function id for the level entry and enters the main level. Type 6
        // opens another UI by type arguments. Any other type only logs the start.
        if (_mainConfig.type == 5 || _mainConfig.type == 4)
        {
            GMainC.audio.playSoundByID(24);
            hme.hrole.SetPreEnterLevelFunctionId(_functionId);
            hme.hrole.enterMainLevel();
        }
        if (_mainConfig.type == 6)
        {
            HGameC.ui.showUIByTypeArgs(new int[] { 1, 525, 10 });
        }
    }

    private void OnButtonGift1Click()
    {
        VibrationControl.play(VibrationType.light);
        // Reward for rank 1 at the current group level; _groupConfig is set by OpenMainView, so
        // this depends on the main view having been opened.
        RewardConfig rewardConfig = RewardConfig.get(hme.emigratedCompetition.GetRankReward(_functionId, 1, _groupConfig.groupLv));
        HGameUI.itemTips.showTips(this, rewardConfig.items, _model.Button_gift1.gameObject);
    }

    private void OnButtonGift2Click()
    {
        VibrationControl.play(VibrationType.light);
        // Same lookup as gift 1, for rank 2.
        RewardConfig rewardConfig = RewardConfig.get(hme.emigratedCompetition.GetRankReward(_functionId, 2, _groupConfig.groupLv));
        HGameUI.itemTips.showTips(this, rewardConfig.items, _model.Button_gift2.gameObject);
    }

    private void OnButtonGift3Click()
    {
        VibrationControl.play(VibrationType.light);
        // Same lookup as gift 1, for rank 3.
        RewardConfig rewardConfig = RewardConfig.get(hme.emigratedCompetition.GetRankReward(_functionId, 3, _groupConfig.groupLv));
        HGameUI.itemTips.showTips(this, rewardConfig.items, _model.Button_gift3.gameObject);
    }

    private void OnButtonCloseClick()
    {
        hide();
    }

    private void OnButtonJoinClick()
    {
        // Checks run in order: throttle, online status, then whether the activity can still be
        // joined. When it can't, an alert closes the screen on confirm. The join request is sent
        // only if the player has not already joined, and this method never switches views itself;
        // the main view opens in OnEmigratedCompetitionJoin.
        if (!_clickTimePassData.isOver())
            return;
        _clickTimePassData.reStart();
        PlaySoundByID(251);
        if (!hme.hsystem.checkOnline(true))
        {
            hide();
            return;
        }
        if (!hme.hactivity.checkCanJoinActivityForG(_activityId))
        {
            HGameUI.alert2.showAlert2("", GTextEnum.EmigratedCompetition_finished, GTextEnum.EmigratedCompetition_confirm, () =>
            {
                hide();
            });
            return;
        }
        if (!hme.emigratedCompetition.CheckIsJoinActivity(_functionId))
        {
            hme.emigratedCompetition.JoinActivityRequest(_functionId);
            GamePlusLog.Instance.GpLogActivityJoinClick(_functionId);
        }
    }

    private void OnButtonNextTurnClick()
    {
        if (!_clickTimePassData.isOver())
            return;
        _clickTimePassData.reStart();
        PlaySoundByID(251);
        if (!hme.hsystem.checkOnline(true))
        {
            hide();
            return;
        }
        if (!hme.hactivity.checkCanJoinActivityForG(_activityId))
        {
            HGameUI.alert2.showAlert2("", GTextEnum.EmigratedCompetition_finished, GTextEnum.EmigratedCompetition_confirm, () =>
            {
                hide();
            });
            return;
        }
        // Uses the same pair of checks that made onEnter choose the next-turn view, so the request
        // is sent only while both still pass.
        if (hme.emigratedCompetition.CheckIsReceiveReward(_functionId) && hme.emigratedCompetition.CheckIsCanReceiveReward(_functionId))
        {
            hme.emigratedCompetition.nextTurnActivityRequest(_functionId);
        }
        
    }

    // event

    private void OnEmigratedCompetitionGainReward()
    {
        // Only marks the phase; the move to the end tips happens in OnAwesomeItemClose.
        _viewState = EmigratedCompetitionViewState.MainViewRankReward;
    }

    private void OnEmigratedCompetitionJoin(object arg1)
    {
        // The payload is unboxed as an int. Join type 1 with no presentedRewardId plays the
        // first-open dialog at once. In every other case the dialog waits for OnAwesomeItemClose
        // while the state is MainViewInit.
        int joinType = (int)arg1;
        _viewState = EmigratedCompetitionViewState.MainViewInit;
        OpenMainView(true, true);
        if(joinType == 1 && _mainConfig.presentedRewardId == 0)
        {
            CheckAndPlayFirstOpenDialog();
        }
    }

    private void OnAwesomeItemClose(object data)
    {
        // After a rank reward, the screen goes to the end tips and then the next turn. After a
        // join, the state becomes MainView and the first-open dialog is checked. The first branch
        // sets NextTurnView, so the two branches cannot both run in one call.
        if (_viewState == EmigratedCompetitionViewState.MainViewRankReward)
        {
            _viewState = EmigratedCompetitionViewState.NextTurnView;
            OpenEndTipsView();
        }
        if (_viewState == EmigratedCompetitionViewState.MainViewInit)
        {
            _viewState = EmigratedCompetitionViewState.MainView;
            CheckAndPlayFirstOpenDialog();
        }
    }

    private void OnRefreshOperationActivity(object obj)
    {
        // The payload is unboxed as an int and forwarded to the join view; the gift panel is
        // refreshed as well.
        int arg1 = (int)obj;
        _joinView.OnRefreshOperationActivity(arg1);
        RefreshGift();
    }

    private void OnActivityPackOpen(object obj)
    {
        RefreshGift();
    }

    private void OnActivityClose(object obj)
    {
        RefreshGift();
    }

    private void OnActivityGiftShowBuyClick(object obj)
    {
        OnActivityGiftShowBuyClickItem onActivityGiftShowBuyClickItem = (OnActivityGiftShowBuyClickItem)obj;
        // Logs a purchase only when the clicked gift belongs to this screen's function id, passing
        // the gift tool's current time.
        if(onActivityGiftShowBuyClickItem.AcFunctionId == _functionId)
        {
            hme.emigratedCompetition.LogNewEmiComp_Buy(onActivityGiftShowBuyClickItem.RewardId, activityGiftShowTool.GiftCurrentTime);
        }
    }

    // tools

    #region init ani

    private void initAni()
    {
        _topStartPos = _model.top.transform.anchoredPosition;
        _bottomStartPos = _model.bottom.transform.anchoredPosition;
        _nexRootStartPos = _model.endTipsRoot.transform.anchoredPosition;
        _gift1StartPos = _model.Button_gift1.transform.localPosition;
        _gift2StartPos = _model.Button_gift2.transform.localPosition;
        _gift3StartPos = _model.Button_gift3.transform.localPosition;
        // The buttons are assumed to share one parent; only Button_gift1's parent is recorded.
        _giftRoot = _model.Button_gift1.transform.parent.GetComponent<RectTransform>();
    }

    private void RefreshGiftPosition()
    {
        // Undoes PlayBoxAni, which moves a button under maskRoot. All three buttons go back under
        // the root at their recorded positions.
        _model.Button_gift1.transform.SetParent(_giftRoot);
        _model.Button_gift2.transform.SetParent(_giftRoot);
        _model.Button_gift3.transform.SetParent(_giftRoot);
        _model.Button_gift1.transform.localPosition = _gift1StartPos;
        _model.Button_gift2.transform.localPosition = _gift2StartPos;
        _model.Button_gift3.transform.localPosition = _gift3StartPos;
        // Moving the buttons to the end in the order 1, 2, 3 leaves gift3 last among its siblings,
        // so it draws on top.
        _model.Button_gift1.transform.SetAsLastSibling();
        _model.Button_gift2.transform.SetAsLastSibling();
        _model.Button_gift3.transform.SetAsLastSibling();
    }

    private void ClearOpenTweener()
    {
        // Kills only a sequence that is playing, and Kill runs the OnKill handler, which resets
        // _openSequence.
        if (_openSequence != null && _openSequence.IsPlaying())
        {
            _openSequence.Kill();
        }
    }

    private void OpenAni(Action callback)
    {
        // The route animation is prepared and started first. The top/bottom sequence is built only
        // in its callback, so _openSequence stays unset while the route is playing.
        ClearOpenTweener();
        _wayTool.OpenAniPrepare();
        _wayTool.OpenAni(() => 
        {
            _openSequence = DOTween.Sequence();
            _openSequence.Join(_model.top.transform.DOAnchorPos(_topStartPos, _openDuration));
            _openSequence.Join(_model.bottom.transform.DOAnchorPos(_bottomStartPos, _openDuration));
            _openSequence.OnComplete(() =>
            {
                callback?.Invoke();
            }).OnKill(() =>
            {
                _openSequence = null;
            });
        });

        // Runs right after the route animation starts and before its callback, so the bars sit at
        // these fixed y values (x kept) until the slide brings them back to rest.
        _model.top.transform.anchoredPosition = new Vector2(_topStartPos.x, 159f);
        _model.bottom.transform.anchoredPosition = new Vector2(_bottomStartPos.x, -145f);
    }

    private void GiftShowAni(Action callback)
    {
    }

    private void SetFx1stActive(bool active)
    {
        if (active)
        {
            // Sound plays only when the effect is turned on, not when it is hidden.
            PlaySoundByID(253);
        }
        _model.fx_one.setActive(active);
    }
    #endregion

    #region gift box

    private void GiftBoxShowAniPrepare()
    {
        // Puts the boxes for ranks 1 to 3 into a hidden state with their effect off and the
        // hide_idle animation, so that PlayGiftBoxShowAni reveals them from hidden.
        for (int i = 1; i <= 3; i++)
        {
            NewEmigratedComBoxGiftItem boxGiftItem = GetSpineBoxGiftItemByRank(i);
            boxGiftItem.SetEffectActive(false);
            boxGiftItem.SpineTool.NpcSpinePlayAniOnce("hide_idle");
        }
    }

    private void PlayGiftBoxShowAni(Action callback)
    {
        // Boxes are revealed from rank 3 down to rank 1. A rank not yet taken by an earlier
        // finisher shows 500 ms after the previous reveal, and a taken rank is hidden. For
        // example, with nothing taken, rank 3 shows at 500 ms, rank 2 at 1000 ms and rank 1 at
        // 1500 ms, and the callback runs at 1500 ms. With every rank taken, time stays 0 and the
        // callback runs at once.
        int time = 0; ;
        List<int> playerCompleteRank = _playerTool.CheckBeforeHasCompleteMember();
        for ( int i = 3; i >= 1; i--)
        {
            NewEmigratedComBoxGiftItem boxGiftItem = GetSpineBoxGiftItemByRank(i);
            if (!playerCompleteRank.Contains(i))
            {
                time += 500;
                setTimeOut(() => {
                    boxGiftItem.SetActive(true);
                    boxGiftItem.SpineTool.NpcSpinePlayAniOnce("show");
                }, time);
            }
            else
            {
                boxGiftItem.SetActive(false);
            }
        }
        if (time <= 0)
        {
            callback?.Invoke();
            return;
        }
        setTimeOut(callback, time);
    }

    private void PlayGiftFadeAni(Action callback)
    {
        // A positive PlayerCompleteRank is removed from the tool's HasCompleteRank list itself, so
        // only other finishers' boxes fade.
        if (_playerTool.PlayerCompleteRank > 0)
        {
            _playerTool.HasCompleteRank.Remove(_playerTool.PlayerCompleteRank);
        }
        if(_playerTool.HasCompleteRank.Count == 0)
        {
            callback?.Invoke();
            return;
        }
        // Each listed box plays hide, then shows its effect and hides. The callback is tied only
        // to the last entry's hide finishing, not to all of them.
        for (int i = 0; i < _playerTool.HasCompleteRank.Count; i++)
        {
            int rank = _playerTool.HasCompleteRank[i];
            NewEmigratedComBoxGiftItem boxGiftItem = GetSpineBoxGiftItemByRank(rank);
            if(i == _playerTool.HasCompleteRank.Count - 1)
            {
                boxGiftItem.SetActive(true);
                boxGiftItem.SpineTool.NpcSpinePlayAniOnce("hide", delegate
                {
                    boxGiftItem.SetEffectActive(true);
                    boxGiftItem.SetActive(false);
                    callback?.Invoke();
                });
            }
            else
            {
                boxGiftItem.SetActive(true);
                boxGiftItem.SpineTool.NpcSpinePlayAniOnce("hide", delegate
                {
                    boxGiftItem.SetEffectActive(true);
                    boxGiftItem.SetActive(false);
                });
            }
        }
    }

    private void PlayBoxAni(int rank, Action callback)
    {
        // The mask is shown and the rank's button is moved under maskRoot, where it tweens to the
        // local origin over 0.5 s. The open animation then plays, the box hides and the callback
        // runs. The button stays under maskRoot until RefreshGiftPosition runs on the next
        // OpenMainView.
        _model.maskRoot.setActive(true);
        NewEmigratedComBoxGiftItem boxGiftItem = GetSpineBoxGiftItemByRank(rank);
        boxGiftItem.SetActive(true);
        boxGiftItem.Btn.transform.SetParent(_model.maskRoot.transform);
        ClearOpenTweener();
        _openSequence = DOTween.Sequence();
        _openSequence.Append(boxGiftItem.Btn.transform.DOLocalMove(Vector3.zero, 0.5f));
        _openSequence.OnComplete(delegate
        {
            boxGiftItem.SpineTool.NpcSpinePlayAniOnce("open", delegate
            {
                boxGiftItem.SetActive(false);
                callback?.Invoke();
            });
        }).OnKill(() =>
        {
            _openSequence = null;
        });
    }

    private void PlayEndTipsAni(Action callback)
    {
        ClearOpenTweener();
        _openSequence = DOTween.Sequence();
        _model.endTipsRoot.setActive(true);
        // The panel starts 1000 units left of rest and the image at zero scale. The appended steps
        // run one after another: a 0.3 s slide, a 0.3 s pop to 1.2 and a 0.2 s settle to 1, so the
        // callback comes after 0.8 s.
        _model.endTipsRoot.transform.localPosition = new Vector2(_nexRootStartPos.x - 1000f, _nexRootStartPos.y);
        _model.Image_endTips.transform.localScale = Vector3.zero;
        _openSequence.Append(_model.endTipsRoot.transform.DOLocalMove(_nexRootStartPos, 0.3f));
        _openSequence.Append(_model.Image_endTips.transform.DOScale(Vector3.one * 1.2f, 0.3f));
        _openSequence.Append(_model.Image_endTips.transform.DOScale(Vector3.one, 0.2f));
        _openSequence.OnComplete(() =>
        {
            callback?.Invoke();
        }).OnKill(() =>
        {
            _openSequence = null;
        });
    }
    #endregion

    private void OpenMainView(bool isInit = false, bool isAnim = true)
    {
        // Hides the other panels, then restores the gift buttons before showing anything, because
        // an earlier box animation may have left a button under maskRoot.
        SetFx1stActive(false);
        _model.maskRoot.setActive(false);
        _model.endTipsRoot.setActive(false);
        _joinView.SetJoinViewActive(false);
        _model.mainView.setActive(true);

        RefreshGiftPosition();

        // _curLv and _groupConfig set here are later read by the gift tips, RefreshLv and
        // OnPlayerMoveEnd.
        EmigratedCompetitionData emigratedCompetitionData = hme.emigratedCompetition.GetEmigratedCompetitionData(_functionId);
        _curLv = emigratedCompetitionData.curLv;
        _groupConfig = hme.emigratedCompetition.GetGroupConfigByLv(_functionId, _curLv);
        _wayTool.SetGoalScore(_groupConfig.maxScore);
        InitTime(_model.node_time.transform);
        RefreshLv();
        RefreshPlayer(isInit);

        // Passes the inherited functionId, not _functionId; the two are equal after onEnter.
        activityGiftShowTool.initData(functionId, GTextEnum.Newracing_gift, delegate { });

        // Touch stays off until PlayGiftBoxShowAniFun's chain ends. Markers and boxes are reset
        // before either branch starts.
        SetScreenClickActive(false);
        _playerTool.SetBeforePosition();
        GiftBoxShowAniPrepare();

        // With isAnim the route and bar slide-in plays first, and the player show animation and
        // box sequence start in its callback. Without it the box sequence starts at once.
        if(isAnim)
        {
            _playerTool.ShowAniPrepare();
            OpenAni(() =>
            {
                _playerTool.PlayShowAni();

                PlayGiftBoxShowAniFun();
            });
        }
        else
        {
            PlayGiftBoxShowAniFun();
        }
        // Runs right after the animations are started, not after they finish.
        hme.emigratedCompetition.UpdateViewOpenData(_functionId, false);
    }

    private void PlayGiftBoxShowAniFun()
    {
        // Chain: reveal the boxes, then ForwardAni moves the players and reports the completed
        // ranks. If any are reported, fx_one turns on and those boxes fade first. Both paths turn
        // touch back on and then call OnPlayerMoveEnd.
        PlayGiftBoxShowAni(() =>
        {
            _playerTool.ForwardAni(delegate (List<int> hasCompleteRank)
            {
                if (hasCompleteRank.Count > 0)
                {
                    SetFx1stActive(true);
                    PlayGiftFadeAni(() => 
                    {
                        SetScreenClickActive(true);
                        OnPlayerMoveEnd();
                    });
                }
                else
                {
                    SetScreenClickActive(true);
                    OnPlayerMoveEnd();
                }
            });
        });
    }

    private void CheckAndPlayFirstOpenDialog()
    {
        // Shows the dialog only on the first open and when a dialog id above 0 is configured. The
        // activity is then marked as opened, so later entries skip it. The hide-over callback is a
        // no-op.
        if (hme.hactivity.CheckIsFirstOpen(_activityId) && _mainConfig.actvityOpenDialog > 0)
        {
            HGameUI.novice.showDialog(_mainConfig.actvityOpenDialog, null, null, false, true, false);
            HGameUI.novice.setHideOverCallByType(() => { });
            hme.hactivity.SetIsFirstOpen(_activityId);
        }
    }

    private NewEmigratedComBoxGiftItem GetSpineBoxGiftItemByRank(int rank)
    {
        // Returns null for any rank without a box, which means anything except 1 to 3.
        if (!_boxGiftItemDic.contains(rank))
            return null;
        return _boxGiftItemDic.get(rank);
    }

    private void OnPlayerMoveEnd()
    {
        // The red point is refreshed on every move end, even when the round is not yet complete
        // and the method returns early.
        GameC.redPoint.refreshOne(hme.emigratedCompetition.getRedPointTypeByFunctionId(_functionId));
        if (!hme.emigratedCompetition.CheckNewIsComplete(_functionId))
        {
            return;
        }
        // Reaching maxScore sends the player to OpenBoxView with their rank; otherwise the rank
        // view opens. For example, a score of 120 against a goal of 100 goes to the box path, and
        // a rank of 5 there still ends in the rank view.
        if (hme.emigratedCompetition.GetEmigratedCompetitionData(_functionId).curScore >= _groupConfig.maxScore)
        {
            EmigratedCompetitionMemberData playerMemberData = hme.emigratedCompetition.GetEmigratedCompetitionMemberData(_functionId);
            OpenBoxView(playerMemberData.rank);
        }
        else
        {
            OpenRankView();
        }
    }

    private void RefreshLv()
    {
        _model.Text_explain.setString(EmigratedCompetitionUtil.GetExplain(_mainConfig.type));
        _model.Text_lv.setString(_curLv.ToString());
        _model.Text_title.setText(_mainConfig.joinShowTitleName);
        _model.Text_gaol.setText("goal " + _groupConfig.maxScore);
        int curScore = hme.emigratedCompetition.GetEmigratedCompetitionData(_functionId).curScore;
        _model.Text_score.setText("My Score " + curScore);
        // Types 4 and 5 share the Newracing_start label and type 6 uses Newracing_start01; other
        // types keep the button's existing label.
        if (_mainConfig.type == 4)
        {
            _model.Button_start.setTextString(GTextEnum.Newracing_start);
        }
        else if (_mainConfig.type == 5)
        {
            _model.Button_start.setTextString(GTextEnum.Newracing_start);
        }
        else if (_mainConfig.type == 6)
        {
            _model.Button_start.setTextString(GTextEnum.Newracing_start01);
        }
    }

    private void RefreshGift()
    {
        activityGiftShowTool.RefreshGift();
    }

    private void RefreshPlayer(bool isInit)
    {
        // Member data and ranks are recalculated first, then the player tool is initialised for
        // this function id with isInit passed through.
        hme.emigratedCompetition.CalculateMemberDataAndRank(_functionId);
        _playerTool.InitPlayer(_functionId, isInit);
    }

    private void InitWay()
    {
      
    }

    private void OpenJoinView()
    {
        // Hides the main view and uses the join panel's own timer node. The join button is bound
        // to OnButtonJoinClick.
        _model.mainView.setActive(false);

        InitTime(_model.joinView.node_time.transform);
        _joinView.SetData(_mainConfig);
        _joinView.OpenJoinView();
        _joinView.SetJoinBtnListen(OnButtonJoinClick);
        _joinView.SetCloseBtnListen(OnButtonCloseClick);
    }

    private void OpenNextTurnView()
    {
        // Reuses the join panel with next-turn content, so its main button is rebound here to
        // OnButtonNextTurnClick.
        _model.mainView.setActive(false);

        InitTime(_model.joinView.node_time.transform);
        _joinView.SetData(_mainConfig);
        _joinView.OpenNextTurnView();
        _joinView.SetJoinBtnListen(OnButtonNextTurnClick);
        _joinView.SetCloseBtnListen(OnButtonCloseClick);
    }

    private void OpenRewardView()
    {
        // Shows no view itself. It repeats the online and joinable checks, then requests the
        // reward only when CheckIsReceiveReward does not already pass.
        if (!hme.hsystem.checkOnline(true))
        {
            hide();
            return;
        }
        if (!hme.hactivity.checkCanJoinActivityForG(_activityId))
        {
            HGameUI.alert2.showAlert2("", GTextEnum.EmigratedCompetition_finished, GTextEnum.EmigratedCompetition_confirm, () =>
            {
                hide();
            });
            return;
        }
        if (hme.emigratedCompetition.CheckIsReceiveReward(_functionId))
            return;
        hme.emigratedCompetition.ReceiveReward(_functionId);
    }

    private void OpenRankView()
    {
        _rankView.Open(_functionId, OnRankViewClose);
    }

    private void OnRankViewClose()
    {
        // The reward request comes first. Without hasConsoleReward the end tips start right away;
        // with it they are left to OnAwesomeItemClose in the MainViewRankReward state.
        OpenRewardView();
        if (!_mainConfig.hasConsoleReward)
        {
            OpenEndTipsView();
        }
    }

    private void OpenEndTipsView()
    {
        // Touch stays off for the 0.8 s tips animation plus a 1000 ms pause, then comes back on
        // and the next-turn view opens.
        SetScreenClickActive(false);
        PlayEndTipsAni(() => 
        {
            setTimeOut(() => 
            {
                SetScreenClickActive(true);
                OpenNextTurnView();
            }, 1000);
        });
    }

    private void OpenBoxView(int rank)
    {
        // A rank of 3 or less plays that box's opening animation, then requests the reward and
        // logs it with the current level. A rank above 3 goes to the rank view instead.
        if(rank <= 3)
        {
            SetScreenClickActive(false);
            PlayBoxAni(rank, () =>
            {
                SetScreenClickActive(true);
                OpenRewardView();
                hme.emigratedCompetition.LogNewEmiComp_Reward(_functionId, _curLv);
            });
        }
        else
        {
            OpenRankView();
        }
    }

    private void OnRefreshCurrency(object args)
    {
        // Reacts only when the unboxed currency type is 10. It rebuilds the main view without the
        // slide-in and with isInit true. While the awesome-item popup is showing, the rebuild
        // waits until it hides.
        if ((int)args == 10)
        {
            if (HGameUI.awesomeItem.isShow)
            {
                HGameUI.awesomeItem.setHideOverCall(()=>
                {
                    OpenMainView(true, false);
                });
                return;
            }
            OpenMainView(true, false);
        }
    }
}
