/*
 * Drives a popup for a timed event in which a win count (partData.winningNum) unlocks staged
 * rewards; each stage's threshold and reward id come from the config's stageRewards. onEnter reads
 * a saved first-open flag and shows either the intro view or the progress view. The progress view
 * runs RushEnterUI, which builds the markers, sets the slider and the next-reward panel, and
 * grants every stage that has been reached but not claimed. Markers, their slider fractions and
 * their Spine name prefixes sit in lists indexed by stage, so InitRewardList must run before the
 * other Rush and Check steps.
 */
using System;
using System.Collections.Generic;
using Logic.Data;
using DG.Tweening;
using GamePlus.Analysis;
using ShineEngine;
using Spine.Unity;
using src.game.view.tool;
using src.hotfix.logUtils;
using TriPeaks.Global;
using UnityEngine;
using Random = UnityEngine.Random;

public class HThreeDayUI : HGameUIBase
{
	public HPlayer hme = HGameC.player;
	private UIModel_threeDayUI _model;

	/// <summary>
	/// One entry per visible marker, in stage order; index i here matches stageRewards[i] and
	/// spineName[i].
	/// </summary>
	private List<ThreeDayItem> transList = new List<ThreeDayItem>(4);
	private List<string> spineName = new List<string>(4);
	private string spineName1 = "lv";
	private string spineName2 = "lan";
	private string spineName3 = "zi";
	private string spineName4 = "hong";

	private List<ItemCommonShowTool> currRewardItem = new List<ItemCommonShowTool>();

	private ContinuousLevelData partData;//活动数据
	private DIntData[] stageRewards;//奖励点

	private int threePos;

	private bool isFirstOpen;

	protected override UIModel createModel()
	{
		return _model = new UIModel_threeDayUI();
	}

	protected override void registLogics()
	{
		base.registLogics();
	}

	protected override void init()
	{
		base.init();
		_model.Button_close.click = ClickClose;
		_model.Button_level.click = OnClickPlay;
		currRewardItem.Add(new ItemCommonShowTool(_model.itemCommon0, CommonTextPosition.UP));
		currRewardItem.Add(new ItemCommonShowTool(_model.itemCommon1, CommonTextPosition.UP));
	}

	protected override void dispose()
	{
		base.dispose();
		currRewardItem.Clear();
	}

	protected override void onEnter()
	{
		base.onEnter();
		_model.mask.setActive(false);
		RushLang();

		// funcMap is indexed directly by funcID, so the player's event data must already hold an
		// entry for it.
		partData = hme.continuousLevel.getHPartData().funcMap[funcID];//当前活动数据
		GContinuousLevelMainConfig config = GContinuousLevelMainConfig.getG(funcID);
		stageRewards = config.stageRewards;//关卡奖励

		// SetFirstData writes false under this same key, and that keeps the intro view from
		// showing again.
		isFirstOpen = HGameC.playerSave.getBool(ConstData.EVENT_START_ACTION + SystemEnum.THREE_DAY.ToString());//是否是第一次打开
		RushTime();
		if (isFirstOpen)
		{
			_model.joinRoot.setActive(false);
			_model.nojoinRoot.setActive(true);
			_model.joinBg.setActive(false);
			_model.nojoinBg.setActive(true);

			// The guide fires only while the new-hand setting is on and the guide key is still 0;
			// saving 1 straight after limits it to one showing.
			if (IsTutor())
			{
				GameC.guide.triggerEvent(GuideEventType.THREE_DAY_SHOW);
				hme.system.saveKeepInt(HKeep.THREE_DAY_EVENT_GUIDE_KEY, 1);
			}
		}
		else
		{
			_model.joinRoot.setActive(true);
			_model.nojoinRoot.setActive(false);
			_model.joinBg.setActive(true);
			_model.nojoinBg.setActive(false);

			RushEnterUI();
		}
		EventTracker.Instance().LogEventThinkData("threedays_open");
	}

