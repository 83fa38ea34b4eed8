/*
 * Client side of a poker challenge game. Each player action sends a request tagged with the game's
 * function ID, and the matching response method filters on that same ID before acting. Two fields
 * hold state between calls: startGameFunOneData keeps the latest start-game payload for
 * GetStartGameFunData, and _isDouble remembers whether the last follow request was a raise. Follow
 * and compare responses log gold spending only when the acting seat belongs to the local player.
 * Passing a level while the activity is joinable also grants poker currency.
 */
using GamePlus.utils;
using ShineEngine;
using TriPeaks.Global;

/// <summary>
/// 扑克挑战器
/// 规则如下：
/// 左边是玩家
/// 右边是对手
/// 操作如下：
/// 玩家先选择临牌或者是开牌，开牌则只能你我对比
/// 临牌后继续操作，1、追注,2,比牌,3、看牌
/// </summary>
public class GoldenFlowerPart:PlayerBasePart
{
	public HPlayer hme;

	private GoldenFlowerPartData _d;

	/// <summary>
	/// Stays null until the first StartGameResponse arrives.
	/// </summary>
	private GoldenFlowerFunOneData startGameFunOneData;

	/// <summary>
	/// Set by FollowRequest and read by FollowResponse, so it assumes each response comes back
	/// after its own request.
	/// </summary>
	private bool _isDouble;

	//override

	public override void setMe(Player player)
	{
		base.setMe(player);

		hme=(HPlayer)player;
	}

	public override void setData(BaseData data)
	{
		base.setData(data);

		_d=(GoldenFlowerPartData)data;
	}

	public GoldenFlowerPartData getHPartData()
	{
		return _d;
	}

	protected override BaseData createPartData()
	{
		return new GoldenFlowerPartData();
	}

	/** 构造(创建用) */
	public override void init()
	{
		
	}
	/** 析构 */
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
		// Opening or closing the function resets the same kept string to "0".
		HGameC.player.system.saveKeepString(ConstData.GOLDENFLOWER_GAMENUM_PERIOD, "0");
	}

	public override void onFunctionClose(int id)
	{
		HGameC.player.system.saveKeepString(ConstData.GOLDENFLOWER_GAMENUM_PERIOD, "0");
	}

	public void levelResult(int num, bool pass)
	{
		// The activity check comes before the pass check, and either one can end the method with
		// no reward.
		if (!hme.hactivity.checkCanJoinActivityForG(GActivityType.GoldenFlower, false))
		{
			return;
		}
		
		if (!pass)
		{
			return;
		}
		//活动部分，根据赢的关数增加扑克挑战器道具
		hme.hrole.addCurrency(CurrencyType.poker,
			HGameC.card.spareNum * num, LogType.GoldenFlower_WinNumGetItem);
	}
	
	/// <summary>
	/// 请求开始游戏
	/// bIsChangeDesk-是否跳过玩家选厅环节--true时跳过
	/// </summary>
	public void StartGame(bool bIsChangeDesk)
	{
		StartPlayGolderFlowRequest
			.create(GGlobal.FunctionID_GoldenFlower,bIsChangeDesk)
			.send();
	}

	/// <summary>
	/// 请求开始游戏回调
	/// </summary>
	public void StartGameResponse(int functionId, GoldenFlowerFunOneData data)
	{
		if (functionId != GGlobal.FunctionID_GoldenFlower)
		{
			return;
		}

		startGameFunOneData = data;
		
		hme.dispatch(GamePlayEventType.GoldenFlower_StartGame_ClientBack, null);
	}

	/** 发送跟注请求 */
	public void FollowRequest(int index, bool isDouble)
	{
		_isDouble = isDouble;
		GolderFlowFollowRequest
			.create(GGlobal.FunctionID_GoldenFlower,index, isDouble)
			.send();
	}

	/** 跟注或者是加注成功回调 */
	public void FollowResponse(int functionId, int playerIndex, int baseCoin, int totalCoin, int turnTimes)
	{
		if (functionId != GGlobal.FunctionID_GoldenFlower)
		{
			return;
		}

		if (!_d.funcDataMap.contains(functionId))
		{
			return;
		}

		// The playerIndex must be a valid position in the stored player list.
		if (_d.funcDataMap.get(functionId).playerList.get(playerIndex).isPlayer)
		{
			// The log label comes from the last request's flag, not from the response: raise when
			// doubled, call otherwise.
			if (_isDouble)
			{
				GamePlusLog.Instance.GpLogGoldSpend("gold_buy_prop", baseCoin,
					"goldenFlower_raise", "goldenFlower_raise");
			}
			else
			{
				GamePlusLog.Instance.GpLogGoldSpend("gold_buy_prop", baseCoin,
					"goldenFlower_call", "goldenFlower_call");
			}
		}
	}

	/// <summary>
	/// 请求弃牌
	/// </summary>
	public void PackRequest(int index)
	{
		GolderFlowDropRequest
			.create(GGlobal.FunctionID_GoldenFlower,index)
			.send();
	}
	
	/// <summary>
	/// 发送弃牌回调
	/// </summary>
	public void PackResponse(int functionId, int playerIndex)
	{
	}
	
	/// <summary>
	/// 请求比牌
	/// </summary>
	public void CompareRequest(int playerIndex,int beComparedIndex)
	{
		GolderFlowCompareRequest
			.create(GGlobal.FunctionID_GoldenFlower, playerIndex, beComparedIndex)
			.send();
	} 
	
	/// <summary>
	/// 比牌之后回调
	/// </summary>
	public void CompareResponse(int functionId, int playerIndex, int compredIndex, bool isWin, int totalCoin)
	{
		if (functionId != GGlobal.FunctionID_GoldenFlower)
		{
			return;
		}

		// A comparison logs the stored base coin only when the local player started it. Expects an
		// entry for the function to exist.
		var data = _d.funcDataMap.get(functionId);

		if (!data.playerList.get(playerIndex).isPlayer)
		{
			return;
		}

		GamePlusLog.Instance.GpLogGoldSpend("gold_buy_prop", data.baseCoin,
			"goldenFlower_show", "goldenFlower_show");
	}

	/// <summary>
	/// 公布胜利者
	/// </summary>
	public void GameEnd(bool isWin)
	{
	}

	public GoldenFlowerFunOneData GetStartGameFunData()
	{
		return startGameFunOneData;
	}

	public PlayerSubsectionRankTool GetCurRankTool()
	{
		// Returns the rank tool registered for this game's function ID.
		return me.func.getSubsectionRankTool(GGlobal.FunctionID_GoldenFlower);
	}

	public void RewardCroupier()
	{
		GolderFlowRewardCroupierRequest.create(GGlobal.FunctionID_GoldenFlower).send();
	}

	public void RewardCroupierResponse()
	{
		hme.dispatch(GamePlayEventType.GoldenFlower_Reward_Success, null);
	}

	public void OnZoneDaily()
	{
	}
}
