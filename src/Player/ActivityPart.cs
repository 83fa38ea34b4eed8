using ShineEngine;

/// <summary>
/// 活动部件
/// Activities are switched by their configured times: an activity runs while its latest start time is later
/// than its latest end time. The check runs after the data is read (atTime false: changes that happened
/// while the game was off) and every second (atTime true); a switch calls me.onActivityOpen or
/// me.onActivityClose. Passing an activity's reset time calls me.onActivityReset.
/// </summary>
public class ActivityPart:PlayerBasePart
{
	/** 数据 */
	private ActivityPartData _d;

	/** 下次重置时间(key:活动ID) */
	private IntLongMap _nextResetTimes=new IntLongMap();

	/** 下次需要检查的时间(key:活动ID) */
	private IntLongMap _nextCheckTimes=new IntLongMap();

	public override void setData(BaseData data)
	{
		base.setData(data);

		_d=(ActivityPartData)data;
	}

	protected override BaseData createPartData()
	{
		return new ActivityPartData();
	}

	public override void afterReadData()
	{
		base.afterReadData();

		ActivityData[] values=_d.datas.getValues();

		for(int i=values.Length-1;i>=0;--i)
		{
			if(values[i]!=null)
			{
				values[i].makeConfig();
			}
		}

		_nextResetTimes.clear();
		_nextCheckTimes.clear();

		checkActivities(false);
	}

	public override void onSecond(int delay)
	{
		base.onSecond(delay);

		checkActivities(true);
	}

	/// <summary>
	/// 获取活动数据
	/// </summary>
	public ActivityData getActivity(int id)
	{
		return _d.datas.get(id);
	}

	/// <summary>
	/// 活动是否开启中
	/// </summary>
	public bool isActivityOpen(int id)
	{
		ActivityData data=_d.datas.get(id);

		return data!=null && data.isRunning;
	}

	/// <summary>
	/// 使用激活码(发给服务器,结果以信息码与发奖返回)
	/// </summary>
	public void useActivationCode(string code)
	{
		UseActivationCodeRequest.create(code).send();
	}

	/// <summary>
	/// 能否参加活动(开启中,未到参加次数上限,满足参加条件)
	/// </summary>
	public bool checkCanJoinActivity(int id)
	{
		return checkCanJoinActivity(id,false);
	}

	/// <summary>
	/// 能否参加活动(开启中,未到参加次数上限,满足参加条件;needNotice时提示不满足的条件)
	/// </summary>
	public bool checkCanJoinActivity(int id,bool needNotice)
	{
		ActivityData data=_d.datas.get(id);

		if(data==null || !data.isRunning)
			return false;

		if(data.config==null)
		{
			data.makeConfig();
		}

		ActivityConfig config=data.config;

		if(config==null)
			return false;

		if(config.joinCount>0 && data.joinTimes>=config.joinCount)
			return false;

		return me.role.checkRoleConditions(config.joinConditions,needNotice);
	}

	/// <summary>
	/// 按配置时间检查所有活动的开关
	/// </summary>
	private void checkActivities(bool atTime)
	{
		long now=me.getTimeMillis();

		GActivityConfig.getGDic().forEachValue(config=>
		{
			checkOneActivity(config,now,atTime);
		});
	}

	/// <summary>
	/// 检查单个活动(到了记下的下次检查时间才重算)
	/// </summary>
	private void checkOneActivity(GActivityConfig config,long now,bool atTime)
	{
		if(_nextCheckTimes.contains(config.id) && now<_nextCheckTimes.get(config.id))
			return;

		ActivityData data=_d.datas.get(config.id);

		if(data==null)
		{
			data=new ActivityData();
			data.initDefault();
			data.id=config.id;
			data.makeConfig();
			_d.datas.put(data.id,data);
		}

		bool running=isInRunTime(config);

		data.isCanSee=running || (!config.cantSeeTimeT.isEmpty() && now<config.cantSeeTimeT.getNextTime());

		if(running!=data.isRunning)
		{
			data.isRunning=running;
			data.lastTurnTime=now;

			if(running)
			{
				me.onActivityOpen(data.id,atTime);
			}
			else
			{
				me.onActivityClose(data.id,atTime);
			}
		}

		//重置
		long nextReset=-1L;

		if(!config.resetTimeT.isEmpty())
		{
			nextReset=config.resetTimeT.getNextTime(now);

			if(_nextResetTimes.contains(data.id) && now>=_nextResetTimes.get(data.id) && data.isRunning)
			{
				me.onActivityReset(data.id,atTime);
			}

			_nextResetTimes.put(data.id,nextReset>0 ? nextReset : long.MaxValue);
		}

		long next=long.MaxValue;
		next=minTime(next,config.startTimeT.getNextTime(now));
		next=minTime(next,config.endTimeT.getNextTime(now));
		next=minTime(next,config.cantSeeTimeT.getNextTime(now));
		next=minTime(next,nextReset);

		_nextCheckTimes.put(config.id,next);
	}

	/// <summary>
	/// 取较早的时刻(忽略无效的)
	/// </summary>
	private static long minTime(long a,long b)
	{
		if(b<=0)
			return a;

		return b<a ? b : a;
	}

	/// <summary>
	/// 是否在开启时间内(最近一次开始晚于最近一次结束;无开始时间为常开,无结束时间为不结束)
	/// </summary>
	private bool isInRunTime(GActivityConfig config)
	{
		if(config.startTimeT.isEmpty())
		{
			return config.endTimeT.isEmpty() || config.endTimeT.getPrevTime()<=0;
		}

		long start=config.startTimeT.getPrevTime();

		if(start<=0)
			return false;

		if(config.endTimeT.isEmpty())
			return true;

		return start>config.endTimeT.getPrevTime();
	}
}