	private void RushEnterUI()
	{
		InitRewardList();
		RushSlider();
		RushReward();
		CheckReward();
	}
	private bool IsTutor()
	{
		return BaseSetting.needNewHand && hme.system.getKeepInt(HKeep.THREE_DAY_EVENT_GUIDE_KEY) == 0;
	}

	private void RushTime()
	{
		long now = DateControl.getTimeMillis();
		// Milliseconds left until the event ends; zero or less means the event is over and the
		// closing alert shows at once.
		long time = hme.funEventGroup.getEventEndTime(SystemEnum.THREE_DAY, -1) - now;

		if (time <= 0)
		{
			TimeEnd();
		}
		else
		{
			initTime(_model.node_time.transform, time, TimeEnd);
		}
	}

	private void TimeEnd()
	{
		HGameUI.alert2.showAlert1(string.Empty, GTextEnum.Activity_end, GTextEnum.Ok, hide);
	}

	private void RushLang()
	{
		_model.Text_title.setString(GTextEnum.ThreeDayTitle);
		_model.Text_desc.setString(GTextEnum.ThreeDayDesc_1);
		_model.Button_level.setTextString(GTextEnum.Play);
	}

	/// <summary>
	/// With exactly three stages the third child is hidden and skipped, so the third stage uses the
	/// child after it.
	/// </summary>
	private void InitRewardList()
	{
		transList.Clear();
		for (int i = 0; i < _model.itemRoot.transform.childCount; i++)
		{
			Transform child = _model.itemRoot.transform.GetChild(i);
			if (stageRewards.Length == 3 && i == 2)
			{
				child.gameObject.SetActive(false);
			}
			else
			{
				child.gameObject.SetActive(true);
				transList.Add(new ThreeDayItem
				{
					trans = child
				});
			}
		}
		
		
		// Slider fractions: the first marker sits at 0.2 and the last at 1. The rest sit at 0.55
		// with three markers, or at 0.4 and 0.7 with four.
		transList[0].rat = 0.2f;
		transList[transList.Count - 1].rat = 1f;
		if (transList.Count == 3)
		{
			transList[1].rat = 0.55f;
		}
		else
		{
			transList[1].rat = 0.4f;
			transList[2].rat = 0.7f;
		}

		if (transList.Count == 3)
		{
			Vector3 pos = transList[1].trans.localPosition;
			pos.x = threePos;
			transList[1].trans.localPosition = pos;
		}
		
		// Needs at least as many markers as stages; key is the win count needed and value is the
		// reward config id.
		for (int i = 0; i < stageRewards.Length; i++)
		{
			transList[i].data = stageRewards[i];
		}
		spineName.Clear();
		spineName.Add(spineName1);
		spineName.Add(spineName2);
		// With three stages the third prefix is left out, so spineName stays aligned with the
		// markers.
		if (stageRewards.Length != 3)
		{
			spineName.Add(spineName3);
		}
		spineName.Add(spineName4);
		


	}

