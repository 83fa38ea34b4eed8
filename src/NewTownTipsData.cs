/*
 * Drives the tip that floats over one new-town room. It switches that room's reward, lock, unlock
 * and coin-lottery widgets on or off from player part data and the config for FunctionId. SetData
 * stores the room id and entity, then calls RefreshData. RefreshData hides every widget and
 * rebuilds only what the room needs. A TimeDriver interval, held in _updateIndex, updates the
 * reward countdown once a second and triggers a full refresh when it runs out. During a lottery
 * the widgets shrink away, and the coin spine is tinted and animated. CompleteLottery restores the
 * tip, shrinking the coin first only when ShowLotteryResult ran on this tip since the last
 * SetData.
 */
using System;
using DG.Tweening;
using ShineEngine;
using UnityEngine;

/// <summary>
/// 场景拟人化提示
/// </summary>
public class NewTownTipsData : SceneTipsData
{
	private int _id;
	private NewTownItemEntity _entity;
	private const int FunctionId = 946;

	#region 收益冷却部分
	private class RoomCooldownData
	{
		public long CooldownTime;
		public long StartTime;
	}
	/// <summary>
	/// Non-null only while the current room's reward is still cooling down; it blocks reward clicks
	/// and keeps the interval alive.
	/// </summary>
	private RoomCooldownData _cooldown;
	/// <summary>
	/// Handle from TimeDriver.setInterval. It starts at 0 and is set to -1 after clearing, so the
	/// "&gt; 0" checks clear only an interval that is still live.
	/// </summary>
	private int _updateIndex;
	#endregion
	private UIElement_newTownTipsItem _element;
	/// <summary>
	/// Set by ShowLotteryResult; read and reset by CompleteLottery, and reset by SetData.
	/// </summary>
	private bool _isLotteryResult;

	private HPlayer Hme => HGameC.player;
	private NewTownPart Part => Hme.newTown;
	protected override void Init()
	{
		base.Init();
		_element = new UIElement_newTownTipsItem();
		// Wraps this tip's object in the element helper; every _element access below depends on
		// Init having run first.
		_element.init(transform.gameObject);
	}

	public void RefreshPos(Vector3 offset)
	{
		worldOffsetPosition = offset;
	}

	/// <summary>
	/// 设置数据
	/// </summary>
	/// <param name="id">房间ID</param>
	/// <param name="entity"></param>
	public void SetData(int id, NewTownItemEntity entity)
	{
		if (transform != null)
		{
			transform.gameObject.SetActive(true);
		}
		_id = id;
		_entity = entity;
		_isLotteryResult = false;
		RefreshData();
	}

	/// <summary>
	/// 刷新数据
	/// </summary>
	private void RefreshData()
	{
		if (Singleton<NewTownControl>.Instance.IsLottery) return; // 展示彩票时关闭部分UI，这里不刷新了
		// Every widget is hidden first, so each branch below only has to turn on the parts its
		// room uses.
		_element.reward.setActive(false);
		_element.locked.setActive(false);
		_element.unlock.setActive(false);
		_element.lottery.setActive(false);
		_element.complete.setActive(false);
		_element.gotCoin.setActive(false);
		_element.upCoin.setActive(false);
		_element.coinLottery.setActive(false);
		_element.lotteryResult.setActive(false);
		_element.lotteryResult2.setActive(false);
		_element.lotteryResult3.setActive(false);
		_element.Button_reward.click = OnClickRewardButton;

		// Only rooms 1 and 2 have a timed reward, and for them the countdown is built before the
		// lock state.
		switch (_id)
		{
			case 1:
				RefreshRoomCountDown();
				ShowBasicRoom();
				break;
			case 2:
				RefreshRoomCountDown();
				ShowBasicRoom();
				break;
			default:
			{
				ShowBasicRoom();
				break;
			}
		}
	}

	private void OnClickRewardButton()
	{
		// A null cooldown means the reward is ready; clicks made while it is still cooling down
		// are ignored.
		if (_cooldown != null)
		{
			return;
		}
		Singleton<NewTownControl>.Instance.OnClickRoomReward(_id, _entity);
	}

