/*
 * Screen for the continuous-challenge task inside the LastWin activity: a win-count task card with
 * its progress bar, a list of all task levels, a next-level hint, a row of score gifts placed
 * along a slider, and a join button. init wires buttons and server events, caches bar sizes and
 * button scales, and creates the ad-ticket and progress helpers, so it must run before onEnter.
 * onEnter loads the per-activity data and config, hides the screen if either is missing, and then
 * builds every section through refreshView. The task-refresh event rebuilds the sections behind a
 * scale animation, and the score-refresh event rebuilds them directly. The gift lists made by
 * initPoints are later read by the join flow.
 */
using DG.Tweening;
using Framework.Tools;
using PeltaLor.utils;
using ShineEngine;
using System;
using System.Collections.Generic;
using Tripeaks.Framework.Utility;
using UnityEngine;
using UnityEngine.UI;
using UnityProject.Hotfix;
using hotfix;

public class HContinuousChallengeUI:HGameUIBase
{
	private UIModel_continuousChallengeUI _model;
	private LastWinFunOneData _oneData;
	private GActivityLastWinConfig _activityLastWinConfig;
	private Vector2 _processAllSize;
	/// <summary>
	/// Full size of the current-task bar as laid out in the prefab; initCur treats its width as
	/// 100% and scales it by wins over the wins needed.
	/// </summary>
	private Vector2 _curProcessAllSize;
	private ActivityAdTicketManager _adTicketManager;
	private const float FlyDuration = 0.5f;
	/// <summary>
	/// Stagger between fly icons in seconds; flyScore starts icon i after i*0.05*1000+1 ms, so
	/// after 1, 51, 101 … 451 ms for the ten icons.
	/// </summary>
	private const float FlyInterval = 0.05f;
	private ProgressCommonComponent _progressCommon;
	/// <summary>
	/// Level shown on the current card, set by initCur; it is clamped to the last config entry once
	/// taskIndex has run past the end.
	/// </summary>
	private int showIndex;
	private int _reason => efq;
	public HPlayer hme=HGameC.player;
	/// <summary>
	/// Scales read in init so that RefreshJoinActivity can restore them after PlayJoinActivityAnim
	/// has shrunk the buttons to zero.
	/// </summary>
	private Vector3 _ButtonJoinActivityScale;
	private Vector3 _ButtonCollectScale;
	
	public HContinuousChallengeUI()
	{
	}

	protected override ShineEngine.UIModel createModel()
	{
		return this._model=new UIModel_continuousChallengeUI();
	}

	protected override void registLogics()
	{
		base.registLogics();
	}

	private List<GameObject> _giftGo;
	private List<string> _giftIcon;
	private List<int> _rewardIds;
	protected override void init()
	{
		base.init();

		// Closing logs a reject click for LastWin with _reason before hiding.
		_model.Button_close.click = () =>
		{
			PeltaLorLog.Instance.GpLogActivityRejectClick((int)ActivityEnum.LastWin, _reason);
			this.hide();
		};
		_model.Button_info.click = this.onInfoClick;
		_model.commonResourceColumnItem.Button.click = this.onShopClick;
		_model.level_cur_Image_item.click = this.onRewardClick;
		_model.level_cur_Button_collect.click = this.onReceiveClick;
		_model.Button_joinActivity.click = this.OnClickJoinActivity;
		
		this.registPlayerEventListener(PlayerEventConfig.UI_CLOSE, this.whenUIClose);
		//最后一场 服务器返回
		this.registPlayerEventListener(PlayerEventConfig.LAST_WIN_TASK_REFRESH, this.LastWinTaskRefreshView);
		//最后一场 服务器返回 积分阶段
		this.registPlayerEventListener(PlayerEventConfig.LAST_WIN_SCORE_REFRESH, ScoreRewardRefresh);
    
		_model.finishedScroll.setDataAction(this.scrollDataAction);
		_model.level_last_finalReward.setDataAction(this.finalRewardAction);
		
		// Read once, before any code resizes the bars, so they keep the full widths.
		_processAllSize = _model.process_Img.transform.sizeDelta;
		_curProcessAllSize = _model.level_cur_Image_process.transform.sizeDelta;
		
		// Created once per screen instance; its OnEnter and OnExit are tied to this screen's enter
		// and exit.
		_adTicketManager = new ActivityAdTicketManager(32, _model.Button_adTicket);
		_adTicketManager.Init();
    
		_progressCommon = new ProgressCommonComponent(_model.sliderPro.slider);

		// Sized to the real screen so the mask covers everything during the reward reveal in
		// addProgress.
		_model.mask.transform.sizeDelta = new Vector2(ImageMatch.realWidth, ImageMatch.realHeight);
		
		_ButtonJoinActivityScale = _model.Button_joinActivity.transform.localScale;
		_ButtonCollectScale = _model.level_cur_Button_collect.transform.localScale;
	}

