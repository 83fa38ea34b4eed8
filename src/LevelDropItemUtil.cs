/*
 * Chooses the drop-item tables for a level. While multiCore reports a current function, the
 * secondary fields of GLevelDropItemConfig are used. Otherwise the first GGameLevelDropConfig
 * script whose conditions fit the player is used, then the base fields of GLevelDropItemConfig,
 * and nulls are returned when nothing applies. Scripts are matched against player values gathered
 * here, such as ad layer, activity phase and days open.
 */
using ShineEngine;

public static class LevelDropItemUtil
{
	public static void GetLevelDropItem(int functionId,out int[] itemRandomRange ,out int[] itemLimit, out int[][] betItemProb)
	{
		// Null-conditional access makes all three outputs null when no config exists for this
		// function.
		if (HGameC.player.multiCore.GetCurrFuncId() > 0)
		{
			var levelDropCfg = GLevelDropItemConfig.getG(functionId);
			itemRandomRange = levelDropCfg?.itemRandomRange2;
			itemLimit = levelDropCfg?.itemLimit2;
			betItemProb = levelDropCfg?.betItemProb2;
			return;
		}
		// 0 means that no script matched.
		var dropId = GetGameLevelDropId(functionId);
		if (dropId != 0)
		{
			var gameLevelDropCfg = GGameLevelDropConfig.getG(dropId);
			itemRandomRange = gameLevelDropCfg.itemRandomRange;
			itemLimit = gameLevelDropCfg.itemLimit;
			betItemProb = gameLevelDropCfg.betItemProb;
			return;
		}
		
		var levelDropItemCfg = GLevelDropItemConfig.getG(functionId);
		if (levelDropItemCfg != null)
		{
			itemRandomRange = levelDropItemCfg.itemRandomRange;
			itemLimit = levelDropItemCfg.itemLimit;
			betItemProb = levelDropItemCfg.betItemProb;
			return;
		}
		
		itemRandomRange = null;
		itemLimit = null;
		betItemProb = null;
	}
	
	/// <summary>
	/// 找匹配的剧本
	/// </summary>
	public static int GetGameLevelDropId(int functionId)
	{
		var userType = 0;
		var adLayerType = HGameC.player.advertise.getHPartData().adLayerType;
		if (adLayerType > 999)
		{
			// Ad layers above 999 give a user group by integer division by 1000, so 2345 gives 2;
			// lower layers give 0.
			userType = adLayerType / 1000;
		}
		
		var activePhase = GetActivityPhase(functionId);
		var activityOpenDay = GetActivityOpenDay(functionId);
		var payLevel = HGameC.playerSave.getStringNum("after_pay_level_script");
		var conSucCount = HGameC.player.hrole.getHPartData().nowLastWinTimes;
		var loginDays = HGameC.player.hsystem.getNearestLoginTimes(7);
		var fisrtPass = HGameC.player.hrole.getHPartData().isFirstPass ? 1 : 0;
		Ctrl.localLog($"获取掉落物GameLevelDropId:功能Id：{functionId}玩家分层：{userType},活动阶段：{activePhase},活动开放天数：{activityOpenDay},付费后持续n关：{payLevel},连胜情况：{conSucCount},登录天数：{loginDays},是否首次通关：{fisrtPass}");

		var scriptLevelId = 0;
		// Scripts are tried in value-list order, and the first one that passes every check wins.
		var list = GGameLevelDropConfig.getGDic().getValueList();
		for (int i = 0; i < list.Count; i++)
		{
			var script = list.get(i);
			// 1功能ID;2功能关卡剧本ID;3玩家分组;4活动阶段;5活动开放天数;6付费后持续n关;7连胜情况;8登录天数;9是否首次通关;10是否最终通关;
			if(!isMatchScriptCondition(script.functionId, script.functionId == functionId))continue;
			if(!isMatchScriptCondition(script.userType, script.userType == userType))continue;
			if(!isMatchScriptCondition(script.activityPhase, activePhase))continue;
			if(!isMatchScriptCondition(script.activityOpenDay, activityOpenDay))continue;
			// A script payLevel of 1 requires a positive after-pay count; any other value except
			// -1 requires exactly 0.
			if(!isMatchScriptCondition(script.payLevel, script.payLevel == 1 ? payLevel > 0 : payLevel == 0))continue;
			if(!isMatchScriptCondition(script.conSucCount, conSucCount))continue;
			if(!isMatchScriptCondition(script.loginDays, loginDays))continue;
			if(!isMatchScriptCondition(script.fisrtPass, script.fisrtPass == fisrtPass))continue;

			scriptLevelId = script.id;
			Ctrl.localLog("找到匹配的GameLevelDropId:" + scriptLevelId);
			break;
		}

		return scriptLevelId;
	}
	
	/// <summary>
	/// Range check: null or fewer than two entries always match. [a, -1] matches any value from a
	/// upward, and [a, b] matches from a up to but not including b, so [3, 7] accepts 3 to 6.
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
	
	private static bool isMatchScriptCondition(int scriptConditions,bool isMatch)
	{
		// A script value of -1 is a wildcard; otherwise the precomputed comparison decides.
		if (scriptConditions == -1) return true;
		return isMatch;
	}
	
	/// <summary>
	/// 活动阶段一般的计算规则
	/// 开始是0
	/// 参与一次 +1 如果不用次次计数 可以记到参与次数或是用其他计数类型
	/// 赢一次 +1 
	/// 输一次 -1 或是不算了
	/// </summary>
	/// <param name="functionId"></param>
	/// <returns></returns>
	public static int GetActivityPhase(int functionId)
	{
		var phase = 0;
		//官方赛magicMatch 阶段就是周数 
		if (HGameC.player.emigratedCompetition.CheckIsEmigratedCompetition(functionId))
		{
			// Competition turns are returned directly, without the clamp to 0 further down.
			phase = HGameC.player.emigratedCompetition.GetCurTurn(functionId);
			return phase;
		}
		// A few function ids read the phase from their own module's turn, progress or points;
		// every other id stays 0.
		switch (functionId)
		{
			case 426:
				phase = HGameC.player.adventure.GetPhase(functionId);
				break;
			case 540:
				phase = HGameC.player.puzzleGame.GetPuzzleFinishPictureCount(functionId);
				break;
			case 256:
				phase = (int)HGameC.player.monoply.getHPartData().accPoints;
				break;
			case 258:
				phase = (int)HGameC.player.tiggerSlots.getHPartData().accPoints;
				break;
			case 666:
				phase = HGameC.player.newPveCommitProps.GetCurTurn();
				break;
			default:
				break;
		}
		if (phase < 0) phase = 0;
		return phase;
	}

	/// <summary>
	/// 获取活动开放天数
	/// </summary>
	/// <param name="functionId"></param>
	/// <returns></returns>
	public static int GetActivityOpenDay(int functionId)
	{
		var openDay = 0;
		var config = GActivityConfig.getG(GActivityConfig.getIDByFunctionID(functionId));
		if (config != null)
		{
			// Day distance from the activity's configured start to now. It is 0 when no activity
			// exists for the function, and negative results are clamped to 0.
			openDay = TimeUtils.getDisBetweenDay(config.startTimeT.getPrevTime(), DateControl.getTimeMillis());
		}

		if (openDay < 0) openDay = 0;
		return openDay;
	}
}
