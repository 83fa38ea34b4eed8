/*
 * Runs a cooking screen with three score groups, each showing a progress bar toward its next
 * reward threshold. On entry it checks the player is online, draws each group's score and the pot,
 * and sets up the cook button. A cook click spends currency through Part.make, and event 756 then
 * delivers the score each group gained. Each group animates its bar through RefreshScore and
 * AddScore, queueing a box whenever a threshold is crossed; CheckOpenBox opens queued boxes one at
 * a time and resumes AddScore with the leftover score. A per-delegate counter fires Reset once
 * every group's chain has finished, which restores touch and cooking.
 */
using System;
using System.Linq;
using DG.Tweening;
using Shine;
using ShineEngine;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 主关卡烹饪
/// </summary>
public class HMainLevelCollectUI:HGameUIBase
{
	private UIModel_mainLevelCollectUI _model;
	public HPlayer hme=HGameC.player;

	/// <summary>
	/// One entry per score widget, with GroupId set to the array index plus one; this order also
	/// decides which queued box CheckOpenBox opens first.
	/// </summary>
	private readonly SList<ScoreGroup> _scoreGroupItems=new SList<ScoreGroup>();

	/// <summary>
	/// Set by onActivityEnd; Reset reads it so the end alert can wait until a running cook sequence
	/// has finished.
	/// </summary>
	private bool _activityEnd;
	private UIElement_mainLevelCollectScoreItem[] _scoreElements;

	/// <summary>
	/// Per-group display state that can run ahead of server data during animations. CurrentScore is
	/// the score being shown, and CurrentRewardedScore is a local copy of claimed thresholds that
	/// GetCurrentAndPreviousScore reads to find the next threshold.
	/// </summary>
	private class ScoreGroup
	{
		public int GroupId;
		public UIElement_mainLevelCollectScoreItem Element;
		public int CurrentScore;
		public IntSet CurrentRewardedScore;
	}

	//Const
	private const float AddScoreDuration = 0.5f; //分数增加动画时间
	private const float FlyEffectDuration = 0.5f; //飞行特效时间
	private const int ActivityId = 536; //活动id

	//Config
	private GMainLevelCollectMainConfig MainConfig => GMainLevelCollectMainConfig.getG(funcID);

	//Data
	private MainLevelCollectPart Part => hme.mainLevelCollect;
	/// <summary>
	/// Both MainConfig and Data are keyed by funcID, which init sets to 941, so they are only
	/// usable after init.
	/// </summary>
	private MainLevelCollectData Data => Part.getHPartData().funcDataMap.get(funcID);

	protected override UIModel createModel()
	{
		return _model=new UIModel_mainLevelCollectUI();
	}

	protected override void init()
	{
		base.init();
		// Must be assigned before any code reads MainConfig, Data or Part calls keyed by funcID.
		funcID=941;
		InitScoreGroupList();
		_model.Button_close.click=OnCloseClick;
		_model.Button_info.click=OnHelpClick;
		_model.Button_cook.click=OnCookClick;
		// Event 756 carries an IntIntMap from group id to added score; event 7 only refreshes the
		// cook button's cost and affordability.
		registPlayerEventListener(756,OnMainLevelCollectMakeResult);
		registPlayerEventListener(7,RefreshCookButton);
	}

	/// <summary>
	/// 初始化分数列表
	/// </summary>
	private void InitScoreGroupList()
	{
		_scoreElements = new[]
		{
			_model.mainLevelCollectScoreItem1,
			_model.mainLevelCollectScoreItem2,
			_model.mainLevelCollectScoreItem3,
		};

		//初始化分数组
		_scoreGroupItems.clear();
		for (var i=0;i<_scoreElements.Length;i++)
		{
			var e=_scoreElements[i];
			_scoreGroupItems.add(new ScoreGroup
			{
				GroupId=i + 1,
				Element=e
			});
		}
	}

