/*
 * Shows the achievement groups as a scrolling list inside the parent achievement-group UI, with a
 * slider that mirrors the scroll position. On entering, refresh sorts the groups by claim state,
 * hands them to the scroll view and updates the completed-count label. The scroll view then calls
 * refreshItem for each visible grid, which picks the achievement to show and wires its claim
 * button. Claiming sends the reward request, and the GET_REWARD player event opens the reward
 * popup. When that popup closes, a completion effect plays on the clicked grid and the list
 * refreshes again. InitUi must run before refresh, because it loads _list and registers the scroll
 * and slider callbacks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;
using GamePlus.Analysis;
using Tripeaks.Utils;

public class HAchievementGroupAchievementUILogic:HGameUILogicBase
{
    /** 玩家 */
	public HPlayer hme=HGameC.player;

	private UIModel_achievementGroupAchievementUILogic _model;
	
	/// <summary>
	/// Loaded once in InitUi, reordered in place by SortData on every refresh, and indexed by
	/// dataIndex in refreshItem.
	/// </summary>
	private SList<GAchievementGroupConfig> _list;
	
	/// <summary>
	/// 滑动条记录
	/// </summary>
	private float scrollPositions;

	/// <summary>
	/// 当前位置
	/// </summary>
	private float curPosition;

	/// <summary>
	/// 打开的Item序号
	/// </summary>
	private int openItemIndex;

	/// <summary>
	/// 进度条
	/// </summary>
	private float progress;

	/// <summary>
	/// 点击的Item序号
	/// </summary>
	private int _rewardItemIndex;

	/// <summary>
	/// Set from getParent in initModelObject; its achieve transform hosts this UI's model object.
	/// </summary>
	private HAchievementGroupUILogic _parentUI;
    
    /// <summary>
    /// 增加的计时key
    /// </summary>
    private int timeTag = -1;

    /// <summary>
    /// 所有有一个奖励没领的ID表
    /// </summary>
    private SSet<int> allFinished = new SSet<int>();
    
    /// <summary>
    /// Half-second throttle for the grid claim button: clicks are ignored until it is over, and
    /// each accepted click restarts it.
    /// </summary>
    private readonly TimePassData _passData = TimePassData.createForOver(500);

    public static HAchievementGroupAchievementUILogic create()
    {
	    HAchievementGroupAchievementUILogic instance = new HAchievementGroupAchievementUILogic();
	    instance.construct(UIType.AchievementGroupAchievement);
	    return instance;
    }

    protected override UIModel createModel()
    {
	    return this._model = new UIModel_achievementGroupAchievementUILogic();
    }

    protected override void initModelObject()
    {
	    // The cast means this UI must be opened under an HAchievementGroupUILogic. The model is
	    // reparented under the parent's achieve node without keeping its world position, then
	    // offset and scaled by 1.25.
	    _parentUI = (HAchievementGroupUILogic)getParent();
	    _modelObject.transform.SetParent(_parentUI.GetModel().achieve.transform,false);
	    _modelObject.transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(50,50);
	    _modelObject.transform.localScale = Vector3.one * 1.25f;
    }

    protected override void init()
    {
	    base.init();
	    InitUi();
	    // OnReward runs on every GET_REWARD player event and unboxes its argument as an
	    // achievement ID.
	    this.registPlayerEventListener(PlayerEvent.GET_REWARD,OnReward);
	    this.registPlayerEventListener(GameEvent.RefreshLanguage,onRefreshLanguage);
	    this.registPlayerEventListener(GameEvent.UI_TOUCH,OnTouched);
    }
    
    protected override void dispose()
    {
	    base.dispose();
    }

    protected override void onEnter()
    {
        base.onEnter();
        // With more than two show args the list starts from the top; otherwise the position kept
        // in curPosition by ScrollChange is restored.
        if(_showArgs != null && _showArgs.Length > 2)
        {
	        curPosition = 0;
        }
        // The data list must be set before the scroll position is applied, so refresh comes first.
        this.refresh(null);
        this.onRefreshLanguage();
        this._model.sScrollView.scrollView.setScrollPosion(curPosition);

        EventTracker.Instance().LogEvent("achievment_in");
        HGameC.playerUtil.EnterFunction(505);
    }

    protected override void onExit()
    {
	    base.onExit();
    }
    
    /// <summary>
    /// The UI_TOUCH argument is unboxed to bool, so that event must carry a bool; a true value
    /// closes an open tip.
    /// </summary>
    private void OnTouched(object obj)
    {
	    if((bool)obj && _model.unlock_tips.gameObject.activeSelf)
	    {
		    _model.unlock_tips.setActive(false);
	    }
    }
    
    /// <summary>
	/// 显示道具介绍界面
	/// </summary>
	/// <param name="desc">介绍文本</param>
	/// <param name="propPos">道具坐标</param>
	private void PropClicked(string desc, Transform propPos)
	{
		_model.unlock_tips.setActive(true);
		_model.unlock_tips_Text_level.setString(desc);
		// Converts the pressed transform's world position into the model's local space and lifts
		// the tip 102 units above it.
		Vector3 pos = _model.transform.InverseTransformPoint(propPos.position);
		pos.y += 102;
		_model.unlock_tips.transform.localPosition = pos;
	}
	
	/// <summary>
	/// 重置滑动条状态
	/// </summary>
	public void ResetStatus()
	{
		// The position is stored even before init so that the next onEnter uses it; the scroll
		// view itself is only moved once inited.
		curPosition = 0;
		if (!this.inited) {
			return;
		}

		if (this._model != null && _model.sScrollView != null)
		{
			_model.sScrollView.scrollView.setScrollPosion(curPosition);
		}
	}

	private void onRefreshLanguage()
	{
		
	}
	
	/// <summary>
	/// 更新进度条
	/// </summary>
	/// <param name="pos"></param>
	private void ScrollChange(float pos)
	{
		// The slider shows the negated fraction of the scroll distance. For example, with pos -300
		// and a distance of 600, progress is -0.5 and the slider shows 0.5. Setting Slider.value
		// raises onValueChanged, so SliderChange runs and writes back the same position.
		curPosition = pos;
		var maxDis = _model.sScrollView.scrollView.getScrollDistance();
		progress = curPosition / maxDis;
		_model.Slider.value = -progress;
	}

	/// <summary>
	/// 拖动进度条，更新列表
	/// </summary>
	/// <param name="value"></param>
	void SliderChange(float value)
	{
		// Inverse of ScrollChange: a slider value of 0.5 with a distance of 600 scrolls to -300.
		var endPos = -_model.sScrollView.scrollView.getScrollDistance();
		var curPos = endPos * _model.Slider.value;
		_model.sScrollView.scrollView.setScrollPosion(curPos);
	}
	
	private void refresh(object args)
	{
		// Sorting must come before setDataList so the grids are built in the new order. The label
		// compares the size of allFinished with the total number of groups.
		SortData();
		_model.sScrollView.setDataList(_list);
		CountAllFinished();
		string finishStr = $"{GTextEnum.Complete} {allFinished.Count}/{_list.Count}";
		_model.complete.setString(finishStr);
	}

	private void HideAwesomeItemUIRefreshList(int completeAchId)
	{
		// Touch is disabled while the effect plays, so no other claim can start. The grid comes
		// from _rewardItemIndex, set by the claim click. The timeout converts the effect's
		// duration from seconds to milliseconds, so 0.8 gives 800.
		GUIControl.setTouchEnabled(false);
		var gridItem = _model.sScrollView.getGrid(_rewardItemIndex);
		var streamerEffect = gridItem.completeEffect.gameObject.GetComponent<StreamerEffectData>();
		gridItem.completeEffect.setActive(true);
		setTimeOut(()=>
		{
			gridItem.completeEffect.setActive(false);
			refresh(completeAchId);
			GUIControl.setTouchEnabled(true);
		}, (int)(streamerEffect.m_duration * 1000));
	}

	/// <summary>
	/// 获得全部完成的任务ID集合
	/// </summary>
	private void CountAllFinished()
	{
		// Adds a group's id once more than two of its achievements have claimed rewards. The loop
		// bound comes from taskIDs while indexing achievementIDs. allFinished is a set, so
		// repeated refreshes add no duplicates.
		var part = hme.achievement.getPartData();
		foreach (var achievementData in _list)
		{
			int count = 0;
			var fromIndex = achievementData.taskIDs.Length;
			for (int i = 0, angEnd = fromIndex; i < angEnd; i++)
			{
				var achievementID = achievementData.achievementIDs[i];
				if (part.completeDatas.contains(achievementID) && part.completeDatas.get(achievementID).hasGotReward)
				{
					count++;
				}
			}
			if (count > 2)
			{
				allFinished.add(achievementData.id);
			}
		}
	}

	/// <summary>
	/// 领取奖励
	/// </summary>
	/// <param name="args">成就ID</param>
	private void OnReward(object args)
	{
		// Achievements whose rewardID is 0 or below show no popup, so the list is not refreshed
		// from here.
		var completeAchId = (int)args;
		AchievementConfig achievementConfig = AchievementConfig.get(completeAchId);
		if(achievementConfig.rewardID>0)
		{
			RewardConfig rewardConfig = RewardConfig.get(achievementConfig.rewardID);
			SList<ItemData> showItems = rewardConfig.getShowItems();
			HGameUI.awesomeItem.show(new object[] { showItems,new Action(() =>
			{
				HideAwesomeItemUIRefreshList(completeAchId);
			}) });
		}
	}

	private void InitUi()
	{
		_list = GAchievementGroupConfig.getValidList();
		_model.sScrollView.setDataAction(refreshItem);
		_model.sScrollView.scrollView.setScrollPosChangeAction(ScrollChange);
		_model.Slider.onValueChanged.AddListener(SliderChange);
	}
	
	
	/// <summary>
	/// 排序显示道具
	/// </summary>
	private void SortData()
	{
		// Groups with a completed but unclaimed achievement come first, higher index first. Next
		// come groups whose highest claimed index is 0 or 1, ahead of groups with nothing claimed.
		// Groups whose highest claimed index is 2 or higher go last. Remaining ties are ordered
		// by id.
		_list.sort((x, y) =>
		{
			// Each field is the highest index in the group's achievement array holding an
			// unclaimed or a claimed completion, or -1 if there is none. For example, claimed at 0
			// and 1 plus unclaimed at 2 gives finish 1 and finishNotGet 2.
			AchiData xIndexInfo = GetSortInfo(x.achievementIDs, x.id);
			AchiData yIndexInfo = GetSortInfo(y.achievementIDs, x.id);
			//完成未领奖最优先
			if (xIndexInfo.finishNotGet > -1 || yIndexInfo.finishNotGet > -1)
			{
				if (xIndexInfo.finishNotGet > -1 && yIndexInfo.finishNotGet < 0)
				{
					return -1;
				}

				if (xIndexInfo.finishNotGet < 0 && yIndexInfo.finishNotGet > -1)
				{
					return 1;
				}

				if (xIndexInfo.finishNotGet > -1 && yIndexInfo.finishNotGet > -1)
				{
					if (yIndexInfo.finishNotGet != xIndexInfo.finishNotGet)
					{
						// The larger index goes first: with x at 2 and y at 0 this returns -2, so
						// x is placed ahead.
						return yIndexInfo.finishNotGet - xIndexInfo.finishNotGet;
					}

					return x.id - y.id;
				}
			}
			
			//正在显示的大于其他的
			if (xIndexInfo.finish < 2 && yIndexInfo.finish < 2)
			{
				// Here neither group has an unclaimed completion. When both claimed indexes are
				// -1, nothing in this block returns and the final id comparison decides.
				if (xIndexInfo.finish > -1 || yIndexInfo.finish > -1)
				{
					if (xIndexInfo.finish > -1 && yIndexInfo.finish < 0)
					{
						return -1;
					}

					if (xIndexInfo.finish < 0 && yIndexInfo.finish > -1)
					{
						return 1;
					}

					if (xIndexInfo.finish > -1 && yIndexInfo.finish > -1)
					{
						if (yIndexInfo.finish != xIndexInfo.finish)
						{
							// The higher claimed index goes first, so 1 sorts before 0.
							return yIndexInfo.finish - xIndexInfo.finish;
						}

						return x.id - y.id;
					}
				}
			}
			//完成的比未完成的优先
			
			if (xIndexInfo.finish >= 2 || yIndexInfo.finish >= 2)
			{
				// At least one group has a claimed index of 2 or more and goes after one below 2.
				// Two such groups with different indexes fall through to the final id comparison.
				if (xIndexInfo.finish >= 2 && yIndexInfo.finish < 2)
				{
					return 1;
				}
				if (xIndexInfo.finish < 2 && yIndexInfo.finish >= 2)
				{
					return -1;
				}
			 
				if (xIndexInfo.finish == yIndexInfo.finish)
				{
					return x.id - y.id;
				}
			}
			


			return x.id - y.id;
		});
	}

	/// <summary>
	/// Scans every index, so later matches overwrite earlier ones and leave the highest index of
	/// each kind.
	/// </summary>
	private AchiData GetSortInfo(int[] achiIds,int achiId)
	{
		var part = hme.achievement.getPartData();
		AchiData indexInfo = new AchiData();
		for (int i = 0; i < achiIds.Length; i++)
		{
			if (part.completeDatas.contains(achiIds[i]))
			{
				if(part.completeDatas.get(achiIds[i]).hasGotReward)
				{
					indexInfo.finish = i;
				}
				else
				{
					indexInfo.finishNotGet = i;
				}
			}
		}
		return indexInfo;
	}

	public class AchiData
	{
		/// <summary>
		/// -1 in either field means the group has no achievement in that state.
		/// </summary>
		public int finishNotGet = -1;
		public int finish = -1;
	}

	/// <summary>
	/// 单个成就显示
	/// </summary>
	/// <param name="index"></param>
	/// <param name="dataIndex"></param>
	private void refreshItem(int index, int dataIndex)
	{
		GAchievementGroupConfig achiGroup = _list[dataIndex];
		var grid = _model.sScrollView.getGrid(index);
		if (achiGroup == null || grid == null)
		{
			return;
		}
		grid.name.setString(achiGroup.name);
		grid.icon.load(achiGroup.icon);
		grid.desc.setString(achiGroup.explain);
		var part = hme.achievement.getPartData();
		//完成已领奖的成就ID
		List<int> runningAchsGot = new List<int>(3);
		//完成未领奖的成就ID
		List<int> runningAchsComplete = new List<int>(3);
		//未完成的成就ID
		List<int> runningAchsNotComplete = new List<int>(3);
		// Sorts the group's achievements into claimed, ready-to-claim and incomplete lists, each
		// ordered by ascending task needNum. The shown achievement is the lowest-need incomplete
		// one when nothing awaits claiming and not all are claimed. Otherwise it is the
		// lowest-need one waiting to be claimed.
		int length = achiGroup.taskIDs.Length;
		for (int i = length - 1; i >= 0; i--)
		{
			var achid = achiGroup.achievementIDs[i];
			if (!part.completeDatas.contains(achid))
			{
				runningAchsNotComplete.Add(achid);
			}
			else if (part.completeDatas.get(achid).hasGotReward)
			{
				runningAchsGot.Add(achid);
			}
			else
			{
				runningAchsComplete.Add(achid);
			}
		}
		runningAchsComplete = SortAchive(runningAchsComplete); //待领取
		runningAchsGot = SortAchive(runningAchsGot);//已领取
		runningAchsNotComplete = SortAchive(runningAchsNotComplete);//进行中
		//进行中的下一个成就
		var runingAchiIndex = runningAchsComplete.Count==0 && runningAchsGot.Count<length;
		// showAchiId stays 0 only when every achievement is claimed, and then the complete branch
		// never looks it up.
		int showAchiId = 0;
		if (runingAchiIndex)
		{
			showAchiId = runningAchsNotComplete[0];
		}
		else
		{
			if (runningAchsComplete.Count > 0)
			{
				showAchiId = runningAchsComplete[0];
			}
		}
		var complete = runningAchsGot.Count>=length;
		grid.Image_complete.setActive(complete);
		grid.rewardRoot.setActive(!complete);
		if (complete)
		{
			grid.progress_txt.setString("--/--");
			grid.progress.value = 1;
		}
		else
		{
			// myNum is the running task count, or needNum once the achievement is complete. For
			// example, 30 of 120 shows 30/120 with the bar at 0.25.
			int num = TaskConfig.get(AchievementConfig.get(showAchiId).taskID).needNum;				
			int myNum = 0;
			if (part.runningDatas.contains(showAchiId))
			{
				myNum = part.runningDatas.get(showAchiId).task.num;
			}
			else if (part.completeDatas.contains(showAchiId))
			{
				myNum = num;
			}
			var curProgress = GGameUtils.FormatCoinShow(Math.Abs(myNum),5) + "/" + GGameUtils.FormatCoinShow(num,5);
			grid.progress_txt.setString(curProgress);
			grid.progress.value = myNum * 1.0f / num;
			var itemConfig = RewardConfig.get(AchievementConfig.get(showAchiId).rewardID);
			if (itemConfig.items.Length > 0)
			{
				var item = itemConfig.items[0];
				grid.Image_reward.load(GItemConfig.getG(item.key).icon);
				grid.Text_rewardNum.setString($"x{item.value}");
			}
			else
			{
				grid.Text_rewardNum.setString("");
			}
			// An achievement that is complete but unclaimed turns on the highlight effect and the
			// claim text, and ungrays the button.
			bool specialGet = part.completeDatas.contains(showAchiId) && !part.completeDatas.get(showAchiId).hasGotReward;
			grid.eff_rank_self_UI.setActive(specialGet);
			string rewardText = specialGet ? GTextEnum.Achievement_to_achievedone : GTextEnum.Achievement_to_achieve;
			grid.Text_reward.setString(rewardText);
			GGameUtils.setGrayButton(grid.Button_reward, !specialGet, false);
		}
		// The handler captures showAchiId from this call, so a recycled grid gets a new handler on
		// every refreshItem. Clicks inside the 500 ms throttle or while offline do nothing. An
		// achievement that is not ready to claim only shows a tip.
		grid.Button_reward.gridClick = (itemIndex) =>
		{
			if(!_passData.isOver())
				return;
			_passData.reStart();
			if (!hme.hsystem.checkOnline())
			{
				return;
			}
			if (!part.completeDatas.contains(showAchiId) || part.completeDatas.get(showAchiId).hasGotReward)
			{
				HGameUI.getTips().showText(GTextEnum.BattlePass_finalReward_unLock_tips,new Vector3(),1200);
				return;
			}

			// Stored so HideAwesomeItemUIRefreshList can play the effect on this grid once the
			// reward event arrives.
			_rewardItemIndex = itemIndex;
			me.achievement.getReward(showAchiId);
			hme.hachievement.RemoveCompletedAchive(showAchiId);
			// The achievement's save state is refreshed one second after the claim request.
			TimeDriver.instance.setTimeOut(() =>
			{
				hme.hachievement.RefreshSaveState(showAchiId,false);
			},1000);

			WinManager.Instance.ResetCurWinArgs();
		};

		//计算最接近获得奖励的前一个成就
		int total = achiGroup.achievementIDs.Length;
		int result = total; //先将result设置为total  防止出现全部成就完成，却没有显示的错误
		// The level is the 1-based position of the first unclaimed achievement, so with the first
		// two claimed it shows Lv.3.
		for (var i = 0; i < total; i++)
		{
			var achievementID = achiGroup.achievementIDs[i];
			if (!runningAchsGot.Contains(achievementID))
			{
				result = i+1;
				break;
			}
		}

		grid.level.setString("Lv."+result.ToString());
	}

	/// <summary>
	/// 长按副本
	/// </summary>
	/// <param name="explain"></param>
	/// <param name="clickTrans"></param>
	private void OnLongPress(string explain, Transform clickTrans,int achId)
	{
		// The tip text is the explain text after replaceText, followed by the task's needNum,
		// placed over the pressed transform.
		int needNum = TaskConfig.get(AchievementConfig.get(achId).taskID).needNum;
		string str = BaseC.logic.replaceText(1, explain, null);
		string info = $"{str} {needNum}";
		PropClicked(info,clickTrans);
	}

	/// <summary>
	/// 点击领取成就奖励
	/// </summary>
	/// <param name="index"></param>
	private void OnClickClaim(int index)
    {
	    // Offline clicks do nothing. Otherwise only the first achievement in array order that is
	    // complete but unclaimed is claimed before returning.
	    if (!hme.hsystem.checkOnline())
	    {
		    return;
	    }
	    
	    int dataIndex = _model.sScrollView.getGridDataIndex(index);
		var part = this.hme.achievement.getPartData();
		GAchievementGroupConfig achiGro = _list[dataIndex];
		var achIds = achiGro.achievementIDs;
		var length = achIds.Length;
		for (int i = 0, achEnd = length; i < achEnd; i++)
		{
			int achId = achIds[i]; 
			if (part.completeDatas.contains(achId) && !part.completeDatas.get(achId).hasGotReward)
			{
				me.achievement.getReward(achId);
				hme.hachievement.RemoveCompletedAchive(achId);
				TimeDriver.instance.setTimeOut(() =>
				{
					hme.hachievement.RefreshSaveState(achId, false);
				}, 1000);

				return;
			}
		}
    }

    /// <summary>
	/// 点击查看成就
	/// </summary>
	/// <param name="index"></param>
	private void OnItemClick(int index)
	{
		var dataIndex = _model.sScrollView.getGridDataIndex(index);
		WinManager.Instance.ResetCurWinArgs();
	}
	
	/// <summary>
	/// 成就排序
	/// </summary>
	/// <param name="source"></param>
	/// <returns></returns>
	private List<int> SortAchive(List<int> source)
	{
		// OrderBy is stable, so achievements with equal needNum keep their insertion order, which
		// refreshItem fills from the last index backwards.
		List<int> destination = source.OrderBy(x => TaskConfig.get(AchievementConfig.get(x).taskID).needNum).ToList();
		return destination;
	}
}
