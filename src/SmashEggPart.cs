/*
 * Client-side part for the egg-smashing gashapon activity. Per-function SmashEggFunOneData in
 * _d.funcDataMap holds the score, the hit-to-click index map, the group index and the claimed
 * score reward indexes. afterReadData makes sure the SmashEgg entry exists. StartSmashEgg and
 * GetRScoreReward run local checks before sending requests. initSmashEgg, refreshSmashEgg,
 * refreshGashaponNextGroup and RefreshScore apply results and dispatch events. Score thresholds
 * from GSmashEggInfoConfig.scoreSectionTool.needScoreDic drive both reward checks and phase
 * logging.
 */
using System.Linq;
using ShineEngine;
using UnityEngine;
using TriPeaks.Global;

/** 该文件为代码工具自动生成 重写部分功能*/
public class SmashEggPart:PlayerBasePart
{
	public HPlayer hme;
	
	private SmashEggPartData _d;

	public bool isBundleShown = false;

	public override void setMe(Player player)
	{
		base.setMe(player);
		
		hme=(HPlayer)player;
	}
	
	public override void setData(BaseData data)
	{
		base.setData(data);
		
		_d=(SmashEggPartData)data;
	}
	
	public SmashEggPartData getHPartData()
	{
		return _d;
	}

	protected override BaseData createPartData()
	{
		return new SmashEggPartData();
	}
	
	public override void init()
	{
	}

	public override void dispose()
	{
	}