	protected override void onEnter()
	{
		base.onEnter();
		// When offline the screen hides at once, before any state or widgets are set up.
		if(!hme.hsystem.checkOnline(true))
		{
			hide();
			return;
		}

		// Passes 1 when more than one show argument was given, otherwise 0.
		Part.OpenPoint(_showArgs.Length>1 ? 1 : 0);
		_activityEnd=false;
		_model.box.setActive(false);
		initTime(ActivityId,_model.node_time.transform);
		ShowGroupScore();//刷新分数
		ShowSelf(); //烹饪锅状态
		RefreshCookButton();
		// Entering the screen reopens cooking even if an earlier sequence cleared the flag.
		_canClickCook=true;
	}

	protected override void onExit()
	{
		base.onExit();
	}

	/// <summary>
	/// 关闭该界面
	/// </summary>
	private void OnCloseClick()
	{
		hide();
	}

	/// <summary>
	/// 说明界面
	/// </summary>
	private void OnHelpClick()
	{
		HGameUI.activityImageHelp.ShowTips(GTextEnum.Help_title,"",ActivityId,true);
	}

	#region 烹饪
	/// <summary>
	/// Cleared when a make request is sent; only onEnter and Reset set it back to true.
	/// </summary>
	private bool _canClickCook;
	/// <summary>
	/// True while a box-opening sequence runs, so CheckOpenBox will not start a second one.
	/// </summary>
	private bool _isRunningAction;
	/// <summary>
	/// Remembers the last thrown image so the next one can differ from it; -1 means none has been
	/// shown yet.
	/// </summary>
	private int _prevCookImageIndex=-1;

	/// <summary>
	/// 点击烹饪
	/// </summary>
	private void OnCookClick()
	{
		if(!hme.hsystem.checkOnline(true))
		{
			return;
		}

		if(!_canClickCook)
		{
			return;
		}

		if(!checkBtnClickCDOnLine())
		{
			return;
		}

		var currencyId=MainConfig.scoreCurrency;
		var currency=hme.hrole.getCurrency(currencyId);
		var costNum=MainConfig.costNum;
		if(currency>=costNum)
		{
			// This stays false until Reset. If everything is complete, the cook button is hidden,
			// so cooking stays blocked.
			_canClickCook=false;
			Part.make(funcID);
		}
		else
		{
			//进入主线
			hme.hrole.enterMainLevel();
		}
	}

	/// <summary>
	/// 烹饪回调
	/// </summary>
	/// <param name="obj"></param>
	private void OnMainLevelCollectMakeResult(object obj)
	{
		// A payload that is not an IntIntMap is ignored, leaving touch enabled and _canClickCook
		// false.
		var groupAddScoreMap=obj as IntIntMap;
		if(groupAddScoreMap==null)
		{
			return;
		}

		// Drops any pending boxes and leftover scores left over from a previous sequence.
		_groupAddScoreMap.clear();
		_groupOpenBoxMap.clear();
		// Touch stays off until Reset calls setTouchEnabled(true,30000) with the same value.
		GUIControl.setTouchEnabled(false,30000);
		//清空分数飞行特效
		foreach(var scoreItem in _scoreGroupItems)
		{
			var element=scoreItem.Element;
			element.Spine_addScore.skeleton.AnimationState.SetAnimation(0,"idle",true);
			element.Text_addScore.setActive(false);
		}
		//关闭投掷物
		_model.Image_cook.setActive(false);
		// After the one-shot cooking animation completes, the pot loops idle_6 and each group's
		// RefreshScore starts with that group's added score.
		_model.Spine_self.skeleton.AnimationState.SetAnimation(0,"idle_cooking_6",false).Complete+=_=>
		{
			_model.Spine_self.skeleton.AnimationState.SetAnimation(0,"idle_6",true);
			foreach(var scoreItem in _scoreGroupItems)
			{
				var addScore=groupAddScoreMap.get(scoreItem.GroupId);
				RefreshScore(scoreItem,addScore);
			}
		};
		//投掷物
		setTimeOut(()=>
		{
			// Avoids repeating the previous image: if it was index 2 of 4 and 2 comes up again, 3
			// is used; if the last index repeats, it wraps to 0.
			var imageIndex=MathUtils.randomInt(MainConfig.randomImages.Length);
			if(imageIndex==_prevCookImageIndex)
			{
				imageIndex++;
				if(imageIndex>=MainConfig.randomImages.Length)
				{
					imageIndex=0;
				}
			}
			_prevCookImageIndex=imageIndex;
			var path=MainConfig.randomImages[imageIndex];
			_model.Image_cook.load(path);
			_model.Image_cook.setActive(true);
			_model.Image_cook.transform.localScale=Vector3.zero;
			_model.Image_cook.transform.DOScale(1,AddScoreDuration);
		},2000);
	}

