/*
 * Drives a dig-activity screen. On entry it reads the player's dig data for this function and
 * hides itself if the activity is closed. Otherwise it starts the end-time countdown and refreshes
 * the title, the currency column and a horizontally scrolled row of per-round reward boxes with a
 * progress slider. OnExcavateBack plays a hit or miss effect over the dug cell, and RushReward
 * chains the collect effect, slider fill, box opening and reward popup, ending in ChangeMain. A
 * shared input mask stays on during these animations, and isDigPlaying and lastIndex carry state
 * from the dig result to the round-end sequence.
 */
using System;
using System.Collections.Generic;
using ShineEngine;
using DG.Tweening;
using hotfix;
using src.game.view.tool;
using TaskCoroutine;
using UnityEngine;
using UnityEngine.UI;
using Random = System.Random;

public class HExcavateMapUI:HGameUIBase
{
	public HPlayer hme=HGameC.player;
	UIModel_excavateMapUI _model;
	EnterLevelBtnViewTool _enterLevelBtnViewTool;
	/// <summary>
	/// Throttles the start button: OnButtonStartClick ignores clicks until this reports over, then
	/// restarts it.
	/// </summary>
	TimePassData _clickTimePassData=TimePassData.createForOver(500);
	/// <summary>
	/// Reward box slots. The model's template box is always entry 0; RushTopReward clones more as
	/// needed and only hides surplus slots, never removing them.
	/// </summary>
	List<RandReward> randRewardItemList = new List<RandReward>();

	/// <summary>
	/// True from a dig result until its effect finishes; RushReward reads it to delay the round-end
	/// sequence.
	/// </summary>
	bool isDigPlaying = false;

	int _activityId;

	/// <summary>
	/// Index into view.currExDataList of the item the latest dig completed, or -1; PlayRoundEnd
	/// reads it later through RushReward.
	/// </summary>
	int lastIndex;

	protected override UIModel createModel()
	{
		return _model=new UIModel_excavateMapUI();
	}

	protected override void registLogics()
	{
		base.registLogics();
	}

	/** 页面打开前摆放位置为止 */
	protected override void init()
	{
		base.init();

		_model.btn_close.click=()=>OnClickClose();
		_model.Button_help.click = () => OnButtonHelpClick();
		_model.btnGiftShow.click = () => OnClickBuyPhysical();

		_enterLevelBtnViewTool = new EnterLevelBtnViewTool(_model.Button_start,()=>OnButtonStartClick());
		// Adding the template first guarantees slot 0 exists, which RushTopReward uses for the
		// slot width.
		randRewardItemList.Add(new RandReward(_model.randReward.transform));
		view = new ExcavateMapUIView();
		view.InitUI(_model.excavateGridMapUIItem);
	}

	/** 页面关闭后摆放位置为止 */
	protected override void dispose()
	{
		base.dispose();
		
		_enterLevelBtnViewTool?.Dispose();
		_enterLevelBtnViewTool =null;

		randRewardItemList.Clear();
		if (view!=null)
		{
			view.onDispose();
		}
	}

	/** 每次打开ui时执行(第一次适在init后,并且在show()前) */
	protected override void onEnter()
	{
		base.onEnter();
		_activityId = GActivityConfig.getIDByFunctionID(funcID);
		// Most methods read currData, so it must be set here before any refresh.
		currData = hme.excavateMap.getHPartData().funcMap[funcID];
		if(!currData.isOpen)
		{
			hide();
			return;
		}

		InitTime();
		
		
		// Clears overlays and masks a previous visit may have left active.
		_model.excavateSpineTran.setActive(false);
		_model.mask.setActive(false);
		_model.blackMask.setActive(false);
		RushAllUI();
		view.RushUI(funcID);
		if (IsTutor())
		{
			GameC.guide.triggerEvent(GlobalGuideEvent.OPEN_EXCAVATE_MAP);
		}
		((PeltaLor.Analysis.EventLog)PeltaLor.Analysis.EventTracker.Instance()).Add("qiaozhuan_level_ID", (object)currData.rounds).Add("left_hoe_num", (object)GetEngrgyCount()).LogEventThinkData("qiaozhuan_open");
	}

