/*
 * Tracks the player's treasure-hunt progress (taskProcess) and which reward indices have been
 * claimed. It keeps two parallel sets of data: the current activity (activityFuncId, rewards,
 * vipRewards, taskProcess) and a previous event (funEventFuncId, lastRewards, lastVipRewards,
 * lastTaskProcess). A reward index counts as reached once taskProcess times pointsBet is at least
 * the sum of progress points up to and including that index. closeEventFunction first replays
 * GetReward locally to gather any unclaimed items of the previous event into unReceivedReward, and
 * only then clears that event's data. Every config array is first narrowed through getAdTypeValue
 * with key 342.
 */
using System;
using ShineEngine;
using UnityEngine;

/// <summary>
/// 寻宝活动相关功能
/// </summary>
public class TreasureHuntPart : PlayerBasePart
{
	public HPlayer hme;
	private TreasureHuntPartData _d;

	public override void setMe(Player player)
	{
		base.setMe(player);
		hme = (HPlayer)player;
	}

	public override void setData(BaseData data)
	{
		base.setData(data);
		_d = (TreasureHuntPartData)data;
	}

	public TreasureHuntPartData getHPartData()
	{
		return _d;
	}

	protected override BaseData createPartData()
	{
		return new TreasureHuntPartData();
	}

	public override void init()
	{
	}

	public override void dispose()
	{
	}

	public override void afterReadData()
	{
	}

	public override void construct()
	{
	}

	protected override void beforeMakeData()
	{
	}

	public override void onFunctionOpen(int id)
	{
	}

	public override void onFunctionClose(int id)
	{
	}

	private TaskData runningData; //指点任务
	private TaskData cardTaskData; //集卡任务

	/// <summary>
	/// Only runningData is reloaded here; cardTaskData is left as it is.
	/// </summary>
	public override void onReloadConfig()
	{
		if (runningData != null)
		{
			runningData.reloadConfig();
		}
	}

	/// <summary>
	/// 活动状态改变
	/// </summary>
	/// <param name="isOpen"></param>
	/// <param name="funcId"></param>
	public void onActivityChange(bool isOpen, int funcId)
	{
		Debug.LogWarning($"寻宝活动状态改变 isOpen:{isOpen}  funcId:{funcId}");
	}

	/// <summary>
	/// 活动开启 在时间范围内
	/// </summary>
	public void onActivityOpen(int id, bool atTime)
	{
	}

	/// <summary>
	/// Clears only the current-activity data; the last-event sets are untouched.
	/// </summary>
	private void reset()
	{
		_d.rewards.clear();
		_d.vipRewards.clear();
		_d.taskProcess = 0;
	}

	/// <summary>
	/// 活动结束 在时间范围内
	/// </summary>
	public void onActivityClose(int id, bool atTime)
	{
	}


	private void addRunningTask()
	{
		
	}

	/// <summary>
	/// Overwrites progress with the task's count instead of adding to it, then refreshes red point
	/// 53.
	/// </summary>
	private void taskRefresh(TaskData data)
	{
		_d.taskProcess = data.num;
		Ctrl.localLog($"寻宝任务刷新 taskProcess->{_d.taskProcess}");
		HGameC.redPoint.refreshOne(53);
	}

	/// <summary>
	/// Progress only grows while function 344 is active; the bet is added as-is, and the scaling by
	/// pointsBet happens later when thresholds are checked.
	/// </summary>
	public void OnMainFirstWin(int bet)
	{
		if (!isTreasureActive(344))
		{
			return;
		}
	
		_d.taskProcess += bet;
		Ctrl.localLog($"寻宝任务刷新 taskProcess->{_d.taskProcess}");
		HGameC.redPoint.refreshOne(53);
		if (isTreasureActive(343) && runningData == null)
		{
			addRunningTask();
		}

		if (isTreasureActive(345) && cardTaskData == null)
		{
			addRunningTask();
		}
	}

	public void updateTaskData(int bet, int level, bool pass, SList<GameLevelOperationData> operationList)
	{
	}


	private void taskComplete(TaskData data)
	{
		resetLocalSave();
	}

	/// <summary>
	/// Collects the items granted by local GetReward calls (isToServer false); getUnReceivedReward
	/// clears it before refilling it.
	/// </summary>
	SList<ItemData> unReceivedReward = new SList<ItemData>();

	/// <summary>
	/// 寻宝迭代后，把未领取的奖励补发出来
	/// </summary>
	private void getUnReceivedReward()
	{
		// Works on funEventFuncId, so each GetReward call below reads and writes the last-event
		// sets. Normal rewards are always tried, and VIP rewards only with an active subscription.
		GActivityTreasureHuntConfig config = GActivityTreasureHuntConfig.getG(_d.funEventFuncId);
		if (config == null)
		{
			return;
		}

		bool isSubActive = hme.subscribe.isSubActive();
		int[] rewardIds = getAdTypeValue(config.GetRewardItems(isSubActive, hme.hrole.getAbnTestType()));
		unReceivedReward.clear();
		for (int i = 0; i < rewardIds.Length; i++)
		{
			if (isSubActive)
			{
				GetReward(_d.funEventFuncId, true, i, null, false);
			}

			GetReward(_d.funEventFuncId, false, i, null, false);
		}
	}

