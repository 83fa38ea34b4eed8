using System.Collections.Generic;
using Game.src.game.logUtils;
using ShineEngine;

namespace GamePlus.utils
{
	/// <summary>
	/// The game's event log of levels, props, rewards, activities and login. Each call goes to the
	/// helper the hot-update layer attaches (Utils); nothing is logged until one is attached.
	/// </summary>
	public class GamePlusLog
	{
		/// <summary>
		/// The log singleton.
		/// </summary>
		public static readonly GamePlusLog Instance = new GamePlusLog();

		/// <summary>
		/// The helper that writes the events.
		/// </summary>
		public GGamePlusLogUtils Utils;

		/// <summary>Logs the items of a reward and where it came from.</summary>
		public void LogReward(SList<ItemData> items, string from, int type = 0)
		{
			Utils?.LogReward(items, from, type);
		}

		/// <summary>Logs the items of the reward of a reward config and where it came from.</summary>
		public void LogRewardByRewardId(int rewardId, string from, int type = 0)
		{
			RewardConfig config = RewardConfig.get(rewardId);
			if (config != null)
			{
				LogReward(config.getShowItems(), from, type);
			}
		}

		/// <summary>Logs gold the player got and from where.</summary>
		public void LogGoldReward(long num, string from)
		{
			Utils?.LogGoldReward(num, from);
		}

		/// <summary>Records gold spent on an item.</summary>
		public void GpLogGoldSpend(string eventName, int gold, string itemId, string type)
		{
			Utils?.GpLogGoldSpend(eventName, gold, itemId, type);
		}

		/// <summary>Records gold spent on an item.</summary>
		public void GpLogGoldSpend(string eventName, long gold, string itemId, string type)
		{
			GpLogGoldSpend(eventName, (int)gold, itemId, type);
		}

		/// <summary>Logs a reward of an activity.</summary>
		public void GpLogActivityReward(int functionId, int rewardId)
		{
			Utils?.GpLogActivityReward(functionId, rewardId);
		}

		/// <summary>Logs a finished score phase of an activity.</summary>
		public void GpLogActivityScorePhaseFinish(int functionId, int score)
		{
			Utils?.GpLogActivityScorePhaseFinish(functionId, score);
		}

		/// <summary>Logs a click to join an activity.</summary>
		public void GpLogActivityJoinClick(int functionId)
		{
			Utils?.GpLogActivityJoinClick(functionId);
		}

		/// <summary>Logs a click to turn an activity down.</summary>
		public void GpLogActivityRejectClick(int activityId, int functionId)
		{
			Utils?.GpLogActivityRejectClick(activityId, functionId);
		}

		/// <summary>Logs a step of the login process.</summary>
		public void LogLoginProcessStep(int step, params string[] args)
		{
			Utils?.LogLoginProcessStep(step, args);
		}

		/// <summary>Records the use of a prop.</summary>
		public void GpLogPropUse(int propId, bool isForceUse, int num = 1)
		{
			Utils?.GpLogPropUse(propId, isForceUse, num);
		}

		/// <summary>Records the use of a prop inside the card game.</summary>
		public void InnerPropUse(int propId, int actionType, int num = 1)
		{
			Utils?.InnerPropUse(propId, actionType, num);
		}

		/// <summary>Records the use of a pre-level prop.</summary>
		public void GpPrePropItemUse(int preItemID)
		{
			Utils?.GpPrePropItemUse(preItemID);
		}

		/// <summary>Records the purchase of a prop card in the level.</summary>
		public void GpLogBuyPropCard(string itemId, int num = 1)
		{
			Utils?.GpLogBuyPropCard(itemId, num);
		}

		/// <summary>Logs the start of a level of the dynamic difficulty.</summary>
		public void GpLogDynamicInit(GMapLevelConfig levelConfig)
		{
			Utils?.GpLogDynamicInit(levelConfig);
		}

		/// <summary>Logs the end of a card game.</summary>
		public void GpLogGameOver(bool finish, int curLevel, int siyecaoCount, bool haveGoldBuff, long getCoin, bool triggerFlyPig, bool buyPigSuccess)
		{
			Utils?.GpLogGameOver(finish, curLevel, siyecaoCount, haveGoldBuff, getCoin, triggerFlyPig, buyPigSuccess);
		}

		/// <summary>Logs that the add-five offer showed.</summary>
		public void GpLogAddFiveShow(bool hasWild, int addFiveShowTimes, int addCardCost, int addCardAllCost, int curLevel, bool hasBalloon)
		{
			Utils?.GpLogAddFiveShow(hasWild, addFiveShowTimes, addCardCost, addCardAllCost, curLevel, hasBalloon);
		}

