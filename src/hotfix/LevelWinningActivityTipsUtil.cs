/*
 * Builds LevelWinningActivityItem records describing which win-streak activity tip to show.
 * GetWinningActivityItem tries the tips configs by ascending priority and returns the first active
 * item. GetWinningActivityItemByFunction sends emigrated competitions and three fixed function ids
 * to builders, and each builder returns an inactive default when the activity can't be joined or
 * its data is missing. A rate or winningStreakNum of -1 means the player's current value. Other
 * helpers reset the saved win counter and build card-portal and card-rope items.
 */
using ShineEngine;
using System.Collections.Generic;

namespace hotfix
{
	public static class LevelWinningActivityTipsUtil
	{
		/// <summary>
		/// 建立的时候重置用的总数据
		/// </summary>
		public static void ResetWinningData(int activityId)
		{
			// Clears the saved counter under "Winist_<functionID>", for example "Winist_921". This
			// happens only when both the activity config and the tips config exist.
			GActivityConfig activityCfg = GActivityConfig.getG(activityId);
			if (activityCfg == null)
			{
				return;
			}
			GLevelWinningActivityTipsConfig cfg = GLevelWinningActivityTipsConfig.getG(activityCfg.functionID);
			if (cfg == null)
			{
				return;
			}
			string key = string.Format("Winist_{0}", activityCfg.functionID);
			HGameC.playerSave.setStringNum(key, 0);
		}
		
		public static LevelWinningActivityItem GetWinningActivityItem()
		{
			LevelWinningActivityItem item = new LevelWinningActivityItem();
			IntObjectMap<GLevelWinningActivityTipsConfig> dic = GLevelWinningActivityTipsConfig.getGDic();
			List<GLevelWinningActivityTipsConfig> listCfgs = new List<GLevelWinningActivityTipsConfig>();
			dic.forEachValue(value =>
			{
				listCfgs.Add(value);
			});
			// Ascending order, so the lowest priority value is tried first; List.Sort does not
			// keep the order of ties.
			listCfgs.Sort((a,b) => a.priority.CompareTo(b.priority));

			for (int i = 0; i < listCfgs.Count; i++)
			{
				// The item is overwritten on every pass, so when nothing is active the last
				// inactive attempt is returned, or the empty item if there are no configs.
				item = GetWinningActivityItemByFunction(listCfgs[i].id);
				if (item.active)
				{
					item.imageShow = listCfgs[i].enterLevelWinShow;
					break;
				}
			}

			return item;
		}

		public static LevelWinningActivityItem GetWinningActivityItemByFunction(int functionId, int rate = -1,
			int winningStreakNum = -1)
		{
			// Checked before the switch, so an emigrated competition takes precedence over the
			// fixed ids below.
			if (HGameC.player.emigratedCompetition.CheckIsEmigratedCompetition(functionId, 0))
			{
				return GetEmigratedCompetitionItem(functionId, false, rate, winningStreakNum);
			}

			switch (functionId)
			{
				case 541:
					return GetWinningStreakRankItem(rate, winningStreakNum);
				case 220:
					return GetBuildingGroupSkinItem(rate, winningStreakNum);
				case 921:
					return GetActivityBoxWinstItem(functionId);
			}
			
			// Any other id gives an inactive default item.
			return new LevelWinningActivityItem();
		}

		private static string GetImageShowByFunctionId(int functionId)
		{
			return GLevelWinningActivityTipsConfig.getG(functionId).enterLevelWinShow;
		}

		/// <summary>
		/// 获取连胜排行图标显示的数据
		/// </summary>
		private static LevelWinningActivityItem GetWinningStreakRankItem(int rate, int winningStreakNum)
		{
			LevelWinningActivityItem item = new LevelWinningActivityItem();
			HPlayer hPlayer = HGameC.player;
			if (hPlayer.hactivity.checkCanJoinActivityForHasJoin(445))
			{
				// Data is read from the 541 entry of the map, and the item stays inactive if that
				// entry is null.
				WinningStreakRankData winningStreakRankData = hPlayer.winningStreakRank.getHPartData().funcDataMap[541];
				if (winningStreakRankData != null)
				{	// 活动优先级 1
					int curWinningStreakNum = winningStreakNum == -1 ? winningStreakRankData.winningStreakNum : winningStreakNum;
					int curRate = rate == -1 ? (int)hPlayer.hrole.mainEnterRate : rate;

					item.functionId = 541;
					item.active = true;
					item.winningStreakNum = curWinningStreakNum;
					item.num = hPlayer.winningStreakRank.GetSuccessScore(541, curRate, item.winningStreakNum);
					item.numFormat = GTextEnum.WinningStreakName1;
					item.startTime = GActivityConfig.getG(445).startTimeT.getNextTime();
				}
			}

			return item;
		}