	private void RushAllUI()
	{
		_enterLevelBtnViewTool.RefreshLevel();
		RushTitle();
		RushTime();
		RushStrength();
		RushTopReward();
	}

	private void RushTitle()
	{
		_model.titleText.setString(GTextEnum.ExcavateMapTitle);
	}
	
	private void RushTime()
	{
		initTime(545, _model.node_time.transform);
	}

	private void RushTopReward()
	{
		// The number of entries in the level config dictionary is used as the number of rounds.
		// For example, with 5 rounds and 1 slot, 4 clones are made.
		int count = GExcavateMapLevelConfig.getGDic().Count;
		int curr = randRewardItemList.Count;
		if (curr < count)
		{
			int addCount = (count - curr);
			for (int i = 0; i < addCount; i++)
			{
				GameObject tempGO = UnityEngine.Object.Instantiate(_model.randReward.gameObject,_model.randReward.transform.parent);
				randRewardItemList.Add(new RandReward((RectTransform)tempGO.transform));
			}
		}

		for (int i = 0; i < randRewardItemList.Count; i++)
		{
			if (i < count)
			{
				int round = i+1;
				var levelConfig = GExcavateMapLevelConfig.getG(funcID, round);
				randRewardItemList[i].root.gameObject.SetActive(true);
				// Rounds already rewarded show openIcon[1]; the rest show openIcon[0].
				if (currData.roundsRewardList.contains(round))
				{
					randRewardItemList[i].box.skeleton.AnimationState.SetAnimation(0, levelConfig.openIcon[1], false);
				}
				else
				{
					randRewardItemList[i].box.skeleton.AnimationState.SetAnimation(0, levelConfig.openIcon[0], false);
				}

				randRewardItemList[i].text.text = round.ToString();
				randRewardItemList[i].index = round;
			}
			else
			{
				randRewardItemList[i].root.gameObject.SetActive(false);
			}
		}
		// The layout must be rebuilt so that Content's size reflects the active slots before its
		// width is copied.
		LayoutRebuilder.ForceRebuildLayoutImmediate(_model.Content.transform);
		var temp2 = _model.Background.transform.sizeDelta;
		// The background is 10 narrower than the content. The fill area reuses the same width but
		// keeps its own height, because temp2 is reused.
		temp2.x = _model.Content.transform.sizeDelta.x - 10;
		_model.Background.transform.sizeDelta = temp2;
		temp2.y = _model.SliderFillArea.transform.sizeDelta.y;
		_model.SliderFillArea.transform.sizeDelta = temp2;
		// The slider shows completed rounds: rounds 3 of 5 gives (3-1)/5 = 0.4.
		float offset = (float) ((currData.rounds - 1) * 1.0f / count);
		_model.Slider.value =offset;

		// Up to round 3 the row stays at the left. Later rounds scroll it by (rounds-3) slot
		// widths, clamped so it never scrolls past the content's end. For example, with slot 150
		// and round 6, moveX is 450; with a viewport of 600 and content of 900, 1050 > 900, so
		// moveX becomes 300.
		if (currData.rounds <= 3)
		{
			Vector3 temp = _model.Content.transform.anchoredPosition;
			temp.x = 0;
			_model.Content.transform.anchoredPosition = temp;
		}
		else
		{
			float moveX = (currData.rounds - 3) * randRewardItemList[0].root.sizeDelta.x;
			if (moveX+_model.scrollview.transform.sizeDelta.x > _model.Content.transform.sizeDelta.x)
			{
				moveX = _model.Content.transform.sizeDelta.x - _model.scrollview.transform.sizeDelta.x;
			}
			Vector3 temp = _model.Content.transform.anchoredPosition;
			temp.x = -1f * moveX;
			_model.Content.transform.anchoredPosition = temp;
		}
	}
	private void RushStrength()
	{
		// The column shows this function's energy currency and is left unchanged when no main
		// config exists.
		var config = GExcavateMapMainConfig.getG(funcID);
		if (config != null)
		{
			HGameUI.commonColumn.ChangeToCurrency(CurrencyType.usedItem,0,config.energyCurrency);
		}
	}

