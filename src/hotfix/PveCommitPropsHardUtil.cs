/*
 * Picks the id of the first newPveCommitProps hard config whose conditions all fit the player's
 * current figures, or returns 0 when none do. GetScriptId reads those figures from the player and
 * save data, logs them, then walks the config list in order. Each row field is tested by an
 * isMatchScriptCondition overload, and fields left unset pass.
 */
using ShineEngine;
using TriPeaks.Global;

namespace hotfix
{
	/// <summary>
	/// pve newPveCommitProps 表配置计算工具
	/// </summary>
	public static class PveCommitPropsHardUtil
	{
		/// <summary>
		/// 获取当前id相匹配的scriptId
		/// </summary>
		/// <param name="functionId">功能Id</param>
		/// <returns></returns>
		public static int GetScriptId(int functionId)
		{
			int loginDays = HGameC.player.hsystem.getNearestLoginTimes(7); //连续登录天数
			int dailyPassCount = HGameC.playerSave.getStringNum(ConstData.TODAY_CUMULATIVE_LEVEL_SUC_TIMES); //今天通关情况
			int contiSucCount = HGameC.player.hrole.getHPartData().nowLastWinTimes; //连胜情况
			int payLevelCount = HGameC.playerSave.getStringNum("after_pay_level_script"); //付费持续n关
			long coinCount = HGameC.player.role.getCurrency(CurrencyType.Coin); //金币数量
			int starCount = (int) HGameC.player.hrole.getCurrency(CurrencyType.FourLeafGrass); //当前的四叶草
			int ticketCount = HGameC.player.hbag.getAllStuffNum(101);
			int activityOpenDay = LevelDropItemUtil.GetActivityOpenDay(functionId); //获取当前活动开放了的天数
			int lastNpcFinishTime = HGameC.player.newPveCommitProps.GetLastNpcTaskFinishTime(); //上个NPC赠送时间
			int userType = Singleton<CardConditionUtil>.Instance.UserType; //判断玩家分层
			ShineEngine.Ctrl.localLog("获取PvpCommitPropsHard:功能Id：" + functionId + "玩家分层：" + userType + ",活动开放天数：" + activityOpenDay + ",付费后持续n关：" +
			                   payLevelCount + ",连胜情况：" + contiSucCount + ",登录天数：" + loginDays +
			                   "当日通关情况: " + dailyPassCount + "金币数量: " + coinCount + "四叶草数量: " + starCount +
			                   "门票数量: " + ticketCount + "上个NPC完成时间: " + lastNpcFinishTime);
			// Stays 0 when no row matches.
			int scriptId = 0;
			SList<GNewPveCommitPropsHardConfig> hardConfigs = GNewPveCommitPropsHardConfig.getGDic().getValueList();
			// List order settles overlaps: the first row that passes every check wins, and the
			// loop stops.
			for (int i = 0; i < hardConfigs.Count; i++)
			{
				GNewPveCommitPropsHardConfig curData = hardConfigs.get(i);
				// functionId and userType must match exactly, unless the row holds -1.
				if (!isMatchScriptCondition(curData.functionId, curData.functionId == functionId)) continue;
				if (!isMatchScriptCondition(curData.userType, curData.userType == userType)) continue;
				if (!isMatchScriptCondition(curData.activityOpenDay, activityOpenDay)) continue;
				// A payLevel of 1 needs payLevelCount above 0, and any other value except -1 needs
				// it to be 0; -1 skips the check.
				if (!isMatchScriptCondition(curData.payLevel, curData.payLevel == 1 ? payLevelCount > 0 : payLevelCount == 0)) continue;
				if (!isMatchScriptCondition(curData.conSucCount, contiSucCount)) continue;
				if (!isMatchScriptCondition(curData.loginDays, loginDays)) continue;
				if (!isMatchScriptCondition(curData.lastNpcFinishTime, lastNpcFinishTime)) continue;
				if (!isMatchScriptCondition(curData.starCount, starCount)) continue;
				if (!isMatchScriptCondition(curData.coinCount, coinCount)) continue;
				if (!isMatchScriptCondition(curData.ticketCount, ticketCount)) continue;
				if (!isMatchScriptCondition(curData.dailyPassCount, dailyPassCount)) continue;
				scriptId = curData.id;
				ShineEngine.Ctrl.localLog("找到匹配的PvpCommitPropsHard:" + scriptId);
				break;
			}

			return scriptId;
		}

		/// <summary>
		/// 判断是否符合对应的条件逻辑
		/// </summary>
		/// <param name="scriptConditions">填表的时候数据规定只能有2位或0位（0位表示这一条件不会对最后结果起作用）</param>
		/// <param name="curData">当前数值大小</param>
		/// <returns></returns>
		private static bool isMatchScriptCondition(int[] scriptConditions, int curData)
		{
			if (scriptConditions != null && scriptConditions.Length > 1)
			{
				if (scriptConditions[1] == -1) return scriptConditions[0] <= curData;
				else return scriptConditions[0] <= curData && scriptConditions[1] > curData;
			}

			return true;
		}

		/// <summary>
		/// Same range rule for long values, used for the coin count.
		/// </summary>
		private static bool isMatchScriptCondition(long[] scriptConditions, long curData)
		{
			if (scriptConditions != null && scriptConditions.Length > 1)
			{
				if (scriptConditions[1] == -1) return scriptConditions[0] <= curData;
				else return scriptConditions[0] <= curData && scriptConditions[1] > curData;
			}

			return true;
		}

		/// <summary>
		/// -1 means any value; otherwise the comparison the caller already made decides.
		/// </summary>
		private static bool isMatchScriptCondition(int scriptConditions, bool isMatch)
		{
			if (scriptConditions == -1) return true;
			return isMatch;
		}
	}
}