	private void RushSlider()
	{
		int firstpos = -1;
		for (int i = 0; i < transList.Count; i++)
		{
			Transform right = transList[i].trans.Find("right");
			SkeletonGraphic rightIcon = transList[i].trans.Find("rightIcon").GetComponent<SkeletonGraphic>();
			right.gameObject.SetActive(partData.receiveIDs.contains(stageRewards[i].key));
			// Reached and claimed plays _open1 and reached but unclaimed plays _idle. The first
			// unreached marker plays _idle1; any later ones play _idle.
			if (transList[i].data.key <= partData.winningNum)
			{
				if (partData.receiveIDs.contains(stageRewards[i].key))
				{
					rightIcon.AnimationState.SetAnimation(0, spineName[i] +"_open1", true);
				}
				else
				{
					rightIcon.AnimationState.SetAnimation(0, spineName[i] +"_idle", true);
				}
			}
			else
			{
				if (firstpos <0)
				{
					firstpos = i;
					rightIcon.AnimationState.SetAnimation(0, spineName[i] +"_idle1", true);
				}
				else
				{
					rightIcon.AnimationState.SetAnimation(0, spineName[i] +"_idle", true);
				}
			}


		}
		if (firstpos < 0)
		{
			_model.Slider.value = 1f;
			return;
		}
		
		int Aslider = 0;
		float AsliderRat = 0f;
		int Bslider = 0;
		float BsliderRat = 0f;
		// For the first marker the lower end stays at win count 0 and fraction 0.
		if (firstpos != 0)
		{
			Aslider = transList[firstpos - 1].data.key;
			AsliderRat = transList[firstpos - 1].rat;
		}

		Bslider = transList[firstpos].data.key;
		BsliderRat = transList[firstpos].rat;


		// Example with keys 3, 6, 10, 15 and 7 wins: firstpos is 2, so A is 6 at 0.4 and B is 10
		// at 0.7. Then t = (7-6)/(10-6) = 0.25 and the slider is 0.4 + 0.3 * 0.25 = 0.475.
		float sliderValue = Mathf.Lerp(AsliderRat, BsliderRat, (partData.winningNum-Aslider) * 1f / (Bslider-Aslider));
		_model.Slider.value = sliderValue;
	}

	private void RushReward()
	{
		int index = -1;
		for (int i = 0; i < transList.Count; i++)
		{
			if (transList[i].data.key > partData.winningNum)
			{
				index = i;
				break;
			}
		}

		// With every stage reached the last marker is used, and the remaining count shown becomes
		// zero or negative.
		if (index < 0)
		{
			index = transList.Count - 1;
		}

		DIntData currData = transList[index].data;
		// With keys 3, 6, 10, 15 and 7 wins, index is 2 and the text gets 10 - 7 = 3.
		_model.rewardTipsText.setString(string.Format(GTextEnum.ThreeDayDesc_2, (currData.key - partData.winningNum).ToString()));
		SList<ItemData> reward = RewardConfig.get(currData.value).getShowItems();
		// Only two display slots exist; items past the second are not shown and empty slots are
		// hidden.
		for (int i = 0; i < currRewardItem.Count; i++)
		{
			if (i >= reward.length())
			{
				currRewardItem[i].setActive(false);
			}
			else
			{
				currRewardItem[i].setActive(true);
				currRewardItem[i].itemDataCoefficient(reward[i],1);
			}
		}

		_model.addicon.setActive(reward.length() > 1);
		
		float posx = transList[index].trans.localPosition.x;
		Vector3 p = _model.dir.transform.localPosition;
		p.x = posx;
		_model.dir.transform.localPosition = p;
	}
	
	/// <summary>
	/// Closing also clears the first-open flag, so the intro view is skipped next time even if Play
	/// was never pressed.
	/// </summary>
	private void ClickClose()
	{
		SetFirstData();
		hide();
	}

	private void OnClickPlay()
	{
		// On first open, Play only switches to the progress view, which may grant reached rewards;
		// otherwise it closes and starts the main level.
		if (isFirstOpen)
		{
			_model.joinRoot.setActive(true);
			_model.nojoinRoot.setActive(false);
			_model.joinBg.setActive(true);
			_model.nojoinBg.setActive(false);
			isFirstOpen = false;
			SetFirstData();
			RushEnterUI();
		}
		else
		{
			hide();
			hme.hrole.enterMainLevel();
		}

		GameC.guide.triggerEvent(GuideEventType.THREE_DAY_PLAY);
	}

	protected override void onExit()
	{
		base.onExit();

	}

	private void SetFirstData()
	{
		HGameC.playerSave.setBool(ConstData.EVENT_START_ACTION + SystemEnum.THREE_DAY.ToString(), false);
	}

