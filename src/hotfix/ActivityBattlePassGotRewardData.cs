/*
 * Plain record of one battle pass stage reward, with its VIP and loop flags.
 */
using ShineEngine;

namespace hotfix
{
	public class ActivityBattlePassGotRewardData
	{
		public int funcId;
		public int stageId;
		public bool isVip;
		public GActivityBattlePassStageRewardConfig config;
		public bool isLoopReward;
	}
}
