/*
 * Tracks a player's treasure-hunt progress and reward claims, keyed by function id, for hunts that
 * run either as timed activities or as function events. The quest system feeds progress in through
 * the callbacks registered in construct: taskRefresh turns the task's running total into a delta,
 * stores it in the hunt data, logs crossed tiers and adds the bet-scaled delta to the role's
 * per-activity counter. Server pushes (onRefreshTreasureOneData, onRefreshTreasureTaskData,
 * OnRefreshHuntDoubleBuffResponse) replace or patch the same maps. Reward checks compare progress
 * × pointsBet with the running sum of tier thresholds, with every config array first resolved
 * through getAdTypeValue. A saved enter-level timestamp decides whether a double buff doubles
 * level scores and task events.
 */
using System;
using System.Collections.Generic;
using GamePlus.Analysis;
using GamePlus.manager;
using GamePlus.utils;
using Hotfix;
using hotfix.BattlePass;
using hotfix.logUtils;
using ShineEngine;
using src.hotfix.logUtils;
using src.hotfix.ui2.PrerogativeGift;
using TriPeaks.Global;
using TriPeaks.UI;
using UnityEngine;


public class TreasureHunt2Part : PlayerBasePart
{
	
	/// <summary>
	/// The same player as the base part's me, cast to HPlayer once in setMe so the advertise, role,
	/// activity and dispatch members can be reached.
	/// </summary>
	public HPlayer hme;

	/// <summary>
	/// Persistent part data: huntData maps functionId to TreasureHuntData (progress, claimed
	/// normal/VIP indices, buff end, ad-block flag), and runningDataMap maps functionId to the
	/// achievement whose task is registered with the quest system.
	/// </summary>
	private TreasureHunt2PartData _d;

	/// <summary>
	/// Cached enter-level time in milliseconds; 0 means not loaded or never entered, and
	/// CheckEnterLevelBeforeDoubleBuff reloads it from the save while it is 0 or less.
	/// </summary>
	private long _enterLevelTime;

	/// <summary>
	/// Save key that holds the enter-level time across sessions; written by enterLevel and read
	/// lazily by CheckEnterLevelBeforeDoubleBuff.
	/// </summary>
	private const string EnterLevelKey = "TreasureHuntEnterLevelKey";
	
	public override void setMe(Player player)
	{
		base.setMe(player);

		hme = (HPlayer)player;
	}

	public override void setData(BaseData data)
	{
		base.setData(data);
		_d = (TreasureHunt2PartData) data;
	}

	public TreasureHunt2PartData getHPartData()
	{
		return _d;
	}

	protected override BaseData createPartData()
	{
		return new TreasureHunt2PartData();
	}

	public override void init()
	{
	}
	
	public override void dispose()
	{
	}

	/// <summary>
	/// After loading, each stored running achievement is rebuilt as a Treasure task and handed back
	/// to the quest system; without this, taskRefresh and taskComplete would never fire for hunts
	/// that were already running.
	/// </summary>
	public override void afterReadData()
	{
		_d.runningDataMap.forEach((k, v) =>
		{
			me.quest.reMakeTask(v.task, (int)MainType.Treasure, v.id);
			me.quest.addRunningTask(v.task);
		});
	}
	