	private void onShopClick()
	{
		HGameUI.shop.Open();
	}

	protected override void dispose()
	{
		base.dispose();
    
		_progressCommon = null;
	}

	protected override void onEnter()
	{
		base.onEnter();
		
		InitPosition();
		
		// Task data for ContinuousChallenge is taken from the LastWin part data, while the timer
		// below uses the LastWin activity's end time.
		_oneData = hme.lastWin.getHPartData().funcDataMap.get((int)ActivityEnum.ContinuousChallenge);
		_activityLastWinConfig = GActivityLastWinConfig.getG((int)ActivityEnum.ContinuousChallenge);

		//容错
		if (_oneData == null || _activityLastWinConfig == null)
		{
			// Every later step reads both objects, so the screen closes before anything is built.
			hide();
			return;
		}
		
		PeltaLor.Analysis.EventTracker.Instance().Add("functionid",((int)ActivityEnum.ContinuousChallenge)).Add("secondary_ID",-1).Add("activity_scope","2").LogEvent("enter_function");
		
		RefreshJoinActivity();
	
		// Remaining milliseconds until the LastWin activity's next end time.
		long time = GActivityConfig.getG((int)ActivityEnum.LastWin).endTimeT.getNextTime() - DateControl.getTimeMillis();
		initTime(_model.node_time.transform, time, null, null);
		
		//积分框
		_progressCommon.Init(_activityLastWinConfig.needScore, _model.effPro.gameObject);
		
		// false means the score bar is set directly, with no flying icons.
		refreshView(false);
		_adTicketManager.OnEnter();

		// A true second show argument opens the help once per player save; the flag is written
		// before the help is shown.
		if (_showArgs.Length > 1 && (bool) _showArgs[1])
		{
			if (!HGameC.playerSave.getBool($"activity_not_first_open_{(int) ActivityEnum.LastWin}"))
			{
				HGameC.playerSave.setBool($"activity_not_first_open_{(int) ActivityEnum.LastWin}", true);
				onInfoClick();
			}
		}

		// After 300 ms the level list and the current card slide up from the y = -1000 set by
		// InitPosition, then bounce with a punch.
		setTimeOut(() =>
		{
			_model.finishedScroll.transform.DOLocalMoveY(420, .3f).OnComplete(() =>
			{
				_model.finishedScroll.transform.DOPunchPosition(new Vector3(0, 20, 0), .3f);
			});
			
			_model.level_cur.transform.DOLocalMoveY(327.63f, .3f).OnComplete(() =>
			{
				_model.level_cur.transform.DOPunchPosition(new Vector3(0, 20, 0), .3f);
			});
		}, 300);
	}

	private void InitPosition()
	{
		// Both panels are parked below the screen on each enter so that the slide-in in onEnter
		// replays.
		_model.finishedScroll.transform.localPosition = new Vector2(-500.8f, -1000);
		
		_model.level_cur.transform.localPosition = new Vector2(132.31f, -1000);
	}

	/** 窗口关闭的处理 */
	private void whenUIClose(object InId)
	{
		int closeUiId = (int) InId;
	}

	private void ScoreRewardRefresh()
	{
		refreshView();
	}

	private void refreshView(bool isAni=false)
	{
		// initPoints comes last; it rebuilds the gift objects and the lists that the join flow
		// reads.
		initCur();
		initPre();
		initNext();
		initPoints(isAni);
	}

