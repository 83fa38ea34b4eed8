/*
 * Manages the player's daily challenge run: a chain of levels in curLevelList that is played in
 * order, with winTimes as the index of the next level. startDailyChallenge checks and pays for the
 * start of a chain. onLevelFinish advances or resets winTimes, and getCurLevel reads the level at
 * that index. getCurWinRewardList builds the reward for one win step. The entry cost and the win
 * coin ratio are both chosen by the advertise part's layer type for the daily challenge ad, which
 * onZoneDaily refreshes together with the daily attempt reset.
 */
using GamePlus;
using GamePlus.utils;
using ShineEngine;
using System;
using UnityEngine;

/// 
/// 每日挑战
/// 
public class DailyChallengePart : PlayerBasePart
{
	public HPlayer hme;
	public override void setMe(Player player)
	{
		base.setMe(player);
		hme = (HPlayer)player;
	}

	private DailyChallengePartData _d;

	public override void setData(BaseData data)
	{
		base.setData(data);
		_d = (DailyChallengePartData)data;
	}

	public DailyChallengePartData getHPartData()
	{
		return _d;
	}

	protected override BaseData createPartData()
	{
		return new DailyChallengePartData();
	}

	public override void init() {}

	public void onZoneDaily()
	{
		_d.dailyChallengeDO.count = 0;
		// Snapshots the main level progress at the daily reset, alongside zeroing today's attempt
		// count.
		_d.dailyChallengeDO.mainLevelLevel = hme.hrole.getHPartData().levelLevel;

		DailyLevel = -1;
		// Refreshes the ad layer type that getLevelCost and getWinCompleteRadio read, so the new
		// day's cost and ratio follow it.
		hme.advertise.updateAdLayerType((int)AdTypeEnum.EveryDayChallenge);
	}

	public override void dispose() {}

	public override void afterReadData() {}

	public override void construct() {}

	protected override void beforeMakeData() {}

	public override void onFunctionOpen(int id)
	{
		GameC.redPoint.refreshOne(18);
	}

	public override void onFunctionClose(int id) {}

	public void onReplyBuyDailyChallengeShopItem(int id)
	{
		var config = GActivityDailyChallengeShopConfig.getG(id);
		var itemConfig = GItemConfig.getG(config.itemID);

		SList<ItemData> reward = new SList<ItemData>();
		reward.add(me.bag.createItem(config.itemID, 1));
		GamePlusLog.Instance.LogReward(reward, "BuyDailyChallengeShopItem", 0);

		// When the bought item's first use action starts with 121, the next two values of that
		// action are passed to awesomeSkin and the cached role skin list is cleared; any other
		// item opens the generic reward panel.
		if (itemConfig.useActions[0][0] == 121)
		{
			HGameUI.awesomeSkin.Open(false, new object[] { itemConfig.useActions[0][1], itemConfig.useActions[0][2] });
			HGameC.player.hrole.roleSkinList.clear();
		}
		else
		{
			HGameUI.awesomeItem.Open2(true, reward);
		}
	}

	public void onReplyDailyChallengeShop(IntIntMap intMap)
	{
		// Replaces the whole purchase map with the server's copy rather than merging into it.
		_d.dailyChallengeDO.hasBuyMap = intMap;

		me.dispatch(GameEvent.RefreshCoinOrStar);
	}

	/// 刷新每日挑战
	public void onRefreshDailyChallenge(DailyChallengeData data)
	{
		hme.dailyChallenge.getHPartData().dailyChallengeDO = data;

		me.dispatch(GameEvent.RefreshCoinOrStar);
	}
	

	/// 请求开始每日挑战
	public bool startDailyChallenge(int level)
	{
		// Only the first attempt of a chain (winTimes 0) is charged and counted; continuing after
		// a win is free. Past freeTimes the cost is coins when shopCurrencyType is 1, otherwise
		// one bought attempt is consumed. Example: freeTimes 3 and count 3 makes this start paid,
		// and with too few coins false is returned with nothing changed.
		if (!hme.hactivity.checkCanJoinActivity((int)ActivityType.DailyChallenge))
			return false;
		
		if (_d.dailyChallengeDO.winTimes == 0)
		{
			GActivityDailyChallengeConfig cfg = GActivityDailyChallengeConfig.getConfig();
			if (_d.dailyChallengeDO.count >= cfg.freeTimes)
			{
				if (cfg.shopCurrencyType == 1)
				{
					int cost = getLevelCost();
					if (!me.role.hasCurrency((int)CurrencyType.Coin, cost))
					{
						return false;
					}

					me.role.costCurrency((int)CurrencyType.Coin, cost, (int)CurrencyWayType.DailyChallenge);
				}
				else
				{
					if (_d.dailyChallengeDO.buyTimes == 0)
						return false;
					
					_d.dailyChallengeDO.buyTimes--;
				}
			}

			_d.dailyChallengeDO.count++;
		}

		// hasPassed is cleared on every accepted start, including chain continuations.
		_d.dailyChallengeDO.hasPassed = false;
		return true;
	}
	
	public int GetCost()
	{
		return -1;
	}
	
	/// 获取关卡花费
	public int getLevelCost()
	{
		// The first costCoin entry whose key equals the current ad layer type sets the cost; 3000
		// is used when none matches.
		GActivityDailyChallengeConfig config = GActivityDailyChallengeConfig.getConfig();
		int curLayerType = hme.advertise.getAdLayerType((int)AdTypeEnum.EveryDayChallenge);
		int costValue = 3000;
		for (int i = 0; i < config.costCoin.Length; i++)
		{
			if (config.costCoin[i].key == curLayerType) {
				costValue = config.costCoin[i].value;
				break;
			}
		}
		
		return costValue;
	}
	