	/** ui关闭命令(此时包括ui已经关闭并且effect已经销毁) */
	protected override void onExit()
	{
		base.onExit();
	}


	void OnClickClose()
	{
		hide();
	}

	private void OnButtonHelpClick()
	{
		HGameUI.activityImageHelp.ShowTips(GTextEnum.Help_title,"",545,true, "");
	}

	ExcavateMapUIView view;
	ExcavateMapData currData;

	public void OnClickBuyPhysical()
	{
	}

	void OnButtonStartClick()
	{
		if(!_clickTimePassData.isOver())
			return;
		_clickTimePassData.reStart();
		GMainC.audio.playSoundByID(AudioEnum.EXCAVATE_START, true);
		hme.hrole.enterMainLevel(null,null);
	}

	/// <summary>
	/// Builds "id:num;id:num" from the reward's items, so (1,5) and (2,3) give "1:5;2:3". Type 0 is
	/// logged as an ad grant; any other type is logged as a purchase.
	/// </summary>
	void BuyGiftPoint(int type, int productId, int rewardId, float payNum)
	{
		SList<ItemData> tempRewardList = RewardConfig.get(rewardId).getShowItems();
		string rewardStr = "";
		for (int i = 0; i < tempRewardList.Count; i++)
		{
			if (i > 0)
			{
				rewardStr += ";";
			}

			rewardStr = rewardStr + tempRewardList[i].id + ":" + tempRewardList[i].num;
		}

		if (type == 0)
		{
			((PeltaLor.Analysis.EventLog)PeltaLor.Analysis.EventTracker.Instance()).Add("ad_hoe_num", (object)rewardStr).LogEventThinkData("ad_hoe");
		}
		else
		{
			((PeltaLor.Analysis.EventLog)PeltaLor.Analysis.EventTracker.Instance()).Add("before_gold_num", (object)currData.rounds).Add("giftshopid", (object)productId).Add("reward_content", (object)rewardStr).LogEventThinkData("purchase_hoe");
		}
	}

	/** 收到奖励数据 */
	public void OnExcavateBack(DIntData data,bool isLocal=false)
	{
		((PeltaLor.Analysis.EventLog)PeltaLor.Analysis.EventTracker.Instance()).Add("digging_level", (object)currData.rounds).Add("left_hoe_num", (object)GetEngrgyCount()).Add("used_hoe_num", (object)GetUseCount()).LogEventThinkData("use_hoe");
		// The mask blocks input while the dig effect runs.
		isDigPlaying = true;
		_model.mask.setActive(true);
		// The cell is located via view.GetGridIndex(key, value), and the spine effect is placed at
		// its world position.
		ExcavateMapUIView.ExcavateGridImage gridImage = view.gridList[view.GetGridIndex(data.key, data.value)];
		_model.excavateSpineTran.transform.position = gridImage.trans.position;
		_model.excavateSpineTran.gameObject.SetActive(true);
		bool isAllCom = true;
		lastIndex = GetRewardDataIndex(data);
		if (lastIndex >= 0)
		{
			// Marks the found item done, then checks whether every item is done. If so, the
			// collect effect is skipped below.
			view.currExDataList[lastIndex].isCom = true;
			for (int i = 0; i < view.currExDataList.Count; i++)
			{
				if (!view.currExDataList[i].isCom)
				{
					isAllCom = false;
					break;
				}
			}
		}

		// Hit branch: the cell cover hides at 800 and the effect clears at 1200. The mask stays on
		// here; when not every item is done, PlayCollectEffect releases it.
		if (lastIndex>=0)
		{
			//播放一个特效 然后逻辑继续
			_model.effect2.gameObject.SetActive(true);
			_model.spine2.skeleton.AnimationState.SetAnimation(0,"show2",false);
			setTimeOut(() =>
			{
				gridImage.upTrans.gameObject.SetActive(false);
			},800);
			setTimeOut(() =>
			{
				_model.effect2.gameObject.SetActive(false);
				_model.excavateSpineTran.setActive(false);
				isDigPlaying = false;
				if (!isAllCom)
				{
					PlayCollectEffect(lastIndex);
				}
			},1200);
		}
		else
		{
			_model.effect1.gameObject.SetActive(true);
			_model.spine1.skeleton.AnimationState.SetAnimation(0, "show1", true);
			setTimeOut(() =>
			{
				gridImage.upTrans.gameObject.SetActive(false);
			},400);
			// Miss branch: the mask is released here. During the tutorial, saving keep int 972001
			// as 1 makes IsTutor false from then on.
			setTimeOut(() =>
			{
				_model.effect1.gameObject.SetActive(false);
				_model.excavateSpineTran.setActive(false);
				isDigPlaying = false;
				_model.mask.setActive(false);
				if (IsTutor())
				{
					GameC.guide.triggerEvent(GlobalGuideEvent.EXCAVATE_MAP);
					((Player)HGameC.player).system.saveKeepInt(972001,1);
				}
			},600);
		}
	}