	#endregion

	/// <summary>
	/// 活动结束
	/// </summary>
	protected override void onActivityEnd()
	{
		// When _canClickCook is false a cook sequence is still running, so the alert is left to
		// Reset via _activityEnd.
		base.onActivityEnd();
		_activityEnd=true;
		if(_canClickCook)
		{
			//不能烹饪 关闭系统
			HGameUI.alert2.showAlert1("",GTextEnum.Activity_end,GTextEnum.Okay,hide);
		}
	}

	#region 进度

	/// <summary>
	/// 展示分数
	/// </summary>
	private void ShowGroupScore()
	{
		// Completion is read once and shared by all groups.
		var isComplete=Part.allComplete(funcID);
		foreach(var item in _scoreGroupItems)
		{
			ShowScore(item,isComplete);
		}
	}

	/// <summary>
	/// 展示分数
	/// </summary>
	private void ShowScore(ScoreGroup item,bool isComplete)
	{
		var groupId=item.GroupId;
		var element=item.Element;
		// Skips a widget that is missing or has no transform.
		if(element==null||element.transform==null)
		{
			return;
		}

		// A missing reward set is treated as empty. It is cloned so that thresholds claimed
		// locally by OpenBox do not write into Data.
		var score=Data.groupScoreMap[groupId];
		var set=Data.groupRewardMap[groupId]??new IntSet();
		item.CurrentScore=score;
		item.CurrentRewardedScore=set.clone();
		//头像模型
		element.addScore.setActive(true);
		element.Spine_addScore.skeleton.AnimationState.SetAnimation(0,"idle",true);
		//隐藏文本
		element.Text_addScore.setActive(false);
		//隐藏飞行特效
		element.Effect_addScore.setActive(false);
		//刷新进度
		element.Text_score.setActive(false);
		// The bar starts at full height (mask height equals bar height), but it is shown again
		// only when the activity is not complete.
		element.Image_barMask.transform.sizeDelta=new Vector2(element.Image_barMask.transform.sizeDelta.x,element.Image_bar.transform.sizeDelta.y);
		element.reward.setActive(false);
		element.scoreBar.setActive(false);
		if(isComplete)
		{
			return;
		}

		//显示进度
		element.scoreBar.setActive(true);
		element.scoreBar.transform.localScale=Vector3.one;
		// preScoreIndex.key is the lower bound, currentScoreIndex.key the next threshold and its
		// value the reward config id. Example: pre 10, next 30, score 18 gives 8/20 and a 40% bar.
		Part.GetCurrentAndPreviousScore(funcID,groupId,item.CurrentRewardedScore,out var preScoreIndex,out var currentScoreIndex);
		// With no next threshold the bar stays visible but shows no text or reward.
		if(currentScoreIndex!=null)
		{
			var have=item.CurrentScore-preScoreIndex.key;
			var need=currentScoreIndex.key-preScoreIndex.key;

			//显示文本
			element.Text_score.setActive(true);
			element.Text_score.setString($"{have}/{need}");
			//进度条
			var percent=MathUtils.clamp((float)have/need,0,1);
			element.Image_barMask.transform.sizeDelta=new Vector2(element.Image_barMask.transform.sizeDelta.x,element.Image_bar.transform.sizeDelta.y*percent);

			//绑定奖励
			var rewardConfig=GMainLevelCollectRewardConfig.getG(currentScoreIndex.value);
			element.reward.setActive(true);
			element.reward.transform.localScale=Vector3.one;
			//设置Image
			element.Button_reward.transform.GetComponent<ImageLoader>().load(rewardConfig.imagePath);
			// The tip's reward id depends on the player's normal level at click time.
			element.Button_reward.click=() =>
			{
				var rewardId=GMainLevelCollectRewardConfig.getRewardId(currentScoreIndex.value,hme.hrole.getNormalLeveLevel());
				var showItems=RewardConfig.get(rewardId).getShowItems();
				HGameUI.itemTips.showTips(this,showItems,element.Button_reward.gameObject,true);
			};
		}
	}

