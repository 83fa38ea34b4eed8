/*
 * Client side of a card-flipping activity, with per-function `FlopCardsData` in `_d.funcDataMap`
 * that is zeroed whenever the activity opens. `startGame` and `commitScore` validate and change
 * local state, then queue offline work through `GameC.offline`. `gainReward` validates and sends a
 * request, and `OnReceiveGift` applies the reply and shows the items. `RewardToShow` and
 * `ScoreToShow` carry values for the result UI. `isRunning` maps only function 539 to activity
 * 443.
 */
using ShineEngine;
using PeltaLor.Analysis;
using PeltaLor.utils;

public class FlopCardsPart : PlayerBasePart
{
	public HPlayer hme;
	private FlopCardsPartData _d;
	/// <summary>
	/// Set only when a commit reaches `rewardNeedScore`; otherwise it keeps its previous value.
	/// </summary>
	public int RewardToShow;
	public int ScoreToShow;

	private bool enterGameState; //是否进入了游戏状态

	public override void setMe(Player player)
	{
		base.setMe(player);
		hme = (HPlayer) player;
	}

	public override void setData(BaseData data)
	{
		base.setData(data);
		_d = (FlopCardsPartData) data;
	}

	public FlopCardsPartData getHPartData()
	{
		return _d;
	}

