/*
 * Picks a personalized game config id for a function. It collects the player's layer type,
 * activity phase, activity open day, post-pay level count, current win count and recent login
 * count. It then returns the id of the first row, in list order for the player's test type, whose
 * conditions all match, or 0 if none does.
 */
using ShineEngine;


namespace hotfix
{
	/// <summary>
	/// 个性化游戏数据
	/// </summary>
	public static class GamePersonRankUtil
	{
		/// <summary>
		/// 获取个性化游戏数据Id
		/// </summary>
		public static int GetScriptId(int functionId)
		{
			// userType is the thousands part of adLayerType when that is above 999, for example
			// 2345 gives 2; otherwise it stays 0.
			int userType = 0;
			int adLayerType = HGameC.player.advertise.getHPartData().adLayerType;
			if(adLayerType > 999)
			{
				userType = adLayerType / 1000;
			}
			int activityPhase = LevelDropItemUtil.GetActivityPhase(functionId);
			int activityOpenDay = LevelDropItemUtil.GetActivityOpenDay(functionId);
			int payNum = HGameC.playerSave.getStringNum("after_pay_level_script");
			int conSucCount = HGameC.player.hrole.getHPartData().nowLastWinTimes;
			int loginDays = HGameC.player.hsystem.getNearestLoginTimes(7);
			int isFirstPass = HGameC.player.hrole.getHPartData().isFirstPass ? 1 : 0;
			Ctrl.localLog("获取GamePersonRank:功能Id：" + functionId.ToString() + "玩家分层：" + userType.ToString()
			              + ",活动阶段：" + activityPhase.ToString() + ",活动开放天数：" + activityOpenDay.ToString()
			              + ",付费后持续n关：" + payNum.ToString() + ",连胜情况：" + conSucCount.ToString() + ",登录天数：" +
			              loginDays.ToString() + ",是否首次通关：" + isFirstPass.ToString());
			//先走默认
			int returnId = 0;
			// The rows are checked in the order getValueList returns them, so the earlier of two
			// matching rows wins.
			SList<GGamePersonalRankConfig> cfgs = GGamePersonalRankConfig.getGDic(HGameC.player.hrole.getNewAbnTestType()).getValueList();
			for (int i = 0; i < cfgs.Count; i++)
			{
				GGamePersonalRankConfig cfg = cfgs.get(i);
				// For single-value fields, -1 in a row means the field matches anything.
				if (!isMatchScriptCondition(cfg.functionId, cfg.functionId == functionId)) continue;
				if (!isMatchScriptCondition(cfg.userType, cfg.userType == userType))	continue;
				if (!isMatchScriptCondition(cfg.activityPhase, activityPhase))	continue;
				if (!isMatchScriptCondition(cfg.activityOpenDay, activityOpenDay))	continue;
				// A payLevel of 1 requires payNum > 0; any other value except -1 requires payNum
				// == 0.
				if (!isMatchScriptCondition(cfg.payLevel, cfg.payLevel == 1 ? payNum > 0 : payNum == 0))	continue;
				if (!isMatchScriptCondition(cfg.conSucCount, conSucCount))	continue;
				if (!isMatchScriptCondition(cfg.loginDays, loginDays)) continue;
				
				//都匹配成功了
				returnId = cfg.id;
				Ctrl.localLog("找到匹配的GamePersonRank:" + returnId.ToString());
				break;
			}
			return returnId;
		}

		/// <summary>
		/// Treats the array as a half-open range [min, max). A max of -1 means no upper bound, and
		/// a null or one-element array matches anything. Example: {1,4} matches 1 to 3, and {3,-1}
		/// matches 3 and up.
		/// </summary>
		private static bool isMatchScriptCondition(int[] scriptConditions, float curData)
		{
			if (scriptConditions != null && scriptConditions.Length > 1)
			{
				if (scriptConditions[1] == -1)
				{
					return scriptConditions[0] <= curData;
				}
				return scriptConditions[0] <= curData && scriptConditions[1] > curData;
			}
			return true;
		}

		private static bool isMatchScriptCondition(int scriptConditions, bool isMatch)
		{
			if (scriptConditions == -1)
			{
				return true;
			}
			return isMatch;
		}
	}
}