	private void initCur()
	{
		long cur = hme.hrole.getCurrency(ItemId.coin);
		this._model.commonResourceColumnItem.Text_num.setString(NumberUtil.SimplifyNumberLength(cur));

		// Past the last task: if the reward was already taken, the final-reward panel replaces the
		// card; otherwise the card stays on the last level. For example, with 3 levels, taskIndex
		// 3 and a reward still to claim, showIndex becomes 2.
		if (_oneData.taskIndex >= _activityLastWinConfig.needLastWinTimes.Length)
		{
			//是最后一个了
			if (!_oneData.canReceiveTaskReward)
			{
				//已经领完奖励
				this._model.level_cur.setActive(false);
				this._model.level_last.setActive(true);
				
				this._model.level_last_Text_title1.setString(GTextEnum.Last_win_reward);
			
				// The final panel lists the items of the last task reward id.
				SList<ItemData> list = RewardConfig.get(_activityLastWinConfig.taskRewardID[_activityLastWinConfig.taskRewardID.Length-1]).getShowItems();
				this._model.level_last_finalReward.setDataList(list);
				
				return;
			}

			this._model.level_cur.setActive(true);
			this._model.level_last.setActive(false);
			
			showIndex = _activityLastWinConfig.needLastWinTimes.Length - 1;
		}
		else
		{
			this._model.level_cur.setActive(true);
			this._model.level_last.setActive(false);
			
			showIndex = _oneData.taskIndex;
		}

		//当前
		this._model.Text_word.setString(GTextEnum.Last_win_title);
		this._model.level_cur_Text_word.setString(BaseC.logic.replaceText((int) LanguageWordType.物品描述, GTextEnum.Last_win_word,
			_activityLastWinConfig.needLastWinTimes[showIndex].ToString()));
		
		this._model.level_cur_Text_title.setString(string.Format(GTextEnum.Last_win_level,showIndex+1));
		
		ImageLoader img = _model.level_cur_Image_item.transform.GetComponent<ImageLoader>();
		img.setOverFunc(() =>
		{
			img.image.SetNativeSize();
		});
		img.load(this._activityLastWinConfig.rewardIcon[showIndex]);

		if (_oneData.canReceiveTaskReward)
		{
			this._model.level_cur_Button_collect.setTextString(GTextEnum.Receive);
		}
		else
		{
			this._model.level_cur_Button_collect.setTextString(GTextEnum.Go);
		}
		
		_model.level_cur_Button_collect.setActive(true);

		int deltaProcess = hme.lastWin.getAddProcess();
		// The bar starts at the width before the latest gain and grows to the current width. For
		// example, with a width of 400, 5 wins needed, lastWinTimes 3 and a gain of 1, it grows
		// from 160 to 240 after a 1000 ms wait.
		float curSliderWidth = (_oneData.lastWinTimes - deltaProcess) * this._curProcessAllSize.x / _activityLastWinConfig.needLastWinTimes[showIndex];
		float endSliderWidth = _oneData.lastWinTimes * this._curProcessAllSize.x / _activityLastWinConfig.needLastWinTimes[showIndex];
		_model.level_cur_Image_process.transform.sizeDelta = new Vector2(curSliderWidth, _curProcessAllSize.y);

		setTimeOut(() =>
		{
			addProgress(deltaProcess,curSliderWidth,  endSliderWidth);
		}, 1000);
	}

	/// <summary>
	/// Tweens the bar width over 1 s. If the task reward can be claimed, it then plays a reveal: it
	/// resets the scale, shows the closed icon and the mask, scales up 3x over 1 s, swaps to the
	/// open icon, and after 500 ms hides the mask and claims the reward through onReceiveClick.
	/// </summary>
	private void addProgress(int deltaProcess,float curSliderWidth,  float endSliderWidth)
	{
		DOTween.To(() => curSliderWidth, x =>
		{
			curSliderWidth = x;
			_model.level_cur_Image_process.transform.sizeDelta = new Vector2(curSliderWidth, _curProcessAllSize.y);
		}, endSliderWidth, 1f).OnComplete(() =>
		{
			if (_oneData.canReceiveTaskReward)
			{
				this._model.image_root.transform.localScale = Vector3.one;

				string fontIcon = this._activityLastWinConfig.rewardIcon[showIndex];
				this._model.image_reward_show.load(fontIcon);

				_model.mask.setActive(true);
				_model.image_root.transform.DOScale(new Vector3(3,3,3), 1f).OnComplete(() =>
				{
					string frontIcon = this._activityLastWinConfig.rewardIconOpen[showIndex];
					this._model.image_reward_show.load(frontIcon);
						
					setTimeOut(() =>
					{
						_model.mask.setActive(false);
						this.onReceiveClick();
					}, 500);
				});
			}
		});
	}

	private void initPre()
	{
		// The scroll gets the indices 0 to n-1, one per level; scrollDataAction draws each one
		// against taskIndex.
		SList<int> list2 = new SList<int>(_activityLastWinConfig.needLastWinTimes.Length);
		for (int i = 0; i < _activityLastWinConfig.needLastWinTimes.Length; i++)
		{
			list2.add(i);
		}
		this._model.finishedScroll.setDataList(list2);
	}

