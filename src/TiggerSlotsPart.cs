/*
 * Runs the slot-machine activity for a player. StartSpin checks that the activity is joinable and
 * the token balance, logs the spin, then sends the request. OnFinishSpin stores the server's
 * accumulated points, forwards the reward to the slot UI if it is shown, refreshes the red point
 * and logs every score threshold crossed. Reward claims are split the same way: receiveGift checks
 * index, duplicate and points locally before sending, and OnReceiveGift records the index and
 * shows the items. accPoints and pointsRewarded are reset whenever this activity opens.
 */
using System;
using Game;
using PeltaLor.Analysis;
using PeltaLor.utils;
using ShineEngine;
using src.hotfix.confSection;
using Tripeaks.Utils;
using UnityEngine;

public class TiggerSlotsPart:PlayerBasePart
{
	public HPlayer hme;
	
	private TiggerSlotsPartData _d;
	
	/** 
	 * taptapBundle是否有显示过
	 */
	public bool isBundleShown;
	
	public override void setMe(Player player)
	{
		base.setMe(player);
		hme=(HPlayer)player;
	}
	
	public override void setData(BaseData data)
	{
		base.setData(data);
		
		_d=(TiggerSlotsPartData)data;
	}
	
	/** 获取数据部分 */
	public TiggerSlotsPartData getHPartData()
	{
		return _d;
	}
	
