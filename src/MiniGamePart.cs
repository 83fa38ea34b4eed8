/*
 * Keeps the player's mini-game progress per function id: current level, archive point, passed and
 * rewarded level sets, energy recovery time and charge total, all held in a map inside the part
 * data and created on first read through GetMiniGameData. The Request methods only send a message;
 * the matching On...Response methods update that data and dispatch MiniGameEvent events through
 * the player. Player-save keys beside it hold a daily gift flag, the highest level played and a
 * challenge counter. Level numbers above a configured maximum wrap onto a repeating loop of
 * configured levels, and the part also switches scenes, closes mini-game UI, picks prop titles and
 * writes analytics logs.
 */
using MainGame;
using SMGame;
using ShineEngine;
using System;
using UnityEngine;
using TriPeaks.Global;
using PeltaLor.utils;
using static hotfix.MiniGameUtil;

public class MiniGamePart : PlayerBasePart
{
	/// <summary>
	/// The same player as the base me, cast to HPlayer in setMe so members such as hbag, hactivity,
	/// threeClear and miniGame can be reached.
	/// </summary>
	public HPlayer hme;

	/// <summary>
	/// Assigned in setData; every data method reads funcDataMap from it, so setData must run before
	/// them.
	/// </summary>
	private MiniGamePartData _d;

	/// <summary>
	/// Set to true by CheckRecharge once a charge-gift threshold is reached; nothing in this file
	/// sets it back to false.
	/// </summary>
	public bool ReachChargeGift = false;

	public override void setMe(Player player)
	{
		base.setMe(player);
		// The cast throws if the player is not an HPlayer.
		hme = (HPlayer)player;
	}

	/** 设置数据 */
	public override void setData(BaseData data)
	{
		base.setData(data);
		_d = (MiniGamePartData)data;
	}

	#region 系统
	public MiniGamePartData getHPartData()
	{
		return _d;
	}