	public GActivityDailyChallengeConfig GetDailyChallengeConfig()
	{
		return GActivityDailyChallengeConfig.getConfig();
	}
	
	/// 获取当前关卡
	public int getCurLevel()
	{
		// Once winTimes reaches the list length the chain is finished, so a reward claim request
		// is sent and -1 returned; the request is sent again on each call in that state. A null
		// list yields -1 with no request.
		IntList curLevelList = hme.dailyChallenge.getHPartData().dailyChallengeDO.curLevelList;
		int winTimes = hme.dailyChallenge.getHPartData().dailyChallengeDO.winTimes;
		
		if (curLevelList != null)
		{
			if (winTimes < curLevelList.Count)
			{
				return curLevelList[winTimes];
			}

			me.send(ReceiveDailyChallengeLevelRewardRequest.create());
		}
		
		return -1;
	}

	public int RestFreeTimes()
	{
		// Clamped at zero so paid attempts beyond freeTimes never show a negative count: freeTimes
		// 3 and count 5 give 0.
		return Mathf.Max(0, GetDailyChallengeConfig().freeTimes - hme.dailyChallenge.getHPartData().dailyChallengeDO.count);
	}

	
	/// 请求完成关卡
	public void onLevelFinish(int level, bool pass)
	{
		// The report is ignored unless the chain is unfinished, has levels, and level is the one
		// at index winTimes, so a stale or repeated finish changes nothing.
		GActivityDailyChallengeConfig cfg = GActivityDailyChallengeConfig.getConfig();
		// 次数大于挑战等级最大次数
		if (_d.dailyChallengeDO.winTimes >= cfg.winRewardID.Length)
			return;
		
		// 无关卡Tip
		if (_d.dailyChallengeDO.curLevelList.length() == 0)
			return;
		
		// 关卡不匹配
		if (_d.dailyChallengeDO.curLevelList.get(_d.dailyChallengeDO.winTimes) != level)
			return;
		
		if (pass)
		{
			if (_d.dailyChallengeDO.hasBeat.indexOf(level) == -1)
			{
				// 这里理论上不会发生，有安全措施，每日挑战有类似数据被重置的问题
				_d.dailyChallengeDO.hasBeat.add(level);
			}
			
			_d.dailyChallengeDO.winTimes++;
		}
		else
		{
			// A loss restarts the chain, so the next startDailyChallenge is charged again.
			_d.dailyChallengeDO.winTimes = 0;
		}
	}

	/// 初始化关卡数据
	public void initDailyChallengeLevelLevel(int winTimes, IntList curLevelList)
	{
		// Restores the chain at the given win count.
		_d.dailyChallengeDO.winTimes = winTimes;
		_d.dailyChallengeDO.curLevelList = curLevelList;
	}

	private int DailyLevel = -1;
	
	/// 获取挑战成功经验系数
	public float getWinCompleteRadio()
	{
		// costCompleteRadio is a flat list of pairs [layer, ratio, ...]: with [1, 2, 2, 3] and
		// layer 2, i 0 misses and i 2 returns 3. With no match it logs and falls back to the first
		// pair's ratio.
		int curLayer = hme.advertise.getAdLayerType((int)AdTypeEnum.EveryDayChallenge);
		GActivityDailyChallengeConfig cfg = GActivityDailyChallengeConfig.getConfig();
		int[] radios = cfg.costCompleteRadio;
		for (int i = 0; i < radios.Length; i += 2)
		{
			if (radios[i] == curLayer)
			{
				return radios[i + 1];
			}
		}
		me.errorLog("获取每日挑战胜利金币系数异常", curLayer);
		return radios[1];
	}

	/// 获取对应节点奖励
	public SList<ItemData> getCurWinRewardList(int index)
	{
		// 获取活动配置
		GActivityDailyChallengeConfig cfg = GActivityDailyChallengeConfig.getConfig();
		// 获取配置是数组
		int[] winList = cfg.winRewardID;
		// 如果是-1，取最后一个值
		if (index == -1)
		{
			// Index -1 selects the last reward step, the final win of the chain.
			index = winList.Length - 1;
		}
		// 获取对应奖励组ID
		int rewardId = winList[index];
		float radio = getWinCompleteRadio();

		DIntData[] rewards = RewardConfig.get(rewardId).items;
		SList<ItemData> list = new SList<ItemData>();

		for (int i = 0; i < rewards.Length; i++)
		{
			list.add(me.bag.createItem(rewards[i].key, rewards[i].value));
		}

		int realLevelLevel = hme.hrole.getNormalRealLevelLevel();
		// The coin bonus scales with the enter cost of the player's current main level:
		// enterCostCoin 500, ratio 2 and a rewardRadio entry of 1.5 give 1500 coins, truncated
		// toward zero by the int cast.
		var lcgCoin = GMapLevelConfig.getG(hme.hrole.getNewAbnTestType(), realLevelLevel).enterCostCoin;
		// 增加对应幂次的价值金币
		var value = lcgCoin * radio * cfg.rewardRadio[index];
		list.add(me.bag.createItem(CurrencyConfig.get((int)CurrencyType.Coin).bindItemID, (int)value));
		return list;
	}
}
