/*
 * Runs a timed escape activity screen. On entry it reads the player's escape data to choose a
 * join, play, fail or finish state, then shows either the join view or the main board with its
 * path and player animations. Joining runs a three-second loading count, sends the join request
 * and then opens the main board. Opening the main board chains a slide-in, a path animation and a
 * player animation; their last callback plays a failure, claims the final reward or animates
 * forward a level. A one-second interval keeps the activity countdown current, and two click
 * timers throttle buttons and block them while a reward claim is in flight.
 */
using SLG;
using System;
using UnityEngine;
using ShineEngine;
using DG.Tweening;
using Spine.Unity;

public class HEscapeUI : HGameUIBase
{
	/// <summary>
	/// Read once, when the screen object is constructed; every escape query below goes through it.
	/// </summary>
	public HPlayer hme = HGameC.player;
	private UIModel_escapeUI _model;
	private EscapeState state;
	private GEscapeMainConfig mainConfig;
	private GEscapeStageConfig _stageConfig;
	private hotfix.EscapeJoinView _joinView;
	private hotfix.EscapeWay _wayTool;
	private hotfix.EscapePlayerTool _playerTool;
	private src.game.view.tool.ActivityGiftShowTool activityGiftShowTool;
	private src.game.view.tool.EnterLevelBtnViewTool _enterLevelBtnViewTool;
	private hotfix.EscapeGoldView _goldView;
	/// <summary>
	/// _activityId keys the activity config, join checks and help; _functionId keys every escape
	/// data query and the stage config.
	/// </summary>
	int _activityId = 516;
	int _functionId = 795;
	/// <summary>
	/// Throttles the start and join buttons: a click is accepted only after isOver reports the
	/// period since the last reStart has passed.
	/// </summary>
	private TimePassData _clickTimePassData = TimePassData.createForOver(100);
	/// <summary>
	/// Restarted each time the final reward request is sent; until it runs out, the start and close
	/// buttons ignore clicks.
	/// </summary>
	private TimePassData _clickRewardTimePassData = TimePassData.createForOver(2000);
	/// <summary>
	/// Stops Fail and ForwardAni from starting a second player animation while one runs; each
	/// completion callback clears it.
	/// </summary>
	bool isForardAnim = false;
	/// <summary>
	/// -1 means no interval is registered; ClearInterval checks this before clearing.
	/// </summary>
	int _timeId = -1;
	float _openDuration = 0.3f;

	#region UI切换
	hotfix.EscapePlayerView lodingPlayer;
	/// <summary>
	/// Resting positions recorded by initAni; the open and end-tip animations offset the panels
	/// from these and tween back to them.
	/// </summary>
	Vector2 _nexRootStartPos;
	Vector2 _mainLeftStartPos;
	Vector2 _mainRightStartPos;
	Vector2 _mainTopStartPos;
	Vector2 _mainBottomStartPos;
	public hotfix.EscapeWay wayTool
	{
		get
		{
			return _wayTool;
		}
	}
	public UIModel_escapeUI model
	{
		get
		{
			return _model;
		}
	}
	protected override ShineEngine.UIModel createModel()
	{
		return (_model= new UIModel_escapeUI());
	}
	protected override void registLogics()
	{
		base.registLogics();
	}