	protected override BaseData createPartData()
	{
		return new TiggerSlotsPartData();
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
	
	//开
	public override void onFunctionOpen(int id)
	{
	}
	
	//关
	public override void onFunctionClose(int id)
	{
	}
	
	public override void onActivityOpen(int id,bool atTime)
	{
		// Other activity ids are ignored, so only this activity clears the points and claimed
		// indexes.
		if (id != ActivityConst.TIGGER_SLOTS) return;

		_d.accPoints = 0;
		_d.pointsRewarded.clear();
	}

	public override void onActivityClose(int id,bool atTime)
	{
	}

	//排行榜
	public void ViewRankList()
	{
		// Only writes rank entries to the debug log. The page is closed and set to 0 before its
		// list is read.
		PlayerSubsectionPageShowTool showTool = hme.func.getSubsectionRankTool(TriPeaks.Global.FunctionType.MiniTiggerSlots).getPageShowTool();
		showTool.closePage();
		showTool.setCurrentPage(0);
		foreach (var rank0 in showTool.getList())
		{
			if (rank0 is RobotPlayerRankData robotPlayerRankData)
			{
				var robotConfig = GRobotRankConfig.getG(robotPlayerRankData.id);
				Debug.Log($"robot name:{robotConfig.name} rank:{robotPlayerRankData.rank}");
			}
			else if (rank0 is PlayerRankData rankData)
			{
				if (rankData.showData is HRoleShowData roleShowData)
				{
					Debug.Log($"robot name:{roleShowData.name} rank:{rankData.rank}");
				}
			}
			
		}
	}

	public void StartSpin(int bet)
	{
		//活动是否开启...
		if (!hme.hactivity.checkCanJoinActivityForG(ActivityConst.TIGGER_SLOTS))
		{
			Debug.LogError("老虎机活动没有开始");
			return;
		}

		var config = GActivityTiggerSlotsConfig.getG(TriPeaks.Global.FunctionType.MiniTiggerSlots);

		// The cost scales with the bet. For example, bet 3 with a base token of 10 needs 30
		// tokens.
		int needCoin = bet * config.tiggerSlotBaseToken;
		if (!hme.hrole.hasCurrency(CurrencyType.TiggerSlotToken, needCoin))
		{
			Debug.Log($"老虎机失败,代币不足");
			return;
		}

		// Logged before sending, so remain_token is the balance minus this cost, worked out
		// locally before the server deducts anything.
		SpinLogEvent(bet);
		TiggerSlotSpinRequest.create(bet).send();
	}

	public void OnFinishSpin(ItemData reward, long accPoints)
	{
		// The old total is kept so LogScorePhaseFinish can find the thresholds crossed by this
		// spin.
		var prePoints = _d.accPoints;
		_d.accPoints = accPoints;
		if (HGameUI.slot.isShow)
		{
			HGameUI.slot.OnReceiveSpin(reward);
		}
		//小游戏添加活动产生积分的累计红点
		//小游戏的红点刷新功能
		HGameC.redPoint.refreshOne(RedPointType.TIGGER_SLOTS);

		LogScorePhaseFinish(TriPeaks.Global.FunctionType.MiniTiggerSlots, prePoints);

		var config = GActivityTiggerSlotsConfig.getG(TriPeaks.Global.FunctionType.MiniTiggerSlots);
		// A reward whose id is the token item counts as no win; the branch only writes a warning
		// log.
		if (reward.id == config.tiggerSlotTokenItemId)
		{
			Debug.LogWarning("老虎机抽奖未中奖");
		}
		else
		{
			Debug.LogWarning($"老虎机中奖 {reward.toDataString()}");
		}
	}

	public void SpinLogEvent(int bet)
	{
		var config = GActivityTiggerSlotsConfig.getG(TriPeaks.Global.FunctionType.MiniTiggerSlots);
		int needCoin = bet * config.tiggerSlotBaseToken;
		var rankTool = hme.func.getSubsectionRankTool(TriPeaks.Global.FunctionType.MiniTiggerSlots);
		int rank = rankTool.getRank();
		
		EventTracker.Instance()
		            .Add("slot", needCoin)
		            .Add("bet", bet)
		            .Add("remain_token", (me.role.getCurrency(CurrencyType.TiggerSlotToken) - needCoin))
		            .Add("rank", rank)
		            .LogEvent("slot_machine");
	}

	public void receiveGift(int rewardIndex)
	{
		int functionId = TriPeaks.Global.FunctionType.MiniTiggerSlots;
		if (GActivityTiggerSlotsConfig.getG(functionId) == null)
		{
			me.warnLog("老虎机活动,领奖,functionId错误,functionId",functionId);
			return;
		}

		var list = GActivityTiggerSlotsConfig.scoreSectionTool.needScoreDic.get(functionId);
		// Rejects indexes outside the configured threshold list before the list is read.
		if (rewardIndex < 0 || list.Count <= rewardIndex)
		{
			me.warnLog("老虎机活动,领奖,奖励index不合法,functionId,rewardIndex", functionId, rewardIndex);
			return;
		}
		int needScore = list.get(rewardIndex);

		if (_d.pointsRewarded.contains(rewardIndex))
		{
			hme.errorLog("老虎机活动,领奖,奖励已领取无需重复领取,functionId,rewardIndex", functionId, rewardIndex);
			return;
		}

		// The claim needs accumulated points at least equal to the threshold; equal points pass.
		if (needScore> _d.accPoints)
		{
			me.warnLog("老虎机活动,领奖,积分要求不满足,functionId,rewardIndex,totalScore,needScore",functionId, rewardIndex, _d.accPoints,needScore);
			return;
		}
		
		hme.send(ReceiveTriggerSlotRewardRequest.create(rewardIndex), false);
	}
	public void OnReceiveGift(int rewardIndex)
	{
		// Marked as claimed only after the server confirms, so a claim still waiting on the server
		// can be sent again.
		_d.pointsRewarded.add(rewardIndex);
		hme.dispatch(GameEventType.TiggerScore_Complete,rewardIndex);
		int rewardId = GetRewardByIndex(TriPeaks.Global.FunctionType.MiniTiggerSlots, rewardIndex);
		
		PeltaLorLog.Instance.GpLogActivityReward(TriPeaks.Global.FunctionType.MiniTiggerSlots,rewardId);
		
		var rewardConfig = RewardConfig.get(rewardId);
		HGameUI.awesomeItem.show(rewardConfig.getShowItems());
	}
	//领奖
	public int GetRewardByIndex(int functionId, int index)
	{
		// The reward depends on the role's level as well as the index.
		int level = hme.hrole.getHPartData().levelLevel;
		return GActivityTiggerSlotsConfig.scoreSectionTool.GetRewardIDByIndex(functionId, index, level);
	}

	public bool HasRedPoint()
	{
		var config = GActivityTiggerSlotsConfig.getG(TriPeaks.Global.FunctionType.MiniTiggerSlots);
		// Shows when the player can afford one spin at the base token cost, or when the activity's
		// join check passes.
		return hme.hrole.hasCurrency(CurrencyType.TiggerSlotToken, config.tiggerSlotBaseToken) || hme.hactivity.checkCanJoinActivityForNeedJoin(ActivityConst.TIGGER_SLOTS);
	}

	/// <summary>
	/// 统计是否有跨越积分节点
	/// </summary>
	/// <param name="functionId"></param>
	/// <param name="lastAccPoints"></param>
	void LogScorePhaseFinish(int functionId, long lastAccPoints)
	{
		GActivityTiggerSlotsConfig.scoreSectionTool.needScoreDic.get(functionId)
			.forEach((stateScore) => {
				// Counts a threshold when it lies in (last, current]. With thresholds 100 and 200,
				// going from 90 to 210 logs both; going from 200 to 250 logs neither, so a
				// threshold is not repeated.
				if (stateScore > lastAccPoints && stateScore <= _d.accPoints)
				{
					PeltaLorLog.Instance.GpLogActivityScorePhaseFinish(functionId, stateScore);
				}
			});
	}

}
