/*
 * Keeps per-rank VIP level progress in vipLvDOS, keyed by rankId. Each VipLvData holds the rank's
 * currentLv and a rewardRecord of level ids. makeData creates missing entries lazily, starting at
 * the rank's startLv. Winning a main level adds points in currency 20. Winning a VIP level
 * advances currentLv and grants a stage reward whenever the level before the increment is a
 * multiple of vipLvStage. Currency 20 is compared with each rank's unlockPoints to decide
 * unlocking and the red point.
 */
using ShineEngine;
using System;
using UnityEngine;

/// <summary>
/// VipLevel相关功能
/// </summary>
public class VipLevelPart:PlayerBasePart
{
	public HPlayer hme;
	private VipLevelPartData _d;

	public override void setMe(Player player)
	{
		base.setMe(player);
		hme=(HPlayer)player;
	}
	
	public override void setData(BaseData data)
	{
		base.setData(data);
		_d=(VipLevelPartData)data;
	}
	
	public VipLevelPartData getHPartData()
	{
		return _d;
	}

	protected override BaseData createPartData()
	{
		return new VipLevelPartData();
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

	/// <summary>
	/// 检察领取情况
	/// </summary>
	public bool IsRewarded(int rankId, int lvId)
	{
		// A rank with no entry yet counts as not rewarded, and no entry is created.
		if (!_d.vipLvDOS.contains(rankId))
		{
		
			return false;
		}
	
		VipLvData vipLvData = _d.vipLvDOS.get(rankId);
		return vipLvData.rewardRecord.contains(lvId);
	}

	/// <summary>
	/// 给予奖励
	/// </summary>
	public void SetReward(int rankId, int lvId)
	{
		// Expects the rank entry to exist already; unlike makeData, it does not create one.
		VipLvData vipLvData = _d.vipLvDOS.get(rankId);
		vipLvData.rewardRecord.add(lvId);
	}

	/// <summary>
	/// 过关奖励积分
	/// </summary>
	public int rewardVipPoints()
	{
		// For example, vipLvPointsAfterPass 10 and enterRate 3 give 30 points.
		return GGlobal.vipLvPointsAfterPass * hme.hrole.getHPartData().enterRate;
	}

	/// <summary>
	/// 完成主线关卡
	/// </summary>
	public void FinishMainLevel(bool pass, int lv)
	{
		if (!pass)
		{
			return;
		}

		if (lv < GGlobal.vipLvPointsOpenLv)
		{
			return;
		}
		// Only passed levels at or above vipLvPointsOpenLv earn points.
		hme.hrole.addCurrency(20, rewardVipPoints(), 220);
	}

	/// <summary>
	/// 完成VipLevel关卡后的处理
	/// </summary>
	public void FinishVipLevel(bool pass, int lv)
	{
		if (!pass)
		{
			return;
		}

		// Unmatched levels give rank 0, which is reported if no config exists for it.
		int rankId = rankIdFromLv(lv);

		GVipLevelConfig vipLevelConfig = GVipLevelConfig.getG(rankId);
		if (vipLevelConfig == null)
		{
			hme.errorLog("GVipLevelConfig 不可能为空", rankId);
			return;
		}

		VipLvData vipLvData = makeData(rankId);
		// The check uses currentLv before the increment. For example, with stage 5 and currentLv
		// 10 a reward is granted and 10 is recorded, then currentLv becomes 11. The reward index
		// comes from the saved vipShowLvId rather than from currentLv: 15 gives 15/5-1 = 2.
		int contain = vipLvData.currentLv % GGlobal.vipLvStage;
		int limitId = HGameC.playerSave.getInt(TriPeaks.Global.ConstData.vipShowLvId) / GGlobal.vipLvStage - 1;
		if (contain == 0)
		{
			int reward = vipLevelConfig.rewards[limitId];
			hme.hbag.addReward(reward, 220);
			vipLvData.rewardRecord.add(vipLvData.currentLv);
			HGameC.playerSave.setInt(TriPeaks.Global.ConstData.vipLvRewardId, reward);
		}

		vipLvData.currentLv++;
	}

	/// <summary>
	/// 检查积分是否可以解锁礼包
	/// </summary>
	public long CheckRankPoints(int rankId)
	{
		// A result of zero or less means the current points already meet unlockPoints.
		GVipLevelConfig vipLvConfig = GVipLevelConfig.getG(rankId);
		long points = HGameC.player.role.getCurrency(20);
		long remain = vipLvConfig.unlockPoints - points;
		return remain;
	}

	/// <summary>
	/// 检查关卡奖励是否可领
	/// </summary>
	public int CheckLv(Int32 rankId, Int32 lvId)
	{
		// Creates the rank entry if it is missing. A positive result means lvId is ahead of the
		// current level.
		VipLvData vipLvData = makeData(rankId);
		return lvId - vipLvData.currentLv;
	}

	/// <summary>
	/// 更新关卡数据
	/// </summary>
	public void RefVipData(VipLvData vipLvData)
	{
		// Replaces any stored entry for the same vipId with the given object.
		_d.vipLvDOS.remove(vipLvData.vipId);
		_d.vipLvDOS.put(vipLvData.vipId, vipLvData);
	}

	/// <summary>
	/// 获得当前关卡
	/// </summary>
	public int RankLv(int rankId)
	{
		return makeData(rankId).currentLv;
	}

	/// <summary>
	/// 根据关卡求rankId
	/// </summary>
	public int rankIdFromLv(int lvId)
	{
		int rankId = 0;
		// Returns the first config, in dictionary order, whose inclusive startLv to finishLv range
		// holds lvId. It returns 0 when none matches.
		foreach (var vipLvConfig in GVipLevelConfig.getGDic())
		{
			if (lvId >= vipLvConfig.startLv && lvId <= vipLvConfig.finishLv)
			{
				rankId = vipLvConfig.id;
				break;
			}
		}

		return rankId;
	}

	/// <summary>
	/// 检查红点
	/// </summary>
	public bool HasRedPoint()
	{
		//未进入过界面
		if (!HGameC.playerSave.getBool(TriPeaks.Global.ConstData.FistEntervip))
			return true;

		int unlockId = HGameC.playerSave.getInt(TriPeaks.Global.ConstData.vipUnlockedRankId);

		int rankId = 0;
		GVipLevelConfig[] list = GVipLevelConfig.getGDic();
		long points = HGameC.player.role.getCurrency(20);
		// Scanning from the end picks the last config in array order whose unlockPoints are
		// covered. The red point shows when that id is beyond the saved unlocked rank.
		for (int i = list.Length - 1; i >= 0; i--)
		{
			GVipLevelConfig config = list[i];
			if (points >= config.unlockPoints)
			{
				rankId = config.id;
				break;
			}
		}

		return rankId > unlockId;
	}


	/// <summary>
	/// 创造数据
	/// </summary>
	private VipLvData makeData(int rankId)
	{
		if (_d.vipLvDOS.contains(rankId))
		{
			return _d.vipLvDOS.get(rankId);
		}
		else
		{
			GVipLevelConfig vipLevelConfig = GVipLevelConfig.getG(rankId);
			VipLvData vipLvData = new VipLvData();
			vipLvData.currentLv = vipLevelConfig.startLv;
			vipLvData.vipId = rankId;
			vipLvData.rewardRecord = new IntSet();
			_d.vipLvDOS.put(rankId, vipLvData);
			return vipLvData;
		}
	}
}
