/*
 * Runs the activity screen where the player hands a held item to an NPC. Until the player joins it
 * shows a join panel. After joining it shows a main view with a submission progress bar, a
 * likability bar with reward gifts, a ranked track list, and rank-reward or next-round panels once
 * the NPC is maxed. Button handlers send requests through hme.newPveCommitProps, and the player
 * events registered in init move _viewState through None, CommitProp, NextTurnReward,
 * NextTurnRewardPresented and RankReward, so later events know which view to reopen. OpenMainView
 * is the hub: it reloads configs and a before-cache snapshot, auto-submits held items first when
 * needed, then compares old and new values to choose between a direct refresh and a chain of fly
 * animations. Screen touch is switched off during each flight and back on in its completion
 * callback.
 */
using System;
using System.Collections.Generic;
using System.Text;
using DG.Tweening;
using GamePlus.utils;
using hotfix;
using ShineEngine;
using src.game.view.tool;
using Tripeaks;
using Tripeaks.Framework.Utility;
using Tripeaks.Utils;
using TriPeaks;
using TriPeaks.Card;
using UnityEngine;

public class HNewPveCommitPropsUI : HGameUIBase
{
    /// <summary>
    /// Player reference read once when the object is created; every data query and request in this
    /// class goes through it.
    /// </summary>
    public HPlayer hme = HGameC.player;

    private UIModel_newPveCommitPropsUI _model;
    /// <summary>
    /// The activity config for this id supplies _functionId in onEnter; most data calls and config
    /// lookups use that function id rather than this value.
    /// </summary>
    private int _activityId = 472;
    private int _functionId;
    /// <summary>
    /// Shared tap timer: the gift, rank-reward, enter-level and join handlers each check isOver and
    /// then reStart it, so a tap on any of them blocks all four until it runs out.
    /// </summary>
    private TimePassData _clickTimePassData = TimePassData.createForOver(500);

    private EnterLevelBtnViewTool _enterLevelBtnViewTool;
    private GameSkeletonGraphicTool _spinePlayViewTool;
    private GNewPveCommitPropsNpcConfig _npcConfig;
    private GNewPveCommitPropsMainConfig _mainConfig;
    private GNewPveCommitPropsHardConfig _harConfig;
    /// <summary>
    /// Written by the player events and by OpenMainView, and read by the auto-commit and item-close
    /// handlers to decide which panel follows a server response.
    /// </summary>
    private ViewState _viewState;
    private const float FLY_REWARD_TIME = 1f;
    private const float FLY_SCORE_INTERVAL = 0.03f;
    private const float FLY_SCORE_TIME = 0.8f;
    private const int FLY_SCORE_MAX_COUNT = 10;
    private int _curTrackId;
    /// <summary>
    /// One-based position of the player's own row (member type 1) in the track list, set by
    /// RefreshTrack; rank-reward checks pass _curRank - 1 as a zero-based index.
    /// </summary>
    private int _curRank;
    /// <summary>
    /// Rebuilt on every OpenMainView from the stored before-cache values plus the current bag
    /// count, so the animations run from the old values to the new ones.
    /// </summary>
    private NewPveCommitPropsBeforeCache _beforeCache;
    private Vector2 _topStartPos;
    private Vector2 _buttonPlayStartPos;
    private float _openDuration = 0.3f;
    private Sequence _openSequence;
    /// <summary>
    /// Scratch value driven by the top-bar count tween in CommitPropTopBarAni.
    /// </summary>
    private int _curValue;

    // 显示NPC
    private UISkeletonGraphicLoader _npcSpine;
    private Action _npcSpineHandler;
    /// <summary>
    /// Copy of _viewState taken when ShowNpc starts; the spine callback may run after
    /// OnAwesomeItemClose has already reset _viewState to None, so it reads this copy instead.
    /// </summary>
    private ViewState _viewCacheState;

    // 奖励列表
    private class GiftItemData
    {
        /// <summary>
        /// index is the position in the score-reward list, integral its likability threshold,
        /// isReward marks it as claimed, canReward means the threshold is reached but the gift is
        /// unclaimed, maxReward marks the last entry, and element is the cloned view.
        /// </summary>
        public int index;
        public int integral;
        public int rewardId;
        public bool isReward;
        public bool canReward;
        public bool maxReward;
        public UIElement_klondikeScoreGift element;
    }

    /// <summary>
    /// Built once by RefreshIntegral while it is empty and only refreshed after that; DestroyGifts
    /// empties it on exit, so the next open builds the gifts and their intro again.
    /// </summary>
    private SList<GiftItemData> _giftItemDatas = new SList<GiftItemData>();
    /// <summary>
    /// These two lists are allocated and filled only when hasJoinFuncByAcId returns false in
    /// RefreshIntegral.
    /// </summary>
    private List<Vector3> _giftPos;
    private List<string> _giftIcon;
    private long _selfShowScore;
    /// <summary>
    /// None means idle. CommitProp waits for the auto-submit result. NextTurnReward and
    /// NextTurnRewardPresented track the next-round gift until its popup closes. RankReward waits
    /// for the rank-reward popup to close.
    /// </summary>
    private enum ViewState
    {
        None,
        RankReward,
        NextTurnReward,
        NextTurnRewardPresented,
        CommitProp,
    }
    
    //开启动画
    private const int ShowGiftEffect = 200;
    private const int ShowGiftDelay = 100;
    private const int ShowGiftInterval = 150;
    private const int ShowGiftFadeTime = 150;
    private bool _hasRankReward;

    // 赛道
    private List<NewPveCommitPropsTrackView> _trackViewList;

    // 道具飞行展示
    public const float BeatBossDuration = 0.8f;
    public const float BeatBossInterval = 0.08f;
    public const int BeatBossItemFlyMax = 10;

    /// <summary>
    /// Pools of pre-placed flyers, one per child of fly_item and fly_likability; FlyIcon and
    /// FlyIcon2 animate every entry, so the child count decides how many icons fly.
    /// </summary>
    private List<NewPveCommitPropsUtil.FlyIconTrailItem> _flyItemViewItems;
    private List<NewPveCommitPropsUtil.FlyIconTrailItem> _flyLikabilityViewItems;
    private NewPveCommitPropsUtil.FlyIconTrailItem _flyScoreViewItem;

    /// <summary>
    /// Reused by the top-bar tween on each update step and on completion.
    /// </summary>
    private StringBuilder _sb = new StringBuilder();
    
    public void TestLog(string message, Action handle = null)
    {
    }
    
    protected override UIModel createModel()
    {
        return _model = new UIModel_newPveCommitPropsUI();
    }

    protected override void registLogics()
    {
        base.registLogics();
    }

