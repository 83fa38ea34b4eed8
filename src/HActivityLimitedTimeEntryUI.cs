/*
 * Drives the limited-time level pass screen in two modes, chosen by the function id passed on
 * open. In the daily activity mode, the reward group comes from the current day's entry in
 * activity_limit_level_pass_group. In the fun event mode, the group comes from the event's
 * function argument. InitData fills the shared configs, dayData and Today fields, and the scroll
 * list, countdown, reward claiming and public queries all read them, so each query that calls
 * InitData replaces what the screen shows. Rewards are claimed one at a time: when each
 * GETTED_REWARD popup hides, the next claim starts until none remain, and Close waits for that
 * popup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using PeltaLor.Analysis;
using PeltaLor.utils;
using Newtonsoft.Json;
using ShineEngine;
using Spine;
using Spine.Unity;
using src.game.model.env;
using src.game.view.tool;
using Tripeaks.Utils;
using UnityEngine;
using UnityEngine.UI;
using AnimationState = Spine.AnimationState;

/**限时活动界面（限时关卡）*/

public class HActivityLimitedTimeEntryUI : HGameUIBase
{

	/**玩家对象*/
	public HPlayer hme = HGameC.player;
	private UIModel_activityLimitedTimeEntryUI _model;
	/// <summary>
	/// Reward stages of the current group, filtered by config index and sorted by ascending id;
	/// rebuilt by each InitData call, and in the daily mode the last entry is the grand prize.
	/// </summary>
	SList<GLimitTimePassLevelConfig> configs = new SList<GLimitTimePassLevelConfig>();
	private LimitPassLvItemData _partData;
	/// <summary>
	/// Progress for the day: passNum levels cleared, and receiveIDs holding the ids of stages
	/// already claimed.
	/// </summary>
	private LimitPassLvDayData dayData;
	int functionID;
	/// <summary>
	/// Day index into activity_limit_level_pass_group, capped to its last entry in the daily mode
	/// and set to 0 in the fun event mode.
	/// </summary>
	int Today;
	/// <summary>
	/// True from a claim request until the reward popup hides; while it is set, Close hands hiding
	/// to that popup's hide-over callback.
	/// </summary>
	private bool _isGettingReward;
	bool isAutoOpen;
	private bool isFromLevel;

	/// <summary>
	/// Milliseconds left until the activity end time, reduced by 1000 every second.
	/// </summary>
	private long m_currentTime;
	/// <summary>
	/// -1 means no running interval; ClearTime cancels only positive ids.
	/// </summary>
	private int m_timeIndex; //定时器 用于更新时间显示index
	/// <summary>
	/// Milliseconds until the next daily reset, never later than the end time.
	/// </summary>
	private long m_currentResetTime;

	/// <summary>
	/// Base gift icon size; the daily grand prize is drawn at five times this, 825 by 825.
	/// </summary>
	private Vector2 giftImageSize = new Vector2(165,165);

	/// <summary>
	/// Captured in init so RefreshJoinActivity can restore these scales after PlayJoinActivityAnim
	/// tweens them through zero.
	/// </summary>
	private Vector3 _ButtonJoinActivityScale;
	private Vector3 _ButtonStartScale;
	
	/// <summary>
	/// Filled only when the grand prize grid is bound in the daily mode, with one identical entry
	/// per day of the pass group; OnClickJoinActivity reads them to pick its display.
	/// </summary>
	List<Vector3> _giftPos;
	List<string> _giftIcon;
	List<int> _rewardIds;

	protected override UIModel createModel()
	{

		return _model = new UIModel_activityLimitedTimeEntryUI();
	}
	protected override void registLogics() { base.registLogics(); }

	protected override void init()
	{
		
		base.init();

		_model.CloseBtn.click = OnCloseClick;
		_model.StartBtn.click = OnStartClick;
		_model.HelpBtn.click = OnHelpClick;
		_model.DetailBtn.click = OnBuildingClick;
		_model.Button_joinActivity.click = OnClickJoinActivity;

		// 滑动列表回调
		_model.sScroll.setDataAction(OnDataAction);
		// Locked because OnDataAction sizes every stage so all of them fit side by side in the
		// viewport width.
		_model.sScroll.scrollView.lockScroll = true;
		 
		_ButtonJoinActivityScale = _model.Button_joinActivity.transform.localScale;
		_ButtonStartScale = _model.StartBtn.transform.localScale;

		// An activity update closes the screen, a welfare update rebinds the list, and a granted
		// reward starts the next claim.
		registPlayerEventListener(HGameEvent.ACTIVITY_UPDATE, OnRefreshData);
		registPlayerEventListener(HGameEvent.WELFARE_CENTER_UPDATE, OnRefreshReward);
		registPlayerEventListener(HGameEvent.GETTED_REWARD,OnReceiveReward);

	}

