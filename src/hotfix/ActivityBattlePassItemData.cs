/*
 * Holds one battle pass stage row: its position, progress values and stage reward config. CopyData
 * duplicates every field. The computed properties read live player state on each access, so their
 * results can change while no field changes.
 */
using ShineEngine;

namespace hotfix
{
	public class ActivityBattlePassItemData
	{
		public int funcId;
		public int stageIndex;
		public int lv;
		public int scoreCurrency;
		public GActivityBattlePassStageRewardConfig config;
		public int value;
		public int neexValue;
		public int needMaxValue;
		public int maxValue;
		public int maxStage;
		
		public bool isLoopItem = false;

		/// <summary>
		/// Shallow copy: the new item shares the same config object as this one.
		/// </summary>
		public ActivityBattlePassItemData CopyData()
		{
			return new ActivityBattlePassItemData()
			{
				funcId = funcId,
				stageIndex = stageIndex,
				config = config,
				value = value,
				neexValue = neexValue,
				isLoopItem = isLoopItem,
				maxValue = maxValue,
				scoreCurrency = scoreCurrency,
				lv = lv,
				maxStage = maxStage,
				needMaxValue = needMaxValue,
			};
		}

		public bool isStageFinish
		{
			get
			{
				// True only on the last stage once progress is full. For example, maxStage 30,
				// stageIndex 30, value 500 and neexValue 500 give true, while stageIndex 29 gives
				// false whatever the value.
				return stageIndex >= maxStage && value >= neexValue;
				
			}
		}
		
		public bool isVipReward
		{
			get
			{
				return HGameC.player.activityBattlePass.IsVipStageReward(funcId, stageIndex);
			}
		}
		
		public bool isNorReward
		{
			get
			{
				return HGameC.player.activityBattlePass.IsNormalStageReward(funcId, stageIndex);
			}
		}
		
		//循环奖励总数
		public int loopRewardCount
		{
			get
			{
				return HGameC.player.activityBattlePass.GetLoopRewardCount(funcId);
			}
		}

		public int loopRewardHaveCount
		{
			get
			{
				int curScore = (int)HGameC.player.role.getCurrency(scoreCurrency);
				return Singleton<ActivityBattlePassControl>.Instance.GetLoopCount(maxValue,curScore, neexValue);
			}
		}
		
		public bool curIsLoop
		{
			get
			{
				int curScore = (int)HGameC.player.role.getCurrency(scoreCurrency);
				return curScore >= maxValue;
			}
		}
	}
}