	protected override void init()
	{
		base.init();
		_joinView = new hotfix.EscapeJoinView();
		_joinView.Init(_model.escapeJoinView);
		_goldView = new hotfix.EscapeGoldView(_model.escapeGoldElement);
		// Must run after the model exists, since it looks up path children under gameRoot; InitWay
		// later picks one of these paths.
		InitWayObj();
		_playerTool = new hotfix.EscapePlayerTool(_model.playerPrefab);
		activityGiftShowTool = new src.game.view.tool.ActivityGiftShowTool(_model.btnGiftShow);
		_enterLevelBtnViewTool = new src.game.view.tool.EnterLevelBtnViewTool(_model.Button_start, OnButtonStartClick);
		_model.btn_close.click = OnButtonCloseClick;
		_model.Button_help.click = OnClickHelp;
		registPlayerEventListener(EventType.ESCAPE_GOT_REWARD, OnEscapeGotReward);
		registPlayerEventListener(EventType.refreshOperationActivity, OnEvtRefreshOperationActivity);
		registPlayerEventListener(EventType.Daily, OnEvtDaily);
		registPlayerEventListener(EventType.ACTIVITY_PACK_OPEN, OnActivityPackOpen);
		// Records resting positions now, before any open animation has moved the panels away from
		// them.
		initAni();
	}
	void OnButtonStartClick()
	{
		// The throttle timer is restarted before the reward check, so a click blocked by a pending
		// reward claim still resets the throttle.
		if (!_clickTimePassData.isOver())
			return;
		_clickTimePassData.reStart();
		if (!_clickRewardTimePassData.isOver())
			return;
		hme.hrole.enterMainLevel(null, null);
	}
	protected override void dispose()
	{
		base.dispose();
		_joinView?.Dispose();
		_joinView = null;
		_wayTool?.Dispose();
		_wayTool = null;
		_playerTool?.Dispose();
		_playerTool = null;
		lodingPlayer?.Dispose();
		lodingPlayer = null;
		_enterLevelBtnViewTool?.Dispose();
		_enterLevelBtnViewTool = null;
	}
	#endregion