	protected override void dispose()
	{
		base.dispose();
	 
	}

	protected override void onEnter()
	{
		
		base.onEnter();
		// Stops before the show arguments are read when the player is offline; OffLineTip has
		// already hidden the screen.
		if (OffLineTip())
			return;
		// Argument 0 is the function id that selects the mode; optional argument 1 marks an
		// automatic open, which only OpenLog uses before it is reset below.
		functionID = (int)_showArgs[0];
		if (_showArgs.Length >= 2)
		{
			isAutoOpen = (bool)_showArgs[1];
		}
		else
		{
			isAutoOpen = false;
		}

		RefreshJoinActivity();
		// InitData must run before InitTime, InitBuilding and the list binding, because they read
		// Today and configs.
		InitData(functionID);
		InitTime(functionID);
		InitText();
		InitBuilding(functionID);
		OnRefreshReward();
		OpenLog(isAutoOpen);
		isAutoOpen = false;
		_isGettingReward = false;
		
		_model.sScroll.gridForEach(grid =>
		{
			// Gift taps show reward tips only for the grand prize stage, or for any stage in the
			// fun event mode.
			grid.gift_Btn.gridClick = index =>
			{
				int tempIndex = _model.sScroll.getGridDataIndex(index);
				if (tempIndex == configs.length() - 1 || functionID == HFunctionEnum.FUN_EVENT_LIMIT_TIME_PASS_LEVEL)
				{
					ShowReceive(tempIndex, _model.sScroll.getGrid(index).gift_Btn);
				}
			};
		});

		var showBtn = false;
		// The details button appears only when the first stage's building item has a building
		// guide config; this step needs configs to be non-empty.
		var itemConfig = GBuildingItemConfig.getG(ItemConfig.get(configs[0].buildingID).useActions[0][1]);
		if (itemConfig != null)
		{
			var guideConfig = GFunctionBuildingGuideConfig.getG(itemConfig.itemIndex);
			if (guideConfig != null)
			{
				showBtn = true;
			}
		}

		_model.DetailBtn.setActive(showBtn);
	}

	protected override void showOverEx()
	{
		base.showOverEx();
		// Starts the claim chain after the show transition has finished.
		GetReward(functionID);
	}
	
	
	
