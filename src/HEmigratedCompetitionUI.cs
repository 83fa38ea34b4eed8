/*
 * Runs a competition activity panel that shows one of three screens: a join screen, a main track
 * view, and a next-turn screen. beforeExecuteShow takes the function id and an optional resource
 * name from the show arguments and queues resources. onEnter then picks the screen from the
 * player's join and reward state. The main view redraws the level, title, timers and scores and
 * builds one track view per member. It then plays an opening tween, staggered ship animations and
 * finally the reward flow, with touch input disabled until that chain ends. Player events move
 * _viewState between stages, and OnAwesomeItemClose uses that state to choose the next screen or
 * animation.
 */
using System;
using System.Text;
using System.Collections.Generic;
using UnityEngine;
using ShineEngine;
using UnityEngine.Events;
using DG.Tweening;
using src.game.view.tool;
using hotfix;

public class HEmigratedCompetitionUI : HGameUIBase
{
	private UIModel_emigratedCompetitionUI _model;

	public HPlayer hme = HGameC.player;

	EnterLevelBtnViewTool _enterLevelBtnViewTool;

	ActivityGiftShowTool activityGiftShowTool;


	private int _activityId;
	private int _functionId;

	private GEmigratedCompetitionMainConfig _mainConfig;
	private GEmigratedCompetitionGroupConfig _groupConfig;

	/// <summary>
	/// _curLv selects the group config; _groupLv is the level number displayed.
	/// </summary>
	private int _curLv;
	private int _groupLv;
	private int _curRank;

	EmigratedCompetitionJoinView _joinView;

	EmigratedCompetitionViewState _viewState;

	/// <summary>
	/// One gate shared by the join, next-turn and enter-level buttons.
	/// </summary>
	private TimePassData _clickTimePassData = TimePassData.createForOver(100);

	/// <summary>
	/// Resting positions recorded in initAni; OpenAni tweens back to them.
	/// </summary>
	Vector2 _topStartPos;
	Vector2 _bottomStartPos;
	float _openDuration = 0.3f;
	float _shipMoveDuration = 0.8f;
	Sequence _openSequence;

	private long _currentTurnTime;
	private StringBuilder _turnTimeSB;
	private int _turnTimeIndex;
	/// <summary>
	/// Set only when no reward is pending after the ship animations; it lets the turn timer open
	/// the reward when it expires.
	/// </summary>
	private bool _isCanTurnTimeReward;


	List<EmigratedCompetitionTrackView> _trackViewList;

	protected override UIModel createModel()
	{
		return _model = new UIModel_emigratedCompetitionUI();
	}

	protected override void registLogics()
	{
		base.registLogics();
	}

	protected override void beforeExecuteShow()
	{
		// The optional second argument overrides the UI resource name from the main config.
		string resStr = "";
		if(_showArgs != null && _showArgs.Length > 0)
		{
			if(_showArgs[0] is int)
			{
				functionId = (int)_showArgs[0];
			}

			if(_showArgs.Length>1 && _showArgs[1] is string)
            {
				resStr = (string)_showArgs[1];
			}
		}

		_functionId = functionId;
		_resourceList = new IntList();
		_mainConfig = GEmigratedCompetitionMainConfig.getG(_functionId);

		// With no override and no main config, no resources are added to the list.
		if (string.IsNullOrEmpty(resStr))
		{
			if (_mainConfig != null)
				BaseGameUtils.getUIModelResources(_resourceList, _mainConfig.useUI, _config.packageName, _config.makeType, false, true);
		}
        else
        {
			BaseGameUtils.getUIModelResources(_resourceList, resStr, _config.packageName, _config.makeType, false, true);
		}

		// Loading starts with the resource list built above.
		base.load();
	}