	#region 流程相关
	/// <summary>
	/// Order matters: a failed run goes to the main board first, so the failure animation plays
	/// before the join view opens via Fail.
	/// </summary>
	protected override void onEnter()
	{
		base.onEnter();
		mainConfig = GEscapeMainConfig.getG(_functionId);
		// The immediate call fills the countdown label at once instead of waiting for the first
		// one-second tick.
		_timeId = setInterval((v) => { RefreshActivityTime(); }, 1000);
		RefreshActivityTime();

		if (hme.escape.IsFail(_functionId))
		{
			state = EscapeState.Fail;
			InitWay();
			OpenMainView(false, true);
		}
		else if (CheckJoinView())
		{
			state = EscapeState.Join;
			OpenJoinView();
		}
		else if (hme.escape.isAllSuccess(_functionId))
		{
			state = EscapeState.Finish;
			InitWay();
			OpenMainView(false, true);
		}
		else
		{
			state = EscapeState.Play;
			InitWay();
			OpenMainView(false, true);
		}
	}
	void MainViewOpenAnim()
	{
		// Each panel starts at a fixed offset along one axis and slides back to its recorded
		// position over _openDuration (0.3 s).
		_model.mainTop.transform.anchoredPosition = new Vector2(_mainTopStartPos.x, 159);
		_model.mainBottom.transform.anchoredPosition = new Vector2(_mainBottomStartPos.x, -145);
		_model.mainLeft.transform.anchoredPosition = new Vector2(-350, _mainLeftStartPos.y);
		_model.mainRight.transform.anchoredPosition = new Vector2(250, _mainRightStartPos.y);
		_model.mainTop.transform.DOAnchorPos(_mainTopStartPos, _openDuration);
		_model.mainBottom.transform.DOAnchorPos(_mainBottomStartPos, _openDuration);
		_model.mainLeft.transform.DOAnchorPos(_mainLeftStartPos, _openDuration);
		_model.mainRight.transform.DOAnchorPos(_mainRightStartPos, _openDuration);
	}
	private void OpenMainView(bool isInit = false, bool isAnim = true)
	{
		// isInit only reaches RefreshPlayer; every call in this class passes false.
		HGameUI.commonColumn.ChangeToDataById((int)ModuleType.pubg);
		GMainC.audio.playSoundByID(362);
		_model.maskRoot.setActive(true);
		_model.endTipsRoot.setActive(false);
		_joinView.SetJoinViewActive(false);
		_model.mainView.setActive(true);
		_enterLevelBtnViewTool.RefreshLevel();
		_model.Text_level.setString(GTextEnum.Pubg_level);
		_model.Text_players.setString(GTextEnum.Pubg_player);
		activityGiftShowTool.initData(_functionId, GTextEnum.Newracing_gift, () => { });

		isForardAnim = false;
		// A finished run skips robot removal and the stage countdown.
		if (state != EscapeState.Finish)
		{
			hme.escape.TimeRemoveRobot(_functionId);
			InitTime(_model.node_time.transform);
		}
		InitLevel();
		InitPlayerCount();
		RefreshPlayer(isInit);
		_wayTool?.RefrehsWay();
		_wayTool?.OpenAniPrepare();
		if (_stageConfig != null)
		{
			// The gold view shows the value of the final reward for the current stage's reward
			// group.
			var data = GetFinalReward(_stageConfig.rewardGroupId);
			_goldView.Refresh(data.value, false);
		}
		_playerTool?.ShowAniPrepare();
		MainViewOpenAnim();
		// After a 200 ms delay, the path animation, then the player animation, run before the
		// state is judged. Example: in Finish with a pass index of 2, the second branch is
		// skipped, the third consumes the index and ForwardAni sends the reward request when it
		// ends.
		setTimeOut(() =>
		{
			_wayTool?.OpenAni(() =>
			{
				_playerTool?.PlayShowAni(() =>
				{
					if (state == EscapeState.Fail)
					{
						Fail();
					}
					else if (state == EscapeState.Finish && hme.escape.GetPassLevelIndex() < 0)
					{
						_model.maskRoot.setActive(false);
						_clickRewardTimePassData.reStart();
						hme.escape.SendEscapeGotReward(_functionId);
					}
					else if (hme.escape.GetPassLevelIndex() != -1)
					{
						hme.escape.SetPassLevelIndex();
						ForwardAni();
					}
					else
					{
						_model.maskRoot.setActive(false);
					}
				});
			});
		}, 200);
	}
	private void Fail()
	{
		// The timer is reset even when an animation is already running and the method returns
		// early.
		hme.escape.ResetTime(_functionId);
		if (isForardAnim)
			return;
		isForardAnim = true;
		_playerTool?.FailAnim(() =>
		{
			// The guard is cleared only after the end tips have been started, and the join view
			// opens when they complete.
			PlayEndTipsAni(false, OpenJoinView);
			isForardAnim = false;
		});
	}
	public void ForwardAni()
	{
		if (isForardAnim)
			return;
		isForardAnim = true;
		// The player moves to the current index; the level and player labels are then rebuilt from
		// the escape data as it stands after SetPassLevelIndex.
		_playerTool?.ForwardAni(GetCurIndex(), () =>
		{
			InitLevel();
			InitPlayerCount();
			_model.maskRoot.setActive(false);
			if (state == EscapeState.Finish)
			{
				_clickRewardTimePassData.reStart();
				hme.escape.SendEscapeGotReward(_functionId);
			}
			isForardAnim = false;
		});
	}
	private void RefreshPlayer(bool isInit)
	{
		_playerTool.InitPlayer(_functionId, isInit);
	}

	private bool CheckJoinView()
	{
		return hme.escape.CheckJoin(_functionId);
	}
	private void OpenJoinView()
	{
		// Sets the state itself because the fail, reward and timeout paths all reach this view
		// without going through onEnter.
		state = EscapeState.Join;
		HGameUI.commonColumn.ChangeToDataById((int)ModuleType.activity);
		_model.mainView.setActive(false);
		_joinView?.SetData(_functionId, _activityId);
		_joinView?.OpenJoinView();
		_joinView.SetJoinBtnListen(OnButtonJoinClick);
		_joinView.SetCloseBtnListen(OnButtonCloseClick);
	}
	#endregion

	#region 时间相关
	void RefreshActivityTime()
	{
		// Remaining time runs to the next occurrence of the activity's end time.
		var closeTime = GActivityConfig.getG(_activityId).endTimeT.getNextTime();
		var curTime = DateControl.getTimeMillis();
		long remainTime = closeTime - curTime;
		if (remainTime <= 0 || !hme.hactivity.checkCanJoinActivityForG(_activityId))
		{
			// The interval is cleared so the end alert is not raised again on every tick;
			// confirming it hides the screen.
			HGameUI.alert2.showAlert1(string.Empty, GTextEnum.Activity_end, GTextEnum.Ok, hide,
				null, "", false);
			ClearInterval();
		}
		else
		{
			string str = TimeUtils.getDayOrTimeStringByMillis2(remainTime);
			// The label lives in the join view and is updated even while the main board is
			// showing.
			_model.escapeJoinView.node_time.Text_time.setString(str);
		}
	}

