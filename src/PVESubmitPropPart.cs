/*
 * Keeps the player's state for the prop-submission events and sends their requests. One rank
 * function keeps its data in _d.oneData and _d.score, and each other event function keeps its data
 * in funcDataMap. Server-driven calls fill and update this data (initPVESubmitProp,
 * refreshPVESubmitProp, OnGetPveSubmitStageReward) and raise game events for listeners. The
 * player-driven calls submitProp and GetPveSubmitStageReward check these values locally before
 * sending requests. _curOpenFunctionID caches which event is currently open: getCurFunctionID
 * fills it, and the login, open and close hooks clear it.
 */
using System.Collections.Generic;
using System.Diagnostics;
using Debug = UnityEngine.Debug;
using PeltaLor.Analysis;
using ShineEngine;

public class PVESubmitPropPart : PlayerBasePart
{
	public HPlayer hme;
	PVESubmitPropPartData _d;
	/// <summary>
	/// A value of -1 means the open event has not been resolved yet, so the next getCurFunctionID
	/// call searches again.
	/// </summary>
	int _curOpenFunctionID = -1;
	/// <summary>
	/// Maps function IDs to red point types; refreshPVESubmitProp refreshes a red point only for
	/// IDs listed here.
	/// </summary>
	Dictionary<int, int> _functionToRedPointType = new Dictionary<int, int>();
	public bool ReceiveSubmitStageReward = false;
	
	//——————————————通用方法——————————————
	public override void setMe(Player player)
	{
		base.setMe(player);

		hme = (HPlayer) player;
	}

	public override void setData(BaseData data)
	{
		base.setData(data);

		_d = (PVESubmitPropPartData) data;
	}

	public PVESubmitPropPartData getHPartData()
	{
		return _d;
	}

	protected override BaseData createPartData()
	{
		return new PVESubmitPropPartData();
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
		_functionToRedPointType.Add(229, RedPoint.PVESubmitProp);
		_functionToRedPointType.Add(230, RedPoint.PVESubmitProp2);
		me.addListener(MeEvent.FUNC_REFRESHTOP3, onFuncRefreshRank);
		me.addListener(MeEvent.ON_ADD_ITEM_NOTICE, onAddItemNotice);
	}

	protected override void beforeMakeData()
	{
	}

	public override void beforeLogin()
	{
		base.beforeLogin();

		// Clears the cached event so that after login it is recomputed against fresh event state.
		_curOpenFunctionID = -1;
	}

	public override void onFunctionOpen(int id)
	{
	}

	public override void onFunctionClose(int id)
	{
	}
	
	//——————————————数据——————————————
	void onFuncRefreshRank(object param)
	{
		int functionID = (int) param;
		
		// Rank refresh notices for other functions are ignored; only the rank function fetches its
		// subsection rank data.
		if (functionID != FunctionConfigEnum.PVESubmitPropRank) return;
		
		me.func.getSubsectionRankTool(functionID).getRankData();
	}

	/** 提交道具服 初始化数据 */
	public void initPVESubmitProp(int functionID, PVESubmitPropOneData oneData)
	{
		// The rank function stores both the whole data and its score separately; every other
		// function is keyed into funcDataMap by its ID.
		if (functionID == FunctionConfigEnum.PVESubmitPropRank)
		{
			_d.oneData = oneData;
			_d.score = oneData.score;
		}
		else
		{
			_d.funcDataMap.put(functionID, oneData);
		}
		
		hme.dispatch(GameEvent.PVESubmitProp_InitDataSuccess, functionID);
	}

	public void refreshPVESubmitProp(int functionID, int score)
	{
		if (functionID == FunctionConfigEnum.PVESubmitPropRank)
		{
			_d.score = score;
		}
		else
		{
			// For a non-rank function, initPVESubmitProp must have stored an entry under this ID
			// first, because get is dereferenced directly.
			_d.funcDataMap.get(functionID).score = score;
		}
		
		hme.dispatch(GameEvent.PVESubmitProp_RefreshScoreSuccess, functionID);
		
		if(_functionToRedPointType.ContainsKey(functionID))
		{
			int redPointType = _functionToRedPointType[functionID];
			
			GameC.redPoint.refreshOne(redPointType);
		}
	}