	/// <summary>
	/// 刷新房间奖励冷却时间
	/// </summary>
	private void RefreshRoomCountDown()
	{
		_element.reward.setActive(true);
		// Scale is reset because ScaleHideObject may have left it at zero during a lottery.
		_element.reward.transform.localScale = Vector3.one;
		// Any earlier interval is cleared first, so repeated refreshes never leave two timers
		// driving Update.
		if (_updateIndex > 0)
		{
			TimeDriver.instance.clearInterval(_updateIndex);
			_updateIndex = -1;
		}
		switch (_id)
		{
			case 1:
				RefreshRoomRewardByType(1);
				break;
			case 2:
				RefreshRoomRewardByType(2);
				break;
		}
		if (_cooldown != null)
		{
			// The interval starts only while cooling down; Update stops it once the time is up.
			_updateIndex = TimeDriver.instance.setInterval(Update, 1000);
		}
	}

	private void RefreshRoomRewardByType(int type)
	{
		var time = Hme.getTimeMillis();
		// Config gives seconds, turned into ms here. For example, a start of 10,000, a 60 s
		// cooldown and a current time of 40,000 give an end of 70,000 and a delta of 30,000 ms to
		// display.
		var cooldown = Part.GetCdSecondByType(FunctionId, type) * 1000L;
		var startTime = Part.GetCdStartTime(FunctionId, type);
		var endTime = startTime + cooldown;
		var delta = endTime - time;
		var rewardNum = Hme.newTown.GetNewTownRewardCurrencyNum(FunctionId, type);
		_element.Text_rewardGold.setText($"{rewardNum.value}");
		// A delta of zero or less means the reward can be collected now, so no timer text is
		// shown.
		if (delta <= 0)
		{
			_cooldown = null;
			_element.rewardTime.setActive(false);
		}
		else
		{
			_cooldown = new RoomCooldownData
			{
				CooldownTime = cooldown,
				StartTime = startTime,
			};
			_element.rewardTime.setActive(true);
			_element.Text_rewardTime.setText(TimeUtils.getDayOrTimeStringByMillis2(delta));
		}
		RefreshReward3Stage(type);
		// Both layouts are realigned after their text changes, so the widths stay centred.
		_element.Layout_reward2.transform.GetComponent<VerticalCenterAlignComponent>().AlignLayout();
		_element.Layout_reward1.transform.GetComponent<VerticalCenterAlignComponent>().AlignLayout();
	}

	private void RefreshReward3Stage(int type)
	{
		_element.Image_rewardBg1.setActive(true);
		_element.Image_rewardBg2.setActive(false);
		_element.Layout_reward3Stage.setActive(false);
		var functionData = Part.getHPartData().functionDataMap[FunctionId];
		var config3 = GNewTownMainConfig.getG(FunctionId).reward3; // 3阶段任务配置
		// The key is the target room and the value is the stage count; any missing or non-positive
		// entry leaves the plain background set above.
		if (config3 == null || config3.key <= 0 || config3.value <= 0) return;
		var roomId = config3.key; // 目标房间
		var totalNum = config3.value;
		// The stage row appears only on the target room's tip.
		if (type != roomId) return;
		var completeNum = 0;
		var reward3 = functionData.rewardMap.get(roomId);
		// The completed count comes from rewardMap and stays 0 when the room has no entry.
		if (reward3 != null) completeNum = reward3.num;
		_element.Image_rewardBg1.setActive(false);
		_element.Image_rewardBg2.setActive(true);
		_element.Layout_reward3Stage.setActive(true);
		var trans = _element.Layout_reward3Stage.transform;
		var count = trans.childCount;
		// With totalNum 3, completeNum 1 and five children, children 0 to 2 show and 3 to 4 hide,
		// and only child 0 has its inner marks lit.
		for (int i = 0; i < count; i++)
		{
			var child = trans.GetChild(i);
			if (i < totalNum)
			{
				child.gameObject.SetActive(true);
				var childNum = child.childCount;
				for (int ii = 0; ii < childNum; ii++)
				{
					child.GetChild(ii).gameObject.SetActive(i < completeNum);
				}
			}
			else
			{
				child.gameObject.SetActive(false);
			}
		}
		trans.GetComponent<CenterAlignComponent>().AlignLayout();
	}