	/**处理Scroll列表的数据*/
	private void OnDataAction(int index, int dataIndex)
	{

		// The grid index sets the position and the data index picks the stage; with four stages in
		// a 1000-wide view, each grid is 250 wide and sits at x = 250 * index.
		var grid = _model.sScroll.getGrid(index);
		var config = configs[dataIndex];
		var width = _model.sScroll.transform.rect.width / configs.Count();
		
		grid.gameObject.GetComponent<RectTransform>().sizeDelta =
			new Vector2(width, grid.transform.rect.height);
		grid.gameObject.GetComponent<RectTransform>().anchoredPosition =
			new Vector2(width * index, 0);
		
		grid.MedalsNum.setString(config.needLevel.ToString());
		grid.gift_icon.setActive(true);
		// Claimed stages show the open icon and no highlight.
		if (dayData.receiveIDs.contains(config.id))
		{
			grid.gift_icon.imageLoader.load(config.openIcon);
			grid.Image_light.setActive(false);
		}
		else
		{
			grid.gift_icon.imageLoader.load(config.defaultIcon);
			grid.Image_light.setActive(true);
		}

		RectTransform rectT = grid.bar.gameObject.GetComponent<RectTransform>();

		// Reached stages show a full bar with no text.
		if (dayData.passNum >= config.needLevel)
		{
			grid.bar.setActive(true);
			grid.Effect.setActive(false);
			grid.bar.transform.localScale = Vector3.one;
			grid.bar_text.setString("");
			grid.bar.transform.GetComponent<RectTransform>().
				SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, grid.bar_text.transform.rect.width);
		}
		else if (dataIndex == 0 ||
				 (dayData.passNum >= configs[dataIndex - 1].needLevel))
		{
			// Only the first unreached stage shows partial progress, measured from the previous
			// stage's needLevel. With needLevels 5, 10, 15 and passNum 7, stage 1 gets num 5,
			// scale (7 - 5) / (10 - 5) = 0.4 and text 2/5, while stage 2 falls to the else branch.
			int num = dataIndex == 0 ? 0 : configs[dataIndex - 1].needLevel;
			float scale = (float)(dayData.passNum - num) / (float)(config.needLevel - num);
			grid.bar.transform.GetComponent<RectTransform>().
				SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, scale * grid.bar_text.transform.rect.width);
			grid.bar_text.setString((dayData.passNum - num).ToString() + "/" + (config.needLevel - num).ToString());
			grid.Effect.setActive(true);
			grid.bar.setActive(true);
			// With nothing cleared past the previous stage, the bar is hidden and only text such
			// as 0/5 remains.
			if (dayData.passNum - num == 0)
			{
				grid.bar.setActive(false);
			}
		}
		else
		{
			// Stages beyond the first unreached one show neither bar nor text.
			grid.bar.setActive(false);
			grid.bar_text.setString("");
		}       

		// In the daily mode, the last stage is the animated grand prize.
		if (dataIndex == configs.length() - 1 && functionID == HFunctionEnum.LIMIT_TIME_ACTIVITY)
		{
			grid.gift_icon.gameObject.GetComponent<Animator>().enabled = true;
			grid.gift_icon.transform.GetComponent<RectTransform>().sizeDelta =
				new Vector2(giftImageSize.x * 5, giftImageSize.y * 5); /**最终大奖设为5倍大*/

			_giftPos = new List<Vector3>();
			_giftIcon = new List<string>();
			_rewardIds = new List<int>();
			var iconPos = grid.gift_icon.transform.position;
			iconPos.y += 1.3f;
			// Adds one entry per day of the pass group, each at the grand prize position raised by
			// 1.3 world units and carrying its icon and reward, so the count equals the group
			// length.
			for (int i = 0; i < GGlobal.activity_limit_level_pass_group.Length; i++)
			{
				_giftPos.Add(iconPos);
				_giftIcon.Add(config.defaultIcon);
				_rewardIds.Add(config.rewardID);
			}
			
		}
		else
		{
			grid.gift_icon.gameObject.GetComponent<Animator>().enabled = false;
			grid.gift_icon.transform.localScale = Vector3.one;
			grid.gift_icon.transform.GetComponent<RectTransform>().sizeDelta = giftImageSize;
		}

		// The grand prize shows its gift button; every other stage shows the first show item of
		// its reward through ItemCommonShowTool.
		if (dataIndex == configs.length() - 1 && functionID == HFunctionEnum.LIMIT_TIME_ACTIVITY)
		{

			grid.item.setActive(false);
			grid.gift_Btn.setActive(true);

		}
		else
		{
			grid.item.setActive(true);
			new ItemCommonShowTool(grid.item, CommonTextPosition.DOWN, true, true, true)
				.itemData(me.bag.createItem(RewardConfig.get(config.rewardID).getShowItems()[0].id,
					RewardConfig.get(config.rewardID).getShowItems()[0].num));
			
			grid.gift_Btn.setActive(false);

		}

	}

	/// <summary>
	/// Any activity update closes the screen; if every reward of the last day is done, an alert
	/// first offers to remove the closed fun event.
	/// </summary>
	private void OnRefreshData()
	{
		
		
		if (IsLastDayAllReward(functionID))
		{
			HGameUI.alert2.showAlert1("", GTextEnum.FunEvent_timeout, GTextEnum.Okay, () =>
			{
				hme.funEventGroup.removeCloseEvent(HFunctionEnum.FUN_EVENT_LIMIT_TIME_PASS_LEVEL);
			}, null);
		}

		Close();
	}

	private void OnRefreshReward()
	{
		
		// Rebinding the whole list rebuilds each grid through OnDataAction from the current
		// dayData.
		_model.sScroll.setDataList(configs);
	}

	/// <summary>
	/// After the popup for the granted items hides, the flag is cleared and GetReward claims the
	/// next pending stage, so several reached stages are granted one after another.
	/// </summary>
	private void OnReceiveReward(object obj)
	{
		SList<ItemData> rewardItems = (SList<ItemData>)obj;
		HGameUI.awesomeItem.show(rewardItems);
		HGameUI.awesomeItem.addHideOverCall(() =>
		{
			_isGettingReward = false;
			GetReward(functionID);
		});
	}

	/// <summary>
	/// Shows the reward items of the stage at dataindex, anchored to the tapped button.
	/// </summary>
	private void ShowReceive(int dataindex, UIButton target)
	{
		HGameUI.itemTips.showTips(this,
			RewardConfig.get(configs[dataindex].rewardID).getShowItems(),
			target.gameObject, true);
	}

	protected override void onExit()
	{
		
		base.onExit();
		// Empties the join display lists on leaving.
		ClearJoinActive();
	}

	protected override void hideOver() { base.hideOver(); }

	void OnCloseClick()
	{
		// Logs the rejection together with the current mode before closing.
		PeltaLorLog.Instance.GpLogActivityRejectClick(HActivityEnum.LIMIT_TIME_LEVEL,functionID);
		Close();
	}
	
	void OnStartClick()
	{ 
		// Closes this screen only when the enter-level window is already on the window stack, then
		// always asks the role to enter the main level.
		if (WinManager.Instance.IsInstack(HGameUI.enterLevel.id))
		{
			Close();
		}
		hme.hrole.enterMainLevel(); 
		
	}
	
	void OnHelpClick()
	{
		HGameUI.activityImageHelp.ShowTips(GTextEnum.ActivityHelp_title,"",HActivityEnum.LIMIT_TIME_LEVEL,true,GGlobal.limitedTimeIconPath);
	}
	
	void OnBuildingClick()
	{
		// Opens the building guide for the first stage's building at the player's current level,
		// or at level 0 when there is no level-up data.
		var config = GBuildingItemConfig.getG(ItemConfig.get(configs[0].buildingID).useActions[0][1]);
		var level = 0;
		var data = HGameC.player.functionBuildingLevelUP.GetLevelUpDataById(config.itemIndex);
		if (data != null)
		{
			level = data.level;
		}
		HGameUI.functionBuildingGuide.Open(false, new object[] {config.itemIndex, level});
	}

	/// <summary>
	/// Recomputes both countdowns from the activity config. The reset time falls back to the next
	/// daily time when the config gives none, and it is capped at the end time: with a reset 30
	/// hours away and 10 hours to the end, it counts down 10 hours.
	/// </summary>
	void refreshTimeData()
	{
		GActivityConfig config = GActivityConfig.getG(HActivityEnum.LIMIT_TIME_LEVEL);
		long endTime = config.endTimeT.getNextTime();
		m_currentTime = endTime - HGameC.player.getTimeMillis();

		long resetTime = config.resetTimeT.getNextTime();
		if (resetTime <= 0)
		{
			resetTime = TimeUtils.getNextDailyTime(me.getTimeMillis());
		}

		if (resetTime > endTime)
		{
			resetTime = endTime;
		}

		m_currentResetTime = resetTime - me.getTimeMillis();
	}

	
	
	private void InitTime(int functionID)
	{
		// Only the daily mode shows the reset countdown and the stage; it closes at once when
		// either the end or the reset has already passed.
		if (functionID == HFunctionEnum.LIMIT_TIME_ACTIVITY)
		{
			if (GActivityConfig.getG(HActivityEnum.LIMIT_TIME_LEVEL)== null)
				return;
			refreshTimeData();
			if (m_currentTime <= 0 || m_currentResetTime <= 0)
			{
				Close();
				return;
			}
			ClearTime();
			// Picks the title by whether at most one day is left.
			if (m_currentTime <= TimeUtils.dayTime)
			{
				_model.Next_text.setString(GTextEnum.Limited_time_buildingTitle1);
			}
			else
			{
				_model.Next_text.setString(GTextEnum.Limited_time_buildingTitle2);
			}
			
			// The shown stage is Today + 1, capped at the group length; day index 2 in a 4-day
			// group reads stage 3 of 4.
			int maxStage = GGlobal.activity_limit_level_pass_group.Length;
			int curDay = Today + 1;
			int curStage = curDay > maxStage ? maxStage : curDay;
			string resetTime = TimeUtils.getDayOrTimeStringByMillis2(m_currentResetTime, false, true);

			_model.today_time.setText(string.Format(GTextEnum.Limited_time_today_time,resetTime,curStage,maxStage));
            
			// Each second both counters drop by 1000 ms. When the reset count reaches zero before
			// the end, refreshTimeData reloads it for the next day. When the end is reached, the
			// timer stops, an alert shows and the screen closes. The stage number is not
			// recalculated.
			m_timeIndex = setInterval(time =>
			{
				m_currentTime -= 1000;
				m_currentResetTime -= 1000;
				if (m_currentResetTime <= 0)
				{
					if (m_currentTime <= 0)
					{
						m_currentTime = 0;
						m_currentResetTime = 0;
						ClearTime();
						HGameUI.alert2.showAlert1("", GTextEnum.FunEvent_timeout, GTextEnum.Okay, 
							null, null, "", false);
						Close();
						return;
					}
					else
					{
						refreshTimeData();
					}
				}
				else if (m_currentTime <= 0)
				{
					m_currentTime = 0;
					m_currentResetTime = 0;
					ClearTime();
					HGameUI.alert2.showAlert1("", GTextEnum.FunEvent_timeout, GTextEnum.Okay,
						null, null, "", false);
					Close();
					return ;
				}
				resetTime = TimeUtils.getDayOrTimeStringByMillis2(m_currentResetTime, false, true);
				_model.today_time.setText(string.Format(GTextEnum.Limited_time_today_time,resetTime,curStage,maxStage));
            }, 1000);
		}
		else if (functionID == HFunctionEnum.FUN_EVENT_LIMIT_TIME_PASS_LEVEL)
		{
			// 获取剩余时间
			var endTime = hme.funEventGroup.getEventEndTime(HFunctionEnum.FUN_EVENT_LIMIT_TIME_PASS_LEVEL);
			// The fun event mode counts down to the event end without showing text; on expiry it
			// offers to remove the closed event and closes.
			var remainTimeMillSeconds = endTime - DateControl.getTimeMillis();
			ClearTime();

			if (remainTimeMillSeconds <= 0)
			{
				ClearTime();

				Close();
				return;
			}
			m_timeIndex = setInterval(time =>
			{
				remainTimeMillSeconds -= 1000;
				if (remainTimeMillSeconds <= 0)
				{
					remainTimeMillSeconds = 0;
					ClearTime();
					HGameUI.alert2.showAlert1("", GTextEnum.FunEvent_timeout, GTextEnum.Okay, () =>
					{
						hme.funEventGroup.removeCloseEvent(HFunctionEnum.FUN_EVENT_LIMIT_TIME_PASS_LEVEL);
					}, null);
					Close();
					return;
				}
			}, 1000);
			_model.today_time.setText("");
		}
	}
	
	private void InitText()
	{
		_model.Badge_title.setString(GTextEnum.Limited_time_title2);
		_model.txt_title.setString(GTextEnum.Limited_time_title);
		_model.Introduce.setString(GTextEnum.Limited_time_introduce);
		_model.StartText.setString(GTextEnum.Limited_time_start);
	}
	
	private void InitBuilding(int functionID)
	{
		_model.Effect_star.setActive(false);
		_model.giftOpenAnim.setActive(false);
		// The star effect is hidden now and shown again after 800 ms.
		setTimeOut(() =>
		{
			_model.Effect_star.setActive(true);
		}, 800);
		if (functionID == HFunctionEnum.LIMIT_TIME_ACTIVITY)
		{
			_model.Building.setActive(true);
			// Only the daily mode shows the building, using the icon of the first stage's building
			// item.
			_model.Next_image.imageLoader.load(ItemConfig.get(configs[0].buildingID).icon);
		}
		else
		{
			_model.Building.setActive(false);

		}
	}

	private void InitData(int functionID)
	{
		// Reads the player's saved progress for this function id; every caller relies on the
		// configs, dayData and Today values left behind.
		_partData = hme.limitTimePassLevel.getHPartData().doMap.get(functionID);
		configs.clear();
		int index = 0;
		//计算Today
		if (functionID == HFunctionEnum.LIMIT_TIME_ACTIVITY)
		{
			// With no saved data in the daily mode, configs stays empty while dayData and Today
			// keep their previous values.
			if (_partData == null)
			{
				return;
			}
			Today = _partData.day;
			// dayData is fetched with the uncapped day before Today is capped, so days past the
			// end of the group keep using its last entry.
			dayData = _partData.limitPassLvDayDOMap.get(Today);
			if (Today >= GGlobal.activity_limit_level_pass_group.Length)
			{
				Today = GGlobal.activity_limit_level_pass_group.Length - 1;
			}
			index = GGlobal.activity_limit_level_pass_group[Today];
		}
		else if (functionID == HFunctionEnum.FUN_EVENT_LIMIT_TIME_PASS_LEVEL)
		{
			// In the fun event mode, the group index is the event's function argument and progress
			// is stored under day 0.
			index =
				GFunEventItemConfig.getFunctionArg(
					hme.funEventGroup.getFunData(HFunctionEnum.FUN_EVENT_LIMIT_TIME_PASS_LEVEL).id, functionID);
			Today = 0;
			dayData = _partData.limitPassLvDayDOMap.get(Today);
		}


		// Keeps every stage config whose index matches the group.
		foreach (var config in GLimitTimePassLevelConfig.getGDic())
		{
			if (config.index == index)
			{
				configs.add(config);
			}
		}

		/**根据阶段和ID排序*/
		configs.sort((a,b) => a.id - b.id); 
		
	}
    
	private void ClearTime()
	{
		// Only positive ids are cleared and -1 marks no timer, so repeated calls do nothing.
		if (m_timeIndex > 0)
		{
			clearInterval(m_timeIndex);
		}
		m_timeIndex = -1;
	}
	
	private bool OffLineTip()
	{
		// Hides the screen when the player is offline and returns true so onEnter stops.
		if (!HGameC.player.hsystem.checkOnline(true))
		{
			hide();
			return true;
		}
		return false;
	}
	
	
	
	void PlayOpenAnim(string animName, Action callBack)
	{
		// Shows the child animation named animName, plays effect_box and then effect_box2 once
		// each on track 0, then hides both and calls callBack; the grand prize claim waits on
		// this.
		var animGift = _model.giftOpenAnim.transform.Find(animName);
		animGift.gameObject.SetActive(true);
		_model.giftOpenAnim.setActive(true);
		var animation = animGift.GetComponent<SkeletonGraphic>();
		animation.AnimationState.SetAnimation(0, "effect_box", false).Complete += t =>
		{
			animation.AnimationState.SetAnimation(0, "effect_box2", false).Complete += t2 =>
			{
				animGift.gameObject.SetActive(false);
				_model.giftOpenAnim.setActive(false);
				if (callBack != null)
					callBack();
			};
		};
	}
	
	public void GetReward(int functionID)
	{
		// Nothing is claimed while offline.
		if (!hme.hsystem.checkOnline(false))
		{
			return;
		}
		// Each call claims only the first pending stage, the one with the lowest id;
		// OnReceiveReward calls back here for the rest.
		List<int> rewards = GetRewardIds(functionID);
		

		if (rewards.Count > 0)
		{
			string animName = "";
			// In the daily mode, the grand prize plays its configured open animation before the
			// claim is sent.
			if (rewards[0] == configs[configs.length() - 1].id && functionID == HFunctionEnum.LIMIT_TIME_ACTIVITY)
			{
				foreach (var config in configs)
				{
					if (config.id == rewards[0])
					{
						animName = config.openAnim;
					}
				}
				PlayOpenAnim(animName, () =>
				{
					_isGettingReward = true;
					hme.limitTimePassLevel.GetReward(functionID, rewards[0], Today);
					ReachLog(rewards[0]);
				});
            
			}
			else
			{
				// The flag is set before the request, so any Close during the claim waits for the
				// reward popup.
				_isGettingReward = true;
				hme.limitTimePassLevel.GetReward(functionID, rewards[0], Today);
				ReachLog(rewards[0]);
			}
		}
		// This check runs after any claim request, so the screen may close while a claim is
		// pending; Close then defers the hide.
		if (IsLastDayAllReward(functionID))
		{
			HGameUI.alert2.showAlert1("", GTextEnum.FunEvent_timeout, GTextEnum.Okay,() =>
			{
				hme.funEventGroup.removeCloseEvent(functionID);
			}, null);
			Close();	
		}
	}

	public bool BIsHasReward(int funcID)
	{
		// In the daily mode, returns true without checking stages when the activity can still be
		// joined. Otherwise a stage counts when passNum reaches its needLevel and its id is not
		// yet claimed.
		if (funcID == HFunctionEnum.LIMIT_TIME_ACTIVITY&& hme.hactivity.checkCanJoinActivityForNeedJoin(HActivityEnum.LIMIT_TIME_LEVEL))
		{
			return true;
		}
		InitData(funcID);
       
		for (int i = 0; i < configs.length(); i++)
		{
			if (dayData.passNum >= configs[i].needLevel && !dayData.receiveIDs.contains(configs[i].id))
			{
				return true;
			}
		}
        
		return false;
	}
    
	/// <summary>
	/// Returns the highest index of a reached but unclaimed stage, or -1 if there is none. With
	/// needLevels 5, 10, 15, passNum 12 and the first stage claimed, it returns 1.
	/// </summary>
	public int notGainRewardMax(int funcID)
	{
		int ret = -1;
		InitData(funcID);
		if (configs == null || dayData == null)
		{
			return ret;
		}
		for (int i = 0; i < configs.length(); i++)
		{
			if (dayData.passNum >= configs[i].needLevel && !dayData.receiveIDs.contains(configs[i].id) && i > ret)
			{
				ret = i;
			}
		}

		return ret;
	}

	/// <summary>
	/// Collects reached, unclaimed stage ids in ascending id order, since configs is sorted by id.
	/// </summary>
	public List<int> GetRewardIds(int funcID)
	{
		InitData(funcID);
		List<int> ret = new List<int>();
		for (int i = 0; i < configs.length(); i++)
		{
			if (dayData.passNum >= configs[i].needLevel && !dayData.receiveIDs.contains(configs[i].id))
			{
				ret.Add(configs[i].id);
			}
		}
		return ret;
	}

	/// <summary>
	/// Queues automatic opens as scene switch actions, each guarded by the screen not being shown.
	/// The fun event is queued first when it is open and has rewards. The daily activity follows
	/// when it can be joined, is not in funcTempObstructSet and has rewards.
	/// </summary>
	public void AutoOpen()
	{
		if (!hme.hsystem.checkOnline(false))
		{
			return;
		}
		if (hme.funEventGroup.isEventOpen(HFunctionEnum.FUN_EVENT_LIMIT_TIME_PASS_LEVEL, -1, true) &&
			BIsHasReward(HFunctionEnum.FUN_EVENT_LIMIT_TIME_PASS_LEVEL))
		{
			hme.hscene.addSwitchAction(() => HGameUI.activityLimitedTimeEntry.Open(true,HFunctionEnum.FUN_EVENT_LIMIT_TIME_PASS_LEVEL,true), () => !HGameUI.activityLimitedTimeEntry.isShow);
		}
		
		if(!hme.hactivity.checkCanJoinActivityForG(HActivityEnum.LIMIT_TIME_LEVEL))return;
		
		if(hme.hfunc.funcTempObstructSet.contains(HActivityEnum.LIMIT_TIME_LEVEL))return;
		
		//处理
		if (BIsHasReward(HFunctionEnum.LIMIT_TIME_ACTIVITY))
		{
			hme.hscene.addSwitchAction(() => HGameUI.activityLimitedTimeEntry.Open(true,HFunctionEnum.LIMIT_TIME_ACTIVITY,true), () => !HGameUI.activityLimitedTimeEntry.isShow);
		} 
	}
	
	/// <summary>
	/// True when the activity config is missing or the last day is finished; as side effects it
	/// reloads configs through InitData and overwrites m_currentTime.
	/// </summary>
	public bool IsLastDayAllReward(int funcID)
	{
		
		InitData(funcID);

		GActivityConfig config = GActivityConfig.getG(HActivityEnum.LIMIT_TIME_LEVEL);
		if (config == null)
		{
			return true;
		}
		long endTime = config.endTimeT.getNextTime();
		m_currentTime = endTime - HGameC.player.getTimeMillis();
		
		if (!hme.limitTimePassLevel.IsLastFinish(funcID))
		{
			return false;
		}
		else
		{
			return true;
		}
	}

	private void OpenLog(bool type)
	{
		// open_type is 1 for an automatic open and 0 otherwise.
		EventTracker.Instance().Add("open_type", type?1:0).LogEvent("level_limit_open");
	}
	
	private void ReachLog(int id)
	{
		// The group id is derived as in InitData from the functionID field, and stays 0 for any
		// other mode.
		int groupId = 0;
		if (functionID == HFunctionEnum.LIMIT_TIME_ACTIVITY)
		{
			groupId = GGlobal.activity_limit_level_pass_group[Today];
		}
		else if (functionID == HFunctionEnum.FUN_EVENT_LIMIT_TIME_PASS_LEVEL)
		{
			groupId =
				GFunEventItemConfig.getFunctionArg(
					hme.funEventGroup.getFunData(HFunctionEnum.FUN_EVENT_LIMIT_TIME_PASS_LEVEL).id, functionID);
		}
		
		EventTracker.Instance().Add("function_id", functionID).Add("group_id", groupId).Add("stage_id", id)
			.LogEvent("level_limit_reach_stage");
	}
	
	
	private void Close()
	{
		// While a claim is pending, hiding waits for the reward popup's hide-over callback instead
		// of hiding that popup now.
		if (!_isGettingReward)
		{
			hide();
			HGameUI.awesomeItem.hide();
		}
		else
		{
			HGameUI.awesomeItem.addHideOverCall(hide);
		}
	}

	private void RefreshJoinActivity()
	{
		// Shows the join button until the player has joined and the start button after that,
		// restoring both scales that the join animation changes.
		var isJoin = hme.hfunc.hasJoinFuncByAcId(HActivityEnum.LIMIT_TIME_LEVEL);
		if (!isJoin)
		{
			_model.Text_joinActivity.setString(GTextEnum.Join_activity);
		}
		
		
		_model.Button_joinActivity.setActive(!isJoin);
		_model.StartBtn.setActive(isJoin);

		_model.Button_joinActivity.transform.localScale = _ButtonJoinActivityScale;
		_model.StartBtn.transform.localScale = _ButtonStartScale;
	}

	/// <summary>
	/// Re-enables the gift button of the daily grand prize grid; passed as a callback to the join
	/// displays.
	/// </summary>
	private void ShowIntegralGift()
	{
		_model.sScroll.gridForEach(grid =>
		{
			if (_model.sScroll.getGridDataIndexByGrid(grid) == configs.length() - 1 &&
				functionID == HFunctionEnum.LIMIT_TIME_ACTIVITY)
			{
				grid.gift_Btn.setActive(true);
			}
		});
		
	}

	/// <summary>
	/// Blocks touch while the join button shrinks to zero over 0.3 s and the start button then
	/// grows from zero to its saved scale, and re-enables touch at the end; also drops the gift
	/// position and icon lists.
	/// </summary>
	private void PlayJoinActivityAnim()
	{
		_giftPos = null;
		_giftIcon = null;
		GUIControl.setTouchEnabled(false);
		_model.StartBtn.transform.localScale = Vector3.zero;
		_model.StartBtn.setActive(true);
		_model.Button_joinActivity.transform.DOScale(0,0.3f).onComplete = () =>
		{
			_model.Button_joinActivity.setActive(false);
			_model.StartBtn.transform.DOScale(_ButtonStartScale,0.3f).onComplete = () =>
			{
				GUIControl.setTouchEnabled(true);
			};
		};

	}
	
	
	private void OnClickJoinActivity()
	{
		if (!hme.hsystem.checkOnline(true))
		{
			return;
		}
		
		hme.hfunc.joinFunc(HActivityEnum.LIMIT_TIME_LEVEL);
		HGameC.redPoint.refreshOne(RedPointConfig.ACTIVITY);
		
		// A pass group of more than three days uses the icon-based display; otherwise the
		// item-based display gets the reward ids.
		if (_rewardIds.Count > 3)
		{
			HGameUI.joinActivityDisplay.show(_giftPos, _giftIcon, (Action)ShowIntegralGift,(Action)PlayJoinActivityAnim);
		}
		else
		{
			HGameUI.joinActivityDisplayItem.show(_giftPos,_rewardIds,(Action)ShowIntegralGift,(Action)PlayJoinActivityAnim);
		}

	}

	private void ClearJoinActive()

	{
		
		// The clears are null-conditional because these lists exist only once the grand prize grid
		// has been bound.
		_giftPos?.Clear();
		_giftIcon?.Clear();
		_rewardIds?.Clear();

	}


}