	protected override void init()
	{
		base.init();

		registPlayerEventListener(648, OnEmigratedCompetitionJoin);
        registPlayerEventListener(649, OnEmigratedCompetitionGainReward);

		registPlayerEventListener(558, OnAwesomeItemClose);

		registPlayerEventListener(450, OnRefreshOperationActivity);

		_enterLevelBtnViewTool = new EnterLevelBtnViewTool(_model.enterLevelBtnView, OnButtonEnterLevelClick);

		_joinView = new EmigratedCompetitionJoinView();
		_joinView.Init(_model.joinView);

		activityGiftShowTool = new ActivityGiftShowTool(_model.btnGiftShow);

		_model.btn_close.click = OnButtonCloseClick;
		_model.Button_help.click = OnClickHelp;
		_model.Button_task.click = OnButtonTaskClick;

		// Resting positions must be recorded before OpenAni first offsets the panels.
		initAni();
		// This track view is only a template; RefreshTrack builds the visible copies from it.
		_model.trackView.setActive(false);
	}


	protected override void dispose()
	{
		base.dispose();
		_joinView.Dispose();
		_joinView = null;

		_enterLevelBtnViewTool.Dispose();
		_enterLevelBtnViewTool = null;

		if(_trackViewList != null)
        {
			for(int i = 0; i < _trackViewList.Count; ++i)
            {
				_trackViewList[i].Dispose();
            }
			_trackViewList.Clear();
        }
	}

	protected override void onEnter()
	{
		base.onEnter();

		if (!hme.hsystem.checkOnline(true))
		{
			hide();
			return;
		}
		// The first-place effect stays off until OnPlayerMoveEnd decides whether to show it.
		SetFx1stActive(false);

		_functionId = functionId;
		_activityId = GActivityConfig.getIDByFunctionID(_functionId);
		_mainConfig = GEmigratedCompetitionMainConfig.getG(_functionId);
		// The config is looked up again here; a missing config logs an error and closes the panel.
		if (_mainConfig == null)
        {
			Ctrl.errorLog("闯关竞赛没有该活动：" + _functionId);
			hide();
			return;
        }

		// Types 1 and 2 show the enter-level button and type 3 shows the task button, each with
		// its own sound; any other type leaves both as they were.
		if(_mainConfig.type == 1)
        {
			_model.Button_task.setActive(false);
			_model.enterLevelBtnView.setActive(true);

			PlaySoundByID(252);
        }
        else if(_mainConfig.type == 2)
        {
			_model.Button_task.setActive(false);
			_model.enterLevelBtnView.setActive(true);

			PlaySoundByID(343);
		}
		else if (_mainConfig.type == 3)
		{
			_model.Button_task.setActive(true);
			_model.enterLevelBtnView.setActive(false);

			PlaySoundByID(344);
		}

		_viewState = EmigratedCompetitionViewState.None;
		// Not joined leads to the join screen. A received reward with the can-receive check also
		// true leads to the next-turn screen. Anything else opens the main view.
		if (!hme.emigratedCompetition.CheckIsJoinActivity(_functionId))
		{
			_viewState = EmigratedCompetitionViewState.JoinView;
			OpenJoinView();
			return;
		}
		else
        {
			if (hme.emigratedCompetition.CheckIsReceiveReward(_functionId) && hme.emigratedCompetition.CheckIsCanReceiveReward(_functionId))
            {
				_viewState = EmigratedCompetitionViewState.NextTurnView;
				OpenNextTurnView();
				return;
			}
			else
            {
				_viewState = EmigratedCompetitionViewState.MainView;
				OpenMainView();
				// Clears this activity's pending delta count once the main view is shown.
				if (hme.hrole.activityDeltaNum.contains(_activityId))
				{
					hme.hrole.activityDeltaNum.remove(_activityId);
				}
				if(_mainConfig.type == 1)
                {
					FbEventLog.Instance.Log_fb_event(15, "", "");
				}
			}
		}
	}

	protected override void onExit()
	{
		base.onExit();
		PlaySoundByID(1);
		
		// Touch is restored here because OpenMainView disables it and leaving mid-animation would
		// otherwise leave it off.
		SetScreenClickActive(true);
	}

