using ShineEngine;

/// <summary>
/// 成就部件
/// Every configured achievement that is neither running nor complete is accepted after the data is read:
/// its task (AchievementConfig.taskID) is created and runs in the quest part. When the task completes the
/// achievement moves to the complete set and onAchievementComplete is called; getReward then gives its
/// reward (AchievementConfig.rewardID) once.
/// </summary>
public class AchievementPart:PlayerBasePart
{
	/** 成就任务的归属功能ID */
	public const int AchievementTaskFuncID=-2;

	/** 数据 */
	private AchievementPartData _d;

	public override void setData(BaseData data)
	{
		base.setData(data);

		_d=(AchievementPartData)data;
	}

	/// <summary>
	/// 获取数据
	/// </summary>
	public AchievementPartData getPartData()
	{
		return _d;
	}

	protected override BaseData createPartData()
	{
		return new AchievementPartData();
	}

	public override void construct()
	{
		base.construct();

		me.quest.registTaskCompleteFunc(AchievementTaskFuncID,onTaskComplete);
	}

	public override void afterReadData()
	{
		base.afterReadData();

		AchievementData[] values=_d.runningDatas.getValues();

		for(int i=values.Length-1;i>=0;--i)
		{
			AchievementData v=values[i];

			if(v!=null)
			{
				me.quest.reMakeTask(v.task,AchievementTaskFuncID,v.id);
				me.quest.addRunningTask(v.task);
			}
		}

		AchievementConfig.getDic().forEachValue(config=>
		{
			if(!_d.runningDatas.contains(config.id) && !_d.completeDatas.contains(config.id))
			{
				acceptAchievement(config);
			}
		});
	}

	/// <summary>
	/// 接取成就
	/// </summary>
	private void acceptAchievement(AchievementConfig config)
	{
		AchievementData data=new AchievementData();
		data.id=config.id;
		data.task=me.quest.createTaskByID(config.taskID,AchievementTaskFuncID,config.id);

		_d.runningDatas.put(data.id,data);

		me.quest.addRunningTask(data.task);
	}

	/// <summary>
	/// 成就任务完成
	/// </summary>
	private void onTaskComplete(TaskData task)
	{
		AchievementData data=_d.runningDatas.get(task.mainID);

		if(data==null)
			return;

		_d.runningDatas.remove(data.id);
		me.quest.releaseTask(task);

		AchievementCompleteData cData=new AchievementCompleteData();
		cData.id=data.id;
		cData.time=me.getTimeMillis();
		cData.hasGotReward=false;

		_d.completeDatas.put(cData.id,cData);

		onAchievementComplete(data.id,task.num);
	}

	/// <summary>
	/// 成就完成后
	/// </summary>
	protected virtual void onAchievementComplete(int id,int taskNum)
	{

	}

	/// <summary>
	/// 领取成就奖励
	/// </summary>
	public bool getReward(int id)
	{
		AchievementCompleteData data=_d.completeDatas.get(id);

		if(data==null || data.hasGotReward)
			return false;

		AchievementConfig config=AchievementConfig.get(id);

		if(config!=null && config.rewardID>0)
		{
			if(!me.bag.addReward(config.rewardID,0))
				return false;
		}

		data.hasGotReward=true;

		return true;
	}
}