	/// <summary>
	/// 展示
	/// </summary>
	private void ShowSelf()
	{
		_model.Spine_self.skeleton.AnimationState.SetAnimation(0,"idle",true);
		_model.Text_info.setString(!Part.allComplete(funcID)
			? GTextEnum.Cooking_event_desc1
			: GTextEnum.Cooking_event_desc2);
		_model.Image_cook.setActive(false);
	}

	#endregion

	#region 方法

	/// <summary>
	/// 刷新烹饪按钮
	/// </summary>
	private void RefreshCookButton()
	{
		// When not complete, shows cost as "have/need". The button turns gray with red text when
		// the player is short; OnCookClick then enters the main level instead of cooking.
		if(!Part.allComplete(funcID))
		{
			_model.Button_cook.setActive(true);
			_model.Text_cook.setString(GTextEnum.Cooking_event_desc3);
			var currencyId=MainConfig.scoreCurrency;
			var currency=hme.hrole.getCurrency(currencyId);
			var costNum=MainConfig.costNum;
			_model.Image_cost.load(GItemConfig.getG(GCurrencyConfig.getG(currencyId).bindItemID).icon);
			_model.Text_cost.setString($"{currency}/{costNum}");
			//红字
			if(currency>=costNum)
			{
				GGameUtils.setGrayButton(_model.Button_cook,false);
				_model.Text_cost.text.color=Color.white;
			}
			else
			{
				GGameUtils.setGrayButton(_model.Button_cook);
				_model.Text_cost.text.color=Color.red;
			}
		}
		else
		{
			_model.Button_cook.setActive(false);
		}
	}

	/// <summary>
	/// 刷新分数
	/// </summary>
	private void RefreshScore(ScoreGroup item, int addScore)
	{
		// Clears the action flag so CheckOpenBox can start. WaitingCallback then registers one
		// pending Reset for this group; every path through this group's chain ends in exactly one
		// ExecuteCallback(Reset).
		_isRunningAction=false;
		var element=item.Element;
		//所有动作执行完才执行此方法
		WaitingCallback(Reset);
		Part.GetCurrentAndPreviousScore(funcID,item.GroupId,item.CurrentRewardedScore,out var preScoreIndex,out var currentScoreIndex);
		// With no next threshold there is nothing to animate, so only this group's share of the
		// Reset count is released.
		if(currentScoreIndex==null)
		{
			element.Spine_addScore.skeleton.AnimationState.SetAnimation(0,"idle",true);
			ExecuteCallback(Reset);
			return;
		}

		//动画
		element.Spine_addScore.skeleton.AnimationState.SetAnimation(0,"idle_1",false).Complete+=_=>
		{
			// After idle_1 finishes, idle_2 loops and AddScore runs 100 ms later.
			element.Spine_addScore.skeleton.AnimationState.SetAnimation(0,"idle_2",true);
			setTimeOut(()=>
			{
				//可能会开启宝箱
				AddScore(item,addScore);
			},100);
		};
		//显示+X
		setTimeOut(()=>
		{
			// The "+X" text appears 1000 ms after start whether or not idle_1 has finished;
			// AddScore's flying effect starts from this text's position.
			element.Text_addScore.setActive(true);
			element.Text_addScore.setString($"+{addScore}");
		},1000);
	}

