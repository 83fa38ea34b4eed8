/*
 * Keeps per-function dig state in `_d.funcMap` and updates it as the activity opens and server
 * replies arrive. `onActivityOpen` creates or zeroes a function's entry. `SendExcavateReward` and
 * `SendExcavateRewardGotReward` send requests, and `OnExcavateRewardResult` and
 * `OnExcavateRewardGotReward` apply the replies, refresh the red point and dispatch
 * `ExcavateRewardEvent`s for the UI. The dig cost comes from the config `energyCost` array,
 * indexed by the current round. `usd` is mirrored into a kept offline value keyed
 * "excavateDollar_{funcId}". The remaining methods build `EventTracker` analytics events from the
 * same data.
 */
using PeltaLor.Analysis;
using PeltaLor.utils;
using ShineEngine;
using UnityEngine;

/// <summary>
/// 挖宝主部件
/// </summary>
public class ExcavateRewardPart:PlayerBasePart
{
	/// <summary>
	/// Holds `digConsume` as it was just before the latest dig result was applied. It stays -1
	/// until a result arrives.
	/// </summary>
	public int beforeDigConsume = -1;
	public HPlayer hme;
	private ExcavateRewardPartData _d;

	public override void setMe(Player player)
	{
		base.setMe(player);
		hme=(HPlayer)player;
	}

	public override void setData(BaseData data)
	{
		base.setData(data);
		_d=(ExcavateRewardPartData)data;
	}

	public ExcavateRewardPartData getHPartData()
	{
		return _d;
	}

	protected override BaseData createPartData()
	{
		return new ExcavateRewardPartData();
	}

	public override void init()
	{

	}

	public override void dispose()
	{

	}

	/// <summary>
	/// After stored data is read, raises each function's kept "excavateDollar_{funcId}" value to
	/// its `usd` when `usd` is larger, and never lowers it. Example: cached 30 and `usd` 50 saves
	/// 50, while cached 80 and `usd` 50 leaves 80.
	/// </summary>
	public override void afterReadData()
	{
		if(_d.funcMap!=null)
		{
			_d.funcMap.forEach((funcId,  data)=>
			{
				// The kept value is read as a long and narrowed to int before the comparison.
				int cacheValue=(int)hme.hsystem.getKeepLong(string.Format("excavateDollar_{0}",funcId));
				if(data.usd>cacheValue)
				{
					hme.hsystem.saveKeepStringOffLine(string.Format("excavateDollar_{0}",funcId),data.usd);
				}
			});
		}
	}

	public override void construct()
	{


	}

	protected override void beforeMakeData()
	{

	}

	/// <summary>
	/// Only activities whose function has an excavate main config are handled. The new-entry and
	/// existing-entry branches zero the same fields, so a reopened function starts exactly like a
	/// fresh one: round 0, no consumption, no claimed stages and an empty pool.
	/// </summary>
	public override void onActivityOpen(int id,bool atTime)
	{
		base.onActivityOpen(id,atTime);
		var activityConfig=GActivityConfig.getG(id);
		var functionId=activityConfig.functionID;
		if(GExcavateRewardMainConfig.getG(functionId)==null)
		{
			return;
		}
		//每次开启都要清理，不管是否正常开启（后台结束，最基本的activeId保证不变）
		HGameC.player.hsystem.saveKeepStringOffLine(string.Format("excavateDollarWinPop_{0}",functionId),0);
		ExcavateRewardData data=_d.funcMap.get(functionId);
		if(data==null)
		{
			data=new ExcavateRewardData();
			data.initDefault();
			_d.funcMap.put(functionId,data);
			//功能数据
			data.rounds=0;
			data.digConsume=0;
			data.allExcavateNum=0;
			data.usd=0;
			data.digRewardList.clear();
			data.rewardPoolList.clear();
		}
		else
		{
			data.rounds=0;
			data.digConsume=0;
			data.allExcavateNum=0;
			data.usd=0;
			data.digRewardList.clear();
			data.rewardPoolList.clear();
		}

	}

	public override void onFunctionOpen(int id)
	{

	}

	public override void onFunctionClose(int id)
	{

	}
	

	//===========ui 部分==============

	/// <summary>
	/// 获取奖池列表
	/// </summary>
	/// <returns></returns>
	public SList<ExcavateRewardRewardData> GetRewardListData(int funcId)
	{
		// Returns the list held in the function's data itself, so changes to it affect the part's
		// state. Returns null when the function has no entry.
		ExcavateRewardData data=_d.funcMap.get(funcId);
		if(data==null)
		{
			return null;
		}

		return data.rewardPoolList;
	}