	protected override void onActivityEnd()
	{
		HGameUI.getTips().showText(GTextEnum.Activity_end,default,1200);
		this.hide();
	}

	private void SetScreenClickActive(bool active)
    {
		GGameC.touch.SetBuildingAndUITouchEnable(active);
	}

    #region Control
    void OnEmigratedCompetitionGainReward()
    {
        // The next close of an item popup moves this state on to the next-turn screen.
        _viewState = EmigratedCompetitionViewState.MainViewRankReward;
        SetRewardViewActive(false);
    }

    void OnEmigratedCompetitionJoin()
    {
        _viewState = EmigratedCompetitionViewState.MainViewInit;
        // Passing true skips the robot score update and the rank reward animation;
        // OnAwesomeItemClose plays the init animation instead.
        OpenMainView(true);
    }

    void OnAwesomeItemClose(object data)
    {
        // The first branch sets NextTurnView, so the second check cannot also fire in the same
        // call.
        if(_viewState == EmigratedCompetitionViewState.MainViewRankReward)
        {
            _viewState = EmigratedCompetitionViewState.NextTurnView;
            OpenNextTurnView();
        }

        if(_viewState == EmigratedCompetitionViewState.MainViewInit)
        {
            for(int i = 0;i < _trackViewList.Count; ++i)
            {
                _trackViewList[i].PlayRankRewardInitAni(i);
            }
            _viewState = EmigratedCompetitionViewState.MainView;
        }
    }

    void OnRefreshOperationActivity(object obj)
    {
        int type = (int)obj;

        activityGiftShowTool.RefreshGift();
    }

    void OnActivityPackOpen(object obj)
    {
        RefreshGift();
    }

    void OnActivityClose(object obj)
    {
        RefreshGift();
    }

    void OnButtonTaskClick()
    {
        HGameC.ui.showUIByTypeArgs(1,525,10);
    }

    /** 关闭UI */
    void OnButtonCloseClick()
	{
		// Closing without having joined records a rejection event.
		if (!hme.emigratedCompetition.CheckIsJoinActivity(_functionId))
		{
			GamePlus.Analysis.EventTracker.Instance().Add("functionid", _functionId).Add("ts", DateControl.getTimeMillis()).LogEvent("activity_reject_click");
			HGameC.playerUtil.ActivityRejectClick(_functionId);
		}
		hide();
	}

	void OnClickHelp()
    {
		HGameUI.activityImageHelp.ShowTips(GTextEnum.Help_title, "", _activityId);
    }

	void OnButtonJoinClick()
	{
		if (!_clickTimePassData.isOver())
			return;

		_clickTimePassData.reStart();

		PlaySoundByID(251);

		if (!hme.hsystem.checkOnline(true))
			return;

		// If the activity can no longer be joined, an alert offers a confirm button that hides the
		// panel.
		if (!hme.hactivity.checkCanJoinActivityForG(_activityId))
        {
			HGameUI.alert2.showAlert2("", GTextEnum.EmigratedCompetition_finished, GTextEnum.EmigratedCompetition_confirm, () => this.hide(), null);
			return;
		}

		if (!hme.emigratedCompetition.CheckIsJoinActivity(_functionId))
		{
			// The result returns through the handler registered for event 648, which opens the
			// main view.
			hme.emigratedCompetition.JoinActivityRequest(_functionId);

			GamePlus.utils.GamePlusLog.Instance.GpLogActivityJoinClick(_functionId);
		}
	}

	void OnButtonNextTurnClick()
	{
		if (!_clickTimePassData.isOver())
			return;

		_clickTimePassData.reStart();

		PlaySoundByID(251);

		if (!hme.hsystem.checkOnline(true))
			return;

		if (!hme.hactivity.checkCanJoinActivityForG(_activityId))
		{
			HGameUI.alert2.showAlert2("", GTextEnum.EmigratedCompetition_finished, GTextEnum.EmigratedCompetition_confirm, () => this.hide(), null);
			return;
		}

		// Same condition onEnter uses to choose the next-turn screen.
		if (hme.emigratedCompetition.CheckIsReceiveReward(_functionId) && hme.emigratedCompetition.CheckIsCanReceiveReward(_functionId))
		{
			hme.emigratedCompetition.nextTurnActivityRequest(_functionId);
		}
	}