	public override void construct()
	{
		// Both callbacks are keyed by MainType.Treasure, so every Treasure task's progress and
		// completion reaches taskRefresh and taskComplete in this class.
		me.quest.registTaskRefreshFunc((int)MainType.Treasure, taskRefresh);
		me.quest.registTaskCompleteFunc((int)MainType.Treasure, taskComplete);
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
	
	/// <summary>
	/// Applies a server snapshot for one hunt. When an older snapshot exists, the progress
	/// difference times the bet goes into the role's delta counter, and when addRewardLog is set
	/// each newly claimed normal and VIP reward is logged. The new object then replaces the old
	/// one.
	/// </summary>
	public void onRefreshTreasureOneData(int functionId, TreasureHuntData oneData, bool addRewardLog)
	{
		TreasureHuntData data = _d.huntData.get(functionId);
		if (data != null)
		{
			// Example: stored progress 4, new 7, bet 5 gives 15 added to the activity's delta
			// counter. When no prior entry exists, nothing is added.
			AddDeltaNum(functionId, (oneData.taskProcess - data.taskProcess) * getAdTypeValue(functionId, GActivityTreasureHuntConfig.getG(functionId).pointsBet));
			if (addRewardLog)
			{
				List<int> getRewards = new List<int>();
				CompareRewards(ref getRewards, data.rewards, oneData.rewards, functionId, false);
				CompareRewards(ref getRewards, data.vipRewards, oneData.vipRewards, functionId, true);
				for (int i = 0; i < getRewards.Count; i++)
				{
					GamePlusLog.Instance.GpLogActivityReward(functionId, getRewards[i]);
				}
			}
		}
		// Stored even when no earlier entry existed, so this is also how a hunt's data first
		// appears in huntData.
		_d.huntData.put(functionId, oneData);

		RefreshRedPoint(functionId);
		// Event 555 is also dispatched after score and buff changes, so listeners get it whenever
		// visible hunt state changes.
		hme.dispatch(555, null);
	}

	
	/// <summary>
	/// Appends to getRewards the reward id of every index that is in targetRewards but not in
	/// curRewards. Indices are tier positions in the reward item array for the given normal/VIP
	/// side. Example: cur {0}, target {0,2} adds rewards[2].
	/// </summary>
	private void CompareRewards(ref List<int> getRewards, IntSet curRewards, IntSet targetRewards, int functionId, bool isVip)
	{
		List<int> addIndex = new List<int>();
		int[] original = targetRewards.getKeys();
		targetRewards.forEach((value) =>
		{
			if (!curRewards.contains(value))
			{
				addIndex.Add(value);
			}
		});

		if (addIndex.Count > 0) 
		{
			GActivityTreasureHuntConfig cfg = GActivityTreasureHuntConfig.getG(functionId);
			int abnTestType = hme.hrole.getAbnTestType();
			int[] rewards = getAdTypeValue(functionId, cfg.GetRewardItems(isVip, abnTestType));
			for (int i = 0; i < addIndex.Count; i++)
			{
				getRewards.Add(rewards[addIndex[i]]);
			}
		}
	}
	
	/// <summary>
	/// For hunt activity ids the ad layer type is refreshed. For any configured activity the saved
	/// max-step value for its function is reset to "-1".
	/// </summary>
	public override void onActivityOpen(int id, bool atTime)
	{
		for (int i = 0; i < GGlobal.treasureActivityIds.Length; i++)
		{
			if (GGlobal.treasureActivityIds[i] == id)
			{
				hme.advertise.updateAdLayerType(GActivityConfig.getG(id).functionID);
				break;
			}
		}
		GActivityConfig active = GActivityConfig.getG(id);
		if (active != null)
		{
			HGameC.playerSave.setString(ConstData.Get_TREASURE_MAX_STEP(active.functionID), "-1");
		}
	}
	
	/// <summary>
	/// Keeps a running total per activity id (not function id) in the role, starting from 0 when
	/// the activity has no entry yet.
	/// </summary>
	private void AddDeltaNum(int functionId, int addNum)
	{
		int num = 0;
		int activityId = GActivityConfig.getIDByFunctionID(functionId);
		if (hme.hrole.activityDeltaNum.contains(activityId))
		{
			num = hme.hrole.activityDeltaNum.get(activityId);
		}
		hme.hrole.activityDeltaNum.put(activityId, num + addNum);
	}
	
	/// <summary>
	/// On closing a hunt activity with a running task, the saved max step is reset and the task is
	/// removed from the quest system and from runningDataMap. A running entry with a null task
	/// stops the loop and leaves the entry in place.
	/// </summary>
	public override void onActivityClose(int id, bool atTime)
	{
		for (int i = 0; i < GGlobal.treasureActivityIds.Length; i++)
		{
			if (id == GGlobal.treasureActivityIds[i])
			{
				GActivityConfig active = GActivityConfig.getG(id);
				if (active != null)
				{
					int functionID = active.functionID;
					if (_d.runningDataMap.contains(functionID))
					{
						HGameC.playerSave.setString(ConstData.Get_TREASURE_MAX_STEP(active.functionID), "-1");
						TaskData data = _d.runningDataMap.get(functionID).task;
						if (data == null)
						{
							break;
						}
						me.quest.removeRunningTask(data);
						me.quest.releaseTask(data);
						_d.runningDataMap.remove(functionID);
						break;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// For a hunt that is already running only the task count is copied, so the existing TaskData
	/// that the quest system holds keeps being used. Otherwise the achievement's task is rebuilt,
	/// registered and stored.
	/// </summary>
	public void onRefreshTreasureTaskData(int functionID, AchievementData data)
	{
		if (_d.runningDataMap.contains(functionID))
		{
			_d.runningDataMap.get(functionID).task.num = data.task.num;
		}
		else
		{
			me.quest.reMakeTask(data.task, (int)MainType.Treasure, data.id);
			me.quest.addRunningTask(data.task);
			_d.runningDataMap.put(functionID, data);
		}
	}

	/// <summary>
	/// deltaPoints is already part of taskProcess here. finishAllProcess subtracts it to test the
	/// progress from before this change, so a hunt that was already full adds nothing to the delta
	/// counter.
	/// </summary>
	private void scoreChange(int deltaPoints, int functionId)
	{
		RefreshRedPoint(functionId);
		
		if (finishAllProcess(functionId, deltaPoints))
		{
			return;
		}
		GActivityTreasureHuntConfig cfg = GActivityTreasureHuntConfig.getG(functionId);
		int adDelta = getAdTypeValue(functionId, cfg.pointsBet);
		// Example: delta 3 with bet 10 adds 30 for the activity.
		AddDeltaNum(functionId, deltaPoints * adDelta);
		hme.dispatch(555, null);
	}

	//获取奖励.isVip:普通或Vip奖励，index:第几级奖励,result:是否操作成功,不是是否获得奖励
	public void GetReward(int functionId, bool isVip, int rewardIndex, Action<bool> result, bool isAd = false)
	{
		// With isAd set, the ad is skipped when the player has an ad block or is BP VIP, and the
		// request is sent at once. Otherwise ad type 33 is shown with the claim details attached,
		// and result gets the ad outcome; this method sends no claim request on that path.
		if (CanGetReward(isVip, rewardIndex, functionId))
		{
			if (isAd && !CheckIsNoAd(functionId))
			{
				WatchAdArgsTreasureData data = new WatchAdArgsTreasureData();
				data.funcId = functionId;
				data.rewardIndex = rewardIndex;
				data.isVip = isVip;
				((HAdsSupUtils)SdkMnager.AdsSup.Utils).ShowAd(33, (adResult) =>
				{
					result?.Invoke(adResult);
				}, null, data);
			}
			else
			{
				// result is reported before the request is sent, so the caller only learns that
				// the claim was submitted.
				result?.Invoke(true);
				GetTreasureRewardRequest.create(functionId, rewardIndex, isVip).send();
			}
		}
		else
		{
			result?.Invoke(false);
		}
	}

	/// <summary>
	/// A tier is claimable when the index is in range, not yet claimed, and progress × bet reaches
	/// the sum of thresholds from tier 0 through rewardIndex. Example: thresholds [10,20,30], bet
	/// 2, progress 15 gives 30; tier 1 needs 30 and passes, tier 2 needs 60 and fails. This method
	/// expects huntData to exist for the function.
	/// </summary>
	private bool CanGetReward(bool isVip, int rewardIndex, int functionID)
	{
		GActivityTreasureHuntConfig config = GActivityTreasureHuntConfig.getG(functionID);
		TreasureHuntData huntData = _d.huntData.get(functionID);
		int abnTestType = hme.hrole.getAbnTestType();
		int[] adRewards = getAdTypeValue(functionID, config.GetRewardItems(isVip, abnTestType));
		//超出范围
		if (rewardIndex < 0 || rewardIndex >= adRewards.Length)
		{
			return false;
		}
		IntSet rewards = isVip ? huntData.vipRewards : huntData.rewards;
		int num = huntData.taskProcess;
		//已领取
		if (rewards.contains(rewardIndex))
		{
			return false;
		}
		//校验是否没有达到领取规定进度
		int[] ad = getAdTypeValue(functionID, config.GetProgressPoints(abnTestType));
		int rewardNum = 0;
		for (int i = 0; i <= rewardIndex; i++)
		{
			rewardNum += ad[i];
		}
		int bet = getAdTypeValue(functionID, config.pointsBet);
		if (num * bet < rewardNum)
		{
			//没有达到
			return false;
		}
		return true;
	}

	/// <summary>
	/// Buying is only allowed once the hunt can no longer be joined. The early returns on a
	/// joinable hunt and on missing currency do not call result.
	/// </summary>
	public void BuyReward(int functionId, bool isVip, int rewardIndex, Action<bool> result)
	{
		if (canJoin(functionId))
		{
			hme.errorLog("寻宝任务,购买失败,活动没有结束",rewardIndex);
			return;
		}
		GActivityTreasureHuntConfig config = GActivityTreasureHuntConfig.getG(functionId);
		TreasureHuntData huntData = _d.huntData.get(functionId);
		int abnTestType = hme.hrole.getAbnTestType();
		int[] adRewards = getAdTypeValue(functionId, config.GetRewardItems(isVip, abnTestType));
		//超出范围
		if (rewardIndex < 0 || rewardIndex >= adRewards.Length)
		{
			result?.Invoke(false);
			return;
		}
		IntSet rewards = isVip ? huntData.vipRewards : huntData.rewards;
		//已领
		if (rewards.contains(rewardIndex))
		{
			result?.Invoke(false);
			return;
		}
		//消耗
		int[] adCost = getAdTypeValue(functionId, config.itemCost);
		// itemCost is read as (type, id) pairs, one pair per tier: tier 2 uses entries 4 and 5.
		int type = adCost[rewardIndex * 2];
		int id = adCost[rewardIndex * 2 + 1];
		
		if (type == 2)
		{
			GRmbShopConfig rmbConfig = GRmbShopConfig.getG(id);
			if (rmbConfig == null)
			{
				result?.Invoke(false);
				return;
			}

			int level = isVip ? 1 : 0;
			// Packs tier and side into one purchase id: tier 3 VIP gives 3001, tier 3 normal 3000.
			// The functionId travels as the purchase's string argument.
			int typeId = 1000 * rewardIndex + level;
			HGameC.purchase.Purchase(id, null, typeId, (int) PayType.Treasure, "", -1, -1, string.Format("{0}", functionId));
			result?.Invoke(true);
		}
		else
		{
			// Without enough currency a shop screen opens for coins or for type 10, and nothing is
			// bought.
			if (!hme.hrole.hasCurrency(type, id))
			{
				switch (type)
				{
					case (int)CurrencyType.Coin:
						HGameUI.shop.Open(false);
						break;
					case 10:
						HGameUI.starDetail.Open(false, 1, GTextEnum.Star_detail_tips);
						break;
				}
				return;
			}
			BuyTreasureRewardRequest.create(functionId, rewardIndex, isVip).send();
			result?.Invoke(true);
		}
	}

	//task  刷新的时候还不知道寻宝ID,所以需要另外提供进度
	public int getTreasureAddProcess(int functionId)
	{
		// Returns the progress gained since the last call and saves the current total under
		// "treasure_last_points". That key has no function id in it, so all hunts share one
		// baseline, and taskComplete resets it to "0".
		TreasureHuntData data = _d.huntData.get(functionId);
		if (data == null)
		{
			Ctrl.log("寻宝活动获取进度失败,不存在的寻宝",functionId);
			return 0;
		}

		if (finishAllProcess(functionId))
		{
			return 0;
		}
		
		int lastProgress = HGameC.playerSave.getStringNum("treasure_last_points");
		int deltaProgress = data.taskProcess - lastProgress;
		// A baseline larger than current progress (for example one left over from another hunt) is
		// clamped to 0 instead of returning a negative gain.
		if (deltaProgress < 0)
		{
			deltaProgress = 0;
		}
		HGameC.playerSave.setString("treasure_last_points",data.taskProcess.ToString());
		return deltaProgress;
	}

	//游戏结束时得到的寻宝分数
	public int getLevelTreasureScore()
	{
		// Sums the current-game score of every running hunt with isCurrent true, so the 173/189
		// and 205 task kinds add 0 here.
		int score = 0;
		List<int> funcIds = GetCurFunctionIds();
		for (int i = 0; i < funcIds.Count; i++)
		{
			int functionId = funcIds[i];
			score += hme.treasureHunt2.getLevelTreasureScore(functionId, true);
		}
		return score;
	}

	/// <summary>
	/// Picks the level score by the hunt task's first argument; kinds not listed give 0. A joinable
	/// hunt that has not reached its total threshold yet gets a score, and the score doubles when
	/// the level was entered before the double buff ran out.
	/// </summary>
	public int getLevelTreasureScore(int functionId, bool isCurrent = false)
	{
		if (!canJoin(functionId))
		{
			return 0;
		}
		//所有奖励都已满
		if (finishAllProcess(functionId))
		{
			return 0;
		}
		int curGameTreasureHuntId = functionId;
		GActivityTreasureHuntConfig cfg = GActivityTreasureHuntConfig.getG(curGameTreasureHuntId);
		TaskConfig task = TaskConfig.get(cfg.taskId);
		//寻宝积分
		int score = 0;
		switch (task.args[0])
		{
			case 173:
			case 189:
				if (isCurrent)
				{
					score = 0;
				}
				else
				{
					//老用户寻宝，开局时有钥匙给足进度，迁移后的老用户实际寻得进度求，不用足额给进度
					if (HGameC.card.treasureFirstPass)
					{
						// Example: bet 10 and enterRate 3 give 30, doubled to 60 under the buff.
						// Without the first-pass flag the score stays 0.
						score = getAdTypeValue(curGameTreasureHuntId, cfg.pointsBet) * hme.hrole.getHPartData().enterRate;
					}
				}

				break;
			case 172:
				// Example: bet 10, spareNum 4, enterRate 2 give 80.
				score = getAdTypeValue(curGameTreasureHuntId, cfg.pointsBet) * HGameC.card.spareNum * hme.hrole.getHPartData().enterRate;
				break;
			case 118:
				score = HGameC.card.treasureStreakPoints;
				break;
			case 174:
			case 190:
				score = 0;
				break;
			//收集卡集齐n套获得Rank，x进度,x是当前Ranking活动的BET
			case 205:
				if (isCurrent)
				{
					score = 0;
				}
				else
				{
					//获得返回
					score = hme.collectExchange.getFunctionNum(curGameTreasureHuntId);
				}
				break;
		}
		if (CheckEnterLevelBeforeDoubleBuff(functionId))
		{
			score *= 2;
		}
		return score;
	}
	
	/// <summary>
	/// Same rules as getLevelTreasureScore, except that kinds 173/189 always give 0 and kind 205 is
	/// not handled, so it falls through to 0.
	/// </summary>
	public int getLevelTreasureScoreMulti(int functionId, bool isCurrent = false)
	{
		if (!canJoin(functionId))
		{
			return 0;
		}
		//所有奖励都已满
		if (finishAllProcess(functionId))
		{
			return 0;
		}
		
		int curGameTreasureHuntId = functionId;
		GActivityTreasureHuntConfig cfg = GActivityTreasureHuntConfig.getG(curGameTreasureHuntId);
		TaskConfig task = TaskConfig.get(cfg.taskId);
		//寻宝积分
		int score = 0;
		switch (task.args[0])
		{
			case 173:
			case 189:
				score = 0;
				break;
			case 172:
				score = getAdTypeValue(curGameTreasureHuntId, cfg.pointsBet) * HGameC.card.spareNum * hme.hrole.getHPartData().enterRate;
				break;
			case 118:
				score = HGameC.card.treasureStreakPoints;
				break;
			case 174:
			case 190:
				score = 0;
				break;
		}
		if (CheckEnterLevelBeforeDoubleBuff(functionId))
		{
			score *= 2;
		}
		return score;
	}

	//获得未领取过的奖励Id
	public SList<ItemData> notGainReward(int functionId)
	{
		int curGameTreasureHuntId = functionId;
		SList<ItemData> result = new SList<ItemData>();

		TreasureHuntData huntData = _d.huntData.get(curGameTreasureHuntId);
		if (huntData == null)
		{
			return result;
		}

		int prog = huntData.taskProcess;
		IntSet normalRewards = huntData.rewards;
		IntSet vipRewards = huntData.vipRewards;
		GActivityTreasureHuntConfig cfg = GActivityTreasureHuntConfig.getG(curGameTreasureHuntId);
		if (cfg == null)
		{
			return result;
		}
		int abnTestType = hme.hrole.getAbnTestType();
		int rewardIdx = 0;
		int sum = 0;
		//当前进度落在几等奖哪个区间
		int jiount = -1;
		int progress = prog * getAdTypeValue(curGameTreasureHuntId, cfg.pointsBet);
		int[] progs = getAdTypeValue(curGameTreasureHuntId, cfg.GetProgressPoints(abnTestType));
		// Example: thresholds [10,20,30], progress 25: tier 0 (sum 10) is passed, so rewardIdx
		// becomes 1 and jiount becomes 15. With progress 30 the result is rewardIdx 1 and jiount
		// 20.
		for (int i = 0; i < progs.Length; i++)
		{
			int before = sum;
			sum += progs[i];
			if (sum < progress)
			{
				rewardIdx++;
			}
			else
			{
				if (jiount == -1)
				{
					jiount = progress - before;
				}
			}
		}
		
		// Size of the tier progress sits in; jiount equal to it means that tier is exactly
		// complete. Past the last tier the last size is used.
		int jiountMax = (progs.Length > rewardIdx) ? progs[rewardIdx] : progs[progs.Length - 1];

		int[] normals = getAdTypeValue(curGameTreasureHuntId, cfg.GetRewardItems(false, abnTestType));
		int[] vips = getAdTypeValue(curGameTreasureHuntId, cfg.GetRewardItems(true, abnTestType));
		// Progress beyond every tier clamps rewardIdx to the last index and marks it complete.
		// Example: thresholds [10,20,30], progress 70 gives rewardIdx 3, which is clamped to 2, so
		// all three tiers count.
		if(normals.Length <= rewardIdx)
		{
			rewardIdx = normals.Length - 1;
			jiount = jiountMax;
		}
		
		
		for (int i = 0; i < normals.Length; i++)
		{
			// Tiers below rewardIdx are reached; the tier at rewardIdx counts only when exactly
			// filled. Progress 25 in the example reaches tier 0 only, while progress 30 reaches
			// tiers 0 and 1.
			bool can = rewardIdx > i;
			if (jiount == jiountMax)
			{
				can = rewardIdx >= i;
			}
			if (can && !normalRewards.contains(i))
			{
				RewardConfig reward = RewardConfig.get(normals[i]);
				result.addAll(reward.getShowItems());
			}
		}

		return result;
	}
	/// <summary>
	/// Uses the same tier walk as notGainReward, but returns the highest reached, unclaimed index
	/// on either the normal or the VIP side, or -1 when there is none or the data or config is
	/// missing.
	/// </summary>
	public int notGainRewardMax(int functionId)
	{
		int max = -1;
		int curGameTreasureHuntId = functionId;

		TreasureHuntData huntData = _d.huntData.get(curGameTreasureHuntId);
		if (huntData == null)
		{
			return max;
		}

		int prog = huntData.taskProcess;
		IntSet normalRewards = huntData.rewards;
		IntSet vipRewards = huntData.vipRewards;
		GActivityTreasureHuntConfig cfg = GActivityTreasureHuntConfig.getG(curGameTreasureHuntId);
		if (cfg == null)
		{
			return max;
		}
		int abnTestType = hme.hrole.getAbnTestType();
		int rewardIdx = 0;
		int sum = 0;
		//当前进度落在几等奖哪个区间
		int jiount = -1;
		int progress = prog * getAdTypeValue(curGameTreasureHuntId, cfg.pointsBet);
		int[] progs = getAdTypeValue(curGameTreasureHuntId, cfg.GetProgressPoints(abnTestType));
		for (int i = 0; i < progs.Length; i++)
		{
			int before = sum;
			sum += progs[i];
			if (sum < progress)
			{
				rewardIdx++;
			}
			else
			{
				if (jiount == -1)
				{
					jiount = progress - before;
				}
			}
		}
		
		int jiountMax = (progs.Length > rewardIdx) ? progs[rewardIdx] : progs[progs.Length - 1];

		int[] normals = getAdTypeValue(curGameTreasureHuntId, cfg.GetRewardItems(false, abnTestType));
		int[] vips = getAdTypeValue(curGameTreasureHuntId, cfg.GetRewardItems(true, abnTestType));

		if(normals.Length <= rewardIdx)
		{
			rewardIdx = normals.Length - 1;
			jiount = jiountMax;
		}
		
		for (int i = 0; i < normals.Length; i++)
		{
			bool can = rewardIdx > i;
			if (jiount == jiountMax)
			{
				can = rewardIdx >= i;
			}
			if (can && !normalRewards.contains(i) && i > max)
			{
				max = i;
			}
		}
		
		for (int i = 0; i < vips.Length; i++)
		{
			bool can = rewardIdx > i;
			if (jiount == jiountMax)
			{
				can = rewardIdx >= i;
			}
			if (can && !vipRewards.contains(i) && i > max)
			{
				max = i;
			}
		}
		
		return max;
	}
	
	//检查进度是否已满
	private bool finishAllProcess(int functionId, int deltaPoints = 0)
	{
		int curGameTreasureHuntId = functionId;
		int allProcess = 0;

		GActivityTreasureHuntConfig cfg = GActivityTreasureHuntConfig.getG(curGameTreasureHuntId);
		if (cfg == null) { return false; }
		TreasureHuntData huntData = _d.huntData.get(curGameTreasureHuntId);
		if (huntData == null) { return false; }
		int abnTestType = hme.hrole.getAbnTestType();
		int[] ad = getAdTypeValue(curGameTreasureHuntId, cfg.GetProgressPoints(abnTestType));
		for (int i = 0; i < ad.Length; i++)
		{
			allProcess += ad[i];
		}
		if ((huntData.taskProcess - deltaPoints) * getAdTypeValue(curGameTreasureHuntId, cfg.pointsBet) < allProcess)
		{
			return false;
		}
		return true;
	}
	
	/// <summary>
	/// All rewards count as claimed only when both claimed sets are as large as their reward
	/// arrays. A missing config gives false.
	/// </summary>
	public bool finishAllReward(int functionId)
	{
		int curGameTreasureHuntId = functionId;

		TreasureHuntData huntData = _d.huntData.get(curGameTreasureHuntId);
		if (huntData == null) { return false; }
		
		int abnTestType = hme.hrole.getAbnTestType();
		GActivityTreasureHuntConfig cfg = GActivityTreasureHuntConfig.getG(curGameTreasureHuntId); 
		bool allGet = false;
		IntSet normalRewards = huntData.rewards;
		IntSet vipRewards = huntData.vipRewards;
		if (cfg != null)
		{
			allGet = normalRewards.length() == getAdTypeValue(curGameTreasureHuntId, cfg.GetRewardItems(false, abnTestType)).Length;
			allGet = allGet && vipRewards.length() == getAdTypeValue(curGameTreasureHuntId, cfg.GetRewardItems(true, abnTestType)).Length;
		}
		return allGet;
	}
	
	/// <summary>
	/// Same size check as finishAllReward, but only for the normal side.
	/// </summary>
	public bool CheckFinishNormalReward(int functionId)
	{
		int curGameTreasureHuntId = functionId;

		TreasureHuntData huntData = _d.huntData.get(curGameTreasureHuntId);
		if (huntData == null) { return false; }
		
		int abnTestType = hme.hrole.getAbnTestType();
		GActivityTreasureHuntConfig cfg = GActivityTreasureHuntConfig.getG(curGameTreasureHuntId);
		bool allGet = false;
		IntSet normalRewards = huntData.rewards;
		if (cfg != null)
		{
			allGet = normalRewards.length() == getAdTypeValue(curGameTreasureHuntId, cfg.GetRewardItems(false, abnTestType)).Length;
		}
		return allGet;
	}
	
	public bool CheckFinishAllReward(int functionId)
	{
		TreasureHuntData huntData = _d.huntData.get(functionId);
		if (huntData == null) { return false; }
		
		int abnTestType = hme.hrole.getAbnTestType();
		GActivityTreasureHuntConfig cfg = GActivityTreasureHuntConfig.getG(functionId);
		bool allGet = false;
		IntSet normalRewards = huntData.rewards;
		IntSet vipRewards = huntData.vipRewards;
		if (cfg != null)
		{
			allGet = normalRewards.length() == getAdTypeValue(functionId, cfg.GetRewardItems(false, abnTestType)).Length;
			allGet = allGet && vipRewards.length() == getAdTypeValue(functionId, cfg.GetRewardItems(true, abnTestType)).Length;
		}
		return allGet;
	}

	/// <summary>
	/// After a config reload, each running task re-reads its config so its targets stay current.
	/// </summary>
	public override void onReloadConfig()
	{
		_d.runningDataMap.forEach((k, v) =>
		{
			v.task.reloadConfig();
		});
	}

	/// <summary>
	/// data.mainID is the hunt's functionId. Hunts that are unknown or no longer joinable are
	/// ignored, so their stored progress stays frozen.
	/// </summary>
	private void taskRefresh(TaskData data)
	{
		//进度是总进度不是增量进度
		TreasureHuntData treasureHuntData = _d.huntData.get(data.mainID);
		if (treasureHuntData == null)
		{
			return;
		}

		if (!canJoin(data.mainID))
		{
			return;
		}

		// Logging runs before taskProcess is overwritten because it needs both the old and the new
		// total.
		LogScorePhaseFinish(data.mainID, treasureHuntData.taskProcess, data.num);
		int deltaNum = data.num - treasureHuntData.taskProcess;
		treasureHuntData.taskProcess = data.num;
		scoreChange(deltaNum, data.mainID);
	}

	/// <summary>
	/// Runs when the quest system completes the hunt task. It unregisters and releases the task,
	/// drops the running entry, and clears the shared last-points baseline and the ten saved
	/// normal/VIP arrow slots.
	/// </summary>
	private void taskComplete(TaskData data)
	{
		//寻宝活动任务结束
		me.quest.removeRunningTask(data);
		me.quest.releaseTask(data);
		_d.runningDataMap.remove(data.mainID);
		//重置kk的数据
		HGameC.playerSave.setString("treasure_last_points", "0");
		
		//重置轨迹设置
		for (int i = 0; i < 10; i++)
		{
			HGameC.playerSave.setString("treasure_arrow_normal_" + i, "0");
			HGameC.playerSave.setString("treasure_arrow_vip_" + i, "0");
		}
	}
	

	/// <summary>
	/// Both overloads delegate to the advertise part, which reduces a per-variant config array to
	/// the value (or row) for this function. Every bet, threshold and reward array in this class is
	/// read through them.
	/// </summary>
	public int getAdTypeValue(int functionID, int[] source)
	{
		return hme.advertise.getAdTypeValue(functionID, source);
	}

	public int[] getAdTypeValue(int functionID, int[][] source)
	{
		return hme.advertise.getAdTypeValue(functionID, source);
	}

	/// <summary>
	/// Progress scaled by the bet, in the same units as the thresholds; 0 when the data or config
	/// is missing. GetProcess returns the unscaled count.
	/// </summary>
	public int taskProcess(int functionId)
	{
		int num = 0;
		TreasureHuntData huntData = _d.huntData.get(functionId);
		if (huntData == null)
		{
			return num;
		}

		GActivityTreasureHuntConfig cfg = GActivityTreasureHuntConfig.getG(functionId);
		if (cfg == null)
		{
			return num;
		}
		num = huntData.taskProcess * getAdTypeValue(functionId, cfg.pointsBet);
		return num;
	}

	public int GetFirstActivityID()
	{
		int curGameFunctionId = GetFirstActivityFuncID();
		int curGameActivityId = GActivityConfig.getIDByFunctionID(curGameFunctionId);
		return curGameActivityId;
	}

	/// <summary>
	/// First running functionId that is not backed by an activity, or 0 when none; the order
	/// follows the running map's iteration.
	/// </summary>
	public int GetFirstEventFuncID()
	{
		List<int> funcIds = HGameC.player.treasureHunt2.GetCurFunctionIds();

		int curGameFunctionId = 0;
		for (int i = 0; i < funcIds.Count; i++)
		{
			if (!CheckIsActivity(funcIds[i]))
			{
				curGameFunctionId = funcIds[i];
				break;
			}
		}

		return curGameFunctionId;
	}
	
	/// <summary>
	/// First running functionId that is backed by an activity, or 0 when none.
	/// </summary>
	public int GetFirstActivityFuncID()
	{
		List<int> funcIds = HGameC.player.treasureHunt2.GetCurFunctionIds();

		int curGameFunctionId = 0;
		for (int i = 0; i < funcIds.Count; i++)
		{
			if (CheckIsActivity(funcIds[i]))
			{
				curGameFunctionId = funcIds[i];
				break;
			}
		}

		return curGameFunctionId;
	}
	
	/// <summary>
	/// Reused buffer: each GetCurFunctionIds call clears and refills it, so a list kept from an
	/// earlier call changes under its holder.
	/// </summary>
	private List<int> _curFunctionIds = new List<int>();

	public List<int> GetCurFunctionIds()
	{
		DIntData tempA = new DIntData();
		tempA.key = 0;

		_curFunctionIds.Clear();
		_d.runningDataMap.forEach((functionId, achievementData) =>
		{
			_curFunctionIds.Add(functionId);
		});
		return _curFunctionIds;
	}

	public TreasureHuntData GetDataByFuncId(int functionId)
	{
		if (_d.huntData.contains(functionId))
		{
			return _d.huntData.get(functionId);
		}

		return null;
	}

	/// <summary>
	/// True if any function related to this one in its function config is joinable and not yet
	/// full.
	/// </summary>
	public bool isTreasureActive(int functionId)
	{
		var pEfCfg = GFunctionConfig.getG(functionId);
		bool active = false;
		pEfCfg.relationIDsSet.forEach((tempFuncId) =>
		{
			if (canJoin(tempFuncId))
			{
				if (!finishAllProcess(tempFuncId))
				{
					active = true;
				}
			}
		});
		return active;
	}

	/// <summary>
	/// Completes the flow that ShowAd starts: it reads the hunt id ShowAd stored, adds the
	/// configured adPoints to both stored progress and the running task count with rounding, then
	/// clears the id. An early return leaves the stored id in place.
	/// </summary>
	public void OnAdFinish()
	{
		int acId = PlayerUtil.adHuntAcId;
		if (!canJoin(acId))
		{
			return;
		}

		TreasureHuntData huntData = _d.huntData.get(acId);
		if (huntData == null)
		{
			hme.warnLog("寻宝广告.未激活的寻宝活动");
			return;
		}

		GActivityTreasureHuntConfig itemG = GActivityTreasureHuntConfig.getG(acId);
		float pointFl = huntData.taskProcess + itemG.adPoints;
		// adPoints can be fractional, so the sum is kept as a float and rounded before it is
		// stored as an integer.
		huntData.taskProcess = (int)GGameUtils.ChinaRound(pointFl);
		if (_d.runningDataMap.contains(acId))
		{
			AchievementData data = _d.runningDataMap.get(acId);
			float taskFl = data.task.num + itemG.adPoints;
			data.task.num = (int)GGameUtils.ChinaRound(taskFl);
		}
		PlayerUtil.adHuntAcId = 0;
	}

	public void ShowAd(int functionId, Action<bool> callBack = null)
	{
		if (!canJoin(functionId))
		{
			return;
		}

		TreasureHuntData huntData = _d.huntData.get(functionId);
		if ( huntData == null)
		{
			hme.warnLog("寻宝广告.未激活的寻宝活动");
			return;
		}

		// Stored before the ad is shown so OnAdFinish knows which hunt to credit.
		PlayerUtil.adHuntAcId = functionId;

		SdkMnager.AdsSup.ShowAd(15, (b) => { callBack?.Invoke(b); }, null);

		hme.dispatch(546, null);
	}

	/// <summary>
	/// Returns the hunt activity id whose config function matches, or -1 when none does.
	/// </summary>
	public int getHuntActivityIDByFunctionID(int functionID)
	{
		for (int i = 0; i < GGlobal.treasureActivityIds.Length; i++)
		{
			if (GActivityConfig.getG(GGlobal.treasureActivityIds[i]).functionID == functionID)
			{
				return GGlobal.treasureActivityIds[i];
			}
		}

		return -1;
	}
	
	/// <summary>
	/// Claims a tier locally: it checks the tier, marks the index claimed, grants the reward item,
	/// sets resultData.reward and logs the reward. Passing the stored object to
	/// onRefreshTreasureOneData gives a zero progress delta and skips reward logging, so that call
	/// only refreshes the red point and dispatches 555.
	/// </summary>
	public bool receiveReward(int functionID, int rewardIndex, bool isVip, AdResultData resultData)
	{
		GActivityTreasureHuntConfig cfg = GActivityTreasureHuntConfig.getG(functionID);
		int abnTestType = hme.hrole.getAbnTestType();
		int[] rewards = getAdTypeValue(functionID, cfg.GetRewardItems(isVip, abnTestType));
		
		if (!canReceive(functionID, rewardIndex, rewards, isVip))
		{
			return false;
		}

		TreasureHuntData data = _d.huntData.get(functionID);
		IntSet round = isVip ? data.vipRewards : data.rewards;
		round.add(rewardIndex);
		
		hme.hbag.addReward(rewards[rewardIndex]);
		resultData.reward = rewards[rewardIndex];
		onRefreshTreasureOneData(functionID, data, false);
		GamePlusLog.Instance.GpLogActivityReward(functionID, rewards[rewardIndex]);
		return true;
	}

	public bool canReceive(int functionID, int rewardIndex, bool isVip)
	{
		GActivityTreasureHuntConfig cfg = GActivityTreasureHuntConfig.getG(functionID);
		int abnTestType = hme.hrole.getAbnTestType();
		int[] rewards = getAdTypeValue(functionID, cfg.GetRewardItems(isVip, abnTestType));
		return canReceive(functionID, rewardIndex, rewards, isVip);
	}
	
	/// <summary>
	/// Same rule as CanGetReward, but the threshold sum only counts indices within the progress
	/// array. Hunt data must exist for the function.
	/// </summary>
	private bool canReceive(int functionID, int rewardIndex, int[] rewards, bool isVip)
	{
		TreasureHuntData huntData = _d.huntData.get(functionID);
		GActivityTreasureHuntConfig cfg = GActivityTreasureHuntConfig.getG(functionID);
		if (rewardIndex < 0 || rewardIndex >= rewards.Length)
		{
			return false;
		}

		IntSet rounds = isVip ? huntData.vipRewards : huntData.rewards;
		int process = huntData.taskProcess;
		
		//已经领取过奖励了
		if (rounds.contains(rewardIndex))
		{
			return false;
		}
		
		//校验是否没有达到领取规定进度
		int score = 0;
		int abnTestType = hme.hrole.getAbnTestType();
		int[] ad = getAdTypeValue(functionID, cfg.GetProgressPoints(abnTestType));
		for (int i = 0; i <= rewardIndex; i++)
		{
			if (i < ad.Length)
				score += ad[i];
		}

		int bet = getAdTypeValue(functionID, cfg.pointsBet);
		if ((process * bet) < score)
		{
			//没有达到
			return false;
		}

		return true;
	}

	/// <summary>
	/// Only purchases whose shop type is Treasure apply. unqueTypeId is used as the hunt's
	/// functionId, and that hunt is then marked ad-free.
	/// </summary>
	public void afterRemoveAdsBuy(ChargeResultData resultData)
	{
		if (GRmbShopConfig.getG(resultData.goodId).type != (int)RmbType.Treasure)
		{
			return;
		}
		TreasureHuntData huntData = _d.huntData.get(resultData.unqueTypeId);
		if (huntData == null)
		{
			hme.warnLog("命令参数错误.未激活的寻宝活动", resultData.unqueTypeId);
			return;
		}

		huntData.isBuyAdBlock = true;
	}

	public int GetProcess(int functionId)
	{
		TreasureHuntData huntData = _d.huntData.get(functionId);
		if (huntData == null)
		{
			return 0;
		}

		return huntData.taskProcess;
	}

	//将taskNum对应的奖励分数图转换成可以看到的获得等级奖励的分数图
	private void LogScorePhaseFinish(int functionId, int lastNum, int num)
	{
		int abnTestType = hme.hrole.getAbnTestType();
		var cfg = GActivityTreasureHuntConfig.getG(functionId);
		int[] progs = getAdTypeValue(functionId, cfg.GetProgressPoints(abnTestType));
		int adTypeValue = getAdTypeValue(functionId, cfg.pointsBet);
		
		lastNum *= adTypeValue;
		num *= adTypeValue;
		int sum = 0;
		for (int i = 0; i < progs.Length; i++)
		{
			int score = progs[i];
			sum += score;
			if (sum > lastNum)
			{
				if (score <= num)
				{
					GamePlusLog.Instance.GpLogActivityScorePhaseFinish(functionId, sum);
					num -= score;
					if (num <= 0)
					{
						return;
					}
				}
				else
				{
					return;
				}
			}
			else
			{
				// Tiers already passed before this change are subtracted without logging, so num
				// becomes the progress remaining past them.
				num -= score;
			}
		}
	}

	/// <summary>
	/// Ad-free when the hunt's ad block was bought or the player is BP VIP. The hunt entry is read
	/// without a null check, so hunt data must exist.
	/// </summary>
	public bool CheckIsNoAd(int functionId)
	{
		return _d.huntData.get(functionId).isBuyAdBlock || GGameC.playerUtil.IsBPVip();
	}

	//时间节点完成后才有
	public void LogBPVipState(int functionId)
	{
		TreasureHuntData huntData = _d.huntData.get(functionId);
		bool isBPVip = BattlePassManager.Instance.CheckIsNoAdVip();
		bool noAdOpen = GGlobal.bpVipNoAdOpen;
		bool isFreeAdGift = PrerogativeGiftControl.Instance.GetPrerogative(PrerogativeGiftType.FreeAd) > 0;
		Ctrl.localLog($"寻宝活动：是否购买免广告_{huntData.isBuyAdBlock}，是否bpVip_{isBPVip},bp免广告开关_{noAdOpen},免广告礼包_{isFreeAdGift}");
	}
	
	/// <param name="functionId">寻宝活动的functionId</param>
	/// <returns>关联的道具礼包开启</returns>
	public bool CheckDoubleBuffPackActive(int functionId)
	{
		// 0 means the hunt has no linked buff pack, so it is reported inactive.
		int doubleBuffPackActivityId = GetDoubleBuffActivityId(functionId);
		if (doubleBuffPackActivityId <= 0)
		{
			return false;
		}
		return hme.hactivity.checkCanJoinActivityForG(doubleBuffPackActivityId);
	}

	/// <param name="functionId">寻宝活动的functionId</param>
	/// <returns>buff结束时间毫秒，0为未购买</returns>
	public long GetDoubleBuffTime(int functionId)
	{
		return _d.huntData.get(functionId).doubleBuffEndTime;
	}
	
	/// <param name="functionId">寻宝活动的functionId</param>
	/// <returns>buff结束时间已经过期</returns>
	public bool CheckHasDoubleBuff(int functionId)
	{
		TreasureHuntData huntData = _d.huntData.get(functionId);
		if (huntData == null)
		{
			return false;
		}
		long timeMillis = DateControl.getTimeMillis();
		return huntData.doubleBuffEndTime > timeMillis;
	}

	/// <summary>
	/// Checks every configured hunt, not just running ones; any one with a qualifying buff makes
	/// this true.
	/// </summary>
	public bool CheckHasEnterLevelBeforeDoubleBuff()
	{
		bool has = false;
		GActivityTreasureHuntConfig.getGDic().forEachValue((treasureHuntConfig =>
		{
			int functionId = treasureHuntConfig.id;
			if (CheckEnterLevelBeforeDoubleBuff(functionId))
			{
				has = true;
			}
		}));
		return has;
	}
	
	/// <param name="functionId">寻宝活动的functionId</param>
	/// <returns>是否进入关卡前就是高倍值</returns>
	public bool CheckEnterLevelBeforeDoubleBuff(int functionId)
	{
		TreasureHuntData huntData = _d.huntData.get(functionId);
		if (huntData == null)
		{
			return false;
		}

		if (_enterLevelTime <= 0)
		{
			_enterLevelTime = HGameC.playerSave.getStringLong(EnterLevelKey);
		}

		long enterLevelTime = _enterLevelTime;
		if (enterLevelTime == 0 || huntData.doubleBuffEndTime == 0)
		{
			return false;
		}
		return enterLevelTime <= huntData.doubleBuffEndTime;
	}

	/// <param name="funcId">寻宝活动的功能ID</param>
	public void OnRefreshHuntDoubleBuffResponse(int funcId, long doubleBuffEndTime)
	{				
		// Buff updates for hunts whose activity cannot be joined are dropped. Event 737 goes out
		// before 555.
		int aid = GActivityConfig.getIDByFunctionID(funcId);
		if (!hme.hactivity.checkCanJoinActivity(aid, false))
		{
			return;
		}

		TreasureHuntData huntData = _d.huntData.get(funcId);

		
		if (huntData == null)
		{
			return;
		}
		huntData.doubleBuffEndTime = doubleBuffEndTime;
		hme.dispatch(737, null);
		hme.dispatch(555, null);
	}
	
	/// <param name="functionId">寻宝活动functionId</param>
	/// <returns>关联的道具礼包活动Id</returns>
	public int GetDoubleBuffActivityId(int functionId)
	{
		// Returns 0 when no pack function is configured, and otherwise the activity id mapped from
		// that function.
		int doubleBuffPackFuncId = GActivityTreasureHuntConfig.getG(functionId).doubleBuffPackFuncId;
		if (doubleBuffPackFuncId <= 0)
		{
			return 0;
		}
		int doubleBuffPackActivityId = GActivityConfig.getIDByFunctionID(doubleBuffPackFuncId);
		return doubleBuffPackActivityId;
	}

	/// <summary>
	/// For each joinable hunt whose task type is 190, sends a task event with the clover count,
	/// doubled when the level was entered under the buff. Example: 3 clovers gives 6.
	/// </summary>
	public void StreakBonusTimesBet(int rewardStreakClover)
	{
		_d.huntData.forEach((funcId, data) =>
		{
			int aId = GActivityConfig.getIDByFunctionID(funcId);
			if (!hme.hactivity.checkCanJoinActivity(aId, false))
			{
				return;
			}
			int doubleBuffExtend = 1;
			if (CheckEnterLevelBeforeDoubleBuff(funcId))
			{
				doubleBuffExtend = 2;
			}
			if (TaskConfig.get(GActivityTreasureHuntConfig.getG(funcId).taskId).type == 190)
			{
				me.quest.taskEvent(
					190, 
					new int[]{funcId, rewardStreakClover * doubleBuffExtend});	
			}
		});
	}

	//同时参与多个寻宝是否要遍历子父关系
	public void MainFirstWinBet()
	{
		_d.huntData.forEach((funcId, data) =>
		{
			int aId = GActivityConfig.getIDByFunctionID(funcId);
			if (!hme.hactivity.checkCanJoinActivity(aId, false))
			{
				return;
			}
			int doubleBuffExtend = 1;
			if (CheckEnterLevelBeforeDoubleBuff(funcId))
			{
				doubleBuffExtend = 2;
			}
			if (TaskConfig.get(GActivityTreasureHuntConfig.getG(funcId).taskId).type == 189)
			{
				me.quest.taskEvent(
					189, 
					new int[]{funcId,  doubleBuffExtend});	
			}
		});
	}
	
	/// <summary>
	/// Kept both in memory and in the save, so the double-buff check still works after a restart.
	/// </summary>
	public void enterLevel()
	{
		_enterLevelTime = hme.getTimeMillis();
		HGameC.playerSave.setStringLong(EnterLevelKey, _enterLevelTime);
		
	}

	/// <summary>
	/// Functions that map to an activity id greater than 0 follow the activity's join rules; all
	/// others are treated as function events. CheckIsFirstOpen and SetIsFirstOpen branch the same
	/// way.
	/// </summary>
	public bool canJoin(int funcId)
	{
		int aId = GActivityConfig.getIDByFunctionID(funcId); 
		if (aId > 0)
		{
			return hme.hactivity.checkCanJoinActivityForG(aId, false);
		}
		else
		{
			return hme.funEventGroup.isEventOpen(funcId);
		}
	}

	public bool CheckIsFirstOpen(int functionId)
	{
		int aId = GActivityConfig.getIDByFunctionID(functionId);
		if (aId > 0)
		{
			return hme.hactivity.CheckIsFirstOpen(aId);
		}
		else
		{
			return hme.funEventGroup.CheckIsFirstOpen(functionId);
		}
	}

	public void SetIsFirstOpen(int functionId)
	{
		int aId = GActivityConfig.getIDByFunctionID(functionId);
		if (aId > 0)
		{
			hme.hactivity.SetIsFirstOpen(aId);
		}
		else
		{
			hme.funEventGroup.SetIsFirstOpen(functionId);
		}
	}

	/// <summary>
	/// Returns 1 (show the dot) when the activity hunt's function has not been joined yet, or when
	/// the first hunt of the requested kind has a reached, unclaimed normal reward. Otherwise it
	/// returns 0.
	/// </summary>
	public int CheckRedPoint(bool isActivity = false)
	{
		int functionId = 0;
		if (isActivity)
		{
			functionId = HGameC.player.treasureHunt2.GetFirstActivityFuncID();
			//活动未开启
			if (!HGameC.player.hfunc.hasJoinFuncByAcId(GActivityConfig.getIDByFunctionID(functionId)))
			{
				return 1;
			}
		}
		else
		{
			functionId = HGameC.player.treasureHunt2.GetFirstEventFuncID();
		}

		//有奖励可领
		if (HGameC.player.treasureHunt2.notGainReward(functionId).Count > 0)
		{
			return 1;
		}
		return 0;
	}
	
	/// <summary>
	/// Boolean form of CheckRedPoint for one given hunt.
	/// </summary>
	public bool CheckRedPointByFunctionId(int functionId, bool isActivity)
	{
		//活动未开启
		if (isActivity && !HGameC.player.hfunc.hasJoinFuncByAcId(GActivityConfig.getIDByFunctionID(functionId)))
		{
			return true;
		}

		//有奖励可领
		if (HGameC.player.treasureHunt2.notGainReward(functionId).Count > 0)
		{
			return true;
		}
		return false;
	}

	public bool CheckIsActivity(int functionId)
	{
		return GActivityConfig.getIDByFunctionID(functionId) > 0;
	}

	/// <summary>
	/// Activity-backed and event-backed hunts use separate red-point types, so only the matching
	/// one is refreshed.
	/// </summary>
	public void RefreshRedPoint(int functionId)
	{
		if(CheckIsActivity(functionId))
			HGameC.redPoint.refreshOne((int)RedPointType.TreasureActivity);
		else
			HGameC.redPoint.refreshOne((int)RedPointType.TreasureEvent);
	}

	/// <summary>
	/// Sends the "doublecredit_get" analytics event with the item id as a string.
	/// </summary>
	public void Log_doublecredit_get(int itemId)
	{
		GamePlus.Analysis.EventTracker.Instance().Add("item_id", itemId.ToString())
			.LogEvent("doublecredit_get");
	}
}
