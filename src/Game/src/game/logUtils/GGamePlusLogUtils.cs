using System.Collections.Generic;
using GamePlus.Analysis;
using ShineEngine;

namespace Game.src.game.logUtils
{
	/// <summary>
	/// The game's side of GamePlusLog: the hot-update layer derives from it and writes each event.
	/// The base keeps the per-level counters the game-over event reports and logs rewards.
	/// </summary>
	public abstract class GGamePlusLogUtils
	{
		/// <summary>Whether the add-five offer is showing in the current level.</summary>
		public bool isShowAddCards;
		/// <summary>Money charged since the counters were last cleared.</summary>
		public float order_mount;
		/// <summary>Ads watched since the counters were last cleared.</summary>
		public int total_ads_num;
		/// <summary>Gold spent since the counters were last cleared.</summary>
		public int total_cost_coin;
		/// <summary>Time (seconds) the current level started; 0 while no level timer runs.</summary>
		public long game_level_start_time;

		/// <summary>
		/// Starts the counters afresh. Derived helpers load their own data after calling it.
		/// </summary>
		public virtual void init()
		{
			isShowAddCards = false;
			order_mount = 0;
			total_ads_num = 0;
			total_cost_coin = 0;
			game_level_start_time = 0;
		}

		/// <summary>
		/// Logs the items of a reward ("id:num" joined by commas) and where it came from; type tells
		/// the kind of reward (0 for a common one).
		/// </summary>
		public void LogReward(SList<ItemData> items, string from, int type)
		{
			if (items == null || items.size() == 0)
			{
				return;
			}
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			for (int i = 0; i < items.size(); i++)
			{
				ItemData item = items.get(i);
				if (i > 0)
				{
					sb.Append(',');
				}
				sb.Append(item.id).Append(':').Append(item.num);
			}
			EventTracker.Instance().Add("reward_items", sb.ToString()).Add("from", from).Add("type", type).LogEvent("get_reward");
		}

		/// <summary>Resets the per-level counters when a level starts.</summary>
		public abstract void initInLevel();

		/// <summary>Records the purchase of a prop card in the level.</summary>
		public abstract void GpLogBuyPropCard(string itemId, int num = 1);

		/// <summary>Records one streak in the level.</summary>
		public abstract void LogStreak();

		/// <summary>Records the clover count of the level.</summary>
		public abstract void LogClover(int cloverCount);

		/// <summary>Records gold spent on an item.</summary>
		public abstract void GpLogGoldSpend(string eventName, int gold, string itemId, string type);

		/// <summary>The state of the card game in progress, as event fields.</summary>
		public abstract Dictionary<string, string> GetInGameStatus(bool isInnerProp = true);

		/// <summary>The use counts of the props in the level, as event fields.</summary>
		public abstract Dictionary<string, string> GetInGamePropStatus();

		/// <summary>Records a purchase of the given money.</summary>
		public abstract void LogEventPurchase(float money);

		/// <summary>Records the use of a prop inside the card game.</summary>
		public abstract void InnerPropUse(int propId, int actionType, int num = 1);

		/// <summary>Records the use of a prop.</summary>
		public abstract void GpLogPropUse(int propId, bool isForceUse, int num = 1);

		/// <summary>Records the use of a pre-level prop.</summary>
		public abstract void GpPrePropItemUse(int preItemID);

		/// <summary>Logs the end of a card game.</summary>
		public abstract void GpLogGameOver(bool finish, int curLevel, int siyecaoCount, bool haveGoldBuff, long getCoin, bool triggerFlyPig, bool buyPigSuccess);

		/// <summary>The drops of the level, in the form the logs carry them.</summary>
		public abstract string GetGameLevelDropLog();

		/// <summary>Logs a step of the login process.</summary>
		public abstract void LogLoginProcessStep(int step, params string[] args);

		/// <summary>Logs a reconnect and what it cost.</summary>
		public abstract void LogNetwork_reconnect(int reconnectCost);

		/// <summary>Logs the start of a tutorial step.</summary>
		public abstract void LogTutorialStart(string stepName);

		/// <summary>Logs gold the player got and from where.</summary>
		public abstract void LogGoldReward(long num, string from);

		/// <summary>Logs an event once per device.</summary>
		public abstract void LogOnece(string evenName);

		/// <summary>Logs that the add-five offer showed.</summary>
		public abstract void GpLogAddFiveShow(bool hasWild, int addFiveShowTimes, int addCardCost, int addCardAllCost, int curLevel, bool hasBalloon);

		/// <summary>Keeps the item counts from before an add-five offer.</summary>
		public abstract void GpCacheAddFiveShowItemNum(int actType);

		/// <summary>Logs what the player did with the add-five offer.</summary>
		public abstract void GpLogAddFiveAction(int addFiveShowTimes, int addCardCost, int addCardAllCost, int actType, float recharge, int curLevel);

		/// <summary>Logs how often the add-five offer showed.</summary>
		public abstract void GpLogAddFiveShowTime(int showNum, int addCardCost, int addCardAllCost, int curLevel);

		/// <summary>Logs the start of a level of the dynamic difficulty.</summary>
		public abstract void GpLogDynamicInit(GMapLevelConfig levelConfig);

		/// <summary>Logs a reward of an activity.</summary>
		public abstract void GpLogActivityReward(int functionId, int rewardId);

		/// <summary>Logs a finished score phase of an activity.</summary>
		public abstract void GpLogActivityScorePhaseFinish(int functionId, int score);

		/// <summary>Logs a click to join an activity.</summary>
		public abstract void GpLogActivityJoinClick(int functionId);

		/// <summary>Logs a click to turn an activity down.</summary>
		public abstract void GpLogActivityRejectClick(int activityId, int functionId);

		/// <summary>Logs a failed nightmare level.</summary>
		public abstract void logNightmareFinishFail(int levelId);

		/// <summary>Logs the end of a nightmare sheep level.</summary>
		public abstract void logNightmareSheepEnd(int result);

		/// <summary>Logs the end of a nightmare choice.</summary>
		public abstract void logNightmareChooseEnd(int result);

		/// <summary>Logs the end of a nightmare video level.</summary>
		public abstract void logNightmareNormalVideoEnd(int result);
	}
}
