/*
 * Keeps each player's mini-game progress, one ThreeClearData per function id in the part data's
 * funcMap, and turns server replies into local state, red-point refreshes and game events. Request
 * methods (level close, hp refresh, energy buy, node reward) only send a message. The matching
 * On...Response methods update the data once the server answers. GetThreeClearData creates an
 * entry on first use, so every reader works for a function id it has not seen yet. The Log_
 * methods map the function id to event names and send two tracking events per call, one through
 * LogEvent and one through LogEventThinkData; the second mapping always lists fewer function ids.
 */
using System.Collections.Generic;
using System.Text;
using Game;
using ShineEngine;
using src.hotfix.cfg;
using src.hotfix.logUtils;
using UnityEngine;
using PeltaLor.Analysis;
using PeltaLor.utils;
using Game.src.hotfix.GameC;
using TriPeaks.Global;
using Tripeaks.Utils;
using TriPeaks.Common;
using UnityEngine.Video;
using Spine.Unity;

public class ThreeClearPart:PlayerBasePart
{
	/// <summary>
	/// Same player object that setMe receives, held as HPlayer so the HPlayer-only parts
	/// (threeClear, miniGame, hactivity) can be reached.
	/// </summary>
	public HPlayer hme;
	
	/// <summary>
	/// Typed view of the data handed to setData; it holds funcMap, keyed by function id.
	/// </summary>
	private ThreeClearPartData _d;
	
	/// <summary>
	/// Item key to use count for the current level. Log_sheep_level skips it when null or empty and
	/// matches its keys against the gameItems keys of the function's main config.
	/// </summary>
	public Dictionary<int, int> PropUseCount;
	
	public override void setMe(Player player)
	{
		base.setMe(player);
		// Direct cast, so a player that is not an HPlayer throws InvalidCastException here.
		hme=(HPlayer)player;
	}
	
	public override void setData(BaseData data)
	{
		base.setData(data);
		
		// Direct cast; data of any other type throws here.
		_d=(ThreeClearPartData)data;
	}
	
	/** 获取数据部分 */
	public ThreeClearPartData getHPartData()
	{
		return _d;
	}
	