	public override void afterReadData()
	{
		// Adds a default SmashEgg entry after loading, so later lookups for that function find
		// data.
		if (!_d.funcDataMap.contains(FunctionType.SmashEgg))
		{
			SmashEggFunOneData smashEggFunOneData = new SmashEggFunOneData();
			smashEggFunOneData.initDefault();
			_d.funcDataMap.put(FunctionType.SmashEgg, smashEggFunOneData );
		}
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

	public void initSmashEgg(int functionID, SmashEggFunOneData oneData)
	{
		// Replaces the whole entry for the function with the given data.
		_d.funcDataMap.put(functionID, oneData);

		me.dispatch(GameEventType.InitSmashEgg);
	}

	public void refreshSmashEgg(int functionID, int hitIndex, int clickIndex, int totalScore)
	{
		SmashEggFunOneData data = _d.funcDataMap.get(functionID);

		// Logging runs before score is overwritten, so the old score sets the lower bound of
		// crossed thresholds.
		LogScorePhaseFinish(functionID, data.score, totalScore);

        // Records which click position belongs to the hit index. A repeated hitIndex overwrites
        // its earlier click.
        data.hitIndexSets.put(hitIndex, clickIndex);

		data.score = totalScore;

		me.dispatch(GameEventType.RefreshSmashEgg, new object[]{clickIndex, hitIndex});
    }

	public void refreshGashaponNextGroup(int functionID, int index)
	{
		SmashEggFunOneData data = _d.funcDataMap.get(functionID);
        data.index = index;
        // A new group starts with an empty hit map.
        data.hitIndexSets.clear();

		me.dispatch(GameEventType.RefreshSmashEggNextGroup);
	}

	public void StartSmashEgg(int hitIndex)
	{
		if (!hme.hactivity.checkCanJoinActivityForG(ActivityType.GashaponActivity))
		{
			Debug.LogWarning("砸彩蛋活动没有开始");
			return;
		}

        // Always targets FunctionType.SmashEgg, whatever other functions are in the map.
        StartSmashEggRequest.create(FunctionType.SmashEgg, hitIndex).send();
	}

	public void levelResult(int rewardStreakClover)
	{
		if (!hme.hactivity.checkCanJoinActivityForG(ActivityType.GashaponActivity, false))
			return;

		// The reward is scaled by the global token bet. For example, 3 clovers with a bet of 2 add
		// 6.
		hme.hrole.addCurrency(CurrencyType.StreakClover, rewardStreakClover * GGlobal.smashEggTokenBet, ProductType.GashaponReward);
	}

	public void ViewRankList()
	{
        // Moves the SmashEgg rank list to page 0, then logs each entry's name and rank. Robot
        // names come from GRobotRankConfig.
        PlayerSubsectionPageShowTool pageShowTool = hme.func.getSubsectionRankTool(FunctionType.SmashEgg).getPageShowTool();
        pageShowTool.closePage();
        pageShowTool.setCurrentPage(0);
        foreach (KeyData keyData in pageShowTool.getList())
        {
	        if (keyData is RobotPlayerRankData data)
	        {
		        GRobotRankConfig config = GRobotRankConfig.getG(data.id);
		        Debug.Log($"robot name:{config.name} rank:{data.rank}");
	        }
	        else if(keyData is PlayerRankData data2)
	        {
		        if (data2.showData is HRoleShowData data3)
		        {
			        Debug.Log($"robot name:{data3.name} rank:{data2.rank}");
		        }
	        }
        }
    }

	#region 积分相关

	public bool IsContainIndex(int functionId, int index)
	{
		// Returns false when the function has no entry.
		return _d.funcDataMap.contains(functionId) && _d.funcDataMap.get(functionId).gainScoreRewardIndexSet.contains(index);
	}

	public void GetRScoreReward(int functionId, int rewardIndex)
	{
		if (GSmashEggInfoConfig.getG(functionId) == null)
		{
			me.warnLog("砸金蛋积分领奖,functionId错误,functionId", functionId);
			return;
		}

		var ints = GSmashEggInfoConfig.scoreSectionTool.needScoreDic.get(functionId);
        // The index must fall inside the function's threshold list.
        if (rewardIndex < 0 || ints.Count <= rewardIndex)
        {
	        me.warnLog("砸金蛋积分领奖,奖励index不合法,functionId,rewardIndex", functionId, rewardIndex);
			return;
		}

		SmashEggFunOneData data = _d.funcDataMap.get(functionId);

		if (data.gainScoreRewardIndexSet.contains(rewardIndex))
		{
			me.warnLog("砸金蛋积分领奖,奖励已领取无需重复领取,functionId,rewardIndex", functionId, rewardIndex);
			return;
		}

        // For example, thresholds [100,300,600] and index 1 need a score of at least 300.
        int needScore = ints[rewardIndex];
        if (data.score < needScore)
        {
			me.warnLog("砸金蛋积分领奖,积分要求不满足,functionId,rewardIndex,totalScore,needScore", functionId, rewardIndex, data.score, needScore);
			return;
		}

		// 发送请求
        ReceiveSmashEggGainRewardRequest.create(functionId, rewardIndex).send();
	}

	public void RefreshScore(int score, int functionId, int index, bool successStatus)
	{
		if (!successStatus)
		{
			me.warnLog("砸金蛋积分领奖,服务器领奖失败");
			return;
		}

		// 刷新数据
		var data = _d.funcDataMap.get(functionId);
		// The score is replaced by the given value and the index is marked as claimed.
		data.score = score;
		data.gainScoreRewardIndexSet.add(index);

		// 通知刷新
		me.dispatch(GameEventType.GetSmashEggScoreReward, index);
		
		// The logged reward id depends on the player's level.
		int level = hme.hrole.getHPartData().levelLevel;
		// 记录
        int reward = GSmashEggInfoConfig.scoreSectionTool.GetRewardIDByIndex(functionId, index, level);
		GamePlus.utils.GamePlusLog.Instance.GpLogActivityReward(functionId, reward);
	}

	#endregion

	public bool HasRedPoint()
	{
		// The red point comes only from activity join state.
		return hme.hactivity.checkCanJoinActivityForNeedJoin(ActivityType.GashaponActivity);
	}

	private void LogScorePhaseFinish(int functionId, long lastScore, int score)
	{
		GSmashEggInfoConfig.scoreSectionTool.needScoreDic.get(functionId).forEach(stateScore =>
		{
			// Logs every threshold crossed. For example, going from 250 to 650 with thresholds
			// [100,300,600] logs 300 and 600, because the lower bound is exclusive and the upper
			// bound inclusive.
			if (stateScore > lastScore && stateScore <= score)
			{
				GamePlus.utils.GamePlusLog.Instance.GpLogActivityScorePhaseFinish(functionId, stateScore);
			}
		});
	}

}