	void OnButtonEnterLevelClick()
	{
		if (!_clickTimePassData.isOver())
			return;

		_clickTimePassData.reStart();
		// The function id is stored before the level starts.
		hme.hrole.SetPreEnterLevelFunctionId(_functionId);
		hme.hrole.enterMainLevel();
	}
	#endregion

	#region Open
	void initAni()
    {
		_topStartPos = _model.top.transform.anchoredPosition;
		_bottomStartPos = _model.bottom.transform.anchoredPosition;
	}

	void ClearOpenTweener()
    {
		// Only a running sequence is killed; its OnKill handler clears the reference.
		if (_openSequence != null && _openSequence.IsPlaying())
        {
			_openSequence.Kill();
        }
	}

	void OpenAni(Action callback)
    {
		ClearOpenTweener();
		// Both panels start offset (top at y 159, bottom at y −145) and tween back to their
		// resting positions over _openDuration.
		_model.top.transform.anchoredPosition = new Vector2(_topStartPos.x, 159);
		_model.bottom.transform.anchoredPosition = new Vector2(_bottomStartPos.x, -145);

		_openSequence = DOTween.Sequence();
        _openSequence.Join(_model.top.transform.DOAnchorPos(_topStartPos, _openDuration));
        _openSequence.Join(_model.bottom.transform.DOAnchorPos(_bottomStartPos, _openDuration));
        _openSequence.OnComplete(() => callback?.Invoke())
            .OnKill(() => _openSequence = null);

		// Head animations run in parallel with the panel tween, for the same duration.
		for (int i = 0; i < _trackViewList.Count; ++i)
		{
			_trackViewList[i].PlayerHeadAni(_openDuration);
		}

	}

	void SetFx1stActive(bool active)
	{
		if(active)
        {
			PlaySoundByID(253);
        }
		_model.fx_one.setActive(active);
	}
	#endregion

	#region Show
	void OpenMainView(bool isInit = false)
	{
		_joinView.SetJoinViewActive(false);
		_model.mainView.setActive(true);
		EmigratedCompetitionData e = hme.emigratedCompetition.GetEmigratedCompetitionData(_functionId);
		_curLv = e.curLv;
		_groupLv = e.currGroupType;
		_groupConfig = hme.emigratedCompetition.GetGroupConfigByLv(_functionId, _curLv);

		RefreshLv();
		RefreshImageTitle();
		InitTime();

		_enterLevelBtnViewTool.RefreshLevel();

		RefreshScore(isInit);
		RefreshTrack(isInit);
		
		bool has1st = hme.emigratedCompetition.CheckHas1st(_functionId);

		// Re-initialised on every open with a no-op callback.
		activityGiftShowTool.initData(functionId, GTextEnum.Newracing_gift, () => { });
		// After the tween, non-init opens play staggered rank reward animations. After Count × 0.2
		// s (5 tracks → 1000 ms) the ship animations start. If any ship moves, OnPlayerMoveEnd
		// waits (0.8 + 0.7) × 1000 = 1500 ms.
		OpenAni(() =>
		{
			if(!isInit)
            {
				for (int i = 0; i < _trackViewList.Count; ++i)
				{
					_trackViewList[i].PlayRankRewardAni(i, 0.5f);
				}
            }

			setTimeOut(() =>
			{
				bool result = false;
				for (int i = 0; i < _trackViewList.Count; ++i)
				{
					_trackViewList[i].PlayShipAni(1.5f, _viewState == EmigratedCompetitionViewState.MainView);

					if (_trackViewList[i].IsNeedShipAni())
                    {
						result = true;
                    }
				}

				if (result)
				{
					setTimeOut(() => OnPlayerMoveEnd(has1st), (int)((_shipMoveDuration + 0.7f) * 1000));
				}
				else
				{
					OnPlayerMoveEnd(has1st);
				}

			}, (int)(_trackViewList.Count * 0.2f * 1000));
		});

		// Touch stays disabled until OnPlayerMoveEnd or onExit turns it back on.
		SetScreenClickActive(false);

		hme.emigratedCompetition.UpdateViewOpenData(_functionId, false);

		InitTurnTime();
	}