	/// <summary>
	/// 增加分数 进度条
	/// </summary>
	private void AddScore(ScoreGroup item,int addScore,bool isAction=false)
	{
		var element=item.Element;
		//增加分数
		Part.GetCurrentAndPreviousScore(funcID,item.GroupId,item.CurrentRewardedScore,out var preScoreIndex,out var currentScoreIndex);
		// No threshold is left: the reward is shrunk away. After 100 ms a continuation that
		// followed a box clears the flag and checks for more boxes, then this group's Reset share
		// is released.
		if(currentScoreIndex==null)
		{
			//隐藏入口
			OnScoreFull(item);
			setTimeOut(()=>
			{
				if(isAction)
				{
					_isRunningAction=false;
					CheckOpenBox();
				}
				ExecuteCallback(Reset);
			},100);
			return;
		}

		// isAction marks a continuation after OpenBox has claimed a threshold, so
		// currentScoreIndex is already the following one; the reward button is rebound and pops
		// in.
		if(isAction)
		{
			//绑定奖励
			var rewardConfig=GMainLevelCollectRewardConfig.getG(currentScoreIndex.value);
			//设置Image
			element.Button_reward.transform.GetComponent<ImageLoader>().load(rewardConfig.imagePath);
			element.Button_reward.click=() =>
			{
				var rewardId=GMainLevelCollectRewardConfig.getRewardId(currentScoreIndex.value,hme.hrole.getNormalLeveLevel());
				var showItems=RewardConfig.get(rewardId).getShowItems();
				HGameUI.itemTips.showTips(this,showItems,element.Button_reward.gameObject,true);
			};
			element.reward.transform.localScale=Vector3.zero;
			element.reward.transform.DOScale(1,AddScoreDuration);
		}

		// Example: pre 10, next 30, CurrentScore 25, addScore 12 gives have 15 and need 20. Since
		// 27 is at least 20, a box is queued with leftover 7. OpenBox then sets the score to 30
		// and calls AddScore(...,7,true), which shows 0 to 7 toward the following threshold.
		var have=item.CurrentScore-preScoreIndex.key;
		var need=currentScoreIndex.key-preScoreIndex.key;
		// A zero or negative amount snaps the bar to its current value without a tween.
		if(addScore<=0)
		{
			element.Text_score.setString($"{have}/{need}");
			var percent=MathUtils.clamp((float)have/need,0,1);
			element.Image_barMask.transform.sizeDelta=new Vector2(element.Image_barMask.transform.sizeDelta.x,element.Image_bar.transform.sizeDelta.y*percent);
			setTimeOut(()=>
			{
				if(isAction)
				{
					_isRunningAction=false;
					CheckOpenBox();
				}
				ExecuteCallback(Reset);
			},100);
			return;
		}

		//非动作执行
		if(!isAction)
		{
			//执行飞行特效
			element.Effect_addScore.transform.position=element.Text_addScore.transform.position;
			// The flight from the +X text to the bar plays only on the first pass, not on a
			// continuation after a box.
			element.Effect_addScore.setActive(true);
			element.Effect_addScore.transform.DOMove(element.scoreBar.transform.position,AddScoreDuration).OnComplete(() =>
			{
				element.Effect_addScore.setActive(false);
				element.Effect_addScore.transform.position=element.Text_addScore.transform.position;
			});
		}
		//进度条
		if(have+addScore>=need)
		{
			// Crossing a threshold queues a box and its leftover. This branch never releases
			// Reset; the continuation AddScore started by OpenBox does that later.
			_groupOpenBoxMap[item.GroupId]=currentScoreIndex;
			_groupAddScoreMap[item.GroupId]=have+addScore-need;
			// The 600 ms delay on the first pass is longer than the 0.5 s flight, so the bar
			// starts moving after the effect arrives; continuations wait only 100 ms.
			setTimeOut(()=>
			{
				//进度条动画
				DOTween.To(()=>
					{
						// The tween runs an integer from have up to need, rewriting the text and
						// the mask height each step.
						return have;
					},
					v =>
					{
						element.Text_score.setString($"{v}/{need}");
						var percent=MathUtils.clamp((float)v/need,0,1);
						element.Image_barMask.transform.sizeDelta=new Vector2(element.Image_barMask.transform.sizeDelta.x,element.Image_bar.transform.sizeDelta.y*percent);
					},
					need,AddScoreDuration).OnComplete(() =>
					{
						if(isAction)
						{
							_isRunningAction=false;
						}
						CheckOpenBox();
					});
			},isAction ? 100 : 600);
		}
		else
		{
			//进度条
			setTimeOut(()=>
			{
				//进度条动画
				DOTween.To(()=>
					{
						return have;
					},
					v =>
					{
						element.Text_score.setString($"{v}/{need}");
						var percent=MathUtils.clamp((float)v/need,0,1);
						element.Image_barMask.transform.sizeDelta=new Vector2(element.Image_barMask.transform.sizeDelta.x,element.Image_bar.transform.sizeDelta.y*percent);
					},
					have+addScore,AddScoreDuration).OnComplete(() =>
				{
					if(isAction)
					{
						_isRunningAction=false;
					}
					CheckOpenBox();
					ExecuteCallback(Reset);
				});
			},isAction ? 100 : 600);
		}

		// CurrentScore updates immediately; the delayed tweens use the captured have, so this
		// increment does not affect them.
		item.CurrentScore+=addScore;
	}
	#endregion