	/** 提交道具 */
	public void submitProp(int functionID, bool onekeySubmit)
	{
		if (!hme.hsystem.checkOnline()) return;
		GPveSubmitPropConfig config = GPveSubmitPropConfig.getG(functionID);
		if (functionID == FunctionConfigEnum.PVESubmitPropRank)
		{
			if (!hme.hactivity.checkCanJoinActivityForG(ActivityTypeConfig.PVESubmitProp))
			{
				HGameUI.getTips().showText(GTextEnum.FunEvent_timeout);
				return;
			}
		}
		else
		{
			if (!hme.funEventGroup.isEventOpen(functionID))
			{
				HGameUI.getTips().showText(GTextEnum.FunEvent_timeout);
				return;
			}
		}
		
		//提交数量，一次提交x个
		int submitNum = 0;
		//拥有道具数量
		int bagItemNum = hme.hbag.getItemNum(config.commitItem.key);
		//一键提交
		if ((onekeySubmit && bagItemNum > config.commitItem.value))
		{
			//有超过x个道具一键提交
			submitNum = UnityEngine.Mathf.FloorToInt(bagItemNum / config.commitItem.value) * config.commitItem.value;
		}
		else
		{
			//一次提交x个
			submitNum = config.commitItem.value;
		}
		//剩余提交数量
		if (bagItemNum < submitNum)
		{
			// Reached when the bag holds less than one batch. For example, with commitItem.value
			// 10: a bag of 35 with one-key gives floor(35/10)*10 = 30, so it passes; a bag of 10
			// does not exceed 10, so it submits 10; a bag of 5 needs 10, so it fails here.
			hme.dispatch(GameEvent.PVESubmitProp_NotEnoughProp);
			return;
		}

		//Log埋点
		EventTracker.Instance().Add("cost_id",  config.commitItem.key).Add("cost_num", submitNum).Add("functionid", functionID).LogEvent("PVE_cost");
		EventTracker.Instance().Add("submit_token", submitNum).Add("remain_token", bagItemNum - submitNum).Add("rank", hme.pveSubmitProp.getPlayerSubsectionRankTool().getRank()).LogEvent("pve_submit");
		
		ReceiveSubmitStageReward = false;
		// The request carries only the one-key flag; submitNum is used just for the local check
		// and the tracking events.
		me.send(CommitPVESubmitPropRequest.create(functionID, onekeySubmit));
	}
	
	/** 重新获取当期分数 */
	public void getPVESubmitPropScore(int functionID)
	{
		me.send(GetPVESubmitPropScoreRequest.create());
	}

	/** 获取当期分数 */
	public int getScore()
	{
		return _d.score;
	}

	/** 获取本期排行 */
	public PlayerSubsectionRankTool getPlayerSubsectionRankTool()
	{
		return me.func.getSubsectionRankTool(FunctionConfigEnum.PVESubmitPropRank);
	}

	/** 判断是否有红点 */
	public bool hasRed(int functionID)
	{
		// A saved value of 1 for this function forces the red point. Otherwise the red point shows
		// when the bag holds at least one commit batch.
		if (hme.hsystem.getFuncSaveKeepIntInt(functionID) == 1) return true;
		
		GPveSubmitPropConfig config = GPveSubmitPropConfig.getG(functionID);
		
		return config != null && config.commitItem.value <= hme.bag.getItemNum(config.commitItem.key);
	}
	
	public void closeEventFunction(int functionID)
	{
		_curOpenFunctionID = -1;
	}

	public void openEventFunction(int functionID)
	{
		_curOpenFunctionID = -1;
	}
	