	private void initNext()
	{
		//是最后一个了
		if (_oneData.taskIndex >= _activityLastWinConfig.needLastWinTimes.Length-1)
		{
			if (_oneData.taskIndex == _activityLastWinConfig.needLastWinTimes.Length-1
			    && _oneData.lastWinTimes < _activityLastWinConfig.needLastWinTimes[_oneData.taskIndex])
			{
				this._model.level_next_not_last.setActive(true);
				this._model.level_next_Text_word.setActive(false);
				
				this._model.level_next_Text_level1.setString(string.Format(GTextEnum.Last_win_level,_oneData.taskIndex));
				this._model.level_next_Text_level2.setString(string.Format(GTextEnum.Last_win_level,_oneData.taskIndex+1));
			}
			else
			{
				this._model.level_next_not_last.setActive(false);
				this._model.level_next_Text_word.setActive(true);

				this._model.level_next_Text_word.setString(GTextEnum.Last_win_congratulations);
			}
		}
		else
		{
			this._model.level_next_not_last.setActive(true);
			this._model.level_next_Text_word.setActive(false);
			
			this._model.level_next_Text_level1.setString(string.Format(GTextEnum.Last_win_level,_oneData.taskIndex));
			this._model.level_next_Text_level2.setString(string.Format(GTextEnum.Last_win_level,_oneData.taskIndex+1));
		}
	}

	private void initPoints(bool isAni=false)
	{
		// Old gifts are removed and the lists recreated, so the lists always match the latest
		// build.
		_model.gift.transform.ClearChild();

		bool canJoin = hme.hfunc.hasJoinFuncByAcId((int)ActivityEnum.LastWin);
		_giftGo = new List<GameObject>();
		_giftIcon = new List<string>();
		_rewardIds = new List<int>();
		for (int i = 0; i < _activityLastWinConfig.needScore.Length; i++)
		{
			int giftIndex = i;
			GameObject oneGift = GameObject.Instantiate(_model.gift_temp.gameObject);
			oneGift.SetActive(true);
			oneGift.transform.SetParent(_model.gift.transform);
			oneGift.transform.localScale = Vector3.one;

			ImageLoader imageLoader = oneGift.transform.Find("gift").GetComponent<ImageLoader>();
			imageLoader.setOverFunc(() =>
			{
				imageLoader.image.SetNativeSize();
			});
			
			// Claimed gifts use the open icon. Icon arrays shorter than needScore fall back to
			// entry 0.
			if (_oneData.scoreReceiveIndexSet.contains(giftIndex))
			{
				if (GGlobal.lastWinGiftIconOpen.Length>i)
				{
					imageLoader.load(GGlobal.lastWinGiftIconOpen[i]);
				}
				else
				{
					imageLoader.load(GGlobal.lastWinGiftIconOpen[0]);
				}
			}
			else
			{
				if (GGlobal.lastWinGiftIcon.Length>i)
				{
					imageLoader.load(GGlobal.lastWinGiftIcon[i]);
				}
				else
				{
					imageLoader.load(GGlobal.lastWinGiftIcon[0]);
				}
			}

			int rewardId = _activityLastWinConfig.scoreRewardID[giftIndex];
			_rewardIds.Add(rewardId);
			_giftGo.Add(imageLoader.gameObject);
			_giftIcon.Add(GGlobal.lastWinGiftIcon[GGlobal.lastWinGiftIcon.Length>i?i:0]);

			// Gifts stay hidden until the player joins; ShowIntegralGift shows them after the join
			// display.
			if (!canJoin)
			{
				imageLoader.gameObject.SetActive(false);
			}

			float posX = _progressCommon.CalculateProgressWidth(_activityLastWinConfig.needScore[i]);
			oneGift.transform.localPosition = new Vector3(posX, 0);

			//图片呼吸效果  当前位置
			if (!_oneData.scoreReceiveIndexSet.contains(giftIndex) && _oneData.score >= _activityLastWinConfig.needScore[giftIndex])
			{
				oneGift.transform.Find("gift").GetComponent<DoTweenScale>().enabled = true;
				oneGift.transform.Find("eff").gameObject.SetActive(true);
			}
			else
			{
				oneGift.transform.Find("gift").GetComponent<DoTweenScale>().enabled = false;
				oneGift.transform.Find("eff").gameObject.SetActive(false);
			}
			
			// A tap on a claimed gift does nothing; a reached gift asks the server for that score
			// reward; an unreached gift shows its reward items as tips.
			oneGift.GetComponent<PointerBehaviour>().onClick = () =>
			{
				if (_oneData.scoreReceiveIndexSet.contains(giftIndex))
				{
					//已经领过了
					return;
				}

				if (_oneData.score>=_activityLastWinConfig.needScore[giftIndex])
				{
					//领取奖励
					hme.lastWin.GetScoreReward((int)ActivityEnum.ContinuousChallenge,giftIndex);
				}
				else
				{
					HGameUI.itemTips.showTips(this,RewardConfig.get(rewardId).getShowItems(), oneGift, true);
				}
			};
			oneGift.GetComponent<PointerBehaviour>().onUp = () =>
			{
				VibrationControl.play(VibrationType.COIN_ADD);
			};
		}
		
		
		addPointsProgress(isAni);
	}