	#region 宝箱
	/// <summary>
	/// 宝箱打开状态
	/// </summary>
	private readonly IntIntMap _groupAddScoreMap=new IntIntMap();
	/// <summary>
	/// Pending boxes, keyed by group id, each holding a (threshold, reward config id) pair;
	/// _groupAddScoreMap holds the matching leftover scores that OpenBox feeds back into AddScore.
	/// </summary>
	private readonly IntObjectMap<DIntData> _groupOpenBoxMap=new IntObjectMap<DIntData>();

	/// <summary>
	/// 开启宝箱
	/// </summary>
	private void OpenBox(int groupId,DIntData scoreReward)
	{
		// Set first so that CheckOpenBox calls from other groups' finishing tweens return early
		// while this box plays.
		_isRunningAction=true;
		var rewardConfig=GMainLevelCollectRewardConfig.getG(scoreReward.value);
		var rewardId=GMainLevelCollectRewardConfig.getRewardId(scoreReward.value,hme.hrole.getNormalLeveLevel());
		var items=RewardConfig.get(rewardId).getShowItems();

		// Group ids in the pending map come only from _scoreGroupItems entries, so the lookup
		// finds a match.
		var scoreGroup=_scoreGroupItems.First(i => i.GroupId==groupId);
		// Claims the threshold locally: the score snaps to it and its key joins the rewarded set,
		// so the next lookup moves to the following threshold.
		scoreGroup.CurrentScore=scoreReward.key;
		scoreGroup.CurrentRewardedScore.add(scoreReward.key);
		var addScore=_groupAddScoreMap[groupId];
		_groupAddScoreMap.remove(groupId);
		//宝箱layout
		_model.box.setActive(true);
		//Layout
		_model.Anchor_spine.transform.position=scoreGroup.Element.Button_reward.transform.position;
		// The box starts at the reward button at one tenth scale, then moves to the anchor origin
		// and grows to full size over AddScoreDuration.
		_model.Anchor_spine.transform.localScale=Vector3.one*0.1f;
		_model.Spine_box.setActive(false);
		// The sequence runs from Spine_box's over callback, set before load is called: idle
		// animation, move, open animation, hide the box, show the reward popup, then resume
		// AddScore with the leftover once the popup hides.
		_model.Spine_box.setOverFunc(()=>
		{
			_model.Spine_box.setActive(true);
			_model.Spine_box.skeletonGraphic.AnimationState.SetAnimation(0,rewardConfig.idleAnimation,false);
			_model.Anchor_spine.transform.DOLocalMove(Vector3.zero,AddScoreDuration).OnComplete(() =>
			{
				//开启宝箱
				_model.Spine_box.skeletonGraphic.AnimationState.SetAnimation(0,rewardConfig.openAnimation,false).Complete+=_=>
				{
					//收回宝箱
					_model.box.setActive(false);
					//继续增加分数
					HGameUI.awesomeItem.addHideOverCall(()=>
					{
						AddScore(scoreGroup,addScore,true);
					});
					HGameUI.awesomeItem.show(items);
				};
			});
			_model.Anchor_spine.transform.DOScale(1,AddScoreDuration);
		});
		//展示宝箱 宝箱的icon在【宝箱动画】中切换
		_model.Spine_box.load(rewardConfig.spinePath);
	}