	/// <summary>
	/// 获取轮次
	/// </summary>
	/// <returns></returns>
	public int GetRound(int funcId)
	{
		// Returns -1 for an unknown function, so callers can tell it apart from round 0.
		ExcavateRewardData data=_d.funcMap.get(funcId);
		if(data==null)
		{
			return -1;
		}

		return data.rounds;
	}

	/// <summary>
	/// 获取当前挖宝的能量消耗
	/// </summary>
	/// <returns></returns>
	public int GetCurrCost(int funcId)
	{
		// Clamps the round to the last `energyCost` index, so rounds past the array keep paying
		// the final cost. Example: `energyCost` {10,20,40} at round 5 gives index 2 and cost 40.
		// Both the function data and the config are dereferenced without null checks.
		var data=_d.funcMap.get(funcId);
		int[] cost=GExcavateRewardMainConfig.getG(funcId).energyCost;
		int i=Mathf.Min(data.rounds, cost.Length-1);
		return cost[i];
	}

	/// <summary>
	/// 本地检测点位是否可以挖
	/// </summary>
	/// <param name="position"></param>
	/// <returns></returns>
	public bool CanExcavate(int funcId, int postion)
	{
		// A position is diggable only when it is below the pool size and no pool entry already
		// carries it. Example: a 9-entry pool where one entry has position 3 gives false for 3,
		// true for 4 and false for 9.
		ExcavateRewardData data=_d.funcMap.get(funcId);
		if(data==null)
		{
			return false;
		}

		if(postion>=data.rewardPoolList.Count)
		{
			return false;
		}

		for(int i=0;i<data.rewardPoolList.Count;i++)
		{
			if(data.rewardPoolList[i].position==postion)//数据为-1表示没有被挖出
			{
				return false;
			}
		}

		return true;
	}

	/// <summary>
	/// 轮次结算后一起重置奖池
	/// </summary>
	/// <param name="rounds"></param>
	/// <param name="rewardPoolList"></param>
	public void ResetRewardPool(int funcId, int rounds, SList<ExcavateRewardRewardData> rewardPoolList)
	{

		// Logs the finished round through `ExcavateRoundPoint` before `rounds` and the pool are
		// replaced, so the log reflects the old round's cost and dig count. The incoming list is
		// stored as given.
		ExcavateRewardData data=_d.funcMap.get(funcId);
		if(data==null)
		{
			return;
		}

		//发送结算推送
		ExcavateRoundPoint(funcId);

		data.rounds=rounds;
		data.rewardPoolList=rewardPoolList;
		//通知界面重置奖项
		me.dispatch(ExcavateRewardEvent.ResetRewardPool,null);

	}

	/// <summary>
	/// 检查能量是否够
	/// </summary>
	/// <returns></returns>
	public bool CheckExcavatePhy(int funcId)
	{
		// Returns false without a main config; otherwise compares the player's configured energy
		// currency with `GetCurrCost` for the current round.
		var funcData=GExcavateRewardMainConfig.getG(funcId);
		if(funcData==null)
		{
			return false;
		}
		int cost=GetCurrCost(funcId);
		if(HGameC.player.role.getCurrency(funcData.energyCurrency)>=cost)
		{
			return true;
		}

		return false;

	}

	/// <summary>
	/// 发送挖宝信息
	/// </summary>
	/// <param name="position"></param>
	public void SendExcavateReward(int funcId, int position)
	{
		hme.send(ExcavateRewardExcavateRequest.create(funcId, position));
	}

	/// <summary>
	/// 挖宝结果
	/// </summary>
	public void OnExcavateRewardResult(int funcId, int position, ExcavateRewardRewardData reward)
	{

		// The cost is taken from the round before anything else changes, and `beforeDigConsume`
		// keeps the prior total. Example: `digConsume` 100 with cost 20 leaves `beforeDigConsume`
		// 100 and `digConsume` 120. The pool entry is matched by reward index, not by position,
		// and replaced with a clone of the reply.
		ExcavateRewardData data=_d.funcMap.get(funcId);
		if(data==null)
		{
			return;
		}

		int cost=GetCurrCost(funcId);
		beforeDigConsume=data.digConsume;
		data.digConsume+=cost;
		data.allExcavateNum++;

		for(int i=0;i<data.rewardPoolList.Count;i++)
		{
			if(data.rewardPoolList[i].index==reward.index)
			{
				ExcavateRewardRewardData data1=(ExcavateRewardRewardData)reward.clone();
				data.rewardPoolList[i]=data1;
			}
		}

		//发送红点
		HGameC.redPoint.refreshOne(RedPointType.ExcavateReward);
		// Runs after the pool update, so its count of dug cells includes this dig. The reward type
		// is shifted down by one for the analytics field.
		ExcavatePlayPoint(funcId,reward.type-1,reward.rewardId);
		me.dispatch(ExcavateRewardEvent.ExcavateResult,reward);

	}

