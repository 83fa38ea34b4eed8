/*
 * Client-side part for a main-level collect activity: each configured function id keeps a
 * MainLevelCollectData with per-group scores, rewarded score keys and a last random score id.
 * Opening the activity creates or resets that record. make checks completion and currency, sends
 * the request and deducts the cost locally. The server reply OnMake logs analytics, merges added
 * scores and newly granted reward keys, and refreshes the red point. GetCurrentAndPreviousScore
 * finds a group's next unrewarded target from fixed thresholds, then a looping step.
 */
using System;
using GamePlus;
using GamePlus.Analysis;
using Game;
using GamePlus.utils;
using ShineEngine;
using src.hotfix.logUtils;

public class MainLevelCollectPart : PlayerBasePart
{
	public HPlayer hme;
	
	private MainLevelCollectPartData _d;
	
	public override void setMe(Player player)
	{
		base.setMe(player);
		hme=(HPlayer)player;
	}
	
	public override void setData(BaseData data)
	{
		base.setData(data);
		_d=(MainLevelCollectPartData)data;
	}
	
	public MainLevelCollectPartData getHPartData()
	{
		return _d;
	}
	
	protected override BaseData createPartData()
	{
		return new MainLevelCollectPartData();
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

	public override void onActivityOpen(int id, bool atTime)
	{
		// Activities map to a function id through their config; only ids present in the main
		// collect config are handled.
		int funcId = GActivityConfig.getG(id).functionID;
		if (!GMainLevelCollectMainConfig.getGDic().contains(funcId))
		{
			return;
		}

		openFunction(funcId);
	}

	public override void onActivityClose(int id, bool atTime)
	{
		int funcId = GActivityConfig.getG(id).functionID;
		if (!GMainLevelCollectMainConfig.getGDic().contains(funcId))
		{
			return;
		}

		closeFunction(funcId);
	}

	private void openFunction(int functionID)
	{
		GMainLevelCollectMainConfig mainConfig = GMainLevelCollectMainConfig.getG(functionID);
		if (mainConfig == null)
		{
			return;
		}

		// computeIfAbsent keeps an existing record, but its progress is wiped next, so reopening
		// starts from zero scores and no rewards.
		MainLevelCollectData data = _d.funcDataMap.computeIfAbsent(functionID, newData);
		data.lastRandomScoreId = 0;
		data.groupScoreMap.clear();
		data.groupRewardMap.clear();
	}

	private MainLevelCollectData newData(int functionID)
	{
		MainLevelCollectData data = new MainLevelCollectData();
		data.initDefault();
		return data;
	}

	private void closeFunction(int functionID)
	{
		GMainLevelCollectMainConfig mainConfig = GMainLevelCollectMainConfig.getG(functionID);
	}

	/// <summary>
	/// False when there is no record. Otherwise true only when every group config for this function
	/// is complete, so a function with no group configs counts as complete.
	/// </summary>
	public bool allComplete(int funcId)
	{
		if (_d.funcDataMap.get(funcId) == null)
		{
			return false;
		}

		bool allComplete = true;
		GMainLevelCollectGroupConfig.getGDic().forEachValue(c =>
		{
			if (c.funcId != funcId)
			{
				return;
			}
			if (!isComplete(c.funcId, c.groupId))
			{
				allComplete = false;
			}
		});
		return allComplete;
	}

	public bool isComplete(int funcId, int groupId)
	{
		// Expects the record to exist; allComplete and make check that first.
		int curScore = _d.funcDataMap.get(funcId).groupScoreMap.get(groupId);
		int maxScore = GMainLevelCollectGroupConfig.getMaxScore(funcId, groupId);
		if (maxScore < 0)
		{
			return false;
		}
		// A group is complete at or above its max score unless it has a looping reward, in which
		// case it never completes; a negative max score counts as not complete.
		return curScore >= maxScore && !GMainLevelCollectGroupConfig.openLoopReward(funcId, groupId);
	}

	/// <summary>
	/// Returns quietly on a missing record or config, when all groups are done, or when
	/// scoreCurrency is short. The cost is deducted locally right after sending, before the server
	/// replies.
	/// </summary>
	public void make(int funcId)
	{
		if (_d.funcDataMap.get(funcId) == null)
		{
			return;
		}

		GMainLevelCollectMainConfig mainConfig = GMainLevelCollectMainConfig.getG(funcId);
		if (mainConfig == null)
		{
			return;
		}

		if (allComplete(funcId))
		{
			me.debugLog("主线收集 make funcId：", funcId, "已经全部完成");
			return;
		}

		if (!hme.hrole.hasCurrency(mainConfig.scoreCurrency, mainConfig.costNum))
		{
			return;
		}

		hme.send(MainLevelCollectMakeRequest.create(funcId), false);
		hme.hrole.costCurrency(mainConfig.scoreCurrency, mainConfig.costNum, (int)CurrencyCostType.MainLevelCollect);
	}

	/// <summary>
	/// Fixed scoreReward entries already rewarded become prev; the first unrewarded one becomes
	/// current. If all are rewarded and the loop key is positive, it steps on from the last prev
	/// key; e.g. keys 10 and 20 plus 35 rewarded with step 15 gives prev 35, current 50. prev
	/// starts at (0,0); current stays null without a loop config.
	/// </summary>
	public void GetCurrentAndPreviousScore(int funcId, int groupId, IntSet rewardedScore, out DIntData prevScoreIndex, out DIntData currentScoreIndex)
	{
		GMainLevelCollectGroupConfig cfg = GMainLevelCollectGroupConfig.getG(funcId, groupId);
		prevScoreIndex = DIntData.create(0,0);
		currentScoreIndex = null;
		//select score between prev and current
		foreach (DIntData dIntData in cfg.scoreReward)
		{
			if (rewardedScore == null || !rewardedScore.contains(dIntData.key))
			{
				currentScoreIndex = dIntData;
				break;
			}
			else
			{
				prevScoreIndex = dIntData;
			}
		}
		
		if (currentScoreIndex == null && cfg.loopScoreReward != null && cfg.loopScoreReward.key > 0)
		{
			int step = cfg.loopScoreReward.key;
			int cur = prevScoreIndex.key;
			while (currentScoreIndex == null)
			{
				prevScoreIndex = DIntData.create(cur, cfg.loopScoreReward.value);
				cur += step;
				if (rewardedScore == null || !rewardedScore.contains(cur))
				{
					currentScoreIndex = DIntData.create(cur, cfg.loopScoreReward.value);
				}
			}
		}
	}

	public void OnMake(int funcId, IntIntMap groupAddScoreMap, IntObjectMap<IntList> groupGotRewardMap)
	{
		// Listeners get the added scores before stored data changes; a fresh record is used when
		// none is stored.
		dispatch(GameEventType.MainLevelCollectMake,groupAddScoreMap);
		MainLevelCollectData collectData = _d.funcDataMap.get(funcId);
		if (collectData == null)
		{
			collectData = newData(funcId);
			collectData.lastRandomScoreId = 0;
			collectData.groupScoreMap.clear();
			collectData.groupRewardMap.clear();
		}

		try
		{
			// This block reads scores before the server's added scores are merged, so
			// originalScore is the value before this make; an exception here is logged and the
			// merge below still runs.
			long restCurrency = hme.hrole.getCurrency((int)ResType.food1);
			int costCurrency = GMainLevelCollectMainConfig.getG(funcId).costNum;
			// Three groups, ids 1 to 3, are reported. The round is the number of rewarded keys
			// plus one, and afterScore is the original score plus any added score.
			int count = 3;
			int[] currentNeedScore = new int[count];
			int[] currentRound = new int[count];
			int[] increaseScore = new int[count];
			int[] afterScore = new int[count];
			for (int i = 0; i < count; i++)
			{
				int groupId = i + 1;
				IntSet finalRewardedKeys = collectData.groupRewardMap[groupId] ?? new IntSet();
				int originalScore = collectData.groupScoreMap.get(groupId);
				DIntData prevScoreIndex;
				DIntData currentScoreIndex;
				GetCurrentAndPreviousScore(funcId, groupId, finalRewardedKeys, out prevScoreIndex, out currentScoreIndex);
				currentNeedScore[i] = currentScoreIndex != null ? currentScoreIndex.key : 0;
				currentRound[i] = finalRewardedKeys.size() + 1;
				afterScore[i] = originalScore;
				increaseScore[i] = 0;
				if (groupAddScoreMap.contains(groupId))
				{
					int addScore = groupAddScoreMap.get(groupId);
					increaseScore[i] = addScore;
					afterScore[i] += addScore;
				}
			}

			MakePoint(costCurrency, (int)restCurrency, currentNeedScore, currentRound, increaseScore, afterScore);
		}
		catch (Exception e)
		{
			Ctrl.localLogError(e);
		}
		foreach (IntIntMap.Entry entry in groupAddScoreMap.entrySet())
		{
			// addValue adds to the stored group score instead of replacing it.
			collectData.groupScoreMap.addValue(entry.key, entry.value);
		}

		foreach (IntObjectMap<IntList>.Entry entry in groupGotRewardMap.entrySet())
		{
			IntSet rewardedIds = collectData.groupRewardMap.computeIfAbsent(entry.key, k => new IntSet());
			foreach (int key in entry.value)
			{
				GMainLevelCollectGroupConfig grcfg = GMainLevelCollectGroupConfig.getG(funcId, entry.key);
				// add returns true only for a key not yet recorded, so each reward key is handled
				// once.
				if (rewardedIds.add(key))
				{
					// The reward id defaults to the loop reward value and is replaced by the fixed
					// entry with the same key, then mapped to an actual reward for the player's
					// normal level before logging.
					int rewardId = grcfg.loopScoreReward?.value ?? 0;
					foreach (DIntData dIntData in grcfg.scoreReward)
					{
						if (dIntData.key == key)
						{
							rewardId = dIntData.value;
						}
					}

					if (rewardId > 0)
					{
						int maxLevelLevel = hme.hrole.getNormalLeveLevel();
						int actualReward = GMainLevelCollectRewardConfig.getRewardId(rewardId, maxLevelLevel);
						LogReward(actualReward);
						// The group id is reported as chef_num and the count of rewarded keys,
						// including this one, as reward_num.
						RewardPoint(entry.key, rewardedIds.size(), actualReward);
					}
				}
			}
		}
		
		HGameC.redPoint.refreshOne(RedPointType.HasMainLevelCollectGroup);
	}

	/// <summary>
	/// True only with a config and record, some group still incomplete, and enough food1 for
	/// costNum.
	/// </summary>
	public bool HasRedPoint(int funcId)
	{
		GMainLevelCollectMainConfig mainConfig = GMainLevelCollectMainConfig.getG(funcId);
		if (mainConfig == null)
		{
			return false;
		}

		if (_d.funcDataMap.get(funcId) == null)
		{
			return false;
		}

		if (allComplete(funcId))
		{
			return false;
		}

		return hme.hrole.hasCurrency((int)ResType.food1, mainConfig.costNum);
	}

	private void LogReward(int rewardId)
	{
		// Non-positive reward ids are not logged.
		if (rewardId>0)
		{
			GamePlusLog.Instance.LogReward(RewardConfig.get(rewardId).getShowItems(), "main_level_reward");
		}
	}
	
	public void OpenPoint(int openType)
	{
		// The same event is sent to both the standard log and the ThinkData log.
		EventTracker.Instance().Add("open_type", openType).LogEvent("main_level_open");
		EventTracker.Instance().Add("open_type", openType).LogEventThinkData("main_level_open");
	}
	
	public void MakePoint(int costCurrency,int restCurrency,int[] currentNeedScore,int[] currentRound,int[] increaseScore,int[] afterScore)
	{
		// The three arrays are indexed by group, position 0 being group 1.
		EventTracker.Instance()
			.Add("consume_energy", costCurrency)//组合消耗精力总合
			.Add("remain_energy", restCurrency)//剩余能量值	
			.Add("score_total", currentNeedScore)//当前组合当前需要分数
			.Add("score_increase", increaseScore)//当前组合此次获得分数（累计）	
			.Add("score_current", afterScore)//当前组合加分后分数	
			.Add("cooking_round", currentRound)//当前组合开菜进度	
			.LogEvent("main_level_play");
		EventTracker.Instance()
			.Add("consume_energy", costCurrency)//组合消耗精力总合
			.Add("remain_energy", restCurrency)//剩余能量值	
			.Add("score_total", currentNeedScore)//当前组合当前需要分数
			.Add("score_increase", increaseScore)//当前组合此次获得分数（累计）	
			.Add("score_current", afterScore)//当前组合加分后分数	
			.Add("cooking_round", currentRound)//当前组合开菜进度	
			.LogEventThinkData("main_level_play");
	}
	
	/// <summary>
	/// The standard log gets the reward's item string, while ThinkData gets the raw reward id plus
	/// the item array.
	/// </summary>
	public void RewardPoint(int chefIndex, int rewardIndex, int rewardId)
	{
		RewardConfig rConfig = RewardConfig.get(rewardId);
		EventTracker.Instance()
			.Add("chef_num", chefIndex)
			.Add("reward_num", rewardIndex)
			.Add("reward_id", rConfig.getShowItemsStr())// 92-奖励ID对应到reward表
			.LogEvent("main_level_reward");
		EventTracker.Instance()
			.Add("chef_num", chefIndex)
			.Add("reward_num", rewardIndex)
			.Add("reward_id", rewardId)
			.Add("reward_array", ItemLogUtils.GetItemArrayByReward(rewardId))// 92-奖励ID对应到reward表
			.LogEventThinkData("main_level_reward");
	}
}