    protected override void init()
    {
        base.init();
        
        // Each numbered player event maps to a handler below; for the likability event the payload
        // is the claimed gift's index.
        registPlayerEventListener(659, OnNewPveCommitPropsJoin);
        registPlayerEventListener(661, OnNewPveCommitPropsLikability);
        registPlayerEventListener(660, OnNewPveCommitPropsNext);
        registPlayerEventListener(662, OnNewPveCommitPropsRankReward);
        registPlayerEventListener(558, OnAwesomeItemClose);
        registPlayerEventListener(663, OnNewPveCommitPropsAutoCommit);
        
        // The main view and the join panel both close the whole UI.
        _model.Button_close.click = OnButtonCloseClick;
        _model.Button_help.click = OnButtonHelpClick;
        
        _model.joinView.Button_close.click = OnButtonCloseClick;
        _model.joinView.Button_join.click = OnButtonJoinClick;
        _model.Image_spineClick.click = OnButtonSpinClick;

        _model.ColumnItem.Button.click = OnClickBtnNodeCoin;
        _model.ColumnItem2.Button.click = OnItemBtnClick;
        _model.Button_rankReward.click = OnButtonRankRewardClick;
        
        // Wraps the enter-level button and calls OnButtonEnterLevelClick when it is pressed.
        _enterLevelBtnViewTool = new EnterLevelBtnViewTool(_model.enterLevelBtnView, OnButtonEnterLevelClick);
        _spinePlayViewTool = new GameSkeletonGraphicTool(_model.spine_npc);
        
        // Hidden template passed to every NewPveCommitPropsTrackView created in RefreshTrack.
        _model.trackView.setActive(false);
        
        // Records the resting positions of the top bar and the play button before any open
        // animation moves them; OpenAni slides the top bar back to the recorded spot.
        InitAni();
        // Hidden template; CreateGiftElement clones it and activates each copy.
        _model.klondikeScoreGift.setActive(false);
        _model.fly_xin.setActive(false);

        _flyScoreViewItem = new NewPveCommitPropsUtil.FlyIconTrailItem("11", _model.fly_score.gameObject);

        // Item flyers start at itemPoint and likability flyers start at npcPoint; onExit returns
        // them to these same points.
        Vector3 itemStartPos = _model.itemPoint.transform.localPosition;
        Vector3 npcStartPos = _model.npcPoint.transform.localPosition;
        
        if (_flyItemViewItems == null)
        {
            _flyItemViewItems = new List<NewPveCommitPropsUtil.FlyIconTrailItem>();
        }

        // Cleared before filling so that running init again does not add duplicate flyers.
        _flyItemViewItems.Clear();

        for (int i = 0; i < _model.fly_item.transform.childCount; i++)
        {
            var item = new NewPveCommitPropsUtil.FlyIconTrailItem("11", _model.fly_item.transform.GetChild(i).gameObject);

            _flyItemViewItems.Add(item);

            item.RectTransform.localPosition = itemStartPos;
        }

        if (_flyLikabilityViewItems == null)
        {
            _flyLikabilityViewItems = new List<NewPveCommitPropsUtil.FlyIconTrailItem>();
        }

        _flyLikabilityViewItems.Clear();

        for (int i = 0; i < _model.fly_likability.transform.childCount; i++)
        {
            var item =  new NewPveCommitPropsUtil.FlyIconTrailItem("11", _model.fly_likability.transform.GetChild(i).gameObject);
            
            _flyLikabilityViewItems.Add(item);

            item.RectTransform.localPosition = npcStartPos;
        }
    }

    /// <summary>
    /// Releases the helper tools and every track view; the flyer lists are only emptied, because
    /// their objects belong to the model.
    /// </summary>
    protected override void dispose()
    {
        base.dispose();
        
        _enterLevelBtnViewTool.Dispose();
        _enterLevelBtnViewTool = null;
        _spinePlayViewTool.Dispose();
        _spinePlayViewTool = null;

        _flyScoreViewItem = null;

        if (_flyItemViewItems != null)
        {
            _flyItemViewItems.Clear();
        }

        if (_flyLikabilityViewItems != null)
        {
            _flyLikabilityViewItems.Clear();
        }

        if (_trackViewList != null)
        {
            for (int i = 0; i < _trackViewList.Count; i++)
            {
                _trackViewList[i].Dispose();
            }
            _trackViewList.Clear();
        }
    }

    protected override void onEnter()
    {
        base.onEnter();
        // The state is reset on every entry, so a response that arrives from an earlier visit
        // cannot steer this one.
        _viewState = ViewState.None;
        // When offline the UI closes at once and nothing is loaded.
        if (!hme.hsystem.checkOnline(true))
        {
            hide();
            return;
        }
        _model.Effect_score.setActive(false);
        _model.Effect_score_keep.setActive(false);
        GActivityConfig activityConfig = GActivityConfig.getG(_activityId);
        _functionId = activityConfig.functionID;
        // A player who has not joined sees only the join panel; the main view stays hidden until
        // the join event calls OpenMainView(true).
        if(!hme.newPveCommitProps.CheckIsJoinActivity(_functionId))
        {
            _model.mainView.setActive(false);
            OpenJoinView();
            return;
        }
        else
        {
            SetNextTurnActive(false);
            SetRankRewardReceiveActive(false);
            _model.fly_xin.setActive(false);
            OpenMainView(false);
        }
        // The score flyer waits at the NPC point, where PlayScoreAni also starts it.
        _flyScoreViewItem.RectTransform.localPosition = _model.npcPoint.transform.localPosition;
    }

    protected override void onExit()
    {
        base.onExit();
        
        // Destroying the gifts forces RefreshIntegral to rebuild them and replay their intro on
        // the next entry.
        DestroyGifts();
        _flyScoreViewItem.RectTransform.localPosition = _model.npcPoint.transform.localPosition;

        // Flyers are returned to their start points, so an animation cut short by leaving does not
        // leave icons in the middle of their path.
        if (_flyItemViewItems != null)
        {
            for (int i = 0; i < _flyItemViewItems.Count; i++)
            {
                _flyItemViewItems[i].RectTransform.localPosition = _model.itemPoint.transform.localPosition;
            }
        }

        if (_flyLikabilityViewItems != null)
        {
            for (int i = 0; i < _flyLikabilityViewItems.Count; i++)
            {
                _flyLikabilityViewItems[i].RectTransform.localPosition = _model.npcPoint.transform.localPosition;
            }
        }
    }

    protected override void onActivityEnd()
    {
        // 活动结束了，打开领取结界面
        OpenActivityEndView();
    }

    #region PlayerEvent
    private void OnNewPveCommitPropsJoin()
    {
        // isInit true skips the robot score update in OpenMainView for this first open.
        OpenMainView(true);
    }
    private void OnNewPveCommitPropsLikability(object param)
    {
        // The payload is the index of the gift the server granted; it is marked claimed, and its
        // icon switches to the open image with the glow off.
        var index = (int) param;
        var item = _giftItemDatas.get(index);
        item.isReward = true;
        item.canReward = false;
        RefreshGiftElementIcon(item.element, false, item.isReward, item.canReward);
    }

    private void OnNewPveCommitPropsNext()
    {
        // The join panel also serves as the next-round panel. If the auto-commit event arrives in
        // this state it only advances to NextTurnRewardPresented, and the main view reopens when
        // the reward popup closes.
        _viewState = ViewState.NextTurnReward;
        // 点下一轮奖励，飞完之后再回到主界面
        SetJoinViewActive(false);
    }

    private void OnNewPveCommitPropsRankReward()
    {
        // The next-round panel opens only after the reward popup closes; see OnAwesomeItemClose.
        _viewState = ViewState.RankReward;
        // 点排名奖励，飞完再刷新主界面
        SetRankRewardReceiveActive(false);
    }