	/// <summary>
	/// 处理刷新兑换额
	/// </summary>
	/// <param name="usd"></param>
	public void ExcavateRewardRefreshUSD(int funcId, int usd)
	{
		// Negative values are ignored. Zero is stored in the data but not written to the kept
		// value, so the cache keeps the last non-zero amount.
		if(usd<0)
		{
			return;
		}

		ExcavateRewardData data=_d.funcMap.get(funcId);
		if(data==null)
		{
			return;
		}
		data.usd=usd;

		//添加缓存值
		if(usd!=0)
		{
			hme.hsystem.saveKeepStringOffLine(string.Format("excavateDollar_{0}",funcId),usd);
		}


		//发送刷新奖池消息
		me.dispatch(ExcavateRewardEvent.RefreshUSD,usd);

	}

	/// <summary>
	/// 获取当前兑换额
	/// </summary>
	/// <returns></returns>
	public int GetExcavateUSD(int funcId)
	{
		// Clamps to zero, so callers never see a negative amount.
		ExcavateRewardData data=_d.funcMap.get(funcId);
		if(data==null)
		{
			return 0;
		}

		if(data.usd>0)
		{
			return data.usd;
		}

		return 0;
	}

	/// <summary>
	/// 获取点位的奖励数据
	/// </summary>
	/// <param name="postion"></param>
	/// <returns></returns>
	public ExcavateRewardRewardData GetRewardByPos(int funcId, int postion)
	{
		// Returns the first entry whose position matches. Because undug entries carry -1, passing
		// -1 yields the first undug entry.
		ExcavateRewardData data=_d.funcMap.get(funcId);
		if(data==null)
		{
			return null;
		}

		for(int i=0;i<data.rewardPoolList.Count;i++)
		{
			if(data.rewardPoolList[i].position==postion)
			{
				return data.rewardPoolList[i];
			}
		}

		return null;
	}

	/// <summary>
	/// 发送领取奖励请求
	/// </summary>
	/// <param name="score"></param>
	public void SendExcavateRewardGotReward(int funcId, int score)
	{
		hme.send(ExcavateRewardGotRewardRequest.create(funcId, score));
	}

	/// <summary>
	/// 领取奖励成功回调
	/// </summary>
	/// <param name="score"></param>
	public void OnExcavateRewardGotReward(int funcId, int score)
	{

		// A stage score is recorded only when total consumption has reached it and it is not
		// already in `digRewardList`. Otherwise it is debug-logged and no event is sent. Example:
		// `digConsume` 150 with score 200 is rejected.
		ExcavateRewardData data=_d.funcMap.get(funcId);
		if(data==null)
		{
			return;
		}

		if(data.digConsume<score)
		{
			hme.debugLog("挖宝 领取阶段奖励，消耗不对？， funcId:", funcId, "; 当前消耗：",data.digConsume,"; 领取的阶段：",score);
			return;
		}
		if(data.digRewardList.contains(score))
		{
			hme.debugLog("挖宝 领取阶段奖励，重复领取， funcId:", funcId, "; 领取的阶段：",score);
			return;
		}
		data.digRewardList.add(score);

		HGameC.redPoint.refreshOne(RedPointType.ExcavateReward);

		me.dispatch(ExcavateRewardEvent.GotReward,score);

	}

	/// <summary>
	/// 阶段奖励是否已经领取过
	/// </summary>
	/// <param name="score"></param>
	/// <returns></returns>
	public bool IsDigRewardFinish(int funcId, int score)
	{
		ExcavateRewardData data=_d.funcMap.get(funcId);
		if(data==null)
		{
			return false;
		}

		if(data.digRewardList.contains(score))
		{
			return true;
		}

		return false;

	}

	/// <summary>
	/// 获取挖宝消耗分数
	/// </summary>
	/// <returns></returns>
	public int GetDigConsume(int funcId)
	{
		ExcavateRewardData data=_d.funcMap.get(funcId);
		if(data==null)
		{
			return 0;
		}

		return data.digConsume;
	}