	void ClearInterval()
	{
		// Safe to call repeatedly; only the first call after setInterval clears anything.
		if (_timeId >= 0)
		{
			clearInterval(_timeId);
			_timeId = -1;
		}
	}

	public void InitJoinCDTime(Transform nodeTime, long currentTime, Action callback = null, Action tickCallback = null)
	{
		initTime(nodeTime, currentTime, callback, tickCallback);
	}
	#endregion

	#region 点击事件
	void OnButtonJoinClick()
	{
		if (!_clickTimePassData.isOver())
			return;
		_clickTimePassData.reStart();
		// Offline players are returned straight out of the screen.
		if(!hme.hsystem.checkOnline(true))
		{
			hide();
			return;
		}
		if (!hme.hactivity.checkCanJoinActivityForG(_activityId))
		{
			HGameUI.alert2.showAlert2("", GTextEnum.EmigratedCompetition_finished, GTextEnum.EmigratedCompetition_confirm,
				() =>
				{
					hide();
				}, null, "" );
			return;
		}
		ShowLoding();
	}
	bool CheckShowLoding()
	{
		return true;
	}
	void ShowLoding()
	{
		if (CheckShowLoding())
		{
			HGameUI.commonColumn.ChangeToDataById((int)ModuleType.none);
			state = EscapeState.Loding;
			_model.escapeLodingView.setActive(true);
			_model.escapeLodingView.effect.setActive(false);
			_model.escapeLodingView.lodingDes.setString(GTextEnum.Pubg_tips02);
			_model.escapeJoinView.setActive(false);
			// The loading player view is built once, then reused by later joins; dispose releases
			// it.
			if (lodingPlayer == null)
			{
				lodingPlayer = new hotfix.EscapePlayerView(_model.escapeLodingView.escapePlayer, true);
				lodingPlayer.SetRobotPos(Vector3.zero);
			}
			lodingPlayer.ShowAniPrepare();
			setTimeOut(() => { lodingPlayer.PlayersShowAni(null); }, 500);
			// The label counts up over 3 s from 1 to robotNum + 1, with the player counted in;
			// with robotNum 99 it runs "1/100" to "100/100".
			int num = 1, endValue = mainConfig.robotNum + 1;
			DOTween.To(() => num, x =>
			{
				_model.escapeLodingView.lodingNum.setString(string.Format("{0}/{1}", x, endValue));
			}, endValue, 3f).onComplete = () =>
			{
				_model.escapeLodingView.effect.setActive(true);
				// Connectivity is checked again after the count; when offline, the screen hides
				// once the error popup closes.
				if(!hme.hsystem.checkOnline(true))
				{
					HGameUI.error.setHideOverCall(() =>
					{
						hide();
					});
					return;
				}
				// Only when the join request reports success does the board switch over; otherwise
				// the loading view stays up.
				if(hme.escape.SendEscapeJoinActivity(_functionId))
				{
					_joinView?.OnExit();
					InitWay();
					LodingFinish();
				}
			};
		}
		else
		{
			OpenMainView(false, true);
		}
	}
	void LodingFinish()
	{
		// After 500 ms the state moves to Play, the main board opens, any configured join reward
		// is shown, and the loading view is hidden last.
		setTimeOut(() => {
			state = EscapeState.Play;
			OpenMainView(false, true);
			if (mainConfig.joinReward > 0)
			{
				SList<ItemData> vo = RewardConfig.get(mainConfig.joinReward).getShowItems();
				HGameUI.awesomeItem.show(vo);
			}
			_model.escapeLodingView.setActive(false);
		}, 500);
	}
	#endregion