	public int getCurFunctionID()
	{
		if (_curOpenFunctionID != -1) return _curOpenFunctionID;
		
		// Takes the first event group ID, in set iteration order, whose event is open and caches
		// it. If none is open, the value stays -1 and the search runs again on the next call.
		GFunctionConfig.getG(FunctionConfigEnum.PVESubmitProp2)
			.funEventGroupIDSet.forEach(v =>
			{
				if (_curOpenFunctionID == -1 && hme.funEventGroup.isEventOpen(v))
				{
					_curOpenFunctionID = v;
				}
			});

		return _curOpenFunctionID;
	}

	public bool isEventOpen() => getCurFunctionID() > 0;

	private void onAddItemNotice(object obj)
	{
		SMap<string, object> param = (SMap<string, object>)obj;

		SList<ItemData> datas = (SList<ItemData>) param.get("list");
		
		if (datas == null) return;

		int way = (int) param.get("way");
		//阶段奖励1-领取
		if (way == WayTypeConfig.PVESubmitStageReward1)
		{
			// Logs the cached _curOpenFunctionID, which stays -1 if getCurFunctionID has not
			// resolved it.
			EventTracker.Instance().Add("functionid", _curOpenFunctionID).Add("stage", 1).LogEvent("PVE_reward");//Log埋点
			PeltaLor.utils.PeltaLorLog.Instance.LogReward(datas, "pve_stage_reward");
		}
		//阶段奖励2-领取
		else if (way == WayTypeConfig.PVESubmitStageReward2)
		{
			EventTracker.Instance().Add("functionid", _curOpenFunctionID).Add("stage", 2).LogEvent("PVE_reward");//Log埋点
			PeltaLor.utils.PeltaLorLog.Instance.LogReward(datas, "pve_stage_reward");
		}
	}
	//单个活动是否已领取奖励
	public bool checkRewardedByIndex(int functionID, int index)
	{
		bool rewarded = false;
		if (functionID == FunctionConfigEnum.PVESubmitPropRank)
		{
			rewarded = _d.oneData.receiveSets.contains(index);
		}
		else if(_d.funcDataMap.contains(functionID))
		{
			rewarded = _d.funcDataMap.get(functionID).receiveSets.contains(index);
		}
		return rewarded;
	}
	//单个活动类型获取阶段奖励
	public void GetPveSubmitStageReward(int functionID, int index)
	{
		// Players with no rank on the rank function cannot claim its stage rewards.
		if(functionID == FunctionConfigEnum.PVESubmitPropRank && getPlayerSubsectionRankTool().getRank() <= 0)
		{
			HGameUI.getTips().showText(GTextEnum.Pve_notSubmittedPrompt);
			return;
		}
		
		if (checkRewardedByIndex(functionID, index))
		{
			HGameUI.getTips().showText(GTextEnum.Growth_finished_tips);
			return;
		}
		
		int score = 0;
		if (functionID == FunctionConfigEnum.PVESubmitPropRank)
		{
			score = _d.score;
		}
		else if(_d.funcDataMap.contains(functionID))
		{
			score = _d.funcDataMap.get(functionID).score;
		}

		// The key of reward[index] is the score threshold. For example, with a key of 500 and a
		// score of 450, a tip is shown and no request is sent.
		DIntData reward = GPveSubmitPropConfig.getG(functionID).reward[index];
		
		if (score < reward.key)
		{
			HGameUI.getTips().showText(GTextEnum.Fruit_not_enough_score);
			return;
		}
		
		ReceiveSubmitStageReward = true;
		
		me.send(GetPVESubmitStageRewardRequest.create(functionID, index));
	}
	//领取奖励数据返回
	public void OnGetPveSubmitStageReward(int functionID, int index)
	{
		if (functionID == FunctionConfigEnum.PVESubmitPropRank)
		{
			// The claimed index is recorded before the event is dispatched, so listeners that call
			// checkRewardedByIndex already see it as claimed.
			_d.oneData.receiveSets.add(index);
		}
		else if(_d.funcDataMap.contains(functionID))
		{
			_d.funcDataMap.get(functionID).receiveSets.add(index);
		}
		
		hme.dispatch(GameEvent.PVE_getStageReward, new int[] { functionID, index});
	}
}