	void OnPlayerMoveEnd(bool has1st)
    {
		if(has1st)
        {
			SetFx1stActive(true);
        }

		// A pending reward opens after 1000 ms. Otherwise touch returns now, and the turn timer
		// may open the reward when it runs out.
		if (hme.emigratedCompetition.CheckIsCanReceiveReward(_functionId))
        {
			setTimeOut(()=>
			{
				SetScreenClickActive(true);
				OpenRewardView();
			}, 1000);
		}
        else
        {
			_isCanTurnTimeReward = true;
			SetScreenClickActive(true);
		}
	}

	void RefreshImageTitle()
    {
		_model.Image_title.load(_mainConfig.joinShowTitle);
	}

	void RefreshLv()
	{
		String str = EmigratedCompetitionUtil.GetExplain(_mainConfig.type);

		// The explain text is a format string that receives the group's maximum score.
		_model.Text_explain.setString(string.Format(str, _groupConfig.maxScore.ToString()));
		_model.Text_lv.setString("Lv." + _groupLv.ToString());
	}

	private void RefreshScore(bool isInit = false)
    {
        // Normal opens update robot scores and refresh the open data during turn time; init opens
        // only refresh the red point.
        if (!isInit)
        {
			hme.emigratedCompetition.UpdateRobotScore(_functionId);

			if (hme.emigratedCompetition.CheckIsTurnTime(_functionId))
            {
				hme.emigratedCompetition.UpdateViewOpenData(_functionId, false);
            }
        }
        else
        {
			GameC.redPoint.refreshOne(hme.emigratedCompetition.getRedPointTypeByFunctionId(_functionId));
        }

	}

	void RefreshGift() {
		activityGiftShowTool.RefreshGift();
    }

	void InitTurnTime()
	{
		_isCanTurnTimeReward = false;
		_model.Text_turnContent.transform.parent.gameObject.SetActive(true);
		_turnTimeSB = new StringBuilder();
		long currentTime = DateControl.getTimeMillis();
		long joinTime = hme.emigratedCompetition.GetEmigratedCompetitionData(_functionId).joinActivityTime;
		long limitTime = hme.emigratedCompetition.getAdTypeFinishTimeLimit(_functionId, _curLv);
		// Time left in the turn: e.g. joined 60,000 ms ago with a 3,600,000 ms limit gives
		// 3,540,000 ms, clamped to 0 if negative.
		long turnTime = joinTime + limitTime - currentTime;

		_currentTurnTime = turnTime;
		if (_currentTurnTime <= 0)
        {
			_currentTurnTime = 0;
        }
		RefreshTurnTime(_currentTurnTime);

		// Any previous turn interval is stopped so reopening the main view never runs two at once.
		if(_turnTimeIndex > 0)
        {
			clearInterval(_turnTimeIndex);
        }

		_turnTimeIndex = setInterval((interval) =>
		{
			_currentTurnTime -= interval;
			if(_currentTurnTime <= 0)
            {
                _currentTurnTime = 0;
                if (_turnTimeIndex > 0)
                {
					clearInterval(_turnTimeIndex);
                }

                // At zero the interval is stopped, and the reward opens only if OnPlayerMoveEnd
                // allowed it.
                if (_isCanTurnTimeReward)
                {
					OpenRewardView();
				}

            }
			RefreshTurnTime(_currentTurnTime);
		}, 1000);
	}