	protected override BaseData createPartData()
	{
		return new FlopCardsPartData();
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

	/// <summary>
	/// Only activities whose function has a main config are handled. Whether the entry is new or
	/// existing, the scores, indexes and claimed set are zeroed.
	/// </summary>
	public override void onActivityOpen(int id, bool atTime)
	{
		base.onActivityOpen(id, atTime);
		var activityConfig=GActivityConfig.getG(id);
		var functionId=activityConfig.functionID;
		if(GFlopCardsMainConfig.getG(functionId)==null)
		{
			return;
		}
		//该功能不存在则不初始化
		var data = _d.funcDataMap.get(functionId);
		//初始化奖励进度
		if(data == null)
		{
			data = new FlopCardsData();
			data.initDefault();
			//加入map
			_d.funcDataMap.put(functionId, data);
		}
		//开启活动时,对数据做清空
		data.curScore = 0;
		data.rewardIndex = 0;
		data.curHardIndex = 0;
		data.totalScore = 0;
		data.gainRewardIndexSet.clear();
	}

	public override void onFunctionOpen(int id)
	{

	}

	public override void onFunctionClose(int id)
	{

	}

	//---------------逻辑------------------

	/**开始游戏 --在主进程*/
	public void startGame(int functionId)
	{
		if(checkStartGame(functionId))
		{
			var offline = new FlopCardsStartGameCWData();
			offline.functionId = functionId;
			GameC.offline.addOfflineWork(offline);
			//推送
			hme.dispatch(FlopCardsEvent.StartGame, null);
		}
	}

	/// <summary>
	/// Removes the tickets as part of the check, so a true result means they are already spent
	/// before the offline work is queued.
	/// </summary>
	private bool checkStartGame(int functionId)
	{
		if(!isRunning(functionId))
		{
			me.warnLog("翻牌对对消,开始游戏时,活动已关闭或者不满足参与条件,functionId", functionId);
			return false;
		}
		var config = GFlopCardsMainConfig.getG(functionId);
		var ticketsId = config.ticketsId;
		var ticketsNum = config.ticketsNum;
		if(!me.bag.containsItem(ticketsId, ticketsNum))
		{
			me.warnLog("翻牌对对消,开始游戏,入场券不足,functionId,ticektsId,ticketsNum,hasTicketsNum", functionId, ticketsId, ticketsNum,
				me.bag.getItemNum(ticketsId));
			return false;
		}
		me.bag.removeItem(ticketsId, ticketsNum, MoneyLogType.FlopCards);
		Ctrl.log("翻牌对对消,开始游戏时完成,functionId,consumeItemId,consumeItemNum", functionId, ticketsId, ticketsNum);
		return true;
	}

	/**购买门票/商品*/
	public void buySomething(int functionId, int type, int shopId)
	{
		if(hme.store.buyShopItemOffLine(ShopType.FlopCard, shopId, functionId, type))
		{
			hme.dispatch(FlopCardsEvent.Shop, type);
		}
	}

	/**提交积分*/
	public void commitScore(int functionId, int score, int levelId)
	{
		FlopCardsData functionData = _d.funcDataMap.get(functionId);
		GFlopCardsMainConfig config = GFlopCardsMainConfig.getG(functionId);
		// `curScore` and the reward id are read before `checkCommitScore`, which adds to
		// `curScore`. Example: `curScore` 80, score 30 and `rewardNeedScore` 100 give 110, so
		// `RewardToShow` becomes `rewardIds[rewardIndex]`.
		int lastCurScore = functionData.curScore;
		int rewardId = config.rewardIds[functionData.rewardIndex];
		if(checkCommitScore(functionId, score, levelId))
		{
			var offline = new FlopCardsCommitScoreCWData();
			offline.functionId = functionId;
			offline.score = score;
			offline.levelId = levelId;
			GameC.offline.addOfflineWork(offline);
			//界面显示数据设置
			ScoreToShow = score;
			if(lastCurScore + score >= config.rewardNeedScore)
			{
				RewardToShow = rewardId;
			}
			hme.dispatch(FlopCardsEvent.CommitGameResult, null);
		}
	}

	private bool checkCommitScore(int functionId, int score, int levelId)
	{
		// A score of zero or less returns true without touching data, so `commitScore` still
		// queues the work and dispatches the result.
		if(score <= 0)
		{
			me.warnLog("翻牌对对消,提交积分时,积分小于1,不再进行其他操作,functionId,score", functionId, score);
			return true;
		}
		GFlopCardsLevelConfig levelConfig = GFlopCardsLevelConfig.getG(levelId);
		if(levelConfig == null)
		{
			me.warnLog("翻牌对对消,提交积分时,关卡配置不存在,functionId,score,levelId", functionId, score, levelId);
			return false;
		}
		// The allowed maximum is the level's base score plus its animal score.
		int maxScore = levelConfig.baseScore + levelConfig.animalScore;
		if(maxScore < score)
		{
			me.warnLog("翻牌对对消,提交积分时,分数超上限,functionId,score,levelId,maxScore", functionId, score, levelId, maxScore);
			return false;
		}

		GFlopCardsMainConfig config = GFlopCardsMainConfig.getG(functionId);
		FlopCardsData functionData = _d.funcDataMap.get(functionId);
		functionData.curScore += score;
		long lastScore = functionData.totalScore;
		functionData.totalScore += score;
		// Passes the total before and after this commit, so only thresholds crossed now are
		// logged.
		LogScorePhaseFinish(functionId,lastScore,functionData.totalScore);
		// The difficulty index wraps around `difficultyLoop`. Example: with length 3, index 2
		// becomes 0.
		functionData.curHardIndex += 1;
		if(functionData.curHardIndex >= config.difficultyLoop.Length)
		{
			functionData.curHardIndex = 0;
		}
		Ctrl.log("翻牌对对消,提交积分完成,functionId,score,curScore,totalScore,rewardIndex,curHardIndex", functionId, score, functionData.curScore,
			functionData.totalScore, functionData.rewardIndex, functionData.curHardIndex);
		return true;
	}

	/**领取积分奖励 --主进程交互*/
	//INFO 该方法只能被单次调用,因为完成后,显示界面需要进行回调
	public void gainReward(int functionId, int rewardIndex)
	{
		// Checks run in order: activity joinable, config, index range, not already claimed, and
		// total score reaching the threshold. The claim is recorded only later, in
		// `OnReceiveGift`.
		if(!isRunning(functionId))
		{
			me.warnLog("翻牌对对消,领取积分奖励,活动已关闭或者不满足参与条件,functionId", functionId);
			return;
		}
		var config = GFlopCardsMainConfig.getG(functionId);
		if(config == null)
		{
			me.warnLog("翻牌对对消,领取积分奖励,functionId错误,functionId", functionId);
			return;
		}
		if(rewardIndex < 0 || config.scoreRewards.Length <= rewardIndex)
		{
			me.warnLog("翻牌对对消,领取积分奖励,奖励index不合法,functionId,rewardIndex", functionId, rewardIndex);
			return;
		}
		FlopCardsData functionData = _d.funcDataMap.get(functionId);
		if(functionData.gainRewardIndexSet.contains(rewardIndex))
		{
			me.warnLog("翻牌对对消,领取积分奖励,奖励已领取无需重复领取,functionId,rewardIndex", functionId, rewardIndex);
			return;
		}
		int needScore = GFlopCardsMainConfig.scoreSectionTool.needScoreDic.get(functionId)[rewardIndex];
		if(functionData.totalScore < needScore)
		{
			me.warnLog("翻牌对对消,领取积分奖励,积分要求不满足,functionId,rewardIndex,totalScore,needScore", functionId, rewardIndex,
				functionData.totalScore, needScore);
			return;
		}
		me.send(ReceiveFlopCardGainRewardRequest.create(functionId, rewardIndex));
		//显示数据设置
		int level = hme.hrole.getHPartData().levelLevel;
		int rewardId = GFlopCardsMainConfig.scoreSectionTool.GetRewardIDByIndex(functionId, rewardIndex, level);
		Ctrl.log("翻牌对对消,领取积分奖励完成,functionId,rewardIndex,totalScore,needScore,rewardId", functionId, rewardIndex, functionData.totalScore,
			needScore, rewardId);
	}

	private bool isRunning(int functionId)
	{
		// Every function other than 539 checks activity id 0.
		int activityId = 0;
		if(functionId == 539)
		{
			activityId = 443;
		}
		return hme.hactivity.checkCanJoinActivity(activityId,false);
	}
	
	/// <summary>
	/// Marks the index claimed, dispatches it, resolves the reward id for the player's level, logs
	/// it and shows its items.
	/// </summary>
	public void OnReceiveGift(int functionId,int rewardIndex)
	{
		_d.funcDataMap.get(functionId).gainRewardIndexSet.add(rewardIndex);
		//使用滚轴推送
		hme.dispatch(FlopCardsEvent.ReceiveGift,rewardIndex);
		int level = hme.hrole.getHPartData().levelLevel;
		int rewardId = GFlopCardsMainConfig.scoreSectionTool.GetRewardIDByIndex(functionId, rewardIndex, level);
		RewardConfig rewardConfig = RewardConfig.get(rewardId);
		PeltaLorLog.Instance.GpLogActivityReward(functionId, rewardId);
		HGameUI.awesomeItem.show(rewardConfig.getShowItems());
	}

	//======== UI兼容 =======
	public bool HasRedPoint()
	{
		return hme.hactivity.checkCanJoinActivityForNeedJoin(443);
	}

	/// <summary>
	/// Logs each threshold in the half-open range (lastScore, score]. Example: thresholds 100, 200
	/// and 300 with a move from 150 to 320 log 200 and 300.
	/// </summary>
	private void LogScorePhaseFinish(int functionId, long lastScore, int score)
	{
		GFlopCardsMainConfig.scoreSectionTool.needScoreDic.get(functionId).forEach(stateScore =>
		{
			if(stateScore > lastScore && stateScore <= score)
			{
				PeltaLorLog.Instance.GpLogActivityScorePhaseFinish(functionId, stateScore);
			}
		});
	}
}