	private void addPointsProgress(bool isAni=false)
	{
		int pointsAddProcess = hme.lastWin.getPointsAddProcess();
		// Animates only with isAni and a positive gain: the icons fly at once and the bar animates
		// 500 ms later. Otherwise the bar is set straight to the score.
		if (isAni && pointsAddProcess > 0)
		{
			setTimeOut(() =>
			{
				_progressCommon.SetProgressAni(_oneData.score, .95f);
			}, 500);

			flyScore();
		}
		else
		{
			_progressCommon.SetProgress(_oneData.score);
		}
	}

	private void onRewardClick()
	{
		// Shows tips only while taskIndex is still inside taskRewardID; past the end a tap does
		// nothing.
		if (this._activityLastWinConfig.taskRewardID.Length > this._oneData.taskIndex)
		{
			int rewardId=_activityLastWinConfig.taskRewardID[_oneData.taskIndex];
			HGameUI.itemTips.showTips(this,RewardConfig.get(rewardId).getShowItems(), _model.level_cur_Image_item.gameObject, true);
		}
	}

	/// <summary>
	/// 1000 ms gate; each accepted tap restarts it, so repeated taps or the reveal's automatic call
	/// within a second are dropped.
	/// </summary>
	public TimePassData passData = TimePassData.createForOver(1000);
	
	private void onReceiveClick()
	{
		if(!passData.isOver())
			return;
		
		passData.reStart();
		// A claimable task requests its reward; otherwise the tap opens the screen given by the
		// type args and logs a jump event.
		if (_oneData.canReceiveTaskReward)
		{
			this.hme.lastWin.GetTaskReward((int)ActivityEnum.ContinuousChallenge);
		}
		else
		{
			HGameC.ui.showUIByTypeArgs(new int[]{1, 51});
			
			PeltaLor.Analysis.EventTracker.Instance().LogEvent("streakchallenge_taskjump");
		}
	}

	private void scrollDataAction(int index, int dataIndex)
	{
		UIElement_itemNumber element = this._model.finishedScroll.getGrid(index);
		element.Text_level.setString(string.Format(GTextEnum.Last_win_level, dataIndex + 1));
		// Levels before taskIndex get a check mark, and the current level gets the highlight and
		// the lighter text color.
		element.check.setActive(dataIndex < _oneData.taskIndex);

		if (dataIndex == _oneData.taskIndex)
		{
			element.bg.setActive(true);
			element.Text_level.text.color = new Color(.52f,.4f,.24f);
		}
		else
		{
			element.bg.setActive(false);
			element.Text_level.text.color = new Color(.23f,.07f,.04f);
		}
	}

	private void finalRewardAction(int index, int dataIndex)
    {
		UIElement_continuous element = this._model.level_last_finalReward.getGrid(index);
		// Each grid shows the icon from the item config for the item's id and its count prefixed
		// with x.
		ItemData configData = (ItemData) this._model.level_last_finalReward.getGridData(index);
		GViewUtils.SetImageItem(element.item.imageLoader, 110, true);
		element.item.load(GItemConfig.getG(configData.id).icon);
		element.Text_num.setString("x" + configData.num);
    }

	private void onInfoClick()
	{
		HGameUI.activityImageHelp.ShowTips(GTextEnum.Last_win_help_title, GTextEnum.Last_win_help_word, (int)ActivityEnum.LastWin, true);
	}