	#region 动画相关
	void initAni()
	{
		_nexRootStartPos = _model.endTipsRoot.transform.anchoredPosition;

		_mainLeftStartPos = _model.mainLeft.transform.anchoredPosition;
		_mainRightStartPos = _model.mainRight.transform.anchoredPosition;
		_mainTopStartPos = _model.mainTop.transform.anchoredPosition;
		_mainBottomStartPos = _model.mainBottom.transform.anchoredPosition;
	}

	private void PlayFinishAnim(hotfix.EscapeGotRewardData data)
	{
		// The effect stays on through the win tips and the reward window, and is switched off only
		// when that window closes and the join view returns.
		_model.fx_one.setActive(true);
		GMainC.audio.playSoundByID(366);
		setTimeOut(() =>
		{
			PlayEndTipsAni(true, () =>
			{
				HGameUI.escapeReward.show((int)EscapeWinRewardViewType.Normal, data, _functionId);
				HGameUI.escapeReward.setHideOverCall(() =>
				{
					_model.fx_one.setActive(false);
					OpenJoinView();
				});
			});
		}, 1000);
	}

	Sequence _openSequence;
	/// <summary>
	/// Plays a 3.1 s sequence: slide in from 1000 units left (0.3), pop to 1.2 (0.3), settle (0.2),
	/// a 1.5 s hold made by scaling to the same size, pop (0.3), shrink to zero (0.2), then slide
	/// 2000 units right (0.3).
	/// </summary>
	void PlayEndTipsAni(bool isWin, Action callback)
	{
		_model.Image_winEndTips.setActive(isWin);
		_model.Image_endTips.setActive(!isWin);
		UIImage endTipImg = isWin ? _model.Image_winEndTips : _model.Image_endTips;
		_model.failTipBg.setActive(!isWin);
		_model.winTipBg.setActive(isWin);
		// Kills any sequence still playing so two end-tip animations never drive the same
		// transforms.
		ClearOpenTweener();
		_openSequence = DOTween.Sequence();
		_model.maskRoot.setActive(true);
		_model.endTipsRoot.setActive(true);
		_model.endTipsRoot.transform.localPosition = new Vector2(_nexRootStartPos.x - 1000, _nexRootStartPos.y);
		endTipImg.transform.localScale = Vector3.zero;
		_openSequence.Append(_model.endTipsRoot.transform.DOLocalMove(_nexRootStartPos, 0.3f));
		_openSequence.Append(endTipImg.transform.DOScale(Vector3.one * 1.2f, 0.3f));
		_openSequence.Append(endTipImg.transform.DOScale(Vector3.one, 0.2f));
		_openSequence.Append(endTipImg.transform.DOScale(Vector3.one, 1.5f));
		_openSequence.Append(endTipImg.transform.DOScale(Vector3.one * 1.2f, 0.3f));
		_openSequence.Append(endTipImg.transform.DOScale(Vector3.zero, 0.2f));
		_openSequence.Append(_model.endTipsRoot.transform.DOLocalMoveX(_nexRootStartPos.x + 2000, 0.3f));
		_openSequence.OnComplete(() =>
		{
			callback?.Invoke();
		}).OnKill(() =>
		{
			_openSequence = null;
		});
	}
	void ClearOpenTweener()
	{
		if (_openSequence != null && _openSequence.IsPlaying())
		{
			_openSequence.Kill();
		}
	}
	#endregion

	#region 按钮事件
	private void OnButtonCloseClick()
	{
		// Closing is ignored while a reward claim is pending.
		if (!_clickRewardTimePassData.isOver())
			return;
		HGameC.playerUtil.ActivityRejectClick(_functionId);
		hide();
	}

	void OnClickHelp()
	{
		HGameUI.activityImageHelp.ShowTips(GTextEnum.Help_title, "", _activityId);
	}
	#endregion

	#region 基础方法
	/// <summary>
	/// Shows the pass index when one is set (not -1), otherwise the current index; a pass index of
	/// 3 with a maximum of 5 reads "3/5".
	/// </summary>
	void InitLevel()
	{
		int v = hme.escape.GetPassLevelIndex();
		int index = GetCurIndex();
		if (v != -1)
			index = v;
		int max = GetMaxIndex();
		_model.Text_lv.setString(string.Format("{0}/{1}", index, max));
	}