	/// <summary>
	/// Reports false through result when the index is out of range, VIP is requested without a
	/// subscription, the index is already claimed, or progress is too low. When isToServer is
	/// false, it also marks the index as claimed and queues its items.
	/// </summary>
	public void GetReward(int funcId, bool isVip, int rewardIndex, Action<bool> result, bool isToServer)
	{
		GActivityTreasureHuntConfig config = GActivityTreasureHuntConfig.getG(funcId);
		int abnTestType = hme.hrole.getAbnTestType();
		int[] rewardIds = getAdTypeValue(config.GetRewardItems(isVip, abnTestType));
		if (rewardIndex < 0 || rewardIndex >= rewardIds.Length)
		{
			if (result != null)
			{
				result(false);
			}
			return;
		}

		if (isVip && !hme.subscribe.isSubActive())
		{
			if (result != null)
			{
				result(false);
			}
			return;
		}

		IntSet rewards = isVip ? _d.vipRewards : _d.rewards;
		int taskProcess = _d.taskProcess;
		// A funcId that matches the previous event switches the check to that event's claimed sets
		// and progress.
		if (funcId == _d.funEventFuncId)
		{
			rewards = isVip ? _d.lastVipRewards : _d.lastRewards;
			taskProcess = _d.lastTaskProcess;
		}

		if (rewards.contains(rewardIndex))
		{
			if (result != null)
			{
				result(false);
			}
			return;
		}

		// Thresholds are cumulative. For example, with points [100,200,300] and index 1, need is
		// 300; with pointsBet 2, taskProcess 150 gives 300, which is enough.
		int[] points = getAdTypeValue(config.GetProgressPoints(abnTestType));
		int need = 0;
		for (int i = 0; i <= rewardIndex; i++)
		{
			need += points[i];
		}

		int pointsBet = getAdTypeValue(config.pointsBet);
		if (taskProcess * pointsBet < need)
		{
			if (result != null)
			{
				result(false);
			}
			return;
		}

		if (result != null)
		{
			result(true);
		}

		if (!isToServer)
		{
			rewards.add(rewardIndex);
			RewardConfig reward = RewardConfig.get(rewardIds[rewardIndex]);
			unReceivedReward.addAll(reward.getShowItems());
		}
	}

	public void BuyReward(int funcId, bool isVip, int rewardIndex, Action<bool> result)
	{
	
	}

	public void BuyAllReward(int funcId, Action<bool> result)
	{

	}

	/// <summary>
	/// Records the claim in the current or last-event set using the same funcId rule as GetReward,
	/// then refreshes red points 53 and 54.
	/// </summary>
	public void GetRewardResult(bool isVip, int rewardIndex, int rewardId, int funcId)
	{
		IntSet rewards = isVip ? _d.vipRewards : _d.rewards;
		if (funcId == _d.funEventFuncId)
		{
			rewards = isVip ? _d.lastVipRewards : _d.lastRewards;
		}

		rewards.add(rewardIndex);
		HGameC.redPoint.refreshOne(53);
		HGameC.redPoint.refreshOne(54);
	}

	/// <summary>
	/// Returns the progress gained since the value stored under treasure_last_points, floored at 0,
	/// and stores the current value. Once all progress is finished it returns 0 and leaves the save
	/// alone.
	/// </summary>
	public int getTreasureAddProcess()
	{
		if (finishAllProcess())
		{
			return 0;
		}

		int lastPoint = HGameC.playerSave.getStringNum("treasure_last_points");
		int add = _d.taskProcess - lastPoint;
		if (add < 0)
		{
			add = 0;
		}

		HGameC.playerSave.setString("treasure_last_points", _d.taskProcess.ToString());
		return add;
	}

	public bool isTreasureActive(int functionId)
	{
		return false;
	}

	public int getTreasureScore()
	{
		return 0;
	}

	/// <summary>
	/// The order matters: unclaimed rewards must be collected while funEventFuncId and the
	/// last-event sets are still set, and only then are they cleared.
	/// </summary>
	public void closeEventFunction(int functionID)
	{
		_d.isOpen = false;
		getUnReceivedReward();
		_d.funEventFuncId = -1;
		_d.lastTaskProcess = 0;
		_d.lastVipRewards.clear();
		_d.lastRewards.clear();
	}

	/// <summary>
	/// Clears the local progress markers, then points the event at the current activity.
	/// </summary>
	public void openEventFunction(int functionID)
	{
		resetLocalSave();
		_d.funEventFuncId = _d.activityFuncId;
	}

	public bool isLastOpened()
	{
		return false;
	}