	/// <summary>
	/// Creates ten icons at the current card's item position under the gift row. Each moves to the
	/// score's x on the slider at y = -70 over 0.5 s with an InQuart ease, then vibrates and is
	/// destroyed.
	/// </summary>
	public void flyScore()
	{
		float posX = _progressCommon.CalculateProgressWidth(_oneData.score);
		Vector3 tempEndPos = new Vector3(posX, -70);
		for (int i = 0; i < 10; i++)
		{
			GameObject obj = new GameObject("score_fly");
			obj.transform.SetParent(_model.gift.transform);
			obj.AddComponent<ImageLoader>().load(GGlobal.lastWinIcon);

			Transform trans = obj.transform;
			trans.position = _model.level_cur_Image_item.transform.position;
			trans.localScale = Vector3.one * 0.6f;
			setTimeOut(() =>
			{
				trans.DOLocalMove(tempEndPos,0.5f).SetEase(Ease.InQuart).OnComplete( () =>
				{
					////数值震动
					VibrationControl.play(VibrationType.Fly);
					GameObject.Destroy(obj);
				});
			}, (int)(i*FlyInterval*1000)+1);
		}
	}

	private void LastWinTaskRefreshView()
	{
		// The card shrinks to zero, is rebuilt while hidden and grows back; only after that are
		// the list, the next hint and the gifts rebuilt.
		_model.level_cur.transform.DOScale(new Vector3(0, 0, 0), .5f).OnComplete(() =>
		{
			initCur();
			_model.level_cur.transform.DOScale(new Vector3(1, 1, 1), .5f).OnComplete(() =>
			{
				initPre();
				initNext();
				initPoints();
			});
		});
	}

	protected override void onExit()
	{
		base.onExit();
		
		// Clears timers, stops the helpers and empties the gift lists.
		clearTime();
		_adTicketManager.OnExit();
		
		_progressCommon.OnExit();
		
		ClearJoinActive();
	}
	
	void OnClickJoinActivity()
	{
		// 联网判断
		if (!hme.hsystem.checkOnline(true))
		{
			return;
		}

		// After joining, the activity red point is refreshed.
		hme.hfunc.joinFunc((int)ActivityEnum.LastWin);
		
		HGameC.redPoint.refreshOne((int) RedPointType.Activity);

		List<Vector3> giftPos = new List<Vector3>();
		// Positions come from the gifts of the latest initPoints build.
		for (int i = 0; i < _giftGo.Count; i++)
		{
			giftPos.Add(_giftGo[i].transform.position);
		}

		// More than three rewards use the icon-based display; otherwise the item-based display is
		// used. Both get the gift-reveal and button-swap callbacks.
		if (_rewardIds.Count>3)
		{
			HGameUI.joinActivityDisplay.show(giftPos, _giftIcon, new Action(ShowIntegralGift), new Action(PlayJoinActivityAnim));
		}
		else
		{
			HGameUI.joinActivityDisplayItem.show(giftPos, _rewardIds, new Action(ShowIntegralGift), new Action(PlayJoinActivityAnim));
		}
	}
	
	/// <summary>
	/// 刷新参加活动
	/// </summary>
	void RefreshJoinActivity()
	{
		bool showJoin = !hme.hfunc.hasJoinFuncByAcId((int) ActivityEnum.LastWin);
		if (showJoin)
		{
			_model.Text_joinActivity.setString(GTextEnum.Join_activity);
		}

		_model.Button_joinActivity.setActive(showJoin);
		
		// Restores both button scales in case an earlier join animation left them changed.
		_model.Button_joinActivity.transform.localScale = _ButtonJoinActivityScale;
		_model.level_cur_Button_collect.transform.localScale = _ButtonCollectScale;
	}
	
	void ShowIntegralGift()
	{
		for (int i = 0; i < _giftGo.Count; i++)
		{
			_giftGo[i].gameObject.SetActive(true);
		}
	}

	void PlayJoinActivityAnim()
	{
		// Drops the gift lists, blocks touch, then shrinks the join button over 0.3 s, hides it,
		// and grows the collect button from zero to its saved scale, turning touch back on when
		// that finishes.
		_giftGo = null;
		_giftIcon = null;

		GUIControl.setTouchEnabled(false, 30000);
		
		_model.level_cur_Button_collect.transform.localScale = Vector3.zero;
		_model.level_cur_Button_collect.setActive(true);
		
		_model.Button_joinActivity.transform.DOScale(0, 0.3f).onComplete += () =>
		{
			_model.Button_joinActivity.setActive(false);
			_model.level_cur_Button_collect.transform.DOScale(_ButtonCollectScale, 0.3f).onComplete += () =>
			{
				GUIControl.setTouchEnabled(true, 30000);
			};
		};
		
	}
	
	void ClearJoinActive()
	{
		_giftIcon?.Clear();
		_giftIcon?.Clear();
		_rewardIds?.Clear();
	}
}