	/// <summary>
	/// 判定有没有红点功能
	/// </summary>
	/// <returns></returns>
	public bool HasRedPoint()
	{
		bool isRed=false;
		// Red when any function either has enough energy for its next dig, or has reached a
		// `needScoreDic` threshold that is not yet in `digRewardList`. Every `funcMap` key needs a
		// main config and a `needScoreDic` entry.
		_d.funcMap.forEach((funcId, data2)=>
		{
			var funcData=GExcavateRewardMainConfig.getG(funcId);
			int cost=GetCurrCost(funcId);
			if(hme.role.getCurrency(funcData.energyCurrency)>=cost)
			{
				isRed = true;
			}
			//如果有积分未领取，也红点
			int digConsume= data2.digConsume;
			SList<int> needScoreList=GExcavateRewardMainConfig.scoreSectionTool.needScoreDic.get(funcId);
			for(int i=0;i<needScoreList.Count;i++)
			{
				int needScore=needScoreList.get(i);
				if(digConsume>=needScore)
				{
					if(!IsDigRewardFinish(funcId, needScore))
					{
						isRed=true;
					}
				}
			}
		});
		return isRed;
	}

	/// <summary>
	/// 统计挖宝出现
	/// </summary>
	public void AppearPoint()
	{
		EventTracker.Instance().LogEvent("excavate_appear");
	}

	/// <summary>
	/// 统计挖宝开启
	/// </summary>
	/// <param name="openType">开启方式 1.系统推送 2.聊天窗口</param>
	public void OpenPoint(int openType)
	{
		EventTracker.Instance().Add("open_type",openType).LogEvent("excavate_open");
	}

	/// <summary>
	/// 挖宝付费点
	/// </summary>
	public void BuyPoint(int rmbShopId,int rewardId,float payNum)
	{
		EventTracker.Instance().Add("rmbshop_id",rmbShopId).Add("reward_id",rewardId).Add("pay_num",payNum).LogEvent("excavate_purchase");
	}

	/// <summary>
	/// 挖宝点击按钮
	/// </summary>
	public void ExcavatePlayPoint(int funcId, int rewardType,int rewardId)
	{
		// Counts pool entries with position above -1 as the digs made this round, and reports them
		// with the current cost, the remaining energy and the all-time dig count.
		ExcavateRewardData excavateRewarddata=_d.funcMap.get(funcId);
		int cost =GetCurrCost(funcId);
		var excavateRewardFuncData=GExcavateRewardMainConfig.getG(funcId);
		int remain =(int) hme.hrole.getCurrency(excavateRewardFuncData.energyCurrency);
		int time=0;
		for(int i=0;i<excavateRewarddata.rewardPoolList.Count;i++)
		{
			if(excavateRewarddata.rewardPoolList[i].position>-1)
			{
				time++;
			}
		}

		EventTracker.Instance()
			.Add("reward_type",rewardType)
			.Add("reward_id",rewardId)
			.Add("consume_energy",cost)
			.Add("remain_energy",remain)
			.Add("excavate_round",excavateRewarddata.rounds)
			.Add("excavate_round_times",time)
			.Add("total_time",excavateRewarddata.allExcavateNum)
			.LogEvent("excavate_play");
	}
    /// <summary>
    /// 挖宝轮次统计
    /// </summary>
    public void ExcavateRoundPoint(int funcId)
    {
        // Estimates the round's energy as the current cost times the number of dug cells. Example:
        // cost 20 with 6 dug cells reports 120.
        ExcavateRewardData excavateRewarddata = _d.funcMap.get(funcId);
        int cost = GetCurrCost(funcId);
        int consumeEnergy = 0;
        int time = 0;
        for (int i = 0; i < excavateRewarddata.rewardPoolList.Count; i++)
        {
            if (excavateRewarddata.rewardPoolList[i].position > -1)
            {
                consumeEnergy += cost;
                time++;
            }
        }
        EventTracker.Instance()
            .Add("excavate_round", excavateRewarddata.rounds)
            .Add("round_consume_energy", consumeEnergy)
            .Add("round_play_times", time)
            .LogEvent("excavate_pass_round");
    }
    /// <summary>
    /// 领取阶段奖励
    /// </summary>
    /// <param name="stageNum"></param>
    /// <param name="rewardId"></param>
    public void ExcavateStageReward(int stageNum,int rewardId)
    {
        EventTracker.Instance()
            .Add("stage_num", stageNum)
            .Add("reward_id", rewardId)
            .LogEvent("excavate_stage_reward");
    }

}