    private void OnNewPveCommitPropsAutoCommit(object data)
    {
        // This consumes the event that belongs to the next-round gift, so it does not trigger the
        // CommitProp path.
        if (_viewState == ViewState.NextTurnReward)
        {
            _viewState = ViewState.NextTurnRewardPresented;
            return;
        }
        // A submission that OpenMainView started has finished; reopening the main view re-reads
        // the data and the before-cache, which then drive the fly animations.
        if (_viewState == ViewState.CommitProp)
        {
            OpenMainView();
        }
    }

    private void OnAwesomeItemClose(object arg)
    {
        // The popup that closed belongs to the reward flow that set the state; with any other
        // state no panel changes, and the state is cleared either way.
        if (_viewState == ViewState.NextTurnRewardPresented)
        {
            OpenMainView();
        }
        else if (_viewState == ViewState.RankReward) 
        {
            OpenNextTurnView();
        }
        _viewState = ViewState.None;
        // 刷新顶部
        OnRefreshCurrency(1);
    }
    #endregion

    private void InitTime()
    {
        // Remaining milliseconds are the config's next end time minus now. At zero or below an
        // alert is shown whose confirm hides the UI, and no countdown starts.
        var activityConfig = GActivityConfig.getG(_activityId);
        if (activityConfig == null)
        {
            return;
        }
        var nowLong = DateControl.getTimeMillis();
        var endTM = activityConfig.endTimeT.getNextTime() - nowLong;
        if (endTM <= 0)
        {
            HGameUI.alert2.showAlert1(string.Empty, GTextEnum.Activity_end,
                GTextEnum.Ok, hide);
            return;
        }

        initTime(_model.node_time.transform, endTM, null);
    }

    private void OnRefreshCurrency(object args, bool isAni = false)
    {
        // args must be a boxed int; any id other than 1 leaves the bar unchanged.
        if ((int) args == 1)
        {
            _model.ColumnItem.Image_icon.load(TriPeaks.Global.ConstData.PATH_GOLD);
            long cur = me.role.getCurrency(1);
            _model.ColumnItem.Text_num.setString(NumberUtil.SimplifyNumberLength(cur));
        }
    }

    private void RefreshCommitProp()
    {
        string iconName = "";
        // Loads the icon of the item this NPC accepts into the second currency column.
        var itemConfig = GItemConfig.getG(_npcConfig.commitPropsId);
        if (string.IsNullOrEmpty(iconName))
        {
            iconName = itemConfig.icon;
        }
        _model.ColumnItem2.Image_icon.load(iconName);
    }

    private void OpenMainView(bool isInit = false)
    {
        // Hides the join, activity-end and rank-reward panels so that only the main view remains;
        // the view is refreshed from scratch on every call.
        SetJoinViewActive(false);
        SetActivityEndActive(false);
        SetRankRewardReceiveActive(false);
        _model.mainView.setActive(true);
        InitTime();
        // Once the activity cannot be joined, the main view shows the timer only and none of the
        // data below is refreshed.
        if (!hme.hactivity.checkCanJoinActivityForG(_activityId))
        {
            return;
        }

        // 刷新进入关卡按钮
        _enterLevelBtnViewTool.RefreshLevel();
        
        if (!isInit)
        {
            // Robot scores are advanced on every open except the first one after joining.
            hme.newPveCommitProps.UpdateRobotScore(_functionId);
        }
        var data = hme.newPveCommitProps.GetNewPvpCommitPropsData(_functionId);
        _npcConfig = GNewPveCommitPropsNpcConfig.getG(_functionId, data.curNpcId);
        _mainConfig = GNewPveCommitPropsMainConfig.getG(_functionId);
        _harConfig = GNewPveCommitPropsHardConfig.getG(data.curHardId);
        _curTrackId = hme.newPveCommitProps.GetCurTrackId(_functionId);
        // Snapshot of the values from before the last submission: PropNum items submitted and the
        // old Likability, together with the item count now in the bag.
        var before = hme.newPveCommitProps.GetBeforeCacheData(_functionId);
        _beforeCache = new NewPveCommitPropsBeforeCache();
        _beforeCache.PropNum = before.PropNum;
        _beforeCache.Likability = before.Likability;
        _beforeCache.RealPropNum = hme.bag.getItemNum(_npcConfig.commitPropsId);
        TestLog(_beforeCache.ToString());

        // 需要提交道具
        if (!hme.newPveCommitProps.checkCurNpcIsMaxScore(_functionId) && _beforeCache.RealPropNum > 0)
        {
            TestLog("有道具未提交");
            // While the NPC is not maxed and items are still held, all of them are submitted first
            // and the method stops; the auto-commit event then calls OpenMainView again while in
            // CommitProp state.
            hme.newPveCommitProps.PveCommitPropsAutoCommitRequest(_functionId, _beforeCache.RealPropNum);
            _viewState = ViewState.CommitProp;
            return;
        }
        
        // The stored before-cache is cleared once it has been copied; from here on, only
        // _beforeCache drives the animations.
        hme.newPveCommitProps.ClearBeforeCacheData(_functionId);

        int curCommitedPropsNum = hme.newPveCommitProps.GetCurCommitPropsNum(_functionId);
        OnRefreshCurrency(1);
        RefreshCommitProp();
        TestLog($"curNpc:{data.curNpcId}, curHard:{data.curHardId}, curScore:{data.curScore}, curCommitedPropsNum:{data.curCommitedPropsNum}, curTurn:{data.curTurn}, curLikability:{data.curLikabilityNum}");
        ShowNpc();
        RefreshTrack(isInit);
        
        bool isMaxScore = false;
        bool isReceiveRankReward = hme.newPveCommitProps.checkCurNpcIsReceiveRankReward(_functionId);
        
        // For example, with PropNum 5 the submission animation plays. With a cached likability of
        // 30 and a current one of 45, the likability flight plays and the bar grows from 30 to 45.
        bool isNeedCommitAni = _beforeCache.PropNum > 0;
        //是否有喜爱度领取
        bool isNeedLikabilityAni = data.curLikabilityNum > _beforeCache.Likability;
        // A maxed NPC keeps its progress panel visible only while a submission animation still has
        // to run on it.
        if (hme.newPveCommitProps.checkCurNpcIsMaxScore(_functionId))
        {
            isMaxScore = true;
            _model.npcProgress.setActive(isNeedCommitAni);
        }
        TestLog($"isMaxScore:{isMaxScore}, isReceiveRankReward:{isReceiveRankReward}, isNeedCommitAni:{isNeedCommitAni}, isNeedLikabilityAni:{isNeedLikabilityAni}");

        // Without a submission animation everything is set to its final value; a maxed NPC hides
        // the tracks and opens the rank-reward panel if that reward is unclaimed.
        if (!isNeedCommitAni)
        {
            // 不需要展示动画
            RefreshCommitPropProgress(curCommitedPropsNum);
            _model.ColumnItem2.Text_num.setString(_beforeCache.RealPropNum.ToString());
            RefreshIntegral(data.curLikabilityNum);
            SetSelfScore();
            if (isMaxScore)
            {
                _model.trackRoot.setActive(false);
                if (!isReceiveRankReward)
                {
                    SetRankRewardReceiveActive(true);
                }
            }
        }
        else
        {
            // Adds the submitted items back to the displayed count so the top bar can count down.
            // With 0 in the bag and PropNum 5 it shows 5 and tweens to 0, while the progress bar
            // starts at the committed total minus 5.
            _beforeCache.RealPropNum += _beforeCache.PropNum;
            RefreshCommitPropProgress(data.curCommitedPropsNum - _beforeCache.PropNum);
            _model.ColumnItem2.Text_num.setString(_beforeCache.RealPropNum.ToString());
            // 需要进度条动画
            if (!isNeedLikabilityAni)
            {
                // Without a likability gain the bar is set to its final value; otherwise it starts
                // at the cached value and PlayLikabilityAni moves it on.
                RefreshIntegral(data.curLikabilityNum);
            }
            else
            {
                RefreshIntegral(_beforeCache.Likability);
                SetSelfScore();
            }
        }

        // The slider handle stays hidden until CommitPropProgressAni shows it during the
        // animation.
        _model.Slider_npcProp.slider.handleRect.gameObject.SetActive(false);
        
        OpenAni(() =>
        {
            _model.scorePoint.transform.SetParent(_model.mainView.transform);

            // Animation chain: items fly to the NPC, then either the likability icons fly to the
            // bar or the score flyer goes to the track, and only after that does a maxed NPC move
            // on to the reward or next-round panel.
            if (isNeedCommitAni)
            {
                // 道具飞入
                PlayCommitPropAni(() =>
                {
                    if (isMaxScore)
                    {
                        _model.npcProgress.setActive(false);
                    }
                    if (isNeedLikabilityAni)
                    {
                        // 喜爱度飞入
                        PlayLikabilityAni(() =>
                        {
                            if (isMaxScore)
                            {
                                SetMaxScoreState(isReceiveRankReward);
                            }
                        });
                    }
                    else
                    {
                        PlayScoreAni(() =>
                        {
                            if (isMaxScore)
                            {
                                SetMaxScoreState(isReceiveRankReward);
                            }
                        });
                    }
                });
            }
            else
            {
                if (isMaxScore)
                {
                    SetMaxScoreState(isReceiveRankReward);
                }
            }
        });
        
        hme.newPveCommitProps.UpdateViewOpenData(_functionId, false);
    }