	public void HideTip()
	{
		if (transform != null)
		{
			transform.gameObject.SetActive(false);
		}
		// Stops the countdown so a hidden tip stops refreshing.
		if (_updateIndex > 0)
		{
			TimeDriver.instance.clearInterval(_updateIndex);
			_updateIndex = -1;
		}
	}

	public override bool Tick()
	{
		var camera = Camera.main;
		if (camera != null)
		{
			// The scale follows camera zoom: orthographicSize 4 gives 2, and 16 gives 0.5.
			var scaleValue = 8f / camera.orthographicSize;
			transform.localScale = Vector3.one * scaleValue;
		}
		return base.Tick();
	}

	/// <summary>
	/// TimeDriver calls this every 1000 ms; the delay argument is not used.
	/// </summary>
	private void Update(int delay)
	{
		// Reached, for example, after the cooldown ended while RefreshData skipped its rebuild
		// during a lottery; the interval stops itself here.
		if (_cooldown == null)
		{
			if (_updateIndex > 0)
			{
				TimeDriver.instance.clearInterval(_updateIndex);
				_updateIndex = -1;
			}
			return;
		}
		var data = _cooldown;
		// The remaining time is worked out again from the stored start and cooldown on each tick,
		// so no error builds up between calls.
		var delta = (data.CooldownTime + data.StartTime) - Hme.getTimeMillis();
		if (delta <= 0)
		{
			_cooldown = null;
			// The full rebuild clears this interval in RefreshRoomCountDown and starts no new one,
			// because the reward is now ready.
			RefreshData();
		}
		else
		{
			_element.Text_rewardTime.setString(TimeUtils.getDayOrTimeStringByMillis2(delta));
		}
	}

	public void PlayLottery()
	{
		// Only widgets that are currently visible get the shrink tween.
		ScaleHideObject(_element.reward);
		ScaleHideObject(_element.locked);
		ScaleHideObject(_element.unlock);
		var roomConfig = GNewTownRoomConfig.getG(_id);
		if (roomConfig == null) return;
		var rewardConfig = RewardConfig.get(roomConfig.addRewardPool);
		if (rewardConfig == null) return;
		var coin = 0;
		// The coin amount is the first pool item bound to currency 1, or 0 when there is none.
		foreach (var data in rewardConfig.items)
		{
			if (data.key == GCurrencyConfig.getG(1).bindItemID)
			{
				coin = data.value;
				break;
			}
		}
		if (coin > 0)
		{
			// Waits for the config wait time plus the focus time in ms, then plays "d_" plus the
			// amount once; for example, 50 gives "d_50".
			TimeDriver.instance.setTimeOut(() =>
			{
				_element.Spine_coinLottery.skeleton.AnimationState.SetAnimation(0, $"d_{coin}", false);
			}, MainConfig.lotteryWaitStartTime + MainConfig.lotteryStartFocusTime);
		}
	}

	private void ScaleHideObject(UIObject obj)
	{
		if (obj.gameObject.activeSelf)
		{
			// Config ms become seconds. Because the object ends inactive at scale 0, the refresh
			// methods reset scale when they show it again.
			var time = MainConfig.lotteryStartScaleTime / 1000f;
			obj.transform.DOScale(0, time).SetEase(Ease.InBack).OnComplete(() =>
			{
				obj.setActive(false);
			});
		}
	}

	public void CompleteLottery()
	{
		// A tip that never showed a result only refreshes.
		if (_isLotteryResult == false)
		{
			RefreshData();
			return;
		}
		_isLotteryResult = false;
		var time = 0.5f;
		_element.Anchor_coinLottery.transform.DOScale(0, time).SetEase(Ease.InQuint).OnComplete(() =>
		{
			PlayCoinSpine(false);
			// RefreshData is queued through callLater instead of being run inside the tween
			// callback.
			TimeDriver.instance.callLater(RefreshData);
		});
	}

	public void Refresh()
	{
		RefreshData();
	}