	protected override BaseData createPartData()
	{
		// Returns an empty instance of the type that setData casts to.
		return new MiniGamePartData();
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
	#endregion

	#region 事件
	public override void onFunctionOpen(int id)
	{
	}

	public override void onFunctionClose(int id)
	{
	}

	public override void onDaily()
	{
		base.onDaily();

		// Clears the daily gift flag for every configured mini-game, so HasGiftRedPoint is true
		// again until a gift branch in GetPropTitle sets the flag back to 1.
		GMiniGameMainConfig.getGDic().forEachValue((config) =>
		{
			HGameC.playerSave.setStringNum(GetGiftDailyDefine(config.id), 0);
		});
	}

	public override void onActivityOpen(int id, bool atTime)
	{
		base.onActivityOpen(id, atTime);

		int funcId = GActivityConfig.getG(id).functionID;
		GMiniGameMainConfig config = GMiniGameMainConfig.getG(funcId);
		// Only activities whose function has a mini-game main config reset progress.
		if (config == null)
			return;

		InitData(funcId);
	}
	#endregion

	#region 数据构建
	/// <summary>
	/// Creates the entry if missing, otherwise reuses it and resets level, archive point, energy
	/// time and both level sets; historyMaxLevel, allCharge and isGotChargeGift are left as they
	/// were.
	/// </summary>
	private void InitData(int functionId)
	{
		MiniGameData data = _d.funcDataMap.get(functionId);
		if (data == null)
		{
			data = new MiniGameData();
			data.initDefault();
			_d.funcDataMap.put(functionId, data);
		}

		data.currLevel = 1;
		data.archivePoint = 1;
		data.lastRecoverEnergyTime = hme.getTimeMillis();
		data.gotRewardSet.clear();
		data.firstPassSet.clear();
	}
	#endregion

	#region 功能接口
	/** 获取数据实例 */
	public MiniGameData GetMiniGameData(int functionId)
	{
		// Any function id gets an entry on first read, even one with no main config.
		if (!_d.funcDataMap.contains(functionId))
		{
			// 如果没有数据，则初始化默认数据
			InitData(functionId);
		}

		// 返回数据
		return _d.funcDataMap.get(functionId);
	}

	/// <summary>
	/// 结束关卡(operate:0-通关胜利，1-失败重来，2-跳过关卡)
	/// </summary>
	/// <param name="functionId"></param>
	/// <param name="operate"></param>
	public void LevelEndRequest(int functionId, int operate)
	{
		// Local data is not changed here; it is changed only when OnLevelEndResponse runs.
		MiniGameLevelCloseRequest.create(functionId, operate).send();
	}

	/** 关卡结束的响应 ---functionId:关卡是属于那个功能玩法的，currLevel:通过的关卡，operate:关卡状态，0-通关，1-失败 */
	public void OnLevelEndResponse(int functionId, int currLevel, int operate)
	{
		// Until the last step, miniGameData.currLevel still holds the level just played. Example:
		// playing level 5, win, server level 6: level 5 goes into firstPassSet, historyMaxLevel
		// becomes at least 5, the event is sent, then currLevel becomes 6.
		var miniGameData = GetMiniGameData(functionId);
		EndMiniGameParam evtParam = new EndMiniGameParam();
		// Starts as the raw operate value; a win is refined into FirsWin or NotFirstWin, and any
		// other value passes through unchanged.
		EndType endType = (EndType)operate;

		// Cleared on every outcome, undoing the flag set in OnEnterLevelResponse.
		miniGameData.isEnterLevel = false;

		if (operate == (int)EndType.Win)
		{
			//刷新红点
			if (!miniGameData.firstPassSet.contains(miniGameData.currLevel))
			{
				endType = EndType.FirsWin;
				miniGameData.firstPassSet.add(miniGameData.currLevel);
			}
			else
			{
				endType = EndType.NotFirstWin;
			}

			if (miniGameData.historyMaxLevel < miniGameData.currLevel)
				miniGameData.historyMaxLevel = miniGameData.currLevel;

			HGameC.redPoint.refreshOne(RedPointType.DailyQuestActivity);
			hme.threeClear.Log_sheep_level(miniGameData.currLevel, operate, functionId, endType == EndType.FirsWin);
		}
		else if (operate == (int)EndType.Lose)
		{
			hme.threeClear.Log_sheep_level(miniGameData.currLevel, operate, functionId, false);
		}

		// The played maximum lives in the player save, apart from historyMaxLevel, and is raised
		// for every operate value, losses included.
		var maxPlayedLevel = HGameC.playerSave.getStringNum(GetPlayedMaxLevelDefine(functionId));

		if (miniGameData.currLevel > maxPlayedLevel)
		{
			maxPlayedLevel = miniGameData.currLevel;
			HGameC.playerSave.setStringNum(GetPlayedMaxLevelDefine(functionId), maxPlayedLevel);
		}

		evtParam.FunctionId = functionId;
		evtParam.EndType = endType;
		// Listeners still see the old currLevel, because the new level is assigned after the
		// dispatch.
		me.dispatch(MiniGameEvent.EndMiniGameEvent, evtParam);

		miniGameData.currLevel = currLevel;
	}

	/// <summary>
	/// Maps a finished purchase to a mini-game: shop type 9 goes through the operations config's
	/// functionType to the main function id, type 35 uses unqueTypeId directly and may also signal
	/// a revive; any other type is ignored.
	/// </summary>
	public void endCharge(ChargeResultData resultData)
	{
		GRmbShopConfig shopConfig = GRmbShopConfig.getG(resultData.goodId);
		if (shopConfig == null)
			return;

		int functionID = -1;
		if (shopConfig.type == 9)
		{
			GOperationsActivity1Config config = GOperationsActivity1Config.getG(resultData.unqueTypeId);
			if (config == null)
				return;
			functionID = GMiniGameShopConfig.GetMainFuncIdByOpId(config.functionType);
			// 加玩法充值总数
			CheckRecharge(functionID, resultData.goodId);
		}
		else
		{
			if (shopConfig.type == 35)
			{
				functionID = resultData.unqueTypeId;
				// 加玩法充值总数
				CheckRecharge(functionID, resultData.goodId);

				GMiniGameMainConfig funConfig = GMiniGameMainConfig.getG(functionID);
				if (funConfig == null)
					return;


				bool hasRevive = false;
				int defeatType = 0;
				// Scans every retry config; if more than one matches, the last one visited sets
				// defeatType.
				GMiniGameRetryConfig.getGDic().forEachValue((retryConfig) =>
				{
					if (retryConfig.funcId == functionID && retryConfig.reviveRmbShopId == resultData.goodId)
					{
						hasRevive = true;
						defeatType = retryConfig.defeatType;
					}
				});

				// A revive goes out on the same event as a level end, told apart by EndType.Revive
				// and carrying the defeat type.
				if (hasRevive)
				{
					EndMiniGameParam param = new EndMiniGameParam();
					param.FunctionId = functionID;
					param.EndType = EndType.Revive;
					param.DefeatType = defeatType;
					me.dispatch(MiniGameEvent.EndMiniGameEvent, param);
				}
			}
		}
	}

	/// <summary>
	/// Adds the good's iosPrice to allCharge, then raises ReachChargeGift if the gift is not yet
	/// taken and the total reaches chargeGift.key. Example: key 30, total 25, price 6 gives 31, so
	/// the flag is set.
	/// </summary>
	private void CheckRecharge(int functionID, int goodId)
	{
		GRmbShopConfig shopConfig = GRmbShopConfig.getG(goodId);
		MiniGameData data = GetMiniGameData(functionID);

		if (data != null)
			data.allCharge += shopConfig.iosPrice;

		GMiniGameMainConfig funConfig = GMiniGameMainConfig.getG(functionID);
		if (funConfig == null)
			return;
		if (data.isGotChargeGift == false && data.allCharge >= funConfig.chargeGift.key)
		{
			ReachChargeGift = true;
		}
	}

	/// <summary>
	/// 自动检测是否需要刷新体力(每次进游戏主界面时弹一次界面调用一次)
	/// </summary>
	/// <param name="functionId"></param>
	public void CheckEnergy(int functionId)
	{
		MiniGameData data = GetMiniGameData(functionId);
		GMiniGameMainConfig mainConfig = GMiniGameMainConfig.getG(functionId);

		// No refresh while the energy item count is at or above energyAutoMax.
		if (hme.hbag.getContainer().getItemNum(mainConfig.energyItemId) >= mainConfig.energyAutoMax)
			return;

		// energyAutoTime is scaled by 1000 to compare with milliseconds. Example: last recovery at
		// 1,000,000 ms and 300 s gives a refresh due from 1,300,000 ms.
		if (DateControl.getTimeMillis() >= data.lastRecoverEnergyTime + mainConfig.energyAutoTime * 1000)
		{
			RefreshHpRequest(functionId);
		}
	}

	/// <summary>
	/// 发送刷新体力请求
	/// </summary>
	/// <param name="functionId"></param>
	public void RefreshHpRequest(int functionId)
	{
		MiniGameRefreshHpRequest.create(functionId).send();
	}
	public void OnEnergyRefreshResponse(int functionId, int num, long lastRecoverEnergyTime)
	{
		MiniGameData miniGameBag = GetMiniGameData(functionId);

		// Only the recovery timestamp is stored in the mini-game data; the event carries no
		// arguments.
		miniGameBag.lastRecoverEnergyTime = lastRecoverEnergyTime;
		me.dispatch(MiniGameEvent.RefreshEnergyEvent);
	}

	/// <summary>
	/// 购买体力请求
	/// </summary>
	/// <param name="functionId">功能Id</param>
	/// <param name="num">购买数量</param>
	public void BuyEnergyRequest(int functionId, int num)
	{
		MiniGameBuyEnergyRequest.create(functionId, num).send();
	}

	/// <summary>
	/// 领取节点奖励
	/// </summary>
	/// <param name="functionId"></param>
	/// <param name="level">关卡</param>
	public void GotNodeRewardRequest(int functionId, int level)
	{
		MiniGameGotNodeRewardRequest.create(functionId, level).send();
	}
	public void OnGotNodeRewardResponse(int functionId, int level)
	{
		var miniGameBag = GetMiniGameData(functionId);
		// Adds the level only if it is absent, so repeated responses leave one entry.
		if (!miniGameBag.gotRewardSet.contains(level))
			miniGameBag.gotRewardSet.add(level);

		// Only SheepMatch refreshes the daily quest red point here.
		if (functionId == (int)MiniGameFuncType.SheepMatch)
		{
			HGameC.redPoint.refreshOne(RedPointType.DailyQuestActivity);
		}
	}

	/// <summary>
	/// 进入游戏消耗体力
	/// </summary>
	/// <param name="functionId"></param>
	public void EnterLevelRequest(int functionId)
	{
		MiniGameEnterLevelRequest.create(functionId).send();
	}
	public void OnEnterLevelResponse(int functionId)
	{
		var miniGameBag = GetMiniGameData(functionId);
		// Stays true until OnLevelEndResponse clears it.
		miniGameBag.isEnterLevel = true;
		me.dispatch(MiniGameEvent.EnterLevelResponseEvent, functionId);
	}

	/// <summary>
	/// 是否领取关卡奖励
	/// </summary>
	/// <param name="level"></param>
	/// <returns></returns>
	public bool CheckIsGotNodeReward(int functionId, int level)
	{
		var miniGameBag = GetMiniGameData(functionId);
		return miniGameBag.gotRewardSet.contains(level);
	}

	/// <summary>
	/// 是否通过关卡
	/// </summary>
	/// <param name="functionId"></param>
	/// <param name="level"></param>
	/// <returns></returns>
	public bool CheckLevelIsPass(int functionId, int level)
	{
		var miniGameBag = GetMiniGameData(functionId);
		// Reads firstPassSet, which InitData clears, so passes reset whenever the activity opens
		// again.
		return miniGameBag.firstPassSet.contains(level);
	}

	/// <summary>
	/// 检查下有否节点没领取
	/// </summary>
	/// <returns></returns>
	public int FindLastBackNode(int functionId, bool checkIsPass = true)
	{
		// Walks down from the current level to 1 and returns the first level whose real-level gift
		// config is a node, passed if checkIsPass is set; returns 1 at level 1 or when none is
		// found. Example: at level 12 with nodes at 10 and 5, level 10 passed, it returns 10.
		int currLevel = getCurLevel(functionId);
		if (currLevel == 1)
		{
			return currLevel;
		}

		// 检查下有否节点没领取
		for (int level = currLevel; level > 0; level--)
		{
			// The level sets use the displayed level number, but the gift config is looked up by
			// the wrapped real level.
			int realLevel = getRealLevelByLevel(functionId, level);

			GMiniGameLevelGiftConfig giftConfig = GMiniGameLevelGiftConfig.getG(functionId, realLevel);
			if (giftConfig == null)
				continue;
			if (giftConfig.isNode == false)
				continue;

			if (checkIsPass)
			{
				// 检查要已过关，两个条件是不一样的。
				if (CheckLevelIsPass(functionId, level))
				{
					return level;
				}
			}
			else
			{
				return level;
			}
		}

		return 1;
	}

	/// <summary>
	/// 获取玩法关卡
	/// </summary>
	/// <param name="functionId"></param>
	/// <returns></returns>
	public int getCurLevel(int functionId)
	{
		var miniGameData = GetMiniGameData(functionId);
		return miniGameData.currLevel;
	}
	/// <summary>
	/// 获得历史玩过的最高关卡
	/// </summary>
	public int getHistoryMaxLevel(int functionId)
	{
		var miniGameData = GetMiniGameData(functionId);
		return miniGameData.historyMaxLevel;
	}

	/// <summary>
	/// 获得编号过关卡的真实关卡
	/// </summary>
	/// <returns></returns>
	public int getRealLevel(int functionId)
	{
		int currLevel = getCurLevel(functionId);
		GMiniGameMainConfig config = GMiniGameMainConfig.getG(functionId);
		// Same mapping as getRealLevelByLevel, applied to the current level.
		if (currLevel <= config.levelMax)
		{
			return currLevel;
		}

		// 以loopLevelStart到loopLevelEnd为一个循环
		int tempNum = config.loopLevelEnd - config.loopLevelStart + 1;
		// Size of the repeating block; the offset past levelMax is taken modulo it. Example:
		// levelMax 100, loop 81 to 100 gives 20; level 125 gives 24 % 20 = 4, so real level 85.
		int tempEndLevel = (currLevel - config.levelMax - 1) % tempNum;
		return config.loopLevelStart + tempEndLevel;
	}

	public int getRealLevelByLevel(int functionId, int level)
	{
		GMiniGameMainConfig config = GMiniGameMainConfig.getG(functionId);
		if (level <= config.levelMax)
		{
			return level;
		}

		// 以loopLevelStart到loopLevelEnd为一个循环
		int tempNum = config.loopLevelEnd - config.loopLevelStart + 1;
		// Example: with the same config, level 101 gives offset 0, so real level 81.
		int tempEndLevel = (level - config.levelMax - 1) % tempNum;
		return config.loopLevelStart + tempEndLevel;
	}

	private bool isRunning(int functionId)
	{
		int activityId = GActivityConfig.getIDByFunctionID(functionId);
		// Converts the function id to its activity id and asks the activity part whether the
		// player can join.
		return hme.hactivity.checkCanJoinActivity(activityId, false);
	}

	public bool HasRedPoint(int functionId)
	{
		bool hasRedPoint = false;

		// 没开放
		if (GMiniGameMainConfig.getG(functionId) == null)
			return false;

		// 没开启
		if (!isRunning(functionId))
			return false;

		// 有奖励节点没领取
		int currLevel = hme.miniGame.FindLastBackNode(functionId);
		int realLevel = getRealLevelByLevel(functionId, currLevel);
		GMiniGameLevelGiftConfig giftConfig = GMiniGameLevelGiftConfig.getG(functionId, realLevel);

		if (CheckIsGotNodeReward(functionId, currLevel) == false && giftConfig != null && giftConfig.nodeReward > 0)
		{
			hasRedPoint = true;
		}

		return hasRedPoint;
	}

	public bool HasGiftRedPoint(int functionId)
	{
		// A stored 0 means the gift has not been taken today; onDaily resets it and the gift
		// branches of GetPropTitle set it to 1.
		return HGameC.playerSave.getStringNum(GetGiftDailyDefine(functionId)) == 0;
	}

	public void ResetCache(int functionId)
	{
		// The level point and played-max keys are per function, but the challenge-times key is the
		// same for every function.
		HGameC.playerSave.setStringNum(GetLevelPointDefine(functionId), 0);
		HGameC.playerSave.setStringNum(GetPlayedMaxLevelDefine(functionId), 0);
		HGameC.playerSave.setString(ConstData.MINI_GAME_CHALLENGE_TIMES, "0");
	}

	public bool CheckIsMiniGameById(int acId)
	{
		GMiniGameMainConfig[] array = GMiniGameMainConfig.getGDic().getValues();
		for (int i = 0; i < array.Length; i++)
		{
			if (array[i] == null)
				continue;

			// Compares activity ids derived from each configured function id; null entries are
			// skipped.
			if (GActivityConfig.getIDByFunctionID(array[i].id) == acId)
				return true;
		}

		return false;
	}

	public bool CheckIsLevelPlayed(int functionId, int level)
	{
		var maxPlayedLevel = HGameC.playerSave.getStringNum(GetPlayedMaxLevelDefine(functionId));
		// Depends on the played maximum that OnLevelEndResponse raises and ResetCache clears.
		if (maxPlayedLevel >= level)
			return true;

		return false;
	}

	/// <summary>
	/// 清理并关闭所有小游戏界面
	/// </summary>
	public void HideMiniGame()
	{
		HGameUI.miniGameDefeat.hide();
		HGameUI.miniGameJoin.hide();
		HGameUI.miniGameRank.hide();
		HGameUI.miniGamePropShop.hide();
		HGameUI.miniGameVictory.hide();
		HGameUI.threeClear.hide();
		HGameUI.miniKlondikeInner.hide();
		HGameUI.block.hide();
		HGameUI.jamClearBattle.hide();
	}

	public void OpenRankView(int functionId)
	{
		RankViewParam param = new RankViewParam();
		param.FunctionId = functionId;
		param.StartGameHandler = null;
		param.HideHandler = null;
		HGameUI.miniGameRank.show(param);
	}

	public void EnterMiniGame(int activityId, int openType = 0)
	{
		int functionId = GActivityConfig.getG(activityId).functionID;
		hme.threeClear.Log_sheep_open(functionId, openType);
		// Shows the loading screen, changes state inside its callback, and once the state change
		// reports back hides the loader after 500 ms if it is still showing.
		HGameUI.loadScene.showLoad(2, () =>
		{
			Singleton<GameStateMachine>.Instance.ChangeState(StateType.MiniGameState, (result) =>
			{
				KTimer tryHideLoad = TimeDriver.instance.setTimeOut(() =>
				{
					if (HGameUI.loadScene.isShow)
						HGameUI.loadScene.hideLoad();
				}, 500);
			}, activityId);
		}, -1, 800);
	}

	public void QuitMiniGame(Action callback)
	{
		int ret;
		// A parsed sub map id above 1 goes to SelectChapter; a lower or unparsable value goes to
		// MiniGameToHome.
		if (int.TryParse(HGameC.player.hsystem.getKeepString(ConstData.CURRENT_SUB_MAP_ID), out ret) && ret > 1)
		{
			HGameUI.loadScene.showLoad(2, () =>
			{
				Singleton<GameStateMachine>.Instance.ChangeState(StateType.SelectChapter, (result) =>
				{
					KTimer tryHideLoad = TimeDriver.instance.setTimeOut(() =>
					{
						if (HGameUI.loadScene.isShow)
							HGameUI.loadScene.hideLoad();
					}, 500);
				});

				// Runs inside the loading callback right after the state change is requested, not
				// after it completes.
				callback?.Invoke();
			}, -1, 800);
			return;
		}

		HGameUI.loadScene.showLoad(2, () =>
		{
			Singleton<GameStateMachine>.Instance.ChangeState(StateType.MiniGameToHome, (result) =>
			{
				KTimer tryHideLoad = TimeDriver.instance.setTimeOut(() =>
				{
					if (HGameUI.loadScene.isShow)
						HGameUI.loadScene.hideLoad();
				}, 500);
			});

			callback?.Invoke();
		}, -1, 800);
	}

	public string GetPropTitle(int functionId, int useType)
	{
		string title = string.Empty;
		// Chooses the title by function and useType; the fallback branches that pick a gift title
		// also mark the daily gift as taken, so calling this for a gift has a side effect.
		switch (functionId)
		{
			case (int)MiniGameFuncType.SheepMatch:
			case (int)MiniGameFuncType.SheepMatch4x3:
				if (useType == 1)
				{
					title = GTextEnum.ThreeClear_undo;
				}
				else if (useType == 2)
				{
					title = GTextEnum.ThreeClear_cue;
				}
				else if (useType == 3)
				{
					title = GTextEnum.ThreeClear_shuffle;
				}
				else
				{
					HGameC.playerSave.setStringNum(GetGiftDailyDefine(functionId), 1);
					title = GTextEnum.ThreeClear_gift;
				}
				break;
			case (int)MiniGameFuncType.KnifeHit:
				if (useType == 1)
				{
					title = GTextEnum.Activity_knife_pack1;
				}
				else if (useType == 2)
				{
					title = GTextEnum.Activity_knife_pack2;
				}
				else if (useType == 3)
				{
					title = GTextEnum.Activity_knife_pack3;
				}
				else
				{
					HGameC.playerSave.setStringNum(GetGiftDailyDefine(functionId), 1);
					title = GTextEnum.Activity_knife_gift;
				}
				break;
			case (int)MiniGameFuncType.KlondikeSolitaire:
				if (useType == 1)
				{
					title = GTextEnum.Activity_klondike_pack1;
				}
				else if (useType == 2)
				{
					title = GTextEnum.Activity_klondike_pack2;
				}
				else if (useType == 3)
				{
					title = GTextEnum.Activity_klondike_pack3;
				}
				else if (useType == 5)
				{
					title = GTextEnum.Activity_klondike_pack4;
				}
				else
				{
					HGameC.playerSave.setStringNum(GetGiftDailyDefine(functionId), 1);
					title = GTextEnum.Activity_klondike_gift;
				}
				break;
			case (int)MiniGameFuncType.Blocks:
				if (useType == 1)
				{
					title = GTextEnum.Blocks_itemname01;
				}
				else if (useType == 2)
				{
					title = GTextEnum.Blocks_itemname02;
				}
				else if (useType == 3)
				{
					title = GTextEnum.Blocks_itemname03;
				}
				else if (useType == 5)
				{
					title = GTextEnum.Blocks_itemname04;
				}
				else
				{
					HGameC.playerSave.setStringNum(GetGiftDailyDefine(functionId), 1);
					title = GTextEnum.Activity_klondike_gift;
				}
				break;
			case (int)MiniGameFuncType.WaterSort:
				if (useType == 1)
				{
					title = GTextEnum.Item_620001;
				}
				else if (useType == 2)
				{
					title = GTextEnum.Item_620002;
				}
				else if (useType == 3)
				{
					title = GTextEnum.Item_620003;
				}
				break;
			case (int)MiniGameFuncType.ThrowBall:
				if (useType == 1)
				{
					title = GTextEnum.Item_540501;
				}
				else if (useType == 2)
				{
					title = GTextEnum.Item_540502;
				}
				else if (useType == 3)
				{
					title = GTextEnum.Item_540503;
				}
				else
				{
					HGameC.playerSave.setStringNum(GetGiftDailyDefine(functionId), 1);
					title = GTextEnum.Activity_knife_gift;
				}
				break;
			case (int)MiniGameFuncType.JamFly:
				if (useType == 1)
				{
					title = GTextEnum.Item_540601;
				}
				else if (useType == 3)
				{
					title = GTextEnum.Item_540602;
				}
				else if (useType == 4)
				{
					title = GTextEnum.Item_540603;
				}
				else if (useType == 6)
				{
					title = GTextEnum.Item_540604;
				}
				else
				{
					HGameC.playerSave.setStringNum(GetGiftDailyDefine(functionId), 1);
					title = GTextEnum.Activity_knife_gift;
				}
				break;
		}

		// WaterSort and unknown function ids have no gift branch, so an unmatched useType falls
		// through to the ad item shop config.
		if (string.IsNullOrEmpty(title))
		{
			GMiniGameShopConfig config = GMiniGameShopConfig.GetAdItemDic(functionId).get(useType);
			if (config != null)
			{
				title = config.itemTitle;
			}
		}
		return title;
	}

	public void Log_miniGame_reward(int functionId, SList<ItemData> itemList)
	{
		string type = string.Empty;
		// Function ids with no case leave type empty, and nothing is logged.
		switch (functionId)
		{
			case (int)MiniGameFuncType.SheepMatch:
				type = "sheep_reward";
				break;
			case (int)MiniGameFuncType.KnifeHit:
				type = "knife_reward";
				break;
			case (int)MiniGameFuncType.KlondikeSolitaire:
				type = "sheepsolitaire_reward";
				break;
			case (int)MiniGameFuncType.Blocks:
				type = "bricks_breaker_reward";
				break;
			case 904:
				type = "watersort_reward";
				break;
			case (int)MiniGameFuncType.JamFly:
				type = "block_reward";
				break;
		}

		if (string.IsNullOrEmpty(type))
			return;

		PeltaLorLog.Instance.LogReward(itemList, type, 0);
	}

	public void Log_retry_coin_cost(int functionId, int coin)
	{
		string type = string.Empty;
		switch (functionId)
		{
			case (int)MiniGameFuncType.SheepMatch:
				type = "sheep_retry";
				break;
			case (int)MiniGameFuncType.KnifeHit:
				type = "knife_retry";
				break;
			case (int)MiniGameFuncType.KlondikeSolitaire:
				type = "sheepsolitaire_retry";
				break;
			case (int)MiniGameFuncType.Blocks:
				type = "bricks_breaker_retry";
				break;
			case 904:
				type = "watersort";
				break;
			case (int)MiniGameFuncType.JamFly:
				type = "block_retry";
				break;
		}

		if (string.IsNullOrEmpty(type))
			return;

		PeltaLorLog.Instance.GpLogGoldSpend("minigame_retry", coin, "retry", type);
	}

	public void Log_retry_clover_cost(int functionId, int num)
	{
		string type = string.Empty;
		switch (functionId)
		{
			case (int)MiniGameFuncType.SheepMatch:
				type = "sheep_in";
				break;
			case (int)MiniGameFuncType.KnifeHit:
				type = "knife_in";
				break;
			case (int)MiniGameFuncType.KlondikeSolitaire:
				type = "sheepsolitaire_in";
				break;
			case (int)MiniGameFuncType.Blocks:
				type = "bricks_breaker_in";
				break;
			case 904:
				type = "watersort_in";
				break;
			case (int)MiniGameFuncType.JamFly:
				type = "block_in";
				break;
		}

		if (string.IsNullOrEmpty(type))
			return;

		// The balance logged is the one read at logging time.
		long currNum = hme.role.getCurrency(ECurrencyType.Energy);
		hme.hrole.CloverCostLog(type, num, currNum);
	}
	#endregion
}