    private void SetMaxScoreState(bool isReceiveRankReward)
    {
        // An unclaimed rank reward opens the reward panel first; once it is claimed, the
        // next-round panel is shown.
        if (!isReceiveRankReward)
        {
            OpenRankRewardReceiveView();
        }
        else
        {
            OpenNextTurnView();
        }
    }

    private void PlayLikabilityAni(Action callback)
    {
        // Likability icons fly from the NPC to the bar with touch disabled. With ten flyers and
        // the 0.08 s stagger, the callback fires after 10 * 0.08 + 0.8 = 1.6 s.
        float flyDuration = 0.5f;
        Vector3 startPos = _model.npcPoint.transform.localPosition;
        Vector3 endPos = _model.likabilityPoint.transform.localPosition;
        SetScreenClickActive(false);
        var data = hme.newPveCommitProps.GetNewPvpCommitPropsData(_functionId);

        FlyIcon2(startPos, _model.mainView.transform, endPos, BeatBossItemFlyMax, 
            "itemConfig.icon", Vector3.one, out flyDuration, () =>
            {
                SetScreenClickActive(true);
                callback?.Invoke();
            }, FLY_SCORE_TIME, BeatBossInterval, "beatBoss_fly");
        // A fly count of 10 delays the bar's growth by 800 ms, until the first icons land, and
        // then grows it over (10 - 1) * 0.03 = 0.27 s.
        RefreshIntegral(data.curLikabilityNum, BeatBossItemFlyMax);
    }

    private void SetSelfScore()
    {
        // Writes the final own-score info into every track row without animation.
        for (int i = 0; i < _trackViewList.Count; i++)
        {
            _trackViewList[i].SetCurScoreInfo();
        }
    }
    
    private void PlayScoreAni(Action callback)
    {
        // A single score flyer moves from the NPC to scorePoint in 0.5 s; when it arrives, every
        // track row plays its score animation and then the callback runs.
        float flyDuration = 0.5f;
        Vector3 startPos = _model.npcPoint.transform.localPosition;
        Vector3 endPos = _model.scorePoint.transform.localPosition;
        SetScreenClickActive(false);
        _flyScoreViewItem.RectTransform.localPosition = startPos;

        _flyScoreViewItem.SetIconInfo("");
        _flyScoreViewItem.PlayMoveAni(endPos, flyDuration, 0, null, () =>
        {
            SetScreenClickActive(true);
            for (int i = 0; i < _trackViewList.Count; i++)
            {
                _trackViewList[i].PlayScoreAni();    
            }
            callback?.Invoke();
        });
    }

    private void PlayCommitPropAni(Action callback)
    {
        // Timeline: icons fly from the item point to the NPC, staggered by BeatBossInterval, with
        // each flight taking FLY_SCORE_TIME. With ten flyers, flyDuration is 1.6 s, so the
        // progress bar and the top-bar count both animate over 1.6 - 0.8 = 0.8 s, starting when
        // the first icons land.
        float flyDuration = 0.5f;
        Vector3 startPos = _model.itemPoint.transform.localPosition;
        Vector3 endPos = _model.npcPoint.transform.localPosition;
        SetScreenClickActive(false);
        var data = hme.newPveCommitProps.GetNewPvpCommitPropsData(_functionId);
        var itemConfig = GItemConfig.getG(_npcConfig.commitPropsId);
        FlyIcon(startPos, _model.mainView.transform.parent, endPos, 10, itemConfig.icon, Vector3.one, out flyDuration, () =>
        {
            SetScreenClickActive(true);
            callback?.Invoke();
            _model.Slider_npcProp.slider.handleRect.gameObject.SetActive(false);
        }, FLY_SCORE_TIME, BeatBossInterval, "beatBoss_fly");

        // The bar first shows the count from before the submission, so the delayed animation grows
        // it from there.
        RefreshCommitPropProgress(data.curCommitedPropsNum - _beforeCache.PropNum);
        // Starts after 800 ms, when the first icons land: the heart effect shows and the progress
        // bar moves from the old count to the new one.
        setTimeOut(() =>
        {
            _model.fly_xin.setActive(true);
            PlaySoundByID(311);
            CommitPropProgressAni(data.curCommitedPropsNum - _beforeCache.PropNum, data.curCommitedPropsNum, flyDuration - FLY_SCORE_TIME);
        }, (int)(FLY_SCORE_TIME * 1000));
        _model.ColumnItem2.Text_num.setString(_beforeCache.RealPropNum.ToString());
        CommitPropTopBarAni(_beforeCache.RealPropNum ,_beforeCache.RealPropNum - _beforeCache.PropNum , flyDuration - FLY_SCORE_TIME);
    }

    private void RefreshCommitPropProgress(int num)
    {
        // The count is capped at the config's commitPropsNum. For example, with 20 needed and 25
        // committed, the text shows 0 remaining and the slider shows 1; with 5 committed it shows
        // 15 remaining and 0.25.
        int curCommitedPropsNum = num;
        curCommitedPropsNum = curCommitedPropsNum > _harConfig.commitPropsNum ? _harConfig.commitPropsNum : curCommitedPropsNum;
        var name = ItemConfig.get(_npcConfig.commitPropsId).name;
        _model.Text_npcPropNum.setString(string.Format(GTextEnum.NewPveCommitProps_needProp, (_harConfig.commitPropsNum - curCommitedPropsNum).ToString(), name));
        float value = (float) curCommitedPropsNum / _harConfig.commitPropsNum;
        _model.Slider_npcProp.value = value;
    }