	public void ShowBasicRoom()
	{
		var roomId = _id;
		_element.unlock.setActive(false);
		_element.locked.setActive(false);
		_element.Text_lockLevel.setActive(false);
		_element.Image_lockDay.setActive(false);
		var functionData = Part.getHPartData().functionDataMap[FunctionId];
		if (functionData == null) return;
		// A room that is already unlocked only shows the idle coin spine.
		if (functionData.roomSet.contains(roomId))
		{
			PlayCoinSpine(false);
			return;
		}
		var minId = Part.GetMinLockedRoom(FunctionId);
		// Only the lowest locked room shows lock or unlock UI; other locked rooms stay blank.
		if (roomId != minId) return;
		var roomConfig = GNewTownRoomConfig.getG(roomId);
		if (roomConfig == null) return;
		// The level requirement is checked first; the building task is checked only once the level
		// is met.
		if (roomConfig.unlockLevel > 0 && Hme.hrole.getHPartData().levelLevel < roomConfig.unlockLevel)
		{
			_element.locked.setActive(true);
			_element.locked.transform.localScale = Vector3.one;
			_element.Text_lockLevel.setActive(true);
			_element.Text_lockLevel.setText(GTextEnum.Newtown_text_5);
			_element.Text_lockLevelNum.setText($"{roomConfig.unlockLevel}");
			_element.locked.click = OnClickRoomUnlock;
		}
		else
		{
			if (roomConfig.unlockBuildingTaskId > 0 && !Hme.building.getHPartData().completeSets.contains(roomConfig.unlockBuildingTaskId))
			{
				_element.locked.setActive(true);
				_element.locked.transform.localScale = Vector3.one;
				_element.Image_lockDay.setActive(true);
				// The task id divided by 1000 is shown; 3005 displays as "3".
				_element.Text_lockDayNum.setText($"{roomConfig.unlockBuildingTaskId / 1000}");
				_element.locked.click = OnClickRoomUnlock;
			}
			else
			{
				_element.unlock.setActive(true);
				_element.unlock.transform.localScale = Vector3.one;
				_element.unlockScale.transform.localScale = Vector3.one;
				_element.unlockCost.setActive(false);
				// A cost appears only when its key and value are positive. Key 1 shows the gold
				// icon and key 10 the star icon; other keys show the number with no icon.
				if (roomConfig.unlockCost != null && roomConfig.unlockCost.key > 0 && roomConfig.unlockCost.value > 0)
				{
					_element.unlockCost.setActive(true);
					_element.Image_unlockCostGold.setActive(false);
					_element.Image_unlockCostStar.setActive(false);
					if (roomConfig.unlockCost.key == 1)
					{
						_element.Image_unlockCostGold.setActive(true);
					}
					else if (roomConfig.unlockCost.key == 10)
					{
						_element.Image_unlockCostStar.setActive(true);
					}
					_element.Text_unlockCost.setText($"{roomConfig.unlockCost.value}");
				}
				_element.Text_unlock.setText(GTextEnum.Newtown_text_4);
				_element.Layout_unlock.transform.GetComponent<VerticalCenterAlignComponent>().AlignLayout();
				_element.unlock.click = OnClickRoomUnlock;
			}
		}
	}

	private static readonly Color BrightColor = new Color(1, 1, 1, 1);
	/// <summary>
	/// Built fresh from config on each read, using its first three entries, with alpha 1.
	/// </summary>
	private Color DarkColor => new Color(MainConfig.lotteryDarkColor[0], MainConfig.lotteryDarkColor[1], MainConfig.lotteryDarkColor[2]);

	public void SetLottery(bool isBright, bool isSelect, int time = 0)
	{
		_element.lottery.setActive(isSelect);
		var targetColor = isBright ? BrightColor : DarkColor;
		var spineImg = _element.Spine_coinLottery.transform.GetComponent<Spine.Unity.SkeletonGraphic>();
		try
		{
			// Time is in ms: zero or less sets the colour at once, and 300 tweens it over 0.3 s.
			if (time <= 0)
			{
				spineImg.color = targetColor;
			}
			else
			{
				DOTweenModuleUI.DOColor(spineImg, targetColor, time / 1000f);
			}
		}
		catch (Exception e)
		{
			Ctrl.localLogError(e);
		}
	}

	public void StartShowLotteryResult()
	{
		_element.lotteryResult2.setActive(true);
		_element.lotteryResult3.setActive(true);
	}

	public void ShowLotteryResult(Action callback)
	{
		// Marks this tip so CompleteLottery shrinks the coin before refreshing.
		_isLotteryResult = true;
		_element.lotteryResult.setActive(true);
		// Moves the coin anchor to the centre over the config focus time.
		_element.Anchor_coinLottery.transform.DOLocalMove(Vector3.zero, MainConfig.lotteryResultFocusTime / 1000f);
		PlayCoinSpine(true, () =>
		{
			_element.lotteryResult.setActive(false);
			_element.lotteryResult2.setActive(false);
			_element.lotteryResult3.setActive(false);
			callback?.Invoke();
		});
	}