	/// <summary>
	/// Returns -1 unless the cell's gridS value is positive and some item both covers that cell
	/// (IsCurrXy) and is reported complete (IsItemCom). The first match wins.
	/// </summary>
	private int GetRewardDataIndex(DIntData pos)
	{
		int result = -1;
		if (currData.gridS[pos.key][pos.value] > 0)
		{
			for (int i = 0; i < view.currExDataList.Count; i++)
			{
				var lineData = view.currExDataList[i];
				if (hme.excavateMap.IsCurrXy(funcID,lineData.id, lineData.X, lineData.Y, pos.key, pos.value) && hme.excavateMap.IsItemCom(funcID,lineData.id, lineData.X, lineData.Y))
				{
					result = i;
					break;
				}
			}
		}

		return result;
	}
	/** 通关发奖励 */
	public void RushReward(int round,int reward)
	{
		((PeltaLor.Analysis.EventLog)PeltaLor.Analysis.EventTracker.Instance()).Add("digging_level", (object)currData.rounds).Add("reward_id", (object)reward).Add("used_hoe_num", (object)GetUseCount()).LogEventThinkData("receive_award");

		// While the dig effect is still playing, the round end waits 1000 before starting.
		if (isDigPlaying)
		{
			setTimeOut(() =>
			{
				// lastIndex is read when the timer fires, not when it is set.
				PlayRoundEnd(lastIndex, round, reward);
			}, 1000);
		}
		else
		{
			PlayRoundEnd(lastIndex,round,reward);
		}
	}

	/// <summary>
	/// Flies the item's piece from the grid into its background slot. It pops the scale to 1.3 and
	/// back, then moves, unrotates and resizes to the slot rect. On completion it returns the piece
	/// under the slot's parent, releases the mask and runs callBack.
	/// </summary>
	void PlayCollectEffect(int index, Action callBack = null)
	{
		view.RushTargetStatue();
		_model.mask.setActive(true);
		RectTransform bg = (RectTransform) view.bgImageList[index].bgLoader.transform;
		RectTransform up = (RectTransform)view.bgImageList[index].uploader.transform;
		// worldPositionStays true keeps the piece from jumping when moved under uplevel.
		up.SetParent(_model.uplevel.transform, true);
		Sequence seq = DOTween.Sequence();
		seq.Append(up.DOScale(1.3f,0.2f).SetEase(Ease.OutCubic).SetAutoKill());
		seq.Append(up.DOScale(1f,0.1f).SetEase(Ease.OutCubic).SetAutoKill());
		seq.SetDelay(0.3f);
		seq.Append(up.DOMoveX(bg.transform.position.x, 0.5f).SetEase(Ease.Linear));
		seq.Join(up.DOMoveY(bg.transform.position.y ,0.5f).SetEase(Ease.OutCubic));
		seq.Join(up.DOLocalRotate(Vector3.zero,0.5f).SetEase(Ease.OutCubic));
		seq.Join(up.DOSizeDelta(bg.rect.size,0.65f).SetDelay(0.1f).SetEase(Ease.InOutBounce).SetAutoKill());
		seq.onComplete = () =>
		{
			_model.mask.setActive(false);
			up.SetParent(bg.parent,true);
			if (callBack!=null)
			{
				callBack();
			}
		};
	}