    private void CommitPropProgressAni(int startNum, int endNum, float duration)
    {
        // Only the end value is capped. The text jumps to the final remaining count at once, while
        // the slider moves linearly from start to end with its handle visible.
        endNum = endNum > _harConfig.commitPropsNum ? _harConfig.commitPropsNum : endNum;
        var name = ItemConfig.get(_npcConfig.commitPropsId).name;
        _model.Text_npcPropNum.setString(string.Format(GTextEnum.NewPveCommitProps_needProp, (_harConfig.commitPropsNum - endNum).ToString(), name));
        float start = (float) startNum / _harConfig.commitPropsNum;
        float end = (float) endNum / _harConfig.commitPropsNum;
        _model.Slider_npcProp.value = start;
        _model.Slider_npcProp.slider.handleRect.gameObject.SetActive(true);
        _model.Slider_npcProp.slider.DOValue(end, duration).SetEase(Ease.Linear).OnComplete(()=> { });
    }

    private void CommitPropTopBarAni(int startNum, int endNum, float duration)
    {
        // The end value is floored at 0. The completion step writes the exact end value, so the
        // text always ends on a whole number.
        endNum = endNum < 0 ? 0 : endNum;
        _curValue = startNum;
        DOTween.To(() => _curValue, x =>
        {
            _sb.Clear();
            _curValue = x;
            _sb.Append(Math.Round((float)_curValue,1));
            _model.ColumnItem2.Text_num.setString(_sb.ToString());
        }, endNum , duration).OnComplete(()=>
        {         
            _sb.Clear();
            _sb.Append(endNum);
            _model.ColumnItem2.Text_num.setString(_sb.ToString());
        });
    }

    private void ShowNpc()
    {
        // The talk bubble stays hidden while the NPC loads. If the next-round reward was shown,
        // the first interactive animation and its line play once, with NPC taps blocked until they
        // finish.
        SetNpcTalkActive(false);
        _viewCacheState = _viewState;
        _spinePlayViewTool.ShowNpc(_npcConfig.gameNpcId, _npcConfig.npcScale, _npcConfig.npcAnchorePos, _npcConfig.npcIdleAnim, () =>
        {
            if (_viewCacheState == ViewState.NextTurnRewardPresented)
            {
                SetNpcClickActive(false);
                SetNpcTalkActive(true);
                string anim = _npcConfig.npcInteractiveAnims[0];
                string talkId = _npcConfig.npcInteractiveTalk[0];
                _model.Text_npcTalk.setString(LanguageConfig.getText(talkId));
                _spinePlayViewTool.NpcSpinePlayAni(anim, false, () =>
                {
                    SetNpcTalkActive(false);
                    SetNpcClickActive(true);
                });
            }
            else
            {
                SetNpcClickActive(true);
            }
        });
    }

    private void NpcSpineClick()
    {
        // The random index is used for both arrays, so npcInteractiveTalk needs at least as many
        // entries as npcInteractiveAnims; taps stay blocked while the animation plays.
        int index = UnityEngine.Random.Range(0, _npcConfig.npcInteractiveAnims.Length);
        string anim = _npcConfig.npcInteractiveAnims[index];
        string talkId = _npcConfig.npcInteractiveTalk[index];
        SetNpcClickActive(false);
        SetNpcTalkActive(true);
        _model.Text_npcTalk.setString(LanguageConfig.getText(talkId));
        _spinePlayViewTool.NpcSpinePlayAni(anim, false, () =>
        {
            SetNpcTalkActive(false);
            SetNpcClickActive(true);
        });
    }

    private void SetNpcClickActive(bool active)
    {
        _model.Image_spineClick.setActive(active);
    }

    private void SetNpcTalkActive(bool active)
    {
        _model.Text_npcTalk.transform.parent.gameObject.SetActive(active);
    }

    private void PlayNpcRewardAni()
    {
        // Plays the NPC's reward animation and shows its reward line with NPC taps switched off.
        _spinePlayViewTool.NpcSpinePlayAni(_npcConfig.npcRewardAnim, true, () =>
        {
        });
        SetNpcClickActive(false);
        SetNpcTalkActive(true);
        _model.Text_npcTalk.setString(LanguageConfig.getText(_npcConfig.npcRewardTalk));
    }
    
    private void RefreshIntegral(int likabilityNum, int flyScoreCount = 0)
    {
        // Sets the likability number, then splits the bar into equal segments, one per threshold.
        // For example, a width of 400 with 4 rewards gives 100 per segment, and gift i sits at y =
        // 100 * (i + 1) - 11, so the first gift is at 89.
        long accPoints = likabilityNum;
        _model.Text_Integral.setString(accPoints.ToString());
        
        SList<int> scoreRewards = GNewPveCommitPropsMainConfig.scoreSectionTool.needScoreDic.get(_functionId);
        int rewardLength = scoreRewards.Count;
        float progressWidth = _model.Img_progress.image.rectTransform.sizeDelta.x * _model.Img_progress.gameObject.transform.localScale.x;
        float oneWidth = progressWidth / rewardLength;
        RefreshProgress(likabilityNum, progressWidth, oneWidth, rewardLength, flyScoreCount, () =>
        {
            // An empty list means the gifts have to be built; otherwise only their claimed and
            // claimable flags and icons are refreshed.
            if (_giftItemDatas.Count <= 0)
            {
                bool hasGift = hme.hfunc.hasJoinFuncByAcId(_activityId);
                // In this branch each gift's world position and a closed icon are recorded, its
                // button and board are hidden, and the intro animation is skipped.
                if (!hasGift)
                {
                    _giftPos = new List<Vector3>();
                    _giftIcon = new List<string>();
                }
                for (int i = 0; i < rewardLength; i++)
                {
                    int integral = scoreRewards.get(i);
                    var rewardId = hme.newPveCommitProps.GetRewardByIndex(_functionId, i);
                    GiftItemData itemData = new GiftItemData();
                    itemData.index = i;
                    itemData.integral = integral;
                    itemData.rewardId = rewardId;
                    itemData.isReward = hme.newPveCommitProps.GetNewPvpCommitPropsData(_functionId).gainLikabilityRewardIndexSet
                        .contains(i);
                    itemData.canReward = !itemData.isReward && accPoints >= itemData.integral;
                    itemData.maxReward = i >= rewardLength - 1;
                    float pos = oneWidth * (i + 1) - 11f;
                    UIElement_klondikeScoreGift giftElement = CreateGiftElement(pos, i, integral
                        , itemData.maxReward, itemData.isReward, itemData.canReward);
                    itemData.element = giftElement;
                    giftElement.eff.setActive(false);
                    giftElement.Effect_tail.setActive(false);
                    _giftItemDatas.add(itemData);
                    if (!hasGift)
                    {
                        _giftPos.Add(giftElement.Image.transform.position);
                        _giftIcon.Add(GGlobal.cardSolitaireGroupRewardClose);
                        giftElement.Button.setActive(false);
                        giftElement.Image_board.setActive(false);
                        continue;
                    }
                    //开启动效
                    giftElement.Image.image.color = new Color(1,1,1,0);
                    giftElement.Image.transform.localScale = Vector3.one * 0.1f;
                    var hasEff = itemData.canReward;
                    // Only the first gift also sends its tail effect along a path that
                    // CardUtility.CalculateQuadraticParameter builds from two fixed points and the
                    // origin, over 0.2 s, 100 ms before the panel open time.
                    if (i == 0)
                    {
                        setTimeOut(() =>
                        {
                            var eff = giftElement.Effect_tail;
                            eff.setActive(true);
                            //计算位置,写死了
                            var worldPos = new Vector2(-500, 200);
                            var worldPos2 = new Vector2(-100, -100);
                            Vector3[] paths = CardUtility.CalculateQuadraticParameter(worldPos, 
                                Vector3.zero, 
                                worldPos2);
                            // 执行DOTween动画
                            eff.transform.DOLocalPath(paths, 0.2f, PathType.Linear, PathMode.Full3D, 10);
                        }, GGlobal.uiOpenCloseAnimationTime - ShowGiftDelay);
                    }
                    // Each gift fades in and scales up with OutBack over 150 ms; its glow turns on
                    // at the end only if the gift can be claimed.
                    setTimeOut(()=>
                    {
                        giftElement.Image.image.DOFade(1, ShowGiftFadeTime / 1000f);
                        giftElement.Image.transform.DOScale(1, ShowGiftFadeTime / 1000f).SetEase(Ease.OutBack).OnComplete(() =>
                        {
                            giftElement.eff.setActive(hasEff);
                        });
                    }, GGlobal.uiOpenCloseAnimationTime + ShowGiftEffect + i * ShowGiftInterval);
                }
            }
            else
            {
                for (int i = 0; i < _giftItemDatas.Count; i++)
                {
                    var item = _giftItemDatas[i];
                    // Claimed state comes from the server's set of claimed indices, and claimable
                    // means unclaimed with the threshold reached.
                    item.isReward = hme.newPveCommitProps.GetNewPvpCommitPropsData(_functionId).gainLikabilityRewardIndexSet
                        .contains(i);
                    item.canReward = !item.isReward && accPoints >= item.integral;
                    RefreshGiftElementIcon(item.element, item.maxReward, item.isReward, item.canReward);
                }
            }
        });
    }