	void InitPlayerCount()
	{
		int count = hme.escape.GetPlayerCount(_functionId);
		int max = mainConfig.robotNum + 1;
		// The player is added to both sides: 49 others with robotNum 99 reads "50/100".
		_model.Text_players_num.setString(string.Format("{0}/{1}", count + 1, max));
	}

	/// <summary>
	/// Counts down to the escape open time by default, or to the activity end when isActivityTime
	/// is set; a time already past shows the end alert and starts no timer.
	/// </summary>
	void InitTime(RectTransform transform,bool isActivityTime=false)
	{
		GActivityConfig mConfig = GActivityConfig.getG(_activityId);
		if (mConfig == null)
			return;
		long curTime = DateControl.getTimeMillis();
		long endTime = (isActivityTime ? mConfig.endTimeT.getNextTime() : hme.escape.GetOpenTime(_functionId)) - curTime;
		if (endTime <=0)
		{
			HGameUI.alert2.showAlert1(string.Empty, GTextEnum.Activity_end, GTextEnum.Ok, hide,
				null, "", false);
			return;
		}
		initTime(transform, endTime, () =>
		{
			if (isActivityTime)
			{
				HGameUI.alert2.showAlert1(string.Empty, GTextEnum.Activity_end, GTextEnum.Ok, hide,
					null, "", false);
			}
			else
			{
				// When the escape timer expires, confirming the alert settles the level result
				// through ActivityTimeOut.
				HGameUI.alert2.showAlert1(string.Empty, GTextEnum.Activity_end, GTextEnum.Ok, ActivityTimeOut,
					null, "", false);
			}
		});
	}
	void ActivityTimeOut()
	{
		// The level result is settled first; the screen then hides if the activity can no longer
		// be joined, or returns to the join view.
		hme.escape.ActivityTimeOutLevelResult(_functionId);
		if (!hme.hactivity.checkCanJoinActivityForG(_activityId))
		{
			hide();
			return;
		}
		OpenJoinView();
	}
	#endregion

	#region LocaMethod
	public void LoadSpine(UISkeletonGraphic spine, string path, string animName, bool loop = false)
	{
		// The load is asynchronous: the spine stays as it was until the resource arrives, then is
		// activated and plays animName on track 0.
		LoadControl.loadOne(path, () => {
			spine.setActive(true);
			spine.skeleton.skeletonDataAsset = LoadControl.getResource(path) as SkeletonDataAsset;
			spine.skeleton.Initialize(true);
			spine.skeleton.AnimationState.SetAnimation(0, animName, loop).Complete += (entry) =>
			{
			};
		});
	}

	public void ShowRewardTip(int rewardId, GameObject obj, bool isShowX1 = true)
	{
		RewardConfig rConfig = RewardConfig.get(rewardId);
		HGameUI.itemTips.showTips(this, rConfig.items, obj, isShowX1);
	}
	#endregion

	#region 封装
	public int GetCurIndex()
	{
		return hme.escape.GetCurIndex(_functionId);
	}
	public int GetMaxIndex()
	{
		return hme.escape.GetMaxIndex(_functionId);
	}
	public bool EscapeOpen()
	{
		if (hme.escape.EscapeOpen(_functionId))
		{
			return true;
		}
		return false;
	}
	public bool EscapeOpenAndFail()
	{
		if (hme.escape.EscapeOpenAndFail(_functionId))
		{
			return true;
		}
		return false;
	}
	public int[] EscapeWinData()
	{
		return hme.escape.EscapeWinData(_functionId);
	}
	public int GetEscapeWinCount()
	{
		return hme.escape.GetEscapeWinCount(_functionId);
	}
	public int GetIndexRate(int index)
	{
		return hme.escape.GetIndexRate(_functionId, index);
	}
	public int GetIndexRewardId(int index, int stage = -1)
	{
		return hme.escape.GetIndexRewardId(_functionId, index, stage);
	}
	public string GetIndexSpine(int index)
	{
		return hme.escape.GetIndexSpine(_functionId, index);
	}
	public int GetPlayerCount()
	{
		return hme.escape.GetPlayerCount(_functionId);
	}
	public void OnEscapeGotReward(object data)
	{
		hotfix.EscapeGotRewardData reward = (hotfix.EscapeGotRewardData)data;
		PlayFinishAnim(reward);
	}