	private GNewTownMainConfig MainConfig => GNewTownMainConfig.getG(FunctionId);

	public void PlayCoinSpine(bool isRun, Action callback = null)
	{
		var roomConfig = GNewTownRoomConfig.getG(_id);
		if (roomConfig == null) return;
		var rewardConfig = RewardConfig.get(roomConfig.addRewardPool);
		if (rewardConfig == null) return;
		var coin = 0;
		foreach (var data in rewardConfig.items)
		{
			if (data.key == GCurrencyConfig.getG(1).bindItemID)
			{
				coin = data.value;
				break;
			}
		}
		if (coin > 0)
		{
			try
			{
				// "run_" plays once and "idel_" loops (loop is !isRun); coin 20 gives "run_20".
				// The callback is wired only when both configs exist and coin > 0.
				_element.Spine_coinLottery.skeleton.AnimationState.SetAnimation(0, isRun ? $"run_{coin}" : $"idel_{coin}", !isRun)
					.Complete += _ =>
					{
					callback?.Invoke();
				};
				_element.coinLottery.setActive(true);
				if (isRun == false)
				{
					_element.Anchor_coinLottery.transform.localScale = Vector3.one;
					var offset = Vector3.zero;
					// 飞金币目标在中心时飞完隐藏，显示效果不好
					if (roomConfig.coinTipsOffset != null && roomConfig.coinTipsOffset.Length >= 2)
					{
						// Needs at least two values; z stays 0.
						offset = new Vector3(roomConfig.coinTipsOffset[0], roomConfig.coinTipsOffset[1]);
					}
					_element.Anchor_coinLottery.transform.localPosition = offset;
				}
				else
				{
					// Moves this tip last among its siblings, so it draws above the other tips.
					transform.SetAsLastSibling();
				}
			}
			catch (Exception e)
			{
				Ctrl.localLogError(e);
			}
		}
	}

	#region 收集冷却相关

	public Vector3 GetRewardGoldPosition()
	{
		return _element.Image_rewardGold.transform.position;
	}

	#endregion

	#region 房间解锁相关

	public void OnClickRoomUnlock()
	{
		Singleton<NewTownControl>.Instance.UnlockRoom(_id);
	}

	public void NewTownShowUnlockEffect(NewTownItemEntity entity, Action callback)
	{
		_entity = entity;
		_element.complete.setActive(true);
		_element.unlockScale.transform.DOScale(0, 1).OnComplete(() =>
		{
			_element.unlock.setActive(false);
		});
		PlayCoinSpine(false);
		// The coin grows from 0 to 1 over 1 s. The callback fires after a fixed 5000 ms, whatever
		// the tweens are doing.
		_element.Anchor_coinLottery.transform.localScale = Vector3.zero;
		_element.Anchor_coinLottery.transform.DOScale(1, 1);
		TimeDriver.instance.setTimeOut(() =>
		{
			callback?.Invoke();
		}, 5000);
	}

	public void NewTownShowGotCoinEffect(Action callback)
	{
		_element.gotCoin.setActive(true);
		TimeDriver.instance.setTimeOut(() =>
		{
			_element.gotCoin.setActive(false);
			callback?.Invoke();
		}, 5000);
	}

	public void NewTownShowUpCoinEffect(Action callback)
	{
		_element.upCoin.setActive(true);
		TimeDriver.instance.setTimeOut(() =>
		{
			_element.upCoin.setActive(false);
			// Refreshes after the effect so the new reward values show.
			RefreshData();
			callback?.Invoke();
		}, 3000);
	}

	public void ShowReward3StageMask()
	{
		// The tutorial highlight is added only inside the new town and only while the stage row is
		// visible.
		if (Singleton<NewTownControl>.Instance.IsInNewTown == false) return;
		if (_element.Layout_reward3Stage.gameObject.activeSelf == false) return;
		HGameC.tutorial.AddHighLightForTransform(_element.Layout_reward3Stage.transform);
	}

	#endregion
}