    private void RefreshProgress(int likability, float progressWidth, float oneWidth, int rewardLength, int flyScoreCount, Action callBack)
    {
        SList<int> scoreRewards = GNewPveCommitPropsMainConfig.scoreSectionTool.needScoreDic.get(_functionId);
        
        // Likability is clamped to the last threshold, and index is the first threshold at or
        // above it. With thresholds 10, 30, 60, a segment width of 100 and likability 20, index is
        // 1, so the fill is 100 + 100 / 20 * 10 = 150 out of 300, a value of 0.5.
        int integralMax = scoreRewards.get(rewardLength - 1);
        int integral = MathUtils.clamp(likability, 0, integralMax);
        int index = rewardLength;
        for (int i = 0; i < rewardLength; i++)
        {
            int integralReward = scoreRewards.get(i);
            if (integral <= integralReward)
            {
                index = i;
                break;
            }
        }
        
        float value;
        if (index == rewardLength)
        {
            value = 1;
        }
        else
        {
            float progressValue = oneWidth * index;
            //这一阶段开始值
            int minReward = 0;
            //这一阶段结束值
            int maxReward = scoreRewards.get(index);
            if (index != 0)
            {
                // The first segment starts at 0, so a likability below the first threshold fills
                // only part of that segment.
                minReward = scoreRewards.get(index - 1);
            }
            float progressStageValue = oneWidth / (maxReward - minReward) * (integral - minReward);
            value = MathUtils.clamp(progressValue + progressStageValue, 0,
                progressWidth) / progressWidth;
        }
        float maskWidth = progressWidth * value;
        // Animated path: after 800 ms the bar height tweens from its current value to maskWidth
        // over (count - 1) * 0.03 s with the effect at its top edge, and the callback runs only
        // once the tween completes.
        if (flyScoreCount > 0)
        {
            setTimeOut(() =>
            {
                float duration = (flyScoreCount - 1) * FLY_SCORE_INTERVAL;
                _model.Effect_score.setActive(true);
                _model.Effect_score_keep.setActive(false);
                float startValue = _model.slider_groupScore.transform.sizeDelta.y;
                PlaySoundByID(311);
                DOTween.To(() => startValue, x =>
                    {
                        startValue = x;
                    }, maskWidth, duration)
                    .OnUpdate(() =>
                    {
                        _model.slider_groupScore.transform.sizeDelta = new Vector2(70, startValue);
                        _model.Effect_score.transform.anchoredPosition = new Vector2(0, startValue);
                    })
                    .onComplete += () =>
                {
                    _model.Effect_score.setActive(false);
                    _model.Effect_score_keep.setActive(true);
                    _model.Effect_score_keep.transform.anchoredPosition = new Vector2(0, maskWidth);
                    callBack?.Invoke();
                };
            }, (int)(FLY_SCORE_TIME * 1000));
        }
        else
        {
            // Direct path: the height and effects are set at once and the callback runs
            // immediately; near-empty or near-full values, judged against the GGlobal flash
            // limits, hide both effects.
            _model.Effect_score_keep.setActive(true);
            _model.slider_groupScore.transform.sizeDelta = new Vector2(70, maskWidth);
            _model.Effect_score.transform.anchoredPosition = new Vector2(0, maskWidth);
            _model.Effect_score_keep.transform.anchoredPosition = new Vector2(0, maskWidth);
            callBack?.Invoke();
            if (value <= GGlobal.progressFlashMin || value >= GGlobal.progressFlashMax)
            {
                _model.Effect_score.setActive(false);
                _model.Effect_score_keep.setActive(false);
            }
        }
    }

    private void DestroyGifts()
    {
        // Destroys every cloned gift and empties the list so RefreshIntegral will build new ones.
        for (int i = 0 , len = _giftItemDatas.Count; i < len; i++)
        {
            var itemData = _giftItemDatas[i];
            UnityEngine.Object.Destroy(itemData.element.gameObject);
        }
        _giftItemDatas.clear();
    }
    
    private UIElement_klondikeScoreGift CreateGiftElement(float y, 
        int index,
        int integral, 
        bool maxGift, bool isReward, bool canReward)
    {
        // Each clone goes under giftRoot at a fixed x of 135 and the given y; its click handler
        // keeps its own index.
        GameObject uiObject = GameObject.Instantiate(_model.klondikeScoreGift.gameObject, _model.giftRoot.transform, false);
        uiObject.SetActive(true);
        uiObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(135, y);
        UIElement_klondikeScoreGift element = new UIElement_klondikeScoreGift();
        element.init(uiObject);
        element.Text_number.setString(integral.ToString());
        RefreshGiftElementIcon(element, maxGift, isReward, canReward);
            
        element.Button.click = () =>
        {
            OnClickGiftItem(index);
        };
        return element;
    }

