/*
 * Client-side state and request checks for a board-dice activity, keyed by function id. Opening an
 * activity creates or resets that function's record in the part data map. The throw and exchange
 * methods check the request against local config before sending it, and the matching result
 * callbacks write the server's answer back into the record and dispatch an event. The remaining
 * methods work out UI visibility and red-point flags for the fixed function id 1003, award points
 * when a game ends, and log dice-currency gains to analytics.
 */
using System;
using ShineEngine;

/// <summary>
/// 大富翁玩家功能部件
/// </summary>
public class MonopolyNewPart:PlayerBasePart
{
	/** 角色自己(只读) */
	public HPlayer hme;
	/// <summary>
	/// Part data set by setData; its funcMap holds one MonopolyNewData per function id, and every
	/// method here reads or writes those records.
	/// </summary>
	private MonopolyNewPartData _d;

	/** 中间步骤数据列表 */
	public SList<MonopolyNewStepsActionData> monopolySteps;

	public override void setMe(Player player)
	{
		base.setMe(player);
		hme=(HPlayer)player;
	}

	public override void setData(BaseData data)
	{
		base.setData(data);
		_d=(MonopolyNewPartData)data;
	}

	public MonopolyNewPartData getHPartData()
	{
		return _d;
	}

	protected override BaseData createPartData()
	{
		return new MonopolyNewPartData();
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

	public override void onFunctionOpen(int id)
	{
	}

	public override void onFunctionClose(int id)
	{
	}

	/// <summary>
	/// Maps the activity to its function id and ignores activities whose function id has no main
	/// config entry. Otherwise it resets that function's record and sets both saved gift flags back
	/// to false.
	/// </summary>
	public override void onActivityOpen(int id, bool atTime)
	{
		int createId = GActivityConfig.getG(id).functionID;
		if(!GMonopolyNewMainConfig.getGDic().contains(createId)){
			return;
		}

		OnOpenFunc(createId);

		HGameC.playerSave.setBool("MonopolyNoramlGift", false);
		HGameC.playerSave.setBool("MonopolyAddGift", false);
	}

	/// <summary>
	/// A missing record is created with defaults and stored. An existing one is re-defaulted and
	/// then has its conversion count, throw count and position set to zero, so reopening an
	/// activity starts from position 0.
	/// </summary>
	private void OnOpenFunc(int funcId)
	{
		MonopolyNewData data;
		if((data = _d.funcMap.get(funcId)) == null)
		{
			data = new MonopolyNewData();
			data.initDefault();
			_d.funcMap.put(funcId, data);
			return;
		}

		data.initDefault();
		data.convertNum = 0;
		data.numberOfThrows = 0;
		data.position = 0;
	}

	/// <summary>
	/// Returns false without sending when any check fails: no record, a bet of zero or less, a
	/// missing main or map config, or a negative cost from getThrowDiceCost. A true result only
	/// means the request was sent, not that the throw happened.
	/// </summary>
	public bool ThrowBetDice(int funcId, int bet)
	{
		MonopolyNewData data = _d.funcMap.get(funcId);
		if(data== null)
		{
			Ctrl.localLog("新大富翁2.0 投掷骰子，没有对应的活动数据 funcId", funcId);
			return false;
		}

		if(bet <= 0)
		{
			Ctrl.localLog("新大富翁2.0 投掷骰子，参数错误 bet", bet);
			return false;
		}

		GMonopolyNewMainConfig mainConfig = GMonopolyNewMainConfig.getG(funcId);
		if(mainConfig == null)
		{
			Ctrl.localLog("新大富翁2.0 投掷骰子，没有对应的活动配置 funcId", funcId);
			return false;
		}

		GMonopolyNewMapConfig mapConfig = GMonopolyNewMapConfig.getG(mainConfig.mapId);
		if(mapConfig == null)
		{
			Ctrl.localLog("新大富翁2.0 投掷骰子，没有对应的地图配置 funcId", funcId, "mapId", mainConfig.mapId);
			return false;
		}

		int cost = mainConfig.getThrowDiceCost(bet);
		if(cost < 0)
		{
			Ctrl.localLog("新大富翁2.0 投掷骰子，没有对应的投掷骰子花费 funcId", funcId, "bet", bet);
			return false;
		}

		ThrowBetDiceNewRequest.create(funcId, bet).send();
		return true;
	}

	/// <summary>
	/// Server reply to a throw. When steps are given, the position is taken from the last step;
	/// otherwise it advances by the dice points. For example, position 4 with an empty step list
	/// and dicePoints 3 becomes 7.
	/// </summary>
	public void ThrowBetDiceResult(int funcId, SList<MonopolyNewStepsActionData> steps, int dicePoints, int numberOfThrows)
	{
		MonopolyNewData data = _d.funcMap.get(funcId);

		monopolySteps = steps;
		if(steps.Count > 0)
		{
			data.position = steps.getLast().position;
		}

		else
		{
			data.position += dicePoints;
		}
		data.numberOfThrows = numberOfThrows;

		hme.dispatch(MonopolyNewEventType.ThrowDice, dicePoints);
	}

	/// <summary>
	/// Sends the request only when the previous stage is complete and this item's purchase count is
	/// below buyLimit. A stage-1 item checks stage 0, which always passes.
	/// </summary>
	public void ExchangeShop(int funcId, int exchangeId)
	{
		MonopolyNewData data = _d.funcMap.get(funcId);
		if(data == null)
		{
			Ctrl.localLog("新大富翁2.0 兑换商店，没有对应的活动数据 funcId", funcId);
			return;
		}

		GMonopolyNewExchangeShopConfig config = GMonopolyNewExchangeShopConfig.getG(funcId, exchangeId);
		if(config == null)
		{
			Ctrl.localLog("新大富翁2.0 兑换商店，没有对应的配置 funcId", funcId, "exchangeId", exchangeId);
			return;
		}

		if(!CheckStageComplete(funcId, config.stage - 1))
		{
			Ctrl.localLog("新大富翁2.0 兑换商店，前一阶段未完成 funcId", funcId, "exchangeId", exchangeId);
			return;
		}

		int buyNum = data.exchangeShopMap.getOrDefault(exchangeId, 0);
		if(buyNum >= config.buyLimit)
		{
			Ctrl.localLog("新大富翁2.0 兑换商店，兑换次数已达上限 funcId", funcId, "exchangeId", exchangeId, "buyNum", buyNum);
			return;
		}

		MonopolyNewExchangeRequest.create(funcId, exchangeId).send();
	}

	/// <summary>
	/// Stage 0 counts as complete. Otherwise the method scans every shop config with this function
	/// id and stage, and any item bought fewer times than its buyLimit makes the stage incomplete.
	/// A stage with no configs also counts as complete.
	/// </summary>
	public bool CheckStageComplete(int funcId, int stage)
	{
		if(stage == 0)
		{
			return true;
		}

		MonopolyNewData data = _d.funcMap.get(funcId);
		foreach(GMonopolyNewExchangeShopConfig config in GMonopolyNewExchangeShopConfig.getGDic())
		{
			if(config.funcId == funcId && config.stage == stage)
			{
				int buyNum = data.exchangeShopMap.getOrDefault(config.id, 0);
				if(buyNum < config.buyLimit)
				{
					return false;
				}
			}
		}
		return true;
	}

	/// <summary>
	/// Replaces the whole purchase-count map with the server's copy, which is the map
	/// CheckStageComplete and CanExchange then read.
	/// </summary>
	public void MonopolyNewExchangeResult(int funcId, int exchangeShopId, IntIntMap exchangeShopMap)
	{
		_d.funcMap.get(funcId).exchangeShopMap = exchangeShopMap;

		hme.dispatch(MonopolyNewEventType.ExchangeComplete, exchangeShopId);
	}

	public void OnExchangeBack(int funcId, int convertNum)
	{
		_d.funcMap.get(funcId).convertNum = convertNum;

		HGameUI.monopolyExchange.OnExchangeBack();
	}

	/// <summary>
	/// Shows when function 1003's throw count has reached giftUnLock and operations activity 1004
	/// still has purchases left (limitTimes minus buyTimes above zero). If that activity's tool is
	/// null, remaining stays false and the reward is hidden.
	/// </summary>
	public bool IsRewardShow()
	{
		GMonopolyNewMainConfig config = GMonopolyNewMainConfig.getG(1003);
		MonopolyNewData data = getHPartData().funcMap[1003];
		int nowTime = data.numberOfThrows;
		bool remaining = false;
		OperationsActivity1Tool tool = hme.hfunc.getOperationsActivity1Tool(1004);
		if(tool != null)
		{
			GOperationsActivity1Config configs = hme.operationsActivity1.GetSingleConfig(1004);
			int buyTimes = tool.GetActivityInfoById(configs.id).buyTimes;
			remaining = configs.limitTimes - buyTimes > 0;
		}
		return nowTime >= config.giftUnLock && remaining;
	}

	public bool IsRewardAddShow()
	{
		long startTime = ((ActivityConfig)GActivityConfig.getG(562)).startTimeT.getPrevTime();
		// Three days in milliseconds: 3*24*3600*1000 = 259,200,000. The added gift shows only
		// after activity 562's previous start time plus this delay, and only while activity 1005
		// has purchases left.
		long showDelay = 3 * 24 * 3600 * 1000L;
		bool timeReached = DateControl.getTimeMillis() > startTime + showDelay;
		bool remaining = false;
		OperationsActivity1Tool tool = hme.hfunc.getOperationsActivity1Tool(1005);
		if(tool != null)
		{
			GOperationsActivity1Config configs = hme.operationsActivity1.GetSingleConfig(1005);
			int buyTimes = tool.GetActivityInfoById(configs.id).buyTimes;
			remaining = configs.limitTimes - buyTimes > 0;
		}
		return timeReached && remaining;
	}

	/// <summary>
	/// With positive points, an offline player only gets the GameOver event. Otherwise the point
	/// currency's bound item is added to the bag locally and the end panel is shown, with GameOver
	/// dispatched only when the panel hides. The server is then told through a request for function
	/// 1003, and the gain is logged. Zero or negative points dispatch GameOver at once.
	/// </summary>
	public void GameOver(int num, int gameId)
	{
		if(num > 0)
		{
			if(!hme.hsystem.checkOnline(true))
			{
				hme.dispatch(MonopolyNewEventType.GameOver, null);
				return;
			}

			int itemId = ((CurrencyConfig)GCurrencyConfig.getG(CurrencyType.MonopolyIntegral)).bindItemID;
			ItemData iData = HGameC.player.bag.createItem(itemId, num);

			SList<ItemData> list=new SList<ItemData>(1);
			list.add(iData);

			HGameUI.monopolyNewGameEnd.addHideOverCall(()=>
				{
					hme.dispatch(MonopolyNewEventType.GameOver, null);
				});

			HGameUI.monopolyNewGameEnd.show(num);

			HGameC.player.bag.addItems(list,BagSplitReasonType.MonopolyNewGameOver);     //添加到背包

			MonopolyNewGameOverRequest.create(1003, itemId, num, gameId).send();

			// A gameId of 1 is logged as game1; any other id is logged as game2.
			GamePlus.Analysis.EventTracker.Instance()
				.Add("monopolyPoint_location", gameId == 1 ? "game1" : "game2")
				.Add("monopolyPoint_num", hme.hrole.getCurrency(CurrencyType.MonopolyIntegral))
				.Add("get_point_num", num)
				.LogEventThinkData("monopolyNew_getpoint");
		}
		else
		{
			hme.dispatch(MonopolyNewEventType.GameOver, null);
		}
	}

	/// <summary>
	/// A red point requires activity 562 to be joinable. It then shows if an exchange is possible,
	/// or if the player holds the dice currency amount given by the key of the first throwDiceCost
	/// entry.
	/// </summary>
	public bool HasRedPoint()
	{
		if(!hme.hactivity.checkCanJoinActivityForG(562))
		{
			return false;
		}

		if(CanExchange())
		{
			return true;
		}

		GMonopolyNewMainConfig config = GMonopolyNewMainConfig.getG(1003);
		if(config != null && config.throwDiceCost.Length != 0)
		{
			int costNum = config.throwDiceCost[0].key;
			if(HGameC.player.hrole.hasCurrency(CurrencyType.MonopolyMoney, costNum))
			{
				return true;
			}
		}
		return false;
	}

	public bool CanExchange()
	{
		MonopolyNewData data = _d.funcMap.get(1003);
		if(data==null)
		{
			return false;
		}
		// Walks exchange ids 1, 2, 3 and so on, stopping at the first id with no config or with an
		// incomplete previous stage, so only ids contiguous from 1 are checked. It returns true at
		// the first item under its limit whose coin-shop cost can be paid, where index 0 is the
		// currency type and index 1 is the amount.
		for(int i = 1; i<Int32.MaxValue; i++)
		{
			GMonopolyNewExchangeShopConfig config = GMonopolyNewExchangeShopConfig.getG(1003, i);
			if(config == null || !hme.monopolyNew.CheckStageComplete(1003, config.stage - 1))
			{
				break;
			}
			int buyNum = data.exchangeShopMap.getOrDefault(config.id, 0);
			if(buyNum < config.buyLimit)
			{
				GCoinShopConfig coinShopConfig = GCoinShopConfig.getG(config.coinShopId);
				if(hme.hrole.hasCurrency(coinShopConfig.costCurrency[0], coinShopConfig.costCurrency[1]))
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Only positive gains of the dice currency are logged. The way code picks the location label,
	/// and any way not listed falls back to level.
	/// </summary>
	public void onAddCurrency(int currencyType, long value, int way)
	{
		if(currencyType == CurrencyType.MonopolyMoney)
		{
			if(value > 0)
			{
				string _location;
				switch(way)
				{
					case CurrencyWayType.CoinShop:
					{
						_location = "purchase";
						break;
					}
					case BagSplitReasonType.MonopolyExchange:
					{
						_location = "exchange";
						break;
					}
					default:
					{
						_location = "level";
						break;
					}
				}

				GamePlus.Analysis.EventTracker.Instance()
					.Add("location", _location)
					.Add("get_dice_num", value)
					.LogEventThinkData("get_dice");
			}
		}
	}
}