	protected override BaseData createPartData()
	{
		// Gives the framework an empty data object of the type setData later casts to.
		return new ThreeClearPartData();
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
	
	public override void onDaily()
	{
		// Only defers to the base part; funcMap entries are not reset daily here.
		base.onDaily();
	}
	
	public override void onActivityOpen(int id,bool atTime)
	{
		
	}

	/// <summary>
	/// Resets progress to its starting values: level 1, archive point 1, energy clock set to now,
	/// reward and first-pass sets emptied. The reset runs on existing entries too, but
	/// GetThreeClearData calls this only when the id is absent, so in practice it fills new
	/// entries.
	/// </summary>
	private void InitData(int functionId)
	{
		ThreeClearData data;
		// Assigns and tests in one step; a missing id creates a default entry and stores it before
		// the reset below.
		if ((data = _d.funcMap.get(functionId)) == null)
		{
			//创建副本数据
			data = new ThreeClearData();
			data.initDefault();
			_d.funcMap.put(functionId, data);
		}
		data.currLevel = 1;
		data.archivePoint = 1;
		// Reads the clock through hme, so setMe must run before any data is first requested.
		data.lastRecoverEnergyTime = hme.getTimeMillis();
		data.gotRewardSet.clear();
		data.firstPassSet.clear();
	}

	/// <summary>
	/// Creates the entry on demand. For example, the first call with an unseen id returns an entry
	/// with currLevel 1 and empty sets, so callers never get null.
	/// </summary>
	public ThreeClearData GetThreeClearData(int functionId)
	{
		if (!_d.funcMap.contains(functionId))
		{
			InitData(functionId);
		}
		return _d.funcMap.get(functionId);
	}
	
	/**
	 *通关或中途退出
	 * 0通关
	 * 1中途退出，3星
	 * 2游戏中放弃，0星
	 */
	public void LevelEndRequest(int functionId,int operate)
	{
		// Operate codes are listed above. No local state changes until OnLevelEndResponse handles
		// the reply.
		ThreeClearLevelCloseRequest.create(functionId, operate).send();
	}
	
	/**
	 * 通关或中途退出回包
	 * @param currLevel　完成关卡后的当前关卡
	 * @param operate　服务端处理后操作类型0通关，1中途退出获取积分，2中途退出不获取积分，3首次通关获取积分，4首次通关不获取积分
	 */
	public void OnLevelEndResponse(int functionId, int currLevel, int operate)
	{
		// data.currLevel still holds the level just played, because it is replaced by the server's
		// currLevel only on the last line.
		var data = GetThreeClearData(functionId);
		int operateInt = 0;
		// Operate 0 is rewritten as 3 or 4. Clearing level 5 for the first time adds 5 to
		// firstPassSet and sends 3 to listeners; clearing it again sends 4. Every other operate
		// value passes through unchanged.
		if (operate == 0)
		{
			//首次通关加积分
			if (!data.firstPassSet.contains(data.currLevel))
			{
				operateInt = 3;
				data.firstPassSet.add(data.currLevel);
			}
			//非首次通关不加积分
			else
			{
				operateInt = 4;
			}
			//通关三消刷新红点
			GameC.redPoint.refreshOne(RedPointType.THREE_CLEAR);
			// firstPass is true only on a first clear, and Log_sheep_level looks up first-pass and
			// node rewards only in that case.
			hme.threeClear.Log_sheep_level(data.currLevel, 0, functionId, operateInt == 3);
		}
		else
		{
			operateInt = operate;
			// Only operate 1 is logged, with result 1; operate 2 sends the event but writes no
			// level log.
			if (operate == 1)
			{
				hme.threeClear.Log_sheep_level(data.currLevel, 1, functionId, false);
			}
		}
		// Dispatches before currLevel is updated, so a listener calling getCurLevel still sees the
		// level that was just played.
		me.dispatch(GameEventType.ThreeClearLevelClose, operateInt);
		data.currLevel = currLevel;
	}
	
	public void CheckEnergy(int functionId)
	{
	}
	
	/**
	 * 正在运行的体力消耗功能-每次登陆 -次日刷新一下体力
	 */
	public void RefreshHpRequest(int functionId)
	{
		// The reply arrives through OnEnergyRefreshResponse.
		ThreeClearRefreshHpRequest.create(functionId).send();
	}
	
	/**
	 * 正在运行的体力消耗功能-每次登陆 -次日刷新一下体力
	 */
	public void OnEnergyRefreshResponse(int functionId, int num, long lastRecoverEnergyTime)
	{
		// Stores the server's recovery timestamp, then tells listeners to redraw energy.
		GetThreeClearData(functionId).lastRecoverEnergyTime = lastRecoverEnergyTime;
		me.dispatch(GameEventType.RefreshThreeClearEnergy, null);
	}
	
	/**
	 * 购买体力
	 * 
	 * @param num
	 */
	
	public void BuyEnergyRequest(int functionId, int num)
	{
		// Send only; any local change happens when the reply is handled.
		ThreeClearBuyEnergyRequest.create(functionId, num).send();
	}

	/**
	 * 领取节点积分
	 */
	public void GotNodeRewardRequest(int functionId, int level)
	{
		// Send only; the level is marked as claimed in OnGotNodeRewardResponse.
		ThreeClearGotNodeRewardRequest.create(functionId, level).send();
	}
	
	/**
	 * 领取节点积分恢复
	 */
	public void OnGotNodeRewardResponse(int functionId, int level)
	{
		var data = GetThreeClearData(functionId);
		// The contains check keeps repeated replies from adding twice; the red point refreshes
		// either way.
		if (!data.gotRewardSet.contains(level))
		{
			data.gotRewardSet.add(level);
		}

		//点击节点领取积分刷新红点
		GameC.redPoint.refreshOne(RedPointType.THREE_CLEAR);
	}
	
	public bool CheckIsGotNodeReward(int functionId, int level)
	{
		var data = GetThreeClearData(functionId);
		// Asking about an unseen function id creates its entry as a side effect.
		return data.gotRewardSet.contains(level);
	}

	public bool CheckLevelIsPass(int functionId, int level)
	{
		var data = GetThreeClearData(functionId);
		// firstPassSet is filled only by OnLevelEndResponse when operate is 0, so this reports
		// levels cleared at least once.
		return data.firstPassSet.contains(level);
	}

	/**
	 * 获取当前关卡
	 */
	public int getCurLevel(int functionId)
	{
		return GetThreeClearData(functionId).currLevel;
	}

	private bool isRunning(int functionId)
	{
		// Maps the function id to its activity id and asks the activity part whether that activity
		// can be joined.
		int activityId = GActivityConfig.getIDByFunctionID(functionId);
		return hme.hactivity.checkCanJoinActivity(activityId, false);
	}

	public bool HasRedPoint() {
		return false;
	}

	/// <summary>
	/// Writes 0 under all five guide keys, so CheckCanGuide returns true again for each of them.
	/// </summary>
	public void ClearGuide()
	{
		int keepKey1 = (int) SaveKeepGlobal.ThreeClear_Guide1;
		int keepKey2 = (int) SaveKeepGlobal.ThreeClear_Guide2;
		int keepKey3 = (int) SaveKeepGlobal.ThreeClear_Guide3;
		int keepKey4 = (int)SaveKeepGlobal.ThreeClear_Guide4;
		int keepKey5 = (int)SaveKeepGlobal.ThreeClear_Guide5;
		HGameC.player.system.saveKeepInt(keepKey1,0);
		HGameC.player.system.saveKeepInt(keepKey2,0);
		HGameC.player.system.saveKeepInt(keepKey3,0);
		HGameC.player.system.saveKeepInt(keepKey4,0);
		HGameC.player.system.saveKeepInt(keepKey5,0);
	}

	/// <summary>
	/// Returns true only when keepKey equals one of the five guide keys and the value stored under
	/// it is 0. Any other key returns false, as does a guide whose stored value is not 0.
	/// </summary>
	public bool CheckCanGuide(int keepKey)
	{
		int keepKey1 = (int) SaveKeepGlobal.ThreeClear_Guide1;
		int keepKey2 = (int) SaveKeepGlobal.ThreeClear_Guide2;
		int keepKey3 = (int) SaveKeepGlobal.ThreeClear_Guide3;
		int keepKey4 = (int)SaveKeepGlobal.ThreeClear_Guide4;
		int keepKey5 = (int)SaveKeepGlobal.ThreeClear_Guide5;
		// All five flags are read even though at most one comparison can match.
		int guideFlag1 = HGameC.player.system.getKeepInt(keepKey1);
		int guideFlag2 = HGameC.player.system.getKeepInt(keepKey2);
		int guideFlag3 = HGameC.player.system.getKeepInt(keepKey3);
		int guideFlag4 = HGameC.player.system.getKeepInt(keepKey4);
		int guideFlag5 = HGameC.player.system.getKeepInt(keepKey5);
		if (keepKey1 == keepKey && guideFlag1 == 0)
			return true;
		if (keepKey2 == keepKey && guideFlag2 == 0)
			return true;
		if (keepKey3 == keepKey && guideFlag3 == 0)
			return true;
		if (keepKey4 == keepKey && guideFlag4 == 0)
			return true;
		if (keepKey5 == keepKey && guideFlag5 == 0)
			return true;
		return false;
	}
	
	
	public void Log_sheep_open(int functionId, int openType)
	{
		// The first event is named per function id; unlisted ids fall through with no case taken.
		string eventType = string.Empty;
		switch (functionId)
		{
			case TriPeaks.Global.FunctionType.ThreeClear://792
				eventType = "sheep_open";
				break;
			case TriPeaks.Global.FunctionType.Knife://834
				eventType = "knife_open";
				break;
			case TriPeaks.Global.FunctionType.MiniKlondike:
				eventType = "sheepsolitaire_open";
				break;
			case TriPeaks.Global.FunctionType.MiniBrickBreaker:
				eventType = "bricks_breaker_open";
				break;
			case TriPeaks.Global.FunctionType.MiniWaterSort:
				eventType = "waterSort_open";
				break;
			case TriPeaks.Global.FunctionType.MiniBlock:
				eventType = "block_open";
				break;
            case TriPeaks.Global.FunctionType.MiniJam:
				eventType = "jam_open";
				break;
		}
		
		EventTracker.Instance().Add("open_type", openType).LogEvent(eventType);
		// 小游戏入口数据标记
		string eventThinkData = string.Empty;
		// This mapping lists only four ids, and MiniKlondike gets a different name here than in
		// the first switch.
		switch (functionId)
		{
			case TriPeaks.Global.FunctionType.ThreeClear://792
				eventThinkData = "sheep_open";
				break;
			case TriPeaks.Global.FunctionType.MiniKlondike:
				eventThinkData = "klondike_open";
				break;
			case TriPeaks.Global.FunctionType.MiniBlock:
				eventThinkData = "block_open";
				break;
			case TriPeaks.Global.FunctionType.MiniJam:
				eventThinkData = "jam_open";
				break;
		}
		
		EventTracker.Instance().Add("open_type", openType).LogEventThinkData(eventThinkData);
	}

	/// <summary>
	/// Sends the level-result event twice: as strings through LogEvent and as typed values through
	/// LogEventThinkData. Rewards are looked up only for a first clear (result 0 with firstPass).
	/// </summary>
	public void Log_sheep_level(int level, int result, int functionId, bool firstPass)
	{
		string eventType = string.Empty;
		switch (functionId)
		{
			case TriPeaks.Global.FunctionType.ThreeClear:
				eventType = "sheep_level";
				break;
			case TriPeaks.Global.FunctionType.Knife:
				eventType = "knife_level";
				break;
			case TriPeaks.Global.FunctionType.MiniKlondike:
				eventType = "sheepsolitaire_level";
				break;
			case TriPeaks.Global.FunctionType.MiniBrickBreaker:
				eventType = "bricks_breaker_level";
				break;
			case TriPeaks.Global.FunctionType.MiniWaterSort:
				eventType = "waterSort_level";
				break;
			case TriPeaks.Global.FunctionType.MiniBlock:
				eventType = "block_level";
				break;
			case TriPeaks.Global.FunctionType.MiniJam:
				eventType = "jam_level";
				break;
		}
		
		var firstRewardStr = "";
		string nodeRewardStr = "";
		// -1 marks "no reward found"; the second event checks > 0 and sends an empty list in that
		// case.
		int firstRewardId = -1;
		int nodeRewardId = -1;
		if (result == 0 && firstPass)
		{
			// Rewards are looked up by the real level that miniGame maps to, while the enter cost
			// below uses the raw level.
			int realLevel = hme.miniGame.getRealLevelByLevel(functionId, level);
			var giftConfig = GMiniGameLevelGiftConfig.getG(functionId, realLevel);
			var rewardConfig = RewardConfig.get(giftConfig.firstPassReward);
			if (rewardConfig != null)
			{
				firstRewardStr = rewardConfig.getShowItemsStr();
				firstRewardId = giftConfig.firstPassReward;
				// Only the first-pass reward gets a separate reward log; the node reward is only
				// attached to these events.
				hme.miniGame.Log_miniGame_reward(functionId, rewardConfig.getShowItems());
			}
			rewardConfig = RewardConfig.get(giftConfig.nodeReward);
			if (rewardConfig != null)
			{
				nodeRewardStr = rewardConfig.getShowItemsStr();
				nodeRewardId = giftConfig.nodeReward;
			}
		}
		var builder = EventTracker.Instance()
		                          .Add("level_num", level.ToString())
		                          .Add("level_result", result.ToString())
		                          .Add("level_play_num",
		                               HGameC.playerSave.getStringNum(ConstData.MINI_GAME_CHALLENGE_TIMES))
		                          .Add("first_reward", firstRewardStr)
		                          .Add("stage_reward", nodeRewardStr);
		// Only MiniKlondike adds a score, read from its open UI.
		if (functionId == TriPeaks.Global.FunctionType.MiniKlondike)
		{
			builder.Add("level_result_num", HGameUI.miniKlondikeInner.GetScore());
		}
		builder.LogEvent(eventType);
		string eventThinkData = string.Empty;
		switch (functionId)
		{
			case TriPeaks.Global.FunctionType.ThreeClear:
				eventThinkData = "sheep_level";
				break;
			case TriPeaks.Global.FunctionType.MiniKlondike:
				eventThinkData = "klondike_level";
				break;
			case TriPeaks.Global.FunctionType.MiniBlock:
				eventThinkData = "block_level";
				break;
			case TriPeaks.Global.FunctionType.MiniJam:
				eventThinkData = "jam_level";
				break;
		}
		
		// Keyed by the raw level. The ?. chain makes a missing config or cost log enter_use as 0.
		var levelConfig = GMiniGameLevelGiftConfig.getG(functionId, level);
		List<object> itemDetailList = new List<object>();
		// Builds one entry per configured game item that has a count, in config order. For
		// example, gameItems key 1 with value 1001 and PropUseCount {1: 2} give {item_id: 1001,
		// item_num: 2}.
		if (PropUseCount != null && PropUseCount.Count > 0)
		{
			foreach (var gameItem in GMiniGameMainConfig.getG(functionId).gameItems)
			{
				if (PropUseCount.TryGetValue(gameItem.key,out var propUseCount))
				{
					itemDetailList.Add(new Dictionary<string, object>()
					{
						{"item_id",gameItem.value},
						{"item_num",propUseCount}
					});
				}
			}
		}
		EventTracker.Instance()
		            .Add("enter_use", levelConfig?.enterLevelCost?.value ?? 0)
		            .Add("level_num", level)
		            .Add("level_play_num",
		                 HGameC.playerSave.getStringNum(ConstData.MINI_GAME_CHALLENGE_TIMES))
		            .Add("level_result", result)
		            .Add("first_reward",firstRewardId>0?ItemLogUtils.GetItemArrayByReward(firstRewardId):new  List<object>())
		            .Add("stage_reward",nodeRewardId>0?ItemLogUtils.GetItemArrayByReward(nodeRewardId):new  List<object>())
		            .Add("item_use", itemDetailList)
		            .LogEventThinkData(eventThinkData);
	}

	/// <summary>
	/// Scratch buffer used only by Log_sheep_revive and cleared at the start of each call.
	/// </summary>
	StringBuilder _logSB = new StringBuilder();
	public void Log_sheep_revive(int level, int result, DIntData cost, int functionId)
	{
		string eventType = string.Empty;
		switch (functionId)
		{
			case TriPeaks.Global.FunctionType.ThreeClear:
				eventType = "sheep_revive";
				break;
			case TriPeaks.Global.FunctionType.Knife:
				eventType = "knife_revive";
				break;
			case TriPeaks.Global.FunctionType.MiniKlondike:
				eventType = "sheepsolitaire_revive";
				break;
			case TriPeaks.Global.FunctionType.MiniBrickBreaker:
				eventType = "bricks_breaker_revive";
				break;
			case TriPeaks.Global.FunctionType.MiniWaterSort:
				eventType = "waterSort_revive";
				break;
			case TriPeaks.Global.FunctionType.MiniBlock:
				eventType = "block_revive";
				break;
			case TriPeaks.Global.FunctionType.MiniJam:
				eventType = "jam_revive";
				break;
		}
		
		_logSB.Clear();
		if (cost != null)
		{
			// A cost with key 3 and value 50 logs as "3:50;"; a null cost logs as an empty string.
			_logSB.Append((cost.key.ToString() + ":" + cost.value.ToString()) + ";");
		}
		EventTracker.Instance()
		            .Add("level_num", level.ToString())
		            .Add("level_play_num",
		                 HGameC.playerSave.getStringNum(ConstData.MINI_GAME_CHALLENGE_TIMES))
		            .Add("revive_result", result.ToString())
		            .Add("revive_cost", _logSB.ToString())
		            .LogEvent(eventType);
		string eventThinkData = string.Empty;
		switch (functionId)
		{
			case TriPeaks.Global.FunctionType.ThreeClear:
				eventThinkData = "sheep_revive";
				break;
			case TriPeaks.Global.FunctionType.MiniKlondike:
				eventThinkData = "klondike_revive";
				break;
			case TriPeaks.Global.FunctionType.MiniBlock:
				eventThinkData = "block_revive";
				break;
			case TriPeaks.Global.FunctionType.MiniJam:
				eventThinkData = "jam_revive";
				break;
		}
		
		var costLogList = new List<object>();
		if (cost != null)
		{
			// Key 2 is logged as "dollar", with OsUtil.Price applied to the value. Any other key
			// is logged as-is, with the key as the currency type.
			if (cost.key == 2)
			{
				costLogList.Add(new Dictionary<string, object>() {
					{"currency_type", "dollar"},
					{"item_num", OsUtil.Price(cost.value)}
				});
			}
			else
			{
				costLogList.Add(new Dictionary<string, object>() {
					{"currency_type", $"{cost.key}"},
					{"item_num", cost.value}
				});
			}
		}
		EventTracker.Instance()
		            .Add("level_num", level)
		            .Add("level_play_num",
		                 HGameC.playerSave.getStringNum(ConstData.MINI_GAME_CHALLENGE_TIMES))
		            .Add("revive_result", result)
		            .Add("revive_cost", costLogList)
		            .LogEventThinkData(eventThinkData);
	}
	/// <summary>
	/// Logs a prop purchase. The cost comes from opConfig: shopCurrencyType 2 is priced with
	/// OsUtil.Price(productId); otherwise the coin shop entry for productId gives the currency type
	/// at index 0 and the amount at index 1.
	/// </summary>
	public void Log_sheep_prop(int itemId, int rewardId, int functionId, int level, GOperationsActivity1Config opConfig)
	{
		string eventType = string.Empty;
		switch (functionId)
		{
			case TriPeaks.Global.FunctionType.ThreeClear:
				eventType = "sheep_prop";
				break;
			case TriPeaks.Global.FunctionType.Knife:
				eventType = "knife_prop";
				break;
			case TriPeaks.Global.FunctionType.MiniKlondike:
				eventType = "sheepsolitaire_prop";
				break;
			case TriPeaks.Global.FunctionType.MiniBrickBreaker:
				eventType = "bricks_breaker_prop";
				break;
			case TriPeaks.Global.FunctionType.MiniWaterSort:
				eventType = "waterSort_prop";
				break;
			case TriPeaks.Global.FunctionType.MiniBlock:
				eventType = "block_prop";
				break;
			case TriPeaks.Global.FunctionType.MiniJam:
				eventType = "jam_prop";
				break;
		}
		
		
		EventTracker.Instance()
		            .Add("item_id", itemId.ToString())
		            .Add("level_num", level.ToString())
		            .Add("level_play_num",
		                 HGameC.playerSave.getStringNum(ConstData.MINI_GAME_CHALLENGE_TIMES))
		            .Add("reward_id", rewardId.ToString())
		            .LogEvent(eventType);
		string eventThinkData = string.Empty;
		switch (functionId)
		{
			case TriPeaks.Global.FunctionType.ThreeClear:
				eventThinkData = "sheep_prop";
				break;
			case TriPeaks.Global.FunctionType.MiniKlondike:
				eventThinkData = "klondike_prop";
				break;
			case TriPeaks.Global.FunctionType.MiniBlock:
				eventThinkData = "block_prop";
				break;
			case TriPeaks.Global.FunctionType.MiniJam:
				eventThinkData = "jam_prop";
				break;
		}
		
		var costLogList = new List<object>();
		// opConfig is read without a null check, so callers must pass one.
		if (opConfig.shopCurrencyType == 2)
		{
			costLogList.Add(new Dictionary<string, object>()
			{
				{"currency_type", "dollar"},
				{"item_num", OsUtil.Price(opConfig.productId)}
			});
		}
		else
		{
			var costConfig = GCoinShopConfig.getG(opConfig.productId);
			costLogList.Add(new Dictionary<string, object>()
			{
				{"currency_type", $"{costConfig.costCurrency[0]}"},
				{"item_num", costConfig.costCurrency[1]}
			});
		}
		EventTracker.Instance()
		            .Add("item_id", itemId)
		            .Add("level_num", level)
		            .Add("level_play_num",
		                 HGameC.playerSave.getStringNum(ConstData.MINI_GAME_CHALLENGE_TIMES))
		            .Add("gift_id", opConfig.productId)
		            .Add("pay_cost", costLogList)
		            .Add("buy_reward", ItemLogUtils.GetItemArrayByReward(rewardId))
		            .LogEventThinkData(eventThinkData);
	}
	/// <summary>
	/// Several first-event names here (waterSort, block, jam) leave out the "prop" part that the
	/// ThreeClear, Knife, MiniKlondike and MiniBrickBreaker names carry.
	/// </summary>
	public void Log_sheep_prop_used(int level, int itemId, int result, int functionId)
	{
		string eventType = string.Empty;
		switch (functionId)
		{
			case TriPeaks.Global.FunctionType.ThreeClear:
				eventType = "sheep_prop_used";
				break;
			case TriPeaks.Global.FunctionType.Knife:
				eventType = "knife_prop_used";
				break;
			case TriPeaks.Global.FunctionType.MiniKlondike:
				eventType = "sheepsolitaire_prop_used";
				break;
			case TriPeaks.Global.FunctionType.MiniBrickBreaker:
				eventType = "bricks_breaker_prop_used";
				break;
			case TriPeaks.Global.FunctionType.MiniWaterSort:
				eventType = "waterSort_used";
				break;
			case TriPeaks.Global.FunctionType.MiniBlock:
				eventType = "block_used";
				break;
			case TriPeaks.Global.FunctionType.MiniJam:
				eventType = "jam_used";
				break;
		}
		
		EventTracker.Instance()
		            .Add("level_num", level.ToString())
		            .Add("item_id", itemId.ToString())
		            .Add("item_used_result", result.ToString())
		            .LogEvent(eventType);
		string eventThinkData = string.Empty;
		switch (functionId)
		{
			case TriPeaks.Global.FunctionType.ThreeClear:
				eventThinkData = "sheep_used";
				break;
			case TriPeaks.Global.FunctionType.MiniKlondike:
				eventThinkData = "klondike_used";
				break;
			case TriPeaks.Global.FunctionType.MiniBlock:
				eventThinkData = "block_used";
				break;
			case TriPeaks.Global.FunctionType.MiniJam:
				eventThinkData = "jam_used";
				break;
		}
		
		EventTracker.Instance()
		            .Add("level_num", level)
		            .Add("item_id", itemId)
		            .Add("item_used_result", result)
		            .LogEventThinkData(eventThinkData);
	}
	/// <summary>
	/// The first event has no fields. The second carries the count and cost.value; cost is read
	/// directly, so callers must pass a non-null cost.
	/// </summary>
	public void Log_sheep_hp_buy(int functionId, int num, DIntData cost)
	{
		string eventType = string.Empty;
		switch (functionId)
		{
			case TriPeaks.Global.FunctionType.ThreeClear:
				eventType = "sheep_hp_buy";
				break;
			case TriPeaks.Global.FunctionType.Knife:
				eventType = "knife_hp_buy";
				break;
			case TriPeaks.Global.FunctionType.MiniKlondike:
				eventType = "sheepsolitaire_hp_buy";
				break;
			case TriPeaks.Global.FunctionType.MiniBrickBreaker:
				eventType = "bricks_breaker_hp_buy";
				break;
			case TriPeaks.Global.FunctionType.MiniWaterSort:
				eventType = "waterSort_hp_buy";
				break;
			case TriPeaks.Global.FunctionType.MiniBlock:
				eventType = "block_hp_buy";
				break;
			case TriPeaks.Global.FunctionType.MiniJam:
				eventType = "jam_hp_buy";
				break;
		}
		
		EventTracker.Instance().LogEvent(eventType);
		string eventThinkData = string.Empty;
		switch (functionId)
		{
			case TriPeaks.Global.FunctionType.ThreeClear:
				eventThinkData = "sheep_hp_buy";
				break;
			case TriPeaks.Global.FunctionType.MiniKlondike:
				eventThinkData = "klondike_hp_buy";
				break;
			case TriPeaks.Global.FunctionType.MiniBlock:
				eventThinkData = "block_hp_buy";
				break;
			case TriPeaks.Global.FunctionType.MiniJam:
				eventThinkData = "jam_hp_buy";
				break;
		}
		
		EventTracker.Instance()
		            .Add("hp_num", num)
		            .Add("hp_buy_cost", cost.value)
		            .LogEventThinkData(eventThinkData);
	}
	
	/// <summary>
	/// Same cost rules as Log_sheep_prop, but with no level or item fields.
	/// </summary>
	public void Log_sheep_gift_buy(int rewardId, int functionId, GOperationsActivity1Config opConfig)
	{
		string eventType = string.Empty;
		switch (functionId)
		{
			case TriPeaks.Global.FunctionType.ThreeClear:
				eventType = "sheep_gift_buy";
				break;
			case TriPeaks.Global.FunctionType.Knife:
				eventType = "knife_gift_buy";
				break;
			case TriPeaks.Global.FunctionType.MiniKlondike:
				eventType = "sheepsolitaire_gift_buy";
				break;
			case TriPeaks.Global.FunctionType.MiniBrickBreaker:
				eventType = "bricks_breaker_gift_buy";
				break;
			case TriPeaks.Global.FunctionType.MiniWaterSort:
				eventType = "waterSort_gift_buy";
				break;
			case TriPeaks.Global.FunctionType.MiniBlock:
				eventType = "block_gift_buy";
				break;
			case TriPeaks.Global.FunctionType.MiniJam:
				eventType = "jam_gift_buy";
				break;
		}
		
		EventTracker.Instance().Add("reward_id", rewardId.ToString()).LogEvent(eventType);
		string eventThinkData = string.Empty;
		switch (functionId)
		{
			case TriPeaks.Global.FunctionType.ThreeClear:
				eventThinkData = "sheep_gift_buy";
				break;
			case TriPeaks.Global.FunctionType.MiniKlondike:
				eventThinkData = "klondike_gift_buy";
				break;
			case TriPeaks.Global.FunctionType.MiniBlock:
				eventThinkData = "block_gift_buy";
				break;
			case TriPeaks.Global.FunctionType.MiniJam:
				eventThinkData = "jam_gift_buy";
				break;
		}
		var costLogList = new List<object>();
		if (opConfig.shopCurrencyType == 2)
		{
			costLogList.Add(new Dictionary<string, object>()
			{
				{"currency_type", "dollar"},
				{"item_num", OsUtil.Price(opConfig.productId)}
			});
		}
		else
		{
			var costConfig = GCoinShopConfig.getG(opConfig.productId);
			costLogList.Add(new Dictionary<string, object>()
			{
				{"currency_type", $"{costConfig.costCurrency[0]}"},
				{"item_num", costConfig.costCurrency[1]}
			});
		}
		EventTracker.Instance()
		            .Add("gift_id", opConfig.productId)
		            .Add("pay_cost", costLogList)
		            .Add("buy_reward", ItemLogUtils.GetItemArrayByReward(rewardId))
		            .LogEventThinkData(eventThinkData);
	}

	/// <summary>
	/// Adds one empty-valued field for each step from 1 to step, so step 3 on ThreeClear adds
	/// sheep_1, sheep_2 and sheep_3; a step of 0 or less adds none. MiniKlondike is in neither
	/// mapping.
	/// </summary>
	public void Log_sheep_newbee(int step, int functionId)
	{
		string eventType = string.Empty;
		string eventTypeStep = string.Empty;
		switch (functionId)
		{
			case TriPeaks.Global.FunctionType.ThreeClear:
				eventType = "sheep_newbee";
				eventTypeStep = "sheep_{0}";
				break;
			case TriPeaks.Global.FunctionType.Knife:
				eventType = "knife_newbee";
				eventTypeStep = "knife_{0}";
				break;
			case TriPeaks.Global.FunctionType.MiniBrickBreaker:
				eventType = "bricks_breaker_newbee";
				eventTypeStep = "bricks_breaker_{0}";
				break;
			case TriPeaks.Global.FunctionType.MiniWaterSort:
				eventType = "waterSort_newbee";
				eventTypeStep = "waterSort_{0}";
				break;
			case TriPeaks.Global.FunctionType.MiniBlock:
				eventType = "block_newbee";
				eventTypeStep = "block_{0}";
				break;
			case TriPeaks.Global.FunctionType.MiniJam:
				eventType = "jam_newbee";
				eventTypeStep = "jam_{0}";
				break;
		}
		
		for (int i = 1; i <= step; i++)
		{
			// The return of Add is dropped and the event is logged through a new Instance() call.
			// The step fields reach the event only if Instance() hands back the same builder each
			// time.
			EventTracker.Instance().Add(string.Format(eventTypeStep, i.ToString()),"");
		}
		EventTracker.Instance().LogEvent(eventType);
		
		string eventThinkData = string.Empty;
		string eventThinkDataStep = string.Empty;
		switch (functionId)
		{
			case TriPeaks.Global.FunctionType.ThreeClear:
				eventThinkData = "sheep_new";
				eventThinkDataStep = "sheep_{0}";
				break;
			case TriPeaks.Global.FunctionType.MiniBlock:
				eventThinkData = "block_new";
				eventThinkDataStep = "block_{0}";
				break;
			case TriPeaks.Global.FunctionType.MiniJam:
				eventThinkData = "jam_new";
				eventThinkDataStep = "jam_{0}";
				break;
		}
		// The second mapping covers only ThreeClear, MiniBlock and MiniJam.
		for (int i = 1; i <= step; i++)
		{
			EventTracker.Instance().Add(string.Format(eventThinkDataStep, i.ToString()), "");
		}
		EventTracker.Instance().LogEventThinkData(eventThinkData);
	}
}