    private void RefreshGiftElementIcon(UIElement_klondikeScoreGift element, bool maxGift, bool isReward, bool canReward)
    {
        // The button's Animator runs only while the gift can be claimed; the image shows the open
        // or closed reward path depending on isReward.
        Animator animator = element.Button.transform.GetComponent<Animator>();
        animator.enabled = false;
        element.libao.setActive(false);
        element.eff.setActive(canReward);
        if (canReward)
        {
            animator.enabled = true;
        }
        element.Image.load(isReward ? _mainConfig.likabilityRewardOpenPath : _mainConfig.likabilityRewardClosePath);
        element.Image_board.load(GGlobal.monoplyBoardPath);
    }

    private void OnClickGiftItem(int index)
    {
        // Debounced by the shared timer and blocked when offline.
        if (!_clickTimePassData.isOver()) return;
        _clickTimePassData.reStart();
        
        if (!hme.hsystem.checkOnline(true))
        {
            return;
        }

        GiftItemData itemData = _giftItemDatas.get(index);
        // A claimable gift sends a claim request, and the result comes back through the likability
        // event. Any other gift opens a tips popup that lists its reward items, with each key as
        // the item id and each value as its count.
        if (!itemData.isReward && itemData.canReward)
        {
            if (!hme.hactivity.checkCanJoinActivityForG(_activityId,false))
            {
                HGameUI.getTips().showText(GTextEnum.Rank_over_desc, default, 1200);
                return;
            }
            
            hme.newPveCommitProps.ReceiveLikabilityRewardRequest(_functionId, itemData.index);
        }
        else
        {
            SList<ItemData> allItems = new SList<ItemData>();
            var itemConfig = RewardConfig.get(itemData.rewardId);
            for (int i = 0, len = itemConfig.items.Length; i < len; i++)
            {
                var item = itemConfig.items[i];
                var itemData2 = new ItemData();
                itemData2.id = item.key;
                itemData2.num = item.value;
                allItems.add(itemData2);
            }
            
            HGameUI.itemTips.showTips(this, allItems, itemData.element.Button.gameObject, true, true);
        }
    }

    private void OnButtonHelpClick()
    {
        HGameUI.activityImageHelp.ShowTips(GTextEnum.Help_title, "", _activityId, true);
    }

    private void OnClickBtnNodeCoin()
    {
        // Opens the shop; the first argument tells it whether a floating window is already open.
        if (!hme.hsystem.checkOnline(true))
        {
            return;
        }
	    
        var isTask = WinManager.Instance.HaveFloatWindow();
        HGameUI.shop.Open(isTask, 1);
    }

    private void OnItemBtnClick()
    {
        // While the NPC is not maxed, this button starts a level so the player can gain more
        // items.
        if (hme.newPveCommitProps.checkCurNpcIsMaxScore(_functionId))
        {
            return;
        }
        hme.hrole.enterMainLevel();
    }

    private void OnButtonRankRewardClick()
    {
        if (!_clickTimePassData.isOver()) return;
        _clickTimePassData.reStart();
        PlaySoundByID(312);
        if (!hme.hsystem.checkOnline(true))
        {
            return;
        }
        if (!hme.hactivity.checkCanJoinActivityForG(_activityId))
        {
            HGameUI.alert2.showAlert2("", GTextEnum.Activity_end, GTextEnum.EmigratedCompetition_confirm
                , () => { hide();}, null);
            return;
        }

        // Checks the reward for the zero-based rank. With a reward, the claim request leads to the
        // RankReward state and the next-round panel after the popup closes; without one, the
        // next-round panel opens directly.
        if (hme.newPveCommitProps.checkCurNpcHasRankReward(_functionId, _curRank - 1))
        {
            hme.newPveCommitProps.ReceiveRankRewardRequest(_functionId);
        }
        else
        {
            OpenNextTurnView();
        }
    }

    private void OnButtonCloseClick()
    {
        hide();
    }

    private void OnButtonSpinClick()
    {
        NpcSpineClick();
    }

    private void OnButtonEnterLevelClick()
    {
        if (!_clickTimePassData.isOver()) return;
        _clickTimePassData.reStart();
        
        GMainC.audio.playSoundByID(24, true);
        // The function id is recorded before entering, so the level is entered on behalf of this
        // activity.
        hme.hrole.SetPreEnterLevelFunctionId(_functionId);
        hme.hrole.enterMainLevel();
    }

    private void OnButtonJoinClick()
    {
        if (!_clickTimePassData.isOver()) return;
        _clickTimePassData.reStart();
        
        PlaySoundByID(313);
        if (!hme.hsystem.checkOnline(true))
        {
            return;
        }
        
        if (!hme.hactivity.checkCanJoinActivityForG(_activityId))
        {
            HGameUI.alert2.showAlert2("", GTextEnum.EmigratedCompetition_finished, GTextEnum.EmigratedCompetition_confirm
                , () => { hide();}, null);
            return;
        }
        // The same button serves both panels: before joining it sends the join request and logs
        // the click, and after joining it requests the next round.
        if (!hme.newPveCommitProps.CheckIsJoinActivity(_functionId))
        {
            hme.newPveCommitProps.JoinActivityRequest(_functionId);
            GamePlusLog.Instance.GpLogActivityJoinClick(_functionId);
        }
        else
        {
            hme.newPveCommitProps.JoinNextTurnRequest(_functionId);
        }
    }

    private void InitAni()
    {
        _topStartPos = _model.top.transform.anchoredPosition;
        _buttonPlayStartPos = _model.enterLevelBtnView.transform.anchoredPosition;
    }

    private void ClearOpenTweener()
    {
        // Only a sequence that is still playing is killed; its OnKill handler then clears the
        // field.
        if (_openSequence != null && _openSequence.IsPlaying())
        {
            _openSequence.Kill();
        }
    }
    
    private void OpenAni(Action callback)
    {
        ClearOpenTweener();
        // The top bar, the sides and the bottom are pushed off screen and then slide back together
        // over 0.3 s. The callback runs only on completion, so an open interrupted by a later
        // OpenAni never runs its chain.
        _model.top.transform.anchoredPosition = new Vector2(_topStartPos.x, 159);
        _model.left.transform.anchoredPosition = new Vector2(-250, 0);
        _model.right.transform.anchoredPosition = new Vector2(250, 0);
        _model.bottom.transform.anchoredPosition = new Vector2(0, -250);
        _openSequence = DOTween.Sequence();
        _openSequence.Join(_model.top.transform.DOAnchorPos(_topStartPos, _openDuration));
        _openSequence.Join(_model.left.transform.DOAnchorPos(Vector2.zero, _openDuration ));
        _openSequence.Join(_model.right.transform.DOAnchorPos(Vector2.zero, _openDuration ));
        _openSequence.Join(_model.bottom.transform.DOAnchorPos(Vector2.zero, _openDuration ));
        _openSequence.OnComplete(() =>
        {
            callback?.Invoke();
        }).OnKill(() =>
        {
            _openSequence = null;
        });
    }
    
    private void SetJoinViewActive(bool active)
    {
        _model.joinView.setActive(active);
    }

    private void OpenJoinView()
    {
        // Shows the join panel with its background and join texts, along with the icon of the item
        // given on joining.
        SetJoinViewActive(true);
        _model.joinView.bg.setActive(true);
        _model.joinView.Text_content.setString(GTextEnum.NewPveCommitProps_join_content);
        _model.joinView.Text_btnJoin.setString(GTextEnum.NewPveCommitProps_join_btn);
        // 赠送道具
        SetJoinProp();
    }

