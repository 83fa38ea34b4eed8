using System;
using System.Collections.Generic;
using ShineEngine;

/// <summary>
/// 任务部件
/// Keeps the running tasks by task type. Owners (achievements, activities, ...) create tasks, re-make them
/// after reading (setting funcID/mainID and the config), add them to the running set and register a refresh
/// and a complete callback for their funcID. taskEvent(type,args) feeds every running task of that type:
/// toTaskEvent changes its progress; a change calls the refresh callback, and the step into complete calls
/// the complete callback.
/// </summary>
public class QuestPart:PlayerBasePart
{
	/** 框架任务类型上限(此类型以下由基类累计进度) */
	private const int BaseTaskTypeMax=100;

	/** 运行中的任务(key:任务类型,value:实例ID->任务) */
	protected IntObjectMap<IntObjectMap<TaskData>> _runningTaskTypeOneDic=new IntObjectMap<IntObjectMap<TaskData>>();

	/** 实例序号 */
	private int _instanceIndex=0;

	/** 刷新回调(key:功能ID) */
	private Dictionary<int,Action<TaskData>> _refreshFuncs=new Dictionary<int,Action<TaskData>>();

	/** 完成回调(key:功能ID) */
	private Dictionary<int,Action<TaskData>> _completeFuncs=new Dictionary<int,Action<TaskData>>();

	protected override BaseData createPartData()
	{
		return new QuestPartData();
	}

	public override void dispose()
	{
		base.dispose();

		_runningTaskTypeOneDic.clear();
	}

	/// <summary>
	/// 注册任务刷新回调
	/// </summary>
	public void registTaskRefreshFunc(int funcID,Action<TaskData> func)
	{
		_refreshFuncs[funcID]=func;
	}

	/// <summary>
	/// 注册任务完成回调
	/// </summary>
	public void registTaskCompleteFunc(int funcID,Action<TaskData> func)
	{
		_completeFuncs[funcID]=func;
	}

	/// <summary>
	/// 按ID创建任务
	/// </summary>
	public TaskData createTaskByID(int id,int funcID=-1,int mainID=-1,int num=0)
	{
		TaskData data=new TaskData();
		data.id=id;
		data.num=num;

		reMakeTask(data,funcID,mainID);

		return data;
	}

	/// <summary>
	/// 重新构造任务(读数据后:设置归属与配置)
	/// </summary>
	public void reMakeTask(TaskData data,int funcID,int mainID)
	{
		data.funcID=funcID;
		data.mainID=mainID;
		data.instanceID=++_instanceIndex;
		data.reloadConfig();
	}

	/// <summary>
	/// 添加运行中的任务
	/// </summary>
	public void addRunningTask(TaskData data)
	{
		if(data==null || data.config==null)
			return;

		IntObjectMap<TaskData> dic=_runningTaskTypeOneDic.get(data.config.type);

		if(dic==null)
		{
			_runningTaskTypeOneDic.put(data.config.type,dic=new IntObjectMap<TaskData>());
		}

		dic.put(data.instanceID,data);
	}

	/// <summary>
	/// 移除运行中的任务
	/// </summary>
	public void removeRunningTask(TaskData data)
	{
		if(data==null || data.config==null)
			return;

		IntObjectMap<TaskData> dic=_runningTaskTypeOneDic.get(data.config.type);

		if(dic!=null)
		{
			dic.remove(data.instanceID);
		}
	}

	/// <summary>
	/// 回收任务(移出运行中,清掉归属)
	/// </summary>
	public void releaseTask(TaskData data)
	{
		if(data==null)
			return;

		removeRunningTask(data);

		data.funcID=-1;
		data.mainID=-1;
	}

	/// <summary>
	/// 任务事件
	/// </summary>
	public void taskEvent(int type,params int[] args)
	{
		IntObjectMap<TaskData> dic=_runningTaskTypeOneDic.get(type);

		if(dic==null || dic.isEmpty())
			return;

		if(args==null)
			args=new int[0];

		TaskData[] values=dic.getValues();
		SList<TaskData> list=new SList<TaskData>();

		for(int i=values.Length-1;i>=0;--i)
		{
			if(values[i]!=null)
			{
				list.add(values[i]);
			}
		}

		for(int i=0,len=list.size();i<len;++i)
		{
			TaskData data=list.get(i);

			int oldNum=data.num;
			bool wasComplete=data.isComplete();

			toTaskEvent(data,args);

			if(data.num!=oldNum)
			{
				onTaskRefresh(data);

				if(!wasComplete && data.isComplete())
				{
					onTaskComplete(data);
				}
			}
		}
	}

	/// <summary>
	/// 任务进度变化:框架类型(100以下)按参数累计,args[0..n-2]要与配置args[1..]一致,最后一个参数为增量;
	/// 无参数时加1。100及以上的类型由子类处理。
	/// </summary>
	protected virtual void toTaskEvent(TaskData data,int[] vars)
	{
		if(data.config.type>=BaseTaskTypeMax)
			return;

		if(data.isComplete())
			return;

		if(vars.Length==0)
		{
			++data.num;
			return;
		}

		int[] args=data.config.args;

		for(int i=0;i<vars.Length-1;++i)
		{
			if(args!=null && i+1<args.Length && args[i+1]!=vars[i])
				return;
		}

		data.num+=vars[vars.Length-1];
	}

	/// <summary>
	/// 任务刷新
	/// </summary>
	private void onTaskRefresh(TaskData data)
	{
		Action<TaskData> func;

		if(_refreshFuncs.TryGetValue(data.funcID,out func))
		{
			func(data);
		}
	}

	/// <summary>
	/// 任务完成
	/// </summary>
	private void onTaskComplete(TaskData data)
	{
		Action<TaskData> func;

		if(_completeFuncs.TryGetValue(data.funcID,out func))
		{
			func(data);
		}
	}
}