	void RefreshTurnTime(long time)
    {
		_turnTimeSB.Clear();
		_turnTimeSB.Append(TimeUtils.getDayOrTimeStringByMillis2(time, false, true));
		_model.Text_turnContent.setString(_turnTimeSB.ToString());
	}

	void InitTime()
	{
		GActivityConfig activityConfig = GActivityConfig.getG(_activityId);
		if (activityConfig == null)
		{
			return;
		}
		long currentTime = DateControl.getTimeMillis();
		// Milliseconds to the activity end; 0 or less shows an alert whose OK button hides the
		// panel.
		long timeInt = (activityConfig.endTimeT.getNextTime() - currentTime);

		if (timeInt <= 0)
		{
			HGameUI.alert2.showAlert1(string.Empty, GTextEnum.Activity_end, GTextEnum.Ok, hide);
			return;
		}
		initTime(_model.Node_time.transform, timeInt, null, null);
	}

	void RefreshTrack(bool isInit)
	{
		EmigratedCompetitionData data = hme.emigratedCompetition.GetEmigratedCompetitionData(_functionId);
		if(_trackViewList == null)
        {
			_trackViewList = new List<EmigratedCompetitionTrackView>();
        }

		// Views are reused: all are hidden first, then missing ones are cloned from the template
		// until there is one per member.
		for (int i = 0; i < _trackViewList.Count; ++i)
		{
			_trackViewList[i].SetActive(false);
		}

		int realLength = _trackViewList.Count;

        for (int i = 0; i < data.memberList.Count; ++i)
        {
            if (realLength >= i+1)
            {
				_trackViewList[i].SetTrackId(_functionId, i+1, _groupConfig, _shipMoveDuration);
			}
            else
            {
				EmigratedCompetitionTrackView view = new EmigratedCompetitionTrackView(_model.trackView);
				_trackViewList.Add(view);
				_trackViewList[i].SetTrackId(_functionId, i + 1, _groupConfig, _shipMoveDuration);
            }
        }

		// Members are read in list order, so index i is the rank; each is drawn on the view for
		// its 1-based trackId, and member type 1 sets the player's own rank.
		for (int i = 0; i < data.memberList.Count; i++)
		{
			EmigratedCompetitionMemberData member = data.memberList.get(i);
			EmigratedCompetitionTrackView trackView = _trackViewList[member.trackId - 1];
			trackView.SetActive(true);
			if (member.type == 1)
			{
				_curRank = i + 1;
			}
			trackView.SetData(member, i, isInit);
		}
	}

	void OpenNextTurnView()
    {
		_model.mainView.setActive(false);

		// The same join view serves both screens; only the mode and button handlers differ.
		_joinView.SetData(_mainConfig);
		_joinView.OpenNextTurnView();
		_joinView.SetJoinBtnListen(OnButtonNextTurnClick);
		_joinView.SetCloseBtnListen(OnButtonCloseClick);
	}

	void OpenJoinView()
	{
		_model.mainView.setActive(false);

		_joinView.SetData(_mainConfig);
		_joinView.OpenJoinView();
		_joinView.SetJoinBtnListen(OnButtonJoinClick);
		_joinView.SetCloseBtnListen(OnButtonCloseClick);
	}

	void SetRewardViewActive(bool active)
    {
    }

	void OpenRewardView()
	{
		if (!hme.hsystem.checkOnline(true))
			return;

		if (!hme.hactivity.checkCanJoinActivityForG(_activityId))
		{
			HGameUI.alert2.showAlert2("", GTextEnum.EmigratedCompetition_finished, GTextEnum.EmigratedCompetition_confirm, () => this.hide(), null);
			return;
		}

		// An already received reward does nothing; otherwise the delayed coin and star refresh
		// timers restart before the reward is requested.
		if (hme.emigratedCompetition.CheckIsReceiveReward(_functionId))
        {
			return;
        }

		HGameC.player.hrole.delayRefreshCoin.reStart();
		HGameC.player.hrole.delayRefreshStar.reStart();
		hme.emigratedCompetition.ReceiveReward(_functionId);
	}
    #endregion

}