	/// <summary>
	/// Returns the items from reached but unclaimed rewards, for the current activity or, when
	/// isActivity is false, for the previous event.
	/// </summary>
	public SList<ItemData> notGainReward(bool isActivity = true)
	{
		SList<ItemData> result = new SList<ItemData>();
		int funcId = _d.activityFuncId;
		int taskProcess = _d.taskProcess;
		IntSet rewards = _d.rewards;
		IntSet vipRewards = _d.vipRewards;
		if (isActivity == false)
		{
			funcId = _d.funEventFuncId;
			taskProcess = _d.lastTaskProcess;
			rewards = _d.lastRewards;
			vipRewards = _d.lastVipRewards;
		}

		GActivityTreasureHuntConfig config = GActivityTreasureHuntConfig.getG(funcId);
		if (config == null)
		{
			return result;
		}

		int abnTestType = hme.hrole.getAbnTestType();
		int x = 0;              // x 个奖励可领
		int total = 0;          // 累计值
		int remainder = -1;     // 余数 进度圈内的进度比例(如: 跑1300米,第二圈的点为500, 余数就是500/2000)

		int jinDuZhanShiJieGe = taskProcess * getAdTypeValue(config.pointsBet);
		int[] points = getAdTypeValue(config.GetProgressPoints(abnTestType));
		// x counts segments whose running total is strictly below progress. remainder is progress
		// minus the start of the first segment that is not passed. With points [100,200,300] and
		// progress 300, x is 1 and remainder is 200.
		for (int i = 0; i < points.Length; i++)
		{
			int _tmp = total;
			total += points[i];
			if (total < jinDuZhanShiJieGe)
			{
				x++;
			}
			else if (remainder == -1)
			{
				remainder = jinDuZhanShiJieGe - _tmp;
			}
		}
		// tempValue is the length of the segment in progress. When remainder equals it, that
		// segment is exactly filled, so index x is included too. In the example above, 200 equals
		// points[1], so index 1 counts.
		int tempValue = (points.Length > x) ? points[x] : points[points.Length - 1];

		int[] normalRewardId = getAdTypeValue(config.GetRewardItems(false, abnTestType));
		int[] vipRewardId = getAdTypeValue(config.GetRewardItems(true, abnTestType));
		// Progress beyond every segment clamps x to the last reward index and forces the inclusive
		// case.
		if (normalRewardId.Length <= x)
		{
			x = normalRewardId.Length - 1;
			remainder = tempValue;
		}
		for (int i = 0; i < normalRewardId.Length; i++)
		{
			bool condition = x > i;
			if (remainder == tempValue)
			{
				condition = x >= i;
			}
			if (condition && !rewards.contains(i))
			{
				RewardConfig reward = RewardConfig.get(normalRewardId[i]);
				result.addAll(reward.getShowItems());
			}
		}

		// VIP rewards follow the same reached range, limited by the VIP list length, and only
		// while the subscription for vipGoodId is active.
		if (hme.subscribe.isSubActive(config.vipGoodId))
		{
			for (int i = 0; i < (remainder == tempValue ? x + 1 : x) && i < vipRewardId.Length; i++)
			{
				if (!vipRewards.contains(i))
				{
					RewardConfig reward = RewardConfig.get(vipRewardId[i]);
					result.addAll(reward.getShowItems());
				}
			}
		}


		return result;
	}

	/// <summary>
	/// Returns false when the config is missing. Otherwise it returns true once scaled progress
	/// reaches the sum of all points.
	/// </summary>
	private bool finishAllProcess()
	{
		int total = 0;
		GActivityTreasureHuntConfig config = GActivityTreasureHuntConfig.getG(_d.activityFuncId);
		if (config == null)
		{
			return false;
		}
		int abnTestType = hme.hrole.getAbnTestType();
		int[] points = getAdTypeValue(config.GetProgressPoints(abnTestType));
		for (int i = 0; i < points.Length; i++)
		{
			total += points[i];
		}
		if (_d.taskProcess * getAdTypeValue(config.pointsBet) < total)
		{
			return false;
		}

		return true;
	}

	public bool finishAllReward()
	{
		return true;
	}

	//活动时重置本地进度记录
	private void resetLocalSave()
	{
		HGameC.playerSave.setString("treasure_last_points", 0.ToString());
		for (int i = 0; i < 10; i++)
		{
			HGameC.playerSave.setString("treasure_arrow_normal_" + i, 0.ToString());
			HGameC.playerSave.setString("treasure_arrow_vip_" + i, 0.ToString());
		}
	}

	/// <summary>
	/// Both overloads pick the variant of a config value through the advertise part, using key 342.
	/// </summary>
	public int getAdTypeValue(int[] source)
	{
		return hme.advertise.getAdTypeValue(342, source);
	}

	public int[] getAdTypeValue(int[][] source)
	{
		return hme.advertise.getAdTypeValue(342, source);
	}
}