		/// <summary>
		/// 获取建筑皮肤图标显示的数据
		/// </summary>
		private static LevelWinningActivityItem GetBuildingGroupSkinItem(int rate, int winningStreakNum)
		{
			LevelWinningActivityItem item = new LevelWinningActivityItem();
			HPlayer hPlayer = HGameC.player;
			if (hPlayer.hactivity.checkCanJoinActivityForHasJoin(29))
			{	// 活动优先级 2
				// The function id comes from activity 29's config, not from the id that was passed
				// in.
				int functionId = GActivityConfig.getG(29).functionID;
				BuildingGroupSkinData buildingGroupSkinData = hPlayer.buildingGroupSkin.getBuildingGroupSkinData(functionId);
				if (buildingGroupSkinData != null)
				{
					int curWinningStreakNum = winningStreakNum == -1 ? buildingGroupSkinData.winningStreakNum : winningStreakNum;
					int curRate = rate == -1 ? (int)hPlayer.hrole.mainEnterRate : rate;

					item.functionId = functionId;
					item.active = true;
					item.winningStreakNum = curWinningStreakNum;
					item.num = hPlayer.buildingGroupSkin.GetSuccessScore(functionId, curRate, item.winningStreakNum);
					item.numFormat = GTextEnum.WinningStreakName1;
					item.startTime = GActivityConfig.getG(29).startTimeT.getNextTime();
				}
			}

			return item;
		}

		public static LevelWinningActivityItem GetEmigratedCompetitionItem(int functionId, bool isEnd = false, int rate = -1, int winningStreakNum = -1)
		{
			LevelWinningActivityItem item = new LevelWinningActivityItem();
			HPlayer hPlayer = HGameC.player;
			// The join check uses the activity id mapped from functionId, while the competition
			// data is looked up by functionId itself.
			int actId = GActivityConfig.getIDByFunctionID(functionId);
			if (hPlayer.hactivity.checkCanJoinActivityForHasJoin(actId))
			{
				int activityId = functionId; // 活动优先级 3
				if (hPlayer.emigratedCompetition.CheckIsShowLevelTips(activityId))
				{
					EmigratedCompetitionData emigratedCompetitionData = hPlayer.emigratedCompetition.GetEmigratedCompetitionData(activityId);
					if (emigratedCompetitionData != null)
					{
						item.functionId = activityId;
						item.active = true;
						item.winningStreakNum = winningStreakNum == -1 ? emigratedCompetitionData.winningStreakNum : winningStreakNum;
						// With isEnd, the score uses one streak fewer, but the item still reports
						// the full streak; for example, a streak of 5 scores as 4.
						int curWinningStreakNumPassedByEnd = isEnd ? item.winningStreakNum - 1 : item.winningStreakNum; // 显示比赛结束的分数
						int curRate = rate == -1 ? (int)hPlayer.hrole.mainEnterRate : rate;
						item.num = hPlayer.emigratedCompetition.GetSuccessScore(activityId, curRate, curWinningStreakNumPassedByEnd);
						item.numFormat = GTextEnum.EmigratedCompetition_winningStreak;
						item.imageShow = GetImageShowByFunctionId(functionId);
						item.startTime = GActivityConfig.getG(actId).startTimeT.getNextTime();
					}
				}
			}

			return item;
		}
		
		
		/// <summary>
		/// 获取卡牌数量图标显示的数据 不放这里=-=
		/// </summary>
		public static bool CheckIsCardPortal(int functionId)
		{
			GActivityAddCardNumPortalConfig cfg = GActivityAddCardNumPortalConfig.getG(functionId);
			return cfg != null;
		}

		/// <summary>
		/// 获取卡牌数量图标显示的数据 不放这里=--=
		/// </summary>
		public static LevelWinningActivityItem GetAddCardPortalItem(int functionId)
		{
			LevelWinningActivityItem item = new LevelWinningActivityItem();
			if (Singleton<AddCardNumPortalActivityManager>.Instance.CheckHasAddNumPortal())
			{
				item.functionId = functionId;
				item.active = true;
				item.endTime = Singleton<AddCardNumPortalActivityManager>.Instance.GetAddNumPortalEndTime();
				item.num = Singleton<AddCardNumPortalActivityManager>.Instance.GetCurrentAddNum();
				item.startTime = Singleton<AddCardNumPortalActivityManager>.Instance.GetAddNumPortalStartTime();
			}

			// Being offline forces the item inactive even after its fields were filled.
			if (!HGameC.player.hsystem.checkOnline())
			{
				item.active = false;
			}
			return item;
		}
		
		// winstNum
		public static LevelWinningActivityItem GetActivityBoxWinstItem(int functionId)
		{
			LevelWinningActivityItem item = new LevelWinningActivityItem();
			GActivityBoxMainConfig cfg = GActivityBoxMainConfig.getG(functionId);
			if (!HGameC.player.activityBox.IsActivityShow(functionId))
			{
				item.active = false;
			}
			else if (HGameC.player.activityBox.GetTodayWinst() >= cfg.winstNum)
			{
				item.active = false;
			}
			else
			{
				item.functionId = functionId;
				item.active = true;
				item.winningStreakNum = HGameC.player.activityBox.GetTodayWinst();
			}

			return item;
		}

		/// <summary>
		/// 获取集卡连线图标显示的数据 不放这里=--=
		/// </summary>
		private static LevelWinningActivityItem GetAddCardRopeItem(int functionId)
		{
			LevelWinningActivityItem item = new LevelWinningActivityItem();
			if (Singleton<AddCardConnectNodeManager>.Instance.GetFunctionId() > 0)
			{
				int activityId = GActivityConfig.getIDByFunctionID(functionId);
				item.functionId = functionId;
				item.active = true;
				item.numFormat = GTextEnum.EmigratedCompetition_winningStreak;
				item.imageShow = GetImageShowByFunctionId(functionId);
				item.startTime = GActivityConfig.getG(activityId).startTimeT.getNextTime();
			}

			if (!HGameC.player.hsystem.checkOnline())
			{
				item.active = false;
			}
			return item;
		}
	}
}
