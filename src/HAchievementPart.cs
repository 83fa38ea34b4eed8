/*
 * Adds game-specific handling to the player's achievement part. During construct it hooks
 * achievement-task refresh and completion into the quest system, and after data is read it
 * rebuilds each running achievement task. Task refreshes copy progress into per-achievement save
 * entries. Completions dispatch events, refresh the cloud-save red point, and in the Study scene
 * queue the achievement id for later retrieval. Memory rewards are requested only if not yet
 * received, and recorded through onReGetMyselfMemoryReward.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GamePlus.manager;
using UnityEngine;
using ShineEngine;

public class HAchievementPart:AchievementPart
{
	private HAchievementPartData _d;
	
	public HPlayer hme;

	/// <summary>
	/// Ids completed in the Study scene, kept sorted ascending without duplicates, so the lowest id
	/// is handed out first.
	/// </summary>
	private List<int> completedAchives = new List<int>();
	
	public override void setMe(Player player)
	{
		base.setMe(player);
		
		hme=(HPlayer)player;
	}
	
	//data
	public override void setData(BaseData data)
	{
		base.setData(data);
		
		_d=(HAchievementPartData)data;
	}

	//构造
	public override void construct()
	{
		base.construct();
		
		// The completion callback registered next has an empty body, so only refreshes affect save
		// data.
		me.quest.registTaskRefreshFunc(QuestType.ACHIEVEMENT_TASK,careerTaskRefresh);
		me.quest.registTaskCompleteFunc(QuestType.ACHIEVEMENT_TASK,careerTaskComplete);
	}

	protected override void beforeMakeData()
	{
		base.beforeMakeData();
	}

	public override void init()
	{
		base.init();
	}
	
	public override void dispose()
	{
		base.dispose();
	}

	public override void afterReadData()
	{
		base.afterReadData();
		
		AchievementData[] values=_d.careerRunningDatas.getValues();
		for(int i=values.Length-1;i>=0;--i)
		{
			AchievementData v=values[i];
			// Null slots are skipped; each remaining task is rebuilt for its achievement id before
			// being added as running.
			if(v!=null)
			{
				me.quest.reMakeTask(v.task,QuestType.ACHIEVEMENT_TASK,v.id);
				me.quest.addRunningTask(v.task);
			}
		}
	}

	//操作部分

	/** 重载了配置 */
	public override void onReloadConfig()
	{
		foreach(AchievementData v in _d.careerRunningDatas)
		{
			v.task.reloadConfig();
		}
	}

	/** 功能开启 */
	public override void onFunctionOpen(int id)
	{
		base.onFunctionOpen(id);
	}

	/** 功能关闭 */
	public override void onFunctionClose(int id)
	{
		base.onFunctionClose(id);
	}

	protected override void onAchievementComplete(int id,int taskNum)
	{
		base.onAchievementComplete(id,taskNum);

		me.dispatch((int)HGameE.HAchievement_Save,id);
		me.dispatch((int)HGameE.HAchievement_Task_Completed,id);
		
		RefreshSaveState(id,true);
		// Completing 7 and then 3 here leaves the list as [3,7], so 3 is returned first.
		if (HGameC.scene.isSceneID(SceneType.Study) && !completedAchives.Contains(id))
		{
			completedAchives.Add(id);
			completedAchives.Sort();
		}
		
		if(GGlobal.thinkDataHistoryEvent)
			SdkMnager.thinkData.UserSet("history_achieve_num", HGameC.playerUtil.GetHistoryAchieveNum());
	}
	
	public void RefreshSaveState(int id, bool state)
	{
		// Only the cloud-save red point is refreshed, whatever id and state are passed.
		HGameC.redPoint.refreshOne(RedPointType.CloudAchievementSaveCan);
	}

	public AchievementConfig GetCompletedAchive(bool remove)
	{
		// An empty queue gives null, not an exception.
		if (completedAchives.Count <= 0)
			return null;

		var id = completedAchives.First();
		// With remove false the same id is returned again on the next call.
		if (remove)
			completedAchives.Remove(id);

		return AchievementConfig.get(id);
	}

	public void RemoveCompletedAchive(int id)
	{
		if(completedAchives.Contains(id))
			completedAchives.Remove(id);
	}

	//private 部分

	public HAchievementPartData getHPartData()
	{
		return _d;
	}

	protected override BaseData createPartData()
	{
		return new HAchievementPartData();
	}

	private void careerTaskRefresh(TaskData data)
	{
		AchievementData achievementData = _d.careerRunningDatas.get(data.mainID);

		if(achievementData==null)
		{
			return;
		}

		//没有存储信息
		if (!_d.careerSaveDatas.contains(achievementData.id))
		{
			AchievementSaveData newSaveData = new AchievementSaveData();
			newSaveData.id = achievementData.id;
			_d.careerSaveDatas.put(achievementData.id, newSaveData);
		}
		
		_d.careerSaveDatas.get(achievementData.id).num = achievementData.task.num;
	}

	private void careerTaskComplete(TaskData data)
	{
		
	}
	
	public void onReGetMyselfMemoryReward(int id)
	{
		_d.myselfMemoryReceiveSet.add(id);
		hme.dispatch(HGameE.HAchievement_MemoryReward, id);
		
		HGameC.redPoint.refreshOne(RedPointType.HMemoryGetReward);
		
		if(GGlobal.thinkDataHistoryEvent)
			SdkMnager.thinkData.UserSet("history_memory_num", HGameC.playerUtil.GetHistoryMemoryNum());
	}
	
	public bool IsMemoryReward(int memoryId)
	{
		return _d.myselfMemoryReceiveSet.contains(memoryId);
	}

	public void GetMemoryReward(int memoryId)
	{
		// The set checked here is filled by onReGetMyselfMemoryReward.
		if(_d.myselfMemoryReceiveSet.contains(memoryId))
		{
			return;
		}

		hme.send(GetMyselfMemoryRewardRequest.create(memoryId));
	}
}