	public override bool escHide()
	{
		// During loading, Escape is swallowed without hiding; true is returned in every state.
		if (state != EscapeState.Loding)
			base.escHide();
		return true;
	}
	#endregion

	#region 外链跳转1029
	void OnEvtRefreshOperationActivity(object obj)
	{
		activityGiftShowTool.RefreshGift();
	}

	void OnEvtDaily()
	{
		activityGiftShowTool.RefreshGift();
	}

	void OnActivityPackOpen()
	{
		activityGiftShowTool.RefreshGift();
	}
	#endregion

	#region 路径相关
	private IntObjectMap<RectTransform> wayTrans;
	/// <summary>
	/// Maps each stage config id to the gameRoot child named "way_&lt;id&gt;", skipping ids with no
	/// such child; calling it again empties the map first.
	/// </summary>
	void InitWayObj()
	{
		if (wayTrans == null)
			wayTrans = new IntObjectMap<RectTransform>();
		else
			wayTrans.clear();
		GEscapeStageConfig.getGDic().forEachValue(config =>
		{
			int id = config.id;
			Transform obj = _model.gameRoot.transform.Find("way_" + id);
			if (obj != null)
			{
				RectTransform path = obj.GetComponent<RectTransform>();
				wayTrans.put(id, path);
			}
		});
	}
	void InitWay()
	{
		// The maximum index serves both as the stage config key and as the key of the path to
		// show.
		int wayIndex = hme.escape.GetMaxIndex(_functionId);
		_stageConfig = GEscapeStageConfig.getG(_functionId, wayIndex);

		if (wayTrans != null)
		{
			wayTrans.forEach((index, tran) =>
			{
				if (wayIndex == index)
				{
					RectTransform path = wayTrans.get(wayIndex);
					if (_wayTool != null)
					{
						// Only the matching path gets a fresh EscapeWay, after any previous one is
						// disposed; every other path is hidden.
						_wayTool.Dispose();
						_wayTool = null;
					}
					_wayTool = new hotfix.EscapeWay(path);
					tran.gameObject.SetActive(true);
				}
				else
				{
					tran.gameObject.SetActive(false);
				}
			});
		}
	}

	/// <summary>
	/// 获取当前层数配置
	/// </summary>
	/// <returns></returns>
	public GEscapeStageConfig GetCurEscapeStageConfig()
	{
		return hme.escape.GetCurEscapeStageConfig(_functionId);
	}
	public DIntData GetFinalReward(int groupId)
	{
		return hme.escape.GetFinalReward(_functionId, groupId);
	}

	public void SetTimeOut(Action cb, int dt)
	{
		setTimeOut(cb, dt);
	}
	#endregion
	protected override void onExit()
	{
		base.onExit();
		// onEnter registers a new interval each time, so this one must be cleared here.
		ClearInterval();
	}

	/// <summary>
	/// Loding blocks the Escape key in escHide.
	/// </summary>
	public enum EscapeState
	{
		Play,
		Fail,
		Finish,
		Join,
		Loding
	}

	public override bool ShowOwnColumn()
	{
		// Mirrors the column choices made by OpenMainView, OpenJoinView and ShowLoding, so the
		// shared column matches the current state.
		switch (state)
		{
			case EscapeState.Play:
			case EscapeState.Fail:
			case EscapeState.Finish:
				HGameUI.commonColumn.ChangeToDataById((int)ModuleType.pubg);
				break;
			case EscapeState.Join:
				HGameUI.commonColumn.ChangeToDataById((int)ModuleType.activity);
				break;
			case EscapeState.Loding:
				HGameUI.commonColumn.ChangeToDataById((int)ModuleType.none);
			break;
		}
		return true;
	}
}
