/*
 * Keeps per-function fishing data in `_d.funcMap` and applies server callbacks for catches, stage
 * rewards, collection rewards and exchanges, then notifies `HGameUI` views and refreshes the fish
 * red point. `onActivityOpen` resets a matching function through `OnOpenFunc` and clears two
 * player-save gift flags. Most queries and `OnGainBack` read the entry for function 997 directly,
 * whatever id a caller passes, and `funcMap` is indexed with `[]`.
 */
using System;
using System.Collections.Generic;
using ShineEngine;
using PeltaLor.Analysis;

public class FishingPart : PlayerBasePart
{
	public HPlayer hme;
	private FishingPartData _d;

	public override void setMe(Player player)
	{
		base.setMe(player);
		hme = (HPlayer)player;
	}

	public override void setData(BaseData data)
	{
		base.setData(data);
		_d = (FishingPartData)data;
	}

	public FishingPartData getHPartData()
	{
		return _d;
	}

	protected override BaseData createPartData()
	{
		return new FishingPartData();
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

	public override void onActivityOpen(int id,bool atTime)
	{
		int functionId = GActivityConfig.getG(id).functionID;
		// Only functions present in the fishing main config dictionary are reset.
		if(!GFishingMainConfig.getGDic().contains(functionId))
			return;
		OnOpenFunc(functionId);
		HGameC.playerSave.setBool("FishNoramlGift", false);
		HGameC.playerSave.setBool("FishAddGift", false);
	}

	/// <summary>
	/// A new entry gets only `initDefault`. An existing entry is re-initialised and its exchange,
	/// score and catch counts are zeroed.
	/// </summary>
	private void OnOpenFunc(int funcId)
	{
		FishingData data;
		if((data = this._d.funcMap.get(funcId)) == null)
		{
			data = new FishingData();
			data.initDefault();
			this._d.funcMap.put(funcId, data);
			return;
		}
		data.initDefault();
		data.convertNum = 0;
		data.score = 0;
		data.fishingNum = 0;
	}

	/// <summary>
	/// Sorts stage configs by stage, then walks them while subtracting each `needScore` from the
	/// remaining score, marking each stage that fits once. Example: score 250 against stages
	/// needing 100, 100 and 100 marks the first two and leaves 50. The reward list is only
	/// forwarded to the UI.
	/// </summary>
	public void GetStageReward(int funcID, IntList reward)
	{
		List<GFishingStageConfig> list = new List<GFishingStageConfig>(20);
		foreach(var v in GFishingStageConfig.getGDic())
		{
			list.Add(v);
		}
		list.Sort((GFishingStageConfig a, GFishingStageConfig b)=>
		{
			return a.stage.CompareTo(b.stage);
		});
		var data = getHPartData().funcMap[funcID];
		int nowScore = data.score;
		for(int i = 0; i < list.Count; i++)
		{
			if(nowScore >= list[i].needScore)
			{
				nowScore -= list[i].needScore;
				if(!data.stageRewards.contains(list[i].stage))
					data.stageRewards.add(list[i].stage);
			}
		}
		HGameUI.fish.StageRewardBack(reward);
	}

	public bool IsGetPicReward()
	{
		// Checks collection groups 1 through 4 and stops at the first claimable one.
		for(int i = 1; i <= 4; i++)
		{
			if(IsGetPicReward(i))
				return true;
		}
		return false;
	}

	/// <summary>
	/// A group is claimable when it has not been claimed and every fish config in that group is in
	/// the collection. A group with no fish configs counts as claimable.
	/// </summary>
	public bool IsGetPicReward(int group)
	{
		var data = getHPartData().funcMap[997];
		if(data == null)
			return false;
		if(data.collectionRewards.contains(group))
			return false;
		bool result = true;
		foreach(var obj in GFishingFishConfig.getGDic())
		{
			if(obj.group == group)
			{
				if(!data.collection.contains(obj.id))
				{
					result = false;
					break;
				}
			}
		}
		return result;
	}

	public bool IsUnLockFish(int fishID)
	{
		var data = getHPartData().funcMap[997];
		if(data == null)
			return false;
		return data.collection.contains(fishID);
	}

	public void CollectRewardBack(int funcID, int collectId, int reward)
	{
		getHPartData().funcMap[funcID].collectionRewards.add(collectId);
		HGameUI.fishPic.OnRewardBack(reward);
		HGameC.redPoint.refreshOne(RedPointType.Fish);
	}

	//配表ID
	public int GetCollectRewardId(int stage)
	{
		// Looks up the reward id for function 997 by stage and then by the player's level.
		var level = HGameC.player.hrole.getHPartData().levelLevel;
		return GFishingCollectConfig.scoreSectionTool.sectionToolDic.get(997).get(stage).get(level);
	}

	public int GetStageRewardId(int stage)
	{
		var level = this.hme.hrole.getHPartData().levelLevel;
		return GFishingStageConfig.scoreSectionTool.sectionToolDic.get(997).get(stage).get(level);
	}

	public bool IsGetStageReward(int collectId)
	{
		return getHPartData().funcMap[997].stageRewards.contains(collectId);
	}

	public void ExchangeBack(int function, int num)
	{
		getHPartData().funcMap[function].convertNum = num;
		HGameUI.fishExchange.OnExchangeBack();
	}

	public bool IsShowNoramlGift()
	{
		var configMain = GFishingMainConfig.getG(997);
		return getHPartData().funcMap[997].fishingNum >= configMain.normalGiftCount;
	}

	/// <summary>
	/// True once the current time passes activity 561's previous start time plus `normalGiftTime`
	/// seconds, converted to milliseconds.
	/// </summary>
	public bool IsShowAddGift()
	{
		var configMain = GFishingMainConfig.getG(997);
		var config = GActivityConfig.getG(561);
		long startTime = config.startTimeT.getPrevTime();
		if(DateControl.getTimeMillis() > startTime + configMain.normalGiftTime * 1000)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// On success only function 997's data is updated: the catch count, the score and the collected
	/// fish ids. The UI and red point are refreshed whether or not the catch succeeded.
	/// </summary>
	public void OnGainBack(int funcid, bool isSuccess, int gotScore, IntList fish)
	{
		if(isSuccess)
		{
			var funcData = getHPartData().funcMap[997];
			funcData.fishingNum++;
			funcData.score += gotScore;
			for(int i = 0; i < fish.Count; i++)
			{
				funcData.collection.add(fish[i]);
			}
		}
		HGameUI.fish.GainBack(isSuccess, fish);
		HGameC.redPoint.refreshOne(RedPointType.Fish);
	}

	public bool HasRedPoint()
	{
		return IsGetPicReward() || HGameC.player.role.hasCurrency(59, 1);
	}
	public void onAddCurrency(int currencyType, long value, int way)
	{
		// Only positive gains of currency 59 are logged. Way 178 is labelled "purchase", 387 is
		// labelled "exchange", and any other way is labelled "level".
		if(currencyType == 59 && value > 0)
		{
			string locat = "level";
			if(way == 178)
				locat = "purchase";
			else if(way == 387)
				locat = "exchange";
			EventTracker.Instance().Add("location",locat).Add("get_hook_num",value).LogEventThinkData("get_hook");
		}
	}
}