	/// <summary>
	/// Merges the items of every reached, unclaimed stage into one list. The fly-out animation runs
	/// only for the last stage granted.
	/// </summary>
	private void CheckReward()
	{
		SList<ItemData> data = new SList<ItemData>();
		int index = -1;
		for (int i = 0; i < stageRewards.Length; i++)
		{
			if (partData.winningNum >= stageRewards[i].key && !partData.receiveIDs.contains(stageRewards[i].key))
			{
				SList<ItemData> Rewarditem = RewardConfig.get(stageRewards[i].value).getShowItems();
				data.addAll(Rewarditem);
				hme.continuousLevel.AddReward(SystemEnum.THREE_DAY, stageRewards[i].key);
				index = i;
				
				EventTracker.Instance().Add("reward_id",stageRewards[i].key).Add("reward_array",ItemLogUtils.GetItemArrayByReward(Rewarditem)).LogEventThinkData("threedays_reward");
			}
		}

		if (index >= 0)
		{
			// If every stage key is in receiveIDs after granting, the event is removed and the
			// window hides once the reward popup closes.
			bool isAllGet = true;
			for (int i = 0; i < stageRewards.Length; i++)
			{
				if (!partData.receiveIDs.contains(stageRewards[i].key))
				{
					isAllGet = false;
					break;
				}
			}

			if (isAllGet)
			{
				hme.funEventGroup.removeCloseEvent(SystemEnum.THREE_DAY);
			}
			
			_model.mask.setActive(true);
			ContinuousLevelGotRewardCWData wData = new ContinuousLevelGotRewardCWData();
			wData.funcId = funcID;
			GameC.offline.addOfflineWork(wData);
			((BagPart) hme.hbag).addItems(data,ReasonEnum.THREE_DAY_REWARD);

			ThreeDayItem item = transList[index];
			Transform flyObj = item.trans.Find("rightIcon");
			Vector3 scale = flyObj.localScale;
			Vector3 pos = flyObj.localPosition;
			// Keeping the world position makes the icon start where it sat on the marker; its
			// local position and scale were saved for the restore.
			flyObj.transform.SetParent(_model.mask.transform, true);

			// Wait 0.5 s, then shrink to 0.7 while moving to local (0, -100) over 0.5 s, play
			// _open once, wait 1 s and show the reward popup.
			Sequence s = DOTween.Sequence();
			s.AppendInterval(0.5f);
			s.Append(flyObj.DOScale(0.7f, 0.5f).SetEase(Ease.OutCubic).SetAutoKill());
			s.Join(flyObj.DOLocalMoveX(0f, 0.5f).SetEase(Ease.Linear).SetAutoKill());
			s.Join(flyObj.DOLocalMoveY(-100f, 0.5f).SetEase(Ease.OutCubic).SetAutoKill());
			s.AppendCallback(() =>
			{
				flyObj.GetComponent<SkeletonGraphic>().AnimationState.SetAnimation(0, spineName[index] +"_open", false);
			});

			s.AppendInterval(1);
			s.AppendCallback(() =>
			{
				HGameUI.awesomeItem.show(data);
				
				// On popup close the icon goes back to its marker with its saved local values as
				// the first child, the mask hides and markers and slider are redrawn.
				HGameUI.awesomeItem.setHideOverCall(() =>
				{
					flyObj.transform.SetParent(item.trans.transform, false);
					flyObj.transform.localPosition = pos;
					flyObj.transform.localScale = scale;
					flyObj.SetSiblingIndex(0);
					_model.mask.gameObject.SetActive(false);
					RushSlider();
					if (isAllGet)
					{
						hide();
					}
				});
			});

		}

	}

	/// <summary>
	/// One marker: its transform, its fraction along the slider and its stage data.
	/// </summary>
	public class ThreeDayItem
	{
		public Transform trans;
		public float rat;
		public DIntData data;
	}
}
