/*
 * Shows the mini-game victory panel. On entry it reads a victory parameter from the show arguments
 * and hides itself if none is given. Otherwise it fills the panel from either a function id, level
 * and reward config id, or a ready list of reward items. Both paths hide the reward row, then
 * after the 300 delay passed to TimeDriver they reveal it and fill pooled item views, which scale
 * in one after another through one DOTween sequence. The timeout key and the sequence are shared
 * state, cleared on exit and before each new fill, and the pooled views are destroyed on dispose.
 */
using System.Collections.Generic;
using DG.Tweening;
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

public class HMiniGameVictoryUI : HGameUIBase
{
	public HPlayer hme = HGameC.player;
	private UIModel_miniGameVictoryUI _model;

	/// <summary>
	/// -1 marks no pending timeout, and ClearTimeKey only cancels keys above zero.
	/// </summary>
	private int _timeKey = -1;

	/// <summary>
	/// Pool of cloned reward item views reused across openings; views beyond the current reward
	/// count stay hidden rather than being removed.
	/// </summary>
	private List<UIElement_awesomeitemSimple> _victoryViewItems = new List<UIElement_awesomeitemSimple>();

	private Sequence _sequence;
	private hotfix.MiniGameUtil.VictoryViewParam _victoryViewParam;

	protected override UIModel createModel()
	{
		return _model = new UIModel_miniGameVictoryUI();
	}

	protected override void registLogics()
	{
		base.registLogics();
	}

	protected override void init()
	{
		base.init();
		_model.Button.click = OnButtonDefeatClick;
		// The template stays hidden, and only its clones in _victoryViewItems are shown.
		_model.awesomeitemSimple.setActive(false);
	}

	public override bool escHide()
	{
		return false;
	}

	protected override void dispose()
	{
		base.dispose();
		if (_victoryViewItems != null)
		{
			for (var i = 0; i < _victoryViewItems.Count; i++)
			{
				if (_victoryViewItems[i].gameObject != null)
				{
					Object.Destroy(_victoryViewItems[i].gameObject);
				}
			}

			_victoryViewItems.Clear();
		}
	}

	protected override void onEnter()
	{
		base.onEnter();
		_victoryViewParam = null;
		// Only a VictoryViewParam in the first show argument is accepted; anything else leaves the
		// field null and the panel hides at once.
		if (_showArgs != null && _showArgs.Length > 0 && _showArgs[0] is hotfix.MiniGameUtil.VictoryViewParam param)
		{
			_victoryViewParam = param;
		}

		if (_victoryViewParam == null)
		{
			hide();
			return;
		}

		// The Function type shows the level text and looks up a reward config id, and every other
		// type shows the given item list.
		if (_victoryViewParam.Type == hotfix.MiniGameUtil.VictoryReward.Function)
		{
			OpenByFunctionId(_victoryViewParam.FunctionId, _victoryViewParam.Level, _victoryViewParam.RewardId);
		}
		else
		{
			OpenByRewardItems(_victoryViewParam.RewardItems);
		}

		// Plays the appear animation once, then loops idle when it completes.
		_model.spine.skeleton.AnimationState.SetAnimation(0, "chuxian", false).Complete += (t) =>
		{
			_model.spine.skeleton.AnimationState.SetAnimation(0, "idle", true);
		};
	}

	protected override void onExit()
	{
		base.onExit();
		ClearTimeKey();
		ClearTweener();
	}

	private void OnButtonDefeatClick()
	{
		hide();
	}