	/// <summary>
	/// Runs the whole round-end chain: collect effect, slider fill, box flight and opening, reward
	/// popup, and then ChangeMain.
	/// </summary>
	void PlayRoundEnd(int index,int rounds,int rewardID)
	{
		PlayCollectEffect(index,() =>
		{
			_model.mask.setActive(true);
			int maxCount = GExcavateMapLevelConfig.getGDic().Count;
			var config = GExcavateMapLevelConfig.getG(funcID, rounds);
			// Fills the slider to rounds/maxCount (round 3 of 5 gives 0.6), then animates the box
			// in slot rounds-1.
			_model.Slider.SetManualValue( (float)(rounds) / maxCount, true, () =>
			{
				var reward = randRewardItemList[rounds-1];
				// The slot pose is saved so the box can be put back after the popup closes.
				var scale = reward.box.transform.localScale.x;
				var localPos=reward.box.transform.localPosition;
				
				_model.blackMask.gameObject.SetActive(true);
				view.HideBgImage();
				reward.box.transform.SetParent(_model.blackMask.transform);
				reward.box.gameObject.SetActive(false);
				reward.box.gameObject.SetActive(true);
				Sequence seq = DOTween.Sequence();
				seq.Append(reward.box.transform.DOScale(1f, 0.5f).SetEase(Ease.OutCubic).SetAutoKill());
				// Inserting at 0 runs the move alongside the 0.5 scale. The open animation
				// (openIcon[2]) starts at 0.5, and the reward popup appears at 1.5.
				seq.Insert(0,reward.box.transform.DOMoveX(_model.uplevel.transform.position.x,0.5f).SetEase(Ease.Linear).SetAutoKill());
				seq.Insert(0,reward.box.transform.DOMoveY(_model.uplevel.transform.position.y-3,0.5f).SetEase(Ease.OutCubic).SetAutoKill());
				seq.InsertCallback(0.5f, () =>
				{
					reward.box.skeleton.AnimationState.SetAnimation(0,config.openIcon[2],false);
				});
				seq.InsertCallback(1.5f, () =>
				{
					ShineEngine.SList<ItemData> rewardList = RewardConfig.get(rewardID).getShowItems();
					HGameUI.awesomeItem.show(rewardList);
					HGameUI.awesomeItem.setHideOverCall(() =>
					{
						// Restores the box into its slot with the saved local position and scale.
						reward.box.transform.SetParent(reward.root,false);
						reward.box.transform.localPosition = localPos;
						reward.box.transform.localScale = scale * Vector3.one;
						_model.blackMask.gameObject.SetActive(false);
						ChangeMain();
					});
				});
				
				
			});
			
		});
	}

	void ChangeMain()
	{
		// If the data is no longer open, the screen hides and broadcasts EXCAVATE_MAP_HIDE.
		// Otherwise it refreshes the rewards and rebuilds the grid in a task, and releases both
		// masks when that task ends.
		if (!currData.isOpen)
		{
			hide();
			hme.dispatch(GameEventType.EXCAVATE_MAP_HIDE,funcID);
			return;
		}
		RushTopReward();
		TaskManager.CreateTask(view.RushUISync(), _ =>
		{
			_model.blackMask.gameObject.SetActive(false);
			_model.mask.setActive(false);
		});
	}