    private void SetJoinProp()
    {
        // Looks up the hard config for the script id of this function and shows the first item it
        // grants; a missing config or an empty list only logs an error.
        var initCfg = GNewPveCommitPropsHardConfig.getG(hotfix.PveCommitPropsHardUtil.GetScriptId(_functionId));
        if (initCfg == null)
        {
            Ctrl.errorLog("没有 新pve提交道具难度 配置");
            return;
        }
        if (initCfg.presentedPropsInfo == null || initCfg.presentedPropsInfo.Length == 0)
        {
            Ctrl.errorLog("没有配置 活动开启赠送道具");
            return;
        }
        var itemConfig = ItemConfig.get(initCfg.presentedPropsInfo[0].key);
        _model.joinView.Image_item.load(itemConfig.icon);
    }

    private void SetNextTurnActive(bool active)
    {
        // Toggles the same joinView as SetJoinViewActive, because the next-round panel reuses the
        // join panel.
        _model.joinView.setActive(active);
    }

    private void OpenNextTurnView()
    {
        // Reuses the join panel without its background and with next-round texts; the tracks and
        // score effects are hidden behind it.
        SetNextTurnActive(true);
        SetRankRewardReceiveActive(false);
        _model.trackRoot.setActive(false);
        _model.Effect_score.setActive(false);
        _model.Effect_score_keep.setActive(false);
        _model.joinView.bg.setActive(false);
        _model.joinView.Text_content.setString(GTextEnum.NewPveCommitProps_nextTurn_content);
        _model.joinView.Text_btnJoin.setString(GTextEnum.NewPveCommitProps_nextTurn_join);
        // 赠送道具
        SetJoinProp();
    }

    private void SetRankRewardReceiveActive(bool active)
    {
        _model.rankRewardReceiveView.setActive(active);
    }

    private void OpenRankRewardReceiveView()
    {
        SetRankRewardReceiveActive(true);
        _model.trackRoot.setActive(false);
        // Both the button text and the description depend on whether the player's rank carries a
        // reward; the description shows the one-based rank.
        var hasReward = hme.newPveCommitProps.checkCurNpcHasRankReward(_functionId, _curRank - 1);
        _model.Image_rankReward.setActive(hasReward);
        var desc = hasReward ? GTextEnum.NewPveCommitProps_rankReward_content : GTextEnum.NewPveCommitProps_rankReward_not_content;
        _model.Text_rankRewardBtn.setString(hasReward ? GTextEnum.NewPveCommitProps_rankReward_receive : GTextEnum.NewPveCommitProps_rankReward_not_receive);
        _model.Text_rankRewardContent.setString(string.Format(desc, _curRank));
        PlayNpcRewardAni();
    }
    
   private void RefreshTrack(bool isInit)
   {
        // Existing track views are reused and all of them hidden first, and new ones are created
        // only when there are more members than views. With 3 views and 5 members, 2 are created;
        // with 5 views and 3 members, the last 2 stay hidden.
        var data = hme.newPveCommitProps.GetNewPvpCommitPropsData(_functionId);
        if (_trackViewList == null)
        {
            _trackViewList = new List<NewPveCommitPropsTrackView>();
        }

        int restLength = 0;
        for (int j = 0; j < _trackViewList.Count; j++)
        {
            _trackViewList[j].SetActive(false);
        }
        
        restLength = _trackViewList.Count;
        
        for (int i = 0; i < data.memberList.Count; i++)
        {
            if (restLength < i + 1)
            {
                var view = new NewPveCommitPropsTrackView(_model.trackView);
                _trackViewList.Add(view);    
            }
            
            _trackViewList[i].SetTrackId(_functionId, i + 1, _harConfig);
        }

        for (int i = 0; i < data.memberList.Count; i++)
        {
            var memberData = data.memberList[i];
            var view = _trackViewList[i];
            view.SetActive(true);
            view.SetData(memberData, i, isInit);
            // The row of type 1 is the player's own: it sets _curRank and becomes the target of
            // the score flight. If no row has that type, _curRank keeps its old value.
            if (memberData.type == 1)
            {
                _curRank = i + 1;
                view.SetScoreFlyPoint(_model.scorePoint.transform);
            }
        }
   }

    
    private void SetActivityEndActive(bool active)
    {
        // The end panel replaces the tracks, the NPC progress and the enter-level button, and
        // hiding it shows them again.
        _model.activity_end.setActive(active);
        _model.trackRoot.setActive(!active);
        _model.npcProgress.setActive(!active);
        _enterLevelBtnViewTool.SetActive(!active);
    }

    private void OpenActivityEndView()
    {
        SetActivityEndActive(true);
        // Marks the timer as over and shows the end text.
        _model.node_time.Text_time.setText(GTextEnum.Text_over);
        _model.Text_endContent.setText(GTextEnum.NewPveCommitProps_activityEnd);
    }
    
    /* 参数
       start 起始位置
       parent 父物体
       end 结束位置
       num 个数
       iconPath icon路径
       scale 缩放
       speed 速度
       out duration 所用时间
    
      */

    private void FlyIcon(Vector3 start, 
        Transform parent,
        Vector3 end,
        int num,
        string iconPath,
        Vector3 scale,
        out float duration,
        Action callback = null,
        float speed = 1000,
        float interval = 0.05f,
        string name = "icon")
    {
        // Each pooled flyer is placed at start and moves to end in FLY_SCORE_TIME after a delay of
        // i * interval; the callback timer is the flyer count times interval plus FLY_SCORE_TIME,
        // converted to milliseconds.
        duration = 0;
        for (int i = 0; i < _flyItemViewItems.Count; i++)
        {
            var item = _flyItemViewItems[i];
            item.RectTransform.localPosition = start;
            item.SetIconInfo(iconPath);
            duration += interval;

            item.PlayMoveAni(end, FLY_SCORE_TIME, i * interval, () => {PlaySoundByID(310);}, null);
        }

        duration += FLY_SCORE_TIME;
        
        setTimeOut(() =>
        {
            callback?.Invoke();
        }, (int) (duration * 1000));
    }

    private void FlyIcon2(Vector3 start, 
        Transform parent,
        Vector3 end,
        int num,
        string iconPath,
        Vector3 scale,
        out float duration,
        Action callback = null,
        float speed = 1000,
        float interval = 0.05f,
        string name = "icon")
    {
        // Works like FlyIcon but uses the likability flyers and clears their icon instead of
        // loading one.
        duration = 0;
        for (int i = 0; i < _flyLikabilityViewItems.Count; i++)
        {
            var item = _flyLikabilityViewItems[i];
            item.RectTransform.localPosition = start;
            item.SetIconInfo("");
            duration += interval;
            item.PlayMoveAni(end, FLY_SCORE_TIME, i * interval, () => {PlaySoundByID(310);}, null);
        }

        duration += FLY_SCORE_TIME;
        
        setTimeOut(() =>
        {
            callback?.Invoke();
        }, (int) (duration * 1000));
    }

    private void SetScreenClickActive(bool active)
    {
        // Switches building and UI touch for the whole game, so every flight that turns it off
        // turns it back on in its completion callback.
        GGameC.touch.SetBuildingAndUITouchEnable(active);
    }
}