	public void OpenByFunctionId(int functionId, int level, int rewardId)
	{
		_model.setActive(true);
		_model.Text_tap.setString(GTextEnum.Click_to_close);
		_model.Text_level.setActive(true);
		_model.Text_level.setText(GTextEnum.ThreeClear_level + " " + level.ToString());
		ClearTimeKey();
		// The reward row stays hidden until the timeout fires, and ClearTimeKey first cancels any
		// timeout left from an earlier opening.
		_model.awesomeitemSimple.transform.parent.gameObject.SetActive(false);
		_timeKey = TimeDriver.instance.setTimeOut(() =>
		{
			_model.awesomeitemSimple.transform.parent.gameObject.SetActive(true);
			SetVictoryProp(rewardId);
		}, 300);
		GMainC.audio.playSoundByID(366, true);
		// For each listed id the guide event fires once: a saved keep-int flag set to 1 after
		// triggering stops it firing again, while case 792 asks CheckCanGuide instead.
		switch (functionId)
		{
			//三消
			case 792:
				if (hme.threeClear.CheckCanGuide(792003))
				{
					GameC.guide.triggerEvent(GuideEventType.ThreeClearVictoryEntry);
					HGameC.player.system.saveKeepInt(792003, 1);
				}
				break;
			//飞刀
			case 834:
				if (HGameC.player.system.getKeepInt(834003) == 0)
				{
					GameC.guide.triggerEvent(GuideEventType.OnTriggerEvent, "OnTheKnifeVictoryEntryTrigger");
					HGameC.player.system.saveKeepInt(834003, 1);
				}
				break;
			//水排序
			case 904:
				if (HGameC.player.system.getKeepInt(904003) == 0)
				{
					GameC.guide.triggerEvent(GuideEventType.OnTriggerEvent, "OnWaterSortVictoryEntryTrigger");
					HGameC.player.system.saveKeepInt(904003, 1);
				}

				break;
			//方块消除
			case 954:
				if (HGameC.player.system.getKeepInt(954004) == 0)
				{
					GameC.guide.triggerEvent(GuideEventType.OnTriggerEvent, "OnBlockVictoryEntryTrigger");
					HGameC.player.system.saveKeepInt(954004, 1);
				}

				break;
			//粘滞消除
			case 956:
				if (HGameC.player.system.getKeepInt(955003) == 0)
				{
					GameC.guide.triggerEvent(GuideEventType.OnTriggerEvent, "OnJamVictoryEntryTrigger");
					HGameC.player.system.saveKeepInt(955003, 1);
				}

				break;
		}
	}

	private void OpenByRewardItems(SList<ItemData> rewardItems)
	{
		_model.setActive(true);
		_model.Text_tap.setString(GTextEnum.Click_to_close);
		_model.Text_level.setActive(false);
		ClearTimeKey();
		_model.awesomeitemSimple.transform.parent.gameObject.SetActive(false);
		_timeKey = TimeDriver.instance.setTimeOut(() =>
		{
			_model.awesomeitemSimple.transform.parent.gameObject.SetActive(true);
			// Hiding every pooled view first keeps leftovers from a longer earlier list hidden
			// when this list is shorter.
			for (var i = 0; i < _victoryViewItems.Count; i++)
			{
				_victoryViewItems[i].setActive(false);
			}

			ShowRewardItems(rewardItems);
		}, 300);
		GMainC.audio.playSoundByID(366, true);
	}

	private void SetVictoryProp(int rewardId)
	{
		for (var i = 0; i < _victoryViewItems.Count; i++)
		{
			_victoryViewItems[i].setActive(false);
		}

		// A rewardId of 0 or less shows no items, and an unknown id logs an error and leaves every
		// view hidden.
		if (rewardId > 0)
		{
			var rewardConfig = RewardConfig.get(rewardId);
			if (rewardConfig == null)
			{
				Ctrl.localLogError(string.Format("没有的奖励配置， rewardId:{0}", rewardId));
				return;
			}

			ShowRewardItems(rewardConfig.getShowItems());
		}
	}

	private void ShowRewardItems(SList<ItemData> rewardItems)
	{
		// Stops a playing sequence before building a new one, so an older sequence does not keep
		// scaling reused views.
		ClearTweener();
		_sequence = DOTween.Sequence();
		var tag = 0;
		for (var i = 0; i < rewardItems.Count; i++)
		{
			// Grows the pool only when this list is longer than any shown before.
			if (i >= _victoryViewItems.Count)
			{
				_victoryViewItems.Add(CreateJoinViewItem());
			}

			var item = _victoryViewItems[i];
			item.setActive(true);
			var config = GItemConfig.getG(rewardItems[i].id);
			item.Image_item.load(config.icon);
			item.Text.setText($"x{GGameUtils.FormatCoinShow(rewardItems[i].num)}");
			item.transform.localScale = Vector3.zero;
			// Each item starts 0.15 after the previous one, so the third item (tag 2) starts at
			// 0.3 and reaches full scale at 0.6.
			_sequence.Insert(tag++ * 0.15f, item.transform.DOScale(Vector3.one, 0.3f));
		}

		// Nulling the field on kill stops ClearTweener from acting on a finished sequence.
		_sequence.OnComplete(() => { }).OnKill(() => { _sequence = null; });
	}

	private UIElement_awesomeitemSimple CreateJoinViewItem()
	{
		var item = new UIElement_awesomeitemSimple() {name = "itemCommon"};
		// Clones the template under the same parent, so the copy joins the template's row.
		item.init(Object.Instantiate(_model.awesomeitemSimple.gameObject, _model.awesomeitemSimple.transform.parent));
		return item;
	}

	public void ClearTweener()
	{
		if (_sequence != null && _sequence.IsPlaying())
		{
			_sequence.Kill();
		}
	}

	private void ClearTimeKey()
	{
		if (_timeKey > 0)
		{
			TimeDriver.instance.clearTimeOut(_timeKey);
			_timeKey = -1;
		}
	}
}