	void OnClickRandReward(int rand,Transform root)
	{
		// Tips appear only for the current round and later rounds.
		if (rand >= currData.rounds)
		{
			int rewardID = GetRewardID(rand);
			HGameUI.itemTips.showTips(this,RewardConfig.get(rewardID).getShowItems(),root.gameObject,false,true);
		}
	}
	
	/// <summary>
	/// 得到当前难度应该得到的奖励
	/// </summary>
	/// <param name="rand"></param>
	/// <returns></returns>
	public int GetRewardID(int rand)
	{
		// The reward is looked up by funcID, then round, then the player's levelLevel.
		int currLevelLevel = hme.hrole.getHPartData().levelLevel;
		return GExcavateMapLevelConfig.scoreSectionTool.sectionToolDic.get(funcID).get(rand).get(currLevelLevel);
	}

	bool IsTutor()
	{
		// The tutorial applies only when new-hand mode is on and keep int 972001 is still 0.
		return BaseSetting.needNewHand && ((Player)HGameC.player).system.getKeepInt(972001) == 0;
	}

	private void InitTime()
	{
		GActivityConfig config = GActivityConfig.getG(_activityId);
		if (config == null)
		{
			return;
		}
		long currentTime = DateControl.getTimeMillis();
		// Milliseconds left until the config's next end time. A value of zero or less ends the
		// activity at once.
		long endTime = config.endTimeT.getNextTime() - currentTime;

		if (endTime <= 0)
		{
			onActivityEnd();
		}
		else
		{
			// Shows the remaining time immediately, then again on each countdown tick.
			OnActivityTimeTick(endTime);
			initTime(endTime,onActivityEnd,leftTime =>
			{
				OnActivityTimeTick(leftTime);
			});
		}
	}

	private void OnActivityTimeTick(long currentTime)
	{
		string str =TimeUtils.getDayOrTimeStringByMillis2(currentTime,false,true);
		_model.Text_giftShowTime.setText(str);
	}

	// 倒计时完成要做的事情
	protected virtual void onActivityEnd()
	{
		HGameUI.alert2.showAlert1(string.Empty, GTextEnum.Activity_end, GTextEnum.Ok,null, null, "");
		hide();
	}

	public long GetEngrgyCount()
	{
		GExcavateMapMainConfig config = GExcavateMapMainConfig.getG(funcID);
		return ((Player)hme).role.getCurrency(config.energyCurrency);
	}

	/// <summary>
	/// Counts dug cells across the jagged excavatedS grid; rows with 3 and 1 true cells give 4.
	/// </summary>
	public long GetUseCount()
	{
		int count = 0;
		for (int i = 0; i < currData.excavatedS.Length; i++)
		{
			for (int j = 0; j < currData.excavatedS[i].Length; j++)
			{
				if (currData.excavatedS[i][j])
				{
					count++;
				}
			}
		}
		return count;
	}

	public override bool ShowOwnColumn()
	{
		// Refreshes the currency column each time the base class asks whether to show it.
		RushStrength();
		return true;
	}

	void RegisterShopBuyFunc()
	{
		HGameUI.activityShop.SetBuyFunc(BuyGiftPoint);
	}

	/// <summary>
	/// Wraps one reward slot, which needs children named "image" and "text". A click forwards the
	/// slot's round and text transform to HGameUI.excavateMap.
	/// </summary>
	private class RandReward
	{
		public int index;
		public RectTransform root;
		public UISkeletonGraphic box;
		public Text text;
		public UIButton button;

		public RandReward(RectTransform trans)
		{
			root = trans;
			box=new UISkeletonGraphic();
			box.init(trans.Find("image").gameObject);
			text = trans.Find("text").GetComponent<Text>();
			button=new UIButton();
			button.init(trans.gameObject);
			button.click=OnClick;
		}

		void OnClick()
		{
			HGameUI.excavateMap.OnClickRandReward(index,text.transform);
		}
	}

	public string image1 = "activityRes/excavateMap/wgz_zy_yz1.png";
	public string image2 = "activityRes/excavateMap/wgz_zy_yz2.png";
}