	/// <summary>
	/// 检查开启宝箱
	/// </summary>
	private void CheckOpenBox()
	{
		if(_isRunningAction)
		{
			return;
		}

		if(_groupOpenBoxMap.isEmpty())
		{
			return;
		}

		// Opens at most one box per call, favoring lower group ids; the next box waits for that
		// box's continuation to call CheckOpenBox again.
		foreach(var item in _scoreGroupItems)
		{
			var scoreReward=_groupOpenBoxMap.get(item.GroupId);
			//没可开启的的宝箱
			if(scoreReward==null)
			{
				continue;
			}
			_groupOpenBoxMap.remove(item.GroupId);
			OpenBox(item.GroupId,scoreReward);
			break;
		}
	}
	#endregion

	/// <summary>
	/// 重置
	/// </summary>
	private void Reset()
	{
		// Re-enables the touch that the result handler disabled.
		GUIControl.setTouchEnabled(true,30000);
		// On completion, every visible score bar shrinks away, the info text and cook button
		// switch to the completed state, and event 757 is sent with ActivityId.
		var isComplete=Part.allComplete(funcID);
		foreach(var item in _scoreGroupItems)
		{
			var element=item.Element;
			if(isComplete)
			{
				element.Spine_addScore.skeleton.AnimationState.SetAnimation(0,"idle",true);
				element.Text_addScore.setActive(false);
				//入口弹出
				if(element.scoreBar.gameObject.activeSelf)
				{
					element.scoreBar.transform.DOScale(0,AddScoreDuration).OnComplete(() =>
					{
						element.scoreBar.setActive(false);
					});
				}
			}
		}

		//活动完成
		//所有入口刷新
		if(isComplete)
		{
			_model.Text_info.setString(GTextEnum.Cooking_event_desc2);
			_model.Button_cook.setActive(false);
			//告知所有入口刷新
			hme.dispatch(757,ActivityId);
			_canClickCook=true;
		}
		else
		{
			_canClickCook=true;
		}

		// Shows the deferred activity-end alert that onActivityEnd skipped while cooking was in
		// progress.
		if(_activityEnd)
		{
			HGameUI.alert2.showAlert1("",GTextEnum.Activity_end,GTextEnum.Okay,hide);
		}
	}

	/// <summary>
	/// 分数满了
	/// </summary>
	private void OnScoreFull(ScoreGroup item)
	{
		var element=item.Element;
		// Acts only when the reward is visible: it fills the bar completely, hides the score text
		// and shrinks the reward away.
		if(!element.reward.gameObject.activeSelf)
		{
			return;
		}

		element.Text_score.setActive(false);
		element.Image_barMask.transform.sizeDelta=new Vector2(element.Image_barMask.transform.sizeDelta.x,element.Image_bar.transform.sizeDelta.y);
		element.reward.transform.DOScale(0,AddScoreDuration).OnComplete(() =>
		{
			element.reward.setActive(false);
		});
	}

	#region 回调控制
	/// <summary>
	/// 回调记数器
	/// </summary>
	private readonly SMap<Action,int> _waitingCallbackCount=new SMap<Action,int>();
	
	/// <summary>
	/// 等待回调
	/// </summary>
	private void WaitingCallback(Action cb)
	{
		if(cb==null)
		{
			return;
		}

		// Counts pending registrations per delegate. With three groups the count reaches 3, and
		// Reset runs on the third matching ExecuteCallback.
		var count=_waitingCallbackCount.getOrDefault(cb,0);
		_waitingCallbackCount.put(cb,count+1);
	}
	
	/// <summary>
	/// 执行回调
	/// </summary>
	private void ExecuteCallback(Action cb)
	{
		if(cb==null)
		{
			return;
		}

		//防止回调执行在前
		TimeDriver.instance.callLater(() =>
		{
			//没有等待执行
			if(_waitingCallbackCount==null||!_waitingCallbackCount.contains(cb))
			{
				// With nothing registered, the callback runs straight away on the deferred call.
				cb();
			}
			else
			{
				// Each deferred call lowers the count by one; at zero the entry is removed and the
				// callback runs, so any later call runs it directly.
				var count=_waitingCallbackCount.get(cb)-1;
				if(count<=0)
				{
					_waitingCallbackCount.remove(cb);
					cb();
				}
				else
				{
					_waitingCallbackCount.put(cb,count);
				}
			}
		});
	}
	#endregion
}