		/// <summary>Keeps the item counts from before an add-five offer.</summary>
		public void GpCacheAddFiveShowItemNum(int actType)
		{
			Utils?.GpCacheAddFiveShowItemNum(actType);
		}

		/// <summary>Logs what the player did with the add-five offer.</summary>
		public void GpLogAddFiveAction(int addFiveShowTimes, int addCardCost, int addCardAllCost, int actType, float recharge, int curLevel)
		{
			Utils?.GpLogAddFiveAction(addFiveShowTimes, addCardCost, addCardAllCost, actType, recharge, curLevel);
		}

		/// <summary>Logs how often the add-five offer showed.</summary>
		public void GpLogAddFiveShowTime(int showNum, int addCardCost, int addCardAllCost, int curLevel)
		{
			Utils?.GpLogAddFiveShowTime(showNum, addCardCost, addCardAllCost, curLevel);
		}

		/// <summary>The state of the card game in progress, as event fields (null while no helper is attached).</summary>
		public Dictionary<string, string> GetInGameStatus(bool isInnerProp = true)
		{
			return Utils?.GetInGameStatus(isInnerProp);
		}

		/// <summary>The drops of the level, in the form the logs carry them (null while no helper is attached).</summary>
		public string GetGameLevelDropLog()
		{
			return Utils?.GetGameLevelDropLog();
		}

		/// <summary>Resets the per-level counters when a level starts.</summary>
		public void initInLevel()
		{
			Utils?.initInLevel();
		}

		/// <summary>Records one streak in the level.</summary>
		public void LogStreak()
		{
			Utils?.LogStreak();
		}

		/// <summary>Records the clover count of the level.</summary>
		public void LogClover(int cloverCount)
		{
			Utils?.LogClover(cloverCount);
		}

		/// <summary>Records a purchase of the given money.</summary>
		public void LogEventPurchase(float money)
		{
			Utils?.LogEventPurchase(money);
		}

		/// <summary>Logs a reconnect and what it cost.</summary>
		public void LogNetwork_reconnect(int reconnectCost)
		{
			Utils?.LogNetwork_reconnect(reconnectCost);
		}

		/// <summary>Logs an event once per device.</summary>
		public void LogOnece(string evenName)
		{
			Utils?.LogOnece(evenName);
		}

		/// <summary>Logs the start of a tutorial step.</summary>
		public void LogTutorialStart(string stepName)
		{
			Utils?.LogTutorialStart(stepName);
		}

		/// <summary>Logs a failed nightmare level.</summary>
		public void logNightmareFinishFail(int levelId)
		{
			Utils?.logNightmareFinishFail(levelId);
		}

		/// <summary>Logs the end of a nightmare sheep level.</summary>
		public void logNightmareSheepEnd(int result)
		{
			Utils?.logNightmareSheepEnd(result);
		}

		/// <summary>Logs the end of a nightmare choice.</summary>
		public void logNightmareChooseEnd(int result)
		{
			Utils?.logNightmareChooseEnd(result);
		}

		/// <summary>Logs the end of a nightmare video level.</summary>
		public void logNightmareNormalVideoEnd(int result)
		{
			Utils?.logNightmareNormalVideoEnd(result);
		}

		/// <summary>Counts one more ad watched.</summary>
		public void addTotalAdsNum()
		{
			if (Utils != null)
			{
				Utils.total_ads_num++;
			}
		}

		/// <summary>Clears the count of ads watched.</summary>
		public void clearTotalAdsNum()
		{
			if (Utils != null)
			{
				Utils.total_ads_num = 0;
			}
		}

		/// <summary>Sets the money charged since the counters were cleared.</summary>
		public void setOrderMount(float value)
		{
			if (Utils != null)
			{
				Utils.order_mount = value;
			}
		}

		/// <summary>Sets the gold spent since the counters were cleared.</summary>
		public void setTotalCostCoin(int value)
		{
			if (Utils != null)
			{
				Utils.total_cost_coin = value;
			}
		}

		/// <summary>Sets the time (seconds) the current level started.</summary>
		public void setGameLevelStartTime(long time)
		{
			if (Utils != null)
			{
				Utils.game_level_start_time = time;
			}
		}

		/// <summary>Sets whether the add-five offer is showing.</summary>
		public void setIsShowAddCards(bool value)
		{
			if (Utils != null)
			{
				Utils.isShowAddCards = value;
			}
		}
	}
}
